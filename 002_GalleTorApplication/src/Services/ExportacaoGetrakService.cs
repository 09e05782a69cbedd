/*
 * Exports Getrak data into an Excel template, with one worksheet per selected module, where later
 * modules depend on records kept from earlier ones. Execute orders the modules as Pessoas,
 * Veiculos, Rastreadores and then the rest. For each one it calls BuscarDados and then
 * PreencherPlanilha on the sheet from ObterNomePlanilha. BuscarDados stores customers, vehicle
 * links, vehicles and trackers in instance fields, so the Veiculos and Rastreadores conversions
 * see the customers from Pessoas, and Chips reuses the tracker list. A module whose producer is
 * not selected works from the empty lists the constructor creates. The workbook is saved only
 * after every module finishes.
 */
using GalleTor.Application.Interfaces;
using GalleTor.Domain.Enums;
using GalleTor.Domain.Models.BaseModels;
using GalleTor.Domain.Models.GetrakModels;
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
    public class ExportacaoGetrakService : ExportacaoBase, IExportacaoService
    {
        private readonly string _pastaDestino;
        private readonly ParametrosExportacao _parametros;
        private readonly ProgressReport _progressReport;
        private readonly GetrakService _service;

        /// <summary>
        /// These fields start empty and are replaced, not cleared, by the module that owns them;
        /// they live as long as the instance, including across calls to Execute.
        /// </summary>
        private List<ClienteBase> _clientesBase;
        private List<VeiculosCliente> _veiculosCliente;
        private List<VeiculosSubCliente> _veiculosSubCliente;
        private List<VeiculoBase> _veiculosBase;
        private List<Equipamento> _rastreadores;

        public ExportacaoGetrakService(string pastaDestino, ParametrosExportacao parametros, ProgressReport progressReport, GetrakService servico)
        {
            this._pastaDestino = pastaDestino;
            this._parametros = parametros;
            this._progressReport = progressReport;
            this._service = servico;
            this._clientesBase = new List<ClienteBase>();
            this._veiculosCliente = new List<VeiculosCliente>();
            this._veiculosSubCliente = new List<VeiculosSubCliente>();
            this._veiculosBase = new List<VeiculoBase>();
            this._rastreadores = new List<Equipamento>();
        }
        public Task<DataTable> BuscarDados(ModuloEnum modulo, bool unificarCadastros = false)
        {
            switch (modulo)
            {
                case ModuloEnum.Pessoas:
                    List<Cliente> clientes = this._service.BuscaClientesGetrak();
                    this._clientesBase = this._service.ClienteParaClienteBase(clientes);
                    // Sub-clients take the highest legacy customer code as a base: 0 when there are
                    // no customers, and a code that is not an integer counts as 0.
                    this._clientesBase.AddRange(this._service.SubClienteParaClienteBase(this._service.BuscaSubClientesGetrak(), this._clientesBase.Select(x => int.TryParse(x.COD_PESSOA_LEGADO, out var codigo) ? codigo : 0).DefaultIfEmpty().Max()));
                    return Task.FromResult<DataTable>(Funcoes.ConverteParaTabela<ClienteBase>(this._clientesBase));
                case ModuloEnum.Rastreadores:
                    // Execute runs Veiculos before Rastreadores, so the vehicle and link fields are
                    // filled when Veiculos is selected.
                    this._rastreadores = this._service.BuscaRastreadoresGetrak();
                    // Trackers are linked through both vehicle link lists, the customers and the
                    // converted vehicles. Each of those lists is whatever the earlier modules
                    // left, or empty.
                    return Task.FromResult<DataTable>(Funcoes.ConverteParaTabela<RastreadorBase>(this._service.RastreadorParaRastreadorBase(this._rastreadores, this._veiculosCliente, this._veiculosSubCliente, this._clientesBase, this._veiculosBase)));
                case ModuloEnum.Veiculos:
                    List<Veiculo> veiculos = this._service.BuscaVeiculosGetrak();
                    this._veiculosCliente = this._service.BuscaVeiculosClienteGetrak();
                    this._veiculosSubCliente = this._service.BuscaVeiculosSubClientesGetrak();
                    this._veiculosBase = this._service.VeiculoParaVeiculoBase(veiculos, this._veiculosCliente, this._veiculosSubCliente, this._clientesBase);
                    // Active vehicles are converted first and deactivated ones are appended with
                    // the same links and customers, so one sheet holds both.
                    this._veiculosBase.AddRange(this._service.VeiculoParaVeiculoBase(this._service.BuscaVeiculosDesativados(), this._veiculosCliente, this._veiculosSubCliente, this._clientesBase));
                    return Task.FromResult<DataTable>(Funcoes.ConverteParaTabela<VeiculoBase>(this._veiculosBase));
                case ModuloEnum.Chips:
                    // Chips come from the stored tracker list, read here when Rastreadores did not
                    // fill it.
                    if (this._rastreadores.Count == 0) this._rastreadores = this._service.BuscaRastreadoresGetrak();
                    // Chips also read both vehicle link lists, which stay empty unless Veiculos
                    // ran.
                    return Task.FromResult<DataTable>(Funcoes.ConverteParaTabela<ChipBase>(this._service.ChipParaChipBase(this._rastreadores, this._veiculosCliente, this._veiculosSubCliente)));
                default:
                    // Modules outside these four cases throw, and Execute wraps the error.
                    throw new Exception("O módulo inválido, entre em contato com administrador do sistema") { Source = "ObterQueryModulo" };
            }
        }
        public async Task Execute()
        {
            try
            {
                string arquivoDestino = this.CriarArquivo(this._parametros.SistemaEnum.ToString(), this._parametros.TemplateEnum.ToString(), this._pastaDestino);
                using ExcelPackage excelTemplate = await this.AbrirArquivoTemplate(arquivoDestino);
                // Pessoas must run first, because _clientesBase feeds the vehicle and tracker
                // conversions; then Veiculos, whose links the trackers read, and Rastreadores, whose
                // list the chips read. The sort is stable.
                this._parametros.ModulosSelecionados = this._parametros.ModulosSelecionados.OrderByDescending(modulo => modulo.Equals(ModuloEnum.Pessoas)).ThenByDescending(modulo => modulo.Equals(ModuloEnum.Veiculos)).ThenByDescending(modulo => modulo.Equals(ModuloEnum.Rastreadores)).ToList();
                foreach (ModuloEnum modulo in this._parametros.ModulosSelecionados)
                {
                    // The upper-cased module name goes to the general status label, and
                    // ProgressGeral receives 1 for each module.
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
                // Failures are rethrown with the original as the inner exception, its message
                // framed by "Erro" and newlines, and Source set to Execute.
                throw new Exception("Erro \n\n" + ex.Message + "\n", ex) { Source = "Execute" };
            }
        }
    }
}
