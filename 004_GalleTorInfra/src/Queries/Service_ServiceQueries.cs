/*
 * Builds SQL Server SELECT statements as plain strings that read legacy tables and rename their
 * columns to fixed upper-case output names. The constructor stores a unit code, a company code and
 * a row limit, then builds a client-code subquery from the unit and company codes. Queries tied to
 * clients put that subquery in an IN clause. The chip, tracker, product, vehicle-service and SAC
 * question queries filter rows by unit instead. A positive row limit puts TOP N in front of the
 * select list; the methods only build text and open no connection.
 */
using GalleTor.Domain.Interfaces;
using System;

namespace GalleTor.Infra.Queries
{
    /// <summary>
    /// Each public method returns one finished SQL string for the caller to run. The only state the
    /// methods share is the set of fields set by the constructor.
    /// </summary>
    public class Service_ServiceQueries : IQueriesTemplate
    {
        /// <summary>
        /// A parenthesised subquery that yields the allowed CodCliente values. It is built once, in
        /// the constructor, and embedded unchanged after "In" in every client-filtered query.
        /// </summary>
        private readonly string _filtroClientes;
        /// <summary>
        /// Row limit. A value of 0 or less leaves out the TOP clause, so every matching row is
        /// returned.
        /// </summary>
        private readonly int _top;
        /// <summary>
        /// Unit code. When it is positive, it narrows the client subquery and the unit-filtered
        /// queries; when it is 0 or less, no unit condition is added.
        /// </summary>
        private readonly int _codUnidade;
        /// <summary>
        /// Company code. Only the client subquery uses it, and only when it is positive.
        /// </summary>
        private readonly int _codEmpresa;

        /// <summary>
        /// The row limit is optional and defaults to 0, which means no TOP clause.
        /// </summary>
        public Service_ServiceQueries(int unidade, int empresa, int top = 0)
        {
            _codUnidade = unidade;
            _codEmpresa = empresa;
            // Must run after _codUnidade and _codEmpresa are assigned, because CriarFiltroCliente
            // reads both fields; called earlier, it would see zeros and drop both conditions.
            _filtroClientes = CriarFiltroCliente();
            _top = top;
        }

        public Service_ServiceQueries() { }

        /// <summary>
        /// Returns a subquery over Clientes that always drops rows whose Consumidor is 1; a null
        /// Consumidor counts as 0 and is kept. With unit 2 and company 0, only " And C1.Unidade =
        /// 2" is appended; with both codes positive, both conditions are appended.
        /// </summary>
        private string CriarFiltroCliente()
        {
            var queryFiltro = @" 
                (Select C1.CodCliente 
                From Clientes C1 
                Where 
                    ISNULL(C1.Consumidor, 0) <> 1
                    " + (_codUnidade > 0 ? string.Format(" And C1.Unidade = {0}", _codUnidade) : string.Empty) + @"
                    " + (_codEmpresa > 0 ? string.Format("AND C1.Empresa = {0}", _codEmpresa) : string.Empty) + @"
                )";

            return queryFiltro;
        }

        public string QueryBoletoInsideTemplate()
        {
            throw new NotImplementedException("O módulo de Boletos Inside ainda não foi homologado no template Service > Service");
        }

        /// <summary>
        /// Reads Chaves aliased as CHAVES_MONITORAMENTO, keeping only keys whose CodCliente passes
        /// the client subquery. EmpresaSigma is cast to NUMERIC in the output.
        /// </summary>
        public string QueryChavesTemplate()
        {
            var nomeTabela = "CHAVES_MONITORAMENTO";

            var queryChaves = @"
                Select " + (_top > 0 ? string.Format("Top {0}", _top) : string.Empty) + @"
                    CodCliente COD_PESSOA_LEGADO,
                    Chave CHAVE,
                    Partição PARTICAO,
                    CAST(EmpresaSigma AS NUMERIC) EMPRESA_SISTEMA_MONITORAMENTO
                From
	                Chaves " + nomeTabela + @"
                Where 
                    " + nomeTabela + ".CodCliente In " + _filtroClientes + @"
                ";

            return queryChaves;
        }

