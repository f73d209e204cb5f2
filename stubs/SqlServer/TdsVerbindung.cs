// Part of the SQL Server stand-in (stubs/SqlServer): one client connection in TDS 7.4 (packets, PRELOGIN, LOGIN7,
// SQL batch, RPC, transaction manager, attention; result tokens COLMETADATA, ROW, DONE*, RETURNSTATUS, ERROR,
// ENVCHANGE, LOGINACK).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServerErsatz
{
    class TdsVerbindung
    {
        public static bool Protokoll;
        static long letzteTransaktion;
        static readonly byte[] Sortierung = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        static readonly DateTime Basis = new DateTime(1900, 1, 1);

        readonly TcpClient client;
        Stream strom;
        int paketGroesse = 4096;
        Datenbank db;
        long transaktion;

        public TdsVerbindung(TcpClient client) { this.client = client; }

        public void Laufen()
        {
            try
            {
                using (client)
                {
                    strom = client.GetStream();
                    byte typ;
                    byte[] daten;
                    while ((daten = Lesen(out typ)) != null) Bearbeiten(typ, daten);
                }
            }
            catch (IOException) { }
            catch (Exception e) { Console.Error.WriteLine("SqlServer: " + e); }
            finally
            {
                if (db != null)
                {
                    Zuruecksetzen();
                    db.Dispose();
                }
            }
        }

        // A transaction still open when its connection closes, or when the client resets a pooled connection
        // (status RESETCONNECTION of a request), is rolled back, as SQL Server does.
        void Zuruecksetzen()
        {
            if (transaktion == 0) return;
            try { db.Ausfuehren("ROLLBACK", null); }
            catch (Exception e) { Console.Error.WriteLine("SqlServer: " + e.Message); }
            if (Protokoll) Console.WriteLine(db.Name + ": open transaction rolled back");
            transaktion = 0;
        }

        byte[] Lesen(out byte typ)
        {
            var ms = new MemoryStream();
            typ = 0;
            while (true)
            {
                var kopf = Genau(8);
                if (kopf == null) return null;
                if ((kopf[1] & 0x08) != 0 && db != null) Zuruecksetzen();
                typ = kopf[0];
                var d = Genau(((kopf[2] << 8) | kopf[3]) - 8);
                if (d == null) return null;
                ms.Write(d, 0, d.Length);
                if ((kopf[1] & 1) != 0) return ms.ToArray();
            }
        }

        byte[] Genau(int n)
        {
            var b = new byte[n];
            int o = 0;
            while (o < n)
            {
                int r = strom.Read(b, o, n - o);
                if (r <= 0) return null;
                o += r;
            }
            return b;
        }

        void Senden(byte[] daten)
        {
            int max = paketGroesse - 8, o = 0;
            byte nr = 1;
            do
            {
                int n = Math.Min(max, daten.Length - o);
                bool letztes = o + n >= daten.Length;
                strom.Write(new byte[] { 4, (byte)(letztes ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, nr++, 0 }, 0, 8);
                strom.Write(daten, o, n);
                o += n;
            } while (o < daten.Length);
            strom.Flush();
        }

        void Bearbeiten(byte typ, byte[] d)
        {
            switch (typ)
            {
                case 0x12: Senden(Vorab()); break;
                case 0x10: Anmelden(d); break;
                case 0x01:
                    {
                        int h = BitConverter.ToInt32(d, 0);
                        string sql = Encoding.Unicode.GetString(d, h, d.Length - h);
                        Ausfuehren(sql, null, false);
                        break;
                    }
                case 0x03: Rpc(d); break;
                case 0x0E: Transaktion(d); break;
                case 0x06:
                    {
                        var p = new Puffer();
                        p.Done(0xFD, 0x20, 0, 0);
                        Senden(p.Bytes());
                        break;
                    }
                default:
                    Console.Error.WriteLine("SqlServer: packet type " + typ + " not handled");
                    break;
            }
        }

        static byte[] Vorab()
        {
            // VERSION 11.0.2100, ENCRYPTION = NOT_SUP (2), INSTOPT ok, THREADID empty, MARS off
            var optionen = new[] { new byte[] { 11, 0, 0x08, 0x34, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            var p = new Puffer();
            int offset = optionen.Length * 5 + 1;
            for (int i = 0; i < optionen.Length; i++)
            {
                p.Byte((byte)i);
                p.UShortBE(offset);
                p.UShortBE(optionen[i].Length);
                offset += optionen[i].Length;
            }
            p.Byte(0xFF);
            foreach (var o in optionen) p.Roh(o);
            return p.Bytes();
        }

        void Anmelden(byte[] d)
        {
            int groesse = BitConverter.ToInt32(d, 8);
            string benutzer = Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, 40), BitConverter.ToUInt16(d, 42) * 2);
            string name = Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, 68), BitConverter.ToUInt16(d, 70) * 2);
            var p = new Puffer();
            try
            {
                db = new Datenbank(name);
            }
            catch (Exception e)
            {
                p.Fehler(4060, "Cannot open database \"" + name + "\" requested by the login. " + e.Message);
                p.Done(0xFD, 0x02, 0, 0);
                Senden(p.Bytes());
                return;
            }
            if (Protokoll) Console.WriteLine("login " + benutzer + " to " + db.Name);
            p.Umgebung(1, db.Name, "master");
            p.UmgebungBinaer(7, Sortierung, new byte[0]);
            p.Umgebung(2, "us_english", "");
            const string programm = "SqlServer stand-in";
            p.Byte(0xAD);
            p.UShort(1 + 4 + 1 + 2 * programm.Length + 4);
            p.Byte(1);
            p.Roh(new byte[] { 0x74, 0, 0, 4 });
            p.BVarChar(programm);
            p.Roh(new byte[] { 11, 0, 0x08, 0x34 });
            if (groesse >= 512 && groesse <= 32767)
            {
                p.Umgebung(4, groesse.ToString(CultureInfo.InvariantCulture), "4096");
            }
            p.Done(0xFD, 0, 0, 0);
            Senden(p.Bytes());
            if (groesse >= 512 && groesse <= 32767) paketGroesse = groesse;
        }

        void Rpc(byte[] d)
        {
            int p = BitConverter.ToInt32(d, 0);
            int laenge = BitConverter.ToUInt16(d, p);
            p += 2;
            string proc;
            if (laenge == 0xFFFF)
            {
                int id = BitConverter.ToUInt16(d, p);
                p += 2;
                proc = id == 10 ? "sp_executesql" : "#" + id;
            }
            else
            {
                proc = Encoding.Unicode.GetString(d, p, laenge * 2);
                p += laenge * 2;
            }
            p += 2;
            var parameter = new List<KeyValuePair<string, object>>();
            try
            {
                while (p < d.Length && d[p] != 0xFF && d[p] != 0x80)
                {
                    int nl = d[p++];
                    string name = Encoding.Unicode.GetString(d, p, nl * 2);
                    p += nl * 2;
                    p++; // status flags
                    parameter.Add(new KeyValuePair<string, object>(name, TdsWert.Lesen(d, ref p)));
                }
            }
            catch (Exception e)
            {
                Antworten(new List<Ergebnis>(), true, "RPC parameters of " + proc + ": " + e.Message);
                return;
            }
            var werte = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            string sql;
            if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                sql = parameter.Count > 0 ? parameter[0].Value as string : null;
                foreach (var kv in parameter.Skip(2)) werte[kv.Key] = TdsWert.Binden(kv.Value);
            }
            else
            {
                sql = db.Prozedur(proc) as string;
                if (sql == null)
                {
                    Antworten(new List<Ergebnis>(), true, "Could not find stored procedure '" + proc + "'.");
                    return;
                }
                foreach (var kv in parameter) werte[kv.Key.StartsWith("@") ? kv.Key : "@" + kv.Key] = TdsWert.Binden(kv.Value);
            }
            Ausfuehren(sql ?? "", werte, true);
        }

        void Ausfuehren(string sql, Dictionary<string, object> werte, bool rpc)
        {
            if (Protokoll) Console.WriteLine(db.Name + ": " + sql + (werte == null ? "" : " [" + string.Join(", ", werte.Select(kv => kv.Key + "=" + kv.Value)) + "]"));
            var ergebnisse = new List<Ergebnis>();
            string fehler = null;
            try
            {
                ergebnisse = db.Ausfuehren(sql, werte);
            }
            catch (Exception e)
            {
                fehler = e.Message;
                if (Protokoll) Console.WriteLine("  error: " + e);
            }
            Antworten(ergebnisse, rpc, fehler);
        }

        void Antworten(List<Ergebnis> ergebnisse, bool rpc, string fehler)
        {
            var p = new Puffer();
            int status = -1;
            foreach (var e in ergebnisse)
            {
                int befehl = 0;
                if (e.Spalten != null)
                {
                    befehl = 0xC1;
                    var typen = e.Spalten.Select(s => TdsWert.Abbilden(s.Item2)).ToList();
                    p.Byte(0x81);
                    p.UShort(e.Spalten.Count);
                    for (int i = 0; i < typen.Count; i++)
                    {
                        TdsWert.Kopf(p, typen[i]);
                        p.BVarChar(e.Spalten[i].Item1 ?? "");
                    }
                    foreach (var z in e.Zeilen)
                    {
                        p.Byte(0xD1);
                        for (int i = 0; i < typen.Count; i++) TdsWert.Schreiben(p, typen[i], z[i]);
                    }
                }
                else if (e.Art == "INSERT") befehl = 0xC3;
                else if (e.Art == "DELETE") befehl = 0xC4;
                else if (e.Art == "UPDATE") befehl = 0xC5;
                status = (int)p.Laenge + 1;
                p.Done(rpc ? (byte)0xFF : (byte)0xFD, 0x01 | (e.Anzahl >= 0 ? 0x10 : 0), befehl, Math.Max(0, e.Anzahl));
            }
            if (fehler != null) p.Fehler(50000, fehler);
            if (rpc)
            {
                p.Byte(0x79);
                p.Int(fehler == null ? 0 : -6);
                p.Done(0xFE, fehler == null ? 0 : 0x02, 0xE0, 0);
            }
            else if (fehler != null) p.Done(0xFD, 0x02, 0, 0);
            else if (status < 0) p.Done(0xFD, 0, 0, 0);
            var b = p.Bytes();
            if (!rpc && fehler == null && status >= 0) b[status] &= 0xFE;
            Senden(b);
        }

        void Transaktion(byte[] d)
        {
            int o = BitConverter.ToInt32(d, 0);
            int art = BitConverter.ToUInt16(d, o);
            var p = new Puffer();
            try
            {
                switch (art)
                {
                    case 5: // begin
                        db.Ausfuehren("BEGIN IMMEDIATE", null);
                        transaktion = Interlocked.Increment(ref letzteTransaktion);
                        p.UmgebungBinaer(8, BitConverter.GetBytes(transaktion), new byte[0]);
                        break;
                    case 7: // commit
                    case 8: // rollback
                        db.Ausfuehren(art == 7 ? "COMMIT" : "ROLLBACK", null);
                        p.UmgebungBinaer((byte)(art == 7 ? 9 : 10), new byte[0], BitConverter.GetBytes(transaktion));
                        transaktion = 0;
                        break;
                }
                p.Done(0xFD, 0, 0, 0);
            }
            catch (Exception e)
            {
                p.Fehler(3902, e.Message);
                p.Done(0xFD, 0x02, 0, 0);
            }
            if (Protokoll) Console.WriteLine(db.Name + ": transaction request " + art);
            Senden(p.Bytes());
        }
    }

    /// <summary>little-endian writer of TDS tokens</summary>
    class Puffer
    {
        readonly MemoryStream ms = new MemoryStream();
        public long Laenge { get { return ms.Length; } }
        public byte[] Bytes() { return ms.ToArray(); }
        public void Byte(byte b) { ms.WriteByte(b); }
        public void Roh(byte[] b) { ms.Write(b, 0, b.Length); }
        public void UShort(int v) { Roh(BitConverter.GetBytes((ushort)v)); }
        public void UShortBE(int v) { Byte((byte)(v >> 8)); Byte((byte)v); }
        public void Int(int v) { Roh(BitConverter.GetBytes(v)); }
        public void Long(long v) { Roh(BitConverter.GetBytes(v)); }
        public void BVarChar(string s) { Byte((byte)s.Length); Roh(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { UShort(s.Length); Roh(Encoding.Unicode.GetBytes(s)); }

        public void Done(byte token, int status, int befehl, long anzahl)
        {
            Byte(token); UShort(status); UShort(befehl); Long(anzahl);
        }

        public void Umgebung(byte typ, string neu, string alt)
        {
            Byte(0xE3); UShort(1 + 1 + 2 * neu.Length + 1 + 2 * alt.Length); Byte(typ); BVarChar(neu); BVarChar(alt);
        }

        public void UmgebungBinaer(byte typ, byte[] neu, byte[] alt)
        {
            Byte(0xE3); UShort(1 + 1 + neu.Length + 1 + alt.Length); Byte(typ);
            Byte((byte)neu.Length); Roh(neu); Byte((byte)alt.Length); Roh(alt);
        }

        public void Fehler(int nummer, string text)
        {
            if (text.Length > 2000) text = text.Substring(0, 2000);
            const string server = "localhost";
            Byte(0xAA); UShort(4 + 1 + 1 + 2 + 2 * text.Length + 1 + 2 * server.Length + 1 + 4);
            Int(nummer); Byte(1); Byte(16); UsVarChar(text); BVarChar(server); BVarChar(""); Int(1);
        }
    }
}
