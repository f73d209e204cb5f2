/*
 * Holds one record's values for the base code "1030" and writes them field by field through
 * SchreibeNummer and SchreibeString. The constructor passes the length, 500 unless given, and
 * "1030" to the base. Setters only store, so a value reaches the record only when its Schreibe
 * method runs, reading the property at that moment. The BT_Valid spans run from 5 to 500 without
 * gaps, although the properties are not declared in span order.
 */
using SYRIVO.Net.Global.Serialisierung;

namespace BT_LebenToHost
{
    public class BT_Vereinbarungen : BT_LebenHostdatenBasis
    {
        #region Private Felder
        /// <summary>
        /// Unset doubles start at 0 and unset strings at null, and the writers pass these on
        /// unchanged. Each double goes through SchreibeNummer and each string through
        /// SchreibeString.
        /// </summary>
        private double m_besonderheitenschluessel1;
        private double m_besonderheitenschluessel2;
        private double m_besonderheitenschluessel3;
        private double m_besonderheitenschluessel4;
        private string m_bbe_konto_vorhanden;
        private double m_leistungsabweichung;
        private double m_leistungsabweichung2;
        private string m_fremde_kennziffer;
        private string m_abweichung1;
        private string m_abweichung2;
        private string m_abweichung3;
        private string m_ausnahmeschluessel;
        private string m_steuerkennzeichen;
        private string m_leerfeld;
        #endregion

        #region Öffentliche Eigenschaften
        /// <summary>
        /// The four Besonderheitenschluessel spans are each five wide (5–9, 10–14, 15–19 and
        /// 20–24), all with MaxLaenge 9 and MaxNachkommastellen 0.
        /// </summary>
        [BT_Valid(MinWert = "5", MaxWert = "9", MaxLaenge = "9", MaxNachkommastellen = "0")]
        public double Besonderheitenschluessel1
        {
            get { return m_besonderheitenschluessel1; }
            set { m_besonderheitenschluessel1 = value; }
        }

        [BT_Valid(MinWert = "10", MaxWert = "14", MaxLaenge = "9", MaxNachkommastellen = "0")]
        public double Besonderheitenschluessel2
        {
            get { return m_besonderheitenschluessel2; }
            set { m_besonderheitenschluessel2 = value; }
        }

        [BT_Valid(MinWert = "15", MaxWert = "19", MaxLaenge = "9", MaxNachkommastellen = "0")]
        public double Besonderheitenschluessel3
        {
            get { return m_besonderheitenschluessel3; }
            set { m_besonderheitenschluessel3 = value; }
        }

        [BT_Valid(MinWert = "20", MaxWert = "24", MaxLaenge = "9", MaxNachkommastellen = "0")]
        public double Besonderheitenschluessel4
        {
            get { return m_besonderheitenschluessel4; }
            set { m_besonderheitenschluessel4 = value; }
        }

        /// <summary>
        /// A single position, 25 to 25. Because it is a string, it is written through
        /// SchreibeString.
        /// </summary>
        [BT_Valid(MinWert = "25", MaxWert = "25")]
        public string BBE_Konto_Vorhanden
        {
            get { return m_bbe_konto_vorhanden; }
            set { m_bbe_konto_vorhanden = value; }
        }

