namespace SYRIVO.Net.DM.Bipro.SQL.Laden
{
    /// <summary>
    /// Erweiterungsmethoden zur NULL-Prüfung geladener Datenobjekte
    /// (z.B. r.VersichertePerson.ISNotNULL() in BT_Produkt.GetArbeitskraftAbsicherungen.cs).
    /// </summary>
    public static class BT_NullPruefung
    {
        /// <summary>
        /// Liefert true, wenn das Objekt gesetzt (nicht NULL) ist.
        /// </summary>
        public static bool ISNotNULL(this object _objekt)
        {
            return _objekt != null;
        }
    }
}
