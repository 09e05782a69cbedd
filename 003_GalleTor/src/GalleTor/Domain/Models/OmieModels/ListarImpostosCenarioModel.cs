/*
 * Defines the JSON shapes for a tax-scenario lookup. ListarImpostosCenarioModel is the request
 * carrying a customer code and a product code, and TributacaoModel is a result record that nests
 * its tax rates and codes in ImpostosModel. Newtonsoft.Json uses each JsonProperty name as the
 * wire key, so C# property names can change freely but the attribute strings must match the remote
 * API exactly. The classes hold no logic: keys missing from a reply leave numbers at zero and
 * strings and objects null.
 */
using Newtonsoft.Json;

namespace GalleTor.Domain.Models.OmieModels

{
    public class ListarImpostosCenarioModel
    {
        /// <summary>
        /// Both codes are sent as strings, even though TributacaoModel reads the same keys back as
        /// long. Newtonsoft.Json writes them as quoted JSON strings.
        /// </summary>
        [JsonProperty("codigo_cliente_omie")]
        public string CodigoClienteOmie { get; set; }
        [JsonProperty("codigo_produto")]
        public string CodigoProduto { get; set; }
    }

    /// <summary>
    /// Result record for one customer and product pairing. Impostos stays null if the reply omits
    /// the impostos key.
    /// </summary>
    public class TributacaoModel
    { 
        /// <summary>
        /// These long fields accept JSON numbers or numeric strings. A non-numeric value makes
        /// deserialization throw.
        /// </summary>
        [JsonProperty("codigo_empresa")]
        public long CodigoEmpresa { get; set; }
        [JsonProperty("codigo_cenario")]
        public long CodigoCenario { get; set; }
        [JsonProperty("codigo_cliente_omie")]
        public long CodigoClienteOmie { get; set; }
        [JsonProperty("codigo_cliente_integracao")]
        public string CodigoClienteIntegracao { get; set; }
        [JsonProperty("codigo_produto")]
        public long CodigoProduto { get; set; }
        [JsonProperty("codigo_produto_integracao")]
        public string CodigoProdutoIntegracao { get; set; }
        [JsonProperty("codigo")]
        public string Codigo { get; set; }
        [JsonProperty("ncm")]
        public string Ncm { get; set; }
        /// <summary>
        /// Nullable, so an absent or null consumo_final stays null instead of becoming false,
        /// unlike ContribuinteCliente.
        /// </summary>
        [JsonProperty("consumo_final")]
        public bool? ConsumoFinal { get; set; }
        [JsonProperty("uf_cliente")]
        public string UfCliente { get; set; }
        [JsonProperty("uf_empresa")]
        public string UfEmpresa { get; set; }
        [JsonProperty("cnae_cliente")]
        public string CnaeCliente { get; set; }
        /// <summary>
        /// Non-nullable, so a missing key leaves false and a JSON null for it makes Newtonsoft.Json
        /// throw.
        /// </summary>
        [JsonProperty("contribuinte_cliente")]
        public bool ContribuinteCliente { get; set; }
        [JsonProperty("impostos")]
        public ImpostosModel Impostos { get; set; }
    }

