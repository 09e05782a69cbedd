/*
 * Builds SQL Server query text that reads a client, product, service and accounts database and
 * shapes each row into the columns of an import layout, one public method per module of
 * IQueriesTemplate. Each query method first asks a private Criar… builder for a subquery of
 * allowed keys, derived from the Filtros given to the constructor, stores it in a field and
 * interpolates it into an IN clause. The optional top value adds a TOP limit to SELECT branches.
 * Filter text enters the SQL through Literal, which doubles apostrophes inside quoted values, or
 * Numeros, which keeps digits, commas and spaces for unquoted numbers. Money becomes text with a
 * comma as decimal separator, and dates use style 103 (dd/mm/yyyy). QueryContatosTemplate builds
 * no filter of its own, so it must run after a method that sets the client filter field.
 */
using GalleTor.Domain.Enums;
using GalleTor.Domain.Interfaces;
using GalleTor.Domain.Models;
using GalleTor.Shared.Utils;
using System;
using System.Linq;

namespace GalleTor.Infra.Queries
{
    /// <summary>
    /// Keeps one Filtros instance and a row limit for its lifetime, while the fragment fields are
    /// overwritten on each query call, so concurrent calls on one instance share and overwrite
    /// them.
    /// </summary>
    public class Service_EuGestorQueries : IQueriesTemplate
    {
        /// <summary>
        /// Row limit: a value above 0 emits 'Top N' after SELECT, and 0 or a negative value emits
        /// nothing. In UNION ALL queries every branch that interpolates it carries its own TOP, so
        /// top 10 can return up to 30 rows from QueryServicosMensaisTemplate.
        /// </summary>
        private readonly int _top;
        /// <summary>
        /// Source of every filter value; the builders read its Clientes, Produtos, Servicos,
        /// ContasReceberBoletoInside, ContasPagar and Contratos sections only when a query method
        /// runs.
        /// </summary>
        private Filtros _filtros;
        /// <summary>
        /// Last client-key subquery built. QueryPessoasTemplate, QueryServicosMensaisTemplate and
        /// QueryEnderecosTemplate each write it under different rules, and QueryContatosTemplate
        /// reads it without rebuilding, so contacts follow whichever of these ran last.
        /// </summary>
        private string _filtroClientes;
        /// <summary>
        /// These fragments are rebuilt at the start of the method that reads each one (_filtroCR by
        /// both receivables queries), so no stored value carries over from an earlier call.
        /// </summary>
        private string _filtroProdutos;
        private string _filtroServicos;
        private string _filtroCR;
        private string _filtroCP;
        private string _filtroContratos;

        /// <summary>
        /// top defaults to 0, meaning no TOP clause; filtros is kept as given and not inspected
        /// until a query method runs.
        /// </summary>
        public Service_EuGestorQueries(Filtros filtros, int top = 0)
        {
            _top = top;
            _filtros = filtros;
        }

