/*
 * Defines the request envelope and the paged response envelope for calls to the remote API.
 * OmieRequest starts with an empty call name and parameter list, which the caller fills before
 * Newtonsoft.Json writes it. OmieResponseModel carries the page number, the total page count and
 * one list per resource, and only the lists whose key appears in the reply get filled.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GalleTor.Domain.Models.OmieModels
{
    /// <summary>
    /// Lists whose key is missing from the reply stay null, and Pagina and TotalPaginas default to
    /// 0 when absent.
    /// </summary>
    public class OmieResponseModel
    {
        [JsonProperty("pagina")]
        public int Pagina { get; set; }

        [JsonProperty("total_de_paginas")]
        public int TotalPaginas { get; set; }

        [JsonProperty("clientes_cadastro")]
        public List<Cliente> ClientesCadastro { get; set; }

        [JsonProperty("conta_pagar_cadastro")]
        public List<ContaPagar> ContasPagar { get; set; }

        [JsonProperty("conta_receber_cadastro")]
        public List<ContaReceber> ContasReceber { get; set; }

        [JsonProperty("contratoCadastro")]
        public List<Contrato> Contratos { get; set; }

        [JsonProperty("titulosEncontrados")]
        public List<PesquisaTitulo> PesquisaTitulos { get; set; }

        [JsonProperty("produto_servico_cadastro")]
        public List<Produto> Produtos { get; set; }
    }

    /// <summary>
    /// The nested types keep header and summary apart as the JSON does: the payment date and bar
    /// code sit under cabecTitulo, and the paid amount sits under resumo.
    /// </summary>
    public class PesquisaTitulo
    {
        [JsonProperty("cabecTitulo")]
        public CabecTitulo Cabecalho { get; set; }

        [JsonProperty("resumo")]
        public Resumo Detalhes { get; set; }

        public class CabecTitulo
        {
            [JsonProperty("dDtPagamento")]
            public string DDtPagamento { get; set; }

            [JsonProperty("cCodigoBarras")]
            public string CodigoBarras { get; set; }
        }

        public class Resumo 
        {
            [JsonProperty("nValPago")]
            public decimal NValPago { get; set; }
        }

    }

    /// <summary>
    /// Every product field, including the unit value and the inactive flag, is a string and is not
    /// converted.
    /// </summary>
    public class Produto
    {
        [JsonProperty("codigo_produto")]
        public string CodProduto { get; set; }

        [JsonProperty("descricao")]
        public string Descricao { get; set; }

        [JsonProperty("unidade")]
        public string Unidade { get; set; }

        [JsonProperty("marca")]
        public string Marca { get; set; }

        [JsonProperty("ncm")]
        public string NCM { get; set; }

        [JsonProperty("ean")]
        public string CodigoBarras { get; set; }

        [JsonProperty("cest")]
        public string Cest { get; set; }
        
        [JsonProperty("inativo")]
        public string Inativo { get; set; }
        
        [JsonProperty("valor_unitario")]
        public string ValorUnitario { get; set; }
        
        [JsonProperty("cst_icms")]
        public string CstProduto { get; set; }
        
        [JsonProperty("csosn_icms")]
        public string CsosnProduto { get; set; }

        [JsonProperty("origem_imposto")]
        public string OrigemImposto { get; set; }

    }

    public class OmieRequest
    {
        [JsonProperty("call")]
        public string Call { get; set; }

        [JsonProperty("app_key")]
        public string AppKey { get; set; }

        [JsonProperty("app_secret")]
        public string AppSecret { get; set; }

        /// <summary>
        /// Params is a list of object, so any parameter shape, such as Param, can be added. It is
        /// serialized as the JSON array param.
        /// </summary>
        [JsonProperty("param")]
        public List<object> Params { get; set; }

        public OmieRequest(string app_key, string app_secret)
        {
            AppKey = app_key;
            AppSecret = app_secret;
            Call = "";
            Params = new List<object>();
        }
    }

    /// <summary>
    /// Paging values are long, and Param is one possible entry for OmieRequest.Params.
    /// </summary>
    public class Param
    {
        [JsonProperty("pagina")]
        public long Pagina { get; set; }

        [JsonProperty("registros_por_pagina")]
        public long RegistrosPorPagina { get; set; }
    }
}
