using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Haftpflicht;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht
{
    /// <summary>
    /// Erstellt den Produktrechner der Haftpflichtprodukte nach Tarifjahr und versichertem Wagnis (privat, Hund, Pferd, Dienst).
    /// FA-Produkte des Tarifjahres 201501 haben eigene Rechner (privat, Hund).
    /// </summary>
    internal class HaftpflichtProduktrechnerFabrik : IProduktrechnerFabrik
    {
        public IProduktrechner ErstelleTarifrechner(BiPROZugriffProdukt produktdaten)
        {
            if (produktdaten == null)
            {
                throw new ArgumentNullException("produktdaten");
            }

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetTarifjahr(), AllgemeineMeldungstexte.Tarifjahr);
            int tarifJahr = produktdaten.GetTarifjahr().Value;
            BiPROZugriffProduktHaftpflicht haftpflichtZugriff = new BiPROZugriffProduktHaftpflicht(produktdaten);

            if (tarifJahr == 201501 && produktdaten.IstFAProdukt())
            {
                if (haftpflichtZugriff.IstPrivatHaftpflicht())
                {
                    return new RechnerFA.Haftpflicht.Privat.TarifVersion201501.Produktrechner(produktdaten);
                }
                if (haftpflichtZugriff.IstHundeHaftpflicht())
                {
                    return new RechnerFA.Haftpflicht.Hund.TarifVersion201501.Produktrechner(produktdaten);
                }
            }
            else if (tarifJahr == 201701)
            {
                if (haftpflichtZugriff.IstPrivatHaftpflicht())
                {
                    return new PrivatHaftpflicht.TarifVersion201701.Produktrechner(produktdaten);
                }
                if (haftpflichtZugriff.IstHundeHaftpflicht())
                {
                    return new HundeHaftpflicht.TarifVersion201701.Produktrechner(produktdaten);
                }
                if (haftpflichtZugriff.IstPferdeHaftpflicht())
                {
                    return new PferdeHaftpflicht.TarifVersion201701.Produktrechner(produktdaten);
                }
                if (haftpflichtZugriff.IstDienstHaftpflicht())
                {
                    return new DienstHaftpflicht.TarifVersion201701.Produktrechner(produktdaten);
                }
            }
            else
            {
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, tarifJahr, BT_ST_Sparte.Haftpflicht_040, produktdaten.GetPaket()?.Wert);
            }

            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürPaket, produktdaten.GetPaket()?.Wert, BT_ST_Sparte.Haftpflicht_040);
        }
    }
}
