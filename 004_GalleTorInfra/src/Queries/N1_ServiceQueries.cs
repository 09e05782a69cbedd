/*
 * Builds the SQL that reads persons from a schema of $-suffixed tables, where Pessoa$ links to
 * Endereco$ through PessoaEndereco$. Lookup tables Bairro$, Cidades$, Estados$, Atividade$,
 * Telefone$ and Contrato$ supply the rest. Only QueryPessoasTemplate returns SQL, and every other
 * member throws NotImplementedException when called. The person query gathers up to three linked
 * address types into one row. Many of its output columns come from correlated subqueries, each of
 * which is evaluated per output row. Columns the source has no data for are returned as empty
 * strings rather than NULL.
 */
using GalleTor.Domain.Interfaces;
using System;

namespace GalleTor.Infra.Queries
{
    /// <summary>
    /// Each template method only returns SQL text; nothing in this class opens a connection or runs
    /// the query.
    /// </summary>
    internal class N1_ServiceQueries : IQueriesTemplate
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
        /// Each address type is joined from all of the person's PessoaEndereco$ rows, so a person
        /// gets one row holding each linked type, and a person with no linked address produces
        /// none.
        /// </summary>
        public string QueryPessoasTemplate()
        {
            // COD_PESSOA_LEGADO left-pads Pessoa_id to four digits: three zeros are prefixed and
            // RIGHT keeps the last four characters, so 7 becomes '0007' and 123 becomes '0123'. ED
            // (TipoEndereco_id 1) feeds the *_MONITORAMENTO columns. ED2 (type 2) feeds the *_NOTA
            // columns, with '' when absent. ED3 (type 3) feeds the *_COBRANCA columns, and each of
            // those falls back to the ED value when the ED3 value is NULL. City lookups match on
            // both Cidade_id and Estado_id. Monitoring CEP and Complemento, and all billing
            // columns, have no '' default and can be NULL.
            var sql = @"SELECT 
					   RIGHT(REPLICATE('0', 3) + CONVERT(VARCHAR, P.Pessoa_id), 4) AS COD_PESSOA_LEGADO,
					   '' AS COD_PESSOA,
					   'C' AS TIPO_CADASTRO,
					   P.Nome AS NOME_RAZAO,
					   P.Fantasia AS NOME_FANTASIA,
					   P.CnpjCpf AS CNPJ_CPF,
					   P.InscricaoEstadual AS INSCRICAO_ESTADUAL,
					   P.InscricaoMunicipal AS INSCRICAO_MUNICIPAL,
					   P.Rg AS RG,
					   ISNULL(ED.Logradouro, '') AS ENDERECO_MONITORAMENTO,
					   ISNULL(ED.Numero, '') AS NUM_ENDERECO_MONITORAMENTO,
					   ISNULL((SELECT B.Descricao FROM Bairro$ B WHERE ED.TipoEndereco_id = 1 AND B.Bairro_id = ED.Bairro_id),'') AS BAIRRO_ENDERECO_MONITORAMENTO,
					   ISNULL((SELECT Descricao FROM Cidades$ Cid 
								WHERE Ed.Cidade_id = Cid.Cidade_id AND ED.TipoEndereco_id = 1 AND ED.Estado_id = Cid.Estado_id),'') AS CIDADE_ENDERECO_MONITORAMENTO,
					   ISNULL((SELECT Sigla FROM Estados$ EST WHERE EST.Estado_id = ED.Estado_ID AND ED.TipoEndereco_id = 1),'') AS UF_ENDERECO_MONITORAMENTO,
					   ED.Cep AS CEP_ENDERECO_MONITORAMENTO,
					   ED.Complemento AS REFERENCIA_ENDERECO_MONITORAMENTO,
					   ISNULL(ED3.Logradouro, ED.Logradouro) AS ENDERECO_COBRANCA,
					   ISNULL(ED3.Numero, ED.Numero) AS NUM_CASA_COBRANCA,
					   ISNULL((SELECT B.Descricao FROM Bairro$ B WHERE B.Bairro_id = ED3.Bairro_id),
					          (SELECT B.Descricao FROM Bairro$ B WHERE B.Bairro_id = ED.Bairro_id)) AS BAIRRO_COBRANCA,
					   ISNULL((SELECT Descricao FROM Cidades$ Cid WHERE Ed3.Cidade_id = Cid.Cidade_id AND ED3.Estado_id = Cid.Estado_id),
					          (SELECT Descricao FROM Cidades$ Cid WHERE Ed.Cidade_id  = Cid.Cidade_id AND ED.Estado_id  = Cid.Estado_id)) AS CIDADE_COBRANCA,
					   ISNULL((SELECT Sigla FROM Estados$ EST WHERE EST.Estado_id = ED3.Estado_ID),
					          (SELECT Sigla FROM Estados$ EST WHERE EST.Estado_id = ED.Estado_ID )) AS UF_COBRANCA,
					   ISNULL(ED3.Cep, ED.Cep) AS CEP_COBRANCA,
					   ISNULL(ED3.Complemento, ED.Complemento) AS REFERENCIA_END_COBRANCA,
					   ISNULL(ED2.Logradouro, '') AS ENDERECO_NOTA,
					   ISNULL(ED2.Numero, '') AS NUM_ENDERECO_NOTA,
					   ISNULL((SELECT B.Descricao FROM Bairro$ B 
					           WHERE B.Bairro_id = ED2.Bairro_id),'') AS BAIRRO_ENDERECO_NOTA,
					   ISNULL((SELECT Descricao FROM Cidades$ Cid 
					           WHERE ED2.Cidade_id = Cid.Cidade_id AND ED2.Estado_id = Cid.Estado_id),'') AS CIDADE_ENDERECO_NOTA,
					   ISNULL((SELECT Sigla FROM Estados$ EST 
					            WHERE EST.Estado_id = ED2.Estado_ID),'') AS UF_ENDERECO_NOTA,
					   ISNULL(ED2.Cep, '') AS CEP_ENDERECO_NOTA,
					   ISNULL(ED2.Complemento, '') AS REFERENCIA_END_NOTA,
					   (SELECT TOP 1 TE.Numero FROM Telefone$ TE INNER JOIN PessoaTelefone$ PT ON PT.Telefone_id = TE.Telefone_id AND PT.Pessoa_id = P.Pessoa_id ORDER BY TE.Telefone_id) AS FONE_1,
					   (SELECT TOP 1 TE.Numero FROM Telefone$ TE INNER JOIN PessoaTelefone$ PT ON PT.Telefone_id = TE.Telefone_id AND PT.Pessoa_id = P.Pessoa_id ORDER BY TE.Telefone_id DESC) AS FONE_2,
					   '' AS CELULAR,
					   '' AS FAX,
					   '' AS FONE_COBRANCA,
					   ISNULL(ED.Email,'') AS EMAIL,
					   ISNULL(ED2.Email,'') AS EMAIL_NOTA_FISCAL,
					   ISNULL(ED3.Email,'') AS EMAIL_COBRANCA,
					   ISNULL((SELECT Descricao FROM Atividade$ A WHERE A.Atividade_id = P.Atividade_id),'GERAL') ATIVIDADE,
					   P.DataCadastro AS DATA_CADASTRO,
					   '' AS COD_EMPRESA_FATURAMENTO_LOTE,
					   '' AS TIPO_FATURAMENTO,
					   ISNULL((SELECT TOP 1 Modalidade FROM Contrato$ Cont WHERE Cont.Pessoa_ID = P.Pessoa_id ORDER BY Contrato_ID DESC ),'') AS MODALIDADE,
					   ISNULL((SELECT TOP 1 CAST(DiaVencimento AS VARCHAR) FROM Contrato$ Cont WHERE Cont.Pessoa_ID = P.Pessoa_id ORDER BY Contrato_ID DESC ),'') AS DIA_VENCIMENTO,
					   (SELECT TOP 1 DataInicio FROM Contrato$ Cont WHERE Cont.Pessoa_ID = P.Pessoa_id ORDER BY Contrato_ID DESC ) AS DATA_INICIO_MONITORAMENTO,
					   '' as COD_SERVICO_PRESTADO,
					   '' AS FORMA_PAGAMENTO,
					   '' AS CONTA_BANCARIA,
					   '' AS AGENCIA_BANCARIA,
					   '' AS CEDENTE_BANCARIO,
					   '' AS DEDUZ_ISS,
					   '' AS PERCENTUAL_ISS,
					   '' AS DEDUZ_IRRF,
					   '' AS PERCENTUAL_IRRF,
					   '' AS DEDUZ_INSS,
					   '' AS  PERCENTUAL_INSS,
					   '' AS DEDUZ_COFINS,
					   '' AS PERCENTUAL_COFINS,
					   '' AS DEDUZ_CSLL,
					   '' AS PERCENTUAL_CSLL,
					   '' AS DEDUZ_PIS,
					   '' AS PERCENTUAL_PIS,
					   '' as TIPO_ISS,
					   '' as MUNICIPIO_ISS,
					   '' as UF_ISS,
					   '' as MUNICIPIO_PRESTACAO,
					   '' as UF_PRESTACAO,
					   ISNULL(ObservacaoTecnica, '') AS OBSERVACOES,
					   '' AS CLIENTE_MESTRE,
					   ISNULL((SELECT TOP 1 MesReajuste FROM Contrato$ Cont WHERE Cont.Pessoa_ID = P.Pessoa_id ORDER BY Contrato_ID DESC),'') AS MES_REAJUSTE,
					   '' AS TIPO_INDICE_REAJUSTE
					FROM Pessoa$ AS P
				   INNER JOIN PessoaEndereco$ AS PE ON (P.Pessoa_id = PE.Pessoa_id AND PE.Endereco_id = (SELECT MIN(Endereco_id) FROM PessoaEndereco$ WHERE Pessoa_id = P.Pessoa_id))
					LEFT JOIN Endereco$ AS ED ON (ED.Endereco_id IN (SELECT Endereco_id FROM PessoaEndereco$ WHERE Pessoa_id = P.Pessoa_id) AND ED.TipoEndereco_id = 1)
					LEFT JOIN Endereco$ AS ED2 ON (ED2.Endereco_id IN (SELECT Endereco_id FROM PessoaEndereco$ WHERE Pessoa_id = P.Pessoa_id) AND ED2.TipoEndereco_id = 2)
					LEFT JOIN Endereco$ AS ED3 ON (ED3.Endereco_id IN (SELECT Endereco_id FROM PessoaEndereco$ WHERE Pessoa_id = P.Pessoa_id) AND ED3.TipoEndereco_id = 3)
				  ORDER BY P.Pessoa_id ASC";
            // The PessoaEndereco$ join keeps only the link with the smallest Endereco_id, so it
            // adds one row per person. ED, ED2 and ED3 match any linked address of their type, so
            // two linked addresses of one type repeat the person once per matching combination.
            // FONE_1 is the phone with the lowest Telefone_id and FONE_2 the one with the highest.
            // One phone therefore fills both columns with the same number, and no phone leaves
            // both NULL. Contract columns come from the highest Contrato_ID; DiaVencimento is cast
            // to VARCHAR so its '' fallback fits. DATA_INICIO_MONITORAMENTO has no fallback.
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
