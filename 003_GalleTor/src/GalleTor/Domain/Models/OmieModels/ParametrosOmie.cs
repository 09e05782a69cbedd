using Newtonsoft.Json;

namespace GalleTor.Domain.Models.OmieModels
{
    /// <summary>
    /// Request filter for paging through products; Pagina and RegistrosPorPagina are sent as JSON
    /// numbers, while the two flags are strings, so the wire value is whatever text is assigned,
    /// not a bool.
    /// </summary>
    public class ParamProdutos
    {
        /// <summary>
        /// Nº da Página a retornar
        /// </summary>
        [JsonProperty("pagina")]
        public long Pagina { get; set; }

        /// <summary>
        /// Nº de Registros por Página
        /// </summary>
        [JsonProperty("registros_por_pagina")]
        public long RegistrosPorPagina { get; set; }

        /// <summary>
        /// Traz apenas os produtos que foram importados via API
        /// </summary>
        [JsonProperty("apenas_importado_api")]
        public string ApenasImportadoApi { get; set; }

        /// <summary>
        /// Filtrar os produtos apenas como OmiePdv
        /// </summary>
        [JsonProperty("filtrar_apenas_omiepdv")]
        public string FiltrarApenasOmiePdv { get; set; }
    }

    /// <summary>
    /// Only the title code is sent; it is typed as string here although the JSON key name suggests
    /// a numeric code, so no numeric check happens before serialization.
    /// </summary>
    public class ParametroTitulo
    {
        /// <summary>
        /// Código do título gerado pelo Omie
        /// </summary>
        [JsonProperty("nCodTitulo")]
        public string CodigoTitulo { get; set; }
    }
}
