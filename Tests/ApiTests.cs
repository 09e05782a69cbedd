/*
 * End-to-end tests that run each export service against a Python stub started as a local process
 * on its own port, then read the resulting spreadsheet back through the Apoio helpers. Each test
 * opens a Substituto in a using block, runs the export inside it and checks the cells after the
 * stub has been killed. Ler returns the header as row 0, so a count of N means N-1 data rows, and
 * Celula addresses data rows from 1 by column name. The last test points every service at a port
 * where no stub listens, to check the error each service raises.
 */
using GalleTor.Application.Services;
using GalleTor.Domain.Enums;
using GalleTor.Domain.Models.BaseModels;
using GalleTor.Domain.Models.GetrakModels;
using GalleTor.Infra.Models;
using GalleTor.Infra.Services;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using static GalleTor.Tests.Apoio;

namespace GalleTor.Tests
{
    /// <summary>
    /// Omie, Getrak and Fulltrack exported through their export and API services from the
    /// replacements in stubs/, serving the data files of Tests/dados.
    /// </summary>
    public class ApiTests
    {
        /// <summary>
        /// Runs stubs/NOME.py on 127.0.0.1:porta until disposed.
        /// </summary>
        private sealed class Substituto : IDisposable
        {
            /// <summary>
            /// The stub process, owned by this instance and killed on Dispose.
            /// </summary>
            private readonly Process _processo;

            public Substituto(string nome, int porta, string dados, params string[] argumentos)
            {
                // Walks up from the test binaries until it finds the directory that holds stubs/,
                // and treats that directory as the repository root.
                var raiz = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(raiz, "stubs"))) raiz = Path.GetDirectoryName(raiz);
                // A bare file name means a fixture under Tests/dados. A rooted path, such as a
                // file written to a temporary folder by a test, is passed as it stands.
                if (!Path.IsPathRooted(dados)) dados = Path.Combine(raiz, "Tests", "dados", dados);
                // Any extra arguments, such as the keys the stub expects, follow the port and data
                // options on the command line.
                _processo = Process.Start(new ProcessStartInfo("python3",
                    $"{Path.Combine(raiz, "stubs", nome + ".py")} --porta {porta} --dados {dados} {string.Join(" ", argumentos)}") { UseShellExecute = false });
                // Polls the port up to 100 times with 100 ms between tries, about ten seconds in
                // all. The sleep sits in the loop's increment, so it runs only after a failed
                // connection.
                for (int tentativa = 0; tentativa < 100; tentativa++, Thread.Sleep(100))
                    try { using (new TcpClient("127.0.0.1", porta)) return; } catch (SocketException) { }
                // If no connection succeeds in time, construction fails and the test fails before
                // any export runs.
                throw new Exception($"stubs/{nome}.py não respondeu");
            }

