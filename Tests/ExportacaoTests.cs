/*
 * Runs the three export services against RepositorioFalso and reads the workbooks back to check
 * which queries ran, where rows land, and how the EuGestor exports split data into numbered files
 * and batches. Parametros builds the export parameters and applies RegistroTests' filters when a
 * Service source goes to the EuGestor template. Each test writes to its own temporary folder, so
 * Planilhas sees only that test's files. Since the fake repository fills each cell with its column
 * name and row index, a value such as "Nome997" tells which source row reached a cell.
 */
using GalleTor.Application.Services;
using GalleTor.Domain.Enums;
using GalleTor.Infra.Models;
using GalleTor.Infra.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using static GalleTor.Tests.Apoio;

namespace GalleTor.Tests
{
    /// <summary>
    /// The SQL Server exports, built as Controller.GerarPlanilhas builds them, with rows from the
    /// test's own repository.
    /// </summary>
    public class ExportacaoTests
    {
        private static ParametrosExportacao Parametros(SistemaEnum sistema, TemplateEnum template, params ModuloEnum[] modulos)
        {
            var parametros = new ParametrosExportacao(sistema, template) { ModulosSelecionados = modulos.ToList() };
            // Other source and template pairs keep the parameters as built.
            if (template == TemplateEnum.EuGestor && sistema == SistemaEnum.Service)
                parametros.AtualizarFiltros(RegistroTests.Filtros());
            return parametros;
        }

        [Fact]
        public async Task ServiceParaServiceGravaAsLinhasSobOsCabecalhosAPartirDaLinha2()
        {
            var pasta = PastaTemporaria();
            var parametros = Parametros(SistemaEnum.Service, TemplateEnum.Service, ModuloEnum.Contatos, ModuloEnum.Pessoas, ModuloEnum.ContasReceber);
            // The unit and company values end up inside the SQL text, which the first recorded
            // query is checked for.
            parametros.AtualizarFiltrosService(7, 12);
            // Three rows per query, so each sheet holds a header row and rows 0 to 2: four rows in
            // all.
            var repositorio = new RepositorioFalso(3);

            await new ExportacaoService(pasta, parametros, repositorio, Progresso(), false).Execute();

            var arquivo = Assert.Single(Planilhas(pasta));
            foreach (var planilha in new[] { "CADASTRO_PESSOAS", "PESSOAS_CONTATOS", "CONTAS_RECEBER" })
            {
                var celulas = Ler(arquivo, planilha);
                Assert.Equal(4, celulas.Count);
                for (int i = 0; i < 3; i++)
                    LinhaSobCabecalhos(celulas, i + 1, i);
            }
            Assert.Contains("C1.Unidade = 7", repositorio.Consultas[0]);
            Assert.Contains("C1.Empresa = 12", repositorio.Consultas[0]);

            // A sheet that already holds rows takes the new ones below them.
            var exportacao = new ExportacaoService(pasta, parametros, repositorio, Progresso(), false);
            using (var pacote = new OfficeOpenXml.ExcelPackage(new System.IO.FileInfo(arquivo)))
            {
                var planilha = pacote.Workbook.Worksheets["PESSOAS_CONTATOS"];
                // Reading Contatos again appends its three rows under the existing four, ending at
                // row 7; row 5 repeats row 2 because the fake repository returns the same values
                // each time.
                await exportacao.PreencherPlanilha(await exportacao.BuscarDados(ModuloEnum.Contatos, false), planilha, ModuloEnum.Contatos);
                Assert.Equal(7, planilha.Dimension.End.Row);
                Assert.Equal(planilha.Cells[2, 1].Value, planilha.Cells[5, 1].Value);
            }
        }

        [Fact]
        public async Task UnificarCadastrosLeAsConsultasUnificadas()
        {
            var parametros = Parametros(SistemaEnum.EuGestor, TemplateEnum.Service, ModuloEnum.Pessoas, ModuloEnum.Produtos);
            var repositorio = new RepositorioFalso(1);

            await new ExportacaoService(PastaTemporaria(), parametros, repositorio, Progresso(), true).Execute();

            // With the last argument true, Pessoas reads the unified query while Produtos keeps
            // its template query, and exactly these two run, in this order.
            Assert.Equal(new[] { parametros.QueriesUnificadas.QueryUnificadaPessoas(), parametros.Queries.QueryProdutosTemplate() }, repositorio.Consultas.ToArray());
        }

