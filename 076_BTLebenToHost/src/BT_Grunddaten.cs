/*
 * Maps one fixed-width record to typed properties: every property carries a BT_ValidAttribute
 * giving its start and end position, and the spans run back to back from position 5 to position
 * 500. Setters only store values in private fields, and nothing is formatted until a caller
 * invokes the matching Schreibe method. Each Schreibe method hands the current value and the
 * property's name as a literal to SchreibeString or SchreibeNummer. String properties go to
 * SchreibeString; the seven double properties go to SchreibeNummer, and only their attributes also
 * carry MaxLaenge and MaxNachkommastellen. Callers therefore set properties first and then call
 * the Schreibe methods for the fields they want written.
 */
using SYRIVO.Net.Global.Serialisierung;

namespace BT_LebenToHost
{
    // BT_ValidAttribute:
    // MinWert = Anfangsposition
    // MaxWert = Endposition des Feldes, 
    // nur bei nummerischen Feldern:
    // MaxLaenge bestimmt die LÄNGE des gesamten Zahlenfeldes INKLUSIVE des Kommas, wenn vorhanden!
    // MaxNachkommastellen bestimmt die NACHKOMMASTELLEN des Albatros-Formates

    /// <summary>
    /// Von AG-Geraden
    /// </summary>
    public class BT_Grunddaten : BT_LebenHostdatenBasis
    {
        /// <summary>
        /// Passes laenge and the fixed string "1000" to the base constructor unchanged. With the
        /// default of 500, the length equals the highest end position declared below, since
        /// Spezialverarbeitung ends at 500. A smaller laenge is accepted here without any check
        /// against those positions.
        /// </summary>
        public BT_Grunddaten(int laenge = 500)
            : base(laenge, "1000")
        {
        }

        /// <summary>
        /// bei AH Geraden
        /// </summary>
        #region Attribute
        private string m_posteingangsnummer;
        /// <summary>
        /// Backing fields are plain strings except seven doubles for the numeric properties. Unset
        /// strings stay null and unset doubles stay 0.0, and those defaults are what the Schreibe
        /// methods pass on if a caller skips a setter.
        /// </summary>
        private string m_termin;
        private string m_versicherungsscheinnummer;
        private string m_arbeitsschluessel;
        private string m_annahmedatum;
        private string m_inkassostelle_FD;
        private string m_inkassostelle_BD;
        private string m_inkassostelle_AGT;
        private string m_betreuungsstelle_FD;
        private string m_betreuungsstelle_BD;
        private string m_betreuungsstelle_AGT;
        private string m_beginn;
        private string m_tarif;
        private string m_zahlweg;
        private string m_artdesgeschaftes1;
        private string m_artdesgeschaftes2;
        private string m_artdesgeschaftes3;
        private string m_artdesgeschaftes4;
        private string m_versicherungssumme;
        private string m_bestandsart;
        private string m_konzerges;
        /// <summary>
        /// Backs the property Stufe, whose name differs from this field's, so searching for the
        /// property name will not find this field.
        /// </summary>
        private string m_stufefuertarfkennzeichen;  
        private string m_mindesttodsumme;
        private string m_kennzeichenBUZ;
        private string m_auslaenderbericht;
        private string m_besonderevereinbarung;
        private string m_zusatzerklaerungBUZ;
        private string m_streichung;
        private string m_unterschriften;
        private string m_gesellschaftrentenversicherung;
        private string m_betriebaltersversorgung;
        /// <summary>
        /// The first numeric backing field. Its span sits directly after the one-character
        /// BetriebAltersversorgung field, and the same one-character-then-amount layout repeats for
        /// SonstigeQuellen, Zusatzversorgung, Einkommensnachweise and Nettoeinkommen.
        /// </summary>
        private double m_hoehebetriebaltersversorgung;
        private string m_sonstigequellen;
        private double m_hoehesonstigequellen;
        private string m_zusatzversorgung;
        private double m_hoehezusatzversorgung;
        private string m_einkommensnachweise;
        private double m_jahreseinkommen;
        private string m_nettoeinkommen;
        private double m_prozentsatz;
        private string m_tarifbezeichnung;
        private string m_nas_nummer;
        private string m_korrespondenznummer;
        private string m_abrufphase;
        private string m_herkunftskennzeichen;
        private string m_policierungsdatum;
        private string m_fondmixnummer;
        private string m_arbeitgebernummer;
        private string m_zustellkennzeichen;
        private string m_empfaengerkennzeichen;
        private string m_anzahlkopien;
        private string m_zusatzversicherung97;
        private string m_bp;
        private string m_identifikation;
        private string m_tarifart;
        private string m_beratungsprotokoll;
        private string m_kennzeichenPRZ;
        private string m_textschluessel;
        private string m_text;
        /// <summary>
        /// m_laz backs LAZKennzeichen and m_tkz below backs TarifKennzeichen; both field names are
        /// shorter than their properties.
        /// </summary>
        private string m_laz;
        /// <summary>
        /// GesamteVSU and Einmalzahlung are the only numeric values whose attributes allow decimals
        /// (MaxNachkommastellen 2); every other double declares 0.
        /// </summary>
        private double m_gesamtevsu;
        private double m_einmalzahlung;
        private string m_tkz;
        private string m_dauerantrag;
        private string m_abrufphasezweistellig;
        private string m_recherche_bericht;
        private string m_freibereich;
        private string m_spezialverarbeitung;