        /// <summary>
        /// Turns any value into text for a single-quoted SQL literal by doubling each apostrophe,
        /// e.g. a'b becomes a''b; a null result from Convert.ToString becomes an empty string.
        /// Callers add the surrounding quotes themselves, as CriarFiltroCR and CriarFiltroCP do
        /// around the date bounds.
        /// </summary>
        private static string Literal(object valor)
        {
            return (Convert.ToString(valor) ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Cuts a string down to digits, commas and spaces for values written without quotes; null
        /// gives an empty string. For example '1, 3x' yields '1, 3', which fits the IN list built
        /// in CriarFiltroCP.
        /// </summary>
        private static string Numeros(string valor)
        {
            return new string((valor ?? string.Empty).Where(c => char.IsDigit(c) || c == ',' || c == ' ').ToArray());
        }

        /// <summary>
        /// Builds the parenthesised subquery of client codes from the Clientes section. It always
        /// excludes codes up to 35. Tipo is passed through Funcoes.ValidaTipoCliente and added only
        /// when that returns non-empty; Unidade and Empresa are added when non-empty, and a given
        /// codEmpresa takes the place of the Empresa filter. FaturaLote 'Ambos' adds nothing, 'Sim'
        /// adds = 1 and any other value adds = 0. ModuloEnum.Contratos skips FaturaLote but adds a
        /// value condition on alias C, so the outer query must name Clientes as C.
        /// </summary>
        private string CriarFiltroCliente(ModuloEnum modulo, string codEmpresa = "")
        {
            return $" \r\n                (Select C1.CodCliente \r\n                From Clientes C1 \r\n                Where \r\n                    C1.CodCliente > 35\r\n\t\t\t\t\t{(modulo == ModuloEnum.Contratos ? "AND (ValorME > 0 OR C.ValorComodato > 0 OR (ValorME - C.ValorComodato - IsNull((Select Sum(ValorServiço) From ClientesServiçosAdicionais Where CodCliente = C.CodCliente), 0)) > 0)" : "")}\r\n\t\t\t\t\t{(!string.IsNullOrEmpty(_filtros.Clientes.Tipo) ? (!string.IsNullOrEmpty(Funcoes.ValidaTipoCliente(_filtros.Clientes.Tipo)) ? "and C1.Tipo = '" + Literal(Funcoes.ValidaTipoCliente(_filtros.Clientes.Tipo)) + "'" : string.Empty) : string.Empty)}\r\n\t\t\t\t\t{(!string.IsNullOrEmpty(_filtros.Clientes.Unidade) ? "and C1.Unidade = " + Numeros(_filtros.Clientes.Unidade) : string.Empty)}\r\n\t\t\t\t\t{(!string.IsNullOrEmpty(string.IsNullOrEmpty(codEmpresa) ? _filtros.Clientes.Empresa : codEmpresa) ? "and C1.Empresa = " + Numeros(string.IsNullOrEmpty(codEmpresa) ? _filtros.Clientes.Empresa : codEmpresa) : string.Empty)}\r\n\t\t\t\t\t{(modulo == ModuloEnum.Contratos ? "" : (!_filtros.Clientes.FaturaLote.Equals("Ambos") ? "and C1.FaturaLote = " + (_filtros.Clientes.FaturaLote.Equals("Sim") ? "1" : "0") : string.Empty))}\r\n\r\n\t\t\t)";
        }

        /// <summary>
        /// Product codes above 1 that are not cancelled, optionally narrowed to one CodUnidade from
        /// Produtos.Unidade; QueryProdutosTemplate repeats the first two conditions on its outer
        /// table.
        /// </summary>
        private string CriarFiltroProdutos()
        {
            return $"(\r\n\t\t\t\tSelect P1.CodProduto\r\n\t\t\t\tFrom Produtos P1\r\n\t\t\t\tWhere\r\n\t\t\t\t\tP1.CodProduto > 1\r\n\t\t\t\t\tand P1.Cancelado = 0\r\n\t\t\t\t\t{(!string.IsNullOrEmpty(_filtros.Produtos.Unidade) ? "and P1.CodUnidade = " + Numeros(_filtros.Produtos.Unidade) : string.Empty)}\r\n\t\t\t)";
        }

        /// <summary>
        /// Service codes above 1, optionally narrowed to Servicos.Unidade; in QueryServicosTemplate
        /// it limits only the first branch.
        /// </summary>
        private string CriarFiltroServicos()
        {
            return $"(\r\n\t\t\t\tSelect S1.CodServiço\r\n\t\t\t\tFrom Serviços S1\r\n\t\t\t\tWhere\r\n\t\t\t\t\tS1.CodServiço > 1\r\n\t\t\t\t\t{(!string.IsNullOrEmpty(_filtros.Servicos.Unidade) ? "and S1.Unidade = " + Numeros(_filtros.Servicos.Unidade) : string.Empty)}\r\n\t\t\t)";
        }

        /// <summary>
        /// Receivable keys whose issue date and due date both fall inside the
        /// ContasReceberBoletoInside ranges, each bound quoted through Literal, with BETWEEN
        /// including both ends. Empresa narrows by company when non-empty. Pago 'Ambos' adds
        /// nothing, 'Sim' keeps settled rows (Saldo = 0), and any other value keeps rows with a
        /// balance (Saldo &gt; 0). A negative balance therefore passes only under 'Ambos'.
        /// </summary>
        private string CriarFiltroCR()
        {
            return $"(\r\n\t\t\t\tSelect CodInterno\r\n\t\t\t\tFrom ContasReceber CR1\r\n\t\t\t\tWhere\r\n\t\t\t\t\tCR1.DataEmissão between '{Literal(_filtros.ContasReceberBoletoInside.InicioEmissao)}' and '{Literal(_filtros.ContasReceberBoletoInside.FimEmissao)}'\r\n\t\t\t\t\tand CR1.Vencimento between '{Literal(_filtros.ContasReceberBoletoInside.InicioVencimento)}' and '{Literal(_filtros.ContasReceberBoletoInside.FimVencimento)}'\r\n\t\t\t\t\t{(!string.IsNullOrEmpty(_filtros.ContasReceberBoletoInside.Empresa) ? "AND CR1.Empresa = " + Numeros(_filtros.ContasReceberBoletoInside.Empresa) : string.Empty)}\r\n\t\t\t\t\t{(!_filtros.ContasReceberBoletoInside.Pago.Equals("Ambos") ? "and " + (_filtros.ContasReceberBoletoInside.Pago.Equals("Sim") ? "CR1.Saldo = 0" : "CR1.Saldo > 0") : string.Empty)})";
        }

        /// <summary>
        /// Same shape as CriarFiltroCR for ContasPagar, but Empresa may list several companies:
        /// 'Todas Empresas' or empty adds nothing; otherwise Numeros keeps digits, commas and
        /// spaces for an IN list, so '2, 5' gives CP1.Empresa in (2, 5).
        /// </summary>
        private string CriarFiltroCP()
        {
            return $"(\r\n\t\t\t\tSelect CodInterno\r\n\t\t\t\tFrom ContasPagar CP1\r\n\t\t\t\tWhere\r\n\t\t\t\t\tCP1.DataEmissão between '{Literal(_filtros.ContasPagar.InicioEmissao)}' and '{Literal(_filtros.ContasPagar.FimEmissao)}'\r\n\t\t\t\t\tand CP1.Vencimento between '{Literal(_filtros.ContasPagar.InicioVencimento)}' and '{Literal(_filtros.ContasPagar.FimVencimento)}'\r\n\t\t\t\t\t{(!_filtros.ContasPagar.Empresa.Equals("Todas Empresas") && !string.IsNullOrEmpty(_filtros.ContasPagar.Empresa) ? " and CP1.Empresa in (" + Numeros(_filtros.ContasPagar.Empresa) + ")" : "")}\r\n\t\t\t\t\t{(!_filtros.ContasPagar.Pago.Equals("Ambos") ? "and " + (_filtros.ContasPagar.Pago.Equals("Sim") ? "CP1.Saldo = 0" : "CP1.Saldo > 0") : string.Empty)})";
        }

        /// <summary>
        /// Client-code subquery driven by the Contratos section instead of Clientes. It excludes
        /// codes up to 35 and applies Contratos.Empresa when non-empty. For ModuloEnum.Contratos it
        /// adds the value condition on the outer C and ignores FaturaLote; for any other module it
        /// applies Contratos.FaturaLote under the same Ambos/Sim/other rule as CriarFiltroCliente.
        /// </summary>
        private string CriarFiltroClientesServicoContrato(ModuloEnum modulo)
        {
            return $"(Select C1.CodCliente \r\n                From Clientes C1 \r\n                Where \r\n                    C1.CodCliente > 35\r\n\t\t\t\t\t{(modulo == ModuloEnum.Contratos ? "AND (ValorME > 0 OR C.ValorComodato > 0 OR (ValorME - C.ValorComodato - IsNull((Select Sum(ValorServiço) From ClientesServiçosAdicionais Where CodCliente = C.CodCliente), 0)) > 0)" : "")}\r\n\t\t\t\t\t{(!string.IsNullOrEmpty(_filtros.Contratos.Empresa) ? "and C1.Empresa = " + Numeros(_filtros.Contratos.Empresa) : string.Empty)}\r\n\t\t\t\t\t{(modulo == ModuloEnum.Contratos ? "" : (!_filtros.Contratos.FaturaLote.Equals("Ambos") ? "and C1.FaturaLote = " + (_filtros.Contratos.FaturaLote.Equals("Sim") ? "1" : "0") : string.Empty))})";
        }

        /// <summary>
        /// Lists people (clients, suppliers, staff and other roles) one row per Clientes record
        /// that passes the Clientes filter, ordered by code.
        /// </summary>
        public string QueryPessoasTemplate()
        {
            // Replaces the shared client filter that QueryContatosTemplate reuses, so contacts
            // exported after this call follow the Clientes filters, FaturaLote included.
            _filtroClientes = CriarFiltroCliente(ModuloEnum.Pessoas);

            // A CGCCPF equal to either zero-filled pattern becomes empty. When the
            // dbo.fn_extrairnumero result for CGCCPF is under 12 characters the person counts as
            // natural and takes RG; otherwise the row takes the state registration, with ISENTO
            // blanked. Tipo A counts as both client and supplier. Email keeps the part before the
            // first semicolon: for 'ab;cd' CHARINDEX is 3, and Substring from 0 with length 3
            // yields 'ab'. An empty CEP becomes 00000-000, and a complement longer than 60 is cut
            // by Substring from 0 to its first 59 characters.
            return $@"
                 SELECT {(this._top > 0 ? string.Format("Top {0}", this._top) : string.Empty)}
	                C.CodCliente,
	                C.Nome,
	                COALESCE(C.Fantasia, C.Nome) Fantasia,
	                Case When Len(dbo.fn_extrairnumero(C.CGCCPF)) < 12 Then 'Sim' Else 'Não' End As PessoaFisica,
	                CASE WHEN C.CGCCPF = '000.000.000-00' OR C.CGCCPF = '00.000.000/0000-00' THEN '' ELSE C.CGCCPF END As CPF_CNPJ,
	                Case When Len(dbo.fn_extrairnumero(C.CGCCPF)) < 12 Then IsNull(C.RG,'') Else IsNull(NullIf(C.InscriçãoEstadual,'ISENTO'),'') End As RG_InscricaoEstadual,
	                IsNull(NullIf(C.InscriçãoMunicipal,'ISENTO'),'') As InscricaoMunicipal,
	                Case When C.Tipo In ('C','A') Then 'Sim' Else 'Não' End As Cliente,
	                Case When C.Tipo In ('F','A') Then 'Sim' Else 'Não' End As Fornecedor,
	                Case When C.Tipo In ('U') Then 'Sim' Else 'Não' End As Funcionário,
	                Case When C.Tipo In ('Z') Then 'Sim' Else 'Não' End As Técnico,
	                Case When C.Tipo In ('V') Then 'Sim' Else 'Não' End As Vendedor,
	                Case When C.Tipo In ('T') Then 'Sim' Else 'Não' End As Transportador,
	                IsNull(Substring(Lower(C.Email), 0, Case When CHARINDEX(';', C.Email) > 0 Then CHARINDEX(';', C.Email) Else Len(C.Email) + 1 end), '') As Email,
	                IsNull(C.Fone1, '') As Telefone,
	                'Principal' As DescricaoEndereco,
	                IsNull(NullIf(C.CEP,''),'00000-000') As CEP,
	                IsNull(C.Endereço,'') As Logradouro,
	                LEFT(dbo.fn_extrairnumero(IsNull(C.NumCasa,'')), 10) As NumEndereco,
	                IsNull(C.Bairro,'') As Bairro,
	                IsNull(C.Cidade,'') As Cidade,
	                IsNull(C.Estado,'') AS Estado,
	                Case
						When Len(C.ComplEndereço) > 60 
						Then Substring(C.ComplEndereço, 0, 60) 
						Else IsNull(C.ComplEndereço,'') 
					End As ComplementoEndereco	
                FROM
	                Clientes As C
                WHERE
	                C.CodCliente In {_filtroClientes}
				ORDER BY 
					C.CodCliente
                ";
        }

        /// <summary>
        /// Gathers contact rows for the clients in _filtroClientes, which this method does not
        /// build, so a method that sets it must run first on the same instance. Every branch leaves
        /// out consumers, and a null Consumidor counts as not a consumer.
        /// </summary>
        public string QueryContatosTemplate()
        {
            // Three branches are joined by UNION ALL: contacts from ProspectsContatos linked to
            // the client directly or through its prospect, then the billing email and the
            // digital-invoice email as their own contacts when filled in. DISTINCT applies per
            // branch only, so one email can appear in several branches. The final ORDER BY sorts
            // the whole union by client code. IdentificacaoCliente is 'Nome;document', the same
            // key the other queries emit.
            return $@"
				SELECT DISTINCT 
					C.Nome+';'+(CASE WHEN C.CGCCPF = '000.000.000-00' OR C.CGCCPF = '00.000.000/0000-00' THEN '' ELSE C.CGCCPF END) As IdentificacaoCliente,
					IsNull(PC.Nome,'') As Descricao,
					Lower(IsNull(PC.Email,'')) As Email,
					IsNull(PC.Fone1,'') As Telefone,
					-- O Service não possui os dados abaixo
					'Sim' As Financeiro,
					'Sim' As Comercial,
					'Sim' As Operacional,
					'Sim' As Faturamento,
					C.CodCliente
				FROM
					(Select CodCliente, Nome, CGCCPF, Consumidor From Clientes) As C
					Left Join Prospects As P On (P.CodCliente = C.CodCliente)
					Left Join ProspectsContatos As PC On (PC.CodCliente = C.CodCliente Or PC.CodProspect = P.CodProspect)
				WHERE
					IsNull(C.Consumidor,0) = 0
					And PC.CodContato Is Not Null
					And C.CodCliente In {_filtroClientes}
			UNION ALL
				SELECT DISTINCT 
					C.Nome+';'+(CASE WHEN C.CGCCPF = '000.000.000-00' OR C.CGCCPF = '00.000.000/0000-00' THEN '' ELSE C.CGCCPF END) As IdentificacaoCliente,
					IsNull(C.Nome,'') As Descricao,
					Lower(IsNull(C.EmailCobrança,'')) As Email,
					'' As Telefone,
					-- O Service não possui os dados abaixo
					'Sim' As Financeiro,
					'Não' As Comercial,
					'Não' As Operacional,
					'Sim' As Faturamento,
					C.CodCliente
				FROM
					(SELECT CodCliente, Nome, CGCCPF, Consumidor, EmailCobrança FROM Clientes) As C
				WHERE
					IsNull(C.Consumidor,0) = 0
					AND (EmailCobrança IS NOT NULL AND EmailCobrança <> '')
					AND C.CodCliente IN {_filtroClientes}
			UNION ALL
				SELECT DISTINCT 
					C.Nome+';'+(CASE WHEN C.CGCCPF = '000.000.000-00' OR C.CGCCPF = '00.000.000/0000-00' THEN '' ELSE C.CGCCPF END) As IdentificacaoCliente,
						IsNull(C.Nome,'') As Descricao,
					Lower(IsNull(C.EmailNotaDigital,'')) As Email,
					'' As Telefone,
					-- O Service não possui os dados abaixo
					'Sim' As Financeiro,
					'Não' As Comercial,
					'Não' As Operacional,
					'Sim' As Faturamento,
					C.CodCliente
				FROM
					(SELECT CodCliente, Nome, CGCCPF, Consumidor, EmailNotaDigital FROM Clientes) As C
				WHERE
					IsNull(C.Consumidor,0) = 0
					AND (EmailNotaDigital IS NOT NULL AND EmailNotaDigital <> '')
					AND C.CodCliente IN {_filtroClientes}
					ORDER BY C.CodCliente
                ";
        }

        /// <summary>
        /// Lists the recurring lines of each contract: the monthly base, the equipment loan value
        /// and each additional service, all keyed by the contract number built in the CTE.
        /// </summary>
        public string QueryServicosMensaisTemplate()
        {
            // Overwrites the shared client filter with one built from the Contratos section, so a
            // later QueryContatosTemplate uses these rules.
            _filtroClientes = CriarFiltroClientesServicoContrato(ModuloEnum.Servicos);

            // NumerosContratos numbers clients within the year of the contract print date, or of
            // the first billing when there is none, ordered by those dates and then by code.
            // Modality R clients get no number and drop out of all three branches through the
            // inner join. The constant added after ROW_NUMBER offsets every sequence: with 100,
            // the first contract of a year would be 101. The monthly line is ValorME minus
            // ValorComodato minus the additional services, e.g. 150 − 30 − 20 = 100, emitted only
            // when positive, and Replace turns 100.00 into 100,00.
            return $@"
                With
                NumerosContratos As (
	                SELECT
		                C.CodCliente,
		                Cast(dbo.fn_zeros(ROW_NUMBER() Over(Partition By Year(IsNull(CC.Impressão,C.PrimeiroFaturamento))
			                Order by CC.Impressão, C.PrimeiroFaturamento, C.CodCliente)
			
		                -- Definir aqui o Último número de Contato Gerado no EuGestor
		                + 0--@ContadorContrato
		
		                , 6) As Varchar)
				                + '/' + Cast(Year(IsNull(CC.Impressão,C.PrimeiroFaturamento)) As Varchar) As NumeroContrato		
	                FROM
		                Clientes As C
		                Left Join ClientesContratos As CC On (C.CodCliente = CC.CodCliente)
	                WHERE
		                C.PrimeiroFaturamento Is Not Null
		                And C.Modalidade <> 'R' -- Tratado para não converter se o cliente é Modalidade Rastreamento
                )
                SELECT {(this._top > 0 ? string.Format("Top {0}", this._top) : string.Empty)}
	                NM.NumeroContrato,
	                'MONITORAMENTO MENSAL (Padrão)' As NomeServico,
	                Replace(Cast((C.ValorME - C.ValorComodato - IsNull((Select Sum(ValorServiço) From ClientesServiçosAdicionais Where CodCliente = C.CodCliente),0)) As Varchar),'.',',') As ValorServico,
	                IsNull(Convert(NVarchar(10), IsNull(C.PrimeiroFaturamento,C.DataCadastro), 103),'') As InicioServico
                FROM
	                Clientes As C
	                Inner Join NumerosContratos As NM On (NM.CodCliente = C.CodCliente)
                WHERE
	                (C.ValorME - C.ValorComodato - IsNull((Select Sum(ValorServiço) From ClientesServiçosAdicionais Where CodCliente = C.CodCliente),0)) > 0
	                And C.FaturaLote = 1
	                And C.CodCliente In {_filtroClientes}
                Union All
                SELECT {(this._top > 0 ? string.Format("Top {0}", this._top) : string.Empty)}
	                NM.NumeroContrato,
	                'COMODATO/LOCAÇÃO DE EQUIPAMENTOS (Padrão)' As NomeServico,
	                Replace(Cast(C.ValorComodato As Varchar),'.',',') As ValorServico,
	                IsNull(Convert(NVarchar(10), IsNull(C.PrimeiroFaturamento,C.DataCadastro), 103),'') As InicioServico
                FROM
	                Clientes As C
	                Inner Join NumerosContratos As NM On (NM.CodCliente = C.CodCliente)
                WHERE
	                C.ValorComodato > 0
	                And C.FaturaLote = 1
	                And C.CodCliente In {_filtroClientes}

                Union All
                SELECT {(this._top > 0 ? string.Format("Top {0}", this._top) : string.Empty)}
	                NM.NumeroContrato,
	                SA.Descrição As NomeServico,
	                Replace(Cast(CSA.ValorServiço As Varchar),'.',',') As ValorServico,
	                IsNull(Convert(NVarchar(10), Coalesce(CSA.DataCadastro,C.PrimeiroFaturamento,C.DataCadastro), 103),'') As InicioServico
                FROM
	                ClientesServiçosAdicionais As CSA
	                Inner Join Clientes As C On C.CodCliente = CSA.CodCliente
	                Inner Join NumerosContratos As NM On (NM.CodCliente = C.CodCliente)
	                Left Join ServiçosAdicionais As SA On (CSA.CodServiço = SA.CodInterno)
                WHERE
					C.FaturaLote = 1
					AND C.PrimeiroFaturamento IS NOT NULL
	                And C.CodCliente In {_filtroClientes}
				ORDER BY 
					NumeroContrato
                ";
        }

        public string QueryChavesTemplate()
        {
            throw new System.NotImplementedException("O módulo de Chaves ainda não foi homologado no template Service > Eu Gestor");
        }

        /// <summary>
        /// Exports active products with the cost and price of one stock location.
        /// </summary>
        public string QueryProdutosTemplate()
        {
            _filtroProdutos = CriarFiltroProdutos();

            // Cost and price come from LocalizaProdutos with TipoEstoque 1 for the company with
            // the lowest CodEmpresa, or for its Conciliadora when set; a product without that row
            // is dropped by the inner join. Unit codes map to names, several codes sharing a name,
            // and unlisted codes pass through unchanged. Brand and group are trimmed and
            // upper-cased, and a missing group becomes GRUPO GERAL.
            return $@"
                SELECT {(this._top > 0 ? string.Format("Top {0}", this._top) : string.Empty)}
	                P.CodProduto As CodAntigo,
	                P.Descriçao As Descricao,
	                UPPER(RTrim(LTrim(MAR.Descreve))) As Marca,
	                '' As Modelo, -- Não tem isso no Service
	                UPPER(COALESCE(RTrim(LTrim(GRU.Descreve)), 'Grupo Geral')) As Grupo,
	                IsNull(P.CodFabricante,'') As CodFornecedor,
	                CASE  P.Unidade
		                 WHEN 'UN' THEN 'Unidade'
		                 WHEN 'TU' THEN 'Unidade'
		                 WHEN 'PE' THEN 'Peça'
		                 WHEN 'PC' THEN 'Peça'
		                 WHEN 'CX' THEN 'Caixa'
		                 WHEN 'PA' THEN 'Par'
		                 WHEN 'MT' THEN 'Metro'
		                 WHEN 'LT' THEN 'Litro'
		                 WHEN 'RL' THEN 'Rolo'
		                 WHEN 'M2' THEN 'Metro Quadrado'
		                 WHEN 'M3' THEN 'Metro Cúbico'
		                 WHEN 'BR' THEN 'Bloco'
		                 WHEN 'CA' THEN 'Unidade'
		                 WHEN 'SC' THEN 'Caixa'
		                 WHEN 'JG' THEN 'Peça'
		                 WHEN 'GL' THEN 'Unidade'
		                 WHEN 'KG' THEN 'Quilograma'
		                 WHEN '%' THEN 'Unidade'
		                 WHEN 'VB' THEN 'Unidade'
		                 WHEN 'CJ' THEN 'Conjunto'
		                 WHEN 'LI' THEN 'Litro'
		                 WHEN 'CT' THEN 'Conjunto'
		                 WHEN 'BD' THEN 'Bloco'
		                 WHEN 'QT' THEN 'Litro'
		                 WHEN 'PÇ' THEN 'Peça'
		                 WHEN '10' THEN 'Peça'
		                 WHEN 'BA' THEN 'Bloco'
		                 ELSE P.Unidade
	                END As UnidadeMedida,
	                P.NCM,
	                Replace(Cast(LP.Custo As Varchar), '.', ',') As Custo,
	                Replace(Cast(LP.Preço As Varchar), '.', ',') As Preco
                FROM
	                Produtos As P
	                Inner Join Empresas As E On (E.CodEmpresa = (Select MIN(E1.CodEmpresa) From Empresas E1)) -- @CodEmpresaValores
	                Inner Join LocalizaProdutos As LP On (LP.CodProduto = P.CodProduto
				                And LP.TipoEstoque = 1 And LP.CodEmpresa = IsNull(E.Conciliadora,E.CodEmpresa))
	                Left Join DadosEntidades As MAR On (MAR.CodInterno = P.CodMarca)
	                Left Join DadosEntidades As GRU On (GRU.CodInterno = P.CodGrupo)
                WHERE
	                P.CodProduto in {_filtroProdutos}
					AND P.CodProduto > 1
					AND P.Cancelado = 0
                ORDER BY P.CodProduto
                ";
        }

        public string QueryProdutosInstaladosTemplate()
        {
            throw new System.NotImplementedException("O módulo de Produtos Instalados ainda não foi homologado no template Service > Eu Gestor");
        }

        /// <summary>
        /// Exports payables selected by the ContasPagar filter, identifying the supplier by
        /// 'Nome;document'.
        /// </summary>
        public string QueryContasPagarTemplate()
        {
            _filtroCP = CriarFiltroCP();

            // A payable counts as settled when Debito >= 0 and Saldo <= 0. Then the liquidation
            // date is DataPagamento and the total is the amount paid; otherwise the date is empty
            // and the total is the remaining balance. For ValorDuplicata 500, Debito 200 and Saldo
            // 300 the row is open, its total is 300, and the note quotes both 500 and 200. Payment
            // form 20 maps to À Vista and every other code to À Prazo. The inner joins drop
            // payables without a matching supplier, payment form or result centre.
            return $@"
                SELECT {(this._top > 0 ? string.Format("Top {0}", this._top) : string.Empty)}
						CAST(CP.CodInterno As VARCHAR) As CodAntigo,
						C.Nome+';'+(CASE WHEN C.CGCCPF = '000.000.000-00' OR C.CGCCPF = '00.000.000/0000-00' THEN '' ELSE C.CGCCPF END) As IdentificacaoPessoa,
						CP.Número As NumeroDocumento,
						CONVERT(VARCHAR(10), CP.DataEmissão, 103) As DataOcorrencia,
						'Duplicata: ' + dbo.fn_zeros(CP.Número,8) + '-' + CP.Letra As Descricao, 
						SC.Descrição As Categoria,
						CASE 
							WHEN (CP.Debito >= 0 and CP.Saldo <= 0)
							THEN CONCAT('Duplicata gerada e baixada no Service | Valor Quitado: R$ ' + CAST(CP.Debito As VARCHAR) + ' | ', CAST(CP.Observações As VARCHAR(MAX)), CAST(CP.Observações2 As VARCHAR(MAX)))
							ELSE CONCAT('Valor Original: R$ ' + CAST(CP.ValorDuplicata As VARCHAR) + ' | Valor Quitado: R$ ' + CAST(CP.Debito As VARCHAR) + ' | ', CAST(CP.Observações As VARCHAR(MAX)), CAST(CP.Observações2 As VARCHAR(MAX)))
						End As Observacoes,
						CASE 
							WHEN (CP.Debito >= 0 and CP.Saldo <= 0)
							THEN Convert(Varchar(10), CP.DataPagamento, 103)
							ELSE ''
						END As DataLiquidacao, 
						CASE
							WHEN (CP.Debito >= 0 and CP.Saldo <= 0)
							THEN REPLACE(CAST(CP.Debito As VARCHAR),'.',',')
							ELSE REPLACE(CAST(CP.Saldo As VARCHAR),'.',',') 
						END As ValorTotal,
						CASE CP.formapagamento
							WHEN '19' THEN 'À Prazo'
							WHEN '20' THEN 'À Vista'
							ELSE 'À Prazo'
						End As FormaPagamento,
						ISNULL(CC.Descreve, '') As ContaCaixa,
						1 As QtdeParcelas, 
						CONVERT(VARCHAR(10), COALESCE(CP.Vencimento, CP.VencimentoOriginal), 103) As PrimeiroVencimento,
						'Diario' AS Intervalo
				FROM
					ContasPagar As CP
					Inner Join Clientes As C On (C.CodCliente = CP.Fornecedor)
					Inner Join FormasPagto As FP On (FP.CodFormaPagto = CP.FormaPagamento)
					INNER JOIN SubContas AS SC ON SC.CodInterno = CP.CentroResultados
					LEFT JOIN ContasMovimento AS CM ON CM.Duplicata = CP.CodInterno
					LEFT JOIN MovimentoCaixa AS MC ON MC.Planílha = CM.PlanílhaCaixa 
					LEFT JOIN ContasCaixa AS CC ON CC.CodCaixa = MC.Caixa
				WHERE
					CP.CodInterno in {_filtroCP}
				ORDER BY
					CP.CodInterno
                ";
        }

        /// <summary>
        /// Exports receivables selected by CriarFiltroCR, which reads the ContasReceberBoletoInside
        /// section, the same set QueryBoletoInsideTemplate uses.
        /// </summary>
        public string QueryContasReceberTemplate()
        {
            _filtroCR = CriarFiltroCR();

            // When the client has a non-blank billing street, every address column comes from the
            // billing set (city from Praça); otherwise all come from the main address, so the two
            // sets never mix. Settlement uses the same Debito >= 0 and Saldo <= 0 test as
            // payables. FormaPagamento is Boleto Inside only for forms with Bloqueto '900' and
            // Debito <= 0, so such a receivable with Debito 50 reports À Prazo.
            return $@"
                SELECT {(this._top > 0 ? string.Format("Top {0}", this._top) : string.Empty)}
					CAST(CR.CodInterno As Varchar) As CodAntigo, -- A = Aberta
					C.Nome+';'+(CASE WHEN C.CGCCPF = '000.000.000-00' OR C.CGCCPF = '00.000.000/0000-00' THEN '' ELSE C.CGCCPF END) As IdentificacaoPessoa,
					CR.Número As NumeroDocumento,
					CONVERT(Varchar(10), CR.DataEmissão, 103) As DataOcorrencia,
					'Duplicata: ' + dbo.fn_zeros(CR.Número,8) + '-' + CR.Letra As Descricao,
					SC.Descrição As Categoria,
					dbo.fn_extrairnumero(IsNull(NullIf(CASE WHEN Len(RTrim(LTrim(C.ENDereçoCobrança))) > 0 THEN C.CEPCobrança Else C.CEP END,''),'00000000')) As CEP,
					IsNull(CASE WHEN Len(RTrim(LTrim(C.ENDereçoCobrança))) > 0 THEN C.ENDereçoCobrança Else C.ENDereço END,'') As Logradouro,
					IsNull(CASE WHEN Len(RTrim(LTrim(C.ENDereçoCobrança))) > 0 THEN C.NumCasaCobrança Else C.NumCasa END,'') As NumENDereco,
					IsNull(CASE WHEN Len(RTrim(LTrim(C.ENDereçoCobrança))) > 0 THEN C.BairroCobrança Else C.Bairro END,'') As Bairro,
					IsNull(CASE WHEN Len(RTrim(LTrim(C.ENDereçoCobrança))) > 0 THEN C.Praça Else C.Cidade END,'') As Cidade,
					IsNull(CASE WHEN Len(RTrim(LTrim(C.ENDereçoCobrança))) > 0 THEN C.EstadoCobrança Else C.Estado END,'') As Estado,
					IsNull(CASE WHEN Len(RTrim(LTrim(C.ENDereçoCobrança))) > 0 THEN C.ComplementoENDCobrança Else C.ComplENDereço END,'') As ComplementoENDereco,
					CASE 
						WHEN CR.Debito >= 0 and CR.Saldo <= 0
						THEN 'Duplicata gerada e baixada no Service | Valor Quitado: R$ ' + CAST(CR.Debito As VARCHAR)
						ELSE 'Valor Original: R$ ' + CAST(CR.ValorDuplicata As VARCHAR) + ' | Valor Quitado: R$ ' + CAST(CR.Debito As VARCHAR)
					END As Observacoes,
					CASE 
						WHEN CR.Debito >= 0 and CR.Saldo <= 0
						THEN CONVERT(Varchar(10), CR.DataPagamento, 103)
						ELSE ''
					END As DataLiquidacao,
					CASE
						WHEN CR.Debito >= 0 and CR.Saldo <= 0
						THEN REPLACE(CAST(CR.Debito As VARCHAR),'.',',')
						ELSE REPLACE(CAST(CR.Saldo As VARCHAR),'.',',') 
					END As ValorTotal,
					CASE 
						WHEN Fp.Bloqueto = '900' and CR.Debito <= 0
						THEN 'Boleto Inside' 
						Else 'À Prazo' 
					END As FormaPagamento,
					ISNULL(CC.Descreve, '') As ContaCaixa,
					1 As QtdeParcelas, 
					CONVERT(Varchar(10), COALESCE(CR.Vencimento, CR.VencimentoOriginal), 103) As PrimeiroVencimento,
					'Diario' AS Intervalo
				FROM
					ContasReceber As CR
					Inner Join Clientes As C On (C.CodCliente = CR.Cliente)
					Inner Join FormasPagto As FP On (FP.CodFormaPagto = CR.FormaPagamento)
					INNER JOIN SubContas AS SC ON SC.CodInterno = CR.CentroResultados
					LEFT JOIN ContasMovimento AS CM ON CM.Duplicata = CR.CodInterno
					LEFT JOIN MovimentoCaixa AS MC ON MC.Planílha = CM.PlanílhaCaixa
					LEFT JOIN ContasCaixa AS CC ON CC.CodCaixa = MC.Caixa
				WHERE
					CR.CodInterno in {_filtroCR}
				ORDER BY
					CR.CodInterno
                ";
        }

        public string QueryVeiculosTemplate()
        {
            throw new System.NotImplementedException("O módulo de Veículos ainda não foi homologado no template Service > Eu Gestor");
        }

        public string QueryChipsTemplate()
        {
            throw new System.NotImplementedException("O módulo de Chips ainda não foi homologado no template Service > Eu Gestor");
        }

        public string QueryRastreadoresTemplate()
        {
            throw new System.NotImplementedException("O módulo de Rastreadores ainda não foi homologado no template Service > Eu Gestor");
        }

        public string QuerySacQuestoesTemplate()
        {
            throw new System.NotImplementedException("O módulo de SacQuestões ainda não foi homologado no template Service > Eu Gestor");
        }

        /// <summary>
        /// Exports one contract per client that has a first billing date, is not modality R, has
        /// FaturaLote = 1 and passes the Contratos filter.
        /// </summary>
        public string QueryContratosTemplate()
        {
            _filtroContratos = CriarFiltroClientesServicoContrato(ModuloEnum.Contratos);

            // The CTE repeats the numbering in QueryServicosMensaisTemplate, so both queries give
            // a client the same NumeroContrato only while the two expressions stay identical; it
            // also carries TérminoContrato, which becomes an empty end date when null. Modality V
            // and L map to names and anything else to empty. Payment form falls back to the
            // company default when the client has none. The readjustment index is the client's
            // TipoÍndice when non-zero, otherwise the Codigo of entity 154 for the client's unit
            // cast to int. DISTINCT removes identical rows added by the extra ClientesContratos
            // join.
            return $@"
              With
				NumerosContratos As (
					SELECT
						C.CodCliente,
						Cast(
							dbo.fn_zeros(
								ROW_NUMBER() Over(Partition By Year(IsNull(CC.Impressão,C.PrimeiroFaturamento)) Order by CC.Impressão, C.PrimeiroFaturamento, C.CodCliente)
							+ 0 --@ContadorContrato
						, 6) As Varchar)
								+ '/' + Cast(Year(IsNull(CC.Impressão,C.PrimeiroFaturamento)) As Varchar) As NumeroContrato,
						CC.TérminoContrato 
					FROM
						Clientes As C
						Left Join ClientesContratos As CC On (C.CodCliente = CC.CodCliente)
					WHERE
						C.PrimeiroFaturamento Is Not Null
						And C.Modalidade <> 'R'
				)
				SELECT DISTINCT {(this._top > 0 ? string.Format("Top {0}", this._top) : string.Empty)}
					NM.NumeroContrato,
					Case IsNull(C.Modalidade,'')
						When 'V' Then 'Venda'
						When 'L' Then 'Locação'
						Else ''
					End As Modalidade,
					C.Nome+';'+(CASE WHEN C.CGCCPF = '000.000.000-00' OR C.CGCCPF = '00.000.000/0000-00' THEN '' ELSE C.CGCCPF END) As IdentificacaoCliente,
					TF.TipoFaturamento,
					C.DiaVencimento,
					FP.FormaPagto,
					Convert(Varchar(10), C.PrimeiroFaturamento, 103) As InicioVigencia,
					CASE
						WHEN  NM.TérminoContrato IS NOT NULL
						THEN Convert(Varchar(10), NM.TérminoContrato, 103)
						ELSE ''
					END As FinalVigencia,
					dbo.fn_extrairnumero(IsNull(NullIf(C.CEP,''),'00000000')) CEP,
					IsNull(C.Endereço, '') As Logradouro,
					LEFT(dbo.fn_extrairnumero(IsNull(C.NumCasa,'')), 10) As NumEndereco,
					IsNull(C.Bairro, '') As Bairro,
					IsNull(C.Cidade, '') As Cidade,
					IsNull(C.Estado, '') As Estado,
					Case 
						When Len(C.ComplEndereço) > 60 
						Then Substring(C.ComplEndereço, 0, 60) 
						Else IsNull(C.ComplEndereço,'') 
					END As ComplementoEndereco,
					Case When IsNull(NaoReajusta,0) = 1 Then 'Não' Else 'Sim' End As PermiteReajuste,
					RTrim(LTrim(IR.Descreve)) As IndiceReajuste,
					C.CodCliente
				FROM
					NumerosContratos As NM
					Inner Join Clientes As C On (C.CodCliente = NM.CodCliente)
					Inner Join TiposFaturamento As TF On (TF.CodTipoFaturamento = C.TipoFaturamento)
					Inner Join Empresas As E On (E.CodEmpresa = C.Empresa)
					Inner Join FormasPagto As FP On (Fp.CodFormaPagto = IsNull(C.FormaPagamento,E.FormaPagamentoPadrão))	
					Left Join ClientesContratos As CC On (C.CodCliente = CC.CodCliente)
					Left Join DadosEntidades As IRP On (IRP.CodEntidade = 154 And IRP.Unidade = C.Unidade)
					Left Join DadosEntidades As IR On (IR.CodInterno = IsNull(NullIf(C.TipoÍndice,0),Cast(IRP.Codigo As Int)))
				WHERE
					C.CodCliente in {_filtroContratos}
					AND C.FaturaLote = 1
					AND C.PrimeiroFaturamento IS NOT NULL
				ORDER BY
					NumeroContrato
                ";
        }

        /// <summary>
        /// Exports the service catalogue: work-order services, contract add-on services and two
        /// fixed contract lines.
        /// </summary>
        public string QueryServicosTemplate()
        {
            _filtroServicos = CriarFiltroServicos();

            // Only the first branch uses the Servicos filter and the TOP limit. In the second
            // branch the unit condition sits inside the LEFT JOIN, so an active add-on without a
            // minimum for that unit still appears, with cost and price 0. The last two rows have
            // zero values and carry the names QueryServicosMensaisTemplate gives its monthly and
            // equipment lines, the second marked Locação.
            return $@"
				SELECT {(this._top > 0 ? string.Format("Top {0}", this._top) : string.Empty)}
					'Ordem Serviço' As TipoServico,
					S.Descrição As Descricao,
					'CategoriaOrdemServico' As CategoriaReceita,
					'Normal' As Modalidade,
					Cast(S.Custo As Varchar) As Custo,
					Cast(S.Unitário As Varchar) As Venda
				FROM
					Serviços As S
				WHERE
					S.CodServiço in {_filtroServicos}
				UNION All
					SELECT 'Contrato' AS TipoServico,
						S.Descrição AS Descricao,
						'CategoriaOrdemContrato' AS CategoriaReceita,
						'Normal' AS Modalidade,
						CAST(ISNULL(V.Custo,0) As Varchar) AS Custo,
						CAST(ISNULL(V.ValorMínimo,0) AS Varchar) As Venda
					FROM
						ServiçosAdicionais AS S
						LEFT JOIN ServiçosAdicionaisMínimo AS V ON (V.CodServiço = S.CodInterno {(!string.IsNullOrEmpty(_filtros.Servicos.Unidade) ? "AND V.Unidade = " + Numeros(_filtros.Servicos.Unidade) : "")})
				WHERE
					S.CodInterno > 0
					AND S.Inativo = 0
				UNION ALL
					SELECT 'Contrato', 'MONITORAMENTO MENSAL (Padrão)', 'CategoriaOrdemContrato', 'Normal', '0.00', '0.00'
				UNION ALL
					SELECT 'Contrato', 'COMODATO/LOCAÇÃO DE EQUIPAMENTOS (Padrão)', 'CategoriaOrdemContrato', 'Locação', '0.00', '0.00'
                ";
        }

        /// <summary>
        /// Exports each client's extra addresses: the invoice and billing addresses when their
        /// street is non-blank, plus every row in ClientesEndereços.
        /// </summary>
        public string QueryEnderecosTemplate()
        {
            // Overwrites the shared client filter; ModuloEnum.Enderecos applies every Clientes
            // filter, FaturaLote included.
            _filtroClientes = CriarFiltroCliente(ModuloEnum.Enderecos);

            // The third branch leaves its columns unnamed, and UNION ALL takes the names from the
            // first branch, so column order must match across branches. An empty CEP becomes
            // 00000-000, and house numbers keep at most 10 characters of the dbo.fn_extrairnumero
            // result. TOP applies to each branch separately.
            return $@"
                SELECT {(this._top > 0 ? string.Format("Top {0}", this._top) : string.Empty)}
					C.Nome+';'+(CASE WHEN C.CGCCPF = '000.000.000-00' OR C.CGCCPF = '00.000.000/0000-00' THEN '' ELSE C.CGCCPF END) As IdentificacaoCliente,
					'Nota Fiscal' As Descricao,
					IsNull(NullIf(C.CEPNF,''),'00000-000') AS CEP,
					IsNull(C.EndereçoNF,'') As Logradouro,
					LEFT(dbo.fn_extrairnumero(IsNull(C.NumCasaNF,'')), 10) As NumEndereco,
					IsNull(C.BairroNF,'') As Bairro,
					IsNull(C.CidadeNF,'') As Cidade,
					IsNull(C.EstadoNF,'') As Estado,
					IsNull(C.ComplementoNF,'') As Complemento,
					C.CodCliente
				FROM
					Clientes As C
				WHERE
					Len(RTrim(LTrim(C.EndereçoNF))) > 0
					And C.CodCliente In {_filtroClientes}
				Union All
				SELECT {(this._top > 0 ? string.Format("Top {0}", this._top) : string.Empty)}
					C.Nome+';'+(CASE WHEN C.CGCCPF = '000.000.000-00' OR C.CGCCPF = '00.000.000/0000-00' THEN '' ELSE C.CGCCPF END) As IdentificacaoCliente,
					'Cobrança' As Descricao,
					IsNull(NullIf(C.CEPCobrança,''),'00000-000') AS CEP,
					IsNull(C.EndereçoCobrança,'') As Logradouro,
					LEFT(dbo.fn_extrairnumero(IsNull(C.NumCasaCobrança,'')), 10) As NumEndereco,
					IsNull(C.BairroCobrança,'') As Bairro,
					IsNull(C.Praça,'') As Cidade,
					IsNull(C.EstadoCobrança,'') As Estado,
					IsNull(C.ComplementoEndCobrança,'') As Complemento,
					C.CodCliente
				FROM
					Clientes As C
				WHERE
					Len(RTrim(LTrim(C.EndereçoCobrança))) > 0
					And C.CodCliente In {_filtroClientes}
				Union All
				SELECT {(this._top > 0 ? string.Format("Top {0}", this._top) : string.Empty)}
					C.Nome+';'+(CASE WHEN C.CGCCPF = '000.000.000-00' OR C.CGCCPF = '00.000.000/0000-00' THEN '' ELSE C.CGCCPF END) As IdentificacaoCliente,
					E.Identificação As Descricao,
					IsNull(NullIf(E.CEP,''),'00000-000'),
					IsNull(E.Endereço,''),
					LEFT(dbo.fn_extrairnumero(IsNull(E.NumCasa,'')), 10) As NumEndereco,
					IsNull(E.Bairro,''),
					IsNull(E.Cidade,''),
					IsNull(E.Estado,''),
					IsNull(E.Complemento,''),
					C.CodCliente
				From
					ClientesEndereços As E
					Inner Join Clientes As C On (C.CodCliente = E.CodCliente)
				Where
					C.CodCliente In {_filtroClientes}
				ORDER BY	
					C.CodCliente
                ";
        }

        /// <summary>
        /// Exports bank-slip data for receivables in the CriarFiltroCR set, limited to payment
        /// forms with Bloqueto '900' and rows that have IDUnicoPJ.
        /// </summary>
        public string QueryBoletoInsideTemplate()
        {
            // Rebuilt here even though QueryContasReceberTemplate builds the same fragment, so
            // this query does not depend on call order.
            _filtroCR = CriarFiltroCR();

            // LinkBoleto keeps only the part before the first '?': for 'abc?x=1' CharIndex is 4,
            // and Substring from 0 with length 4 returns 'abc'. Credential, fine and interest
            // percentages come from BancosEmpresa matched on both payment form and company.
            // Because that is a LEFT JOIN, a missing match leaves those columns null instead of
            // dropping the receivable.
            return $@"
                SELECT {(this._top > 0 ? string.Format("Top {0}", this._top) : string.Empty)}
					CR.CodInterno As CodAntigo,
					C.Nome+';'+(CASE WHEN C.CGCCPF = '000.000.000-00' OR C.CGCCPF = '00.000.000/0000-00' THEN '' ELSE C.CGCCPF END) As IdentificacaoPessoa,
					CR.NossoNumero,
					CR.IDUnicoPJ,
					IsNull(CR.IDInBoleto,'') As NumeroPedido,
					Case
						When CharIndex('?', IsNull(CR.LinkBoleto,'')) > 0
							Then Substring(IsNull(CR.LinkBoleto,''), 0, CharIndex('?', IsNull(CR.LinkBoleto,'')))
						Else IsNull(CR.LinkBoleto,'')
					End As LinkBoleto,
					IsNull(CR.BoletoLinhaDigitavel,'') As LinhaDigitavel,
					I.Credencial,
					Replace(Cast(CR.ValorDuplicata As Varchar),'.',',') As Valor,
					Replace(Cast(I.Multa As Varchar),'.',',') As PercentualMulta,
					Replace(Cast(I.Mora As Varchar),'.',',') As PercentualMora,
					Convert(Varchar(10), CR.DataEmissão, 103) As Registro,
					Convert(Varchar(10), CR.Vencimento, 103) As Vencimento
				FROM
					ContasReceber As CR
					Inner Join FormasPagto As FP On (Fp.CodFormaPagto = CR.FormaPagamento)
					Inner Join Clientes As C On (C.CodCliente = CR.Cliente)
					Left Join BancosEmpresa As I On (I.FormaPagamento = CR.FormaPagamento And I.Empresa = CR.Empresa)
				WHERE
					FP.Bloqueto = '900'
					And CR.IDUnicoPJ Is Not Null
					And CR.CodInterno in {_filtroCR}
				ORDER BY
					CR.CodInterno
                ";
        }

        public string QueryServicosMensaisVeiculosTemplate()
        {
            throw new NotImplementedException();
        }
    }
}
