/*
 * Holds the settings for one export run from a source system, and uses the SistemaEnum and
 * TemplateEnum pair to pick the query template objects and the database driver. The constructor
 * and both filter update methods rebuild Queries and QueriesUnificadas, so new filter or unit
 * values reach the templates only through those methods. ObterQueryUnificadaModulo and
 * ObterQueryModulo then turn a ModuloEnum into SQL text from those templates, and
 * ObterObjetoModuloBase picks the matching list from a ModulosBase. When Funcoes.IsAPI is true for
 * the system, no template or driver is set, and the query methods have nothing to call.
 */
using GalleTor.Domain.Enums;
using GalleTor.Domain.Interfaces;
using GalleTor.Domain.Models.BaseModels;
using GalleTor.Infra.Queries;
using GalleTor.Shared.Utils;
using System;
using System.Collections.Generic;

namespace GalleTor.Infra.Models
{
    public class ParametrosExportacao
    {
        public SistemaEnum SistemaEnum { get; set; }
        public TemplateEnum TemplateEnum { get; set; }
        public DriverConexaoEnum Driver { get; set; }

        public IQueriesTemplate Queries { get; set; }
        public IQueriesUnificadasTemplate QueriesUnificadas { get; set; }
        public List<ModuloEnum> Modulos { get; set; }
        public IEnumerable<ModuloEnum> ModulosSelecionados { get; set; }

        /// <summary>
        /// Filters passed to the Service-to-EuGestor template. They are set by the constructor or
        /// AtualizarFiltros and are read only when a template is rebuilt.
        /// </summary>
        Domain.Models.Filtros _filtrosEG { get; set; }

        /// <summary>
        /// Private, so only AtualizarFiltrosService changes it. It stays 0 until then, and so does
        /// Empresa unless it is set through its public setter.
        /// </summary>
        int Unidade { get; set; }
        public int Empresa { get; set; }

        /// <summary>
        /// Templates and Driver are derived once here from the current values. Unidade and Empresa
        /// are still 0 at this point, so a Service/Service template starts with those zeros.
        /// Unsupported system and template pairs throw from CriarTemplate, so construction fails
        /// for them unless the system counts as an API one. Assigning SistemaEnum or TemplateEnum
        /// later through their setters does not rebuild anything.
        /// </summary>
        public ParametrosExportacao(SistemaEnum sistema, TemplateEnum templateEnum, Domain.Models.Filtros filtros = null)
        {
            TemplateEnum = templateEnum;
            SistemaEnum = sistema;
            _filtrosEG = filtros;
            if (!Funcoes.IsAPI(SistemaEnum))
            {
                Queries = CriarTemplate();
                QueriesUnificadas = CriarTemplateUnificado();
                Driver = ObterDriver();
            }
        }

        /// <summary>
        /// Values are stored before the rebuild so that the new Service_ServiceQueries receives
        /// them. Driver is left as it was.
        /// </summary>
        public void AtualizarFiltrosService(int unidade, int empresa)
        {
            Unidade = unidade;
            Empresa = empresa;

            if (!Funcoes.IsAPI(SistemaEnum))
            {
                Queries = CriarTemplate();
                QueriesUnificadas = CriarTemplateUnificado();
            }
        }

        /// <summary>
        /// Replacing the filters rebuilds both templates so that Service_EuGestorQueries picks up
        /// the new filter object. No other template takes it.
        /// </summary>
        public void AtualizarFiltros(Domain.Models.Filtros filtros)
        {
            _filtrosEG = filtros;

            if (!Funcoes.IsAPI(SistemaEnum))
            {
                Queries = CriarTemplate();
                QueriesUnificadas = CriarTemplateUnificado();
            }
        }

        /// <summary>
        /// Has only a default branch, so every system gets EuGestor_ServiceQueries with argument 0
        /// as its unified template.
        /// </summary>
        private IQueriesUnificadasTemplate CriarTemplateUnificado()
        {
            switch (SistemaEnum)
            {
                default:
                    return new EuGestor_ServiceQueries(0);
            }
        }

