/*
 * Holds one fixed-width record made of a segment number, six numeric fields, a three-position
 * detail string, a 30-position bank reference string and a trailing filler. Its BT_Valid ranges
 * run without gaps from 5 to 500. The numbers are written through SchreibeNummer and the four
 * strings through SchreibeString, both inherited from BT_LebenHostdatenBasis. The class never
 * calls its own Schreibe methods, so order is left to the caller.
 */
using SYRIVO.Net.Global.Serialisierung;

namespace BT_LebenToHost
{
    public class BT_Zessionen : BT_LebenHostdatenBasis
    {
        /// <summary>
        /// Laenge defaults to 500, the end of Leerbereich, and "1022" is passed to the base
        /// unchanged. No property here claims positions 1 to 4.
        /// </summary>
        public BT_Zessionen(int Laenge = 500) : base(Laenge, "1022")
        {

        }

        private string m_segmentnummer;

        /// <summary>
        /// Numeric fields start at 0 and string fields start null, because no constructor code
        /// presets them.
        /// </summary>
        private double m_artderrechtseinr;

        private double m_rangstelle;

        private double m_hoehederrechtseinr;

        private double m_euroderrechtseinr;

        private double m_geschaeftszeichen_bank;

        private double m_rechtseinrineuro;

        private string m_detailierungartderzession;

        private string m_geschaeftskennzeichenderbank;

        private string m_leerbereich;

        [BT_Valid(MinWert = "5", MaxWert = "6")]
        public string Segmentnummer
        {
            get { return m_segmentnummer; }
            set { m_segmentnummer = value; }
        }

        public void SchreibeSegmentnummer()
        {
            SchreibeString(Segmentnummer, "Segmentnummer");
        }

        [BT_Valid(MinWert = "7", MaxWert = "8", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double ArtderRechtseinr
        {
            get { return m_artderrechtseinr; }
            set { m_artderrechtseinr = value; }
        }

        public void SchreibeArtderRechtseinr()
        {
            SchreibeNummer(ArtderRechtseinr, "ArtderRechtseinr");
        }

        /// <summary>
        /// Rangestelle and HoehederRechtseinr each take a single position (9 and 10) with MaxLaenge
        /// 1, so each holds one digit and no decimals.
        /// </summary>
        [BT_Valid(MinWert = "9", MaxWert = "9", MaxLaenge = "1", MaxNachkommastellen = "0")]
        public double Rangestelle
        {
            get { return m_rangstelle; }
            set { m_rangstelle = value; }
        }

        public void SchreibeRangstelle()
        {
            SchreibeNummer(Rangestelle, "Rangestelle");
        }

        [BT_Valid(MinWert = "10", MaxWert = "10", MaxLaenge = "1", MaxNachkommastellen = "0")]
        public double HoehederRechtseinr
        {
            get { return m_hoehederrechtseinr; }
            set { m_hoehederrechtseinr = value; }
        }

        public void SchreibeHoehederRechtseinr()
        {
            SchreibeNummer(HoehederRechtseinr, "HoehederRechtseinr");
        }

        /// <summary>
        /// Up to seven whole digits in positions 11..14. RechtseinrInEuro at 22..25 has the same
        /// limits.
        /// </summary>
        [BT_Valid(MinWert = "11", MaxWert = "14", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double EuroderRechtseinr
        {
            get { return m_euroderrechtseinr; }
            set { m_euroderrechtseinr = value; }
        }

        public void SchreibeEuroderRechtseinr()
        {
            SchreibeNummer(EuroderRechtseinr, "EuroderRechtseinr");
        }

        /// <summary>
        /// This value is stored as a double but limited to 13 whole digits, which a double holds
        /// exactly because every integer below 2^53 is representable. Its range is 15..21.
        /// </summary>
        [BT_Valid(MinWert = "15", MaxWert = "21", MaxLaenge = "13", MaxNachkommastellen = "0")]
        public double Geschaeftszeich_Bank
        {
            get { return m_geschaeftszeichen_bank; }
            set { m_geschaeftszeichen_bank = value; }
        }

        public void SchreibeGeschaeftszeich_Bank()
        {
            SchreibeNummer(Geschaeftszeich_Bank, "Geschaeftszeich_Bank");
        }

        [BT_Valid(MinWert = "22", MaxWert = "25", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double RechtseinrInEuro
        {
            get { return m_rechtseinrineuro; }
            set { m_rechtseinrineuro = value; }
        }

        public void SchreibeRechtseinrInEuro()
        {
            SchreibeNummer(RechtseinrInEuro, "RechtseinrInEuro");
        }

        [BT_Valid(MinWert = "26", MaxWert = "28")]
        public string DetailierungArtDerZession
        {
            get { return m_detailierungartderzession; }
            set { m_detailierungartderzession = value; }
        }

        public void SchreibeDetailierungArtDerZession()
        {
            SchreibeString(DetailierungArtDerZession, "DetailierungArtDerZession");
        }

        /// <summary>
        /// A 30-position string, 29..58, separate from the numeric Geschaeftszeich_Bank.
        /// </summary>
        [BT_Valid(MinWert = "29", MaxWert = "58")]
        public string GeschaeftskennzeichenDerBank
        {
            get { return m_geschaeftskennzeichenderbank; }
            set { m_geschaeftskennzeichenderbank = value; }
        }

        public void SchreibeGeschaeftskennzeichenDerBank()
        {
            SchreibeString(GeschaeftskennzeichenDerBank, "GeschaeftskennzeichenDerBank");
        }

        /// <summary>
        /// Filler from 59 to 500, which is 442 positions.
        /// </summary>
        [BT_Valid(MinWert = "59", MaxWert = "500")]
        public string Leerbereich
        {
            get { return m_leerbereich; }
            set { m_leerbereich = value; }
        }

        /// <summary>
        /// As with every writer in this class, the name literal must be kept equal to the property
        /// name by hand.
        /// </summary>
        public void SchreibeLeerbereich()
        {
            SchreibeString(Leerbereich, "Leerbereich");
        }
    }
}
