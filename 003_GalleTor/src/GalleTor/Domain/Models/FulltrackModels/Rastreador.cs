using Newtonsoft.Json;

namespace GalleTor.Domain.Models.FulltrackModels
{
    /// <summary>
    /// Fulltrack tracker. IdModelo points to ModeloRastreador.Id, and CodPessoaLegado to the owning
    /// customer's ras_cli_id.
    /// </summary>
    public class Rastreador
    {
        /// <summary>
        /// Código do rastreador.
        /// </summary>
        [JsonProperty("ras_ras_id")]
        public string CodRastreadorLegado { get; set; }
        
        /// <summary>
        /// ID do aparelho/rastreador.
        /// </summary>
        [JsonProperty("ras_ras_id_aparelho")]
        public string IdRastreador { get; set; }

        /// <summary>
        /// ID do modelo do rastreador.
        /// </summary>
        [JsonProperty("ras_ras_prd_id")]
        public int IdModelo { get; set; }

        /// <summary>
        /// Código da Pessoa Legado.
        /// </summary>
        [JsonProperty("ras_ras_cli_id")]
        public string CodPessoaLegado { get; set; }

        /// <summary>
        /// Número de série do chip vinculado ao aparelho.
        /// </summary>
        [JsonProperty("ras_ras_chip")]
        public string Serial { get; set; }

        /// <summary>
        /// Número da linha do chip vinculado ao aparelho.
        /// </summary>
        [JsonProperty("ras_ras_linha")]
        public string Linha { get; set; }

        /// <summary>
        /// Not read from JSON; filled by code by matching IdModelo, and null until then.
        /// </summary>
        public ModeloRastreador Modelo { get; set; }
    }
}
