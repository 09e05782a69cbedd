/*
 * Holds the SQL text for a source whose client data sits in a single Clientes table.
 * QueryChavesTemplate and QueryPessoasTemplate each return a fixed SELECT over Clientes that takes
 * no parameters and has no WHERE clause, so every Clientes row yields one output row. Every other
 * member throws NotImplementedException when called. Source columns are renamed to upper-case
 * aliases, and a consumer of the result sees those alias names rather than the Clientes column
 * names.
 */
using GalleTor.Domain.Interfaces;
using System;

namespace GalleTor.Infra.Queries
{
    internal class Iris_ServiceQueries : IQueriesTemplate
    {
        public string QueryBoletoInsideTemplate()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// CHAVE is Cliente with its first character removed. SUBSTRING counts from 1, so starting
        /// at position 2 and reading LEN(Cliente) - 1 characters keeps the rest of the value. For
        /// example, Cliente 'A1234' has LEN 5, so the call reads 4 characters from position 2 and
        /// returns '1234'. A one-character Cliente gives an empty CHAVE, and a NULL Cliente gives
        /// NULL. LEN does not count trailing spaces, so those spaces are dropped from CHAVE as
        /// well.
        /// </summary>
        public string QueryChavesTemplate()
        {
            var sql = @"Select 
                      IdUnico COD_PESSOA_LEGADO,
                      Substring(Cliente, 2, len(Cliente) - 1) CHAVE,
                      Particao PARTICAO,
                      Parceira EMPRESA_SISTEMA_MONITORAMENTO
                    From
                      Clientes
                    ";
            return sql;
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
        /// NOME_RAZAO takes Razao_social unless it is NULL or empty, and otherwise takes Nome.
        /// CNPJ_CPF applies the same rule to CPF, falling back to CNPJ. For Razao_social '' and
        /// Nome 'Loja', the CASE yields 'Loja'. The fallback side is not wrapped in IsNull, so when
        /// both values are missing the result is the fallback as stored, which may be NULL.
        /// </summary>
        public string QueryPessoasTemplate()
        {
            // Most mapped text columns are wrapped in IsNull(...,''), so a missing source value
            // arrives as an empty string. Columns with no source in Clientes are the literal NULL
            // instead. ENDERECO_MONITORAMENTO joins Tipo_Endereco and Endereco with one space, so
            // 'Rua' and 'Alfa' give 'Rua Alfa', while two NULLs give a single space rather than an
            // empty string. Billing columns come from the *_cobranca fields, and every nota column
            // stays NULL.
            var sql = @"Select 
						IdUnico COD_PESSOA_LEGADO,
						'C' TIPO_CADASTRO, 
						Case 
                            When IsNull(Razao_social,'') <> '' Then Razao_social
                            Else Nome
                        End NOME_RAZAO, 
						IsNull(Nome,'') NOME_FANTASIA, 
						Case 
                            When IsNull(CPF,'') <> '' Then CPF
                            Else CNPJ
                        End CNPJ_CPF, 
						NULL INSCRICAO_ESTADUAL,
						IsNull(Inscricao_municipal,'')  INSCRICAO_MUNICIPAL, 
						IsNull(Inscricao_rg,'') RG,
						IsNull(Tipo_Endereco,'') + ' ' + IsNull(Endereco,'') ENDERECO_MONITORAMENTO, 
						IsNull(Numero_cliente,'') NUM_ENDERECO_MONITORAMENTO, 
						IsNull(Bairro,'') BAIRRO_ENDERECO_MONITORAMENTO, 
						IsNull(Cidade,'') CIDADE_ENDERECO_MONITORAMENTO, 
						IsNull(UF,'') UF_ENDERECO_MONITORAMENTO, 
						IsNull(Cep,'') CEP_ENDERECO_MONITORAMENTO, 
						IsNull(Complemento,'') REFERENCIA_ENDERECO_MONITORAMENTO, 
						IsNull(Endereco_cobranca,'') ENDERECO_COBRANCA, 
						NULL NUM_CASA_COBRANCA, 
						IsNull(Bairro_cobranca,'') BAIRRO_COBRANCA, 
						IsNull(Cidade_cobranca,'') CIDADE_COBRANCA, 
						IsNull(Uf_cobranca,'') UF_COBRANCA, 
						IsNull(Cep_cobranca,'') CEP_COBRANCA, 
						IsNull(Complemento_Cob,'') REFERENCIA_END_COBRANCA, 
						NULL ENDERECO_NOTA,
						NULL NUM_ENDERECO_NOTA,
						NULL BAIRRO_ENDERECO_NOTA,
						NULL CIDADE_ENDERECO_NOTA,
						NULL UF_ENDERECO_NOTA,
						NULL CEP_ENDERECO_NOTA,
						NULL REFERENCIA_END_NOTA,
						IsNull(Fone1,'') FONE_1, 
						IsNull(Fone2,'') FONE_2, 
						NULL CELULAR, 
						NULL FAX, 
						NULL FONE_COBRANCA,
						IsNull(Email,'') EMAIL, 
						NULL EMAIL_NOTA_FISCAL,
						NULL EMAIL_COBRANCA, 
						NULL ATIVIDADE,
						IsNull(Data_instalacao,'') DATA_CADASTRO, 
						NULL COD_EMPRESA_FATURAMENTO_LOTE,
						NULL TIPO_FATURAMENTO,
						NULL MODALIDADE,
						NULL DIA_VENCIMENTO, 
						NULL as COD_SERVICO_PRESTADO,
						IsNull(DataInicioServico, '') DATA_INICIO_MONITORAMENTO,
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
						Null DEDUZ_PIS,
						NULL PERCENTUAL_PIS,
						NULL as TIPO_ISS,
						NULL as MUNICIPIO_ISS,
						NULL as UF_ISS,
						NULL as MUNICIPIO_PRESTACAO,
						NULL as UF_PRESTACAO,
						IsNull(Obs_cobranca,'') OBSERVACOES, 
						NULL CLIENTE_MESTRE,
						NULL MES_REAJUSTE,
						NULL TIPO_INDICE_REAJUSTE
					From
						Clientes c";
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
