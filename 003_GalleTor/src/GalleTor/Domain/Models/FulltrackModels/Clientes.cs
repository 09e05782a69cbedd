using Newtonsoft.Json;

using System;

namespace GalleTor.Domain.Models.FulltrackModels
{
    /// <summary>
    /// Fulltrack customer; Contato has no JSON mapping and is attached after loading, matched by
    /// CodPessoaLegado against ID.
    /// </summary>
    public class Clientes
    {
        /// <summary>
        ///  Código da pessoa legado.
        /// </summary>
        [JsonProperty("ras_cli_id")]
        public string ID { get; set; }

        /// <summary>
        /// Nome Fantasia.
        /// </summary>
        [JsonProperty("ras_cli_desc")]
        public string NomeFantasia { get; set; }

        /// <summary>
        /// Razão Social.
        /// </summary>
        [JsonProperty("ras_cli_razao")]
        public string RazaoSocial { get; set; }

        /// <summary>
        /// Endereço.
        /// </summary>
        [JsonProperty("ras_cli_endereco")]
        public string Endereco { get; set; }

        /// <summary>
        /// Bairro.
        /// </summary>
        [JsonProperty("ras_cli_bairro")]
        public string Bairro { get; set; }

        /// <summary>
        /// Código de Endereçamento Postal.
        /// </summary>
        [JsonProperty("ras_cli_cep")]
        public string Cep { get; set; }

        /// <summary>
        /// Unidade Federativa em sigla.
        /// </summary>
        [JsonProperty("ras_cli_uf")]
        public string Estado { get; set; }

        /// <summary>
        /// Cidade.
        /// </summary>
        [JsonProperty("ras_cli_cidade")]
        public string Cidade { get; set; }

        /// <summary>
        /// CPF/CNPJ do cliente.
        /// </summary>
        [JsonProperty("ras_cli_cnpj")]
        public string CpfCnpj { get; set; }

        /// <summary>
        ///  Data de cadastro do cliente no sistema atual.
        /// </summary>
        [JsonProperty("ras_cli_data_cadastro")]
        public DateTime DataCadastro { get; set; }

        /// <summary>
        /// Not mapped to JSON; null until filled by code.
        /// </summary>
        public Contato Contato { get; set; }
    }

    /// <summary>
    /// Fulltrack contact; CodPessoaLegado holds the ras_cli_id of the customer it belongs to.
    /// </summary>
    public class Contato
    {
        /// <summary>
        /// Nome do contato.
        /// </summary>
        [JsonProperty("ras_ccn_contato")]
        public string Nome { get; set; }

        /// <summary>
        /// Número de telefone adicional do contato.
        /// </summary>
        [JsonProperty("ras_ccn_num_telefone")]
        public string Telefone1 { get; set; }

        /// <summary>
        /// Número de telefone alternativo do contato.
        /// </summary>
        [JsonProperty("ras_ccn_num_celular")]
        public string Telefone2 { get; set; }

        /// <summary>
        /// Endereço principal de e-mail do contato.
        /// </summary>
        [JsonProperty("ras_ccn_email")]
        public string Email { get; set; }

        /// <summary>
        /// Método que descreve a função na qual o cliente atua no contato específico.
        /// </summary>
        [JsonProperty("ras_ccn_obs")]
        public string Funcao { get; set; }

        /// <summary>
        /// Código da Pessoa Legado.
        /// </summary>
        [JsonProperty("ras_ucc_id_cliente")]
        public string CodPessoaLegado { get; set; }
    }
}
