using System;

using Newtonsoft.Json;

namespace GalleTor.Domain.Models.FulltrackModels
{
    /// <summary>
    /// Fulltrack vehicle. CodPessoaLegado links to the customer's ras_cli_id; Fabricante and Tipo
    /// have no mapping and are filled later from FabricanteId and TipoVeiculoId.
    /// </summary>
    public class Veiculo
    {
        /// <summary>
        /// ID do veículo.
        /// </summary>
        [JsonProperty("ras_vei_id")]
        public string CodVeiculoLegado { get; set; }

        /// <summary>
        /// Código da Pessoa Legado.
        /// </summary>
        [JsonProperty("ras_vei_id_cli")]
        public string CodPessoaLegado { get; set; }

        /// <summary>
        /// Placa do veículo.
        /// </summary>
        [JsonProperty("ras_vei_placa")]
        public string Placa { get; set; }

        /// <summary>
        /// Espaço para observações do veículo.
        /// </summary>
        [JsonProperty("ras_vei_veiculo")]
        public string Observacoes1 { get; set; }

        /// <summary>
        /// Número do chassi do  veículo.
        /// </summary>
        [JsonProperty("ras_vei_chassi")]
        public string Chassi { get; set; }

        /// <summary>
        /// Ano de fabricação do veículo .
        /// </summary>
        [JsonProperty("ras_vei_ano")]
        public string Ano { get; set; }

        /// <summary>
        /// Cor do veículo.
        /// </summary>
        [JsonProperty("ras_vei_cor")]
        public string Cor { get; set; }

        /// <summary>
        /// Tipo do veículo.
        /// </summary>
        [JsonProperty("ras_vei_tipo")]
        public int? TipoVeiculoId { get; set; }

        /// <summary>
        /// Fabricante do veículo.
        /// </summary>
        [JsonProperty("ras_vei_fabricante")]
        public string FabricanteId { get; set; }

        /// <summary>
        /// Modelo do veículo.
        /// </summary>
        [JsonProperty("ras_vei_modelo")]
        public string Modelo { get; set; }

        /// <summary>
        /// Tipo de combustível do veículo.
        /// </summary>
        [JsonProperty("ras_vei_combustivel")]
        public string Combustivel { get; set; }

        /// <summary>
        ///  Data de cadastro do cliente no sistema atual.
        /// </summary>
        [JsonProperty("ras_vei_data_cadastro")]
        public DateTime? DataCadastro { get; set; }

        /// <summary>
        /// Espaço para observações do veículo.
        /// </summary>
        [JsonProperty("observation")]
        public string Observacoes2 { get; set; }

        /// <summary>
        /// Not mapped; null until code resolves FabricanteId against DadosFabricante.Id.
        /// </summary>
        public DadosFabricante Fabricante { get; set; }
        /// <summary>
        /// Not mapped; null until code resolves TipoVeiculoId against TipoVeiculo.Id.
        /// </summary>
        public TipoVeiculo Tipo { get; set; }
    }
}
