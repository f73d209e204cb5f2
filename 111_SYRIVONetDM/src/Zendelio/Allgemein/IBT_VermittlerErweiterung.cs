/*
 * Extends an intermediary with a nullable BT_ST_WeitererVermittlertyp, a nullable
 * BT_ST_Vertriebsweg and its BT_Niederlassungsdaten; null enum values stay unset.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_VermittlerErweiterung
    {
        Nullable<BT_ST_WeitererVermittlertyp> WeitererVermittlertyp { get; set; }
        
        Nullable<BT_ST_Vertriebsweg> Vertriebsweg { get; set; }
        
        BT_Niederlassungsdaten Niederlassungsdaten { get; set; }
    }
}
