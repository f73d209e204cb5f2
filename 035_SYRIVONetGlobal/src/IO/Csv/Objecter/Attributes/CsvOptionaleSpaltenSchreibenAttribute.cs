namespace SYRIVO.Net.Global.IO.Csv.Objecter.Attributes
{
    using System;

    /// <summary>
    /// Applied to a record type, decides whether optional columns are written when the writer has
    /// no value set explicitly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CsvOptionaleSpaltenSchreibenAttribute : Attribute
    {
        public bool OptionaleSpaltenSchreiben { get; private set; }

        public CsvOptionaleSpaltenSchreibenAttribute(bool optionaleSpaltenSchreiben)
        {
            OptionaleSpaltenSchreiben = optionaleSpaltenSchreiben;
        }
    }
}
