using SYRIVO.Net.DM.Zendelio.Allgemein;
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.Mobi.TarifVersion201101
{
    using System;
    using System.Diagnostics.Contracts;

    using BiPROZugriff.Allgemein;
    using BiPROZugriff.Kraftfahrt;

    using DM.Bipro.Datentypen;

    using Persistenz;

    using Rechner.Allgemein;

    /// <summary>
    /// Berechnet ausgehend von den Eingangsdaten der BiPRO die Ergebnisse des Produkts Kfz-Mobi.
    /// </summary>
    internal class MobiProduktrechner : IProduktrechner
    {
        /// <summary>
        /// Die Produktdaten aus der BiPRO.
        /// </summary>
        protected BiPROZugriffProdukt produktDaten;

        /// <summary>
        /// Die Daten zum Lesen der Beitragstabelle.
        /// </summary>
        private DatenFürBeitragstabellenzugriff beitragsTabellenDaten;

        /// <summary>
        /// Die Produktdaten aus der BiPRO.
        /// </summary>
        private BiPROZugriffProduktKFZ produktDatenMobi;

        /// <summary>
        /// Enthält die Rechenfunktionen für Kraftfahrt.
        /// </summary>
        private KFZRechenFunktionen rechenFunktionen;

        /// <summary>
        /// Der im Rechenablauf benötigte Netto-Beitrag.
        /// </summary>
        private decimal nettobeitrag;

        /// <summary>
        /// Der im Rachenablauf ermittelte Brutto-Beitrag.
        /// </summary>
        private decimal bruttobeitrag;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="MobiProduktrechner"/>-Klasse.
        /// </summary>
        /// <param name="produktDaten">Die Produktdaten aus der BiPRO.</param>
        public MobiProduktrechner(BiPROZugriffProdukt produktDaten)
        {
            if (produktDaten == null)
            {
                throw new ArgumentNullException("produktDaten");
            }

            Contract.EndContractBlock();

            this.Produktdaten = produktDaten;
            this.produktDatenMobi = new BiPROZugriffProduktKFZ(produktDaten);
        }

        /// <summary>
        /// Gets or sets die Produktdaten aus der BiPRO.
        /// </summary>
        public BiPROZugriffProdukt Produktdaten
        {
            get
            {
                return this.produktDaten;
            }

            set
            {
                this.produktDaten = value;
            }
        }

        /// <summary>
        /// Berechnet das Produkt.
        /// </summary>
        public void BerechneProdukt()
        {
            // As in Torrania, the module is shared through the field and is disposed when the
            // block ends.
            using (KFZRechenFunktionen rechenmodul = this.rechenFunktionen = new KFZRechenFunktionen())
            {
                this.InitialisiereProduktBerechnung();
                this.BerechneBeitrag();
                // Tax is computed from the net premium, so the premium must be calculated first;
                // the write-back needs both amounts.
                this.BerechneVersicherungssteuer();
                this.SchreibeBeiträgeInBiPRO();
            }
        }

        /// <summary>
        /// Berechnet den Beitrag.
        /// </summary>
        private void BerechneBeitrag()
        {
            this.nettobeitrag = this.rechenFunktionen.BerechneFestbeitrag(this.beitragsTabellenDaten).Ergebnis;
        }

        /// <summary>
        /// Berechnet die Versicherungssteuer.
        /// </summary>
        private void BerechneVersicherungssteuer()
        {
            // A missing insurance tax rate stops the calculation before any amount is written.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenMobi.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1), AllgemeineMeldungstexte.Steuersatz);

            // The tax result is rounded to two decimals, commercial rounding, so gross minus net
            // gives a tax amount in whole cents.
            this.bruttobeitrag = StandardRechenmodul.RundeGemäßRundungsart(AllgemeineRechenfunktionen.BerechneVersicherungssteuer(this.nettobeitrag, this.produktDatenMobi.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value, ERundungsart.KaufmännischAufZweiStellenRunden).Ergebnis, ERundungsart.KaufmännischAufZweiStellenRunden);
        }

        /// <summary>
        /// Schreibt die berechneten Beiträge in die BiPRO.
        /// </summary>
        private void SchreibeBeiträgeInBiPRO()
        {
            this.produktDatenMobi.SetNettoBeitrag(this.nettobeitrag, BT_ST_Zahlungsweise.Jaehrlich_1);
            this.produktDatenMobi.SetBruttoBeitrag(this.bruttobeitrag, BT_ST_Zahlungsweise.Jaehrlich_1);
            // The tax amount is derived as gross minus net rather than recomputed. Example: net
            // 100.00 and a rate giving gross 119.00 writes a tax of 19.00, all on annual payment.
            this.produktDatenMobi.SetSteuernFürZahlweise(this.bruttobeitrag - this.nettobeitrag, this.produktDatenMobi.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value, BT_ST_Zahlungsweise.Jaehrlich_1, BT_ST_Steuerart.Versicherungsteuer_1);
        }

        /// <summary>
        /// Ermittelt anhand der Laufzeit die Element-Id.
        /// </summary>
        private void ErmittleElementId()
        {
            // The element id is the term in months added to 1100000, so a 12-month term reads
            // element 1100012.
            this.beitragsTabellenDaten.ElementId = 1100000 + this.produktDatenMobi.GetLaufzeitMonate().Value;
        }

        /// <summary>
        /// Erstellt das Kfz-Mobi-Produktobjekt aus den übergebenen Produktdaten.
        /// </summary>
        private void InitialisiereProduktBerechnung()
        {
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenMobi.GetTarifgeneration(), AllgemeineMeldungstexte.Tarifgeneration);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenMobi.GetKonzerngesellschaft(), AllgemeineMeldungstexte.Konzerngesellschaft);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenMobi.GetTarifjahr(), AllgemeineMeldungstexte.Tarifjahr);
            // The term is checked here because ErmittleElementId reads its value without a check.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenMobi.GetLaufzeitMonate(), KFZSpezifischeMeldungsTexte.LaufzeitInMonaten);

            IKonzerngesellschaftFabrik konzerngesellschaftsFabrik = new KonzerngesellschaftFabrik(this.produktDatenMobi);
            this.beitragsTabellenDaten.Konzerngesellschaft = konzerngesellschaftsFabrik.BestimmeKonzerngesellschaft();

            DateTime tarifgeneration = this.produktDatenMobi.GetTarifgeneration().Value;
            this.beitragsTabellenDaten.Tarifgeneration = tarifgeneration;

            int tarifjahr = this.produktDatenMobi.GetTarifjahr().Value;
            this.beitragsTabellenDaten.Tarifjahr = tarifjahr;

            this.beitragsTabellenDaten.Tarifvariante = 0;
            // Mobi uses one fixed table set, group and subgroup, whatever the line of cover or
            // risk data.
            this.beitragsTabellenDaten.Beitragsset = 23;
            this.beitragsTabellenDaten.Gruppe = 0;
            this.beitragsTabellenDaten.Untergruppe = 0;

            this.ErmittleElementId();
        }
    }
}
