using System.Linq;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.BL.KrankenDruck
{
    public partial class BT_KrankenDruck
    {
        /// <summary>
        /// Gehört eine Person des Vorgangs zum Gruppenvertragspartner BKK Gildemeister
        /// Seidensticker?
        /// </summary>
        private bool IstBKKGildemeister()
        {
            var gildemeister = BT_EnumGruppenvertragspartnerErweitert.BKKGildemeisterSeidensticker.Wert.ToString();
            return PartnerListe != null && PartnerListe.Any(_partner => _partner.Gruppenvertragspartner != null && _partner.Gruppenvertragspartner.ID != null && _partner.Gruppenvertragspartner.ID.Wert != null && _partner.Gruppenvertragspartner.ID.Wert.ToString() == gildemeister);
        }
    }
}