            public void Dispose()
            {
                // The process is killed and then waited for, so the stub has exited and released
                // its port before the next step of the test runs.
                _processo.Kill();
                _processo.WaitForExit();
            }
        }

        /// <summary>
        /// Every test export uses the Service template and only the modules passed in, in the order
        /// given.
        /// </summary>
        private static ParametrosExportacao Parametros(SistemaEnum sistema, params ModuloEnum[] modulos) =>
            new ParametrosExportacao(sistema, TemplateEnum.Service) { ModulosSelecionados = modulos.ToList() };

        [Fact]
        public async Task OmieExportaCadaModuloDoRegistro()
        {
            // The folder is created before the stub starts, and the spreadsheet is read only after
            // the stub is disposed.
            var pasta = PastaTemporaria();
            using (new Substituto("omie", 18081, "omie.json", "--app-key", "chave", "--app-secret", "segredo"))
            {
                // The two trailing codes are passed to OmieService, and the first of them,
                // "2485001", comes back as COD_PESSOA_LEGADO on row 1 below.
                var servico = new OmieService("http://127.0.0.1:18081", "chave", "segredo", Progresso(), "2485001", "2485002");
                var parametros = Parametros(SistemaEnum.Omie, ModuloEnum.ContasPagar, ModuloEnum.Pessoas, ModuloEnum.ContasReceber, ModuloEnum.ServicosMensais, ModuloEnum.Produtos);
                await new ExportacaoOmieService(pasta, parametros, Progresso(), servico).Execute();
            }

            // Every selected module goes into one workbook, so exactly one spreadsheet is
            // expected.
            var arquivo = Assert.Single(Planilhas(pasta));
            var pessoas = Ler(arquivo, "CADASTRO_PESSOAS");
            // 4 rows are the header plus three people. Rows 1 to 3 carry the types C, A and F.
            Assert.Equal(4, pessoas.Count);
            Assert.Equal("2485001", Celula(pessoas, 1, "COD_PESSOA_LEGADO"));
            Assert.Equal("Carlos Alberto Nunes", Celula(pessoas, 2, "NOME_RAZAO"));
            Assert.Equal("01/04/2015", Celula(pessoas, 1, "DATA_INICIO_MONITORAMENTO"));
            Assert.Equal(new[] { "C", "A", "F" }, new[] { 1, 2, 3 }.Select(l => Celula(pessoas, l, "TIPO_CADASTRO")));
            var receber = Ler(arquivo, "CONTAS_RECEBER");
            Assert.Equal(3, receber.Count);
            // Decimal values are written with a comma, as in "189,9".
            Assert.Equal("189,9", Celula(receber, 1, "VALOR_PAGO"));
            Assert.Equal("02", Celula(receber, 2, "PARCELA"));
            Assert.Equal("1520,5", Celula(Ler(arquivo, "CONTAS_PAGAR"), 1, "VALOR_DUPLICATA"));
            Assert.Equal("Monitoramento de alarme 24h", Celula(Ler(arquivo, "SERVICOS_MENSAIS"), 1, "DESCRICAO"));
            var produtos = Ler(arquivo, "PRODUTOS");
            // Row 1 checks the CST and CSOSN values written for the first product.
            Assert.Equal("00", Celula(produtos, 1, "CST_PRODUTO"));
            Assert.Equal("102", Celula(produtos, 1, "CSOSN_NAO_CONTRIBUINTE"));
            // With no tax scenario, a product keeps its own CST and CSOSN.
            Assert.Equal(("40", "300"), (Celula(produtos, 2, "CST_PRODUTO"), Celula(produtos, 2, "CSOSN_NAO_CONTRIBUINTE")));
        }

        [Fact]
        public async Task OmieSemRegistrosGravaAsPlanilhasSoComOsCabecalhos()
        {
            var dados = Path.Combine(PastaTemporaria(), "omie-vazio.json");
            // "{}" gives the stub no records of any kind.
            File.WriteAllText(dados, "{}");
            var pasta = PastaTemporaria();
            using (new Substituto("omie", 18085, dados, "--app-key", "chave", "--app-secret", "segredo"))
            {
                var servico = new OmieService("http://127.0.0.1:18085", "chave", "segredo", Progresso(), "2485001", "2485002");
                var parametros = Parametros(SistemaEnum.Omie, ModuloEnum.Pessoas, ModuloEnum.ContasPagar, ModuloEnum.ContasReceber, ModuloEnum.Produtos);
                await new ExportacaoOmieService(pasta, parametros, Progresso(), servico).Execute();
            }

            var arquivo = Assert.Single(Planilhas(pasta));
            // Each sheet still exists and holds only its header row, which is what Assert.Single
            // checks.
            foreach (var planilha in new[] { "CADASTRO_PESSOAS", "CONTAS_PAGAR", "CONTAS_RECEBER", "PRODUTOS" })
                Assert.Single(Ler(arquivo, planilha));
        }

        [Fact]
        public void OmieLeTodasAsPaginas()
        {
            var dados = Path.Combine(PastaTemporaria(), "omie-paginas.json");
            // Writes 1001 clients numbered 1 to 1001. The assertion requires every ID back in
            // order, with none lost or repeated across the pages the stub returns.
            var clientes = Enumerable.Range(1, 1001).Select(i =>
                $"{{\"codigo_cliente_omie\": \"{i}\", \"razao_social\": \"Cliente {i}\", \"dadosBancarios\": {{}}, \"info\": {{}}, \"tags\": []}}");
            File.WriteAllText(dados, $"{{\"clientes\": [{string.Join(",", clientes)}]}}");

            using (new Substituto("omie", 18084, dados, "--app-key", "chave", "--app-secret", "segredo"))
            {
                // Blank codes are passed here, because only the client reading is checked.
                var lidos = new OmieService("http://127.0.0.1:18084", "chave", "segredo", Progresso(), "", "").BuscaClientesOmie();
                Assert.Equal(Enumerable.Range(1, 1001).Select(i => i.ToString()), lidos.Select(c => c.ID));
            }
        }

        [Fact]
        public async Task GetrakExportaCadaModuloDoRegistro()
        {
            // Three folders keep apart the full export, the chips-only export and the export built
            // through MontaModulos.
            var pasta = PastaTemporaria();
            var pastaSoChips = PastaTemporaria();
            var pastaModulosBase = PastaTemporaria();
            using (new Substituto("getrak", 18082, "getrak.json"))
            {
                // In the registry's order, trackers come before the vehicles whose links they read.
                var modulos = new[] { ModuloEnum.Pessoas, ModuloEnum.Rastreadores, ModuloEnum.Veiculos, ModuloEnum.Chips };
                await new ExportacaoGetrakService(pasta, Parametros(SistemaEnum.Getrak, modulos), Progresso(), new GetrakService("http://127.0.0.1:18082", "demo")).Execute();
                await new ExportacaoGetrakService(pastaSoChips, Parametros(SistemaEnum.Getrak, ModuloEnum.Chips), Progresso(), new GetrakService("http://127.0.0.1:18082", "demo")).Execute();

                // The same modules, built at once by MontaModulos, through ExportacaoService.
                var servico = new GetrakService("http://127.0.0.1:18082", "demo");
                var lidos = new Modulos
                {
                    Clientes = servico.BuscaClientesGetrak(), SubClientes = servico.BuscaSubClientesGetrak(), Veiculos = servico.BuscaVeiculosGetrak(),
                    VeiculosDesativados = servico.BuscaVeiculosDesativados(), Rastreadores = servico.BuscaRastreadoresGetrak(),
                    VeiculosClientes = servico.BuscaVeiculosClienteGetrak(), VeiculosSubClientes = servico.BuscaVeiculosSubClientesGetrak()
                };
                await new ExportacaoService(pastaModulosBase, Parametros(SistemaEnum.Getrak, modulos), Progresso(), servico.MontaModulos(lidos)).Execute();
            }

            var arquivo = Assert.Single(Planilhas(pasta));
            foreach (var planilha in new[] { "CADASTRO_PESSOAS", "VEICULOS_RASTREADOS", "RASTREADORES", "CHIPs" })
                Assert.Equal(Ler(arquivo, planilha), Ler(Assert.Single(Planilhas(pastaModulosBase)), planilha));
            // Finds a column by the position of the property in the model's declared order, not by
            // the header text.
            int Coluna<T>(string nome) => typeof(T).GetProperties().Select(p => p.Name).ToList().IndexOf(nome);
            var pessoas = Ler(arquivo, "CADASTRO_PESSOAS");
            // Person codes come out in the order 101, 102, 7.
            Assert.Equal(new[] { "101", "102", "7" }, pessoas.Skip(1).Select(l => Celula(pessoas, pessoas.IndexOf(l), "COD_PESSOA_LEGADO")));
            // The API exports write their base model's properties in order, whatever the header.
            Assert.Equal("101", pessoas[3][typeof(ClienteBase).GetProperties().Select(p => p.Name).ToList().IndexOf("CLIENTE_MESTRE")]);
            var veiculos = Ler(arquivo, "VEICULOS_RASTREADOS");
            Assert.Equal(new[] { "5001", "5002", "4001" }, veiculos.Skip(1).Select(l => l[Array.IndexOf(veiculos[0], "COD_VEICULO_LEGADO")]));
            Assert.Equal("7", Celula(veiculos, 2, "COD_PESSOA_LEGADO"));
            var rastreadores = Ler(arquivo, "RASTREADORES");
            // 6 rows are the header plus five trackers.
            Assert.Equal(6, rastreadores.Count);
            Assert.Equal("5002", Celula(rastreadores, 2, "COD_VEICULO_LEGADO"));
            // A module of digits only has no version, and neither has one with no numeric tail.
            Assert.Equal(new[] { "ST", "", "" }, new[] { 1, 4, 5 }.Select(l => rastreadores[l][Coluna<RastreadorBase>("ID_VERSAO")] ?? ""));
            Assert.Equal(new[] { "860000222", "PORTATIL" }, new[] { 4, 5 }.Select(l => rastreadores[l][Coluna<RastreadorBase>("ID_RASTREADOR")]));
            var chips = Ler(arquivo, "CHIPs");
            // Only the first five characters of the line are compared.
            Assert.Equal("91234", Celula(chips, 1, "LINHA").Substring(0, 5));
            Assert.Equal("19", Celula(chips, 2, "DDD"));
            // Spaces leave the line, and a single digit is no number.
            Assert.Equal(("11", "933334444"), (Celula(chips, 4, "DDD"), Celula(chips, 4, "LINHA")));
            Assert.Equal("", Celula(chips, 5, "DDD") ?? "");
            // Exporting Chips alone still gives all five chip rows, without trackers or vehicles
            // exported beside it.
            Assert.Equal(6, Ler(Assert.Single(Planilhas(pastaSoChips)), "CHIPs").Count);
        }

        [Fact]
        public async Task FulltrackExportaCadaModuloDoRegistro()
        {
            var pasta = PastaTemporaria();
            using (new Substituto("fulltrack", 18083, "fulltrack.json", "--apikey", "chave", "--secretkey", "segredo"))
            {
                var parametros = Parametros(SistemaEnum.Fulltrack, ModuloEnum.Pessoas, ModuloEnum.Veiculos, ModuloEnum.Rastreadores, ModuloEnum.Contatos);
                var servico = new FulltrackService("http://127.0.0.1:18083", "chave", "segredo", Progresso());
                await new ExportacaoFulltrackService(pasta, parametros, Progresso(), servico).Execute();
            }

            var arquivo = Assert.Single(Planilhas(pasta));
            var pessoas = Ler(arquivo, "CADASTRO_PESSOAS");
            Assert.Equal("Logística Norte Ltda", Celula(pessoas, 1, "NOME_RAZAO"));
            // 3 rows are the header plus two people.
            Assert.Equal(3, pessoas.Count);
            var veiculos = Ler(arquivo, "VEICULOS_RASTREADOS");
            Assert.Equal("QWE4R56", Celula(veiculos, 1, "PLACA"));
            // ANO is read by property position, so the check does not depend on the header text.
            Assert.Equal("18/18", veiculos[1][typeof(VeiculoBase).GetProperties().Select(p => p.Name).ToList().IndexOf("ANO")]);
            // A tracker whose model is not among the products is exported with no model.
            var rastreadores = Ler(arquivo, "RASTREADORES");
            Assert.Equal(4, rastreadores.Count);
            // Row 3 is that tracker, and its ID is kept even though it has no model.
            Assert.Equal("700999", Celula(rastreadores, 3, "ID_RASTREADOR"));
            var contatos = Ler(arquivo, "PESSOAS_CONTATOS");
            // 2 rows are the header plus one contact.
            Assert.Equal(2, contatos.Count);
            Assert.Equal("Rogério Alves", Celula(contatos, 1, "NOME"));
        }

        [Fact]
        public async Task EnderecoOndeNadaRespondeTerminaNaMensagemDoPrograma()
        {
            // Port 18099 has no stub, so every request in this test fails to connect.
            var getrak = new ExportacaoGetrakService(PastaTemporaria(), Parametros(SistemaEnum.Getrak, ModuloEnum.Pessoas), Progresso(), new GetrakService("http://127.0.0.1:18099", "demo"));
            // Execute is passed as a method group for ThrowsAsync. Getrak and Omie report the
            // failure with the same message text.
            Assert.Contains("A requisição retornou com problemas", (await Assert.ThrowsAsync<Exception>(getrak.Execute)).Message);

            var fulltrack = new ExportacaoFulltrackService(PastaTemporaria(), Parametros(SistemaEnum.Fulltrack, ModuloEnum.Pessoas), Progresso(),
                new FulltrackService("http://127.0.0.1:18099", "chave", "segredo", Progresso()));
            // Fulltrack's message starts with "Erro" instead.
            Assert.StartsWith("Erro", (await Assert.ThrowsAsync<Exception>(fulltrack.Execute)).Message);

            var omie = new ExportacaoOmieService(PastaTemporaria(), Parametros(SistemaEnum.Omie, ModuloEnum.Pessoas), Progresso(),
                new OmieService("http://127.0.0.1:18099", "chave", "segredo", Progresso(), "", ""));
            Assert.Contains("A requisição retornou com problemas", (await Assert.ThrowsAsync<Exception>(omie.Execute)).Message);
        }
    }
}
