/*
 * Declares get/set property contracts for the BT_ data types of this namespace and for the request
 * and response types that carry them. Value-type properties are nullable, so a missing item reads
 * as null rather than as enum value 0 or a default DateTime. Each request/response pair shares one
 * payload type: getEVBKontingent uses BT_eVBKontingentAbruf, while getEVB and
 * setEVBKontingentNummer use BT_eVBRegistrierung.
 */
namespace SYRIVO.Net.DM.Bipro.Evb
{
    using System;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;

    public interface IBT_Fahrzeug
    {
        /// <summary>
        /// null here means no value was given; the non-nullable default would instead be the enum
        /// member at 0.
        /// </summary>
        BT_ST_Eigentumsverhaeltnis? Eigentumsverhaeltnis { get; set; }

        DateTime? Erstzulassung_DateTime { get; set; }

        int? FahrzeugGesamtNeuwert { get; set; }

        int? FahrzeugGesamtZeitwert { get; set; }

        string Fahrzeugidentifizierungsnummer { get; set; }

        bool? Flottenkennzeichen { get; set; }

        string Herstellername { get; set; }

        string Herstellerschluessel { get; set; }

        int? Hubraum { get; set; }

        string Modellname { get; set; }

        int? MotorLeistung { get; set; }

        string Typschluessel { get; set; }

        string VarianteVersionSchluessel { get; set; }

        string Wagniskennziffer { get; set; }

        string WagniskennzifferText { get; set; }

        BT_ST_Fahrzeugart? Fahrzeugart { get; set; }
    }

    public interface IBT_Kennzeichen
    {
        string AmtlichesKennzeichen { get; set; }

        DateTime? DatumKennzeichenGueltigBis_DateTime { get; set; }

        int? AblauftageKurzzeitkennzeichen { get; set; }

        BT_ST_Monat? BetriebszeitraumVon { get; set; }

        BT_ST_Monat? BetriebszeitraumBis { get; set; }

        string Zulassungsbezirksnummer { get; set; }

        string RegioPostleitzahl { get; set; }

        string RegioOrt { get; set; }
    }

    public interface IBT_Kennzeichenart
    {
        BT_ST_Kennzeichenart? MerkmalKennzeichenart { get; set; }
    }

    public interface IBT_VersicherungsbestaetigungKfz
    {
        string Versicherungsbestaetigungsnummer { get; set; }

        BT_ST_VbArt? VbArt { get; set; }

        /// <summary>
        /// VbAbrufbarAb is a string while VbAbrufbarBis_DateTime is a DateTime?, so the two bounds
        /// are not held in the same type.
        /// </summary>
        string VbAbrufbarAb { get; set; }

        DateTime? VbAbrufbarBis_DateTime { get; set; }

        bool? Zulassungsfahrten { get; set; }

        bool? MietfahrzeugFuerSelbstfahrer { get; set; }

        DateTime? DatumVersicherungsbeginn_DateTime { get; set; }

        bool? HalterAbweichendVonVersicherungsnehmer { get; set; }

        BT_ST_VbAusgegebenDurch? VbAusgegebenDurch { get; set; }
    }

    public interface IBT_Versicherungsunternehmen
    {
        string Nummer { get; set; }

        string Name { get; set; }

        string Ort { get; set; }

        string Geschaeftsstelle { get; set; }

        BT_ST_VUNummernart? Nummernart { get; set; }

        string PartnerID { get; set; }
    }

    public interface IBT_Vertragsnummer
    {
        string Versicherungsscheinnummer { get; set; }

        string DruckaufbereiteteVersicherungsscheinnummer { get; set; }
    }

    public interface IBT_eVBKontingentAbruf
    {
        int? AnzahlNummern { get; set; }

        /// <summary>
        /// Fahrzeug is a BT_List here, but a single BT_Fahrzeug in IBT_eVBRegistrierung.
        /// </summary>
        BT_List<BT_Fahrzeug> Fahrzeug { get; set; }

        BT_Versicherungsunternehmen Versicherungsunternehmen { get; set; }
    }

    public interface IBT_eVBRegistrierung
    {
        BT_Versicherungsnehmer Versicherungsnehmer { get; set; }

        /// <summary>
        /// The full namespace is written out because the Partner namespace has no using directive
        /// in this file.
        /// </summary>
        BT_List<SYRIVO.Net.DM.Bipro.Partner.BT_Partner> Partner { get; set; }

        BT_Versicherungsunternehmen Versicherungsunternehmen { get; set; }

        BT_Fahrzeug Fahrzeug { get; set; }

        BT_Vertragsnummer Vertragsnummer { get; set; }
    }

    public interface IBT_getEVBKontingentRequest
    {
        BT_eVBKontingentAbruf eVBKontingentAbruf { get; set; }
    }

    public interface IBT_getEVBKontingentResponse
    {
        BT_eVBKontingentAbruf eVBKontingentAbruf { get; set; }
    }

    public interface IBT_getEVBRequest
    {
        BT_eVBRegistrierung eVBRegistrierung { get; set; }
    }

    public interface IBT_getEVBResponse
    {
        BT_eVBRegistrierung eVBRegistrierung { get; set; }
    }

    public interface IBT_setEVBKontingentNummerRequest
    {
        BT_eVBRegistrierung eVBRegistrierung { get; set; }
    }

    public interface IBT_setEVBKontingentNummerResponse
    {
        BT_eVBRegistrierung eVBRegistrierung { get; set; }
    }
}
