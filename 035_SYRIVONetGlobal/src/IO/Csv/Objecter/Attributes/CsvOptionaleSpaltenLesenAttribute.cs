namespace SYRIVO.Net.Global.IO.Csv.Objecter.Attributes
{
    using System;

    /// <summary>
    /// Applied to a record type, decides whether optional columns are read when the reader has no
    /// value set explicitly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CsvOptionaleSpaltenLesenAttribute : Attribute
    {
        public bool OptionaleSpaltenLesen { get; private set; }

        public CsvOptionaleSpaltenLesenAttribute(bool optionaleSpaltenLesen)
        {
            OptionaleSpaltenLesen = optionaleSpaltenLesen;
        }
    }
}
