using System.Xml;

namespace SYRIVO.Net.Global.Serialisierung {
    /// <summary>
    /// Wird benutzt um formatierte Ausgabe ohne XML-Header zu erzeugen
    /// </summary>
    public class BT_XmlTextReaderFormattedNoDeclaration : XmlTextReader {
        /// <summary>
        /// Wird benutzt um formatierte Ausgabe ohne XML-Header zu erzeugen
        /// </summary>
        public BT_XmlTextReaderFormattedNoDeclaration(System.IO.TextReader rw): base(rw) { }

        /// <summary>
        /// Wird nicht gelesen
        /// </summary>
        public override void ReadStartElement() { }

        /// <summary>
        /// Liest den nächsten Knoten.
        /// </summary>
        /// <returns> true wenn der nächste Knoten gelesen wurde; falsch wenn nichts mehr gelesen werden kann</returns>
        public override bool Read() {
            return base.Read();

        }
    }
}
