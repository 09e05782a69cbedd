/*
 * Groups the filter settings for each data module into one object, with a separate class per
 * module that holds only the criteria that module uses. Every criterion, including the date
 * bounds, is a plain string, so any parsing or validation happens where the filters are read.
 */
namespace GalleTor.Domain.Models
{
    /// <summary>
    /// Each module's filter stays null until assigned, so readers must check before using one.
    /// </summary>
    public class Filtros
    {
        public FiltroClientes Clientes { get; set; }
        public FiltroProdutos Produtos { get; set; }
        public FiltroServicos Servicos { get; set; }
        public FiltroContasReceberBoletoInside ContasReceberBoletoInside { get; set; }
        public FiltroContasPagar ContasPagar { get; set; }
        public FiltroContratos Contratos { get; set; }
    }

    public class FiltroClientes
    {
        public string Tipo { get; set; }
        public string Empresa { get; set; }
        public string Unidade { get; set; }
        public string FaturaLote { get; set; }
    }

    public class FiltroProdutos
    {
        public string Unidade { get; set; }
    }

    public class FiltroServicos
    {
        public string Unidade { get; set; }
    }

    public class FiltroContratos
    {
        public string Empresa { get; set; }
        public string FaturaLote { get; set; }
    }

    /// <summary>
    /// This class and FiltroContasPagar have the same six fields but are separate types, so a
    /// change to one does not carry over to the other.
    /// </summary>
    public class FiltroContasReceberBoletoInside
    {
        public string Pago { get; set; }
        public string Empresa { get; set; }
        public string InicioEmissao { get; set; }
        public string FimEmissao { get; set; }
        public string InicioVencimento { get; set; }
        public string FimVencimento { get; set; }
    }

    public class FiltroContasPagar
    {
        public string Pago { get; set; }
        public string Empresa { get; set; }
        public string InicioEmissao { get; set; }
        public string FimEmissao { get; set; }
        public string InicioVencimento { get; set; }
        public string FimVencimento { get; set; }
    }
}