        /// <summary>
        /// Service and EuGestor choose further by TemplateEnum and throw NotImplementedException
        /// for any other template, while the remaining listed systems ignore TemplateEnum. Source
        /// on each exception names this method for whoever logs it.
        /// </summary>
        private IQueriesTemplate CriarTemplate()
        {
            switch (SistemaEnum)
            {
                case SistemaEnum.Service:

                    switch (TemplateEnum)
                    {
                        case TemplateEnum.Service:
                            return new Service_ServiceQueries(Unidade, Empresa, 0);

                        case TemplateEnum.EuGestor:
                            return new Service_EuGestorQueries(_filtrosEG, 0);

                        default:
                            throw new NotImplementedException("O template não foi criado para o sistema selecionado") { Source = "CriarTemplate" };
                    }

                case SistemaEnum.EuGestor:

                    switch (TemplateEnum)
                    {
                        case TemplateEnum.Service:
                            return new EuGestor_ServiceQueries(0);

                        case TemplateEnum.EuGestor:
                            return new EuGestorToEuGestorServiceQueries();

                        default:
                            throw new NotImplementedException("O template não foi criado para o sistema selecionado") { Source = "CriarTemplate" };
                    }

                case SistemaEnum.OnClick:
                    return new OnClick_ServiceQueries();

                case SistemaEnum.Planas:
                    return new Planas_ServiceQueries();

                case SistemaEnum.Iris:
                    return new Iris_ServiceQueries();

                case SistemaEnum.N1:
                    return new N1_ServiceQueries();

                case SistemaEnum.Sti3:
                    return new Sti3_ServiceQueries();

                case SistemaEnum.Cronos:
                    return new Cronos_ServiceQueries();

                default:
                    throw new NotImplementedException("O sistema informado não foi localizado na lista de sistema homologados") { Source = "CriarTemplate" };
            }
        }

        /// <summary>
        /// OnClick and Planas read from Firebird and Sti3 reads from MySQL. Every other listed
        /// system, and any unlisted value, uses SQL Server.
        /// </summary>
        private DriverConexaoEnum ObterDriver()
        {
            switch (SistemaEnum)
            {
                case SistemaEnum.Service:
                    return DriverConexaoEnum.SQLServer;

                case SistemaEnum.EuGestor:
                    return DriverConexaoEnum.SQLServer;

                case SistemaEnum.OnClick:
                    return DriverConexaoEnum.Firebird;

                case SistemaEnum.Planas:
                    return DriverConexaoEnum.Firebird;

                case SistemaEnum.Iris:
                    return DriverConexaoEnum.SQLServer;

                case SistemaEnum.N1:
                    return DriverConexaoEnum.SQLServer;

                case SistemaEnum.Sti3:
                    return DriverConexaoEnum.MySQL;

                case SistemaEnum.Cronos:
                    return DriverConexaoEnum.SQLServer;

                default:
                    return DriverConexaoEnum.SQLServer;
            }
        }

        /// <summary>
        /// Five modules (ServicosMensais, ProdutosInstalados, ContasReceber, ContasPagar, Pessoas)
        /// come from the unified template, and all others fall through to the per-system Queries,
        /// as in ObterQueryModulo. For example, ModuloEnum.Pessoas returns QueryUnificadaPessoas
        /// here but QueryPessoasTemplate from ObterQueryModulo. ServicosAdicionaisVeiculos maps to
        /// QueryServicosMensaisVeiculosTemplate in both methods.
        /// </summary>
        public string ObterQueryUnificadaModulo(ModuloEnum modulo)
        {
            switch (modulo)
            {
                case ModuloEnum.ServicosMensais:
                    return QueriesUnificadas.QueryUnificadaServicosMensais();

                case ModuloEnum.ProdutosInstalados:
                    return QueriesUnificadas.QueryUnificadaProdutosInstalados();

                case ModuloEnum.ContasReceber:
                    return QueriesUnificadas.QueryUnificadaContasReceber();

                case ModuloEnum.ContasPagar:
                    return QueriesUnificadas.QueryUnificadaContasPagar();

                case ModuloEnum.Pessoas:
                    return QueriesUnificadas.QueryUnificadaPessoas();

                case ModuloEnum.Contratos:
                    return Queries.QueryContratosTemplate();

                case ModuloEnum.Contatos:
                    return Queries.QueryContatosTemplate();

                case ModuloEnum.Servicos:
                    return Queries.QueryServicosTemplate();

                case ModuloEnum.Chaves:
                    return Queries.QueryChavesTemplate();

                case ModuloEnum.Produtos:
                    return Queries.QueryProdutosTemplate();

                case ModuloEnum.Veiculos:
                    return Queries.QueryVeiculosTemplate();

                case ModuloEnum.Rastreadores:
                    return Queries.QueryRastreadoresTemplate();

                case ModuloEnum.Chips:
                    return Queries.QueryChipsTemplate();

                case ModuloEnum.SacQuestoes:
                    return Queries.QuerySacQuestoesTemplate();

                case ModuloEnum.Enderecos:
                    return Queries.QueryEnderecosTemplate();

                case ModuloEnum.BoletoInside:
                    return Queries.QueryBoletoInsideTemplate();

                case ModuloEnum.ServicosAdicionaisVeiculos:
                    return Queries.QueryServicosMensaisVeiculosTemplate();

                default:
                    throw new Exception("O módulo inválido, entre em contato com administrador do sistema") { Source = "ObterQueryUnificadaModulo" };
            }
        }