        /// <summary>
        /// Two positions, 26 to 27, with MaxLaenge 3. Its companion Leistungsabweichung2 sits at
        /// 52–53, declared at the end of the region.
        /// </summary>
        [BT_Valid(MinWert = "26", MaxWert = "27", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Leistungsabweichung
        {
            get { return m_leistungsabweichung; }
            set { m_leistungsabweichung = value; }
        }

        /// <summary>
        /// Twelve positions, 28 to 39, given as a string property.
        /// </summary>
        [BT_Valid(MinWert = "28", MaxWert = "39")]
        public string Fremde_Kennziffer
        {
            get { return m_fremde_kennziffer; }
            set { m_fremde_kennziffer = value; }
        }
        /// <summary>
        /// Abweichung1 to 3 and Ausnahmeschluessel cover two positions each: 40–41, 42–43, 44–45
        /// and 46–47.
        /// </summary>
        [BT_Valid(MinWert = "40", MaxWert = "41")]
        public string Abweichung1
        {
            get { return m_abweichung1; }
            set { m_abweichung1 = value; }
        }

        [BT_Valid(MinWert = "42", MaxWert = "43")]
        public string Abweichung2
        {
            get { return m_abweichung2; }
            set { m_abweichung2 = value; }
        }

        [BT_Valid(MinWert = "44", MaxWert = "45")]
        public string Abweichung3
        {
            get { return m_abweichung3; }
            set { m_abweichung3 = value; }
        }

        [BT_Valid(MinWert = "46", MaxWert = "47")]
        public string Ausnahmeschluessel
        {
            get { return m_ausnahmeschluessel; }
            set { m_ausnahmeschluessel = value; }
        }

        /// <summary>
        /// Four positions, 48 to 51. In span order the next field is Leistungsabweichung2 at 52–53,
        /// and Leerfeld follows from 54.
        /// </summary>
        [BT_Valid(MinWert = "48", MaxWert = "51")]
        public string Steuerkennzeichen
        {
            get { return m_steuerkennzeichen; }
            set { m_steuerkennzeichen = value; }
        }

        /// <summary>
        /// Starts at 54 rather than 52 because positions 52–53 belong to Leistungsabweichung2,
        /// declared below. Leerfeld spans 447 positions up to 500.
        /// </summary>
        [BT_Valid(MinWert = "54", MaxWert = "500")]
        public string Leerfeld
        {
            get { return m_leerfeld; }
            set { m_leerfeld = value; }
        }

        /// <summary>
        /// Declared after Leerfeld but placed before it at 52–53. Because declaration order differs
        /// from span order here, the MinWert/MaxWert numbers, not a property's place in the file,
        /// show where a field sits.
        /// </summary>
        [BT_Valid(MinWert = "52", MaxWert = "53", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Leistungsabweichung2
        {
            get { return m_leistungsabweichung2; }
            set { m_leistungsabweichung2 = value; }
        }
        #endregion

        // *************** Schreiben ****************
        public BT_Vereinbarungen(int Laenge = 500)
            : base(Laenge, "1030")
        {
        }

        #region Öffentliche Methoden
        /// <summary>
        /// Each writer passes the current property value and a literal identical to the property's
        /// name. Calling a writer before its property is set passes 0 for numbers and null for
        /// strings.
        /// </summary>
        public void SchreibeBesonderheitenschluessel1()
        {
            this.SchreibeNummer(this.Besonderheitenschluessel1, "Besonderheitenschluessel1");
        }

        public void SchreibeBesonderheitenschluessel2()
        {
            this.SchreibeNummer(this.Besonderheitenschluessel2, "Besonderheitenschluessel2");
        }

        public void SchreibeBesonderheitenschluessel3()
        {
            this.SchreibeNummer(this.Besonderheitenschluessel3, "Besonderheitenschluessel3");
        }

        public void SchreibeBesonderheitenschluessel4()
        {
            this.SchreibeNummer(this.Besonderheitenschluessel4, "Besonderheitenschluessel4");
        }

        public void SchreibeBBE_Konto_Vorhanden()
        {
            this.SchreibeString(this.BBE_Konto_Vorhanden, "BBE_Konto_Vorhanden");
        }

        public void SchreibeLeistungsabweichung()
        {
            this.SchreibeNummer(this.Leistungsabweichung, "Leistungsabweichung");
        }

        /// <summary>
        /// In the method list this writer sits right after SchreibeLeistungsabweichung, unlike the
        /// property declarations, where Leistungsabweichung2 comes last.
        /// </summary>
        public void SchreibeLeistungsabweichung2()
        {
            this.SchreibeNummer(this.Leistungsabweichung2, "Leistungsabweichung2");
        }

        public void SchreibeFremde_Kennziffer()
        {
            this.SchreibeString(this.Fremde_Kennziffer, "Fremde_Kennziffer");
        }

        public void SchreibeAbweichung1()
        {
            this.SchreibeString(this.Abweichung1, "Abweichung1");
        }
        public void SchreibeAbweichung2()
        {
            this.SchreibeString(this.Abweichung2, "Abweichung2");
        }

        public void SchreibeAbweichung3()
        {
            this.SchreibeString(this.Abweichung3, "Abweichung3");
        }

        public void SchreibeAusnahmeschluessel()
        {
            this.SchreibeString(this.Ausnahmeschluessel, "Ausnahmeschluessel");
        }

        public void SchreibeSteuerkennzeichen()
        {
            this.SchreibeString(this.Steuerkennzeichen, "Steuerkennzeichen");
        }

        /// <summary>
        /// Leerfeld is null unless the caller set it, so calling this writer first passes null to
        /// SchreibeString.
        /// </summary>
        public void SchreibeLeerfeld()
        {
            this.SchreibeString(this.Leerfeld, "Leerfeld");
        }
        #endregion

    }
}
