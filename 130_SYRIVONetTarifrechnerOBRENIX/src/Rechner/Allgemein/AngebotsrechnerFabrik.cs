using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.RechtsSchutz;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    /// <summary>
    /// Baut den Angebotsrechner für eine Tarifanfrage: je enthaltenem Produkt wird über die passende
    /// Produktrechnerfabrik ein Produktrechner erzeugt und in der Reihenfolge der Produkte angemeldet.
    /// </summary>
    internal static class AngebotsrechnerFabrik
    {
        internal static IAngebotsrechner ErstelleAngebotsrechner(BiPROZugriffAngebot zugriffAngebot)
        {
            IAngebotsrechner angebotsrechner = new StandardAngebotsrechner();
            foreach (BiPROZugriffProdukt produktzugriff in zugriffAngebot.ZugriffeAufDieEnthaltenenProdukte())
            {
                angebotsrechner.FügeProduktrechnerHinzu(FindeProduktrechnerFabrik(produktzugriff).ErstelleTarifrechner(produktzugriff));
            }
            return angebotsrechner;
        }

        /// <summary>
        /// Rechtsschutzprodukte aus dem Familienschutz (FA-Tablet) haben eigene Rechner; alle übrigen
        /// Produkte werden nach Sparte zugeordnet.
        /// </summary>
        private static IProduktrechnerFabrik FindeProduktrechnerFabrik(BiPROZugriffProdukt produktzugriff)
        {
            if (produktzugriff.GetWeitereSparte() == BT_ST_WeitereSparte.Rechtsschutz_070 && produktzugriff.IstFAProdukt())
            {
                return new RechtsSchutzFAProduktrechnerFabrik();
            }
            return ProduktrechnerFabrikFinder.FindeProduktrechnerFabrik(produktzugriff.GetSparte(), produktzugriff.GetWeitereSparte());
        }
    }
}
