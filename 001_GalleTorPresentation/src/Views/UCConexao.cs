/*
 * Collects the database connection details for one wizard step, opens a connection when asked, and
 * checks the step before the wizard moves on. The constructor fills the driver list and the fields
 * from the saved settings through the controller. Conectar_Click replaces Conexao with a
 * connection made by the controller. Avancar_Click runs ValidaEtapa, which requires a server, a
 * base and an open Conexao before the controller validates the connected base. Every error reaches
 * the user as an alert.
 */
using GalleTor.Domain.Enums;
using GalleTor.Domain.Models;
using GalleTor.Presentation.Controllers;
using System;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace GalleTor.Presentation.Views
{
    public partial class UCConexao : UserControl
    {
        #region Controller

        public UCConexao(Controller controller)
        {
            InitializeComponent();

            _controller = controller;
            Driver.DataSource = _controller.BuscarListaDrivers();

            // The last connection that opened is offered again.
            var dados = _controller.ObterDadosConexaoConfiguracoes();
            txtServidor.Text = dados.Servidor;
            txtBase.Text = dados.Base;
            txtUsuario.Text = dados.Usuario;
            txtSenha.Text = dados.Senha;
            btnConectar.BackColor = _controller.ObterCorPrimaria();
        }

        #endregion

        #region Properties

        private readonly Controller _controller;

        /// <summary>
        /// The connection opened by the connect button; null until the user connects.
        /// </summary>
        public DbConnection Conexao { get; private set; }

        /// <summary>
        /// Only a connection that exists and is still open counts, so one that has dropped fails
        /// ValidaEtapa and makes the button read Conectar again.
        /// </summary>
        private bool Conectado => Conexao != null && Conexao.State == ConnectionState.Open;

        /// <summary>
        /// If nothing is selected, or the selected item is not a DriverConexaoEnum, SQLServer is
        /// used.
        /// </summary>
        private DriverConexaoEnum DriverSelecionado => Driver.SelectedItem is DriverConexaoEnum driver ? driver : DriverConexaoEnum.SQLServer;

        #endregion

        #region Public Methods

        public void AtualizarTextoBotaoConectar()
        {
            btnConectar.Text = Conectado ? "Reconectar" : "Conectar";
        }

        public DadosConexao ObterDadosConexao()
        {
            // Server and base are trimmed, but user and password are passed exactly as typed.
            return new DadosConexao(txtServidor.Text.Trim(), txtBase.Text.Trim(), txtUsuario.Text, txtSenha.Text, DriverSelecionado);
        }

        public async Task ValidaEtapa()
        {
            if (string.IsNullOrWhiteSpace(txtServidor.Text))
            {
                // Each failed field check shows this screen again before throwing, and the Source
                // tag marks the exception as coming from this validation.
                _controller.Layout.ExibirConexao();
                throw new Exception("É obrigatório que seja informado o Servidor") { Source = "ValidaEtapa" };
            }

            if (string.IsNullOrWhiteSpace(txtBase.Text))
            {
                _controller.Layout.ExibirConexao();
                throw new Exception("É obrigatório que seja informada a Base de dados") { Source = "ValidaEtapa" };
            }

            if (!Conectado)
            {
                _controller.Layout.ExibirConexao();
                throw new Exception("É obrigatório que seja realizada a conexão com a base de dados") { Source = "ValidaEtapa" };
            }

            var dados = ObterDadosConexao();
            // The values are read from the fields again, so edits made after connecting are the
            // ones validated.
            await _controller.ValidaBaseConectada(dados.Driver, dados.Servidor, dados.Base, dados.Usuario, dados.Senha);
        }

        #endregion

        #region Events

        private async void Conectar_Click(object sender, EventArgs e)
        {
            try
            {
                // The old connection is disposed and cleared first, so a failed attempt leaves
                // Conexao null instead of still holding the previous connection.
                Conexao?.Dispose();
                Conexao = null;
                var dados = ObterDadosConexao();
                Conexao = await _controller.CriarConexao(dados.Driver, dados.Servidor, dados.Base, dados.Usuario, dados.Senha);
            }
            catch (Exception ex)
            {
                Shared.Utils.Alert.Erro(ex.Message);
            }
            finally
            {
                // This runs on both success and failure, so the button text always matches the
                // current Conexao.
                AtualizarTextoBotaoConectar();
            }
        }

        private void Voltar_Click(object sender, EventArgs e)
        {
            _controller.Layout.ExibirDadosExportacao();
        }

        private async void Avancar_Click(object sender, EventArgs e)
        {
            try
            {
                await ValidaEtapa();
                // The next screen is shown only if ValidaEtapa finishes without throwing.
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
