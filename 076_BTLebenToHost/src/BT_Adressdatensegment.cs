/*
 * Describes one fixed-width address and person segment. Each property carries BT_Valid start and
 * end positions, and together these cover 5 to 500, the same 500 passed as the default length to
 * the base. Each property has one public Schreibe method, which hands the inherited writer the
 * property's current value and its name as a string: text goes to SchreibeString, doubles to
 * SchreibeNummer, and the tax-residence array to SchreibeArray. Because each Schreibe method reads
 * its property when it is called, a value must be set before the matching call.
 * StaatDerSteueransaessigkeit supplies the repeating element of that array.
 */
using SYRIVO.Net.Global.Serialisierung;

namespace BT_LebenToHost
{
    public class BT_Adressdatensegment : BT_LebenHostdatenBasis
    {
        /// <summary>
        /// The length defaults to 500, where the last span (Leerfeld, 345 to 500) ends; a different
        /// length passed here does not change any attribute position.
        /// </summary>
        public BT_Adressdatensegment(int Laenge = 500)
            : base(Laenge, "1020")
        {

        }
        #region Attributen
        /// <summary>
        /// No property claims positions 1 to 4. Spans are inclusive, so 5 to 6 gives Segmentnummer
        /// two characters, and Name below gets 7 to 36, thirty characters.
        /// </summary>
        [BT_Valid(MinWert = "5", MaxWert = "6")]
        public string Segmentnummer { get; set; }
        [BT_Valid(MinWert = "7", MaxWert = "36")]
        public string Name { get; set; }
        [BT_Valid(MinWert = "37", MaxWert = "39")]
        public string Auslandskennzeichen { get; set; }
        /// <summary>
        /// A numeric field with MaxNachkommastellen 0, so only whole values are allowed; it is held
        /// as a double and written through SchreibeNummer instead of as text.
        /// </summary>
        [BT_Valid(MinWert = "40", MaxWert = "43", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double Postleitzahl { get; set; }
        [BT_Valid(MinWert = "44", MaxWert = "68")]
        public string Ort { get; set; }
        [BT_Valid(MinWert = "69", MaxWert = "98")]
        public string Strasse { get; set; }
        [BT_Valid(MinWert = "99", MaxWert = "103", MaxLaenge = "9", MaxNachkommastellen = "0")]
        public double Kundennummer { get; set; }
        [BT_Valid(MinWert = "104", MaxWert = "107", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double Geburtsdatum { get; set; }
        [BT_Valid(MinWert = "108", MaxWert = "108")]
        public string Geschlecht { get; set; }
        [BT_Valid(MinWert = "109", MaxWert = "112", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double Berufsschluessel { get; set; }
        [BT_Valid(MinWert = "113", MaxWert = "128")]
        public string Telefonnummer { get; set; }
        [BT_Valid(MinWert = "129", MaxWert = "129")]
        public string Familienstand { get; set; }
        [BT_Valid(MinWert = "130", MaxWert = "132")]
        public string Staatsangehoerigkeit { get; set; }
        [BT_Valid(MinWert = "133", MaxWert = "134")]
        public string Berufsstellung { get; set; }
        [BT_Valid(MinWert = "135", MaxWert = "135")]
        public string RisikoOK { get; set; }
        [BT_Valid(MinWert = "136", MaxWert = "165")]
        public string Berufsbezeichnung { get; set; }
        [BT_Valid(MinWert = "166", MaxWert = "195")]
        public string StaatsangehoerigkeitLangtext { get; set; }
        [BT_Valid(MinWert = "196", MaxWert = "203")]
        public string Geburtsdatum_Lang { get; set; }
        [BT_Valid(MinWert = "204", MaxWert = "206")]
        public string WirtschaftlichBerechtigt { get; set; }
        [BT_Valid(MinWert = "207", MaxWert = "207")]
        public string SteuerpflichtigImAusland { get; set; }
        [BT_Valid(MinWert = "208", MaxWert = "210")]
        public string Geburtsland { get; set; }
        /// <summary>
        /// The 99 positions from 211 to 309 hold MaxLaenge 3 entries of 33 characters each. This
        /// matches the 3 plus 30 characters that StaatDerSteueransaessigkeit claims at 211 to 213
        /// and 214 to 243, which are the positions of the first entry.
        /// </summary>
        [BT_Valid(MinWert = "211", MaxWert = "309", MaxLaenge = "3")]
        public StaatDerSteueransaessigkeit[] Steueransaessigkeiten
        {
            // Returns the backing array, which starts with three blank entries instead of null.
            get { return m_steueransaessigkeiten; }
            // Replaces the whole array; no count or width check happens here.
            set { m_steueransaessigkeiten = value; }
        }
        [BT_Valid(MinWert = "310", MaxWert = "312")]
        public string Berufsgruppe { get; set; }
        [BT_Valid(MinWert = "313", MaxWert = "315")]
        public string PEP_Schlueesel_VN { get; set; }
        [BT_Valid(MinWert = "316", MaxWert = "318")]
        public string Berufsgruppen_Aenderungsgrund { get; set; }
        [BT_Valid(MinWert = "319", MaxWert = "319")]
        public string Raucher_Kennzeichen { get; set; }
        [BT_Valid(MinWert = "320", MaxWert = "320")]
        public string Praemienklasse { get; set; }
        [BT_Valid(MinWert = "321", MaxWert = "329")]
        public string ClusterID { get; set; }
        [BT_Valid(MinWert = "330", MaxWert = "332")]
        public string Leitungsfunktion { get; set; }
        [BT_Valid(MinWert = "333", MaxWert = "335")]
        public string Buerotaetigkeit { get; set; }
        [BT_Valid(MinWert = "336", MaxWert = "338")]
        public string Berufsstand { get; set; }
        [BT_Valid(MinWert = "339", MaxWert = "341")]
        public string Berufsausbildung { get; set; }
        [BT_Valid(MinWert = "342", MaxWert = "344")]
        public string Bildungsabschluss { get; set; }
        /// <summary>
        /// Leerfeld fills the rest of the segment, 156 characters from 345 to 500.
        /// </summary>
        [BT_Valid(MinWert = "345", MaxWert = "500")]
        public string Leerfeld { get; set; }
        #endregion

        #region Methoden
        /// <summary>
        /// The string literal repeats the property name exactly; the same pattern holds for every
        /// Schreibe method below.
        /// </summary>
        public void SchreibeSegmentnummer() { SchreibeString(Segmentnummer, "Segmentnummer"); }
        public void SchreibeName() { SchreibeString(Name, "Name"); }
        public void SchreibeAuslandskennzeichen() { SchreibeString(Auslandskennzeichen, "Auslandskennzeichen"); }
        public void SchreibePostleitzahl() { SchreibeNummer(Postleitzahl, "Postleitzahl"); }
        public void SchreibeOrt() { SchreibeString(Ort, "Ort"); }
        public void SchreibeStrasse() { SchreibeString(Strasse, "Strasse"); }
        public void SchreibeKundennummer() { SchreibeNummer(Kundennummer, "Kundennummer"); }
        public void SchreibeGeburtsdatum() { SchreibeNummer(Geburtsdatum, "Geburtsdatum"); }
        public void SchreibeGeschlecht() { SchreibeString(Geschlecht, "Geschlecht"); }
        public void SchreibeBerufsschluessel() { SchreibeNummer(Berufsschluessel, "Berufsschluessel"); }
        public void SchreibeTelefonnummer() { SchreibeString(Telefonnummer, "Telefonnummer"); }
        public void SchreibeFamilienstand() { SchreibeString(Familienstand, "Familienstand"); }
        public void SchreibeStaatsangehoerigkeit() { SchreibeString(Staatsangehoerigkeit, "Staatsangehoerigkeit"); }
        public void SchreibeBerufsstellung() { SchreibeString(Berufsstellung, "Berufsstellung"); }
        public void SchreibeRisikoOK() { SchreibeString(RisikoOK, "RisikoOK"); }
        public void SchreibeBerufsbezeichnung() { SchreibeString(Berufsbezeichnung, "Berufsbezeichnung"); }
        public void SchreibeStaatsangehoerigkeirLangtext() { SchreibeString(StaatsangehoerigkeitLangtext, "StaatsangehoerigkeitLangtext"); }
        public void SchreibeGeburtsdatum_Lang() { SchreibeString(Geburtsdatum_Lang, "Geburtsdatum_Lang"); }
        public void SchreibeWirtschaftlichBerechtigt() { SchreibeString(WirtschaftlichBerechtigt, "WirtschaftlichBerechtigt"); }
        public void SchreibeSteuerpflichtigImAusland() { SchreibeString(SteuerpflichtigImAusland, "SteuerpflichtigImAusland"); }
        public void SchreibeGeburtsland() { SchreibeString(Geburtsland, "Geburtsland"); }
        /// <summary>
        /// The whole array goes through one SchreibeArray call, so all its entries are written
        /// together.
        /// </summary>
        public void SchreibeSteueransaessigkeiten() { SchreibeArray(Steueransaessigkeiten, "Steueransaessigkeiten"); }
        public void SchreibeBerufsgruppe() { SchreibeString(Berufsgruppe, "Berufsgruppe"); }
        public void SchreibePepSchluesselVn() { SchreibeString(PEP_Schlueesel_VN, "PEP_Schlueesel_VN"); }
        public void SchreibeBerufsgruppenAenderungsgrund() { SchreibeString(Berufsgruppen_Aenderungsgrund, "Berufsgruppen_Aenderungsgrund"); }
        public void SchreibeRaucherKennzeichen() { SchreibeString(Raucher_Kennzeichen, "Raucher_Kennzeichen"); }
        public void SchreibePraemienklasse() { SchreibeString(Praemienklasse, "Praemienklasse"); }
        public void SchreibeClusterId() { SchreibeString(ClusterID, "ClusterID"); }
        public void SchreibeLeitungsfunktion() { SchreibeString(Leitungsfunktion, "Leitungsfunktion"); }
        public void SchreibeBuerotaetigkeit() { SchreibeString(Buerotaetigkeit, "Buerotaetigkeit"); }
        public void SchreibeBerufsstand() { SchreibeString(Berufsstand, "Berufsstand"); }
        public void SchreibeBerufsausbildung() { SchreibeString(Berufsausbildung, "Berufsausbildung"); }
        public void SchreibeBildungsabschluss() { SchreibeString(Bildungsabschluss, "Bildungsabschluss"); }
        public void SchreibeLeerfeld() { SchreibeString(Leerfeld, "Leerfeld"); }
        #endregion

        #region Vars
        /// <summary>
        /// Three instances are created up front, so a segment whose Steueransaessigkeiten is never
        /// set still has three blank entries to write.
        /// </summary>
        private StaatDerSteueransaessigkeit[] m_steueransaessigkeiten = new StaatDerSteueransaessigkeit[] { 
        new StaatDerSteueransaessigkeit(), new StaatDerSteueransaessigkeit(), new StaatDerSteueransaessigkeit() };
        #endregion 
    }

    /// <summary>
    /// One tax-residence entry: a three-character country field and a thirty-character tax number,
    /// both plain strings behind properties.
    /// </summary>
    public class StaatDerSteueransaessigkeit
    {
        /// <summary>
        /// Blanks of 3 and 30 spaces match the widths of 211 to 213 and 214 to 243, so an unused
        /// entry still fills its full 33 characters.
        /// </summary>
        public StaatDerSteueransaessigkeit()
        {
            m_laenderkennzeichen = "   ";
            m_steuernummerimausland = "                              ";
        }

        [BT_Valid(MinWert = "211", MaxWert = "213")]
        public string Laenderkennzeichen
        {
            get { return m_laenderkennzeichen; }
            // The setter accepts any string, including null or one of another length.
            set { m_laenderkennzeichen = value; }
        }
        [BT_Valid(MinWert = "214", MaxWert = "243")]
        public string SteuernummerImAuslanad
        {
            get { return m_steuernummerimausland; }
            set { m_steuernummerimausland = value; }
        }

        #region Vars
        private string m_laenderkennzeichen;
        private string m_steuernummerimausland;
        #endregion
    }
}
