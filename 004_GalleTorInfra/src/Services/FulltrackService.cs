/*
 * Pulls clients, vehicles, trackers and contacts from the Fulltrack REST API with RestSharp and
 * turns them into flat Base records whose fields are strings. Each public fetch builds a
 * RestClient for one endpoint and calls EnviaRequisicao, which adds the key headers, waits a
 * minute and retries while the reply reports the per-minute limit, and returns the first
 * deserialized element. Vehicle and tracker fetches make extra lookup calls and attach the matches
 * by id. The conversion methods run separately on the fetched lists, and the tracker conversion
 * also needs the vehicle list.
 */
using GalleTor.Domain.Models;
using GalleTor.Domain.Models.BaseModels;
using GalleTor.Domain.Models.FulltrackModels;
using GalleTor.Shared.Utils;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Threading;
using Method = RestSharp.Method;

namespace GalleTor.Infra.Services
{
    public class FulltrackService
    {
        readonly string _baseUrl;
        readonly string _apiKey;
        readonly string _secretKey;
        readonly ProgressReport _progressReport;

        /// <summary>
        /// Endpoint paths that start with '/' are appended to url as-is, so url is expected without
        /// a trailing slash. The ProgressReport is shared for every status message this class
        /// reports.
        /// </summary>
        public FulltrackService(string url, string apiKey, string secretKey, ProgressReport progressReport)
        {
            _baseUrl = url;
            _apiKey = apiKey;
            _secretKey = secretKey;
            _progressReport = progressReport;
        }

        /// <summary>
        /// When id is non-empty it is sent as a request parameter named "id". The secret and API
        /// keys travel as headers on every call.
        /// </summary>
        private FulltrackResponseModel<T> EnviaRequisicao<T>(RestClient client, Method metodo, string id = "")
        {
            try
            {
                var request = new RestRequest();

                if (!string.IsNullOrEmpty(id))
                {
                    request.AddParameter("id", id);
                }
                request.AddHeader("Accept", "application/Json");
                request.AddHeader("secretkey", _secretKey);
                request.AddHeader("apikey", _apiKey);

                var response = client.Execute(request, metodo);

                // Throttling is detected only by this substring in the raw body. Each hit blocks
                // the calling thread for 60 seconds and recurses, so the call keeps waiting one
                // minute at a time until the message stops appearing.
                if (response.Content.Contains("limit of requests per minute"))
                {
                    _progressReport.LblModuloAtualProgress.Report("Bloqueio da API Fulltrack, aguardando tempo de desbloqueio.");
                    
                    Thread.Sleep(60000);
                    return EnviaRequisicao<T>(client, metodo, id);
                }
                // The helper's result is indexed at [0], so only its first element becomes the
                // response wrapper.
                return Funcoes.DeserializaObjeto<FulltrackResponseModel<T>>(response)[0];

            }
            catch (Exception ex)
            {
                // Only the message and Source are copied into a plain Exception. The original
                // exception type and stack trace do not reach the caller.
                throw new Exception(ex.Message) { Source = ex.Source };
            }
        }

        /// <summary>
        /// The flag only suppresses the progress message. Both branches send the same request.
        /// </summary>
        public List<Clientes> BuscarClientesFulltrack(bool contatos = false)
        {
            if (!contatos)
            {
                _progressReport.LblModuloAtualProgress.Report("Iniciando a busca de Clientes na API");
            }

            var client = new RestClient { BaseUrl = new Uri(_baseUrl + "/clients/all") };
            var response = EnviaRequisicao<List<Clientes>>(client, Method.GET);

            return response.Data;
        }

        /// <summary>
        /// As with clients, rastreadores only controls the progress message.
        /// </summary>
        public List<Veiculo> BuscarVeiculosFulltrack(bool rastreadores = false)
        {
            if (!rastreadores)
            {
                _progressReport.LblModuloAtualProgress.Report("Iniciando a busca de Veiculos na API");
            }
            var client = new RestClient { BaseUrl = new Uri(_baseUrl + "/vehicles/all") };
            var response = EnviaRequisicao<List<Veiculo>>(client, Method.GET);

            // Two more requests per call, one for types and one for manufacturers. Both lists are
            // fetched in full before the matching loop.
            var tipoVeiculos = BuscarTipoVeiculo();
            var fabricanteVeiculos = BuscarFabricanteVeiculo();

            foreach (var veiculo in response.Data)
            {
                // List.Find returns null when no id matches, so Fabricante or Tipo can stay null.
                // VeiculosParaVeiculosBase handles a null Tipo.
                veiculo.Fabricante = fabricanteVeiculos.ListDados.Find(x => x.Id == veiculo.FabricanteId);
                veiculo.Tipo = tipoVeiculos.Find(x => x.Id == veiculo.TipoVeiculoId);
            }

            return response.Data;
        }

