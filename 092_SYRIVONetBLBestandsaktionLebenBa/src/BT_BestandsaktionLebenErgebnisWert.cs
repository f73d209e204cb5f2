using System;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// Ergebnis Wert enthält einen Schlüssel (als String) und den entsprechenden Wert. Je nach Schlüssel wird entweder
    /// die Eigenschaft StringWert oder DecimalWert genutzt
    /// </summary>
    [Serializable]
    public class BT_BestandsaktionLebenErgebnisWert
    {
        string m_Schluessel;
        string m_StringWert;
        decimal? m_DecimalWert;

        /// <summary>
        /// The public parameterless constructor and the settable properties are what allow XML
        /// serialization.
        /// </summary>
        public BT_BestandsaktionLebenErgebnisWert()
        {
        }

        /// <summary>
        /// Schlüssel für den Ergebnis-Wert. Wird genutzt für die Serialisierung in XML.
        /// </summary>
        public string Schluessel
        {
            get { return m_Schluessel; }
            set { m_Schluessel = value; }
        }

        /// <summary>
        /// This property is read for keys with text results; DecimalWert is used for keys with
        /// numeric results.
        /// </summary>
        public string StringWert
        {
            get { return m_StringWert; }
            set { m_StringWert = value; }
        }

        public decimal? DecimalWert
        {
            get { return m_DecimalWert; }
            set { m_DecimalWert = value; }
        }

    }
}
