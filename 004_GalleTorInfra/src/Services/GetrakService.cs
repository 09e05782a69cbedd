/*
 * Pulls customers, sub-customers, vehicles, equipment and their links from a remote REST API
 * through RestSharp, then maps them into the flat *Base records that MontaModulos bundles into a
 * ModulosBase. Every fetch goes through EnviaRequisicao, which gets a bearer token from a
 * client-credentials endpoint on first use, caches it in _tokenInside with a local expiry time and
 * reuses it until that time passes. Each fetch method reads its endpoint in pages of 100 until a
 * page comes back empty. The mapping methods join equipment to vehicles by module code and
 * vehicles to customers by vehicle ID, using the customer and sub-customer link lists.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using GalleTor.Domain.Enums.GetrakEnums;
using GalleTor.Domain.Models.BaseModels;
using GalleTor.Domain.Models.GetrakModels;
using GalleTor.Shared.Utils;
using RestSharp;

namespace GalleTor.Infra.Services
{
    /// <summary>
    /// One instance keeps one cached token, so reusing the instance avoids a token request per
    /// fetch; the cache has no locking.
    /// </summary>
    public class GetrakService
    {
        private readonly string _baseUrl;
        /// <summary>
        /// Sent as the sistema query value on every endpoint URL built by the fetch methods.
        /// </summary>
        private readonly string _sistema;

        /// <summary>
        /// Null until the first request; holds the "Bearer "-prefixed token and its computed
        /// expiry, shared by all fetch methods.
        /// </summary>
        private ControleToken _tokenInside;

        /// <summary>
        /// Only stores settings; no network call happens until the first fetch.
        /// </summary>
        public GetrakService(string baseUrl, string sistema)
        {
            _baseUrl = baseUrl;
            _sistema = sistema;
        }

        /// <summary>
        /// Sent as the Authorization header of the token request only; data requests use the bearer
        /// token instead.
        /// </summary>
        private string _tokenBase => "Basic <GETRAK_CLIENT_CREDENTIALS>";

        /// <summary>
        /// Replaces _tokenInside with a fresh token; called by EnviaRequisicao when no token is
        /// cached or the cached one has expired.
        /// </summary>
        private void DefineTokenInside()
        {
            var clientToken = new RestClient();

            // The token endpoint comes from app settings when present, otherwise from the built-in
            // default.
            clientToken.BaseUrl = new Uri(ConfigurationManager.AppSettings["GetrakTokenUrl"] ?? "https://api.getrak.com/newkoauth/oauth/token?grant_type=client_credentials");

            var requestToken = new RestRequest();
            requestToken.AddHeader("Content-Type", "application/x-www-form-urlencoded;charset=UTF-8");
            requestToken.AddHeader("Authorization", _tokenBase);

            // POST with an empty form body; the grant type travels in the URL query.
            var responseToken = clientToken.Execute(requestToken, Method.POST);
            // A failed token call throws here, so _tokenInside keeps its previous value.
            if (!responseToken.IsSuccessful)
                throw new Exception(
                    $"A requisição retornou com problemas: \r\n " +
                    $"{responseToken.StatusCode} - {responseToken.ErrorException}");
            // The response is deserialized as a list, and only its first entry is used as the
            // token.
            var tokens = Funcoes.DeserializaObjeto<ControleToken>(responseToken);

            _tokenInside = tokens.FirstOrDefault();
            // The prefix is stored once so every later request can copy Token straight into the
            // Authorization header.
            _tokenInside.Token = "Bearer " + _tokenInside.Token;
            // Expiry is local time plus the lifetime in seconds; for example, 3600 issued at
            // 10:00:00 expires at 11:00:00.
            _tokenInside.Vencimento = DateTime.Now.AddSeconds(_tokenInside.TempoExpiracao);
        }

        /// <summary>
        /// Sends one request with the cached token and returns the body as a List&lt;T&gt;; the
        /// client already carries the full URL, and parametros supplies the extra parameters.
        /// </summary>
        private List<T> EnviaRequisicao<T>(RestClient client, Method metodo, object parametros)
        {
            try
            {
                if (_tokenInside == null)
                {
                    DefineTokenInside();
                }
                else if (_tokenInside.Vencimento < DateTime.Now)
                {
                    DefineTokenInside();
                }

                var request = new RestRequest();

                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", _tokenInside.Token);
                // Each property of the anonymous parameter object becomes a request parameter; for
                // GET, RestSharp sends these in the query string.
                AddParametros(request, parametros);

                var response = client.Execute(request, metodo);

                // A non-success status or transport error throws, which stops any paging loop in
                // the calling method.
                if (!response.IsSuccessful)
                    throw new Exception(
                        $"A requisição retornou com problemas: \r\n " +
                        $"{response.StatusCode} - {response.ErrorException}");
                
                return Funcoes.DeserializaObjeto<T>(response);
            }
            catch (Exception e)
            {
                // Token and request failures both surface to callers as a plain Exception carrying
                // the original message and Source.
                throw new Exception(e.Message) { Source = e.Source };
            }
        }

        /// <summary>
        /// Paging: offset 0, 100, 200, ... until a page is empty. With 250 customers, offsets 0,
        /// 100 and 200 return 100, 100 and 50 records, and offset 300 returns none, so four
        /// requests are made. A short page does not end the loop; only an empty one does.
        /// </summary>
        public List<Cliente> BuscaClientesGetrak()
        {
            var client = new RestClient { BaseUrl = new Uri(_baseUrl + $"/clientes/integracao?sistema={_sistema}") };
            List<Cliente> response;
            var retorno = new List<Cliente>();
            var i = 0;
            do
            {
                response = EnviaRequisicao<Cliente>(client, Method.GET,
                    new { tamanho_bloco = "100", posicao_inicial = i.ToString() });
                retorno.AddRange(response);
                i += 100;
            } while (response.Count != 0);

            return retorno;
        }

        public List<SubCliente> BuscaSubClientesGetrak()
        {
            var client = new RestClient { BaseUrl = new Uri(_baseUrl + $"/subclientes/integracao?sistema={_sistema}") };
            List<SubCliente> response;
            var retorno = new List<SubCliente>();
            var i = 0;
            do
            {
                response = EnviaRequisicao<SubCliente>(client, Method.GET,
                    new { tamanho_bloco = "100", posicao_inicial = i.ToString() });
                retorno.AddRange(response);
                i += 100;
            } while (response.Count != 0);

            return retorno;
        }

        public List<Veiculo> BuscaVeiculosGetrak()
        {
            var client = new RestClient { BaseUrl = new Uri(_baseUrl + $"/veiculos/integracao?sistema={_sistema}") };

            var i = 0;
            List<Veiculo> response;
            var retorno = new List<Veiculo>();
            do
            {
                response = EnviaRequisicao<Veiculo>(client, Method.GET,
                    new { tamanho_bloco = "100", posicao_inicial = i.ToString() });
                retorno.AddRange(response);
                i += 100;
            } while (response.Count != 0);

            return retorno;
        }

        /// <summary>
        /// Same paging as the other fetches, against the suspended-vehicles endpoint; MontaModulos
        /// appends these vehicles after the active ones.
        /// </summary>
        public List<Veiculo> BuscaVeiculosDesativados()
        {
            var client = new RestClient { BaseUrl = new Uri(_baseUrl + $"/veiculos/suspender/integracao?sistema={_sistema}") };
            List<Veiculo> response;
            var retorno = new List<Veiculo>();
            var i = 0;
            do
            {
                response = EnviaRequisicao<Veiculo>(client, Method.GET,
                    new { tamanho_bloco = "100", posicao_inicial = i.ToString() });
                retorno.AddRange(response);
                i += 100;
            } while (response.Count != 0);

            return retorno;

        }

        /// <summary>
        /// Runs two full paging passes, first for associated equipment (Y) and then for
        /// unassociated (N), and concatenates them in that order.
        /// </summary>
        public List<Equipamento> BuscaRastreadoresGetrak()
        {
            var client = new RestClient { BaseUrl = new Uri(_baseUrl + $"/equipamentos/integracao?sistema={_sistema}") };
            List<Equipamento> response;
            var retorno = new List<Equipamento>();
            var i = 0;
            do
            {
                response = EnviaRequisicao<Equipamento>(client, Method.GET,
                    new { tamanho_bloco = "100", posicao_inicial = i.ToString(), equipamentoAssociado= "Y" });
                retorno.AddRange(response);
                i += 100;
            } while (response.Count != 0);

            // The offset must restart at 0 for the second filter, or the N pass would skip its
            // first pages.
            i = 0;
            do
            {
                response = EnviaRequisicao<Equipamento>(client, Method.GET,
                    new { tamanho_bloco = "100", posicao_inicial = i.ToString(), equipamentoAssociado = "N" });
                retorno.AddRange(response);
                i += 100;
            } while (response.Count != 0);

            return retorno;
        }

        public List<VeiculosCliente> BuscaVeiculosClienteGetrak()
        {
            var client = new RestClient { BaseUrl = new Uri(_baseUrl + $"/veiculos/clientes/integracao?sistema={_sistema}") };
            List<VeiculosCliente> response;
            var retorno = new List<VeiculosCliente>();
            var i = 0;
            do
            {
                response = EnviaRequisicao<VeiculosCliente>(client, Method.GET,
                    new { tamanho_bloco = "100", posicao_inicial = i.ToString() });
                retorno.AddRange(response);
                i += 100;
            } while (response.Count != 0);

            return retorno;
        }

        public List<VeiculosSubCliente> BuscaVeiculosSubClientesGetrak()
        {
            var client = new RestClient { BaseUrl = new Uri(_baseUrl + $"/veiculos/subclientes/integracao?sistema={_sistema}") };
            List<VeiculosSubCliente> response;
            var retorno = new List<VeiculosSubCliente>();
            var i = 0;
            do
            {
                response = EnviaRequisicao<VeiculosSubCliente>(client, Method.GET,
                    new { tamanho_bloco = "100", posicao_inicial = i.ToString() });
                retorno.AddRange(response);
                i += 100;
            } while (response.Count != 0);

            return retorno;
        }

        /// <summary>
        /// Maps each customer one-to-one. ID feeds both legacy and tracking codes, and Nome fills
        /// both name fields. DATA_CADASTRO is today's local date as yyyy-MM-dd. Every customer must
        /// carry an Endereco, because its fields are read directly.
        /// </summary>
        public List<ClienteBase> ClienteParaClienteBase(List<Cliente> clientes)
        {
            var retorno = new List<ClienteBase>();
            foreach (var cliente in clientes)
            {
                retorno.Add(new ClienteBase
                {
                    CNPJ_CPF = cliente.CNPJ,
                    OBSERVACOES = cliente.Descricao,
                    EMAIL = cliente.Email,
                    EMAIL_COBRANCA = cliente.Email2,
                    ENDERECO_MONITORAMENTO = cliente.Endereco.Logradouro,
                    NUM_ENDERECO_MONITORAMENTO = cliente.Endereco.Numero,
                    CEP_ENDERECO_MONITORAMENTO = cliente.Endereco.CEP,
                    CIDADE_ENDERECO_MONITORAMENTO = cliente.Endereco.Cidade,
                    UF_ENDERECO_MONITORAMENTO = cliente.Endereco.UF,
                    REFERENCIA_ENDERECO_MONITORAMENTO = cliente.Endereco.Complemento,
                    BAIRRO_ENDERECO_MONITORAMENTO = cliente.Endereco.Bairro,
                    COD_PESSOA_LEGADO = cliente.ID,
                    NOME_FANTASIA = cliente.Nome,
                    NOME_RAZAO = cliente.Nome,
                    CELULAR = cliente.Celular,
                    DATA_CADASTRO = DateTime.Now.ToString("yyyy-MM-dd"),
                    COD_RASTREAMENTO = cliente.ID
                });
            }
            return retorno;
        }
        /// <summary>
        /// Same field mapping as ClienteParaClienteBase, plus CLIENTE_MESTRE taken from the
        /// sub-customer's parent Cliente value.
        /// </summary>
        public List<ClienteBase> SubClienteParaClienteBase(List<SubCliente> subClientes, int ultimoCodCliente)
        {
            var retorno = new List<ClienteBase>();
            foreach (var cliente in subClientes)
            {
                ultimoCodCliente++;
                retorno.Add(new ClienteBase
                {
                    CNPJ_CPF = cliente.CNPJ,
                    OBSERVACOES = cliente.Descricao,
                    EMAIL = cliente.Email,
                    EMAIL_COBRANCA = cliente.Email2,
                    ENDERECO_MONITORAMENTO = cliente.Endereco.Logradouro,
                    NUM_ENDERECO_MONITORAMENTO = cliente.Endereco.Numero,
                    CEP_ENDERECO_MONITORAMENTO = cliente.Endereco.CEP,
                    CIDADE_ENDERECO_MONITORAMENTO = cliente.Endereco.Cidade,
                    UF_ENDERECO_MONITORAMENTO = cliente.Endereco.UF,
                    REFERENCIA_ENDERECO_MONITORAMENTO = cliente.Endereco.Complemento,
                    BAIRRO_ENDERECO_MONITORAMENTO = cliente.Endereco.Bairro,
                    COD_PESSOA_LEGADO = cliente.ID,
                    NOME_FANTASIA = cliente.Nome,
                    NOME_RAZAO = cliente.Nome,
                    CELULAR = cliente.Celular,
                    DATA_CADASTRO = DateTime.Now.ToString("yyyy-MM-dd"),
                    CLIENTE_MESTRE = cliente.Cliente,
                    COD_RASTREAMENTO = cliente.ID
                });
            }
            return retorno;
        }

        /// <summary>
        /// Builds one chip per equipment item, in input order. COD_CHIP_LEGADO is the 1-based
        /// position. The phone number is stripped of parentheses, dashes and spaces: "(11)
        /// 9876-5432" becomes "1198765432", which gives DDD "11" and LINHA "98765432". An empty
        /// number, or one with a single character left, yields empty DDD and LINHA.
        /// </summary>
        public List<ChipBase> ChipParaChipBase(List<Equipamento> equipamentos, List<VeiculosCliente> vinculoClientes, List<VeiculosSubCliente> vinculoSubClientes)
        {
            var retorno = new List<ChipBase>();
            var i = 0;
            foreach (var equipamento in equipamentos)
            {
                try
                {
                    // Incremented before use, so numbering starts at 1.
                    // RastreadorParaRastreadorBase numbers the same list the same way, so each
                    // chip code matches its tracker code.
                    i++;
                    retorno.Add(new ChipBase
                    {
                        DDI = "55",
                        DDD = !string.IsNullOrEmpty(equipamento.Chip.Celular)
                            ? equipamento.Chip.Celular.Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "").Length > 1
                                ? equipamento.Chip.Celular.Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "")
                                    .Substring(0, 2)
                                : ""
                            : "",
                        SERIAL = equipamento.Chip.NumeroChip,
                        OPERADORA = equipamento.Chip.Operadora,
                        TIPO_VINCULO = "V",
                        LINHA = !string.IsNullOrEmpty(equipamento.Chip.Celular)
                            ? equipamento.Chip.Celular.Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "").Length > 1
                                ? equipamento.Chip.Celular.Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "")
                                    .Substring(2)
                                : ""
                            : "",
                        COD_CHIP_LEGADO = i.ToString(),
                        COD_VEICULO_LEGADO = vinculoClientes.Where(x => x.Modulo == equipamento.Modulo).Select(x => x.IdVeiculo).FirstOrDefault() ??
                                             vinculoSubClientes.Where(x => x.Modulo == equipamento.Modulo).Select(x => x.IdVeiculo).FirstOrDefault()
                    });
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            return retorno;
        }

        /// <summary>
        /// Maps each vehicle and finds its owner by vehicle ID, first in the customer links and
        /// then in the sub-customer links. ANO keeps the last two digits of each year after
        /// left-padding to four: Ano "2015" with AnoModelo "2016" gives "15/16", with an empty
        /// AnoModelo "15/15", and Ano "5" gives "05/05". VEICULO_ATIVO is "SIM" only for a trimmed,
        /// case-insensitive "Y". Ativo must not be null.
        /// </summary>
        public List<VeiculoBase> VeiculoParaVeiculoBase(List<Veiculo> veiculos, List<VeiculosCliente> vinculoClientes,
            List<VeiculosSubCliente> vinculoSubClientes, List<ClienteBase> clientes)
        {
            var retorno = new List<VeiculoBase>();

            foreach (var veiculo in veiculos)
            {
                
                retorno.Add(new VeiculoBase
                {
                    ANO = !string.IsNullOrEmpty(veiculo.Ano) ? veiculo.Ano.PadLeft(4, '0').Substring(2) + "/" + (!string.IsNullOrEmpty(veiculo.AnoModelo) ? veiculo.AnoModelo.PadLeft(4, '0').Substring(2) : veiculo.Ano.PadLeft(4, '0').Substring(2)) : "",
                    CHASSIS = veiculo.Chassi,
                    COD_PESSOA_LEGADO = vinculoClientes.Where(x => x.IdVeiculo == veiculo.Id)
                        .Select(x => x.Cliente).FirstOrDefault() ??
                                        vinculoSubClientes.Where(x => x.IdVeiculo == veiculo.Id)
                                            .Select(x => x.Cliente).FirstOrDefault(),
                    COD_VEICULO_LEGADO = veiculo.Id,
                    COMBUSTIVEL = ObterTipoCombustivel(string.IsNullOrEmpty(veiculo.Combustivel) ? "" : veiculo.Combustivel),
                    COR = veiculo.Cor,
                    DATA_INCLUSAO = DateTime.Now.ToString("yyyy-MM-dd"),
                    MODELO = veiculo.Modelo,
                    OBSERVACOES = veiculo.Descricao,
                    PLACA = veiculo.Placa,
                    RENAVAM = veiculo.Renavam,
                    TIPO_VEICULO = ObterTipoVeiculo(veiculo.TipoVeiculo),
                    VEICULO_ATIVO = veiculo.Ativo.Trim().ToUpper().Equals("Y") ? "SIM" : "NAO",
                    COD_RASTREAMENTO = veiculo.Id
                });
            }

            return retorno;
        }

         /// <summary>
         /// Splits each module code into a version prefix and a tracker ID. "XY0450" gives
         /// ID_VERSAO "XY", ID_RASTREADOR "0450" and COD_RASTREAMENTO "450". A code with no numeric
         /// tail gets an empty version and keeps the whole code as the ID. The vehicle is found by
         /// module in customer links, then sub-customer links. MODELO falls back to Nome when there
         /// is no version description.
         /// </summary>
         public List<RastreadorBase> RastreadorParaRastreadorBase(List<Equipamento> equipamentos, List<VeiculosCliente> vinculoClientes, List<VeiculosSubCliente> vinculoSubClientes, List<ClienteBase> clientes, List<VeiculoBase> veiculos)
         {
             var retorno = new List<RastreadorBase>();

             var i = 0;
             foreach (var equipamento in equipamentos)
             {
                 i++;
                 var idVersao = ObterIdVersao(equipamento.Modulo);
                 // Substring works because ObterIdVersao always returns a prefix of Modulo, or an
                 // empty string.
                 var idRastreador = equipamento.Modulo.Substring(idVersao.Length);
                 retorno.Add(new RastreadorBase
                 {
                     COD_RASTREADOR_LEGADO = i.ToString(),
                     DATA_CADASTRO = DateTime.Now.ToString("yyyy-MM-dd"),
                     COD_VEICULO_LEGADO = vinculoClientes.Where(x => x.Modulo == equipamento.Modulo).Select(x =>
                                              x.IdVeiculo).FirstOrDefault() ??
                                          vinculoSubClientes.Where(x => x.Modulo == equipamento.Modulo)
                                              .Select(x => x.IdVeiculo).FirstOrDefault(),
                     MODELO = equipamento.Versao?.Descricao ?? equipamento.Nome,
                     ID_RASTREADOR = idRastreador,
                     ID_VERSAO = idVersao,
                     COD_RASTREAMENTO = idRastreador.TrimStart('0'),
                 });
             }

             return retorno;
         }



         /// <summary>
         /// Order matters: sub-customers are appended after customers, and deactivated vehicles
         /// after active ones. Chips and trackers are both built from the same Rastreadores list,
         /// so their 1-based legacy codes line up item by item.
         /// </summary>
         public ModulosBase MontaModulos(Modulos modulos)
         {
             var retorno = new ModulosBase();
             retorno.Clientes = ClienteParaClienteBase(modulos.Clientes);
             // Sub-customer codes continue from the highest customer ID: 0 when there are no
             // customers, and an ID that is not an int counts as 0.
             retorno.Clientes.AddRange(SubClienteParaClienteBase(modulos.SubClientes, retorno.Clientes.Select(x => int.TryParse(x.COD_PESSOA_LEGADO, out var codigo) ? codigo : 0).DefaultIfEmpty().Max()));
             retorno.Veiculos = VeiculoParaVeiculoBase(modulos.Veiculos, modulos.VeiculosClientes, modulos.VeiculosSubClientes, retorno.Clientes);
             retorno.Veiculos.AddRange(VeiculoParaVeiculoBase(modulos.VeiculosDesativados, modulos.VeiculosClientes, modulos.VeiculosSubClientes, retorno.Clientes));
             retorno.Chips = ChipParaChipBase(modulos.Rastreadores, modulos.VeiculosClientes, modulos.VeiculosSubClientes);
             retorno.Rastreadores = RastreadorParaRastreadorBase(modulos.Rastreadores, modulos.VeiculosClientes,
                 modulos.VeiculosSubClientes, retorno.Clientes, retorno.Veiculos);

             return retorno;
         }

         /// <summary>
         /// Any enum value not listed, including undefined ones, maps to "Carro".
         /// </summary>
         public string ObterTipoVeiculo(VeiculoEnum veiculo)
         {
             switch (veiculo)
             {
                 case VeiculoEnum.Carro:
                     return "Carro";
                 case VeiculoEnum.Caminhao:
                     return "Caminhao";
                 case VeiculoEnum.Onibus:
                     return "Onibus";
                 case VeiculoEnum.Moto:
                     return "Moto";
                 default:
                     return "Carro";
             }
         }

         /// <summary>
         /// The match is exact and case-sensitive. "Flex" maps to "B"; anything else, including ""
         /// from a missing fuel value and lowercase letters, maps to "G".
         /// </summary>
         public string ObterTipoCombustivel(string combustivel)
         {
             switch (combustivel)
             {
                 case "G":
                     return "G";
                 case "D":
                     return "D";
                 case "Flex":
                     return "B";
                 default:
                     return "G";
             }
         }

         /// <summary>
         /// Reflection reads public properties, so the anonymous objects' property names such as
         /// tamanho_bloco become the parameter names. A null object adds nothing.
         /// </summary>
         private void AddParametros(RestRequest request, object parametros)
         {
             if (parametros == null)
                 return;

             foreach (PropertyInfo prop in parametros.GetType().GetProperties())
                 request.AddParameter(prop.Name, prop.GetValue(parametros));
         }

         /// <summary>
         /// The scan stops at the first index whose remainder parses, so the prefix is as short as
         /// possible. long.TryParse also accepts a leading sign or surrounding spaces, so "AB-12"
         /// gives "AB".
         /// </summary>
         private string ObterIdVersao(string idRastreador)
         {
             string id = null;
             var index = 0;

             while (id == null && index < idRastreador.Length)
             {
                 // Finds the shortest non-numeric prefix: tries index 0, 1, 2, ... until the rest
                 // of the string parses as a long, then returns the part before it. Example:
                 // "AB00123" yields "AB" at index 2, and "00123" yields no version. A value with
                 // no numeric tail has no version either.
                 if (long.TryParse(idRastreador.Substring(index), out long _))
                     id = idRastreador.Substring(0, index);

                 index++;
             }

             // An empty string rather than null lets the caller take its length and splice it
             // without a check.
             return id ?? string.Empty;
         }
     }
}
