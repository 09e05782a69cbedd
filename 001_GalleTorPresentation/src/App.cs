using GalleTor.Presentation.Controllers;
using GalleTor.Shared.Utils;
using System;
using System.Drawing;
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
            // Font scaling under Mono, which draws Segoe UI with a lower font, makes the window shorter
            // than designed, while a screen in a smaller font (the Omie client codes) keeps its designed
            // height: the window keeps at least the designed size.
            ClientSize = new Size(Math.Max(ClientSize.Width, 488), Math.Max(ClientSize.Height, 363));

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
