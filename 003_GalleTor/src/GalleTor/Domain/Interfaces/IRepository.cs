/*
 * Asynchronous data access contract with three operations: run query text into a DataTable, list
 * Unidade records, and answer whether a named base is a Service base.
 */
using GalleTor.Domain.Models;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace GalleTor.Domain.Interfaces
{
    public interface IRepository
    {
        Task<DataTable> BuscarModulo(string query);
        Task<IEnumerable<Unidade>> BuscarUnidadesService();
        Task<bool> IsBaseService(string @base);
    }
}
