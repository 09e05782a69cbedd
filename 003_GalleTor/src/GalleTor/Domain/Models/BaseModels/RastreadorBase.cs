/*
 * One tracking device, linked to a vehicle by COD_VEICULO_LEGADO and to a client by
 * COD_PESSOA_LEGADO, with model, version and registration date as strings.
 */
namespace GalleTor.Domain.Models.BaseModels
{
    public class RastreadorBase
    {
        public string COD_RASTREADOR_LEGADO { get; set; }
        public string ID_RASTREADOR { get; set; }
        public string MODELO { get; set; }
        public string DATA_CADASTRO { get; set; }
        public string COD_VEICULO_LEGADO { get; set; }
        public string COD_PESSOA_LEGADO { get; set; }
        public string ID_VERSAO { get; set; }
        public string COD_RASTREAMENTO { get; set; }
    }
}
