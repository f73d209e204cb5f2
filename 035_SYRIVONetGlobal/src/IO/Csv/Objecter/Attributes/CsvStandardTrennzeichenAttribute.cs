/*
 * Class-level attribute naming the default separator; both CSV mappers read it when no separator
 * was set explicitly.
 */
namespace SYRIVO.Net.Global.IO.Csv.Objecter.Attributes
{
    using System;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CsvStandardTrennzeichenAttribute : Attribute
    {
        public char Trennzeichen { get; private set; }

        public CsvStandardTrennzeichenAttribute(char trennzeichen)
        {
            Trennzeichen = trennzeichen;
        }
    }
}