        /// <summary>
        /// Reads GRChip aliased as CHIPs. OPERADORA is looked up as a description in DadosEntidades
        /// under entity code 188.
        /// </summary>
        public string QueryChipsTemplate()
        {
            var nomeTabela = "CHIPs";

            var queryChipsTemplate = @"
                Select " + (_top > 0 ? string.Format("Top {0}", _top) : string.Empty) + @"
                    CodInterno COD_CHIP_LEGADO,
                    DDI,
                    DDD,
                    LINHA,
                    (SELECT Descreve FROM DadosEntidades WHERE CodEntidade = 188 AND CodInterno = Operadora) OPERADORA,
                    SERIAL,
                    DataCadastro DATA_CADASTRO,
                    (Select Top 1 GRV.CodVeículo from GRVeículosChip GRV where GRV.CodChip = " + nomeTabela + @".CodInterno Order By GRV.CodInterno Desc) COD_VEICULO_LEGADO,
                    Case
                        When (Select Count(1) from GRVeículosChip GRV where GRV.CodChip = " + nomeTabela + @".CodInterno) > 0
                        Then (Select GR.Cliente From GrVeículos GR Where GR.CodInterno = (Select Top 1 GC.CodVeículo from GRVeículosChip GC where GC.CodChip = " + nomeTabela + @".CodInterno Order By GC.CodInterno Desc))
                        When (Select Count(1) from ClientesChip CC where CC.CodChip = " + nomeTabela + @".CodInterno) > 0
                        Then (Select Top 1 CC.CodCliente from ClientesChip CC where CC.CodChip = " + nomeTabela + @".CodInterno Order By CC.CodInterno Desc)
                        Else NULL
                    End as COD_PESSOA_LEGADO,
                    Case
                        When (Select Count(1) from GRVeículosChip where CodChip = " + nomeTabela + @".CodInterno) > 0
                        Then 'V'
                        When (Select Count(1) from ClientesChip where CodChip = " + nomeTabela + @".CodInterno) > 0
                        Then 'C'
                        Else ''
                    End as TIPO_VINCULO
                From
                    GRChip " + nomeTabela + @"
                " + (_codUnidade > 0 ? string.Format(" Where ISNULL({0}.UNIDADE, 0) In (0, {1})", nomeTabela, _codUnidade) : string.Empty) + @"
                ";

            return queryChipsTemplate;
        }

        /// <summary>
        /// Payables are kept only when their Fornecedor value appears among the CodCliente values
        /// that the client subquery returns.
        /// </summary>
        public string QueryContasPagarTemplate()
        {
            var nomeTabela = "CONTAS_PAGAR";

            var queryContasPagar = @"
                Select " + (_top > 0 ? string.Format("Top {0}", _top) : string.Empty) + @"
                    CodInterno COD_DUPLICATA_LEGADO,
                    Fornecedor COD_PESSOA_LEGADO,
                    EMPRESA,
                    DataEmissão DATA_EMISSAO,
                    Número NUMERO_DUPLICATA,
                    Letra PARCELA,
                    Vencimento DATA_VENCIMENTO,
                    VencimentoOriginal VENCIMENTO_ORIGINAL,
                    ValorDuplicata VALOR_DUPLICATA,
                    Debito VALOR_PAGO,
                    DataPagamento DATA_PAGAMENTO,
                    Observações OBSERVACOES,
                    FormaPagamento FORMA_PAGAMENTO,
                    CentroResultados CENTRO_RESULTADOS
                From
                    ContasPagar " + nomeTabela + @"
                Where 
                    " + nomeTabela + @".Fornecedor In " + _filtroClientes + @" 
                ";

            return queryContasPagar;
        }

