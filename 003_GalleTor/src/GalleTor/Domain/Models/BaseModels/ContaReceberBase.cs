/*
 * One receivable installment with amounts, dates, payment method, bank account and bank-slip data.
 */
namespace GalleTor.Domain.Models.BaseModels
{
    public class ContaReceberBase
    {
        /// <summary>
        /// Both codes here are long, while ContaPagarBase keeps the same names as strings, so a
        /// non-numeric source code cannot be stored in this class.
        /// </summary>
        public long COD_DUPLICATA_LEGADO { get; set; }
        public long COD_PESSOA { get; set; }
        public string EMPRESA { get; set; }
        public string DATA_EMISSAO { get; set; }
        public string NUMERO_DUPLICATA { get; set; }
        public string PARCELA { get; set; }
        public string DATA_VENCIMENTO { get; set; }
        /// <summary>
        /// Decimal face value, while VALOR_PAGO stays a string. With 100.00 owed and "40,00" paid,
        /// the paid text must be parsed before subtracting to get 60.00.
        /// </summary>
        public decimal VALOR_DUPLICATA { get; set; }
        public string VALOR_PAGO { get; set; }
        public string DATA_PAGAMENTO { get; set; }
        public string NOSSO_NUMERO { get; set; }
        public string VENCIMENTO_ORIGINAL { get; set; }
        public string CENTRO_RESULTADOS { get; set; }
        public string OBSERVACOES { get; set; }
        public string FORMA_PAGAMENTO { get; set; }
        public string COD_BANCO { get; set; }
        public string AGENCIA_BANCARIA { get; set; }
        public string CONTA_BANCARIA { get; set; }
        public string CEDENTE_BANCARIO { get; set; }
        /// <summary>
        /// Typeable line and barcode are kept as text, so leading zeros survive.
        /// </summary>
        public string LINHA_DIGITAVEL { get; set; }
        public string COD_BARRAS { get; set; }
    }
}
