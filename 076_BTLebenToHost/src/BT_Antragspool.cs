/*
 * Maps a record onto fixed byte positions 301 to 500 of a host data buffer that the caller passes
 * in. Each property carries a BT_ValidAttribute whose MinWert and MaxWert give its first and last
 * 1-based byte. Each Schreibe method hands one property to the base class, which converts it to
 * EBCDIC and copies it into that range. Before this constructor runs, the base constructor fills
 * the attributed string properties with spaces as wide as their fields and sets the doubles to
 * zero. Nothing reaches the buffer until a Schreibe method is called.
 */
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;

namespace BT_LebenToHost
{
    public class BT_Antragspool : BT_LebenHostdatenBasis
    {
        /// <summary>
        /// One 7-byte repeated entry. Its attribute positions describe entry 0 (302 to 308), and
        /// SchreibeArray shifts them by 7 bytes per index, so entry 4 lands on 330 to 336.
        /// </summary>
        public class BT_RIS_Tab
        {
            private string m_satznr;



            private string m_free;
            private double m_groesse;
            private double m_gewicht;
            [BT_ValidAttribute(MinWert = "302", MaxWert = "303")]
            public string Satznr { get { return m_satznr; } set { m_satznr = value; } }
            [BT_ValidAttribute(MinWert = "304", MaxWert = "304")]
            public string Leerfeld { get { return m_free; } set { m_free = value; } }
            /// <summary>
            /// Only two bytes are reserved here, at 305 to 306, yet MaxLaenge 3 is the digit count
            /// passed to double_to_ebcdic_fixed; at most two converted bytes are copied into the
            /// field.
            /// </summary>
            [BT_ValidAttribute(MinWert = "305", MaxWert = "306", MaxLaenge = "3", MaxNachkommastellen = "0")]
            public double Groesse { get { return m_groesse; } set { m_groesse = value; } }
            [BT_ValidAttribute(MinWert = "307", MaxWert = "308", MaxLaenge = "3", MaxNachkommastellen = "0")]
            public double Gewicht { get { return m_gewicht; } set { m_gewicht = value; } }

            /// <summary>
            /// Two spaces for Satznr and one for Leerfeld match their field widths, so an entry
            /// that was never filled still writes blanks over its text bytes.
            /// </summary>
            public BT_RIS_Tab()
            {
                m_satznr = "  ";
                m_free = " ";
                m_groesse = 0;
                m_gewicht = 0;
            }

        }

        private string m_herkunftskennzeichen;
        [BT_ValidAttribute(MinWert = "301", MaxWert = "301")]
        public string Herkunftskennzeichen { get { return m_herkunftskennzeichen; } set { m_herkunftskennzeichen = value; } }


        private BT_RIS_Tab[] m_VP;
        /// <summary>
        /// MaxLaenge here is the entry count, not a digit count: SchreibeArray divides the 35-byte
        /// range by 5 to get 7 bytes per entry.
        /// </summary>
        [BT_ValidAttribute(MinWert = "302", MaxWert = "336", MaxLaenge = "5")]
        public BT_RIS_Tab[] VPs
        {
            get
            {
                // A null array is replaced by an empty one, so SchreibeVPs then writes nothing
                // instead of failing.
                if (m_VP != null)
                    return m_VP;

                m_VP = new BT_RIS_Tab[0];
                return m_VP;
            }
            set
            {
                m_VP = value;
            }
        }
        private string m_folgepostnummer;
        [BT_ValidAttribute(MinWert = "337", MaxWert = "348")]
        public string Folgepostnummer { get { return m_folgepostnummer; } set { m_folgepostnummer = value; } }

        private string m_vertriebspartners;
        [BT_ValidAttribute(MinWert = "349", MaxWert = "388")]
        public string FremdNrVertriebspartnersA { get { return m_vertriebspartners; } set { m_vertriebspartners = value; } }
        private string m_fremdNr;
        [BT_ValidAttribute(MinWert = "389", MaxWert = "428")]
        public string FremdNrVertriebspartnersB { get { return m_fremdNr; } set { m_fremdNr = value; } }

        private string m_telefonverkauf;
        [BT_ValidAttribute(MinWert = "429", MaxWert = "429")]
        public string Telefonverkauf { get { return m_telefonverkauf; } set { m_telefonverkauf = value; } }


        private string m_leer;
        [BT_ValidAttribute(MinWert = "430", MaxWert = "493")]
        public string Leer_Pool { get { return m_leer; } set { m_leer = value; } }

        private string m_version;
        [BT_ValidAttribute(MinWert = "494", MaxWert = "500")]
        public string BTVersion { get { return m_version; } set { m_version = value; } }


        /// <summary>
        /// _daten becomes the target buffer. Writes reach position 500, so a shorter array makes
        /// Buffer.BlockCopy throw. The five entries fill the 35 bytes reserved by VPs.
        /// </summary>
        public BT_Antragspool(byte[] _daten)
        {
            m_daten = _daten;
            m_VP = new BT_RIS_Tab[5] { new BT_RIS_Tab(), new BT_RIS_Tab(), new BT_RIS_Tab(), new BT_RIS_Tab(), new BT_RIS_Tab() };
        }


        public void SchreibeHerkunftskennzeichen() { SchreibeString(Herkunftskennzeichen, "Herkunftskennzeichen"); }
        public void SchreibeVPs() { SchreibeArray(VPs, "VPs"); }
        public void SchreibeFolgepostnummer() { SchreibeString(Folgepostnummer, "Folgepostnummer"); }
        public void SchreibeFremdNrVertriebspartnersA() { SchreibeString(FremdNrVertriebspartnersA, "FremdNrVertriebspartnersA"); }
        public void SchreibeFremdNrVertriebspartnersB() { SchreibeString(FremdNrVertriebspartnersB, "FremdNrVertriebspartnersB"); }
        public void SchreibeTelefonverkauf() { SchreibeString(Telefonverkauf, "Telefonverkauf"); }
        public void SchreibeLeerPool() { SchreibeString(Leer_Pool, "Leer_Pool"); }
        public void SchreibeBTVersion() { SchreibeString(BTVersion, "BTVersion"); }
    }
}