        [Fact]
        public async Task ServiceParaEuGestorDivideCadastrosEmLotesNoMesmoArquivo()
        {
            var pasta = PastaTemporaria();
            var parametros = Parametros(SistemaEnum.Service, TemplateEnum.EuGestor, ModuloEnum.Enderecos, ModuloEnum.Contatos, ModuloEnum.Pessoas);

            await new ExportacaoEuGestorService(pasta, parametros, new RepositorioFalso(1000), Progresso()).Execute();

            var arquivos = Planilhas(pasta, "_Pessoas_");
            Assert.Equal(2, arquivos.Length);
            var pessoas = Ler(arquivos[0], "PESSOA");
            var contatos = Ler(arquivos[0], "CONTATOS_ADICIONAIS");
            var enderecos = Ler(arquivos[0], "ENDEREÇOS_ADICIONAIS");
            // The first file holds a header and persons 0 to 996, each with one contact and one
            // address because the fake codes match ("CodCliente0" links row 0 of every module).
            Assert.Equal(998, pessoas.Count);
            Assert.Equal(998, contatos.Count);
            Assert.Equal(998, enderecos.Count);
            Assert.Equal("Nome0", Celula(pessoas, 1, "Nome"));
            Assert.Equal("CPF_CNPJ996", Celula(pessoas, 997, "CpfCnpj"));
            Assert.Equal("Descricao0", Celula(contatos, 1, "Descricao"));
            Assert.Equal("Logradouro0", Celula(enderecos, 1, "Logradouro"));
            // The second file holds the header and persons 997 to 999, so the 1000 rows split as
            // 997 and 3.
            Assert.Equal("Nome997", Celula(Ler(arquivos[1], "PESSOA"), 1, "Nome"));
            Assert.Equal(4, Ler(arquivos[1], "PESSOA").Count);
        }

        [Fact]
        public async Task ServiceParaEuGestorGravaContasComBoletosEContratosComServicos()
        {
            var pasta = PastaTemporaria();
            var parametros = Parametros(SistemaEnum.Service, TemplateEnum.EuGestor, ModuloEnum.ContasReceber, ModuloEnum.BoletoInside, ModuloEnum.Contratos, ModuloEnum.ServicosMensais);
            // Every row gets FormaPagamento "Boleto Inside"; the other columns keep
            // name-plus-index values.
            var repositorio = new RepositorioFalso(2, new Dictionary<string, string> { ["FormaPagamento"] = "Boleto Inside" });

            await new ExportacaoEuGestorService(pasta, parametros, repositorio, Progresso()).Execute();

            var contas = Assert.Single(Planilhas(pasta, "_ContasReceber_"));
            var receber = Ler(contas, "CONTAS A RECEBER");
            var boletos = Ler(contas, "BOLETO_INSIDE");
            Assert.Equal("CodAntigo1", Celula(receber, 2, "CodAntigo"));
            // In BOLETO_INSIDE the data sits one row lower: index 1 has an empty first cell, and
            // source rows 0 and 1 are at indexes 2 and 3.
            Assert.Null(boletos[1][0]);
            Assert.Equal("NossoNumero0", Celula(boletos, 2, "NossoNumero"));
            Assert.Equal("LinhaDigitavel1", Celula(boletos, 3, "LinhaDigitavel"));

            var contratos = Assert.Single(Planilhas(pasta, "_Contratos"));
            Assert.Equal("NumeroContrato1", Celula(Ler(contratos, "CONTRATOS"), 2, "NumeroContrato"));
            var servicos = Ler(contratos, "SERVIÇOS DO CONTRATO");
            // A header and the two services, one per source row.
            Assert.Equal(3, servicos.Count);
            Assert.Equal("NomeServico0", Celula(servicos, 1, "NomeServico"));
        }

        [Fact]
        public async Task LotesNaoPassamDosLimitesETerminamComQualquerQuantidade()
        {
            var parametros = Parametros(SistemaEnum.Service, TemplateEnum.EuGestor);
            // Fake rows shaped by the real query for the module under these parameters.
            async Task<DataTable> Tabela(ModuloEnum modulo, int linhas, Dictionary<string, string> valores = null) =>
                await new RepositorioFalso(linhas, valores).BuscarModulo(parametros.ObterQueryModulo(modulo));

            // A person joins a batch only while its contacts fit beside the batch's.
            var contatos = await Tabela(ModuloEnum.Contatos, 1500);
            // Contacts go 600, 600 and 300 to persons 0, 1 and 2; batches of 600 and 900 mean 600
            // + 600 went over the limit while 600 + 300 did not.
            for (int i = 0; i < contatos.Rows.Count; i++)
                contatos.Rows[i]["CodCliente"] = "CodCliente" + (i < 600 ? 0 : i < 1200 ? 1 : 2);
            var pessoas = EuGestorService.FormataDadosPessoas(await Tabela(ModuloEnum.Pessoas, 3), contatos, await Tabela(ModuloEnum.Enderecos, 0));
            Assert.Equal(new[] { 600, 900 }, pessoas.Listas.Select(l => l.Contatos.Count));

            // Contracts and services fill one batch; a contract with more services than a batch
            // holds, and with Locacao a contract with no services, still end.
            Assert.Single(EuGestorService.FormataDadosContratos(await Tabela(ModuloEnum.ServicosMensais, 3), await Tabela(ModuloEnum.Contratos, 3), parametros).Listas);
            var umContrato = new Dictionary<string, string> { ["NumeroContrato"] = "C1" };
            var muitos = EuGestorService.FormataDadosContratos(await Tabela(ModuloEnum.ServicosMensais, 250, umContrato), await Tabela(ModuloEnum.Contratos, 1, umContrato), parametros);
            // However the 250 services of contract C1 are split, the batches together hold all of
            // them.
            Assert.Equal(250, muitos.Listas.Sum(l => l.Servicos.Count));
            parametros.ModulosSelecionados = new List<ModuloEnum> { ModuloEnum.Locacao };
            var semServicos = EuGestorService.FormataDadosContratos(await Tabela(ModuloEnum.ServicosMensais, 0), await Tabela(ModuloEnum.Contratos, 1, umContrato), parametros);
            Assert.Equal("C1", Assert.Single(semServicos.Listas.SelectMany(l => l.Contratos)).NumeroContrato);
        }

