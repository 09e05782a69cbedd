/*
 * Holds one client as a flat record in which every property is a string, including dates,
 * percentages, day of month and flags. No value is parsed or checked here, so the consumer must
 * convert and validate each one. The property names use upper snake case, and mapping by name has
 * to use these exact spellings.
 */
namespace GalleTor.Domain.Models.BaseModels
{
    public class ClienteBase
    {
        /// <summary>
        /// Client code from the source system, kept as text. ContatosBase, RastreadorBase and
        /// VeiculoBase each have a property with this same name.
        /// </summary>
        public string COD_PESSOA_LEGADO { get; set; }
        public string TIPO_CADASTRO { get; set; }
        public string NOME_RAZAO { get; set; }
        public string NOME_FANTASIA { get; set; }
        public string CNPJ_CPF { get; set; }
        public string INSCRICAO_ESTADUAL { get; set; }
        public string INSCRICAO_MUNICIPAL { get; set; }
        public string RG { get; set; }
        /// <summary>
        /// Three address groups follow: monitoring, billing and invoice. Each has street, number,
        /// district, city, state, postal code and reference. The names are not uniform, for example
        /// NUM_CASA_COBRANCA and REFERENCIA_END_NOTA, so copy them exactly.
        /// </summary>
        public string ENDERECO_MONITORAMENTO { get; set; }
        public string NUM_ENDERECO_MONITORAMENTO { get; set; }
        public string BAIRRO_ENDERECO_MONITORAMENTO { get; set; }
        public string CIDADE_ENDERECO_MONITORAMENTO { get; set; }
        public string UF_ENDERECO_MONITORAMENTO { get; set; }
        public string CEP_ENDERECO_MONITORAMENTO { get; set; }
        public string REFERENCIA_ENDERECO_MONITORAMENTO { get; set; }
        public string ENDERECO_COBRANCA { get; set; }
        public string NUM_CASA_COBRANCA { get; set; }
        public string BAIRRO_COBRANCA { get; set; }
        public string CIDADE_COBRANCA { get; set; }
        public string UF_COBRANCA { get; set; }
        public string CEP_COBRANCA { get; set; }
        public string REFERENCIA_END_COBRANCA { get; set; }
        public string ENDERECO_NOTA { get; set; }
        public string NUM_ENDERECO_NOTA { get; set; }
        public string BAIRRO_ENDERECO_NOTA { get; set; }
        public string CIDADE_ENDERECO_NOTA { get; set; }
        public string UF_ENDERECO_NOTA { get; set; }
        public string CEP_ENDERECO_NOTA { get; set; }
        public string REFERENCIA_END_NOTA { get; set; }
        /// <summary>
        /// Five phone fields plus three separate email fields for general, invoice and billing use.
        /// Any of them may be empty, because nothing here requires a value.
        /// </summary>
        public string FONE_1 { get; set; }
        public string FONE_2 { get; set; }
        public string CELULAR { get; set; }
        public string FAX { get; set; }
        public string FONE_COBRANCA { get; set; }
        public string EMAIL { get; set; }
        public string EMAIL_NOTA_FISCAL { get; set; }
        public string EMAIL_COBRANCA { get; set; }
        public string ATIVIDADE { get; set; }
        /// <summary>
        /// Registration date kept as text in whatever format the source produced, so it has to be
        /// parsed before any sorting or comparison.
        /// </summary>
        public string DATA_CADASTRO { get; set; }
        public string COD_EMPRESA_FATURAMENTO_LOTE { get; set; }
        public string FATURA_EM_LOTE { get; set; }
        public string TIPO_FATURAMENTO { get; set; }
        public string MODALIDADE { get; set; }
        /// <summary>
        /// Due day of the month as text. Nothing here limits it to 1 through 31.
        /// </summary>
        public string DIA_VENCIMENTO { get; set; }
        public string DATA_INICIO_MONITORAMENTO { get; set; }
        public string COD_SERVICO_PRESTADO { get; set; }
        public string FORMA_PAGAMENTO { get; set; }
        public string CONTA_BANCARIA { get; set; }
        public string AGENCIA_BANCARIA { get; set; }
        public string CEDENTE_BANCARIO { get; set; }
        /// <summary>
        /// Six tax pairs follow, for ISS, IRRF, INSS, COFINS, CSLL and PIS. Each pair is a DEDUZ_
        /// deduction flag and a PERCENTUAL_ rate, both strings. A rate can therefore arrive as 2,5
        /// or 2.5 depending on the source and must be parsed with the matching culture.
        /// </summary>
        public string DEDUZ_ISS { get; set; }
        public string PERCENTUAL_ISS { get; set; }
        public string DEDUZ_IRRF { get; set; }
        public string PERCENTUAL_IRRF { get; set; }
        public string DEDUZ_INSS { get; set; }
        public string PERCENTUAL_INSS { get; set; }
        public string DEDUZ_COFINS { get; set; }
        public string PERCENTUAL_COFINS { get; set; }
        public string DEDUZ_CSLL { get; set; }
        public string PERCENTUAL_CSLL { get; set; }
        public string DEDUZ_PIS { get; set; }
        public string PERCENTUAL_PIS { get; set; }
        public string OBSERVACOES { get; set; }
        public string CLIENTE_MESTRE { get; set; }
        public string MES_REAJUSTE { get; set; }
        public string TIPO_INDICE_REAJUSTE { get; set; }
        /// <summary>
        /// A property with the same name appears on RastreadorBase and VeiculoBase.
        /// </summary>
        public string COD_RASTREAMENTO { get; set; }
        /// <summary>
        /// ISS type plus the municipality and state for ISS and for service provision. These are
        /// separate from the DEDUZ_ISS and PERCENTUAL_ISS pair above.
        /// </summary>
        public string TIPO_ISS { get; set; }
        public string MUNICIPIO_ISS { get; set; }
        public string UF_ISS { get; set; }
        public string MUNICIPIO_PRESTACAO { get; set; }
        public string UF_PRESTACAO { get; set; }
    }
}
