using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach
{
    /// <summary>
    /// Erstellt den Produktrechner der Sachprodukte nach Sparte und Tarifjahr: Hausrat (130), Wohngebäude (140) und Glas (110),
    /// Haushaltglas an den Deckungen Mobiliar- bzw. Mobiliar- und Gebäudeverglasung erkannt. FA-Produkte haben eigene Rechner.
    /// </summary>
    internal class SachProduktrechnerFabrik : IProduktrechnerFabrik
    {
        public IProduktrechner ErstelleTarifrechner(BiPROZugriffProdukt produktdaten)
        {
            if (produktdaten == null)
            {
                throw new ArgumentNullException("produktdaten");
            }

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetTarifjahr(), AllgemeineMeldungstexte.Tarifjahr);
            int tarifJahr = produktdaten.GetTarifjahr().Value;
            bool fa = produktdaten.IstFAProdukt();
            BT_ST_Sparte? sparte = produktdaten.GetSparte();
            BiPROZugriffProduktHausrat hausratZugriff = new BiPROZugriffProduktHausrat(produktdaten);

            if (sparte == BT_ST_Sparte.VerbundeneHausrat_130)
            {
                switch (tarifJahr)
                {
                    case 201501 when fa:
                        return new RechnerFA.Sach.Hausrat.TarifVersion201501.Produktrechner(produktdaten);
                    case 201707 when fa:
                        return new RechnerFA.Sach.Hausrat.TarifVersion201707.Produktrechner(produktdaten);
                    case 201604:
                        return new Hausrat.TarifVersion201604.Produktrechner(produktdaten);
                    case 201701:
                        return new Hausrat.TarifVersion201701.Produktrechner(produktdaten);
                }
            }
            else if (sparte == BT_ST_Sparte.Glasversicherung_110
                && (hausratZugriff.IstMobiliarverglasungVersichert() || hausratZugriff.IstMobiliarUndGebäudeVerglasungVersichert()))
            {
                switch (tarifJahr)
                {
                    case 201501 when fa:
                        return new RechnerFA.Sach.HaushaltGlas.TarifVersion201501.Produktrechner(produktdaten);
                    case 201707 when fa:
                        return new RechnerFA.Sach.HaushaltGlas.TarifVerson201707.Produktrechner(produktdaten);
                    case 201701:
                        return new HaushaltGlas.TarifVersion201701.Produktrechner(produktdaten);
                }
            }
            else if (sparte == BT_ST_Sparte.Glasversicherung_110 && tarifJahr == 201701)
            {
                return new WohngebäudeGlas.TarifVersion201701.Produktrechner(produktdaten);
            }
            else if (sparte == BT_ST_Sparte.VerbundeneGebaeude_140 && tarifJahr == 201701)
            {
                return new Wohngebäude.TarifVersion201701.Produktrechner(produktdaten);
            }

            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, tarifJahr, sparte, produktdaten.GetPaket()?.Wert);
        }
    }
}
