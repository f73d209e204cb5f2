/*
 * Computes the landlord legal protection premium as a sum over the policy's Leistungsarten.
 * InitialisiereProduktBerechnung validates the inputs, sets the Beitragsset and Gruppe, and starts
 * the running sum at zero. BerechneGrundBeitrag then sends each Leistungsart to one of three
 * private methods according to its kind. Each method resets the Untergruppe to 0, passes the
 * current aktuelleZwischenSumme to a rechenFunktionen call, and logs the returned step in
 * rechenweg. It then takes the step's Ergebnis as the new running sum and stores its
 * ÄnderungInEuro on the Leistungsart. The running sum and letztesZwischenErgebnis are shared
 * fields, so the Leistungsarten are processed one after another in list order.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.Übergreifend.TarifVersion201601;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.VermieterRechtsSchutz_29.TarifVersion201601
{
    /// <summary>
    /// Produktrechner für Vermieter Rechtsschutz
    /// </summary>
    internal class Produktrechner : AllgemeinerRechtsschutzRechner
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="produktDaten"></param>
        public Produktrechner(BiPROZugriffProdukt produktDaten)
            : base(produktDaten)
        {
            produktDatenRechtsSchutz = new BiPROZugriffProduktRechtsSchutz(produktDaten);
        }

        /// <summary>
        /// Berechnung des Grundbeitrags durch das SubModul durchführen
        /// </summary>
        protected override void BerechneGrundBeitrag()
        {
            // For example, a garage followed by a rented unit starts from a sum of 0. The garage
            // call returns a sum A, and the unit call receives A and returns the next sum B. Each
            // Leistungsart keeps only its own ÄnderungInEuro.
            foreach (var leistungsart in produktDatenRechtsSchutz.GetAlleLeistungsarten())
            {
                // The kinds are tested in this order. A Leistungsart that matches none of them
                // stops the whole calculation through the thrown error, even if earlier ones were
                // already priced.
                if(leistungsart.IstGarageUndAbstellplatz())
                {
                    BerechneGarageUndAbstellplatz(leistungsart);
                }
                else if(leistungsart.IstUnbebautesGrundstück())
                {
                    BerechneUnbebautesGrundstück(leistungsart);
                }
                else if (leistungsart.IstVermieteteWohneinheit())
                {
                    BerechneVermieteteWohneinheit(leistungsart);
                }
                else
                {
                    // The error carries the Leistungsart's ArtID and the Bereich description,
                    // which identify the rejected entry.
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(RechtsSchutzSpezifischeMeldungsTexte.LeistungsartNichtVerfügbar,
                        leistungsart.GetLeistungsartArtID(), produktDatenRechtsSchutz.GetLeistungsartBereichBezeichnung());
                }
            }
        }

        /// <summary>
        /// Vorbereitung für die den Produkt-Berechnungsvorgang durchführen
        /// </summary>
        protected override void InitialisiereProduktBerechnung()
        {
            // Runs before anything else is read, so missing standard inputs fail first.
            RechtsSchutzPrüfungsModul.PrüfeAllgemeineUndRechtsSchutzSpezifischeStandardEingangsgrößen(produktDatenRechtsSchutz);

            rechenweg = new Rechenweg();
            rechenweg.Bezeichnung = Produktdaten.GetBezeichnung();

            letztesZwischenErgebnis = new Zwischenergebnis();
            beitragsTabellenDaten = StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit();

            IBeitragssetFabrik beitragsSetFabrik = new BeitragsSetFabrik(produktDatenRechtsSchutz);
            beitragsTabellenDaten.Beitragsset = beitragsSetFabrik.BestimmeBeitragsSet();

            IGruppeFabrik gruppeFabrik = new PrivatBerufsRechtSchutz_25.TarifVersion201601.GruppeFabrik(produktDatenRechtsSchutz);
            beitragsTabellenDaten.Gruppe = gruppeFabrik.BestimmeGruppe();

            // The first Leistungsart's call receives this zero as its prior sum.
            grundBeitrag = 0.0m;
            aktuelleZwischenSumme = grundBeitrag;
        }

        /// <summary>
        /// Berechnung Garage- und Abstellplatzmietvertrag-Rechtsschutz
        /// </summary>
        /// <param name="leistungsartZugriff"></param>
        private void BerechneGarageUndAbstellplatz(BiPROZugriffProduktRechtsschutzLeistungsart leistungsartZugriff) 
        {
            
            // Each method resets this to 0 because beitragsTabellenDaten is shared across all
            // Leistungsarten.
            beitragsTabellenDaten.Untergruppe = 0;
            letztesZwischenErgebnis = rechenFunktionen.BerechneBeitragGarageUndAbstellplatz(beitragsTabellenDaten, aktuelleZwischenSumme);
            rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            // Stores the step's ÄnderungInEuro on the Leistungsart rather than the running sum.
            leistungsartZugriff.SetLeistungsArtBeitrag(letztesZwischenErgebnis.ÄnderungInEuro);
        }

        /// <summary>
        /// Berechnung Unbebautes-Grundstück-Rechtsschutz
        /// </summary>
        /// <param name="leistungsartZugriff"></param>
        private void BerechneUnbebautesGrundstück(BiPROZugriffProduktRechtsschutzLeistungsart leistungsartZugriff)
        {
            // The area is looked up by the Leistungsart's GegenstandsID, and the presence check
            // before .Value turns a missing area into a named Grundstücksfläche error.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenRechtsSchutz.GetFlächeUnbebautesGrundstück(leistungsartZugriff.GetGegenstandsID()),
                RechtsSchutzSpezifischeMeldungsTexte.Grundstücksfläche);

            beitragsTabellenDaten.Untergruppe = 0;
            letztesZwischenErgebnis = rechenFunktionen.ErmittleGrundBeitragUnbebautesGrundstück(beitragsTabellenDaten,
                produktDatenRechtsSchutz.GetFlächeUnbebautesGrundstück(leistungsartZugriff.GetGegenstandsID()).Value, aktuelleZwischenSumme);
            rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            leistungsartZugriff.SetLeistungsArtBeitrag(letztesZwischenErgebnis.ÄnderungInEuro);
        }

        /// <summary>
        /// Berechnung vermietete Wohneinheit-Rechtsschutz
        /// </summary>
        /// <param name="leistungsartZugriff"></param>
        private void BerechneVermieteteWohneinheit(BiPROZugriffProduktRechtsschutzLeistungsart leistungsartZugriff)
        {
            // Both the rent and the Nutzungszweck for this GegenstandsID must exist before either
            // is used below.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenRechtsSchutz.GetJahresBruttoMietwert(leistungsartZugriff.GetGegenstandsID()), 
                RechtsSchutzSpezifischeMeldungsTexte.JahresBruttoMiete);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenRechtsSchutz.GetNutzungszweckVermieteteWohneinheit(leistungsartZugriff.GetGegenstandsID()),
                RechtsSchutzSpezifischeMeldungsTexte.Nutzungszweck);

            beitragsTabellenDaten.Untergruppe = 0;
            // Commercially used units get a minimum premium: a MindestZuschlagFabrik built here
            // reads the Selbstbehalt and the Tarifvariante and is passed into the calculation, so
            // its construction fails here if either input is absent.
            if (produktDatenRechtsSchutz.GetNutzungszweckVermieteteWohneinheit(leistungsartZugriff.GetGegenstandsID())
                == BT_ST_Nutzungszweck.gewerblich)
            {
                var mindestBeitragsFabrik = new MindestZuschlagFabrik(produktDatenRechtsSchutz);
                letztesZwischenErgebnis = rechenFunktionen.ErmittleBeitragVermieteteWohneinheitGewerblich(beitragsTabellenDaten,
                    produktDatenRechtsSchutz.GetJahresBruttoMietwert(leistungsartZugriff.GetGegenstandsID()).Value, aktuelleZwischenSumme, mindestBeitragsFabrik);
            }

            // Units used for housing are priced from the rent alone, without a minimum-premium
            // fabrik.
            if (produktDatenRechtsSchutz.GetNutzungszweckVermieteteWohneinheit(leistungsartZugriff.GetGegenstandsID())
                == BT_ST_Nutzungszweck.zuWohnzwecken)
            {
                letztesZwischenErgebnis = rechenFunktionen.ErmittleBeitragVermieteteWohneinheitZuWohnzwecken(beitragsTabellenDaten,
                    produktDatenRechtsSchutz.GetJahresBruttoMietwert(leistungsartZugriff.GetGegenstandsID()).Value, aktuelleZwischenSumme);
            }

            rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);

            // Whichever branch ran, its result becomes the running sum handed to the next
            // Leistungsart.
            aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            leistungsartZugriff.SetLeistungsArtBeitrag(letztesZwischenErgebnis.ÄnderungInEuro);
        }
    }
}
