using System.Windows;
using System.IO;
using System.Xml;
using SYRIVO.Net.Global.Logging.Aspekte;

namespace SYRIVO.Net.Global.Serialisierung
{
    /// <summary>
    /// Guarded XmlTextWriter formatted mit eigener Namensraumlogik
    /// </summary>
    [BT_NoTrace]
    internal class BT_XmlTextWriterFormattedNoDeclaration : XmlTextWriter
    {
        /// <summary>
        /// Instanziert eine guarded formatted XmlTextWriter
        /// </summary>
        /// <param name="_w">Ziel des Schreibens</param>
        public BT_XmlTextWriterFormattedNoDeclaration(TextWriter _w)
            : base(_w)
        {
            Formatting = Formatting.Indented;
        }

        /// <summary>
        /// Schreibt keine XML-Deklaration
        /// </summary>
        public override void WriteStartDocument() { }

        /// <summary>
        /// Schreibt keine XML-Deklaration
        /// </summary>
        public override void WriteStartDocument(bool standalone) { }
    }
}
