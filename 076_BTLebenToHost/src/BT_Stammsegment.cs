/*
 * Holds the values of one fixed-layout record and writes them field by field through the inherited
 * SchreibeNummer and SchreibeString calls. The constructor hands the base a length, 500 unless
 * given, and the code "1010". Each property setter only stores its value, so nothing reaches the
 * record until the matching Schreibe method runs. That method reads the property at call time, so
 * a caller sets a property first, calls its writer, and calls the writer again after any later
 * change. The BT_Valid ranges run without gaps or overlaps from 5 to 500, so no property here
 * claims positions 1 to 4.
 */
using SYRIVO.Net.Global.Serialisierung;

namespace BT_LebenToHost
{
    public class BT_Stammsegment : BT_LebenHostdatenBasis
    {
        #region Private Felder
        /// <summary>
        /// Backing fields for the properties below. Unset doubles start at 0 and unset strings at
        /// null, and the writers pass those values on unchanged. A double field goes out through
        /// SchreibeNummer and a string field through SchreibeString, so a type change here has to
        /// be matched in the property and in its Schreibe method.
        /// </summary>
        private double m_endalter;
        private double m_dauer;
        private double m_endalter_beitragzahler;
        private double m_dauer_beitragzahler;
        private double m_tarifbeitrag;
        private double m_zahlungsrhytmus;
        /// <summary>
        /// A string field, although its span is a single position (20 to 20).
        /// </summary>
        private string m_summenrabattstaffel;
        private double m_erlebensfallbeguenstigung;
        private double m_todesfallbeguenstigung;
        private double m_beitragsfaelligkeit;
        /// <summary>
        /// The account number is stored as a string, so leading zeros are kept, whereas the bank
        /// code beside it is a double and would drop them.
        /// </summary>
        private string m_kontonummer;
        private double m_bankleitzahl;
        private string m_kontoinhaber;
        private double m_ueberschussschluessel;
        private double m_erhoehungsprozentsatz;
        private double m_rueckversicherungsnr;
        private double m_waehrung;
        private string m_rentenaufschubdauer;
        private string m_rentengarantiedauer;
        private string m_bonuskennzeichen;
        private string m_abschlussFD;
        private string m_abschlussBD;
        private string m_abschlussAGT;
        private string m_ablauf;
        private string m_ablaufBZD;
        private string m_verbundnummer;
        private string m_leerbereich;
        #endregion

