/*
 * Declares an export contract that loads a module's data into a DataTable and writes that table
 * into an EPPlus worksheet.
 */
using GalleTor.Domain.Enums;
using OfficeOpenXml;
using System.Data;
using System.Threading.Tasks;

namespace GalleTor.Application.Interfaces
{
    public interface IExportacaoService
    {
        Task Execute();

        Task<DataTable> BuscarDados(ModuloEnum modulo, bool unificarCadastros);

        Task PreencherPlanilha(DataTable dados, ExcelWorksheet planilha, ModuloEnum modulo);
    }
}
