using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    /// <summary>
    /// Wählt die Produktrechnerfabrik anhand der Sparte bzw. der weiteren Sparte eines Produktes.
    /// Die weitere Sparte Rechtsschutz hat Vorrang, da Rechtsschutzprodukte keine eigene BiPRO-Sparte tragen.
    /// </summary>
    internal static class ProduktrechnerFabrikFinder
    {
        internal static IProduktrechnerFabrik FindeProduktrechnerFabrik(BT_ST_Sparte? sparte, BT_ST_WeitereSparte? weitereSparte)
        {
            if (weitereSparte == BT_ST_WeitereSparte.Rechtsschutz_070)
            {
                return new RechtsSchutzProduktRechnerFabrik();
            }

            switch (sparte)
            {
                case BT_ST_Sparte.Unfall_030:
                    return new UnfallProduktrechnerFabrik();
                case BT_ST_Sparte.Kraftfahrt_050:
                case BT_ST_Sparte.KfzHaftpflicht_051:
                case BT_ST_Sparte.KfzFahrzeugvoll_052:
                case BT_ST_Sparte.KfzFahrzeugteil_053:
                case BT_ST_Sparte.KfzUnfall_054:
                    return new KFZProduktRechnerFabrik();
                case BT_ST_Sparte.Haftpflicht_040:
                    return new HaftpflichtProduktrechnerFabrik();
                case BT_ST_Sparte.Glasversicherung_110:
                case BT_ST_Sparte.VerbundeneHausrat_130:
                case BT_ST_Sparte.VerbundeneGebaeude_140:
                    return new SachProduktrechnerFabrik();
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürSparte, sparte, weitereSparte);
            }
        }
    }
}
