namespace SYRIVO.Net.Global.IO.Csv.Objecter.Converter
{
    /// <summary>
    /// Gemeinsamer Typ aller Konvertierer, unabhängig vom konvertierten Typ. Die Bestücker rufen
    /// TextZuFeld und FeldZuText des generischen IKonvertierer über Reflection auf, weil der
    /// Eigenschaftstyp erst zur Laufzeit bekannt ist.
    /// </summary>
    public interface IKonvertierer
    {
    }
}
