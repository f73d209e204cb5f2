namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Haftpflicht.Privat.TarifVersion201501
{
    using System;
    using DM.Bipro.Datentypen;

    using BiPROZugriff.Haftpflicht;
    using Rechner.Allgemein;
    using Rechner.Haftpflicht;
    using SYRIVO.Net.DM.Zendelio.Haftpflicht;

    /// <summary>
    /// Maps the package to the tariff group for private liability: Kompakt gives group 2, Komfort
    /// gives group 3, and any other package throws.
    /// </summary>
    internal class GruppeFabrik : IGruppeFabrik
    {
        public GruppeFabrik(BiPROZugriffProduktHaftpflicht produktdaten)
        {
            if (produktdaten == null)
            {
                throw new ArgumentNullException("produktdaten");
            }

            // The package is checked for presence before it is stored, so a missing package fails
            // here rather than later in BestimmeGruppe.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetPaket(), AllgemeineMeldungstexte.Paket);

            this.paket = produktdaten.GetPaket();
        }

        private BT_EnumPaketBasis paket;

        public int BestimmeGruppe()
        {
            if (this.paket == BT_EnumPaketErweitert.Kompakt)
            {
                return 2;
            }

            if (this.paket == BT_EnumPaketErweitert.Komfort)
            {
                return 3;
            }

            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(HaftpflichtSpezifischeMeldungsTexte.FAKeineGruppeFürPaketUndProdukt);
        }
    }
}
