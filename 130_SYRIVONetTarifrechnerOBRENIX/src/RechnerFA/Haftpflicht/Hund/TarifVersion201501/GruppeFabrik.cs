/*
 * Maps the package of a dog liability product to its group for the contribution table: Kompakt
 * gives 1, Komfort gives 2, and any other package raises the FAKeineGruppeFürPaketUndProdukt
 * error.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Haftpflicht.Hund.TarifVersion201501
{
    using System;
    using DM.Bipro.Datentypen;

    using BiPROZugriff.Haftpflicht;
    using Rechner.Allgemein;
    using Rechner.Haftpflicht;
    using SYRIVO.Net.DM.Zendelio.Haftpflicht;

    internal class GruppeFabrik : IGruppeFabrik
    {
        public GruppeFabrik(BiPROZugriffProduktHaftpflicht produktdaten)
        {
            if (produktdaten == null)
            {
                throw new ArgumentNullException("produktdaten");
            }

            // The package must exist in the BiPRO data before it is stored; the group is only
            // worked out later, in BestimmeGruppe.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetPaket(), AllgemeineMeldungstexte.Paket);

            this.paket = produktdaten.GetPaket();
        }

        private BT_EnumPaketBasis paket;

        public int BestimmeGruppe()
        {
            if (this.paket == BT_EnumPaketErweitert.Kompakt)
            {
                return 1;
            }

            if (this.paket == BT_EnumPaketErweitert.Komfort)
            {
                return 2;
            }

            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(HaftpflichtSpezifischeMeldungsTexte.FAKeineGruppeFürPaketUndProdukt);
        }
    }
}
