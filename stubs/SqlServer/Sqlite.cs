// Part of the SQL Server stand-in (stubs/SqlServer): the calls into SQLite (Debian's libsqlite3, "sqlite3" is
// mapped to libsqlite3.so.0 by Mono's dllmap) that the stand-in uses to run the translated SQL.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SqlServerErsatz
{
    static class Sqlite
    {
        const string Lib = "sqlite3";
        public const int OK = 0, ROW = 100, DONE = 101;
        public const int INTEGER = 1, FLOAT = 2, TEXT = 3, BLOB = 4, NULL = 5;
        static readonly IntPtr Transient = new IntPtr(-1);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void Funktion(IntPtr ctx, int argc, IntPtr argv);

        [DllImport(Lib)] public static extern int sqlite3_open_v2(byte[] name, out IntPtr db, int flags, IntPtr vfs);
        [DllImport(Lib)] public static extern int sqlite3_close_v2(IntPtr db);
        [DllImport(Lib)] public static extern int sqlite3_busy_timeout(IntPtr db, int ms);
        [DllImport(Lib)] static extern int sqlite3_prepare_v2(IntPtr db, byte[] sql, int n, out IntPtr stmt, IntPtr tail);
        [DllImport(Lib)] public static extern int sqlite3_step(IntPtr stmt);
        [DllImport(Lib)] public static extern int sqlite3_finalize(IntPtr stmt);
        [DllImport(Lib)] public static extern int sqlite3_changes(IntPtr db);
        [DllImport(Lib)] public static extern int sqlite3_stmt_readonly(IntPtr stmt);
        [DllImport(Lib)] static extern IntPtr sqlite3_errmsg(IntPtr db);
        [DllImport(Lib)] public static extern int sqlite3_column_count(IntPtr stmt);
        [DllImport(Lib)] static extern IntPtr sqlite3_column_name(IntPtr stmt, int i);
        [DllImport(Lib)] static extern IntPtr sqlite3_column_decltype(IntPtr stmt, int i);
        [DllImport(Lib)] static extern IntPtr sqlite3_column_table_name(IntPtr stmt, int i);
        [DllImport(Lib)] static extern IntPtr sqlite3_column_origin_name(IntPtr stmt, int i);
        [DllImport(Lib)] public static extern int sqlite3_column_type(IntPtr stmt, int i);
        [DllImport(Lib)] public static extern long sqlite3_column_int64(IntPtr stmt, int i);
        [DllImport(Lib)] public static extern double sqlite3_column_double(IntPtr stmt, int i);
        [DllImport(Lib)] static extern IntPtr sqlite3_column_blob(IntPtr stmt, int i);
        [DllImport(Lib)] static extern IntPtr sqlite3_column_text(IntPtr stmt, int i);
        [DllImport(Lib)] static extern int sqlite3_column_bytes(IntPtr stmt, int i);
        [DllImport(Lib)] public static extern int sqlite3_bind_parameter_count(IntPtr stmt);
        [DllImport(Lib)] static extern IntPtr sqlite3_bind_parameter_name(IntPtr stmt, int i);
        [DllImport(Lib)] public static extern int sqlite3_bind_int64(IntPtr stmt, int i, long v);
        [DllImport(Lib)] public static extern int sqlite3_bind_double(IntPtr stmt, int i, double v);
        [DllImport(Lib)] public static extern int sqlite3_bind_null(IntPtr stmt, int i);
        [DllImport(Lib)] static extern int sqlite3_bind_text(IntPtr stmt, int i, byte[] v, int n, IntPtr destructor);
        [DllImport(Lib)] static extern int sqlite3_bind_blob(IntPtr stmt, int i, byte[] v, int n, IntPtr destructor);
        [DllImport(Lib)] static extern int sqlite3_create_function_v2(IntPtr db, byte[] name, int nArg, int flags, IntPtr app,
            Funktion f, IntPtr step, IntPtr final, IntPtr destroy);
        [DllImport(Lib)] public static extern int sqlite3_value_type(IntPtr v);
        [DllImport(Lib)] public static extern long sqlite3_value_int64(IntPtr v);
        [DllImport(Lib)] public static extern double sqlite3_value_double(IntPtr v);
        [DllImport(Lib)] static extern IntPtr sqlite3_value_text(IntPtr v);
        [DllImport(Lib)] static extern IntPtr sqlite3_value_blob(IntPtr v);
        [DllImport(Lib)] static extern int sqlite3_value_bytes(IntPtr v);
        [DllImport(Lib)] static extern void sqlite3_result_text(IntPtr ctx, byte[] v, int n, IntPtr destructor);
        [DllImport(Lib)] static extern void sqlite3_result_blob(IntPtr ctx, byte[] v, int n, IntPtr destructor);
        [DllImport(Lib)] public static extern void sqlite3_result_int64(IntPtr ctx, long v);
        [DllImport(Lib)] public static extern void sqlite3_result_double(IntPtr ctx, double v);
        [DllImport(Lib)] public static extern void sqlite3_result_null(IntPtr ctx);

        static byte[] Z(string s) { return Encoding.UTF8.GetBytes(s + "\0"); }

        static string S(IntPtr p)
        {
            if (p == IntPtr.Zero) return null;
            int n = 0;
            while (Marshal.ReadByte(p, n) != 0) n++;
            var b = new byte[n];
            Marshal.Copy(p, b, 0, n);
            return Encoding.UTF8.GetString(b);
        }

        static byte[] B(IntPtr p, int n)
        {
            var b = new byte[n];
            if (n > 0) Marshal.Copy(p, b, 0, n);
            return b;
        }

        public static IntPtr Oeffnen(string datei)
        {
            IntPtr db;
            // READWRITE | CREATE | FULLMUTEX
            int rc = sqlite3_open_v2(Z(datei), out db, 0x2 | 0x4 | 0x10000, IntPtr.Zero);
            if (rc != OK) throw new InvalidOperationException("SQLite: " + datei + " (" + rc + ")");
            sqlite3_busy_timeout(db, 30000);
            return db;
        }

        public static string Fehler(IntPtr db) { return S(sqlite3_errmsg(db)); }

        public static IntPtr Vorbereiten(IntPtr db, string sql)
        {
            IntPtr stmt;
            byte[] b = Z(sql);
            if (sqlite3_prepare_v2(db, b, b.Length, out stmt, IntPtr.Zero) != OK) throw new SqlFehler(Fehler(db));
            return stmt;
        }

        public static string SpaltenName(IntPtr st, int i) { return S(sqlite3_column_name(st, i)); }
        public static string SpaltenTyp(IntPtr st, int i) { return S(sqlite3_column_decltype(st, i)); }
        public static string SpaltenTabelle(IntPtr st, int i) { return S(sqlite3_column_table_name(st, i)); }
        public static string SpaltenHerkunft(IntPtr st, int i) { return S(sqlite3_column_origin_name(st, i)); }
        public static string ParameterName(IntPtr st, int i) { return S(sqlite3_bind_parameter_name(st, i)); }

        public static object Wert(IntPtr st, int i)
        {
            switch (sqlite3_column_type(st, i))
            {
                case INTEGER: return sqlite3_column_int64(st, i);
                case FLOAT: return sqlite3_column_double(st, i);
                case TEXT:
                    {
                        IntPtr p = sqlite3_column_text(st, i);
                        return Encoding.UTF8.GetString(B(p, sqlite3_column_bytes(st, i)));
                    }
                case BLOB:
                    {
                        IntPtr p = sqlite3_column_blob(st, i);
                        return B(p, sqlite3_column_bytes(st, i));
                    }
                default: return null;
            }
        }

        public static object ArgWert(IntPtr argv, int i)
        {
            IntPtr v = Marshal.ReadIntPtr(argv, i * IntPtr.Size);
            switch (sqlite3_value_type(v))
            {
                case INTEGER: return sqlite3_value_int64(v);
                case FLOAT: return sqlite3_value_double(v);
                case TEXT:
                    {
                        IntPtr p = sqlite3_value_text(v);
                        return Encoding.UTF8.GetString(B(p, sqlite3_value_bytes(v)));
                    }
                case BLOB:
                    {
                        IntPtr p = sqlite3_value_blob(v);
                        return B(p, sqlite3_value_bytes(v));
                    }
                default: return null;
            }
        }

        public static void Ergebnis(IntPtr ctx, object w)
        {
            if (w == null) sqlite3_result_null(ctx);
            else if (w is long) sqlite3_result_int64(ctx, (long)w);
            else if (w is double) sqlite3_result_double(ctx, (double)w);
            else if (w is byte[]) { var b = (byte[])w; sqlite3_result_blob(ctx, b, b.Length, Transient); }
            else { var b = Encoding.UTF8.GetBytes(w.ToString()); sqlite3_result_text(ctx, b, b.Length, Transient); }
        }

        public static void Binden(IntPtr st, int i, object w)
        {
            if (w == null) sqlite3_bind_null(st, i);
            else if (w is long) sqlite3_bind_int64(st, i, (long)w);
            else if (w is double) sqlite3_bind_double(st, i, (double)w);
            else if (w is byte[]) { var b = (byte[])w; sqlite3_bind_blob(st, i, b, b.Length, Transient); }
            else { var b = Encoding.UTF8.GetBytes(w.ToString()); sqlite3_bind_text(st, i, b, b.Length, Transient); }
        }

        public static void FunktionAnlegen(IntPtr db, string name, int argc, Funktion f)
        {
            // SQLITE_UTF8
            sqlite3_create_function_v2(db, Z(name), argc, 1, IntPtr.Zero, f, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
        }
    }

    class SqlFehler : Exception
    {
        public SqlFehler(string text) : base(text) { }
    }
}
