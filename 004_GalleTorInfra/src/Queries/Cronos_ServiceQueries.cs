/*
 * Returns fixed SQL Server SELECT statements that read a legacy database and rename its columns to
 * uppercase export names such as COD_PESSOA_LEGADO, DATA_EMISSAO or VALOR_DUPLICATA. The methods
 * hold no state and take no arguments, so each call gives back the same verbatim literal. None of
 * the statements uses parameters, so a caller can run the text as it stands, for instance through
 * Repository.BuscarModulo, which takes a query string and loads the rows into a DataTable. Dates
 * are rendered with CONVERT style 103 (dd/mm/yyyy), and many unmapped target columns are filled
 * with literals so that each result keeps its full column set.
 */
using GalleTor.Domain.Interfaces;
using System;

namespace GalleTor.Infra.Queries
{
    public class Cronos_ServiceQueries : IQueriesTemplate
    {
        #region Template

        public string QueryBoletoInsideTemplate()
        {
            throw new NotImplementedException();
        }

        public string QueryChavesTemplate()
        {
            throw new NotImplementedException();
        }

        public string QueryChipsTemplate()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Selects payable titles: CPR rows with PagRec 'P' and no DataCancelamento. EMPRESA
        /// left-pads IdEmpresa with zeros to four characters, so 7 becomes '0007'. An id longer
        /// than four characters gives REPLICATE a negative count, which returns NULL, and the
        /// concatenation then yields NULL. PARCELA falls back to 1 when numeroparcela is NULL. The
        /// left joins keep titles that have no account plan or no portador; for those titles
        /// CENTRO_RESULTADOS or FORMA_PAGAMENTO comes back NULL.
        /// </summary>
        public string QueryContasPagarTemplate()
        {
            // A plan or portador code that matches more than one row in its lookup table would
            // return the title once per match.
            return @"Select
	                    CPR.IdCPR as COD_DUPLICATA_LEGADO,
	                    CPR.CodCliFor as COD_PESSOA_LEGADO,
	                    REPLICATE('0', 4 - LEN(CPR.IdEmpresa))+RTrim(CPR.IdEmpresa) as EMPRESA,
	                    convert(varchar, CPR.DTEMISSAO, 103) as DATA_EMISSAO,
                        cpr.numdoc as NUMERO_DUPLICATA,
	                    IsNull(cpr.numeroparcela, 1) as PARCELA,
	                    convert(varchar, CPR.DTVENCIMENTO, 103) as DATA_VENCIMENTO,
	                    convert(varchar, CPR.DtVencimentoOrig, 103) as VENCIMENTO_ORIGINAL,
	                    CPR.ValorTitulo as VALOR_DUPLICATA,
	                    IsNull(CPR.ValorBaixado, '') as VALOR_PAGO,
	                    IsNull(convert(varchar, CPR.DTBAIXA, 103), '') as DATA_PAGAMENTO,
	                    IsNull(CPR.Observacoes, '') as OBSERVACOES,
	                    p.NomePortador as FORMA_PAGAMENTO,
	                    pc.Denominacao as CENTRO_RESULTADOS
                    From CPR
	                    Left Join
		                    PlanoConta as pc on CPR.IdPlanoConta = pc.IdPlanoConta
			                    Left Join
				                    Portador as p on p.CodPortador = CPR.CodPortador
                    Where
	                    CPR.PagRec = 'P' 
	                    AND cpr.DataCancelamento is null
            ";
        }

