using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.BieneMajaKompakt.TarifVersion201303
{
    /// <summary>
    /// Beitragsrechner für das Kinder-Unfallprodukt Biene Maja Kompakt (Tarifversion 2013-03). Die
    /// Gruppe ergibt sich aus der Altersklasse des Kindes (0-5, 6-10, 11-15 Jahre), die Untergruppe wie
    /// bei allen Unfallprodukten aus der versicherten Person.
    /// </summary>
    internal class Produktrechner : AllgemeinerUnfallrechner
    {
        public Produktrechner(BiPROZugriffProdukt produktZugriff)
            : base(produktZugriff)
        {
        }

        internal override DatenFürBeitragstabellenzugriff ErstelleZugriffsdatenFürVersichertePerson(BiPROZugriffDeckungUnfall deckungsZugriff)
        {
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(deckungsZugriff.GetIdDerVersichertenPerson(), string.Format(AllgemeinesPrüfungsModul.Kultur, UnfallspezifischeMeldungstexte.VersichertePerson, deckungsZugriff.GetBezeichnung()));
            return ErstelleZugriffsdatenAnhandVonFabriken(new AltersklassenFabrik(zugriffUnfallProdukt.GetAlterEinerVersichertenPerson(deckungsZugriff.GetIdDerVersichertenPerson())),
                                                          new UntergruppenFabrik(deckungsZugriff.GetVersichertePerson(), zugriffUnfallProdukt));
        }

        protected override ERundungsart GetRundungsartFürElementareRechenschritte()
        {
            return ERundungsart.KaufmännischAufZweiStellenRunden;
        }

        /// <summary>
        /// Die Invaliditätsleistung wird mit Progression gerechnet.
        /// </summary>
        protected override void SetzeBerechenbareSchritteInRechenvektor()
        {
            rechenVektor[(int)EUnfallspezifischeRechenschritte.ZuschlagProgression] = true;
            rechenVektor[(int)EUnfallspezifischeRechenschritte.Progression] = true;
        }
    }
}
