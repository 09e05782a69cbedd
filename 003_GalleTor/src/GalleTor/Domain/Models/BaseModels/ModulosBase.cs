/*
 * Gathers lists of the base records, one list per kind, in a single container. No list has an
 * initializer, so each starts as null and must be assigned before items are added.
 */
using System.Collections.Generic;

namespace GalleTor.Domain.Models.BaseModels
{
    public class ModulosBase
    {
        public List<ChipBase> Chips { get; set; }
        public List<ClienteBase> Clientes { get; set; }
        public List<RastreadorBase> Rastreadores { get; set; }
        public List<VeiculoBase> Veiculos { get; set; }
        public List<ContaPagarBase> ContasPagar { get; set; }
        public List<ContaReceberBase> ContasReceber { get; set; }
        /// <summary>
        /// Named Servicos but holds monthly service records.
        /// </summary>
        public List<ServicosMensaisBase> Servicos { get; set; }
    }
}
