/*
 * Computes a motor-insurance premium by running a fixed sequence of surcharge and discount steps
 * over one running total. Each step is switched on by a flag in rechenVektor and usually also by
 * the input data. Every step that runs stores its Zwischenergebnis in letztesZwischenErgebnis,
 * appends it to rechenweg and takes its Ergebnis as the new total. Snapshots of the total taken at
 * fixed points (grundBeitrag1, zwischenSumme9, zwischenSumme15, zwischenSumme19) are the base
 * amounts for later steps. Add-on covers collect their own yearly net amounts in zusatzleistungen.
 * After the payment-mode adjustment, the net amounts per payment mode are converted to
 * instalments, taxed and written back through the KFZ product accessor together with the
 * calculation trail.
 */
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201604
{
    using Allgemein;
    using BiPROZugriff.Allgemein;
    using BiPROZugriff.Kraftfahrt;
    using DM.Basis;
    using DM.Bipro.Datentypen;
    using Persistenz;
    using System.Collections.Generic;

    /// <summary>
    /// Keeps all intermediate state in fields that BerechneProdukt fills in a fixed order, so the
    /// private step methods are only meaningful when called from inside BerechneProdukt and in that
    /// sequence.
    /// </summary>
    internal class Produktrechner : AllgemeinerProduktrechner
    {
        /// <summary>
        /// Running premium that every step reads and replaces; it starts at 0 in
        /// InitialisiereProduktBerechnung and ends as the taxed total.
        /// </summary>
        private decimal aktuelleZwischenSumme;
        /// <summary>
        /// Lookup keys for the premium tables; Beitragsset, Gruppe and Untergruppe are set once
        /// during initialisation and passed unchanged to every table-based step.
        /// </summary>
        private DatenFürBeitragstabellenzugriff beitragsTabellenDaten;
        /// <summary>
        /// Gross amount per payment mode, produced from nettobeiträge by the tax step and read in
        /// SchliesseBerechnungAb to derive the tax per mode.
        /// </summary>
        private Dictionary<BT_ST_Zahlungsweise, decimal> bruttoBeiträge;
        /// <summary>
        /// Accumulates the base premium inside BerechneGrundBeitrag;
        /// BerechneFaktorBeitragsanpassung also reads it.
        /// </summary>
        private decimal grundBeitrag;
        /// <summary>
        /// Snapshot of the total right after the premium adjustment factor; the broker-tariff and
        /// MAID steps both use it as their base instead of the running total.
        /// </summary>
        private decimal grundBeitrag1;
        /// <summary>
        /// Result of the most recent step; steps that pass ÄnderungInEuro into a zusatzleistung
        /// read it right after the step that set it.
        /// </summary>
        private Zwischenergebnis letztesZwischenErgebnis;
        /// <summary>
        /// Net amount per payment mode. It stays empty until BerechneZahlweiseZuAbschlag fills all
        /// four modes, so the later per-mode loops work on whatever keys that step added.
        /// </summary>
        private Dictionary<BT_ST_Zahlungsweise, decimal> nettobeiträge;
        private BiPROZugriffProduktKFZ produktDatenKFZ;
        private KFZRechenFunktionen rechenFunktionen;
        /// <summary>
        /// Ordered trail of all applied steps; it is published as DetaillierteErgebnisse at the
        /// end.
        /// </summary>
        private Rechenweg rechenweg;
        /// <summary>
        /// Add-on covers priced during the run, each with its own net and gross amounts per payment
        /// mode; they are written out separately in SchliesseBerechnungAb.
        /// </summary>
        private List<ZusatzleistungenInfos> zusatzleistungen;
        /// <summary>
        /// Snapshot after the multi-contract discount; the employee discount, special equipment,
        /// special body and valuation-report steps use it as their base amount.
        /// </summary>
        private decimal zwischenSumme15;
        /// <summary>
        /// Snapshot after the no-claims-protection surcharge; driver protection, WerkstattPlus,
        /// KaskoPlus and GAP compute their surcharges against it.
        /// </summary>
        private decimal zwischenSumme19;
        /// <summary>
        /// Snapshot after the second-car discount; the three young-driver surcharge steps take it
        /// as their base amount.
        /// </summary>
        private decimal zwischenSumme9;

        /// <summary>
        /// Wraps the generic product data in the KFZ-specific accessor and derives the step flags
        /// from it, so rechenVektor is ready before BerechneProdukt checks any flag.
        /// </summary>
        public Produktrechner(BiPROZugriffProdukt produktDaten) : base(produktDaten)
        {
            produktDatenKFZ = new BiPROZugriffProduktKFZ(produktDaten);
            // rechenVektor is indexed by EFachlicheRechenFunktionen cast to int; every step
            // consults its own entry before doing anything.
            rechenVektor = ProduktrechnerVektorBereitstellung.ErstelleRechnenVektor(produktDatenKFZ);
        }

        /// <summary>
        /// Runs the full tariff in a fixed order. Most steps both read and replace
        /// aktuelleZwischenSumme, so moving a call changes which amount later percentages apply to.
        /// Snapshot assignments must stay exactly between the steps they separate, because later
        /// steps use them as bases.
        /// </summary>
        public override void BerechneProdukt()
        {
            // rechenFunktionen is a field so that the step methods can use it, but it is disposed
            // when this block ends; the step methods therefore must not run outside it.
            using (rechenFunktionen = new KFZRechenFunktionen())
            {
                // Must run first: it clears the collections from any earlier run, validates
                // inputs, builds the table lookup keys and resets the total to 0.
                InitialisiereProduktBerechnung();
                BerechneGrundBeitrag();
                BerechneFaktorBeitragsanpassung();
                // Captured after the adjustment factor. If that step is switched off, this equals
                // grundBeitrag, because BerechneGrundBeitrag ends by copying grundBeitrag into the
                // total.
                grundBeitrag1 = aktuelleZwischenSumme;
                BerechneZuAbschlagMaklertarif();
                BerechneMAIDAbschlag();
                // First intermediate rounding; the steps from here to the second-car discount work
                // on the rounded value.
                aktuelleZwischenSumme = StandardRechenmodul.RundeGemäßRundungsart(aktuelleZwischenSumme);
                BerechneZuAbschlagAufbauarten();
                BerechneZuAbschlagTarifGruppeBCDEFH();
                BerechneZuschlagTarifstufeK2();
                BerechneZuAbschlagFahrzeugAlter();
                BerechneZuAbschlagWohneigentum();
                BerechneZuAbschlagEinzelfahrerMehrnutzer();
                BerechneZweitwagennachlass();
                // Everything up to and including the second-car discount is the base for the
                // under-23, under-25 and under-30 surcharges.
                zwischenSumme9 = aktuelleZwischenSumme;
                BerechneZuAbschlagNutzer();
                BerechneZuschlagNutzerUnter23();
                BerechneZuschlagNutzerUnter25();
                BerechneZuschlagNutzerUnter30();
                BerechneZuschlagVersicherungsNehmerIstNichtHalter();
                BerechneZuschlagZentralInkasso();
                BerechneFaktorBeitragssatz();
                BerechneAbschlagWillkommensBonus();
                BerechneMehrvertragsnachlass();
                // Taken after the multi-contract discount and before the miscellaneous adjustment,
                // so the miscellaneous percentage is not part of this base.
                zwischenSumme15 = aktuelleZwischenSumme;
                BerechneZuAbschlagSonstiges();
                BerechneMitarbeiterNachlass();
                BerechneZuschlagSonderausstattung();
                BerechneSonderaufbau();
                // Second intermediate rounding, applied after the steps that work from
                // zwischenSumme15 and before the valuation-report surcharge.
                aktuelleZwischenSumme = StandardRechenmodul.RundeGemäßRundungsart(aktuelleZwischenSumme);
                BerechneZuschlagWertgutachten();
                BerechneZuschlagRabattSchutz();
                // Base for the add-on covers that follow; it already includes the no-claims
                // protection surcharge.
                zwischenSumme19 = aktuelleZwischenSumme;
                BerechneZuschlagFahrerSchutz();
                BerechneZuschlagEinschlussSchutzbrief();
                BerechneWerkstattPlusTarifstufeK11K12();
                BerechneZuschlagKaskoPlus();
                BerechneZuschlagGAPDeckung();
                BerechneZuschlagUnfallHilfe();
                // Third rounding, after all add-on surcharges and before the seasonal factor and
                // the payment-mode steps.
                aktuelleZwischenSumme = StandardRechenmodul.RundeGemäßRundungsart(aktuelleZwischenSumme);
                // The seasonal factor must come before BerechneZahlweiseZuAbschlag, because that
                // step copies the add-ons' yearly net amounts as its base; a later factor would
                // miss the per-mode values.
                BerechneFaktorSaisonkennzeichen();
                BerechneZahlweiseZuAbschlag();
                // Converts to instalment amounts; the net amounts are written only after this, so
                // BiPRO receives instalment nets, and tax is then computed from those same nets.
                BerechneBeitragNachZahlweise();
                SchreibeNettoBeiträgeNachBiPRO();
                BerechneVersicherungsSteuer();
                SchliesseBerechnungAb();
            }
        }

        /// <summary>
        /// Applies the welcome bonus only when the flag is set and the input says it is granted;
        /// otherwise the total passes through unchanged and no step is recorded.
        /// </summary>
        private void BerechneAbschlagWillkommensBonus()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.AbschlagWillkommensBonus]
                && produktDatenKFZ.GetWillkommensBonusWirdGewährt())
            {
                letztesZwischenErgebnis = rechenFunktionen.BerechneWillkommensBonus(aktuelleZwischenSumme, beitragsTabellenDaten);
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            }
        }

        /// <summary>
        /// Converts the yearly amounts to instalment amounts. The main total uses the contract's
        /// own payment mode, while each entry in nettobeiträge and each add-on's net amounts use
        /// the mode of their own key.
        /// </summary>
        private void BerechneBeitragNachZahlweise()
        {
            // The payment mode from the input is cast to BT_ST_Zahlungsweise, which is the key
            // type of nettobeiträge.
            letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneBeitragNachZahlweise(aktuelleZwischenSumme, (BT_ST_Zahlungsweise)produktDatenKFZ.GetZahlweise(), ERundungsart.KaufmännischAufZweiStellenRunden);
            rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            // Copying the keys first means the loop does not enumerate the dictionary it writes
            // to. If the payment-mode adjustment was skipped, the array is empty and nothing
            // happens.
            var schlüssel = new BT_ST_Zahlungsweise[nettobeiträge.Keys.Count];
            nettobeiträge.Keys.CopyTo(schlüssel, 0);
            foreach (var itm in schlüssel)
            {
                // Each mode's amount is computed with two-decimal commercial rounding and then
                // rounded again by the standard rule, so the stored net is what BiPRO receives.
                nettobeiträge[itm] = StandardRechenmodul.RundeGemäßRundungsart(AllgemeineRechenfunktionen.BerechneBeitragNachZahlweise(nettobeiträge[itm], itm, ERundungsart.KaufmännischAufZweiStellenRunden).Ergebnis);
                foreach (var zs in zusatzleistungen)
                {
                    // Indexes every add-on by the same key, so each add-on must already hold an
                    // amount for every mode in nettobeiträge; BerechneZahlweiseZuAbschlag provides
                    // these.
                    zs.Nettobeiträge[itm] = StandardRechenmodul.RundeGemäßRundungsart(AllgemeineRechenfunktionen.BerechneBeitragNachZahlweise(zs.Nettobeiträge[itm], itm, ERundungsart.KaufmännischAufZweiStellenRunden).Ergebnis);
                }
            }
        }

        /// <summary>
        /// Applies the table-driven adjustment factor to grundBeitrag, not to the running total;
        /// since the total equals grundBeitrag at this point, both are the same amount.
        /// </summary>
        private void BerechneFaktorBeitragsanpassung()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.FaktorBeitragsAnpassung])
            {
                letztesZwischenErgebnis = rechenFunktionen.BerechneFaktorBeitragsanpassung(grundBeitrag, beitragsTabellenDaten);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
        }

        /// <summary>
        /// Multiplies the total by the premium-rate factor from the input. The factor must exist,
        /// otherwise the existence check reports the missing FaktorBeitragssatz.
        /// </summary>
        private void BerechneFaktorBeitragssatz()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.FaktorBeitragssatz])
            {
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKFZ.GetFaktorBeitragssatz(), KFZSpezifischeMeldungsTexte.FaktorBeitragssatz);
                // The nullable factor is cast to decimal only after the existence check, so the
                // cast does not see a missing value in normal flow.
                letztesZwischenErgebnis = KFZRechenFunktionen.BerechneAnpassungNachFaktorBeitragssatz(aktuelleZwischenSumme, (decimal)produktDatenKFZ.GetFaktorBeitragssatz());
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            }
        }

        /// <summary>
        /// Applies a seasonal factor only for red plates and time-limited plates; any other plate
        /// type leaves the total unchanged even when the flag is on.
        /// </summary>
        private void BerechneFaktorSaisonkennzeichen()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.FaktorSaisonkennzeichen])
            {
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKFZ.GetKennzeichenart(), KFZSpezifischeMeldungsTexte.Kennzeichenart);
                if (produktDatenKFZ.GetKennzeichenart() == BT_ST_Kennzeichenart.RotesKennzeichen_R || produktDatenKFZ.GetKennzeichenart() == BT_ST_Kennzeichenart.ZeitkennzeichenMarkeSchild)
                {
                    // One factory is shared by the main total and all add-ons, so every amount
                    // gets the same factor.
                    IFaktorFabrik faktorFabrik = new TarifVersion201504.SaisonKennzeichenFaktorFabrik(produktDatenKFZ);
                    letztesZwischenErgebnis = KFZRechenFunktionen.BerechneFaktorSaisonKennzeichen(aktuelleZwischenSumme, faktorFabrik);
                    rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                    aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
                    foreach (var zs in zusatzleistungen)
                    {
                        // Only the yearly amount of each add-on is scaled; the other payment modes
                        // are derived from it later in BerechneZahlweiseZuAbschlag.
                        zs.Nettobeiträge[BT_ST_Zahlungsweise.Jaehrlich_1] = KFZRechenFunktionen.BerechneFaktorSaisonKennzeichen(zs.Nettobeiträge[BT_ST_Zahlungsweise.Jaehrlich_1], faktorFabrik).Ergebnis;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the base premium in grundBeitrag. The three occupant and accident steps each pass
        /// the current grundBeitrag in and store the result, so their amounts accumulate in order.
        /// The liability and comprehensive step computes its value without grundBeitrag as an input
        /// and replaces it. The final value seeds the running total.
        /// </summary>
        private void BerechneGrundBeitrag()
        {
            // Runs only when the occupant-death sum is present; the HasValue check keeps the
            // decimal cast below from meeting an empty value.
            if (rechenVektor[(int)EFachlicheRechenFunktionen.GrundbeitragInsassenUnfallTod]
                && produktDatenKFZ.GetVersicherungssummeInsassenUnfallTod().HasValue)
            {
                letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragInsassenUnfallTodesfall(grundBeitrag, (decimal)produktDatenKFZ.GetVersicherungssummeInsassenUnfallTod(), beitragsTabellenDaten);
                grundBeitrag = letztesZwischenErgebnis.Ergebnis;
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
            if (rechenVektor[(int)EFachlicheRechenFunktionen.GrundbeitragInsassenUnfallInvalidität]
                && produktDatenKFZ.GetVersicherungssummeInsassenUnfallInvalidität().HasValue)
            {
                letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragInsassenUnfallInvalidität(grundBeitrag, (decimal)produktDatenKFZ.GetVersicherungssummeInsassenUnfallInvalidität(), beitragsTabellenDaten);
                grundBeitrag = letztesZwischenErgebnis.Ergebnis;
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
            // The immediate accident service is priced on top of whatever grundBeitrag holds so
            // far, for example 0 when neither occupant cover applies.
            if (rechenVektor[(int)EFachlicheRechenFunktionen.BeitragSofortServiceUnfall]
                && produktDatenKFZ.GetSofortServiceUnfallWirdAbgeschlossen())
            {
                letztesZwischenErgebnis = rechenFunktionen.BerechneBeitragSofortServiceUnfall(grundBeitrag, beitragsTabellenDaten);
                grundBeitrag = letztesZwischenErgebnis.Ergebnis;
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
            if (rechenVektor[(int)EFachlicheRechenFunktionen.GrundbeitragKfzHaftpflichtKasko])
            {
                // The factory reads everything it needs from produktDatenKFZ and returns a
                // complete Zwischenergebnis, so this step has no amount argument.
                IGrundbeitragFabrik faktorfabrik = new TarifVersion201504.GrundbeitragKfzHaftpflichtKaskoFabrik(produktDatenKFZ);
                letztesZwischenErgebnis = faktorfabrik.BerechneGrundbeitragKfzHaftpflichtKasko();
                grundBeitrag = letztesZwischenErgebnis.Ergebnis;
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
            // Seeds the running total for all following steps; when no step here applies, the
            // total stays 0.
            aktuelleZwischenSumme = grundBeitrag;
        }

        /// <summary>
        /// Applies the MAID percentage only when a MAID discount is present. Both grundBeitrag1 and
        /// the current total are passed, so the discount can be based on the amount from before the
        /// broker-tariff step.
        /// </summary>
        private void BerechneMAIDAbschlag()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.MAIDAbschlag] && produktDatenKFZ.GetMAIDAbschlagVorhanden())
            {
                // A missing percentage is reported here rather than failing at the decimal cast
                // below.
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKFZ.GetMAIDAbschlagInProzent(), KFZSpezifischeMeldungsTexte.MAIDAbschlag);
                letztesZwischenErgebnis = KFZRechenFunktionen.BerechneMAIDAbschlag(grundBeitrag1, aktuelleZwischenSumme, (decimal)produktDatenKFZ.GetMAIDAbschlagInProzent());
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
        }

        /// <summary>
        /// Runs only when the percentage passes SollBerechnetWerden. It also requires a cap id
        /// whose numeric value is above 0: an id of 0 skips the discount without error, while a
        /// missing id fails the existence check.
        /// </summary>
        private void BerechneMehrvertragsnachlass()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.Mehrvertragsnachlass]
                && SollBerechnetWerden(produktDatenKFZ.GetProzentSatzMehrVertragsNachlass()))
            {
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKFZ.GetMehrVertragsNachlassDeckelId(),
                                 KFZSpezifischeMeldungsTexte.MehrVertragsNachlassDeckelId);
                if ((byte)produktDatenKFZ.GetMehrVertragsNachlassDeckelId().Value > 0)
                {
                    // The factory supplies the maximum amount for the discount, so the reduction
                    // is bounded by that cap as well as by the percentage.
                    var maximalBeitragFabrik = new TarifVersion201504.MehrVertragsNachlassMaximalBeitragsFabrik(produktDatenKFZ);
                    letztesZwischenErgebnis = KFZRechenFunktionen.BerechneMehrVertragsNachlass(aktuelleZwischenSumme, maximalBeitragFabrik, (decimal)produktDatenKFZ.GetProzentSatzMehrVertragsNachlass());
                    rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                    aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
                }
            }
        }

        /// <summary>
        /// Applies only to the in-house tariff variant. Only zwischenSumme15 is passed as the
        /// amount, so the miscellaneous adjustment made just before is not an input to this step,
        /// and its result replaces the running total.
        /// </summary>
        private void BerechneMitarbeiterNachlass()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.MitarbeiterNachlass])
            {
                if (Produktdaten.GetTarifvariante() == BT_EnumVarianteErweitert.Haustarif_2)
                {
                    // Whether WerkstattPlus is taken out is passed in, so the discount rate can
                    // differ between the two cases.
                    letztesZwischenErgebnis = rechenFunktionen.BerechneMitarbeiterNachlass(zwischenSumme15, produktDatenKFZ.GetWerkstattPlusWirdAbgeschlossen(), beitragsTabellenDaten);
                    rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                    aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
                }
            }
        }

        /// <summary>
        /// Requires both the flag and a special body; the surcharge receives the current total and
        /// zwischenSumme15 as its bases.
        /// </summary>
        private void BerechneSonderaufbau()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.ZuschlagSonderaufbau] && produktDatenKFZ.GetSonderaufbauVorhanden())
            {
                letztesZwischenErgebnis = rechenFunktionen.BerechneZuschlagSonderaufbau(aktuelleZwischenSumme, zwischenSumme15, beitragsTabellenDaten);
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            }
        }

        /// <summary>
        /// Computes tax in three places: gross per payment mode from nettobeiträge, the main total,
        /// and the gross per mode of each add-on, all with the same rate and two-decimal commercial
        /// rounding.
        /// </summary>
        private void BerechneVersicherungsSteuer()
        {
            // The rate must exist before any decimal cast below; a missing rate is reported with
            // the general tax-rate message.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1), AllgemeineMeldungstexte.Steuersatz);
            // Stored for SchliesseBerechnungAb, which writes each gross amount and derives the tax
            // as gross minus net; for example, 119.00 gross and 100.00 net give 19.00 tax.
            bruttoBeiträge = AllgemeineRechenfunktionen.BerechneVersicherungssteuern(nettobeiträge, (decimal)Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1), ERundungsart.KaufmännischAufZweiStellenRunden);
            letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneVersicherungssteuer(aktuelleZwischenSumme, (decimal)Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1), ERundungsart.KaufmännischAufZweiStellenRunden);
            rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            foreach (var zs in zusatzleistungen)
            {
                zs.BruttoBeiträge = AllgemeineRechenfunktionen.BerechneVersicherungssteuern(zs.Nettobeiträge, (decimal)Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1), ERundungsart.KaufmännischAufZweiStellenRunden);
            }
        }

        /// <summary>
        /// Handles two cases. If WerkstattPlus is taken out, the adjustment changes the premium and
        /// is recorded. If not, the same kind of amount is only computed and stored, negated, as a
        /// FreieWerkstattwahl add-on; the total and the trail are left unchanged.
        /// </summary>
        private void BerechneWerkstattPlusTarifstufeK11K12()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.AbschlagWerkstattPlusK11K12])
            {
                // The tariff stage must exist in both cases, because the element-id factory
                // depends on it.
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKFZ.GetTarifStufe(), KFZSpezifischeMeldungsTexte.Tarifstufe);
                if (produktDatenKFZ.GetWerkstattPlusWirdAbgeschlossen())
                {
                    var faktorFabrik = new TarifVersion201504.ZuAbschlagTarifK1K2K11K12ElementIdFabrik(produktDatenKFZ);
                    letztesZwischenErgebnis = rechenFunktionen.BerechneZuAbschlagTarifK1K2K11K12(aktuelleZwischenSumme, zwischenSumme19, faktorFabrik, beitragsTabellenDaten, ERundungsart.KaufmännischAufZweiStellenRunden);
                    rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                    aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
                }
                if (!produktDatenKFZ.GetWerkstattPlusWirdAbgeschlossen())
                {
                    var faktorFabrik = new TarifVersion201504.ZuAbschlagTarifK1K2K11K12ElementIdFabrik(produktDatenKFZ);
                    // This result is kept in a local variable, so letztesZwischenErgebnis and the
                    // trail still hold the previous step.
                    Zwischenergebnis ergebnis = rechenFunktionen.BerechneZuAbschlagWerkstattPlusK11K12(aktuelleZwischenSumme, zwischenSumme19, faktorFabrik, beitragsTabellenDaten, ERundungsart.KaufmännischAufZweiStellenRunden);
                    var zusatzleistung = new ZusatzleistungenInfos();
                    zusatzleistung.BiPRODeckung = produktDatenKFZ.GetZusatzversicherungMitArtId(BT_EnumKfzZusatzVersicherungErweitert.FreieWerkstattwahl);
                    // The sign is flipped: if ÄnderungInEuro is -12.50, the add-on's yearly net is
                    // 12.50.
                    zusatzleistung.Nettobeiträge[BT_ST_Zahlungsweise.Jaehrlich_1] = -ergebnis.ÄnderungInEuro;
                    zusatzleistungen.Add(zusatzleistung);
                }
            }
        }

        /// <summary>
        /// Skipped only when Beitragsset is 4 and Untergruppe is 0. In that case nettobeiträge
        /// stays empty and the later per-mode conversion, net writing and tax steps have no modes
        /// to process.
        /// </summary>
        private void BerechneZahlweiseZuAbschlag()
        {
            if ((4 != beitragsTabellenDaten.Beitragsset) || (beitragsTabellenDaten.Untergruppe != 0))
            {
                // All four modes start from the same yearly total; each then gets its own
                // payment-mode adjustment below.
                nettobeiträge[BT_ST_Zahlungsweise.Jaehrlich_1] = aktuelleZwischenSumme;
                nettobeiträge[BT_ST_Zahlungsweise.Halbjaehrlich_2] = aktuelleZwischenSumme;
                nettobeiträge[BT_ST_Zahlungsweise.Vierteljaehrlich_4] = aktuelleZwischenSumme;
                nettobeiträge[BT_ST_Zahlungsweise.Monatlich_8] = aktuelleZwischenSumme;
                foreach (var zs in zusatzleistungen)
                {
                    // Keeps each add-on's yearly amount before any per-mode adjustment, because
                    // the loop below overwrites the yearly entry itself and must still compute the
                    // other modes from the original value.
                    zs.BasisZahlweiseZuAbschlag = zs.Nettobeiträge[BT_ST_Zahlungsweise.Jaehrlich_1];
                }
                // The factory built from Produktdaten uses the contract's own payment mode, so the
                // running total gets only that mode's adjustment.
                IElementIdFabrik faktorFabrik = new ZahlweiseZuAbschlagElementIdFabrik(Produktdaten);
                letztesZwischenErgebnis = rechenFunktionen.BerechneZahlweiseZuAbschlag(aktuelleZwischenSumme, faktorFabrik, beitragsTabellenDaten, ERundungsart.KaufmännischAufZweiStellenRunden);
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
                var schlüssel = new BT_ST_Zahlungsweise[nettobeiträge.Keys.Count];
                nettobeiträge.Keys.CopyTo(schlüssel, 0);
                foreach (var itm in schlüssel)
                {
                    // Here the factory is built from the loop's payment mode, so each dictionary
                    // entry gets the adjustment of its own mode.
                    IElementIdFabrik faktorfabrik = new ZahlweiseZuAbschlagElementIdFabrik(itm);
                    nettobeiträge[itm] = StandardRechenmodul.RundeGemäßRundungsart(rechenFunktionen.BerechneZahlweiseZuAbschlag(nettobeiträge[itm], faktorfabrik, beitragsTabellenDaten, ERundungsart.KaufmännischAufZweiStellenRunden).Ergebnis);
                    foreach (var zs in zusatzleistungen)
                    {
                        // Always computes from BasisZahlweiseZuAbschlag rather than from the
                        // entry, so the adjustment is not applied twice to the yearly entry after
                        // it has been overwritten.
                        zs.Nettobeiträge[itm] = StandardRechenmodul.RundeGemäßRundungsart(rechenFunktionen.BerechneZahlweiseZuAbschlag(zs.BasisZahlweiseZuAbschlag, faktorfabrik, beitragsTabellenDaten, ERundungsart.KaufmännischAufZweiStellenRunden).Ergebnis);
                    }
                }
            }
        }

        /// <summary>
        /// The body type must exist; the factory turns it into the table element used for the
        /// surcharge or discount.
        /// </summary>
        private void BerechneZuAbschlagAufbauarten()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.ZuAbschlagAufbauarten])
            {
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKFZ.GetAufbauArt(), KFZSpezifischeMeldungsTexte.Aufbauart);
                var faktorFabrik = new TarifVersion201504.ZuAbschlagAufbauartElementIdFabrik(produktDatenKFZ);
                letztesZwischenErgebnis = rechenFunktionen.BerechneZuAbschlagAufbauart(aktuelleZwischenSumme, faktorFabrik, beitragsTabellenDaten);
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            }
        }

        /// <summary>
        /// Applies the single-driver or multi-user adjustment; the user group must exist in the
        /// input or the check reports it.
        /// </summary>
        private void BerechneZuAbschlagEinzelfahrerMehrnutzer()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.ZuAbschlagEinzelfahrerMehrnutzer])
            {
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKFZ.GetNutzerkreis(), KFZSpezifischeMeldungsTexte.Nutzerkreis);
                var faktorFabrik = new TarifVersion201504.ZuAbschlagEinzelFahrerMehrnutzerElementIdFabrik(produktDatenKFZ);
                letztesZwischenErgebnis = rechenFunktionen.BerechneZuAbschlagEinzelFahrerMehrnutzer(aktuelleZwischenSumme, faktorFabrik, beitragsTabellenDaten);
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            }
        }

        /// <summary>
        /// The vehicle age class is cast to int only after the existence check and is passed
        /// straight into the table lookup.
        /// </summary>
        private void BerechneZuAbschlagFahrzeugAlter()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.ZuAbschlagFahrzeugAlter])
            {
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKFZ.GetAltersKlasseFahrzeug(), KFZSpezifischeMeldungsTexte.AltersklasseFahrzeug);
                letztesZwischenErgebnis = rechenFunktionen.BerechneZuAbschlagFahrzeugAlter(aktuelleZwischenSumme, (int)produktDatenKFZ.GetAltersKlasseFahrzeug(), beitragsTabellenDaten);
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            }
        }

        /// <summary>
        /// The broker-tariff adjustment is computed from grundBeitrag1 alone and replaces the
        /// total; since the total equals grundBeitrag1 here, nothing computed in between is lost.
        /// </summary>
        private void BerechneZuAbschlagMaklertarif()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.Maklertarif]
                && produktDatenKFZ.GetMaklertarif())
            {
                letztesZwischenErgebnis = rechenFunktionen.BerechneMaklertarifZuAbschlag(grundBeitrag1, beitragsTabellenDaten);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
        }

        /// <summary>
        /// Requires both the youngest and the oldest user age. Each age is turned into an age-limit
        /// factory, so the adjustment depends on the age range of the users.
        /// </summary>
        private void BerechneZuAbschlagNutzer()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.ZuAbschlagNutzer])
            {
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKFZ.GetAlterJüngsterNutzer(), KFZSpezifischeMeldungsTexte.AlterJüngsterNutzer);
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKFZ.GetAlterÄltesterNutzer(), KFZSpezifischeMeldungsTexte.AlterÄltesterNutzer);
                var faktorFabrik = new TarifVersion201504.ZuAbschlagNutzerElementIdFabrik(produktDatenKFZ);
                letztesZwischenErgebnis = rechenFunktionen.BerechneZuAbschlagNutzer(aktuelleZwischenSumme, new TarifVersion201504.GrenzAlterFabrik((int)produktDatenKFZ.GetAlterJüngsterNutzer(), produktDatenKFZ), new TarifVersion201504.GrenzAlterFabrik((int)produktDatenKFZ.GetAlterÄltesterNutzer(), produktDatenKFZ), faktorFabrik, beitragsTabellenDaten);
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            }
        }

        /// <summary>
        /// Applies the free-form percentage only if SollBerechnetWerden accepts it. No rounding
        /// happens here; the next rounding of the total comes after the special-body step.
        /// </summary>
        private void BerechneZuAbschlagSonstiges()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.ZuAbschlagSonstiges]
                && SollBerechnetWerden(produktDatenKFZ.GetSonderZuAbschlagInProzent()))
            {
                letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneSonderZuAbschlag(aktuelleZwischenSumme, (decimal)Produktdaten.GetSonderZuAbschlagInProzent(), ERundungsart.NichtRunden);
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            }
        }

        /// <summary>
        /// Every tariff group other than PrivatwirtschaftN_0 gets a table-driven adjustment;
        /// PrivatwirtschaftN_0 is left unchanged.
        /// </summary>
        private void BerechneZuAbschlagTarifGruppeBCDEFH()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.ZuAbschlagTarifGruppeBCDEFH]
                && (produktDatenKFZ.GetTarifGruppeDesVersicherungsnehmers() != BT_EnumTarifgruppeErweitert.PrivatwirtschaftN_0))
            {
                var faktorFabrik = new TarifVersion201504.TarifGruppenBCDEFHElementIdFabrik(produktDatenKFZ);
                letztesZwischenErgebnis = rechenFunktionen.BerechneTarifGruppenBCDEFHZuAbschlag(aktuelleZwischenSumme, faktorFabrik, beitragsTabellenDaten);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
        }

        /// <summary>
        /// Called whenever the flag is set; whether the policyholder owns the home is passed in, so
        /// both answers can lead to a table adjustment.
        /// </summary>
        private void BerechneZuAbschlagWohneigentum()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.ZuAbschlagWohneigentum])
            {
                letztesZwischenErgebnis = rechenFunktionen.BerechneZuAbschlagWohneigentum(aktuelleZwischenSumme, produktDatenKFZ.GetVNHatWohneigentum(), beitragsTabellenDaten);
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            }
        }

        /// <summary>
        /// Adds the assistance-cover surcharge to the total and records the surcharge amount as the
        /// yearly net of a SchutzBrief add-on.
        /// </summary>
        private void BerechneZuschlagEinschlussSchutzbrief()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.ZuschlagEinschlussSchutzbrief]
                && produktDatenKFZ.GetSchutzBriefWirdAbgeschlossen())
            {
                letztesZwischenErgebnis = rechenFunktionen.BerechneZuschlagEinschlussSchutzbrief(aktuelleZwischenSumme, beitragsTabellenDaten, ERundungsart.KaufmännischAufZweiStellenRunden);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                var zusatzleistung = new ZusatzleistungenInfos();
                zusatzleistung.BiPRODeckung = produktDatenKFZ.GetZusatzversicherungMitArtId(BT_EnumKfzZusatzVersicherungErweitert.SchutzBrief);
                // ÄnderungInEuro is read right after this step set letztesZwischenErgebnis, so the
                // add-on holds exactly this surcharge.
                zusatzleistung.Nettobeiträge[BT_ST_Zahlungsweise.Jaehrlich_1] = letztesZwischenErgebnis.ÄnderungInEuro;
                zusatzleistungen.Add(zusatzleistung);
            }
        }

        /// <summary>
        /// The driver-protection surcharge is computed against zwischenSumme19 with a minimum from
        /// the factory, and its euro amount also becomes a FahrerSchutz add-on.
        /// </summary>
        private void BerechneZuschlagFahrerSchutz()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.ZuschlagFahrerSchutz]
                && produktDatenKFZ.GetFahrerSchutzWirdAbgeschlossen())
            {
                IMindestbeitragFabrik faktorFabrik = new TarifVersion201504.FahrerSchutzMindestZuschlagFabrik();
                letztesZwischenErgebnis = rechenFunktionen.BerechneZuschlagFahrerSchutz(aktuelleZwischenSumme, zwischenSumme19, faktorFabrik, beitragsTabellenDaten, ERundungsart.KaufmännischAufZweiStellenRunden);
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
                var zusatzleistung = new ZusatzleistungenInfos();
                zusatzleistung.BiPRODeckung = produktDatenKFZ.GetZusatzversicherungMitArtId(BT_EnumKfzZusatzVersicherungErweitert.FahrerSchutz);
                zusatzleistung.Nettobeiträge[BT_ST_Zahlungsweise.Jaehrlich_1] = letztesZwischenErgebnis.ÄnderungInEuro;
                zusatzleistungen.Add(zusatzleistung);
            }
        }

        /// <summary>
        /// Uses either a manual percentage or the premium table; the two HasValue checks are
        /// mutually exclusive, so exactly one branch runs when the cover is taken out.
        /// </summary>
        private void BerechneZuschlagGAPDeckung()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.ZuschlagGAPDeckung]
                && produktDatenKFZ.GetGAPDeckungWirdAbgeschlossen())
            {
                if (!produktDatenKFZ.GetManuellerZuschlagGAPDeckungInProzent().HasValue)
                {
                    // Table-based GAP pricing is refused only for a trailer with PKW use in the
                    // Auto line. That combination throws, and the error lists all three
                    // values.
                    if (produktDatenKFZ.GetFahrzeugart() == BT_ST_WeitereFahrzeugart.AnhaengerAuflieger_ANH
                        && produktDatenKFZ.GetFahrzeugverwendung() == BT_ST_Fahrzeugverwendung.PKW
                        && produktDatenKFZ.GetSparte() == BT_ST_Sparte.Auto)
                    {
                        throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(KFZSpezifischeMeldungsTexte.KeinGAPÜberBeitragsTabelle, produktDatenKFZ.GetFahrzeugart(), produktDatenKFZ.GetFahrzeugverwendung(), produktDatenKFZ.GetSparte());
                    }
                    // The table path passes both the current total and zwischenSumme19, and the
                    // surcharge in euros becomes the yearly net of the GAP add-on.
                    letztesZwischenErgebnis = rechenFunktionen.BerechneZuschlagGAPDeckung(aktuelleZwischenSumme, zwischenSumme19, beitragsTabellenDaten, ERundungsart.KaufmännischAufZweiStellenRunden);
                    rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                    aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
                    var zusatzleistung = new ZusatzleistungenInfos();
                    zusatzleistung.BiPRODeckung = produktDatenKFZ.GetZusatzversicherungMitArtId(BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung);
                    zusatzleistung.Nettobeiträge[BT_ST_Zahlungsweise.Jaehrlich_1] = letztesZwischenErgebnis.ÄnderungInEuro;
                    zusatzleistungen.Add(zusatzleistung);
                }
                if (produktDatenKFZ.GetManuellerZuschlagGAPDeckungInProzent().HasValue)
                {
                    // The manual path applies the given percentage against zwischenSumme19; the
                    // trailer check above does not apply here.
                    letztesZwischenErgebnis = KFZRechenFunktionen.BerechneManuellenZuschlagGAPDeckung(aktuelleZwischenSumme, zwischenSumme19, (decimal)produktDatenKFZ.GetManuellerZuschlagGAPDeckungInProzent(), ERundungsart.KaufmännischAufZweiStellenRunden);
                    aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
                    rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                    var zusatzleistung = new ZusatzleistungenInfos();
                    zusatzleistung.BiPRODeckung = produktDatenKFZ.GetZusatzversicherungMitArtId(BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung);
                    zusatzleistung.Nettobeiträge[BT_ST_Zahlungsweise.Jaehrlich_1] = letztesZwischenErgebnis.ÄnderungInEuro;
                    zusatzleistungen.Add(zusatzleistung);
                }
            }
        }

        /// <summary>
        /// Always records the step and creates the KaskoPlus add-on. The running total takes the
        /// result only when the cover is not premium-free, so a premium-free cover is visible in
        /// the trail and as an add-on without raising the premium.
        /// </summary>
        private void BerechneZuschlagKaskoPlus()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.ZuschlagKaskoPlus]
                && produktDatenKFZ.GetKaskoPlusWirdAbgeschlossen())
            {
                var zusatzleistung = new ZusatzleistungenInfos();
                zusatzleistung.BiPRODeckung = produktDatenKFZ.GetZusatzversicherungMitArtId(BT_EnumKfzZusatzVersicherungErweitert.KaskoPlus);
                // The premium-free flag is read from the add-on's own BiPRO cover, which is
                // fetched from the KFZ product data just above.
                var bausteinDatenKasko = new BiPROZugriffProduktbaustein(zusatzleistung.BiPRODeckung);
                letztesZwischenErgebnis = rechenFunktionen.BerechneZuschlagKaskoPlus(aktuelleZwischenSumme, zwischenSumme19, bausteinDatenKasko.IstBeitragsfrei(), beitragsTabellenDaten, ERundungsart.KaufmännischAufZweiStellenRunden);
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                if (!bausteinDatenKasko.IstBeitragsfrei())
                {
                    aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
                }
                zusatzleistung.Nettobeiträge[BT_ST_Zahlungsweise.Jaehrlich_1] = letztesZwischenErgebnis.ÄnderungInEuro;
                zusatzleistungen.Add(zusatzleistung);
            }
        }

        /// <summary>
        /// Passes the youngest user's age into the calculation, which decides the surcharge;
        /// zwischenSumme9 and the current total are both supplied as bases.
        /// </summary>
        private void BerechneZuschlagNutzerUnter23()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.ZuschlagNutzerUnter23])
            {
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKFZ.GetAlterJüngsterNutzer(), KFZSpezifischeMeldungsTexte.AlterJüngsterNutzer);
                letztesZwischenErgebnis = rechenFunktionen.BerechneZuAbschlagNutzerUnter23Jahren(zwischenSumme9, aktuelleZwischenSumme, (int)produktDatenKFZ.GetAlterJüngsterNutzer(), beitragsTabellenDaten);
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            }
        }

        /// <summary>
        /// Same pattern as the under-23 step, so a young driver can attract both surcharges, each
        /// computed against zwischenSumme9.
        /// </summary>
        private void BerechneZuschlagNutzerUnter25()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.ZuschlagNutzerUnter25])
            {
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKFZ.GetAlterJüngsterNutzer(), KFZSpezifischeMeldungsTexte.AlterJüngsterNutzer);
                letztesZwischenErgebnis = rechenFunktionen.BerechneZuAbschlagNutzerUnter25Jahren(zwischenSumme9, aktuelleZwischenSumme, (int)produktDatenKFZ.GetAlterJüngsterNutzer(), beitragsTabellenDaten);
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            }
        }

        /// <summary>
        /// Unlike the under-23 and under-25 steps, the age test is made here: for example, age 29
        /// gets the surcharge and age 30 does not.
        /// </summary>
        private void BerechneZuschlagNutzerUnter30()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.ZuschlagNutzerUnter30])
            {
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKFZ.GetAlterJüngsterNutzer(), KFZSpezifischeMeldungsTexte.AlterJüngsterNutzer);
                if ((int)produktDatenKFZ.GetAlterJüngsterNutzer() < 30)
                {
                    letztesZwischenErgebnis = rechenFunktionen.BerechneZuAbschlagNutzerUnter30Jahren(zwischenSumme9, aktuelleZwischenSumme, beitragsTabellenDaten);
                    rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                    aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
                }
            }
        }

        /// <summary>
        /// The same current total is passed as both amount arguments; the result is subject to a
        /// minimum surcharge from its own factory.
        /// </summary>
        private void BerechneZuschlagRabattSchutz()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.ZuschlagRabattSchutz]
                && produktDatenKFZ.GetRabattSchutzVereinbart())
            {
                var elementIDFabrik = new TarifVersion201504.ZuschlagRabattSchutzElementIdFabrik(produktDatenKFZ);
                var mindestZuschlagFabrik = new TarifVersion201504.RabattSchutzMindestZuschlagFabrik(produktDatenKFZ);
                letztesZwischenErgebnis = rechenFunktionen.BerechneZuschlagRabattSchutz(aktuelleZwischenSumme, aktuelleZwischenSumme, elementIDFabrik, mindestZuschlagFabrik, beitragsTabellenDaten, ERundungsart.KaufmännischAufZweiStellenRunden);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
        }

        /// <summary>
        /// Requires a special-equipment sum accepted by SollBerechnetWerden. The sum and the
        /// vehicle's total new value both go into the surcharge, the latter cast to int.
        /// </summary>
        private void BerechneZuschlagSonderausstattung()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.ZuschlagSonderausstattung]
                && SollBerechnetWerden(produktDatenKFZ.GetSummeDerZuschlagspflichtigenSonderausstattung()))
            {
                letztesZwischenErgebnis = KFZRechenFunktionen.BerechneZuschlagSonderausstattung(aktuelleZwischenSumme, zwischenSumme15, (decimal)produktDatenKFZ.GetSummeDerZuschlagspflichtigenSonderausstattung(), (int)produktDatenKFZ.GetFahrzeugGesamtNeuwert());
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            }
        }

        /// <summary>
        /// Only tariff stage K2 gets this adjustment; the stage must exist even when it is not K2.
        /// Both amount arguments are the current total.
        /// </summary>
        private void BerechneZuschlagTarifstufeK2()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.ZuAbschlagTarifK1K2])
            {
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKFZ.GetTarifStufe(), KFZSpezifischeMeldungsTexte.Tarifstufe);
                if (produktDatenKFZ.GetTarifStufe() == BT_ST_Tarifstufe.K2)
                {
                    var faktorFabrik = new TarifVersion201504.ZuAbschlagTarifK1K2K11K12ElementIdFabrik(produktDatenKFZ);
                    letztesZwischenErgebnis = rechenFunktionen.BerechneZuAbschlagTarifK1K2K11K12(aktuelleZwischenSumme, aktuelleZwischenSumme, faktorFabrik, beitragsTabellenDaten, ERundungsart.KaufmännischAufZweiStellenRunden);
                    rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                    aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
                }
            }
        }

        /// <summary>
        /// Adds the accident-help surcharge, records it as an Unfallhilfe add-on, and also writes
        /// two fixed monthly amounts for the accident-report plug that do not depend on the
        /// computed premium.
        /// </summary>
        private void BerechneZuschlagUnfallHilfe()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.ZuschlagUnfallHilfe]
                && produktDatenKFZ.GetUnfallHilfeWirdAbgeschlossen())
            {
                letztesZwischenErgebnis = rechenFunktionen.BerechneZuschlagUnfallHilfe(aktuelleZwischenSumme, beitragsTabellenDaten, ERundungsart.KaufmännischAufZweiStellenRunden);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                var zusatzleistung = new ZusatzleistungenInfos();
                zusatzleistung.BiPRODeckung = produktDatenKFZ.GetZusatzversicherungMitArtId(BT_EnumKfzZusatzVersicherungErweitert.Unfallhilfe);
                zusatzleistung.Nettobeiträge[BT_ST_Zahlungsweise.Jaehrlich_1] = letztesZwischenErgebnis.ÄnderungInEuro;
                zusatzleistungen.Add(zusatzleistung);
                // 2101m / 100 evaluates to 21.01 before the standard rounding.
                produktDatenKFZ.SetBeitrag(StandardRechenmodul.RundeGemäßRundungsart(2101m / 100), BT_ST_Zahlungsweise.Monatlich_8, BT_EnumBeitragErweitert.NettoBeitragUnfallmeldestecker);
                produktDatenKFZ.SetBeitrag(StandardRechenmodul.RundeGemäßRundungsart(25m), BT_ST_Zahlungsweise.Monatlich_8, BT_EnumBeitragErweitert.BruttoBeitragUnfallmeldestecker);
            }
        }

        /// <summary>
        /// The holder flag must exist before the cast to bool; the calculation is called for both
        /// true and false.
        /// </summary>
        private void BerechneZuschlagVersicherungsNehmerIstNichtHalter()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.ZuschlagVersicherungsNehmerIstNichtHalter])
            {
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKFZ.GetHalterIstSonstigerAbweichenderHalter(), KFZSpezifischeMeldungsTexte.HalterBezugZuVN);
                letztesZwischenErgebnis = rechenFunktionen.BerechneVersicherungsNehmerIstUngleichHalterZuschlag(aktuelleZwischenSumme, (bool)produktDatenKFZ.GetHalterIstSonstigerAbweichenderHalter(), beitragsTabellenDaten);
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            }
        }

        /// <summary>
        /// The valuation-report percentage is applied with zwischenSumme15 as its base and without
        /// a rounding mode argument; the total is rounded at the next rounding step.
        /// </summary>
        private void BerechneZuschlagWertgutachten()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.ZuschlagWertgutachten]
                && SollBerechnetWerden(produktDatenKFZ.GetZuschlagWertgutachtenInProzent()))
            {
                letztesZwischenErgebnis = KFZRechenFunktionen.BerechneZuschlagWertgutachten(aktuelleZwischenSumme, zwischenSumme15, (decimal)produktDatenKFZ.GetZuschlagWertgutachtenInProzent());
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            }
        }

        /// <summary>
        /// The payment route must exist, but only central collection attracts the surcharge; every
        /// other route leaves the total unchanged.
        /// </summary>
        private void BerechneZuschlagZentralInkasso()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.ZuschlagZentralInkasso])
            {
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(Produktdaten.GetZahlweg(), AllgemeineMeldungstexte.Zahlweg);
                if (Produktdaten.GetZahlweg() == BT_ST_Zahlungsart.ZentralInkasso)
                {
                    letztesZwischenErgebnis = rechenFunktionen.BerechneZuschlagFürZentralUndAgenturInkasso(aktuelleZwischenSumme, beitragsTabellenDaten);
                    rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                    aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
                }
            }
        }

        /// <summary>
        /// The second-car indicator must exist and is passed through, so the table decides the
        /// adjustment for both values.
        /// </summary>
        private void BerechneZweitwagennachlass()
        {
            if (rechenVektor[(int)EFachlicheRechenFunktionen.Zweitwagennachlass])
            {
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKFZ.GetFahrzeugIstZweitwagen(), KFZSpezifischeMeldungsTexte.FahrzeugIstZweitwagen);
                letztesZwischenErgebnis = rechenFunktionen.BerechneZuAbschlagZweitWagen(aktuelleZwischenSumme, produktDatenKFZ.GetFahrzeugIstZweitwagen(), beitragsTabellenDaten);
                rechenweg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            }
        }

        /// <summary>
        /// Resets per-run state so a second BerechneProdukt call does not reuse add-ons or per-mode
        /// amounts from the first. Validation runs before any table key is built.
        /// </summary>
        private void InitialisiereProduktBerechnung()
        {
            nettobeiträge = new Dictionary<BT_ST_Zahlungsweise, decimal>();
            zusatzleistungen = new List<ZusatzleistungenInfos>();
            KFZPrüfungsModul.PrüfeAllgemeineUndKFZSpezifischeStandardEingangsgrößen(produktDatenKFZ);
            rechenweg = new Rechenweg();
            rechenweg.Bezeichnung = Produktdaten.GetBezeichnung();
            letztesZwischenErgebnis = default(Zwischenergebnis);
            // The base class provides the general lookup data; the three tariff factories then fix
            // Beitragsset, Gruppe and Untergruppe, which BerechneZahlweiseZuAbschlag later checks.
            beitragsTabellenDaten = StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit();
            IBeitragssetFabrik fabrik = new TarifVersion201504.BeitragsSetFabrik(Produktdaten);
            beitragsTabellenDaten.Beitragsset = fabrik.BestimmeBeitragsSet();
            IGruppeFabrik gruppefabrik = new TarifVersion201504.GruppeFabrik(produktDatenKFZ);
            beitragsTabellenDaten.Gruppe = gruppefabrik.BestimmeGruppe();
            IUntergruppeFabrik untergruppefabrik = new TarifVersion201504.UntergruppeFabrik(produktDatenKFZ);
            beitragsTabellenDaten.Untergruppe = untergruppefabrik.BestimmeUntergruppe();
            // Every run starts from 0, so the base premium steps build the premium from nothing.
            grundBeitrag = 0.0m;
            aktuelleZwischenSumme = grundBeitrag;
        }

        /// <summary>
        /// Applies a final rounding, publishes the trail and writes gross and tax per payment mode.
        /// The tax for each mode is gross minus net, so both dictionaries must contain the same
        /// modes.
        /// </summary>
        private void SchliesseBerechnungAb()
        {
            aktuelleZwischenSumme = StandardRechenmodul.RundeGemäßRundungsart(aktuelleZwischenSumme);
            Produktdaten.DetaillierteErgebnisse = rechenweg;
            foreach (var itm in bruttoBeiträge.Keys)
            {
                produktDatenKFZ.SetBruttoBeitrag(bruttoBeiträge[itm], itm);
                // The tax amount is written together with the rate used, keyed by payment mode and
                // tax type.
                produktDatenKFZ.SetSteuernFürZahlweise(bruttoBeiträge[itm] - nettobeiträge[itm], (decimal)Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1), itm, BT_ST_Steuerart.Versicherungsteuer_1);
            }
            foreach (var zs in zusatzleistungen)
            {
                // Each add-on writes its own net and gross amounts through its BiPRO cover.
                zs.SchreibeBeiträgeInBiPRO();
            }
        }

        /// <summary>
        /// Writes the instalment nets computed in BerechneBeitragNachZahlweise; if nettobeiträge is
        /// empty, nothing is written.
        /// </summary>
        private void SchreibeNettoBeiträgeNachBiPRO()
        {
            foreach (var itm in nettobeiträge.Keys)
            {
                produktDatenKFZ.SetNettoBeitrag(nettobeiträge[itm], itm);
            }
        }
    }
}