        public List<Rastreador> BuscarRastreadoresFulltrack()
        {
            _progressReport.LblModuloAtualProgress.Report("Iniciando a busca de Rastreadores na API");
            var client = new RestClient { BaseUrl = new Uri(_baseUrl + "/trackers/all") };
            var response = EnviaRequisicao<List<Rastreador>>(client, Method.GET);
            var modeloRastreadores = BuscarModeloRastreador();

            foreach (var rastreador in response.Data)
            {
                // Modelo stays null when IdModelo has no product match. The tracker conversion
                // uses ?. for that case.
                rastreador.Modelo = modeloRastreadores.Find(x => x.Id == rastreador.IdModelo);
            }

            return response.Data;
        }

        public List<Contato> BuscarContatosFulltrack(List<Clientes> clienteList)
        {
            _progressReport.LblModuloAtualProgress.Report("Iniciando a busca de Contatos na API");
            var contatos = new List<Contato>();
            // One client object is reused while the loop sends one request per client id. For
            // example, 200 clients mean 200 requests, which can trigger the one-minute throttling
            // wait.
            var client = new RestClient { BaseUrl = new Uri(_baseUrl + "/contacts/single/id/") };
            foreach (var cliente in clienteList)
            {
                var response = EnviaRequisicao<List<Contato>>(client, Method.GET, cliente.ID);
                // Replies with Status false add nothing to the list. Contacts from all clients end
                // up in one list.
                if (response.Status)
                {
                    response.Data.ForEach(a => { contatos.Add(a); });
                }
            }

            return contatos;
        }

        private Fabricante BuscarFabricanteVeiculo()
        {
            var client = new RestClient { BaseUrl = new Uri(_baseUrl + "/vehicles/manufacturer") };
            // The reply is a dictionary of manufacturer lists. Every value list is merged into one
            // ListDados and the keys are discarded.
            var response = EnviaRequisicao<Dictionary<string, List<DadosFabricante>>>(client, Method.GET);
            Fabricante fabricante = new Fabricante();

            foreach (var item in response.Data)
            {
                fabricante.ListDados.AddRange(item.Value);
            }

            return fabricante;
        }

        private List<TipoVeiculo> BuscarTipoVeiculo()
        {
            var client = new RestClient { BaseUrl = new Uri(_baseUrl + "/vehicles/types") };
            var response = EnviaRequisicao<List<TipoVeiculo>>(client, Method.GET);

            return response.Data;
        }

        private List<ModeloRastreador> BuscarModeloRastreador()
        {
            var client = new RestClient { BaseUrl = new Uri(_baseUrl + "/trackers/products") };
            var response = EnviaRequisicao<List<ModeloRastreador>>(client, Method.GET);
            return response.Data;
        }

        public List<ClienteBase> ClientesParaClientesBase(List<Clientes> clientes)
        {
            List<ClienteBase> clientesTemp = new List<ClienteBase>();
            foreach (var cliente in clientes)
            {
                // The address is split on commas. "Rua A, 123" gives street "Rua A" and number "
                // 123", keeping the leading space. With no comma the number is empty, and parts
                // after the second are dropped.
                var endereco = cliente.Endereco.Split(',');
                // Fields with no source value are blank and every tax deduction is fixed at "NÃO".
                // The registration date is formatted day-month-year, while vehicle and tracker
                // dates use year-month-day.
                clientesTemp.Add(new ClienteBase
                {
                    COD_PESSOA_LEGADO = cliente.ID,
                    NOME_RAZAO = cliente.RazaoSocial,
                    NOME_FANTASIA = cliente.NomeFantasia,
                    CNPJ_CPF = cliente.CpfCnpj,
                    INSCRICAO_ESTADUAL = "",
                    INSCRICAO_MUNICIPAL = "",
                    ENDERECO_MONITORAMENTO = endereco[0],
                    NUM_ENDERECO_MONITORAMENTO = endereco.Length > 1 ? endereco[1] : "",
                    BAIRRO_ENDERECO_MONITORAMENTO = cliente.Bairro,
                    CIDADE_ENDERECO_MONITORAMENTO = cliente.Cidade,
                    UF_ENDERECO_MONITORAMENTO = cliente.Estado,
                    CEP_ENDERECO_MONITORAMENTO = cliente.Cep,
                    REFERENCIA_ENDERECO_MONITORAMENTO = "",
                    FONE_1 = "",
                    FONE_2 = "",
                    FAX = "",
                    EMAIL = "",
                    EMAIL_COBRANCA = "",
                    ATIVIDADE = "",
                    CONTA_BANCARIA = "",
                    AGENCIA_BANCARIA = "",
                    CEDENTE_BANCARIO = "",
                    OBSERVACOES = "",
                    DATA_CADASTRO = cliente.DataCadastro.ToString("dd-MM-yyyy"),
                    DATA_INICIO_MONITORAMENTO = "",
                    DEDUZ_ISS = "NÃO",
                    PERCENTUAL_ISS = "",
                    DEDUZ_IRRF = "NÃO",
                    PERCENTUAL_IRRF = "",
                    DEDUZ_INSS = "NÃO",
                    PERCENTUAL_INSS = "",
                    DEDUZ_COFINS = "NÃO",
                    PERCENTUAL_COFINS = "",
                    DEDUZ_CSLL = "NÃO",
                    PERCENTUAL_CSLL = "",
                    DEDUZ_PIS = "NÃO",
                    PERCENTUAL_PIS = "",
                    TIPO_CADASTRO = ""
                });
            }

            return clientesTemp;
        }