        #endregion

        /// <summary>
        /// Posteingangsnummer (wie oberer Haken in Akte)
        /// </summary>
        [BT_ValidAttribute(MinWert = "5", MaxWert = "16")]
        public string Posteingangsnummer
        {
            // The span 5 to 16 holds twelve characters. No property in this class claims positions
            // 1 to 4, so the first declared span starts at 5.
            get { return m_posteingangsnummer; }
            set { m_posteingangsnummer = value; }
        }

        /// <summary>
        /// Termin (Wann letztes Mal in Antragsakte zu sehen)
        /// </summary>
        [BT_ValidAttribute(MinWert = "17", MaxWert = "22")]
        public string Termin
        {
            // Positions 17 to 22 give six characters. The spans in this class run from 5 to 500
            // with no gap and no overlap, so widening one span means moving every later MinWert
            // and MaxWert by the same amount.
            get { return m_termin; }
            set { m_termin = value; }
        }

        /// <summary>
        /// Twelve characters at 23 to 34, the same width as Posteingangsnummer.
        /// </summary>
        [BT_ValidAttribute(MinWert = "23", MaxWert = "34")]
        public string Versicherungsscheinnummer
        {
            get { return m_versicherungsscheinnummer; }
            set { m_versicherungsscheinnummer = value; }
        }

        /// <summary>
        /// Three characters at 35 to 37.
        /// </summary>
        [BT_ValidAttribute(MinWert = "35", MaxWert = "37")]
        public string Arbeitsschluessel
        {
            get { return m_arbeitsschluessel; }
            set { m_arbeitsschluessel = value; }
        }

        /// <summary>
        /// Six characters at 38 to 43, narrower than the eight-character Policierungsdatum at 171
        /// to 178.
        /// </summary>
        [BT_ValidAttribute(MinWert = "38", MaxWert = "43")]
        public string Annahmedatum
        {
            get { return m_annahmedatum; }
            set { m_annahmedatum = value; }
        }

        /// <summary>
        /// Inkassostelle and Betreuungsstelle use identical widths of 3, 2 and 4 characters for FD,
        /// BD and AGT, filling 44 to 52 and 53 to 61.
        /// </summary>
        [BT_ValidAttribute(MinWert = "44", MaxWert = "46")]
        public string Inkassostelle_FD {
            get { return m_inkassostelle_FD; }
            set { m_inkassostelle_FD = value; }
        }

        [BT_ValidAttribute(MinWert = "47", MaxWert = "48")]
        public string Inkassostelle_BD
        {
            get { return m_inkassostelle_BD; }
            set { m_inkassostelle_BD = value; }
        }

        [BT_ValidAttribute(MinWert = "49", MaxWert = "52")]
        public string Inkassostelle_AGT
        {
            get { return m_inkassostelle_AGT; }
            set { m_inkassostelle_AGT = value; }
        }

        [BT_ValidAttribute(MinWert = "53", MaxWert = "55")]
        public string Betreuungsstelle_FD
        {
            get { return m_betreuungsstelle_FD; }
            set { m_betreuungsstelle_FD = value; }
        }

