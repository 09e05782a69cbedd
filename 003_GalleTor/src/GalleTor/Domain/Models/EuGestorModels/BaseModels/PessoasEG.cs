/*
 * Holds one PessoasEG row as twenty-three string properties with no logic or checks. The person
 * kind, the role markers and the address are all kept as text.
 */
namespace GalleTor.Domain.Models.EuGestorModels.BaseModels
{
    public class PessoasEG
    {
        public string CodPessoa { get; set; }
        public string Nome { get; set; }
        public string NomeFantasia { get; set; }
        /// <summary>
        /// A string rather than a bool, so no value set is enforced here.
        /// </summary>
        public string PessoaFisica { get; set; }
        public string CpfCnpj { get; set; }
        public string Rg { get; set; }
        public string InscricaoMunicipal { get; set; }
        /// <summary>
        /// Cliente, Fornecedor, Funcionario, Tecnico, Vendedor and Transportador are six
        /// independent strings, so one row can mark any mix of them.
        /// </summary>
        public string Cliente { get; set; }
        public string Fornecedor { get; set; }
        public string Funcionario { get; set; }
        public string Tecnico { get; set; }
        public string Vendedor { get; set; }
        public string Transportador { get; set; }
        public string Email { get; set; }
        public string Telefone { get; set; }
        /// <summary>
        /// Endereco sits beside the split address fields, and nothing here keeps the two forms
        /// consistent.
        /// </summary>
        public string Endereco { get; set; }
        public string CEP { get; set; }
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string Estado { get; set; }
        public string Complemento { get; set; }
    }
}
