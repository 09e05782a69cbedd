/*
 * Holds one service row as four strings (contract number, service name, value and date) with no
 * logic.
 */
namespace GalleTor.Domain.Models.EuGestorModels.BaseModels
{
    public class ServicosMensaisEG
    {
        public string NumeroContrato { get; set; }
        public string NomeServico { get; set; }
        public string ValorServico { get; set; }
        public string DataPrestacao { get; set; }
    }
}
