/*
 * Creates empty timestamped .xlsx files and fills EPPlus worksheets from DataTables. A caller gets
 * a path from CriarArquivo and writes the embedded default workbook to it through
 * AbrirArquivoTemplate. It then gets the sheet name from ObterNomePlanilha and calls
 * PreencherPlanilha, which appends the rows after the cells already filled and gives date columns
 * a date format. Every method that catches an exception rethrows it as a plain Exception with the
 * same message, the original as inner exception, and Source set to the method name.
 */
using GalleTor.Application.Properties;
using GalleTor.Domain.Enums;
using OfficeOpenXml;
using System;
using System.Data;
using System.IO;
using System.Threading.Tasks;

namespace GalleTor.Application.Services
{
    /// <summary>
    /// Holds no state, so each method depends only on its arguments, the clock, the file system and
    /// the embedded resources.
    /// </summary>
    public abstract class ExportacaoBase
    {
        /// <summary>
        /// Maps a module to the worksheet name its export uses. For example, Veiculos gives
        /// "VEICULOS_RASTREADOS".
        /// </summary>
        public string ObterNomePlanilha(ModuloEnum modulo)
        {
            switch (modulo)
            {
                case ModuloEnum.Chaves:
                    return "CHAVES_MONITORAMENTO";

                case ModuloEnum.ContasPagar:
                    return "CONTAS_PAGAR";

                case ModuloEnum.ContasReceber:
                    return "CONTAS_RECEBER";

                case ModuloEnum.Contatos:
                    return "PESSOAS_CONTATOS";

                case ModuloEnum.Pessoas:
                    return "CADASTRO_PESSOAS";

                case ModuloEnum.Produtos:
                    return "PRODUTOS";

                case ModuloEnum.ProdutosInstalados:
                    return "PRODUTOS_INSTALADOS";

                case ModuloEnum.Rastreadores:
                    return "RASTREADORES";

                case ModuloEnum.Chips:
                    return "CHIPs";

                case ModuloEnum.SacQuestoes:
                    return "SAC_QUESTOES";

                case ModuloEnum.ServicosMensais:
                    return "SERVICOS_MENSAIS";

                case ModuloEnum.Veiculos:
                    return "VEICULOS_RASTREADOS";

                case ModuloEnum.ServicosAdicionaisVeiculos:
                    return "SERVICOS_MENSAIS_VEICULOS";

                case ModuloEnum.BoletoInside:
                    return "BOLETO_INSIDE";

                // Any module not listed here, such as Contratos or Servicos, gets the people sheet
                // name instead of an error.
                default:
                    return "CADASTRO_PESSOAS";
            }
        }

        /// <summary>
        /// Returns the full path of a new zero-length file in destinoArquivo. The name is built
        /// from the current time, the system name and the template name.
        /// </summary>
        public string CriarArquivo(string nomeSistema, string nomeTemplate, string destinoArquivo)
        {
            try
            {
                // Only the system name and the folder are required. A blank nomeTemplate just
                // leaves the "_Template" segment empty in the file name.
                if (string.IsNullOrWhiteSpace(nomeSistema) || string.IsNullOrWhiteSpace(destinoArquivo))
                    throw new ArgumentNullException();

                // Strips every trailing separator, so "C:\\out\\\\" becomes "C:\\out" before a
                // backslash is appended below.
                while (destinoArquivo.EndsWith("/") || destinoArquivo.EndsWith("\\"))
                    destinoArquivo = destinoArquivo.Substring(0, destinoArquivo.Length - 1);

                // The stamp uses the 24-hour "HH", so two calls get the same name only in the
                // same second with the same system and template, which File.Create then
                // overwrites.
                var nomeArquivo = $"{DateTime.Now:ddMMyyyy_HHmmsss}_Planilha_Sistema{nomeSistema}_Template{nomeTemplate}.xlsx";

                var pathArquivo = $"{destinoArquivo}\\{nomeArquivo}";

                if (!Directory.Exists(destinoArquivo))
                    throw new DirectoryNotFoundException("A pasta de destino não existe ou não pode ser acessada");

                // File.Create makes the file or truncates an existing one. Disposing the stream
                // closes it before the path is returned, so later code can open it.
                using (var fileStream = File.Create(pathArquivo))
                {
                    if (!File.Exists(pathArquivo))
                        throw new Exception("A planilha não foi gerada corretamente, tente novamente!");
                }

                return pathArquivo;
            }
            catch (Exception ex)
            {
                // The wrapper keeps the original message and inner exception, so callers see the
                // same text with Source set to this method.
                throw new Exception(ex.Message, ex) { Source = nameof(CriarArquivo) };
            }
        }

        /// <summary>
        /// Overwrites the file at caminhoArquivo with the embedded default workbook and opens it.
        /// The caller owns the returned ExcelPackage and must dispose it.
        /// </summary>
        public Task<ExcelPackage> AbrirArquivoTemplate(string caminhoArquivo)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(caminhoArquivo);
                using (var fileStream = fileInfo.Create())
                {
                    fileStream.Write(Resources.Service_PlanilhaPadrao, 0, Resources.Service_PlanilhaPadrao.Length);
                }

                return Task.FromResult(new ExcelPackage(fileInfo));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex) { Source = nameof(AbrirArquivoTemplate) };
            }
        }

        /// <summary>
        /// Finds the first free row by counting filled cells down from row 1 in columns 1 to 9.
        /// Each count stops at the first blank cell. Example: if column 1 is filled in rows 1–3 and
        /// column 2 in rows 1–5, the counts are 4 and 6, so it returns 6. An empty sheet returns 1.
        /// </summary>
        public int BuscarIndexInicialLinha(ExcelWorksheet planilha)
        {
            int maior = 1;

            for (short indexColuna = 1; indexColuna < 10; indexColuna++)
            {
                int count = 1;
                while (!string.IsNullOrWhiteSpace(planilha.Cells[count, indexColuna]?.Value?.ToString()))
                    count++;

                if (count > maior)
                    maior = count;
            }

            return maior;
        }

        public Task PreencherPlanilha(DataTable dados, ExcelWorksheet planilha, ModuloEnum modulo)
        {
            try
            {
                // An empty table leaves the sheet untouched, so no formatting is applied either.
                if (dados.Rows.Count == 0)
                    return Task.CompletedTask;

                var colsNumber = dados.Columns.Count;
                // The rows are written without a header (LoadFromDataTable with false), so the
                // template's own header in row 1 stays in place.
                int startRow = BuscarIndexInicialLinha(planilha);

                // The range starts at the first free row found above, below any rows already
                // filled.
                planilha.Cells[startRow, 1, startRow + dados.Rows.Count - 1,
                    colsNumber].LoadFromDataTable(dados, false);

                // Only the first colsNumber columns are checked. A column is picked by its header
                // text in row 1 of the sheet, not by the DataTable column name.
                for (int i = 1; i <= colsNumber; i++)
                {
                    if (planilha.Cells[1, i].Value != null)
                    {
                        var cellValue = planilha.Cells[1, i].Value.ToString().ToUpper();
                        if (cellValue.StartsWith("DATA") || cellValue.Equals("VENCIMENTO_ORIGINAL") || cellValue.Equals("NASCIMENTO"))
                        {
                            // Columns whose header starts with "DATA" or equals
                            // VENCIMENTO_ORIGINAL or NASCIMENTO get the ISO date format and then a
                            // fitted width.
                            planilha.Column(i).Style.Numberformat.Format = "yyyy-mm-dd";
                            planilha.Column(i).AutoFit();
                        }
                    }
                }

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
    }
}
