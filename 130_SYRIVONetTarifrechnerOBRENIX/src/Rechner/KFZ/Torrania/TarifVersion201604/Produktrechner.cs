namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.Torrania.TarifVersion201604
{
    using System;
    using System.Diagnostics.Contracts;

    using BiPROZugriff.Allgemein;
    using BiPROZugriff.Kraftfahrt;

    using Persistenz;

    using Rechner.Allgemein;

    /// <summary>
    /// Berechnet ausgehend von den Eingangsdaten der BiPRO die Ergebnisse des Produkts Kfz-Torrania.
    /// </summary>
    internal class Produktrechner : IProduktrechner
    {
        /// <summary>
        /// Die Daten zum Lesen der Beitragstabelle.
        /// </summary>
        private DatenFürBeitragstabellenzugriff beitragsTabellenDaten;

        /// <summary>
        /// Die Produktdaten aus der BiPRO.
        /// </summary>
        private BiPROZugriffProduktKFZ produktDatenTorrania;

        /// <summary>
        /// Enthält die Rechenfunktionen für Kraftfahrt.
        /// </summary>
        private KFZRechenFunktionen rechenFunktionen;

        /// <summary>
        /// Ein Zwischenergebnis im Berechnungsablauf.
        /// </summary>
        private decimal zwischenergebnis;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="Produktrechner"/>-Klasse.
        /// </summary>
        /// <param name="produktDaten">Die Produktdaten aus der BiPRO.</param>
        public Produktrechner(BiPROZugriffProdukt produktDaten)
        {
            // Torrania reads the same product data through a KFZ-specific wrapper, which is the
            // object written to after the calculation.
            if (produktDaten == null)
            {
                throw new ArgumentNullException("produktDaten");
            }

            Contract.EndContractBlock();

            this.Produktdaten = produktDaten;
            this.produktDatenTorrania = new BiPROZugriffProduktKFZ(produktDaten);
        }

        /// <summary>
        /// Gets or sets die Produktdaten aus der BiPRO.
        /// </summary>
        public BiPROZugriffProdukt Produktdaten { get; set; }

        /// <summary>
        /// Berechnet das Produkt.
        /// </summary>
        public void BerechneProdukt()
        {
            // The calculation steps reach the calculation module through the field; the using
            // block disposes it once the steps finish, so the field must not be used after this
            // method returns.
            using (KFZRechenFunktionen rechenmodul = this.rechenFunktionen = new KFZRechenFunktionen())
            {
                // Order matters: the table key must be complete before the fixed premium is read,
                // and the discount is applied to that premium.
                this.InitialisiereProduktBerechnung();
                this.BerechneBeitragTorrania();
                this.BerechneMehrvertragsnachlass();
                
                // The result is written as the gross premium; no insurance tax step runs for this
                // product.
                this.produktDatenTorrania.SetBruttoBeitrag(this.zwischenergebnis);
            }
        }

        /// <summary>
        /// Berechnet den Beitrag für Torrania.
        /// </summary>
        private void BerechneBeitragTorrania()
        {
            Zwischenergebnis festbeitrag = this.rechenFunktionen.BerechneFestbeitrag(this.beitragsTabellenDaten);
            this.zwischenergebnis = festbeitrag.Ergebnis;
        }

        /// <summary>
        /// Berechnet den Mehrvertragsnachlass.
        /// </summary>
        private void BerechneMehrvertragsnachlass()
        {
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenTorrania.GetMehrVertragsNachlassDeckelId(), KFZSpezifischeMeldungsTexte.MehrVertragsNachlassDeckelId);
            int mehrvertragsnachlassdeckel = (int)this.produktDatenTorrania.GetMehrVertragsNachlassDeckelId().Value;

            // Cap ids up to 3 leave the premium unchanged; only ids above 3 apply a multi-contract
            // discount.
            if (mehrvertragsnachlassdeckel > 3)
            {
                Zwischenergebnis berechnungsergebnis = this.rechenFunktionen.BerechneMehrVertragsNachlassAnhandDeckelId(this.zwischenergebnis, mehrvertragsnachlassdeckel, this.beitragsTabellenDaten);
                this.zwischenergebnis = berechnungsergebnis.Ergebnis;
            }
        }

        /// <summary>
        /// Erstellt das Kfz-Torrania-Produktobjekt aus den übergebenen Produktdaten.
        /// </summary>
        private void InitialisiereProduktBerechnung()
        {
            // The line of cover must be checked here, because BeitragsSetFabrik reads it without
            // its own check.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenTorrania.GetTarifgeneration(), AllgemeineMeldungstexte.Tarifgeneration);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenTorrania.GetKonzerngesellschaft(), AllgemeineMeldungstexte.Konzerngesellschaft);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenTorrania.GetSparte(), AllgemeineMeldungstexte.ProduktSparte);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenTorrania.GetTarifjahr(), AllgemeineMeldungstexte.Tarifjahr);

            IKonzerngesellschaftFabrik konzerngesellschaftsFabrik = new KonzerngesellschaftFabrik(this.produktDatenTorrania);
            this.beitragsTabellenDaten.Konzerngesellschaft = konzerngesellschaftsFabrik.BestimmeKonzerngesellschaft();

            DateTime tarifgeneration = this.produktDatenTorrania.GetTarifgeneration().Value;
            this.beitragsTabellenDaten.Tarifgeneration = tarifgeneration;

            int tarifjahr = this.produktDatenTorrania.GetTarifjahr().Value;
            this.beitragsTabellenDaten.Tarifjahr = tarifjahr;

            this.beitragsTabellenDaten.Tarifvariante = 0;

            IBeitragssetFabrik beitragssetFabrik = new BeitragsSetFabrik(this.produktDatenTorrania);
            this.beitragsTabellenDaten.Beitragsset = beitragssetFabrik.BestimmeBeitragsSet();

            this.beitragsTabellenDaten.Gruppe = 0;

            // The risk code serves as the table subgroup, and it also decides whether the power
            // offset goes into the element id.
            this.beitragsTabellenDaten.Untergruppe = this.produktDatenTorrania.GetWagniskennzifferAlsInteger();

            IElementIdFabrik elementIdFabrik = new BeitragTorraniaElementIdFabrik(this.produktDatenTorrania);
            this.beitragsTabellenDaten.ElementId = elementIdFabrik.BestimmeElementId();
        }
    }
}
