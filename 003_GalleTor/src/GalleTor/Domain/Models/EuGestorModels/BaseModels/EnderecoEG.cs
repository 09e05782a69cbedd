/*
 * Holds one EnderecoEG row as ten string properties with no logic.
 */
namespace GalleTor.Domain.Models.EuGestorModels.BaseModels
{
    public class EnderecoEG
    {
        /// <summary>
        /// Carries both CpfCnpj and CodCliente, like ContatosEG.
        /// </summary>
        public string CpfCnpj { get; set; }
        public string Endereco { get; set; }
        public string CEP { get; set; }
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string Estado { get; set; }
        public string Complemento { get; set; }
        public string CodCliente { get; set; }
    }
}
