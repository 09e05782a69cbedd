/*
 * One payable installment as a flat record. Only VALOR_DUPLICATA is decimal; VALOR_PAGO and every
 * date are strings.
 */
namespace GalleTor.Domain.Models.BaseModels
{
    public class ContaPagarBase
    {
        public string COD_DUPLICATA_LEGADO { get; set; }
        public string COD_PESSOA { get; set; }
        public string EMPRESA { get; set; }
        public string DATA_EMISSAO { get; set; }
        public string NUMERO_DUPLICATA { get; set; }
        public string PARCELA { get; set; }
        public string DATA_VENCIMENTO { get; set; }
        public string VENCIMENTO_ORIGINAL { get; set; }
        /// <summary>
        /// Decimal face value. Computing the open balance requires parsing VALOR_PAGO first.
        /// </summary>
        public decimal VALOR_DUPLICATA { get; set; }
        public string VALOR_PAGO { get; set; }
        public string DATA_PAGAMENTO { get; set; }
        public string OBSERVACOES { get; set; }
        public string FORMA_PAGAMENTO { get; set; }
        public string CENTRO_RESULTADOS { get; set; }
    }
}