        [Fact]
        public async Task ModuloUnicoSaiEmArquivosNumeradosPeloLimiteDeLinhas()
        {
            var pasta = PastaTemporaria();
            var parametros = Parametros(SistemaEnum.Service, TemplateEnum.EuGestor, ModuloEnum.ContasPagar);

            // 501 rows: the first file holds a header and rows 0 to 499, the second starts with
            // row 500, so each file takes at most 500 rows.
            await new ExportacaoEuGestorService(pasta, parametros, new RepositorioFalso(501), Progresso()).Execute();

            var arquivos = Planilhas(pasta, "_ContasPagar_");
            Assert.Equal(2, arquivos.Length);
            var primeiro = Ler(arquivos[0], "CONTAS A PAGAR");
            Assert.Equal(501, primeiro.Count);
            LinhaSobCabecalhos(primeiro, 500, 499);
            LinhaSobCabecalhos(Ler(arquivos[1], "CONTAS A PAGAR"), 1, 500);
        }

        [Fact]
        public async Task EuGestorParaEuGestorGravaCadaGrupoNoSeuArquivo()
        {
            var pasta = PastaTemporaria();
            var parametros = Parametros(SistemaEnum.EuGestor, TemplateEnum.EuGestor, ModuloEnum.Contatos, ModuloEnum.Produtos, ModuloEnum.Contratos);

            await new ExportacaoEuGestorToEuGestor(parametros, new RepositorioFalso(2), pasta, Progresso()).Execute();

            // The writer puts the query's own headers over the template's, as far as its columns go.
            int Colunas(ModuloEnum modulo) => ColunasConsulta.Ler(parametros.ObterQueryModulo(modulo)).Count;
            var pessoas = Assert.Single(Planilhas(pasta, "_Pessoas"));
            // Row index 2 holds source row 1 in these sheets, while PRODUTOS and the services
            // sheet start source row 0 at index 1.
            LinhaSobCabecalhos(Ler(pessoas, "PESSOA"), 2, 1, Colunas(ModuloEnum.Pessoas));
            LinhaSobCabecalhos(Ler(pessoas, "CONTATOS_ADICIONAIS"), 2, 1, Colunas(ModuloEnum.Contatos));
            LinhaSobCabecalhos(Ler(pessoas, "ENDEREÇOS_ADICIONAIS"), 2, 1, Colunas(ModuloEnum.Enderecos));
            LinhaSobCabecalhos(Ler(Assert.Single(Planilhas(pasta, "_Produtos_0")), "PRODUTOS"), 1, 0);
            var contratos = Assert.Single(Planilhas(pasta, "_Contratos"));
            LinhaSobCabecalhos(Ler(contratos, "CONTRATOS"), 2, 1, Colunas(ModuloEnum.Contratos));
            LinhaSobCabecalhos(Ler(contratos, "SERVIÇOS DO CONTRATO"), 1, 0, Colunas(ModuloEnum.ServicosMensais));
            // No separate services file is written; the services go inside the contracts file.
            Assert.Empty(Planilhas(pasta, "_Servicos"));
        }

        [Fact]
        public async Task PastaDeDestinoInexistenteERecusadaComAMensagemDoPrograma()
        {
            // A sub-folder of a fresh temporary folder that is never created.
            var pasta = System.IO.Path.Combine(PastaTemporaria(), "nao-existe");
            var exportacoes = new Func<Task>[]
            {
                () => new ExportacaoService(pasta, Parametros(SistemaEnum.Service, TemplateEnum.Service, ModuloEnum.Pessoas), new RepositorioFalso(1), Progresso(), false).Execute(),
                () => new ExportacaoEuGestorService(pasta, Parametros(SistemaEnum.Service, TemplateEnum.EuGestor, ModuloEnum.Produtos), new RepositorioFalso(1), Progresso()).Execute(),
                () => new ExportacaoEuGestorToEuGestor(Parametros(SistemaEnum.EuGestor, TemplateEnum.EuGestor, ModuloEnum.Pessoas), new RepositorioFalso(1), pasta, Progresso()).Execute()
            };

            // Each service must throw exactly Exception, since ThrowsAsync rejects derived types,
            // carrying the program's message.
            foreach (var exportacao in exportacoes)
                Assert.Contains("A pasta de destino não existe ou não pode ser acessada", (await Assert.ThrowsAsync<Exception>(exportacao)).Message);
        }
    }
}
