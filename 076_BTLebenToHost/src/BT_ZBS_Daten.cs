/*
 * Holds one fixed-width record of a direct-debit mandate: BIC, IBAN, mandate type, payment type,
 * signature date, creditor identifier, mandate reference and a trailing filler. BT_Valid ranges
 * run without gaps from 5 to 500. Each Schreibe method passes one property's value and name to
 * SchreibeString, inherited from BT_LebenHostdatenBasis, and the caller chooses the order.
 */
using SYRIVO.Net.Global.Serialisierung;

namespace BT_LebenToHost
{
    public class BT_ZBS_Daten : BT_LebenHostdatenBasis
    {
        /// <summary>
        /// Laenge defaults to 500, where Leer_Pool ends, and "1091" goes to the base unchanged. No
        /// property here claims positions 1 to 4.
        /// </summary>
        public BT_ZBS_Daten(int Laenge = 500) : base(Laenge, "1091")
        {
        }

        /// <summary>
        /// Every field is a string that starts null, and every one is written with SchreibeString.
        /// </summary>
        private string m_bic;

        private string m_iban;

        private string m_mandatsart;

        private string m_artderzahlung;

        private string m_mandatsdatum_unterschrift;

        private string m_glaeubiger_id;

        private string m_mandatsreferenz;

        private string m_leer;

        /// <summary>
        /// Positions 5..15 are eleven wide, the longest form a BIC takes.
        /// </summary>
        [BT_Valid(MinWert = "5", MaxWert = "15")]
        public string BIC
        {
            get { return m_bic; }
            set { m_bic = value; }
        }

        public void SchreibeBIC()
        {
            SchreibeString(BIC, "BIC");
        }

        /// <summary>
        /// Positions 16..49 are 34 wide, the maximum length of an IBAN.
        /// </summary>
        [BT_Valid(MinWert = "16", MaxWert = "49")]
        public string IBAN
        {
            get { return m_iban; }
            set { m_iban = value; }
        }

        public void SchreibeIBAN()
        {
            SchreibeString(IBAN, "IBAN");
        }

        [BT_Valid(MinWert = "50", MaxWert = "50")]
        public string Mandatsart
        {
            get { return m_mandatsart; }
            set { m_mandatsart = value; }
        }

        public void SchreibeMandatsart()
        {
            SchreibeString(Mandatsart, "Mandatsart");
        }

        [BT_Valid(MinWert = "51", MaxWert = "51")]
        public string ArtderZahlung
        {
            get { return m_artderzahlung; }
            set { m_artderzahlung = value; }
        }

        public void SchreibeArtderZahlung()
        {
            SchreibeString(ArtderZahlung, "ArtderZahlung");
        }

        /// <summary>
        /// Ten positions, 52..61.
        /// </summary>
        [BT_Valid(MinWert = "52", MaxWert = "61")]
        public string Mandatsdatum_Unterschrift
        {
            get { return m_mandatsdatum_unterschrift; }
            set { m_mandatsdatum_unterschrift = value; }
        }

        public void SchreibeMandatsdaum_Unterschrift()
        {
            SchreibeString(Mandatsdatum_Unterschrift, "Mandatsdatum_Unterschrift");
        }

        [BT_Valid(MinWert = "62", MaxWert = "79")]
        public string Glaeubiger_Id
        {
            get { return m_glaeubiger_id; }
            set { m_glaeubiger_id = value; }
        }

        public void SchreibeGlaeubiger_ID()
        {
            SchreibeString(Glaeubiger_Id, "Glaeubiger_Id");
        }

        [BT_Valid(MinWert = "80", MaxWert = "114")]
        public string Mandatsreferenz
        {
            get { return m_mandatsreferenz; }
            set { m_mandatsreferenz = value; }
        }

        public void SchreibeMandatsreferenz()
        {
            SchreibeString(Mandatsreferenz, "Mandatsreferenz");
        }

        /// <summary>
        /// Filler from 115 to 500, which is 386 positions.
        /// </summary>
        [BT_Valid(MinWert = "115", MaxWert = "500")]
        public string Leer_Pool
        {
            get { return m_leer; }
            set { m_leer = value; }
        }

        public void SchreibeLeer_Pool()
        {
            SchreibeString(Leer_Pool, "Leer_Pool");
        }
    }
}
