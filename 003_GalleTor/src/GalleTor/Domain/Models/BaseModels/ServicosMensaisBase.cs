/*
 * One recurring service line for a client, with value, discount, quantity and start date as
 * strings. The client key here is COD_PESSOA, not COD_PESSOA_LEGADO.
 */
namespace GalleTor.Domain.Models.BaseModels
{
    public class ServicosMensaisBase
    {
        public string COD_PESSOA { get; set; }
        public string DESCRICAO { get; set; }
        public string VALOR_MENSAL { get; set; }
        public string VALOR_DESCONTO { get; set; }
        public string DATA_INICIO_SERVICO { get; set; }
        public string QUANTIDADE { get; set; }
        public string OBSERVACOES { get; set; }
    }
}