        /// <summary>
        /// Receivables are filtered by Cliente against the client subquery.
        /// </summary>
        public string QueryContasReceberTemplate()
        {
            var nomeTabela = "CONTAS_RECEBER";

            var queryContasReceber = @"
                Select " + (_top > 0 ? string.Format("Top {0}", _top) : string.Empty) + @"
                    CodInterno	COD_DUPLICATA_LEGADO,
                    Cliente	COD_PESSOA_LEGADO,
                    Empresa	EMPRESA,
                    DataEmissão	DATA_EMISSAO,
                    Número NUMERO_DUPLICATA,
                    Letra PARCELA,
                    Vencimento DATA_VENCIMENTO,
                    ValorDuplicata VALOR_DUPLICATA,
                    Debito VALOR_PAGO,
                    DataPagamento DATA_PAGAMENTO,
                    NossoNumero	NOSSO_NUMERO,
                    VencimentoOriginal VENCIMENTO_ORIGINAL,
                    CentroResultados CENTRO_RESULTADOS,
                    Observacoes	OBSERVACOES,
                    FormaPagamento FORMA_PAGAMENTO,
                    RemessaBanco COD_BANCO,
                    (Select Top 1 Agência from BancosEmpresa where CodBanco = RemessaBanco) AGENCIA_BANCARIA,
                    (Select Top 1 Conta from BancosEmpresa where CodBanco = RemessaBanco) CONTA_BANCARIA,
                    (Select Top 1 CedenteCred from BancosEmpresa where CodBanco = RemessaBanco) CEDENTE_BANCARIO,
                    BoletoLinhaDigitavel LINHA_DIGITAVEL,
                    BoletoCodigoBarras COD_BARRAS
                From
	                ContasReceber " + nomeTabela + @"
                Where 
                    " + nomeTabela + @".Cliente In " + _filtroClientes + @" 
                ";

            return queryContasReceber;
        }

        /// <summary>
        /// Reads ProspectsContatos aliased as PESSOAS_CONTATOS, restricted to codes that pass the
        /// client subquery.
        /// </summary>
        public string QueryContatosTemplate()
        {
            var nomeTabela = "PESSOAS_CONTATOS";
            var queryContatos = @"
                Select " + (_top > 0 ? string.Format("Top {0}", _top) : string.Empty) + @"
	                " + nomeTabela + @".CodCliente COD_PESSOA_LEGADO,
	                " + nomeTabela + @".NOME,
                    " + nomeTabela + @".Fone1 FONE_1,
                    " + nomeTabela + @".Fone2 FONE_2,
                    " + nomeTabela + @".CELULAR,
                    " + nomeTabela + @".FAX,
                    " + nomeTabela + @".EMAIL,
                    " + nomeTabela + @".SKYPE,
                    " + nomeTabela + @".SETOR,
                    " + nomeTabela + @".Função FUNCAO,
                    " + nomeTabela + @".NASCIMENTO,
                    " + nomeTabela + @".Observações OBSERVACOES
                From ProspectsContatos " + nomeTabela + @"
                Where 
                    " + nomeTabela + @".CodCliente In " + _filtroClientes + @" 
                ";

            return queryContatos;
        }

        public string QueryContratosTemplate()
        {
            throw new NotImplementedException("O módulo de Contratos ainda não foi homologado no template Service > Service");
        }

        public string QueryEnderecosTemplate()
        {
            throw new NotImplementedException("O módulo de Endereços ainda não foi homologado no template Service > Service");
        }

