/*
 * Adds an optional ArtID to the reason entry, and Schluessel is "PRO" followed by ArtID's string
 * form, or null while ArtID is unset.
 */
using SYRIVO.Net.DM.Zendelio.Tarifierung;

namespace SYRIVO.Net.BL.LebenBasis.Beratungsbogen
{

    public class BT_BeratungsbogenGruendePROBasis : BT_BeratungsbogenGruendeBasis
    {
        public BT_ST_GrundPro? ArtID { get; set; }

        public string Schluessel
        {
            get
            {
                if(ArtID.HasValue)
                    return "PRO" + ArtID.ToString();
                return null;
            }
        }
    }

}
