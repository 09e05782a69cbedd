/*
 * Builds the SQL Server query text used to read records out of a source database: people,
 * contracts, extra contacts, extra addresses, the services on each contract, services and
 * products. Each method returns one fixed SELECT whose columns are aliased as export headers, most
 * in Portuguese upper case. The methods take no arguments, share no state and may be called in any
 * order. The caller runs the returned text against the source database. All but one trim the
 * verbatim string so that the leading line break and indentation are dropped.
 */
using GalleTor.Domain.Interfaces;

namespace GalleTor.Infra.Queries
{
   public partial class EuGestorToEuGestorServiceQueries : IQueriesTemplate
    {
        /// <summary>
        /// Returns one row per person with the person's principal address and principal contact
        /// flattened into the same row. The inner joins to PessoaEmpresa and Empresa keep only
        /// people linked to a company, and a person linked to two companies comes out twice.
        /// </summary>
        public string QueryPessoasTemplate()
        {
            // A row survives only when an active principal address and an active principal contact
            // both exist, because the WHERE tests on Contato reject the NULLs that a missing
            // contact would produce. For TipoPessoa 'J', the document column takes
            // InscricaoEstadual and 'E PESSOA FISICA' is empty. The role flags print 'SIM' only
            // when the bit is 1.
            return @"
                --PESSOA
                SELECT 
                    Pessoa.id AS 'Codigo No Sistema Antigo',
                    Pessoa.NomeRazao AS 'NOME / RAZAO SOCIAL DA PESSOA',
                    Pessoa.ApelidoFantasia AS 'APELIDO / NOME FANTASIA DA PESSOA',
                    IIF(Pessoa.TipoPessoa = 'F', 'SIM','') AS 'E PESSOA FISICA',
                    Pessoa.CPFCNPJ AS 'NUMERO CPF / CNPJ',
                    IIF(Pessoa.TipoPessoa = 'F', Pessoa.RG, Pessoa.InscricaoEstadual) AS 'RG / INSCRICAO ESTADUAL',
                    Pessoa.InscricaoMunicipal AS 'Inscricao Municipal',
                    IIF(Pessoa.IsCliente = 1, 'SIM','') AS CLIENTE,
                    IIF(Pessoa.IsFornecedor = 1, 'SIM','') AS FORNECEDOR,
                    IIF(Pessoa.IsFuncionario = 1, 'SIM','') AS FUNCIONARIO,
                    IIF(Pessoa.IsTecnico = 1, 'SIM','') AS TECNICO,
                    IIF(Pessoa.IsVendedor = 1, 'SIM','') AS VENDEDOR,
                    IIF(Pessoa.IsTransportador = 1, 'SIM','') AS TRANSPORTADOR,
                    Contato.Email AS 'E-MAIL PRINCIPAL DA PESSOA',
                    Contato.Telefone AS 'TELEFONE PRINCIPAL',
                    Endereco.Titulo AS 'DESCRICAO DO ENDERECO',
                    Endereco.CEP AS 'NUMERO DO CEP', 
                    Endereco.Endereco AS 'TIPO E NOME DO LOGRADOURO',
                    Endereco.Numero AS 'NUMERO',
                    Endereco.Bairro AS 'NOME DO BAIRRO',
                    Cidade.Nome AS 'NOME DA CIDADE',
                    Estado.UF AS 'ESTADO (sigla)',
                    Endereco.Complemento AS 'COMPLEMENTO'
                FROM Pessoa
                INNER JOIN PessoaEmpresa ON (Pessoa.Id = PessoaEmpresa.PessoaId)
                INNER JOIN Empresa ON (Empresa.Id = PessoaEmpresa.EmpresaId)
                LEFT JOIN Contato ON (Pessoa.ID = Contato.PessoaId)
                LEFT JOIN PessoaEndereco ON (Pessoa.ID = PessoaEndereco.PessoaId)
                INNER JOIN Endereco ON (Endereco.ID = PessoaEndereco.EnderecoId)
                INNER JOIN Cidade ON (Endereco.CidadeId = Cidade.Id)
                INNER JOIN Estado ON (Cidade.EstadoId = Estado.Id)
                WHERE Endereco.IsAtivo = 1
                  AND PessoaEndereco.IsPrincipal = 1
                  AND Contato.IsAtivo = 1
                  AND Contato.IsPrincipal = 1;
            ".Trim();
        }

