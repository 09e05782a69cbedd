using Newtonsoft.Json;

namespace GalleTor.Domain.Models.GetrakModels
{
    /// <summary>
    /// Tracker record; Chip and Versao are nested objects and stay null when the JSON omits them,
    /// so readers must check before dereferencing.
    /// </summary>
    public class Equipamento
    {
        /// <summary>
        /// Informa R se o rastreador está ativo.
        /// </summary>
        [JsonProperty("ativo")]
        public string Ativo { get; set; }

        /// <summary>
        /// Chip do rastreador.
        /// </summary>
        [JsonProperty("chip")]
        public Chip Chip { get; set; }

        /// <summary>
        /// Nome equipamento.
        /// </summary>
        [JsonProperty("equipamento")]
        public string Nome { get; set; }

        /// <summary>
        /// Identificador(ID) do módulo do equipamento.
        /// </summary>
        [JsonProperty("modulo")]
        public string Modulo { get; set; }

        /// <summary>
        /// Idendificador(ID) do Sistema do equipamento.
        /// </summary>
        [JsonProperty("sistema")]
        public string Sistema { get; set; }

        /// <summary>
        /// Versão do equipamento.
        /// </summary>
        [JsonProperty("versao")]
        public Versao Versao { get; set; }
    }
}