        public List<VeiculoBase> VeiculosParaVeiculosBase(List<Veiculo> veiculos)
        {
            List<VeiculoBase> veiculosTemp = new List<VeiculoBase>();
            foreach (var veiculo in veiculos)
            {
                // VEICULO_ATIVO is always "SIM" and DATA_INCLUSAO is today's date, not a source
                // value. The two observation fields are joined with no separator. ANO needs at
                // least four characters: "20152016" becomes "15/16", while "2015" becomes "15/15".
                veiculosTemp.Add(new VeiculoBase
                {
                    COD_VEICULO_LEGADO = veiculo.CodVeiculoLegado,
                    COD_PESSOA_LEGADO = veiculo.CodPessoaLegado,
                    PLACA = veiculo.Placa,
                    VEICULO_ATIVO = "SIM",
                    OBSERVACOES = veiculo.Observacoes1 + veiculo.Observacoes2,
                    VALOR_VEICULO = "",
                    DATA_INCLUSAO = DateTime.Now.ToString("yyyy-MM-dd"),
                    DATA_EXCLUSAO = "",
                    MODELO = veiculo.Modelo,
                    COMBUSTIVEL = veiculo.Combustivel,
                    ANO = (!string.IsNullOrEmpty(veiculo.Ano) && veiculo.Ano.Length > 3) ? veiculo.Ano.Substring(2, 2) + "/" + veiculo.Ano.Substring(veiculo.Ano.Length - 2) : "",
                    COR = veiculo.Cor,
                    RENAVAM = "",
                    CHASSIS = veiculo.Chassi,
                    TIPO_VEICULO = veiculo.Tipo != null ? veiculo.Tipo.Tipo : ""
                });
            }

            return veiculosTemp;
        }

        public List<RastreadorBase> RastreadorParaRastreadorBase(List<Rastreador> rastreadores, List<Veiculo> veiculos)
        {
            List<RastreadorBase> rastreadoresTemp = new List<RastreadorBase>();
            // A null vehicle list yields no tracker records at all, even when trackers exist.
            if (veiculos == null)
            {
                return rastreadoresTemp;
            }
            foreach (var rastreador in rastreadores)
            {
                // MODELO joins description, manufacturer and model with no separator, and is empty
                // when Modelo is null. The vehicle code comes from the first vehicle whose owner
                // code equals the tracker's owner code. If an owner has several vehicles, the
                // first in list order is used. An empty vehicle list blanks both codes.
                rastreadoresTemp.Add(new RastreadorBase
                {
                    COD_RASTREADOR_LEGADO = rastreador.CodRastreadorLegado,
                    ID_RASTREADOR = rastreador.IdRastreador,
                    MODELO = rastreador.Modelo?.Descricao + rastreador.Modelo?.Fabricante + rastreador.Modelo?.Modelo,
                    DATA_CADASTRO = DateTime.Now.ToString("yyyy-MM-dd"),
                    COD_VEICULO_LEGADO = (veiculos.Count == 0 || string.IsNullOrEmpty(rastreador.CodPessoaLegado)) ? "" : veiculos.Find(x => x.CodPessoaLegado == rastreador.CodPessoaLegado)?.CodVeiculoLegado ?? "",
                    COD_PESSOA_LEGADO = veiculos.Count != 0 ? rastreador.CodPessoaLegado : ""
                });
            }

            return rastreadoresTemp;
        }

        public List<ContatosBase> ContatosParaContatosBase(List<Contato> contatos)
        {
            List<ContatosBase> contatosTemp = new List<ContatosBase>();
            foreach (var contato in contatos)
            {
                // Only the owner code, name, two phones, email and function are copied. The other
                // fields are blank strings.
                contatosTemp.Add(new ContatosBase
                {
                    COD_PESSOA_LEGADO = contato.CodPessoaLegado,
                    NOME = contato.Nome,
                    FONE_1 = contato.Telefone1,
                    FONE_2 = contato.Telefone2,
                    CELULAR = "",
                    FAX = "",
                    EMAIL = contato.Email,
                    SKYPE = "",
                    SETOR = "",
                    FUNCAO = contato.Funcao,
                    NASCIMENTO = "",
                    OBSERVACOES = ""
                });
            }

            return contatosTemp;
        }
    }
}
