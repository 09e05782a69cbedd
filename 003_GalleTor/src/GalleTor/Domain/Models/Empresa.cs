/*
 * Pairs a company code with its description and builds a display label from both.
 */
namespace GalleTor.Domain.Models
{
    public class Empresa
    {
        public string CodEmpresa { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// Code "12" with "Matriz" gives "[12] Matriz", and code "0" gives " Matriz". A null or
        /// non-numeric code makes long.Parse throw.
        /// </summary>
        public string EmpresaDescreve { get => (long.Parse(CodEmpresa) > 0 ? "[" + CodEmpresa + "]" : string.Empty) + " " + Descricao; }

        public Empresa(string codEmpresa, string descricao)
        {
            CodEmpresa = codEmpresa;
            Descricao = descricao;
        }
    }
}
