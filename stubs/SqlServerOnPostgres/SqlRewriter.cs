// Part of the SQL Server stand-in: rewrites the T-SQL that Entity Framework's SQL Server provider
// generates, and "EXEC name @a, ..." calls, into PostgreSQL.
namespace SqlServerOnPostgres
{
    using System.Text;
    using System.Text.RegularExpressions;

    public static class SqlRewriter
    {
        private static readonly Regex Exec = new Regex(@"^\s*EXEC\s+([\w.]+)\s*(.*?)\s*$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        private static readonly Regex Insert = new Regex(@"\bINSERT\s+(?!INTO\b)", RegexOptions.IgnoreCase);
        private static readonly Regex Delete = new Regex(@"\bDELETE\s+(?!FROM\b)", RegexOptions.IgnoreCase);
        private static readonly Regex ReadBack = new Regex(@"\s*SELECT\s+(.*?)\s+FROM\s+\S+\s+WHERE\s+@@ROWCOUNT\s*>\s*0.*$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        private static readonly Regex Top = new Regex(@"\bTOP\s*\(([^)]+)\)\s*", RegexOptions.IgnoreCase);
        private static readonly Regex Bit = new Regex(@"\bAS\s+bit\)", RegexOptions.IgnoreCase);

        public static string Rewrite(string sql)
        {
            sql = Identifiers(sql);
            Match exec = Exec.Match(sql);
            if (exec.Success)
                return "SELECT * FROM " + exec.Groups[1].Value + "(" + exec.Groups[2].Value + ")";
            sql = Insert.Replace(sql, "INSERT INTO ");
            sql = Delete.Replace(sql, "DELETE FROM ");
            sql = ReadBack.Replace(sql, " RETURNING $1");
            sql = Bit.Replace(sql, "AS boolean)");
            // TOP (n) follows SELECT in T-SQL, but PostgreSQL wants LIMIT n at the end of the same
            // query level: SELECT TOP (1) a FROM t becomes SELECT a FROM t LIMIT 1.
            for (Match top = Top.Match(sql); top.Success; top = Top.Match(sql))
            {
                int end = EndOfLevel(sql, top.Index + top.Length);
                sql = sql.Substring(0, end) + " LIMIT " + top.Groups[1].Value + sql.Substring(end);
                sql = sql.Remove(top.Index, top.Length);
            }
            return sql;
        }

        /// <summary>
        /// [name] becomes "name" and N'text' becomes 'text', outside string literals.
        /// </summary>
        private static string Identifiers(string sql)
        {
            var result = new StringBuilder(sql.Length);
            bool inLiteral = false;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'')
                    inLiteral = !inLiteral;
                else if (!inLiteral && (c == '[' || c == ']'))
                    c = '"';
                else if (!inLiteral && c == 'N' && i + 1 < sql.Length && sql[i + 1] == '\'' && (i == 0 || !char.IsLetterOrDigit(sql[i - 1])))
                    continue;
                result.Append(c);
            }
            return result.ToString();
        }

        /// <summary>
        /// The index where the statement level that starts at start ends: the closing parenthesis of
        /// its enclosing level, or the end of the text.
        /// </summary>
        private static int EndOfLevel(string sql, int start)
        {
            int depth = 0;
            bool inLiteral = false;
            for (int i = start; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'')
                    inLiteral = !inLiteral;
                else if (!inLiteral && c == '(')
                    depth++;
                else if (!inLiteral && c == ')' && depth-- == 0)
                    return i;
            }
            return sql.Length;
        }
    }
}
