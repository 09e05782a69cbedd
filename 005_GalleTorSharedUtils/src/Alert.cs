/*
 * Shows modal message boxes that all share one fixed caption: an information notice, an error
 * notice, and a yes/no question whose answer comes back as a bool.
 */
using System.Windows.Forms;

namespace GalleTor.Shared.Utils
{
    public static class Alert
    {
        static string _titulo = "MelmeTro";

        public static void Informacao(string mensagem)
        {
            MessageBox.Show(mensagem, _titulo, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static void Erro(string mensagem)
        {
            MessageBox.Show(mensagem, _titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static bool QuestaoSimNao(string mensagem)
        {
            var resultado = MessageBox.Show(mensagem, _titulo, 
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);

            // Only an explicit Yes returns true; closing the dialog any other way counts as No.
            if (resultado == DialogResult.Yes)
            {
                return true;
            }

            return false;
        }
    }
}
