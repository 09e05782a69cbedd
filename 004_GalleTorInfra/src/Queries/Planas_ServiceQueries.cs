/*
 * Supplies SQL for a source whose persons sit in one Cliente table. Only QueryPessoasTemplate
 * returns text, and every other member throws NotImplementedException when called. The query reads
 * only rows whose CLI_ATIVO equals 'A' and maps their columns directly to the upper-case output
 * names without IsNull or COALESCE, so source NULLs pass through as NULL. OBSERVACOES is the only
 * exception. Strings are joined with the standard SQL || operator, so the text needs an engine
 * that reads || as concatenation.
 */
using GalleTor.Domain.Interfaces;
using System;

namespace GalleTor.Infra.Queries
{
    internal class Planas_ServiceQueries : IQueriesTemplate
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
            throw new NotImplementedException();
        }

        public string QueryContasReceberTemplate()
        {
            throw new NotImplementedException();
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
        /// Several output columns hold the same constant on every row, whatever the source row
        /// contains. INSCRICAO_ESTADUAL and INSCRICAO_MUNICIPAL are 'ISENTO', MODALIDADE is 'V' and
        /// DIA_VENCIMENTO is 15. The billing address takes Cli_EndCob, CLI_BaiCob, Cli_UFCob and
        /// Cli_CepCob. NUM_CASA_COBRANCA, CIDADE_COBRANCA, REFERENCIA_END_COBRANCA and every nota
        /// column are NULL.
        /// </summary>
        public string QueryPessoasTemplate()
        {
            // OBSERVACOES joins OBS, OBS2 and OBSERVACAO end to end with no separator. COALESCE
            // first turns each NULL into '', because concatenating a NULL would make the whole
            // value NULL. For OBS 'a', OBS2 NULL and OBSERVACAO 'b' the result is 'ab', and three
            // NULLs give ''. The WHERE clause keeps only rows whose CLI_ATIVO is exactly 'A'. Rows
            // where CLI_ATIVO is NULL fail that comparison and are left out.
            var sql = @"SELECT
                        CODIGO COD_PESSOA_LEGADO,
                        'C' TIPO_CADASTRO,
                        NOME NOME_RAZAO,
                        NOME2 NOME_FANTASIA,
                        CPFCNPJ CNPJ_CPF,
                        'ISENTO' INSCRICAO_ESTADUAL,
                        'ISENTO' INSCRICAO_MUNICIPAL,
                        Cli_RG RG,
                        Endereco ENDERECO_MONITORAMENTO,
                        Cli_Num NUM_ENDERECO_MONITORAMENTO,
                        Bairro BAIRRO_ENDERECO_MONITORAMENTO,
                        Cidade CIDADE_ENDERECO_MONITORAMENTO,
                        UF UF_ENDERECO_MONITORAMENTO,
                        CEP CEP_ENDERECO_MONITORAMENTO,
                        PontoReferencia REFERENCIA_ENDERECO_MONITORAMENTO,
                        Cli_EndCob ENDERECO_COBRANCA,
                        NULL NUM_CASA_COBRANCA,
                        CLI_BaiCob BAIRRO_COBRANCA,
                        NULL CIDADE_COBRANCA,
                        Cli_UFCob UF_COBRANCA,
                        Cli_CepCob CEP_COBRANCA,
                        NULL REFERENCIA_END_COBRANCA,
                        NULL ENDERECO_NOTA,
                        NULL NUM_ENDERECO_NOTA,
                        NULL BAIRRO_ENDERECO_NOTA,
                        NULL CIDADE_ENDERECO_NOTA,
                        NULL UF_ENDERECO_NOTA,
                        NULL CEP_ENDERECO_NOTA,
                        NULL REFERENCIA_END_NOTA,
                        FONE1 FONE_1,
                        FONE2 FONE_2,
                        NULL CELULAR,
                        NULL FAX,
                        NULL FONE_COBRANCA,
                        CLI_EMAIL EMAIL,
                        NULL EMAIL_NOTA_FISCAL,
                        NULL EMAIL_COBRANCA,
                        NULL ATIVIDADE,
                        CLI_DATACAD DATA_CADASTRO,
                        NULL COD_EMPRESA_FATURAMENTO_LOTE,
                        NULL TIPO_FATURAMENTO,
                        'V' MODALIDADE,
                        15 DIA_VENCIMENTO,
                        NULL DATA_INICIO_MONITORAMENTO,
						NULL as COD_SERVICO_PRESTADO,
                        NULL FORMA_PAGAMENTO,
                        NULL CONTA_BANCARIA,
                        NULL AGENCIA_BANCARIA,
                        NULL CEDENTE_BANCARIO,
                        NULL DEDUZ_ISS,
                        NULL PERCENTUAL_ISS,
                        NULL DEDUZ_IRRF,
                        NULL PERCENTUAL_IRRF,
                        NULL DEDUZ_INSS,
                        NULL PERCENTUAL_INSS,
                        NULL DEDUZ_COFINS,
                        NULL PERCENTUAL_COFINS,
                        NULL DEDUZ_CSLL,
                        NULL PERCENTUAL_CSLL,
                        NULL DEDUZ_PIS,
                        NULL PERCENTUAL_PIS,
						NULL as TIPO_ISS,
						NULL as MUNICIPIO_ISS,
						NULL as UF_ISS,
						NULL as MUNICIPIO_PRESTACAO,
						NULL as UF_PRESTACAO,
                        (COALESCE(OBS, '') || COALESCE(OBS2, '') || COALESCE(OBSERVACAO, '')) OBSERVACOES,
                        NULL CLIENTE_MESTRE,
                        NULL MES_REAJUSTE,
                        NULL TIPO_INDICE_REAJUSTE
                    FROM
                        Cliente
                    WHERE
                        CLI_ATIVO = 'A'";
            // The query has no ORDER BY, so the order of the returned rows is left to the database
            // engine.
            return sql;
        }

        public string QueryProdutosInstaladosTemplate()
        {
            throw new NotImplementedException();
        }

        public string QueryProdutosTemplate()
        {
            throw new NotImplementedException();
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
            throw new NotImplementedException();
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
