/*
 * Holds a nullable decimal answer together with a BT_WertMitID value, as used by
 * IBT_FrageZahlMitEinheit.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_AntwortZahlMitEinheit
    {
        Nullable<Decimal> Zahl { get; set; }
        
        BT_WertMitID WertMitID { get; set; }
    }
}
