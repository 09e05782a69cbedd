/*
 * One catalog product with descriptions, unit, cost, margin, classification, stock limits, tax
 * codes and sale price, all held as strings.
 */
namespace GalleTor.Domain.Models.BaseModels
{
    public class ProdutoBase
    {
        public string COD_PRODUTO_LEGADO { get; set; }
        public string DESCRICAO { get; set; }
        public string DESCRICAO_ALTERNATIVA { get; set; }
        public string UNIDADE_MEDIDA { get; set; }
        /// <summary>
        /// CUSTO, LUCRO and PRECO_VENDA are independent strings. Nothing here derives the price
        /// from cost and margin, so all three are taken as given.
        /// </summary>
        public string CUSTO { get; set; }
        public string LUCRO { get; set; }
        public string COD_FABRICANTE { get; set; }
        public string SECAO { get; set; }
        public string GRUPO { get; set; }
        public string SUB_GRUPO { get; set; }
        public string MARCA { get; set; }
        public string GRUPO_ORCAMENTO { get; set; }
        public string NCM { get; set; }
        public string CODIGO_BARRAS { get; set; }
        public string CEST { get; set; }
        /// <summary>
        /// Active flag kept as text, so its accepted values depend on the source.
        /// </summary>
        public string ATIVO { get; set; }
        /// <summary>
        /// Stock minimum and maximum are text, and no check keeps the minimum at or below the
        /// maximum.
        /// </summary>
        public string MINIMO { get; set; }
        public string MAXIMO { get; set; }
        /// <summary>
        /// CST and CSOSN codes are each split into a product value and a non-contributor value.
        /// </summary>
        public string SITUACAO_TRIBUTARIA { get; set; }
        public string CST_PRODUTO { get; set; }
        public string CST_NAO_CONTRIBUINTE { get; set; }
        public string CSOSN_PRODUTO { get; set; }
        public string CSOSN_NAO_CONTRIBUINTE { get; set; }
        public string PRECO_VENDA { get; set; }
    }
}
