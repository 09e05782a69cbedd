/*
 * Plain data holder for one chip record: eleven string properties with no logic or checks, so
 * every value, the date included, stays as raw text.
 */
namespace GalleTor.Domain.Models.BaseModels
{
    public class ChipBase
    {
        public string COD_CHIP_LEGADO { get; set; }
        public string DDI { get; set; }
        public string DDD { get; set; }
        public string LINHA { get; set; }
        public string OPERADORA { get; set; }
        public string SERIAL { get; set; }
        public string DATA_CADASTRO { get; set; }
        public string COD_VEICULO_LEGADO { get; set; }
        public string COD_PESSOA_LEGADO { get; set; }
        public string TIPO_VINCULO { get; set; }
        public string COD_RASTREAMENTO { get; set; }
    }
}
