/*
 * Contract for a provider that returns one query string per data area, such as people, contracts,
 * receivables, products or vehicles. No method takes arguments, so an implementation must produce
 * the complete text on its own. The returned string fits IRepository.BuscarModulo, which takes
 * query text and yields a DataTable.
 */
namespace GalleTor.Domain.Interfaces
{
    public interface IQueriesTemplate
    {
        string QueryPessoasTemplate();

        string QueryContratosTemplate();

        string QueryContatosTemplate();

        string QueryEnderecosTemplate();

        string QueryServicosMensaisTemplate();

        string QueryServicosTemplate();

        string QueryBoletoInsideTemplate();

        string QueryChavesTemplate();

        string QueryContasReceberTemplate();

        string QueryContasPagarTemplate();

        string QueryProdutosTemplate();

        string QueryProdutosInstaladosTemplate();

        string QueryVeiculosTemplate();

        string QueryRastreadoresTemplate();

        string QueryChipsTemplate();

        string QuerySacQuestoesTemplate();

        string QueryServicosMensaisVeiculosTemplate();
    }
}
