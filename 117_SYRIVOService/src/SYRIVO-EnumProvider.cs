/*
 * Declares two plain enumerations whose members take implicit values counting up from zero.
 * ErrorSources is a flat list of labels for calculators, control loaders, services, printing and
 * infrastructure. Wo_bin_ich is a list of analysis and offer views. Neither type has attributes,
 * flags or methods.
 */
namespace SYRIVO.Service
{
    /// <summary>
    /// No member has an explicit value, so validate is 0, Allgemein is 50 and the appended
    /// Service_Bestandsaktion is 51. Inserting a member earlier in the list would renumber every
    /// later one.
    /// </summary>
    public enum ErrorSources
    {
        validate,
        calcNetto,
        getBiproFile,
        calcLuecke,
        calcRisc,
        calc_LU_Tarife,
        calc_Beitrag_KV,
        DB,
        Allg_get_Ctrls,
        bAV_get_Ctrls,
        Bestattung_get_Ctrls,
        Rentenkompass_get_Ctrls,
        KV_get_Ctrls,
        LV_Zu_get_Ctrls,
        LV_BasisRente_get_Ctrls,
        LV_PflegeRente_get_Ctrls,
        LV_PrivateRente_get_Ctrls,
        LV_Kapitalisierungstarife_get_Ctrls,
        LV_KlvRechner_get_Ctrls,
        LV_BU_get_Ctrls,
        calcVV_Leben,
        GetData,
        getPrinterData,
        Login,
        get_From_PDF,
        KDB,
        searchInList,
        BieneMajaRechner,
        Robo,
        Versorgungsanalyse,
        Sterbegeld_get_Ctrls,
        Risikofragen,
        LV_Allg,
        LV_PRenteRente_get_Ctrls,
        LV_BUKompass_get_Ctrls,
        TarifationsService,
        Service,
        Sonstige,
        calculation,
        other,
        serializer,
        BLexception,
        BL_Error,
        BL,
        Server,
        VorsorgeinfoBAV,
        Druck,
        Leben_Helper,
        Interl,
        BT_Client,
        Allgemein,
        // Appended for the health portfolio-action (046) and bAV group-offer (075) services.
        Service_Bestandsaktion,
        Service_BestandsaktionDuplex,
        BAVGruppenangebot_Service,
        BAVSerienangebot_Service,
        BAVGruppenangebot_PDF,
    } 

    /// <summary>
    /// Woher kommt der Besucher
    /// </summary>
    public enum Wo_bin_ich
    {
        /// <summary>
        /// As member 0, keine_Ahnung is the default of any unassigned Wo_bin_ich; Kind is 11.
        /// </summary>
        keine_Ahnung,
        Analyse,
        Kranken_Angebot,
        Zulagen_Angebot,
        BasisRente_Angebot,
        Profi_Angebot,
        bAV_Angebot,
        Kranken_Pflege,
        Kranken_Ausland,
        PrivateRente_Angebot,
        Leben_Rechner_BieneMaja,
        Kind
    }
}