    public class ImpostosModel
    {
        /// <summary>
        /// Decimal rates default to 0 when their key is absent, so after deserialization a zero
        /// rate and a missing one cannot be told apart.
        /// </summary>
        [JsonProperty("al_icms_interes_destino")]
        public decimal AlIcmsInteresDestino { get; set; }
        [JsonProperty("al_icms_interes_fcp")]
        public decimal AlIcmsInteresFcp { get; set; }
        [JsonProperty("al_icms_interes_partilha")]
        public decimal AlIcmsInteresPartilha { get; set; }
        [JsonProperty("al_icms_interestadual")]
        public decimal AlIcmsInterestadual { get; set; }
        [JsonProperty("aliquota_cofins")]
        public decimal AliquotaCofins { get; set; }
        [JsonProperty("aliquota_cofins_st")]
        public decimal AliquotaCofinsSt { get; set; }
        [JsonProperty("aliquota_icms")]
        public decimal AliquotaIcms { get; set; }
        [JsonProperty("aliquota_icms_op")]
        public decimal AliquotaIcmsOp { get; set; }
        [JsonProperty("aliquota_icms_simples")]
        public decimal AliquotaIcmsSimples { get; set; }
        [JsonProperty("aliquota_ipi")]
        public decimal AliquotaIpi { get; set; }
        [JsonProperty("aliquota_pis")]
        public decimal AliquotaPis { get; set; }
        [JsonProperty("aliquota_pis_st")]
        public decimal AliquotaPisSt { get; set; }
        [JsonProperty("aliquota_st")]
        public decimal AliquotaSt { get; set; }
        [JsonProperty("carga_media_mt")]
        public decimal CargaMediaMt { get; set; }
        /// <summary>
        /// Tax classification codes are kept as strings, so their text is stored as received rather
        /// than as numbers.
        /// </summary>
        [JsonProperty("cfop")]
        public string Cfop { get; set; }
        [JsonProperty("csosn")]
        public string Csosn { get; set; }
        [JsonProperty("cst_cofins")]
        public string CstCofins { get; set; }
        [JsonProperty("cst_icms")]
        public string CstIcms { get; set; }
        [JsonProperty("cst_ipi")]
        public string CstIpi { get; set; }
        [JsonProperty("cst_pis")]
        public string CstPis { get; set; }
        [JsonProperty("enq_ipi")]
        public string EnqIpi { get; set; }
        /// <summary>
        /// IdPautaIcms is an int while the other numeric values are decimal, so it cannot hold a
        /// fraction.
        /// </summary>
        [JsonProperty("id_pauta_icms")]
        public int IdPautaIcms { get; set; }
        [JsonProperty("inf_adicional_item")]
        public string InfAdicionalItem { get; set; }
        [JsonProperty("inf_adicional_nf")]
        public string InfAdicionalNf { get; set; }
        /// <summary>
        /// Margins and base reductions are plain decimals with no range check, so whatever the
        /// reply holds, including negatives, is stored as is.
        /// </summary>
        [JsonProperty("margem_cofins_st")]
        public decimal MargemCofinsSt { get; set; }
        [JsonProperty("margem_pis_st")]
        public decimal MargemPisSt { get; set; }
        [JsonProperty("margem_st")]
        public decimal MargemSt { get; set; }
        [JsonProperty("modalidade_bc_icms")]
        public string ModalidadeBcIcms { get; set; }
        [JsonProperty("modalidade_bc_st")]
        public string ModalidadeBcSt { get; set; }
        [JsonProperty("motivo_desoneracao_icms")]
        public string MotivoDesoneracaoIcms { get; set; }
        /// <summary>
        /// These flag-like values are kept as raw strings, not booleans, so callers compare the
        /// text themselves.
        /// </summary>
        [JsonProperty("nao_gera_conta_receb")]
        public string NaoGeraContaReceb { get; set; }
        [JsonProperty("nao_mov_estoque")]
        public string NaoMovEstoque { get; set; }
        [JsonProperty("perc_diferimento_icms")]
        public decimal PercDiferimentoIcms { get; set; }
        [JsonProperty("perc_fcp_icms")]
        public decimal PercFcpIcms { get; set; }
        [JsonProperty("perc_fcp_st")]
        public decimal PercFcpSt { get; set; }
        [JsonProperty("reducao_bc_cofins")]
        public decimal ReducaoBcCofins { get; set; }
        [JsonProperty("reducao_bc_icms")]
        public decimal ReducaoBcIcms { get; set; }
        [JsonProperty("reducao_bc_ipi")]
        public decimal ReducaoBcIpi { get; set; }
        [JsonProperty("reducao_bc_pis")]
        public decimal ReducaoBcPis { get; set; }
        [JsonProperty("reducao_bc_st")]
        public decimal ReducaoBcSt { get; set; }
        /// <summary>
        /// Calculation types are kept as text. Nothing in these models maps them to an enum, so
        /// unknown values pass through unchanged.
        /// </summary>
        [JsonProperty("tipo_calculo_cofins")]
        public string TipoCalculoCofins { get; set; }
        [JsonProperty("tipo_calculo_cofins_st")]
        public string TipoCalculoCofinsSt { get; set; }
        [JsonProperty("tipo_calculo_ipi")]
        public string TipoCalculoIpi { get; set; }
        [JsonProperty("tipo_calculo_pis")]
        public string TipoCalculoPis { get; set; }
        [JsonProperty("tipo_calculo_pis_st")]
        public string TipoCalculoPisSt { get; set; }
        [JsonProperty("valor_pauta_icms")]
        public decimal ValorPautaIcms { get; set; }
        [JsonProperty("valor_trib_cofins")]
        public decimal ValorTribCofins { get; set; }
        [JsonProperty("valor_trib_cofins_st")]
        public decimal ValorTribCofinsSt { get; set; }
        [JsonProperty("valor_trib_ipi")]
        public decimal ValorTribIpi { get; set; }
        [JsonProperty("valor_trib_pis")]
        public decimal ValorTribPis { get; set; }
        [JsonProperty("valor_trib_pis_st")]
        public decimal ValorTribPisSt { get; set; }
        [JsonProperty("zera_mva_cf")]
        public string ZeraMvaCf { get; set; }
    }
}
