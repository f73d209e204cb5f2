/*
 * Describes one Antragsbegleitschein entry, which IBT_Niederlassungsdaten holds as a list;
 * Provisionssatz and ArtID are nullable, so they may stay unset.
 */
using System;
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_Antragsbegleitschein
    {
        String Name { get; set; }
        
        String GPNummer { get; set; }
        
        Nullable<Int32> Provisionssatz { get; set; }
        
        Nullable<BT_ST_BegleitscheinArt> ArtID { get; set; }
    }
}
