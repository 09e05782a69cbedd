/*
 * UI tests that build and show the real App window and fill its wizard screens through named
 * controls. They select a system, template and module on the data screen, then walk one screen at
 * a time. The connection screens are driven to their validation messages, a database connection
 * and the saved settings. The API connection screens are driven to the next step. Other tests
 * cover error dialogs raised while the spreadsheet screen loads, progress text set from a worker
 * thread, and filter choices reaching the generated SQL.
 */
using GalleTor.Domain.Enums;
using GalleTor.Infra.Queries;
using GalleTor.Presentation;
using GalleTor.Presentation.Views;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace GalleTor.Tests
{
    /// <summary>
    /// The wizard's own screens, driven as a user fills them, inside the App window.
    /// </summary>
    public class TelasTests
    {
        /// <summary>
        /// Searches all nested children. Single throws when the name matches no control or more
        /// than one, so each name used here must be unique within the screen.
        /// </summary>
        private static T Controle<T>(Control tela, string nome) where T : Control => (T)tela.Controls.Find(nome, true).Single();

        /// <summary>
        /// Shows the App and selects items by casting the enums to int, which assumes the items of
        /// both combo boxes sit in the enums' numeric order. Selecting the first module leaves the
        /// wizard with at least one module chosen.
        /// </summary>
        private static App AppComSistema(SistemaEnum sistema, TemplateEnum template)
        {
            var app = new App();
            app.Show();
            var dados = app.Controller.Layout.ViewDadosExportacao;
            Controle<ComboBox>(dados, "cbSistema").SelectedIndex = (int)sistema;
            Controle<ComboBox>(dados, "cbTemplate").SelectedIndex = (int)template;
            var modulos = Controle<ListBox>(dados, "listaModulos");
            modulos.SetSelected(0, true);
            return app;
        }

        [Fact]
        public async Task ConexaoRecusaCamposVaziosEBaseNaoConectadaEGravaAConexaoFeita()
        {
            var app = AppComSistema(SistemaEnum.Sti3, TemplateEnum.Service);
            app.Controller.Layout.ExibirConexao();
            var conexao = app.Controller.Layout.ViewConexao;
            // The MySQL driver is preselected from the chosen system.
            Assert.Equal(DriverConexaoEnum.MySQL, conexao.Driver.SelectedItem);

            // A single space counts as empty. The server is checked before the database, and both
            // are checked before the connection is required.
            Controle<TextBox>(conexao, "txtServidor").Text = " ";
            Assert.Equal("É obrigatório que seja informado o Servidor", (await Assert.ThrowsAsync<Exception>(conexao.ValidaEtapa)).Message);
            Controle<TextBox>(conexao, "txtServidor").Text = "127.0.0.1";
            Controle<TextBox>(conexao, "txtBase").Text = "";
            Assert.Equal("É obrigatório que seja informada a Base de dados", (await Assert.ThrowsAsync<Exception>(conexao.ValidaEtapa)).Message);
            Controle<TextBox>(conexao, "txtBase").Text = "sti3";
            Controle<TextBox>(conexao, "txtUsuario").Text = "galletor";
            Controle<TextBox>(conexao, "txtSenha").Text = "galletor";
            Assert.Equal("É obrigatório que seja realizada a conexão com a base de dados", (await Assert.ThrowsAsync<Exception>(conexao.ValidaEtapa)).Message);

            conexao.btnConectar.PerformClick();
            Assert.Equal(System.Data.ConnectionState.Open, conexao.Conexao.State);
            Assert.Equal("Reconectar", conexao.btnConectar.Text);
            // Passing validation is what saves the settings read back below. The password is not
            // among the compared fields.
            await conexao.ValidaEtapa();
            var salvos = app.Controller.ObterDadosConexaoConfiguracoes();
            Assert.Equal(("127.0.0.1", "sti3", "galletor"), (salvos.Servidor, salvos.Base, salvos.Usuario));
            // A newly built connection screen prefills its fields from the saved settings.
            Assert.Equal("sti3", Controle<TextBox>(new UCConexao(app.Controller), "txtBase").Text);
            // Saving the connection leaves the buttons' colour as designed.
            Assert.Equal(System.Drawing.Color.FromArgb(91, 0, 156).ToArgb(), app.Controller.ObterCorPrimaria().ToArgb());
            app.Dispose();
        }

        [Fact]
        public void ConexaoApiRecusaCamposVaziosELevaOmieAosCodigosDeClienteEOutrasAPlanilha()
        {
            // Omie validates its fields in this order: App Key, then App Secret. Getrak asks for
            // Sistema. The txtSistema box therefore fills the App Key for Omie.
            foreach (var sistema in new[] { SistemaEnum.Omie, SistemaEnum.Getrak })
            {
                var app = AppComSistema(sistema, TemplateEnum.Service);
                app.Controller.Layout.ExibirConexao();
                var api = app.Controller.Layout.ViewConexaoAPI;
                Controle<TextBox>(api, "txtUrl").Text = "http://127.0.0.1:8081";
                Assert.Equal(sistema == SistemaEnum.Omie ? "É obrigatório que seja informado o campo App Key" : "É obrigatório que seja informado o campo Sistema",
                    Assert.Throws<Exception>(api.ValidaEtapa).Message);
                Controle<TextBox>(api, "txtSistema").Text = "conta";
                if (sistema == SistemaEnum.Omie)
                {
                    Assert.Equal("É obrigatório que seja informado o campo App Secret", Assert.Throws<Exception>(api.ValidaEtapa).Message);
                    Controle<TextBox>(api, "txtSecret").Text = "segredo";
                }

                api.btnAvancar.PerformClick();
                // After Advance, Omie goes on to the client code screen and the other system goes
                // straight to the spreadsheet screen.
                Control proxima = sistema == SistemaEnum.Omie ? (Control)app.Controller.Layout.ViewDadosClienteOmie : app.Controller.Layout.ViewGeraPlanilha;
                Assert.NotNull(proxima);
                // Index 0 of the parent's Controls is the front of the z-order, so the next screen
                // must be the one on top.
                Assert.Same(proxima, proxima.Parent.Controls[0]);
                // The button that goes on from the client codes lies inside the window, whatever font draws it.
                if (sistema == SistemaEnum.Omie)
                {
                    var continuar = Controle<Button>(proxima, "btnContinuarOmie");
                    // The button's bounds are converted from screen coordinates into the window's
                    // client coordinates and must fit inside the client area.
                    Assert.True(app.ClientRectangle.Contains(app.RectangleToClient(continuar.RectangleToScreen(continuar.ClientRectangle))));

                    // A spreadsheet step refused for its folder keeps the client codes.
                    Controle<TextBox>(proxima, "txtClienteNaoContribuinte").Text = "2485002";
                    Controle<TextBox>(proxima, "txtClienteContribuinte").Text = "2485001";
                    continuar.PerformClick();
                    Controle<TextBox>(app.Controller.Layout.ViewGeraPlanilha, "txtDestinoPlanilha").Text = "";
                    // An empty destination folder makes the spreadsheet step's validation throw.
                    Assert.Throws<Exception>(app.Controller.Layout.ViewGeraPlanilha.ValidaEtapas);
                    // The client code is kept only in a private field, so it is read through
                    // reflection.
                    var codigo = typeof(UCGeraPlanilha).GetField("_codClienteContribuinteOmie", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    Assert.Equal("2485001", codigo.GetValue(app.Controller.Layout.ViewGeraPlanilha));
                }
                Assert.Equal(("http://127.0.0.1:8081", "conta"), (api.Url, api.Sistema));
                app.Dispose();
            }
        }

        [Fact]
        public void UnidadesQueNaoCarregamSaoAvisadasELiberamALista()
        {
            var app = AppComSistema(SistemaEnum.Service, TemplateEnum.Service);
            // The program's message boxes are closed as they open, and their caption kept.
            string aviso = null;
            // A Windows Forms timer ticks on the UI thread, and only while messages are pumped.
            // That is why the loop below calls DoEvents.
            var fechar = new Timer { Interval = 50 };
            fechar.Tick += (s, e) =>
            {
                // Every open form other than the main window is treated as a message box. Its
                // caption is kept and the form is closed, so a modal dialog cannot block the test.
                foreach (var aberta in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f != app).ToList())
                {
                    aviso = aberta.Text;
                    aberta.Close();
                }
            };
            fechar.Start();

            // No connection was made, so the unit lookup fails while the screen loads.
            app.Controller.Layout.ExibirGeraPlanilha();
            // Pumps messages for up to 100 rounds of 20 ms, about two seconds, and stops as soon
            // as a caption has been captured.
            for (int i = 0; i < 100 && aviso == null; i++, System.Threading.Thread.Sleep(20))
                System.Windows.Forms.Application.DoEvents();
            fechar.Stop();

            Assert.Equal("MelmeTro", aviso);
            // After the failed lookup, the units combo box must be enabled again, not left locked.
            Assert.True(Controle<ComboBox>(app.Controller.Layout.ViewGeraPlanilha, "cbUnidades").Enabled);
            app.Dispose();
        }

        [Fact]
        public void ModuloAtualInformadoDeOutraThreadApareceNoCarregamento()
        {
            var app = AppComSistema(SistemaEnum.Sti3, TemplateEnum.Service);
            app.Controller.Layout.ExibirLoading();
            var carregamento = app.Controller.Layout.ViewLoading;

            // The update is made from a thread that is not the UI thread. Join waits for that call
            // to return, and DoEvents then runs any work it posted to the UI thread before the
            // text is read.
            var trabalho = new System.Threading.Thread(() => carregamento.AlterarModuloAtual("PESSOAS"));
            trabalho.Start();
            trabalho.Join();
            System.Windows.Forms.Application.DoEvents();

            Assert.Equal("PESSOAS", Controle<TextBox>(carregamento, "lblModuloAtual").Text);
            app.Dispose();
        }

        [Fact]
        public void FiltrosConfirmadosChegamAConsultaDoServiceParaEuGestor()
        {
            var app = AppComSistema(SistemaEnum.Service, TemplateEnum.EuGestor);
            // Built apart from the window, so that its load reads no units from a database.
            var filtros = new UCFiltrosEuGestor(app.Controller);
            // Each choice below maps to a SQL fragment checked after confirmation. Fornecedor
            // gives Tipo 'F', Não gives FaturaLote 0, Sim for payables gives Saldo = 0, and 31
            // January 2024 becomes '20240131'.
            Controle<ComboBox>(filtros, "cbTipoCliente").SelectedItem = "Fornecedor";
            Controle<ComboBox>(filtros, "cbFaturaLoteCliente").SelectedItem = "Não";
            Controle<ComboBox>(filtros, "cbPagoCP").SelectedItem = "Sim";
            Controle<DateTimePicker>(filtros, "dtInicioVencimentoCP").Value = new DateTime(2024, 1, 31);

            // Confirming stores the chosen filters in the controller's FiltrosEG, which the
            // queries are then built from.
            filtros.btnConfirmar.PerformClick();

            var consultas = new Service_EuGestorQueries(app.Controller.FiltrosEG);
            Assert.Contains("and C1.Tipo = 'F'", consultas.QueryPessoasTemplate());
            Assert.Contains("and C1.FaturaLote = 0", consultas.QueryPessoasTemplate());
            Assert.Contains("CP1.Vencimento between '20240131' and", consultas.QueryContasPagarTemplate());
            Assert.Contains("and CP1.Saldo = 0", consultas.QueryContasPagarTemplate());
            // No paid choice was made for receivables, so its query carries no balance condition.
            Assert.DoesNotContain("CR1.Saldo", consultas.QueryContasReceberTemplate());
            // Confirming the filters also enables the spreadsheet generation button.
            Assert.True(app.Controller.Layout.ViewGeraPlanilha.btnGerarPlanilha.Enabled);
            app.Dispose();
        }
    }
}
