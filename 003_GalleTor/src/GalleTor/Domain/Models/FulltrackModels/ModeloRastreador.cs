using Newtonsoft.Json;

namespace GalleTor.Domain.Models.FulltrackModels
{
    /// <summary>
    /// Tracker model: its description, maker and model as Fulltrack lists them.
    /// </summary>
    public class ModeloRastreador
    {
        [JsonProperty("ras_prd_id")]
        public int Id { get; set; }

        [JsonProperty("ras_prd_desc")]
        public string Descricao { get; set; }

        [JsonProperty("ras_prd_fabricante")]
        public string Fabricante { get; set; }

        [JsonProperty("ras_prd_modelo")]
        public string Modelo { get; set; }
    }
}
