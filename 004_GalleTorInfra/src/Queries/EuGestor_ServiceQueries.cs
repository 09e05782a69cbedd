/*
 * Builds, as plain strings, SQL Server queries that read one source database module by module and
 * shape each result into a fixed set of upper-case columns; nothing here opens a connection or
 * runs SQL. The only state is the row limit given to the constructor, which the interpolated
 * templates read when they splice in TOP, so the methods can be called in any order and as often
 * as needed. The Query*Template methods identify a customer by a code composed from company and
 * contract ids. The QueryUnificada* methods use Pessoa.Id and keep only people picked by a shared
 * filtropessoas CTE. Several modules throw instead of returning SQL.
 */
using GalleTor.Domain.Interfaces;
using System;

namespace GalleTor.Infra.Queries
{
    /// <summary>
    /// Serves both query contracts from one instance. No SQL fragment is shared between methods at
    /// run time, so each string repeats its CTEs in full. An edit to one copy of the 1900-01-01
    /// cancellation sentinel, the person code or the tax fallbacks must be carried to every other
    /// copy by hand.
    /// </summary>
    public class EuGestor_ServiceQueries : IQueriesTemplate, IQueriesUnificadasTemplate
    {
        /// <summary>
        /// Row limit read by the interpolated templates: any value above 0 becomes "TOP n" right
        /// after SELECT (or after SELECT DISTINCT), and 0 or a negative value inserts nothing,
        /// leaving the full result. Methods built from verbatim strings, and
        /// QueryUnificadaServicosMensais, never read it, so their output is unlimited whatever is
        /// passed. No query that uses it has ORDER BY, so which n rows come back is left to the
        /// server.
        /// </summary>
        private readonly int _top;

        /// <summary>
        /// Stores the limit once; it cannot change afterwards, so one instance always produces the
        /// same strings. For example, passing 50 puts "Top 50" after Select in the products query,
        /// while the default 0 returns the whole table.
        /// </summary>
        public EuGestor_ServiceQueries(int top = 0)
        {
            _top = top;
        }

