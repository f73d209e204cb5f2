/*
 * Holds the string keys under which values are stored in and read from the input-field object, in
 * four groups: the search mask, the search result tables, the save dialog and other state values.
 * Every member is a const string, so callers compile the value in rather than reading it at run
 * time, and a changed value only reaches assemblies that are rebuilt. The values are all distinct
 * from one another. Most values equal the member name, so a name alone does not show the key that
 * is actually stored.
 */
namespace SYRIVO.Net.BL.Kundendatenbank
{
    /// <summary>
    /// Liste von Schlüsselwerten für im Eingabefeldobjekt enthaltene Objekten
    /// </summary>
    public static class BT_KundenDBEfiSchluessel
    {
        #region GroupSearch
        public const string GruppeAktion = "GruppeAktion";
        public const string MaskeStandardSuche = "MaskeStandardSuche";
        public const string GruppeSuche = "GruppeSuche";
        public const string GruppeKundeAngebot = "GruppeKundeAngebot";
        public const string GruppeKundeSpeichern = "GruppeKundeSpeichern";


        /// <summary>
        /// These three search fields, and Ort below, carry a "KuDb" prefix in their value, so the
        /// stored key differs from the member name, e.g. Vorname is stored as "KuDbVorname".
        /// </summary>
        public const string Vorname = "KuDbVorname";
        public const string Nachname = "KuDbNachname";
        public const string Geburtsdatum = "KuDbGeburtsdatum";

        public const string Ort = "KuDbOrt";
        /// <summary>
        /// The value is "ZeigeNurNeueAnalysen", not the member name; code that looks the entry up
        /// by literal text must use this value.
        /// </summary>
        public const string ZeigeNurNeue = "ZeigeNurNeueAnalysen";

        public const string Agenturnummer = "Agenturnummer";
        #endregion


        #region GroupSearchResult
        /// <summary>
        /// Keys for the result view: the customer table with one key per column, then the offer
        /// table and the document table with their column keys.
        /// </summary>
        public const string TabellenUeberschrift = "TabellenUeberschrift";
        public const string DetailTabelleBool = "DetailTabelleBool";
        public const string InfoTabelleKunden = "InfoTabelleKunden";

        public const string TabelleKunden = "TabelleKunden";
        public const string TabelleAktuellerKunde = "TabelleAktuellerKunde";
        public const string TabelleKundeAnrede = "TabelleKundeAnrede";
        public const string TabelleKundeVorname = "TabelleKundeVorname";
        public const string TabelleKundeNachname = "TabelleKundeNachname";
        public const string TabelleKundeGeburtsdatum = "TabelleKundeGeburtsdatum";
        public const string TabelleKundePlzOrt = "TabelleKundePlzOrt";
        public const string TabelleKundeStrasse = "TabelleKundeStrasse";
        public const string TabelleKundeBeruf = "TabelleKundeBeruf";
        public const string TabelleKundeFamilienstand = "TabelleKundeFamilienstand";
        public const string TabelleKundeLetzteAenderung = "TabelleKundeLetzteAenderung";

        public const string InfoTabelleAngebote = "InfoTabelleAngebote";
        public const string TabelleAngebote = "TabelleAngebote";
        public const string TabelleAngeboteAgenturnummer = "TabelleAngeboteAgenturnummer";
        public const string TabelleAngeboteVertragsdatum = "TabelleAngeboteVertragsdatum";
        public const string TabelleAngeboteArchiv = "TabelleAngeboteArchiv";
        public const string TabelleAngebotSparte = "TabelleAngebotSparte";
        public const string TabelleAngebotProdukt = "TabelleAngebotProdukt";
        public const string TabelleAngebotBeitrag = "TabelleAngebotBeitrag";
        public const string TabelleAngebotZahlweise = "TabelleAngebotZahlweise";
        public const string TabelleAngebotBeginn = "TabelleAngebotBeginn";
        public const string TabelleAngebotLetzteAenderung = "TabelleAngebotLetzteAenderung";

        public const string TabelleDokumente = "TabelleDokumente";
        public const string TabelleDokumenteKategorie = "TabelleDokumenteKategorie";
        #endregion


        #region GroupSave
        /// <summary>
        /// Keys for the save dialog, which offers the current customer and an already stored
        /// customer as table entries.
        /// </summary>
        public const string MaskeKundeSpeichern = "MaskeKundeSpeichern";
        public const string DatenSchluessel = "DatenSchluessel";
        public const string AnzeigeText = "AnzeigeText";

        public const string TabelleKundeSpeichern = "TabelleKundeSpeichern";
        public const string TabelleKundeSpeichernEintrag = "TabelleKundeSpeichernEintrag";
        public const string TabelleKundeSpeichernAktuellerKunde = "TabelleKundeSpeichernAktuellerKunde";
        public const string TabelleKundeSpeichernGespeicherterKunde = "TabelleKundeSpeichernGespeicherterKunde";
        #endregion



        #region Sonstige Werte
        /// <summary>
        /// Keys for state values that are not tied to one input group, such as the chosen customer,
        /// employer, offer or document and whether a search or a save has taken place.
        /// </summary>
        public const string Benutzername = "Benutzername";
        public const string GewaehlterKunde = "GewaehlterKunde";
        public const string GewaehlterArbeitgeber = "GewaehlterArbeitgeber";
        public const string GewaehltesAngebot = "GewaehltesAngebot";
        public const string GewaehltesDokument = "GewaehltesDokument";
        public const string HatGesucht = "HatGesucht";
        public const string HatGespeichert = "HatGespeichert";
        public const string Ausgabetext = "Ausgabetext";
        public const string Fehlertext = "Fehlertext";
        public const string FehlertextEinzeln = "FehlertextEinzeln";


        /// <summary>
        /// Keys for the technical identifiers of the chosen offer and customer.
        /// </summary>
        public const string AngebotId = "AngebotId";
        public const string KundenId = "KundenId";
        #endregion
    }
}
