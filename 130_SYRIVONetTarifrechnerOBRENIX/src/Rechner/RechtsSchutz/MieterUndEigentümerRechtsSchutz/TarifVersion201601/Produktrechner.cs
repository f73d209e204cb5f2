/*
 * Calculates the Mieter- und Eigentümer premium as a running sum over the product's
 * Leistungsarten. Initialization validates the input, starts the Rechenweg, and fixes Beitragsset
 * and Gruppe once for all items. BerechneGrundBeitrag sends each Leistungsart to the method for
 * its kind: garage/parking space, unbebautes Grundstück or Wohnsitz. Each of these sets
 * Untergruppe itself, records one step, updates aktuelleZwischenSumme and stores its change on the
 * Leistungsart. beitragsTabellenDaten is shared and changed in place, so values a step writes,
 * such as ElementId, stay set for the steps that follow.
 */
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.PrivatBerufsRechtSchutz_25.TarifVersion201601;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.Übergreifend.TarifVersion201601;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.MieterUndEigentümerRechtsSchutz.TarifVersion201601
{
    internal class Produktrechner : AllgemeinerRechtsschutzRechner
    {
        public Produktrechner(BiPROZugriffProdukt produktDaten)
            : base(produktDaten)
        {
            // Reads every Leistungsart and the per-Gegenstand values through this wrapper.
            this.produktDatenRechtsSchutz = new BiPROZugriffProduktRechtsSchutz(produktDaten);
        }

        protected override void BerechneGrundBeitrag()
        {
            // Leistungsarten are handled in the order the wrapper returns them, and each step
            // builds on the current subtotal. An unknown kind throws with its ID and the area
            // label, which ends the whole calculation.
            foreach (BiPROZugriffProduktRechtsschutzLeistungsart leistungDaten in this.produktDatenRechtsSchutz.GetAlleLeistungsarten())
            {
                if (leistungDaten.IstGarageUndAbstellplatz())
                {
                    this.BerechneGarageUndAbstellplatz(leistungDaten);
                }
                else if (leistungDaten.IstUnbebautesGrundstück())
                {
                    this.BerechneUnbebautesGrundstück(leistungDaten);
                }
                else if (leistungDaten.IstWohnsitz())
                {
                    this.BerechneWohnsitz(leistungDaten);
                }
                else
                {
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                        RechtsSchutzSpezifischeMeldungsTexte.LeistungsartNichtVerfügbar, leistungDaten.GetLeistungsartArtID(), this.produktDatenRechtsSchutz.GetLeistungsartBereichBezeichnung());
                }
            }
        }

        /// <summary>
        /// Untergruppe is not set here because it depends on each single Leistungsart and is chosen
        /// inside the per-item methods.
        /// </summary>
        protected override void InitialisiereProduktBerechnung()
        {
            // Prüfungen
            RechtsSchutzPrüfungsModul.PrüfeAllgemeineUndRechtsSchutzSpezifischeStandardEingangsgrößen(this.produktDatenRechtsSchutz);

            // Initialisierung
            this.rechenweg = new Rechenweg();
            this.rechenweg.Bezeichnung = this.Produktdaten.GetBezeichnung();
            this.letztesZwischenErgebnis = new Zwischenergebnis();

            // Grunddaten für den Beitragstabellenzugriff zusammenstellen
            this.beitragsTabellenDaten = this.StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit();
            IBeitragssetFabrik beitragssetFabrik = new BeitragsSetFabrik(this.produktDatenRechtsSchutz);
            this.beitragsTabellenDaten.Beitragsset = beitragssetFabrik.BestimmeBeitragsSet();
            IGruppeFabrik gruppeFabrik = new GruppeFabrik(this.produktDatenRechtsSchutz);
            this.beitragsTabellenDaten.Gruppe = gruppeFabrik.BestimmeGruppe();

            // Grundbeitrag ist noch nicht vorhanden, wird im Folgenden Schritt bestimmt
            this.grundBeitrag = 0.0m;
            // Starts at 0 so the first Leistungsart step begins from an empty sum.
            this.aktuelleZwischenSumme = this.grundBeitrag;
        }

        /// <summary>
        /// Untergruppe is reset to 0 because an earlier Wohnsitz step may have left another value
        /// in the shared lookup data.
        /// </summary>
        private void BerechneGarageUndAbstellplatz(BiPROZugriffProduktRechtsschutzLeistungsart leistungsartZugriff)
        {
            this.beitragsTabellenDaten.Untergruppe = 0;
            // The function gets the current subtotal and returns the new total in Ergebnis, so
            // Ergebnis becomes the subtotal. Only ÄnderungInEuro is stored on the Leistungsart.
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneBeitragGarageUndAbstellplatz(this.beitragsTabellenDaten, this.aktuelleZwischenSumme);
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;

            // Beitrag zum Leistungsart-Objekt zuweisen
            leistungsartZugriff.SetLeistungsArtBeitrag(this.letztesZwischenErgebnis.ÄnderungInEuro);
        }

        /// <summary>
        /// The area is looked up by the Leistungsart's GegenstandsID. The existence check keeps the
        /// .Value in the calculation from being read on a missing area.
        /// </summary>
        private void BerechneUnbebautesGrundstück(BiPROZugriffProduktRechtsschutzLeistungsart leistungsartZugriff)
        {
            // Prüfungen
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(
                this.produktDatenRechtsSchutz.GetFlächeUnbebautesGrundstück(leistungsartZugriff.GetGegenstandsID()), RechtsSchutzSpezifischeMeldungsTexte.Grundstücksfläche); 

            // Berechnung
            this.beitragsTabellenDaten.Untergruppe = 0;
            // Same pattern as the garage step: Ergebnis is the new subtotal and ÄnderungInEuro is
            // this item's share.
            this.letztesZwischenErgebnis = this.rechenFunktionen.ErmittleGrundBeitragUnbebautesGrundstück(
                this.beitragsTabellenDaten, this.produktDatenRechtsSchutz.GetFlächeUnbebautesGrundstück(leistungsartZugriff.GetGegenstandsID()).Value, this.aktuelleZwischenSumme);
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;

            // Beitrag zum Leistungsart-Objekt zuweisen
            leistungsartZugriff.SetLeistungsArtBeitrag(this.letztesZwischenErgebnis.ÄnderungInEuro);
        }

        /// <summary>
        /// Prices one Wohnsitz. It requires a Produkteigenschaft and may change ElementId depending
        /// on the package. It takes the Untergruppe from that residence's ownership, unit and
        /// beitragsfrei flag.
        /// </summary>
        private void BerechneWohnsitz(BiPROZugriffProduktRechtsschutzLeistungsart leistungsartZugriff)
        {
            // Prüfungen
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenRechtsSchutz.GetProdukteigenschaft(), RechtsSchutzSpezifischeMeldungsTexte.Produkteigenschaft);

            // Anpassung der Element-ID bzgl. des Pakets
            if (this.Produktdaten.GetPaket() == BT_EnumPaketErweitert.ZuPrivatBerufsRS)
            {
                // ElementId is changed on the shared lookup data and is not reset. Any
                // Leistungsart handled later in the loop uses it too, and for other packages the
                // value from initialization stays.
                this.beitragsTabellenDaten.ElementId = 1011000;
            }
            
            // The two checks are independent ifs, and GetPaket can match at most one of the two
            // values per call.
            if (this.Produktdaten.GetPaket() == BT_EnumPaketErweitert.ZuVerkehrsRS)
            {
                this.beitragsTabellenDaten.ElementId = 1012000;
            }

            // Untergruppe
            IUntergruppeFabrik untergruppeFabrik = new UntergruppeFabrik(leistungsartZugriff, this.produktDatenRechtsSchutz);
            this.beitragsTabellenDaten.Untergruppe = untergruppeFabrik.BestimmeUntergruppe();


            // Berechnung
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneBeitragMieterUndEigentümer(
                this.beitragsTabellenDaten, leistungsartZugriff.IstBeitragsfrei(), this.aktuelleZwischenSumme);
            // For a beitragsfrei residence, IstBeitragsfrei is passed to the calculation, which is
            // why its change can be 0.
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            // Only the step's change is added: a priced result already carries the subtotal, and a
            // premium-free residence gives 0 and keeps it.
            this.aktuelleZwischenSumme = this.aktuelleZwischenSumme + this.letztesZwischenErgebnis.ÄnderungInEuro;

            // Beitrag zum Leistungsart-Objekt zuweisen
            leistungsartZugriff.SetLeistungsArtBeitrag(this.letztesZwischenErgebnis.ÄnderungInEuro);
        }
    }
}
