/*
 * Pulls clients, contracts, products, tax scenarios and payable and receivable entries from the
 * Omie web API, and maps them into the flat Base records used by the import. Every request goes
 * through one shared request object that carries the key and secret. EnviaRequisicao or
 * ListarImpostosCenario overwrite its Call and Params, pause 200 ms, post it as JSON, and retry on
 * throttling or server faults. The list fetches read page 1 with 500 records, take the page count
 * from that reply, and append the remaining pages. The account and product conversions send more
 * API calls for each record, so their cost grows with list size, and progress text goes to the
 * report's general status label.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GalleTor.Domain.Models;
using GalleTor.Domain.Models.BaseModels;
using GalleTor.Domain.Models.OmieModels;
using GalleTor.Shared.Utils;
using RestSharp;

namespace GalleTor.Infra.Services
{
    /// <summary>
    /// Keeps one base URL and one request object for its lifetime. Each send rewrites that object's
    /// Call and Params just before serializing it, so the posted body carries the call being made
    /// at that moment.
    /// </summary>
    public class OmieService
    {
        /// <summary>
        /// Root address of the API. Each fetch appends its endpoint path, such as
        /// "/geral/clientes/", and builds a new RestClient from the result each time the method
        /// runs.
        /// </summary>
        private readonly string _baseUrl;
        /// <summary>
        /// Carries the key and secret. Between sends it still holds the call name and parameter of
        /// the last request made.
        /// </summary>
        private readonly OmieRequest _omieRequest;
        /// <summary>
        /// Its general status label receives the start, page, retry and record-count messages
        /// posted during fetches and conversions.
        /// </summary>
        private readonly ProgressReport _progressReport;
        /// <summary>
        /// Omie client code used as the contributor reference when ProdutosParaProdutosBase looks
        /// up tax scenarios. It can be changed after construction, and the next product conversion
        /// uses the new value.
        /// </summary>
        public string CodClienteContribuinteOmie { get; set; }
        /// <summary>
        /// Omie client code used as the non-contributor reference for the same tax-scenario
        /// lookups.
        /// </summary>
        public string CodClienteNaoContribuinteOmie { get; set; }

        /// <summary>
        /// Only stores settings and builds the request object with the key and secret. No request
        /// is sent until a fetch or conversion method runs.
        /// </summary>
        public OmieService(string baseUrl, string app_key, string app_secret, ProgressReport progressReport, string codClienteContribuinteOmie, string codClienteNaoContribuinteOmie)
        {
            _baseUrl = baseUrl;
            _omieRequest = new OmieRequest(app_key, app_secret);
            _progressReport = progressReport;
            CodClienteContribuinteOmie = codClienteContribuinteOmie;
            CodClienteNaoContribuinteOmie = codClienteNaoContribuinteOmie;
        }

        /// <summary>
        /// Sends one call to the shared request object and decodes the list response. It waits 200
        /// ms before every call to space out requests. On a throttle reply it waits four minutes,
        /// and on a server fault ten seconds, then calls itself again. It returns null only when
        /// the API reports that no record was found. Any other failure throws with the reply.
        /// </summary>
        private List<OmieResponseModel> EnviaRequisicao(RestClient client, Method metodo, string omieCall, object parametro)
        {
            try
            {
                // This pause runs at the start of every attempt, retries included. A throttled
                // call therefore waits four minutes plus another 200 ms before its next post.
                Thread.Sleep(200);
                var request = new RestRequest();
                // Params becomes a one-item list holding the given object, replacing whatever the
                // previous call left there.
                _omieRequest.Call = omieCall;
                _omieRequest.Params = new List<object> { parametro };
                request.RequestFormat = DataFormat.Json;
                // The whole request object is serialized to a JSON string first, and that string
                // is handed to RestSharp as the body.
                request.AddJsonBody(JsonConvert.SerializeObject(_omieRequest));
                var response = client.Execute(request, metodo);
                if (!response.IsSuccessful)
                {
                    // Throttling is recognised by the reply text holding both "429" and "Too Many
                    // Requests". The response status code is not checked here.
                    if (response.Content.Contains("429") && response.Content.Contains("Too Many Requests"))
                    {
                        _progressReport.LblStatusGeralProgress.Report("Bloqueio da API Omie, aguardando tempo de desbloqueio!");
                        Thread.Sleep(240000);
                        // Each retry is a new recursive call with the same arguments, so this
                        // repeats for as long as the same reply keeps coming back.
                        return EnviaRequisicao(client, metodo, omieCall, parametro);
                    }

                    // A server-side fault is matched by this exact text in the body and retried
                    // after ten seconds.
                    if (response.Content.Contains("SOAP-ERROR: Broken response from Application Server"))
                    {
                        _progressReport.LblStatusGeralProgress.Report("Erro interno do servidor da Omie");
                        Thread.Sleep(10000);
                        return EnviaRequisicao(client, metodo, omieCall, parametro);
                    }

                    // The callers treat null on the first page as an empty result and return an
                    // empty list.
                    if (response.Content.Contains("SOAP-ENV:Client-5113"))
                    {
                        _progressReport.LblStatusGeralProgress.Report("Não foi encontrado nenhum registro.");
                        return null;
                    }

                    // Any failure not matched above, such as a refused key, ends the call with the
                    // reply's status and text.
                    throw new Exception($"A requisição retornou com problemas: \r\n {response.StatusCode} - {response.Content}");
                }

                // Only successful replies reach this point, and they are decoded into a list of
                // response models.
                return Funcoes.DeserializaObjeto<OmieResponseModel>(response);
            }
            catch (Exception ex)
            {
                // Rethrown as a plain Exception with the same message and Source. The original
                // exception is not attached as the inner one.
                throw new Exception(ex.Message) { Source = ex.Source };
            }
        }

        /// <summary>
        /// Follows the same send, pause and retry steps as EnviaRequisicao, but it always posts,
        /// and it decodes the body straight into one TributacaoModel. Any failure not matched by
        /// the retry checks returns null instead of throwing.
        /// </summary>
        private TributacaoModel ListarImpostosCenario(RestClient client, ListarImpostosCenarioModel parametros)
        {
            try
            {
                Thread.Sleep(200);
                var request = new RestRequest();
                _omieRequest.Call = "ListarImpostosCenario";
                _omieRequest.Params = new List<object> { parametros };
                request.RequestFormat = DataFormat.Json;
                request.AddJsonBody(JsonConvert.SerializeObject(_omieRequest));
                var response = client.Execute(request, Method.POST);
                if (!response.IsSuccessful)
                {
                    if (response.Content.Contains("429") && response.Content.Contains("Too Many Requests"))
                    {
                        _progressReport.LblStatusGeralProgress.Report("Bloqueio da API Omie, aguardando tempo de desbloqueio!");
                        Thread.Sleep(240000);
                        return ListarImpostosCenario(client, parametros);
                    }

                    if (response.Content.Contains("SOAP-ERROR: Broken response from Application Server"))
                    {
                        _progressReport.LblStatusGeralProgress.Report("Erro interno do servidor da Omie");
                        Thread.Sleep(10000);
                        return ListarImpostosCenario(client, parametros);
                    }

                    // Both the no-record reply and any other unmatched failure fall through to
                    // null below. Only the no-record case posts a status message.
                    if (response.Content.Contains("SOAP-ENV:Client-5113"))
                    {
                        _progressReport.LblStatusGeralProgress.Report("Não foi encontrado nenhum registro.");
                    }

                    return null;
                }
                // Unlike the list calls, the body is decoded directly with Json.NET into a single
                // object.
                return JsonConvert.DeserializeObject<TributacaoModel>(response.Content);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message) { Source = ex.Source };
            }

        }
        
        /// <summary>
        /// Returns null when no tax scenario comes back, so the product keeps its own CST and
        /// CSOSN.
        /// </summary>
        public TributacaoModel BuscarTributacaoOmie(string codigoClienteOmie, string codigoProduto)
        {
            _progressReport.LblStatusGeralProgress.Report("Iniciando busca de tributação na API");
            // A new client is pointed at the scenarios endpoint for each lookup. A product
            // conversion therefore builds two clients per product.
            var client = new RestClient
            {
                BaseUrl = new Uri(_baseUrl + "/geral/cenarios/")
            };
            var parametros = new ListarImpostosCenarioModel
            {
                CodigoClienteOmie = codigoClienteOmie,
                CodigoProduto = codigoProduto
            };
            
            var tributacao = ListarImpostosCenario(client, parametros);
            if(tributacao == null)
                return null;
            
            // Reached only when a scenario came back, so a failed lookup leaves the "Iniciando"
            // message as the last status.
            _progressReport.LblStatusGeralProgress.Report("Busca de tributação concluída");
            return tributacao;
        }


        public List<Cliente> BuscaClientesOmie()
        {
            _progressReport.LblStatusGeralProgress.Report("Iniciando busca de clientes na API");
            var client = new RestClient
            {
                BaseUrl = new Uri(_baseUrl + "/geral/clientes/")
            };
            // Requests page 1 with 500 records. Its reply also carries the total page count that
            // drives the loop below.
            var clientes = EnviaRequisicao(client, Method.POST, "ListarClientes", new Param { Pagina = 1, RegistrosPorPagina = 500 });
            // EnviaRequisicao returns null when there are no records: no clients.
            if (clientes == null)
            {
                return new List<Cliente>();
            }

            // The page count and the first page's list come from the first element of the decoded
            // reply. The page-1 list becomes the result that later pages are appended to. Example:
            // with TotalPaginas 3, pages 2 and 3 are requested; with 1, the loop is skipped.
            int paginas = clientes.FirstOrDefault().TotalPaginas;
            var response = clientes.FirstOrDefault().ClientesCadastro;
            for (int i = 2; i <= paginas; i++)
            {
                _progressReport.LblStatusGeralProgress.Report(string.Format("Buscando página {0}/{1}", i, paginas));
                // Each further page uses the same page size, so records line up with the server's
                // paging.
                clientes = EnviaRequisicao(client, Method.POST, "ListarClientes", new Param { Pagina = i, RegistrosPorPagina = 500 });
                response.AddRange(clientes.FirstOrDefault().ClientesCadastro);
            }

            return response;
        }


        public List<Contrato> BuscaContratosOmie()
        {
            _progressReport.LblStatusGeralProgress.Report("Iniciando busca de contratos na API");
            var client = new RestClient
            {
                BaseUrl = new Uri(_baseUrl + "/servicos/contrato/")
            };
            // Contracts page the same way, 500 per page, from the service-contract endpoint.
            var contratos = EnviaRequisicao(client, Method.POST, "ListarContratos", new Param { Pagina = 1, RegistrosPorPagina = 500 });
            // "No records" on the first page is an empty list, as for clients, products and accounts.
            if (contratos == null)
            {
                return new List<Contrato>();
            }

            // The first page's contract list is the list that grows as later pages are appended.
            int paginas = contratos.FirstOrDefault().TotalPaginas;
            var response = contratos.FirstOrDefault().Contratos;
            for (int i = 2; i <= paginas; i++)
            {
                _progressReport.LblStatusGeralProgress.Report(string.Format("Buscando página {0}/{1}", i, paginas));
                contratos = EnviaRequisicao(client, Method.POST, "ListarContratos", new Param { Pagina = i, RegistrosPorPagina = 500 });
                response.AddRange(contratos.FirstOrDefault().Contratos);
            }

            return response;
        }

        public List<Produto> BuscaProdutosOmie()
        {
            _progressReport.LblStatusGeralProgress.Report("Iniciando busca de produtos na API");
            var client = new RestClient
            {
                BaseUrl = new Uri(_baseUrl + "/geral/produtos/")
            };
            // Products use their own parameter type, which adds two "N" filter flags to the paging
            // values on every page request.
            var produtos = EnviaRequisicao(client, Method.POST, "ListarProdutos", new ParamProdutos { Pagina = 1, RegistrosPorPagina = 500, ApenasImportadoApi = "N", FiltrarApenasOmiePdv = "N"});
            if (produtos == null)
            {
                return new List<Produto>();
            }

            int paginas = produtos.FirstOrDefault().TotalPaginas;
            var response = produtos.FirstOrDefault().Produtos;
            for (int i = 2; i <= paginas; i++)
            {
                _progressReport.LblStatusGeralProgress.Report(string.Format("Buscando página {0}/{1}", i, paginas));
                produtos = EnviaRequisicao(client, Method.POST, "ListarProdutos", new ParamProdutos { Pagina = i, RegistrosPorPagina = 500, ApenasImportadoApi = "N", FiltrarApenasOmiePdv = "N" });
                response.AddRange(produtos.FirstOrDefault().Produtos);
            }

            return response;
        }

        /// <summary>
        /// Searches entries by one title code through PesquisarLancamentos and gathers the
        /// PesquisaTitulos of each reply. The account conversions call it once per record and use
        /// only its first result.
        /// </summary>
        public List<PesquisaTitulo> BuscaTitulosOmie(string codigoTitulo)
        {
            var client = new RestClient
            {
                BaseUrl = new Uri(_baseUrl + "/financas/pesquisartitulos/")
            };
            
            var titulos = EnviaRequisicao(client, Method.POST, "PesquisarLancamentos", new ParametroTitulo { CodigoTitulo = codigoTitulo});
            // The page count is taken from the first element of the reply, in the same way as the
            // list fetches.
            int paginas = titulos.FirstOrDefault().TotalPaginas;
            var response = titulos.FirstOrDefault().PesquisaTitulos;
            
            for (int i = 2; i <= paginas; i++)
            {
                titulos = EnviaRequisicao(client, Method.POST, "PesquisarLancamentos", new ParametroTitulo { CodigoTitulo = codigoTitulo });
                response.AddRange(titulos.FirstOrDefault().PesquisaTitulos);
            }

            return response;
        }

        /// <summary>
        /// Pairs each client with the first contract whose header client id equals the client ID.
        /// The first item of that contract supplies every deduction flag and rate. Clients without
        /// a contract get an empty monitoring start date, "NÃO" for each deduction and "0,00" for
        /// each rate.
        /// </summary>
        public List<ClienteBase> ClienteParaClienteBase(List<Cliente> clientes, List<Contrato> contratos)
        {
            var clientesBase = new List<ClienteBase>();
            
            foreach (var cliente in clientes)
            {
                // Scans the full contract list once per client, so the work grows with clients
                // times contracts.
                var contrato = contratos.Where(x => x.Cabecalho.IdCliente.Equals(cliente.ID)).FirstOrDefault();

                // Null when there is no contract or it has no items. The null-conditional rate
                // lookups then pass null to FormataValorOmie, which yields "0,00".
                var itemContrato = contrato?.ItensContrato?.FirstOrDefault();

                // Phone and fax fields join area code and number with no separator, for example
                // "11" and "1234" give "111234". The ISS deduction reads a boolean flag. IRRF,
                // INSS, COFINS, CSLL and PIS read retention codes, where any value other than "N"
                // gives "SIM". The billing email repeats the main email.
                clientesBase.Add(new ClienteBase
                {
                    COD_PESSOA_LEGADO = cliente.ID,
                    NOME_RAZAO = cliente.NomeRazao,
                    NOME_FANTASIA = cliente.NomeFantasia,
                    CNPJ_CPF = cliente.Cnpjcpf,
                    INSCRICAO_ESTADUAL = cliente.InscricaoEstadual,
                    INSCRICAO_MUNICIPAL = cliente.InscricaoMunicipal,
                    ENDERECO_MONITORAMENTO = cliente.Endereco,
                    NUM_ENDERECO_MONITORAMENTO = cliente.NumeroEndereco,
                    BAIRRO_ENDERECO_MONITORAMENTO = cliente.Bairro,
                    CIDADE_ENDERECO_MONITORAMENTO = cliente.Cidade,
                    UF_ENDERECO_MONITORAMENTO = cliente.Estado,
                    CEP_ENDERECO_MONITORAMENTO = cliente.Cep,
                    REFERENCIA_ENDERECO_MONITORAMENTO = cliente.Complemento,
                    FONE_1 = 
                    $"{cliente.Fone1DDD}{cliente.Fone1}",
                    FONE_2 = 
                    $"{cliente.Fone2DDD}{cliente.Fone2}",
                    FAX = 
                    $"{cliente.FaxDDD}{cliente.Fax}",
                    EMAIL = cliente.Email,
                    EMAIL_COBRANCA = cliente.Email,
                    ATIVIDADE = cliente.TipoAtividade,
                    CONTA_BANCARIA = cliente.DadosBancarios.ContaCorrente,
                    AGENCIA_BANCARIA = cliente.DadosBancarios.Agencia,
                    CEDENTE_BANCARIO = cliente.DadosBancarios.CodigoBanco,
                    OBSERVACOES = cliente.Observacoes,
                    DATA_CADASTRO = cliente.Informacoes.DataCadastro,
                    DATA_INICIO_MONITORAMENTO = contrato != null ? contrato.Cabecalho.DVigInicial : "",
                    DEDUZ_ISS = itemContrato != null ? itemContrato.ItemImpostos.LDeduzIss ? "SIM" : "NÃO" : "NÃO",
                    PERCENTUAL_ISS = FormataValorOmie(itemContrato?.ItemImpostos.AliqIss),
                    DEDUZ_IRRF = itemContrato != null ? itemContrato.ItemImpostos.RetIr.Equals("N") ? "NÃO" : "SIM" : "NÃO",
                    PERCENTUAL_IRRF = FormataValorOmie(itemContrato?.ItemImpostos.AliqIr),
                    DEDUZ_INSS = itemContrato != null ? itemContrato.ItemImpostos.RetInss.Equals("N") ? "NÃO" : "SIM" : "NÃO",
                    PERCENTUAL_INSS = FormataValorOmie(itemContrato?.ItemImpostos.AliqInss),
                    DEDUZ_COFINS = itemContrato != null ? itemContrato.ItemImpostos.RetCofins.Equals("N") ? "NÃO" : "SIM" : "NÃO",
                    PERCENTUAL_COFINS = FormataValorOmie(itemContrato?.ItemImpostos.AliqCofins),
                    DEDUZ_CSLL = itemContrato != null ? itemContrato.ItemImpostos.RetCsll.Equals("N") ? "NÃO" : "SIM" : "NÃO",
                    PERCENTUAL_CSLL = FormataValorOmie(itemContrato?.ItemImpostos.AliqCsll),
                    DEDUZ_PIS = itemContrato != null ? itemContrato.ItemImpostos.RetPis.Equals("N") ? "NÃO" : "SIM" : "NÃO",
                    PERCENTUAL_PIS = FormataValorOmie(itemContrato?.ItemImpostos.AliqPis),
                    TIPO_CADASTRO = ValidaTipoCadastro(cliente.TagsTipoCadastro)
                });
            }
            return clientesBase;
        }

        public List<ContaPagar> BuscaContasPagarOmie()
        {
            _progressReport.LblStatusGeralProgress.Report("Iniciando busca de contas a pagar na API");
            var client = new RestClient
            {
                BaseUrl = new Uri(_baseUrl + "/financas/contapagar/")
            };
            // Payables page from the accounts-payable endpoint with the same 500-record paging.
            var contaspagar = EnviaRequisicao(client, Method.POST, "ListarContasPagar", new Param { Pagina = 1, RegistrosPorPagina = 500 });
            if (contaspagar == null)
            {
                return new List<ContaPagar>();
            }

            // The page count and the first page's list are read from the first element, as in the
            // other list fetches.
            int paginas = contaspagar.FirstOrDefault().TotalPaginas;
            var response = contaspagar.FirstOrDefault().ContasPagar;
            
            for (int i = 2; i <= paginas; i++)
            {
                _progressReport.LblStatusGeralProgress.Report(string.Format("Buscando página {0}/{1}", i, paginas));
                contaspagar = EnviaRequisicao(client, Method.POST, "ListarContasPagar", new Param { Pagina = i, RegistrosPorPagina = 500 });
                response.AddRange(contaspagar.FirstOrDefault().ContasPagar);
            }

            return response;
        }

        /// <summary>
        /// Filters the payables, then sends one title search per remaining record and takes the
        /// paid value and payment date from its first result. A list of n records therefore sends n
        /// searches, each with at least the 200 ms pause.
        /// </summary>
        public List<ContaPagarBase> ContasPagarParaContasBase(List<ContaPagar> contasPagar)
        {
            var contasPagarBase = new List<ContaPagarBase>();
            _progressReport.LblStatusGeralProgress.Report("Iniciando busca de Contas a Pagar na API");
            // Drops only records whose status is "RECEBIDO" (any case) and whose due date parses
            // to a year before the current year minus three. Example: in 2024 a received record
            // due in 2020 is dropped, while one due in 2021 is kept. Records with an unparseable
            // date short-circuit on the first test and are kept without DateTime.Parse running.
            contasPagar = contasPagar.FindAll(cr => !(cr.StatusTitulo.ToUpper() == "RECEBIDO" && DateTime.TryParse(cr.DataVencimento, out _)) || DateTime.Parse(cr.DataVencimento).Year >= DateTime.Now.Year - 3).ToList();
            
            foreach (var contasPagarItem in contasPagar)
            {
                // The first number counts records already converted, so it runs from 0 up to one
                // less than the total.
                _progressReport.LblStatusGeralProgress.Report(string.Format("Buscando duplicata {0}/{1}", contasPagarBase.Count, contasPagar.Count));
                var pesquisa = BuscaTitulosOmie(contasPagarItem.CodigoLancamentoOmie.ToString()).FirstOrDefault();

                // The document number falls back to the Omie launch code when empty. The
                // installment takes two characters starting at index 1, for example "001/012"
                // gives "01", and an empty installment becomes "01". The paid value stays as comma
                // text.
                contasPagarBase.Add(new ContaPagarBase
                {
                    COD_DUPLICATA_LEGADO = contasPagarItem.CodigoLancamentoOmie,
                    COD_PESSOA = contasPagarItem.CodigoClienteFornecedor,
                    DATA_EMISSAO = contasPagarItem.DataEmissao,
                    NUMERO_DUPLICATA = !string.IsNullOrEmpty(contasPagarItem.NumeroDocumento) ? contasPagarItem.NumeroDocumento : contasPagarItem.CodigoLancamentoOmie,
                    PARCELA = !string.IsNullOrEmpty(contasPagarItem.NumeroParcela) ? contasPagarItem.NumeroParcela.Substring(1, 2) : "01",
                    DATA_VENCIMENTO = contasPagarItem.DataVencimento,
                    VENCIMENTO_ORIGINAL = contasPagarItem.DataVencimento,
                    VALOR_DUPLICATA = decimal.Parse(FormataValorOmie(contasPagarItem.ValorDocumento.ToString())),
                    VALOR_PAGO = FormataValorOmie(pesquisa.Detalhes.NValPago.ToString()),
                    DATA_PAGAMENTO = pesquisa.Cabecalho.DDtPagamento
                });
            }
            
            return contasPagarBase;
        }

        public List<ContaReceber> BuscaContasReceberOmie()
        {
            _progressReport.LblStatusGeralProgress.Report("Iniciando busca de contas a receber na API");
            var client = new RestClient
            {
                BaseUrl = new Uri(_baseUrl + "/financas/contareceber/")
            };
            // Receivables page from the accounts-receivable endpoint with the same 500-record
            // paging.
            var contasreceber = EnviaRequisicao(client, Method.POST, "ListarContasReceber", new Param { Pagina = 1, RegistrosPorPagina = 500 });
            if (contasreceber == null)
            {
                return new List<ContaReceber>();
            }

            // As with the other lists, page 1's list is the base for the appended pages.
            int paginas = contasreceber.FirstOrDefault().TotalPaginas;
            var response = contasreceber.FirstOrDefault().ContasReceber;

            for (int i = 2; i <= paginas; i++)
            {
                _progressReport.LblStatusGeralProgress.Report(string.Format("Buscando página {0}/{1}", i, paginas));
                contasreceber = EnviaRequisicao(client, Method.POST, "ListarContasReceber", new Param { Pagina = i, RegistrosPorPagina = 500 });
                response.AddRange(contasreceber.FirstOrDefault().ContasReceber);
            }

            return response;
        }

        /// <summary>
        /// Applies the same "RECEBIDO" age filter as the payables conversion and sends one title
        /// search per remaining record.
        /// </summary>
        public List<ContaReceberBase> ContasReceberParaContasBase(List<ContaReceber> contasReceber)
        {
            var contasReceberBase = new List<ContaReceberBase>();
            _progressReport.LblStatusGeralProgress.Report("Iniciando busca de Contas a Receber na API");
            contasReceber = contasReceber.FindAll(cr => !(cr.StatusTitulo.ToUpper() == "RECEBIDO" && DateTime.TryParse(cr.DataVencimento, out _)) || DateTime.Parse(cr.DataVencimento).Year >= DateTime.Now.Year - 3).ToList();

            foreach (var contasReceberItem in contasReceber)
            {
                _progressReport.LblStatusGeralProgress.Report(string.Format("Buscando duplicata {0}/{1}", contasReceberBase.Count, contasReceber.Count));
                var pesquisa = BuscaTitulosOmie(contasReceberItem.CodigoLancamentoOmie.ToString()).FirstOrDefault();

                // Unlike payables, the paid value is parsed to decimal and turned back into text,
                // and the original due date is left empty. Fields with no source here are empty
                // strings. The bar code passes through FormataCodBarras, with an empty string when
                // that gives null.
                contasReceberBase.Add(new ContaReceberBase
                {
                    COD_DUPLICATA_LEGADO = contasReceberItem.CodigoLancamentoOmie,
                    COD_PESSOA = contasReceberItem.CodigoClienteFornecedor,
                    EMPRESA = "",
                    DATA_EMISSAO = contasReceberItem.DataEmissao,
                    NUMERO_DUPLICATA = !string.IsNullOrEmpty(contasReceberItem.NumeroDocumento) ? contasReceberItem.NumeroDocumento : contasReceberItem.CodigoLancamentoOmie.ToString(),
                    PARCELA = !string.IsNullOrEmpty(contasReceberItem.NumeroParcela) ? contasReceberItem.NumeroParcela.Substring(1, 2) : "01",
                    DATA_VENCIMENTO = contasReceberItem.DataVencimento,
                    VALOR_DUPLICATA = decimal.Parse(FormataValorOmie(contasReceberItem.ValorDocumento.ToString())),
                    VALOR_PAGO = decimal.Parse(FormataValorOmie(pesquisa.Detalhes.NValPago.ToString())).ToString(),
                    DATA_PAGAMENTO = pesquisa.Cabecalho.DDtPagamento,
                    NOSSO_NUMERO = "",
                    VENCIMENTO_ORIGINAL = "",
                    CENTRO_RESULTADOS = "",
                    OBSERVACOES = "",
                    FORMA_PAGAMENTO = "",
                    COD_BANCO = "",
                    AGENCIA_BANCARIA = "",
                    CONTA_BANCARIA = "",
                    CEDENTE_BANCARIO = "",
                    LINHA_DIGITAVEL = "",
                    COD_BARRAS = pesquisa.Cabecalho.CodigoBarras.FormataCodBarras() ?? ""
                });
            }

            return contasReceberBase;
        }

        /// <summary>
        /// Flattens contracts into one row per contract item. Each row repeats its contract's
        /// client id, start date and contract observation, so a contract with n items yields n
        /// rows.
        /// </summary>
        public List<ServicosMensaisBase> ContratosParaServicosMensaisBase(List<Contrato> contratos)
        {
            var servicosMensaisBase = new List<ServicosMensaisBase>();

            foreach (var contrato in contratos)
            {
                // The same text is posted once per contract, so it shows activity but no count.
                _progressReport.LblStatusGeralProgress.Report("Buscando contratos");
                foreach (var itensContrato in contrato.ItensContrato)
                {
                    servicosMensaisBase.Add(new ServicosMensaisBase
                    {
                        COD_PESSOA = contrato.Cabecalho.IdCliente,
                        DESCRICAO = itensContrato.ItemDescrServ.DescrCompleta,
                        DATA_INICIO_SERVICO = contrato.Cabecalho.DVigInicial,
                        OBSERVACOES = contrato.Observacoes.CObsContrato,
                        QUANTIDADE = itensContrato.ItemCabecalho.Quant,
                        VALOR_DESCONTO = FormataValorOmie(itensContrato.ItemCabecalho.ValorDesconto),
                        VALOR_MENSAL = FormataValorOmie(itensContrato.ItemCabecalho.ValorUnit),
                    });
                }
            }
            return servicosMensaisBase;
        }

        /// <summary>
        /// Sends two tax-scenario lookups per product, one with each configured reference client,
        /// so n products mean 2n requests.
        /// </summary>
        public List<ProdutoBase> ProdutosParaProdutosBase(List<Produto> produtos)
        {
            var produtosBase = new List<ProdutoBase>();
            
            foreach (var produto in produtos)
            {
                var tributacaoNaoContribuinte = BuscarTributacaoOmie(CodClienteNaoContribuinteOmie, produto.CodProduto);
                var tributacaoContribuinte = BuscarTributacaoOmie(CodClienteContribuinteOmie, produto.CodProduto);
                
                // Scenario values override the product's own CST and CSOSN field by field. A
                // missing scenario or missing tax block falls back to the product's value. ATIVO
                // is "Não" only when Inativo equals "S", and fields with no source here are empty
                // strings.
                produtosBase.Add(new ProdutoBase()
                {
                    COD_PRODUTO_LEGADO = produto.CodProduto,
                    DESCRICAO = produto.Descricao,
                    UNIDADE_MEDIDA = produto.Unidade,
                    CUSTO = "",
                    LUCRO = "",
                    COD_FABRICANTE = "",
                    SECAO = "",
                    GRUPO = "",
                    SUB_GRUPO = "",
                    MARCA = produto.Marca,
                    GRUPO_ORCAMENTO = "",
                    NCM = produto.NCM,
                    CODIGO_BARRAS = produto.CodigoBarras,
                    CEST = produto.Cest,
                    ATIVO = produto.Inativo == "S" ? "Não" : "Sim",
                    MINIMO = "",
                    MAXIMO = "",
                    SITUACAO_TRIBUTARIA = produto.OrigemImposto,
                    CST_PRODUTO = tributacaoContribuinte?.Impostos?.CstIcms ?? produto.CstProduto,
                    CST_NAO_CONTRIBUINTE =  tributacaoNaoContribuinte?.Impostos?.CstIcms ?? produto.CstProduto,
                    CSOSN_PRODUTO = tributacaoContribuinte?.Impostos?.Csosn  ??  produto.CsosnProduto,
                    CSOSN_NAO_CONTRIBUINTE = tributacaoNaoContribuinte?.Impostos?.Csosn ?? produto.CsosnProduto,
                    PRECO_VENDA = FormataValorOmie(produto.ValorUnitario)
                });
            }

            return produtosBase;
        }

        /// <summary>
        /// Maps a client's type tags to a one-letter code: no tags give "C", and two or more give
        /// "A". Example: a single "Transportadora" tag gives "T", while a single tag with any other
        /// unlisted text falls back to "C".
        /// </summary>
        private string ValidaTipoCadastro(List<Tag> tipoCadastro)
        {
            if (tipoCadastro.Count == 0) return "C";
            if (tipoCadastro.Count > 1) return "A";
            // A single tag decides by its text.
            if (tipoCadastro[0].TagTipoCadastro == "Fornecedor") return "F";
            if (tipoCadastro[0].TagTipoCadastro == "Transportadora") return "T";
            if (tipoCadastro[0].TagTipoCadastro == "Funcionário") return "U";
            return "C";
        }
        
        
        /// <summary>
        /// Turns the API's dot-decimal text into comma form by replacing every dot, for example
        /// "12.50" becomes "12,50". Null becomes "0,00".
        /// </summary>
        private string FormataValorOmie(string valor)
        {
            return valor?.Replace('.', ',') ?? "0,00";
        }
    }
}
