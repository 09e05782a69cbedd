using Newtonsoft.Json;

namespace GalleTor.Domain.Models.FulltrackModels
{
    /// <summary>
    /// Tracker model; the numbered property names do not say which JSON field each holds, so check
    /// the JsonProperty key before using one.
    /// </summary>
    public class ModeloRastreador
    {
        [JsonProperty("ras_prd_id")]
        public int Id { get; set; }

        [JsonProperty("ras_prd_desc")]
        public string Modelo1 { get; set; }

        [JsonProperty("ras_prd_fabricante")]
        public string Modelo2 { get; set; }

        [JsonProperty("ras_prd_modelo")]
        public string Modelo3 { get; set; }
    }
}
