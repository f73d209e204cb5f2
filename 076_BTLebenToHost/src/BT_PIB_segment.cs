/*
 * Holds one fixed-width record that passes the code "1160" and a default length of 500 to
 * BT_LebenHostdatenBasis. Two string fields come first, then five nested PIB_Tab entries that all
 * share one attribute-described slice, then filler up to 500. Each Schreibe method passes one
 * property and its name to SchreibeString, or to SchreibeArray for the entries.
 */
using BT_LebenToHost;

namespace BT_LebenToHost
{
    public class BT_PIB_segment : BT_LebenHostdatenBasis
    {
        #region Klassen

        /// <summary>
        /// One 25-position entry. Its attribute positions, 16 to 40, describe the first entry of
        /// the PIB_Tabs block.
        /// </summary>
        public class PIB_Tab
        {
            private string m_pib_wert = null;
            [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "16", MaxWert = "18")]
            public string PIB_Wert
            {
                get { return m_pib_wert; }
                set { m_pib_wert = value; }
            }

            private string m_artderzahlung = null;
            [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "19", MaxWert = "21")]
            public string ArtDerZahlung
            {
                get { return m_artderzahlung; }
                set { m_artderzahlung = value; }
            }

            private string m_betrag = null;
            [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "22", MaxWert = "32")]
            public string Betrag
            {
                get { return m_betrag; }
                set { m_betrag = value; }
            }

            private string m_datum = null;
            /// <summary>
            /// Eight positions, 33 to 40. Unlike the other three fields, the constructor does not
            /// set it, so it stays null.
            /// </summary>
            [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "33", MaxWert = "40")]
            public string Datum
            {
                get { return m_datum; }
                set { m_datum = value; }
            }

            /// <summary>
            /// Zero-fills the value, payment type and amount to their full widths of 3, 3 and 11
            /// characters.
            /// </summary>
            public PIB_Tab()
            {
                this.m_pib_wert = "000";
                this.m_artderzahlung = "000";
                this.m_betrag = "00000000000";
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// No initializer, so it is null until set, as are PIB_Stand and Leerbereich.
        /// </summary>
        private string m_chanchen_risiko_klasse;
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "5", MaxWert = "7")]
        public string Chanchen_Risiko_Klasse
        {
            get { return m_chanchen_risiko_klasse; }
            set { m_chanchen_risiko_klasse = value; }
        }

        private string m_pib_stand;
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "8", MaxWert = "15")]
        public string PIB_Stand
        {
            get { return m_pib_stand; }
            set { m_pib_stand = value; }
        }

        /// <summary>
        /// Five entries are created up front, each with the zero defaults from the PIB_Tab
        /// constructor.
        /// </summary>
        private PIB_Tab[] m_pib_tabs = new PIB_Tab[] {new PIB_Tab(), new PIB_Tab(), new PIB_Tab(), new PIB_Tab(), new PIB_Tab()};

        /// <summary>
        /// Five entries of 25 positions make 125 positions, which covers 16 through 140; MaxLaenge
        /// 5 is the entry count.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "16", MaxWert = "140", MaxLaenge = "5")]
        public PIB_Tab[] PIB_Tabs
        {
            get { return m_pib_tabs; }
            set { m_pib_tabs = value; }
        }

        private string m_leerbereich;
        /// <summary>
        /// Filler from 141 to 500, which gives 360 positions.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "141", MaxWert = "500")]
        public string Leerbereich
        {
            get { return m_leerbereich; }
            set { m_leerbereich = value; }
        }
        #endregion

        #region Konstruktor

        public BT_PIB_segment(int Laenge = 500)
            : base(Laenge, "1160")
        {
        }
        #endregion

        #region Methoden

        public void SchreibeChanchen_Risiko_Klasse()
        {
            SchreibeString(Chanchen_Risiko_Klasse, "Chanchen_Risiko_Klasse");
        }

        public void SchreibePIB_Stand()
        {
            SchreibeString(PIB_Stand, "PIB_Stand");
        }

        public void SchreibePIB_Tabs()
        {
            // The entries go through SchreibeArray as a whole rather than one PIB_Tab at a time.
            SchreibeArray(PIB_Tabs, "PIB_Tabs");
        }

        public void SchreibeLeerbereich()
        {
            SchreibeString(Leerbereich, "Leerbereich");
        }
        #endregion
    }
}
