/*
 * Declares the data contract for one Bestandsaktion. Its settings are nullable scalars, strings
 * and enumerations marked [DataMember], and it also holds references to other model objects that
 * carry no such attribute, such as Beruf entries, a Beitrag, a Vermittler and the free-text list.
 * Results hang off BestandsaktionGesamtErgebnis, which holds BT_BestandsaktionEinzelErgebnis and
 * BT_BestandsaktionErgebnisElement entries. Every value-typed member is nullable, so an unset
 * value stays distinct from false or zero.
 */
using System;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// Bestandsaktion erbt von dieser Klasse.
    /// </summary>
    public interface IBT_BestandsaktionDaten
    {
        /// <summary>
        /// Aktionsart and Bearbeitungskontext use BT_ST_ enumerations of this namespace, and
        /// Nullable lets a record leave either one unset.
        /// </summary>
        [DataMember]
        BT_ST_BestandsaktionAktionsArt? Aktionsart { get; set; }

        [DataMember]
        BT_ST_BestandsaktionBearbeitungskontext? Bearbeitungskontext { get; set; }

        /// <summary>
        /// Berufsvorgabe is only a flag. The Beruf objects BerufsvorgabeStandardberuf and
        /// BerufsvorgabeZuErsetzenderBeruf are declared at the end of the interface as associations
        /// without [DataMember].
        /// </summary>
        [DataMember]
        bool? Berufsvorgabe { get; set; }
        /// <summary>Link zum Berufskatalog (Clientside)</summary>
        SYRIVO.Net.DM.Bipro.Partner.BT_Berufstaetigkeit BerufstaetigkeitVersichertePersonAusUebergabeschnittstelle { get; set; }

        [DataMember]
        string Name { get; set; }

        [DataMember]
        string FachlicheNummer { get; set; }

        [DataMember]
        string Produktzuordnung { get; set; }

        [DataMember]
        string Referenzaktion { get; set; }

        /// <summary>
        /// SummeUndBeitragsVorgabe is the enumerated kind, and its decimal value is in
        /// SummeUndBeitragsVorgabeWert. They are separate nullables, and nothing here ties setting
        /// one to setting the other.
        /// </summary>
        [DataMember]
        BT_ST_SummeUndBeitragsVorgabe? SummeUndBeitragsVorgabe { get; set; }

        [DataMember]
        decimal? SummeUndBeitragsVorgabeWert { get; set; }

        /// <summary>
        /// The VorvertragsDatenuebernahme members are split. BUAuspraegung, BUEndalter and Dynamik
        /// come here, and BUSumme and Prozentsatz come further down. Prozentsatz is a decimal, not
        /// a flag.
        /// </summary>
        [DataMember]
        bool? VorvertragsDatenuebernahmeBUAuspraegung { get; set; }

        [DataMember]
        bool? VorvertragsDatenuebernahmeBUEndalter { get; set; }

        [DataMember]
        bool? VorvertragsDatenuebernahmeDynamik { get; set; }

        [DataMember]
        string KBMAVNummer { get; set; }

        [DataMember]
        bool? CalneDexDateiAnfuegen { get; set; }

        [DataMember]
        bool? Testlauf { get; set; }

        [DataMember]
        bool? EvradorBestandsaktion { get; set; }

        [DataMember]
        string Aktionsnummer { get; set; }

        [DataMember]
        string Kundensatznummer { get; set; }

        [DataMember]
        bool? Freigeschaltet { get; set; }

        [DataMember]
        bool? FreigeschaltetFuerTest { get; set; }

        [DataMember]
        string Auftraggeber { get; set; }

        [DataMember]
        bool? VorvertragsDatenuebernahmeBUSumme { get; set; }

        [DataMember]
        decimal? VorvertragsDatenuebernahmeProzentsatz { get; set; }

        [DataMember]
        bool? AlleBerufeUeberschreiben { get; set; }

        [DataMember]
        string Beschreibungstext { get; set; }

        [DataMember]
        bool? BestandslisteEinschraenken { get; set; }

        [DataMember]
        BT_ST_BestandsaktionAusgabeDateiNameFormat? AusgabeDateiNameFormat { get; set; }

        [DataMember]
        int? DurchschnittlicheErzeugungsdauer { get; set; }

        [DataMember]
        BT_ST_BestandsaktionVorgabeAusPotentialArt? VorgabeAusPotentialArt { get; set; }

        [DataMember]
        bool? EndalteranpassungHauptversicherung { get; set; }

        [DataMember]
        bool? EndalteranpassungZusatzversicherung { get; set; }

        [DataMember]
        int? VorvertragsdatenAnzahlKinder { get; set; }

        [DataMember]
        int? AnzahlRelevanterRiestervertraege { get; set; }

        /// <summary>
        /// GUID is a plain string, so this contract enforces no format on it.
        /// </summary>
        [DataMember]
        string GUID { get; set; }

        /// <summary>
        /// GesamtJahresBeitragAllerVorvertraege references a Bipro Tarifierung BT_Beitrag and,
        /// unlike its neighbours, has no [DataMember].
        /// </summary>
        SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag GesamtJahresBeitragAllerVorvertraege { get; set; }

        [DataMember]
        bool? AutomatischeVersicherungsbeginnAnpassung { get; set; }

        /// <summary>
        /// The _DateTime suffix marks the DateTime-typed member, which is nullable like the other
        /// value types.
        /// </summary>
        [DataMember]
        DateTime? SpaetesterAutomatischAngepassterVersicherungsbeginn_DateTime { get; set; }

        [DataMember]
        bool? AusfuehrungErfordertSonderberechtigung { get; set; }

        [DataMember]
        BT_ST_BestandsaktionDruckAusgabekontext? DruckAusgabekontext { get; set; }

        [DataMember]
        bool? BerufAngepasst { get; set; }

        [DataMember]
        int? EndalterAusDerUebergabedatei { get; set; }

        /// <summary>
        /// From here to the end, every member is a reference to another model type, and none of
        /// them carries [DataMember].
        /// </summary>
        SYRIVO.Net.DM.Basis.BT_List<BT_BestandsaktionFreitext> BestandsaktionFreitext { get; set; }

        SYRIVO.Net.DM.Bipro.Tarifierung.BT_VorNebenVersicherung AusgangsVorNebenVersicherung { get; set; }

        SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Partner.BT_Berufstaetigkeit> BerufsvorgabeZuErsetzenderBeruf { get; set; }

        SYRIVO.Net.DM.Bipro.Allgemein.BT_Vermittler AusgangsVermittler { get; set; }

        /// <summary>
        /// Entry point to the result tree: Gesamtergebnisdaten and Einzelergebnisse, where each
        /// Einzelergebnis holds its own Einzelergebnisdaten.
        /// </summary>
        BT_BestandsaktionGesamtErgebnis BestandsaktionGesamtErgebnis { get; set; }

        SYRIVO.Net.DM.Bipro.Partner.BT_Berufstaetigkeit BerufsvorgabeStandardberuf { get; set; }
    }
}
