/*
 * Exports data into an Excel template from one of two sources chosen by the constructor: SQL
 * queries run through an IRepository, or lists already held in a ModulosBase. Execute creates the
 * destination file, opens it as the template package and puts Pessoas first. For each module it
 * fetches a DataTable with BuscarDados and writes it into the sheet named by ObterNomePlanilha.
 * BuscarDados checks for a ModulosBase before anything else, and otherwise picks the normal or the
 * unified query for the module. The workbook is written once all modules are filled.
 */
using GalleTor.Application.Interfaces;
using GalleTor.Domain.Enums;
using GalleTor.Domain.Interfaces;
using GalleTor.Domain.Models.BaseModels;
using GalleTor.Domain.Models;
using GalleTor.Infra.Models;
using GalleTor.Shared.Utils;
using OfficeOpenXml;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace GalleTor.Application.Services
{
    public class ExportacaoService : ExportacaoBase, IExportacaoService
    {
        private readonly ParametrosExportacao _parametros;
        private readonly IRepository _repositorio;
        private readonly string _pastaDestino;
        private readonly ModulosBase _modulosBase;
        private readonly ProgressReport _progressReport;
        /// <summary>
        /// Passed to BuscarDados for every module to select the unified query.
        /// </summary>
        private readonly bool _unificarCadastros;

        /// <summary>
        /// This constructor leaves _modulosBase null, so BuscarDados always goes to the repository.
        /// </summary>
        public ExportacaoService(string pastaDestino, ParametrosExportacao parametros, IRepository repositorio, ProgressReport progressReport, bool unificarCadastros)
        {
            this._parametros = parametros;
            this._repositorio = repositorio;
            this._pastaDestino = pastaDestino;
            this._progressReport = progressReport;
            this._unificarCadastros = unificarCadastros;
        }
        /// <summary>
        /// This constructor sets neither _repositorio nor _unificarCadastros: the modules are read
        /// from the lists of modulosBase.
        /// </summary>
        public ExportacaoService(string pastaDestino, ParametrosExportacao parametros, ProgressReport progressReport, ModulosBase modulosBase)
        {
            this._parametros = parametros;
            this._progressReport = progressReport;
            this._pastaDestino = pastaDestino;
            this._modulosBase = modulosBase;
        }
        public async Task Execute()
        {
            try
            {
                string arquivoDestino = this.CriarArquivo(this._parametros.SistemaEnum.ToString(), this._parametros.TemplateEnum.ToString(), this._pastaDestino);
                using ExcelPackage excelTemplate = await this.AbrirArquivoTemplate(arquivoDestino);
                // The true key sorts first and the sort is stable, so Pessoas leads and the user's
                // order holds for the rest.
                this._parametros.ModulosSelecionados = this._parametros.ModulosSelecionados.OrderByDescending(modulo => modulo.Equals(ModuloEnum.Pessoas)).ToList();
                foreach (ModuloEnum modulo in this._parametros.ModulosSelecionados)
                {
                    this._progressReport.LblModuloAtualProgress.Report(modulo.ToString().ToUpper());
                    // Each module reports its name to LblModuloAtualProgress and the value 1 to
                    // ProgressGeral.
                    this._progressReport.ProgressGeral.Report(1);
                    string nomePlanilha = this.ObterNomePlanilha(modulo);
                    ExcelWorksheet planilha = excelTemplate.Workbook.Worksheets[nomePlanilha];
                    DataTable dadosModulo = await this.BuscarDados(modulo, this._unificarCadastros);
                    await this.PreencherPlanilha(dadosModulo, planilha, modulo);
                }
                // The bytes are written only after all sheets are filled.
                File.WriteAllBytes(arquivoDestino, excelTemplate.GetAsByteArray());
            }
            catch (Exception ex)
            {
                // Any failure comes back as a new exception with Source set to Execute and the
                // original kept as the inner exception.
                throw new Exception("Erro \n\n" + ex.Message + "\n", ex) { Source = "Execute" };
            }
        }

        public async Task<DataTable> BuscarDados(ModuloEnum modulo, bool unificarDados)
        {
            if (this._modulosBase != null)
                return Funcoes.ConverteParaTabela((dynamic)this._parametros.ObterObjetoModuloBase(modulo, this._modulosBase));

            // Both paths await the same repository call and differ only in which query string from
            // _parametros they pass.
            if (!unificarDados)
            {
                string queryNormal = this._parametros.ObterQueryModulo(modulo);
                return await this._repositorio.BuscarModulo(queryNormal);
            }
            else
            {
                string queryUnificada = this._parametros.ObterQueryUnificadaModulo(modulo);
                return await this._repositorio.BuscarModulo(queryUnificada);
            }
        }
    }
}
