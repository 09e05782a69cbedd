/*
 * One contact person tied to a client through COD_PESSOA_LEGADO, with phones, email, department,
 * role, birth date and notes, all as strings.
 */
namespace GalleTor.Domain.Models.BaseModels
{
    public class ContatosBase
    {
        public string COD_PESSOA_LEGADO { get; set; }
        public string NOME { get; set; }
        public string FONE_1 { get; set; }
        public string FONE_2 { get; set; }
        public string CELULAR { get; set; }
        public string FAX { get; set; }
        public string EMAIL { get; set; }
        public string SKYPE { get; set; }
        public string SETOR { get; set; }
        public string FUNCAO { get; set; }
        /// <summary>
        /// Birth date as text, not DateTime.
        /// </summary>
        public string NASCIMENTO { get; set; }
        public string OBSERVACOES { get; set; }
    }
}
