// Part of the SQL Server stand-in (stubs/SqlServer): rewrites the T-SQL shapes that the code sends and SQLite does
// not take into SQLite's SQL, and splits a batch into its statements (T-SQL needs no semicolons between them).
// The table "Ersetzungen" and the functions in Funktionen.cs are the whole translation; add shapes there.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerErsatz
{
    class Anweisung
    {
        public string Sql;
        /// <summary>first keyword in upper case (SELECT, INSERT, UPDATE, DELETE, IF, ELSE, CREATE, ...)</summary>
        public string Art;
        /// <summary>result column (alias) -> SQL Server type, where the statement converts to it (CONVERT/CAST ... AS alias)</summary>
        public Dictionary<string, string> Typen = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    }

    static class Uebersetzer
    {
        const RegexOptions O = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;
        const string Ident = @"(?:\u0002\d+\u0002|[\w@#]+)";

        static readonly Tuple<Regex, string>[] Ersetzungen =
        {
            R(@"\bsys\s*\.\s*tables\b", "(SELECT name FROM sqlite_master WHERE type='table' AND name NOT IN ('_prozeduren', 'sqlite_sequence'))"),
            R(@"\bSCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY\b", "last_insert_rowid()"),
            R(@"@@ROWCOUNT\b", "changes()"),
            R(@"\bLEFT\s*\(", "sqlleft("),
            R(@"\bRIGHT\s*\(", "sqlright("),
            R(@"\b(LEN|DATALENGTH)\s*\(", "length("),
            R(@"\bISNULL\s*\(", "ifnull("),
            R(@"(?<!\bON\s+)\bDELETE\s+(?!FROM\b)", "DELETE FROM "),
            R(@"\bINSERT\s+(?!INTO\b|OR\b)", "INSERT INTO "),
            R(@"\bWITH\s*\(\s*NOLOCK\s*\)", ""),
            R(@"\(\s*max\s*\)", ""),
            R(@"\b(NON)?CLUSTERED\b", ""),
            R(@"\bON\s*\[?PRIMARY\]?", ""),
            // identity key: SQLite's rowid column; the comment keeps the declared type for the result columns
            R(@"(" + Ident + @")\s+(bigint|int|smallint)\s+IDENTITY\s*(\(\s*\d+\s*,\s*\d+\s*\))?(\s+NOT\s+NULL)?\s+PRIMARY\s+KEY", "$1 INTEGER /*$2*/ PRIMARY KEY AUTOINCREMENT"),
        };

        static Tuple<Regex, string> R(string muster, string ersatz) { return Tuple.Create(new Regex(muster, O), ersatz); }

        static readonly Regex Top = new Regex(@"\bSELECT(\s+DISTINCT)?\s+TOP\s*(?:\(\s*([^()]+?)\s*\)|(\d+))(\s+PERCENT)?", O);
        static readonly Regex FallBit = new Regex(@"\bCASE\s+WHEN\b(?:(?!\bEND\b).)*?\bTHEN\s+CAST\s*\(\s*[01]\s+AS\s+bit\s*\)(?:(?!\bEND\b).)*\bEND\s+AS\s+(" + Ident + ")", O | RegexOptions.Singleline);
        static readonly Regex Umwandlung = new Regex(@"\b(?:TRY_)?(CONVERT|CAST)\s*\(", O);
        static readonly Regex Platzhalter = new Regex("\u0001(\\d+)\u0001|\u0002(\\d+)\u0002");
        static readonly Regex Prozedur = new Regex(@"^\s*CREATE\s+PROC(?:EDURE)?\s+(\S+)(.*?)\bAS\b(.*)$", O | RegexOptions.Singleline);

        /// <summary>CREATE PROCEDURE name ... AS body: name and body, else null.</summary>
        public static Tuple<string, string> ProzedurDefinition(string tsql)
        {
            var m = Prozedur.Match(Regex.Replace(tsql, @"--[^\n]*", ""));
            if (!m.Success) return null;
            return Tuple.Create(Name(m.Groups[1].Value), m.Groups[3].Value);
        }

        /// <summary>a procedure's name without owner and brackets</summary>
        public static string Name(string name)
        {
            name = name.Trim();
            int p = name.LastIndexOf('.');
            if (p >= 0) name = name.Substring(p + 1);
            return name.Trim('[', ']', '"');
        }

        public static List<Anweisung> Uebersetzen(string tsql)
        {
            var texte = new List<string>();
            tsql = Regex.Replace(tsql, @"=\s*'TRUE'", "=1", O);
            tsql = Regex.Replace(tsql, @"=\s*'FALSE'", "=0", O);
            string maskiert = Maskieren(tsql, texte);
            var liste = new List<Anweisung>();
            foreach (var teil in Teilen(maskiert))
            {
                var a = new Anweisung { Art = teil.Item2 };
                string s = teil.Item1;
                if (a.Art != "CREATE" || !Regex.IsMatch(s, @"^\s*CREATE\s+PROC", O))
                {
                    s = Umwandeln(s, a.Typen, texte);
                    foreach (var e in Ersetzungen) s = e.Item1.Replace(s, e.Item2);
                    s = TopNachLimit(s);
                }
                a.Sql = Platzhalter.Replace(s, m => texte[int.Parse(m.Groups[m.Groups[1].Success ? 1 : 2].Value)]);
                if (a.Art == "IF") a.Sql = "SELECT CASE WHEN " + Regex.Replace(a.Sql, @"^\s*IF\b", "", O) + " THEN 1 ELSE 0 END";
                liste.Add(a);
            }
            return liste;
        }

        /// <summary>replaces string literals (\u0001n\u0001) and [names] (\u0002n\u0002) by place holders, drops comments,
        /// the N of N'..' and the [dbo]. owner</summary>
        static string Maskieren(string sql, List<string> texte)
        {
            var sb = new StringBuilder();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                char n = i + 1 < sql.Length ? sql[i + 1] : '\0';
                if (c == '-' && n == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') i++;
                    sb.Append(' ');
                }
                else if (c == '/' && n == '*')
                {
                    int e = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = e < 0 ? sql.Length : e + 2;
                    sb.Append(' ');
                }
                else if (c == '\'' || c == '[')
                {
                    char ende = c == '\'' ? '\'' : ']';
                    int j = i + 1;
                    while (j < sql.Length)
                    {
                        if (sql[j] == ende)
                        {
                            if (j + 1 < sql.Length && sql[j + 1] == ende) { j += 2; continue; }
                            break;
                        }
                        j++;
                    }
                    string text = sql.Substring(i, Math.Min(j + 1, sql.Length) - i);
                    i = j + 1;
                    if (c == '\'')
                    {
                        if (sb.Length > 0 && (sb[sb.Length - 1] == 'N' || sb[sb.Length - 1] == 'n') && (sb.Length == 1 || !IstWortZeichen(sb[sb.Length - 2])))
                            sb.Length--;
                        sb.Append('\u0001').Append(texte.Count).Append('\u0001');
                    }
                    else
                    {
                        int k = i;
                        while (k < sql.Length && char.IsWhiteSpace(sql[k])) k++;
                        if (text.Equals("[dbo]", StringComparison.OrdinalIgnoreCase) && k < sql.Length && sql[k] == '.') { i = k + 1; continue; }
                        sb.Append('\u0002').Append(texte.Count).Append('\u0002');
                    }
                    texte.Add(text);
                    continue;
                }
                else if ((c == 'd' || c == 'D') && (sb.Length == 0 || !IstWortZeichen(sb[sb.Length - 1]))
                         && string.Compare(sql, i, "dbo.", 0, 4, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    i += 4;
                }
                else
                {
                    sb.Append(c);
                    i++;
                }
            }
            return sb.ToString();
        }

        static bool IstWortZeichen(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#' || c == '$'; }

        /// <summary>splits a batch at the top-level words that begin a statement; IF condition and ELSE are items of their own</summary>
        static List<Tuple<string, string>> Teilen(string m)
        {
            var teile = new List<Tuple<string, string>>();
            int tiefe = 0, fall = 0, anfang = 0, i = 0;
            string erstes = null, vorher = null;
            bool werte = false, prozedur = false, zweites = false;
            Action<int, int> abschliessen = (bis, neu) =>
            {
                string s = m.Substring(anfang, bis - anfang);
                if (s.Trim().Length > 0 && erstes != null) teile.Add(Tuple.Create(s, erstes));
                anfang = neu;
                erstes = null; werte = false; prozedur = false; zweites = false; fall = 0;
            };
            while (i < m.Length)
            {
                char c = m[i];
                if (c == '(') { tiefe++; i++; continue; }
                if (c == ')') { tiefe--; i++; vorher = ")"; continue; }
                if (c == ';' && tiefe == 0 && !prozedur) { abschliessen(i, i + 1); vorher = null; i++; continue; }
                if (!(char.IsLetter(c) || c == '_' || c == '@' || c == '#'))
                {
                    if (c == '\u0001' || c == '\u0002')
                    {
                        int e = m.IndexOf(c, i + 1);
                        i = e + 1;
                        vorher = "?";
                        continue;
                    }
                    if (!char.IsWhiteSpace(c)) vorher = c.ToString();
                    i++;
                    continue;
                }
                int j = i;
                while (j < m.Length && IstWortZeichen(m[j])) j++;
                string w = m.Substring(i, j - i).ToUpperInvariant();
                if (tiefe == 0 && !prozedur)
                {
                    if (erstes == null)
                    {
                        erstes = w;
                        if (w == "ELSE") { abschliessen(j, j); vorher = null; i = j; continue; }
                    }
                    else if (!zweites && erstes == "CREATE")
                    {
                        zweites = true;
                        prozedur = w == "PROC" || w == "PROCEDURE" || w == "TRIGGER" || w == "VIEW";
                    }
                    else if (w == "CASE") fall++;
                    else if (w == "END" && fall > 0) fall--;
                    else if (fall == 0)
                    {
                        bool neu = false;
                        if (w == "ELSE" || w == "IF" || w == "DECLARE" || w == "CREATE")
                            neu = true;
                        else if (w == "INSERT" || w == "UPDATE" || w == "DELETE")
                            neu = vorher != "ON";
                        else if (w == "SELECT")
                            neu = vorher != "UNION" && vorher != "ALL" && vorher != "EXCEPT" && vorher != "INTERSECT"
                                  && !(erstes == "INSERT" && !werte) && erstes != "WITH";
                        else if (w == "VALUES")
                            werte = true;
                        if (neu)
                        {
                            abschliessen(i, i);
                            erstes = w;
                            if (w == "ELSE") { abschliessen(j, j); vorher = null; i = j; continue; }
                        }
                    }
                }
                vorher = w;
                i = j;
            }
            abschliessen(m.Length, m.Length);
            return teile;
        }

        static int SchliessendeKlammer(string s, int offen)
        {
            int tiefe = 0;
            for (int i = offen; i < s.Length; i++)
            {
                if (s[i] == '(') tiefe++;
                else if (s[i] == ')' && --tiefe == 0) return i;
            }
            return s.Length;
        }

        static List<string> TeileArgumente(string s)
        {
            var l = new List<string>();
            int tiefe = 0, a = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '(') tiefe++;
                else if (s[i] == ')') tiefe--;
                else if (s[i] == ',' && tiefe == 0) { l.Add(s.Substring(a, i - a)); a = i + 1; }
            }
            l.Add(s.Substring(a));
            return l;
        }

        /// <summary>CONVERT(type, x[, style]) and CAST(x AS type) -> sqlconvert('type', x[, style]); notes the type of an aliased result column</summary>
        static string Umwandeln(string s, Dictionary<string, string> typen, List<string> texte)
        {
            // EF6 (Any/All): CASE WHEN .. THEN cast(1 as bit) WHEN .. THEN cast(0 as bit) END AS alias is a bit column
            foreach (Match f in FallBit.Matches(s))
            {
                string name = f.Groups[1].Value;
                var p = Regex.Match(name, "\u0002(\\d+)\u0002");
                typen[p.Success ? texte[int.Parse(p.Groups[1].Value)].Trim('[', ']') : name] = "bit";
            }
            var treffer = Umwandlung.Matches(s).Cast<Match>().ToList();
            for (int k = treffer.Count - 1; k >= 0; k--)
            {
                var t = treffer[k];
                int offen = t.Index + t.Length - 1;
                int zu = SchliessendeKlammer(s, offen);
                if (zu >= s.Length) continue;
                string innen = s.Substring(offen + 1, zu - offen - 1);
                string typ, rest;
                if (t.Groups[1].Value.Equals("CONVERT", StringComparison.OrdinalIgnoreCase))
                {
                    var args = TeileArgumente(innen);
                    if (args.Count < 2) continue;
                    typ = args[0];
                    rest = string.Join(",", args.Skip(1));
                }
                else
                {
                    var am = Regex.Matches(innen, @"\s+AS\s+", O).Cast<Match>().LastOrDefault(x => Tiefe(innen, x.Index) == 0);
                    if (am == null) continue;
                    typ = innen.Substring(am.Index + am.Length);
                    rest = innen.Substring(0, am.Index);
                }
                typ = Regex.Match(typ.Trim(), @"^\w+").Value.ToLowerInvariant();
                string neu = "sqlconvert('" + typ + "'," + rest + ")";
                var alias = new Regex(@"^\s+AS\s+(" + Ident + ")", O).Match(s.Substring(zu + 1));
                if (alias.Success)
                {
                    string name = alias.Groups[1].Value;
                    var p = Regex.Match(name, "\u0002(\\d+)\u0002");
                    if (p.Success) name = texte[int.Parse(p.Groups[1].Value)].Trim('[', ']');
                    typen[name] = typ;
                }
                s = s.Substring(0, t.Index) + neu + s.Substring(zu + 1);
            }
            return s;
        }

        static int Tiefe(string s, int bis)
        {
            int t = 0;
            for (int i = 0; i < bis; i++) { if (s[i] == '(') t++; else if (s[i] == ')') t--; }
            return t;
        }

        /// <summary>SELECT TOP (n) ... -> SELECT ... LIMIT n at the end of that SELECT</summary>
        static string TopNachLimit(string s)
        {
            Match t;
            while ((t = Top.Match(s)).Success)
            {
                string n = t.Groups[2].Success ? t.Groups[2].Value : t.Groups[3].Value;
                int ende = s.Length, tiefe = 0;
                for (int i = t.Index + t.Length; i < s.Length; i++)
                {
                    if (s[i] == '(') tiefe++;
                    else if (s[i] == ')' && tiefe-- == 0) { ende = i; break; }
                }
                s = s.Substring(0, t.Index) + "SELECT" + t.Groups[1].Value + s.Substring(t.Index + t.Length, ende - t.Index - t.Length)
                    + " LIMIT " + n + " " + s.Substring(ende);
            }
            return s;
        }
    }
}