        [BT_ValidAttribute(MinWert = "56", MaxWert = "57")]
        public string Betreuungsstelle_BD
        {
            get { return m_betreuungsstelle_BD; }
            set { m_betreuungsstelle_BD = value; }
        }

        [BT_ValidAttribute(MinWert = "58", MaxWert = "61")]
        public string Betreuungsstelle_AGT
        {
            get { return m_betreuungsstelle_AGT; }
            set { m_betreuungsstelle_AGT = value; }
        }

        /// <summary>
        /// Beginn, Tarif and Zahlweg each take four characters, together covering 62 to 73.
        /// </summary>
        [BT_ValidAttribute(MinWert = "62", MaxWert = "65")]
        public string Beginn
        {
            get { return m_beginn; }
            set { m_beginn = value; }
        }

        [BT_ValidAttribute(MinWert = "66", MaxWert = "69")]
        public string Tarif
        {
            get { return m_tarif; }
            set { m_tarif = value; }
        }

        [BT_ValidAttribute(MinWert = "70", MaxWert = "73")]
        public string Zahlweg
        {
            get { return m_zahlweg; }
            set { m_zahlweg = value; }
        }

        /// <summary>
        /// ArtDesGeschaeftes1 to 4 each take two characters, filling 74 to 81 in numeric order.
        /// </summary>
        [BT_ValidAttribute(MinWert = "74", MaxWert = "75")]
        public string ArtDesGeschaeftes1
        {
            get { return m_artdesgeschaftes1; }
            set { m_artdesgeschaftes1 = value; }
        }

        [BT_ValidAttribute(MinWert = "76", MaxWert = "77")]
        public string ArtDesGeschaeftes2
        {
            get { return m_artdesgeschaftes2; }
            set { m_artdesgeschaftes2 = value; }
        }

        [BT_ValidAttribute(MinWert = "78", MaxWert = "79")]
        public string ArtDesGeschaeftes3
        {
            get { return m_artdesgeschaftes3; }
            set { m_artdesgeschaftes3 = value; }
        }

        [BT_ValidAttribute(MinWert = "80", MaxWert = "81")]
        public string ArtDesGeschaeftes4
        {
            get { return m_artdesgeschaftes4; }
            set { m_artdesgeschaftes4 = value; }
        }

        /// <summary>
        /// Seven characters at 82 to 88. This value is held as a string and written through
        /// SchreibeString, unlike the double-valued amounts further down.
        /// </summary>
        [BT_ValidAttribute(MinWert = "82", MaxWert = "88")]
        public string Versicherungssumme
        {
            get { return m_versicherungssumme; }
            set { m_versicherungssumme = value; }
        }

        /// <summary>
        /// Bestandsart and Konzerges each take two characters, 89 to 92.
        /// </summary>
        [BT_ValidAttribute(MinWert = "89", MaxWert = "90")]
        public string Bestandsart
        {
            get { return m_bestandsart; }
            set { m_bestandsart = value; }
        }

        [BT_ValidAttribute(MinWert = "91", MaxWert = "92")]
        public string Konzerges
        {
            get { return m_konzerges; }
            set { m_konzerges = value; }
        }

        /// <summary>
        /// A single position at 93; MinWert equal to MaxWert marks a one-character field, as with
        /// every field from 99 to 105.
        /// </summary>
        [BT_ValidAttribute(MinWert = "93", MaxWert = "93")]
        public string Stufe
        {
            get { return m_stufefuertarfkennzeichen; }
            set { m_stufefuertarfkennzeichen = value; }
        }

        /// <summary>
        /// Three characters at 94 to 96, followed by the two-character KennzeichenBUZ at 97 to 98.
        /// </summary>
        [BT_ValidAttribute(MinWert = "94", MaxWert = "96")]
        public string MindestTodSumme
        {
            get { return m_mindesttodsumme; }
            set { m_mindesttodsumme = value; }
        }

        [BT_ValidAttribute(MinWert = "97", MaxWert = "98")]
        public string KennzeichenBUZ
        {
            get { return m_kennzeichenBUZ; }
            set { m_kennzeichenBUZ = value; }
        }

        [BT_ValidAttribute(MinWert = "99", MaxWert = "99")]
        public string Auslaenderbericht
        {
            get { return m_auslaenderbericht; }
            set { m_auslaenderbericht = value; }
        }

