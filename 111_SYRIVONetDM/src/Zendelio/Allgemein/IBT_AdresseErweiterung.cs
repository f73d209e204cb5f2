/*
 * Extends an address with a Nullable Bundesland, where null leaves the value unset.
 */
using System;
using SYRIVO.Net.DM.Zendelio.Partner;
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_AdresseErweiterung
    {
        Nullable<BT_ST_Bundesland> Bundesland { get; set; }
    }
}
