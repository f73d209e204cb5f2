/*
 * Runs the shared calculation chain for liability products. A subclass supplies the tariff base
 * premium, and BerechneProdukt then applies free inclusions, special surcharge or discount,
 * framework and campaign discounts, the Komfort-only discounts, the payment route surcharge, the
 * payment mode surcharge and insurance tax. Each step replaces letztesZwischenErgebnis and appends
 * it to rechenWeg, so the order of calls fixes which amount each step works on. Named subtotals
 * follow most steps, and several are also stored in Produktdaten under a numeric index. From the
 * payment mode step on, a dictionary of net amounts per payment mode is carried alongside; it
 * yields net, gross and tax values for each mode.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Haftpflicht;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Haftpflicht;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht.Übergreifend.TarifVersion201701
{
    internal abstract class HaftpflichtProduktrechner : AllgemeinerProduktrechner
    {
        /// <summary>
        /// Grows by each free inclusion's premium and is replaced by the result of the payment
        /// route surcharge when that applies.
        /// </summary>
        protected decimal aktuelleZwischenSumme;

        /// <summary>
        /// Lookup keys for the premium tables; filled in InitialisiereProduktrechner and passed to
        /// every table-based step.
        /// </summary>
        protected DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff;

        protected decimal grundbeitragNachDeckungserweiterung;
        protected decimal grundbeitragNachFreierEinschluss;
        /// <summary>
        /// Snapshots taken at fixed points of the chain, by the subclass or by BerechneProdukt.
        /// </summary>
        protected decimal grundbeitragNachSelbstbehalt;

        protected BiPROZugriffProduktHaftpflicht haftpflichtZugriff;
        /// <summary>
        /// Result of the most recent step; every step reads its Ergebnis as its input amount.
        /// </summary>
        protected Zwischenergebnis letztesZwischenErgebnis;
        protected HaftpflichtRechenFunktionen rechenFunktionen;
        protected Rechenweg rechenWeg;
        /// <summary>
        /// Net amounts per payment mode. The dictionary is recreated empty on each run and filled
        /// with four modes by BerechneZahlweiseZuAbschlag, so steps that read it must come after
        /// that.
        /// </summary>
        private Dictionary<BT_ST_Zahlungsweise, decimal> nettobeiträge;

        private decimal summeEinschlüsse;

        /// <summary>
        /// Set from the package in the constructor; the Kombi, Treue and Dauer discounts apply only
        /// when this is true.
        /// </summary>
        protected bool komfort = false;

        protected bool kompakt = false;

        /// <summary>
        /// Wraps the general product access in a liability access and requires a package to be
        /// present before it is compared against Komfort and Kompakt.
        /// </summary>
        public HaftpflichtProduktrechner(BiPROZugriffProdukt produktZugriff) : base(produktZugriff)
        {

            // 5 Prüfung der Eingabedaten in BiPRO-SG 100
            haftpflichtZugriff = new BiPROZugriffProduktHaftpflicht(produktZugriff);

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO<BT_EnumPaketBasis>(haftpflichtZugriff.GetPaket(),
                AllgemeineMeldungstexte.Paket);

            if (haftpflichtZugriff.GetPaket() == BT_EnumPaketErweitert.Komfort)
            {
                komfort = true;
            }

            if (haftpflichtZugriff.GetPaket() == BT_EnumPaketErweitert.Kompakt)
            {
                kompakt = true;
            }
        }

        public override void BerechneProdukt()
        {
            // Auf Vollständigkeit der benötigten Daten prüfen

            InitialisiereProduktrechner();

            // rechenFunktionen is disposed when this block ends, so every step that uses it must
            // stay inside.
            using (rechenFunktionen = new HaftpflichtRechenFunktionen())
            {
                // 3 Tarifgrundbeitrag
                BerechneTarifGrundbeitrag();
                BerechneFreieEinschlüsse();
                SetzeBenannteZwischensumme(HaftpflichtSpezifischeMeldungsTexte.ZwischenergebnisGrundbeitragInklFreierEinschluss);


                // Snapshot of the amount at the point where free inclusions have been handled.
                grundbeitragNachFreierEinschluss =
                    StandardRechenmodul.RundeGemäßRundungsart(letztesZwischenErgebnis.Ergebnis,
                        ERundungsart.NichtRunden);

                // 3.2 Der Tarifgrundbeitrag wird in BiPRO-SG 110 zurückgegeben.
                SetzeBenannteZwischensumme(HaftpflichtSpezifischeMeldungsTexte.ZwischenergebnisTarifgrundbeitrag);
                // The tariff base premium is reported for the annual payment mode only.
                haftpflichtZugriff.SetTarifgrundbeitrag(StandardRechenmodul.RundeGemäßRundungsart(
                        letztesZwischenErgebnis.Ergebnis,
                        ERundungsart.NichtRunden),
                    BT_ST_Zahlungsweise.Jaehrlich_1);

                // 4.1 SonderZuAbschlag auf den BerechnungsGrundbeitrag 

                // 4.1.1 „Sonder-Zuschlag“ auf den „BerechnungsGrundbeitrag“ wird arithmetisch berechnet.
                BerechneSonderNachlassZuschlag();


                // 4.1.2 „Rahmenvertragsnachlass“ auf den „BerechnungsGrundbeitrag“ wird arithmetisch berechnet.
                BerechneRahmenvertragsNachlass();


                // 4.1.3 „Aktionsnachlass“ auf den „Rechnungsgrundbeitrag“ wird arithmetisch berechnet.
                BerechneAktionsnachlass();

                // From here on, table lookups use group and subgroup 0, whatever BestimmeGruppe
                // and BestimmeUntergruppe returned.
                datenFürBeitragstabellenZugriff.Gruppe = 0;
                datenFürBeitragstabellenZugriff.Untergruppe = 0;


                // 4.1.5 TarifJahresBeitrag
                BerechneKombinachlass();
                BerechneTreuebonus();
                SetzeBenannteZwischensumme(HaftpflichtSpezifischeMeldungsTexte.ZwischenergebnisTarifjahresbeitrag);

                // 4.2.2	Der „TarifJahresBeitrag“ wird in BiPRO-SG 110 zurückgegeben.
                haftpflichtZugriff.SetBeitrag(StandardRechenmodul.RundeGemäßRundungsart(
                        letztesZwischenErgebnis.Ergebnis,
                        ERundungsart.NichtRunden),
                    BT_ST_Zahlungsweise.Jaehrlich_1, BT_EnumBeitragErweitert.Tarifjahresbeitrag);

                // 4.2	Zuschlag Zahlungsweise
                BerechneZahlwegZuschlag();

                // 4.4 Dauernachlass (nur für komfort)
                BerechneDauernachlass();


                SetzeBenannteZwischensumme(HaftpflichtSpezifischeMeldungsTexte.ZwischenergebnisJahresnettobeitrag);
                // 4.5 Absatzzahlung
                BerechneZahlweiseZuAbschlag();

                // 4.5.3 Beitrag in je Zahlungsweise
                BerechneBeitragNachZahlweise();

                SchreibeNettoBeiträgeNachBiPRO();

                BerechneVersicherungssteuer();

                // Hands the recorded rechenWeg to Produktdaten as the detailed result.
                SchließeBerechnungAb();
            }
        }

        /// <summary>
        /// Adds a step of type AusweisungWert that carries the current amount under a label. The
        /// amount is not changed; the step only names the running total in the calculation path.
        /// </summary>
        protected void SetzeBenannteZwischensumme(string bezeichnung)
        {
            letztesZwischenErgebnis = new Zwischenergebnis
            {
                Typ = EZwischenergebnistyp.AusweisungWert,
                Ergebnis = letztesZwischenErgebnis.Ergebnis,
                Text =
                    bezeichnung
            };
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
        }

        /// <summary>
        /// Also stores the amount in Produktdaten under the given index and payment mode, which is
        /// annual by default; passing null explicitly would throw on .Value.
        /// </summary>
        protected void SetzeBenannteZwischensumme(string bezeichnung, int index,
            BT_ST_Zahlungsweise? zahlweise = BT_ST_Zahlungsweise.Jaehrlich_1)
        {
            SetzeBenannteZwischensumme(bezeichnung);
            Produktdaten.FügeZwischensummeHinzu(letztesZwischenErgebnis.Ergebnis, index, zahlweise.Value);
        }

        private void BerechneAktionsnachlass()
        {
            // Applied only if SollBerechnetWerden accepts the campaign discount. The subtotal
            // under index 5 is recorded either way, so that index always gets a value.
            if (SollBerechnetWerden(haftpflichtZugriff.GetAktionsnachlass()))
            {
                letztesZwischenErgebnis =
                    AllgemeineRechenfunktionen.BerechneAktionsnachlass(letztesZwischenErgebnis.Ergebnis, haftpflichtZugriff.GetAktionsnachlass().Value, ERundungsart.KaufmännischAufZweiStellenRunden);
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
            SetzeBenannteZwischensumme(HaftpflichtSpezifischeMeldungsTexte.ZwischenergebnisNachAktionsnachlass, 5);
        }

        private void BerechneBeitragNachZahlweise()
        {
            // The main path converts the single amount for the contract's payment mode, which must
            // be set.
            letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneBeitragNachZahlweise(
                letztesZwischenErgebnis.Ergebnis, haftpflichtZugriff.GetZahlweise().Value, ERundungsart.KaufmännischAufZweiStellenRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);

            // Iterating over a copy of the keys lets the loop overwrite dictionary values without
            // enumerating the dictionary it changes.
            var keys = new BT_ST_Zahlungsweise[nettobeiträge.Keys.Count];
            nettobeiträge.Keys.CopyTo(keys, 0);

            // Each entry is converted with its own payment mode, then stored as the subtotal under
            // index 14 and as that mode's net premium in Produktdaten.
            foreach (var zahlweise in keys)
            {
                nettobeiträge[zahlweise] = StandardRechenmodul.RundeGemäßRundungsart(
                    AllgemeineRechenfunktionen.BerechneBeitragNachZahlweise(
                        nettobeiträge[zahlweise], zahlweise, ERundungsart.KaufmännischAufZweiStellenRunden)
                        .Ergebnis, ERundungsart.NichtRunden);
                Produktdaten.FügeZwischensummeHinzu(nettobeiträge[zahlweise], 14, zahlweise);
                Produktdaten.SetNettoBeitrag(
                    StandardRechenmodul.RundeGemäßRundungsart(
                        nettobeiträge[zahlweise], ERundungsart.NichtRunden),
                    zahlweise);
            }
        }

        private void BerechneDauernachlass()
        {
            // Applied only when requested and the package is Komfort; the subtotal under index 9
            // is recorded in both cases.
            if (haftpflichtZugriff.GetDauernachlass() && (komfort))
            {
                // zu 4.1.4
                letztesZwischenErgebnis = rechenFunktionen.BerechneDauernachlass(letztesZwischenErgebnis.Ergebnis,
                    datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
            SetzeBenannteZwischensumme(HaftpflichtSpezifischeMeldungsTexte.ZwischenergebnisNachDauernachlass, 9);
        }

        private void BerechneFreieEinschlüsse()
        {
            // Without free inclusions the method returns at once and leaves
            // letztesZwischenErgebnis as it was.
            if (!haftpflichtZugriff.SindFreieEinschlüsseEnthalten())
            {
                return;
            }
            // Each inclusion's premium becomes its own step, is added to both running sums and is
            // stored on the inclusion as its annual net premium. After the loop,
            // letztesZwischenErgebnis holds the last inclusion's step.
            foreach (BiPROZugriffFreierEinschluss freienEinschluss in haftpflichtZugriff.GetAlleFreienEinschlüsse())
            {
                letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneBeitragFreierEinschluss(
                    freienEinschluss, ERundungsart.NichtRunden);
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                summeEinschlüsse += letztesZwischenErgebnis.Ergebnis;
                aktuelleZwischenSumme += letztesZwischenErgebnis.Ergebnis;

                freienEinschluss.SetNettoBeitrag(letztesZwischenErgebnis.Ergebnis, BT_ST_Zahlungsweise.Jaehrlich_1);
            }
        }

        private void BerechneKombinachlass()
        {
            // Applied only when requested and the package is Komfort; the subtotal under index 6
            // is recorded in both cases.
            if (haftpflichtZugriff.GetKombinachlass() && komfort)
            {
                // zu 4.1.4
                letztesZwischenErgebnis = rechenFunktionen.BerechneKombinachlass(letztesZwischenErgebnis.Ergebnis,
                    datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
            SetzeBenannteZwischensumme(HaftpflichtSpezifischeMeldungsTexte.ZwischenergebnisNachKombinachlass, 6);
        }

        private void BerechneRahmenvertragsNachlass()
        {
            // Applied only if SollBerechnetWerden accepts the framework percentage; the subtotal
            // under index 4 is recorded either way.
            if (SollBerechnetWerden(haftpflichtZugriff.GetRahmenvertragsnachlassInProzent()))
            {
                letztesZwischenErgebnis =
                    AllgemeineRechenfunktionen.BerechneRahmenvertragsnachlass(letztesZwischenErgebnis.Ergebnis, haftpflichtZugriff.GetRahmenvertragsnachlassInProzent().Value, ERundungsart.KaufmännischAufZweiStellenRunden);
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
            SetzeBenannteZwischensumme(HaftpflichtSpezifischeMeldungsTexte.ZwischenergebnisNachRahmenvertragsnachlass, 4);
        }

        private void BerechneSonderNachlassZuschlag()
        {
            // Applied only if SollBerechnetWerden accepts the special percentage; the subtotal
            // under index 3 is recorded either way.
            if (SollBerechnetWerden(haftpflichtZugriff.GetSonderZuAbschlagInProzent()))
            {
                letztesZwischenErgebnis =
                    AllgemeineRechenfunktionen.BerechneSonderZuAbschlag(letztesZwischenErgebnis.Ergebnis, haftpflichtZugriff.GetSonderZuAbschlagInProzent().Value, ERundungsart.KaufmännischAufZweiStellenRunden);
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
            SetzeBenannteZwischensumme(HaftpflichtSpezifischeMeldungsTexte.ZwischenergebnisNachSonderZuAbschlag, 3);
        }

        private void BerechneTreuebonus()
        {
            // Applied only when requested and the package is Komfort; the subtotal under index 7
            // is recorded in both cases.
            if (haftpflichtZugriff.GetTreuenachlass() && komfort)
            {
                // zu 4.1.4
                letztesZwischenErgebnis = rechenFunktionen.BerechneTreuenachlass(letztesZwischenErgebnis.Ergebnis,
                    datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
            SetzeBenannteZwischensumme(HaftpflichtSpezifischeMeldungsTexte.ZwischenergebnisNachTreuebonus, 7);
        }

        private void BerechneVersicherungssteuer()
        {
            // Yields one gross amount per payment mode from the net dictionary and the tax rate
            // held in Produktdaten.
            var versicherungssteuern = AllgemeineRechenfunktionen.BerechneVersicherungssteuern(nettobeiträge,
                Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value, ERundungsart.KaufmännischAufZweiStellenRunden);

            var zahlweisen = new BT_ST_Zahlungsweise[versicherungssteuern.Keys.Count];
            versicherungssteuern.Keys.CopyTo(zahlweisen, 0);

            // Each gross amount becomes that mode's gross premium and the subtotal under index 11.
            // The tax is gross minus net, for example 119.00 minus 100.00 gives 19.00, and it is
            // stored with the rate from haftpflichtZugriff.
            foreach (var zahlweise in zahlweisen)
            {
                Produktdaten.SetBruttoBeitrag(
                    StandardRechenmodul.RundeGemäßRundungsart(versicherungssteuern[zahlweise],
                        ERundungsart.NichtRunden),
                    zahlweise);

                Produktdaten.FügeZwischensummeHinzu(versicherungssteuern[zahlweise], 11, zahlweise);

                Produktdaten.SetSteuernFürZahlweise(StandardRechenmodul.RundeGemäßRundungsart(versicherungssteuern[zahlweise],
                        ERundungsart.NichtRunden) - StandardRechenmodul.RundeGemäßRundungsart(nettobeiträge[zahlweise],
                        ERundungsart.NichtRunden), haftpflichtZugriff.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1),
                        zahlweise, BT_ST_Steuerart.Versicherungsteuer_1);
            }

            // The final step of the calculation path applies the tax to the single amount for the
            // contract's payment mode.
            letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneVersicherungssteuer(letztesZwischenErgebnis.Ergebnis, haftpflichtZugriff.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value, ERundungsart.KaufmännischAufZweiStellenRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
        }
        private void BerechneZahlwegZuschlag()
        {
            // Applied only when Produktdaten asks for it. The euro and percent changes are copied
            // to Produktdaten, and aktuelleZwischenSumme takes the surcharged amount. The subtotal
            // under index 8 is recorded either way.
            if (Produktdaten.GetZahlwegzuschlag())
            {
                // zu 4.2
                letztesZwischenErgebnis = rechenFunktionen.BerechneZahlwegzuschlag(letztesZwischenErgebnis.Ergebnis,
                    datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
                Produktdaten.SetZahlwegzuschlagInEuro(letztesZwischenErgebnis.ÄnderungInEuro);
                Produktdaten.SetZahlwegzuschlagInProzent(letztesZwischenErgebnis.Prozentwert);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;

                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }

            SetzeBenannteZwischensumme(HaftpflichtSpezifischeMeldungsTexte.ZwischenergebnisNachZuschlagZahlweg, 8);
        }

        private void BerechneZahlweiseZuAbschlag()
        {
            // Every payment mode starts from the same net amount, the one reached before this
            // surcharge.
            nettobeiträge[BT_ST_Zahlungsweise.Jaehrlich_1] = letztesZwischenErgebnis.Ergebnis;
            nettobeiträge[BT_ST_Zahlungsweise.Monatlich_8] = letztesZwischenErgebnis.Ergebnis;
            nettobeiträge[BT_ST_Zahlungsweise.Halbjaehrlich_2] = letztesZwischenErgebnis.Ergebnis;
            nettobeiträge[BT_ST_Zahlungsweise.Vierteljaehrlich_4] = letztesZwischenErgebnis.Ergebnis;
            {
                // The main path uses the contract's own payment mode from Produktdaten, and its
                // result becomes letztesZwischenErgebnis for BerechneBeitragNachZahlweise.
                IElementIdFabrik zahlweiseZuAbschlagElementIdFabrik =
                    new ZahlweiseZuAbschlagElementIdFabrik(Produktdaten);
                letztesZwischenErgebnis =
                    rechenFunktionen.BerechneZahlweiseZuAbschlag(letztesZwischenErgebnis.Ergebnis, zahlweiseZuAbschlagElementIdFabrik, datenFürBeitragstabellenZugriff,
                        ERundungsart.KaufmännischAufZweiStellenRunden);
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
            var zahlweisen = new BT_ST_Zahlungsweise[nettobeiträge.Keys.Count];
            nettobeiträge.Keys.CopyTo(zahlweisen, 0);
            // Each dictionary entry is surcharged with its own payment mode and stored as the
            // subtotal under index 10.
            foreach (BT_ST_Zahlungsweise zahlweise in zahlweisen)
            {
                IElementIdFabrik zahlweiseZuAbschlagElementIdFabrik =
                    new ZahlweiseZuAbschlagElementIdFabrik(zahlweise);
                nettobeiträge[zahlweise] = StandardRechenmodul.RundeGemäßRundungsart(
                    rechenFunktionen.BerechneZahlweiseZuAbschlag(
                        nettobeiträge[zahlweise], zahlweiseZuAbschlagElementIdFabrik, datenFürBeitragstabellenZugriff,
                        ERundungsart.KaufmännischAufZweiStellenRunden)
                        .Ergebnis,
                    ERundungsart.NichtRunden);
                Produktdaten.FügeZwischensummeHinzu(nettobeiträge[zahlweise], 10, zahlweise);
            }
        }

        private void InitialisiereProduktrechner()
        {
            // The standard inputs are checked before any state is built.
            HaftpflichtSpezifischesPrüfungsModul.PrüfeStandardEingangsgrößen(haftpflichtZugriff);

            // A new dictionary on each run keeps values from an earlier run out of this one.
            nettobeiträge =
                new Dictionary<BT_ST_Zahlungsweise, decimal>() { };
            datenFürBeitragstabellenZugriff = StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit();
            datenFürBeitragstabellenZugriff.Tarifvariante = 0;

            IBeitragssetFabrik beitragssetFabrik = new Beitragssetfabrik(haftpflichtZugriff);
            datenFürBeitragstabellenZugriff.Beitragsset = beitragssetFabrik.BestimmeBeitragsSet();

            // Group and subgroup come from the subclass hooks; BerechneProdukt later resets both
            // to 0.
            datenFürBeitragstabellenZugriff.Gruppe = BestimmeGruppe();

            datenFürBeitragstabellenZugriff.Untergruppe = BestimmeUntergruppe();

            // Replaces the 0 set above with the converted tariff variant.
            datenFürBeitragstabellenZugriff.Tarifvariante =
                TarifvarianteAlsIntegerFabrik.konvertiereZuInteger(haftpflichtZugriff.GetTarifvariante());

            // Each run starts a new calculation path named after the product.
            rechenWeg = new Rechenweg();
            rechenWeg.Bezeichnung = Produktdaten.GetBezeichnung();
        }

        protected abstract void BerechneGrundbeitrag();

        /// <summary>
        /// Called first inside the rechenFunktionen block. It must leave letztesZwischenErgebnis
        /// set, because every later step starts from its Ergebnis.
        /// </summary>
        protected abstract void BerechneTarifGrundbeitrag();

        /// <summary>
        /// Called once during initialisation; the value only affects lookups made before
        /// BerechneProdukt resets the group to 0.
        /// </summary>
        protected abstract int BestimmeGruppe();

        protected abstract int BestimmeUntergruppe();

        private void SchließeBerechnungAb()
        {
            Produktdaten.DetaillierteErgebnisse = rechenWeg;
        }

        private void SchreibeNettoBeiträgeNachBiPRO()
        {
            // This loop only reads the dictionary, so it enumerates the keys directly.
            foreach (BT_ST_Zahlungsweise zahlweise in nettobeiträge.Keys)
            {
                haftpflichtZugriff.SetNettoBeitrag(nettobeiträge[zahlweise], zahlweise);
            }
        }
    }
}