        /// <summary>
        /// Base yields rows per invoice contract of an active person with a service whose
        /// DataCancelamento is the 1900-01-01 sentinel. It reads addresses from that invoice
        /// contract's three address ids, and each tax flag or rate from ContratoFaturaTributacao,
        /// falling back to ServicoTributacao (the ISS rate to EmpresaConfigISS). Those
        /// ServicoTributacao and GrupoFaturamento subqueries lack TOP, so a second matching row
        /// makes SQL Server raise an error. Base2 takes companies with no contract, or whose TOP 1
        /// contract has no invoice contract, with no IsAtivo check. It ranks addresses as note 3,
        /// then billing 2, then 1 for anything else.
        /// </summary>
        public string QueryPessoasTemplate()
        {
            // The legacy code is built as '1000' + PessoaEmpresa Id + Contrato Id (ten digits)
            // when the company has a contract, otherwise as PessoaEmpresa Id + ContratoFatura Id
            // (or 0). For example, company 25 with contract 7 gives "1000250000000007", and
            // company 25 with no contract gives "250"; a contract's rows take that contract's
            // code. Every module that emits COD_PESSOA_LEGADO repeats this CTE, so the
            // formula must change in all of them together or the migrated records stop matching
            // their person. Base and Base2 are joined with UNION ALL, so both must keep the same
            // column count, order and compatible types. This query is a plain verbatim string, so
            // the row limit is never applied to it.
            return @"
            WITH
            CodigoPessoaLegado AS (
                SELECT DISTINCT
                    PE.Id AS PessoaEmpresaId,
                    C.ID  AS ContratoId,
                    CASE 
                        WHEN C.ID IS NOT NULL THEN CONCAT('1000', PE.Id, RIGHT(CONCAT('0000000000', C.ID), 10))
                        ELSE CONCAT(PE.Id, COALESCE(CF.ID, 0))
                    END AS CodigoLegado
                FROM PessoaEmpresa PE
                LEFT JOIN Contrato C      ON PE.Id = C.PessoaEmpresaId
                LEFT JOIN ContratoFatura CF ON C.Id  = CF.ContratoId
            ),
            Enderecosx AS (
                SELECT
                    PE.PessoaId,
                    E.Cep,
                    CASE
                        WHEN ISNULL(PE.IsNotaFiscal, 0) = 1 THEN 3
                        WHEN ISNULL(PE.IsCobranca, 0)  = 1 THEN 2
                        WHEN ISNULL(PE.IsPrincipal, 0) = 1 THEN 1
                        ELSE 1
                    END AS Tipo,
                    E.Endereco,
                    E.Numero,
                    E.Bairro,
                    Cid.Nome AS Cidade,
                    Est.Uf   AS Estado,
                    E.Complemento
                FROM Endereco E
                LEFT JOIN PessoaEndereco PE ON PE.EnderecoId = E.Id
                LEFT JOIN Cidade Cid        ON Cid.Id = E.CidadeId
                LEFT JOIN Estado Est        ON Est.Id = Cid.EstadoId
            ),
            Base AS (
                SELECT DISTINCT
                    CPL.CodigoLegado AS COD_PESSOA_LEGADO,
                    '' AS TIPO_CADASTRO,
                    RTRIM(LTRIM(P.NomeRazao))          AS NOME_RAZAO,
                    RTRIM(LTRIM(P.ApelidoFantasia))    AS NOME_FANTASIA,
                    RTRIM(LTRIM(P.CpfCnpj))            AS CNPJ_CPF,
                    RTRIM(LTRIM(P.InscricaoEstadual))  AS INSCRICAO_ESTADUAL,
                    RTRIM(LTRIM(P.InscricaoMunicipal)) AS INSCRICAO_MUNICIPAL,
                    RTRIM(LTRIM(P.Rg))                 AS RG,
                    RTRIM(LTRIM(EDPrinc.Endereco))     AS ENDERECO_MONITORAMENTO,
                    RTRIM(LTRIM(EDPrinc.Numero))       AS NUM_ENDERECO_MONITORAMENTO,
                    RTRIM(LTRIM(EDPrinc.Bairro))       AS BAIRRO_ENDERECO_MONITORAMENTO,
                    RTRIM(LTRIM(CidPrinc.Nome))        AS CIDADE_ENDERECO_MONITORAMENTO,
                    RTRIM(LTRIM(EstPrinc.Uf))          AS UF_ENDERECO_MONITORAMENTO,
                    RTRIM(LTRIM(EDPrinc.Cep))          AS CEP_ENDERECO_MONITORAMENTO,
                    RTRIM(LTRIM(EDPrinc.Complemento))  AS REFERENCIA_ENDERECO_MONITORAMENTO,
                    RTRIM(LTRIM(EDCobra.Endereco))     AS ENDERECO_COBRANCA,
                    RTRIM(LTRIM(EDCobra.Numero))       AS NUM_CASA_COBRANCA,
                    RTRIM(LTRIM(EDCobra.Bairro))       AS BAIRRO_COBRANCA,
                    RTRIM(LTRIM(CidCobra.Nome))        AS CIDADE_COBRANCA,
                    RTRIM(LTRIM(EstCobra.Uf))          AS UF_COBRANCA,
                    RTRIM(LTRIM(EDCobra.Cep))          AS CEP_COBRANCA,
                    RTRIM(LTRIM(EDCobra.Complemento))  AS REFERENCIA_END_COBRANCA,
                    RTRIM(LTRIM(EDNota.Endereco))      AS ENDERECO_NOTA,
                    RTRIM(LTRIM(EDNota.Numero))        AS NUM_ENDERECO_NOTA,
                    RTRIM(LTRIM(EDNota.Bairro))        AS BAIRRO_ENDERECO_NOTA,
                    RTRIM(LTRIM(CidNota.Nome))         AS CIDADE_ENDERECO_NOTA,
                    RTRIM(LTRIM(EstNota.Uf))           AS UF_ENDERECO_NOTA,
                    RTRIM(LTRIM(EDNota.Cep))           AS CEP_ENDERECO_NOTA,
                    RTRIM(LTRIM(EDNota.Complemento))   AS REFERENCIA_END_NOTA,
                    (SELECT TOP (1) RTRIM(LTRIM(Telefone)) FROM Contato WHERE PessoaId = P.Id AND IsAtivo = 1) AS FONE_1,
                    NULL AS FONE_2,
                    NULL AS CELULAR,
                    NULL AS FAX,
                    (SELECT TOP (1) RTRIM(LTRIM(Telefone)) FROM Contato WHERE PessoaId = P.Id AND IsAtivo = 1 AND IsFinanceiro = 1) AS FONE_COBRANCA,
                    (SELECT TOP (1) RTRIM(LTRIM(Email))    FROM Contato WHERE PessoaID = P.ID AND IsAtivo = 1 AND LEN(RTRIM(LTRIM(Email))) > 0) AS EMAIL,
                    (SELECT TOP (1) RTRIM(LTRIM(Email))    FROM Contato WHERE PessoaID = P.ID AND IsAtivo = 1 AND IsFaturamento = 1) AS EMAIL_NOTA_FISCAL,
                    (SELECT TOP (1) RTRIM(LTRIM(Email))    FROM Contato WHERE PessoaId = P.Id AND IsAtivo = 1 AND IsFinanceiro = 1) AS EMAIL_COBRANCA,
                    NULL ATIVIADE,
                    P.DataRegistro AS DATA_CADASTRO,
                    NULL AS COD_EMPRESA_FATURAMENTO_LOTE,
                    '' AS FATURA_EM_LOTE,
                    (SELECT Descricao FROM GrupoFaturamento WHERE Id = C.GrupoFaturamentoID) AS TIPO_FATURAMENTO,
                    RTRIM(LTRIM(C.ModalidadeContrato))       AS MODALIDADE,
                    RTRIM(LTRIM(C.DiaVencimentoMensalidade)) AS DIA_VENCIMENTO,
                    CONVERT(date, (SELECT MIN(DataInicioVigencia) FROM ContratoFaturaServico WHERE ContratoFaturaID = CF.Id)) AS DATA_INICIO_MONITORAMENTO,
                    ''  AS COD_SERVICO_PRESTADO,
                    RTRIM(LTRIM(C.FormaPagamentoID)) AS FORMA_PAGAMENTO,
                    NULL AS CONTA_BANCARIA,
                    NULL AS AGENCIA_BANCARIA,
                    NULL AS CEDENTE_BANCARIO,
                    CASE ISNULL(CFT.IsDeduzISS,  (SELECT IsDeduzISS  FROM ServicoTributacao WHERE ServicoId = CFS.ServicoID)) WHEN 1 THEN 'SIM' ELSE 'NÃO' END AS DEDUZ_ISS,
                    ISNULL(CFT.AliquotaISS,  (SELECT TOP 1 AliquotaISS  FROM EmpresaConfigISS WHERE EmpresaConfigID = 2)) AS PERCENTUAL_ISS,
                    CASE ISNULL(CFT.IsDeduzIRRF, (SELECT IsDeduzIRRF FROM ServicoTributacao WHERE ServicoId = CFS.ServicoID)) WHEN 1 THEN 'SIM' ELSE 'NÃO' END AS DEDUZ_IRRF,
                    ISNULL(CFT.AliquotaIRRF, (SELECT AliquotaIRRF FROM ServicoTributacao WHERE ServicoId = CFS.ServicoID)) AS PERCENTUAL_IRRF,
                    CASE ISNULL(CFT.IsDeduzInss,(SELECT IsDeduzInss FROM ServicoTributacao WHERE ServicoId = CFS.ServicoID)) WHEN 1 THEN 'SIM' ELSE 'NÃO' END AS DEDUZ_INSS,
                    ISNULL(CFT.AliquotaINSS, (SELECT AliquotaINSS FROM ServicoTributacao WHERE ServicoId = CFS.ServicoID)) AS PERCENTUAL_INSS,
                    CASE ISNULL(CFT.IsDeduzCOFINS,(SELECT IsDeduzCOFINS FROM ServicoTributacao WHERE ServicoId = CFS.ServicoID)) WHEN 1 THEN 'SIM' ELSE 'NÃO' END AS DEDUZ_COFINS,
                    ISNULL(CFT.AliquotaCOFINS,(SELECT AliquotaCOFINS FROM ServicoTributacao WHERE ServicoId = CFS.ServicoID)) AS PERCENTUAL_COFINS,
                    CASE ISNULL(CFT.IsDeduzCSLL,(SELECT IsDeduzCSLL FROM ServicoTributacao WHERE ServicoId = CFS.ServicoID)) WHEN 1 THEN 'SIM' ELSE 'NÃO' END AS DEDUZ_CSLL,
                    ISNULL(CFT.AliquotaCSLL,(SELECT AliquotaCSLL FROM ServicoTributacao WHERE ServicoId = CFS.ServicoID)) AS PERCENTUAL_CSLL,
                    CASE ISNULL(CFT.IsDeduzPIS,(SELECT IsDeduzPIS FROM ServicoTributacao WHERE ServicoId = CFS.ServicoID)) WHEN 1 THEN 'SIM' ELSE 'NÃO' END AS DEDUZ_PIS,
                    ISNULL(CFT.AliquotaPIS,(SELECT AliquotaPIS FROM ServicoTributacao WHERE ServicoId = CFS.ServicoID)) AS PERCENTUAL_PIS,
                    '' AS TIPO_ISS,
                    '' AS MUNICIPIO_ISS,
                    '' AS UF_ISS,
                    '' AS MUNICIPIO_PRESTACAO,
                    '' AS UF_PRESTACAO,
                    RTRIM(LTRIM(C.Observacao)) AS OBSERVACOES,
                    NULL AS CLIENTE_MESTRE,
                    NULL AS MES_REAJUSTE,
                    NULL AS TIPO_INDICE_REAJUSTE
                FROM ContratoFatura CF
                LEFT JOIN Contrato C                        ON CF.ContratoID = C.ID
                LEFT JOIN ContratoFaturaServico CFS         ON CF.Id = CFS.ContratoFaturaID AND DataCancelamento = '1900-01-01 00:00:00.000'
                LEFT JOIN ContratoCancelamentoServico CCS   ON CFS.ID = CCS.ContratoFaturaServicoID
                LEFT JOIN ContratoCancelamento CC           ON CCS.ContratoCancelamentoID = CC.ID AND MotivoCancelamento IS NULL
                LEFT JOIN ContratoFaturaTributacao CFT      ON CF.ID = CFT.ContratoFaturaID
                LEFT JOIN PessoaEmpresa PE                  ON C.PessoaEmpresaId = PE.ID
                LEFT JOIN Pessoa P                          ON PE.PessoaID = P.ID
                LEFT JOIN CodigoPessoaLegado CPL            ON CPL.PessoaEmpresaId = PE.ID AND CPL.ContratoId = C.ID
                LEFT JOIN Endereco EDPrinc                  ON CF.EnderecoIdPrestacao  = EDPrinc.ID
                LEFT JOIN Endereco EDNota                   ON CF.EnderecoIdNotaFiscal = EDNota.ID
                LEFT JOIN Endereco EDCobra                  ON CF.EnderecoIdCobranca   = EDCobra.ID
                LEFT JOIN Cidade CidPrinc                   ON EDPrinc.CidadeID = CidPrinc.ID
                LEFT JOIN Cidade CidNota                    ON EDNota.CidadeID  = CidNota.ID
                LEFT JOIN Cidade CidCobra                   ON EDCobra.CidadeID = CidCobra.ID
                LEFT JOIN Estado EstPrinc                   ON CidPrinc.EstadoID = EstPrinc.ID
                LEFT JOIN Estado EstNota                    ON CidNota.EstadoId  = EstNota.ID
                LEFT JOIN Estado EstCobra                   ON CidCobra.EstadoId = EstCobra.ID
                WHERE
                    CFS.ID IS NOT NULL
                    AND P.IsAtivo = 1
            ),
            Base2 AS (
                SELECT DISTINCT
                    CPL.CodigoLegado AS COD_PESSOA_LEGADO,
                    NULL AS TIPO_CADASTRO,
                    RTRIM(LTRIM(P.NomeRazao))          AS NOME_RAZAO,
                    RTRIM(LTRIM(P.ApelidoFantasia))    AS NOME_FANTASIA,
                    RTRIM(LTRIM(P.CpfCnpj))            AS CNPJ_CPF,
                    RTRIM(LTRIM(P.InscricaoEstadual))  AS INSCRICAO_ESTADUAL,
                    RTRIM(LTRIM(P.InscricaoMunicipal)) AS INSCRICAO_MUNICIPAL,
                    RTRIM(LTRIM(P.Rg))                 AS RG,
                    (SELECT TOP (1) Endereco     FROM Enderecosx WHERE PessoaId = P.Id AND tipo = 1) AS ENDERECO_MONITORAMENTO,
                    (SELECT TOP (1) Numero       FROM Enderecosx WHERE PessoaId = P.Id AND tipo = 1) AS NUM_ENDERECO_MONITORAMENTO,
                    (SELECT TOP (1) Bairro       FROM Enderecosx WHERE PessoaId = P.Id AND tipo = 1) AS BAIRRO_ENDERECO_MONITORAMENTO,
                    (SELECT TOP (1) Cidade       FROM Enderecosx WHERE PessoaId = P.Id AND tipo = 1) AS CIDADE_ENDERECO_MONITORAMENTO,
                    (SELECT TOP (1) Estado       FROM Enderecosx WHERE PessoaId = P.Id AND tipo = 1) AS UF_ENDERECO_MONITORAMENTO,
                    (SELECT TOP (1) Cep          FROM Enderecosx WHERE PessoaId = P.Id AND tipo = 1) AS CEP_ENDERECO_MONITORAMENTO,
                    (SELECT TOP (1) Complemento  FROM Enderecosx WHERE PessoaId = P.Id AND tipo = 1) AS REFERENCIA_ENDERECO_MONITORAMENTO,
                    (SELECT TOP (1) Endereco     FROM Enderecosx WHERE PessoaId = P.Id AND tipo = 2) AS ENDERECO_COBRANCA,
                    (SELECT TOP (1) Numero       FROM Enderecosx WHERE PessoaId = P.Id AND tipo = 2) AS NUM_CASA_COBRANCA,
                    (SELECT TOP (1) Bairro       FROM Enderecosx WHERE PessoaId = P.Id AND tipo = 2) AS BAIRRO_COBRANCA,
                    (SELECT TOP (1) Cidade       FROM Enderecosx WHERE PessoaId = P.Id AND tipo = 2) AS CIDADE_COBRANCA,
                    (SELECT TOP (1) Estado       FROM Enderecosx WHERE PessoaId = P.Id AND tipo = 2) AS UF_COBRANCA,
                    (SELECT TOP (1) Cep          FROM Enderecosx WHERE PessoaId = P.Id AND tipo = 2) AS CEP_COBRANCA,
                    (SELECT TOP (1) Complemento  FROM Enderecosx WHERE PessoaId = P.Id AND tipo = 2) AS REFERENCIA_END_COBRANCA,
                    (SELECT TOP (1) Endereco     FROM Enderecosx WHERE PessoaId = P.Id AND tipo = 3) AS ENDERECO_NOTA,
                    (SELECT TOP (1) Numero       FROM Enderecosx WHERE PessoaId = P.Id AND tipo = 3) AS NUM_ENDERECO_NOTA,
                    (SELECT TOP (1) Bairro       FROM Enderecosx WHERE PessoaId = P.Id AND tipo = 3) AS BAIRRO_ENDERECO_NOTA,
                    (SELECT TOP (1) Cidade       FROM Enderecosx WHERE PessoaId = P.Id AND tipo = 3) AS CIDADE_ENDERECO_NOTA,
                    (SELECT TOP (1) Estado       FROM Enderecosx WHERE PessoaId = P.Id AND tipo = 3) AS UF_ENDERECO_NOTA,
                    (SELECT TOP (1) Cep          FROM Enderecosx WHERE PessoaId = P.Id AND tipo = 3) AS CEP_ENDERECO_NOTA,
                    (SELECT TOP (1) Complemento  FROM Enderecosx WHERE PessoaId = P.Id AND tipo = 3) AS REFERENCIA_END_NOTA,
                    (SELECT TOP (1) RTRIM(LTRIM(Telefone)) FROM Contato WHERE PessoaId = P.Id AND IsAtivo = 1) AS FONE_1,
                    NULL AS FONE_2,
                    NULL AS CELULAR,
                    NULL AS FAX,
                    (SELECT TOP (1) RTRIM(LTRIM(Telefone)) FROM Contato WHERE PessoaId = P.Id AND IsAtivo = 1 AND IsFinanceiro = 1) AS FONE_COBRANCA,
                    (SELECT TOP (1) RTRIM(LTRIM(Email))    FROM Contato WHERE PessoaID = P.ID AND IsAtivo = 1 AND LEN(RTRIM(LTRIM(Email))) > 0) AS EMAIL,
                    (SELECT TOP (1) RTRIM(LTRIM(Email))    FROM Contato WHERE PessoaID = P.ID AND IsAtivo = 1 AND IsFaturamento = 1) AS EMAIL_NOTA_FISCAL,
                    (SELECT TOP (1) RTRIM(LTRIM(Email))    FROM Contato WHERE PessoaId = P.Id AND IsAtivo = 1 AND IsFinanceiro = 1) AS EMAIL_COBRANCA,
                    NULL ATIVIADE,
                    P.DataRegistro AS DATA_CADASTRO,
                    NULL AS COD_EMPRESA_FATURAMENTO_LOTE,
                    '' AS FATURA_EM_LOTE,
                    NULL AS TIPO_FATURAMENTO,
                    NULL AS MODALIDADE,
                    NULL AS DIA_VENCIMENTO,
                    NULL AS DATA_INICIO_MONITORAMENTO,
                    '' AS COD_SERVICO_PRESTADO,
                    NULL AS FORMA_PAGAMENTO,
                    NULL AS CONTA_BANCARIA,
                    NULL AS AGENCIA_BANCARIA,
                    NULL AS CEDENTE_BANCARIO,
                    'NÃO' AS DEDUZ_ISS,
                    NULL AS PERCENTUAL_ISS,
                    'NÃO' AS DEDUZ_IRRF,
                    NULL AS PERCENTUAL_IRRF,
                    'NÃO' AS DEDUZ_INSS,
                    NULL AS PERCENTUAL_INSS,
                    'NÃO' AS DEDUZ_COFINS,
                    NULL AS PERCENTUAL_COFINS,
                    'NÃO' AS DEDUZ_CSLL,
                    NULL AS PERCENTUAL_CSLL,
                    'NÃO' AS DEDUZ_PIS,
                    NULL AS PERCENTUAL_PIS,
                    '' AS TIPO_ISS,
                    '' AS MUNICIPIO_ISS,
                    '' AS UF_ISS,
                    '' AS MUNICIPIO_PRESTACAO,
                    '' AS UF_PRESTACAO,
                    (SELECT TOP (1) RTRIM(LTRIM(Observacao)) FROM Contato WHERE PessoaId = P.Id AND IsAtivo = 1 AND Observacao IS NOT NULL) AS OBSERVACOES,
                    NULL AS CLIENTE_MESTRE,
                    NULL AS MES_REAJUSTE,
                    NULL AS TIPO_INDICE_REAJUSTE
                FROM PessoaEmpresa PE
                LEFT JOIN Pessoa P               ON PE.PessoaID = P.ID
                LEFT JOIN CodigoPessoaLegado CPL ON CPL.PessoaEmpresaId = PE.ID
                WHERE 
                    (
                        (SELECT COUNT(1) FROM ContratoFatura WHERE ContratoID = (SELECT TOP 1 Id FROM Contrato WHERE PessoaEmpresaID = PE.ID)) = 0
                        OR
                        (SELECT COUNT(1) FROM Contrato WHERE PessoaEmpresaID = PE.ID) = 0
                    )
            )
            SELECT * FROM Base
            UNION ALL
            SELECT * FROM Base2
            ";
        }

        /// <summary>
        /// Contacts are not supported for this source: every call throws NotImplementedException,
        /// so a caller receives the exception instead of SQL text.
        /// </summary>
        public string QueryContatosTemplate()
        {
            throw new NotImplementedException("O módulo de Contatos ainda não foi homologado no template EuGestor > Service");
        }