        /// <summary>
        /// Returns one row per filtered client from Clientes, ordered by CodCliente. The yes/no
        /// columns map 1 to 'Sim' and any other value, null included, to 'Não'.
        /// </summary>
        public string QueryPessoasTemplate()
        {
            var nomeTabela = "CADASTRO_PESSOAS";

            var queryCadastroPessoas = @"
                Select " + (_top > 0 ? string.Format("Top {0}", _top) : string.Empty) + @"
                   CodCliente  COD_PESSOA_LEGADO,
                 Tipo  TIPO_CADASTRO,
                 Nome  NOME_RAZAO,
                 IsNull(Fantasia, Nome)  NOME_FANTASIA,
                 CGCCPF  CNPJ_CPF,
                 InscriçãoEstadual  INSCRICAO_ESTADUAL,
                 InscriçãoMunicipal  INSCRICAO_MUNICIPAL,
                 RG  RG,
                 Endereço  ENDERECO_MONITORAMENTO,
                 NumCasa  NUM_ENDERECO_MONITORAMENTO,
                 Bairro  BAIRRO_ENDERECO_MONITORAMENTO,
                 Cidade  CIDADE_ENDERECO_MONITORAMENTO,
                 Estado  UF_ENDERECO_MONITORAMENTO,
                 CEP CEP_ENDERECO_MONITORAMENTO,
                 ComplEndereço REFERENCIA_ENDERECO_MONITORAMENTO,
                 EndereçoCobrança ENDERECO_COBRANCA,
                 NumCasaCobrança NUM_CASA_COBRANCA,
                 BairroCobrança BAIRRO_COBRANCA,
                 CidadeCobrança CIDADE_COBRANCA,
                 EstadoCobrança UF_COBRANCA,
                 CEPCobrança CEP_COBRANCA,
                 ComplementoEndCobrança REFERENCIA_END_COBRANCA,
                 EndereçoNF ENDERECO_NOTA,
                 NumCasaNF NUM_ENDERECO_NOTA,
                 BairroNF BAIRRO_ENDERECO_NOTA,
                 CidadeNF CIDADE_ENDERECO_NOTA,
                 EstadoNF UF_ENDERECO_NOTA,
                 CEPNF CEP_ENDERECO_NOTA,
                 EntregaComplemento REFERENCIA_END_NOTA,
                 Fone1 FONE_1,
                 Fone2 FONE_2,
                 Celular CELULAR,
                 Fax FAX,
                 TelefoneCobrança FONE_COBRANCA,
                 Email EMAIL,
                 EmailNotaDigital EMAIL_NOTA_FISCAL,
                 EmailCobrança  EMAIL_COBRANCA,
                 Case CodOcupação 
                        When null 
                        Then null 
                            Else (Select Descreve from DadosEntidades where CodEntidade = 6 and CodInterno = Cast(" + nomeTabela + @".CodOcupação as Varchar(10))) 
                    End as ATIVIDADE,
                 DataCadastro DATA_CADASTRO,
                 Empresa COD_EMPRESA_FATURAMENTO_LOTE,
                    CASE FaturaLote WHEN 1 THEN 'Sim' ELSE 'Não' END as FATURA_EM_LOTE,
                 Case TipoFaturamento 
                        When null 
                        Then null 
                            Else (Select TipoFaturamento from TiposFaturamento where CodTipoFaturamento = Cast(" + nomeTabela + @".TipoFaturamento as Varchar(10)))
                    End as  TIPO_FATURAMENTO,
                 Modalidade MODALIDADE,
                 DiaVencimento DIA_VENCIMENTO,
                 PrimeiroFaturamento DATA_INICIO_MONITORAMENTO,
                    CodTipoServiço COD_SERVICO_PRESTADO,
                 FormaPagamento FORMA_PAGAMENTO,
                 (Select Conta from ClientesContaPagamento where CodFornecedor = " + nomeTabela + @".CodCliente) CONTA_BANCARIA,
                 (Select Agência from ClientesContaPagamento where CodFornecedor = " + nomeTabela + @".CodCliente) AGENCIA_BANCARIA,
                 (Select Conta from ClientesContaPagamento where CodFornecedor = " + nomeTabela + @".CodCliente) CEDENTE_BANCARIO,
                 Case DISS 
                        When 1 
                        Then 'Sim' 
                            Else 'Não'
                    End as  DEDUZ_ISS,
                 ISS  PERCENTUAL_ISS,
                 Case DIRPF 
                        When 1 
                        Then 'Sim' 
                            Else 'Não' 
                    End as DEDUZ_IRRF,
                 IRPF PERCENTUAL_IRRF,
                 Case DINSS 
                        When 1 
                        Then 'Sim' 
                            Else 'Não' 
                    End as  DEDUZ_INSS,
                 INSS  PERCENTUAL_INSS,
                 Case DCOFINS 
                        When 1 
                        Then 'Sim' 
                            Else 'Não' 
                    End as DEDUZ_COFINS,
                 Cofins  PERCENTUAL_COFINS,
                 Case DCSLL 
                        When 1 
                        Then 'Sim' 
                            Else 'Não' 
                    End as  DEDUZ_CSLL,
                 CSLL  PERCENTUAL_CSLL,
                 Case DPIS 
                        When 1 
                        Then 'Sim'  
                            Else 'Não' 
                    End as DEDUZ_PIS,
                 PIS  PERCENTUAL_PIS,
                 TpISS TIPO_ISS,
                 MunicípioISS MUNICIPIO_ISS,
                 EstadoISS ESTADO_ISS,
                 MunicípioPrestação MUNICIPIO_PRESTACAO,
                 EstadoPrestação ESTADO_PRESTACAO,
                 Observações  OBSERVACOES,
                 ClienteMestre  CLIENTE_MESTRE,
                 MêsReajuste  MES_REAJUSTE,
                 (Select Descreve from DadosEntidades where CodEntidade = 153 and CodInterno = " + nomeTabela + @".TipoÍndice)  TIPO_INDICE_REAJUSTE,
                 '' AS COD_RASTREAMENTO,
                 Case NotaPersonalizada 
                        When 1 
                        Then 'Sim' 
                            Else 'Não' 
                    End as PERSONALIZA_NOTA,
                    CONCAT(CASE LEN(ISNULL(TextoNF1, '')) WHEN 0 THEN '' ELSE TextoNF1 + ';' END,
                        CASE LEN(ISNULL(TextoNF2, '')) WHEN 0 THEN '' ELSE TextoNF2 + ';' END,
                        CASE LEN(ISNULL(TextoNF3, '')) WHEN 0 THEN '' ELSE TextoNF3 + ';' END,
                        CASE LEN(ISNULL(TextoNF4, '')) WHEN 0 THEN '' ELSE TextoNF4 + ';' END,
                        CASE LEN(ISNULL(TextoNF5, '')) WHEN 0 THEN '' ELSE TextoNF5 + ';' END,
                        CASE LEN(ISNULL(TextoNF6, '')) WHEN 0 THEN '' ELSE TextoNF6 + ';' END,
                        CASE LEN(ISNULL(TextoNF7, '')) WHEN 0 THEN '' ELSE TextoNF7 + ';' END,
                        CASE LEN(ISNULL(TextoNF8, '')) WHEN 0 THEN '' ELSE TextoNF8 + ';' END,
                        CASE LEN(ISNULL(TextoNF9, '')) WHEN 0 THEN '' ELSE TextoNF9 + ';' END,
                        CASE LEN(ISNULL(TextoNF10, '')) WHEN 0 THEN '' ELSE TextoNF10 + ';' END) AS TEXTO_NF,
                    IIF(
                        CADASTRO_PESSOAS.FaturaLote = 1 AND
                        (
                            SELECT COUNT(CodCliente)
                            FROM ClientesContratos
                            WHERE CodCliente = CADASTRO_PESSOAS.CodCliente
                            AND Assinado = 1 
                            AND Liberado = 1
                        ) > 0,
                        'Sim',
                        'Não'
                    ) AS BAIXA_CONTRATO
                From
                    Clientes " + nomeTabela + @"
                Where 
                    " + nomeTabela + @".CodCliente In " + _filtroClientes + @" 
                ORDER BY CodCliente";

            return queryCadastroPessoas;
        }

