/*
 * Collects the connection settings for an external system's API (a URL, a key and, for some
 * systems, a secret) as one step of a screen sequence run through the controller's Layout. The
 * constructor relabels the fields for the given SistemaEnum value or hides the secret inputs.
 * ValidaEtapa requires every visible field to be non-blank. Avancar_Click validates the fields,
 * then picks the next screen, and shows any failure as an alert.
 */
using GalleTor.Domain.Enums;
using GalleTor.Presentation.Controllers;
using System;
using System.Windows.Forms;

namespace GalleTor.Presentation.Views
{
    public partial class UCConexaoApi : UserControl
    {
        #region Controller

        /// <summary>
        /// InitializeComponent must run before the switch, because the switch writes to the
        /// designer's labels and text boxes.
        /// </summary>
        public UCConexaoApi(Controller controller, SistemaEnum sistema)
        {
            InitializeComponent();

            _controller = controller;
            _sistema = sistema;

            // Sistema holds the account key of the chosen system; only Getrak reads no secret.
            switch (sistema)
            {
                case SistemaEnum.Omie:
                    lblSistema.Text = "App Key";
                    lblSecret.Text = "App Secret";
                    break;
                case SistemaEnum.Fulltrack:
                    lblSistema.Text = "Api Key";
                    lblSecret.Text = "Secret Key";
                    break;
                // Any other system keeps the designer's key label and hides both secret controls,
                // which also turns off the secret check in ValidaEtapa.
                default:
                    lblSecret.Visible = false;
                    txtSecret.Visible = false;
                    break;
            }
        }

        #endregion

        #region Properties

        private readonly Controller _controller;
        private readonly SistemaEnum _sistema;

        /// <summary>
        /// Values are trimmed on read, so input made only of spaces counts as empty.
        /// </summary>
        public string Url => txtUrl.Text.Trim();

        public string Sistema => txtSistema.Text.Trim();

        public string Secret => txtSecret.Text.Trim();

        #endregion

        #region Public Methods

        /// <summary>
        /// Throws on the first missing field, checking Url, then the key, then the secret. Messages
        /// use the current label text, so for Omie the error names "App Key".
        /// </summary>
        public void ValidaEtapa()
        {
            if (string.IsNullOrWhiteSpace(Url))
                throw new Exception("É obrigatório que seja informada a Url") { Source = "ValidaEtapa" };

            if (string.IsNullOrWhiteSpace(Sistema))
                throw new Exception($"É obrigatório que seja informado o campo {lblSistema.Text}") { Source = "ValidaEtapa" };

            // Visible reads false while this control is not shown, so the secret check is skipped
            // then.
            if (txtSecret.Visible && string.IsNullOrWhiteSpace(Secret))
                throw new Exception($"É obrigatório que seja informado o campo {lblSecret.Text}") { Source = "ValidaEtapa" };
        }

        #endregion

        #region Events

        private void Voltar_Click(object sender, EventArgs e)
        {
            _controller.Layout.ExibirDadosExportacao();
        }

        private void Avancar_Click(object sender, EventArgs e)
        {
            try
            {
                ValidaEtapa();

                // Omie needs the client codes of its own screen before the spreadsheet step.
                if (_sistema == SistemaEnum.Omie)
                    _controller.Layout.ExibirDadosOmie();
                else
                    _controller.Layout.ExibirGeraPlanilha();
            }
            catch (Exception ex)
            {
                Shared.Utils.Alert.Erro(ex.Message);
            }
        }

        #endregion
    }
}
