/*
 * Gives the names of the columns a SQL query returns, which RepositorioFalso uses to shape its
 * tables. Ler blanks comments and literals, LerLista splits the outermost select list at top-level
 * commas up to the top-level from, and Alias keeps the last name of each item. A list that is just
 * "*" is followed into the common table expression it reads from.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace GalleTor.Tests
{
    /// <summary>
    /// Reads the column names a query returns: the aliases of its outermost select list.
    /// </summary>
    public static class ColunasConsulta
    {
        public static List<string> Ler(string sql)
        {
            // Comments and string literals are blanked so their commas and words do not count.
            sql = Regex.Replace(sql, @"--[^\n]*|/\*.*?\*/", " ", RegexOptions.Singleline);
            // Aliases written as quoted strings become bracketed first, so blanking literals next
            // does not erase them.
            sql = Regex.Replace(sql, @"\bas\s+'([^']*)'", "as [$1]", RegexOptions.IgnoreCase);
            // A doubled quote stays inside the match, so 'O''Brien' is blanked as one literal.
            sql = Regex.Replace(sql, @"'(?:[^']|'')*'", "''");
            return LerLista(sql);
        }

        private static List<string> LerLista(string sql)
        {
            // profundidade counts open parentheses, so commas and keywords in subqueries and calls
            // are skipped; fim marks the text after the top-level from.
            int profundidade = 0, inicio = -1, fim = sql.Length;
            var itens = new List<string>();
            var atual = new System.Text.StringBuilder();
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '(') profundidade++;
                if (c == ')') profundidade--;
                // Only the first top-level select starts the list; i jumps past its six letters.
                if (profundidade == 0 && Palavra(sql, i, "select") && inicio < 0)
                {
                    inicio = i + 6;
                    i += 5;
                    continue;
                }
                if (inicio < 0) continue;
                if (profundidade == 0 && Palavra(sql, i, "from"))
                {
                    fim = i + 4;
                    break;
                }
                if (profundidade == 0 && c == ',')
                {
                    itens.Add(atual.ToString());
                    atual.Clear();
                    continue;
                }
                atual.Append(c);
            }
            // The item in progress is added when from or the end is reached.
            itens.Add(atual.ToString());

            // "Select * From Cte" takes the columns of the common table expression it reads.
            if (itens.Count == 1 && itens[0].Trim() == "*")
            {
                // For "with Base as (select A, B from T) select * from Base", tabela is "Base" and
                // the recursion reads the text after "Base as (", giving A and B.
                var tabela = Regex.Match(sql.Substring(fim), @"^\s*(\w+)").Groups[1].Value;
                var cte = Regex.Match(sql, @"\b" + tabela + @"\s+as\s*\(", RegexOptions.IgnoreCase);
                return LerLista(sql.Substring(cte.Index + cte.Length));
            }

            return itens.Select(Alias).ToList();
        }

        private static bool Palavra(string sql, int i, string palavra)
        {
            if (i + palavra.Length > sql.Length || string.Compare(sql, i, palavra, 0, palavra.Length, true) != 0) return false;
            // The word must stand alone: "FromDate" fails the right check and "T.From" the left
            // one.
            bool antes = i == 0 || !char.IsLetterOrDigit(sql[i - 1]) && sql[i - 1] != '_' && sql[i - 1] != '.';
            bool depois = i + palavra.Length == sql.Length || !char.IsLetterOrDigit(sql[i + palavra.Length]) && sql[i + palavra.Length] != '_';
            return antes && depois;
        }

        private static string Alias(string item)
        {
            // Drops a leading distinct or top n; then the last bracketed, double-quoted,
            // backquoted or plain name wins, so "C1.Nome as Cliente" gives "Cliente" and
            // "C1.Codigo" gives "Codigo".
            item = Regex.Replace(item.Trim(), @"^(distinct|top\s+\d+)\s+", "", RegexOptions.IgnoreCase).Trim();
            var m = Regex.Match(item, @"(?:\[([^\]]+)\]|""([^""]+)""|`([^`]+)`|([\p{L}\w]+))\s*$");
            var alias = m.Groups.Cast<Group>().Skip(1).First(g => g.Success).Value;
            return alias;
        }
    }
}