        #region Öffentliche Eigenschaften
        /// <summary>
        /// The MinWert/MaxWert pairs form a chain: each span starts one past the previous MaxWert,
        /// for example Endalter 5–6 and Dauer 7–8. Changing one span without adjusting its
        /// neighbours leaves a gap or overlap in this chain. For every numeric property here,
        /// MaxLaenge equals twice the span width minus one: width 2 gives 3, width 5 gives 9, and
        /// width 4 gives 7.
        /// </summary>
        [BT_Valid(MinWert = "5", MaxWert = "6", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Endalter
        {
            get { return m_endalter; }
            set { m_endalter = value; }
        }

        [BT_Valid(MinWert = "7", MaxWert = "8", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Dauer
        {
            get { return m_dauer; }
            set { m_dauer = value; }
        }

        [BT_Valid(MinWert = "9", MaxWert = "10", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Endalter_Beitragzahler
        {
            get { return m_endalter_beitragzahler; }
            set { m_endalter_beitragzahler = value; }
        }

        [BT_Valid(MinWert = "11", MaxWert = "12", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Dauer_Beitragzahler
        {
            get { return m_dauer_beitragzahler; }
            set { m_dauer_beitragzahler = value; }
        }

        /// <summary>
        /// Five wide (13–17) with MaxLaenge 9. This is the only property in the file whose
        /// MaxNachkommastellen is not 0.
        /// </summary>
        [BT_Valid(MinWert = "13", MaxWert = "17", MaxLaenge = "9", MaxNachkommastellen = "2")]
        public double Tarifbeitrag
        {
            get { return m_tarifbeitrag; }
            set { m_tarifbeitrag = value; }
        }

        [BT_Valid(MinWert = "18", MaxWert = "19", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Zahlungsrhytmus
        {
            get { return m_zahlungsrhytmus; }
            set { m_zahlungsrhytmus = value; }
        }

        /// <summary>
        /// Like every string property in this file, this one carries only MinWert and MaxWert, with
        /// no MaxLaenge or MaxNachkommastellen.
        /// </summary>
        [BT_Valid(MinWert = "20", MaxWert = "20")]
        public string Summenrabattstaffel
        {
            get { return m_summenrabattstaffel; }
            set { m_summenrabattstaffel = value; }
        }

        [BT_Valid(MinWert = "21", MaxWert = "22", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Erlebensfallbeguenstigung
        {
            get { return m_erlebensfallbeguenstigung; }
            set { m_erlebensfallbeguenstigung = value; }
        }

        [BT_Valid(MinWert = "23", MaxWert = "24", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Todesfallbeguenstigung
        {
            get { return m_todesfallbeguenstigung; }
            set { m_todesfallbeguenstigung = value; }
        }

        [BT_Valid(MinWert = "25", MaxWert = "26", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Beitragsfaelligkeit
        {
            get { return m_beitragsfaelligkeit; }
            set { m_beitragsfaelligkeit = value; }
        }

        /// <summary>
        /// Ten positions, 27 to 36, given as a string property.
        /// </summary>
        [BT_Valid(MinWert = "27", MaxWert = "36")]
        public string Kontonummer
        {
            get { return m_kontonummer; }
            set { m_kontonummer = value; }
        }

        /// <summary>
        /// Five positions, 37 to 41, with MaxLaenge 9 following the width pattern above.
        /// </summary>
        [BT_Valid(MinWert = "37", MaxWert = "41", MaxLaenge = "9", MaxNachkommastellen = "0")]
        public double Bankleitzahl
        {
            get { return m_bankleitzahl; }
            set { m_bankleitzahl = value; }
        }

        /// <summary>
        /// Thirty positions, 42 to 71, which makes it the widest span before Leerbereich.
        /// </summary>
        [BT_Valid(MinWert = "42", MaxWert = "71")]
        public string Kontoinhaber
        {
            get { return m_kontoinhaber; }
            set { m_kontoinhaber = value; }
        }

        [BT_Valid(MinWert = "72", MaxWert = "73", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Ueberschussschluessel
        {
            get { return m_ueberschussschluessel; }
            set { m_ueberschussschluessel = value; }
        }

        [BT_Valid(MinWert = "74", MaxWert = "75", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Erhoehungsprozentsatz
        {
            get { return m_erhoehungsprozentsatz; }
            set { m_erhoehungsprozentsatz = value; }
        }

        /// <summary>
        /// Four positions, 76 to 79, with MaxLaenge 7. The property name is longer than its backing
        /// field m_rueckversicherungsnr.
        /// </summary>
        [BT_Valid(MinWert = "76", MaxWert = "79", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double Rueckversicherungsnummer
        {
            get { return m_rueckversicherungsnr; }
            set { m_rueckversicherungsnr = value; }
        }

        [BT_Valid(MinWert = "80", MaxWert = "81", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Waehrung
        {
            get { return m_waehrung; }
            set { m_waehrung = value; }
        }

        /// <summary>
        /// This attribute and the next three each cover two positions: 82–83, 84–85 and 86–87.
        /// </summary>
        [BT_Valid(MinWert = "82", MaxWert = "83")]
        public string Rentenaufschubdauer
        {
            get { return m_rentenaufschubdauer; }
            set { m_rentenaufschubdauer = value; }
        }

        [BT_Valid(MinWert = "84", MaxWert = "85")]
        public string Rentengarantiedauer
        {
            get { return m_rentengarantiedauer; }
            set { m_rentengarantiedauer = value; }
        }

        [BT_Valid(MinWert = "86", MaxWert = "87")]
        public string Bonuskennzeichen
        {
            get { return m_bonuskennzeichen; }
            set { m_bonuskennzeichen = value; }
        }

        /// <summary>
        /// The Abschluss spans are 88–90, 91–92 and 93–96, followed by Ablauf at 97–100 and
        /// Ablauf_BZD at 101–104.
        /// </summary>
        [BT_Valid(MinWert = "88", MaxWert = "90")]
        public string Abschluss_FD
        {
            get { return m_abschlussFD; }
            set { m_abschlussFD = value; }
        }

        [BT_Valid(MinWert = "91", MaxWert = "92")]
        public string Abschluss_BD
        {
            get { return m_abschlussBD; }
            set { m_abschlussBD = value; }
        }

        [BT_Valid(MinWert = "93", MaxWert = "96")]
        public string Abschluss_AGT
        {
            get { return m_abschlussAGT; }
            set { m_abschlussAGT = value; }
        }

        [BT_Valid(MinWert = "97", MaxWert = "100")]
        public string Ablauf
        {
            get { return m_ablauf; }
            set { m_ablauf = value; }
        }

        [BT_Valid(MinWert = "101", MaxWert = "104")]
        public string Ablauf_BZD
        {
            get { return m_ablaufBZD; }
            set { m_ablaufBZD = value; }
        }

        /// <summary>
        /// Twelve positions, 105 to 116. This is the last span before the trailing area.
        /// </summary>
        [BT_Valid(MinWert = "105", MaxWert = "116")]
        public string Verbundnummer
        {
            get { return m_verbundnummer; }
            set { m_verbundnummer = value; }
        }

        /// <summary>
        /// This span runs from 117 to 500 (384 positions) and closes the chain at the default
        /// record length. A record built with a Laenge below 500 is therefore shorter than this
        /// span's MaxWert.
        /// </summary>
        [BT_Valid(MinWert = "117", MaxWert = "500")]
        public string Leerbereich
        {
            get { return m_leerbereich; }
            set { m_leerbereich = value; }
        }

      #endregion


        // *************** Schreiben ****************
        public BT_Stammsegment(int Laenge = 500) : base(Laenge,"1010")
        {
        }

        #region Öffentliche Methoden

        /// <summary>
        /// Every writer follows one pattern: it passes the current property value and a literal
        /// identical to the property's name. Numeric properties go to SchreibeNummer and string
        /// properties to SchreibeString. Calling a writer before its property is set passes 0 or
        /// null.
        /// </summary>
        public void SchreibeEndalter()
        {
            this.SchreibeNummer(this.Endalter, "Endalter");
        }
        public void SchreibeDauer()
        {
            this.SchreibeNummer(this.Dauer, "Dauer");
        }
        public void SchreibeEndalterBeitragzahler()
        {
            this.SchreibeNummer(this.Endalter_Beitragzahler, "Endalter_Beitragzahler");
        }
        public void SchreibeDauerBeitragzahler()
        {
            this.SchreibeNummer(this.Dauer_Beitragzahler, "Dauer_Beitragzahler");
        }
        public void SchreibeTarifbeitrag()
        {
            this.SchreibeNummer(this.Tarifbeitrag, "Tarifbeitrag");
        }
        public void SchreibeZahlungsrhytmus()
        {
            this.SchreibeNummer(this.Zahlungsrhytmus, "Zahlungsrhytmus");
        }
        /// <summary>
        /// This is the first string writer. It uses SchreibeString to match the property's type.
        /// </summary>
        public void SchreibeSummenrabattstaffel()
        {
            this.SchreibeString(this.Summenrabattstaffel, "Summenrabattstaffel");
        }
        public void SchreibeErlebensfallbeguenstigung()
        {
            this.SchreibeNummer(this.Erlebensfallbeguenstigung,
            "Erlebensfallbeguenstigung");
        }
        public void SchreibeTodesfallbeguenstigung()
        {
            this.SchreibeNummer(this.Todesfallbeguenstigung, "Todesfallbeguenstigung");
        }
        public void SchreibeBeitragsfaelligkeit()
        {
            this.SchreibeNummer(this.Beitragsfaelligkeit, "Beitragsfaelligkeit");
        }
        /// <summary>
        /// Goes through SchreibeString because the account number is a string property, unlike the
        /// bank code written below.
        /// </summary>
        public void SchreibeKontonummer()
        {
            this.SchreibeString(this.Kontonummer, "Kontonummer");
        }
        public void SchreibeBankleitzahl()
        {
            this.SchreibeNummer(this.Bankleitzahl, "Bankleitzahl");
        }
        public void SchreibeKontoinhaber()
        {
            this.SchreibeString(this.Kontoinhaber, "Kontoinhaber");
        }
        public void SchreibeUeberschussschluessel()
        {
            this.SchreibeNummer(this.Ueberschussschluessel, "Ueberschussschluessel");
        }
        public void SchreibeErhoehungsprozentsatz()
        {
            this.SchreibeNummer(this.Erhoehungsprozentsatz, "Erhoehungsprozentsatz");
        }
        /// <summary>
        /// The literal is the property name "Rueckversicherungsnummer", not the shorter
        /// backing-field name.
        /// </summary>
        public void SchreibeRueckversicherungsnummer()
        {
            this.SchreibeNummer(this.Rueckversicherungsnummer, "Rueckversicherungsnummer");
        }
        public void SchreibeWaehrung()
        {
            this.SchreibeNummer(this.Waehrung, "Waehrung");
        }
        public void SchreibeRentenaufschubdauer()
        {
            this.SchreibeString(this.Rentenaufschubdauer, "Rentenaufschubdauer");
        }
        public void SchreibeRentengarantiedauer()
        {
            this.SchreibeString(this.Rentengarantiedauer, "Rentengarantiedauer");
        }
        public void SchreibeBonuskennzeichen()
        {
            this.SchreibeString(this.Bonuskennzeichen, "Bonuskennzeichen");
        }
        public void SchreibeAbschlussFD()
        {
            this.SchreibeString(this.Abschluss_FD, "Abschluss_FD");
        }
        public void SchreibeAbschlussBD()
        {
            this.SchreibeString(this.Abschluss_BD, "Abschluss_BD");
        }
        public void SchreibeAbschlussAGT()
        {
            this.SchreibeString(this.Abschluss_AGT, "Abschluss_AGT");
        }
        public void SchreibeAblauf()
        {
            this.SchreibeString(this.Ablauf, "Ablauf");
        }
        public void SchreibeAblaufBZD()
        {
            this.SchreibeString(this.Ablauf_BZD, "Ablauf_BZD");
        }
        public void SchreibeVerbundnummer()
        {
            this.SchreibeString(this.Verbundnummer, "Verbundnummer");
        }
        /// <summary>
        /// Writes the trailing 117–500 span. Leerbereich is null unless the caller set it.
        /// </summary>
        public void SchreibeLeerbereich()
        {
            this.SchreibeString(this.Leerbereich, "Leerbereich");
        }

        #endregion

    }
}
