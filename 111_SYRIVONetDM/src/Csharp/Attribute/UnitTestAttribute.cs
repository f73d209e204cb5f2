using System;

namespace SYRIVO.Net.DM.Csharp.Attribute
{
    /// <summary>
    /// Kennzeichnet eine Klasse mit dem Unit-Test, der sie prüft: Namensraum und Name der Testklasse.
    /// Dient der Nachverfolgung zwischen Produktivcode und Test; die Angaben werden nur gespeichert.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method, AllowMultiple = true, Inherited = false)]
    public sealed class UnitTestAttribute : System.Attribute
    {
        public UnitTestAttribute(string testNamensraum, string testKlasse)
        {
            TestNamensraum = testNamensraum;
            TestKlasse = testKlasse;
        }

        /// <summary>
        /// Namensraum, in dem die Testklasse liegt.
        /// </summary>
        public string TestNamensraum { get; }

        /// <summary>
        /// Name der Testklasse.
        /// </summary>
        public string TestKlasse { get; }

        /// <summary>
        /// Voll qualifizierter Name der Testklasse.
        /// </summary>
        public string VollständigerName
        {
            get { return string.IsNullOrEmpty(TestNamensraum) ? TestKlasse : TestNamensraum + "." + TestKlasse; }
        }
    }
}
