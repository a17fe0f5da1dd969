// Stand-in for SQL Server (System.Data.SqlClient): translates the T-SQL the program sends into the dialect of
// MariaDB (run with sql_mode=MSSQL, lower_case_table_names=1), which does the real work.
// String literals and comments are masked first, so only SQL text outside them is rewritten.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.SqlClient
{
    public static class TSqlTranslator
    {
        const RegexOptions IC = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;
        const string Nula = "CAST('1900-01-01' AS DATETIME)";

        public static string Translate(string sql)
        {
            if (string.IsNullOrWhiteSpace(sql)) return sql;
            var literals = new List<string>();
            string s = Mask(sql, literals);

            bool batch = Regex.IsMatch(s, @"#\w|\bDECLARE\s+@|\bBEGIN\s+TRY\b", IC);
            if (batch) s = TranslateBatch(s);

            var statements = SplitTopLevel(s, ';').Where(t => t.Trim().Length > 0).Select(TranslateStatement);
            s = string.Join(";", statements);
            return Unmask(s, literals);
        }

        // ---- masking of string literals and comments ----

        static string Mask(string sql, List<string> literals)
        {
            var sb = new StringBuilder(sql.Length);
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'')
                {
                    int j = i + 1;
                    while (j < sql.Length)
                    {
                        if (sql[j] == '\'' && j + 1 < sql.Length && sql[j + 1] == '\'') { j += 2; continue; }
                        if (sql[j] == '\'') break;
                        j++;
                    }
                    literals.Add(sql.Substring(i, Math.Min(j, sql.Length - 1) - i + 1));
                    sb.Append('\u0001').Append(literals.Count - 1).Append('\u0002');
                    i = j;
                }
                else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') i++;
                    sb.Append('\n');
                }
                else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? sql.Length : end + 1;
                    sb.Append(' ');
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }

        static string Unmask(string s, List<string> literals)
        {
            return Regex.Replace(s, "\u0001(\\d+)\u0002", m =>
            {
                string lit = literals[int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)];
                // MariaDB reads a backslash in a literal as an escape; SQL Server does not.
                return lit.Replace("\\", "\\\\");
            });
        }

        // ---- helpers over masked text ----

        static int MatchingParen(string s, int open)
        {
            int depth = 0;
            for (int i = open; i < s.Length; i++)
            {
                if (s[i] == '(') depth++;
                else if (s[i] == ')' && --depth == 0) return i;
            }
            return -1;
        }

        static List<string> SplitTopLevel(string s, char separator)
        {
            var parts = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '(') depth++;
                else if (s[i] == ')') depth--;
                else if (s[i] == separator && depth == 0) { parts.Add(s.Substring(start, i - start)); start = i + 1; }
            }
            parts.Add(s.Substring(start));
            return parts;
        }

        /// <summary>Depth-0 positions of a keyword pattern within s.</summary>
        static List<Match> TopLevel(string s, string pattern)
        {
            var depth = new int[s.Length + 1];
            int d = 0;
            for (int i = 0; i < s.Length; i++)
            {
                depth[i] = d;
                if (s[i] == '(') d++;
                else if (s[i] == ')') d--;
            }
            depth[s.Length] = d;
            return Regex.Matches(s, pattern, IC).Cast<Match>().Where(m => depth[m.Index] == 0).ToList();
        }

        /// <summary>Rewrites each call name(args) from the last to the first, so inner calls come first.</summary>
        static string RewriteCalls(string s, string name, Func<List<string>, string> rewrite)
        {
            var calls = Regex.Matches(s, @"(?<![\w.@#`])" + name + @"\s*\(", IC).Cast<Match>().Reverse().ToList();
            foreach (var m in calls)
            {
                int open = m.Index + m.Length - 1;
                int close = MatchingParen(s, open);
                if (close < 0) continue;
                var args = SplitTopLevel(s.Substring(open + 1, close - open - 1), ',').Select(a => a.Trim()).ToList();
                string replacement = rewrite(args);
                if (replacement == null) continue;
                s = s.Substring(0, m.Index) + replacement + s.Substring(close + 1);
            }
            return s;
        }

        static string Unit(string u)
        {
            switch (u.Trim().ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return "YEAR";
                case "quarter": case "qq": case "q": return "QUARTER";
                case "month": case "mm": case "m": return "MONTH";
                case "dayofyear": case "dy": case "y": return "DAYOFYEAR";
                case "day": case "dd": case "d": return "DAY";
                case "week": case "wk": case "ww": return "WEEK";
                case "weekday": case "dw": return "WEEKDAY";
                case "hour": case "hh": return "HOUR";
                case "minute": case "mi": case "n": return "MINUTE";
                case "second": case "ss": case "s": return "SECOND";
                // MariaDB has no millisecond unit, so ms becomes microseconds: DATEDIFF(ms, a, b)
                // over one second gives 1000000 here and 1000 in SQL Server, and DATEADD(ms, 5, d)
                // adds five microseconds.
                case "millisecond": case "ms": return "MICROSECOND";
                default: return u.Trim().ToUpperInvariant();
            }
        }

        static string DateArg(string a) => a.Trim() == "0" ? Nula : a;

        static bool Numeric(string a) =>
            Regex.IsMatch(a.Trim(), @"^(-?\d+(\.\d+)?|TIMESTAMPDIFF\s*\(.*)$", IC | RegexOptions.Singleline);

        static string MapType(string type)
        {
            string t = type.Trim();
            if (Regex.IsMatch(t, @"^n?(var)?char\s*\(\s*max\s*\)$|^n?text$", IC)) return "LONGTEXT";
            if (Regex.IsMatch(t, @"^(var)?binary\s*\(\s*max\s*\)$|^image$", IC)) return "LONGBLOB";
            if (Regex.IsMatch(t, @"^bit$", IC)) return "TINYINT(1)";
            if (Regex.IsMatch(t, @"^money$", IC)) return "DECIMAL(19,4)";
            if (Regex.IsMatch(t, @"^uniqueidentifier$", IC)) return "CHAR(36)";
            if (Regex.IsMatch(t, @"^float$", IC)) return "DOUBLE";
            if (Regex.IsMatch(t, @"^datetime2(\s*\(\s*\d+\s*\))?$|^smalldatetime$", IC)) return "DATETIME";
            return t;
        }

        static string CastType(string type)
        {
            string t = type.Trim();
            var m = Regex.Match(t, @"^n?(var)?char\s*(\(\s*(\d+|max)\s*\))?$", IC);
            if (m.Success) return m.Groups[3].Success && !m.Groups[3].Value.Equals("max", StringComparison.OrdinalIgnoreCase) ? "CHAR(" + m.Groups[3].Value + ")" : "CHAR";
            // SIGNED is a 64-bit integer, so CAST(3000000000 AS INT) gives 3000000000 here where
            // SQL Server reports an overflow, and a non-numeric string gives 0 with a warning
            // where SQL Server raises a conversion error.
            if (Regex.IsMatch(t, @"^(int|integer|bigint|smallint|tinyint|bit)$", IC)) return "SIGNED";
            if (Regex.IsMatch(t, @"^(float|real)$", IC)) return "DOUBLE";
            if (Regex.IsMatch(t, @"^money$", IC)) return "DECIMAL(19,4)";
            return MapType(t);
        }

        /// <summary>
        /// Style 121 writes six digits of microseconds where SQL Server writes three of
        /// milliseconds, and style 126 never writes fractions, which SQL Server adds when they are
        /// nonzero.
        /// </summary>
        static readonly Dictionary<string, string> DateStyles = new Dictionary<string, string>
        {
            { "104", "%d.%m.%Y" }, { "103", "%d/%m/%Y" }, { "101", "%m/%d/%Y" }, { "108", "%H:%i:%s" },
            { "112", "%Y%m%d" }, { "120", "%Y-%m-%d %H:%i:%s" }, { "121", "%Y-%m-%d %H:%i:%s.%f" },
            { "23", "%Y-%m-%d" }, { "126", "%Y-%m-%dT%H:%i:%s" }, { "105", "%d-%m-%Y" }
        };

        // ---- the T-SQL batch: #temp tables, TRY/CATCH, DECLARE ----

        static string TranslateBatch(string s)
        {
            s = Regex.Replace(s, @"\bBEGIN\s+TRY\s+DROP\s+TABLE\s+#(\w+)\s+END\s+TRY\s+BEGIN\s+CATCH\s+END\s+CATCH", " ; DROP TEMPORARY TABLE IF EXISTS tmp_$1 ; ", IC);
            // The declared type is dropped and the value lives on as a user variable of the
            // connection after the batch; a DECLARE without a value is left as it is.
            s = Regex.Replace(s, @"\bDECLARE\s+(@\w+)\s+\w+(\s*\([\d\s,]+\))?\s*=\s*(\u0001\d+\u0002|-?[\d.]+)", " ; SET $1 = $3 ; ", IC);
            // SELECT list INTO #T FROM ... -> CREATE TEMPORARY TABLE T AS SELECT list FROM ...
            var into = Regex.Match(s, @"\bINTO\s+#(\w+)", IC);
            while (into.Success)
            {
                int select = s.LastIndexOf("SELECT", into.Index, StringComparison.OrdinalIgnoreCase);
                if (select < 0) break;
                s = s.Substring(0, select) + "CREATE TEMPORARY TABLE tmp_" + into.Groups[1].Value + " AS " +
                    s.Substring(select, into.Index - select) + s.Substring(into.Index + into.Length);
                into = Regex.Match(s, @"\bINTO\s+#(\w+)", IC);
            }
            s = Regex.Replace(s, @"#(\w+)", "tmp_$1");
            // A top-level SELECT that follows a finished statement starts a new one.
            foreach (var m in TopLevel(s, @"\bSELECT\b").AsEnumerable().Reverse())
            {
                string before = s.Substring(0, m.Index).TrimEnd();
                if (before.Length == 0 || before.EndsWith(";") || before.EndsWith("(") ||
                    Regex.IsMatch(before, @"\b(UNION|ALL|AS|INSERT\s+INTO\s+\S+(\s*\([^)]*\))?)$", IC)) continue;
                s = s.Substring(0, m.Index) + "; " + s.Substring(m.Index);
            }
            return s;
        }

        // ---- one statement ----

        static string TranslateStatement(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return s;
            s = Regex.Replace(s, @"(\[dbo\]|\bdbo)\.", "", IC);
            s = Regex.Replace(s, @"\[(n?varchar|n?char|int|bigint|smallint|tinyint|float|real|bit|datetime2?|date|time|decimal|numeric|money|n?text|varbinary|image|uniqueidentifier)\]", "$1", IC);
            s = Regex.Replace(s, @"\[([^\]\[]+)\]", "`$1`");

            if (Regex.IsMatch(s, @"^\s*(CREATE|ALTER)\s+TABLE\b", IC)) s = TranslateDdl(s);

            // NOW() without a precision gives whole seconds; GETDATE() keeps milliseconds.
            s = Regex.Replace(s, @"\bGETDATE\s*\(\s*\)", "NOW()", IC);
            // LAST_INSERT_ID() gives the first id of a multi-row INSERT and 0 before any insert;
            // SQL Server gives the last id, or NULL.
            s = Regex.Replace(s, @"@@IDENTITY\b|\bSCOPE_IDENTITY\s*\(\s*\)", "LAST_INSERT_ID()", IC);
            // CHAR_LENGTH counts trailing spaces and LEN does not: for 'ab  ' SQL Server gives 2,
            // this gives 4.
            s = Regex.Replace(s, @"(?<![\w.])LEN\s*\(", "CHAR_LENGTH(", IC);
            s = Regex.Replace(s, @"(?<![\w.])IIF\s*\(", "IF(", IC);
            s = RewriteCalls(s, "CHARINDEX", a => "LOCATE(" + string.Join(", ", a) + ")");
            s = RewriteCalls(s, "ISNULL", a => a.Count == 2 ? "IFNULL(" + a[0] + ", " + a[1] + ")" : null);
            s = RewriteCalls(s, "DATEDIFF", a => a.Count == 3 ? "TIMESTAMPDIFF(" + Unit(a[0]) + ", " + DateArg(a[1]) + ", " + DateArg(a[2]) + ")" : null);
            s = RewriteCalls(s, "DATEADD", a => a.Count == 3
                ? "TIMESTAMPADD(" + Unit(a[0]) + ", " + a[1] + ", " + (Numeric(a[2]) ? "TIMESTAMPADD(DAY, " + a[2] + ", " + Nula + ")" : a[2]) + ")"
                : null);
            s = RewriteCalls(s, "DATEPART", a =>
            {
                if (a.Count != 2) return null;
                string u = Unit(a[0]);
                if (u == "WEEKDAY") return "DAYOFWEEK(" + a[1] + ")";
                if (u == "DAYOFYEAR") return "DAYOFYEAR(" + a[1] + ")";
                return "EXTRACT(" + u + " FROM " + a[1] + ")";
            });
            s = RewriteCalls(s, "CONVERT", a =>
            {
                if (a.Count < 2 || Regex.IsMatch(a[1], @"\bUSING\b", IC)) return null;
                string type = a[0];
                if (!Regex.IsMatch(type, @"^(n?(var)?char|int|integer|bigint|smallint|tinyint|bit|float|real|decimal|numeric|money|date|time|datetime2?|smalldatetime)\b", IC)) return null;
                if (a.Count == 3 && Regex.IsMatch(type, @"^n?(var)?char", IC) && DateStyles.TryGetValue(a[2], out string format))
                    return "DATE_FORMAT(" + a[1] + ", '" + format + "')";
                return "CAST(" + a[1] + " AS " + CastType(type) + ")";
            });
            s = RewriteCasts(s);
            s = TranslateTop(s);
            s = TranslateUpdatableCte(s);
            s = TranslateFullJoin(s);
            return s;
        }

        static string RewriteCasts(string s)
        {
            return RewriteCalls(s, "CAST", a =>
            {
                if (a.Count != 1) return null;
                var m = Regex.Match(a[0], @"^(.*)\bAS\s+([\w\s(),]+)$", IC | RegexOptions.Singleline);
                if (!m.Success) return null;
                return "CAST(" + m.Groups[1].Value.TrimEnd() + " AS " + CastType(m.Groups[2].Value) + ")";
            });
        }

        static string TranslateDdl(string s)
        {
            s = Regex.Replace(s, @"\bn?(var)?char\s*\(\s*max\s*\)|\bntext\b", "LONGTEXT", IC);
            s = Regex.Replace(s, @"\b(var)?binary\s*\(\s*max\s*\)|\bimage\b", "LONGBLOB", IC);
            // TINYINT(1) keeps 2 as 2, while SQL Server's bit stores any value other than zero as
            // 1.
            s = Regex.Replace(s, @"\bbit\b", "TINYINT(1)", IC);
            s = Regex.Replace(s, @"\bmoney\b", "DECIMAL(19,4)", IC);
            s = Regex.Replace(s, @"\buniqueidentifier\b", "CHAR(36)", IC);
            s = Regex.Replace(s, @"\bfloat\b(?!\s*\()", "DOUBLE", IC);
            // MariaDB's DATETIME without a precision keeps whole seconds, so fractions that
            // datetime2 keeps in SQL Server are lost.
            s = Regex.Replace(s, @"\bdatetime2\b(\s*\(\s*\d+\s*\))?|\bsmalldatetime\b", "DATETIME", IC);
            s = Regex.Replace(s, @"\bALTER\s+COLUMN\b", "MODIFY COLUMN", IC);
            s = Regex.Replace(s, @"\bCONSTRAINT\s+\w+\s+(?=PRIMARY|UNIQUE|DEFAULT)", "", IC);
            // IDENTITY(1,1) -> AUTO_INCREMENT, which MariaDB wants on a key.
            s = Regex.Replace(s, @"\bIDENTITY\s*(\(\s*\d+\s*,\s*\d+\s*\))?([^,()]*)", m =>
                "AUTO_INCREMENT" + m.Groups[2].Value + (Regex.IsMatch(m.Groups[2].Value, @"PRIMARY\s+KEY|UNIQUE", IC) ? "" : " UNIQUE"), IC);
            // ALTER TABLE T ADD a INT, b FLOAT -> ALTER TABLE T ADD a INT, ADD b FLOAT
            var add = Regex.Match(s, @"^(\s*ALTER\s+TABLE\s+\S+\s+ADD\s+)(?!CONSTRAINT|PRIMARY|INDEX|UNIQUE|COLUMN)(.*)$", IC | RegexOptions.Singleline);
            if (add.Success)
                s = add.Groups[1].Value + string.Join(", ADD ", SplitTopLevel(add.Groups[2].Value, ','));
            return s;
        }

        static string TranslateTop(string s)
        {
            // The PERCENT group is matched but not used, so TOP 10 PERCENT returns 10 rows.
            var tops = Regex.Matches(s, @"\bSELECT\s+(DISTINCT\s+)?TOP\s*(\(\s*(\d+)\s*\)|(\d+))(\s+PERCENT)?", IC).Cast<Match>().Reverse().ToList();
            foreach (var m in tops)
            {
                string n = m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value;
                // the end of this SELECT: the parenthesis that encloses it, or the end of the statement
                int depth = 0, end = s.Length;
                for (int i = m.Index; i < s.Length; i++)
                {
                    if (s[i] == '(') depth++;
                    else if (s[i] == ')' && --depth < 0) { end = i; break; }
                }
                string selectPart = "SELECT " + m.Groups[1].Value;
                string inner = selectPart + s.Substring(m.Index + m.Length, end - m.Index - m.Length).TrimEnd() + " LIMIT " + n;
                string before = s.Substring(0, m.Index);
                if (end < s.Length && Regex.IsMatch(before, @"\bIN\s*\(\s*$", IC))
                    inner = "SELECT * FROM (" + inner + ") AS top_" + n;
                s = before + inner + (end < s.Length ? s.Substring(end) : "");
            }
            return s;
        }

        /// <summary>WITH T AS (SELECT col, ROW_NUMBER() OVER(ORDER BY o) AS rn FROM tab WHERE w) UPDATE T SET col = rn</summary>
        static string TranslateUpdatableCte(string s)
        {
            var m = Regex.Match(s, @"^\s*WITH\s+(\w+)\s+AS\s*\(\s*SELECT\s+(\w+)\s*,\s*ROW_NUMBER\s*\(\s*\)\s*OVER\s*\(\s*ORDER\s+BY\s+([^)]*)\)\s*AS\s+(\w+)\s+FROM\s+(\w+)\s*(WHERE\s+.*?)?\)\s*UPDATE\s+(\w+)\s+SET\s+(\w+)\s*=\s*(\w+)\s*$", IC | RegexOptions.Singleline);
            if (!m.Success || !m.Groups[1].Value.Equals(m.Groups[7].Value, StringComparison.OrdinalIgnoreCase)) return s;
            return "SET @cte_rn := 0; UPDATE " + m.Groups[5].Value + " SET " + m.Groups[8].Value + " = (@cte_rn := @cte_rn + 1) " +
                   m.Groups[6].Value + " ORDER BY " + m.Groups[3].Value;
        }

        /// <summary>A FULL OUTER JOIN B ON c becomes the LEFT JOIN rows and the RIGHT JOIN rows that c does not match.</summary>
        static string TranslateFullJoin(string s)
        {
            var join = TopLevel(s, @"\bFULL\s+(OUTER\s+)?JOIN\b").FirstOrDefault();
            if (join == null) return s;
            string order = "";
            var orderBy = TopLevel(s, @"\bORDER\s+BY\b").LastOrDefault();
            if (orderBy != null && orderBy.Index > join.Index) { order = s.Substring(orderBy.Index); s = s.Substring(0, orderBy.Index); }

            string after = s.Substring(join.Index + join.Length);
            var on = TopLevel(after, @"\bON\b").FirstOrDefault();
            if (on == null) return s + order;
            var stop = TopLevel(after, @"\b(LEFT|RIGHT|INNER|FULL|CROSS|JOIN|WHERE|GROUP|HAVING|UNION)\b").FirstOrDefault(x => x.Index > on.Index);
            int condEnd = stop?.Index ?? after.Length;
            string cond = after.Substring(on.Index + on.Length, condEnd - on.Index - on.Length).Trim();

            string left = s.Substring(0, join.Index) + "LEFT JOIN" + after;
            string rightAfter = after.Substring(0, condEnd);
            string rest = after.Substring(condEnd);
            var where = TopLevel(rest, @"\bWHERE\b").FirstOrDefault();
            var tail = TopLevel(rest, @"\b(GROUP\s+BY|HAVING)\b").FirstOrDefault(x => where == null || x.Index > where.Index);
            int tailAt = tail?.Index ?? rest.Length;
            string filter = "(" + cond + ") IS NOT TRUE";
            if (where != null)
                rest = rest.Substring(0, where.Index) + "WHERE " + filter + " AND (" +
                       rest.Substring(where.Index + where.Length, tailAt - where.Index - where.Length) + ") " + rest.Substring(tailAt);
            else
                rest = rest.Substring(0, tailAt) + " WHERE " + filter + " " + rest.Substring(tailAt);
            string right = s.Substring(0, join.Index) + "RIGHT JOIN" + rightAfter + " " + rest;

            bool distinct = Regex.IsMatch(s, @"^\s*SELECT\s+DISTINCT\b", IC);
            // Columns of one name in the select list, as with SELECT * over two tables that share
            // a column, fail here, as MariaDB wants unique names in a derived table; SQL Server
            // returns both.
            return "SELECT * FROM (" + TranslateFullJoin(left) + (distinct ? " UNION " : " UNION ALL ") +
                   TranslateFullJoin(right) + ") AS full_join " + order;
        }
    }
}
