using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.AnalyseOF
{
    /// <summary>
    /// Art der privaten Krankenversicherung einer Person (Vollversicherung, Zusatzversicherung, ...),
    /// gelesen aus ihrem ersten PKV-Vertrag mit Art; Schluessel ist der Name der Versicherungsart.
    /// </summary>
    public class BT_PkvArtInfo : BT_InfoBasis
    {
        BT_PkvArtInfo(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Null ohne Person, ohne Analysedaten oder ohne PKV-Vertrag mit Versicherungsart.
        /// </summary>
        public static BT_PkvArtInfo Create(BT_Person person)
        {
            BT_AnalysePartnerDaten analysePartnerDaten = person == null ? null : person.GetAnalysePartnerDaten();
            if (analysePartnerDaten == null)
                return null;
            BT_PkvVertrag vertrag = analysePartnerDaten.BestehenderVertrag.OfType<BT_PkvVertrag>().FirstOrDefault(x => x.ArtID.HasValue);
            return vertrag == null ? null : new BT_PkvArtInfo(vertrag.ArtID.Value.ToString());
        }
    }
}
