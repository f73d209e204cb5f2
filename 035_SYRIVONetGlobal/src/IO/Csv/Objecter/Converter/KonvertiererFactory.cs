namespace SYRIVO.Net.Global.IO.Csv.Objecter.Converter
{
    /// <summary>
    /// Erzeugt den Standardkonvertierer für einen Eigenschaftstyp.
    /// </summary>
    public static class KonvertiererFactory
    {
        /// <summary>
        /// Liefert den Standardkonvertierer für den Typ (Text, Zahlen, Wahrheitswerte, Datum,
        /// Aufzählungen und ihre Nullable-Formen).
        /// </summary>
        public static IKonvertierer<ZuKonvertierenderTyp> CreateKonverter<ZuKonvertierenderTyp>()
        {
            return new StandardKonvertierer<ZuKonvertierenderTyp>();
        }
    }
}
