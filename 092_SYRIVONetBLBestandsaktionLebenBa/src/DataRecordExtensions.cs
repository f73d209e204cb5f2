using System;
using System.Data;

using SYRIVO.Helper.Common;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// Erweiterungsmethoden für Datenrecords
    /// </summary>
    public static class DataRecordExtensions
    {
        /// <summary>
        /// Prüft, ob eine Datenspalte im Datenrecords verhanden ist
        /// </summary>
        /// <param name="dataRecord">Datenrecord</param>
        /// <param name="columnName">Name der Spalte</param>
        /// <returns>Vorhanden ja/nein</returns>
        public static Boolean HasColumn(this IDataRecord dataRecord, String columnName)
        {
            // Column names are compared with invariant culture ignoring case, so "ID" and "id"
            // match; an empty record yields false.
            for (Int32 i = 0; i < dataRecord.FieldCount; i++)
            {
                if (dataRecord.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Liest einen Int32 aus dem Datenrecord
        /// </summary>
        /// <param name="dataRecord">Datenrecord</param>
        /// <param name="columnName">Namer der Datenspalte</param>
        /// <returns>Datenspaltenwert</returns>
        public static Int32 ReadInt32(this IDataRecord dataRecord, String columnName)
        {
            BT_ArgumentGuard.RequireNotNullOrEmpty(columnName, "columnName");

            // The indexer throws when the column does not exist; call HasColumn first if the
            // column is optional.
            Object value = dataRecord[columnName];
            // A database NULL yields 0 here, so a stored zero and a missing value cannot be told
            // apart by the caller.
            if (!Convert.IsDBNull(value))
            {
                return Convert.ToInt32(value);
            }
            return 0;
        }

        /// <summary>
        /// Liest einen Bool aus dem Datenrecord
        /// </summary>
        /// <param name="dataRecord">Datenrecord</param>
        /// <param name="columnName">Namer der Datenspalte</param>
        /// <returns>Datenspaltenwert</returns>
        public static bool ReadBool(this IDataRecord dataRecord, String columnName)
        {
            BT_ArgumentGuard.RequireNotNullOrEmpty(columnName, "columnName");

            Object value = dataRecord[columnName];
            // A database NULL reads as false rather than failing.
            return (!Convert.IsDBNull(value)) && Convert.ToBoolean(value);
        }

        /// <summary>
        /// Liest einen String aus dem Datenrecord
        /// </summary>
        /// <param name="dataRecord">Datenrecord</param>
        /// <param name="columnName">Namer der Datenspalte</param>
        /// <returns>Datenspaltenwert</returns>
        public static String ReadString(this IDataRecord dataRecord, String columnName)
        {
            BT_ArgumentGuard.RequireNotNullOrEmpty(columnName, "columnName");

            Object value = dataRecord[columnName];
            // A database NULL yields String.Empty, never null.
            if (!Convert.IsDBNull(value))
            {
                return Convert.ToString(value);
            }
            return String.Empty;
        }

        /// <summary>
        /// Liest ein Byte Array aus dem Datenrecord
        /// </summary>
        /// <param name="dataRecord">Datenrecord</param>
        /// <param name="columnName">Namer der Datenspalte</param>
        /// <returns>Datenspaltenwert</returns>
        public static Byte[] ReadByteArray(this IDataRecord dataRecord, String columnName)
        {
            BT_ArgumentGuard.RequireNotNullOrEmpty(columnName, "columnName");

            Object value = dataRecord[columnName];
            // A database NULL yields null; a non-null value that is not a byte array also yields
            // null through the as cast.
            if (!Convert.IsDBNull(value))
            {
                return value as Byte[];
            }
            return null;
        }
    }
}
