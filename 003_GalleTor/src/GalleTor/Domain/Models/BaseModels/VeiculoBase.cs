/*
 * One vehicle, linked to a client by COD_PESSOA_LEGADO. It carries plate, model, year, color,
 * RENAVAM, chassis, type and value, all as strings.
 */
namespace GalleTor.Domain.Models.BaseModels
{
    public class VeiculoBase
    {
        public string COD_VEICULO_LEGADO { get; set; }
        public string COD_PESSOA_LEGADO { get; set; }
        public string PLACA { get; set; }
        /// <summary>
        /// Active flag as text. It is stored independently of DATA_EXCLUSAO, and nothing keeps the
        /// two consistent.
        /// </summary>
        public string VEICULO_ATIVO { get; set; }
        public string OBSERVACOES { get; set; }
        public string VALOR_VEICULO { get; set; }
        /// <summary>
        /// Inclusion and exclusion dates are text, and either one may be empty.
        /// </summary>
        public string DATA_INCLUSAO { get; set; }
        public string DATA_EXCLUSAO { get; set; }
        public string MODELO { get; set; }
        public string COMBUSTIVEL { get; set; }
        public string ANO { get; set; }
        public string COR { get; set; }
        public string RENAVAM { get; set; }
        public string CHASSIS { get; set; }
        /// <summary>
        /// Vehicle type as text, not typed as VeiculoEnum.
        /// </summary>
        public string TIPO_VEICULO { get; set; }
        public string COD_RASTREAMENTO { get; set; }
    }
}
