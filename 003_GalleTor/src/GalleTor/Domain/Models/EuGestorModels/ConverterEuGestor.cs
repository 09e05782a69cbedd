/*
 * Groups the EG row types for conversion. DadosConverterEG holds a list of ListaDados, and each
 * ListaDados bundles lists of contracts, services, contacts, people, addresses, boletos and
 * receivables together with lists of CountDados pairs. RelacaoContratoQuantidade pairs a contract
 * number with two counts.
 */
using GalleTor.Domain.Models.EuGestorModels.BaseModels;
using System.Collections.Generic;

namespace GalleTor.Domain.Models.EuGestorModels
{
    /// <summary>
    /// A key with an integer count, used by the Quantidade lists in ListaDados.
    /// </summary>
    public class CountDados
    {
        public string Key { get; set; }
        public int Value { get; set; }
    }

    public class DadosConverterEG
    {
        /// <summary>
        /// Starts as an empty list, so callers can add to it right away without a null check.
        /// </summary>
        public List<ListaDados> Listas { get; set; } = new List<ListaDados>();
    }

    public class ListaDados
    {
        /// <summary>
        /// Creates six of the list properties empty. ContasReceber and all six Quantidade lists are
        /// not set here, so they stay null until assigned.
        /// </summary>
        public ListaDados()
        {
            Contratos = new List<ContratosEG>();
            Servicos = new List<ServicosMensaisEG>();
            Contatos = new List<ContatosEG>();
            Pessoas = new List<PessoasEG>();
            Endereco = new List<EnderecoEG>();
            Boletos = new List<BoletosEG>();
        }

        public List<ContratosEG> Contratos { get; set; }
        public List<ServicosMensaisEG> Servicos { get; set; }
        public List<ContatosEG> Contatos { get; set; }
        public List<PessoasEG> Pessoas { get; set; }
        public List<EnderecoEG> Endereco { get; set; }
        public List<BoletosEG> Boletos { get; set; }
        /// <summary>
        /// Null after construction, so adding to it before assigning a list throws
        /// NullReferenceException.
        /// </summary>
        public List<ContasReceberEG> ContasReceber { get; set; }
        public List<CountDados> QuantidadeContratos { get; set; }
        public List<CountDados> QuantidadeServicosContratos { get; set; }
        public List<CountDados> QuantidadeContatos { get; set; }
        public List<CountDados> QuantidadeEndereco { get; set; }
        public List<CountDados> QuantidadeBoletos { get; set; }
        public List<CountDados> QuantidadeContasReceber { get; set; }
    }

    /// <summary>
    /// Holds one contract number with two separate integer counts, one for contracts and one for
    /// services.
    /// </summary>
    public class RelacaoContratoQuantidade
    {
        public string NumeroContrato { get; set; }
        public int QuantidadeContrato { get; set; }
        public int QuantidadeServico { get; set; }
    }
}