        /// <summary>
        /// Lists each non-cancelled service of every invoice contract as one monthly-charge row.
        /// Each row is keyed by the same composed person code that the person template emits for
        /// that contract, so the two outputs meet on COD_PESSOA_LEGADO. DATA_INICIO_SERVICO is the
        /// contract's DataCadastro, not a date of the service itself, and QUANTIDADE is fixed at 1.
        /// An invoice contract without a contract row gets a NULL code, because the CTE join needs
        /// both PessoaEmpresaId and ContratoId to match.
        /// </summary>
        public string QueryServicosMensaisTemplate()
        {
            // The limit is spliced after DISTINCT because T-SQL requires DISTINCT TOP n in that
            // order; with _top 20 the select reads SELECT DISTINCT TOP 20, and the 20 are counted
            // after duplicates are removed. DISTINCT covers the whole output row, so two services
            // of one contract with the same description and unit value collapse into one row with
            // QUANTIDADE 1. CFS.ID IS NOT NULL turns the service LEFT JOIN into a filter: an
            // invoice contract whose services are all cancelled produces no row. VALOR_MENSAL is
            // ValorUnitario as stored.
            return $@"
                WITH
                CodigoPessoaLegado AS (
                    SELECT DISTINCT
                        PE.Id AS PessoaEmpresaId,
                        C.ID  AS ContratoId,
                        CASE 
                            WHEN C.ID IS NOT NULL THEN CONCAT('1000', PE.Id, RIGHT(CONCAT('0000000000', C.ID), 10))
                            ELSE CONCAT(PE.Id, COALESCE(CF.ID, 0))
                        END AS CodigoLegado
                    FROM PessoaEmpresa PE
                    LEFT JOIN Contrato C        ON PE.Id = C.PessoaEmpresaId
                    LEFT JOIN ContratoFatura CF ON C.Id  = CF.ContratoId
                )

                SELECT DISTINCT {(_top > 0 ? $"TOP {_top}" : string.Empty)}
                    CPL.CodigoLegado AS COD_PESSOA_LEGADO,
                    S.Descricao      AS DESCRICAO,            -- * Obrigatório
                    CFS.ValorUnitario AS VALOR_MENSAL,        -- * Obrigatório
                    NULL             AS VALOR_DESCONTO,
                    C.DataCadastro   AS DATA_INICIO_SERVICO,
                    1                AS QUANTIDADE,           -- * Obrigatório
                    C.Observacao     AS OBSERVACOES
                FROM ContratoFatura Servicos
                /* Join Dados Contrato */
                LEFT JOIN Contrato                 C   ON Servicos.ContratoID = C.ID
                LEFT JOIN ContratoFaturaServico    CFS ON Servicos.Id = CFS.ContratoFaturaID 
                                                        AND DataCancelamento = '1900-01-01 00:00:00.000'
                LEFT JOIN ContratoCancelamentoServico CCS ON CFS.ID = CCS.ContratoFaturaServicoID
                LEFT JOIN ContratoCancelamento      CC  ON CCS.ContratoCancelamentoID = CC.ID 
                                                        AND MotivoCancelamento IS NULL
                LEFT JOIN ContratoFaturaTributacao  CFT ON Servicos.ID = CFT.ContratoFaturaID
                /* Join Cadastro Pessoa */
                LEFT JOIN PessoaEmpresa             PE  ON C.PessoaEmpresaId = PE.ID
                LEFT JOIN Pessoa                    P   ON PE.PessoaID = P.ID
                LEFT JOIN CodigoPessoaLegado        CPL ON CPL.PessoaEmpresaId = PE.ID AND CPL.ContratoId = C.ID
                /* Join Endereços */
                LEFT JOIN Endereco                  EDPrinc ON Servicos.EnderecoIdPrestacao = EDPrinc.ID
                LEFT JOIN Endereco                  EDNota  ON Servicos.EnderecoIdNotaFiscal = EDNota.ID
                LEFT JOIN Endereco                  EDCobra ON Servicos.EnderecoIdCobranca   = EDCobra.ID
                LEFT JOIN Cidade                    Cid     ON EDPrinc.CidadeID = Cid.ID 
                                                            OR Cid.ID = EDNota.CidadeID 
                                                            OR Cid.ID = EDCobra.CidadeID
                LEFT JOIN Estado                    Est     ON Cid.EstadoID = Est.ID
                /* Join Serviços */
                LEFT JOIN Servico                   S       ON CFS.ServicoId = S.ID
                WHERE
                    CFS.ID IS NOT NULL
            ";
        }

        /// <summary>
        /// Keys module: every call throws NotImplementedException and no query is returned.
        /// </summary>
        public string QueryChavesTemplate()
        {
            throw new NotImplementedException("O módulo de Chaves ainda não foi homologado no template EuGestor > Service");
        }

        /// <summary>
        /// Exports every product, active or not, with cost, sale price, a markup and the ICMS
        /// situation code split by its length. There is no DISTINCT, so a product with two
        /// ProdutoTributacaoIcms rows appears twice under the same COD_PRODUTO_LEGADO. A product
        /// with no such row appears once with the four code columns set to '', because Len(NULL)
        /// matches neither WHEN. COD_PRODUTO is always '', and DESCRICAO is cut to its first 100
        /// characters.
        /// </summary>
        public string QueryProdutosTemplate()
        {
            // LUCRO is the markup over cost in percent: cost 80.00 and sale 100.00 give (100 - 80)
            // * 100 / 80 = 25.00. NULLIF turns a zero cost into NULL, so the division yields NULL
            // instead of a divide-by-zero error. The code is routed by its length alone: a
            // 2-character Codigo such as "00" fills both CST columns and leaves both CSOSN columns
            // '', a 3-character one does the reverse, and any other length leaves all four ''.
            // ATIVO is 'SIM' only for IsAtivo = 1; 0 and NULL both give 'NÃO'.
            return $@"
                  Select {(_top > 0 ? $"Top {_top}" : string.Empty)}	
                    PRODUTOS.Id As COD_PRODUTO_LEGADO, -- * Obrigatório
                    '' AS COD_PRODUTO,
                    LEFT(PRODUTOS.Descricao, 100) As DESCRICAO, -- * Obrigatório
                    (SELECT TOP (1) 
                        Sigla 
                    FROM 
                        TipoUnidadeMedida 
                    WHERE 
                        Id = PRODUTOS.TipoUnidadeMedidaId) AS UNIDADE_MEDIDA,
                    CAST(PRODUTOS.PrecoCusto AS DECIMAL(10, 2)) AS CUSTO,
                    CAST(((PRODUTOS.PrecoVenda - PRODUTOS.PrecoCusto) * 100 / NULLIF(PRODUTOS.PrecoCusto, 0)) AS DECIMAL(10,2)) AS LUCRO,
                    Null COD_FABRICANTE,
                    Null SECAO,
                    G.Descricao AS GRUPO,
                    Null SUBGRUPO,
                    M.Descricao AS MARCA,
                    Null GRUPO_ORCAMENTO,
                    PRODUTOS.Ncm AS NCM,
                    PRODUTOS.CodigoBarras AS CODIGO_BARRAS,
                    PRODUTOS.CEST AS CEST,
                    CASE PRODUTOS.IsAtivo
                        When 1
                        Then 'SIM'
                        Else 'NÃO' 
                    End AS ATIVO,
                    Null MINIMO,
                    Null MAXIMO,
                    Null SITUACAO_TRIBUTARIA,
                    CASE Len(STI.Codigo)
                        WHEN 2 
                        Then STI.Codigo
                        Else ''
                    End AS CST_PRODUTO,
                    CASE Len(STI.Codigo)
                        WHEN 2 
                        Then STI.Codigo
                        Else ''
                    End AS CST_NAO_CONTRIBUINTE,
                    CASE Len(STI.Codigo)
                        When 3
                        Then STI.Codigo
                        Else ''
                    End as CSOSN_PRODUTO,
                      CASE Len(STI.Codigo)
                        When 3
                        Then STI.Codigo
                        Else ''
                    End as CSOSN_NAO_CONTRIBUINTE,
                    CAST(PRODUTOS.PrecoVenda AS DECIMAL(10, 2)) AS PRECO_VENDA
                From
                    Produto PRODUTOS
                    Left Join Marca M On M.Id = PRODUTOS.MarcaId
                    Left Join GrupoProduto G On G.Id = PRODUTOS.GrupoProdutoId
                    Left Join ProdutoTributacaoIcms PT On PT.ProdutoId = PRODUTOS.Id
                    Left Join SituacaoTributariaIcms STI On STI.Id = PT.SituacaoTributariaIcmsId
                ";
        }

        /// <summary>
        /// DataOperacao and MotivoNaoCobrarId are grouping keys, so only entries and exits that
        /// share both net out. For example, 5 entered on one day and 2 removed on a later day stay
        /// as a row of 5 and a row of -2, and HAVING keeps the 5. The inner joins drop movements
        /// whose invoice contract, contract or product row is missing. Convert(Int, ...) truncates
        /// a fractional sum, so 0.5 becomes 0 and is discarded. LOCADO_VENDIDO is 'L' only for
        /// MotivoNaoCobrarID 3 and 'V' for every other value, NULL included. TOP counts the grouped
        /// rows left after HAVING.
        /// </summary>
        public string QueryProdutosInstaladosTemplate()
        {
            // Entries ('E') count as positive and exits ('S') as negative, and the outer SUM nets
            // them per product, date and reason. For example, 5 entered and 2 removed give 3.
            // HAVING > 0 keeps only equipment still installed. Movements already charged
            // (IsCobrado = 1) are left out of both sides. This query's customer code is '1000' +
            // PessoaEmpresaId + Contrato id, as CodigoPessoaLegado builds it elsewhere, once per
            // invoice contract.
            return $@"
                With   
                ProdutosLocados As (
                    Select
                        ContratoFaturaId,
                        ProdutoId,
                        TipoMovimento,
                        SUM(Quantidade) Total,
			            DataOperacao,
			            IsCobrado,
			            MotivoNaoCobrarId
                    From 
                        ContratoFaturaMovProduto 
                    Where
                        TipoMovimento = 'E'
                        And ISNULL(IsCobrado, 0) = 0
                    Group By 
                        ContratoFaturaId,
                        ProdutoId,
                        TipoMovimento,
			            DataOperacao,
			            IsCobrado, 
			            MotivoNaoCobrarId
                    Union All
                    Select
                        ContratoFaturaId,
                        ProdutoId,
                        TipoMovimento,
                        SUM(Quantidade) * (-1) Total,
			            DataOperacao,
			            IsCobrado,
			            MotivoNaoCobrarID
                    From 
                        ContratoFaturaMovProduto 
                    Where
                        TipoMovimento = 'S'
                        And ISNULL(IsCobrado, 0) = 0
                    Group By 
                        ContratoFaturaId,
                        ProdutoId,
                        TipoMovimento,
			            DataOperacao,
			            IsCobrado,
			            MotivoNaoCobrarId
                ), 
                    CodCliente AS (
                        SELECT DISTINCT
                            CFM.ContratoFaturaId AS IdContrato,
                            CASE 
                                WHEN C.Id IS NOT NULL 
                                    THEN CONCAT('1000', C.PessoaEmpresaId, RIGHT(CONCAT('0000000000', C.Id), 10))
                                ELSE CONCAT(C.PessoaEmpresaId, CFM.ContratoFaturaId)
                            END AS IdCodCliente
                        FROM ContratoFaturaMovProduto AS CFM
                        LEFT JOIN ContratoFatura AS CF
                            ON CFM.ContratoFaturaId = CF.Id
                        LEFT JOIN Contrato AS C
                            ON CF.ContratoId = C.Id)
            Select {(_top > 0 ? $"Top {_top}" : string.Empty)}
                CodCliente.IdCodCliente AS COD_PESSOA_LEGADO,
                PRODUTOS_INSTALADOS.ProdutoId AS COD_PRODUTO,
                Convert(Int, Sum(Total)) AS QUANTIDADE,
	            PRODUTOS_INSTALADOS.DataOperacao AS DATA_INSTALACAO,
	            Case
		            When PRODUTOS_INSTALADOS.MotivoNaoCobrarID = 3
		            Then 'L'
		            Else 'V'
	            End AS LOCADO_VENDIDO
            From
                ProdutosLocados PRODUTOS_INSTALADOS
                Inner Join ContratoFatura CF ON CF.Id = PRODUTOS_INSTALADOS.ContratoFaturaId
                Inner Join Contrato C ON CF.ContratoId = C.Id
                Inner Join Produto P ON P.Id = PRODUTOS_INSTALADOS.ProdutoId
                Left Join PessoaEmpresa PE On PE.Id = C.PessoaEmpresaId
                LEFT JOIN CodCliente ON PRODUTOS_INSTALADOS.ContratoFaturaId = CodCliente.IdContrato
            Group By
                ProdutoId,
                PE.ID,
                PE.PessoaID,
                P.Descricao,
	            PRODUTOS_INSTALADOS.DataOperacao,
	            PRODUTOS_INSTALADOS.MotivoNaoCobrarId,
                CodCliente.IdCodCliente
            Having
                Convert(Int, Sum(Total)) > 0 
                ";
        }