        /// <summary>
        /// Lists contracts that still bill something, with the customer written as name and
        /// document joined by ';', the payment setup and the service address taken from the
        /// contract's invoice record.
        /// </summary>
        public string QueryContratosTemplate()
        {
            // ModalidadeContrato 'V' gives 'Venda' and any other value gives 'Locação'. Style 103
            // writes dates as dd/mm/yyyy. An end date equal to the literal shown becomes an empty
            // string. Because ContratoFatura is inner joined, a contract with two invoice records
            // yields two rows. A NULL net value counts as 0, so only invoices with a positive
            // active or current total pass. Cidade, Estado and the index are left joined, so gaps
            // there give NULL columns rather than dropped rows.
            return $@"
                --CONTRATOS
                SELECT 
                    Contrato.IdentificadorContrato,
                    IIF(Contrato.ModalidadeContrato = 'V', 'Venda', 'Locação') AS ModalidadeContrato,
                    Pessoa.NomeRazao + ';' + Pessoa.CpfCnpj AS IdentificacaoPessoa,
                    GrupoFaturamento.Descricao AS GrupoFaturamento,
                    Contrato.DiaVencimentoMensalidade,
                    FormaPagamento.Descricao AS FormaPagamento,
                    CONVERT(varchar, Contrato.DataInicioVigencia, 103) AS InicioVigencia,
                    IIF(Contrato.DataFinalVigencia = '1900-01-01 00:00:00.000', '', CONVERT(varchar, Contrato.DataFinalVigencia, 103)) AS FimVigencia,
                    Endereco.Cep,
                    Endereco.Endereco AS Tipo_Nome_Logradouro,
                    Endereco.Numero,
                    Endereco.Bairro,
                    Cidade.Nome AS Cidade,
                    Estado.Uf,
                    Endereco.Complemento,
                    IIF(Contrato.IsPermitidoReajustar = 1, 'SIM', 'NAO') AS Permite_Reajustar,
                    TipoIndiceFinanceiro.Label AS TipoIndiceFinanceiro
                FROM Contrato
                    INNER JOIN ContratoView ON (ContratoView.Id = Contrato.Id)
                    INNER JOIN PessoaEmpresa ON (Contrato.PessoaEmpresaId = PessoaEmpresa.Id)
                    INNER JOIN Pessoa ON (PessoaEmpresa.PessoaId = Pessoa.Id)
                    INNER JOIN GrupoFaturamento ON (GrupoFaturamento.Id = Contrato.GrupoFaturamentoId)
                    INNER JOIN FormaPagamento ON (Contrato.FormaPagamentoId = FormaPagamento.Id)
                    INNER JOIN ContratoFatura ON (ContratoFatura.ContratoId = Contrato.Id)
                    INNER JOIN ContratoFaturaView ON (ContratoFatura.Id = ContratoFaturaView.Id)
                    INNER JOIN Endereco ON (ContratoFatura.EnderecoIdPrestacao = Endereco.Id)
                    LEFT JOIN Cidade ON (Endereco.CidadeId = Cidade.Id)
                    LEFT JOIN Estado ON (Cidade.EstadoId = Estado.Id)
                    LEFT JOIN TipoIndiceFinanceiro ON (TipoIndiceFinanceiro.Id = Contrato.TipoIndiceFinanceiroId)
                    INNER JOIN Empresa ON (PessoaEmpresa.EmpresaId = Empresa.Id)
                WHERE
                    (COALESCE(ContratoFaturaView.ValorLiquidoAtivos, 0) > 0 OR COALESCE(ContratoFaturaView.ValorLiquidoVigentes, 0) > 0)
                    AND ContratoView.StatusContrato NOT IN ('Cancelado', 'Inativo');".Trim();
        }

