using System.Collections.Generic;

namespace GalleTor.Domain.Models.FulltrackModels
{
    /// <summary>
    /// Wrapper holding the vehicle manufacturers list; the constructor starts it empty, so reading
    /// it never finds null unless something assigns null.
    /// </summary>
    public class Fabricante
    {
        public Fabricante() => ListDados = new List<DadosFabricante>();

        public List<DadosFabricante> ListDados { get; set; }
    }

    public class DadosFabricante
    {
        /// <summary>
        /// Código do Fabricante.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ras_vfb_id")]
        public string Id { get; set; }

        /// <summary>
        /// Nome do Fabricante
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ras_vfb_descricao")]
        public string Nome { get; set; }

        /// <summary>
        /// Tipo do veículo.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ras_vfb_tipo")]
        public int? IdTipo { get; set; }
    }
}
