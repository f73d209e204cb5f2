// Part of the SQL Server stand-in (stubs/SqlServer): TDS values. Reads RPC parameter values (TYPE_INFO + value),
// turns them into SQLite values (dates as yyyy-MM-ddTHH:mm:ss.fff text, uniqueidentifiers as lower-case text),
// and writes result columns in the type their declared SQL Server type gives.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerErsatz
{
    enum TdsTyp { I1, I2, I4, I8, Bit, Float, Dezimal, Datum, Guid, Text, Binaer }

    struct Spaltentyp
    {
        public TdsTyp Typ;
        public byte Stellen;
    }

    static class TdsWert
    {
        static readonly DateTime Basis = new DateTime(1900, 1, 1);
        static readonly byte[] Sortierung = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        static Encoding Ansi;

        static Encoding AnsiCodierung()
        {
            if (Ansi == null)
            {
                try { Ansi = Encoding.GetEncoding(1252); }
                catch (Exception) { Ansi = Encoding.GetEncoding(28591); }
            }
            return Ansi;
        }

        // ---- parameters ----

        public static object Lesen(byte[] d, ref int p)
        {
            byte typ = d[p++];
            int len;
            switch (typ)
            {
                case 0x30: return d[p++];
                case 0x32: return d[p++] != 0;
                case 0x34: p += 2; return BitConverter.ToInt16(d, p - 2);
                case 0x38: p += 4; return BitConverter.ToInt32(d, p - 4);
                case 0x7F: p += 8; return BitConverter.ToInt64(d, p - 8);
                case 0x3B: p += 4; return (double)BitConverter.ToSingle(d, p - 4);
                case 0x3E: p += 8; return BitConverter.ToDouble(d, p - 8);
                case 0x3D: p += 8; return Datum(d, p - 8);
                case 0x3A: p += 4; return Basis.AddDays(BitConverter.ToUInt16(d, p - 4)).AddMinutes(BitConverter.ToUInt16(d, p - 2));
                case 0x3C: p += 8; return Geld8(d, p - 8);
                case 0x7A: p += 4; return BitConverter.ToInt32(d, p - 4) / 10000m;
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                    p++; // max length
                    len = d[p++];
                    p += len;
                    if (len == 0) return null;
                    int a = p - len;
                    switch (typ)
                    {
                        case 0x26: return len == 1 ? d[a] : len == 2 ? BitConverter.ToInt16(d, a) : len == 4 ? (object)BitConverter.ToInt32(d, a) : BitConverter.ToInt64(d, a);
                        case 0x68: return d[a] != 0;
                        case 0x6D: return len == 4 ? BitConverter.ToSingle(d, a) : BitConverter.ToDouble(d, a);
                        case 0x6E: return len == 4 ? BitConverter.ToInt32(d, a) / 10000m : Geld8(d, a);
                        case 0x6F: return len == 4 ? Basis.AddDays(BitConverter.ToUInt16(d, a)).AddMinutes(BitConverter.ToUInt16(d, a + 2)) : Datum(d, a);
                        default: { var g = new byte[16]; Array.Copy(d, a, g, 0, 16); return new Guid(g); }
                    }
                case 0x6A: case 0x6C:
                    {
                        p += 2; // max length, precision
                        byte stellen = d[p++];
                        len = d[p++];
                        p += len;
                        if (len == 0) return null;
                        int a2 = p - len;
                        var teile = new int[4];
                        for (int i = 0; i < 4 && 1 + 4 * i < len; i++) teile[i] = BitConverter.ToInt32(d, a2 + 1 + 4 * i);
                        return new decimal(teile[0], teile[1], teile[2], d[a2] == 0, stellen);
                    }
                case 0x28:
                    len = d[p++];
                    p += len;
                    return len == 0 ? (object)null : new DateTime(1, 1, 1).AddDays(d[p - 3] | d[p - 2] << 8 | d[p - 1] << 16);
                case 0x29: case 0x2A: case 0x2B:
                    {
                        byte stellen = d[p++];
                        len = d[p++];
                        p += len;
                        if (len == 0) return null;
                        int zeitLaenge = stellen <= 2 ? 3 : stellen <= 4 ? 4 : 5;
                        int a3 = p - len;
                        long zeit = 0;
                        for (int i = zeitLaenge - 1; i >= 0; i--) zeit = zeit << 8 | d[a3 + i];
                        var dauer = new TimeSpan(zeit * (long)Math.Pow(10, 7 - stellen));
                        if (typ == 0x29) return dauer.ToString();
                        int tage = d[a3 + zeitLaenge] | d[a3 + zeitLaenge + 1] << 8 | d[a3 + zeitLaenge + 2] << 16;
                        var w = new DateTime(1, 1, 1).AddDays(tage).Add(dauer);
                        if (typ == 0x2B) w = w.AddMinutes(BitConverter.ToInt16(d, a3 + zeitLaenge + 3));
                        return w;
                    }
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
                    {
                        int max = BitConverter.ToUInt16(d, p);
                        p += 2;
                        bool text = typ != 0xA5 && typ != 0xAD;
                        if (text) p += 5;
                        byte[] b;
                        if (max == 0xFFFF) b = Plp(d, ref p);
                        else
                        {
                            len = BitConverter.ToUInt16(d, p);
                            p += 2;
                            if (len == 0xFFFF) return null;
                            b = new byte[len];
                            Array.Copy(d, p, b, 0, len);
                            p += len;
                        }
                        if (b == null || !text) return b;
                        return typ == 0xE7 || typ == 0xEF ? Encoding.Unicode.GetString(b) : AnsiCodierung().GetString(b);
                    }
                case 0x23: case 0x63: case 0x22:
                    {
                        p += 4;
                        if (typ != 0x22) p += 5;
                        len = BitConverter.ToInt32(d, p);
                        p += 4;
                        if (len < 0) return null;
                        var b = new byte[len];
                        Array.Copy(d, p, b, 0, len);
                        p += len;
                        return typ == 0x22 ? (object)b : typ == 0x63 ? Encoding.Unicode.GetString(b) : AnsiCodierung().GetString(b);
                    }
                case 0xF1:
                    {
                        if (d[p++] != 0)
                        {
                            p += 1 + 2 * d[p];
                            p += 1 + 2 * d[p];
                            p += 2 + 2 * BitConverter.ToUInt16(d, p);
                        }
                        var b = Plp(d, ref p);
                        return b == null ? null : Encoding.Unicode.GetString(b);
                    }
                default:
                    throw new InvalidDataException("parameter type 0x" + typ.ToString("X2") + " not handled");
            }
        }

        static byte[] Plp(byte[] d, ref int p)
        {
            ulong gesamt = BitConverter.ToUInt64(d, p);
            p += 8;
            if (gesamt == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            while (true)
            {
                int n = BitConverter.ToInt32(d, p);
                p += 4;
                if (n == 0) break;
                ms.Write(d, p, n);
                p += n;
            }
            return ms.ToArray();
        }

        static DateTime Datum(byte[] d, int a)
        {
            return Basis.AddDays(BitConverter.ToInt32(d, a)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(d, a + 4) / 0.3));
        }

        static decimal Geld8(byte[] d, int a)
        {
            long v = ((long)BitConverter.ToInt32(d, a) << 32) | BitConverter.ToUInt32(d, a + 4);
            return v / 10000m;
        }

        /// <summary>a parameter value as SQLite stores it</summary>
        public static object Binden(object w)
        {
            if (w == null || w is string || w is byte[]) return w;
            if (w is Guid) return ((Guid)w).ToString();
            if (w is DateTime) return ((DateTime)w).ToString(Datenbank.Zeitformat, CultureInfo.InvariantCulture);
            if (w is bool) return (bool)w ? 1L : 0L;
            if (w is float || w is double || w is decimal) return Convert.ToDouble(w, CultureInfo.InvariantCulture);
            return Convert.ToInt64(w, CultureInfo.InvariantCulture);
        }

        // ---- result columns ----

        public static Spaltentyp Abbilden(string typ)
        {
            var m = Regex.Match(typ ?? "", @"^\s*(\w+)\s*(?:\(\s*(\w+)\s*(?:,\s*(\d+)\s*)?\))?");
            var t = new Spaltentyp { Typ = TdsTyp.Text };
            switch (m.Groups[1].Value.ToLowerInvariant())
            {
                case "tinyint": t.Typ = TdsTyp.I1; break;
                case "smallint": t.Typ = TdsTyp.I2; break;
                case "int": t.Typ = TdsTyp.I4; break;
                case "bigint": case "integer": t.Typ = TdsTyp.I8; break;
                case "bit": case "boolean": t.Typ = TdsTyp.Bit; break;
                case "float": case "real": case "double": t.Typ = TdsTyp.Float; break;
                case "decimal": case "numeric":
                    t.Typ = TdsTyp.Dezimal;
                    t.Stellen = m.Groups[3].Success ? byte.Parse(m.Groups[3].Value) : (byte)0;
                    break;
                case "money": case "smallmoney": t.Typ = TdsTyp.Dezimal; t.Stellen = 4; break;
                case "datetime": case "datetime2": case "smalldatetime": case "date": t.Typ = TdsTyp.Datum; break;
                case "uniqueidentifier": t.Typ = TdsTyp.Guid; break;
                case "varbinary": case "binary": case "image": case "blob": case "timestamp": case "rowversion": t.Typ = TdsTyp.Binaer; break;
            }
            return t;
        }

        public static void Kopf(Puffer p, Spaltentyp t)
        {
            p.Int(0); // user type
            p.UShort(1); // nullable
            switch (t.Typ)
            {
                case TdsTyp.I1: p.Byte(0x26); p.Byte(1); break;
                case TdsTyp.I2: p.Byte(0x26); p.Byte(2); break;
                case TdsTyp.I4: p.Byte(0x26); p.Byte(4); break;
                case TdsTyp.I8: p.Byte(0x26); p.Byte(8); break;
                case TdsTyp.Bit: p.Byte(0x68); p.Byte(1); break;
                case TdsTyp.Float: p.Byte(0x6D); p.Byte(8); break;
                case TdsTyp.Dezimal: p.Byte(0x6A); p.Byte(17); p.Byte(38); p.Byte(t.Stellen); break;
                case TdsTyp.Datum: p.Byte(0x6F); p.Byte(8); break;
                case TdsTyp.Guid: p.Byte(0x24); p.Byte(16); break;
                case TdsTyp.Text: p.Byte(0xE7); p.UShort(0xFFFF); p.Roh(Sortierung); break;
                case TdsTyp.Binaer: p.Byte(0xA5); p.UShort(0xFFFF); break;
            }
        }

        public static void Schreiben(Puffer p, Spaltentyp t, object w)
        {
            switch (t.Typ)
            {
                case TdsTyp.I1: case TdsTyp.I2: case TdsTyp.I4: case TdsTyp.I8:
                    {
                        long? v = AlsZahl(w);
                        if (v == null) { p.Byte(0); break; }
                        if (t.Typ == TdsTyp.I1) { p.Byte(1); p.Byte((byte)v.Value); }
                        else if (t.Typ == TdsTyp.I2) { p.Byte(2); p.UShort((ushort)(short)v.Value); }
                        else if (t.Typ == TdsTyp.I4) { p.Byte(4); p.Int((int)v.Value); }
                        else { p.Byte(8); p.Long(v.Value); }
                        break;
                    }
                case TdsTyp.Bit:
                    {
                        long? v = w is string ? (((string)w).Trim().Equals("true", StringComparison.OrdinalIgnoreCase) ? 1 : AlsZahl(w)) : AlsZahl(w);
                        if (v == null) p.Byte(0);
                        else { p.Byte(1); p.Byte((byte)(v.Value != 0 ? 1 : 0)); }
                        break;
                    }
                case TdsTyp.Float:
                    {
                        double v;
                        if (w == null || w is byte[] || !double.TryParse(Convert.ToString(w, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out v)) p.Byte(0);
                        else { p.Byte(8); p.Roh(BitConverter.GetBytes(v)); }
                        break;
                    }
                case TdsTyp.Dezimal:
                    {
                        decimal v;
                        if (w == null || w is byte[] || !decimal.TryParse(Convert.ToString(w, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out v)) { p.Byte(0); break; }
                        decimal ganz = decimal.Truncate(Math.Round(v, t.Stellen) * (decimal)Math.Pow(10, t.Stellen));
                        int[] bits = decimal.GetBits(ganz);
                        p.Byte(17); p.Byte((byte)(ganz < 0 ? 0 : 1)); p.Int(bits[0]); p.Int(bits[1]); p.Int(bits[2]); p.Int(0);
                        break;
                    }
                case TdsTyp.Datum:
                    {
                        DateTime d;
                        if (w == null || w is byte[] || !Datenbank.AlsDatum(w, out d)) { p.Byte(0); break; }
                        int tage = (d.Date - Basis).Days;
                        long ticks = (long)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3);
                        if (ticks >= 25920000) { tage++; ticks = 0; }
                        p.Byte(8); p.Int(tage); p.Int((int)ticks);
                        break;
                    }
                case TdsTyp.Guid:
                    {
                        Guid g;
                        if (w is byte[] && ((byte[])w).Length == 16) g = new Guid((byte[])w);
                        else if (w == null || !Guid.TryParse(w.ToString(), out g)) { p.Byte(0); break; }
                        p.Byte(16); p.Roh(g.ToByteArray());
                        break;
                    }
                case TdsTyp.Text:
                    PlpSchreiben(p, w == null ? null : Encoding.Unicode.GetBytes(w is byte[] ? Encoding.UTF8.GetString((byte[])w)
                        : w is double ? ((double)w).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(w, CultureInfo.InvariantCulture)));
                    break;
                case TdsTyp.Binaer:
                    PlpSchreiben(p, w == null ? null : w as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(w, CultureInfo.InvariantCulture)));
                    break;
            }
        }

        static long? AlsZahl(object w)
        {
            if (w is long) return (long)w;
            if (w is double) return (long)(double)w;
            long v;
            if (w is string && long.TryParse(((string)w).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v)) return v;
            return null;
        }

        static void PlpSchreiben(Puffer p, byte[] b)
        {
            if (b == null) { p.Long(-1); return; }
            p.Long(b.Length);
            if (b.Length > 0) { p.Int(b.Length); p.Roh(b); }
            p.Int(0);
        }
    }
}
