/*
 * Runs the shared premium pipeline for the legal-protection calculators. Subclasses supply the
 * initialisation and the base premium, and BerechneProdukt then walks a fixed sequence of add-on,
 * discount, surcharge, payment-mode and tax steps. Every step works on the running total
 * aktuelleZwischenSumme and records its Zwischenergebnis in rechenweg. Discount and surcharge
 * steps also write their euro and percent amounts back into the BiPRO product data. Premiums per
 * payment mode are kept in nettobeiträge and bruttoBeiträge alongside the single total for the
 * chosen mode, and both are written to the product data at the end.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.Übergreifend.TarifVersion201601
{
    /// <summary>
    /// Allgemeine Klasse für Tarifrechner, die in den verschiedenen Tarifversionen der Rechtsschutzversicherung genutzt werden.
    /// </summary>
    /// <remarks>TFS2186T110: Abbild der Rechtsschutzvermittlung (Ergänzung Wagniskennziffer) </remarks>
    internal abstract class AllgemeinerRechtsschutzRechner : AllgemeinerProduktrechner
    {
        /// <summary>
        /// Running premium. Each step reads it (or grundBeitrag) and replaces it with its own
        /// result, so the step order in BerechneProdukt defines the calculation.
        /// </summary>
        protected decimal aktuelleZwischenSumme;
        /// <summary>
        /// Table lookup key shared by all steps. Gruppe and Untergruppe are changed during a run
        /// and affect every later lookup until BerechneProdukt resets them.
        /// </summary>
        protected DatenFürBeitragstabellenzugriff beitragsTabellenDaten;
        /// <summary>
        /// Gross premium per payment mode, filled by BerechneVersicherungsSteuer from nettobeiträge
        /// and read by SchliesseBerechnungAb.
        /// </summary>
        protected Dictionary<BT_ST_Zahlungsweise, decimal> bruttoBeiträge;
        /// <summary>
        /// Base premium set by BerechneGrundBeitrag. The Arbeits and Berufs steps are computed from
        /// it rather than from the running total.
        /// </summary>
        protected decimal grundBeitrag;
        /// <summary>
        /// Result of the most recent step, kept so that its euro and percent parts can be written
        /// to the product data right after the step.
        /// </summary>
        protected Zwischenergebnis letztesZwischenErgebnis;
        /// <summary>
        /// Net premium per payment mode, including that mode's surcharge or discount. It feeds both
        /// the tax calculation and the per-mode tax amounts at the end.
        /// </summary>
        protected Dictionary<BT_ST_Zahlungsweise, decimal> nettobeiträge;
        /// <summary>
        /// BiPRO Produktdaten für Rechtsschutz
        /// </summary>
        protected BiPROZugriffProduktRechtsSchutz produktDatenRechtsSchutz;
        /// <summary>
        /// Created and disposed by the using block in BerechneProdukt, so the step methods that use
        /// it only work while BerechneProdukt runs.
        /// </summary>
        protected RechtsSchutzRechenFunktionen rechenFunktionen;
        protected Rechenweg rechenweg;
        /// <summary>
        /// Set in the constructor. The step methods read produktDatenRechtsSchutz instead, which
        /// this class never assigns.
        /// </summary>
        protected BiPROZugriffProduktRechtsSchutz zugriffRechtsschutzProdukt;

        /// <summary>
        /// Berechnet den Grundbeitrag.
        /// </summary>
        protected abstract void BerechneGrundBeitrag();

        /// <summary>
        /// Initialisiert die Produktberechnung.
        /// </summary>
        protected abstract void InitialisiereProduktBerechnung();

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="produktZugriff">BiPRO Produktdaten abh. von der Biprorelease </param>
        public AllgemeinerRechtsschutzRechner(BiPROZugriffProdukt produktZugriff) : base(produktZugriff)
        {
            // Built once per calculator from the same product data passed to the base class.
            zugriffRechtsschutzProdukt = new BiPROZugriffProduktRechtsSchutz(produktZugriff);
        }
        /// <summary>
        /// Methode für den gesamten Berechnungsvorgang.
        /// </summary>
        /// <remarks>TFS2186T110: Abbild der Rechtsschutzvermittlung (Ergänzung Wagniskennziffer) </remarks>
        public override void BerechneProdukt()
        {
            // The using block disposes rechenFunktionen after the last step, including when a step
            // throws.
            using (rechenFunktionen = new RechtsSchutzRechenFunktionen())
            {
                // Must set up produktDatenRechtsSchutz, beitragsTabellenDaten, rechenweg and the
                // starting total, because the steps below read them and this class never assigns
                // them.
                InitialisiereProduktBerechnung();
                BerechneGrundBeitrag();
                BerechneArbeitsRechtsschutz();
                // Each add-on result is rounded commercially to two places before the next step,
                // e.g. 45.678 becomes 45.68.
                aktuelleZwischenSumme = StandardRechenmodul.RundeGemäßRundungsart(aktuelleZwischenSumme, ERundungsart.KaufmännischAufZweiStellenRunden);
                BerechneBerufsRechtsschutz();
                aktuelleZwischenSumme = StandardRechenmodul.RundeGemäßRundungsart(aktuelleZwischenSumme, ERundungsart.KaufmännischAufZweiStellenRunden);
                BerechneVerkehrsRechtsschutz();
                aktuelleZwischenSumme = StandardRechenmodul.RundeGemäßRundungsart(aktuelleZwischenSumme, ERundungsart.KaufmännischAufZweiStellenRunden);
                // Resets the table key, which the TOP Arbeits step may have set to Untergruppe 1,
                // so that the discount lookups use group and subgroup 0.
                beitragsTabellenDaten.Gruppe = 0;
                beitragsTabellenDaten.Untergruppe = 0;
                BerechneDauerNachlass();
                // The permanent discount is the only step rounded to one decimal place, e.g. 87.64
                // becomes 87.6.
                aktuelleZwischenSumme = StandardRechenmodul.RundeGemäßRundungsart(aktuelleZwischenSumme, ERundungsart.KaufmännischAufEineNachkommastelleRunden);
                CrossSellingNachlass();
                aktuelleZwischenSumme = StandardRechenmodul.RundeGemäßRundungsart(aktuelleZwischenSumme, ERundungsart.KaufmännischAufZweiStellenRunden);
                BerechneAllInNachlass();
                aktuelleZwischenSumme = StandardRechenmodul.RundeGemäßRundungsart(aktuelleZwischenSumme, ERundungsart.KaufmännischAufZweiStellenRunden);
                BerechneSonderZuAbschlag();
                aktuelleZwischenSumme = StandardRechenmodul.RundeGemäßRundungsart(aktuelleZwischenSumme, ERundungsart.KaufmännischAufZweiStellenRunden);
                // First the per-mode nets and the chosen mode's total are computed. Then the
                // chosen mode's surcharge or discount is applied to that total.
                BerechneBeitragNachZahlweise();
                BerechneZahlweiseZuAbschlag();
                aktuelleZwischenSumme = StandardRechenmodul.RundeGemäßRundungsart(aktuelleZwischenSumme,ERundungsart.NichtRunden);
                // Net premiums are written before the tax step, which derives the gross values
                // from the same nettobeiträge.
                SchreibeNettoBeiträgeNachBiPRO();
                BerechneVersicherungsSteuer();
                SchliesseBerechnungAb();
            }
        }
        /// <summary>
        /// Prüft, ob ein All-in-Nachlass gewährt wird und berechnet diesen ggf
        /// </summary>
        /// <remarks>TFS2186T110: Abbild der Rechtsschutzvermittlung (Ergänzung Wagniskennziffer) </remarks>
        protected void BerechneAllInNachlass()
        {
            // When the flag is false, the total passes through unchanged and no All-in amounts are
            // written.
            if (produktDatenRechtsSchutz.GetAllInNachlassWirdGewährt())
            {
                letztesZwischenErgebnis = rechenFunktionen.BerechneAllInNachlass(aktuelleZwischenSumme, beitragsTabellenDaten);
                produktDatenRechtsSchutz.SetAllInNachlassInEuro(letztesZwischenErgebnis.ÄnderungInEuro);
                produktDatenRechtsSchutz.SetAllInNachlassInProzent(letztesZwischenErgebnis.Prozentwert);
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            }
        }

        /// <summary>
        /// Berechnet den Beitrag für eine Perosnenversicherung Ohne selbstständige Tätigkeit 
        /// </summary>
        /// <remarks>TFS2186T110: Abbild der Rechtsschutzvermittlung (Ergänzung Wagniskennziffer) </remarks>
        protected void BerechneArbeitsRechtsschutz()
        {
            // The Arbeits flag is checked before either product test, so it must exist for every
            // product variant.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO<bool>(produktDatenRechtsSchutz.GetZusatzleistungArbeitWirdGewählt(),RechtsSchutzSpezifischeMeldungsTexte.ArbeitsRS);
            // Non-TOP variant: the Arbeits add-on uses the table key as it currently stands.
            if (produktDatenRechtsSchutz.GetIstPrivatBerufsRechtsschutzVorhanden())
            {
                if (produktDatenRechtsSchutz.GetZusatzleistungArbeitWirdGewählt())
                {
                    // The call is given grundBeitrag, not the current total, and its result
                    // becomes the running total.
                    letztesZwischenErgebnis = rechenFunktionen.BerechneArbeitsRechtsschutz(beitragsTabellenDaten, grundBeitrag);
                    rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                    aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
                }
            }

            // TOP variant: the insured circle must exist and chooses between the Single and
            // Familie calculations. Both set Untergruppe to 1, which stays in force for the Berufs
            // and Verkehrs lookups until BerechneProdukt resets it.
            if (produktDatenRechtsSchutz.GetIstPrivatBerufsVerkehrsRechtsschutzTOPVorhanden())
            {
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenRechtsSchutz.GetVersichertenkreis(), RechtsSchutzSpezifischeMeldungsTexte.Versichertenkreis);
                if (produktDatenRechtsSchutz.GetZusatzleistungArbeitWirdGewählt() && 
                    produktDatenRechtsSchutz.GetVersichertenkreis()==DM.Zendelio.Rechtsschutz.BT_ST_Versichertenkreis.Single)
                {
                    beitragsTabellenDaten.Untergruppe = 1;
                    letztesZwischenErgebnis = rechenFunktionen.BerechneArbeitsRechtsschutz(beitragsTabellenDaten, grundBeitrag);
                    rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                    aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
                }

                if (produktDatenRechtsSchutz.GetZusatzleistungArbeitWirdGewählt() &&
                    produktDatenRechtsSchutz.GetVersichertenkreis() == DM.Zendelio.Rechtsschutz.BT_ST_Versichertenkreis.Familie)
                {
                    beitragsTabellenDaten.Untergruppe = 1;
                    // Familie uses its own TOP calculation instead of the one used for Single.
                    letztesZwischenErgebnis = rechenFunktionen.BerechneArbeitsRechtsschutzFamilieTOP(beitragsTabellenDaten, grundBeitrag);
                    rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                    aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
                }

            }
        }
        /// <summary>
        /// Nesingnerrechnung nach Zahlweise
        /// </summary>
        /// <remarks>TFS2186T110: Abbild der Rechtsschutzvermittlung (Ergänzung Wagniskennziffer) </remarks>
        protected void BerechneBeitragNachZahlweise()
        {
            // Zunächst werden alle vorkommenden Beiträge auf Netto berechnet, um anschließend die Steuer aufzuschlagen.
            nettobeiträge=AllgemeineRechenfunktionen.BerechneBeiträgeNachZahlweise(aktuelleZwischenSumme, ERundungsart.NichtRunden);
            // Nun wird der Beitrag für die aktuelle Zahlweise berechnet.
            letztesZwischenErgebnis =
                AllgemeineRechenfunktionen.BerechneBeitragNachZahlweise(aktuelleZwischenSumme,
                    produktDatenRechtsSchutz.GetZahlweise().Value, ERundungsart.NichtRunden);
            // The chosen mode's total and the per-mode nets come from the same unrounded sum.
            rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;

            // Hier wird nun die Zahlweisenzuschlag (bzw -Abschlag) berechnet, die ggf den Nettobeitrag für die AQLA ändern
            BT_ST_Zahlungsweise[] schlüssel = new BT_ST_Zahlungsweise[nettobeiträge.Keys.Count];
            // The keys are copied first so the loop can assign into the dictionary without
            // enumerating its live key collection.
            nettobeiträge.Keys.CopyTo(schlüssel, 0);
            foreach (BT_ST_Zahlungsweise word in schlüssel)
            {
                // Each mode gets a factory built from that mode, so the surcharge or discount
                // entry looked up matches that mode and not the contract's chosen one.
                IElementIdFabrik zwaFabrik = new ZahlweiseZuAbschlagElementIdFabrik(word);
                nettobeiträge[word] =
                    rechenFunktionen
                        .BerechneZahlweiseZuAbschlag(nettobeiträge[word], zwaFabrik, beitragsTabellenDaten,
                            ERundungsart.KaufmännischAufZweiStellenRunden).Ergebnis;
                // The per-mode net, computed with two-place commercial rounding by the surcharge
                // call, is also stored in the generic product data.
                Produktdaten.SetNettoBeitrag(StandardRechenmodul.RundeGemäßRundungsart(nettobeiträge[word], ERundungsart.NichtRunden), word);
            }
        }
        /// <summary>
        /// Berechung des ggf gewährten Dauernachlass
        /// </summary>
        /// <remarks>TFS2186T110: Abbild der Rechtsschutzvermittlung (Ergänzung Wagniskennziffer) </remarks>
        protected void BerechneDauerNachlass()
        {
            // The permanent discount applies only when the product data grant it; otherwise the
            // total stays unchanged.
            if (Produktdaten.GetDauernachlass())
            {
                letztesZwischenErgebnis = rechenFunktionen.BerechneDauernachlass(aktuelleZwischenSumme, beitragsTabellenDaten, ERundungsart.KaufmännischAufZweiStellenRunden);
                Produktdaten.SetDauernachlassInEuro(letztesZwischenErgebnis.ÄnderungInEuro);
                Produktdaten.SetDauernachlassInProzent(letztesZwischenErgebnis.Prozentwert);
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            }
        }
        /// <summary>
        /// Berechnet den Sonderzuabschlag
        /// </summary>
        /// <remarks>TFS2186T110: Abbild der Rechtsschutzvermittlung (Ergänzung Wagniskennziffer) </remarks>
        protected void BerechneSonderZuAbschlag()
        {
            // Runs only when SollBerechnetWerden accepts the optional percentage. Only the euro
            // change is written back, because the percentage comes from the input.
            if (AllgemeinerProduktrechner.SollBerechnetWerden(Produktdaten.GetSonderZuAbschlagInProzent()))
            {
                letztesZwischenErgebnis =  AllgemeineRechenfunktionen.BerechneSonderZuAbschlag(aktuelleZwischenSumme, Produktdaten.GetSonderZuAbschlagInProzent().Value, 
                    ERundungsart.KaufmännischAufZweiStellenRunden);
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;

                Produktdaten.SetSonderZuAbschlagInEuro(letztesZwischenErgebnis.ÄnderungInEuro);
            }
        }
        /// <summary>
        /// Berechnet vom Brutto noch die Versicherungssteuer ab.
        /// </summary>
        /// <remarks>TFS2186T110: Abbild der Rechtsschutzvermittlung (Ergänzung Wagniskennziffer) </remarks>
        protected void BerechneVersicherungsSteuer()
        {
            // The first insurance tax rate must exist; its value is read three times below.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(
                Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1),
                AllgemeineMeldungstexte.Steuersatz);
            // Gross values are built per payment mode from the per-mode nets. The gross total for
            // the chosen mode is computed separately from the running total.
            bruttoBeiträge =
                AllgemeineRechenfunktionen.BerechneVersicherungssteuern(nettobeiträge,
                    Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value, ERundungsart.KaufmännischAufZweiStellenRunden);
            letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneVersicherungssteuer(
                    aktuelleZwischenSumme, Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value,
                ERundungsart.KaufmännischAufZweiStellenRunden);
            rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
        }
        /// <summary>
        /// Berechnet den Zahlweisenabschlag
        /// </summary>
        /// <remarks>TFS2186T110: Abbild der Rechtsschutzvermittlung (Ergänzung Wagniskennziffer) </remarks>
        protected void BerechneZahlweiseZuAbschlag()
        {
            // Unlike the per-mode loop, this factory is built from the product data rather than
            // from a given mode.
            IElementIdFabrik zwaFabrik = new ZahlweiseZuAbschlagElementIdFabrik(Produktdaten);
            letztesZwischenErgebnis = rechenFunktionen.BerechneZahlweiseZuAbschlag(aktuelleZwischenSumme, zwaFabrik, beitragsTabellenDaten,ERundungsart.KaufmännischAufZweiStellenRunden);
            rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
        }
        /// <summary>
        /// Berechnet den ggf gewährten Crossselling-Nachlass.
        /// </summary>
        /// <remarks>TFS2186T110: Abbild der Rechtsschutzvermittlung (Ergänzung Wagniskennziffer) </remarks>
        protected void CrossSellingNachlass()
        {
            // When the discount is not granted, nothing is written and the total is unchanged.
            if (produktDatenRechtsSchutz.GetCrossSellingNachlassWirdGewährt())
            {
                letztesZwischenErgebnis = rechenFunktionen.BerechneCrossSellingNachlass(aktuelleZwischenSumme, beitragsTabellenDaten);
                produktDatenRechtsSchutz.SetCrossSellingNachlassInEuro(letztesZwischenErgebnis.ÄnderungInEuro);
                produktDatenRechtsSchutz.SetCrossSellingNachlassInProzent(letztesZwischenErgebnis.Prozentwert);
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            }
        }
        /// <summary>
        /// Setzt das Detailierte Rechenergebnis in den Produktdaten nach BiPRO und schreibt die Brutto Beiträge nach BiPRO.
        /// </summary>
        /// <remarks>TFS2186T110: Abbild der Rechtsschutzvermittlung (Ergänzung Wagniskennziffer) </remarks>
        protected void SchliesseBerechnungAb()
        {
            aktuelleZwischenSumme= StandardRechenmodul.RundeGemäßRundungsart(aktuelleZwischenSumme, ERundungsart.NichtRunden);
            // The collected steps become the detailed result in the product data.
            Produktdaten.DetaillierteErgebnisse = rechenweg;
            // nettobeiträge is looked up with every key of bruttoBeiträge, so both must hold the
            // same payment modes.
            foreach (BT_ST_Zahlungsweise word in bruttoBeiträge.Keys)
            {
                produktDatenRechtsSchutz.SetBruttoBeitrag(bruttoBeiträge[word], word);
                // Tax per mode is gross minus net, e.g. 119.00 - 100.00 = 19.00. It is stored with
                // the rate and the tax type.
                produktDatenRechtsSchutz.SetSteuernFürZahlweise(
                    bruttoBeiträge[word] - nettobeiträge[word], Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value,
                    word, BT_ST_Steuerart.Versicherungsteuer_1, null);
            }
        }
        /// <summary>
        /// Schreibt die Netto Beiträge nach BiPRO.
        /// </summary>
        /// <remarks>TFS2186T110: Abbild der Rechtsschutzvermittlung (Ergänzung Wagniskennziffer) </remarks>
        protected void SchreibeNettoBeiträgeNachBiPRO()
        {
            foreach (BT_ST_Zahlungsweise word in nettobeiträge.Keys)
            {
                // Each mode's net is written through the legal-protection access object.
                produktDatenRechtsSchutz.SetNettoBeitrag(nettobeiträge[word], word);
            }
        }

        /// <summary>
        /// Berechnet den Beitrag für die Berufe- und Firmenversicherung
        /// </summary>
        /// <remarks>TFS2186T110: Abbild der Rechtsschutzvermittlung (Ergänzung Wagniskennziffer) </remarks>
        private void BerechneBerufsRechtsschutz()
        {
            // Checked unconditionally, so the Berufs flag must exist even when no Berufs add-on is
            // chosen.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO<bool>(produktDatenRechtsSchutz.GetZusatzleistungBerufWirdGewählt(), RechtsSchutzSpezifischeMeldungsTexte.BerufsRS);
            
            if (produktDatenRechtsSchutz.GetZusatzleistungBerufWirdGewählt())
            {
                // Like the Arbeits step, it is given grundBeitrag, and its result becomes the
                // running total.
                letztesZwischenErgebnis = rechenFunktionen.BerechneBerufsRechtsschutz(beitragsTabellenDaten, grundBeitrag);
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            }
        }
        /// <summary>
        /// Berechnet den VerkehrsRS-Beitrag
        /// </summary>
        /// <remarks>TFS2186T110: Abbild der Rechtsschutzvermittlung (Ergänzung Wagniskennziffer) </remarks>
        private void BerechneVerkehrsRechtsschutz()
        {
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO<bool>(produktDatenRechtsSchutz.GetZusatzleistungVerkehrWirdGewählt(),RechtsSchutzSpezifischeMeldungsTexte.VerkehrsRS);
            // A Verkehrs add-on is calculated only for the Ab50 variant, and it is passed the
            // running total, not grundBeitrag.
            if (produktDatenRechtsSchutz.GetIstPrivatBerufsRechtsschutzAb50Vorhanden())
            {
                if (produktDatenRechtsSchutz.GetZusatzleistungVerkehrWirdGewählt())
                {
                    letztesZwischenErgebnis = rechenFunktionen.BerechneVerkehrsRechtsschutz(beitragsTabellenDaten, aktuelleZwischenSumme);
                    rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                    aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
                }
            }
        }
    }
}
