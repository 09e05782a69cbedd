/*
 * Groups the Fulltrack lists of clients, contacts, vehicles and trackers. No list is initialized,
 * so each one is null until assigned.
 */
using System.Collections.Generic;

namespace GalleTor.Domain.Models.FulltrackModels
{
    public class Modulos
    {
        public List<Clientes> Clientes { get; set; }

        public List<Contato> Contatos { get; set; }

        public List<Veiculo> Veiculos { get; set; }

        public List<Rastreador> Rastreadores { get; set; }
    }
}
