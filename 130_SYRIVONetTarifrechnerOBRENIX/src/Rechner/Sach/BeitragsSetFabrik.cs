using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach
{
    /// <summary>
    /// Beitragsset der Sach-Produkte. Es ist je Sparte fest und entspricht dem BiPRO-Spartenschlüssel:
    /// Glas 110, Hausrat 130, Wohngebäude 140. Eine andere Sparte bricht die Berechnung ab.
    /// </summary>
    internal class BeitragsSetFabrik : IBeitragssetFabrik
    {
        private BT_ST_Sparte sparte;

        public BeitragsSetFabrik(BiPROZugriffProdukt produktDaten)
        {
            if (produktDaten == null)
            {
                throw new ArgumentNullException(nameof(produktDaten));
            }

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDaten.GetSparte(), AllgemeineMeldungstexte.ProduktSparte);
            sparte = produktDaten.GetSparte().Value;
        }

        public byte BestimmeBeitragsSet()
        {
            switch (sparte)
            {
                case BT_ST_Sparte.Glasversicherung_110:
                    return 110;
                case BT_ST_Sparte.VerbundeneHausrat_130:
                    return 130;
                case BT_ST_Sparte.VerbundeneGebaeude_140:
                    return 140;
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinBeitragssetFürSparteGefunden, sparte);
            }
        }
    }
}
