/*
 * Holds employer application answers as nullable values, so each one can stay unset. The two
 * financing fields use BT_FinanzierungsformV3, which the using line aliases to
 * Bipro.Datentypen.BT_ST_Finanzierungsform. The three Geldwaesche flags are independent bool?
 * values.
 */
using BT_FinanzierungsformV3          = SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Finanzierungsform;


namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// Zusatzinformationen für Arbeitgeber.
    /// </summary>
    public interface IBT_BavAntragsdaten
    {

        /// <summary>
        /// RaldatorMitgliedsnummer only has meaning when BereitsRaldatorKunde is true.
        /// </summary>
        bool? BereitsRaldatorKunde     { get; set; }
        string RaldatorMitgliedsnummer { get; set; }

        bool? GeldwaescheFormularL300_002       { get; set; }
        bool? GeldwaescheRegister               { get; set; }
        bool? GeldwaescheGruendungsdokumente    { get; set; }

        BT_FinanzierungsformV3? MitgliedsbeitraegeZurUK    { get; set; }
        BT_FinanzierungsformV3? BeitraegeZurInsolvenzversicherung { get; set; }

    }

}
