// Stands in for the EFCache library (second-level query cache for Entity Framework 6), which no
// package registry serves here: a query result held in memory and read back as a data reader.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace EFCache
{
    /// <summary>
    /// Vollständig gelesenes Ergebnis eines Lesebefehls (Spaltenbeschreibung und alle Zeilen).
    /// </summary>
    internal class CachedResults
    {
        public CachedResults(SpaltenInfo[] spalten, List<object[]> zeilen, int recordsAffected)
        {
            Spalten = spalten;
            Zeilen = zeilen;
            RecordsAffected = recordsAffected;
        }

        public SpaltenInfo[] Spalten { get; private set; }

        public List<object[]> Zeilen { get; private set; }

        public int RecordsAffected { get; private set; }

        public static CachedResults Lese(DbDataReader reader)
        {
            var spalten = new SpaltenInfo[reader.FieldCount];
            for (int i = 0; i < spalten.Length; i++)
                spalten[i] = new SpaltenInfo(reader.GetName(i), reader.GetDataTypeName(i), reader.GetFieldType(i));

            var zeilen = new List<object[]>();
            while (reader.Read())
            {
                var zeile = new object[spalten.Length];
                reader.GetValues(zeile);
                zeilen.Add(zeile);
            }

            return new CachedResults(spalten, zeilen, reader.RecordsAffected);
        }

        internal class SpaltenInfo
        {
            public SpaltenInfo(string name, string dataTypeName, Type fieldType)
            {
                Name = name;
                DataTypeName = dataTypeName;
                FieldType = fieldType;
            }

            public string Name { get; private set; }
            public string DataTypeName { get; private set; }
            public Type FieldType { get; private set; }
        }
    }

    /// <summary>
    /// Liest ein zwischengespeichertes Ergebnis so, wie der Provider es geliefert hätte.
    /// </summary>
    internal class CachedDataReader : DbDataReader
    {
        private readonly CachedResults _ergebnisse;
        private int _zeile = -1;
        private bool _geschlossen;

        public CachedDataReader(CachedResults ergebnisse)
        {
            _ergebnisse = ergebnisse;
        }

        public override int Depth
        {
            get { return 0; }
        }

        public override int FieldCount
        {
            get { return _ergebnisse.Spalten.Length; }
        }

        public override bool HasRows
        {
            get { return _ergebnisse.Zeilen.Count > 0; }
        }

        public override bool IsClosed
        {
            get { return _geschlossen; }
        }

        public override int RecordsAffected
        {
            get { return _ergebnisse.RecordsAffected; }
        }

        public override object this[string name]
        {
            get { return GetValue(GetOrdinal(name)); }
        }

        public override object this[int ordinal]
        {
            get { return GetValue(ordinal); }
        }

        public override void Close()
        {
            _geschlossen = true;
        }

        public override bool Read()
        {
            if (_geschlossen)
                throw new InvalidOperationException("Der DataReader ist geschlossen.");

            if (_zeile < _ergebnisse.Zeilen.Count)
                _zeile++;

            return _zeile < _ergebnisse.Zeilen.Count;
        }

        public override bool NextResult()
        {
            _zeile = _ergebnisse.Zeilen.Count;
            return false;
        }

        public override string GetName(int ordinal)
        {
            return _ergebnisse.Spalten[ordinal].Name;
        }

        public override string GetDataTypeName(int ordinal)
        {
            return _ergebnisse.Spalten[ordinal].DataTypeName;
        }

        public override Type GetFieldType(int ordinal)
        {
            return _ergebnisse.Spalten[ordinal].FieldType;
        }

        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < _ergebnisse.Spalten.Length; i++)
                if (_ergebnisse.Spalten[i].Name == name)
                    return i;

            for (int i = 0; i < _ergebnisse.Spalten.Length; i++)
                if (string.Equals(_ergebnisse.Spalten[i].Name, name, StringComparison.OrdinalIgnoreCase))
                    return i;

            throw new IndexOutOfRangeException(name);
        }

        public override object GetValue(int ordinal)
        {
            if (_geschlossen)
                throw new InvalidOperationException("Der DataReader ist geschlossen.");
            if (_zeile < 0 || _zeile >= _ergebnisse.Zeilen.Count)
                throw new InvalidOperationException("Es ist keine aktuelle Zeile vorhanden.");

            return _ergebnisse.Zeilen[_zeile][ordinal];
        }

        public override int GetValues(object[] values)
        {
            int anzahl = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < anzahl; i++)
                values[i] = GetValue(i);

            return anzahl;
        }

        public override bool IsDBNull(int ordinal)
        {
            var wert = GetValue(ordinal);
            return wert == null || wert is DBNull;
        }

        public override bool GetBoolean(int ordinal) { return (bool)GetValue(ordinal); }
        public override byte GetByte(int ordinal) { return (byte)GetValue(ordinal); }
        public override char GetChar(int ordinal) { return (char)GetValue(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return (DateTime)GetValue(ordinal); }
        public override decimal GetDecimal(int ordinal) { return (decimal)GetValue(ordinal); }
        public override double GetDouble(int ordinal) { return (double)GetValue(ordinal); }
        public override float GetFloat(int ordinal) { return (float)GetValue(ordinal); }
        public override Guid GetGuid(int ordinal) { return (Guid)GetValue(ordinal); }
        public override short GetInt16(int ordinal) { return (short)GetValue(ordinal); }
        public override int GetInt32(int ordinal) { return (int)GetValue(ordinal); }
        public override long GetInt64(int ordinal) { return (long)GetValue(ordinal); }
        public override string GetString(int ordinal) { return (string)GetValue(ordinal); }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            var daten = (byte[])GetValue(ordinal);
            return Kopiere(daten, dataOffset, buffer, bufferOffset, length);
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            var wert = GetValue(ordinal);
            var daten = wert as char[] ?? ((string)wert).ToCharArray();
            return Kopiere(daten, dataOffset, buffer, bufferOffset, length);
        }

        public override IEnumerator GetEnumerator()
        {
            return new DbEnumerator(this);
        }

        // Ohne Zielpuffer wird die Gesamtlänge geliefert, sonst die Anzahl der kopierten Elemente.
        private static long Kopiere<T>(T[] daten, long datenOffset, T[] puffer, int pufferOffset, int laenge)
        {
            if (puffer == null)
                return daten.Length;

            if (datenOffset >= daten.Length)
                return 0;

            int anzahl = (int)Math.Min(laenge, daten.Length - datenOffset);
            Array.Copy(daten, datenOffset, puffer, pufferOffset, anzahl);
            return anzahl;
        }
    }
}
