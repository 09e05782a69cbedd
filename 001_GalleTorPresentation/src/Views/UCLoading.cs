/*
 * Shows progress while a spreadsheet is generated, one module at a time, then switches to a
 * finished or error state. Work running elsewhere reports through the ProgressReport property or
 * calls the public methods. Each finished step raises _etapa. When it reaches the module count,
 * the module panel is hidden and the destination-folder button appears. Most methods check
 * InvokeRequired and marshal to the UI thread with BeginInvoke, so they can be called from worker
 * threads.
 */
using GalleTor.Domain.Models;
using GalleTor.Presentation.Controllers;
using GalleTor.Presentation.Properties;
using GalleTor.Shared.Utils;
using System;

namespace GalleTor.Presentation.Views
{
    public partial class UCLoading : System.Windows.Forms.UserControl
    {
        private Controller _controller;
        /// <summary>
        /// Holds the text passed to ExibirErro until the user clicks "Exibir Erro".
        /// </summary>
        private string _erros;
        /// <summary>
        /// _etapa counts finished steps; _numeroEtapas is the count that marks completion.
        /// </summary>
        private int _etapa, _numeroEtapas;

        public UCLoading(Controller controller, int qntModulos)
        {
            InitializeComponent();
            this._controller = controller;
            this._numeroEtapas = qntModulos;
            // The bar's range becomes 0..qntModulos, replacing the designer's sample value of 60.
            ProgressoGeral.Maximum = qntModulos;
            ProgressoGeral.Value = 0;
            this._etapa = 0;

            // Progress<T> captures the synchronization context that is current when it is built,
            // so these handlers run on the UI thread when this constructor does.
            ProgressReport = new ProgressReport
            {
                LblModuloAtualProgress = new Progress<string>((value) =>
                {
                    lblModuloAtual.Text = value;
                }),

                ProgressGeral = new Progress<int>((value) =>
                {
                    // The reported value is a delta and is clamped to the bar's range. With
                    // Maximum 3, Value 2 and a report of 5, the result is 7, clamped to 3. Setting
                    // Value outside the range would throw.
                    int newValue = ProgressoGeral.Value + value;
                    if (newValue < ProgressoGeral.Minimum) newValue = ProgressoGeral.Minimum;
                    if (newValue > ProgressoGeral.Maximum) newValue = ProgressoGeral.Maximum;
                    ProgressoGeral.Value = newValue;
                    // Each reported step is one module done, so the last one offers the destination folder.
                    AvancarEtapa();
                }),

                LblStatusGeralProgress = new Progress<string>((value) =>
                {
                    lblStatusGeral.Text = value;
                }),
            };
        }

        public ProgressReport ProgressReport { get; set; }

        public void ExibirPainelModulo(bool exibir)
        {
            ContainerModuloAtual.Visible = exibir;
        }

