using Newtonsoft.Json;

namespace GalleTor.Domain.Models.FulltrackModels
{
    /// <summary>
    /// Vehicle type lookup; Veiculo.TipoVeiculoId holds its Id.
    /// </summary>
    public class TipoVeiculo
    {
        /// <summary>
        /// ID do Tipo do veículo.
        /// </summary>
        [JsonProperty("ras_vtp_id")]
        public int? Id { get; set; }

        /// <summary>
        /// Tipo do veículo.
        /// </summary>
        [JsonProperty("ras_vtp_desc")]
        public string Tipo { get; set; }
    }
}
