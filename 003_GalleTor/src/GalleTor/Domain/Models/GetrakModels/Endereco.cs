using Newtonsoft.Json;

namespace GalleTor.Domain.Models.GetrakModels
{
    /// <summary>
    /// Address nested in a Getrak Cliente under "endereco"; all fields are strings, so CEP and
    /// Numero keep any formatting or leading zeros from the source.
    /// </summary>
    public class Endereco
    {
        /// <summary>
        /// Endereço do cliente.
        /// </summary>
        [JsonProperty("logradouro")]
        public string Logradouro { get; set; }

        /// <summary>
        /// Número do endereço do cliente.
        /// </summary>
        [JsonProperty("numero")]
        public string Numero { get; set; }

        /// <summary>
        /// CEP do endereço do cliente.
        /// </summary>
        [JsonProperty("cep")]
        public string CEP { get; set; }

        /// <summary>
        /// Cidade do endereço do cliente.
        /// </summary>
        [JsonProperty("cidade")]
        public string Cidade { get; set; }

        /// <summary>
        /// Unidade Federativa do endereço do cliente.
        /// </summary>
        [JsonProperty("uf")]
        public string UF { get; set; }

        /// <summary>
        /// Complemento do endereço do cliente.
        /// </summary>
        [JsonProperty("complemento")]
        public string Complemento { get; set; }

        /// <summary>
        /// Bairro do endereço do cliente.
        /// </summary>
        [JsonProperty("bairro")]
        public string Bairro { get; set; }
    }
}
