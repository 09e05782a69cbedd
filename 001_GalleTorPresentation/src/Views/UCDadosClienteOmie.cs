/*
 * Reads the two client codes from the text boxes; when Continuar is clicked and both are filled,
 * it stores them in public properties and passes them to the layout controller to show the
 * spreadsheet step.
 */
using System;
using System.Windows.Forms;
using GalleTor.Presentation.Controllers;

namespace GalleTor.Presentation.Views {
    public partial class UCDadosClienteOmie : UserControl {
        private readonly Controller _controller;
        private readonly LayoutController _layoutController;
        /// <summary>
        /// These stay null until a click passes validation and are overwritten on each later valid
        /// click.
        /// </summary>
        public string CodClienteNaoContribuinte { get; set; }
        public string CodClienteContribuinte { get; set; }

        public UCDadosClienteOmie(Controller controller, LayoutController layoutController) {
            _controller = controller;
            _layoutController = layoutController;
            InitializeComponent();
        }
        private void btnContinuarOmie_Click(object sender, System.EventArgs e) {
            // Whitespace-only text is not empty, so it passes this check.
            if (string.IsNullOrEmpty(txtClienteContribuinte.Text) || string.IsNullOrEmpty(txtClienteNaoContribuinte.Text)) {
                Shared.Utils.Alert.Erro("Por favor, preencha todos os campos.");
                return;
            }
            
            CodClienteNaoContribuinte = txtClienteNaoContribuinte.Text;
            CodClienteContribuinte = txtClienteContribuinte.Text;

            // The non-contributor code goes first, then the contributor one.
            _layoutController.ExibirGeraPlanilha(CodClienteNaoContribuinte, CodClienteContribuinte);
        }
    }
}
