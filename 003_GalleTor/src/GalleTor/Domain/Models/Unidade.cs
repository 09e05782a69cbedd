/*
 * Pairs a unit code with a description, shown as a bracketed label.
 */
namespace GalleTor.Domain.Models
{
    public class Unidade
    {
        public string CodUnidade { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// Code "3" with "Loja" gives "[3] Loja", and "0" drops the brackets. A non-numeric code
        /// makes int.Parse throw, also inside ToString.
        /// </summary>
        public string UnidadeDescreve { get => (int.Parse(CodUnidade) > 0 ? "[" + CodUnidade + "]" : string.Empty) + " " + Descricao; }

        public Unidade(string codUnidade, string descricao)
        {
            CodUnidade = codUnidade;
            Descricao = descricao;
        }

        public override string ToString()
        {
            return UnidadeDescreve;
        }
    }
}