        public void AvancarEtapa()
        {

            // BeginInvoke queues the work and returns at once, so _etapa only changes on the UI
            // thread.
            if (InvokeRequired)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    this._etapa++;
                    // Only the exact count triggers completion. With qntModulos 3, calls one and
                    // two show the module panel and call three hides it. With qntModulos 0 the
                    // first call gives 1, so completion never fires.
                    if (this._etapa == this._numeroEtapas)
                    {
                        this.btnAbrirPastaDestino.Visible = true;
                        this.pbLoading.BackgroundImage = Resources.icons8_formulae_table_with_row_and_column_cells_801;
                        this.ExibirPainelModulo(false);
                    }
                    else
                    {
                        this.ExibirPainelModulo(true);
                    }
                }));
            }
            else
            {
                this._etapa++;
                if (this._etapa == this._numeroEtapas)
                {
                    this.ExibirPainelModulo(false);
                    this.btnAbrirPastaDestino.Visible = true;
                    this.pbLoading.BackgroundImage = Resources.icons8_formulae_table_with_row_and_column_cells_801;
                }
                else
                {
                    this.ExibirPainelModulo(true);
                }
            }
        }

        public void AlterarModuloAtual(string modulo)
        {
            // Each module change counts as a step, like the ProgressGeral callback, before the
            // label is updated.
            this.AvancarEtapa();
            if (InvokeRequired)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    lblModuloAtual.Text = modulo;
                    // DoEvents pumps pending messages so the new text is painted while long work
                    // holds the UI thread.
                    System.Windows.Forms.Application.DoEvents();
                    System.Windows.Forms.Application.DoEvents();
                }));
            }
            else
            {
                lblModuloAtual.Text = modulo;

                System.Windows.Forms.Application.DoEvents();
            }
        }

        public void AumentarProgressoGeral()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    // Increments only while below Maximum, because ProgressBar.Value throws above
                    // it.
                    if (ProgressoGeral.Value + 1 <= ProgressoGeral.Maximum)
                    {
                        ProgressoGeral.Value++;
                        System.Windows.Forms.Application.DoEvents();
                    }
                }));
            }
            else
            {
                if (ProgressoGeral.Value + 1 <= ProgressoGeral.Maximum)
                {
                    ProgressoGeral.Value++;
                    System.Windows.Forms.Application.DoEvents();
                }
            }

        }

        /// <summary>
        /// Shows the navigation buttons and hides the bar, or the reverse.
        /// </summary>
        public void ControleBotoes(bool ativo)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    btnVoltarInicio.Visible = ativo;
                    btnEncerrar.Visible = ativo;
                    ProgressoGeral.Visible = !ativo;
                    System.Windows.Forms.Application.DoEvents();
                }));
            }
            else
            {
                btnVoltarInicio.Visible = ativo;
                btnEncerrar.Visible = ativo;
                ProgressoGeral.Visible = !ativo;
                System.Windows.Forms.Application.DoEvents();
            }
        }

        #region Eventos

        private void UCLoading_Load(object sender, EventArgs e)
        {
            try
            {
                // Starts with the navigation buttons hidden and the bar shown while work runs.
                this.ControleBotoes(false);

                // Failures here, including from the controller, are shown in an error alert rather
                // than thrown.
                lblModulo.BackColor = this._controller.ObterCorPrimaria();
            }
            catch (Exception ex)
            {
                Alert.Erro(ex.Message);
            }
        }

        private void VoltarInicio_Click(object sender, EventArgs e)
        {
            // Resets the layout, then returns to the export data view for a new spreadsheet.
            this._controller.Layout.Reset();
            this._controller.Layout.ExibirDadosExportacao();
        }

        private void Encerrar_Click(object sender, EventArgs e)
        {
            // Environment.Exit ends the process right after confirmation, with no further cleanup
            // in this control.
            if (Alert.QuestaoSimNao("A aplicação será encerrada, deseja continuar?\n\n"))
                System.Environment.Exit(0);
        }

        private void AbrirPastaDestino_Click(object sender, EventArgs e)
        {
            try
            {
                Funcoes.AbrirPasta(this._controller.Layout.ViewGeraPlanilha.PastaDestino);
            }
            catch (Exception ex)
            {
                Alert.Erro(ex.Message);
            }
        }

        /// <summary>
        /// Touches controls directly with no InvokeRequired check, so callers must be on the UI
        /// thread.
        /// </summary>
        public void ExibirErro(string erros)
        {
            this._erros = erros;
            this.lblStatusGeral.Text = "Erro ao tentar gerar planilha";
            this.btnVoltarInicio.Visible = true;

            this.pbLoading.BackgroundImage = Resources.icons8_formulae_table_with_row_and_column_cells_80_error;
            this.btnVisualizarErro.Visible = true;
            this.ContainerModuloAtual.Visible = false;
        }

        private void VisualizarErro_Click(object sender, EventArgs e)
        {
            // Clears focus from the clicked button before the stored error text is shown.
            this.ActiveControl = null;
            Alert.Erro(this._erros);
        }

        #endregion

    }
}