        /// <summary>
        /// Lists products with no client filter. When a unit is set, it keeps products of that unit
        /// plus products with a null or 0 unit.
        /// </summary>
        public string QueryProdutosTemplate()
        {
            var queryProdutos = @"Select " + (_top > 0 ? string.Format("Top {0}", _top) : string.Empty) + @"
                        CAST(Produtos.CodProduto AS VARCHAR) COD_PRODUTO_LEGADO,
                        Produtos.Descriçao DESCRICAO,
                        Produtos.DescrAlternativa DESCRICAO_ALTERNATIVA,
                        Produtos.Unidade UNIDADE_MEDIDA,
                        Produtos.Custo CUSTO,
                        Produtos.Lucro LUCRO,
                        Produtos.CodFabricante COD_FABRICANTE,
                        Secao.Descreve SECAO,
                        Grupo.Descreve GRUPO,
                        SubG.Descreve SUB_GRUPO,
                        Marca.Descreve MARCA,
                        GrupoOrcamento.Descreve GRUPO_ORCAMENTO,
                        Produtos.NCM NCM,
                        Produtos.CodigoBarras CODIGO_BARRAS,
                        Produtos.Cest CEST,
                        CASE ISNULL (Produtos.Cancelado, 0)
                        When 1 
                        Then 'Não' 
                            Else 'Sim' 
                        End as ATIVO,
                        0 MINIMO,
                        0 MAXIMO,
                        Produtos.SituaçãoTributária SITUACAO_TRIBUTARIA,
                        Produtos.CodSituaçãoTributária CST_PRODUTO,
                        Produtos.CSTNContr CST_NAO_CONTRIBUINTE,
                        Produtos.CSOSN CSOSN_PRODUTO,
                        Produtos.CSOSNNContr CSOSN_NAO_CONTRIBUINTE,
                        Produtos.Preço PRECO_VENDA,
                        Produtos.Aplicaçao APLICACAO_ESPECIFICACAO_TECNICA,
                        ISNULL(Produtos.CstIBSCBS, '') AS CST_IBSCBS,
                        ISNULL(Produtos.cClassTrib, '') AS C_CLASS_TRIB
                   From Produtos
                        Left Join DadosEntidades SubG On SubG.CodEntidade = 5 And Produtos.CodSubGrupo = SubG.CodInterno
                        Left Join DadosEntidades Grupo On Grupo.CodEntidade = 4 And Produtos.CodGrupo = Grupo.CodInterno
                        Left Join DadosEntidades Secao On Secao.CodEntidade = 3 And Produtos.CodSecao = Secao.CodInterno
                        Left Join DadosEntidades Marca On Marca.CodEntidade = 2 And Produtos.CodMarca = Marca.CodInterno
                        Left Join DadosEntidades GrupoOrcamento On GrupoOrcamento.CodEntidade = 274 And Produtos.GrupoOrçamento = CAST(GrupoOrcamento.CodInterno AS VARCHAR)
                        " + (_codUnidade > 0 ? string.Format(" Where ISNULL(Produtos.CodUnidade, 0) In (0, {0})", _codUnidade) : string.Empty);

            return queryProdutos;
        }

