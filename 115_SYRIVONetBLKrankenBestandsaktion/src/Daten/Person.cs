namespace SYRIVO.Net.BL.KrankenBestandsaktion.Daten
{
    /// <summary>
    /// Die Person einer Kundenzeile, deren Spalten gelesen werden.
    /// </summary>
    public enum Person
    {
        /// <summary>Versicherungsnehmer</summary>
        Vn,
        /// <summary>Erste versicherte Person</summary>
        Vp1,
        /// <summary>Zweite versicherte Person</summary>
        Vp2
    }
}