        /// <summary>
        /// Each output row is one payable item, and COD_DUPLICATA_LEGADO and NUMERO_DUPLICATA both
        /// carry its Id. Each item is joined to at most one person code. CodigoPessoaLegado fixes
        /// each company's contract to its lowest Id. The identical rows its ContratoFatura join
        /// produces for that contract are folded by DISTINCT, so the CPL join never multiplies
        /// items. As an example of the sum, two origin-less movements of 30 and 20 under one
        /// payment record report VALOR_PAGO 50. EMPRESA is always NULL here, FormaPagamento is the
        /// raw id, and CENTRO_RESULTADOS is NULL when CategoriaId matches no Categoria row.
        /// </summary>
        public string QueryContasPagarTemplate()
        {
            // A DataCancelamento of NULL or 1900-01-01 means "not cancelled"; any other date drops
            // the item or the movement. Only movements without an origin
            // (MovimentoFinanceiroOrigemId NULL or 0) are summed into VALOR_PAGO, and an item with
            // no movement reports 0. An item with several payment movements yields one row per
            // movement. The YEAR filter on the item also discards headers that have no surviving
            // item, because YEAR(NULL) is not >= 1900. The person code is that of the company's
            // first contract. With the default CONCAT_NULL_YIELDS_NULL
            // setting, OBSERVACOES is NULL whenever either Descricao or Observacao is NULL.
            return $@"
        WITH
        MovimentoFinanceiro_CON AS (
            SELECT
                MV.MovimentoFinanceiroContaId,
                SUM(MV.ValorMovimento) AS Valor
            FROM MovimentoFinanceiro MV
            WHERE ISNULL(MV.MovimentoFinanceiroOrigemId, 0) = 0
            GROUP BY MV.MovimentoFinanceiroContaId
        ),
        MovimentoFinanceiroConta_CON AS (
            SELECT DISTINCT
                CM.Id,
                CM.DataMovimento AS Data,
                CM.ContaPagarReceberItemId AS ItemId
            FROM MovimentoFinanceiroConta CM
            WHERE ISNULL(CM.DataCancelamento, '1900-01-01') = CONVERT(datetime, '1900-01-01')
            GROUP BY CM.Id, CM.DataMovimento, CM.ContaPagarReceberItemId
        ),
        ContaPagarReceberItem_CON AS (
            SELECT *
            FROM ContaPagarReceberItem P
            WHERE ISNULL(P.DataCancelamento, '1900-01-01') = CONVERT(datetime, '1900-01-01')
        ),
        CodigoPessoaLegado AS (
            SELECT DISTINCT
                PE.Id AS PessoaEmpresaId,
                CASE 
                    WHEN C.ID IS NOT NULL THEN CONCAT('1000', PE.Id, RIGHT(CONCAT('0000000000', C.ID), 10))
                    ELSE CONCAT(PE.Id, COALESCE(CF.ID, 0))
                END AS CodigoLegado
            FROM PessoaEmpresa PE
            LEFT JOIN Contrato C        ON PE.Id = C.PessoaEmpresaId AND C.Id = (SELECT MIN(Id) FROM Contrato WHERE PessoaEmpresaId = PE.Id)
            LEFT JOIN ContratoFatura CF ON C.Id  = CF.ContratoId
        )

        SELECT {(_top > 0 ? $"TOP {_top}" : string.Empty)}
            CPRI.Id AS COD_DUPLICATA_LEGADO, 
            CPL.CodigoLegado AS COD_PESSOA_LEGADO,
            NULL AS EMPRESA,
            CONTAS_PAGAR.DataEmissao AS DATA_EMISSAO,
            CPRI.Id AS NUMERO_DUPLICATA,
            CPRI.Parcela AS PARCELA,
            CPRI.DataVencimento AS DATA_VENCIMENTO,
            CPRI.DataVencimentoOriginal AS VENCIMENTO_ORIGINAL,
            CPRI.ValorConta AS VALOR_DUPLICATA,
            ISNULL(MV.Valor, 0) AS VALOR_PAGO,
            CM.Data AS DATA_PAGAMENTO,
            'Descrição Legado: ' + CONTAS_PAGAR.Descricao + ' | Observação Legado: ' + CONTAS_PAGAR.Observacao AS OBSERVACOES,
            CONTAS_PAGAR.FormaPagamentoId AS FormaPagamento,
            (SELECT Descricao FROM Categoria WHERE Id = CPRI.CategoriaId) AS CENTRO_RESULTADOS
        FROM ContaPagarReceber CONTAS_PAGAR
        LEFT JOIN ContaPagarReceberItem_CON    CPRI ON CONTAS_PAGAR.Id = CPRI.ContaPagarReceberId 
        LEFT JOIN Boleto                        B   ON B.ContaPagarReceberItemId = CPRI.Id AND B.UsuarioCancelamentoId IS NULL
        LEFT JOIN MovimentoFinanceiroConta_CON  CM  ON CPRI.Id = CM.ItemId 
        LEFT JOIN MovimentoFinanceiro_CON       MV  ON MV.MovimentoFinanceiroContaId = CM.Id
        LEFT JOIN CodigoPessoaLegado            CPL ON CPL.PessoaEmpresaId = CONTAS_PAGAR.PessoaEmpresaId
        WHERE 
            CONTAS_PAGAR.TipoConta = 'P'	
            AND YEAR(CPRI.DataVencimentoOriginal) >= 1900
    ";
        }

        /// <summary>
        /// Uses the CTEs, cancellation rules and first-contract person code of the payables
        /// template, with TipoConta 'R' and bank-slip columns added. NOSSO_NUMERO and
        /// LINHA_DIGITAVEL come only from Boleto rows whose UsuarioCancelamentoId is NULL. An item
        /// without such a slip reports NULL in both; an item with two gets two rows that share
        /// COD_DUPLICATA_LEGADO. Rows therefore multiply as payment records times live slips: an
        /// item with two of each yields four rows, and each VALOR_PAGO belongs to its own payment
        /// record.
        /// </summary>
        public string QueryContasReceberTemplate()
        {
            // Worked case, with at most one live slip per item: a receivable has three
            // instalments, one cancelled, one open, and one paid by movements of 40 and 60 under a
            // single payment record. It yields two rows: the open one with VALOR_PAGO 0 and
            // DATA_PAGAMENTO NULL, and the paid one with VALOR_PAGO 100. The cancelled instalment
            // is removed inside ContaPagarReceberItem_CON before any join. COD_BANCO, the bank
            // account columns and COD_BARRAS are always NULL. VENCIMENTO_ORIGINAL sits after
            // NOSSO_NUMERO here, not after DATA_VENCIMENTO as in the payables output.
            return $@"
            WITH
            MovimentoFinanceiro_CON AS (
                SELECT
                    MV.MovimentoFinanceiroContaId,
                    SUM(MV.ValorMovimento) AS Valor
                FROM MovimentoFinanceiro MV
                WHERE ISNULL(MV.MovimentoFinanceiroOrigemId, 0) = 0
                GROUP BY MV.MovimentoFinanceiroContaId
            ),
            MovimentoFinanceiroConta_CON AS (
                SELECT DISTINCT
                    CM.Id,
                    CM.DataMovimento AS Data,
                    CM.ContaPagarReceberItemId AS ItemId
                FROM MovimentoFinanceiroConta CM
                WHERE ISNULL(CM.DataCancelamento, '1900-01-01') = CONVERT(datetime, '1900-01-01')
                GROUP BY CM.Id, CM.DataMovimento, CM.ContaPagarReceberItemId
            ),
            ContaPagarReceberItem_CON AS (
                SELECT *
                FROM ContaPagarReceberItem P
                WHERE ISNULL(P.DataCancelamento, '1900-01-01') = CONVERT(datetime, '1900-01-01')
            ),
            CodigoPessoaLegado AS (
                SELECT DISTINCT
                    PE.Id AS PessoaEmpresaId,
                    CASE 
                        WHEN C.ID IS NOT NULL THEN CONCAT('1000', PE.Id, RIGHT(CONCAT('0000000000', C.ID), 10))
                        ELSE CONCAT(PE.Id, COALESCE(CF.ID, 0))
                    END AS CodigoLegado
                FROM PessoaEmpresa PE
                LEFT JOIN Contrato C        ON PE.Id = C.PessoaEmpresaId AND C.Id = (SELECT MIN(Id) FROM Contrato WHERE PessoaEmpresaId = PE.Id)
                LEFT JOIN ContratoFatura CF ON C.Id  = CF.ContratoId
            )
            SELECT {(_top > 0 ? $"TOP {_top}" : string.Empty)}
                CPRI.Id                                          AS COD_DUPLICATA_LEGADO, 
                CPL.CodigoLegado                                 AS COD_PESSOA_LEGADO,
                NULL                                             AS EMPRESA,
                CONTAS_RECEBER.DataEmissao                       AS DATA_EMISSAO,
                CPRI.Id                                          AS NUMERO_DUPLICATA,
                CPRI.Parcela                                     AS PARCELA,
                CPRI.DataVencimento                              AS DATA_VENCIMENTO,
                CPRI.ValorConta                                  AS VALOR_DUPLICATA,
                ISNULL(MV.Valor, 0)                              AS VALOR_PAGO,
                CM.Data                                          AS DATA_PAGAMENTO,
                B.NossoNumero                                    AS NOSSO_NUMERO,
                CPRI.DataVencimentoOriginal                      AS VENCIMENTO_ORIGINAL,
                (SELECT Descricao FROM Categoria WHERE Id = CPRI.CategoriaId) AS CENTRO_RESULTADOS,
                'Descrição Legado: ' + CONTAS_RECEBER.Descricao + ' | Observação Legado: ' + CONTAS_RECEBER.Observacao AS OBSERVACOES,
                CONTAS_RECEBER.FormaPagamentoId                  AS FormaPagamento,
                NULL AS COD_BANCO,
                NULL AS AGENCIA_BANCARIA,
                NULL AS CONTA_BANCARIA,
                NULL AS CEDENTE_BANCARIO,
                B.LinhaDigitavel                                 AS LINHA_DIGITAVEL,
                NULL AS COD_BARRAS
            FROM ContaPagarReceber CONTAS_RECEBER
            LEFT JOIN ContaPagarReceberItem_CON   CPRI ON CONTAS_RECEBER.Id = CPRI.ContaPagarReceberId 
            LEFT JOIN Boleto                      B    ON B.ContaPagarReceberItemId = CPRI.Id AND B.UsuarioCancelamentoId IS NULL
            LEFT JOIN MovimentoFinanceiroConta_CON CM  ON CPRI.Id = CM.ItemId 
            LEFT JOIN MovimentoFinanceiro_CON      MV  ON MV.MovimentoFinanceiroContaId = CM.Id
            LEFT JOIN CodigoPessoaLegado           CPL ON CPL.PessoaEmpresaId = CONTAS_RECEBER.PessoaEmpresaId
            WHERE 
                CONTAS_RECEBER.TipoConta = 'R'
                AND YEAR(CPRI.DataVencimentoOriginal) >= 1900
            ";
        }

        /// <summary>
        /// Vehicles module: every call throws, so no vehicle rows exist to fill the
        /// COD_VEICULO_LEGADO columns that the chip and tracker queries leave NULL.
        /// </summary>
        public string QueryVeiculosTemplate()
        {
            throw new NotImplementedException("O módulo de Veículos ainda não foi homologado no template Eugestor > Service");
        }

        /// <summary>
        /// Exports active SIM cards. For each it splits the area code and line out of one free-text
        /// NumeroTelefone, and adds the operator's description and the registration date of the
        /// linked product (NULL when there is none). DDI, Serial and every link to a vehicle,
        /// person or link type are NULL, so cards come out unattached.
        /// </summary>
        public string QueryChipsTemplate()
        {
            // DDD is the two characters after the first '(', and LINHA is everything after the
            // first ')', trimmed. For "(11) 3456-7890", ')' is at 4 and the length is 14, so
            // Substring from 5 for 10 characters gives " 3456-7890", trimmed to "3456-7890".
            // Without parentheses CHARINDEX returns 0, so DDD becomes the first two characters and
            // LINHA the whole trimmed value. A NULL NumeroTelefone gives NULL in both.
            return $@"
                Select {(_top > 0 ? $"Top {_top}" : string.Empty)}
	                CHIPs.ID AS COD_CHIP_LEGADO,
	                Null AS DDI,
	                Substring(NumeroTelefone, CHARINDEX('(', NumeroTelefone) + 1, 2) AS DDD,
	                Rtrim(Ltrim(Substring(NumeroTelefone, CHARINDEX(')', NumeroTelefone) + 1, (Len(NumeroTelefone) - CHARINDEX(')', NumeroTelefone))))) AS LINHA,
	                OT.Descricao OPERADORA,
	                Null AS Serial,
	                P.DataRegistro AS DATA_CADASTRO,
	                Null AS COD_VEICULO_LEGADO,
	                Null AS COD_PESSOA_LEGADO,
	                Null AS TIPO_VINCULO
                From 
	                SimCard CHIPs
	                Left Join Produto P On CHIPs.ProdutoId = P.Id
	                Left Join OperadoraTelefonica OT On CHIPs.OperadoraTelefonicaId = OT.ID
                Where
                    CHIPs.IsAtivo = 1
                ";
        }

