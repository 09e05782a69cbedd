using GalleTor.Domain.Interfaces;
using GalleTor.Domain.Models;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace GalleTor.Tests
{
    /// <summary>
    /// The test's own source database: each query returns the columns it names, with `linhas` rows
    /// whose values are the column name and the row number ("CodCliente0"), so rows of different
    /// modules link by their codes. Fixed values can be given per column.
    /// </summary>
    public class RepositorioFalso : IRepository
    {
        private readonly int _linhas;
        private readonly Dictionary<string, string> _valores;
        public readonly List<string> Consultas = new List<string>();

        public RepositorioFalso(int linhas, Dictionary<string, string> valores = null)
        {
            _linhas = linhas;
            _valores = valores ?? new Dictionary<string, string>();
        }

        public Task<DataTable> BuscarModulo(string query)
        {
            Consultas.Add(query);
            var tabela = new DataTable();
            foreach (var coluna in ColunasConsulta.Ler(query))
                tabela.Columns.Add(tabela.Columns.Contains(coluna) ? coluna + tabela.Columns.Count : coluna);
            for (int i = 0; i < _linhas; i++)
                tabela.Rows.Add(tabela.Columns.Cast<DataColumn>().Select(c => (object)(_valores.TryGetValue(c.ColumnName, out var v) ? v : c.ColumnName + i)).ToArray());
            return Task.FromResult(tabela);
        }

        public Task<IEnumerable<Unidade>> BuscarUnidadesService() => Task.FromResult(Enumerable.Empty<Unidade>());

        public Task<bool> IsBaseService(string @base) => Task.FromResult(true);
    }

    public static class Apoio
    {
        public static ProgressReport Progresso() => new ProgressReport
        {
            LblStatusGeralProgress = new Progress<string>(),
            LblModuloAtualProgress = new Progress<string>(),
            ProgressGeral = new Progress<int>()
        };

        public static string PastaTemporaria()
        {
            var pasta = Path.Combine(Path.GetTempPath(), "galletor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            return pasta;
        }

        public static string[] Planilhas(string pasta, string contem = "") =>
            Directory.GetFiles(pasta, "*.xlsx").Where(a => Path.GetFileName(a).Contains(contem)).OrderBy(a => a).ToArray();

        /// <summary>
        /// Cells of a sheet as rows of text, from row 1, up to the last row that has a value.
        /// </summary>
        public static List<string[]> Ler(string arquivo, string planilha)
        {
            using (var pacote = new ExcelPackage(new FileInfo(arquivo)))
            {
                var ws = pacote.Workbook.Worksheets[planilha];
                if (ws.Dimension == null) return new List<string[]>();
                return Enumerable.Range(1, ws.Dimension.End.Row)
                    .Select(l => Enumerable.Range(1, ws.Dimension.End.Column).Select(c => ws.Cells[l, c].Value?.ToString()).ToArray())
                    .ToList();
            }
        }

        public static string Celula(List<string[]> celulas, int linha, string cabecalho, int linhaCabecalho = 0) =>
            celulas[linha][Array.IndexOf(celulas[linhaCabecalho], cabecalho)];

        /// <summary>
        /// Every headed cell of row `linha`, among the first `colunas`, is its column's header
        /// followed by `indice`, as RepositorioFalso writes them.
        /// </summary>
        public static void LinhaSobCabecalhos(List<string[]> celulas, int linha, int indice, int colunas = int.MaxValue)
        {
            var cabecalho = celulas[0];
            int preenchidas = 0;
            for (int c = 0; c < Math.Min(cabecalho.Length, colunas); c++)
            {
                if (string.IsNullOrEmpty(cabecalho[c])) continue;
                Xunit.Assert.Equal((cabecalho[c] + indice).ToUpperInvariant(), celulas[linha][c]?.ToUpperInvariant());
                preenchidas++;
            }
            Xunit.Assert.True(preenchidas > 0);
        }
    }
}
