/*
 * Exports data from the repository into .xlsx files built from embedded templates, in up to four
 * fixed groups. Execute picks the groups from the selected modules and runs them one after
 * another. Each group reports progress, runs one query per module and builds a timestamped path.
 * It then writes the group's template bytes to that path, opens the file with EPPlus, finds the
 * target sheets with case- and accent-tolerant matching, and fills them from cell A1. The package
 * is then serialized back over the same file. Produtos and Servicos are split into numbered files
 * of at most 1000 rows each.
 */
using GalleTor.Application.Properties;
using GalleTor.Domain.Enums;
using GalleTor.Domain.Interfaces;
using GalleTor.Domain.Models;
using GalleTor.Infra.Models;
using OfficeOpenXml;
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace GalleTor.Application.Services
{
    /// <summary>
    /// Does not derive from ExportacaoBase. It uses its own template resources, sheet names and
    /// fill logic, which writes headers into row 1.
    /// </summary>
    public class ExportacaoEuGestorToEuGestor
    {
        /// <summary>
        /// Also written to: Execute replaces ModulosSelecionados on this shared object with the
        /// deduplicated, reordered list.
        /// </summary>
        private readonly ParametrosExportacao _parametros;
        private readonly IRepository _repositorio;
        private readonly string _pastaDestino;
        private readonly ProgressReport _progressReport;
        public ExportacaoEuGestorToEuGestor(
            ParametrosExportacao parametros,
            IRepository repositorio,
            string pastaDestino,
            ProgressReport progressReport)
        {
            _parametros = parametros;
            _repositorio = repositorio;
            _pastaDestino = pastaDestino;
            _progressReport = progressReport;
        }

        /// <summary>
        /// Runs the groups in a fixed order (people, products, services, contracts), whatever the
        /// order of the selected list. Any failure stops the remaining groups and is rethrown with
        /// "Erro" prepended to the message.
        /// </summary>
        public async Task Execute()
        {
            try
            {
                // A null selection becomes an empty list. The ordering puts Pessoas first because
                // true sorts above false in a descending sort, and the other modules keep their
                // relative order.
                _parametros.ModulosSelecionados =
                    (_parametros.ModulosSelecionados ?? new System.Collections.Generic.List<ModuloEnum>())
                    .Distinct()
                    .OrderByDescending(m => m == ModuloEnum.Pessoas)
                    .ToList();

                // Selecting any one of Pessoas, Contatos or Enderecos exports all three, because
                // the group always queries and fills every sheet.
                var exportaPessoasContatosEnderecos =
                    _parametros.ModulosSelecionados.Contains(ModuloEnum.Pessoas) ||
                    _parametros.ModulosSelecionados.Contains(ModuloEnum.Contatos) ||
                    _parametros.ModulosSelecionados.Contains(ModuloEnum.Enderecos);

                var exportaProdutos = _parametros.ModulosSelecionados.Contains(ModuloEnum.Produtos);
                var exportaServicos = _parametros.ModulosSelecionados.Contains(ModuloEnum.Servicos);
                var exportaContratosGrupo =
                    _parametros.ModulosSelecionados.Contains(ModuloEnum.Contratos) ||
                    _parametros.ModulosSelecionados.Contains(ModuloEnum.ServicosMensais);

                // With nothing exportable selected, the method returns without creating a file or
                // reporting progress.
                if (!exportaPessoasContatosEnderecos && !exportaProdutos && !exportaServicos && !exportaContratosGrupo)
                    return;

                if (exportaPessoasContatosEnderecos)
                    await ExportarPessoasContatosEnderecos();

                if (exportaProdutos)
                    await ExportarProdutos();

                if (exportaServicos)
                    await ExportarServicos();

                if (exportaContratosGrupo)
                    await ExportarContratosServicosMensais();
            }
            catch (Exception ex)
            {
                throw new Exception("Erro \n\n" + ex.Message + "\n", ex) { Source = nameof(Execute) };
            }
        }

        /// <summary>
        /// Always queries both Contratos and ServicosMensais, even if only one was selected. Both
        /// are written as separate sheets in a single workbook.
        /// </summary>
        private async Task ExportarContratosServicosMensais()
        {
            _progressReport.LblModuloAtualProgress.Report("Contratos".ToUpperInvariant());
            _progressReport.ProgressGeral.Report(1);
            var dadosContratos = await BuscarRepositorio(_parametros.ObterQueryModulo(ModuloEnum.Contratos));

            _progressReport.LblModuloAtualProgress.Report("ServicosMensais".ToUpperInvariant());
            _progressReport.ProgressGeral.Report(1);
            var dadosServicosMensais = await BuscarRepositorio(_parametros.ObterQueryModulo(ModuloEnum.ServicosMensais));

            // Returns without creating a file only when both queries are null or have no rows. If
            // just one is empty, its sheet is filled with the header row alone.
            if ((dadosContratos == null || dadosContratos.Rows.Count == 0)
                && (dadosServicosMensais == null || dadosServicosMensais.Rows.Count == 0))
                return;

            var nomePlanilhaContratos = BuscarNomePlanilha(ModuloEnum.Contratos);
            var nomePlanilhaServicosMensais = BuscarNomePlanilha(ModuloEnum.ServicosMensais);

            var arquivoDestino = CriarArquivoDestino(
                _parametros.SistemaEnum.ToString(),
                _parametros.TemplateEnum.ToString(),
                "Contratos",
                _pastaDestino);

            // The returned FileInfo is not used. What matters is the side effect: the template
            // bytes now sit at arquivoDestino, ready for the package below to read.
            ObterBytesPlanilha(arquivoDestino, ModuloEnum.Contratos);

            using (var excelTemplate = new ExcelPackage(new FileInfo(arquivoDestino)))
            {
                var wsContratos = BuscarWorksheet(excelTemplate, nomePlanilhaContratos);
                var wsServicosMensais = BuscarWorksheet(excelTemplate, nomePlanilhaServicosMensais);

                // Both sheets must exist in the template. A missing one fails the whole group
                // before anything is written.
                if (wsContratos == null || wsServicosMensais == null)
                    throw new Exception("Uma ou mais planilhas do template não foram encontradas.");

                await PreencherPlanilha(dadosContratos, wsContratos);
                await PreencherPlanilha(dadosServicosMensais, wsServicosMensais);

                // The changes reach disk only through this write, because the package is never
                // saved. The serialized workbook replaces the template bytes at the same path.
                File.WriteAllBytes(arquivoDestino, excelTemplate.GetAsByteArray());
            }
        }

        /// <summary>
        /// Splits the result into files of at most limitacao rows. Each file gets its own header
        /// row and a suffix _0, _1 and so on.
        /// </summary>
        private async Task ExportarServicos()
        {
            _progressReport.LblModuloAtualProgress.Report("Servicos".ToUpperInvariant());
            _progressReport.ProgressGeral.Report(1);
            var dados = await BuscarRepositorio(_parametros.ObterQueryModulo(ModuloEnum.Servicos));
            if (dados == null || dados.Rows.Count == 0) return;

            var nomePlanilha = BuscarNomePlanilha(ModuloEnum.Servicos);
            int limitacao = BuscaLimitacao(nomePlanilha);

            int particao = 0;

            // Trace with 2500 rows and a limit of 1000. The first pass writes rows 1–1000 to _0,
            // leaving 1500. The second writes the next 1000 to _1, leaving 500. The third writes
            // those 500 to _2, then swaps in an empty table, which ends the loop. Exactly 1000
            // rows gives a single file, _0.
            while (dados.Rows.Count > 0)
            {
                DataTable partial;

                // CopyToDataTable keeps the source schema, so each partition has the same columns
                // and headers as the full result.
                if (dados.Rows.Count > limitacao)
                {
                    partial = dados.AsEnumerable()
                                   .Take(limitacao)
                                   .CopyToDataTable();
                }
                else
                {
                    partial = dados;
                }

                // particao is "0" on the first pass, which is not blank, so even a single-file
                // export gets the "_0" suffix.
                var arquivoDestino = CriarArquivoDestino(
                    _parametros.SistemaEnum.ToString(),
                    _parametros.TemplateEnum.ToString(),
                    "Servicos",
                    _pastaDestino,
                    particao.ToString());

                particao++;

                ObterBytesPlanilha(arquivoDestino, ModuloEnum.Servicos);

                using (var excelTemplate = new ExcelPackage(new FileInfo(arquivoDestino)))
                {
                    // If no sheet matches the expected name, the first worksheet of the template
                    // is used instead.
                    var planilha =
                        BuscarWorksheet(excelTemplate, nomePlanilha)
                        ?? excelTemplate.Workbook.Worksheets.FirstOrDefault();

                    if (planilha == null)
                        throw new Exception("A planilha do template não foi encontrada.");

                    await PreencherPlanilha(partial, planilha);
                    File.WriteAllBytes(arquivoDestino, excelTemplate.GetAsByteArray());
                }

                // The "more than limitacao" check ensures Skip leaves at least one row.
                // CopyToDataTable throws on an empty sequence.
                if (dados.Rows.Count > limitacao)
                {
                    dados = dados.AsEnumerable()
                                  .Skip(limitacao)
                                  .CopyToDataTable();
                }
                else
                {
                    dados = new DataTable(); // encerra o loop
                }
            }
        }

        /// <summary>
        /// Writes the embedded template for the module's group to caminhoArquivo, creating or
        /// truncating the file, and returns its FileInfo. Modules outside the six handled here
        /// throw before any file is touched.
        /// </summary>
        private static FileInfo ObterBytesPlanilha(string caminhoArquivo, ModuloEnum modulo)
        {
            FileInfo fileInfo = new FileInfo(caminhoArquivo);

            byte[] recursoEmbutido =
                modulo switch
                {
                    ModuloEnum.Pessoas
                        or ModuloEnum.Contatos
                        or ModuloEnum.Enderecos
                        => Resources.EuGestor_Pessoas,

                    ModuloEnum.Produtos => Resources.EuGestor_Produtos,
                    ModuloEnum.Servicos => Resources.EuGestor_Servicos,

                    ModuloEnum.Contratos
                        or ModuloEnum.ServicosMensais
                        => Resources.EuGestor_Contratos,

                    _ => throw new Exception(
                        $"O módulo {modulo.ToString().ToUpperInvariant()} " +
                        "não está homologado para o Sistema e Template selecionado, " +
                        "entre em contato com administrador do sistema"
                    )
                };

            // A relative name with no directory part skips this check. In that case Create itself
            // fails if the folder is unusable.
            if (fileInfo.Directory != null && !fileInfo.Directory.Exists)
                throw new DirectoryNotFoundException("A pasta de destino não existe ou não pode ser acessada");

            using (var fileStream = fileInfo.Create())
            {
                fileStream.Write(recursoEmbutido, 0, recursoEmbutido.Length);
            }

            return fileInfo;
        }

        /// <summary>
        /// Gives the sheet name each module fills inside its template. Some names contain "Ç",
        /// which BuscarWorksheet can also match without the accent.
        /// </summary>
        private static string BuscarNomePlanilha(ModuloEnum modulo)
        {
            return modulo switch
            {
                ModuloEnum.Pessoas => "PESSOA",
                ModuloEnum.Contatos => "CONTATOS_ADICIONAIS",
                ModuloEnum.Enderecos => "ENDEREÇOS_ADICIONAIS",

                ModuloEnum.Produtos => "PRODUTOS",
                ModuloEnum.Servicos => "SERVIÇOS",

                ModuloEnum.Contratos => "CONTRATOS",
                ModuloEnum.ServicosMensais => "SERVIÇOS DO CONTRATO",

                _ => throw new Exception(
                    $"O módulo {modulo.ToString().ToUpperInvariant()} " +
                    "não está homologado para o Sistema e Template selecionado, " +
                    "entre em contato com administrador do sistema")
            };
        }

        /// <summary>
        /// Returns the row limit per file: 1000 for the listed sheet names, 10000 for anything
        /// else. A null name becomes "" and gets 10000. Only Produtos and Servicos call it, and
        /// both names are in the list.
        /// </summary>
        private int BuscaLimitacao(string nomePlanilha)
        {
            var nome = (nomePlanilha ?? "").ToUpperInvariant();
            if (nome == "PESSOA"
                || nome == "CONTATOS_ADICIONAIS"
                || nome == "ENDEREÇOS_ADICIONAIS"
                || nome == "PRODUTOS"
                || nome == "SERVIÇOS")
            {
                return 1000;
            }

            return 10000;
        }

        /// <summary>
        /// Unlike the other groups, there is no early return on empty results. The file is always
        /// created, and each empty table still writes its header row.
        /// </summary>
        private async Task ExportarPessoasContatosEnderecos()
        {
            _progressReport.LblModuloAtualProgress.Report("Pessoas".ToUpperInvariant());
            _progressReport.ProgressGeral.Report(1);
            var dadosPessoas = await BuscarRepositorio(_parametros.ObterQueryModulo(ModuloEnum.Pessoas));

            _progressReport.LblModuloAtualProgress.Report("Contatos".ToUpperInvariant());
            _progressReport.ProgressGeral.Report(1);
            var dadosContatos = await BuscarRepositorio(_parametros.ObterQueryModulo(ModuloEnum.Contatos));

            _progressReport.LblModuloAtualProgress.Report("Enderecos".ToUpperInvariant());
            _progressReport.ProgressGeral.Report(1);
            var dadosEnderecos = await BuscarRepositorio(_parametros.ObterQueryModulo(ModuloEnum.Enderecos));

            var nomePlanilhaCadastro = BuscarNomePlanilha(ModuloEnum.Pessoas);
            var nomePlanilhaContatos = BuscarNomePlanilha(ModuloEnum.Contatos);
            var nomePlanilhaEnderecos = BuscarNomePlanilha(ModuloEnum.Enderecos);

            var arquivoDestino = CriarArquivoDestino(
                _parametros.SistemaEnum.ToString(),
                _parametros.TemplateEnum.ToString(),
                "Pessoas",
                _pastaDestino);

            ObterBytesPlanilha(arquivoDestino, ModuloEnum.Pessoas);

            using (var excelTemplate = new ExcelPackage(new FileInfo(arquivoDestino)))
            {
                var wsPessoas = BuscarWorksheet(excelTemplate, nomePlanilhaCadastro);
                var wsContatos = BuscarWorksheet(excelTemplate, nomePlanilhaContatos);
                var wsEnderecos = BuscarWorksheet(excelTemplate, nomePlanilhaEnderecos);

                // All three sheets must be found before any of them is filled.
                if (wsPessoas == null || wsContatos == null || wsEnderecos == null)
                    throw new Exception("Uma ou mais planilhas do template não foram encontradas.");

                await PreencherPlanilha(dadosPessoas, wsPessoas);
                await PreencherPlanilha(dadosContatos, wsContatos);
                await PreencherPlanilha(dadosEnderecos, wsEnderecos);

                File.WriteAllBytes(arquivoDestino, excelTemplate.GetAsByteArray());
            }
        }

        /// <summary>
        /// Uses the same partition loop as ExportarServicos. For example, 1001 rows give a file _0
        /// with 1000 rows and a file _1 with 1 row.
        /// </summary>
        private async Task ExportarProdutos()
        {
            _progressReport.LblModuloAtualProgress.Report("Produtos".ToUpperInvariant());
            _progressReport.ProgressGeral.Report(1);
            var dados = await BuscarRepositorio(_parametros.ObterQueryModulo(ModuloEnum.Produtos));
            if (dados == null || dados.Rows.Count == 0) return;

            var nomePlanilha = BuscarNomePlanilha(ModuloEnum.Produtos);
            int limitacao = BuscaLimitacao(nomePlanilha);

            int particao = 0;

            while (dados.Rows.Count > 0)
            {
                DataTable partial;

                if (dados.Rows.Count > limitacao)
                {
                    partial = dados.AsEnumerable()
                                   .Take(limitacao)
                                   .CopyToDataTable();
                }
                else
                {
                    partial = dados;
                }

                var arquivoDestino = CriarArquivoDestino(
                    _parametros.SistemaEnum.ToString(),
                    _parametros.TemplateEnum.ToString(),
                    "Produtos",
                    _pastaDestino,
                    particao.ToString());

                particao++;

                ObterBytesPlanilha(arquivoDestino, ModuloEnum.Produtos);

                using (var excelTemplate = new ExcelPackage(new FileInfo(arquivoDestino)))
                {
                    var planilha =
                        BuscarWorksheet(excelTemplate, nomePlanilha)
                        ?? excelTemplate.Workbook.Worksheets.FirstOrDefault();

                    if (planilha == null)
                        throw new Exception("A planilha do template não foi encontrada.");

                    await PreencherPlanilha(partial, planilha);
                    File.WriteAllBytes(arquivoDestino, excelTemplate.GetAsByteArray());
                }

                if (dados.Rows.Count > limitacao)
                {
                    dados = dados.AsEnumerable()
                                  .Skip(limitacao)
                                  .CopyToDataTable();
                }
                else
                {
                    dados = new DataTable(); // encerra o loop
                }
            }
        }

        /// <summary>
        /// Writes the module's template to caminhoArquivo and opens it. The caller must dispose the
        /// returned package. Unsupported modules surface as an exception with Source
        /// "BuscarArquivoPlanilha".
        /// </summary>
        public Task<ExcelPackage> AbrirArquivoTemplate(string caminhoArquivo, ModuloEnum modulo)
        {
            try
            {
                return Task.FromResult(new ExcelPackage(ObterBytesPlanilha(caminhoArquivo, modulo)));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex) { Source = "BuscarArquivoPlanilha" };
            }
        }

        /// <summary>
        /// Passes the query text straight to the repository and returns its table, which the
        /// callers check for null.
        /// </summary>
        private async Task<DataTable> BuscarRepositorio(string query)
        {
            return await _repositorio.BuscarModulo(query);
        }

        /// <summary>
        /// Writes the column names into row 1 and the rows below, from cell A1. This overwrites
        /// whatever the template has in that area. A null table writes nothing, while a null sheet
        /// throws.
        /// </summary>
        private static Task PreencherPlanilha(DataTable dados, ExcelWorksheet planilha)
        {
            try
            {
                if (planilha == null)
                    throw new ArgumentNullException(nameof(planilha));

                if (dados == null)
                    return Task.CompletedTask;

                // Example: 2 rows and 3 columns build a 3×3 array that is assigned to A1:C3 in one
                // range write. With 0 rows, only the header row A1:C1 is written.
                int rowCount = dados.Rows.Count;
                int colCount = dados.Columns.Count;

                // Planilha vazia, nada a exportar.
                if (colCount == 0)
                    return Task.CompletedTask;

                // +1 linha para o cabeçalho
                var values = new object[rowCount + 1, colCount];

                // Cabeçalho
                for (int c = 0; c < colCount; c++)
                {
                    values[0, c] = dados.Columns[c].ColumnName;
                }

                // Dados
                for (int r = 0; r < rowCount; r++)
                {
                    var row = dados.Rows[r];
                    for (int c = 0; c < colCount; c++)
                    {
                        var cell = row[c];
                        // DBNull is turned into null, so database nulls become empty cells rather
                        // than a DBNull object value.
                        values[r + 1, c] = cell == DBNull.Value ? null : cell;
                    }
                }

                // Importão rápido para a planilha
                planilha.Cells[1, 1, rowCount + 1, colCount].Value = values;

                return Task.CompletedTask;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex)
                {
                    Source = nameof(PreencherPlanilha)
                };
            }
        }

        /// <summary>
        /// Builds a path only and does not create the file. Example: partition "2" gives
        /// "..._Servicos_2.xlsx", and the default "" gives no suffix.
        /// </summary>
        private static string CriarArquivoDestino(
        string nomeSistema,
        string nomeTemplate,
        string modulo,
        string destinoArquivo,
        string particao = "")
        {
            // The template name is not checked. A null or blank value just leaves "_Template"
            // empty in the name.
            if (string.IsNullOrWhiteSpace(nomeSistema) || string.IsNullOrWhiteSpace(destinoArquivo))
                throw new ArgumentNullException();

            // limpa barras finais do caminho
            destinoArquivo = destinoArquivo.TrimEnd('/', '\\');

            if (!Directory.Exists(destinoArquivo))
                throw new DirectoryNotFoundException("A pasta de destino não existe ou não pode ser acessada");

            // se tiver algo em particao, gera _0, _1, etc.
            var sufixoParticao = string.IsNullOrWhiteSpace(particao)
                ? ""
                : "_" + particao;

            // The milliseconds in the stamp, together with the module and partition suffix, keep
            // successive files of one run apart.
            var nomeArquivo = $"{DateTime.Now:yyyyMMdd_HHmmssfff}_Planilha_Sistema{nomeSistema}_Template{nomeTemplate}_{modulo}{sufixoParticao}.xlsx";

            return Path.Combine(destinoArquivo, nomeArquivo);
        }

        /// <summary>
        /// Returns null when the package, workbook or sheet collection is missing, or when no sheet
        /// matches. Callers treat null as "not found".
        /// </summary>
        private static ExcelWorksheet BuscarWorksheet(ExcelPackage excel, string nomePlanilha)
        {
            if (excel == null || excel.Workbook == null || excel.Workbook.Worksheets == null)
                return null;

            // 1) Primeiro tenta pelo nome exato
            var ws = excel.Workbook.Worksheets[nomePlanilha];
            if (ws != null)
                return ws;

            // 2) Se não achar, tenta normalizar (tira acento, ignora maiúsculas/minúsculas)
            var normalizado = Normalizar(nomePlanilha);

            // The fallback compares names ignoring case, and also after stripping accents from
            // both sides. So "SERVIÇOS" matches a sheet named "Servicos".
            return excel.Workbook.Worksheets.FirstOrDefault(w =>
                string.Equals(w.Name, nomePlanilha, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(Normalizar(w.Name), normalizado, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Removes diacritics and keeps case. Blank or null input returns an empty string.
        /// </summary>
        private static string Normalizar(string texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return string.Empty;

            // decompõe acento e remove os caracteres de separação
            var nfd = texto.Normalize(NormalizationForm.FormD);
            var sb = new StringBuilder(nfd.Length);

            // After FormD decomposition, "Ç" becomes "C" followed by a combining cedilla. The
            // cedilla is a non-spacing mark and is dropped, so "ENDEREÇOS_ADICIONAIS" becomes
            // "ENDERECOS_ADICIONAIS".
            foreach (var ch in nfd)
            {
                var uc = CharUnicodeInfo.GetUnicodeCategory(ch);
                if (uc != UnicodeCategory.NonSpacingMark) // remove acento
                    sb.Append(ch);
            }

            // volta pra forma padrão
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }
    }
}