        /// <summary>
        /// Exports active trackers with their serial number as ID_RASTREADOR, the model of the
        /// linked product, and that product's registration date. Vehicle and person codes are NULL,
        /// so no tracker is tied to an installation here.
        /// </summary>
        public string QueryRastreadoresTemplate()
        {
            // Both joins are LEFT, so a tracker without a product, or a product without a model,
            // still appears with MODELO or DATA_CADASTRO NULL. Only RASTREADORES.IsAtivo = 1
            // filters rows, and a NULL IsAtivo drops the tracker too.
            return $@"
                Select {(_top > 0 ? $"Top {_top}" : string.Empty)}
	                RASTREADORES.Id AS COD_RASTREADOR_LEGADO,
	                RASTREADORES.NumeroSerie AS ID_RASTREADOR,
	                M.Descricao MODELO,
	                P.DataRegistro AS DATA_CADASTRO,
	                Null COD_VEICULO_LEGADO,
	                Null COD_PESSOA_LEGADO
                From
	                Rastreador RASTREADORES
	                Left Join Produto P ON RASTREADORES.ProdutoID = P.ID
	                Left Join Modelo M ON P.ModeloID = M.ID
                Where 
                    RASTREADORES.IsAtivo = 1
                ";
        }

        /// <summary>
        /// SAC questions module: every call throws NotImplementedException.
        /// </summary>
        public string QuerySacQuestoesTemplate()
        {
            throw new NotImplementedException("O módulo de SacQuestões ainda não foi homologado no template EuGestor > Service");
        }

        /// <summary>
        /// Contracts module: every call throws; in this class, contract data reaches the output
        /// only through the person, service and financial queries.
        /// </summary>
        public string QueryContratosTemplate()
        {
            throw new NotImplementedException("O módulo de Contratos ainda não foi homologado no template EuGestor > Service");
        }

        /// <summary>
        /// Services catalogue module: every call throws; in this class, service descriptions appear
        /// only inside the monthly service rows.
        /// </summary>
        public string QueryServicosTemplate()
        {
            throw new NotImplementedException("O módulo de Serviços ainda não foi homologado no template EuGestor > Service");
        }

        /// <summary>
        /// Addresses module: every call throws; in this class, addresses are exported only as
        /// columns of the person queries.
        /// </summary>
        public string QueryEnderecosTemplate()
        {
            throw new NotImplementedException("O módulo de Endereços ainda não foi homologado no template EuGestor > Service");
        }

        /// <summary>
        /// Lists bank slips that carry an IdUnico, one row per slip, with the item Id as CodAntigo.
        /// Values are already formatted as text with comma decimals and day/month/year dates. The
        /// inner joins require the item, its header, the company link and the person to exist. No
        /// condition here filters on cancellation of items or slips, and the verbatim string
        /// ignores the row limit. Rows are ordered by item Id, so several slips of one item sit
        /// together.
        /// </summary>
        public string QueryBoletoInsideTemplate()
        {
            // IdentificacaoPessoa joins the name and document with ';' and blanks a document made
            // only of 11 or 14 zeros: name "Loja" with such a document gives "Loja;". Because +
            // propagates NULL, a NULL name or document makes the whole value NULL. LinkBoleto
            // keeps only the part before the first '?': "abc?x=1" has '?' at 4, and Substring from
            // 0 for 4 returns "abc". Valor and the two percentages become text with '.' replaced
            // by ',', so 12.50 becomes "12,50". Style 103 renders dates as dd/mm/yyyy.
            return @"SELECT 
                    	CPRI.Id AS CodAntigo,
                    	P.NomeRazao + ';' + (CASE WHEN P.CPFCNPJ = '00000000000' OR P.CPFCNPJ = '00000000000000' THEN '' ELSE P.CPFCNPJ END) AS IdentificacaoPessoa,
                    	B.NossoNumero AS NossoNumero,
                    	B.IdUnico AS IdUnicoPJ,
                    	IsNUll(B.PedidoNumero, '') AS NumeroPedido,
                    	CASE WHEN CharIndex('?', IsNull(B.LinkBoleto, '')) > 0 THEN Substring(IsNull(B.LinkBoleto, ''), 0, CharIndex('?', IsNull(B.LinkBoleto, ''))) ELSE IsNull(B.LinkBoleto, '') END AS LinkBoleto,
                    	B.LinhaDigitavel  AS LinhaDigitavel,
                    	B.Credencial  AS Credencial,
                    	Replace(Cast(B.Valor AS Varchar), '.', ',') AS Valor,
                    	Replace(Cast(B.PercentualMulta AS Varchar), '.', ',') AS PercentualMulta,
                    	Replace(Cast(B.PercentualMora AS Varchar), '.', ',') AS PercentualMora,
                    	CONVERT(Varchar(10), B.DataRegistro,103)  AS DataRegistro,
                    	CONVERT(Varchar(10), B.DataVencimento,103) AS Vencimento
                    FROM ContaPagarReceberItem CPRI
                            INNER JOIN ContaPagarReceber CPR On (CPRI.ContaPagarReceberId = CPR.Id)
                    	INNER JOIN PessoaEmpresa PE ON (CPR.PessoaEmpresaId = PE.Id)
                    	INNER JOIN Pessoa P ON  (PE.PessoaId = P.Id)
                    	INNER JOIN Boleto B ON  (CPRI.Id = B.ContaPagarReceberItemId)
                    WHERE B.IdUnico IS NOT NULL
                    ORDER BY CPRI.Id";
        }

        /// <summary>
        /// Throws NotImplementedException with no message, unlike the other unsupported modules, so
        /// the error carries only the default text.
        /// </summary>
        public string QueryServicosMensaisVeiculosTemplate()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Unified counterpart of the monthly services template, with the same joins and CFS.ID
        /// filter. COD_PESSOA_LEGADO is the bare Pessoa.Id, so every contract of one person lands
        /// under one code, the same key the unified people query emits. The string is interpolated
        /// but never reads _top, so the limit has no effect here. Services under an invoice
        /// contract without a contract or person get a NULL code.
        /// </summary>
        public string QueryUnificadaServicosMensais()
        {
            // DISTINCT spans all seven columns. Once the key is the person Id, two services
            // collapse only when description, value, contract DataCadastro and contract Observacao
            // all agree. The same service on two contracts registered at different times therefore
            // stays as two rows, each with QUANTIDADE 1.
            return $@"Select DISTINCT
                P.Id AS COD_PESSOA_LEGADO,
                S.Descricao As DESCRICAO,-- * Obrigatório
                CFS.ValorUnitario As VALOR_MENSAL,-- * Obrigatório
                Null VALOR_DESCONTO,
                C.DataCadastro As DATA_INICIO_SERVICO,
                1 As QUANTIDADE,-- * Obrigatório
                C.Observacao AS OBSERVACOES
                From 
                    ContratoFatura Servicos
                    /*Join Dados Contrato*/
                Left Join Contrato C ON Servicos.ContratoID = C.ID
                Left Join ContratoFaturaServico CFS On Servicos.Id = CFS.ContratoFaturaID and DataCancelamento = '1900-01-01 00:00:00.000'
                Left Join ContratoCancelamentoServico CCS On CFS.ID = CCS.ContratoFaturaServicoID
                Left Join ContratoCancelamento CC On CCS.ContratoCancelamentoID = CC.ID and MotivoCancelamento is null
                Left Join ContratoFaturaTributacao CFT On Servicos.ID = CFT.ContratoFaturaID
                /*Join Cadastro Pessoa*/
                Left Join PessoaEmpresa PE On C.PessoaEmpresaId = PE.ID
                Left Join Pessoa P On PE.PessoaID = P.ID
                /*Join Endereços*/
                Left Join Endereco EDPrinc On Servicos.EnderecoIdPrestacao = EDPrinc.ID
                Left Join Endereco EDNota On Servicos.EnderecoIdNotaFiscal = EDNota.ID
                Left Join Endereco EDCobra On Servicos.EnderecoIdCobranca = EDCobra.ID
                Left Join Cidade Cid On EDPrinc.CidadeID = Cid.ID Or Cid.ID = EDNota.CidadeID Or Cid.ID = EDCobra.CidadeID
                Left Join Estado Est On Cid.EstadoID = Est.ID
                /*Join Serviços*/
                Left Join Servico S On CFS.ServicoId = S.ID
                Where
                    CFS.ID is not null";
        }

        /// <summary>
        /// Nets installed equipment with the template's entry and exit arithmetic, but keys it by
        /// Pessoa.Id and keeps only people in filtropessoas. PessoasBase holds active people with
        /// at least one active invoice service. PessoasBase2 holds people whose first company link
        /// has no contract, or whose first contract has no invoice contract; each "first" is a TOP
        /// 1 without ORDER BY. The NOT IN in filtropessoas binds only to the second SELECT of the
        /// UNION ALL, so a person in both lists counts once. P.IsAtivo = 1 keeps NULL out of
        /// PessoasBase, which would otherwise make that NOT IN drop every PessoasBase2 row.
        /// </summary>
        public string QueryUnificadaProdutosInstalados()
        {
            // C.PessoaEmpresaId is a grouping key, so a person with two company links gets a
            // separate row per link for the same product and date, both under one
            // COD_PESSOA_LEGADO. Entries under one link do not offset exits under the other. For
            // example, 3 installed via one link and 1 removed via the other on the same day give
            // rows of 3 and -1, and HAVING keeps only the 3. The string is verbatim, so no row
            // limit applies.
            return @"WITH 
          PessoasBase AS (
                SELECT DISTINCT 
	                P.Id AS COD_PESSOA_LEGADO
               FROM 
	                ContratoFatura CF /*Join Dados Contrato*/
               LEFT JOIN Contrato C ON CF.ContratoID = C.ID
               LEFT JOIN ContratoFaturaServico CFS ON CF.Id = CFS.ContratoFaturaID AND DataCancelamento = '1900-01-01 00:00:00.000'
               LEFT JOIN PessoaEmpresa PE ON C.PessoaEmpresaId = PE.ID
               LEFT JOIN Pessoa P ON PE.PessoaID = P.ID
               WHERE CFS.ID IS NOT NULL
                 AND P.IsAtivo = 1),
            PessoasBase2 AS  (
                SELECT DISTINCT 
	                P.Id AS COD_PESSOA_LEGADO
                FROM 
	                Pessoa P           
                WHERE (
                        (SELECT Count(1)
                         FROM ContratoFatura
                         WHERE ContratoID =
                             (SELECT TOP 1 Id
                              FROM Contrato
                              WHERE PessoaEmpresaID = (SELECT Top 1 PE.Id FROM PessoaEmpresa PE WHERE PE.PessoaId = P.ID))) = 0
                      OR
                        (SELECT Count(1)
                         FROM Contrato
                         WHERE PessoaEmpresaID = (SELECT Top 1 PE.Id FROM PessoaEmpresa PE WHERE PE.PessoaId = P.ID)) = 0)),
            filtropessoas AS (
            SELECT * FROM PessoasBase UNION ALL SELECT * FROM PessoasBase2
            WHERE COD_PESSOA_LEGADO NOT IN (SELECT COD_PESSOA_LEGADO FROM PessoasBase)),
          ProdutosLocados AS
		  (SELECT ContratoFaturaId,
				  ProdutoId,
				  TipoMovimento,
				  SUM(Quantidade) Total,
				  DataOperacao,
				  IsCobrado,
				  MotivoNaoCobrarId
		   FROM ContratoFaturaMovProduto
		   WHERE TipoMovimento = 'E'
			 AND ISNULL(IsCobrado, 0) = 0
		   GROUP BY ContratoFaturaId,
					ProdutoId,
					TipoMovimento,
					DataOperacao,
					IsCobrado,
					MotivoNaoCobrarId
		   UNION ALL SELECT ContratoFaturaId,
							ProdutoId,
							TipoMovimento,
							SUM(Quantidade) * (-1) Total,
							DataOperacao,
							IsCobrado,
							MotivoNaoCobrarID
		   FROM ContratoFaturaMovProduto
		   WHERE TipoMovimento = 'S'
			 AND ISNULL(IsCobrado, 0) = 0
		   GROUP BY ContratoFaturaId,
					ProdutoId,
					TipoMovimento,
					DataOperacao,
					IsCobrado,
					MotivoNaoCobrarId)
		SELECT PES.Id AS COD_PESSOA_LEGADO,
			   PRODUTOS_INSTALADOS.ProdutoId AS COD_PRODUTO,
			   Convert(Int, Sum(Total)) AS QUANTIDADE,
			   PRODUTOS_INSTALADOS.DataOperacao AS DATA_INSTALACAO,
			   CASE
				   WHEN PRODUTOS_INSTALADOS.MotivoNaoCobrarID = 3 THEN 'L'
				   ELSE 'V'
			   END AS LOCADO_VENDIDO
		FROM ProdutosLocados PRODUTOS_INSTALADOS
		INNER JOIN ContratoFatura CF ON CF.Id = PRODUTOS_INSTALADOS.ContratoFaturaId
		INNER JOIN Contrato C ON CF.ContratoId = C.Id
		INNER JOIN Produto P ON P.Id = PRODUTOS_INSTALADOS.ProdutoId
		LEFT JOIN PessoaEmpresa PE ON PE.Id = C.PessoaEmpresaId
		LEFT JOIN Pessoa AS PES ON PES.Id = PE.PessoaId
		WHERE PES.Id IN (SELECT COD_PESSOA_LEGADO FROM filtropessoas)
        GROUP BY ProdutoId,
				 PES.ID,
				 PE.PessoaID,
				 P.Descricao,
				 PRODUTOS_INSTALADOS.DataOperacao,
				 PRODUTOS_INSTALADOS.MotivoNaoCobrarId,
				 C.PessoaEmpresaId
		HAVING Convert(Int, Sum(Total)) > 0";
        }

