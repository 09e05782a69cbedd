/*
 * Supplies SQL text that reshapes a legacy MySQL-style schema into fixed, upper-case column
 * aliases for import. Each implemented method builds one query string and returns it unchanged,
 * with no shared state, parameters or connection, so callers may call them in any order and run
 * the text elsewhere. Columns the source tables do not provide are filled with empty-string
 * literals. This keeps every result set in the same column layout, whatever the source holds.
 */
using GalleTor.Domain.Interfaces;
using System;

namespace GalleTor.Infra.Queries
{
    public class Sti3_ServiceQueries
        : IQueriesTemplate
    {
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

        public string QueryContasPagarTemplate()
        {
            // Reads purchases from compras as payables. The planned date dataPrevRecto fills both
            // due-date columns. A row counts as paid only when status equals 'Liberado'. It then
            // reports the full valortotal as paid and the planned date as the payment date. Any
            // other status, including null, yields empty strings for both.
            var query = @"select 
						codigo as COD_DUPLICATA_LEGADO,
						codfor as COD_PESSOA,
						'' as EMPRESA,
						dataEmissao as DATA_EMISSAO,
						numdocto as NUMERO_DUPLICATA,
						'' as PARCELA,
						dataPrevRecto as DATA_VENCIMENTO,
						dataPrevRecto as VENCIMENTO_ORIGINAL,
						valortotal  as VALOR_DUPLICATA,
						case
							when status = 'Liberado' then valortotal
							else '' 
						end as VALOR_PAGO,
						case
							when status = 'Liberado' then dataprevrecto
							else '' 
						end as DATA_PAGAMENTO,
						dadosAdic as OBSERVACOES,
						'' as FORMA_PAGAMENTO,
						'' as CENTRO_RESULTADOS
					from compras";
            return query;
        }

        public string QueryContasReceberTemplate()
        {
            // Backticks quote the data column. substring_index splits numeroDocumento at the first
            // and last hyphen. For '123-2', NUMERO_DUPLICATA is '123' and PARCELA is '2'. For
            // '123-4-2', they are '123' and '2'. With no hyphen, both columns get the whole value,
            // so '123' gives '123' twice.
            var query = @"select 
						idboletos as COD_DUPLICATA_LEGADO,
						cliente_idCliente as COD_PESSOA,
						'' as EMPRESA,
						`data` as DATA_EMISSAO,
						substring_index(numeroDocumento, '-',1) as NUMERO_DUPLICATA,
						substring_index(numeroDocumento, '-',-1) as PARCELA,
						vencimento  as DATA_VENCIMENTO,
						valor  as VALOR_DUPLICATA,
						case
							when status = 'pago' then valor
							else '' 
						end as VALOR_PAGO,
						case
							when status = 'pago' then vencimento 
							else '' 
						end as DATA_PAGAMENTO,
						nossoNumero  as NOSSO_NUMERO,
						vencimento  as VENCIMENTO_ORIGINAL,
						'' as CENTRO_RESULTADOS,
						'' as OBSERVACOES,
						'' as FORMA_PAGAMENTO,
						'' as COD_BANCO,
						'' as AGENCIA_BANCARIA,
						'' as CONTA_BANCARIA,
						'' as CEDENTE_BANCARIO,
						'' as LINHA_DIGITAVEL,
						'' as COD_BARRAS
					from boletos b";
            // Only status 'pago' marks a slip as paid. It then copies valor and vencimento into
            // the paid columns. The due date is reused because no separate payment date is
            // selected.
            return query;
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

        public string QueryPessoasTemplate()
        {
            // Customers and suppliers are merged into one result with union all. Both selects must
            // keep the same column count and order, and the aliases of the first select name the
            // output columns. TIPO_CADASTRO is 'C' for clientes rows and 'F' for fornecedores
            // rows. This keeps the rows apart when a code appears in both tables, since union all
            // does not remove duplicates. insc_rg goes to INSCRICAO_ESTADUAL when juridico is 1
            // and to RG when it is 0. Any other value, including null, leaves both empty.
            var query = @"select
						codigo_cliente as COD_PESSOA_LEGADO,
						'' as UNIDADE,
						'' as COD_PESSOA,
						'C' as TIPO_CADASTRO,
						nome as NOME_RAZAO,
						fantasia as NOME_FANTASIA,
						cnpj_cpf as CNPJ_CPF,
						case
							When juridico = 1 then insc_rg 
							else '' 
						END as INSCRICAO_ESTADUAL,
						'ISENTO' as INSCRICAO_MUNICIPAL,
						case
							When juridico = 0 then insc_rg 
							else '' 
						END as RG,
						logradouro  as ENDERECO_MONITORAMENTO,
						numero as NUM_ENDERECO_MONITORAMENTO,
						bairro as BAIRRO_ENDERECO_MONITORAMENTO,
						cidade as CIDADE_ENDERECO_MONITORAMENTO,
						uf as UF_ENDERECO_MONITORAMENTO,
						cep as CEP_ENDERECO_MONITORAMENTO,
						'' as REFERENCIA_ENDERECO_MONITORAMENTO,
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
						fone as FONE_1,
						'' as FONE_2,
						celular as CELULAR,
						fax as FAX,
						'' as FONE_COBRANCA,
						email as EMAIL,
						emailNfe as EMAIL_NOTA_FISCAL,
						'' as EMAIL_COBRANCA,
						'' as ATIVIDADE,
						dataCadastro as DATA_CADASTRO,
						'' as COD_EMPRESA_FATURAMENTO_LOTE,
						'' as TIPO_FATURAMENTO,
						'' as MODALIDADE,
						diaVectoMensalidade as DIA_VENCIMENTO,
						InicioMensalidade as DATA_INICIO_MONITORAMENTO,
						'' as COD_SERVICO_PRESTADO,
						'' as FORMA_PAGAMENTO,
						'' as CONTA_BANCARIA,
						'' as AGENCIA_BANCARIA,
						'' as CEDENTE_BANCARIO,
						'' as DEDUZ_ISS,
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
						'' as OBSERVACOES,
						'' as CLIENTE_MESTRE,
						'' as MES_REAJUSTE,
						'' as TIPO_INDICE_REAJUSTE
					from clientes 
					union all 
					select
						codigo as COD_PESSOA_LEGADO,
						'' as UNIDADE,
						'' as COD_PESSOA,
						'F' as TIPO_CADASTRO,
						razao as NOME_RAZAO,
						fantasia as NOME_FANTASIA,
						cnpj as CNPJ_CPF,
						'' as INSCRICAO_ESTADUAL,
						'ISENTO' as INSCRICAO_MUNICIPAL,
						'' as RG,
						endereco  as ENDERECO_MONITORAMENTO,
						numero as NUM_ENDERECO_MONITORAMENTO,
						bairro as BAIRRO_ENDERECO_MONITORAMENTO,
						cidade as CIDADE_ENDERECO_MONITORAMENTO,
						uf as UF_ENDERECO_MONITORAMENTO,
						cep as CEP_ENDERECO_MONITORAMENTO,
						'' as REFERENCIA_ENDERECO_MONITORAMENTO,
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
						fone as FONE_1,
						'' as FONE_2,
						celular as CELULAR,
						fax as FAX,
						'' as FONE_COBRANCA,
						email as EMAIL,
						'' as EMAIL_NOTA_FISCAL,
						'' as EMAIL_COBRANCA,
						'' as ATIVIDADE,
						'' as DATA_CADASTRO,
						'' as COD_EMPRESA_FATURAMENTO_LOTE,
						'' as TIPO_FATURAMENTO,
						'' as MODALIDADE,
						'' as DIA_VENCIMENTO,
						'' as DATA_INICIO_MONITORAMENTO,
						'' as COD_SERVICO_PRESTADO,
						'' as FORMA_PAGAMENTO,
						'' as CONTA_BANCARIA,
						'' as AGENCIA_BANCARIA,
						'' as CEDENTE_BANCARIO,
						'' as DEDUZ_ISS,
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
						'' as OBSERVACOES,
						'' as CLIENTE_MESTRE,
						'' as MES_REAJUSTE,
						'' as TIPO_INDICE_REAJUSTE
					from fornecedores";
            // The supplier half has no registration, billing-day or start-date columns. Those
            // positions are filled with empty strings so its layout still lines up with the
            // customer half.
            return query;
        }

        public string QueryProdutosInstaladosTemplate()
        {
            throw new NotImplementedException();
        }

        public string QueryProdutosTemplate()
        {
            // The left join on marcas keeps products without a matching brand, and for them MARCA
            // is null. ATIVO is 'Não' only when inativo is 1. Any other value, including null,
            // gives 'Sim'. CST_PRODUTO and PRECO_VENDA come from correlated subqueries on
            // itens_vendas. Each picks the sale item with the latest dataemissao for that product.
            // A product never sold gets null in both. When sale dates tie, the chosen row is not
            // fixed. The price is rounded to two decimals, so 12.3456 becomes 12.35. distinct
            // removes rows that are identical in every selected column.
            var query = @"select distinct
							P.codPro as COD_PRODUTO_LEGADO,
							'' as COD_PRODUTO,
							'' as COD_UNIDADE,
							P.descricao as DESCRICAO,
							P.unidade as UNIDADE_MEDIDA,
							'' as CUSTO,
							'' as LUCRO,
							P.codFabricante as COD_FABRICANTE,
							'' as SECAO,
							'' as GRUPO,
							'' as SUB_GRUPO,
							M.descricao as MARCA,
							'' as GRUPO_ORCAMENTO,
							'' as NCM,
							'' as CODIGO_BARRAS,
							codigoCEST as CEST,
							Case
								When P.inativo = 1 Then 'Não'
								Else 'Sim'
							End as ATIVO,
							'' as MINIMO,
							'' as MAXIMO,
							'' as SITUACAO_TRIBUTARIA,
							(select cst from itens_vendas where P.codPro = codProd order by dataemissao desc limit 1 ) as CST_PRODUTO,
							'' as CST_NAO_CONTRIBUINTE,
							'' as CSOSN_PRODUTO,
							'' as CSOSN_NAO_CONTRIBUINTE,
							round((select valorAVista from itens_vendas where P.codPro = codProd  order by dataemissao desc limit 1), 2) as PRECO_VENDA
						from produtos P
						Left join marcas as M on (P.CodMarca = M.codigo)";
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

        public string QueryServicosMensaisTemplate()
        {
            // One row is produced per clientes_mensalidades entry. The left join on
            // servicos_cadastro keeps entries whose codServico has no match, and for them
            // DESCRICAO is null. QUANTIDADE is always the literal 1, and VALOR_DESCONTO and
            // OBSERVACOES are empty strings.
            var query = @"select 
						cm.codCliente as COD_PESSOA,
						sc.descricao as DESCRICAO,
						cm.valor as  VALOR_MENSAL,
						'' as  VALOR_DESCONTO,
						cm.datainicio as DATA_INICIO_SERVICO,
						1 as QUANTIDADE,
						'' as OBSERVACOES
					from 
						clientes_mensalidades cm
					left join servicos_cadastro as sc on sc.codigo = cm.codServico";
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
    }
}
