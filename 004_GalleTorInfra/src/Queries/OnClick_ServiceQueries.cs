/*
 * Builds SQL text that reads a legacy billing database (CLIFOR, CLICONTATO, MENSALIDADE, SERVICOS
 * and ICR tables) and renames its columns to the field names of a migration layout, covering
 * people, contacts, receivables and monthly services. Each implemented method returns a constant
 * verbatim string, so nothing is shared between calls and they can be called in any order. The
 * MENSALIDADE table links the queries: it supplies the series used as company in receivables, the
 * billing series and due day for people, and the rows of the monthly services query.
 */
using GalleTor.Domain.Enums;
using GalleTor.Domain.Interfaces;
using System;

namespace GalleTor.Infra.Queries
{
    /// <summary>
    /// Every query aliases source columns to target names and fills fields the source lacks with
    /// NULL or a literal, so each result set has a fixed column list whatever the data holds.
    /// </summary>
    class OnClick_ServiceQueries : IQueriesTemplate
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

        /// <summary>
        /// Rows come out ordered by customer, then document number; installments of one document
        /// have no set order among themselves. Because the subquery yields at most one row per
        /// customer, the join adds no duplicates, and DISTINCT only merges ICR rows that match in
        /// every selected column.
        /// </summary>
        public string QueryContasReceberTemplate()
        {
            // Each receivable appears once, with the lowest Serie of its customer's MENSALIDADE
            // rows, or none when the customer has no MENSALIDADE row. DTVENCTO fills both the due
            // date and the original due date.
            return @"Select DISTINCT
						ICR.NRDOCUMENTO COD_DUPLICATA_LEGADO, 
						ICR.CLIENTE COD_PESSOA, 
						m.Serie EMPRESA, 
						ICR.DTEMISSAO DATA_EMISSAO, 
						ICR.NRDOCUMENTO NUMERO_DUPLICATA, 
						ICR.PARCELA PARCELA,  
						ICR.DTVENCTO DATA_VENCIMENTO, 
						ICR.VALOR VALOR_DUPLICATA, 
						ICR.VRPAGO VALOR_PAGO,
						ICR.DTMOVTO DATA_PAGAMENTO,
						ICR.NRAI NOSSO_NUMERO,
						ICR.DTVENCTO VENCIMENTO_ORIGINAL,
						NULL CENTRO_RESULTADOS,
						ICR.OBSERVACAO OBSERVACOES,
						NULL FORMA_PAGAMENTO,
						NULL COD_BANCO,
						NULL AGENCIA_BANCARIA,
						NULL CONTA_BANCARIA,
						NULL CEDENTE_BANCARIO,
						NULL LINHA_DIGITAVEL,
						NULL COD_BARRAS
					From
						ICR
                        LEFT JOIN (SELECT CLIENTE, MIN(SERIE) Serie FROM MENSALIDADE GROUP BY CLIENTE) m ON m.CLIENTE = ICR.CLIENTE 
				   ORDER BY ICR.cliente,
						    ICR.NRDOCUMENTO";
        }

