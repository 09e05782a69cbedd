/*
 * Turns DataTables of people, contracts and receivables into typed lists of string fields and
 * splits each kind into size-limited batches, each stored as a ListaDados in
 * DadosConverterEG.Listas. Each public Formata method first calls a private Converte method, which
 * maps rows column by column. For people and contracts, that method also builds run-length counts
 * per key in CountDados lists. The Formata method then walks the typed lists and uses those
 * counts, through ValidaDadoComLimite, to decide when to close the current batch and open a new
 * one. All three Formata methods return at least one batch, which is empty when the input is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalleTor.Domain.Models.EuGestorModels;
using GalleTor.Domain.Models.EuGestorModels.BaseModels;
using System.Data;
using GalleTor.Infra.Models;

namespace GalleTor.Infra.Services
{
    /// <summary>
    /// Static and without fields, so calls share no state; everything lives in locals and the lists
    /// each call creates.
    /// </summary>
    public static class EuGestorService
    {
        /// <summary>
        /// Groups people in table order into batches of at most 998 people, with address and
        /// contact totals kept below 998 as ValidaDadosPessoas tests. A person moves together with
        /// every address and contact row whose CodCliente equals its CodPessoa, so one person's
        /// rows all land in the batch that person joins.
        /// </summary>
        public static DadosConverterEG FormataDadosPessoas(DataTable dadosPessoas, DataTable dadosContatos, DataTable dadosEndereco)
        {
            // Besides the lists, the conversion supplies QuantidadeEndereco and
            // QuantidadeContatos, the per-CodCliente counts that the batch test reads.
            var convertido = ConvertePessoasParaBase(dadosPessoas, dadosContatos, dadosEndereco);
            DadosConverterEG listaDados = new DadosConverterEG();
            // count is the number of people in the current batch, and countEndereco and
            // countContatos are its address and contact totals; all three restart when a batch is
            // stored.
            var count = 0;
            CountDados enderecoCountCliente = new CountDados();
            CountDados contatosCountCliente = new CountDados();
            // The current batch's lists; they are replaced, not cleared, when a batch is stored,
            // since the stored ListaDados keeps references to them.
            var pessoasLote = new List<PessoasEG>();
            var contatosLote = new List<ContatosEG>();
            var enderecoLote = new List<EnderecoEG>();
            var countEndereco = 0;
            var countContatos = 0;

            foreach (PessoasEG pessoa in convertido.Pessoas)
            {
                // These are matched by CodCliente against CodPessoa, over the full lists, for
                // every person.
                var endereco = convertido.Endereco.Where(x => x.CodCliente == pessoa.CodPessoa).ToList();
                var contatos = convertido.Contatos.Where(x => x.CodCliente == pessoa.CodPessoa).ToList();
                // The lookup returns the first count entry for this key, or null when the person
                // has no address rows; null becomes a zero count so only the batch totals are
                // tested. Counts are built from consecutive rows, so for a key whose rows aren't
                // adjacent this is the size of its first run, while endereco holds every matching
                // row.
                enderecoCountCliente = convertido.QuantidadeEndereco.FirstOrDefault(a => a.Key == pessoa.CodPessoa);
                if (enderecoCountCliente == null)
                {
                    enderecoCountCliente = new CountDados();
                    enderecoCountCliente.Value = 0;
                }
                contatosCountCliente = convertido.QuantidadeContatos.FirstOrDefault(a => a.Key == pessoa.CodPessoa);
                if (contatosCountCliente == null)
                {
                    contatosCountCliente = new CountDados();
                    contatosCountCliente.Value = 0;
                }

                // On a pass, the person and its rows join the current batch. On a fail, the batch
                // is stored as it stands and a new one begins with this person. If the very first
                // person fails, because its own count is 998 or more, the stored batch is empty.
                if (ValidaDadosPessoas(enderecoCountCliente, contatosCountCliente, countEndereco, countContatos, count))
                {
                    pessoasLote.Add(pessoa);
                    foreach (var item in endereco)
                    {
                        enderecoLote.Add(item);
                        countEndereco++;
                    }

                    foreach (var item in contatos)
                    {
                        contatosLote.Add(item);
                        countContatos++;
                    }
                }
                else
                {
                    // The totals are zeroed before this person's rows are added, so the new
                    // batch's totals start with them; count becomes 1 at the bottom of the loop.
                    count = 0;
                    countEndereco = 0;
                    countContatos = 0;
                    // New lists are created right after storing so later adds don't reach the
                    // stored batch.
                    listaDados.Listas.Add(new ListaDados { Pessoas = pessoasLote, Contatos = contatosLote, Endereco = enderecoLote });
                    pessoasLote = new List<PessoasEG>();
                    contatosLote = new List<ContatosEG>();
                    enderecoLote = new List<EnderecoEG>();

                    pessoasLote.Add(pessoa);
                    foreach (var item in endereco)
                    {
                        enderecoLote.Add(item);
                        countEndereco++;
                    }

                    foreach (var item in contatos)
                    {
                        contatosLote.Add(item);
                        countContatos++;
                    }
                }
                // Trace: with 997 people in the batch, count is 997 and 998 > 997 passes, so the
                // 998th joins; the next person sees 998, fails, and opens a new batch.
                count++;
            }
            // The last, partly filled batch is added after the loop; with no people at all this
            // adds one empty batch.
            listaDados.Listas.Add(new ListaDados { Pessoas = pessoasLote, Contatos = contatosLote, Endereco = enderecoLote });
            return listaDados;
        }

        /// <summary>
        /// Splits services and contracts into batches by running up to 200 passes per batch. Each
        /// pass takes at most the head service and the head contract, so a batch holds at most 200
        /// of each. Taken items are removed from the front of the converted lists, and the do-while
        /// runs until both are empty. An item that fails its test stays at the head and holds back
        /// the items behind it until a later pass or batch.
        /// </summary>
        public static DadosConverterEG FormataDadosContratos(DataTable dadosServicos, DataTable dadosContratos, ParametrosExportacao parametros)
        {
            // listaConvertida is consumed: items leave its Servicos and Contratos as they are
            // taken, and those two counts are the loop's stop condition.
            var listaConvertida = ConverteContratosParaBase(dadosServicos, dadosContratos);
            DadosConverterEG dadosListas = new DadosConverterEG();
            // count counts passes in the current batch, not items taken; it rises even on a pass
            // that takes nothing.
            var count = 0;
            List<ContratosEG> contratosLote = new List<ContratosEG>();
            List<ServicosMensaisEG> servicosLote = new List<ServicosMensaisEG>();
            do
            {
                // A pass only takes items while count is below 200. The per-contract totals plus
                // count are checked against 199 or 200 before an item is taken; the first pass of a
                // batch takes its head service whatever its contract's total.
                if (count < 200)
                {
                    // With both lists empty, a pass takes nothing and leaves count alone; this
                    // happens only on empty input, where the check below then stores one empty
                    // batch.
                    if (listaConvertida.Servicos.Count > 0 || listaConvertida.Contratos.Count > 0)
                    {
                        if (listaConvertida.Servicos.Count > 0)
                        {
                            // Only the head is considered; Remove finds it at index 0, so the head
                            // is the item dropped.
                            var servico = listaConvertida.Servicos[0];
                            // The test uses the contract's total service count, not how many
                            // remain. Trace for a contract with 150 services at the head of a new
                            // batch: count 0 takes one unconditionally, then 150 + count < 199
                            // holds up to count 48, so 49 services go in. At count 49 the sum is
                            // 199, and the rest wait for the next batch, where count 0 again lets
                            // one in.
                            if (count == 0 || ValidaDadoComLimite(199, listaConvertida.QuantidadeServicosContratos.FirstOrDefault(a => a.Key == servico.NumeroContrato).Value + count))
                            {
                                servicosLote.Add(servico);
                                listaConvertida.Servicos.Remove(servico);
                            }
                        }

                        if (listaConvertida.Contratos.Count > 0)
                        {
                            // The contract step runs after the service step in the same pass, so
                            // in Locacao mode a contract can join in the very pass that takes its
                            // last waiting service.
                            var contrato = listaConvertida.Contratos[0];
                            // With the Locacao module selected, a contract is taken only if one of
                            // its services is already in the current servicosLote, or none of them
                            // is still waiting. That ties each contract to a batch that carries its
                            // services.
                            if (parametros.ModulosSelecionados.Contains(Domain.Enums.ModuloEnum.Locacao))
                            {
                                // A contract number seen on one row passes this test while count
                                // is at most 197, since 1 + 197 < 199.
                                if (ValidaDadoComLimite(199, listaConvertida.QuantidadeContratos.FirstOrDefault(a => a.Key == contrato.NumeroContrato).Value + count) && (servicosLote.FirstOrDefault(a => a.NumeroContrato == contrato.NumeroContrato) != null || listaConvertida.Servicos.FirstOrDefault(a => a.NumeroContrato == contrato.NumeroContrato) == null))
                                {
                                    contratosLote.Add(contrato);
                                    listaConvertida.Contratos.Remove(contrato);

                                }
                            }
                            else
                            {
                                // Without Locacao the limit is 200 and a contract doesn't wait for
                                // its services; a number seen once passes while count is at most
                                // 198.
                                if (ValidaDadoComLimite(200, listaConvertida.QuantidadeContratos.FirstOrDefault(a => a.Key == contrato.NumeroContrato).Value + count))
                                {
                                    contratosLote.Add(contrato);
                                    listaConvertida.Contratos.Remove(contrato);

                                }
                            }
                        }
                        // Raised once per pass, whether the pass took zero, one or two items.
                        count++;
                    }
                }

                // Checked after every pass, so the last batch is stored as soon as both lists run
                // out, even before 200 passes. The reassigned lists are empty, which ends the
                // do-while.
                if (listaConvertida.Servicos.Count == 0 && listaConvertida.Contratos.Count == 0)
                {
                    dadosListas.Listas.Add(new ListaDados { Contratos = contratosLote, Servicos = servicosLote });
                    listaConvertida.Contratos = new List<ContratosEG>();
                    listaConvertida.Servicos = new List<ServicosMensaisEG>();
                }
                else if (count >= 200)
                {
                    // When items remain and the batch has had its 200 passes, the current lote is
                    // stored and new lists are started with count back at 0.
                    count = 0;
                    // The stored batch keeps the old list objects; new ones follow so the next
                    // batch fills separately.
                    dadosListas.Listas.Add(new ListaDados { Contratos = contratosLote, Servicos = servicosLote });
                    contratosLote = new List<ContratosEG>();
                    servicosLote = new List<ServicosMensaisEG>();

                }
            } while (listaConvertida.Contratos.Count > 0 || listaConvertida.Servicos.Count > 0);


            return dadosListas;
        }

        /// <summary>
        /// Splits receivables into batches of up to 500, in table order. Each receivable brings
        /// along the first boleto with the same CodAntigo and IdentificacaoPessoa, but only when
        /// its FormaPagamento is exactly "Boleto Inside". Boletos that match no such receivable
        /// don't appear in any batch.
        /// </summary>
        public static DadosConverterEG FormataDadosContasReceber(DataTable contasReceber, DataTable boletos)
        {
            var convertido = ConverteContasReceberParaBase(contasReceber, boletos);
            DadosConverterEG listaDados = new DadosConverterEG();
            var count = 0;
            List<ContasReceberEG> contasReceberLote = new List<ContasReceberEG>();
            List<BoletosEG> boletosLote = new List<BoletosEG>();


            foreach (ContasReceberEG cr in convertido.ContasReceber)
            {
                // Searched over the whole boleto list for every receivable; a boleto that matches
                // two receivables is added once for each.
                var boleto = convertido.Boletos.FirstOrDefault(x => x.CodAntigo == cr.CodAntigo && x.IdentificacaoPessoa == cr.IdentificacaoPessoa);
                // Trace: count runs from 0 to 499 for the first 500 receivables, all accepted; at
                // count 500 the test 500 > 500 fails, the batch is stored and this receivable
                // opens the next one.
                if (ValidaDadoComLimite(500, count))
                {
                    contasReceberLote.Add(cr);

                    // The == compare on strings is ordinal and case-sensitive, so only that exact
                    // spelling brings in the boleto.
                    if (boleto != null && cr.FormaPagamento == "Boleto Inside")
                    {
                        boletosLote.Add(boleto);
                    }
                }
                else
                {
                    // Set to 0 here and raised to 1 at the loop's end, which counts this
                    // receivable as the new batch's first.
                    count = 0;
                    listaDados.Listas.Add(new ListaDados { ContasReceber = contasReceberLote, Boletos = boletosLote });
                    contasReceberLote = new List<ContasReceberEG>();
                    boletosLote = new List<BoletosEG>();

                    contasReceberLote.Add(cr);
                    if (boleto != null && cr.FormaPagamento == "Boleto Inside")
                    {
                        boletosLote.Add(boleto);
                    }
                }
                count++;
            }
            // Added unconditionally, so an empty receivables table yields one empty batch.
            listaDados.Listas.Add(new ListaDados { ContasReceber = contasReceberLote, Boletos = boletosLote });           

            return listaDados;
        }
        
        /// <summary>
        /// Maps service and contract rows to string fields and builds two run-length count lists
        /// keyed by NumeroContrato, one for services and one for contracts. A run is consecutive
        /// rows with the same number: numbers A, A, B, A give (A, 2), (B, 1), (A, 1), and
        /// FirstOrDefault lookups in FormataDadosContratos see (A, 2). Row order is kept, and it
        /// sets the order in which batching takes items.
        /// </summary>
        private static ListaDados ConverteContratosParaBase(DataTable dadosServicos, DataTable dadosContratos)
        {
            var dadosReturn = new ListaDados();
            var quantidadeCountsContratos = new List<CountDados>();
            var quantidadeServicoContratos = new List<CountDados>();
            var servicosContrato = new List<ServicosMensaisEG>();
            var contadorContratosUnico = new CountDados();
            foreach (DataRow row in dadosServicos.Rows)
            {
                var servicoContrato = new ServicosMensaisEG
                {
                    NumeroContrato = row["NumeroContrato"].ToString(),
                    NomeServico = row["NomeServico"].ToString(),
                    ValorServico = row["ValorServico"].ToString(),
                    DataPrestacao = row["InicioServico"].ToString()
                };
                servicosContrato.Add(servicoContrato);
                // This branch fills the counter when it has no key yet or a zero value, instead of
                // closing it.
                if (string.IsNullOrEmpty(contadorContratosUnico.Key) || contadorContratosUnico.Value == 0)
                {
                    contadorContratosUnico.Key = servicoContrato.NumeroContrato;
                    contadorContratosUnico.Value = 1;
                }
                else if (string.Equals(contadorContratosUnico.Key, servicoContrato.NumeroContrato))
                {
                    contadorContratosUnico.Value++;
                }
                else
                {
                    // A different number closes the current run: its counter is stored and a new
                    // one starts at 1 for this row.
                    quantidadeServicoContratos.Add(contadorContratosUnico);
                    contadorContratosUnico = new CountDados
                    {
                        Key = servicoContrato.NumeroContrato,
                        Value = 1
                    };
                }
            }
            // The open run is stored after the loop; on an empty table this stores the counter as
            // created, never filled.
            quantidadeServicoContratos.Add(contadorContratosUnico);

            var dadosContratosEuGestor = new List<ContratosEG>();
            // A new counter, so contract runs are counted apart from the last service run.
            contadorContratosUnico = new CountDados();
            foreach (DataRow row in dadosContratos.Rows)
            {
                // Column names must match the table exactly, and a missing column makes the
                // DataRow indexer throw ArgumentException; FimVigencia reads FinalVigencia and
                // Complemento reads ComplementoEndereco. An IndiceReajuste of "IGPM" becomes
                // "IGP-" after Replace and then "IGP-M"; any other value passes through unchanged.
                var contratoEuGestor = new ContratosEG
                {
                    NumeroContrato = row["NumeroContrato"].ToString(),
                    ModalidadeContrato = row["Modalidade"].ToString(),
                    IdentificacaoCliente = row["IdentificacaoCliente"].ToString(),
                    TipoFaturamento = row["TipoFaturamento"].ToString(),
                    DiaVencimento = row["DiaVencimento"].ToString(),
                    FormaPagto = row["FormaPagto"].ToString(),
                    InicioVigencia = row["InicioVigencia"].ToString(),
                    FimVigencia = row["FinalVigencia"].ToString(),
                    Cep = row["CEP"].ToString(),
                    Logradouro = row["Logradouro"].ToString(),
                    NumEndereco = row["NumEndereco"].ToString(),
                    Bairro = row["Bairro"].ToString(),
                    Cidade = row["Cidade"].ToString(),
                    Estado = row["Estado"].ToString(),
                    Complemento = row["ComplementoEndereco"].ToString(),
                    PermiteReajuste = row["PermiteReajuste"].ToString(),
                    IndiceReajuste = row["IndiceReajuste"].ToString().Equals("IGPM") ? row["IndiceReajuste"].ToString().Replace('M', '-') + "M" : row["IndiceReajuste"].ToString()
                };
                dadosContratosEuGestor.Add(contratoEuGestor);

                if (string.IsNullOrEmpty(contadorContratosUnico.Key) || contadorContratosUnico.Value == 0)
                {
                    contadorContratosUnico.Key = contratoEuGestor.NumeroContrato;
                    contadorContratosUnico.Value = 1;
                }
                else if (string.Equals(contadorContratosUnico.Key, contratoEuGestor.NumeroContrato))
                {
                    contadorContratosUnico.Value++;
                }
                else
                {
                    quantidadeCountsContratos.Add(contadorContratosUnico);
                    contadorContratosUnico = new CountDados
                    {
                        Key = contratoEuGestor.NumeroContrato,
                        Value = 1
                    };
                }
            }
            // Closes the last contract run, as is done for services.
            quantidadeCountsContratos.Add(contadorContratosUnico);

            // FormataDadosContratos later removes items from these two lists as it batches them,
            // and it reads the two count lists for its limit tests.
            dadosReturn.Contratos = dadosContratosEuGestor;
            dadosReturn.Servicos = servicosContrato;
            dadosReturn.QuantidadeServicosContratos = quantidadeServicoContratos;
            dadosReturn.QuantidadeContratos = quantidadeCountsContratos;
            return dadosReturn;
        }

        /// <summary>
        /// Maps person rows, then lets the contact and address converters add their lists and
        /// counts onto the same ListaDados. CodPessoa comes from the CodCliente column, the key
        /// FormataDadosPessoas matches against contact and address rows.
        /// </summary>
        private static ListaDados ConvertePessoasParaBase(DataTable dadosPessoas, DataTable dadosContatos, DataTable dadosEndereco)
        {
            var dadosReturn = new ListaDados();

            var dadosPessoasEuGestor = new List<PessoasEG>();
            foreach (DataRow row in dadosPessoas.Rows)
            {
                // Two column names carry accented letters, Funcionário and Técnico, and must match
                // the table's names exactly.
                var pessoaEuGestor = new PessoasEG
                {
                    CodPessoa = row["CodCliente"].ToString(),
                    Nome = row["Nome"].ToString(),
                    NomeFantasia = row["Fantasia"].ToString(),
                    PessoaFisica = row["PessoaFisica"].ToString(),
                    CpfCnpj = row["CPF_CNPJ"].ToString(),
                    Rg = row["RG_InscricaoEstadual"].ToString(),
                    InscricaoMunicipal = row["InscricaoMunicipal"].ToString(),
                    Cliente = row["Cliente"].ToString(),
                    Fornecedor = row["Fornecedor"].ToString(),
                    Funcionario = row["Funcionário"].ToString(),
                    Tecnico = row["Técnico"].ToString(),
                    Vendedor = row["Vendedor"].ToString(),
                    Transportador = row["Transportador"].ToString(),
                    Email = row["Email"].ToString(),
                    Telefone = row["Telefone"].ToString(),
                    Endereco = row["DescricaoEndereco"].ToString(),
                    CEP = row["CEP"].ToString(),
                    Logradouro = row["Logradouro"].ToString(),
                    Numero = row["NumEndereco"].ToString(),
                    Bairro = row["Bairro"].ToString(),
                    Cidade = row["Cidade"].ToString(),
                    Estado = row["Estado"].ToString(),
                    Complemento = row["ComplementoEndereco"].ToString()
                };
                dadosPessoasEuGestor.Add(pessoaEuGestor);
            }
            dadosReturn.Pessoas = dadosPessoasEuGestor;
            // Both converters fill and return the object passed in, so the reassignments keep the
            // same reference.
            dadosReturn = ConverteContatosParaBase(dadosContatos, dadosReturn);
            dadosReturn = ConverteEnderecoParaBase(dadosEndereco, dadosReturn);

            return dadosReturn;
        }

        /// <summary>
        /// Maps contact rows and counts consecutive rows per CodCliente the same way contract runs
        /// are counted; one client's rows split by another client's rows give that client two
        /// entries.
        /// </summary>
        private static ListaDados ConverteContatosParaBase(DataTable dadosContatos, ListaDados lista)
        {
            var dadosContatosEuGestor = new List<ContatosEG>();
            var quantidade = new List<CountDados>();
            CountDados quantidadeContatosUnica = new CountDados();
            foreach (DataRow row in dadosContatos.Rows)
            {
                var contatoEuGestor = new ContatosEG()
                {
                    CpfCnpj = row["IdentificacaoCliente"].ToString(),
                    Descricao = row["Descricao"].ToString(),
                    Email = row["Email"].ToString(),
                    Contato = row["Telefone"].ToString(),
                    Financeiro = row["Financeiro"].ToString(),
                    Comercial = row["Comercial"].ToString(),
                    Operacional = row["Operacional"].ToString(),
                    Faturamento = row["Faturamento"].ToString(),
                    CodCliente = row["CodCliente"].ToString(),
                };
                dadosContatosEuGestor.Add(contatoEuGestor);

                if (string.IsNullOrEmpty(quantidadeContatosUnica.Key) || quantidadeContatosUnica.Value == 0)
                {
                    quantidadeContatosUnica.Key = contatoEuGestor.CodCliente;
                    quantidadeContatosUnica.Value = 1;
                }
                else if (string.Equals(quantidadeContatosUnica.Key, contatoEuGestor.CodCliente))
                {
                    quantidadeContatosUnica.Value++;
                }
                else
                {
                    quantidade.Add(quantidadeContatosUnica);
                    quantidadeContatosUnica = new CountDados
                    {
                        Key = contatoEuGestor.CodCliente,
                        Value = 1
                    };
                }
            }
            // The last run is stored after the loop, as with the other count lists.
            quantidade.Add(quantidadeContatosUnica);
            lista.QuantidadeContatos = quantidade;
            lista.Contatos = dadosContatosEuGestor;

            return lista;
        }

        /// <summary>
        /// The same pattern for addresses: rows become EnderecoEG items, with run counts per
        /// CodCliente in QuantidadeEndereco. Here the complement column is Complemento, not the
        /// ComplementoEndereco that person rows use.
        /// </summary>
        private static ListaDados ConverteEnderecoParaBase(DataTable dadosEndereco, ListaDados lista)
        {
            var quantidadeEndereco = new List<CountDados>();
            var dadosEnderecoEuGestor = new List<EnderecoEG>();
            CountDados quantidadeEnderecoUnica = new CountDados();
            foreach (DataRow row in dadosEndereco.Rows)
            {
                var enderecoEuGestor = new EnderecoEG
                {
                    CpfCnpj = row["IdentificacaoCliente"].ToString(),
                    Endereco = row["Descricao"].ToString(),
                    CEP = row["CEP"].ToString(),
                    Logradouro = row["Logradouro"].ToString(),
                    Numero = row["NumEndereco"].ToString(),
                    Bairro = row["Bairro"].ToString(),
                    Cidade = row["Cidade"].ToString(),
                    Estado = row["Estado"].ToString(),
                    Complemento = row["Complemento"].ToString(),
                    CodCliente = row["CodCliente"].ToString(),
                };
                dadosEnderecoEuGestor.Add(enderecoEuGestor);

                if (string.IsNullOrEmpty(quantidadeEnderecoUnica.Key) || quantidadeEnderecoUnica.Value == 0)
                {
                    quantidadeEnderecoUnica.Key = enderecoEuGestor.CodCliente;
                    quantidadeEnderecoUnica.Value = 1;
                }
                else if (string.Equals(quantidadeEnderecoUnica.Key, enderecoEuGestor.CodCliente))
                {
                    quantidadeEnderecoUnica.Value++;
                }
                else
                {
                    quantidadeEndereco.Add(quantidadeEnderecoUnica);
                    quantidadeEnderecoUnica = new CountDados
                    {
                        Key = enderecoEuGestor.CodCliente,
                        Value = 1
                    };
                }
            }
            quantidadeEndereco.Add(quantidadeEnderecoUnica);
            lista.QuantidadeEndereco = quantidadeEndereco;
            lista.Endereco = dadosEnderecoEuGestor;

            return lista;
        }

        /// <summary>
        /// Maps receivable and boleto rows straight to string fields with no counts;
        /// FormataDadosContasReceber pairs them by CodAntigo and IdentificacaoPessoa.
        /// </summary>
        private static ListaDados ConverteContasReceberParaBase(DataTable contasReceber, DataTable boletos)
        {
            var dadosReturn = new ListaDados();

            var crEuGestor = new List<ContasReceberEG>();
            foreach (DataRow row in contasReceber.Rows)
            {
                var contaReceberEuGestor = new ContasReceberEG
                {
                    Bairro = row["Bairro"].ToString(),
                    Categoria = row["Categoria"].ToString(),
                    CEP = row["CEP"].ToString(),
                    Cidade = row["Cidade"].ToString(),
                    CodAntigo = row["CodAntigo"].ToString(),
                    ComplementoEndereco = row["ComplementoEndereco"].ToString(),
                    ContaCaixa = row["ContaCaixa"].ToString(),
                    DataLiquidacao = row["DataLiquidacao"].ToString(),
                    DataOcorrencia = row["DataOcorrencia"].ToString(),
                    Descricao = row["Descricao"].ToString(),
                    Estado = row["Estado"].ToString(),
                    FormaPagamento = row["FormaPagamento"].ToString(),
                    IdentificacaoPessoa = row["IdentificacaoPessoa"].ToString(),
                    Intervalo = row["Intervalo"].ToString(),
                    Logradouro = row["Logradouro"].ToString(),
                    NumEndereco = row["NumEndereco"].ToString(),
                    NumeroDocumento = row["NumeroDocumento"].ToString(),
                    Observacoes = row["Observacoes"].ToString(),
                    PrimeiroVencimento = row["PrimeiroVencimento"].ToString(),
                    QtdeParcelas = row["QtdeParcelas"].ToString(),
                    ValorTotal = row["ValorTotal"].ToString()
                };
                crEuGestor.Add(contaReceberEuGestor);
            }

            var boletosEuGestor = new List<BoletosEG>();
            foreach (DataRow row in boletos.Rows)
            {
                var boletoEuGestor = new BoletosEG
                {
                    CodAntigo = row["CodAntigo"].ToString(),
                    IdentificacaoPessoa = row["IdentificacaoPessoa"].ToString(),
                    Credencial = row["Credencial"].ToString(),
                    IdUnicoPj = row["IdUnicoPj"].ToString(),
                    LinhaDigitavel = row["LinhaDigitavel"].ToString(),
                    LinkBoleto = row["LinkBoleto"].ToString(),
                    NossoNumero = row["NossoNumero"].ToString(),
                    NumeroPedido = row["NumeroPedido"].ToString(),
                    PercentualMora = row["PercentualMora"].ToString(),
                    PercentualMulta = row["PercentualMulta"].ToString(),
                    Registro = row["Registro"].ToString(),
                    Valor = row["Valor"].ToString(),
                    Vencimento = row["Vencimento"].ToString()
                };
                boletosEuGestor.Add(boletoEuGestor);
            }

            dadosReturn.ContasReceber = crEuGestor;
            dadosReturn.Boletos = boletosEuGestor;
            return dadosReturn;
        }

        /// <summary>
        /// A strict less-than, so the limit itself fails: with limite 500, a dado of 499 passes and
        /// 500 fails.
        /// </summary>
        private static bool ValidaDadoComLimite(int limite, int dado)
        {
            return limite > dado;
        }

        /// <summary>
        /// All five checks must pass for the person to join the current batch. They cap the running
        /// person count and the address and contact totals below 998. The person's own address and
        /// contact counts are added to the batch's address and contact totals; for example, with 10
        /// addresses already in the batch and 5 for this person, 15 is tested against 998.
        /// </summary>
        private static bool ValidaDadosPessoas(CountDados enderecoCountCliente, CountDados contatosCountCliente,
            int countEndereco, int countContatos, int count)
        {
            return (ValidaDadoComLimite(998, enderecoCountCliente.Value + countEndereco) &&
                                    ValidaDadoComLimite(998, countEndereco) &&
                                    ValidaDadoComLimite(998, contatosCountCliente.Value + countContatos) &&
                                    ValidaDadoComLimite(998, countContatos) && ValidaDadoComLimite(998, count));
        }
    }
}
