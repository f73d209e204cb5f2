/*
 * Holds string keys for a further set of application data fields as public constants of a static
 * class with no state, so callers name each key through a constant. Each value is compiled into
 * every assembly that uses it, so a changed value takes effect there only after a rebuild.
 * Renaming a constant leaves its key unchanged; only editing the string changes which field it
 * addresses. Most values equal the constant's name, and for the few that do not, only the constant
 * finds the key.
 */
namespace SYRIVO.Net.BL.BasisOF
{
    /// <summary>
    /// Haltet Erfassungsfeld-Schlüssel aus den Antragsdaten (BT02)
    /// </summary>
    public static class AntragsdatenLebenErfassungsfeld
    {
        public const string GruppeAntragLebenBezug = "GruppeAntragLebenBezug";

        public const string BezugLeben = "BezugLeben";

        public const string BezugLebenErklaerung = "BezugLebenErklaerung";

        public const string BezugTod = "BezugTod";
        public const string BezugTodBestattung = "BezugTodBestattung";
        public const string BezugTodRisikolv = "BezugTodRisikolv";

        public const string BezugTodRisikolvErklaerung = "BezugTodRisikolvErklaerung";

        public const string BezugTodErklaerung = "BezugTodErklaerung";

        public const string BezugErlebenRisikoLebensversicherung = "BezugErlebenRisikoLebensversicherung";

        public const string BezugAblebendesVersorgers = "BezugAblebendesVersorgers";

        public const string BezugAblebendeserstenVersorgers = "BezugAblebendeserstenVersorgers";

        public const string BezugAblebendeserstenVersorgersErklaerung = "BezugAblebendeserstenVersorgersErklaerung";

        public const string BezugLebenBav = "BezugLebenBav";

        public const string BezugLebenArbeitgeberAnteil = "BezugLebenArbeitgeberAnteil";

        public const string BezugTodBav = "BezugTodBav";

        public const string BezugTodBavDirektversicherungNach40B = "BezugTodBavDirektversicherungNach40B";

        public const string BezugSterbegeldberechtigt = "BezugSterbegeldberechtigt";

        public const string Gruppelebensgefahrte = "Gruppelebensgefahrte";

        /// <summary>
        /// The values keep the leading lowercase letters of the identifiers exactly, so a
        /// case-sensitive lookup needs this spelling and not one that starts with a capital.
        /// </summary>
        public const string hatabweichendeBezugsberechtigung = "hatabweichendeBezugsberechtigung";
        public const string TexteabweichendeBezugsberechtigung = "TexteabweichendeBezugsberechtigung";
        public const string hatabweichendeBezugsberechtigungfuerRisikotarife = "hatabweichendeBezugsberechtigungfuerRisikotarife";
        public const string TexteabweichendeBezugsberechtigungfuerRisikotarife = "TexteabweichendeBezugsberechtigungfuerRisikotarife";

        public const string SonstigeVereinbarungen = "SonstigeVereinbarungen";
        public const string BesondereVoraussetzungen = "BesondereVoraussetzungen";
        public const string BesondereVoraussetzungenText = "BesondereVoraussetzungenText";
        public const string MitgliedsbeitraegeZurUk = "MitgliedsbeitraegeZurUk";
        public const string BeitraegeZurInsolvenzsicherung = "BeitraegeZurInsolvenzsicherung";

        /// <summary>
        /// These Gruppenvertrag keys are separate strings from AntragsdatenErfassungsfeld's
        /// Vertragspartner, Mitgliedsnummer and BeziehungVertragspartner keys. Only
        /// Gruppenvertragsnummer comes close to that class's GruppenVertragsnummer, and it differs
        /// from it in letter case.
        /// </summary>
        public const string Gruppenvertragspartner = "Gruppenvertragspartner";
        public const string VertragspartnerSonstige = "VertragspartnerSonstige";
        public const string Gruppenvertragsnummer = "Gruppenvertragsnummer";
        public const string GruppenvertragMitgliedsnummer = "GruppenvertragMitgliedsnummer";
        public const string GruppenvertragspartnerBeziehung = "GruppenvertragspartnerBeziehung";

        public const string GruppeAntragLebenErklaerungDerVp = "GruppeAntragLebenErklaerungDerVp";

        public const string GruppeAntragLebenGesundheit1 = "GruppeAntragLebenGesundheit1";

        public const string GruppeAntragLebenGesundheit2 = "GruppeAntragLebenGesundheit2";

        /// <summary>
        /// The value differs from the constant name, so this key can only be found through the
        /// constant and not by searching for its name.
        /// </summary>
        public const string GruppeAntragLebenGesundheitErgaenzungPerson = "GuppeAntragLebenGesundheitErgaenzungPerson";

        public const string GruppeDauerantragKunde = "GruppeDauerantragKunde";

        public const string GruppeDauerantragEhegatte = "GruppeDauerantragEhegatte";

        /// <summary>
        /// The Dauerantragsteller and Beitragsjahr values contain an underscore before Kunde or
        /// Partner that the constant names lack. For example, GruppeBeitragsjahrKunde maps to
        /// "GruppeBeitragsjahr_Kunde".
        /// </summary>
        public const string GruppeDauerantragstellerKunde = "GruppeDauerantragsteller_Kunde";

        public const string GruppeDauerantragstellerPartner = "GruppeDauerantragsteller_Partner";

        public const string GruppeDauerantragFuerPartner = "GruppeDauerantragFuerPartner";

        public const string GruppeBeitragsjahrKunde = "GruppeBeitragsjahr_Kunde";

        public const string GruppeBeitragsjahrPartner = "GruppeBeitragsjahr_Partner";


        /// <summary>
        /// The value is "GruppeKinderanlage", which differs from the constant's name, so search for
        /// or compare against that string when matching stored keys.
        /// </summary>
        public const string GruppeKinderzulage = "GruppeKinderanlage";
        public const string ZulageVertragzuordnen = "ZulageVertragzuordnen";
        public const string Dauerantraggewuenscht = "Dauerantraggewuenscht";
        public const string Kindergeldberechtigter = "Kindergeldberechtigter";
        public const string FamiliennamedesKindergeldberechtigters = "FamiliennamedesKindergeldberechtigters";
        public const string VornamedesKindergeldberechtigters = "VornamedesKindergeldberechtigters";
        public const string L300_002 = "L300_002";

        public const string GeldwaescheRegister = "GeldwaescheRegister";
        public const string GeldwaescheGruendungsdokumenten = "GeldwaescheGruendungsdokumenten";
        public const string EinePersionHatPep = "EinePersionHatPep";
        public const string VermoegensHerkunft = "VermoegensHerkunft";
        public const string SonsitgeVermoegensHerkunft = "SonsitgeVermoegensHerkunft";
    }
}