        /// <summary>
        /// Returns the non-principal contacts of people who are neither internal nor prospects. The
        /// principal contact goes out with the person query instead.
        /// </summary>
        public string QueryContatosTemplate()
        {
            // A document of length 11 is formatted as a CPF, so '12345678901' becomes
            // '123.456.789-01'. Any other length takes the CNPJ branch, so '12345678000190'
            // becomes '12.345.678/0001-90'. The contact is then identified by name, ';' and the
            // formatted document. Although Pessoa is left joined, the WHERE tests on Pessoa drop
            // contacts with no person. Each role flag prints 'SIM' only when its bit is 1.
            return $@"
                --CONTATO
                SELECT
                    Pessoa.NomeRazao + ';' + CASE 
                        WHEN LEN(Pessoa.cpfcnpj)=11 THEN
                            SUBSTRING(Pessoa.cpfcnpj,1,3) + '.'
                            + SUBSTRING(Pessoa.cpfcnpj,4,3) + '.'
                            + SUBSTRING(Pessoa.cpfcnpj,7,3) + '-'
                            + SUBSTRING(Pessoa.CpfCnpj,10,2)
                        ELSE
                            SUBSTRING(Pessoa.CpfCnpj,1,2) + '.'
                            + SUBSTRING(Pessoa.CpfCnpj,3,3) + '.'
                            + SUBSTRING(Pessoa.CpfCnpj,6,3) + '/'
                            + SUBSTRING(Pessoa.CpfCnpj,9,4) + '-'
                            + SUBSTRING(Pessoa.CpfCnpj,13,2)
                    END AS 'IDENTIFICACAO DA PESSOA',
                    Contato.Nome AS 'DESCRICAO DO CONTATO',
                    Contato.Email AS 'ENDERECO DE E-MAIL DO CONTATO',
                    Contato.Telefone AS 'FONE DO CONTATO',
                    IIF(IsFinanceiro = 1, 'SIM', '') AS 'FINANCEIRO',
                    IIF(IsComercial = 1, 'SIM', '') AS 'COMERCIAL',
                    IIF(IsOperacional = 1, 'SIM', '') AS 'OPERACIONAL',
                    IIF(IsFaturamento = 1, 'SIM', '') AS 'FATURAMENTO'
                FROM Contato
                LEFT JOIN Pessoa ON (Pessoa.Id = Contato.PessoaId)
                LEFT JOIN PessoaEmpresa ON (Pessoa.Id = PessoaEmpresa.PessoaId)
                LEFT JOIN Empresa ON (PessoaEmpresa.EmpresaId = Empresa.Id)
                WHERE Contato.IsPrincipal = 0
                  AND Pessoa.IsPessoaInterna = 0
                  AND Pessoa.IsProspect = 0;
            ".Trim();
        }

        /// <summary>
        /// Returns the active non-principal addresses of active, non-internal people. The principal
        /// address is already carried by the person query.
        /// </summary>
        public string QueryEnderecosTemplate()
        {
            // The person identifier uses the same CPF/CNPJ formatting as the contact query, so the
            // two stay matchable by the importer. SQL Server LEN ignores trailing spaces, so a
            // padded 11-digit value still takes the CPF branch. The tests on PessoaEndereco and
            // Pessoa in WHERE discard addresses with no linked person.
            return @"
                --ENDERECO
                SELECT
                    Pessoa.NomeRazao + ';' + CASE 
                        WHEN LEN(Pessoa.cpfcnpj)=11 THEN
                            SUBSTRING(Pessoa.cpfcnpj,1,3) + '.'
                            + SUBSTRING(Pessoa.cpfcnpj,4,3) + '.'
                            + SUBSTRING(Pessoa.cpfcnpj,7,3) + '-'
                            + SUBSTRING(Pessoa.CpfCnpj,10,2)
                        ELSE
                            SUBSTRING(Pessoa.CpfCnpj,1,2) + '.'
                            + SUBSTRING(Pessoa.CpfCnpj,3,3) + '.'
                            + SUBSTRING(Pessoa.CpfCnpj,6,3) + '/'
                            + SUBSTRING(Pessoa.CpfCnpj,9,4) + '-'
                            + SUBSTRING(Pessoa.CpfCnpj,13,2)
                    END AS 'IDENTIFICACAO DA PESSOA',
                    Endereco.Titulo AS 'DESCRICAO DO ENDERECO',
                    Endereco.CEP AS 'NUMERO DO CEP',
                    Endereco.Endereco AS 'TIPO DE LOGRADOURO E NOME DO LOGRADOURO',
                    Endereco.Numero AS 'NUMERO',
                    Endereco.Bairro AS 'BAIRRO',
                    Cidade.Nome AS 'NOME DA CIDADE',
                    Estado.UF AS 'ESTADO (SIGLA)',
                    Endereco.Complemento AS 'COMPLEMENTO OU REFERENCIA DO ENDERECO'
                FROM Endereco
                LEFT JOIN Cidade ON (Endereco.CidadeId = Cidade.Id)
                LEFT JOIN Estado ON (Cidade.EstadoId = Estado.ID)
                LEFT JOIN PessoaEndereco ON (Endereco.Id = PessoaEndereco.EnderecoId)
                LEFT JOIN Pessoa ON (PessoaEndereco.PessoaId = Pessoa.Id)
                LEFT JOIN PessoaEmpresa ON (Pessoa.Id = PessoaEmpresa.PessoaId)
                LEFT JOIN Empresa ON (Empresa.Id = PessoaEmpresa.EmpresaId)
                WHERE Endereco.IsAtivo = 1
                  AND PessoaEndereco.IsPrincipal = 0
                  AND Pessoa.IsPessoaInterna = 0
                  AND Pessoa.IsAtivo = 1;
            ".Trim();
        }

