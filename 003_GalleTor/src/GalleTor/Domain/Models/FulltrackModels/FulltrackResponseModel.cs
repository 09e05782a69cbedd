/*
 * Generic envelope for a Fulltrack JSON reply. Newtonsoft maps status, message and data, and T is
 * the shape of the data field.
 */
using Newtonsoft.Json;

namespace GalleTor.Domain.Models.FulltrackModels
{
    public class FulltrackResponseModel<T>
    {
        [JsonProperty("status")]
        public bool Status { get; set; }
        [JsonProperty("message")]
        public string Message{ get; set; }
        [JsonProperty("data")]
        public T Data { get; set; }
    }
}
