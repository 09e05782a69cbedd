/*
 * Drives one step of an export wizard where the user picks a system, then a template, then one or
 * more modules, with an optional merge flag. Each combo change reloads the next list from the
 * controller, so the choices cascade: the system fills the templates, the template fills the
 * modules, and module selection enables the advance button. The public properties read the current
 * selections, and ValidaEtapa checks them before the Avançar click moves the layout on to the
 * connection step. Exceptions raised in the event handlers are caught and shown through Alert.Erro
 * instead of propagating.
 */
using GalleTor.Domain.Enums;
using GalleTor.Presentation.Controllers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GalleTor.Presentation.Views
{
    public partial class UCDadosExportacao : UserControl
    {
        #region Controller

        public UCDadosExportacao(Controller controller)
        {
            InitializeComponent();

            _controller = controller;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The selected index is cast straight to the enum, so the bound list's order must match
        /// the enum's numeric values; index 2 yields (SistemaEnum)2. With nothing selected it
        /// returns Selecione.
        /// </summary>
        public SistemaEnum Sistema
        {
            get
            {
                if (cbSistema.SelectedIndex < 0)
                {
                    return SistemaEnum.Selecione;
                }

                return (SistemaEnum)cbSistema.SelectedIndex;
            }
        }

        /// <summary>
        /// Uses the same index-to-enum mapping as Sistema, applied to the template list.
        /// </summary>
        public TemplateEnum Template
        {
            get
            {
                if (cbTemplate.SelectedIndex < 0)
                {
                    return TemplateEnum.Selecione;
                }

                return (TemplateEnum)cbTemplate.SelectedIndex;
            }
        }

        /// <summary>
        /// Copies the selected items into a new list, so later selection changes do not alter the
        /// returned sequence. Each item is cast to ModuloEnum.
        /// </summary>
        public IEnumerable<ModuloEnum> ModulosSelecionados
        {
            get
            {
                List<ModuloEnum> modulos = new List<ModuloEnum>();

                foreach (ModuloEnum modulo in listaModulos.SelectedItems)
                    modulos.Add(modulo);

                return modulos.AsQueryable();
            }
        }

        public bool UnificarCadastros => checkBoxUnificarCadastros.Checked;

        #endregion

        #region Public Methods

        /// <summary>
        /// Checks the system, the template and the modules in that order and throws at the first
        /// failure, after asking the layout to show this step again. The message reaches the user
        /// through the caller's catch.
        /// </summary>
        public void ValidaEtapa()
        {
            // Any enum value of zero or below counts as not chosen.
            if ((int)Sistema <= 0)
            {
                _controller.Layout.ExibirDadosExportacao();
                throw new Exception("É obrigatório que seja selecionado o Sistema") { Source = "ValidaEtapa" };
            }

            if ((int)Template <= 0)
            {
                _controller.Layout.ExibirDadosExportacao();
                throw new Exception("É obrigatório que seja selecionado o Template") { Source = "ValidaEtapa" };
            }

            if (listaModulos.SelectedItems.Count <= 0)
            {
                _controller.Layout.ExibirDadosExportacao();
                throw new Exception("É obrigatório que seja selecionado ao menos um módulo na lista") { Source = "ValidaEtapa" };
            }

            // Declining the merge confirmation also throws, so Avançar_Click stops before
            // ExibirConexao, just as it does for a validation failure.
            if (checkBoxUnificarCadastros.Checked)
            {
                if (!Shared.Utils.Alert.QuestaoSimNao("ATENÇÃO! \r\n\r\nAo unificar os cadastros, todos os valores e contratos serão gerados em um único cliente. Deseja continuar?")) 
                {
                    throw new Exception("Processo cancelado.");
                }
            }
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Rebinds the system list with the control disabled, selects Selecione, then clears the
        /// template source so templates from an earlier system do not stay listed.
        /// </summary>
        private void CarregarListaSistemas()
        {
            cbSistema.DataSource = null;
            cbSistema.Enabled = false;

            cbSistema.DataSource = _controller.BuscarListaSistemas();
            cbSistema.SelectedItem = SistemaEnum.Selecione;

            cbSistema.Enabled = true;
            cbSistema.Refresh();

            cbTemplate.DataSource = null;
        }

        private void CarregarListaTemplates(SistemaEnum sistemaSelecionado, TemplateEnum template)
        {
            // Merging is offered only for the EuGestor and Service pair. Hiding the box also unchecks
            // it, so an earlier tick cannot reach UnificarCadastros.
            if (sistemaSelecionado == SistemaEnum.EuGestor &&
                template == TemplateEnum.Service)
            {
                checkBoxUnificarCadastros.Visible = true;
            }  
            else
            {
                checkBoxUnificarCadastros.Visible = false;
                checkBoxUnificarCadastros.Checked = false;
            }
               

            // The module list is emptied before the templates are rebound, so modules from the
            // previous system disappear until a template is picked.
            listaModulos.DataSource = null;
            cbTemplate.DataSource = null;
            
            cbTemplate.Enabled = false;

            cbTemplate.DataSource = _controller.BuscarListaTemplates(sistemaSelecionado);
            cbTemplate.SelectedItem = TemplateEnum.Selecione;

            cbTemplate.Enabled = true;
            cbTemplate.Refresh();
        }
        /// <summary>
        /// Returns without touching the module list when no system is chosen. Otherwise it repeats
        /// the merge-checkbox rule for the current pair, since this runs on template changes.
        /// </summary>
        private void CarregarListaModulos(SistemaEnum sistema, TemplateEnum template)
        {
            if (sistema == SistemaEnum.Selecione)
                return;

            if (sistema == SistemaEnum.EuGestor &&
               template == TemplateEnum.Service)
            {
                checkBoxUnificarCadastros.Visible = true;
            }
            else
            {
                checkBoxUnificarCadastros.Visible = false;
                checkBoxUnificarCadastros.Checked = false;
            }

            // Clearing DataSource first drops the old binding before the new list from
            // BuscarListaModulos is assigned.
            listaModulos.DataSource = null;
            listaModulos.Enabled = false;

            listaModulos.DataSource = _controller.BuscarListaModulos(sistema, template);

            listaModulos.Enabled = true;
            listaModulos.Refresh();
        }
        /// <summary>
        /// Builds the counter label and enables Avançar only while at least one module is selected.
        /// One module gives "1 módulos selecionado"; three give "3 módulos selecionados", since
        /// only the last word gets the plural s.
        /// </summary>
        private void AtualizaComponentes()
        {
            bool componentesAtivados = listaModulos.SelectedItems.Count > 0;

            lblSelecionados.Text = componentesAtivados 
                                 ? $"{listaModulos.SelectedItems.Count} módulos selecionado{(listaModulos.SelectedItems.Count > 1 ? "s" : "")}" 
                                 : "Selecione os módulos";
            btnAvancar.Enabled = componentesAtivados;
        }

        #endregion

        #region Events

        private void UCDadosExportacao_Load(object sender, EventArgs e)
        {
            try
            {
                CarregarListaSistemas();
                // The label colour comes from the controller. A failure here or in loading the
                // systems is shown as an error instead of stopping the control.
                lblSelecionados.BackColor = _controller.ObterCorPrimaria();
            }
            catch (Exception ex)
            {
                Shared.Utils.Alert.Erro(ex.Message);
            }
        }

        private void Sistema_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Passes the current template as well, which decides whether the merge checkbox
                // stays visible.
                CarregarListaTemplates(Sistema, Template);
            }
            catch (Exception ex)
            {
                Shared.Utils.Alert.Erro(ex.Message);
            }
        }

        private void Template_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                CarregarListaModulos(Sistema, Template);
            }
            catch (Exception ex)
            {
                Shared.Utils.Alert.Erro(ex.Message);
            }
        }

        private void ListaModulos_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                AtualizaComponentes();
            }
            catch (Exception ex)
            {
                Shared.Utils.Alert.Erro(ex.Message);
            }
        }

        /// <summary>
        /// Moves on to the connection step only if ValidaEtapa returns without throwing.
        /// </summary>
        private void Avançar_Click(object sender, EventArgs e)
        {
            try
            {
                ValidaEtapa();
                _controller.Layout.ExibirConexao();
            }
            catch (Exception ex)
            {
                Shared.Utils.Alert.Erro(ex.Message);
            }
        }

        #endregion
    }
}
