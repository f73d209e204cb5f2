using System.Linq;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.Basis
{
    public partial class BT_Basis
    {
        /// <summary>
        /// Versicherungsscheinnummer des ersten bestehenden Vertrags des Partners, der beim eigenen
        /// Konzern (Evrador/Dranetra) geführt wird (Analysedaten, BeiEvradorDranetra). Ohne Partner,
        /// Analysedaten oder einen solchen Vertrag mit Nummer wird null geliefert.
        /// </summary>
        public static string GetVertragsNrEvrador(BT_Partner _partner)
        {
            if (_partner == null)
                return null;

            BT_AnalysePartnerDaten analyseDaten = _partner.GetAnalysePartnerDaten();
            if (analyseDaten == null || analyseDaten.BestehenderVertrag == null)
                return null;

            BT_BestehenderVertrag vertrag = analyseDaten.BestehenderVertrag.FirstOrDefault(
                v => v != null && v.BeiEvradorDranetra == true && v.Vertragsnummer != null
                     && !string.IsNullOrWhiteSpace(v.Vertragsnummer.Versicherungsscheinnummer));

            return vertrag == null ? null : vertrag.Vertragsnummer.Versicherungsscheinnummer;
        }
    }
}