        /// <summary>
        /// Takes every module from the per-system Queries template. Any value not listed raises a
        /// plain Exception whose Source names this method.
        /// </summary>
        public string ObterQueryModulo(ModuloEnum modulo)
        {
            switch (modulo)
            {
                case ModuloEnum.Pessoas:
                    return Queries.QueryPessoasTemplate();

                case ModuloEnum.Contratos:
                    return Queries.QueryContratosTemplate();

                case ModuloEnum.Contatos:
                    return Queries.QueryContatosTemplate();

                case ModuloEnum.ServicosMensais:
                    return Queries.QueryServicosMensaisTemplate();

                case ModuloEnum.Servicos:
                    return Queries.QueryServicosTemplate();

                case ModuloEnum.Chaves:
                    return Queries.QueryChavesTemplate();

                case ModuloEnum.ContasReceber:
                    return Queries.QueryContasReceberTemplate();

                case ModuloEnum.ContasPagar:
                    return Queries.QueryContasPagarTemplate();

                case ModuloEnum.Produtos:
                    return Queries.QueryProdutosTemplate();

                case ModuloEnum.ProdutosInstalados:
                    return Queries.QueryProdutosInstaladosTemplate();

                case ModuloEnum.Veiculos:
                    return Queries.QueryVeiculosTemplate();

                case ModuloEnum.Rastreadores:
                    return Queries.QueryRastreadoresTemplate();

                case ModuloEnum.Chips:
                    return Queries.QueryChipsTemplate();

                case ModuloEnum.SacQuestoes:
                    return Queries.QuerySacQuestoesTemplate();

                case ModuloEnum.Enderecos:
                    return Queries.QueryEnderecosTemplate();

                case ModuloEnum.BoletoInside:
                    return Queries.QueryBoletoInsideTemplate();

                case ModuloEnum.ServicosAdicionaisVeiculos:
                    return Queries.QueryServicosMensaisVeiculosTemplate();

                default:
                    throw new Exception("O módulo inválido, entre em contato com administrador do sistema") { Source = "ObterQueryModulo" };
            }
        }

        /// <summary>
        /// Returns the matching list from modulosBase as object, so the caller must cast it.
        /// Pessoas maps to Clientes, and only these four modules are accepted.
        /// </summary>
        public object ObterObjetoModuloBase(ModuloEnum modulo, ModulosBase modulosBase)
        {
            switch (modulo)
            {
                case ModuloEnum.Pessoas:
                    return modulosBase.Clientes;

                case ModuloEnum.Veiculos:
                    return modulosBase.Veiculos;

                case ModuloEnum.Rastreadores:
                    return modulosBase.Rastreadores;

                case ModuloEnum.Chips:
                    return modulosBase.Chips;

                default:
                    throw new Exception("O módulo inválido, entre em contato com administrador do sistema") { Source = "ObterQueryModulo" };
            }
        }
    }
}
