/*
 * Holds one fixed-width record that passes the code "1092" and a default length of 500 to
 * BT_LebenHostdatenBasis. All of its properties are strings except one string array. Their
 * BT_ValidAttribute ranges follow one another from position 5 to 500. The constructor pre-fills
 * the array with twenty "00000" entries. Each Schreibe method passes one property and its name to
 * SchreibeString, or to SchreibeArrayString for the array.
 */
using BT_LebenToHost;

namespace BT_LebenToHost
{
    public class BT_Kommunikationssegment : BT_LebenHostdatenBasis
    {
        #region Properties

        /// <summary>
        /// Backing value for the broker email, null until set.
        /// </summary>
        private string m_btvermittleremail = null;
        /// <summary>
        /// Positions 5 to 54, which gives 50 positions.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "5", MaxWert = "54")]
        public string BTVermittlerEmail
        {
            get { return m_btvermittleremail; }
            set { m_btvermittleremail = value; }
        }

        private string m_vermittler_guid = null;
        /// <summary>
        /// Positions 55 to 94, which gives 40 positions.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "55", MaxWert = "94")]
        public string Vermittler_GuID
        {
            get { return m_vermittler_guid; }
            set { m_vermittler_guid = value; }
        }

        /// <summary>
        /// Starts as null here, but the constructor always replaces it with a filled 20-entry
        /// array.
        /// </summary>
        private string[] m_nummerdesaussteuerung = null;
        /// <summary>
        /// Positions 95 to 194 give 100 positions, and MaxLaenge 20 is the entry count. That means
        /// 20 entries of 5 characters each (20 × 5 = 100).
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "95", MaxWert = "194", MaxLaenge = "20")]
        public string[] NummerDesAussteuerung
        {
            get { return m_nummerdesaussteuerung; }
            set { m_nummerdesaussteuerung = value; }
        }

        private string m_btversionantragserstellung = null;
        /// <summary>
        /// Positions 195 to 201, which gives 7 positions; the Bearbeitung counterpart at 264 to 270
        /// has the same width.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "195", MaxWert = "201")]
        public string Hauptversionsnummer_Erstellung
        {
            get { return m_btversionantragserstellung; }
            set { m_btversionantragserstellung = value; }
        }

        private string m_btspversionantragserstellung = null;
        /// <summary>
        /// Positions 202 to 206, which gives 5 positions, matching SpVersionsnummer_Bearbeitung at
        /// 271 to 275.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "202", MaxWert = "206")]
        public string SpVersionsnummer_Erstellung
        {
            get { return m_btspversionantragserstellung; }
            set { m_btspversionantragserstellung = value; }
        }

        private string m_btprogrammherkunftantragserstellung = null;
        /// <summary>
        /// Three positions, 207 to 209.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "207", MaxWert = "209")]
        public string ProgrammHerauskunft_Erstellung
        {
            get { return m_btprogrammherkunftantragserstellung; }
            set { m_btprogrammherkunftantragserstellung = value; }
        }

        private string m_unterschriftinsignjn = null;
        /// <summary>
        /// The four Jn fields each take exactly one position, from 210 to 213 in order.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "210", MaxWert = "210")]
        public string BtUnterschriftSeltenoJn
        {
            get { return m_unterschriftinsignjn; }
            set { m_unterschriftinsignjn = value; }
        }

        private string m_direktlinkjn = null;
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "211", MaxWert = "211")]
        public string BtDirektlinktJn
        {
            get { return m_direktlinkjn; }
            set { m_direktlinkjn = value; }
        }

        private string m_kundenrechnerjn = null;
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "212", MaxWert = "212")]
        public string BtKundenReichnerJn
        {
            get { return m_kundenrechnerjn; }
            set { m_kundenrechnerjn = value; }
        }

        private string m_cloudergaenzungjn = null;
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "213", MaxWert = "213")]
        public string BtCloudErgaenzungJn
        {
            get { return m_cloudergaenzungjn; }
            set { m_cloudergaenzungjn = value; }
        }
        
        private string m_sonderversionantragserstellung = null;
        /// <summary>
        /// Positions 214 to 263, which gives 50 positions.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "214", MaxWert = "263")]
        public string BtSonderVersion_Erstellung
        {
            get { return m_sonderversionantragserstellung; }
            set { m_sonderversionantragserstellung = value; }
        }

        private string m_btversionantragsverarbeitung = null;
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "264", MaxWert = "270")]
        public string Hauptversionsnummer_Bearbeitung
        {
            get { return m_btversionantragsverarbeitung; }
            set { m_btversionantragsverarbeitung = value; }
        }

        private string m_btspversionantragsverarbeitung = null;
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "271", MaxWert = "275")]
        public string SpVersionsnummer_Bearbeitung
        {
            get { return m_btspversionantragsverarbeitung; }
            set { m_btspversionantragsverarbeitung = value; }
        }
        
        private string m_freitext = null;
        /// <summary>
        /// Takes the remaining 225 positions, from 276 to 500, so the record ends at the default
        /// length.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "276", MaxWert = "500")]
        public string FreiText
        {
            get { return m_freitext; }
            set { m_freitext = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Passes the length and code "1092" to the base before the array is filled, so a new
        /// segment never holds a null NummerDesAussteuerung.
        /// </summary>
        public BT_Kommunikationssegment(int lange = 500): base(lange, "1092")
        {
            //hier werden auf 20 SStellen "00000" aufgefüllt.
            NummerDesAussteuerung = new string[20];
            // Each of the 20 slots gets five zeros, so the full 100-position slice is zero-filled.
            // Assigning a new array to the property later replaces these defaults entirely.
            for (int i = 0; i < 20; i++)
            {
                NummerDesAussteuerung[i] = "00000";
            }
        }

        #endregion

        #region METHODEN

        /// <summary>
        /// String fields are written one per method, with the property name passed as a string that
        /// must stay spelled like the property.
        /// </summary>
        public void SchreibeBTVermittlerEmail()
        {
            SchreibeString(BTVermittlerEmail, "BTVermittlerEmail");
        }

        public void SchreibeVermittler_GuID()
        {
            SchreibeString(Vermittler_GuID, "Vermittler_GuID");
        }

        public void SchreibeNummerDesAussteuerung()
        {
            // The only array field in this record, so it is the only one that goes through
            // SchreibeArrayString.
            SchreibeArrayString(NummerDesAussteuerung, "NummerDesAussteuerung");
        }

        public void SchreibeHauptversionsnummer_Erstellung()
        {
            SchreibeString(Hauptversionsnummer_Erstellung, "Hauptversionsnummer_Erstellung");
        }

        public void SchreibeSpVersionsnummer_Erstellung()
        {
            SchreibeString(SpVersionsnummer_Erstellung, "SpVersionsnummer_Erstellung");
        }

        public void SchreibeProgrammHerauskunft_Erstellung()
        {
            SchreibeString(ProgrammHerauskunft_Erstellung, "ProgrammHerauskunft_Erstellung");
        }

        public void SchreibeBtUnterschriftSeltenoJn()
        {
            SchreibeString(BtUnterschriftSeltenoJn, "BtUnterschriftSeltenoJn");
        }

        public void SchreibeBtDirektlinktJn()
        {
            SchreibeString(BtDirektlinktJn, "BtDirektlinktJn");
        }

        public void SchreibeBtKundenReichnerJn()
        {
            SchreibeString(BtKundenReichnerJn, "BtKundenReichnerJn");
        }

        public void SchreibeBtCloudErgaenzungJn()
        {
            SchreibeString(BtCloudErgaenzungJn, "BtCloudErgaenzungJn");
        }

        public void SchreibeBtSonderVersion_Erstellung()
        {
            SchreibeString(BtSonderVersion_Erstellung, "BtSonderVersion_Erstellung");
        }

        public void SchreibeHauptversionsnummer_Bearbeitung()
        {
            SchreibeString(Hauptversionsnummer_Bearbeitung, "Hauptversionsnummer_Bearbeitung");
        }

        public void SchreibeSpVersionsnummer_Bearbeitung()
        {
            SchreibeString(SpVersionsnummer_Bearbeitung, "SpVersionsnummer_Bearbeitung");
        }

        public void SchreibeFreiText()
        {
            // Last writer; it covers the free-text slice that ends at position 500.
            SchreibeString(FreiText, "FreiText");
        }
        #endregion
    }
}
