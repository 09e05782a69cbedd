/*
 * Runs the exporter against databases on the local host and checks the written workbook cell by
 * cell against what the same service's queries return. Exportar opens a connection with the driver
 * the parameters choose, runs one full export into a fresh temporary folder, then fetches each
 * module's rows again through a second service and compares them with the sheet named for that
 * module. Texto turns both sides into one text form so database types and cell values compare. The
 * tests then check particular rows, the failures the Firebird servers raise, and the drivers'
 * messages for a wrong password.
 */
using GalleTor.Application.Services;
using GalleTor.Domain.Enums;
using GalleTor.Infra.Common;
using GalleTor.Infra.Models;
using GalleTor.Infra.Repositories;
using GalleTor.Presentation.Controllers;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using static GalleTor.Tests.Apoio;

namespace GalleTor.Tests
{
    /// <summary>
    /// Sti3 on MariaDB and OnClick and Planas on Firebird, loaded by db/servidores.sh from
    /// Tests/dados, exported through ConnectionFactory, Repository, ParametrosExportacao and
    /// ExportacaoService.
    /// </summary>
    public class BancosReaisTests
    {
        /// <summary>
        /// Returns the path of the one workbook written; any failure of the connection, the export
        /// or an assert propagates to the test.
        /// </summary>
        private static async Task<string> Exportar(SistemaEnum sistema, string @base, params ModuloEnum[] modulos)
        {
            var parametros = new ParametrosExportacao(sistema, TemplateEnum.Service) { ModulosSelecionados = modulos.ToList() };
            // Host and credentials are fixed; only the driver varies, taken from the system in the
            // parameters, so one helper serves the MariaDB and Firebird bases.
            var conexao = await new ConnectionFactory().CriarConexao(parametros.Driver, "127.0.0.1", @base, "galletor", "galletor");
            conexao.Open();
            var repositorio = new Repository(conexao);
            var pasta = PastaTemporaria();

            // The last argument false keeps the ordinary queries; true would read the unified
            // ones, as UnificarCadastrosLeAsConsultasUnificadas shows.
            await new ExportacaoService(pasta, parametros, repositorio, Progresso(), false).Execute();

            // Every sheet holds, from row 2 and column by column, what the module's query returns.
            var arquivo = Assert.Single(Planilhas(pasta));
            // A second service over the same repository supplies each module's rows and sheet name
            // for the comparison.
            var exportacao = new ExportacaoService(pasta, parametros, repositorio, Progresso(), false);
            foreach (var modulo in modulos)
            {
                var dados = await exportacao.BuscarDados(modulo, false);
                var celulas = Ler(arquivo, exportacao.ObterNomePlanilha(modulo));
                Assert.True(dados.Rows.Count > 0, modulo.ToString());
                // One header row plus one row per data row, so table row l sits at sheet row l +
                // 1; ElementAtOrDefault yields null past the end of a shorter sheet row.
                Assert.Equal(dados.Rows.Count + 1, celulas.Count);
                for (int l = 0; l < dados.Rows.Count; l++)
                    for (int c = 0; c < dados.Columns.Count; c++)
                        Assert.Equal(Texto(dados.Rows[l][c]), Texto(celulas[l + 1].ElementAtOrDefault(c)));
            }
            conexao.Close();
            return arquivo;
        }

        private static string Texto(object valor)
        {
            var texto = valor is DBNull ? null : valor?.ToString();
            // A DateTime is compared as its OLE Automation serial number and a decimal as a
            // double, the text forms the sheet cells give back.
            if (valor is DateTime data) texto = data.ToOADate().ToString();
            if (valor is decimal numero) texto = ((double)numero).ToString();
            // Null, DBNull and empty text all become null, so a blank cell matches an empty
            // database value.
            return string.IsNullOrEmpty(texto) ? null : texto;
        }

        [Fact]
        public async Task Sti3ExportaCadaModuloDoRegistroDoMariaDB()
        {
            // The module list is whatever the Controller offers for Sti3 with the Service
            // template; the Panel only satisfies its constructor.
            var modulos = new Controller(new Panel()).BuscarListaModulos(SistemaEnum.Sti3, TemplateEnum.Service).ToArray();
            var arquivo = await Exportar(SistemaEnum.Sti3, "sti3", modulos);

            var pessoas = Ler(arquivo, "CADASTRO_PESSOAS");
            // First column of the data rows in order: codes 1, 2 and 501; pessoas[3] is the third
            // data row, code 501, read at column index 4.
            Assert.Equal(new[] { "1", "2", "501" }, pessoas.Skip(1).Select(l => l[0]).ToArray());
            Assert.Equal("Rastreadores do Sul SA", pessoas[3][4]);
            // The expected text uses the current culture's double format, as Texto does; row 1 is
            // the first data row.
            Assert.Equal(349.9.ToString(), Ler(arquivo, "PRODUTOS")[1][24]);
        }

        [Fact]
        public async Task OnClickExportaDoFirebirdOsModulosQueOServidorAceita()
        {
            var arquivo = await Exportar(SistemaEnum.OnClick, "onclick", ModuloEnum.Contatos, ModuloEnum.ContasReceber, ModuloEnum.ServicosMensais);
            // Each receivable once, under its customer's first series, or none with no monthly charge.
            var receber = Ler(arquivo, "CONTAS_RECEBER");
            Assert.Equal(new[] { "5001", "5002", "5003", "5004" }, receber.Skip(1).Select(l => l[0]));
            Assert.Equal(new[] { "A1", "A1", "A1", null }, receber.Skip(1).Select(l => l[2]));

            // Pessoas names a column REFERENCIA_ENDERECO_MONITORAMENTO, longer than the 31
            // characters Firebird 3 takes: the server refuses it, and so do Planas' Pessoas.
            foreach (var (sistema, @base) in new[] { (SistemaEnum.OnClick, "onclick"), (SistemaEnum.Planas, "planas") })
                Assert.Contains("Name longer than database column size",
                    (await Assert.ThrowsAnyAsync<Exception>(() => Exportar(sistema, @base, ModuloEnum.Pessoas))).Message);
        }

        [Fact]
        public async Task SenhaErradaERecusadaComAMensagemDoDriver()
        {
            var fabrica = new ConnectionFactory();
            Assert.Contains("Access denied for user 'galletor'",
                (await Assert.ThrowsAnyAsync<Exception>(() => fabrica.TentativaConexao(DriverConexaoEnum.MySQL, "127.0.0.1", "sti3", "galletor", "errada"))).Message);
            Assert.Contains("password",
                (await Assert.ThrowsAnyAsync<Exception>(() => fabrica.TentativaConexao(DriverConexaoEnum.Firebird, "127.0.0.1", "onclick", "galletor", "errada"))).Message);
            // The right credentials on the planas base return true instead of throwing.
            Assert.True(await fabrica.TentativaConexao(DriverConexaoEnum.Firebird, "127.0.0.1", "planas", "galletor", "galletor"));
        }
    }
}
