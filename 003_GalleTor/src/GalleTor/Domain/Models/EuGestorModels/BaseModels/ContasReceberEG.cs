/*
 * Holds one ContasReceberEG row as twenty-one string properties with no logic or checks. The
 * amounts, dates and counts are all kept as text, so no format or range is fixed by this class.
 */
namespace GalleTor.Domain.Models.EuGestorModels.BaseModels
{
    public class ContasReceberEG
    {
        public string CodAntigo { get; set; }
        public string IdentificacaoPessoa { get; set; }
        public string NumeroDocumento { get; set; }
        public string DataOcorrencia { get; set; }
        public string Descricao { get; set; }
        public string Categoria { get; set; }
        /// <summary>
        /// The address is split over CEP, Logradouro, NumEndereco, Bairro, Cidade, Estado and
        /// ComplementoEndereco, each a separate string.
        /// </summary>
        public string CEP { get; set; }
        public string Logradouro { get; set; }
        public string NumEndereco { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string Estado { get; set; }
        public string ComplementoEndereco { get; set; }
        public string Observacoes { get; set; }
        public string DataLiquidacao { get; set; }
        public string ValorTotal { get; set; }
        public string FormaPagamento { get; set; }
        public string ContaCaixa { get; set; }
        /// <summary>
        /// Installment count and interval are strings, so zero, negative or non-numeric values are
        /// not rejected here.
        /// </summary>
        public string QtdeParcelas { get; set; }
        public string PrimeiroVencimento { get; set; }
        public string Intervalo { get; set; }
    }
}
