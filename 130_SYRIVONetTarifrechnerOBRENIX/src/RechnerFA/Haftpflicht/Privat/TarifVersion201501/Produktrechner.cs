/*
 * Calculates the FA contribution for private liability. The basic contribution comes first, then
 * the optional key-loss extensions for work and for voluntary office, in that order, each taking
 * the previous result as its input. The key-loss subgroup is fixed once in the constructor from
 * the duration and bba. The group comes from the package.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Haftpflicht;

using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Haftpflicht;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Haftpflicht.Übergreifend.TarifVersion201501;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Haftpflicht.Privat.TarifVersion201501
{
    internal class Produktrechner : AllgemeinerHaftpflichtRechner
    {
        public Produktrechner(BiPROZugriffProdukt produktDaten)
            : base(produktDaten)
        {
            this.haftpflichtZugriff = new BiPROZugriffProduktHaftpflicht(produktDaten);

            // The subgroup is computed once here and reused by both key-loss steps; building the
            // factory also runs its duration checks.
            IUntergruppeFabrik untergruppeFabrik = new SchlüsselverlustUntergruppeFabrik(this.haftpflichtZugriff);
            this.untergruppeSchlüsselverlust = untergruppeFabrik.BestimmeUntergruppe();
        }

        /// <summary>
        /// Allowed chargeable person counts for both key-loss extensions.
        /// </summary>
        private static ReadOnlyCollection<int> zulässigeAnzahlSchlüsselverlust = new ReadOnlyCollection<int>(new List<int>() { 0, 1, 2 });

        private int untergruppeSchlüsselverlust;

        /// <summary>
        /// Order matters: each step reads letztesZwischenErgebnis.Ergebnis from the step before it,
        /// so moving the basic contribution after an extension would give the extensions a wrong
        /// base.
        /// </summary>
        protected override void BerechneHaftpflichtFAProdukt()
        {
            BerechneGrundbeitragHaftpflichtFA();
            BerechneSchlüsselverlustBerufFA();
            BerechneSchlüsselverlustEhrenamtFA();
        }

        protected override void BestimmeGruppe()
        {
            IGruppeFabrik gruppeFabrik = new GruppeFabrik(this.haftpflichtZugriff);

            this.datenFürBeitragstabellenZugriff.Gruppe = gruppeFabrik.BestimmeGruppe();
        }

        protected override void SetzeBeiträge()
        {
        }

        /// <summary>
        /// Same pattern as the work variant, using the voluntary-office count and rate function.
        /// </summary>
        private void BerechneSchlüsselverlustEhrenamtFA()
        {
            if (this.haftpflichtZugriff.IstDeckungserweiterungSchlüsselverlustEhrenamtFAEnthalten())
            {
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.haftpflichtZugriff.GetAnzahlSchlüsselverlustEhrenamtFA(), HaftpflichtSpezifischeMeldungsTexte.FAKostenpflichtigePersonenanzahlSchlüsselverlustEhrenamt);
                AllgemeinesPrüfungsModul.PrüfeObElementInListe((int) this.haftpflichtZugriff.GetAnzahlSchlüsselverlustEhrenamtFA().Value, zulässigeAnzahlSchlüsselverlust, HaftpflichtSpezifischeMeldungsTexte.FAKostenpflichtigePersonenanzahlSchlüsselverlustNichtZulässig);

                this.letztesZwischenErgebnis = this.rechenFunktionen.BerechnePHVSchlüsselverlustEhrenamtFA(this.datenFürBeitragstabellenZugriff, this.untergruppeSchlüsselverlust, this.letztesZwischenErgebnis.Ergebnis, (int) this.haftpflichtZugriff.GetAnzahlSchlüsselverlustEhrenamtFA().Value);
                this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            }
        }

        /// <summary>
        /// Runs only when the extension is included. The count is checked for presence and for 0, 1
        /// or 2 before .Value is cast, then the extension is applied to the running result with the
        /// key-loss subgroup.
        /// </summary>
        private void BerechneSchlüsselverlustBerufFA()
        {
            if (this.haftpflichtZugriff.IstDeckungserweiterungSchlüsselverlustBerufEnthalten())
            {
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.haftpflichtZugriff.GetAnzahlSchlüsselverlustBerufFA(), HaftpflichtSpezifischeMeldungsTexte.FAKostenpflichtigePersonenanzahlSchlüsselverlustBeruf);
                AllgemeinesPrüfungsModul.PrüfeObElementInListe((int) this.haftpflichtZugriff.GetAnzahlSchlüsselverlustBerufFA().Value, zulässigeAnzahlSchlüsselverlust, HaftpflichtSpezifischeMeldungsTexte.FAKostenpflichtigePersonenanzahlSchlüsselverlustNichtZulässig);

                this.letztesZwischenErgebnis = this.rechenFunktionen.BerechnePHVSchlüsselverlustBerufFA(this.datenFürBeitragstabellenZugriff, this.untergruppeSchlüsselverlust, this.letztesZwischenErgebnis.Ergebnis, (int) this.haftpflichtZugriff.GetAnzahlSchlüsselverlustBerufFA().Value);
                this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            }
        }

        /// <summary>
        /// Sets the starting result the extensions build on; the element id comes from
        /// ElementIdGrundbeitragFabrik and 0.1m is passed along unchanged.
        /// </summary>
        private void BerechneGrundbeitragHaftpflichtFA()
        {
            IElementIdFabrik elementIdFabrik = new ElementIdGrundbeitragFabrik(this.haftpflichtZugriff);

            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneHaftpflichtFA(this.datenFürBeitragstabellenZugriff, elementIdFabrik, 0.1m);
            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
        }
    }
}
