/*
 * Calculates the premium for one accident-insurance product. Each selected coverage adds its
 * rounded contribution to a running subtotal. Then a chain of steps replaces that subtotal: waiver
 * surcharge, monthly conversion, per-policy commission, insurance tax and the permanent discount.
 * Add-on modules are added after that, and all surcharges and discounts are folded into one
 * combined percentage and applied once. Every step goes through the shared fields (running
 * subtotal, last intermediate result and table lookup data) and is logged in rechenWeg. The
 * sequence in BerechneProdukt is therefore fixed: later steps read what earlier ones left in those
 * fields.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzKomfort.TarifVersion201701;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Altersgruppenumstellung;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Unfallschutz.TarifVersion201707
{
    /// <summary>
    /// Rechner für einen Unfallschutz 
    /// </summary>
    internal class Produktrechner : AllgemeinerFAProduktrechner, IAltersklassenUmstellbar
    {
        /// <summary>
        /// Running amount passed from step to step. Coverages and add-on modules add to it with +=,
        /// while the waiver, monthly, commission, tax, discount and combined steps overwrite it
        /// with their own result.
        /// </summary>
        private decimal aktuelleZwischensumme;
        /// <summary>
        /// Table lookup data built in ErstelleGrunddatenFürBeitragstabellenzugriff. Gruppe holds
        /// the age class until BerechneProdukt sets it to 0, and Untergruppe is non-zero only while
        /// the add-on modules are calculated.
        /// </summary>
        private DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff;
        /// <summary>
        /// Overwritten by each coverage or module step just before that step's calculation, so it
        /// only ever holds the factory of the latest step.
        /// </summary>
        private IElementIdFabrik elementIdFabrik;
        /// <summary>
        /// Result of the most recent step. It is appended to rechenWeg, and its Ergebnis is added
        /// to or replaces aktuelleZwischensumme.
        /// </summary>
        private Zwischenergebnis letztesZwischenergebnis;
        /// <summary>
        /// Sum of the percentages collected by the four surcharge/discount steps. It is reset to 0
        /// at initialisation and applied in one go by BerechneGesamtZuAbschlag.
        /// </summary>
        private decimal prozentsatzZuAbschlägeGesamt;
        /// <summary>
        /// Assigned and disposed by the using block in BerechneProdukt, so it is only usable by the
        /// steps called inside that block.
        /// </summary>
        private UnfallspezifischeRechenfunktionen rechenfunktionen;
        /// <summary>
        /// Accident-specific view on the same product data handed to the base class. It is used
        /// both to read coverage inputs and to write the calculated contributions back.
        /// </summary>
        private BiPROZugriffProduktUnfall unfallspezifischerZugriff;

        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse
        /// </summary>
        /// <param name="produktDaten">Zugriffsfunktionen</param>
        public Produktrechner(BiPROZugriffProdukt produktDaten) : base(produktDaten)
        {
            // Wraps the same produktDaten object the base class receives, so values written
            // through either access end up in one product.
            this.unfallspezifischerZugriff = new BiPROZugriffProduktUnfall(produktDaten);
        }

        /// <summary>
        /// Berechnet die Deckungsbeiträge, ermittelt die Bruttoprämie und steuert den Rechenweg.
        /// </summary>
        public override void BerechneProdukt()
        {
            // Must run first: it validates the inputs, starts a fresh rechenWeg, rebuilds the
            // lookup data and sets both accumulators to 0, so a repeated call does not carry over
            // values from the previous run.
            this.InitialisiereProduktBerechnung();

            // The using statement disposes rechenfunktionen when the block ends, so
            // SchliesseBerechnungAb runs without it.
            using (this.rechenfunktionen = new UnfallspezifischeRechenfunktionen())
            {
                // Coverages come first because the following steps (waiver surcharge, monthly
                // conversion, commission, tax) all work on the sum the coverages build.
                this.BerechneDeckungen();
                this.BerechneBeitragsbefreiungBeiArbeitslosigkeit();
                this.BerechneMonatsnettobeitrag();
                this.BerechneStückprovision();
                this.BerechneSteuerAufNettobeiträge();
                // From here on, table lookups use group 0 instead of the age class, which applies
                // to the permanent discount, the add-on modules and the surcharge/discount rates.
                // The next run restores the age class through InitialisiereProduktBerechnung.
                this.datenFürBeitragstabellenZugriff.Gruppe = 0;
                // Runs after the tax step, so the discount is taken from an amount that already
                // includes insurance tax.
                this.BerechneDauernachlass();
                // Module contributions are added after the tax step, so the tax calculated above
                // does not include them.
                this.BerechneZusatzschutzbausteine();
                // Records the subtotal after modules but before the combined surcharges/discounts,
                // which is the base those percentages are applied to next.
                this.SetzeBeiträgeVorNachlass(aktuelleZwischensumme);
                this.BerechneZuAbschläge();
                // Derives the gross premiums per payment mode from the final subtotal.
                this.BerechneBruttobeiträgeNachZahlweisen(this.aktuelleZwischensumme);
            }

            this.SchliesseBerechnungAb();
        }


        /// <summary>
        /// Liest und sammelt alle für den Tarif wichtigen Grunddaten für den Tarifvergleich
        /// </summary>
        /// <returns>Initialisierten Datensatz zur einheitlichen Parameterübergabe</returns>
        public DatenFürBeitragstabellenzugriff ErstelleGrunddatenFürBeitragstabellenzugriff()
        {
            // Both factories read the same accident-specific access: one provides the contribution
            // set for the general lookup data, the other determines the age class.
            IBeitragssetFabrik beitragssetFabrik = new BeitragssetFabrik(this.unfallspezifischerZugriff);
            IGruppeFabrik gruppenFabrikFürAltersklasse = new Altersklassenfabrik(this.unfallspezifischerZugriff);

            // The base method creates a new data object, so the field is replaced rather than
            // modified here.
            this.datenFürBeitragstabellenZugriff = this.StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit(beitragssetFabrik);

            // Gruppe starts as the age class; BerechneProdukt later sets it to 0 for the steps
            // after the tax.
            datenFürBeitragstabellenZugriff.Gruppe = gruppenFabrikFürAltersklasse.BestimmeGruppe();
            // Untergruppe is 0 for coverage lookups; only BerechneZusatzschutzbausteine changes
            // it, and only temporarily.
            datenFürBeitragstabellenZugriff.Untergruppe = 0;

            // Returns the same object that is stored in the field, so the caller and later
            // calculation steps share one instance.
            return this.datenFürBeitragstabellenZugriff;
        }

        /// <summary>
        /// Builds lookup data for a single coverage with a given age class. The checks run top to
        /// bottom and the first matching type wins, so a coverage matching two predicates gets the
        /// earlier branch. The four coverages whose factories need the coverage itself (hospital
        /// daily allowance, daily allowance, pension) receive deckungszugriff, while the others
        /// only get the age class.
        /// </summary>
        public IBeitragstabellenZugriffsdatenFabrik ErstelleZugriffsdatenFürDeckung(BiPROZugriffDeckungUnfall deckungszugriff,
            BiPROZugriffProduktUnfall produktzugriff, int altersklasse)
        {
            if (deckungszugriff.IstInvaliditätsleistung())
            {return ErstelleZugriffsdatenFürInvaliditätsleistung(altersklasse);}
            else if (deckungszugriff.IstKinderInvaliditätsschutz())
            {return ErstelleZugriffsdatenFürKinderInvaliditätsschutz(altersklasse);}
            else if (deckungszugriff.IstKosmetischeOperationen())
            {return ErstelleZugriffsdatenFürKosmetischeOperationen(altersklasse);}
            else if (deckungszugriff.IstÜbergangsleistung())
            {return ErstelleZugriffsdatenFürÜbergangsleistung(altersklasse);}
            else if (deckungszugriff.IstKrankenhaustagegeld())
            {return ErstelleZugriffsdatenFürKrankenhaustagegeld(deckungszugriff, altersklasse);}
            else if (deckungszugriff.IstAktivSchadenhilfe())
            {return ErstelleZugriffsdatenFürAktivSchadenhilfe(altersklasse);}
            else if (deckungszugriff.IstTodesfallleistung())
            {return ErstelleZugriffsdatenFürTodesfallleistung(altersklasse);}
            else if (deckungszugriff.IstTagegeld())
            {return ErstelleZugriffsdatenFürTagegeld(deckungszugriff, altersklasse);}
            else if (deckungszugriff.IstRente())
            {return ErstelleZugriffsdatenFürRente(deckungszugriff, altersklasse);}

            // Reached only when none of the nine type checks matches. The error names the coverage
            // by its designation and names this calculator's runtime type.
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                AltersgruppenumstellungsspezifischeMeldungstexte.KeineZugriffsdatenFürDeckungErmittelt,
                deckungszugriff.GetBezeichnung(), this.GetType().ToString());
        }

        /// <summary>
        /// Delegates to the static mapping of Altersklassenfabrik, the same class that supplies the
        /// age class for Gruppe at initialisation.
        /// </summary>
        public int GetAlterZuAltersgruppe(int gruppe)
        {
            return Altersklassenfabrik.GetAlterZuAltersgruppe(gruppe);
        }


        /// <summary>
        /// The element id is left null and supplied by the element id factory. Gruppe is the passed
        /// age class, which is null when called from BerechneAktivSchadenhilfe without an argument,
        /// and Untergruppe is fixed at 0. The other factory methods below follow the same pattern.
        /// </summary>
        private static IBeitragstabellenZugriffsdatenFabrik ErstelleZugriffsdatenFürAktivSchadenhilfe(int? altersklasse = null)
        {
            return new BeitragstabellenzugriffsdatenFabrik(
                elementId: null, gruppe: altersklasse, untergruppe: 0,
                elementIdFabrik: new AktivSchadenhilfeElementIdFabrik());
        }

        /// <summary>
        /// The local variables only name the positional arguments: the element id stays null, so
        /// the element id factory determines it, and Untergruppe is 0.
        /// </summary>
        private static IBeitragstabellenZugriffsdatenFabrik ErstelleZugriffsdatenFürInvaliditätsleistung(
            int? altersklasse = null)
        {
            int? dmsDeckungsnummer = null;
            int? dmsUntergruppe = 0;

            return new BeitragstabellenzugriffsdatenFabrik(dmsDeckungsnummer, altersklasse,
                dmsUntergruppe, new InvaliditätsleistungElementIdFabrik());
        }

        /// <summary>
        /// Unlike the other coverages, this uses a fixed element id and passes no element id
        /// factory. BerechneInvaliditätsschutzBeiKrankheitFürKinder does not call this method and
        /// uses no element id factory at all.
        /// </summary>
        private static IBeitragstabellenZugriffsdatenFabrik ErstelleZugriffsdatenFürKinderInvaliditätsschutz(int? altersklasse = null)
        {
            return new BeitragstabellenzugriffsdatenFabrik(
                elementId: 5015000, gruppe: altersklasse, untergruppe: 0);
        }

        /// <summary>
        /// Same shape as the disability benefit factory: null element id, passed age class,
        /// Untergruppe 0, and the element id comes from the factory object.
        /// </summary>
        private static IBeitragstabellenZugriffsdatenFabrik ErstelleZugriffsdatenFürKosmetischeOperationen(
            int? altersklasse = null)
        {
            int? dmsDeckungsnummer = null;
            IElementIdFabrik elementIdFabrik = new KosmetischeOperationenElementIdFabrik();

            return new BeitragstabellenzugriffsdatenFabrik(dmsDeckungsnummer, altersklasse,
                untergruppe: 0, elementIdFabrik: elementIdFabrik);
        }

        /// <summary>
        /// The element id factory receives the coverage access, so the element id can depend on
        /// that coverage's own data rather than on the product alone.
        /// </summary>
        private static IBeitragstabellenZugriffsdatenFabrik ErstelleZugriffsdatenFürKrankenhaustagegeld(
            BiPROZugriffDeckungUnfall deckungszugriff, int? altersklasse = null)
        {
            return new BeitragstabellenzugriffsdatenFabrik(
                gruppe: altersklasse, untergruppe: 0,
                elementIdFabrik: new KrankenhaustagegeldElementIdFabrik(deckungszugriff));
        }

        /// <summary>
        /// Like the hospital daily allowance, the pension factory is built from the coverage
        /// access, which BerechneRente obtains from GetZugriffAufDeckungRente.
        /// </summary>
        private static IBeitragstabellenZugriffsdatenFabrik ErstelleZugriffsdatenFürRente(
            BiPROZugriffDeckungUnfall deckungszugriff, int? altersklasse = null)
        {
            return new BeitragstabellenzugriffsdatenFabrik(
                gruppe: altersklasse, untergruppe: 0,
                elementIdFabrik: new RentenElementIdFabrik(deckungszugriff));
        }

        /// <summary>
        /// The daily allowance's element id factory also gets the coverage access, here from
        /// GetZugriffAufDeckungTagegeld.
        /// </summary>
        private static IBeitragstabellenZugriffsdatenFabrik ErstelleZugriffsdatenFürTagegeld(
            BiPROZugriffDeckungUnfall deckungszugriff, int? altersklasse = null)
        {
            return new BeitragstabellenzugriffsdatenFabrik(
                gruppe: altersklasse, untergruppe: 0,
                elementIdFabrik: new TagegeldElementIdFabrik(deckungszugriff));
        }

        /// <summary>
        /// Takes no coverage access; only the age class, if given, and Untergruppe 0 go into the
        /// lookup data.
        /// </summary>
        private static IBeitragstabellenZugriffsdatenFabrik ErstelleZugriffsdatenFürTodesfallleistung(int? altersklasse = null)
        {
            return new BeitragstabellenzugriffsdatenFabrik(
                gruppe: altersklasse, untergruppe: 0,
                elementIdFabrik: new TodesfallleistungElementIdFabrik());
        }

        /// <summary>
        /// Null element id and Untergruppe 0; the transitional benefit's element id comes from its
        /// factory.
        /// </summary>
        private static IBeitragstabellenZugriffsdatenFabrik ErstelleZugriffsdatenFürÜbergangsleistung(
            int? altersklasse = null)
        {
            int? dmsDeckungsnummer = null;
            IElementIdFabrik elementIdFabrik = new ÜbergangsleistungElementIdFabrik();

            return new BeitragstabellenzugriffsdatenFabrik(dmsDeckungsnummer, altersklasse,
                untergruppe: 0, elementIdFabrik: elementIdFabrik);
        }


        /// <summary>
        /// Coverage steps share one pattern: skip unless selected, calculate rounded to two places,
        /// log the step, add the result to the subtotal and write the monthly gross contribution
        /// back to the coverage.
        /// </summary>
        private void BerechneAktivSchadenhilfe()
        {
            if (SollBerechnetWerden(this.unfallspezifischerZugriff.GetAktivSchadenhilfe()) == false) { return; }

            // Called without an age class, so the factory's Gruppe is null; the age class still
            // reaches the calculation through datenFürBeitragstabellenZugriff.
            this.elementIdFabrik = ErstelleZugriffsdatenFürAktivSchadenhilfe();

            this.letztesZwischenergebnis = rechenfunktionen.BerechneAktivSchadenhilfe(
                this.elementIdFabrik,
                this.datenFürBeitragstabellenZugriff,
                rundungsart: ERundungsart.KaufmännischAufZweiStellenRunden);

            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenergebnis);

            this.aktuelleZwischensumme += this.letztesZwischenergebnis.Ergebnis;
            // The rate is written as a euro value with the currency unit, whereas the sum-insured
            // coverages write a per-mille rate.
            unfallspezifischerZugriff.SchreibeBeitragInFADeckungAktivSchadenhilfe(
                beitrag: this.BerechneMonatsbruttodeckungsbeitrag(this.letztesZwischenergebnis.Ergebnis),
                beitragssatz: this.letztesZwischenergebnis.Eurowert,
                berechnungseinheit: BT_ST_Berechnungseinheit.WaehrungGemWaehrunsschluessel_20);
        }

        /// <summary>
        /// Runs after all coverages so the surcharge is based on their total. The result replaces
        /// the subtotal instead of being added, and it is not rounded here; the monthly conversion
        /// that follows rounds to two places.
        /// </summary>
        private void BerechneBeitragsbefreiungBeiArbeitslosigkeit()
        {
            if (SollBerechnetWerden(unfallspezifischerZugriff.GetBeitragsbefreiungBeiArbeitslosigkeit()) == false) { return; }
            
            this.letztesZwischenergebnis = rechenfunktionen.BerechneZuschlagBeitragsbefreiungBeiArbeitslosigkeitFA(
                 this.aktuelleZwischensumme,
                this.datenFürBeitragstabellenZugriff,
                rundungsart: ERundungsart.NichtRunden);
            this.rechenWeg.FügeRechenschrittHinzu(letztesZwischenergebnis);
            this.aktuelleZwischensumme = letztesZwischenergebnis.Ergebnis;
        }

        private void BerechneDauernachlass()
        {
            // Controlled by a plain boolean flag instead of SollBerechnetWerden. The discounted
            // result replaces the subtotal and is rounded to two places.
            if (unfallspezifischerZugriff.GetDauernachlass() == false) { return; }

            this.letztesZwischenergebnis = this.rechenfunktionen.BerechneDauernachlass(this.aktuelleZwischensumme,
            this.datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenergebnis);
            this.aktuelleZwischensumme = this.letztesZwischenergebnis.Ergebnis;
        }

        /// <summary>
        /// Each call reads only its own inputs and adds its own rounded amount, so the order
        /// affects the sequence of steps in rechenWeg but not the total.
        /// </summary>
        private void BerechneDeckungen()
        {
            this.BerechneInvaliditätsleistung();
            this.BerechneRente();
            this.BerechneTodesfallleistung();
            this.BerechneÜbergangsleistung();
            this.BerechneKrankenhaustagegeld();
            this.BerechneTagegeld();
            this.BerechneKosmetischeOperationen();
            this.BerechneAktivSchadenhilfe();
            this.BerechneInvaliditätsschutzBeiKrankheitFürKinder();
        }

        /// <summary>
        /// Applies all collected percentages in a single step. For example, 5 % loyalty plus 3 %
        /// combination gives 8 %, applied once to the subtotal instead of 5 % followed by 3 % on a
        /// reduced base. It runs even when no flag is set, in which case the percentage is 0.
        /// </summary>
        private void BerechneGesamtZuAbschlag()
        {
            this.letztesZwischenergebnis = AllgemeineRechenfunktionen.BerechneAdditivenGesamtZuAbschlag(
                this.aktuelleZwischensumme, this.prozentsatzZuAbschlägeGesamt,
                ERundungsart.KaufmännischAufZweiStellenRunden);
            
            // Stores the euro change together with the combined percentage in the product before
            // the subtotal is overwritten.
            this.Produktdaten.SetGesamtnachlassInEuro(this.letztesZwischenergebnis.ÄnderungInEuro, this.prozentsatzZuAbschlägeGesamt);
            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenergebnis);
            this.aktuelleZwischensumme = this.letztesZwischenergebnis.Ergebnis;
        }

        /// <summary>
        /// The sum insured is passed to the calculation; the result is rounded to two places and
        /// written back with its per-mille rate.
        /// </summary>
        private void BerechneInvaliditätsleistung()
        {
            if (SollBerechnetWerden(unfallspezifischerZugriff.GetInvaliditätsleistungVersicherungssumme()) == false) { return; }

            this.elementIdFabrik = ErstelleZugriffsdatenFürInvaliditätsleistung();
            this.letztesZwischenergebnis = rechenfunktionen.BerechneInvaliditätsleistung(
                unfallspezifischerZugriff.GetInvaliditätsleistungVersicherungssumme().Value,
                this.elementIdFabrik, this.datenFürBeitragstabellenZugriff,
                ERundungsart.KaufmännischAufZweiStellenRunden);
            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenergebnis);

            this.aktuelleZwischensumme += letztesZwischenergebnis.Ergebnis;
            unfallspezifischerZugriff.SchreibeBeitragInFADeckungInvaliditätsleistung(
                beitrag: this.BerechneMonatsbruttodeckungsbeitrag(this.letztesZwischenergebnis.Ergebnis),
                beitragssatz: this.letztesZwischenergebnis.Promillewert,
                berechnungseinheit: BT_ST_Berechnungseinheit.Promille_11);
        }

        private void BerechneInvaliditätsschutzBeiKrankheitFürKinder()
        {
            if (SollBerechnetWerden(unfallspezifischerZugriff.GetKinderInvaliditätsschutzBeiKrankheit()) == false) { return; }

            // Passes no element id factory, unlike the other coverages; the lookup relies on the
            // sum and datenFürBeitragstabellenZugriff.
            this.letztesZwischenergebnis = this.rechenfunktionen.BerechneInvaliditätsschutzBeiKrankheitFürKinder(
                unfallspezifischerZugriff.GetKinderInvaliditätsschutzBeiKrankheit().Value,
                datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenergebnis);

            this.aktuelleZwischensumme += this.letztesZwischenergebnis.Ergebnis;
            unfallspezifischerZugriff.SchreibeBeitragInFADeckungKinderInvalitätsschutzBeiKrankheit(
                beitrag: this.BerechneMonatsbruttodeckungsbeitrag(this.letztesZwischenergebnis.Ergebnis),
                beitragssatz: this.letztesZwischenergebnis.Promillewert,
                berechnungseinheit: BT_ST_Berechnungseinheit.Promille_11);
        }

        private void BerechneKombinachlass()
        {
            if (this.Produktdaten.GetKombinachlass() == false) { return; }

            // The table supplies a per-mille rate that is turned into a percentage, e.g. 25 ‰ / 10
            // = 2.5 %. This percentage is both stored in the product and added to the running
            // total.
            decimal prozentsatzKombinachlass = this.rechenfunktionen.LesePromillesatzKombinachlassFA(
                this.datenFürBeitragstabellenZugriff) / 10;
            this.Produktdaten.SetKombinachlassInProzent(prozentsatzKombinachlass);
            this.prozentsatzZuAbschlägeGesamt += prozentsatzKombinachlass;
        }

        private void BerechneKomfortPlus()
        {
            // Add-on modules are calculated without rounding, so the subtotal keeps the exact
            // amount.
            if (unfallspezifischerZugriff.IstKomfortPlusAbgeschlossen() == false) { return; }

            this.letztesZwischenergebnis = this.rechenfunktionen.BerechneKomfortPlus(
                this.datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenergebnis);

            this.aktuelleZwischensumme += this.letztesZwischenergebnis.Ergebnis;
            // Only the value written back is rounded, and to zero places, e.g. 3.456 is added to
            // the subtotal as is but stored as 3.
            unfallspezifischerZugriff.SchreibeBeitragInFADeckungKomfortPlus(
                StandardRechenmodul.RundeGemäßRundungsart(this.letztesZwischenergebnis.Ergebnis, ERundungsart.KaufmännischAufNullStellenRunden));
        }

        private void BerechneKosmetischeOperationen()
        {
            if (SollBerechnetWerden(unfallspezifischerZugriff.GetKosmetischeOperationen()) == false) { return; }

            this.elementIdFabrik = ErstelleZugriffsdatenFürKosmetischeOperationen();
            this.letztesZwischenergebnis = rechenfunktionen.BerechneKosmetischeOperationen(
                unfallspezifischerZugriff.GetKosmetischeOperationen().Value, this.elementIdFabrik,
                this.datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenergebnis);

            this.aktuelleZwischensumme += this.letztesZwischenergebnis.Ergebnis;
            unfallspezifischerZugriff.SchreibeBeitragInFADeckungKosmetischeOperationen(
                beitrag: this.BerechneMonatsbruttodeckungsbeitrag(this.letztesZwischenergebnis.Ergebnis),
                beitragssatz: this.letztesZwischenergebnis.Promillewert,
                berechnungseinheit: BT_ST_Berechnungseinheit.Promille_11);
        }

        /// <summary>
        /// Hospital daily allowance contributes a euro rate, and Untergruppe is 0 here because
        /// modules have not been calculated yet.
        /// </summary>
        private void BerechneKrankenhaustagegeld()
        {
            if (SollBerechnetWerden(unfallspezifischerZugriff.GetKrankenhaustagegeld()) == false) { return; }
            
            // The variant with convalescence benefit is rejected with a "coverage not available"
            // error naming the line of business. Because this happens before anything is added, no
            // partial amount for this coverage enters the subtotal.
            if (unfallspezifischerZugriff.IstKrankenhaustagegeldMitGenesungsgeld() == true)
            {
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                    UnfallspezifischeMeldungstexte.DeckungNichtVerfügbar,
                    UnfallspezifischeMeldungstexte.KrankenhaustagegeldPlus,
                    this.Produktdaten.GetSparte().ToString(), AllgemeineMeldungstexte.FamilienSchutz);
            }

            this.elementIdFabrik = ErstelleZugriffsdatenFürKrankenhaustagegeld(
                unfallspezifischerZugriff.GetZugriffAufDeckungKrankenhaustagegeld());
            this.letztesZwischenergebnis = rechenfunktionen.BerechneKrankenhaustagegeld(
                unfallspezifischerZugriff.GetKrankenhaustagegeld().Value, this.elementIdFabrik,
                datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
            this.rechenWeg.FügeRechenschrittHinzu(letztesZwischenergebnis);

            aktuelleZwischensumme += letztesZwischenergebnis.Ergebnis;
            this.unfallspezifischerZugriff.SchreibeBeitragInFADeckungKrankenhaustagegeld(
                beitrag: this.BerechneMonatsbruttodeckungsbeitrag(this.letztesZwischenergebnis.Ergebnis),
                beitragssatz: this.letztesZwischenergebnis.Eurowert,
                berechnungseinheit: BT_ST_Berechnungseinheit.WaehrungGemWaehrunsschluessel_20);
        }

        private void BerechneMonatsnettobeitrag()
        {
            // Converts the accumulated amount to the monthly payment mode, rounded to two places;
            // the commission and tax steps that follow work on this amount.
            this.letztesZwischenergebnis = AllgemeineRechenfunktionen.BerechneBeitragNachZahlweise(
                this.aktuelleZwischensumme, zahlweise: BT_ST_Zahlungsweise.Monatlich_8,
                rundungsart: ERundungsart.KaufmännischAufZweiStellenRunden);
            this.rechenWeg.FügeRechenschrittHinzu(letztesZwischenergebnis);
            this.aktuelleZwischensumme = this.letztesZwischenergebnis.Ergebnis;
        }

        private void BerechneOberschenkelhalsbruch()
        {
            // Like the other modules, calculated unrounded, added as is, and written back rounded
            // to zero places.
            if (SollBerechnetWerden(unfallspezifischerZugriff.IstOberschenkelhalsbruchAbgeschlossen()) == false) { return; }

            this.letztesZwischenergebnis = this.rechenfunktionen.BerechneOberschenkelhalsbruch(
                this.datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenergebnis);

            this.aktuelleZwischensumme += this.letztesZwischenergebnis.Ergebnis;
            unfallspezifischerZugriff.SchreibeBeitragInFADeckungOberschenkelhalsbruch(
                StandardRechenmodul.RundeGemäßRundungsart(this.letztesZwischenergebnis.Ergebnis, ERundungsart.KaufmännischAufNullStellenRunden));
        }

        private void BerechneProvisionsverzicht()
        {
            if (this.Produktdaten.GetProvisionsverzicht() == false) { return; }

            // Same per-mille to percent conversion as the other discounts; the percentage is added
            // to prozentsatzZuAbschlägeGesamt.
            decimal prozentsatzProvisionsverzicht = rechenfunktionen.LesePromillesatzProvisionsverzichtFA(
                this.datenFürBeitragstabellenZugriff) / 10;
            this.Produktdaten.SetProvisionsverzichtInProzent(prozentsatzProvisionsverzicht);
            this.prozentsatzZuAbschlägeGesamt += prozentsatzProvisionsverzicht;
        }

        private void BerechneRehaSchutzbrief()
        {
            if (SollBerechnetWerden(unfallspezifischerZugriff.IstRehaPlusAbgeschlossen()) == false) { return; }
            
            // The element id factory is created directly here rather than through one of the
            // ErstelleZugriffsdatenFür methods.
            this.elementIdFabrik = new RehaSchutzbriefElementIdFabrik();

            // Rounded to two places, unlike the other modules, but still written back rounded to
            // zero places.
            this.letztesZwischenergebnis = rechenfunktionen.BerechneRehaPlus(this.elementIdFabrik,
                this.datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenergebnis);

            this.aktuelleZwischensumme += this.letztesZwischenergebnis.Ergebnis;
            unfallspezifischerZugriff.SchreibeBeitragInFADeckungRehaPlus(
                StandardRechenmodul.RundeGemäßRundungsart(this.letztesZwischenergebnis.Ergebnis, ERundungsart.KaufmännischAufNullStellenRunden));
        }

        private void BerechneRente()
        {
            if (SollBerechnetWerden(unfallspezifischerZugriff.GetRenteVersicherungssumme()) == false) { return; }

            // The pension step needs the coverage access for its element id, so it is fetched
            // before the calculation.
            this.elementIdFabrik = ErstelleZugriffsdatenFürRente(unfallspezifischerZugriff.GetZugriffAufDeckungRente());
            this.letztesZwischenergebnis = rechenfunktionen.BerechneRente(
                unfallspezifischerZugriff.GetRenteVersicherungssumme().Value, this.elementIdFabrik,
                this.datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenergebnis);

            this.aktuelleZwischensumme += letztesZwischenergebnis.Ergebnis;
            this.unfallspezifischerZugriff.SchreibeBeitragInFADeckungRente(
                beitrag: this.BerechneMonatsbruttodeckungsbeitrag(this.letztesZwischenergebnis.Ergebnis),
                beitragssatz: this.letztesZwischenergebnis.Promillewert,
                berechnungseinheit: BT_ST_Berechnungseinheit.Promille_11);
        }

        private void BerechneStarterbonus()
        {
            if (this.Produktdaten.GetStarterbonus() == false) { return; }

            // Per-mille rate divided by 10, e.g. 30 ‰ becomes 3 %.
            var prozentsatzStarterbonus = this.rechenfunktionen.LesePromillesatzStarternachlassFA(
                this.datenFürBeitragstabellenZugriff) / 10;
            this.Produktdaten.SetStarternachlassInProzent(prozentsatzStarterbonus);
            this.prozentsatzZuAbschlägeGesamt += prozentsatzStarterbonus;
        }

        private void BerechneSteuerAufNettobeiträge()
        {
            // Applies the insurance tax rate from the product to the monthly net amount, rounded
            // to two places. The result replaces the subtotal.
            this.letztesZwischenergebnis = AllgemeineRechenfunktionen.BerechneVersicherungssteuer(
                this.aktuelleZwischensumme,
                this.Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value,
                ERundungsart.KaufmännischAufZweiStellenRunden);
            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenergebnis);
            this.aktuelleZwischensumme = this.letztesZwischenergebnis.Ergebnis;
        }

        private void BerechneStückprovision()
        {
            // The factory is built from the current subtotal and passed twice, filling two
            // separate parameters of the commission calculation.
            var stückprovisionZugriffsdatenFabrik = new StückprovisionZugriffsdatenFabrik(
                this.unfallspezifischerZugriff, this.aktuelleZwischensumme);

            // The result, which includes the per-policy commission, replaces the subtotal before
            // the tax step.
            this.letztesZwischenergebnis = rechenfunktionen.BerechneStückprovisionFA(this.aktuelleZwischensumme,
                stückprovisionZugriffsdatenFabrik, stückprovisionZugriffsdatenFabrik,
                this.datenFürBeitragstabellenZugriff);
            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenergebnis);
            this.aktuelleZwischensumme = this.letztesZwischenergebnis.Ergebnis;
        }

        private void BerechneTagegeld()
        {
            if (SollBerechnetWerden(unfallspezifischerZugriff.GetTagegeld()) == false) { return; }

            // The daily allowance writes back a euro rate with the currency unit, like the
            // hospital daily allowance.
            this.elementIdFabrik = ErstelleZugriffsdatenFürTagegeld(unfallspezifischerZugriff.GetZugriffAufDeckungTagegeld());

            this.letztesZwischenergebnis = this.rechenfunktionen.BerechneTagegeld(
                                unfallspezifischerZugriff.GetTagegeld().Value, this.elementIdFabrik, this.datenFürBeitragstabellenZugriff,
                                ERundungsart.KaufmännischAufZweiStellenRunden);
            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenergebnis);

            this.aktuelleZwischensumme += letztesZwischenergebnis.Ergebnis;
            unfallspezifischerZugriff.SchreibeBeitragInFADeckungTagegeld(
                beitrag: this.BerechneMonatsbruttodeckungsbeitrag(this.letztesZwischenergebnis.Ergebnis),
                beitragssatz: this.letztesZwischenergebnis.Eurowert,
                berechnungseinheit: BT_ST_Berechnungseinheit.WaehrungGemWaehrunsschluessel_20);
        }

        private void BerechneTodesfallleistung()
        {
            // Death benefit follows the sum-insured pattern with a per-mille rate.
            if (SollBerechnetWerden(unfallspezifischerZugriff.GetTodesfallleistung()) == false) { return; }

            this.elementIdFabrik = ErstelleZugriffsdatenFürTodesfallleistung();
            this.letztesZwischenergebnis = rechenfunktionen.BerechneTodesfallleistung(
                unfallspezifischerZugriff.GetTodesfallleistung().Value, this.elementIdFabrik,
                this.datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenergebnis);

            this.aktuelleZwischensumme += this.letztesZwischenergebnis.Ergebnis;
            unfallspezifischerZugriff.SchreibeBeitragInFADeckungTodesfallleistung(
                beitrag: this.BerechneMonatsbruttodeckungsbeitrag(this.letztesZwischenergebnis.Ergebnis),
                beitragssatz: this.letztesZwischenergebnis.Promillewert,
                berechnungseinheit: BT_ST_Berechnungseinheit.Promille_11);
        }

        private void BerechneTreuebonus()
        {
            if (this.Produktdaten.GetTreuenachlass() == false) { return; }

            // Percentage is added to the total before it is stored in the product; the order of
            // these two lines does not affect either value.
            decimal prozentsatzTreuebonus = this.rechenfunktionen.LesePromillesatzTreuenachlassFA(
                this.datenFürBeitragstabellenZugriff) / 10;
            this.prozentsatzZuAbschlägeGesamt += prozentsatzTreuebonus;
            this.Produktdaten.SetTreuenachlassInProzent(prozentsatzTreuebonus);
        }

        private void BerechneÜbergangsleistung()
        {
            // Transitional benefit follows the sum-insured pattern with a per-mille rate.
            if (SollBerechnetWerden(unfallspezifischerZugriff.GetÜbergangsleistung()) == false) { return; }

            this.elementIdFabrik = ErstelleZugriffsdatenFürÜbergangsleistung();
            this.letztesZwischenergebnis = rechenfunktionen.BerechneÜbergangsleistung(
                unfallspezifischerZugriff.GetÜbergangsleistung().Value, this.elementIdFabrik,
                this.datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenergebnis);

            this.aktuelleZwischensumme += this.letztesZwischenergebnis.Ergebnis;
            unfallspezifischerZugriff.SchreibeBeitragInFADeckungÜbergangsleistung(
                beitrag: this.BerechneMonatsbruttodeckungsbeitrag(this.letztesZwischenergebnis.Ergebnis),
                beitragssatz: this.letztesZwischenergebnis.Promillewert,
                berechnungseinheit: BT_ST_Berechnungseinheit.Promille_11);
        }

        private void BerechneUnfallSchutzbrief()
        {
            if (SollBerechnetWerden(unfallspezifischerZugriff.IstUnfallSchutzbriefAbgeschlossen()) == false) { return; }

            // The protection letter's element id factory is built from the coverage access of that
            // module.
            this.elementIdFabrik = new UnfallSchutzbriefElementIdFabrik(
                unfallspezifischerZugriff.GetZugriffAufDeckungUnfallSchutzbrief());

            this.letztesZwischenergebnis = this.rechenfunktionen.BerechneSchutzbrief(
                this.elementIdFabrik, this.datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenergebnis);

            this.aktuelleZwischensumme += this.letztesZwischenergebnis.Ergebnis;
            unfallspezifischerZugriff.SchreibeBeitragInFADeckungUnfallSchutzbrief(
                StandardRechenmodul.RundeGemäßRundungsart(this.letztesZwischenergebnis.Ergebnis, ERundungsart.KaufmännischAufNullStellenRunden));
        }

        private void BerechneVerletzungsgeld()
        {
            // Controlled by a plain boolean flag; the unrounded result is added, and it is written
            // back rounded to zero places.
            if (unfallspezifischerZugriff.IstVerletzungsgeldAbgeschlossen() == false) { return; }

            this.letztesZwischenergebnis = this.rechenfunktionen.BerechneVerletzungsgeld(
                this.datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
            this.aktuelleZwischensumme += this.letztesZwischenergebnis.Ergebnis;
            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenergebnis);

            unfallspezifischerZugriff.SchreibeBeitragInFADeckungVerletzungsgeld(
                StandardRechenmodul.RundeGemäßRundungsart(this.letztesZwischenergebnis.Ergebnis, ERundungsart.KaufmännischAufNullStellenRunden));
        }

        /// <summary>
        /// The four rate steps only collect percentages; the subtotal changes once, in
        /// BerechneGesamtZuAbschlag, which therefore must come last.
        /// </summary>
        private void BerechneZuAbschläge()
        {
            this.BerechneTreuebonus();
            this.BerechneStarterbonus();
            this.BerechneKombinachlass();
            this.BerechneProvisionsverzicht();
            this.BerechneGesamtZuAbschlag();
        }

        /// <summary>
        /// Untergruppe is set from the product for the module lookups and reset to 0 afterwards, so
        /// the surcharge/discount rate lookups run with Untergruppe 0 again.
        /// </summary>
        private void BerechneZusatzschutzbausteine()
        {
            IUntergruppeFabrik untergruppenFabrik = new Untergruppenfabrik(this.unfallspezifischerZugriff);
            this.datenFürBeitragstabellenZugriff.Untergruppe = untergruppenFabrik.BestimmeUntergruppe();

            this.BerechneKomfortPlus();
            this.BerechneRehaSchutzbrief();
            this.BerechneUnfallSchutzbrief();
            this.BerechneOberschenkelhalsbruch();
            this.BerechneVerletzungsgeld();

            this.datenFürBeitragstabellenZugriff.Untergruppe = 0;
        }

        private void InitialisiereProduktBerechnung()
        {
            // Validates the general inputs before any state is touched, so a failed check leaves
            // the previous run's fields unchanged.
            AllgemeinesFAPrüfungsmodul.PrüfeAllgemeineStandardEingangsgrößen(this.Produktdaten);

            // A new Rechenweg per run keeps earlier steps out of this run's log.
            this.rechenWeg = new Rechenweg();
            this.rechenWeg.Bezeichnung = this.Produktdaten.GetBezeichnung();

            // Rebuilding the lookup data restores Gruppe to the age class and Untergruppe to 0
            // after a previous run has changed them.
            this.ErstelleGrunddatenFürBeitragstabellenzugriff();
            this.aktuelleZwischensumme = 0;
            this.prozentsatzZuAbschlägeGesamt = 0;
        }
    }
}