        /// <summary>
        /// Works out the net quantity each client holds of each product, per modality. Removals are
        /// subtracted from installations and CorrigeLocados adds its adjustments.
        /// </summary>
        public string QueryProdutosInstaladosTemplate()
        {
            var nomeTabela = "PRODUTOS_INSTALADOS";

            var queryProdutosInstalados = @"
                With ProdutosInstalados AS (
	            Select 
		            O.Cliente, 
		            P.CodProduto,
		            Case ISNULL(CobraCliente, 0) When 0 Then Motivo Else 'Vendido' End Modalidade,
		            Sum(P.Quantidade) AS Quantidade
	            From
		            OSProdutos P
		            Inner Join OSs O On P.Planílha=O.Planílha 
	            Where 
		            ISNULL(Motivo,'')<>'Direta' 
		            And O.Status In ('B', 'F')
	            Group by 
		            O.Cliente, 
		            P.CodProduto,
		            Case P.CobraCliente When 0 Then Motivo Else 'Vendido' End,
		            P.Motivo,
		            CobraCliente
	            Union All
	            Select 
		            O.Cliente, 
		            P.CodProduto,
		            Motivo Modalidade,
		            Sum(P.Quantidade) * (-1) AS Quantidade
	            From
		            OSProdutosRetirar P
		            Inner Join OSs O On P.Planílha=O.Planílha 
	            Where 
		            ISNULL(Motivo,'')<>'Direta'
		            And O.Status In ('B', 'F')
	            Group by 
		            O.Cliente, 
		            P.CodProduto,
		            P.Motivo
	            Union All
	            Select 
		            CL.CodCliente,
		            CL.CodProduto,
		            Case CL.Modalidade	
			            When 'L' Then 'Locado'
			            Else 'Vendido'
		            End Modalidade,
		            CL.Quantidade
	            From 
		            CorrigeLocados CL
		    )
            Select " + (_top > 0 ? string.Format("Top {0}", _top) : string.Empty) + @" -- Distinct
                " + nomeTabela + @".Cliente COD_PESSOA_LEGADO,
                " + nomeTabela + @".CodProduto COD_PRODUTO,
                " + nomeTabela + @".Quantidade QUANTIDADE,
                GETDATE() DATA_INSTALACAO,
                UPPER(LEFT(" + nomeTabela + @".Modalidade, 1)) MODALIDADE
            From
            (
	            Select
		            PIS.Cliente, 
		            PIS.CodProduto,
		            PIS.Modalidade,
		            Sum(PIS.Quantidade) Quantidade
	            From	
		            ProdutosInstalados PIS
	            Group By
		            PIS.Cliente, 
		            PIS.CodProduto,
		            PIS.Modalidade
	            Having
		            Sum(Quantidade) > 0
            ) As " + nomeTabela + @"
	            Inner Join Clientes C On C.CodCliente = " + nomeTabela + @".Cliente
            Where 
                " + nomeTabela + @".Cliente In " + _filtroClientes + @" 
            ";

            return queryProdutosInstalados;
        }

