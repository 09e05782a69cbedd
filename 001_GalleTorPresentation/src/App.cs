using GalleTor.Presentation.Controllers;
using GalleTor.Shared.Utils;
using System.Windows.Forms;

namespace GalleTor.Presentation
{
    /// <summary>
    /// Main window: the wizard screens are shown, one at a time, inside pnlConteudo.
    /// </summary>
    public partial class App : Form
    {
        public Controller Controller { get; }

        public App()
        {
            InitializeComponent();

            Controller = new Controller(pnlConteudo);
            lblVersao.Text = Controller.Layout.ObterVersao();
            Controller.Layout.ExibirDadosExportacao();
        }

        private void App_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing in the middle of an export would leave a half-written workbook behind.
            if (Controller.IsLoading())
            {
                e.Cancel = true;
                Alert.Informacao("Aguarde o término da geração da planilha para encerrar a aplicação");
            }
        }
    }
}
