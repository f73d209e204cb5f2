/*
 * Holds, for one mapped property, the column header, position, reflected property and converter
 * that the CSV mappers work from, and orders such records by position. Both the instance CompareTo
 * and the helper comparer sort ascending by SpaltenPosition. The comparer puts null before any
 * instance, while CompareTo ranks an instance above null.
 */
namespace SYRIVO.Net.Global.IO.Csv.Objecter.Bestücker
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using global::SYRIVO.Net.Global.IO.Csv.Objecter.Converter;

    public class CsvSpalteMetaDaten : IComparable<CsvSpalteMetaDaten>
    {
        public string SpaltenName { get; set; }

        public int SpaltenPosition { get; set; }

        public PropertyInfo EigenschaftenInfo { get; set; }

        public IKonvertierer Konvertierer { get; set; }

        public int CompareTo(CsvSpalteMetaDaten mit)
        {
            // Any instance sorts after null, so null counts as the smallest value.
            if (mit == null) return 1;

            return this.SpaltenPosition.CompareTo(mit.SpaltenPosition);
        }

        /// <summary>
        /// Liefert ein nachgerüstetes Comparer Objekt in generischer Form, um CsvSpaltenMeta-Objekte nach Ihrer Spaltenposition aufsteigend zu sortieren.
        /// </summary>
        public static IComparer<CsvSpalteMetaDaten> SortiereSpaltenMetaDatenAufsteigend()
        {
            return new SortiereSpaltenMetaDatenAufsteigendHelper();
        }

        private class SortiereSpaltenMetaDatenAufsteigendHelper : IComparer<CsvSpalteMetaDaten>
        {
            #region IComparer<CsvSpalteMetaDaten> Members

            public int Compare(CsvSpalteMetaDaten x, CsvSpalteMetaDaten y)
            {
                if (x == null && y == null)
                {
                    return 0;
                }

                // Only x is null here, so it sorts first: (null, item at position 0) gives -1.
                if (x == null)
                {
                    return -1;
                }

                if (y == null)
                {
                    return 1;
                }

                return x.SpaltenPosition.CompareTo(y.SpaltenPosition);
            }

            #endregion
        }
    }
}