        [BT_ValidAttribute(MinWert = "100", MaxWert = "100")]
        public string BesondereVereinbarung
        {
            get { return m_besonderevereinbarung; }
            set { m_besonderevereinbarung = value; }
        }

        [BT_ValidAttribute(MinWert = "101", MaxWert = "101")]
        public string ZusatzerklaerungBUZ
        {
            get { return m_zusatzerklaerungBUZ; }
            set { m_zusatzerklaerungBUZ = value; }
        }

        [BT_ValidAttribute(MinWert = "102", MaxWert = "102")]
        public string Streichung
        {
            get { return m_streichung; }
            set { m_streichung = value; }
        }

        [BT_ValidAttribute(MinWert = "103", MaxWert = "103")]
        public string Unterschriften
        {
            get { return m_unterschriften; }
            set { m_unterschriften = value; }
        }

        [BT_ValidAttribute(MinWert = "104", MaxWert = "104")]
        public string GesRentenversicherung
        {
            get { return m_gesellschaftrentenversicherung; }
            set { m_gesellschaftrentenversicherung = value; }
        }

        [BT_ValidAttribute(MinWert = "105", MaxWert = "105")]
        public string BetriebAltersversorgung
        {
            get { return m_betriebaltersversorgung; }
            set { m_betriebaltersversorgung = value; }
        }

