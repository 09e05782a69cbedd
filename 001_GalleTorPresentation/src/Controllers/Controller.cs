/*
 * Backs a Windows Forms export screen. At construction it builds a fixed registry of
 * system/template pairs and fills each pair's module list. The selection lists are then read from
 * that registry: systems, templates for a system, modules for a pair, and drivers. Before export
 * it checks that the connected database matches the chosen system, opens connections and saves
 * their details to Settings. It then hands spreadsheet generation to the export service for the
 * chosen pair. The registry entries are shared objects: GerarPlanilhas writes the selected modules
 * and filters onto the same entry that the lookup methods read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using GalleTor.Presentation.Properties;
using GalleTor.Application.Services;
using GalleTor.Domain.Enums;
using GalleTor.Domain.Models;
using GalleTor.Infra.Common;
using GalleTor.Infra.Models;
using GalleTor.Infra.Repositories;
using GalleTor.Infra.Services;
using GalleTor.Domain.Interfaces;
using GalleTor.Domain.Models.BaseModels;
using GalleTor.Shared.Utils;

namespace GalleTor.Presentation.Controllers
{
    public class Controller
    {
        /// <summary>
        /// Each entry carries the system, the template, a driver and the module list.
        /// GerarPlanilhas writes ModulosSelecionados and filters onto these same objects, so values
        /// from one run stay on the entry until the next run overwrites them.
        /// </summary>
        public List<ParametrosExportacao> Templates;
        public ModulosBase ModulosBase;
        /// <summary>
        /// Shared by CriarConexao and CriaRepositorio. ValidaBaseConectada builds its own factory
        /// instead of using this one.
        /// </summary>
        private readonly ConnectionFactory _fabricaConexoes;
        /// <summary>
        /// Read only by ObterCorPrimaria, which reloads it first. The connection-settings methods
        /// each create a separate Settings instance.
        /// </summary>
        private readonly Settings _configuracoes;
        /// <summary>
        /// The views reached through Layout supply state that the methods below read rather than
        /// take as parameters: the selected system, the API URL and credentials, the open
        /// connection and the button controls.
        /// </summary>
        public readonly LayoutController Layout;
        /// <summary>
        /// Set to true at the start of GerarPlanilhas and cleared in its finally block, so it drops
        /// back to false whether the export succeeds or throws.
        /// </summary>
        private bool _isLoading;
        /// <summary>
        /// Assigned by callers; this class never initialises it and reads it only in the
        /// Service-to-EuGestor export branch.
        /// </summary>
        public Filtros FiltrosEG;

        /// <summary>
        /// LayoutController receives this instance before Templates is filled, so anything it calls
        /// back on during its own construction would see Templates as null.
        /// </summary>
        public Controller(Control container)
        {
            _configuracoes = new Settings();
            _fabricaConexoes = new ConnectionFactory();
            Layout = new LayoutController(container, this);
            // Module registration loops over Templates, so it must run after this call. In the
            // reverse order the foreach would hit a null list and throw. Either method can throw,
            // which aborts construction of the controller.
            RegistrarListaTemplatesExportacao();
            RegistrarModulosTemplates();
        }

        /// <summary>
        /// Each entry is one system/template pair offered in the UI; the same system may appear
        /// more than once, as Service and EuGestor each do with the Service and EuGestor templates.
        /// </summary>
        public void RegistrarListaTemplatesExportacao()
        {
            // Thirteen entries covering eleven distinct systems; the third constructor argument is
            // passed null for every one of them.
            var templates = new List<ParametrosExportacao>
            {
                //SERVICE
                new ParametrosExportacao(SistemaEnum.Service, TemplateEnum.Service, null),
                new ParametrosExportacao(SistemaEnum.Service, TemplateEnum.EuGestor, null),

                //EUGESTOR
                new ParametrosExportacao(SistemaEnum.EuGestor, TemplateEnum.Service, null),
                new ParametrosExportacao(SistemaEnum.EuGestor, TemplateEnum.EuGestor, null),

                //ONCLICK
                new ParametrosExportacao(SistemaEnum.OnClick, TemplateEnum.Service, null),

                //PLANAS
                new ParametrosExportacao(SistemaEnum.Planas, TemplateEnum.Service, null),

                //GETRAK
                new ParametrosExportacao(SistemaEnum.Getrak, TemplateEnum.Service, null),

                //IRIS
                new ParametrosExportacao(SistemaEnum.Iris, TemplateEnum.Service, null),

                //N1
                new ParametrosExportacao(SistemaEnum.N1, TemplateEnum.Service, null),

                //OMIE
                new ParametrosExportacao(SistemaEnum.Omie, TemplateEnum.Service, null),

                //STI3
                new ParametrosExportacao(SistemaEnum.Sti3, TemplateEnum.Service, null),

                //FULLTRACK
                new ParametrosExportacao(SistemaEnum.Fulltrack, TemplateEnum.Service, null),

                //CRONOS
                new ParametrosExportacao(SistemaEnum.Cronos, TemplateEnum.Service, null)
            };

            // The list literal above is never null and holds thirteen items, so this only fires if
            // every entry is removed. With ?. a null list would compare null to 0, which is false,
            // so it would not throw.
            if (templates?.Count == 0)
                throw new Exception("Nenhum sistema foi registrado para exportação, entre em contato com administrador do sistema");

            // Replaces the whole registry, which drops any module lists already attached;
            // RegistrarModulosTemplates must be run again after any later call to this method.
            Templates = templates;
        }

        /// <summary>
        /// Gives each registry entry its module list. A template that a handled system does not
        /// list throws NotImplementedException. A system with no case in the switch keeps an empty
        /// list and is rejected by the check at the end of the loop. Both exceptions escape the
        /// constructor.
        /// </summary>
        public void RegistrarModulosTemplates()
        {
            foreach (var template in Templates)
            {
                // A fresh list on every call means running this method twice does not duplicate
                // modules.
                template.Modulos = new List<ModuloEnum>();
                switch (template.SistemaEnum)
                {
                    case SistemaEnum.Service:
                        // Service to Service gets the widest set, thirteen modules. The order of
                        // the Add calls is the order BuscarListaModulos later returns.
                        if (template.TemplateEnum == TemplateEnum.Service)
                        {
                            template.Modulos.Add(ModuloEnum.Pessoas);
                            template.Modulos.Add(ModuloEnum.Contatos);
                            template.Modulos.Add(ModuloEnum.ServicosMensais);
                            template.Modulos.Add(ModuloEnum.Chaves);
                            template.Modulos.Add(ModuloEnum.ContasReceber);
                            template.Modulos.Add(ModuloEnum.ContasPagar);
                            template.Modulos.Add(ModuloEnum.Produtos);
                            template.Modulos.Add(ModuloEnum.ProdutosInstalados);
                            template.Modulos.Add(ModuloEnum.Veiculos);
                            template.Modulos.Add(ModuloEnum.Rastreadores);
                            template.Modulos.Add(ModuloEnum.Chips);
                            template.Modulos.Add(ModuloEnum.SacQuestoes);
                            template.Modulos.Add(ModuloEnum.ServicosAdicionaisVeiculos);
                        }
                        else if (template.TemplateEnum == TemplateEnum.EuGestor)
                        {
                            // Service to EuGestor gets ten modules, adding Enderecos, Contratos,
                            // Servicos and BoletoInside, which the Service template lacks.
                            template.Modulos.Add(ModuloEnum.Pessoas);
                            template.Modulos.Add(ModuloEnum.Contatos);
                            template.Modulos.Add(ModuloEnum.Enderecos);
                            template.Modulos.Add(ModuloEnum.Contratos);
                            template.Modulos.Add(ModuloEnum.ServicosMensais);
                            template.Modulos.Add(ModuloEnum.Servicos);
                            template.Modulos.Add(ModuloEnum.Produtos);
                            template.Modulos.Add(ModuloEnum.ContasReceber);
                            template.Modulos.Add(ModuloEnum.BoletoInside);
                            template.Modulos.Add(ModuloEnum.ContasPagar);
                        }
                        else
                        {
                            // Only reachable if the registry gains a Service entry with a template
                            // other than Service or EuGestor; the registry built above has none.
                            throw new NotImplementedException($"O template selecionado [{template.TemplateEnum.ToString().ToUpper()}] não foi homologado para o sistema {template.SistemaEnum.ToString().ToUpper()}")
                            { Source = "RegistrarListaTemplatesExportacao" };
                        }

                        break;
                    case SistemaEnum.EuGestor:
                        // EuGestor to Service gets nine modules, including ProdutosInstalados,
                        // Chips and Rastreadores, which its EuGestor template lacks.
                        if (template.TemplateEnum == TemplateEnum.Service)
                        {
                            template.Modulos.Add(ModuloEnum.Pessoas);
                            template.Modulos.Add(ModuloEnum.ServicosMensais);
                            template.Modulos.Add(ModuloEnum.Produtos);
                            template.Modulos.Add(ModuloEnum.ProdutosInstalados);
                            template.Modulos.Add(ModuloEnum.ContasPagar);
                            template.Modulos.Add(ModuloEnum.ContasReceber);
                            template.Modulos.Add(ModuloEnum.Chips);
                            template.Modulos.Add(ModuloEnum.Rastreadores);
                            template.Modulos.Add(ModuloEnum.BoletoInside);
                        }
                        else if (template.TemplateEnum == TemplateEnum.EuGestor)
                        {
                            // These seven match the first seven of the Service-to-EuGestor list,
                            // minus ContasReceber, BoletoInside and ContasPagar.
                            template.Modulos.Add(ModuloEnum.Pessoas);
                            template.Modulos.Add(ModuloEnum.Contatos);
                            template.Modulos.Add(ModuloEnum.Enderecos);
                            template.Modulos.Add(ModuloEnum.Contratos);
                            template.Modulos.Add(ModuloEnum.ServicosMensais);
                            template.Modulos.Add(ModuloEnum.Servicos);
                            template.Modulos.Add(ModuloEnum.Produtos);
                        }
                        else
                        {
                            throw new NotImplementedException($"O template selecionado [{template.TemplateEnum.ToString().ToUpper()}] não foi homologado para o sistema {template.SistemaEnum.ToString().ToUpper()}")
                            { Source = "RegistrarListaTemplatesExportacao" };
                        }

                        break;
                    // From here on each system is registered only with the Service template, so
                    // its else branch is reachable only if the registry changes.
                    case SistemaEnum.OnClick:
                        if (template.TemplateEnum == TemplateEnum.Service)
                        {
                            template.Modulos.Add(ModuloEnum.Pessoas);
                            template.Modulos.Add(ModuloEnum.Contatos);
                            template.Modulos.Add(ModuloEnum.ContasReceber);
                            template.Modulos.Add(ModuloEnum.ServicosMensais);
                        }
                        else
                        {
                            throw new NotImplementedException($"O template selecionado [{template.TemplateEnum.ToString().ToUpper()}] não foi homologado para o sistema {template.SistemaEnum.ToString().ToUpper()}")
                            { Source = "RegistrarListaTemplatesExportacao" };
                        }

                        break;
                    case SistemaEnum.Planas:
                        if (template.TemplateEnum == TemplateEnum.Service)
                        {
                            // A single module is enough to pass the empty-list check below.
                            template.Modulos.Add(ModuloEnum.Pessoas);
                        }
                        else
                        {
                            throw new NotImplementedException($"O template selecionado [{template.TemplateEnum.ToString().ToUpper()}] não foi homologado para o sistema {template.SistemaEnum.ToString().ToUpper()}")
                            { Source = "RegistrarListaTemplatesExportacao" };
                        }

                        break;
                    case SistemaEnum.Getrak:
                        if (template.TemplateEnum == TemplateEnum.Service)
                        {
                            template.Modulos.Add(ModuloEnum.Pessoas);
                            template.Modulos.Add(ModuloEnum.Rastreadores);
                            template.Modulos.Add(ModuloEnum.Veiculos);
                            template.Modulos.Add(ModuloEnum.Chips);
                        }
                        else
                        {
                            throw new NotImplementedException($"O template selecionado [{template.TemplateEnum.ToString().ToUpper()}] não foi homologado para o sistema {template.SistemaEnum.ToString().ToUpper()}")
                            { Source = "RegistrarListaTemplatesExportacao" };
                        }

                        break;
                    case SistemaEnum.Iris:
                        if (template.TemplateEnum == TemplateEnum.Service)
                        {
                            template.Modulos.Add(ModuloEnum.Pessoas);
                            template.Modulos.Add(ModuloEnum.Chaves);
                        }
                        else
                        {
                            throw new NotImplementedException($"O template selecionado [{template.TemplateEnum.ToString().ToUpper()}] não foi homologado para o sistema {template.SistemaEnum.ToString().ToUpper()}")
                            { Source = "RegistrarListaTemplatesExportacao" };
                        }

                        break;
                    case SistemaEnum.N1:
                        if (template.TemplateEnum == TemplateEnum.Service)
                        {
                            template.Modulos.Add(ModuloEnum.Pessoas);
                        }
                        else
                        {
                            throw new NotImplementedException($"O template selecionado [{template.TemplateEnum.ToString().ToUpper()}] não foi homologado para o sistema {template.SistemaEnum.ToString().ToUpper()}")
                            { Source = "RegistrarListaTemplatesExportacao" };
                        }

                        break;
                    case SistemaEnum.Omie:
                        if (template.TemplateEnum == TemplateEnum.Service)
                        {
                            template.Modulos.Add(ModuloEnum.Pessoas);
                            template.Modulos.Add(ModuloEnum.ContasPagar);
                            template.Modulos.Add(ModuloEnum.ContasReceber);
                            template.Modulos.Add(ModuloEnum.ServicosMensais);
                            template.Modulos.Add(ModuloEnum.Produtos);
                        }
                        else
                        {
                            throw new NotImplementedException($"O template selecionado [{template.TemplateEnum.ToString().ToUpper()}] não foi homologado para o sistema {template.SistemaEnum.ToString().ToUpper()}")
                            { Source = "RegistrarListaTemplatesExportacao" };
                        }

                        break;
                    case SistemaEnum.Sti3:
                        if (template.TemplateEnum == TemplateEnum.Service)
                        {
                            template.Modulos.Add(ModuloEnum.Pessoas);
                            template.Modulos.Add(ModuloEnum.Produtos);
                            template.Modulos.Add(ModuloEnum.ServicosMensais);
                            template.Modulos.Add(ModuloEnum.ContasReceber);
                            template.Modulos.Add(ModuloEnum.ContasPagar);
                        }
                        else
                        {
                            throw new NotImplementedException($"O template selecionado [{template.TemplateEnum.ToString().ToUpper()}] não foi homologado para o sistema {template.SistemaEnum.ToString().ToUpper()}")
                            { Source = "RegistrarListaTemplatesExportacao" };
                        }

                        break;
                    case SistemaEnum.Fulltrack:
                        if (template.TemplateEnum == TemplateEnum.Service)
                        {
                            template.Modulos.Add(ModuloEnum.Pessoas);
                            template.Modulos.Add(ModuloEnum.Veiculos);
                            template.Modulos.Add(ModuloEnum.Rastreadores);
                            template.Modulos.Add(ModuloEnum.Contatos);
                        }
                        else
                        {
                            throw new NotImplementedException($"O template selecionado [{template.TemplateEnum.ToString().ToUpper()}] não foi homologado para o sistema {template.SistemaEnum.ToString().ToUpper()}")
                            { Source = "RegistrarListaTemplatesExportacao" };
                        }

                        break;
                    case SistemaEnum.Cronos:
                        if (template.TemplateEnum == TemplateEnum.Service)
                        {
                            template.Modulos.Add(ModuloEnum.Pessoas);
                            template.Modulos.Add(ModuloEnum.Produtos);
                            template.Modulos.Add(ModuloEnum.ServicosMensais);
                            template.Modulos.Add(ModuloEnum.ContasReceber);
                            template.Modulos.Add(ModuloEnum.ContasPagar);
                        }
                        else
                        {
                            throw new NotImplementedException($"O template selecionado [{template.TemplateEnum.ToString().ToUpper()}] não foi homologado para o sistema {template.SistemaEnum.ToString().ToUpper()}")
                            { Source = "RegistrarListaTemplatesExportacao" };
                        }

                        break;
                }

                // Modulos was assigned a list at the top of the loop, so ?. never sees null here.
                // This throws when the entry's system has no case above, for example a new
                // SistemaEnum added to the registry without a matching module case.
                if (template.Modulos?.Count == 0)
                    throw new Exception($"O template selecionado [{template.SistemaEnum.ToString().ToUpper()}] > [{template.TemplateEnum.ToString().ToUpper()}] não possui módulos registrados, contate o administrador do sistema")
                    { Source = "RegistrarModulosTemplates" };
            }
        }

        /// <summary>
        /// Selecione is placed first as the placeholder entry, followed by each registered system
        /// once, in registration order, even when it has several templates.
        /// </summary>
        public IEnumerable<SistemaEnum> BuscarListaSistemas()
        {
            var sistemas = new List<SistemaEnum> { SistemaEnum.Selecione };
            // Distinct keeps the first occurrence, so Service and EuGestor each appear once even
            // though each has two entries. The result holds the placeholder plus eleven systems,
            // twelve items in total.
            sistemas.AddRange(Templates.Select(sistema => sistema.SistemaEnum).Distinct().ToArray());

            return sistemas.AsEnumerable();
        }

        /// <summary>
        /// Lists only the templates registered for the chosen system, again led by the Selecione
        /// placeholder; an unregistered system yields only that placeholder.
        /// </summary>
        public IEnumerable<TemplateEnum> BuscarListaTemplates(SistemaEnum sistemaSelecionado)
        {
            var templates = new List<TemplateEnum> { TemplateEnum.Selecione };
            // For example, Service yields Selecione, Service, EuGestor in registration order,
            // while Omie yields Selecione, Service.
            templates.AddRange(Templates.Where(sis => sis.SistemaEnum == sistemaSelecionado && sis.TemplateEnum != TemplateEnum.Selecione).Select(sis => sis.TemplateEnum).ToArray());

            return templates.AsEnumerable();
        }

        public IEnumerable<ModuloEnum> BuscarListaModulos(SistemaEnum sistema, TemplateEnum template)
        {
            // Returns the registry entry's own list, not a copy, so a caller that casts it back to
            // a list and edits it changes the registry. Returns null when no pair matches, such as
            // a Selecione choice.
            return Templates.FirstOrDefault(sis => sis.SistemaEnum == sistema && sis.TemplateEnum == template)?.Modulos;
        }

        public IEnumerable<DriverConexaoEnum> BuscarListaDrivers()
        {
            var drivers = new List<DriverConexaoEnum>();
            // One item per distinct Driver value across the registry, in first-seen order. Unlike
            // the system and template lists, no placeholder is added.
            drivers.AddRange(Templates.Select(sistema => sistema.Driver).Distinct().ToArray());

            return drivers.AsEnumerable();
        }

        /// <summary>
        /// Throws when the chosen system and the database disagree: Service needs a Service
        /// database and EuGestor needs one that is not. When the connection test fails it returns
        /// without error.
        /// </summary>
        public async Task ValidaBaseConectada(DriverConexaoEnum tipoConexao, string servidor, string @base, string usuario, string senha)
        {
            // Uses a separate factory and does not save the connection details; only CriarConexao
            // writes them to Settings.
            var fabricaConexoes = new ConnectionFactory();
            var conecta = await fabricaConexoes.TentativaConexao(tipoConexao, servidor, @base, usuario, senha);
            if (conecta)
            {
                // The using declaration disposes this connection when the method ends, including
                // when one of the checks below throws.
                using var conexaoRetorno = await fabricaConexoes.CriarConexao(tipoConexao, servidor, @base, usuario, senha);
                conexaoRetorno.Open();

                var repositorio = new Repository(conexaoRetorno);

                // The system comes from the Layout view, not from a parameter. Systems other than
                // Service and EuGestor skip both checks. Because && short-circuits on the system
                // test, at most one IsBaseService query runs per call.
                if (Layout.ViewDadosExportacao.Sistema == SistemaEnum.Service && !await IsBaseService(@base, repositorio))
                    throw new Exception("Foi informado o sistema [SERVICE], porém a base de dados informada não é do Service, verifique e tente novamente");

                if (Layout.ViewDadosExportacao.Sistema == SistemaEnum.EuGestor && await IsBaseService(@base, repositorio))
                    throw new Exception("Foi informado o sistema [EUGESTOR], porém a base de dados informada não é do EuGestor, verifique e tente novamente");
            }
        }

        public async Task<IEnumerable<Unidade>> BuscarUnidadesService()
        {
            // Creates no connection of its own; it queries through whatever connection ViewConexao
            // currently holds, so that connection must already be set and open.
            var repositorio = new Repository(Layout.ViewConexao.Conexao);
            return await repositorio.BuscarUnidadesService();
        }

        public async Task<IEnumerable<Empresa>> BuscarEmpresasService(string codUnidade = "")
        {
            var repositorio = new Repository(Layout.ViewConexao.Conexao);
            // The empty-string default is passed straight to the repository, which decides what an
            // empty unit code means.
            return await repositorio.BuscarEmpresasService(codUnidade);
        }

        /// <summary>
        /// Takes an IRepository so ValidaBaseConectada can run the check through its own temporary
        /// repository.
        /// </summary>
        public async Task<bool> IsBaseService(string @base, IRepository repository)
        {
            return await repository.IsBaseService(@base);
        }

        public async Task<System.Data.Common.DbConnection> CriarConexao(DriverConexaoEnum tipoConexao, string servidor, string @base, string usuario, string senha)
        {
            // Uses the shared factory, unlike ValidaBaseConectada, and returns the opened
            // connection to the caller without disposing it.
            System.Data.Common.DbConnection conexaoRetorno = await _fabricaConexoes.CriarConexao(tipoConexao, servidor, @base, usuario, senha);

            // Open runs before the details are saved, so if it throws nothing is written to
            // Settings; only details that opened successfully are stored.
            conexaoRetorno.Open();
            GravarDadosConexaoConfiguracoes(tipoConexao, servidor, @base, usuario, senha);

            return conexaoRetorno;
        }

        private async Task<IRepository> CriaRepositorio(DriverConexaoEnum tipoConexao, DadosConexao dadosConexao)
        {
            // Each export run gets its own connection, built from the DadosConexao argument rather
            // than the connection held by ViewConexao.
            var conexaoModulo = await _fabricaConexoes.CriarConexao(tipoConexao, dadosConexao.Servidor, dadosConexao.Base, dadosConexao.Usuario, dadosConexao.Senha);
            await conexaoModulo.OpenAsync();
            return new Repository(conexaoModulo);
        }

        private ParametrosExportacao BuscarParametrosExportacao(SistemaEnum sistema, TemplateEnum template)
        {
            // Returns the shared registry entry itself, or null when the pair is not registered.
            return Templates.FirstOrDefault(sis => sis.TemplateEnum.Equals(template) && sis.SistemaEnum.Equals(sistema));
        }

        /// <summary>
        /// Dispatches by template: Service goes to an API service or a database export;
        /// EuGestor is handled only for the Service and EuGestor systems. Other combinations still report
        /// completion without writing anything.
        /// </summary>
        public async Task GerarPlanilhas(string unidadeStr, string empresaStr, string destinoArquivo, SistemaEnum sistemaSelecionado, TemplateEnum templateSelecionado, IEnumerable<ModuloEnum> modulosSelecionado, DadosConexao dadosConexao, ProgressReport progressReport, bool unificarDados, string codClienteNaoContribuinteOmie, string codClienteContribuinteOmie)
        {
            try
            {
                _isLoading = true;
                progressReport.LblStatusGeralProgress.Report("Iniciando processo");

                var parametros = BuscarParametrosExportacao(sistemaSelecionado, templateSelecionado);
                // Overwrites any selection left on the entry by a previous run; the incoming
                // sequence is enumerated once here.
                parametros.ModulosSelecionados = modulosSelecionado.ToList();

                progressReport.LblStatusGeralProgress.Report("Realizando filtros dos dados");

                // Both strings must parse or the Service filters are not updated. For example,
                // unidadeStr "3" with empresaStr "" skips AtualizarFiltrosService entirely.
                if (int.TryParse(unidadeStr, out int unidade) && int.TryParse(empresaStr, out int empresa))
                {
                    parametros.AtualizarFiltrosService(unidade, empresa);
                }

                if (parametros.TemplateEnum == TemplateEnum.Service)
                {
                    // Among API systems only Omie, Getrak and Fulltrack have a branch. Any other
                    // system for which IsAPI returns true exports nothing here but still reaches
                    // the completion message.
                    if (Funcoes.IsAPI(parametros.SistemaEnum))
                    {
                        if (parametros.SistemaEnum == SistemaEnum.Omie)
                        {
                            // Note the argument order: the contributor code comes before the
                            // non-contributor code, the reverse of their order in this method's
                            // parameters.
                            var omieService = new OmieService(Layout.ViewConexaoAPI.Url, Layout.ViewConexaoAPI.Sistema, Layout.ViewConexaoAPI.Secret, progressReport, codClienteContribuinteOmie, codClienteNaoContribuinteOmie);
                            var exportacaoOmieService = new ExportacaoOmieService(destinoArquivo, parametros, progressReport, omieService);
                            await exportacaoOmieService.Execute();
                        }
                        else if (parametros.SistemaEnum == SistemaEnum.Getrak)
                        {
                            // Getrak receives only the URL and the Sistema value: no secret and no
                            // progress reporter, unlike Omie and Fulltrack.
                            var getrakService = new GetrakService(Layout.ViewConexaoAPI.Url, Layout.ViewConexaoAPI.Sistema);
                            var exportacaoGetrakService = new ExportacaoGetrakService(destinoArquivo, parametros, progressReport, getrakService);
                            await exportacaoGetrakService.Execute();
                        }
                        else if (parametros.SistemaEnum == SistemaEnum.Fulltrack)
                        {
                            var fulltrackService = new FulltrackService(Layout.ViewConexaoAPI.Url, Layout.ViewConexaoAPI.Sistema, Layout.ViewConexaoAPI.Secret, progressReport);
                            var exportacaoFulltrackService = new ExportacaoFulltrackService(destinoArquivo, parametros, progressReport, fulltrackService);
                            await exportacaoFulltrackService.Execute();
                        }
                    }
                    else
                    {
                        // The database path for Service templates, and the only place
                        // unificarDados is used.
                        progressReport.LblStatusGeralProgress.Report("Gravando dados na planilha");
                        var repositorio = await CriaRepositorio(parametros.Driver, dadosConexao);
                        var exportacaoService = new ExportacaoService(destinoArquivo, parametros, repositorio, progressReport, unificarDados);
                        await exportacaoService.Execute();
                    }
                }
                else if (parametros.TemplateEnum == TemplateEnum.EuGestor && sistemaSelecionado == SistemaEnum.Service)
                {
                    // Service to the EuGestor template also applies FiltrosEG, which must be set
                    // beforehand; the EuGestor branch below does not.
                    parametros.AtualizarFiltros(FiltrosEG);
                    progressReport.LblStatusGeralProgress.Report("Gravando dados na planilha");
                    var repositorio = await CriaRepositorio(parametros.Driver, dadosConexao);
                    // The Service database is read through a new connection built from
                    // dadosConexao, after FiltrosEG has been applied to the entry.
                    var exportacaoService = new ExportacaoEuGestorService(destinoArquivo, parametros, repositorio, progressReport);
                    await exportacaoService.Execute();
                }
                else if (parametros.TemplateEnum == TemplateEnum.EuGestor && sistemaSelecionado == SistemaEnum.EuGestor)
                {
                    progressReport.LblStatusGeralProgress.Report("Gravando dados na planilha");
                    var repositorio = await CriaRepositorio(parametros.Driver, dadosConexao);
                    // This service takes its arguments in a different order from the other export
                    // services: parameters, then repository, then destination.
                    var exportacaoService = new ExportacaoEuGestorToEuGestor(parametros, repositorio, destinoArquivo, progressReport);
                    await exportacaoService.Execute();
                }

                // Reached after any branch that did not throw, including the combinations that
                // exported nothing.
                progressReport.LblStatusGeralProgress.Report("A geração da planilha foi concluída");
            }
            catch (Exception exception)
            {
                // Re-enables the screen's buttons only on failure so the user can retry, then
                // rethrows so the caller still sees the error.
                Layout.ViewLoading.ControleBotoes(true);
                throw exception;
            }
            finally
            {
                // Clears the flag on both success and failure, so IsLoading never stays stuck at
                // true after an exception.
                _isLoading = false;
            }
        }

        /// <summary>
        /// A freshly created Settings object is never null, so the empty-string fallbacks only
        /// cover unset values. The driver is always SQLServer; the saved TipoConexao is not read
        /// here.
        /// </summary>
        public DadosConexao ObterDadosConexaoConfiguracoes()
        {
            var configuracoes = new Settings();

            return new DadosConexao(
                configuracoes?.Servidor ?? string.Empty,
                configuracoes?.Base ?? string.Empty,
                configuracoes?.Usuario ?? string.Empty,
                configuracoes?.Senha ?? string.Empty,
                DriverConexaoEnum.SQLServer
            );
        }

        /// <summary>
        /// Called only from CriarConexao, and only after the connection has opened.
        /// </summary>
        private void GravarDadosConexaoConfiguracoes(DriverConexaoEnum driver, string servidor, string basedados, string usuario, string senha)
        {
            // All five values are written together, overwriting whatever was stored before. Senha
            // is stored exactly as passed in.
            var configuracoes = new Settings
            {
                Servidor = servidor,
                Base = basedados,
                Usuario = usuario,
                Senha = senha,
                TipoConexao = (int)driver
            };

            // Persists the values so that a later new Settings in ObterDadosConexaoConfiguracoes
            // reads them back.
            configuracoes.Save();
        }

        public bool IsLoading()
        {
            // Reflects only whether GerarPlanilhas is running; the validation and connection
            // methods do not touch this flag.
            return _isLoading;
        }

        public Color ObterCorPrimaria()
        {
            // Reload re-reads the stored values, so a colour saved through another Settings
            // instance is picked up. _configuracoes is assigned in the constructor, so ?. does not
            // skip the call.
            _configuracoes?.Reload();
            return _configuracoes.Primary;
        }
    }
}
