/*
 * Exports data from Fulltrack into an Excel template, with one worksheet per selected module.
 * Execute creates the destination file, opens it as a template package and moves Pessoas to the
 * front of the module list. For each module it asks BuscarDados for a DataTable, which
 * PreencherPlanilha writes into the sheet named by ObterNomePlanilha. BuscarDados keeps no state
 * between modules: each case fetches its Fulltrack records through FulltrackService, converts them
 * to the shared base models and turns that list into a table. The workbook bytes are written over
 * the destination path only after every module succeeds.
 */
using GalleTor.Application.Interfaces;
using GalleTor.Domain.Enums;
using GalleTor.Domain.Models.BaseModels;
using GalleTor.Domain.Models.FulltrackModels;
using GalleTor.Domain.Models;
using GalleTor.Infra.Models;
using GalleTor.Infra.Services;
using GalleTor.Shared.Utils;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace GalleTor.Application.Services
{
    public class ExportacaoFulltrackService : ExportacaoBase, IExportacaoService
    {
        private readonly string _pastaDestino;
        private readonly ParametrosExportacao _parametros;
        private readonly ProgressReport _progressReport;
        private readonly FulltrackService _service;
        public ExportacaoFulltrackService(string pastaDestino, ParametrosExportacao parametros, ProgressReport progressReport, FulltrackService servico)
        {
            this._pastaDestino = pastaDestino;
            this._parametros = parametros;
            this._progressReport = progressReport;
            this._service = servico;
        }
        /// <summary>
        /// The work runs synchronously before the Task is returned, and Task.FromResult only wraps
        /// the finished table. Each call goes back to FulltrackService, so nothing fetched for one
        /// module is reused by another.
        /// </summary>
        public Task<DataTable> BuscarDados(ModuloEnum modulo, bool unificarCadastros = false)
        {
            List<Clientes> clientes;
            List<Veiculo> veiculos;
            List<Rastreador> rastreadores;
            switch (modulo)
            {
                case ModuloEnum.Pessoas:
                    clientes = this._service.BuscarClientesFulltrack();
                    return Task.FromResult<DataTable>(Funcoes.ConverteParaTabela<ClienteBase>(this._service.ClientesParaClientesBase(clientes)));
                case ModuloEnum.Veiculos:
                    veiculos = this._service.BuscarVeiculosFulltrack();
                    return Task.FromResult<DataTable>(Funcoes.ConverteParaTabela<VeiculoBase>(this._service.VeiculosParaVeiculosBase(veiculos)));
                case ModuloEnum.Rastreadores:
                    // Trackers are converted together with the full vehicle list, which is fetched
                    // again here even when the Veiculos module already ran.
                    rastreadores = this._service.BuscarRastreadoresFulltrack();
                    veiculos = this._service.BuscarVeiculosFulltrack();
                    return Task.FromResult<DataTable>(Funcoes.ConverteParaTabela<RastreadorBase>(this._service.RastreadorParaRastreadorBase(rastreadores, veiculos)));
                case ModuloEnum.Contatos:
                    // Contacts are looked up per customer, so customers are fetched again here
                    // even if the Pessoas module already ran.
                    clientes = this._service.BuscarClientesFulltrack();
                    List<Contato> contatos = this._service.BuscarContatosFulltrack(clientes);
                    return Task.FromResult<DataTable>(Funcoes.ConverteParaTabela<ContatosBase>(this._service.ContatosParaContatosBase(contatos)));
                // Any module without a case here, such as Chips, throws. Execute then wraps that
                // error and stops before the file is written.
                default:
                    throw new Exception("O módulo inválido, entre em contato com administrador do sistema") { Source = "ObterQueryModulo" };
            }
        }
        public async Task Execute()
        {
            try
            {
                // The same path is opened as the template and is later overwritten with the filled
                // workbook.
                string arquivoDestino = this.CriarArquivo(this._parametros.SistemaEnum.ToString(), this._parametros.TemplateEnum.ToString(), this._pastaDestino);
                using ExcelPackage excelTemplate = await this.AbrirArquivoTemplate(arquivoDestino);
                // OrderByDescending on a bool sorts true before false, and the sort is stable, so
                // Pessoas moves to the front and the other modules keep their chosen order.
                this._parametros.ModulosSelecionados = this._parametros.ModulosSelecionados.OrderByDescending(modulo => modulo.Equals(ModuloEnum.Pessoas)).ToList();
                foreach (ModuloEnum modulo in this._parametros.ModulosSelecionados)
                {
                    // Each module reports its upper-cased name to the general status label and the
                    // value 1 to ProgressGeral before its data is read.
                    this._progressReport.LblStatusGeralProgress.Report(modulo.ToString().ToUpper());
                    this._progressReport.ProgressGeral.Report(1);
                    string nomePlanilha = this.ObterNomePlanilha(modulo);
                    ExcelWorksheet planilha = excelTemplate.Workbook.Worksheets[nomePlanilha];
                    DataTable dadosModulo = await this.BuscarDados(modulo);
                    await this.PreencherPlanilha(dadosModulo, planilha, modulo);
                }
                File.WriteAllBytes(arquivoDestino, excelTemplate.GetAsByteArray());
            }
            catch (Exception ex)
            {
                // Any failure is rethrown with the original kept as the inner exception and Source
                // set to Execute; a message of "x" becomes "Erro \n\nx\n".
                throw new Exception("Erro \n\n" + ex.Message + "\n", ex) { Source = "Execute" };
            }
        }
    }
}
