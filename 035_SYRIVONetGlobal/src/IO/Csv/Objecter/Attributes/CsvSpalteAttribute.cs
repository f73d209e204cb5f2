namespace SYRIVO.Net.Global.IO.Csv.Objecter.Attributes
{
    using System;

    /// <summary>
    /// Kennzeichnet eine Eigenschaft als Csv-Spalte: relative Position beim Schreiben, optional
    /// eine eigene Spaltenüberschrift (sonst der Eigenschaftsname), ob die Spalte optional ist und
    /// optional ein eigener Konvertierer (muss IKonvertierer des Eigenschaftstyps implementieren).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class CsvSpalteAttribute : Attribute
    {
        /// <summary>
        /// Relative Position der Spalte; die Spalten werden aufsteigend geschrieben.
        /// </summary>
        public int RelativeSpaltenPosition { get; private set; }

        /// <summary>
        /// Eigene Überschrift der Spalte; null bedeutet den Eigenschaftsnamen.
        /// </summary>
        public string IndividuelleSpaltenÜberschrift { get; private set; }

        /// <summary>
        /// Optionale Spalten werden nur gelesen/geschrieben, wenn dies eingeschaltet ist.
        /// </summary>
        public bool Optional { get; set; }

        /// <summary>
        /// Typ eines eigenen Konvertierers für die Spalte; null bedeutet den Standardkonvertierer.
        /// </summary>
        public Type KonvertiererTyp { get; set; }

        public CsvSpalteAttribute(int relativeSpaltenPosition)
        {
            RelativeSpaltenPosition = relativeSpaltenPosition;
        }

        public CsvSpalteAttribute(int relativeSpaltenPosition, string individuelleSpaltenÜberschrift)
            : this(relativeSpaltenPosition)
        {
            IndividuelleSpaltenÜberschrift = individuelleSpaltenÜberschrift;
        }
    }
}
