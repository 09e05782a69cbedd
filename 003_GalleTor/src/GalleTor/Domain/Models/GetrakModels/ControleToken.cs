/*
 * Holds a token read from JSON access_token and expires_in. Vencimento has no JSON mapping, so it
 * keeps its default until code sets it.
 */
using Newtonsoft.Json;
using System;

namespace GalleTor.Domain.Models.GetrakModels
{
    public class ControleToken
    {
        [JsonProperty("access_token")]
        public string Token { get; set; }
        [JsonProperty("expires_in")]
        public long TempoExpiracao { get; set; }
        public DateTime Vencimento { get; set; }
    }
}
