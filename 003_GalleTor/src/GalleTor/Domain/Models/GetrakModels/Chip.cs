using Newtonsoft.Json;

namespace GalleTor.Domain.Models.GetrakModels
{
    /// <summary>
    /// Chip data nested inside an Equipamento under the "chip" key; every field stays a string, so
    /// numbers with leading zeros are kept as received.
    /// </summary>
    public class Chip
    {
        /// <summary>
        /// Número serial do chip instalado na posição principal do aparelho.
        /// </summary>
        [JsonProperty("numchip")]
        public string NumeroChip { get; set; }

        /// <summary>
        /// Número do módulo de comunicação do aparelho (SIM).
        /// </summary>
        [JsonProperty("celmodulo")]
        public string Celular { get; set; }

        /// <summary>
        /// Operadora telefônica em utilização no chip atual do aparelho.
        /// </summary>
        [JsonProperty("operadora")]
        public string Operadora { get; set; }

        /// <summary>
        /// Protocolo de roteamento na operadora telefônica.
        /// </summary>
        [JsonProperty("apn")]
        public string APN { get; set; }
    }
}
