/*
 * Groups the nullable enum choices WeitereZusageform, VorgabeAgBeitrag and
 * VorgabeArtVervielfaeltigung, the last typed through the alias for
 * Bipro.Datentypen.BT_ST_Eigenbeitragsart. It also holds a BT_List of paid contributions plus
 * Wertkonto and Zusage objects.
 */
using SYRIVO.Net.DM.Basis;

using BT_eEigenbeitragsart = SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Eigenbeitragsart;


namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// Individuelle Erweiterungen für bAV‐Produkte.
    /// </summary>
    public interface IBT_BAVErweiterung
    {

        BT_ST_WeitereZusageform? WeitereZusageform { get; set; }

        BT_ST_AgBeitrag? VorgabeAgBeitrag { get; set; }

        BT_eEigenbeitragsart? VorgabeArtVervielfaeltigung { get; set; }

        BT_List<BT_GeleisteterBavBeitrag> GeleisteterBavBeitrag { get; set; }

        BT_Wertkonto Wertkonto { get; set; }

        BT_Zusage Zusage { get; set; }

    }

}
