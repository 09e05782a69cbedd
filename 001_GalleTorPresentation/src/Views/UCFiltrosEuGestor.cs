/*
 * A filter panel whose choices become a Filtros object for the EuGestor export. The constructor
 * fills the fixed lists and default date ranges, and the Load handler fills the unit and company
 * combos from the controller. ObterFiltros reads every control at the moment it is called.
 * Confirmar stores the result on the controller as FiltrosEG and returns to the spreadsheet
 * screen, while Voltar returns without storing anything, so any earlier FiltrosEG stays. Codigo
 * yields only empty codes until Load has bound the unit and company combos.
 */
using GalleTor.Domain.Models;
using GalleTor.Presentation.Controllers;
using System;
using System.Linq;
using System.Windows.Forms;

namespace GalleTor.Presentation.Views
{
    public partial class UCFiltrosEuGestor : UserControl
    {
        #region Controller

        public UCFiltrosEuGestor(Controller controller)
        {
            InitializeComponent();

            _controller = controller;

            // "Todos" is no type Funcoes.ValidaTipoCliente knows, so it adds no client type filter.
            cbTipoCliente.DataSource = new[] { "Todos", "Cliente", "Fornecedor", "Funcionário", "Vendedor", "Cliente/Fornecedor", "Transportador", "Técnico" };

            // Each combo gets its own list, or they would share one selection.
            foreach (var combo in new[] { cbFaturaLoteCliente, cbPagoCR, cbPagoCP, cbFaturaLoteContratos })
                combo.DataSource = new[] { "Ambos", "Sim", "Não" };

            // Start dates default to 1 January 2000, so that by default a range reaches back over
            // older records.
            dtInicioEmissaoCR.Value = dtInicioVencimentoCR.Value = dtInicioEmissaoCP.Value = dtInicioVencimentoCP.Value = new DateTime(2000, 1, 1);
            // Issue ranges end today.
            dtFimEmissaoCR.Value = dtFimEmissaoCP.Value = DateTime.Today;
            // Due-date ranges run five years ahead, so by default they also include bills that
            // fall due later.
            dtFimVencimentoCR.Value = dtFimVencimentoCP.Value = DateTime.Today.AddYears(5);
        }

        #endregion

        #region Properties

        private readonly Controller _controller;

        #endregion

        #region Public Methods

        /// <summary>
        /// The filters as the query builder reads them: codes without the placeholders "0" and
        /// "-1", "Ambos"/"Sim"/"Não" and dates that SQL Server reads between quotes.
        /// </summary>
        public Filtros ObterFiltros()
        {
            return new Filtros
            {
                Clientes = new FiltroClientes
                {
                    Tipo = cbTipoCliente.Text,
                    Empresa = Codigo(cbEmpresaCliente),
                    Unidade = Codigo(cbUnidadeCliente),
                    FaturaLote = cbFaturaLoteCliente.Text
                },
                Produtos = new FiltroProdutos { Unidade = Codigo(cbUnidadeProdutos) },
                Servicos = new FiltroServicos { Unidade = Codigo(cbUnidadeServicos) },
                ContasReceberBoletoInside = new FiltroContasReceberBoletoInside
                {
                    Pago = cbPagoCR.Text,
                    Empresa = Codigo(cbEmpresaCR),
                    InicioEmissao = Data(dtInicioEmissaoCR),
                    FimEmissao = Data(dtFimEmissaoCR),
                    InicioVencimento = Data(dtInicioVencimentoCR),
                    FimVencimento = Data(dtFimVencimentoCR)
                },
                ContasPagar = new FiltroContasPagar
                {
                    Pago = cbPagoCP.Text,
                    Empresa = Codigo(cbEmpresaCP),
                    InicioEmissao = Data(dtInicioEmissaoCP),
                    FimEmissao = Data(dtFimEmissaoCP),
                    InicioVencimento = Data(dtInicioVencimentoCP),
                    FimVencimento = Data(dtFimVencimentoCP)
                },
                Contratos = new FiltroContratos
                {
                    Empresa = Codigo(cbEmpresaContratos),
                    FaturaLote = cbFaturaLoteContratos.Text
                }
            };
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Reads the bound code (CodUnidade or CodEmpresa once Load has run), not the shown text. A
        /// missing selection gives null and then "". A selected code of "0" or "-1" also gives "",
        /// which the query builder reads as no filter. For example, "12" stays "12" and "-1"
        /// becomes "".
        /// </summary>
        private static string Codigo(ComboBox combo)
        {
            var codigo = combo.SelectedValue?.ToString() ?? string.Empty;
            return codigo == "0" || codigo == "-1" ? string.Empty : codigo;
        }

        private static string Data(DateTimePicker data)
        {
            // Only the date part is kept, in yyyyMMdd form. For example, 1 January 2000 becomes
            // "20000101", whatever the time on the picker.
            return data.Value.ToString("yyyyMMdd");
        }

        #endregion

        #region Events

        private async void UCFiltrosEuGestor_Load(object sender, EventArgs e)
        {
            try
            {
                // The service is awaited once, and its result is listed once for all three unit
                // combos.
                var unidades = (await _controller.BuscarUnidadesService()).ToList();
                foreach (var combo in new[] { cbUnidadeCliente, cbUnidadeProdutos, cbUnidadeServicos })
                {
                    // Each combo binds its own copy of the list, like the fixed lists in the
                    // constructor. ValueMember is set after DataSource, so Codigo reads CodUnidade
                    // from here on.
                    combo.DataSource = unidades.ToList();
                    combo.ValueMember = "CodUnidade";
                    combo.DisplayMember = "UnidadeDescreve";
                }

                // Companies load only after units have loaded, so a failure in the unit call
                // leaves every company combo empty.
                var empresas = (await _controller.BuscarEmpresasService()).ToList();
                foreach (var combo in new[] { cbEmpresaCliente, cbEmpresaCR, cbEmpresaCP, cbEmpresaContratos })
                {
                    combo.DataSource = empresas.ToList();
                    combo.ValueMember = "CodEmpresa";
                    combo.DisplayMember = "EmpresaDescreve";
                }

                btnConfirmar.BackColor = _controller.ObterCorPrimaria();
            }
            catch (Exception ex)
            {
                // A failure in either call or in reading the primary colour only shows its
                // message. Combos filled before the failure stay filled, and the rest stay empty.
                Shared.Utils.Alert.Erro(ex.Message);
            }
        }

        private void Voltar_Click(object sender, EventArgs e)
        {
            _controller.Layout.ExibirGeraPlanilha();
        }

        private void Confirmar_Click(object sender, EventArgs e)
        {
            // Filters are saved before the screen changes, so the spreadsheet screen finds them
            // already on the controller.
            _controller.FiltrosEG = ObterFiltros();
            _controller.Layout.ExibirGeraPlanilha();
        }

        #endregion
    }
}
