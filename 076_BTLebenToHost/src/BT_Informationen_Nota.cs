/*
 * Holds the values of one fixed-width host record that passes the code "1050" and a default length
 * of 500 to BT_LebenHostdatenBasis. Each property carries a BT_ValidAttribute whose MinWert and
 * MaxWert give the first and last position of its slice. The slices follow one another without
 * gaps from position 5 to 500, and no property here covers positions 1 to 4. Numeric slices also
 * set MaxLaenge and MaxNachkommastellen. Each Schreibe method hands one property value and its
 * name to the base class's SchreibeNummer or SchreibeString, so the properties are the only state
 * this class keeps.
 */
using BT_LebenToHost;

namespace BT_LebenToHost
{
    public class BT_Informationen_Nota : BT_LebenHostdatenBasis
    {
        #region Properites

        /// <summary>
        /// Backing value for the text key; stays 0.0 until a caller sets it, and that is the value
        /// SchreibeVariabler_Textschluessel then passes on.
        /// </summary>
        private double m_textschluessel = 0.0;

        /// <summary>
        /// Covers positions 5 and 6, takes whole numbers only (MaxNachkommastellen 0) and allows
        /// MaxLaenge 3.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "5", MaxWert = "6", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Variabler_Textschluessel
        {
            get { return m_textschluessel; }
            set { m_textschluessel = value; }
        }

        /// <summary>
        /// Starts as null rather than an empty string until a caller assigns text.
        /// </summary>
        private string m_text = null;

        /// <summary>
        /// Spans positions 7 through 30, which is 24 positions; as with the other string fields, no
        /// MaxLaenge or decimal rule is given.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "7", MaxWert = "30")]
        public string Variabler_Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        /// <summary>
        /// Backing value for the "Ueberschreiben Plus" amount; the field name is spelled
        /// differently from its property, so search by the property name when tracing uses.
        /// </summary>
        private double m_einloesebeitragege_ueberschreiben_plus = 0.0;

        /// <summary>
        /// First of four Einloesebeitraege amounts in back-to-back five-position slices: 31–35,
        /// 36–40, 41–45 and 46–50. Each allows up to 9 digits with 2 decimal places. Plus and minus
        /// are separate fields, each holding its own amount, rather than one signed value.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "31", MaxWert = "35", MaxLaenge = "9", MaxNachkommastellen = "2")]
        public double Einloesebeitraege_Ueberschreiben_Plus
        {
            get { return m_einloesebeitragege_ueberschreiben_plus; }
            set { m_einloesebeitragege_ueberschreiben_plus = value; }
        }

