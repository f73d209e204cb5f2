/*
 * Maps the usage type and, for permanently inhabited homes, the kind of dwelling to a
 * residence-type element ID offset from 3001000. The constructor checks that both values exist and
 * stores them. BestimmeElementId branches on usage and hands permanent homes to a helper that
 * checks the dwelling kind. Any combination not covered ends in an exception built by the shared
 * check module.
 */
using SYRIVO.Net.DM.Zendelio.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.TarifVersion201701
{
    class WohntypElementIdFabrik : IElementIdFabrik
    {
        /// <summary>
        /// Base ID; the branches add 1 to 4, giving 3001001 for a flat, 3001002 for a farmhouse
        /// living part, 3001003 for a holiday home and 3001004 for a second home.
        /// </summary>
        private int elementId = 3001000;
        private BT_ST_Gebaeudeeinheit? gebäudeeinheit;
        private BT_ST_Benutzung nutzungsart;

        public WohntypElementIdFabrik(BiPROZugriffProduktHausrat produktZugriff)
        {
            if (produktZugriff == null)
                throw new System.ArgumentNullException(nameof(produktZugriff));

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetNutzungsart(), SachSpezifischeMeldungsTexte.Nutzungsart);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetArtDerWohnung(), HausratSpezifischeMeldungsTexte.ArtDerWohnung);

            this.nutzungsart = produktZugriff.GetNutzungsart().Value;
            this.gebäudeeinheit = produktZugriff.GetArtDerWohnung();
        }

        public int BestimmeElementId()
        {
            switch (nutzungsart)
            {
                case BT_ST_Benutzung.StaendigBewohnt: return BestimmeGruppeStändigBewohnt();
                // Second and holiday homes get their ID from usage alone, without looking at the
                // dwelling kind.
                case BT_ST_Benutzung.Zweitwohnung: { return elementId += 4; }
                case BT_ST_Benutzung.Ferienwohnung: return elementId += 3;
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(HausratSpezifischeMeldungsTexte.KeineElementIdFürGebäudeeinheitUndNutzungsart, nutzungsart, gebäudeeinheit);
            }
        }

        private int BestimmeGruppeStändigBewohnt()
        {
            // The dwelling kind is checked again here because only permanently inhabited homes
            // depend on it.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(gebäudeeinheit, SachSpezifischeMeldungsTexte.Gebäudeteil); 

            switch (gebäudeeinheit)
            {
                case BT_ST_Gebaeudeeinheit.BauernhofWohnteil: return elementId += 2;
                case BT_ST_Gebaeudeeinheit.Wohnung_01: return elementId += 1;
            }

            // Reached for any dwelling kind other than the two handled cases, so the error carries
            // both values.
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(HausratSpezifischeMeldungsTexte.KeineElementIdFürGebäudeeinheitUndNutzungsart, nutzungsart, gebäudeeinheit);
        }
    }
}
