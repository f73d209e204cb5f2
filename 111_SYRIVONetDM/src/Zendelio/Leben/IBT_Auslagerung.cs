namespace SYRIVO.Net.DM.Zendelio.Leben
{

    /// <remarks cref="biproEnums:ST_Uebertragungsvariante">
    /// In Addition RALDATOR/TALDAZA for deeper differentiation
    /// </remarks>
    /// <remarks cref="biproEnums:ST_Ergaenzung">
    /// Hinweis: Das Element, in dem die einbezogenen Schichten zur RALDATOR  übertragen werden, wird in der BiPRO von uns unterdrückt, da dieser Sclüssel nicht im Standard verarbeitet wird
    /// </remarks>
    public interface IBT_Auslagerung
    {

        /// <summary>
        /// Raldator transfer is a simple flag, while Taldaza carries a financing form.
        /// </summary>
        bool? AuslagerungRaldator                   { get; set; }
        BT_ST_FinanzierungTaldaza? AuslagerungTaldaza  { get; set; }

        /// <summary>
        /// Use BT_ST_Uebertragungsvariante for the overall variant; the detailed transfer settings
        /// follow.
        /// </summary>
        BT_ST_Uebertragungsvariante? Variante { get; set; }

        BT_FinanzierungTaldaza FinanzierungTaldaza { get; set; }
        BT_PastService PastService   { get; set; }

        BT_FinanzierungRaldator FinanzierungRaldator { get; set; }

        /// <summary>
        /// Future and past service transfers are specified independently with the same type.
        /// </summary>
        BT_Uebertragung UebertragungFutureService { get; set; }
        BT_Uebertragung UebertragungPastService   { get; set; }

    }

}