        /// <summary>
        /// One row per CLICONTATO row with no filter or join; the extension (RAMAL) goes into
        /// FONE_2 and the birthday into NASCIMENTO. With no ORDER BY, row order is left to the
        /// database.
        /// </summary>
        public string QueryContatosTemplate()
        {
            return @"SELECT 
						CLIENTE COD_PESSOA_LEGADO, 
						CONTATO NOME, 
						TELEFONE FONE_1,
						RAMAL FONE_2, 
						CELULAR,
						NULL FAX,
						EMAIL,
						NULL SKYPE,
						DEPARTAMENTO SETOR,
						NULL FUNCAO,
						DTANIVERSARIO NASCIMENTO, 
						OBSERVACAO OBSERVACOES
					FROM 
						CLICONTATO";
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
        /// Unlike the receivables query, this one joins MENSALIDADE rows directly instead of taking
        /// a minimum. For example, a customer with MENSALIDADE rows of Serie 1 and Serie 2 yields
        /// two rows, one with COD_EMPRESA_FATURAMENTO_LOTE 1 and one with 2, each with its own due
        /// day and DEDUZ_ISS. The receivables query would give that customer only Serie 1. ORDER BY
        /// c.CODIGO keeps these repeated rows next to each other. COD_PESSOA is an empty string and
        /// TIPO_CADASTRO is 'C' on every row.
        /// </summary>
        public string QueryPessoasTemplate()
        {
            // Like the receivables query, this one uses left joins, so every CLIFOR row appears
            // even with no MENSALIDADE or SERVICOS match; a customer with several MENSALIDADE rows
            // appears once per row, so COD_PESSOA_LEGADO can repeat. Unmatched customers get a
            // null series, a due day of 0 and DEDUZ_ISS of 'NAO'. The state registration goes to
            // INSCRICAO_ESTADUAL only when PESSOAFJ is 'J' and to RG only when it is 'F'; any
            // other value leaves both empty. CNPJ_CPF is null when both source columns are null,
            // since it has no empty-string fallback like the other text columns.
            return @"Select 
						CODIGO COD_PESSOA_LEGADO,
						'' COD_PESSOA, 
						'C' TIPO_CADASTRO, 
						Coalesce(c.RazSocial, '') NOME_RAZAO, 
						Coalesce(Fantasia, '') NOME_FANTASIA, 
						COALESCE(CNPJ, CPF) CNPJ_CPF, 
						CASE
							WHEN PESSOAFJ = 'J' THEN Coalesce(RGIE,'') 
							ELSE ''
						END INSCRICAO_ESTADUAL,
						Coalesce(INSCRICAO_MUNICIPAL, '') INSCRICAO_MUNICIPAL, 
						CASE
							WHEN PESSOAFJ = 'F' Then Coalesce(RGIE,'') 
							ELSE ''
						END RG,
						Coalesce(ENDFAT, '') ENDERECO_MONITORAMENTO, 
						Coalesce(NRENDFAT, '') NUM_ENDERECO_MONITORAMENTO, 
						Coalesce(BAIRROFAT, '') BAIRRO_ENDERECO_MONITORAMENTO, 
						Coalesce(CIDADEFAT, '') CIDADE_ENDERECO_MONITORAMENTO, 
						Coalesce(UFFAT, '') UF_ENDERECO_MONITORAMENTO, 
						Coalesce(CEPFAT, '') CEP_ENDERECO_MONITORAMENTO, 
						Coalesce(COMPLFAT, '') REFERENCIA_ENDERECO_MONITORAMENTO, 
						Coalesce(ENDCOB, '') ENDERECO_COBRANCA, 
						Coalesce(NRENDCOB, '') NUM_CASA_COBRANCA, 
						Coalesce(BAIRROCOB, '') BAIRRO_COBRANCA, 
						Coalesce(CIDADECOB, '') CIDADE_COBRANCA, 
						Coalesce(UFCOB, '') UF_COBRANCA, 
						Coalesce(CEPCOB, '') CEP_COBRANCA, 
						Coalesce(COMPLCOB, '') REFERENCIA_END_COBRANCA, 
						NULL ENDERECO_NOTA,
						NULL NUM_ENDERECO_NOTA,
						NULL BAIRRO_ENDERECO_NOTA,
						NULL CIDADE_ENDERECO_NOTA,
						NULL UF_ENDERECO_NOTA,
						NULL CEP_ENDERECO_NOTA,
						NULL REFERENCIA_END_NOTA,
						Coalesce(TELFAT, '') FONE_1,
						Coalesce(TELCOMPLEMENTAR, '') FONE_2, 
						Coalesce(CELFAT, '') CELULAR, 
						Coalesce(FAXFAT, '') FAX, 
						NULL FONE_COBRANCA,
						Coalesce(Email, '') EMAIL, 
						NULL EMAIL_NOTA_FISCAL,
						Coalesce(EMAILDISTRIBUICAO, '') EMAIL_COBRANCA, 
						NULL ATIVIDADE,
						DTCAD DATA_CADASTRO, 
						m.Serie COD_EMPRESA_FATURAMENTO_LOTE,
						NULL TIPO_FATURAMENTO,
						NULL MODALIDADE,
						Coalesce(m.DIAVENCTO,0) DIA_VENCIMENTO, 
						NULL DATA_INICIO_MONITORAMENTO,
						NULL as COD_SERVICO_PRESTADO,
						NULL FORMA_PAGAMENTO,
						NULL CONTA_BANCARIA,
						NULL AGENCIA_BANCARIA,
						NULL CEDENTE_BANCARIO,
						CASE
							WHEN S.DESC_ISS = 'T' THEN 'SIM'
							ELSE 'NAO'
						END DEDUZ_ISS,
						NULL PERCENTUAL_ISS,
						NULL DEDUZ_IRRF,
						NULL PERCENTUAL_IRRF,
						NULL DEDUZ_INSS,
						NULL PERCENTUAL_INSS,
						NULL DEDUZ_COFINS,
						NULL PERCENTUAL_COFINS,
						NULL DEDUZ_CSLL,
						NULL PERCENTUAL_CSLL,
						Null DEDUZ_PIS,
						NULL PERCENTUAL_PIS,
						NULL as TIPO_ISS,
						NULL as MUNICIPIO_ISS,
						NULL as UF_ISS,
						NULL as MUNICIPIO_PRESTACAO,
						NULL as UF_PRESTACAO,
						Coalesce(c.OBSERVACAO, '') OBSERVACOES, 
						NULL CLIENTE_MESTRE,
						NULL MES_REAJUSTE,
						NULL TIPO_INDICE_REAJUSTE
					From
						CLIFOR c
			  LEFT JOIN MENSALIDADE m ON m.CLIENTE = c.CODIGO
			  LEFT JOIN SERVICOS s ON s.SERVICO = m.CODSERVICO
			  ORDER BY c.CODIGO";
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

        /// <summary>
        /// One row per MENSALIDADE row whose DTCANCELAMENTO is null, so a customer with several
        /// active services appears several times, ordered by customer only.
        /// </summary>
        public string QueryServicosMensaisTemplate()
        {
            // The left join keeps a monthly fee whose CODSERVICO has no SERVICOS row and labels it
            // 'SEM DESCRICAO'; a null negotiated value becomes 0, so a row with VRNEGOCIADO null
            // shows VALOR_MENSAL 0 rather than null.
            return @"Select 
						m.Cliente COD_PESSOA, 
						COALESCE(s.DESCRSERV , 'SEM DESCRICAO') DESCRICAO, 
						COALESCE(M.VRNEGOCIADO, 0) VALOR_MENSAL,
						NULL VALOR_DESCONTO,
						M.DTINICIO DATA_INICIO_SERVICO,
						NULL QUANTIDADE,
						NULL OBSERVACOES
					From 
						MENSALIDADE m 
						LEFT JOIN servicos s ON S.servico = m.CODSERVICO 
				   Where 
						DTCANCELAMENTO IS NULL
			    ORDER BY m.Cliente";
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