        /// <summary>
        /// The positional span 106 to 109 covers four positions, while MaxLaenge allows seven with
        /// no decimals. Neither attribute value is computed from the other here, so both must be
        /// edited explicitly.
        /// </summary>
        [BT_ValidAttribute(MinWert = "106", MaxWert = "109", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double HoeheBetrAltersversorgung
        {
            get { return m_hoehebetriebaltersversorgung; }
            set { m_hoehebetriebaltersversorgung = value; }
        }

        [BT_ValidAttribute(MinWert = "110", MaxWert = "110")]
        public string SonstigeQuellen
        {
            get { return m_sonstigequellen; }
            set { m_sonstigequellen = value; }
        }

        [BT_ValidAttribute(MinWert = "111", MaxWert = "114", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double HoeheSonstigequellen
        {
            get { return m_hoehesonstigequellen; }
            set { m_hoehesonstigequellen = value; }
        }

        [BT_ValidAttribute(MinWert = "115", MaxWert = "115")]
        public string Zusatzversorgung
        {
            get { return m_zusatzversorgung; }
            set { m_zusatzversorgung = value; }
        }

        [BT_ValidAttribute(MinWert = "116", MaxWert = "119", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double HoeheZusatzversorgung
        {
            get { return m_hoehezusatzversorgung; }
            set { m_hoehezusatzversorgung = value; }
        }

        [BT_ValidAttribute(MinWert = "120", MaxWert = "120")]
        public string Einkommensnachweise
        {
            get { return m_einkommensnachweise; }
            set { m_einkommensnachweise = value; }
        }

        [BT_ValidAttribute(MinWert = "121", MaxWert = "124", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double Jahreseinkommen
        {
            get { return m_jahreseinkommen; }
            set { m_jahreseinkommen = value; }
        }

        [BT_ValidAttribute(MinWert = "125", MaxWert = "125")]
        public string Nettoeinkommen
        {
            get { return m_nettoeinkommen; }
            set { m_nettoeinkommen = value; }
        }

        /// <summary>
        /// Two positions, 126 to 127, with MaxLaenge 3 and no decimals.
        /// </summary>
        [BT_ValidAttribute(MinWert = "126", MaxWert = "127", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Prozentsatz
        {
            get { return m_prozentsatz; }
            set { m_prozentsatz = value; }
        }

        /// <summary>
        /// Twenty characters, 128 to 147.
        /// </summary>
        [BT_ValidAttribute(MinWert = "128", MaxWert = "147")]
        public string Tarifbezeichnung
        {
            get { return m_tarifbezeichnung; }
            set { m_tarifbezeichnung = value; }
        }

        /// <summary>
        /// Nine characters, 148 to 156.
        /// </summary>
        [BT_ValidAttribute(MinWert = "148", MaxWert = "156")]
        public string NASNummer
        {
            get { return m_nas_nummer; }
            set { m_nas_nummer = value; }
        }

        /// <summary>
        /// Twelve characters, 157 to 168.
        /// </summary>
        [BT_ValidAttribute(MinWert = "157", MaxWert = "168")]
        public string Korrespondenznummer
        {
            get { return m_korrespondenznummer; }
            set { m_korrespondenznummer = value; }
        }

        [BT_ValidAttribute(MinWert = "169", MaxWert = "169")]
        public string Abrufphase
        {
            get { return m_abrufphase; }
            set { m_abrufphase = value; }
        }

        [BT_ValidAttribute(MinWert = "170", MaxWert = "170")]
        public string Herkunftskennzeichen
        {
            get { return m_herkunftskennzeichen; }
            set { m_herkunftskennzeichen = value; }
        }

        /// <summary>
        /// Eight characters, 171 to 178.
        /// </summary>
        [BT_ValidAttribute(MinWert = "171", MaxWert = "178")]
        public string Policierungsdatum
        {
            get { return m_policierungsdatum; }
            set { m_policierungsdatum = value; }
        }

        /// <summary>
        /// Six characters, 179 to 184; Arbeitgebernummer follows with seven at 185 to 191.
        /// </summary>
        [BT_ValidAttribute(MinWert = "179", MaxWert = "184")]
        public string Fondmixnummer
        {
            get { return m_fondmixnummer; }
            set { m_fondmixnummer = value; }
        }

        [BT_ValidAttribute(MinWert = "185", MaxWert = "191")]
        public string Arbeitgebernummer
        {
            get { return m_arbeitgebernummer; }
            set { m_arbeitgebernummer = value; }
        }

        /// <summary>
        /// Nine consecutive one-character fields, from Zustellkennzeichen to KennzeichenPRZ, fill
        /// 192 to 200.
        /// </summary>
        [BT_ValidAttribute(MinWert = "192", MaxWert = "192")]
        public string Zustellkennzeichen
        {
            get { return m_zustellkennzeichen; }
            set { m_zustellkennzeichen = value; }
        }

        [BT_ValidAttribute(MinWert = "193", MaxWert = "193")]
        public string Empfaengerkennzeichen
        {
            get { return m_empfaengerkennzeichen; }
            set { m_empfaengerkennzeichen = value; }
        }

        [BT_ValidAttribute(MinWert = "194", MaxWert = "194")]
        public string AnzahlKopien
        {
            get { return m_anzahlkopien; }
            set { m_anzahlkopien = value; }
        }

        [BT_ValidAttribute(MinWert = "195", MaxWert = "195")]
        public string Zusatzversicherung97
        {
            get { return m_zusatzversicherung97; }
            set { m_zusatzversicherung97 = value; }
        }

        [BT_ValidAttribute(MinWert = "196", MaxWert = "196")]
        public string BP
        {
            get { return m_bp; }
            set { m_bp = value; }
        }

        [BT_ValidAttribute(MinWert = "197", MaxWert = "197")]
        public string Identifikation
        {
            get { return m_identifikation; }
            set { m_identifikation = value; }
        }

        [BT_ValidAttribute(MinWert = "198", MaxWert = "198")]
        public string Tarifart
        {
            get { return m_tarifart; }
            set { m_tarifart = value; }
        }

        [BT_ValidAttribute(MinWert = "199", MaxWert = "199")]
        public string Beratungsprotokoll
        {
            get { return m_beratungsprotokoll; }
            set { m_beratungsprotokoll = value; }
        }

        [BT_ValidAttribute(MinWert = "200", MaxWert = "200")]
        public string KennzeichenPRZ
        {
            get { return m_kennzeichenPRZ; }
            set { m_kennzeichenPRZ = value; }
        }

        /// <summary>
        /// Four characters at 201 to 204, immediately followed by the longest text span before
        /// Spezialverarbeitung.
        /// </summary>
        [BT_ValidAttribute(MinWert = "201", MaxWert = "204")]
        public string TextSchluessel
        {
            get { return m_textschluessel; }
            set { m_textschluessel = value; }
        }

        /// <summary>
        /// Seventy-four characters, 205 to 278.
        /// </summary>
        [BT_ValidAttribute(MinWert = "205", MaxWert = "278")]
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        /// <summary>
        /// Two characters, 279 to 280.
        /// </summary>
        [BT_ValidAttribute(MinWert = "279", MaxWert = "280")]
        public string LAZKennzeichen
        {
            get { return m_laz; }
            set { m_laz = value; }
        }

        /// <summary>
        /// Five positions, 281 to 285, against a MaxLaenge of 9 with two decimals; Einmalzahlung
        /// repeats exactly this shape at 286 to 290.
        /// </summary>
        [BT_ValidAttribute(MinWert = "281", MaxWert = "285", MaxLaenge = "9", MaxNachkommastellen = "2")]
        public double GesamteVSU
        {
            get { return m_gesamtevsu; }
            set { m_gesamtevsu = value; }
        }

        [BT_ValidAttribute(MinWert = "286", MaxWert = "290", MaxLaenge = "9", MaxNachkommastellen = "2")]
        public double Einmalzahlung
        {
            get { return m_einmalzahlung; }
            set { m_einmalzahlung = value; }
        }

        /// <summary>
        /// Six characters at 291 to 296, stored in m_tkz.
        /// </summary>
        [BT_ValidAttribute(MinWert = "291", MaxWert = "296")]
        public string TarifKennzeichen
        {
            get { return m_tkz; }
            set { m_tkz = value; }
        }

        [BT_ValidAttribute(MinWert = "297", MaxWert = "297")]
        public string Dauerantrag
        {
            get { return m_dauerantrag; }
            set { m_dauerantrag = value; }
        }

        /// <summary>
        /// Two characters at 298 to 299. This field is separate from the one-character Abrufphase
        /// at 169 and has its own backing field.
        /// </summary>
        [BT_ValidAttribute(MinWert = "298", MaxWert = "299")]
        public string Abrufphase2
        {
            get { return m_abrufphasezweistellig; }
            set { m_abrufphasezweistellig = value; }
        }

        [BT_ValidAttribute(MinWert = "300", MaxWert = "300")]
        public string RechercheBericht
        {
            get { return m_recherche_bericht; }
            set { m_recherche_bericht = value; }
        }

        /// <summary>
        /// Two hundred characters, 301 to 500. Its end position equals the constructor's default
        /// length, so this span closes the layout.
        /// </summary>
        [BT_ValidAttribute(MinWert = "301", MaxWert = "500")]
        public string Spezialverarbeitung
        {
            get { return m_spezialverarbeitung; }
            set { m_spezialverarbeitung = value; }
        }
        
        /// <summary>
        /// Each Schreibe method reads its property at call time, so the setter must run first. The
        /// second argument is a string literal equal to the property name rather than nameof, so
        /// renaming a property leaves this literal unchanged.
        /// </summary>
        public void SchreibePosteingangsnummer()
        {
            SchreibeString(Posteingangsnummer, "Posteingangsnummer");
        }

        public void SchreibeTermin()
        {
            SchreibeString(Termin, "Termin");
        }

        public void SchreibeVersicherungsscheinnummer()
        {
            SchreibeString(Versicherungsscheinnummer, "Versicherungsscheinnummer");
        }

        public void SchreibeArbeitsschluessel()
        {
            SchreibeString(Arbeitsschluessel, "Arbeitsschluessel");
        }

        public void SchreibeAnnahmedatum()
        {
            SchreibeString(Annahmedatum, "Annahmedatum");
        }

        public void SchreibeInkassostelleFD()
        {
            // The literal keeps the underscore of the property name Inkassostelle_FD, although the
            // method name drops it; the Inkasso and Betreuung methods below follow the same
            // pattern.
            SchreibeString(Inkassostelle_FD, "Inkassostelle_FD");
        }

        public void SchreibeInkassostelleBD()
        {
            SchreibeString(Inkassostelle_BD, "Inkassostelle_BD");
        }

        public void SchreibeInkassostelleAGT()
        {
            SchreibeString(Inkassostelle_AGT, "Inkassostelle_AGT");
        }

        public void SchreibeBetreuungsstelleFD()
        {
            SchreibeString(Betreuungsstelle_FD, "Betreuungsstelle_FD");
        }

        public void SchreibeBetreuungsstelleBD()
        {
            SchreibeString(Betreuungsstelle_BD, "Betreuungsstelle_BD");
        }

        public void SchreibeBetreuungsstelleAGT()
        {
            SchreibeString(Betreuungsstelle_AGT, "Betreuungsstelle_AGT");
        }

        public void SchreibeBeginn()
        {
            SchreibeString(Beginn, "Beginn");
        }

        public void SchreibeTarif()
        {
            SchreibeString(Tarif, "Tarif");
        }

        public void SchreibeZahlweg()
        {
            SchreibeString(Zahlweg, "Zahlweg");
        }

        /// <summary>
        /// The spelling of this method name differs from the property's, as with SchreibeKonerges
        /// below. The property read and the literal passed both use the property's spelling.
        /// </summary>
        public void SchreibeArtDesGescheaftes1()
        {
            SchreibeString(ArtDesGeschaeftes1, "ArtDesGeschaeftes1");
        }

        public void SchreibeArtDesGeschaeftes2()
        {
            SchreibeString(ArtDesGeschaeftes2, "ArtDesGeschaeftes2");
        }

        public void SchreibeArtDesGescheaftes3()
        {
            SchreibeString(ArtDesGeschaeftes3, "ArtDesGeschaeftes3");
        }

        public void SchreibeArtDesGeschaeftes4()
        {
            SchreibeString(ArtDesGeschaeftes4, "ArtDesGeschaeftes4");
        }

        public void SchreibeVersicherungssumme()
        {
            SchreibeString(Versicherungssumme, "Versicherungssumme");
        }

        public void SchreibeBestandsart()
        {
            SchreibeString(Bestandsart, "Bestandsart");
        }

        public void SchreibeKonerges()
        {
            SchreibeString(Konzerges, "Konzerges");
        }

        public void SchreibeStufe()
        {
            SchreibeString(Stufe, "Stufe");
        }

        public void SchreibeMindestTodSumme()
        {
            SchreibeString(MindestTodSumme, "MindestTodSumme");
        }

        public void SchreibeKennzeichenBUZ()
        {
            SchreibeString(KennzeichenBUZ, "KennzeichenBUZ");
        }

        public void SchreibeAuslaenderbericht()
        {
            SchreibeString(Auslaenderbericht, "Auslaenderbericht");
        }

        public void SchreibeBesondereVereinbarung()
        {
            SchreibeString(BesondereVereinbarung, "BesondereVereinbarung");
        }

        public void SchreibeZusatzerklaerungBUZ()
        {
            SchreibeString(ZusatzerklaerungBUZ, "ZusatzerklaerungBUZ");
        }

        public void SchreibeStreichung()
        {
            SchreibeString(Streichung, "Streichung");
        }

        public void SchreibeUnterschriften()
        {
            SchreibeString(Unterschriften, "Unterschriften");
        }

        public void SchreibeGesRentenversicherung()
        {
            SchreibeString(GesRentenversicherung, "GesRentenversicherung");
        }

        public void SchreibeBetriebAlterversorgung()
        {
            SchreibeString(BetriebAltersversorgung, "BetriebAltersversorgung");
        }

        /// <summary>
        /// This is the first SchreibeNummer call. Every double property goes through SchreibeNummer
        /// and every string property through SchreibeString, so changing a property's type also
        /// means switching the call here.
        /// </summary>
        public void SchreibeHoeheBetriebAlterversorgung()
        {
            SchreibeNummer(HoeheBetrAltersversorgung, "HoeheBetrAltersversorgung");
        }

        public void SchreibeSonstigeQuellen()
        {
            SchreibeString(SonstigeQuellen, "SonstigeQuellen");
        }

        public void SchreibeHoeheSonstigequellen()
        {
            SchreibeNummer(HoeheSonstigequellen, "HoeheSonstigequellen");
        }

        public void SchreibeZusatzversorgung()
        {
            SchreibeString(Zusatzversorgung, "Zusatzversorgung");
        }

        public void SchreibeHoeheZusatzversorgung()
        {
            SchreibeNummer(HoeheZusatzversorgung, "HoeheZusatzversorgung");
        }

        public void SchreibeEinkommensnachweise()
        {
            SchreibeString(Einkommensnachweise, "Einkommensnachweise");
        }

        public void SchreibeJahreseinkommen()
        {
            // Passes a double, so an unset Jahreseinkommen arrives as 0.0 rather than as an absent
            // value.
            SchreibeNummer(Jahreseinkommen, "Jahreseinkommen");
        }

        public void SchreibeNettoeinkommen()
        {
            SchreibeString(Nettoeinkommen, "Nettoeinkommen");
        }

        public void SchreibeProzentsatz()
        {
            // Prozentsatz is a double, so a value such as 12.5 reaches SchreibeNummer unrounded,
            // even though the attribute declares no decimals. How the fraction is handled depends
            // on SchreibeNummer.
            SchreibeNummer(Prozentsatz, "Prozentsatz");
        }

        public void SchreibeTarifbezeichnung()
        {
            SchreibeString(Tarifbezeichnung, "Tarifbezeichnung");
        }

        public void SchreibeNASNummer()
        {
            SchreibeString(NASNummer, "NASNummer");
        }

        public void SchreibeKorrespondenznummer()
        {
            SchreibeString(Korrespondenznummer, "Korrespondenznummer");
        }

        public void SchreibeAbrufphase()
        {
            SchreibeString(Abrufphase, "Abrufphase");
        }

        public void SchreibeHerkunftskennzeichen()
        {
            SchreibeString(Herkunftskennzeichen, "Herkunftskennzeichen");
        }

        public void SchreibePolicierungsdatum()
        {
            SchreibeString(Policierungsdatum, "Policierungsdatum");
        }

        public void SchreibeFondmixnummer()
        {
            SchreibeString(Fondmixnummer, "Fondmixnummer");
        }

        public void SchreibeArbeitgebernummer()
        {
            SchreibeString(Arbeitgebernummer, "Arbeitgebernummer");
        }

        public void SchreibeZustellkennzeichen()
        {
            SchreibeString(Zustellkennzeichen, "Zustellkennzeichen");
        }

        public void SchreibeEmpfaengerkennzeichen()
        {
            SchreibeString(Empfaengerkennzeichen, "Empfaengerkennzeichen");
        }

        public void SchreibeAnzahlKopien()
        {
            SchreibeString(AnzahlKopien, "AnzahlKopien");
        }

        public void SchreibeZusatzversicherung97()
        {
            SchreibeString(Zusatzversicherung97, "Zusatzversicherung97");
        }

        public void SchreibeBP()
        {
            SchreibeString(BP, "BP");
        }

        public void SchreibeIdentifikation()
        {
            SchreibeString(Identifikation, "Identifikation");
        }

        public void SchreibeTarifart()
        {
            SchreibeString(Tarifart, "Tarifart");
        }

        public void SchreibeBeratungsprotokoll()
        {
            SchreibeString(Beratungsprotokoll, "Beratungsprotokoll");
        }

        public void SchreibeKennzeichenPRZ()
        {
            SchreibeString(KennzeichenPRZ, "KennzeichenPRZ");
        }

        public void SchreibeTextSchluessel()
        {
            SchreibeString(TextSchluessel, "TextSchluessel");
        }

        public void SchreibeText()
        {
            SchreibeString(Text, "Text");
        }

        public void SchreibeLAZKennzeichen()
        {
            SchreibeString(LAZKennzeichen, "LAZKennzeichen");
        }

        /// <summary>
        /// From here the method order departs from position order: Dauerantrag (297) and
        /// TarifKennzeichen (291 to 296) come before GesamteVSU (281 to 285). Nothing in this class
        /// ties a method's place in the file to a position.
        /// </summary>
        public void SchreibeDauerantrag()
        {
            SchreibeString(Dauerantrag, "Dauerantrag");
        }

        public void SchreibeTarifKennzeichen()
        {
            SchreibeString(TarifKennzeichen, "TarifKennzeichen");
        }

        public void SchreibeGesamteVSU()
        {
            // Of the seven SchreibeNummer calls, this one and Einmalzahlung are the two whose
            // attributes allow two decimal places.
            SchreibeNummer(GesamteVSU, "GesamteVSU");
        }

        public void SchreibeEinmalzahlung()
        {
            SchreibeNummer(Einmalzahlung, "Einmalzahlung");
        }

        public void SchreibeAbrufphase2()
        {
            SchreibeString(Abrufphase2, "Abrufphase2");
        }

        public void SchreibeRechercheBericht()
        {
            SchreibeString(RechercheBericht, "RechercheBericht");
        }

        public void SchreibeSpezialverarbeitung()
        {
            // The last span in position order, 200 characters wide. The string itself is passed at
            // whatever length it has, or as null if the property was never set.
            SchreibeString(Spezialverarbeitung, "Spezialverarbeitung");
        }
    }
}
