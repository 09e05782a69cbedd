/*
 * Holds one ContratosEG row as seventeen string properties with no logic, so dates, the due day
 * and reajuste settings stay as text.
 */
namespace GalleTor.Domain.Models.EuGestorModels.BaseModels
{
    public class ContratosEG
    {
        /// <summary>
        /// ServicosMensaisEG and RelacaoContratoQuantidade carry a string property of the same
        /// name.
        /// </summary>
        public string NumeroContrato { get; set; }
        public string ModalidadeContrato { get; set; }
        public string IdentificacaoCliente { get; set; }
        public string TipoFaturamento { get; set; }
        /// <summary>
        /// A string, so no day range is enforced by this class.
        /// </summary>
        public string DiaVencimento { get; set; }
        public string FormaPagto { get; set; }
        public string InicioVigencia { get; set; }
        public string FimVigencia { get; set; }
        public string Cep { get; set; }
        public string Logradouro { get; set; }
        public string NumEndereco { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string Estado { get; set; }
        public string Complemento { get; set; }
        public string PermiteReajuste { get; set; }
        public string IndiceReajuste { get; set; }
    }
}
