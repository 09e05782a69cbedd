/*
 * Holds one ContatosEG row as nine string properties with no logic.
 */
namespace GalleTor.Domain.Models.EuGestorModels.BaseModels
{
    public class ContatosEG
    {
        public string CpfCnpj { get; set; }
        public string Descricao { get; set; }
        public string Email { get; set; }
        public string Contato { get; set; }
        /// <summary>
        /// Financeiro, Comercial, Operacional and Faturamento are plain strings, and no flag values
        /// are fixed here.
        /// </summary>
        public string Financeiro { get; set; }
        public string Comercial { get; set; }
        public string Operacional { get; set; }
        public string Faturamento { get; set; }
        public string CodCliente { get; set; }
    }
}