        /// <summary>
        /// Lists each service line on a billable contract invoice with its unit price. Each line
        /// uses the contract's start date as the date the service begins.
        /// </summary>
        public string QueryServicosMensaisTemplate()
        {
            // The text opens directly with the comment line, so it carries no leading whitespace
            // even without Trim. The unit price is cast to text and its decimal point swapped for
            // a comma, so 150.50 becomes '150,50'. A service line is kept only while its
            // cancellation date equals the literal shown and its invoice has a positive active or
            // current total, with NULL counted as 0.
            return $@"--SERVICOS DO CONTRATO
            SELECT 
                Contrato.IdentificadorContrato,
                Servico.Descricao AS NomeDoServico,
                REPLACE(CAST(ContratoFaturaServico.ValorUnitario AS varchar(30)), '.', ',') AS ValorUnitario,
                CONVERT(varchar, Contrato.DataInicioVigencia, 103) AS DataInicioPrestacao
            FROM ContratoFaturaServico
                INNER JOIN ContratoFatura ON (ContratoFatura.Id = ContratoFaturaServico.ContratoFaturaId)
                INNER JOIN ContratoFaturaView ON (ContratoFatura.Id = ContratoFaturaView.Id)
                INNER JOIN Contrato ON (ContratoFatura.ContratoId = Contrato.Id)
                INNER JOIN Servico ON (ContratoFaturaServico.ServicoId = Servico.Id)
                INNER JOIN PessoaEmpresa ON (Contrato.PessoaEmpresaId = PessoaEmpresa.Id)
                INNER JOIN Pessoa ON (PessoaEmpresa.PessoaId = Pessoa.Id)
                INNER JOIN Empresa ON (PessoaEmpresa.EmpresaId = Empresa.Id)
            WHERE
                (COALESCE(ContratoFaturaView.ValorLiquidoAtivos, 0) > 0 OR COALESCE(ContratoFaturaView.ValorLiquidoVigentes, 0) > 0)
                AND ContratoFaturaServico.DataCancelamento = '1900-01-01 00:00:00.000';";
        }

        /// <summary>
        /// Returns the active services with their type, category and modality labels plus cost and
        /// sale price.
        /// </summary>
        public string QueryServicosTemplate()
        {
            // Type, category and modality are left joined, so a service missing any of them still
            // appears, with a NULL in that column. Prices are returned as raw numbers, unlike the
            // comma-formatted value in the monthly services query.
            return $@"
            SELECT 
                TMS.Label AS 'Tipo Servico',
                S.Descricao AS 'Descricao',
                C.Descricao AS 'Categoria de Receita',
                ST.Descricao AS 'Modalidade',
                S.CustoServico AS 'Preco Custo',
                S.PrecoVenda AS 'Preco Venda'
            FROM Servico S
                LEFT JOIN ServicoTipo ST ON (S.ServicoTipoId = ST.Id)
                LEFT JOIN Categoria C ON (S.CategoriaId = C.Id)
                LEFT JOIN TipoModalidadeServico TMS ON (S.TipoModalidadeServicoId = TMS.Id)
            WHERE S.IsAtivo = 1;".Trim();
        }

        /// <summary>
        /// Returns the active products. The product's own Id is exposed as the old-system code so
        /// that imported rows can be traced back to the source.
        /// </summary>
        public string QueryProdutosTemplate()
        {
            // Brand, model, group and unit of measure are all left joined, so a product lacking
            // any of them is still listed, with a NULL in that column. Cost and sale price are
            // returned as raw numbers with no reformatting.
            return $@"
            SELECT
                P.Id AS 'CODIGO NO SISTEMA ANTIGO',
                P.Descricao AS 'DESCRICAO DO PRODUTO',
                MAR.Descricao AS 'MARCA DO PRODUTO',
                MO.Descricao AS 'MODELO DO PRODUTO',
                GP.Descricao AS 'GRUPO DE PRODUTO',
                P.CodigoFornecedor AS 'CODIGO DO FORNECEDOR',
                TUN.Label AS 'UNIDADE DE MEDIDA',
                P.NCM AS 'NCM DO PRODUTO',
                P.PrecoCusto AS 'PRECO DE CUSTO',
                P.PrecoVenda AS 'PRECO DE VENDA'
            FROM Produto P
                LEFT JOIN Marca MAR ON (P.MarcaID = MAR.Id)
                LEFT JOIN Modelo MO ON (P.ModeloId = MO.Id)
                LEFT JOIN GrupoProduto GP ON (P.GrupoProdutoID = GP.Id)
                LEFT JOIN TipoUnidadeMedida TUN ON (P.TipoUnidadeMedidaId = TUN.Id)
            WHERE P.IsAtivo = 1;".Trim();
        }
    }
}