        /// <summary>
        /// Selects receivable titles: the same CPR filter with PagRec 'R', and the same EMPRESA
        /// padding and PARCELA default as the payables query. NOSSO_NUMERO joins NumBoleto with its
        /// check digit DVNUMBOLETO, so '12345' and '6' give '123456'; a NULL digit adds nothing.
        /// The columns are not in the same order as in the payables query. The bank columns hold a
        /// single space, and LINHA_DIGITAVEL and COD_BARRAS are NULL for every row.
        /// </summary>
        public string QueryContasReceberTemplate()
        {
            // VALOR_PAGO and DATA_PAGAMENTO become empty strings for titles with no settlement
            // recorded.
            return @"Select
                        CPR.IdCPR as COD_DUPLICATA_LEGADO,
                        CPR.CodCliFor as COD_PESSOA_LEGADO,
	                    REPLICATE('0', 4 - LEN(CPR.IdEmpresa)) + RTrim(CPR.IdEmpresa) as EMPRESA,
	                    convert(varchar, CPR.DTEMISSAO, 103) as DATA_EMISSAO,
	                    cpr.numdoc as NUMERO_DUPLICATA,
	                    IsNull(cpr.numeroparcela, 1) as PARCELA,
	                    convert(varchar, CPR.DTVENCIMENTO, 103) as DATA_VENCIMENTO,
	                    CPR.ValorTitulo as VALOR_DUPLICATA,
	                    IsNull(CPR.ValorBaixado, '') as VALOR_PAGO,
	                    IsNull(convert(varchar, CPR.DTBAIXA, 103), '') as DATA_PAGAMENTO,
	                    Concat(CPR.NumBoleto, Isnull(CPR.DVNUMBOLETO, '')) as NOSSO_NUMERO,
	                    convert(varchar, CPR.DtVencimentoOrig, 103) as VENCIMENTO_ORIGINAL,
	                    pc.Denominacao as CENTRO_RESULTADOS,
	                    IsNull(CPR.Observacoes, '') as OBSERVACOES,
	                    p.NomePortador as FORMA_PAGAMENTO,
	                    COD_BANCO = ' ',
	                    AGENCIA_BANCARIA = ' ',
	                    CONTA_BANCARIA = ' ',
	                    CEDENTE_BANCARIO = ' ',
                        NULL AS LINHA_DIGITAVEL,
                        NULL AS COD_BARRAS
                    From CPR
                        Left Join
                            PlanoConta as pc on CPR.IdPlanoConta = pc.IdPlanoConta
                                Left Join
                                     Portador as p on p.CodPortador = CPR.CodPortador
                    Where
                        CPR.PagRec = 'R'
                        AND cpr.DataCancelamento is null
			";
        }

        public string QueryContatosTemplate()
        {
            throw new NotImplementedException();
        }

        public string QueryContratosTemplate()
        {
            throw new NotImplementedException();
        }

