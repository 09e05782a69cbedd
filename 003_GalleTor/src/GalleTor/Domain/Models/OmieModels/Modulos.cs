/*
 * Describes the records read from the remote API for each data module: customers with bank data,
 * registration info and tags, bank accounts, payable and receivable entries, and contracts with
 * their items and taxes. Each JsonProperty attribute fixes the wire key Newtonsoft.Json reads, so
 * a renamed key in a reply leaves its property at null or zero without error. Modulos gathers
 * deserialized lists of four of these record types into one object. It has no JSON attributes, so
 * it is written and read under its own property names. Nothing here validates data, and all dates
 * and contract item amounts stay as received text.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GalleTor.Domain.Models.OmieModels
{
    public class Cliente
    {
        /// <summary>
        /// The customer code is a string here, while ContaReceber reads its customer code as long,
        /// so matching the two needs a conversion.
        /// </summary>
        [JsonProperty("codigo_cliente_omie")]
        public string ID { get; set; }

        [JsonProperty("razao_social")]
        public string NomeRazao { get; set; }

        [JsonProperty("nome_fantasia")]
        public string NomeFantasia { get; set; }

        [JsonProperty("cnpj_cpf")]
        public string Cnpjcpf { get; set; }

        [JsonProperty("inscricao_estadual")]
        public string InscricaoEstadual { get; set; }

        [JsonProperty("inscricao_municipal")]
        public string InscricaoMunicipal { get; set; }

        [JsonProperty("endereco")]
        public string Endereco { get; set; }

        [JsonProperty("endereco_numero")]
        public string NumeroEndereco { get; set; }

        [JsonProperty("bairro")]
        public string Bairro { get; set; }

        [JsonProperty("cidade")]
        public string Cidade { get; set; }

        [JsonProperty("estado")]
        public string Estado { get; set; }

        [JsonProperty("cep")]
        public string Cep { get; set; }

        [JsonProperty("complemento")]
        public string Complemento { get; set; }

        /// <summary>
        /// Area codes and numbers are separate strings, and joining them into a full phone number
        /// is left to the caller.
        /// </summary>
        [JsonProperty("telefone1_ddd")]
        public string Fone1DDD { get; set; }

        [JsonProperty("telefone1_numero")]
        public string Fone1 { get; set; }

        [JsonProperty("telefone2_ddd")]
        public string Fone2DDD { get; set; }

        [JsonProperty("telefone2_numero")]
        public string Fone2 { get; set; }

        [JsonProperty("contato")]
        public string NomeContato { get; set; }

        [JsonProperty("fax_ddd")]
        public string FaxDDD { get; set; }

        [JsonProperty("fax_numero")]
        public string Fax { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("tipo_atividade")]
        public string TipoAtividade { get; set; }

        /// <summary>
        /// Nested objects stay null when their key is absent, so code reading DadosBancarios,
        /// Informacoes or TagsTipoCadastro must check for null.
        /// </summary>
        [JsonProperty("dadosBancarios")]
        public DadosBancarios DadosBancarios { get; set; }

        [JsonProperty("observacao")]
        public string Observacoes { get; set; }

        [JsonProperty("info")]
        public Info Informacoes { get; set; }

        [JsonProperty("tags")]
        public List<Tag> TagsTipoCadastro { get; set; }
    }

    public class DadosBancarios
    {
        [JsonProperty("agencia")]
        public string Agencia { get; set; }

        [JsonProperty("codigo_banco")]
        public string CodigoBanco { get; set; }

        [JsonProperty("conta_corrente")]
        public string ContaCorrente { get; set; }
    }

    public class Info
    {
        [JsonProperty("dInc")]
        public string DataCadastro { get; set; }
    }

    /// <summary>
    /// Each tag wraps a single string under the key tag, so a JSON array of such objects maps to
    /// List&lt;Tag&gt;.
    /// </summary>
    public class Tag
    {
        [JsonProperty("tag")]
        public string TagTipoCadastro { get; set; }
    }

    public class ContaCorrente
    {
        [JsonProperty("codigo_agencia")]
        public string CodigoAgencia { get; set; }

        [JsonProperty("codigo_banco")]
        public string CodigoBanco { get; set; }

        [JsonProperty("conta_corrente")]
        public string NumeroConta { get; set; }

        /// <summary>
        /// The account id is the only numeric member, and a non-numeric nCodCC makes
        /// deserialization throw.
        /// </summary>
        [JsonProperty("nCodCC")]
        public long Id { get; set; }
    }

    /// <summary>
    /// Payable entries read their codes as strings, whereas ContaReceber maps the same
    /// codigo_lancamento_omie and codigo_cliente_fornecedor keys to long.
    /// </summary>
    public class ContaPagar
    {
        [JsonProperty("codigo_cliente_fornecedor")]
        public string CodigoClienteFornecedor { get; set; }

        [JsonProperty("codigo_lancamento_omie")]
        public string CodigoLancamentoOmie { get; set; }

        [JsonProperty("data_emissao")]
        public string DataEmissao { get; set; }

        [JsonProperty("data_vencimento")]
        public string DataVencimento { get; set; }

        [JsonProperty("numero_parcela")]
        public string NumeroParcela { get; set; }

        /// <summary>
        /// The document value is decimal and accepts a JSON number or numeric string, while the
        /// dates stay unparsed strings.
        /// </summary>
        [JsonProperty("valor_documento")]
        public decimal ValorDocumento { get; set; }

        [JsonProperty("numero_documento_fiscal")]
        public string NumeroDocumento { get; set; }

        [JsonProperty("status_titulo")]
        public string StatusTitulo { get; set; }
    }

    public class ContaReceber
    {
        [JsonProperty("codigo_lancamento_omie")]
        public long CodigoLancamentoOmie { get; set; }

        [JsonProperty("codigo_cliente_fornecedor")]
        public long CodigoClienteFornecedor { get; set; }

        [JsonProperty("data_emissao")]
        public string DataEmissao { get; set; }

        [JsonProperty("numero_parcela")]
        public string NumeroParcela { get; set; }

        [JsonProperty("data_vencimento")]
        public string DataVencimento { get; set; }

        [JsonProperty("valor_documento")]
        public decimal ValorDocumento { get; set; }

        [JsonProperty("data_previsao")]
        public string DataPrevisao { get; set; }

        /// <summary>
        /// Boleto is null for receivables sent without a boleto object, and only its bank number is
        /// kept.
        /// </summary>
        [JsonProperty("boleto")]
        public Boleto Boleto { get; set; }

        [JsonProperty("numero_documento_fiscal")]
        public string NumeroDocumento { get; set; }

        /// <summary>
        /// IdContaCorrente is a long like ContaCorrente.Id, so the two can be compared directly to
        /// find the receivable's account.
        /// </summary>
        [JsonProperty("id_conta_corrente")]
        public long IdContaCorrente { get; set; }

        [JsonProperty("status_titulo")]
        public string StatusTitulo { get; set; }
    }

    public class Boleto
    {
        [JsonProperty("cNumBancario")]
        public string CNumBancario { get; set; }
    }

    /// <summary>
    /// A contract nests one header, a list of items and one observations object, mirroring the JSON
    /// layout key for key.
    /// </summary>
    public class Contrato
    {
        [JsonProperty("cabecalho")]
        public Cabecalho Cabecalho { get; set; }

        [JsonProperty("itensContrato")]
        public List<ItensContrato> ItensContrato { get; set; }

        [JsonProperty("observacoes")]
        public Observacoes Observacoes { get; set; }
    }

    public class Cabecalho
    {
        [JsonProperty("dVigInicial")]
        public string DVigInicial { get; set; }

        [JsonProperty("nCodCli")]
        public string IdCliente { get; set; }
    }

    public class ItensContrato
    {
        [JsonProperty("itemCabecalho")]
        public ItemCabecalho ItemCabecalho { get; set; }

        [JsonProperty("itemDescrServ")]
        public ItemDescrServ ItemDescrServ { get; set; }

        [JsonProperty("itemImpostos")]
        public ItemImpostos ItemImpostos { get; set; }
    }

    public class ItemCabecalho
    {
        /// <summary>
        /// Quantity, discount and unit price are strings, so totals need parsing first, and the
        /// number format is whatever the reply sent.
        /// </summary>
        [JsonProperty("quant")]
        public string Quant { get; set; }

        [JsonProperty("valorDesconto")]
        public string ValorDesconto { get; set; }

        [JsonProperty("valorUnit")]
        public string ValorUnit { get; set; }
    }

    public class ItemDescrServ
    {
        [JsonProperty("descrCompleta")]
        public string DescrCompleta { get; set; }
    }

    /// <summary>
    /// Rates and retention values are strings. LDeduzIss is a bool that becomes false when missing
    /// and makes deserialization throw on a JSON null.
    /// </summary>
    public class ItemImpostos
    {
        [JsonProperty("aliqCOFINS")]
        public string AliqCofins { get; set; }

        [JsonProperty("aliqCSLL")]
        public string AliqCsll { get; set; }

        [JsonProperty("aliqINSS")]
        public string AliqInss { get; set; }

        [JsonProperty("aliqIR")]
        public string AliqIr { get; set; }

        [JsonProperty("aliqISS")]
        public string AliqIss { get; set; }

        [JsonProperty("aliqPIS")]
        public string AliqPis { get; set; }

        [JsonProperty("lDeduzISS")]
        public bool LDeduzIss { get; set; }

        [JsonProperty("retCOFINS")]
        public string RetCofins { get; set; }

        [JsonProperty("retCSLL")]
        public string RetCsll { get; set; }

        [JsonProperty("retINSS")]
        public string RetInss { get; set; }

        [JsonProperty("retIR")]
        public string RetIr { get; set; }

        [JsonProperty("retISS")]
        public string RetIss { get; set; }

        [JsonProperty("retPIS")]
        public string RetPis { get; set; }
    }

    public class Observacoes
    {
        [JsonProperty("cObsContrato")]
        public string CObsContrato { get; set; }
    }

    /// <summary>
    /// Modulos has no JSON attributes and no initializers, so each list is null until assigned.
    /// </summary>
    public class Modulos
    {
        public List<Cliente> Pessoas { get; set; }
        public List<ContaPagar> ContasPagar { get; set; }
        public List<ContaReceber> ContasReceber { get; set; }
        public List<Contrato> Contratos { get; set; }
    }
}
