/*
 * Tests that check the export registry, which is reached through the controller of a freshly built
 * App. They check which systems, templates and modules the registry offers. They check that each
 * registered system and template pair yields parameters with a usable query for every module, or
 * no queries at all for three systems. They also check the database driver chosen for a pair, and
 * that unknown modules or systems are refused.
 */
using GalleTor.Domain.Enums;
using GalleTor.Domain.Models;
using GalleTor.Infra.Models;
using GalleTor.Presentation;
using GalleTor.Presentation.Controllers;
using System;
using System.Linq;
using Xunit;

namespace GalleTor.Tests
{
    public class RegistroTests
    {
        /// <summary>
        /// Each call builds a new App, so no test shares controller state with another.
        /// </summary>
        private static Controller ControllerDoApp() => new App().Controller;

        [Fact]
        public void RegistroOfereceCadaSistemaUmaVezNaOrdemDoEnumComSeusTemplatesEModulos()
        {
            var controller = ControllerDoApp();

            // The system list must be exactly the enum values 0 through 11, each once and in
            // ascending order.
            Assert.Equal(Enumerable.Range(0, 12).Select(i => (SistemaEnum)i).ToList(), controller.BuscarListaSistemas().ToList());
            Assert.Equal(new[] { TemplateEnum.Selecione, TemplateEnum.Service, TemplateEnum.EuGestor }.ToList(), controller.BuscarListaTemplates(SistemaEnum.Service).ToList());
            Assert.Equal(new[] { TemplateEnum.Selecione, TemplateEnum.Service }.ToList(), controller.BuscarListaTemplates(SistemaEnum.Sti3).ToList());
            Assert.Equal(new[] { ModuloEnum.Pessoas, ModuloEnum.Produtos, ModuloEnum.ServicosMensais, ModuloEnum.ContasReceber, ModuloEnum.ContasPagar }.ToList(),
                controller.BuscarListaModulos(SistemaEnum.Sti3, TemplateEnum.Service).ToList());
            // A pair that is not registered gives null rather than an empty list.
            Assert.Null(controller.BuscarListaModulos(SistemaEnum.Planas, TemplateEnum.EuGestor));
        }

        [Fact]
        public void CadaParRegistradoTemTemplateDeConsultasEDriverQueRespondemSeusModulos()
        {
            foreach (var par in ControllerDoApp().Templates)
            {
                // The filters given to the constructor reach the queries, as AtualizarFiltros' do.
                var parametros = new ParametrosExportacao(par.SistemaEnum, par.TemplateEnum, Filtros());
                // For these three systems the parameters carry no query set, so there is no
                // per-module query to check.
                if (par.SistemaEnum == SistemaEnum.Getrak || par.SistemaEnum == SistemaEnum.Omie || par.SistemaEnum == SistemaEnum.Fulltrack)
                {
                    Assert.Null(parametros.Queries);
                    continue;
                }

                // The message names the system, template and module, so a failing case points at
                // the exact triple.
                foreach (var modulo in par.Modulos)
                    Assert.False(string.IsNullOrWhiteSpace(parametros.ObterQueryModulo(modulo)), $"{par.SistemaEnum}/{par.TemplateEnum}/{modulo}");
            }

            Assert.Equal(DriverConexaoEnum.MySQL, new ParametrosExportacao(SistemaEnum.Sti3, TemplateEnum.Service).Driver);
            Assert.Equal(DriverConexaoEnum.Firebird, new ParametrosExportacao(SistemaEnum.OnClick, TemplateEnum.Service).Driver);
            Assert.Equal(DriverConexaoEnum.Firebird, new ParametrosExportacao(SistemaEnum.Planas, TemplateEnum.Service).Driver);
            Assert.Equal(DriverConexaoEnum.SQLServer, new ParametrosExportacao(SistemaEnum.EuGestor, TemplateEnum.EuGestor).Driver);
        }

        [Fact]
        public void ModuloQueOTemplateNaoRespondeERecusado()
        {
            var parametros = new ParametrosExportacao(SistemaEnum.Planas, TemplateEnum.Service);
            // Two kinds of refusal are told apart here. Contatos throws NotImplementedException.
            // Assert.Throws<Exception> matches only the exact type, so Locacao must throw a plain
            // Exception, not a subclass.
            Assert.Throws<NotImplementedException>(() => parametros.ObterQueryModulo(ModuloEnum.Contatos));
            Assert.Equal("O módulo inválido, entre em contato com administrador do sistema",
                Assert.Throws<Exception>(() => parametros.ObterQueryModulo(ModuloEnum.Locacao)).Message);
            Assert.Equal("O sistema informado não foi localizado na lista de sistema homologados",
                Assert.Throws<NotImplementedException>(() => new ParametrosExportacao(SistemaEnum.Selecione, TemplateEnum.Service)).Message);
        }

        /// <summary>
        /// Internal and static so other tests can reuse it. Empresa and Unidade are empty strings,
        /// and every date is a yyyyMMdd string from 20000101 to 20991231, so the date windows span
        /// the whole range.
        /// </summary>
        internal static Filtros Filtros() => new Filtros
        {
            Clientes = new FiltroClientes { Tipo = "Cliente", Empresa = "", Unidade = "", FaturaLote = "Ambos" },
            Produtos = new FiltroProdutos { Unidade = "" },
            Servicos = new FiltroServicos { Unidade = "" },
            ContasReceberBoletoInside = new FiltroContasReceberBoletoInside { Pago = "Ambos", Empresa = "", InicioEmissao = "20000101", FimEmissao = "20991231", InicioVencimento = "20000101", FimVencimento = "20991231" },
            ContasPagar = new FiltroContasPagar { Pago = "Não", Empresa = "", InicioEmissao = "20000101", FimEmissao = "20991231", InicioVencimento = "20000101", FimVencimento = "20991231" },
            Contratos = new FiltroContratos { Empresa = "", FaturaLote = "Sim" }
        };
    }
}