        /// <summary>
        /// Unified receivables use the template's cancellation CTEs and YEAR filter with three
        /// differences. The person code is the bare Pessoa.Id, EMPRESA comes from
        /// PessoaEmpresa.EmpresaId, and only people in filtropessoas are kept. A header whose
        /// company link or person is missing has P.Id NULL, and NULL IN (...) is never true, so
        /// that header is dropped. Nothing limits the rows, as the verbatim string ignores _top.
        /// </summary>
        public string QueryUnificadaContasReceber()
        {
            // The Empresa join is LEFT, so a company link pointing at a missing Empresa row still
            // exports, with EMPRESA NULL. Slip columns follow the template's rule: live slips
            // only, one row per slip. The filter set comes from contract data alone. A person
            // whose first contract has an invoice contract holding only cancelled services is in
            // neither PessoasBase nor PessoasBase2, so none of that person's receivables are
            // exported.
            return @"WITH 
              PessoasBase AS (
                    SELECT DISTINCT 
	                    P.Id AS COD_PESSOA_LEGADO
                   FROM 
	                    ContratoFatura CF /*Join Dados Contrato*/
                   LEFT JOIN Contrato C ON CF.ContratoID = C.ID
                   LEFT JOIN ContratoFaturaServico CFS ON CF.Id = CFS.ContratoFaturaID AND DataCancelamento = '1900-01-01 00:00:00.000'
                   LEFT JOIN PessoaEmpresa PE ON C.PessoaEmpresaId = PE.ID
                   LEFT JOIN Pessoa P ON PE.PessoaID = P.ID
                   WHERE CFS.ID IS NOT NULL
                     AND P.IsAtivo = 1),
                PessoasBase2 AS  (
                    SELECT DISTINCT 
	                    P.Id AS COD_PESSOA_LEGADO
                    FROM 
	                    Pessoa P           
                    WHERE (
                            (SELECT Count(1)
                             FROM ContratoFatura
                             WHERE ContratoID =
                                 (SELECT TOP 1 Id
                                  FROM Contrato
                                  WHERE PessoaEmpresaID = (SELECT Top 1 PE.Id FROM PessoaEmpresa PE WHERE PE.PessoaId = P.ID))) = 0
                          OR
                            (SELECT Count(1)
                             FROM Contrato
                             WHERE PessoaEmpresaID = (SELECT Top 1 PE.Id FROM PessoaEmpresa PE WHERE PE.PessoaId = P.ID)) = 0)),
                filtropessoas AS (
                SELECT * FROM PessoasBase UNION ALL SELECT * FROM PessoasBase2
                WHERE COD_PESSOA_LEGADO NOT IN (SELECT COD_PESSOA_LEGADO FROM PessoasBase)),
              MovimentoFinanceiro_CON AS
              (SELECT MV.MovimentoFinanceiroContaId,
                      SUM(MV.ValorMovimento) Valor
               FROM MovimentoFinanceiro MV
               WHERE ISNULL(MV.MovimentoFinanceiroOrigemId, 0) = 0
               GROUP BY MV.MovimentoFinanceiroContaId),
                 MovimentoFinanceiroConta_CON AS
              (SELECT DISTINCT CM.Id,
                               CM.DataMovimento DATA,
                                                CM.ContaPagarReceberItemId ItemId
               FROM MovimentoFinanceiroConta CM
               WHERE ISNULL(CM.DataCancelamento, '1900-01-01') = convert(datetime, '1900-01-01')
               GROUP BY CM.Id,
                        CM.DataMovimento,
                        CM.ContaPagarReceberItemId),
                 ContaPagarReceberItem_CON AS
              (SELECT *
               FROM ContaPagarReceberItem P
               WHERE ISNULL(P.DataCancelamento, '1900-01-01') = convert(datetime, '1900-01-01'))
            SELECT CPRI.Id AS COD_DUPLICATA_LEGADO,
                   P.Id AS COD_PESSOA_LEGADO,
                   E.Id AS EMPRESA,
                   CONTAS_RECEBER.DataEmissao AS DATA_EMISSAO,
                   CPRI.Id AS NUMERO_DUPLICATA,
                   CPRI.Parcela PARCELA,
                   CPRI.DataVencimento AS DATA_VENCIMENTO,
                   CPRI.ValorConta AS VALOR_DUPLICATA,
                   ISNULL(MV.Valor, 0) AS VALOR_PAGO,
                   CM.Data AS DATA_PAGAMENTO,
                   B.NossoNumero AS NOSSO_NUMERO,
                   CPRI.DataVencimentoOriginal AS VENCIMENTO_ORIGINAL,
            
              (SELECT Descricao
               FROM Categoria
               WHERE Id = CPRI.Categoriaid) AS CENTRO_RESULTADOS,
                   'Descrição Legado: ' + CONTAS_RECEBER.Descricao + ' | Observação Legado: ' + CONTAS_RECEBER.Observacao AS OBSERVACOES,
                   CONTAS_RECEBER.FormaPagamentoId AS FormaPagamento,
                   NULL AS COD_BANCO,
                   NULL AS AGENCIA_BANCARIA,
                   NULL AS CONTA_BANCARIA,
                   NULL AS CEDENTE_BANCARIO,
                   B.LinhaDigitavel AS LINHA_DIGITAVEL,
                   NULL AS COD_BARRAS
            FROM ContaPagarReceber CONTAS_RECEBER
            LEFT JOIN PessoaEmpresa AS PE ON PE.Id = CONTAS_RECEBER.PessoaEmpresaId
            LEFT JOIN Pessoa AS P ON P.Id = PE.PessoaId
            LEFT JOIN ContaPagarReceberItem_CON CPRI ON CONTAS_RECEBER.Id = CPRI.ContaPagarReceberId
            LEFT JOIN Empresa E ON E.Id = PE.EmpresaId
            LEFT JOIN Boleto B ON B.ContaPagarReceberItemId = CPRI.Id
            AND B.UsuarioCancelamentoId IS NULL
            LEFT JOIN MovimentoFinanceiroConta_CON CM ON CPRI.Id = CM.ItemId
            LEFT JOIN MovimentoFinanceiro_CON MV ON MV.MovimentoFinanceiroContaId = CM.Id
            WHERE 
              P.Id IN (SELECT COD_PESSOA_LEGADO FROM filtropessoas)
              AND CONTAS_RECEBER.TipoConta = 'R'
              AND YEAR(CPRI.DataVencimentoOriginal) >= 1900";
        }

        /// <summary>
        /// Unified payables, mirroring the unified receivables query with TipoConta 'P' and without
        /// slip or bank columns. Unlike that query, this string is interpolated and reads _top, so
        /// a positive limit puts "Top n" before the first column. VENCIMENTO_ORIGINAL follows
        /// DATA_VENCIMENTO here, while both receivables queries place it after NOSSO_NUMERO.
        /// </summary>
        public string QueryUnificadaContasPagar()
        {
            // A person's payables count only when that person is in filtropessoas, which is
            // rebuilt here in full. TOP applies after WHERE, so with _top 10 the ten rows all come
            // from that filtered set. OBSERVACOES prefixes each part with a fixed label: Descricao
            // "Aluguel" and Observacao "Jan" give "Descrição Legado: Aluguel | Observação Legado:
            // Jan".
            return $@"WITH 
              PessoasBase AS (
                    SELECT DISTINCT 
	                    P.Id AS COD_PESSOA_LEGADO
                   FROM 
	                    ContratoFatura CF /*Join Dados Contrato*/
                   LEFT JOIN Contrato C ON CF.ContratoID = C.ID
                   LEFT JOIN ContratoFaturaServico CFS ON CF.Id = CFS.ContratoFaturaID AND DataCancelamento = '1900-01-01 00:00:00.000'
                   LEFT JOIN PessoaEmpresa PE ON C.PessoaEmpresaId = PE.ID
                   LEFT JOIN Pessoa P ON PE.PessoaID = P.ID
                   WHERE CFS.ID IS NOT NULL
                     AND P.IsAtivo = 1),
                PessoasBase2 AS  (
                    SELECT DISTINCT 
	                    P.Id AS COD_PESSOA_LEGADO
                    FROM 
	                    Pessoa P           
                    WHERE (
                            (SELECT Count(1)
                             FROM ContratoFatura
                             WHERE ContratoID =
                                 (SELECT TOP 1 Id
                                  FROM Contrato
                                  WHERE PessoaEmpresaID = (SELECT Top 1 PE.Id FROM PessoaEmpresa PE WHERE PE.PessoaId = P.ID))) = 0
                          OR
                            (SELECT Count(1)
                             FROM Contrato
                             WHERE PessoaEmpresaID = (SELECT Top 1 PE.Id FROM PessoaEmpresa PE WHERE PE.PessoaId = P.ID)) = 0)),
                filtropessoas AS (
                SELECT * FROM PessoasBase UNION ALL SELECT * FROM PessoasBase2
                WHERE COD_PESSOA_LEGADO NOT IN (SELECT COD_PESSOA_LEGADO FROM PessoasBase)),
              MovimentoFinanceiro_CON AS
              (SELECT MV.MovimentoFinanceiroContaId,
                      SUM(MV.ValorMovimento) Valor
               FROM MovimentoFinanceiro MV
               WHERE ISNULL(MV.MovimentoFinanceiroOrigemId, 0) = 0
               GROUP BY MV.MovimentoFinanceiroContaId),
                 MovimentoFinanceiroConta_CON AS
              (SELECT DISTINCT CM.Id,
                               CM.DataMovimento DATA,
                                                CM.ContaPagarReceberItemId ItemId
               FROM MovimentoFinanceiroConta CM
               WHERE ISNULL(CM.DataCancelamento, '1900-01-01') = convert(datetime, '1900-01-01')
               GROUP BY CM.Id,
                        CM.DataMovimento,
                        CM.ContaPagarReceberItemId),
                 ContaPagarReceberItem_CON AS
              (SELECT *
               FROM ContaPagarReceberItem P
               WHERE ISNULL(P.DataCancelamento, '1900-01-01') = convert(datetime, '1900-01-01'))
            SELECT {(_top > 0 ? $"Top {_top}" : string.Empty)} CPRI.Id AS COD_DUPLICATA_LEGADO,
                                                               P.Id AS COD_PESSOA_LEGADO,
                                                               E.Id AS EMPRESA,
                                                               CONTAS_PAGAR.DataEmissao AS DATA_EMISSAO,
                                                               CPRI.Id AS NUMERO_DUPLICATA,
                                                               CPRI.Parcela PARCELA,
                                                               CPRI.DataVencimento AS DATA_VENCIMENTO,
                                                               CPRI.DataVencimentoOriginal AS VENCIMENTO_ORIGINAL,
                                                               CPRI.ValorConta AS VALOR_DUPLICATA,
                                                               ISNULL(MV.Valor, 0) AS VALOR_PAGO,
                                                               CM.Data AS DATA_PAGAMENTO,
                                                               'Descrição Legado: ' + CONTAS_PAGAR.Descricao + ' | Observação Legado: ' + CONTAS_PAGAR.Observacao AS OBSERVACOES,
                                                               CONTAS_PAGAR.FormaPagamentoId AS FormaPagamento,
            
              (SELECT Descricao
               FROM Categoria
               WHERE Id = CPRI.Categoriaid) AS CENTRO_RESULTADOS
            FROM ContaPagarReceber CONTAS_PAGAR
            LEFT JOIN PessoaEmpresa AS PE ON PE.Id = CONTAS_PAGAR.PessoaEmpresaId
            LEFT JOIN Pessoa AS P ON P.Id = PE.PessoaId
            LEFT JOIN ContaPagarReceberItem_CON CPRI ON CONTAS_PAGAR.Id = CPRI.ContaPagarReceberId
            LEFT JOIN Empresa E ON E.Id = PE.EmpresaId
            LEFT JOIN Boleto B ON B.ContaPagarReceberItemId = CPRI.Id
            AND B.UsuarioCancelamentoId IS NULL
            LEFT JOIN MovimentoFinanceiroConta_CON CM ON CPRI.Id = CM.ItemId
            LEFT JOIN MovimentoFinanceiro_CON MV ON MV.MovimentoFinanceiroContaId = CM.Id
            WHERE 
              P.Id IN (SELECT COD_PESSOA_LEGADO FROM filtropessoas)
              AND CONTAS_PAGAR.TipoConta = 'P'
              AND YEAR(CPRI.DataVencimentoOriginal) >= 1900";
        }