        /// <summary>
        /// Reads GRRastreador aliased as RASTREADORES, filtered by unit in the same way as chips.
        /// </summary>
        public string QueryRastreadoresTemplate()
        {
            var nomeTabela = "RASTREADORES";

            var queryRastreadores = @"
               Select " + (_top > 0 ? string.Format("Top {0}", _top) : string.Empty) + @"
                    CodInterno COD_RASTREADOR_LEGADO,
                    IDChip ID_RASTREADOR,
                    MODELO,
                    DataCadastro DATA_CADASTRO,
                    (Select Top 1 CodVeículo from GRVeículosRastreador where CodRastreador = " + nomeTabela + @".CodInterno Order By GRVeículosRastreador.CodInterno DESC) COD_VEICULO_LEGADO,
                    (Select Top 1 Cliente from GRVeículos where (Select Top 1 CodVeículo From GRVeículosRastreador Where CodRastreador = " + nomeTabela + @".CodInterno) = GRVeículos.CodInterno Order By GRVeículos.Ativo Desc) COD_PESSOA_LEGADO
                From
                    GRRastreador " + nomeTabela + @"
                " + (_codUnidade > 0 ? string.Format(" Where ISNULL({0}.UNIDADE, 0) In (0, {1})", nomeTabela, _codUnidade) : string.Empty) + @"
                ";

            return queryRastreadores;
        }

        public string QueryServicosTemplate()
        {
            throw new NotImplementedException("O módulo de Servicos ainda não foi homologado no template Service > Service");
        }

        /// <summary>
        /// Combines three sets of rows per filtered client: the standard monitoring fee, the
        /// standard loan fee and each additional service. When a row limit is set, TOP N applies to
        /// each branch separately, so up to three times N rows can come back.
        /// </summary>
        public string QueryServicosMensaisTemplate()
        {
            var nomeTabela = "SERVICOS_MENSAIS";

            var queryServicosMensais = @"
                Select " + (_top > 0 ? string.Format("Top {0}", _top) : string.Empty) + @"
		            C.CodCliente COD_PESSOA,
		            '*MONITORAMENTO PADRÃO' As DESCRICAO,
		            (C.ValorME - (C.ValorComodato + IsNull((Select Sum(ValorServiço) From ClientesServiçosAdicionais Where CodCliente = C.CodCliente),0))) as VALOR_MENSAL,
		            0 VALOR_DESCONTO,
		            ISNULL(C.PrimeiroFaturamento, C.DataCadastro) DATA_INICIO_SERVICO,
		            1 QUANTIDADE,
		            '' OBSERVACOES
	            From
		            Clientes C
	            Where
		            (C.ValorME - (C.ValorComodato + IsNull((Select Sum(ValorServiço) From ClientesServiçosAdicionais Where CodCliente = C.CodCliente),0))) > 0
                    AND C.CodCliente in " + _filtroClientes + @"
	            Union All
	            Select " + (_top > 0 ? string.Format("Top {0}", _top) : string.Empty) + @"
		            C.CodCliente COD_PESSOA,
		            '*COMODATO PADRÃO' As DESCRICAO,
		            C.ValorComodato as VALOR_MENSAL,
		            0 VALOR_DESCONTO,
		            ISNULL(C.PrimeiroFaturamento, C.DataCadastro) DATA_INICIO_SERVICO,
		            1 QUANTIDADE,
		            '' OBSERVACOES
	            From
		            Clientes C
		            Inner Join ServiçosADicionais S On S.CodInterno = -3
	            Where
		            C.ValorComodato > 0
                    AND C.CodCliente in " + _filtroClientes + @"
                Union All
                Select " + (_top > 0 ? string.Format("Top {0}", _top) : string.Empty) + @"
	                CodCliente COD_PESSOA, 
	                (Select S.Descrição From ServiçosAdicionais S Where S.CodInterno = " + nomeTabela + @".CodServiço) DESCRICAO, 
	                ValorServiço VALOR_MENSAL,
	                DescontoTotal VALOR_DESCONTO,
	                DataCadastro DATA_INICIO_SERVICO,
	                Quantidade QUANTIDADE,
	                IsNull(Observações,'') OBSERVACOES
                From 
	                ClientesServiçosAdicionais " + nomeTabela + @"
                Where 
                    " + nomeTabela + @".CodCliente In " + _filtroClientes + @"                    
                ";

            return queryServicosMensais;
        }

