/*
 * Extends a Gefahrenzone with a nullable BT_ST_WeitereGefahrenzone, null when no further kind is
 * set.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Komposit
{
    public interface IBT_GefahrenzoneErweiterung
    {
        Nullable<BT_ST_WeitereGefahrenzone> WeitereArtID { get; set; }
    }
}
