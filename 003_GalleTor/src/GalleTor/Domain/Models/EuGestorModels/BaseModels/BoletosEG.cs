/*
 * Holds one BoletosEG row as thirteen string properties with no logic, so amounts, percentages and
 * dates all stay as text.
 */
namespace GalleTor.Domain.Models.EuGestorModels.BaseModels
{
    public class BoletosEG
    {
        public string CodAntigo { get; set; }
        public string NossoNumero { get; set; }
        public string IdUnicoPj { get; set; }
        public string NumeroPedido { get; set; }
        public string LinkBoleto { get; set; }
        public string LinhaDigitavel { get; set; }
        public string Credencial { get; set; }
        /// <summary>
        /// A string, so no decimal format or culture is fixed here, and the same holds for the two
        /// percentage fields below.
        /// </summary>
        public string Valor { get; set; }
        public string PercentualMulta { get; set; }
        public string PercentualMora { get; set; }
        public string Registro { get; set; }
        public string Vencimento { get; set; }
        public string IdentificacaoPessoa { get; set; }
    }
}
