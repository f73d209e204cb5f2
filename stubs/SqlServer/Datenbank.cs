// Part of the SQL Server stand-in (stubs/SqlServer): one SQLite file per database name in the data folder, created
// from the database's schema file (<schemas>/*/db/<name>.sql, batches separated by GO lines) when first opened;
// the SQL Server functions the translated SQL calls (getdate, newid, sqlconvert, sqlleft, sqlright); running a
// translated batch statement by statement.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerErsatz
{
    /// <summary>result of one statement: columns (name, SQL Server type) and rows, or a row count</summary>
    class Ergebnis
    {
        public string Art;
        public List<Tuple<string, string>> Spalten;
        public List<object[]> Zeilen;
        public long Anzahl = -1;
    }

    class Datenbank : IDisposable
    {
        public static string Datenordner = ".";
        public static List<string> Schemaordner = new List<string>();
        static readonly object Sperre = new object();
        public const string Zeitformat = "yyyy-MM-ddTHH:mm:ss.fff";
        static readonly DateTime Basis = new DateTime(1900, 1, 1);

        readonly IntPtr db;
        readonly Dictionary<string, string> identitaet = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        // keep the delegates alive as long as SQLite may call them
        readonly List<Sqlite.Funktion> funktionen = new List<Sqlite.Funktion>();
        public readonly string Name;

        public Datenbank(string name)
        {
            Name = string.IsNullOrEmpty(name) ? "master" : name;
            string datei = Path.Combine(Datenordner, Regex.Replace(Name, @"[^\w\-]", "_") + ".sqlite");
            lock (Sperre)
            {
                bool neu = !File.Exists(datei);
                db = Sqlite.Oeffnen(datei);
                FunktionenAnlegen();
                if (neu)
                {
                    try
                    {
                        Ausfuehren("PRAGMA journal_mode=WAL", null);
                        Anlegen();
                    }
                    catch (Exception)
                    {
                        Sqlite.sqlite3_close_v2(db);
                        File.Delete(datei);
                        throw;
                    }
                }
            }
            Ausfuehren("PRAGMA foreign_keys=ON", null);
            foreach (var z in Ausfuehren("SELECT name, sql FROM sqlite_master WHERE type='table'", null)[0].Zeilen)
                foreach (Match m in Regex.Matches((string)z[1] ?? "", @"(\[\w+\]|\w+)\s+INTEGER\s*/\*(\w+)\*/"))
                    identitaet[z[0] + "." + m.Groups[1].Value.Trim('[', ']')] = m.Groups[2].Value;
        }

        /// <summary>the schema file of this database, if any</summary>
        string SchemaDatei()
        {
            foreach (var ordner in Schemaordner)
            {
                string direkt = Path.Combine(ordner, Name + ".sql");
                if (File.Exists(direkt)) return direkt;
                foreach (var d in Directory.GetDirectories(ordner))
                {
                    string f = Path.Combine(d, "db", Name + ".sql");
                    if (File.Exists(f)) return f;
                }
            }
            return null;
        }

        void Anlegen()
        {
            Ausfuehren("CREATE TABLE _prozeduren(name TEXT PRIMARY KEY COLLATE NOCASE, sql TEXT)", null);
            string datei = SchemaDatei();
            if (datei == null) { Console.WriteLine("SqlServer: no schema for database " + Name + ", empty database"); return; }
            Console.WriteLine("SqlServer: database " + Name + " created from " + datei);
            foreach (var batch in Regex.Split(File.ReadAllText(datei), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                if (batch.Trim().Length == 0) continue;
                Ausfuehren(batch, null);
            }
        }

        public object Prozedur(string name)
        {
            var e = Ausfuehren("SELECT sql FROM _prozeduren WHERE name=@n", new Dictionary<string, object> { { "@n", Uebersetzer.Name(name) } });
            return e[0].Zeilen.Count > 0 ? e[0].Zeilen[0][0] : null;
        }

        /// <summary>runs a T-SQL batch with its parameters (@name -> value); one result per statement that ran</summary>
        public List<Ergebnis> Ausfuehren(string tsql, Dictionary<string, object> parameter)
        {
            var ergebnisse = new List<Ergebnis>();
            var proz = Uebersetzer.ProzedurDefinition(tsql);
            if (proz != null)
            {
                Ausfuehren("INSERT OR REPLACE INTO _prozeduren(name, sql) VALUES(@n, @s)",
                    new Dictionary<string, object> { { "@n", proz.Item1 }, { "@s", proz.Item2 } });
                ergebnisse.Add(new Ergebnis { Art = "CREATE" });
                return ergebnisse;
            }
            var liste = Uebersetzer.Uebersetzen(tsql);
            for (int i = 0; i < liste.Count; i++)
            {
                var a = liste[i];
                if (a.Art == "ELSE") continue;
                if (a.Art == "IF")
                {
                    var bed = Schritt(a, parameter);
                    bool wahr = bed.Zeilen.Count > 0 && Convert.ToInt64(bed.Zeilen[0][0]) != 0;
                    bool sonst = i + 2 < liste.Count && liste[i + 2].Art == "ELSE";
                    if (wahr)
                    {
                        if (i + 1 < liste.Count) ergebnisse.Add(Schritt(liste[i + 1], parameter));
                        i += sonst ? 3 : 1;
                    }
                    else
                    {
                        if (sonst && i + 3 < liste.Count) ergebnisse.Add(Schritt(liste[i + 3], parameter));
                        i += sonst ? 3 : 1;
                    }
                    continue;
                }
                ergebnisse.Add(Schritt(a, parameter));
            }
            return ergebnisse;
        }

        Ergebnis Schritt(Anweisung a, Dictionary<string, object> parameter)
        {
            IntPtr st = Sqlite.Vorbereiten(db, a.Sql);
            try
            {
                int n = Sqlite.sqlite3_bind_parameter_count(st);
                for (int i = 1; i <= n; i++)
                {
                    string name = Sqlite.ParameterName(st, i);
                    if (name == null) continue;
                    var p = (parameter ?? new Dictionary<string, object>()).FirstOrDefault(kv => string.Equals(kv.Key, name, StringComparison.OrdinalIgnoreCase)
                                                      || string.Equals("@" + kv.Key, name, StringComparison.OrdinalIgnoreCase));
                    if (p.Key == null) throw new SqlFehler("Must declare the scalar variable \"" + name + "\".");
                    Sqlite.Binden(st, i, p.Value);
                }
                var e = new Ergebnis { Art = a.Art };
                int spalten = Sqlite.sqlite3_column_count(st);
                var zeilen = new List<object[]>();
                int rc;
                while ((rc = Sqlite.sqlite3_step(st)) == Sqlite.ROW)
                {
                    var z = new object[spalten];
                    for (int i = 0; i < spalten; i++) z[i] = Sqlite.Wert(st, i);
                    zeilen.Add(z);
                }
                if (rc != Sqlite.DONE) throw new SqlFehler(Sqlite.Fehler(db));
                if (spalten > 0)
                {
                    e.Zeilen = zeilen;
                    e.Anzahl = zeilen.Count;
                    e.Spalten = new List<Tuple<string, string>>();
                    for (int i = 0; i < spalten; i++)
                    {
                        string name = Sqlite.SpaltenName(st, i);
                        string typ;
                        if (!a.Typen.TryGetValue(name ?? "", out typ))
                        {
                            typ = Sqlite.SpaltenTyp(st, i);
                            string tab = Sqlite.SpaltenTabelle(st, i), herkunft = Sqlite.SpaltenHerkunft(st, i), id;
                            if (typ != null && tab != null && identitaet.TryGetValue(tab + "." + herkunft, out id)) typ = id;
                            if (typ == null) typ = TypNachWerten(zeilen, i);
                        }
                        e.Spalten.Add(Tuple.Create(name, typ));
                    }
                }
                else if (a.Art == "INSERT" || a.Art == "UPDATE" || a.Art == "DELETE")
                    e.Anzahl = Sqlite.sqlite3_changes(db);
                return e;
            }
            finally
            {
                Sqlite.sqlite3_finalize(st);
            }
        }

        static string TypNachWerten(List<object[]> zeilen, int i)
        {
            string typ = null;
            foreach (var z in zeilen)
            {
                object w = z[i];
                string t = w is long ? ((long)w >= int.MinValue && (long)w <= int.MaxValue ? "int" : "bigint")
                    : w is double ? "float" : w is byte[] ? "varbinary" : w is string ? "nvarchar" : null;
                if (t == null || t == typ) continue;
                if (typ == null || (typ == "int" && t == "bigint")) typ = t;
                else if ((typ == "int" || typ == "bigint") && t == "float") typ = t;
                else if (typ == "float" && (t == "int" || t == "bigint")) { }
                else typ = "nvarchar";
            }
            return typ ?? "int";
        }

        public void Dispose() { Sqlite.sqlite3_close_v2(db); }

        // ---- SQL Server functions ----

        void FunktionenAnlegen()
        {
            Anlegen("getdate", 0, a => DateTime.Now.ToString(Zeitformat, CultureInfo.InvariantCulture));
            Anlegen("getutcdate", 0, a => DateTime.UtcNow.ToString(Zeitformat, CultureInfo.InvariantCulture));
            Anlegen("sysdatetime", 0, a => DateTime.Now.ToString(Zeitformat, CultureInfo.InvariantCulture));
            Anlegen("newid", 0, a => Guid.NewGuid().ToString());
            Anlegen("sqlconvert", 2, a => Konvertieren((string)a[0], a[1], null));
            Anlegen("sqlconvert", 3, a => Konvertieren((string)a[0], a[1], a[2]));
            Anlegen("sqlleft", 2, a => a[0] == null ? null : Teil(Text(a[0]), 0, Convert.ToInt32(a[1])));
            Anlegen("sqlright", 2, a =>
            {
                if (a[0] == null) return null;
                string s = Text(a[0]);
                int n = Math.Min(Convert.ToInt32(a[1]), s.Length);
                return s.Substring(s.Length - n);
            });
        }

        static string Teil(string s, int von, int n) { return s.Substring(von, Math.Min(n, s.Length - von)); }

        void Anlegen(string name, int argc, Func<object[], object> f)
        {
            Sqlite.Funktion fn = (ctx, n, argv) =>
            {
                var args = new object[n];
                for (int i = 0; i < n; i++) args[i] = Sqlite.ArgWert(argv, i);
                object w;
                try { w = f(args); }
                catch (Exception) { w = null; }
                Sqlite.Ergebnis(ctx, w);
            };
            funktionen.Add(fn);
            Sqlite.FunktionAnlegen(db, name, argc, fn);
        }

        static string Text(object w)
        {
            if (w is double) return ((double)w).ToString("R", CultureInfo.InvariantCulture);
            if (w is byte[]) return Encoding.UTF8.GetString((byte[])w);
            return Convert.ToString(w, CultureInfo.InvariantCulture);
        }

        public static bool AlsDatum(object w, out DateTime d)
        {
            d = default(DateTime);
            if (w is long || w is double) { d = Basis.AddDays(Convert.ToDouble(w)); return true; }
            if (w is DateTime) { d = (DateTime)w; return true; }
            string s = w as string;
            return s != null && DateTime.TryParse(s.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d);
        }

        /// <summary>CONVERT(typ, w, stil) of SQL Server on the stored values; dates are stored as text yyyy-MM-ddTHH:mm:ss.fff,
        /// uniqueidentifiers as lower-case text</summary>
        public static object Konvertieren(string typ, object w, object stil)
        {
            if (w == null) return null;
            DateTime d;
            switch (typ.ToLowerInvariant())
            {
                case "uniqueidentifier":
                    if (w is byte[] && ((byte[])w).Length == 16) return new Guid((byte[])w).ToString();
                    return Guid.Parse(Text(w).Trim()).ToString();
                case "datetime": case "datetime2": case "smalldatetime": case "date": case "datetimeoffset":
                    if (!AlsDatum(w, out d)) throw new FormatException(Text(w));
                    return d.ToString(Zeitformat, CultureInfo.InvariantCulture);
                case "float": case "real":
                    if (w is string && ((string)w).Contains("-") && AlsDatum(w, out d)) return (d - Basis).TotalDays;
                    return Convert.ToDouble(w is string ? double.Parse((string)w, CultureInfo.InvariantCulture) : w);
                case "decimal": case "numeric": case "money": case "smallmoney":
                    return Convert.ToDouble(w is string ? double.Parse((string)w, CultureInfo.InvariantCulture) : w);
                case "int": case "bigint": case "smallint": case "tinyint":
                    if (w is double) return (long)Math.Truncate((double)w);
                    return w is string ? long.Parse(((string)w).Trim(), CultureInfo.InvariantCulture) : Convert.ToInt64(w);
                case "bit":
                    if (w is string) return ((string)w).Trim().Equals("true", StringComparison.OrdinalIgnoreCase) || ((string)w).Trim() == "1" ? 1L : 0L;
                    return Convert.ToDouble(w) != 0 ? 1L : 0L;
                case "varbinary": case "binary": case "image":
                    if (w is byte[]) return w;
                    string h = Text(w);
                    if (stil != null && Convert.ToInt64(stil) != 0)
                    {
                        if (h.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) h = h.Substring(2);
                        var b = new byte[h.Length / 2];
                        for (int i = 0; i < b.Length; i++) b[i] = byte.Parse(h.Substring(2 * i, 2), NumberStyles.HexNumber);
                        return b;
                    }
                    return Encoding.UTF8.GetBytes(h);
                default:
                    return Text(w);
            }
        }
    }
}
