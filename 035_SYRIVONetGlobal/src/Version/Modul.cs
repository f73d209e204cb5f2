using System;

namespace SYRIVO.Net.Global.Version
{
    public enum Modul
    {
        /// <summary>
        /// Numbers follow the declaration order; inserting a member shifts every value after it.
        /// </summary>
        MAIN,
        KV_VollZusatz,
        KV_Pflege,
        KV_Auslandsreise,
        KV_Aktion,
        LV_Berufsunfähigkeit,
        LV_PrivatRente,
        LV_ZulagenRente,
        LV_BasisRente,
        LV_BieneMaja,
        /// <summary>
        /// Given as 11 explicitly, which pins every later value.
        /// </summary>
        LV_PflegeRente = 11,
        LV_Bestattungsvorsorge,
        LV_Kapitalisierung,
        LV_VorsorgeInfo,
        LV_KompassAltersvorsorge,
        LV_Aktion,
        BAV,
        Analyse,
        LV_KompassArbeitskraft,
        Versicherungscheck,
        LV_Produktsuche,
        KV_Beihilfe,
        LV_BeamtenDarlehen,
        LV_AbgeltungssteuerRechner,
        LV_Serienangebot,
        LV_Risikovoranfrage,
        MatheFunktionen,
        Lebensplaner,
        KV_Brillenversicherung,
        KV_ZusatzKompakt,
        LV_Risikotarife,
        LV_Kapitaltarife,
        KV_PflegeKompass,
        KV_Zentator,
        LV_Zentator,
        Benutzerverwaltung,
        KV_WebService,
        KV_HostGesundheit,
        KV_PflegeKundenrechner,
        LV_Tarifoptimierung,
        BAV_ApothekenrechnerAN,
        LV_WebService,
        KV_Voranfrage,
        KV_AuslandsreiseKundenrechner,
        KV_Vollversicherung,
        KV_Zusatzversicherung,
        LV_DreadDisease,
        BAV_Analyse,
        BAV_Direktversicherung,
        BAV_Pensionskasse,
        BAV_Unterstützungskasse,
        BAV_Pensionszusage,
        BAV_Auslagerung,
        BAV_Gruppenangebot,
        BAV_Wertkonto,
        BAV_PensionskasseMitarbeiter,
        BAV_ApothekenrechnerAG,
        LV_Sterbegeld,
        LV_Kundendaten,
        LV_Firmendaten,
        KV_KundenrechnerSportlertarif,
        KV_Betriebliche,
        LV_Grundfähigkeit,
        /// <summary>
        /// Add new modules only at the end so the saved numbers stay stable.
        /// </summary>
        KV_PflegeBestandsrechner,
        NICHTDEFINIERT,
        Analyse_Versorgung_PKV_Rentador,
        ProduktHafpflicht,
        ProduktTierHalter
    }
}