        public string QueryEnderecosTemplate()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Builds one record per Cli_For row for each matching complement row. If ZCli_ForCompl
        /// holds two rows for the same CodCliFor, that person is returned twice. Names, address
        /// parts and the city are uppercased, and the email is lowercased. RG and
        /// INSCRICAO_ESTADUAL both come from RGIECliFor. The billing and invoice address columns,
        /// and most of the tax columns, are empty literals.
        /// </summary>
        public string QueryPessoasTemplate()
        {
            // DEDUZ_ISS is 'SIM' only when retencao is 'S'; any other value, including NULL from a
            // missing complement row, gives 'NÃO'. DIA_VENCIMENTO converts Vencimento with no
            // style code, while DATA_INICIO_MONITORAMENTO uses style 103.
            // CIDADE_ENDERECO_MONITORAMENTO stays NULL when IdCidade has no match, because Cidade
            // is joined without an IsNull fallback.
            string query = @"
                    SELECT 
	                    a.CodCliFor as COD_PESSOA_LEGADO,
	                    TipoCliente as TIPO_CADASTRO,
	                    UPPER(RazaoSocial) as NOME_RAZAO,
	                    UPPER(NomeCliFor) as NOME_FANTASIA,
	                    Isnull(CpfCgcCliFor, '') as CNPJ_CPF,
	                    Isnull(RGIECliFor, '') as INSCRICAO_ESTADUAL,
	                    Isnull(InscricaoMunicipal, '') as INSCRICAO_MUNICIPAL,
	                    Isnull(RgIECliFor, '') as RG,
	                    Isnull(UPPER(EnderecoCliFor), '') as ENDERECO_MONITORAMENTO,
	                    Isnull(NumeroLogradouro, '') as NUM_ENDERECO_MONITORAMENTO,
	                    Isnull(UPPER(BairroCliFor), '') as BAIRRO_ENDERECO_MONITORAMENTO,
	                    UPPER(Cid.Cidade) as CIDADE_ENDERECO_MONITORAMENTO,
	                    UfCliFor as UF_ENDERECO_MONITORAMENTO,
	                    CepCliFor as CEP_ENDERECO_MONITORAMENTO,
	                    Isnull(UPPER(PontoReferencia), '') as REFERENCIA_ENDERECO_MONITORAMENTO,
	                    '' as ENDERECO_COBRANCA,
	                    '' as NUM_CASA_COBRANCA,
	                    '' as BAIRRO_COBRANCA,
	                    '' as CIDADE_COBRANCA,
	                    '' as UF_COBRANCA,
	                    '' as CEP_COBRANCA,
	                    '' as REFERENCIA_END_COBRANCA,
	                    '' as ENDERECO_NOTA,
	                    '' as NUM_ENDERECO_NOTA,
	                    '' as BAIRRO_ENDERECO_NOTA,
	                    '' as CIDADE_ENDERECO_NOTA,
	                    '' as UF_ENDERECO_NOTA,
	                    '' as CEP_ENDERECO_NOTA,
	                    '' as REFERENCIA_END_NOTA,
	                    Isnull(FoneCliFor, '') as FONE_1,
	                    Isnull(TelefoneContato, '') as FONE_2,
	                    Isnull(CelCliFor, '') as CELULAR,
	                    Isnull(FaxCliFor, '') as FAX,
	                    '' as FONE_COBRANCA,
	                    Isnull(LOWER(Email), '') as EMAIL,
	                    '' as EMAIL_NOTA_FISCAL,
	                    '' as EMAIL_COBRANCA,
	                    Isnull(c.Denominacao, '') as ATIVIDADE,
	                    Convert(varchar, a.DataOperacao, 103) as DATA_CADASTRO, --verificar
	                    '' as COD_EMPRESA_FATURAMENTO_LOTE,
	                    '' as FATURA_EM_LOTE,
	                    '' as TIPO_FATURAMENTO,
	                    '' as MODALIDADE,
	                    Isnull (convert(varchar, b.Vencimento), '') as DIA_VENCIMENTO,
	                    Isnull (convert(varchar, b.contrato_inicio, 103), '') as DATA_INICIO_MONITORAMENTO,
						'' as COD_SERVICO_PRESTADO,
                        Isnull(p.NomePortador, '') as FORMA_PAGAMENTO,
                        '' as CONTA_BANCARIA,
	                    '' as AGENCIA_BANCARIA,
	                    '' as CEDENTE_BANCARIO,
	                    CASE b.retencao When 'S' Then 'SIM' Else 'NÃO' END as DEDUZ_ISS,
	                    '' as PERCENTUAL_ISS,
	                    '' as DEDUZ_IRRF,
	                    '' as PERCENTUAL_IRRF,
	                    '' as DEDUZ_INSS,
	                    '' as PERCENTUAL_INSS,
	                    '' as DEDUZ_COFINS,
	                    '' as PERCENTUAL_COFINS,
	                    '' as DEDUZ_CSLL,
	                    '' as PERCENTUAL_CSLL,
	                    '' as DEDUZ_PIS,
	                    '' as PERCENTUAL_PIS,
						'' as TIPO_ISS,
						'' as MUNICIPIO_ISS,
						'' as UF_ISS,
						'' as MUNICIPIO_PRESTACAO,
						'' as UF_PRESTACAO,
	                    Isnull (observacao, '') as OBSERVACOES,
	                    '' as CLIENTE_MESTRE,
	                    '' as MES_REAJUSTE,
	                    '' as TIPO_INDICE_REAJUSTE
                    FROM
	                    Cli_For as a
                    Left Join 
	                    Cidade as Cid on cid.IdCidade = a.IdCidade
		                    Left Join
			                    ZCli_ForCompl as b on a.CodCliFor = b.CodCliFor
				                    Left join
					                    CategoriaCliFor as c on c.IdCategoriaCliFor = a.IdCategoriaCliFor
						                    Left Join
							                    Portador as p on p.CodPortador = a.CodPortador
			";
            // The same text is returned on every call; nothing is substituted into it.
            return query;
        }

