/*
 * Exports selected modules from a repository into Excel workbooks built from embedded templates
 * and writes them into a destination folder. Execute reorders the selected modules and then runs
 * three grouped passes: people with contacts and addresses, receivables with boletos, and
 * contracts with monthly services. A final pass writes each remaining module to its own paged
 * files. For every module it reports progress, runs the module's query through BuscarRepositorio
 * and picks a worksheet name with BuscarNomePlanilha. Output files come from CriarArquivoDestino,
 * receive template bytes through AbrirArquivoTemplate and ObterBytesPlanilha, are filled by one of
 * the PreencherPlanilha overloads and are saved back over the same path.
 */
using GalleTor.Application.Properties;
using GalleTor.Domain.Enums;
using GalleTor.Domain.Interfaces;
using GalleTor.Domain.Models;
using GalleTor.Domain.Models.EuGestorModels;
using GalleTor.Domain.Models.EuGestorModels.BaseModels;
using GalleTor.Infra.Models;
using GalleTor.Infra.Services;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace GalleTor.Application.Services
{
    /// <summary>
    /// Holds one export run: the constructor fixes folder, parameters, repository and progress
    /// sinks, and Execute uses all of them. A module added to the export needs cases in
    /// ObterBytesPlanilha and BuscarNomePlanilha, which throw otherwise, and the sheet name it gets
    /// also picks its page size in BuscaLimitacao, which falls back to 10000.
    /// </summary>
    public class ExportacaoEuGestorService
    {
        /// <summary>
        /// Supplies the selected modules, the per-module queries and the system and template enums
        /// used in file names; Execute reassigns its ModulosSelecionados list when reordering.
        /// </summary>
        private readonly ParametrosExportacao _parametros;
        private readonly IRepository _repositorio;
        /// <summary>
        /// Folder that receives every generated workbook; it must already exist, because
        /// CriarArquivoDestino checks for it and does not create it.
        /// </summary>
        private readonly string _pastaDestino;
        /// <summary>
        /// Progress sinks: the current module's upper-cased name goes to LblModuloAtualProgress and
        /// the value 1 goes to ProgressGeral, once per module handled.
        /// </summary>
        private readonly ProgressReport _progressReport;

        /// <summary>
        /// Stores the arguments as given, with no validation.
        /// </summary>
        public ExportacaoEuGestorService(string pastaDestino, ParametrosExportacao parametros, IRepository repositorio, ProgressReport progressReport)
        {
            _pastaDestino = pastaDestino;
            _parametros = parametros;
            _repositorio = repositorio;
            _progressReport = progressReport;
        }

        /// <summary>
        /// Runs the whole export. The three grouped regions run in a fixed order whatever the
        /// selection order, and the per-module region runs last. Any exception is rethrown wrapped,
        /// and files written before the failure are left on disk.
        /// </summary>
        public async Task Execute()
        {
            try
            {
                // Sorting on a boolean key moves Pessoas to the front. The sort is stable, so
                // the other selected modules keep their relative order.
                _parametros.ModulosSelecionados = _parametros.ModulosSelecionados.OrderByDescending(modulo => modulo.Equals(ModuloEnum.Pessoas)).ToList();

                // Modules outside the three groups. The query is lazy over the reordered list and
                // is materialized only in the last region. A module left here that
                // BuscarNomePlanilha does not map throws there, after its query has already run.
                var modulosUnicos = _parametros.ModulosSelecionados.Where(x => x != ModuloEnum.Contratos && x != ModuloEnum.Contatos && x != ModuloEnum.Enderecos && x != ModuloEnum.ContasReceber && x != ModuloEnum.BoletoInside && x != ModuloEnum.ServicosMensais && x != ModuloEnum.Pessoas);

                #region Cadastros - Todos os módulos que fazem parte desse agrupamento são gerados em um único arquivo.
                // People group: the selected modules among Pessoas, Contatos and Enderecos are
                // fetched, merged by FormataDadosPessoas and written into one set of files built
                // from the people template.
                if (_parametros.ModulosSelecionados.Contains(ModuloEnum.Pessoas) ||
                _parametros.ModulosSelecionados.Contains(ModuloEnum.Contatos) ||
                _parametros.ModulosSelecionados.Contains(ModuloEnum.Enderecos))
                {
                    var planilhas = new List<string>();
                    var particao = 0;
                    // The tables start empty, so a module that was not selected reaches
                    // FormataDadosPessoas as an empty table rather than null.
                    DataTable dadosPessoas = new DataTable();
                    DataTable dadosContatos = new DataTable();
                    DataTable dadosEnderecos = new DataTable();
                    var nomePlanilhaPessoas = string.Empty;
                    var nomePlanilhaContatos = string.Empty;
                    var nomePlanilhaEnderecos = string.Empty;
                    // particao numbers the file names as they are created; contagem indexes
                    // planilhas in the write loop.
                    var contagem = 0;

                    // Pessoas, when selected, comes first here because of the reordering above.
                    foreach (var modulo in _parametros.ModulosSelecionados.Where(x => x == ModuloEnum.Pessoas || x == ModuloEnum.Contatos || x == ModuloEnum.Enderecos))
                    {
                        _progressReport.LblModuloAtualProgress.Report(modulo.ToString().ToUpper());
                        _progressReport.ProgressGeral.Report(1);
                        if (modulo == ModuloEnum.Pessoas)
                        {
                            var query = _parametros.ObterQueryModulo(modulo);
                            dadosPessoas = await BuscarRepositorio(query);
                            
                            nomePlanilhaPessoas = BuscarNomePlanilha(modulo);
                        }
                        else if (modulo == ModuloEnum.Contatos)
                        {
                            var query = _parametros.ObterQueryModulo(modulo);
                            dadosContatos = await BuscarRepositorio(query);
                            nomePlanilhaContatos = BuscarNomePlanilha(modulo);
                        }
                        else if (modulo == ModuloEnum.Enderecos)
                        {
                            var query = _parametros.ObterQueryModulo(modulo);
                            dadosEnderecos = await BuscarRepositorio(query);
                            nomePlanilhaEnderecos = BuscarNomePlanilha(modulo);
                        }
                    }

                    // Each entry in Listas is one partition of merged people, contacts and
                    // addresses, and it gets its own file.
                    DadosConverterEG dadosConverter = EuGestorService.FormataDadosPessoas(dadosPessoas, dadosContatos, dadosEnderecos);
                    var planilhasNecessarias = dadosConverter.Listas.Count();

                    // Creates one file per partition up front. With three partitions the files end
                    // in _0, _1 and _2, and each already holds the people template.
                    if (planilhas.Count < planilhasNecessarias)
                        while (planilhasNecessarias > planilhas.Count())
                        {
                            // CriarArquivoDestino makes an empty file. The next line overwrites it
                            // with template bytes and disposes the package, because the write loop
                            // reopens each file from its path.
                            var arquivoDestino = CriarArquivoDestino(_parametros.SistemaEnum.ToString(), _parametros.TemplateEnum.ToString(), ModuloEnum.Pessoas.ToString(), _pastaDestino, particao++.ToString());
                            (await AbrirArquivoTemplate(arquivoDestino, ModuloEnum.Pessoas)).Dispose();
                            planilhas.Add(arquivoDestino);
                        }

                    // Consumes Listas from the front. Partition 0 goes into planilhas[0] and is
                    // then removed, so the next partition is at index 0 while contagem moves on to
                    // the next file.
                    do
                    {
                        var dado = dadosConverter.Listas[0];
                        // The package is loaded from the template file just written. The three
                        // sheets are filled in memory and the bytes are saved back to the same
                        // path.
                        using (var excelTemplate = new ExcelPackage(new FileInfo(planilhas[contagem])))
                        {
                            // Sheets are looked up by the names recorded in the fetch loop above.
                            var worksheet = excelTemplate.Workbook.Worksheets[nomePlanilhaPessoas];
                            await PreencherPlanilha(dado.Pessoas, worksheet);

                            worksheet = excelTemplate.Workbook.Worksheets[nomePlanilhaContatos];
                            await PreencherPlanilha(dado.Contatos, worksheet);

                            worksheet = excelTemplate.Workbook.Worksheets[nomePlanilhaEnderecos];
                            await PreencherPlanilha(dado.Endereco, worksheet);

                            var arquivoDestino = planilhas[contagem];
                            // GetAsByteArray serialises the filled workbook, and
                            // File.WriteAllBytes replaces the template copy on disk.
                            byte[] data = excelTemplate.GetAsByteArray();
                            File.WriteAllBytes(arquivoDestino, data);
                        }
                        contagem++;
                        dadosConverter.Listas.Remove(dado);
                    } while (dadosConverter.Listas.Count > 0);
                }
                #endregion

                #region Contas a Receber - Todos os módulos que fazem parte desse agrupamento são gerados em um único arquivo.
                // Receivables group: ContasReceber and BoletoInside are merged by
                // FormataDadosContasReceber and written to partitioned files from the receivables
                // template, with the same create-then-fill pattern as the people group.
                if (_parametros.ModulosSelecionados.Contains(ModuloEnum.ContasReceber) ||
                    _parametros.ModulosSelecionados.Contains(ModuloEnum.BoletoInside))
                {
                    var planilhas = new List<string>();
                    var particao = 0;
                    DataTable dadosContasReceber = new DataTable();
                    DataTable dadosBoletos = new DataTable();
                    // Shared by the creation loop and the write loop; the write loop sets it to
                    // the current file's path before saving.
                    var arquivoDestino = string.Empty;
                    var nomePlanilhaContasReceber = string.Empty;
                    var nomePlanilhaBoletos = string.Empty;
                    var contagem = 0;

                    foreach (var modulo in _parametros.ModulosSelecionados.Where(x => x == ModuloEnum.BoletoInside || x == ModuloEnum.ContasReceber))
                    {
                        _progressReport.LblModuloAtualProgress.Report(modulo.ToString().ToUpper());
                        _progressReport.ProgressGeral.Report(1);
                        // Each branch keeps the table and the sheet name of its own module.
                        switch (modulo)
                        {
                            case ModuloEnum.ContasReceber:
                                {
                                    var query = _parametros.ObterQueryModulo(modulo);
                                    dadosContasReceber = await BuscarRepositorio(query);
                                    nomePlanilhaContasReceber = BuscarNomePlanilha(modulo);
                                }
                                break;
                            case ModuloEnum.BoletoInside:
                                {
                                    var query = _parametros.ObterQueryModulo(modulo);
                                    dadosBoletos = await BuscarRepositorio(query);
                                    nomePlanilhaBoletos = BuscarNomePlanilha(modulo);
                                }
                                break;
                        }
                    }

                    DadosConverterEG dadosConverter = EuGestorService.FormataDadosContasReceber(dadosContasReceber, dadosBoletos);
                    var planilhasNecessarias = dadosConverter.Listas.Count();

                    if (planilhas.Count < planilhasNecessarias)
                        while (planilhasNecessarias > planilhas.Count())
                        {
                            // File names end in ContasReceber plus a partition number, even when
                            // only BoletoInside was selected.
                            arquivoDestino = CriarArquivoDestino(_parametros.SistemaEnum.ToString(), _parametros.TemplateEnum.ToString(), ModuloEnum.ContasReceber.ToString(), _pastaDestino, particao++.ToString());
                            (await AbrirArquivoTemplate(arquivoDestino, ModuloEnum.ContasReceber)).Dispose();
                            planilhas.Add(arquivoDestino);
                        }

                    do
                    {
                        var dado = dadosConverter.Listas[0];
                        // ContasReceber rows go to the receivables sheet. Boleto rows go to the
                        // boleto sheet, where the generic overload places them one row lower.
                        using (var excelTemplate = new ExcelPackage(new FileInfo(planilhas[contagem])))
                        {
                            var worksheet = excelTemplate.Workbook.Worksheets[nomePlanilhaContasReceber];
                            await PreencherPlanilha(dado.ContasReceber, worksheet);

                            worksheet = excelTemplate.Workbook.Worksheets[nomePlanilhaBoletos];
                            await PreencherPlanilha(dado.Boletos, worksheet);

                            arquivoDestino = planilhas[contagem];
                            byte[] data = excelTemplate.GetAsByteArray();
                            File.WriteAllBytes(arquivoDestino, data);
                        }

                        contagem++;
                        dadosConverter.Listas.Remove(dado);
                    } while (dadosConverter.Listas.Count > 0);
                }
                #endregion

                #region Contratos - Todos os módulos que fazem parte desse agrupamento são gerados em um único arquivo.
                // Contracts group: unlike the other groups, it writes a single file with no
                // partition, joining the contracts and services of every partition returned by
                // FormataDadosContratos.
                if (_parametros.ModulosSelecionados.Contains(ModuloEnum.Contratos) ||
                    _parametros.ModulosSelecionados.Contains(ModuloEnum.ServicosMensais))
                {
                    var dadosServicos = new DataTable();
                    DataTable dadosContratos = new DataTable();
                    var nomePlanilhaContratos = string.Empty;
                    var nomePlanilhaServicos = string.Empty;

                    foreach (var modulo in _parametros.ModulosSelecionados.Where(a => a == ModuloEnum.Contratos || a == ModuloEnum.ServicosMensais))
                    {
                        _progressReport.LblModuloAtualProgress.Report(modulo.ToString().ToUpper());
                        _progressReport.ProgressGeral.Report(1);
                        if (modulo == ModuloEnum.Contratos)
                        {
                            var query = _parametros.ObterQueryModulo(ModuloEnum.Contratos);
                            dadosContratos = await BuscarRepositorio(query);
                            nomePlanilhaContratos = BuscarNomePlanilha(ModuloEnum.Contratos);
                        }
                        else if (modulo == ModuloEnum.ServicosMensais)
                        {
                            var query = _parametros.ObterQueryModulo(ModuloEnum.ServicosMensais);
                            dadosServicos = await BuscarRepositorio(query);
                            nomePlanilhaServicos = BuscarNomePlanilha(ModuloEnum.ServicosMensais);
                        }
                    }

                    // FormataDadosContratos also receives the parameters object, and in this call
                    // the services table comes before the contracts table.
                    var dadosConverter = EuGestorService.FormataDadosContratos(dadosServicos, dadosContratos, _parametros);
                    // No partition argument is passed, so the file name ends in _Contratos.xlsx
                    // with no number.
                    var arquivoDestino = CriarArquivoDestino(_parametros.SistemaEnum.ToString(), _parametros.TemplateEnum.ToString(), ModuloEnum.Contratos.ToString(), _pastaDestino);
                    // The template is written to the target path here. The package returned is
                    // disposed at once, because the file is reopened from disk in the next step.
                    (await AbrirArquivoTemplate(arquivoDestino, ModuloEnum.Contratos)).Dispose();

                    using (var excelTemplate = new ExcelPackage(new FileInfo(arquivoDestino)))
                    {
                        var worksheet = excelTemplate.Workbook.Worksheets[nomePlanilhaContratos];
                        var planilhaServicos = excelTemplate.Workbook.Worksheets[nomePlanilhaServicos];

                        // Items are collected as object. The generic filler reads each item's
                        // runtime type, so their properties are still written.
                        List<object> todosContratos = new List<object>();
                        List<object> todosServicos = new List<object>();

                        foreach (var dado in dadosConverter.Listas)
                        {
                            todosContratos.AddRange(dado.Contratos);
                            todosServicos.AddRange(dado.Servicos);
                        }

                        // Each sheet is filled in a single call, so all of its data starts once at
                        // the template's first free row.
                        await PreencherPlanilha(todosContratos, worksheet);
                        await PreencherPlanilha(todosServicos, planilhaServicos);

                        byte[] data = excelTemplate.GetAsByteArray();
                        File.WriteAllBytes(arquivoDestino, data);
                    }
                }
                #endregion

                #region Cadastro - Todos os módulos que fazem parte desse agrupamento são gerados em arquivos distintados.
                // Remaining modules: each is fetched in full and split into pages of
                // BuscaLimitacao rows, with one file per page. With 2300 rows and a page of 1000,
                // files _0, _1 and _2 get 1000, 1000 and 300 rows. A module whose query returns no
                // rows produces no file.
                foreach (var modulo in modulosUnicos.ToList())
                {
                    _progressReport.LblModuloAtualProgress.Report(modulo.ToString().ToUpper());
                    _progressReport.ProgressGeral.Report(1);
                    var query = _parametros.ObterQueryModulo(modulo);
                    
                    var dadosPagina = new DataTable();
                    var dadosModulo = await BuscarRepositorio(query);
                    var nomePlanilha = BuscarNomePlanilha(modulo);
                    // The page size is looked up by sheet name, not by module.
                    var pagina = BuscaLimitacao(nomePlanilha);
                    var contagem = 0;

                    // Each pass removes one page, and the loop ends when the remainder is replaced
                    // with an empty table.
                    while (dadosModulo.Rows.Count > 0)
                    {
                        // CopyToDataTable keeps the source's columns and throws on an empty
                        // sequence; the loop condition guarantees at least one row.
                        dadosPagina = dadosModulo.AsEnumerable().Take(pagina).CopyToDataTable();
                        string arquivoDestino = CriarArquivoDestino(_parametros.SistemaEnum.ToString(), _parametros.TemplateEnum.ToString(), modulo.ToString(), _pastaDestino, contagem++.ToString());
                        // using var disposes this page's package at the end of each loop pass.
                        using var excelTemplate = await AbrirArquivoTemplate(arquivoDestino, modulo);
                        // Falls back to the template's first sheet when no sheet has the expected
                        // name.
                        var worksheet = excelTemplate.Workbook.Worksheets[nomePlanilha] ?? excelTemplate.Workbook.Worksheets.FirstOrDefault();
                        await PreencherPlanilha(dadosPagina, worksheet);
                        var data = excelTemplate.GetAsByteArray();
                        File.WriteAllBytes(arquivoDestino, data);

                        // Skip runs only when more rows than a page remain, so CopyToDataTable
                        // never gets an empty sequence. Otherwise the empty table ends the loop.
                        if (dadosModulo.Rows.Count > pagina)
                            dadosModulo = dadosModulo.AsEnumerable().Skip(pagina).CopyToDataTable();
                        else
                            dadosModulo = new DataTable();
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The wrapper adds Erro before the inner message, keeps the original as
                // InnerException and overwrites Source with Execute.
                throw new Exception($"Erro \n\n{ex.Message}\n", ex) { Source = "Execute" };
            }
        }

        /// <summary>
        /// Writes the module's template to caminhoArquivo, overwriting the file, and returns a
        /// package opened on it. The work is synchronous and is wrapped in a completed task. The
        /// caller owns the package: the grouped regions dispose it at once and reopen the file
        /// later, while the per-module region fills and saves it directly.
        /// </summary>
        public Task<ExcelPackage> AbrirArquivoTemplate(string caminhoArquivo, ModuloEnum modulo)
        {
            try
            {
                var arquivoExcel = new ExcelPackage(ObterBytesPlanilha(caminhoArquivo, modulo));
                return Task.FromResult(arquivoExcel);
            }
            catch (Exception ex)
            {
                // Unknown modules and I/O failures both arrive here, with Source set to
                // BuscarArquivoPlanilha.
                throw new Exception(ex.Message, ex) { Source = "BuscarArquivoPlanilha" };
            }
        }

        /// <summary>
        /// Several modules share one template. Pessoas, Contatos and Enderecos use the people
        /// workbook, Contratos and ServicosMensais the contracts workbook, and BoletoInside and
        /// ContasReceber the receivables workbook. Any module not listed throws before the file is
        /// touched.
        /// </summary>
        public FileInfo ObterBytesPlanilha(string caminhoArquivo, ModuloEnum modulo)
        {
            var arquivo = new FileInfo(caminhoArquivo);
            Byte[] data;
            switch (modulo)
            {
                case ModuloEnum.Pessoas:
                    data = Resources.EuGestor_Pessoas;
                    break;
                case ModuloEnum.Contatos:
                    data = Resources.EuGestor_Pessoas;
                    break;
                case ModuloEnum.Contratos:
                    data = Resources.EuGestor_Contratos;
                    break;
                case ModuloEnum.ServicosMensais:
                    data = Resources.EuGestor_Contratos;
                    break;
                case ModuloEnum.Enderecos:
                    data = Resources.EuGestor_Pessoas;
                    break;
                case ModuloEnum.BoletoInside:
                    data = Resources.EuGestor_ContasReceber;
                    break;
                case ModuloEnum.ContasPagar:
                    data = Resources.EuGestor_ContasPagar;
                    break;
                case ModuloEnum.ContasReceber:
                    data = Resources.EuGestor_ContasReceber;
                    break;
                case ModuloEnum.Servicos:
                    data = Resources.EuGestor_Servicos;
                    break;
                case ModuloEnum.Produtos:
                    data = Resources.EuGestor_Produtos;
                    break;
                default:
                    throw new Exception($"O módulo {modulo.ToString().ToUpper()} não está homologado para o Sistema e Template selecionado, entre em contato com administrador do sistema");
            }

            // FileInfo.Create truncates an existing file, so the empty file from
            // CriarArquivoDestino is replaced by the full template bytes.
            using (var stream = arquivo.Create())
                stream.Write(data, 0, data.Length);

            // The same FileInfo is returned so the caller can open a package on it.
            return arquivo;
        }

        /// <summary>
        /// Maps a module to the worksheet name expected in its template. Names must match the
        /// template sheets exactly, accents and spaces included, and are also the keys in
        /// BuscaLimitacao. Any other module throws.
        /// </summary>
        private string BuscarNomePlanilha(ModuloEnum modulo)
        {
            switch (modulo)
            {
                case ModuloEnum.Pessoas:
                    return "PESSOA";
                case ModuloEnum.Contatos:
                    return "CONTATOS_ADICIONAIS";
                case ModuloEnum.Enderecos:
                    return "ENDEREÇOS_ADICIONAIS";
                case ModuloEnum.Contratos:
                    return "CONTRATOS";
                case ModuloEnum.ServicosMensais:
                    return "SERVIÇOS DO CONTRATO";
                case ModuloEnum.BoletoInside:
                    return "BOLETO_INSIDE";
                case ModuloEnum.ContasPagar:
                    return "CONTAS A PAGAR";
                case ModuloEnum.ContasReceber:
                    return "CONTAS A RECEBER";
                case ModuloEnum.Servicos :
                    return "SERVIÇOS";
                case ModuloEnum.Produtos:
                    return "PRODUTOS";

                default:
                    throw new Exception($"O módulo {modulo.ToString().ToUpper()} não está homologado para o Sistema e Template selecionado, entre em contato com administrador do sistema");
            }
        }

        /// <summary>
        /// Passes the query text to the repository unchanged and returns its table.
        /// </summary>
        public async Task<DataTable> BuscarRepositorio(string query)
        {
            return await _repositorio.BuscarModulo(query);
        }

        /// <summary>
        /// Writes a DataTable into a sheet below the template's filled rows. DataTable column n
        /// goes to sheet column n+1. A sheet column with no header is skipped and its data column
        /// is dropped, so the query's column order must line up with the template.
        /// </summary>
        public Task PreencherPlanilha(DataTable dados, ExcelWorksheet planilha)
        {
            try
            {
                var columnCount = dados.Columns.Count;
                int inicio = 1;
                // Finds the first free row. For each of columns 1 to 9 it walks down from row 1 to
                // the first blank cell and keeps the lowest such row. If column A is filled in
                // rows 1 and 2 and column B only in row 1, data starts at row 3.
                for (int i = 1; i < 10; i++) // verifica se exisitem dados na coluna "i"
                {
                    var j = 1;
                    while (!string.IsNullOrWhiteSpace(planilha.Cells[j, i].Value?.ToString()))
                    {
                        j++;
                    }
                    if (j > inicio)
                        inicio = j;
                }

                for (var column = 0; column < columnCount; column++)
                {
                    // The last filled row above the data, or row 1 when the sheet started empty. A
                    // column counts as having a header if row 1 or this row is not blank.
                    var linhaInicioDados = inicio > 1 ? inicio - 1 : inicio;

                    if (string.IsNullOrWhiteSpace(planilha.Cells[1, column + 1].Value?.ToString()) &&
                        string.IsNullOrWhiteSpace(planilha.Cells[linhaInicioDados, column + 1].Value?.ToString()))
                        continue;

                    // Writes one sheet row per DataTable row from inicio down, assigning each
                    // value as it is.
                    for (int row = inicio; row < dados.Rows.Count + inicio; row++)
                        planilha.Cells[row, column + 1].Value = dados.Rows[row - inicio][column];
                }

                return Task.CompletedTask;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex) { Source = "PreencherPlanilha" };
            }
        }

        /// <summary>
        /// Writes each object of the list as one row, mapping its public properties by position to
        /// sheet columns 1, 2 and on, in the order GetProperties returns them. An empty list writes
        /// nothing.
        /// </summary>
        public Task PreencherPlanilha<T>(List<T> dados, ExcelWorksheet planilha)
        {
            try
            {
                if (dados.Count > 0)
                {
                    int column = 0;
                    int inicio = 1;
                    // The same free-row search as the DataTable overload, over columns 1 to 9.
                    for (column = 1; column < 10; column++) // verifica se exisitem dados na coluna "column"
                    {
                        var row = 1;
                        while (!string.IsNullOrWhiteSpace(planilha.Cells[row, column].Value?.ToString()))
                        {
                            row++;
                        }

                        // For BoletosEG lists each column's result moves one row down, leaving a
                        // blank row above the data. If rows 1 and 2 are filled, boletos start at
                        // row 4. Only the first item's type is tested.
                        if (dados[0].GetType().Name == nameof(BoletosEG))
                        {
                            row = row + 1;
                        }

                        if (row > inicio)
                            inicio = row;
                    }

                    foreach (var dado in dados)
                    {
                        // The type is read from each item, so a List<object> of mixed types still
                        // maps every item by its own properties.
                        var type = dado.GetType();
                        var props = type.GetProperties();
                        column = 1;

                        foreach (var prop in props)
                        {
                            // Unlike the DataTable overload, this always checks rows 1 and 2. A
                            // blank column still uses up a property: if column 3 is blank,
                            // property 3 is dropped and property 4 goes to column 4.
                            if (string.IsNullOrWhiteSpace(planilha.Cells[1, column].Value?.ToString()) &&
                                string.IsNullOrWhiteSpace(planilha.Cells[2, column].Value?.ToString()))
                            {
                                column++;
                                continue;
                            }

                            planilha.Cells[inicio, column].Value = prop.GetValue(dado);
                            column++;
                        }
                        // Each object takes the next row down.
                        inicio++;
                    }

                }

                return Task.CompletedTask;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex) { Source = "PreencherPlanilha" };
            }
        }

        /// <summary>
        /// Builds a path in destinoArquivo from the current time, system, template, module and
        /// optional partition, and creates an empty file there. Only nomeSistema and destinoArquivo
        /// are checked for blanks; nomeTemplate and modulo go into the name as given.
        /// </summary>
        public string CriarArquivoDestino(string nomeSistema, string nomeTemplate, string modulo, string destinoArquivo, string particao = "")
        {
            if (string.IsNullOrWhiteSpace(nomeSistema) || string.IsNullOrWhiteSpace(destinoArquivo))
                throw new ArgumentNullException();

            // Trailing slashes are stripped so the joined path has one separator: C:\out\ becomes
            // C:\out before the name is added.
            while (destinoArquivo.EndsWith("/") || destinoArquivo.EndsWith("\\"))
                destinoArquivo = destinoArquivo.Substring(0, destinoArquivo.Length - 1);

            // The name begins with the current date and 24-hour time. Files from one run carry
            // nearly identical prefixes and are told apart by module and partition.
            var nomeArquivo = string.IsNullOrEmpty(particao) ? $"{DateTime.Now:ddMMyyyy_HHmmsss}_Planilha_Sistema{nomeSistema}_Template{nomeTemplate}_{modulo}.xlsx"
                 : $"{DateTime.Now:ddMMyyyy_HHmmsss}_Planilha_Sistema{nomeSistema}_Template{nomeTemplate}_{modulo}_{particao}.xlsx";

            // Joined with a backslash, the Windows separator.
            var pathFile = $"{destinoArquivo}\\{nomeArquivo}";

            // The folder is checked, not created.
            if (!Directory.Exists(destinoArquivo))
                throw new DirectoryNotFoundException("A pasta de destino não existe ou não pode ser acessada");

            // File.Create makes an empty file, overwriting any file at that path, and the using
            // closes the handle so the template can be written over it next.
            using (File.Create(pathFile))
                if (!File.Exists(pathFile))
                    throw new Exception("A planilha não foi gerada corretamente, tente novamente!");

            return pathFile;
        }

        /// <summary>
        /// Rows per output file in the per-module region, chosen by the upper-cased sheet name. Of
        /// the modules that region can reach, CONTAS A PAGAR pages at 500 and SERVIÇOS and PRODUTOS
        /// at 1000. Any name not listed gets 10000.
        /// </summary>
        private int BuscaLimitacao(string nomePlanilha)
        {
            switch (nomePlanilha.ToUpper())
            {
                case "PESSOA":
                    return 1000;
                case "CONTATOS_ADICIONAIS":
                    return 1000;
                case "CONTRATOS":
                    return 200;
                case "SERVIÇOS DO CONTRATO":
                    return 200;
                case "ENDEREÇOS_ADICIONAIS":
                    return 1000;
                case "BOLETO_INSIDE":
                    return 500;
                case "CONTAS A PAGAR":
                    return 500;
                case "CONTAS A RECEBER":
                    return 500;
                case "SERVIÇOS":
                    return 1000;              
                case "PRODUTOS":
                    return 1000;

                default:
                    return 10000;
            }
        }
    }
}
