/*
 * Returns combined query text for five areas: monthly services, installed products, receivables,
 * payables and people. None of the methods takes parameters.
 */
namespace GalleTor.Domain.Interfaces
{
    public interface IQueriesUnificadasTemplate
    {
        string QueryUnificadaServicosMensais();

        string QueryUnificadaProdutosInstalados();

        string QueryUnificadaContasReceber();

        string QueryUnificadaContasPagar();

        string QueryUnificadaPessoas();
    }
}
