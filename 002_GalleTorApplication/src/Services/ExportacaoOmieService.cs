/*
 * Exports Omie data into an Excel template, with one worksheet per selected module. Execute
 * creates the destination file, opens it as the template package and moves Pessoas to the front.
 * For each module it reads a DataTable from BuscarDados and fills the sheet named by
 * ObterNomePlanilha through PreencherPlanilha. BuscarDados holds no state: each case fetches its
 * Omie records through OmieService, converts them to a base model and builds the table, so the
 * modules do not depend on one another. The package is saved over the destination path once the
 * loop completes.
 */
using GalleTor.Application.Interfaces;
using GalleTor.Domain.Enums;
using GalleTor.Domain.Models.BaseModels;
using GalleTor.Domain.Models.OmieModels;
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
    public class ExportacaoOmieService : ExportacaoBase, IExportacaoService
    {
        private readonly string _pastaDestino;
        private readonly ParametrosExportacao _parametros;
        private readonly ProgressReport _progressReport;
        private readonly OmieService _servico;
        public ExportacaoOmieService(string pastaDestino, ParametrosExportacao parametros, ProgressReport progressReport, OmieService servico)
        {
            this._pastaDestino = pastaDestino;
            this._parametros = parametros;
            this._progressReport = progressReport;
            this._servico = servico;
        }
        public async Task Execute()
        {
            try
            {
                // The path returned here is both the template that gets opened and the file that
                // is overwritten at the end.
                string arquivoDestino = this.CriarArquivo(this._parametros.SistemaEnum.ToString(), this._parametros.TemplateEnum.ToString(), this._pastaDestino);
                using ExcelPackage excelTemplate = await this.AbrirArquivoTemplate(arquivoDestino);
                // A stable sort puts Pessoas first and keeps the relative order of the remaining
                // modules.
                this._parametros.ModulosSelecionados = this._parametros.ModulosSelecionados.OrderByDescending(modulo => modulo.Equals(ModuloEnum.Pessoas)).ToList();
                foreach (ModuloEnum modulo in this._parametros.ModulosSelecionados)
                {
                    // This export reports the module name to LblModuloAtualProgress, and the value
                    // 1 to ProgressGeral for every module.
                    this._progressReport.LblModuloAtualProgress.Report(modulo.ToString().ToUpper());
                    this._progressReport.ProgressGeral.Report(1);
                    string nomePlanilha = this.ObterNomePlanilha(modulo);
                    ExcelWorksheet planilha = excelTemplate.Workbook.Worksheets[nomePlanilha];
                    DataTable dadosModulo = await this.BuscarDados(modulo);
                    await this.PreencherPlanilha(dadosModulo, planilha, modulo);
                }
                // Nothing is saved if any module throws, since the write comes after the loop.
                File.WriteAllBytes(arquivoDestino, excelTemplate.GetAsByteArray());
            }
            catch (Exception ex)
            {
                // Errors are rewrapped with the original kept as the inner exception; a message
                // "x" becomes "Erro \n\nx\n" with Source set to Execute.
                throw new Exception("Erro \n\n" + ex.Message + "\n", ex) { Source = "Execute" };
            }
        }

        /// <summary>
        /// The Omie calls run synchronously before the Task is returned, and Task.FromResult only
        /// wraps the finished table.
        /// </summary>
        public Task<DataTable> BuscarDados(ModuloEnum modulo, bool unificarCadastros = false)
        {
            switch (modulo)
            {
                case ModuloEnum.Pessoas:
                    List<Cliente> clientes = this._servico.BuscaClientesOmie();
                    List<Contrato> contratos = this._servico.BuscaContratosOmie();
                    // Customers are converted together with every contract, so the customer sheet
                    // is built from both lists.
                    return Task.FromResult<DataTable>(Funcoes.ConverteParaTabela<ClienteBase>(this._servico.ClienteParaClienteBase(clientes, contratos)));
                case ModuloEnum.ContasPagar:
                    List<ContaPagar> contasPagar = this._servico.BuscaContasPagarOmie();
                    return Task.FromResult<DataTable>(Funcoes.ConverteParaTabela<ContaPagarBase>(this._servico.ContasPagarParaContasBase(contasPagar)));
                case ModuloEnum.ContasReceber:
                    List<ContaReceber> contasReceber = this._servico.BuscaContasReceberOmie();
                    return Task.FromResult<DataTable>(Funcoes.ConverteParaTabela<ContaReceberBase>(this._servico.ContasReceberParaContasBase(contasReceber)));
                case ModuloEnum.ServicosMensais:
                    // Contracts are fetched again here, independently of the Pessoas module.
                    List<Contrato> todosContratos = this._servico.BuscaContratosOmie();
                    return Task.FromResult<DataTable>(Funcoes.ConverteParaTabela<ServicosMensaisBase>(this._servico.ContratosParaServicosMensaisBase(todosContratos)));
                case ModuloEnum.Produtos:
                    List<Produto> produtos = this._servico.BuscaProdutosOmie();
                    return Task.FromResult<DataTable>(Funcoes.ConverteParaTabela<ProdutoBase>(this._servico.ProdutosParaProdutosBase(produtos)));
                default:
                    // Any other module throws, and Execute wraps the error so the workbook is not
                    // saved.
                    throw new Exception("O módulo inválido, entre em contato com administrador do sistema") { Source = "ObterQueryModulo" };
            }
        }
    }
}