        public string QueryProdutosInstaladosTemplate()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Selects only products whose TipoProduto is 'P'. MARCA blanks the placeholder maker name
        /// 'NAO INFORMADO'. A NULL maker name falls to the ELSE branch and stays NULL. ATIVO is
        /// 'SIM' only when ProdutoInativo is 'N'; every other value, NULL included, gives 'Não'.
        /// </summary>
        public string QueryProdutosTemplate()
        {
            // The barcode join compares CODPRODUTO with IdProduto converted to varchar. A product
            // with several CodigoBarras rows therefore comes back once per barcode, and a product
            // with none gets an empty CODIGO_BARRAS.
            string query = @"
                    SELECT
	                    p.codproduto as COD_PRODUTO_LEGADO,
	                    COD_PRODUTO = '',
	                    p.nomeproduto as DESCRICAO,
	                    p.unid as UNIDADE_MEDIDA,
	                    p.custocompra as CUSTO,
	                    LUCRO = '',
	                    isNull(p.CodProdutoFabr, '') as COD_FABRICANTE,
	                    SECAO = '',
	                    g.NomeGrupo as GRUPO,	
	                    SUB_GRUPO = '',
	                    CASE f.NOMEFABR When 'NAO INFORMADO' Then '' Else f.NOMEFABR END as MARCA,
	                    GRUPO_ORCAMENTO = '',
	                    isNull(p.CodNCM, '') as NCM,	
	                    IsNull(cb.CodigoBarras, '') as CODIGO_BARRAS,	
	                    IsNull(p.CodCEST, '') as CEST,
	                    Case p.ProdutoInativo When 'N' Then 'SIM' Else 'Não' END as ATIVO,	
	                    MINIMO = '',	
	                    MAXIMO = '',
	                    p.SitTributaria as SITUACAO_TRIBUTARIA,
	                    CST_PRODUTO = '',
	                    CST_NAO_CONTRIBUINTE = '',	
	                    CSOSN_PRODUTO = '',	
	                    CSOSN_NAO_CONTRIBUINTE = '',	
	                    p.PrecoVenda1 as PRECO_VENDA
                    FROM
	                    produtos as p
		                    left join
			                    Grupos as g on g.IdGrupo = p.IdGrupo
				                    left join
					                    Fabricantes as f on f.CodFabr = p.CodFabr
						                    Left Join
							                    CodigoBarras as cb on p.CODPRODUTO = convert(varchar, cb.IdProduto)
                    WHERE
	                    p.TipoProduto = 'P'
			";

            // COD_PRODUTO, LUCRO, SECAO and the CST/CSOSN columns are empty literals.
            return query;
        }

        public string QueryRastreadoresTemplate()
        {
            throw new NotImplementedException();
        }

        public string QuerySacQuestoesTemplate()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Builds COD_PESSOA_LEGADO as 'C' plus Código left-padded with zeros to five characters,
        /// so Código 42 becomes 'C00042'. The join to ZCli_ForCompl compares the rightmost five
        /// characters of codclifor with Código. When no complement row matches, DATA_INICIO_SERVICO
        /// is NULL. VALOR_DESCONTO is the constant 0 and QUANTIDADE is the constant 1.
        /// </summary>
        public string QueryServicosMensaisTemplate()
        {
            // The left join keeps every FATURAMENTO row. A Código that matches several complement
            // rows repeats the service once per match.
            string query = @"
                    SELECT
	                    CONCAT('C', REPLICATE('0', 5 - LEN(a.Código))+RTrim(a.Código)) as COD_PESSOA_LEGADO,
	                    a.Serviço as DESCRICAO,
	                    a.Valor as  VALOR_MENSAL,
	                    'VALOR_DESCONTO' = 0, 
	                    convert(varchar, b.contrato_inicio, 103) as DATA_INICIO_SERVICO,
	                    'QUANTIDADE' = 1,
	                    a.Observações as OBSERVACOES
                    FROM
	                    FATURAMENTO as a
		                    Left join
			                    ZCli_ForCompl as b on RIGHT(b.codclifor, 5) = a.Código
			";
            return query;
        }

        public string QueryServicosMensaisVeiculosTemplate()
        {
            throw new NotImplementedException();
        }

        public string QueryServicosTemplate()
        {
            throw new NotImplementedException();
        }

        public string QueryVeiculosTemplate()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
