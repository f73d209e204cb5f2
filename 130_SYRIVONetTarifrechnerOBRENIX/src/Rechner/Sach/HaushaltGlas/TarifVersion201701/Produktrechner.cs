/*
 * Calculates the premium of a household glass product through the fixed chain of steps in
 * BerechneProdukt. Each step reads the running amount in letztesZwischenErgebnis, replaces it, and
 * records it in the Rechenweg. Tariff lookups use two key sets prepared in
 * InitialisiereProduktBerechnung. The first carries Gruppe and Untergruppe and serves the basic,
 * living area and Elektronik-Glaskeramik steps. The second has both set to 0 and serves the
 * payment-related surcharges and the Komfort discounts. From Jahresnettobeitrag on, the amount is
 * also tracked per Zahlweise in nettobeiträge, and that drives the gross premiums and taxes
 * written to Produktdaten.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.HaushaltGlas.TarifVersion201701
{
    using System.Collections.Generic;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Zendelio.Sach;
    using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
    using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
    using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
    using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

    internal class Produktrechner : AllgemeinerProduktrechner
    {
        #region Felder

        /// <summary>
        /// Lookup keys including Gruppe and Untergruppe. The rechenFunktionen calls overwrite its
        /// ElementId on each use.
        /// </summary>
        private DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff;
        private BiPROZugriffProduktHausrat haushaltGlasZugriff;
        /// <summary>
        /// Running amount of the chain. Every step reads its Ergebnis as input and stores its own
        /// result here, so step order decides the final figure.
        /// </summary>
        private Zwischenergebnis letztesZwischenErgebnis;
        /// <summary>
        /// Net premium per Zahlweise. It is empty after initialisation and filled in
        /// BerechneZahlweiseZuAbschlag.
        /// </summary>
        private Dictionary<BT_ST_Zahlungsweise, decimal> nettobeiträge;
        /// <summary>
        /// Set only while BerechneProdukt runs, inside its using block.
        /// </summary>
        private HaushaltGlasRechenFunktionen rechenFunktionen;
        private Rechenweg rechenWeg;
        /// <summary>
        /// Same keys as datenFürBeitragstabellenZugriff, but with Gruppe and Untergruppe set to 0.
        /// It is used for the tariff-wide Zahlweise, Zahlweg, Dauer, Kombi and Treue lookups.
        /// </summary>
        private DatenFürBeitragstabellenzugriff zugriffsDatenOhneGruppeUntergruppe;
        /// <summary>
        /// True only for the Komfort package; Dauernachlass, Kombinachlass and Treuebonus are
        /// applied only when it is set.
        /// </summary>
        protected bool komfort = false;
        protected bool kompakt = false;
        #endregion Felder

        #region Konstruktoren

        public Produktrechner(BiPROZugriffProdukt produktDaten) : base(produktDaten)
        {
            // Herstellerspezifische Klasse instanziieren
            this.haushaltGlasZugriff = new BiPROZugriffProduktHausrat(produktDaten);

            // Alle Pflichtfelder sind herstellerindividuell!
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.haushaltGlasZugriff.GetPaket(), AllgemeineMeldungstexte.Paket);

            // A package is required, but it may be neither Komfort nor Kompakt, in which case both
            // flags stay false.
            if(this.haushaltGlasZugriff.GetPaket() == BT_EnumPaketErweitert.Komfort)
            {
                this.komfort = true;
            }

            if(this.haushaltGlasZugriff.GetPaket() == BT_EnumPaketErweitert.Kompakt)
            {
                this.kompakt = true;
            }
        }

        #endregion Konstruktoren

        #region Öffentliche Methoden

        public override void BerechneProdukt()
        {
            // Assigning the field inside the using statement lets the private steps reach the same
            // instance, which is disposed when the block ends.
            using (HaushaltGlasRechenFunktionen rechenFunktionen = this.rechenFunktionen = new HaushaltGlasRechenFunktionen())
            {
                // Must run first, because it creates nettobeiträge, the Rechenweg and both key
                // sets that all later steps use.
                InitialisiereProduktBerechnung();

                // Starts the chain: the Grundbeitrag does not depend on any earlier amount, and
                // every later step builds on it.
                BerechneGrundbeitrag();
                BerechneZuAbschlagWohnfläche();

                // Named subtotals only relabel the current amount in the Rechenweg, without
                // changing it.
                SetzeBenannteZwischensumme(AllgemeineMeldungstexte.Tarifgrundbeitrag);

                BerechneElektronikGlaskeramik();
                BerechneInnenverglasung();
                BerechneFreienEinschluss();

                SetzeBenannteZwischensumme(AllgemeineMeldungstexte.Tarifjahresbeitrag);

                BerechneSonderNachlassZuschlag();
                BerechneRahmenvertragsNachlass();
                BerechneAktionsnachlass();
                BerechneKombinachlass();
                BerechneTreuebonus();

                SetzeBenannteZwischensumme(AllgemeineMeldungstexte.Tarifjahresbeitrag);

                // These two steps act only on the amount of the chosen path; nettobeiträge does
                // not exist per Zahlweise until BerechneZahlweiseZuAbschlag.
                BerechneZuschlagZahlweg();
                BerechneDauernachlass();

                SetzeBenannteZwischensumme(AllgemeineMeldungstexte.Jahresnettobeitrag);

                // This step must come before the two that follow, because they read the
                // per-Zahlweise entries it creates.
                BerechneZahlweiseZuAbschlag();
                BerechneBeitragNachZahlweise();
                BerechneVersicherungssteuer();
                SchliesseBerechnungAb();
            }
        }

        #endregion Öffentliche Methoden

        #region Private Methoden

        private void BerechneAktionsnachlass()
        {
            if (SollBerechnetWerden(haushaltGlasZugriff.GetAktionsnachlass()))
            {
                // .Value is safe to use here only because SollBerechnetWerden accepted the same
                // value first.
                letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneAktionsnachlass(letztesZwischenErgebnis.Ergebnis, haushaltGlasZugriff.GetAktionsnachlass().Value);
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
        }

        private void BerechneBeitragNachZahlweise()
        {
            // The chosen Zahlweise produces the visible Rechenweg step. The loop below repeats the
            // same conversion silently for every Zahlweise kept in nettobeiträge.
            letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneBeitragNachZahlweise(letztesZwischenErgebnis.Ergebnis, haushaltGlasZugriff.GetZahlweise().Value);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);

            // The keys are copied to an array so that the loop can assign values without
            // enumerating the dictionary it changes.
            BT_ST_Zahlungsweise[] zahlungsweisenListe = new BT_ST_Zahlungsweise[nettobeiträge.Keys.Count];
            nettobeiträge.Keys.CopyTo(zahlungsweisenListe, 0);

            // Für die anderen Zahlweisen wird die gleiche Berechnung durchgeführt, allerdings ohne Rechenweg-Ausgabe!
            foreach (BT_ST_Zahlungsweise zahlweise in zahlungsweisenListe)
            {
                // Each per-Zahlweise value is rounded, so later tax figures start from rounded net
                // amounts.
                nettobeiträge[zahlweise] =
                    StandardRechenmodul.RundeGemäßRundungsart(AllgemeineRechenfunktionen.BerechneBeitragNachZahlweise(nettobeiträge[zahlweise], zahlweise).Ergebnis);
            }
        }

        private void BerechneDauernachlass()
        {
            // Applied only when the product requests it and the package is Komfort. It uses the
            // keys without Gruppe and Untergruppe.
            if(haushaltGlasZugriff.GetDauernachlass() && komfort)
            {
                letztesZwischenErgebnis = rechenFunktionen.BerechneDauernachlass(letztesZwischenErgebnis.Ergebnis, zugriffsDatenOhneGruppeUntergruppe);
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
        }

        private void BerechneElektronikGlaskeramik()
        {
            if (haushaltGlasZugriff.IstElektronikGlaskeramikVersichert())
            {
                // The running amount is the base, and the lookup uses the keys that include Gruppe
                // and Untergruppe.
                letztesZwischenErgebnis = rechenFunktionen.BerechneElektronikGlaskeramikfläche(letztesZwischenErgebnis.Ergebnis, datenFürBeitragstabellenZugriff);
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
        }

        private void BerechneFreienEinschluss()
        {
            // Returns early when the product carries no freier Einschluss.
            if (!haushaltGlasZugriff.SindFreieEinschlüsseEnthalten())
                return;

            foreach (var freierEinschluss in haushaltGlasZugriff.GetAlleFreienEinschlüsse())
            {
                // Each Einschluss is calculated from its own data; its result is logged and
                // written back to it as its Nettobeitrag.
                letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneBeitragFreierEinschluss(freierEinschluss);
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                freierEinschluss.SetNettoBeitrag(letztesZwischenErgebnis.Ergebnis);
            }
        }

        private void BerechneGrundbeitrag()
        {
            // Overwrites whatever letztesZwischenErgebnis held, so this must be the first
            // calculating step.
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitrag(datenFürBeitragstabellenZugriff);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
        }

        private void BerechneInnenverglasung()
        {
            if(haushaltGlasZugriff.IstElektronikGlaskeramikVersichert())
            {
            }
        }

        private void BerechneKombinachlass()
        {
            // Same gating as Dauernachlass: it needs both the product flag and the Komfort
            // package.
            if(haushaltGlasZugriff.GetKombinachlass() && komfort)
            {
                letztesZwischenErgebnis = rechenFunktionen.BerechneKombinachlass(letztesZwischenErgebnis.Ergebnis, zugriffsDatenOhneGruppeUntergruppe);
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
        }

        private void BerechneRahmenvertragsNachlass()
        {
            if (SollBerechnetWerden(haushaltGlasZugriff.GetRahmenvertragsnachlassInProzent()))
            {
                letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneRahmenvertragsnachlass(letztesZwischenErgebnis.Ergebnis, haushaltGlasZugriff.GetRahmenvertragsnachlassInProzent().Value);
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
        }

        private void BerechneSonderNachlassZuschlag()
        {
            // Skipped when SollBerechnetWerden rejects the percentage, and then the running amount
            // stays unchanged.
            if (SollBerechnetWerden(haushaltGlasZugriff.GetSonderZuAbschlagInProzent()))
            {
                letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneSonderZuAbschlag(letztesZwischenErgebnis.Ergebnis, haushaltGlasZugriff.GetSonderZuAbschlagInProzent().Value);
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
        }

        private void BerechneTreuebonus()
        {
            // Same gating as Dauernachlass: it needs both the product flag and the Komfort
            // package.
            if(haushaltGlasZugriff.GetTreuenachlass() && komfort)
            {
                letztesZwischenErgebnis = rechenFunktionen.BerechneTreuenachlass(letztesZwischenErgebnis.Ergebnis, zugriffsDatenOhneGruppeUntergruppe);
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
        }

        private void BerechneVersicherungssteuer()
        {
            // Gross premiums are derived from every per-Zahlweise net amount at once, using the
            // Versicherungsteuer rate from Produktdaten.
            Dictionary<BT_ST_Zahlungsweise, decimal> bruttobeiträge = AllgemeineRechenfunktionen.BerechneVersicherungssteuern(this.nettobeiträge, Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value);

            BT_ST_Zahlungsweise[] zahlungsweisenListe = new BT_ST_Zahlungsweise[bruttobeiträge.Keys.Count];
            bruttobeiträge.Keys.CopyTo(zahlungsweisenListe, 0);

            foreach (var zahlweise in zahlungsweisenListe)
            {
                // The tax is the rounded gross minus the rounded net. Net plus tax therefore
                // always equals the stored gross, even when rounding the unrounded tax alone would
                // give a different cent.
                Produktdaten.SetBruttoBeitrag(StandardRechenmodul.RundeGemäßRundungsart(bruttobeiträge[zahlweise]), zahlweise);
                Produktdaten.SetSteuernFürZahlweise(
                    StandardRechenmodul.RundeGemäßRundungsart(bruttobeiträge[zahlweise]) - StandardRechenmodul.RundeGemäßRundungsart(nettobeiträge[zahlweise]),
                    haushaltGlasZugriff.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1),
                    zahlweise);
            }

            // Separately, the chosen path's amount gets its own tax step, so it appears in the
            // Rechenweg.
            letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneVersicherungssteuer(letztesZwischenErgebnis.Ergebnis,
                                                                                             haushaltGlasZugriff.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
        }

        private void BerechneZahlweiseZuAbschlag()
        {
            // All four Zahlweisen start from the same Jahresnettobeitrag before each gets its own
            // surcharge or discount.
            nettobeiträge[BT_ST_Zahlungsweise.Jaehrlich_1] = letztesZwischenErgebnis.Ergebnis;
            nettobeiträge[BT_ST_Zahlungsweise.Halbjaehrlich_2] = letztesZwischenErgebnis.Ergebnis;
            nettobeiträge[BT_ST_Zahlungsweise.Vierteljaehrlich_4] = letztesZwischenErgebnis.Ergebnis;
            nettobeiträge[BT_ST_Zahlungsweise.Monatlich_8] = letztesZwischenErgebnis.Ergebnis;

            // Falls konkrete Zahlweise vorgegeben ist: Zahlweise-Zuschlag berechnen
            IElementIdFabrik elementIdFabrik = new ZahlweiseZuAbschlagElementIdFabrik(Produktdaten);
            letztesZwischenErgebnis = rechenFunktionen.BerechneZahlweiseZuAbschlag(letztesZwischenErgebnis.Ergebnis, elementIdFabrik, zugriffsDatenOhneGruppeUntergruppe);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);

            BT_ST_Zahlungsweise[] zahlungsweisenListe = new BT_ST_Zahlungsweise[nettobeiträge.Keys.Count];
            nettobeiträge.Keys.CopyTo(zahlungsweisenListe, 0);

            // Für die anderen Zahlweisen wird die gleiche Berechnung durchgeführt, allerdings ohne Rechenweg-Ausgabe!
            foreach (BT_ST_Zahlungsweise zahlweise in zahlungsweisenListe)
            {
                // For the silent per-Zahlweise values, the factory is built from the Zahlweise
                // itself. Each entry thereby gets its own surcharge, and the result is rounded.
                IElementIdFabrik zahlweisenFabrik = new ZahlweiseZuAbschlagElementIdFabrik(zahlweise);
                nettobeiträge[zahlweise] = StandardRechenmodul.RundeGemäßRundungsart(rechenFunktionen.BerechneZahlweiseZuAbschlag(nettobeiträge[zahlweise], zahlweisenFabrik, zugriffsDatenOhneGruppeUntergruppe).Ergebnis);
            }
        }

        private void BerechneZuAbschlagWohnfläche()
        {
            // Building the factory here raises the missing-living-area error at this step, not
            // during initialisation.
            IElementIdFabrik wohnflächeFabrik = new ElementIdWohnflächeFabrik(haushaltGlasZugriff);
            letztesZwischenErgebnis = rechenFunktionen.BerechneZuAbschlagWohnfläche(letztesZwischenErgebnis.Ergebnis, datenFürBeitragstabellenZugriff, wohnflächeFabrik);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
        }

        private void BerechneZuschlagZahlweg()
        {
            // Controlled by a flag in Produktdaten; unlike the Komfort discounts, it does not
            // depend on the package.
            if(Produktdaten.GetZahlwegzuschlag())
            {
                letztesZwischenErgebnis = rechenFunktionen.BerechneZahlwegzuschlag(letztesZwischenErgebnis.Ergebnis, zugriffsDatenOhneGruppeUntergruppe);
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
        }

        private void InitialisiereProduktBerechnung()
        {
            nettobeiträge = new Dictionary<BT_ST_Zahlungsweise, decimal>();
            rechenWeg = new Rechenweg();
            // The Rechenweg is labelled with the product's name before any step is added.
            rechenWeg.Bezeichnung = this.Produktdaten.GetBezeichnung();
            this.datenFürBeitragstabellenZugriff = StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit();

            // Tarifspezifisch, unabhängig vom Element

            // Beitragsset bestimmen
            IBeitragssetFabrik beitragssetFabrik = new BeitragsSetFabrik(this.haushaltGlasZugriff);
            this.datenFürBeitragstabellenZugriff.Beitragsset = beitragssetFabrik.BestimmeBeitragsSet();
            // Gruppe bestimmen
            IGruppeFabrik gruppeFabrik = new GruppeFabrik(this.haushaltGlasZugriff);
            // Throws when neither glazing kind is insured, so no calculation step runs for such a
            // product.
            datenFürBeitragstabellenZugriff.Gruppe = gruppeFabrik.BestimmeGruppe();
            // Untergruppe bestimmen
            IUntergruppeFabrik untergruppeFabrik = new UntergruppeFabrik(this.haushaltGlasZugriff);
            datenFürBeitragstabellenZugriff.Untergruppe = untergruppeFabrik.BestimmeUntergruppe();
            // The second key set is taken only after Beitragsset, Gruppe and Untergruppe are set,
            // so it keeps the Beitragsset. Its own Gruppe and Untergruppe are then set to 0.
            this.zugriffsDatenOhneGruppeUntergruppe = datenFürBeitragstabellenZugriff.ErstelleKopie();
            zugriffsDatenOhneGruppeUntergruppe.Gruppe = 0;
            zugriffsDatenOhneGruppeUntergruppe.Untergruppe = 0;
        }

        private void SchliesseBerechnungAb()
        {
            // Hands the collected steps to the product data as its detailed result.
            Produktdaten.DetaillierteErgebnisse = rechenWeg;
        }

        private void SetzeBenannteZwischensumme(string bezeichnung)
        {
            // Carries the unchanged amount forward in a display-type entry. The next step
            // therefore continues from the same value, now shown under bezeichnung.
            this.letztesZwischenErgebnis =
                new Zwischenergebnis
                {
                    Typ = EZwischenergebnistyp.AusweisungWert,
                    Ergebnis = letztesZwischenErgebnis.Ergebnis,
                    Text = bezeichnung
                };
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
        }

        #endregion Private Methoden
    }
}
