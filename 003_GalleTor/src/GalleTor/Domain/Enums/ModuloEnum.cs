/*
 * Names the data areas that can be processed, one member each, numbered 0 through 17 explicitly.
 * Because every value is set by hand, inserting or reordering members does not shift the numbers
 * that are stored or compared elsewhere.
 */
namespace GalleTor.Domain.Enums
{
    public enum ModuloEnum
    {
        Pessoas = 0,
        Contratos = 1,
        Contatos = 2,
        ServicosMensais = 3,
        Servicos = 4,
        Chaves = 5,
        ContasReceber = 6,
        ContasPagar = 7,
        Produtos = 8,
        ProdutosInstalados = 9,
        Veiculos = 10,
        Rastreadores = 11,
        Chips = 12,
        SacQuestoes = 13,
        Enderecos = 14,
        BoletoInside = 15,
        ServicosAdicionaisVeiculos = 16,
        Locacao = 17
    }
}