        private double m_einloesebeitragege_ueberschreiben_minus = 0.0;

        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "36", MaxWert = "40", MaxLaenge = "9", MaxNachkommastellen = "2")]
        public double Einloesebeitraege_Ueberschreiben_Minus
        {
            get { return m_einloesebeitragege_ueberschreiben_minus; }
            set { m_einloesebeitragege_ueberschreiben_minus = value; }
        }

        private double m_einloesebeitragege_korrektur_plus = 0.0;

        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "41", MaxWert = "45", MaxLaenge = "9", MaxNachkommastellen = "2")]
        public double Einloesebeitraege_Korrektur_Plus
        {
            get { return m_einloesebeitragege_korrektur_plus; }
            set { m_einloesebeitragege_korrektur_plus = value; }
        }

        private double m_einloesebeitragege_korrektur_minus = 0.0;

        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "46", MaxWert = "50", MaxLaenge = "9", MaxNachkommastellen = "2")]
        public double Einloesebeitraege_Korrektur_Minus
        {
            get { return m_einloesebeitragege_korrektur_minus; }
            set { m_einloesebeitragege_korrektur_minus = value; }
        }

        /// <summary>
        /// The Nachzahl group repeats the Einloesebeitraege layout one block later, with the same
        /// Ueberschreiben/Korrektur and Plus/Minus split.
        /// </summary>
        private double m_nachzahlbeitraege_ueberschreiben_plus = 0.0;

        /// <summary>
        /// Nachzahl amounts continue the five-position pattern at 51–55, 56–60, 61–65 and 66–70,
        /// with the same 9-digit, 2-decimal limits.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "51", MaxWert = "55", MaxLaenge = "9", MaxNachkommastellen = "2")]
        public double Nachzahl_Ueberschreiben_Plus
        {
            get { return m_nachzahlbeitraege_ueberschreiben_plus; }
            set { m_nachzahlbeitraege_ueberschreiben_plus = value; }
        }

        private double m_nachzahlbeitraege_ueberschreiben_minus = 0.0;

        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "56", MaxWert = "60", MaxLaenge = "9", MaxNachkommastellen = "2")]
        public double Nachzahl_Ueberschreiben_Minus
        {
            get { return m_nachzahlbeitraege_ueberschreiben_minus; }
            set { m_nachzahlbeitraege_ueberschreiben_minus = value; }
        }

        private double m_nachzahlbeitraege_korrektur_plus = 0.0;

        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "61", MaxWert = "65", MaxLaenge = "9", MaxNachkommastellen = "2")]
        public double Nachzahl_Korrektur_Plus
        {
            get { return m_nachzahlbeitraege_korrektur_plus; }
            set { m_nachzahlbeitraege_korrektur_plus = value; }
        }

        private double m_nachzahlbeitraege_korrektur_minus = 0.0;

        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "66", MaxWert = "70", MaxLaenge = "9", MaxNachkommastellen = "2")]
        public double Nachzahl_Korrektur_Minus
        {
            get { return m_nachzahlbeitraege_korrektur_minus; }
            set { m_nachzahlbeitraege_korrektur_minus = value; }
        }

        /// <summary>
        /// The EP group is a third copy of the same four-amount layout.
        /// </summary>
        private double m_nachzahlep_ueberschreiben_plus = 0.0;

        /// <summary>
        /// EP amounts occupy 71–75, 76–80, 81–85 and 86–90, so together the three groups fill
        /// positions 31 to 90 in twelve slices of five positions.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "71", MaxWert = "75", MaxLaenge = "9", MaxNachkommastellen = "2")]
        public double Nachzahl_EP_Ueberschreiben_Plus
        {
            get { return m_nachzahlep_ueberschreiben_plus; }
            set { m_nachzahlep_ueberschreiben_plus = value; }
        }

        private double m_nachzahlep_ueberschreiben_minus = 0.0;

        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "76", MaxWert = "80", MaxLaenge = "9", MaxNachkommastellen = "2")]
        public double Nachzahl_EP_Ueberschreiben_Minus
        {
            get { return m_nachzahlep_ueberschreiben_minus; }
            set { m_nachzahlep_ueberschreiben_minus = value; }
        }

        private double m_nachzahlep_korrektur_plus = 0.0;

        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "81", MaxWert = "85", MaxLaenge = "9", MaxNachkommastellen = "2")]
        public double Nachzahl_EP_Korrektur_Plus
        {
            get { return m_nachzahlep_korrektur_plus; }
            set { m_nachzahlep_korrektur_plus = value; }
        }

        private double m_nachzahlep_korrektur_minus = 0.0;

        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "86", MaxWert = "90", MaxLaenge = "9", MaxNachkommastellen = "2")]
        public double Nachzahl_EP_Korrektur_Minus
        {
            get { return m_nachzahlep_korrektur_minus; }
            set { m_nachzahlep_korrektur_minus = value; }
        }

        private double m_einloesebeitrag_von = 0.0;

        /// <summary>
        /// Positions 91 to 93 with whole numbers only, like the matching Bis field.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "91", MaxWert = "93", MaxLaenge = "5", MaxNachkommastellen = "0")]
        public double Einloesebeitraege_Von
        {
            get { return m_einloesebeitrag_von; }
            set { m_einloesebeitrag_von = value; }
        }

        /// <summary>
        /// Backing value for the upper bound that pairs with Einloesebeitraege_Von; both default to
        /// 0.0.
        /// </summary>
        private double m_einloesebeitrag_bis = 0.0;

        /// <summary>
        /// Positions 94 to 96 with MaxLaenge 5 and whole numbers only, matching the
        /// three-position slice.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "94", MaxWert = "96", MaxLaenge = "5", MaxNachkommastellen = "0")]
        public double Einloesebeitraege_Bis
        {
            get { return m_einloesebeitrag_bis; }
            set { m_einloesebeitrag_bis = value; }
        }

        /// <summary>
        /// Single-character flag, null until set.
        /// </summary>
        private string m_schalter1 = null;

        /// <summary>
        /// Exactly one position, 97; Schalter2 follows at 98.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "97", MaxWert = "97")]
        public string Schalter1
        {
            get { return m_schalter1; }
            set { m_schalter1 = value; }
        }

        private string m_schalter2 = null;

        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "98", MaxWert = "98")]
        public string Schalter2
        {
            get { return m_schalter2; }
            set { m_schalter2 = value; }
        }

        /// <summary>
        /// Two-position filler between the switches and the account amount.
        /// </summary>
        private string m_leerfeld = null;

        /// <summary>
        /// Positions 99 and 100.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "99", MaxWert = "100")]
        public string Leerfeld
        {
            get { return m_leerfeld; }
            set { m_leerfeld = value; }
        }

        /// <summary>
        /// Backing value for the account amount, 0.0 by default.
        /// </summary>
        private double m_ueberschuss_konto = 0.0;

        /// <summary>
        /// Positions 101 to 105, with the same 9-digit, 2-decimal limits as the contribution
        /// amounts.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "101", MaxWert = "105", MaxLaenge = "9", MaxNachkommastellen = "2")]
        public double Ueberschuss_Konto
        {
            get { return m_ueberschuss_konto; }
            set { m_ueberschuss_konto = value; }
        }

        /// <summary>
        /// Backing value for the first condition number; whole numbers only.
        /// </summary>
        private double m_bedingungen1 = 0.0;

        /// <summary>
        /// Four positions, 106 to 109, with MaxLaenge 7 and no decimals; Bedingung2 uses the same
        /// rules at 110 to 113.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "106", MaxWert = "109", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double Bedingung1
        {
            get { return m_bedingungen1; }
            set { m_bedingungen1 = value; }
        }

        private double m_bedingungen2 = 0.0;

        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "110", MaxWert = "113", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double Bedingung2
        {
            get { return m_bedingungen2; }
            set { m_bedingungen2 = value; }
        }

        /// <summary>
        /// Filler for the rest of the record, null by default.
        /// </summary>
        private string m_leerfeld2 = null;

        /// <summary>
        /// Runs from 114 to 500, which is 387 positions, so the last slice ends exactly at the
        /// default record length.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert = "114", MaxWert = "500")]
        public string Leerfeld2
        {
            get { return m_leerfeld2; }
            set { m_leerfeld2 = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Passes the length and the record code "1050" to the base. The default of 500 matches the
        /// last MaxWert of Leerfeld2; a different length would no longer line up with that end
        /// position.
        /// </summary>
        public BT_Informationen_Nota(int laenge = 500):base (laenge, "1050")
        {
            
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each writer below passes the current property value together with the property name
        /// spelled as a string. Keep that string in step with the property if it is renamed.
        /// Numeric properties go through SchreibeNummer and string properties through
        /// SchreibeString.
        /// </summary>
        public void SchreibeVariabler_Textschluessel()
        {
            this.SchreibeNummer(Variabler_Textschluessel, "Variabler_Textschluessel");
        }

        public void SchreibeVariabler_Text()
        {
            this.SchreibeString(Variabler_Text, "Variabler_Text");
        }

        public void SchreibeEinloesebeitraege_Ueberschreiben_Plus()
        {
            this.SchreibeNummer(Einloesebeitraege_Ueberschreiben_Plus, "Einloesebeitraege_Ueberschreiben_Plus");
        }

        public void SchreibeEinloesebeitraege_Ueberschreiben_Minus()
        {
            this.SchreibeNummer(Einloesebeitraege_Ueberschreiben_Minus, "Einloesebeitraege_Ueberschreiben_Minus");
        }

        public void SchreibeEinloesebeitraege_Korrektur_Plus()
        {
            this.SchreibeNummer(Einloesebeitraege_Korrektur_Plus, "Einloesebeitraege_Korrektur_Plus");
        }

        public void SchreibeEinloesebeitraege_Korrektur_Minus()
        {
            this.SchreibeNummer(Einloesebeitraege_Korrektur_Minus, "Einloesebeitraege_Korrektur_Minus");
        }

        /// <summary>
        /// The method name says Nachzahlbeitraege, but it writes the Nachzahl_Ueberschreiben_Plus
        /// property and passes that property's name; the next three methods follow the same
        /// pattern.
        /// </summary>
        public void SchreibeNachzahlbeitraege_Ueberschreiben_Plus()
        {
            this.SchreibeNummer(Nachzahl_Ueberschreiben_Plus, "Nachzahl_Ueberschreiben_Plus");
        }

        public void SchreibeNachzahlbeitraege_Ueberschreiben_Minus()
        {
            this.SchreibeNummer(Nachzahl_Ueberschreiben_Minus, "Nachzahl_Ueberschreiben_Minus");
        }

        public void SchreibeNachzahlbeitraege_Korrektur_Plus()
        {
            this.SchreibeNummer(Nachzahl_Korrektur_Plus, "Nachzahl_Korrektur_Plus");
        }

        public void SchreibeNachzahlbeitraege_Korrektur_Minus()
        {
            this.SchreibeNummer(Nachzahl_Korrektur_Minus, "Nachzahl_Korrektur_Minus");
        }

        public void SchreibeNachzahl_EP_Ueberschreiben_Plus()
        {
            this.SchreibeNummer(Nachzahl_EP_Ueberschreiben_Plus, "Nachzahl_EP_Ueberschreiben_Plus");
        }

        public void SchreibeNachzahl_EP_Ueberschreiben_Minus()
        {
            this.SchreibeNummer(Nachzahl_EP_Ueberschreiben_Minus, "Nachzahl_EP_Ueberschreiben_Minus");
        }

        public void SchreibeNachzahl_EP_Korrektur_Plus()
        {
            this.SchreibeNummer(Nachzahl_EP_Korrektur_Plus, "Nachzahl_EP_Korrektur_Plus");
        }

        public void SchreibeNachzahl_EP_Korrektur_Minus()
        {
            this.SchreibeNummer(Nachzahl_EP_Korrektur_Minus, "Nachzahl_EP_Korrektur_Minus");
        }

        /// <summary>
        /// Writes the whole-number Von value through SchreibeNummer, like the paired Bis writer
        /// that follows.
        /// </summary>
        public void SchreibeEinloeschebeitraege_Von()
        {
            this.SchreibeNummer(Einloesebeitraege_Von, "Einloesebeitraege_Von");
        }

        public void SchreibeEinloeschebeitraege_Bis()
        {
            this.SchreibeNummer(Einloesebeitraege_Bis, "Einloesebeitraege_Bis");
        }

        /// <summary>
        /// The switches and filler fields are strings, so they go through SchreibeString even when
        /// they are only one or two positions wide.
        /// </summary>
        public void SchreibeSchalter1()
        {
            this.SchreibeString(Schalter1, "Schalter1");
        }

        public void SchreibeSchalter2()
        {
            this.SchreibeString(Schalter2, "Schalter2");
        }

        public void SchreibeLeerfeld()
        {
            this.SchreibeString(Leerfeld, "Leerfeld");
        }

        /// <summary>
        /// Numeric, so it goes through SchreibeNummer with its 2-decimal rule taken from the
        /// attribute on Ueberschuss_Konto.
        /// </summary>
        public void SchreibeUeberschuss_Konto()
        {
            this.SchreibeNummer(Ueberschuss_Konto, "Ueberschuss_Konto");
        }

        /// <summary>
        /// Whole-number condition value, written through SchreibeNummer like Bedingung2.
        /// </summary>
        public void SchreibeBedingung1()
        {
            this.SchreibeNummer(Bedingung1, "Bedingung1");
        }

        public void SchreibeBedingung2()
        {
            this.SchreibeNummer(Bedingung2, "Bedingung2");
        }

        /// <summary>
        /// Last writer in the record; it covers the filler slice that ends at position 500.
        /// </summary>
        public void SchreibeLeerfeld2()
        {
            this.SchreibeString(Leerfeld2, "Leerfeld2");
        }

        #endregion
    }
}