        /// <summary>
        /// Unified people export keyed by Pessoa.Id. Base covers anyone with an active invoice
        /// service, with rows per invoice contract. Base2 covers people who pass the no-contract
        /// test, kept only when their id is absent from Base. A Base row with a NULL id, from an
        /// invoice contract whose person is missing, makes that final NOT IN exclude every Base2
        /// row. Address groups are exclusive: billing addresses are read only for people without a
        /// principal one, and note addresses only for people with neither. A person with principal
        /// and billing addresses therefore exports the billing columns as NULL.
        /// </summary>
        public string QueryUnificadaPessoas()
        {
            // For each company link, Observacoes joins '< ' + IdentificadorContrato + ' > ' + ' -
            // ' + Observacao and CR LF CR for each contract with text, so "A1" with "x" adds "< A1
            // >  - x". Without WITHIN GROUP the contract order is not fixed, and Rtrim strips only
            // spaces, leaving the final breaks. MODALIDADE comes from a contract starting on the
            // earliest DataInicioVigencia, compared as DATE, so a start stored with a time of day
            // matches nothing and yields NULL. Ltrim turns DATA_INICIO_MONITORAMENTO into
            // yyyy-mm-dd text. Base2 reports tax rates as 0 where the template leaves NULL.
            return @"WITH EnderecoPrincipal AS
          (SELECT DISTINCT PE.PessoaId,
                           PE.EnderecoId
           FROM PessoaEndereco PE
           WHERE PE.IsPrincipal = 1),
             EnderecoCobranca AS
          (SELECT DISTINCT PE.PessoaId,
                           PE.EnderecoId
           FROM PessoaEndereco PE
           WHERE PE.PessoaId NOT IN
               (SELECT PessoaID
                FROM EnderecoPrincipal)
             AND PE.IsCobranca = 1),
             EnderecoNF AS
          (SELECT DISTINCT PE.PessoaId,
                           PE.EnderecoId
           FROM PessoaEndereco PE
           WHERE PE.PessoaId NOT IN
               (SELECT PessoaID
                FROM EnderecoCobranca
                UNION ALL SELECT PessoaId
                FROM EnderecoPrincipal)
             AND PE.IsNotaFiscal = 1),
             Observacoes AS
          (SELECT DISTINCT PessoaEmpresaId,
                           STRING_AGG(IIF(LEN(Observacao) > 0, '< ' + IdentificadorContrato + ' > ' + ' - ' + Observacao + CHAR(13) + CHAR(10) + CHAR(13), ''), '') AS ObsConcatenadas
           FROM Contrato
           GROUP BY PessoaEmpresaId),
             UnificaDataVidenciaInicioContrato AS
          (SELECT DISTINCT Contrato.PessoaEmpresaId,
                           CONVERT(DATE, MIN(DataInicioVigencia) OVER(PARTITION BY PessoaEmpresaId)) AS DataInicioVigencia
           FROM Contrato),
             UnificaModalidadeContrato AS
          (SELECT DISTINCT Contrato.PessoaEmpresaId,
        
             (SELECT top(1) conid.Id
              FROM Contrato conid
              WHERE conid.PessoaEmpresaId = Contrato.PessoaEmpresaId
                AND conid.DataInicioVigencia = UDVIC.DataInicioVigencia) AS IdContrato,
        
             (SELECT top(1) conmoda.ModalidadeContrato
              FROM Contrato conmoda
              WHERE conmoda.PessoaEmpresaId = Contrato.PessoaEmpresaId
                AND conmoda.DataInicioVigencia = UDVIC.DataInicioVigencia) AS Modalidade
           FROM Contrato
           LEFT JOIN UnificaDataVidenciaInicioContrato UDVIC ON Contrato.PessoaEmpresaId = UDVIC.PessoaEmpresaId),
             Base AS
          (SELECT DISTINCT P.Id AS COD_PESSOA_LEGADO,
                           NULL AS TIPO_CADASTRO,
                           Rtrim(Ltrim(P.NomeRazao)) AS NOME_RAZAO,
                           Rtrim(Ltrim(P.ApelidoFantasia)) AS NOME_FANTASIA,
                           Rtrim(Ltrim(P.CpfCnpj)) AS CNPJ_CPF,
                           Rtrim(Ltrim(P.InscricaoEstadual)) AS INSCRICAO_ESTADUAL,
                           Rtrim(Ltrim(P.InscricaoMunicipal)) AS INSCRICAO_MUNICIPAL,
                           Rtrim(Ltrim(P.Rg)) AS RG,
                           -- Endereço de Monitoramento (Principal)
                           Rtrim(Ltrim(EPrinc.Endereco)) AS ENDERECO_MONITORAMENTO,
                           Rtrim(Ltrim(EPrinc.Numero)) AS NUM_ENDERECO_MONITORAMENTO,
                           Rtrim(Ltrim(EPrinc.Bairro)) AS BAIRRO_ENDERECO_MONITORAMENTO,
                           Rtrim(Ltrim(CidPrinc.Nome)) AS CIDADE_ENDERECO_MONITORAMENTO,
                           Rtrim(Ltrim(EstPrinc.Uf)) AS UF_ENDERECO_MONITORAMENTO,
                           Rtrim(Ltrim(EPrinc.Cep)) AS CEP_ENDERECO_MONITORAMENTO,
                           Rtrim(Ltrim(EPrinc.Complemento)) AS REFERENCIA_ENDERECO_MONITORAMENTO,
                           
                           -- Endereço de Cobrança
                           Rtrim(Ltrim(ECob.Endereco)) AS ENDERECO_COBRANCA,
                           Rtrim(Ltrim(ECob.Numero)) AS NUM_CASA_COBRANCA,
                           Rtrim(Ltrim(ECob.Bairro)) AS BAIRRO_COBRANCA,
                           Rtrim(Ltrim(CidCob.Nome)) AS CIDADE_COBRANCA,
                           Rtrim(Ltrim(EstCob.Uf)) AS UF_COBRANCA,
                           Rtrim(Ltrim(ECob.Cep)) AS CEP_COBRANCA,
                           Rtrim(Ltrim(ECob.Complemento)) AS REFERENCIA_END_COBRANCA,
                           
                           -- Endereço da Nota Fiscal
                           Rtrim(Ltrim(ENF.Endereco)) AS ENDERECO_NOTA,
                           Rtrim(Ltrim(ENF.Numero)) AS NUM_ENDERECO_NOTA,
                           Rtrim(Ltrim(ENF.Bairro)) AS BAIRRO_ENDERECO_NOTA,
                           Rtrim(Ltrim(CidNF.Nome)) AS CIDADE_ENDERECO_NOTA,
                           Rtrim(Ltrim(EstNF.Uf)) AS UF_ENDERECO_NOTA,
                           Rtrim(Ltrim(ENF.Cep)) AS CEP_ENDERECO_NOTA,
                           Rtrim(Ltrim(ENF.Complemento)) AS REFERENCIA_END_NOTA,
        
             (SELECT TOP (1) Rtrim(Ltrim(Telefone))
              FROM Contato
              WHERE PessoaId = P.Id
                AND IsAtivo = 1) AS FONE_1,
                           NULL AS FONE_2,
                           NULL AS CELULAR,
                           NULL AS FAX,
        
             (SELECT TOP (1) Rtrim(Ltrim(Telefone))
              FROM Contato
              WHERE PessoaId = P.Id
                AND IsAtivo = 1
                AND IsFinanceiro = 1) AS FONE_COBRANCA,
        
             (SELECT TOP (1) Rtrim(Ltrim(Email))
              FROM Contato
              WHERE PessoaID = P.ID
                AND IsAtivo = 1
                AND Len(Rtrim(Ltrim(Email))) > 0) AS EMAIL,
        
             (SELECT TOP (1) Rtrim(Ltrim(Email))
              FROM Contato
              WHERE PessoaID = P.ID
                AND IsAtivo = 1
                AND IsFaturamento = 1) AS EMAIL_NOTA_FISCAL,
        
             (SELECT TOP (1) Rtrim(Ltrim(Email))
              FROM Contato
              WHERE PessoaId = P.Id
                AND IsAtivo = 1
                AND IsFinanceiro = 1) AS EMAIL_COBRANCA,
                           NULL ATIVIADE,
                                P.DataRegistro AS DATA_CADASTRO,
                                NULL COD_EMPRESA_FATURAMENTO_LOTE,
                                     0 AS FATURA_EM_LOTE,
        
             (SELECT Descricao
              FROM GrupoFaturamento
              WHERE Id = C.GrupoFaturamentoID) AS TIPO_FATURAMENTO,
                                     Rtrim(Ltrim(UMC.Modalidade)) AS MODALIDADE,
                                     Rtrim(Ltrim(C.DiaVencimentoMensalidade)) AS DIA_VENCIMENTO,
                                     Rtrim(Ltrim(UDVIC.DataInicioVigencia)) AS DATA_INICIO_MONITORAMENTO,
                                     0 AS COD_SERVICO_PRESTADO,
                                     Rtrim(Ltrim(C.FormaPagamentoID)) AS FORMA_PAGAMENTO,
                                     NULL AS CONTA_BANCARIA,
                                     NULL AS AGENCIA_BANCARIA,
                                     NULL AS CEDENTE_BANCARIO,
                                     CASE IsNull(CFT.IsDeduzISS,
                                                   (SELECT IsDeduzISS
                                                    FROM ServicoTributacao
                                                    WHERE ServicoId = CFS.ServicoID))
                                         WHEN 1 THEN 'SIM'
                                         ELSE 'NÃO'
                                     END AS DEDUZ_ISS,
                                     IsNull(CFT.AliquotaISS, ISNULL(
                                                                      (SELECT Top 1 AliquotaISS
                                                                       FROM EmpresaConfigISS
                                                                       WHERE EmpresaConfigID = 2), 0)) PERCENTUAL_ISS,
                                     CASE IsNull(CFT.IsDeduzIRRF,
                                                   (SELECT IsDeduzIRRF
                                                    FROM ServicoTributacao
                                                    WHERE ServicoId = CFS.ServicoID))
                                         WHEN 1 THEN 'SIM'
                                         ELSE 'NÃO'
                                     END AS DEDUZ_IRRF,
                                     IsNull(CFT.AliquotaIRRF, ISNULL(
                                                                       (SELECT AliquotaIRRF
                                                                        FROM ServicoTributacao
                                                                        WHERE ServicoId = CFS.ServicoID), 0)) PERCENTUAL_IRRF,
                                     CASE IsNull(CFT.IsDeduzInss,
                                                   (SELECT IsDeduzInss
                                                    FROM ServicoTributacao
                                                    WHERE ServicoId = CFS.ServicoID))
                                         WHEN 1 THEN 'SIM'
                                         ELSE 'NÃO'
                                     END AS DEDUZ_INSS,
                                     IsNull(CFT.AliquotaINSS, ISNULL(
                                                                       (SELECT AliquotaINSS
                                                                        FROM ServicoTributacao
                                                                        WHERE ServicoId = CFS.ServicoID), 0)) PERCENTUAL_INSS,
                                     CASE IsNull(CFT.IsDeduzCOFINS,
                                                   (SELECT IsDeduzCOFINS
                                                    FROM ServicoTributacao
                                                    WHERE ServicoId = CFS.ServicoID))
                                         WHEN 1 THEN 'SIM'
                                         ELSE 'NÃO'
                                     END AS DEDUZ_COFINS,
                                     IsNull(CFT.AliquotaCOFINS, ISNULL(
                                                                         (SELECT AliquotaCOFINS
                                                                          FROM ServicoTributacao
                                                                          WHERE ServicoId = CFS.ServicoID), 0)) PERCENTUAL_COFINS,
                                     CASE IsNull(CFT.IsDeduzCSLL,
                                                   (SELECT IsDeduzCSLL
                                                    FROM ServicoTributacao
                                                    WHERE ServicoId = CFS.ServicoID))
                                         WHEN 1 THEN 'SIM'
                                         ELSE 'NÃO'
                                     END AS DEDUZ_CSLL,
                                     IsNull(CFT.AliquotaCSLL, ISNULL(
                                                                       (SELECT AliquotaCSLL
                                                                        FROM ServicoTributacao
                                                                        WHERE ServicoId = CFS.ServicoID), 0)) PERCENTUAL_CSLL,
                                     CASE IsNull(CFT.IsDeduzPIS,
                                                   (SELECT IsDeduzPIS
                                                    FROM ServicoTributacao
                                                    WHERE ServicoId = CFS.ServicoID))
                                         WHEN 1 THEN 'SIM'
                                         ELSE 'NÃO'
                                     END AS DEDUZ_PIS,
                                     IsNull(CFT.AliquotaPIS, ISNULL(
                                                                      (SELECT AliquotaPIS
                                                                       FROM ServicoTributacao
                                                                       WHERE ServicoId = CFS.ServicoID), 0)) PERCENTUAL_PIS,
                                     '' AS TIPO_ISS,
                                     '' AS MUNICIPIO_ISS,
                                     '' AS UF_ISS,
                                     '' AS MUNICIPIO_PRESTACAO,
                                     '' AS UF_PRESTACAO,
                                     Rtrim(Ltrim(obs.ObsConcatenadas)) AS OBSERVACOES,
                                     NULL AS CLIENTE_MESTRE,
                                     NULL AS MES_REAJUSTE,
                                     NULL AS TIPO_INDICE_REAJUSTE
           FROM ContratoFatura CF /*Join Dados Contrato*/
           LEFT JOIN Contrato C ON CF.ContratoID = C.ID
           LEFT JOIN ContratoFaturaServico CFS ON CF.Id = CFS.ContratoFaturaID AND DataCancelamento = '1900-01-01 00:00:00.000'
           LEFT JOIN ContratoCancelamentoServico CCS ON CFS.ID = CCS.ContratoFaturaServicoID
           LEFT JOIN ContratoCancelamento CC ON CCS.ContratoCancelamentoID = CC.ID
           LEFT JOIN ContratoFaturaTributacao CFT ON CF.ID = CFT.ContratoFaturaID /*Join Cadastro Pessoa*/
           LEFT JOIN PessoaEmpresa PE ON C.PessoaEmpresaId = PE.ID
           LEFT JOIN Pessoa P ON PE.PessoaID = P.ID
           LEFT JOIN Observacoes obs ON PE.Id = obs.PessoaEmpresaId
           LEFT JOIN UnificaDataVidenciaInicioContrato UDVIC ON PE.Id = UDVIC.PessoaEmpresaId
           LEFT JOIN UnificaModalidadeContrato UMC ON PE.Id = UMC.PessoaEmpresaId 
           
           -- Joins para Endereço Principal (Monitoramento)
           LEFT JOIN EnderecoPrincipal EP ON P.Id = EP.PessoaId
           LEFT JOIN Endereco EPrinc ON EP.EnderecoId = EPrinc.Id
           LEFT JOIN Cidade CidPrinc ON EPrinc.CidadeId = CidPrinc.Id
           LEFT JOIN Estado EstPrinc ON CidPrinc.EstadoId = EstPrinc.Id
               
           -- Joins para Endereço de Cobrança
           LEFT JOIN EnderecoCobranca EC ON P.Id = EC.PessoaId
           LEFT JOIN Endereco ECob ON EC.EnderecoId = ECob.Id
           LEFT JOIN Cidade CidCob ON ECob.CidadeId = CidCob.Id
           LEFT JOIN Estado EstCob ON CidCob.EstadoId = EstCob.Id
           
           -- Joins para Endereço de Nota Fiscal
           LEFT JOIN EnderecoNF ENF_ID ON P.Id = ENF_ID.PessoaId
           LEFT JOIN Endereco ENF ON ENF_ID.EnderecoId = ENF.Id
           LEFT JOIN Cidade CidNF ON ENF.CidadeId = CidNF.Id
           LEFT JOIN Estado EstNF ON CidNF.EstadoId = EstNF.Id
           WHERE CFS.ID IS NOT NULL),
         Base2 AS
          (SELECT DISTINCT P.Id AS COD_PESSOA_LEGADO,
                           NULL AS TIPO_CADASTRO,
                           Rtrim(Ltrim(P.NomeRazao)) AS NOME_RAZAO,
                           Rtrim(Ltrim(P.ApelidoFantasia)) AS NOME_FANTASIA,
                           Rtrim(Ltrim(P.CpfCnpj)) AS CNPJ_CPF,
                           Rtrim(Ltrim(P.InscricaoEstadual)) AS INSCRICAO_ESTADUAL,
                           Rtrim(Ltrim(P.InscricaoMunicipal)) AS INSCRICAO_MUNICIPAL,
                           Rtrim(Ltrim(P.Rg)) AS RG,
                           
                           -- Endereço de Monitoramento (Principal)
                           Rtrim(Ltrim(EPrinc.Endereco)) AS ENDERECO_MONITORAMENTO,
                           Rtrim(Ltrim(EPrinc.Numero)) AS NUM_ENDERECO_MONITORAMENTO,
                           Rtrim(Ltrim(EPrinc.Bairro)) AS BAIRRO_ENDERECO_MONITORAMENTO,
                           Rtrim(Ltrim(CidPrinc.Nome)) AS CIDADE_ENDERECO_MONITORAMENTO,
                           Rtrim(Ltrim(EstPrinc.Uf)) AS UF_ENDERECO_MONITORAMENTO,
                           Rtrim(Ltrim(EPrinc.Cep)) AS CEP_ENDERECO_MONITORAMENTO,
                           Rtrim(Ltrim(EPrinc.Complemento)) AS REFERENCIA_ENDERECO_MONITORAMENTO,
                           
                           -- Endereço de Cobrança
                           Rtrim(Ltrim(ECob.Endereco)) AS ENDERECO_COBRANCA,
                           Rtrim(Ltrim(ECob.Numero)) AS NUM_CASA_COBRANCA,
                           Rtrim(Ltrim(ECob.Bairro)) AS BAIRRO_COBRANCA,
                           Rtrim(Ltrim(CidCob.Nome)) AS CIDADE_COBRANCA,
                           Rtrim(Ltrim(EstCob.Uf)) AS UF_COBRANCA,
                           Rtrim(Ltrim(ECob.Cep)) AS CEP_COBRANCA,
                           Rtrim(Ltrim(ECob.Complemento)) AS REFERENCIA_END_COBRANCA,
                           
                           -- Endereço da Nota Fiscal
                           Rtrim(Ltrim(ENF.Endereco)) AS ENDERECO_NOTA,
                           Rtrim(Ltrim(ENF.Numero)) AS NUM_ENDERECO_NOTA,
                           Rtrim(Ltrim(ENF.Bairro)) AS BAIRRO_ENDERECO_NOTA,
                           Rtrim(Ltrim(CidNF.Nome)) AS CIDADE_ENDERECO_NOTA,
                           Rtrim(Ltrim(EstNF.Uf)) AS UF_ENDERECO_NOTA,
                           Rtrim(Ltrim(ENF.Cep)) AS CEP_ENDERECO_NOTA,
                           Rtrim(Ltrim(ENF.Complemento)) AS REFERENCIA_END_NOTA,
        
             (SELECT TOP (1) Rtrim(Ltrim(Telefone))
              FROM Contato
              WHERE PessoaId = P.Id
                AND IsAtivo = 1) AS FONE_1,
                           NULL AS FONE_2,
                           NULL AS CELULAR,
                           NULL AS FAX,
        
             (SELECT TOP (1) Rtrim(Ltrim(Telefone))
              FROM Contato
              WHERE PessoaId = P.Id
                AND IsAtivo = 1
                AND IsFinanceiro = 1) AS FONE_COBRANCA,
        
             (SELECT TOP (1) Rtrim(Ltrim(Email))
              FROM Contato
              WHERE PessoaID = P.ID
                AND IsAtivo = 1
                AND Len(Rtrim(Ltrim(Email))) > 0) AS EMAIL,
        
             (SELECT TOP (1) Rtrim(Ltrim(Email))
              FROM Contato
              WHERE PessoaID = P.ID
                AND IsAtivo = 1
                AND IsFaturamento = 1) AS EMAIL_NOTA_FISCAL,
        
             (SELECT TOP (1) Rtrim(Ltrim(Email))
              FROM Contato
              WHERE PessoaId = P.Id
                AND IsAtivo = 1
                AND IsFinanceiro = 1) AS EMAIL_COBRANCA,
                           NULL ATIVIADE,
                                P.DataRegistro AS DATA_CADASTRO,
                                NULL COD_EMPRESA_FATURAMENTO_LOTE,
                                     0 AS FATURA_EM_LOTE,
                                     NULL AS TIPO_FATURAMENTO,
                                     NULL AS MODALIDADE,
                                     NULL AS DIA_VENCIMENTO,
                                     NULL AS DATA_INICIO_MONITORAMENTO,
                                     0 AS COD_SERVICO_PRESTADO,
                                     NULL AS FORMA_PAGAMENTO,
                                     NULL AS CONTA_BANCARIA,
                                     NULL AS AGENCIA_BANCARIA,
                                     NULL AS CEDENTE_BANCARIO,
                                     'NÃO' AS DEDUZ_ISS,
                                     0 AS PERCENTUAL_ISS,
                                     'NÃO' AS DEDUZ_IRRF,
                                     0 AS PERCENTUAL_IRRF,
                                     'NÃO' AS DEDUZ_INSS,
                                     0 AS PERCENTUAL_INSS,
                                     'NÃO' AS DEDUZ_COFINS,
                                     0 AS PERCENTUAL_COFINS,
                                     'NÃO' AS DEDUZ_CSLL,
                                     0 PERCENTUAL_CSLL,
                                     'NÃO' AS DEDUZ_PIS,
                                     0 AS PERCENTUAL_PIS,
                                     '' AS TIPO_ISS,
                                     '' AS MUNICIPIO_ISS,
                                     '' AS UF_ISS,
                                     '' AS MUNICIPIO_PRESTACAO,
                                     '' AS UF_PRESTACAO,
        
             (SELECT TOP (1) Rtrim(Ltrim(Observacao))
              FROM Contato
              WHERE PessoaId = P.Id
                AND IsAtivo = 1
                AND Observacao IS NOT NULL) AS OBSERVACOES,
                                     NULL AS CLIENTE_MESTRE,
                                     NULL AS MES_REAJUSTE,
                                     NULL AS TIPO_INDICE_REAJUSTE
           FROM Pessoa P
           -- Joins para Endereço Principal (Monitoramento)
           LEFT JOIN EnderecoPrincipal EP ON P.Id = EP.PessoaId
           LEFT JOIN Endereco EPrinc ON EP.EnderecoId = EPrinc.Id
           LEFT JOIN Cidade CidPrinc ON EPrinc.CidadeId = CidPrinc.Id
           LEFT JOIN Estado EstPrinc ON CidPrinc.EstadoId = EstPrinc.Id
           
           -- Joins para Endereço de Cobrança
           LEFT JOIN EnderecoCobranca EC ON P.Id = EC.PessoaId
           LEFT JOIN Endereco ECob ON EC.EnderecoId = ECob.Id
           LEFT JOIN Cidade CidCob ON ECob.CidadeId = CidCob.Id
           LEFT JOIN Estado EstCob ON CidCob.EstadoId = EstCob.Id
           
           -- Joins para Endereço de Nota Fiscal
           LEFT JOIN EnderecoNF ENF_ID ON P.Id = ENF_ID.PessoaId
           LEFT JOIN Endereco ENF ON ENF_ID.EnderecoId = ENF.Id
           LEFT JOIN Cidade CidNF ON ENF.CidadeId = CidNF.Id
           LEFT JOIN Estado EstNF ON CidNF.EstadoId = EstNF.Id
           WHERE (
                    (SELECT Count(1)
                     FROM ContratoFatura
                     WHERE ContratoID =
                         (SELECT TOP 1 Id
                          FROM Contrato
                          WHERE PessoaEmpresaID =
                              (SELECT Top 1 PE.Id
                               FROM PessoaEmpresa PE
                               WHERE PE.PessoaId = P.ID))) = 0
                  OR
                    (SELECT Count(1)
                     FROM Contrato
                     WHERE PessoaEmpresaID =
                         (SELECT Top 1 PE.Id
                          FROM PessoaEmpresa PE
                          WHERE PE.PessoaId = P.ID)) = 0))
        SELECT *
        FROM Base
        UNION ALL
        SELECT *
        FROM Base2
        WHERE COD_PESSOA_LEGADO NOT IN
            (SELECT COD_PESSOA_LEGADO
             FROM Base)";
        }
    }
}