        /// <summary>
        /// Has no TOP clause and no client subquery; only the unit filter applies. When a vehicle
        /// has no matching client, ISNULL gives 0, and the row is still kept when a unit is set.
        /// </summary>
        public string QueryServicosMensaisVeiculosTemplate()
        {
            var queryServicosMensaisVeiculos = @"SELECT gr.CodVeículo,
                    sa.Descrição,
                    gr.ValorServiço
                    FROM GRVeículosServiçosAdicionais gr
                    LEFT JOIN ServiçosAdicionais sa ON sa.CodInterno = gr.CodServiço
                    LEFT JOIN GRVeículos grv ON grv.CodInterno = gr.CodVeículo
                    LEFT JOIN Clientes cli ON cli.CodCliente = grv.Cliente
                " + (_codUnidade > 0 ? string.Format(" Where ISNULL(cli.Unidade, 0) In (0, {0})", _codUnidade) : string.Empty);

            return queryServicosMensaisVeiculos;
        }

        /// <summary>
        /// Has no TOP clause and no client filter, only the optional unit filter. ELIMINAR is
        /// always NULL.
        /// </summary>
        public string QuerySacQuestoesTemplate()
        {
            var nomeTabela = "SAC_QUESTOES";

            var querySacQuestoes = @"
                Select
                    TipoAvaliação TIPO_AVALIACAO,
                    Ordem ORDEM_PERGUNTA,
                    Questão QUESTAO,
                     Case TPSimNão 
                        When 1 
                        Then 'Sim' 
                            Else 'Não'
                    End SIM_OU_NAO,
                    Null ELIMINAR
                From
                    SacQuestões " + nomeTabela + @"
                " + (_codUnidade > 0 ? string.Format(" Where ISNULL({0}.UNIDADE, 0) In (0, {1})", nomeTabela, _codUnidade) : string.Empty) + @"
                ";

            return querySacQuestoes;
        }

        /// <summary>
        /// Reads GRVeículos aliased as VEICULOS_RASTREADOS, filtered by Cliente against the client
        /// subquery.
        /// </summary>
        public string QueryVeiculosTemplate()
        {
            var queryVeiculos = @"
                Select " + (_top > 0 ? string.Format("Top {0}", _top) : string.Empty) + @"
                    CodInterno COD_VEICULO_LEGADO,
                    Cliente COD_PESSOA_LEGADO,
                    PLACA,
                    Case Ativo
                        When 1
                        Then 'Sim'
                            Else 'Não'
                    End as VEICULO_ATIVO,
                    Observações OBSERVACOES,
                    ValorVeículo VALOR_VEICULO,
                    Inclusão DATA_INCLUSAO,
                    Exclusão DATA_EXCLUSAO,
                    MODELO,
                    Combustível COMBUSTIVEL,
                    ANO,
                    COR,
                    RENAVAM,
                    CHASSIS,
                    (Select RTrim(D.Descreve) From DadosEntidades D Where D.CodEntidade=289 And D.CodInterno = VEICULOS_RASTREADOS.TipoVeículo) TIPO_VEICULO,
                    ValorLocação VALOR_LOCACAO
                From
                    GRVeículos VEICULOS_RASTREADOS
                Where 
                    VEICULOS_RASTREADOS.Cliente In " + _filtroClientes + @"
                ";

            return queryVeiculos;
        }
    }
}
