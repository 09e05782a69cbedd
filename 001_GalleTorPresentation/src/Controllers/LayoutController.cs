using GalleTor.Domain.Enums;
using GalleTor.Domain.Models;
using GalleTor.Infra.Models;
using GalleTor.Presentation.Views;
using GalleTor.Shared.Utils;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GalleTor.Presentation.Controllers
{
    /// <summary>
    /// Shows one wizard screen at a time inside the shared container, filling it and bringing the
    /// chosen screen to the front.
    /// </summary>
    public class LayoutController
    {
        private readonly Controller _controller;
        private readonly Control _container;
        public UCDadosExportacao ViewDadosExportacao;
        public UCConexao ViewConexao;
        public UCConexaoApi ViewConexaoAPI;
        public UCDadosClienteOmie ViewDadosClienteOmie;
        public UCGeraPlanilha ViewGeraPlanilha;
        public UCLoading ViewLoading;
        public UCFiltrosEuGestor ViewFiltrosEuGestor;

        public LayoutController(Control container, Controller controller)
        {
            _controller = controller;
            _container = container;
        }

        public void ExibirConexao()
        {
            // Systems read through a web service get the API screen; every other system gets the
            // database connection screen.
            if (Funcoes.IsAPI(_controller.Layout.ViewDadosExportacao.Sistema))
            {
                ExibirConexaoAPI(_controller.Layout.ViewDadosExportacao.Sistema);
                return;
            }

            ExibirConexaoDB();
        }

        public void ExibirConexaoDB()
        {
            ViewConexao ??= new UCConexao(_controller);

            if (!_container.Controls.Contains(ViewConexao))
            {
                _container.Controls.Add(ViewConexao);
            }

            ViewConexao.AtualizarTextoBotaoConectar();
            // Derives the default driver from the system, template and filters chosen on the
            // export-data screen, which must exist before this runs.
            var parametros = new ParametrosExportacao(ViewDadosExportacao.Sistema, ViewDadosExportacao.Template, _controller.FiltrosEG);
            ViewConexao.Driver.SelectedItem = parametros.Driver;
            ViewConexao.Driver.Text = parametros.Driver.ToString();
            ViewConexao.Dock = DockStyle.Fill;
            ViewConexao.BringToFront();
        }

        public void ExibirConexaoAPI(SistemaEnum sistema)
        {
            // Built fresh each time because the screen depends on the chosen system, unlike the
            // database screen, which is reused; the one it replaces is disposed.
            ViewConexaoAPI?.Dispose();
            ViewConexaoAPI = new UCConexaoApi(_controller, sistema);

            if (!_container.Controls.Contains(ViewConexaoAPI))
            {
                _container.Controls.Add(ViewConexaoAPI);
            }

            ViewConexaoAPI.Dock = DockStyle.Fill;
            ViewConexaoAPI.BringToFront();
        }

        public void ExibirDadosOmie()
        {
            ViewDadosClienteOmie ??= new UCDadosClienteOmie(_controller, _controller.Layout);
            if (!_container.Controls.Contains(ViewDadosClienteOmie))
            {
                _container.Controls.Add(ViewDadosClienteOmie);
            }

            ViewDadosClienteOmie.Dock = DockStyle.Fill;
            ViewDadosClienteOmie.BringToFront();
        }

        public void ExibirDadosExportacao()
        {
            ViewDadosExportacao ??= new UCDadosExportacao(_controller);

            if (!_container.Controls.Contains(ViewDadosExportacao))
            {
                _container.Controls.Add(ViewDadosExportacao);
            }

            ViewDadosExportacao.Dock = DockStyle.Fill;
            ViewDadosExportacao.BringToFront();
        }

        public string ObterVersao()
        {
            var version = Assembly.GetAssembly(typeof(Program)).GetName().Version;
            return $"v{version}".Substring(0, (version.ToString().Length - 1));
        }

        public void ExibirGeraPlanilha(string codClienteNaoContribuinteOmie = "", string codClienteContribuinteOmie = "")
        {
            // Recreated on each call so the client codes passed in always reach the new screen;
            // both default to empty. The screen it replaces is disposed.
            ViewGeraPlanilha?.Dispose();
            ViewGeraPlanilha = new UCGeraPlanilha(_controller, codClienteNaoContribuinteOmie, codClienteContribuinteOmie);

            if (!_container.Controls.Contains(ViewGeraPlanilha))
            {
                _container.Controls.Add(ViewGeraPlanilha);
            }

            ViewGeraPlanilha.Dock = DockStyle.Fill;
            ViewGeraPlanilha.BringToFront();
        }

        public ProgressReport ExibirLoading()
        {
            // Every export reports one step per selected module, so the bar's maximum is the number
            // of modules chosen; none selected falls back to the minimum below.
            int maxValue = ViewDadosExportacao.ModulosSelecionados?.Count() ?? 0;
            // Keeps the progress maximum at one or more, so the loading screen never starts with a
            // zero range.
            if (maxValue <= 0) maxValue = 1;

            // A new loading screen is built on every call, so the progress report returned always
            // belongs to this run's bar; the previous run's screen is disposed.
            ViewLoading?.Dispose();
            ViewLoading = new UCLoading(_controller, maxValue);
            if (!_container.Controls.Contains(ViewLoading))
            {
                _container.Controls.Add(ViewLoading);
            }
            else
            {
                _container.Controls.Remove(ViewLoading);
            }

            ViewLoading.Dock = DockStyle.Fill;
            ViewLoading.BringToFront();

            return ViewLoading.ProgressReport;
        }
        
        public void ExibirFiltrosEuGestor()
        {
            ViewFiltrosEuGestor ??= new UCFiltrosEuGestor(_controller);

            if (!_container.Controls.Contains(ViewFiltrosEuGestor))
            {
                _container.Controls.Add(ViewFiltrosEuGestor);
            }

            ViewFiltrosEuGestor.Dock = DockStyle.Fill;
            ViewFiltrosEuGestor.BringToFront();
        }

        /// <summary>
        /// Disposes and clears only these three screens, so the next visit builds them again while
        /// the others stay cached.
        /// </summary>
        public void Reset()
        {
            ViewGeraPlanilha?.Dispose();
            ViewDadosExportacao?.Dispose();
            ViewConexao?.Dispose();
            ViewGeraPlanilha = null;
            ViewDadosExportacao = null;
            ViewConexao = null;
        }
    }
}
