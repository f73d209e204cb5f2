/*
 * Validates and calculates the desired future company-pension (bAV) variants of an analysis,
 * collecting messages per variant instead of stopping at the first problem.
 * PruefeAlleNeuenVertraegeVorRechnung checks each desired variant before calculation,
 * RechneAnalyseVarianten then runs the gross-based analysis for each variant, and PruefeBavBeitrag
 * checks one variant's contribution against yearly limits and a non-negative payout. For the
 * salary-plus case, the person's first income entry is raised by the contribution, net pay is
 * calculated and the old values are restored, so GehaltPlusSet and GehaltPlusReset must be called
 * as a pair around the calculation. Other helpers clear the stored net histories and set the tax
 * date from an offer's commitment date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.BAV
{

    /// <summary>
    /// Da BT_BAV von BT_BavBasis erbt, soll nach Möglichkeit  BT_BavKern verwendet werden um zu vermeiden,
    /// dass Code doppelt implementiert werden muss.
    /// </summary>
    public partial class BT_BAV : BT_BavBasis, SYRIVO.Net.BL.Basis.IBT_BusinesslogikMethoden, IBT_BiproLebenWebservice
    {

        /// <summary>
        /// Calls RechneAnalyseBeiBruttovorgabe once for each variant from GetAlleNeueBav, in that
        /// order, and concatenates the messages. With no variants the result is an empty list, and
        /// messages from one variant do not stop later variants from being calculated.
        /// </summary>
        private List<IBT_Meldung> RechneAnalyseVarianten(BT_SteuerRechner calc, BT_Person person, BT_AnalyseDaten analyseDaten)
        {
            List<IBT_Meldung> meldungen = new List<IBT_Meldung>();

            // 1. Rechne alle gewünschten bAV-Varianten.
            List<BT_GewuenschterBavVertrag> gewuenschteBavVarianten = GetAlleNeueBav();
            foreach (BT_GewuenschterBavVertrag gewuenschteBav in gewuenschteBavVarianten)
            {
                IEnumerable<IBT_Meldung> ergebnis = RechneAnalyseBeiBruttovorgabe(calc, gewuenschteBav, person, analyseDaten);
                meldungen.AddRange(ergebnis);
            }

            return meldungen;
        }

        /// <summary>
        /// Prüft die Analyse vor Rechnung.
        /// </summary>
        private List<IBT_Meldung> PruefeAlleNeuenVertraegeVorRechnung(BT_Person person, BT_Produkt produkt)
        {
            // Each variant is checked on its own. The first failing check adds one error, tagged
            // with the variant's Stufe when set, and the loop moves on to the next variant, so the
            // list holds at most one error per variant.
            List<IBT_Meldung> meldungen = new List<IBT_Meldung>();
            // 1a Fehlerprüfung vor Rechnung: 
            //   Ist bei der bAV kein Durchführungsweg gesetzt und kein Verkaufsprodukt vorhanden,
            //   wird der Durchführungsweg des Produkts verwendet.
            foreach (BT_GewuenschterBavVertrag neueBav in GetAlleNeueBav())
            {
                string variante = "";
                // For a null entry the suffix stays empty, because Stufe cannot be read.
                if (neueBav != null && neueBav.Stufe.HasValue)
                {
                    variante = String.Format(" (Gewünschte Variante: {0})", neueBav.Stufe);
                }
                if (neueBav == null)
                {
                    meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "interner Fehler in BT_BAV.RechneAnalyse: keine zukünftige bAV erfasst " + variante));
                    continue;
                }

                BT_ST_Durchfuehrungsweg? dw = neueBav.GetDurchfuehrungsweg();
                // The product's payment path is only a fallback when the variant has neither its
                // own path nor any sales product. A variant with a sales product but no path fails
                // with the error below.
                if (dw == null && neueBav.Verkaufprodukt.Any() == false && produkt != null)
                {
                    dw = produkt.GetDurchfuehrungsweg();
                }
                if (dw == null)
                {
                    meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "interner Fehler in BT_BAV.RechneAnalyse: kein Durchführungsweg der zukünftigen bAV erfasst" + variante));
                    continue;
                }
                // 3. Beiträge prüfen.
                decimal NeuerBeitrag = neueBav.GetBeitragBavAnalyse(person) ?? 0;

                // 3a. Prüfen, dass VWL-Summe mit Gehalt verträglich: neueVwl darf nicht grösser als neue normaleBav sein
                if (person.Einkommen.Any() && person.Einkommen[0].VermoegenswirksameLeistung != null)
                {
                    decimal? AlterVwlAgAnteil = person.Einkommen[0].VermoegenswirksameLeistung.Arbeitgeberanteil;
                    // This is a lifted comparison, so if the employer VWL share is null it is
                    // false and the check is skipped. Example: a new contribution of 30 and an
                    // employer VWL share of 40, with VWL used for the bAV and the contribution
                    // given as BavBeitrag, produces the error; a contribution of 40 or more
                    // passes.
                    if (NeuerBeitrag < AlterVwlAgAnteil)
                    {
                        BT_ST_VwlVerwenden? verwendeVwl = neueBav.VwlVerwenden;
                        if (verwendeVwl == BT_ST_VwlVerwenden.Bav)
                        {
                            BT_ST_VorgabeAnalyse? vorgabe = neueBav.VorgabeArt;
                            if (vorgabe == BT_ST_VorgabeAnalyse.BavBeitrag)
                            {
                                meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resource.FehlerAnalyseVwlGroesserGesBeitrag + variante));
                                continue;
                            }
                        }
                    }
                }

                // 4. Es muss ein positiver Beitrag (Umwandlung, VWL, AVWL oder AG-Beitrag) vorhanden sein.
                decimal neueAvwl = neueBav.GetAvwlBeitrag();
                decimal neueLebensVers = neueBav.GetBruttoBeitragAg() ?? 0;
                // The error needs all four sources to be missing: a non-positive contribution, no
                // VwlVerwenden choice, no AVWL and no employer gross contribution. Any non-null
                // VwlVerwenden counts as a source, even when the amounts are zero.
                if (NeuerBeitrag <= 0 && neueBav.VwlVerwenden == null && neueAvwl <= 0 && neueLebensVers <= 0)
                {
                    meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resource.FehlerAnalyseUmwandlungNurPositiv + variante));
                    continue;
                }

                // 5. AnalyseDaten müssen vorhanden sein.
                if (AnalyseDaten == null)
                {
                    // This reads the AnalyseDaten property rather than a parameter. Because the
                    // check runs per variant, a missing object yields one error for every variant
                    // that reaches this point.
                    meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "interner Fehler in BT_BAV.RechneAnalyse: keine AnalyseDaten" + variante));
                    continue;
                }

            } // ende bAV-Variantenrechnung

            return meldungen;
        } // ende Prüfung vor Rechnung 

        private void LoescheNettoVerlauf(BT_AnalyseDaten analyseDaten)
        {
            // Both stored net histories are discarded, so no net results from an earlier
            // calculation remain in analyseDaten.
            analyseDaten.LoescheNettoVerlaufOhneVersorgung();
            analyseDaten.LoescheNettoVerlauf();
        }

        private void SetzeSteuerTermin(BT_Produkt produkt, bool angebotRechnen, BT_Person person)
        {
            // The tax date changes only when an offer is being calculated and the product carries
            // bAV data with a commitment date; otherwise the person's existing tax date stays.
            // PruefeBavBeitrag reads the date through SteuerTermin() to choose the year of its
            // limits.
            if (angebotRechnen && produkt != null && produkt.BAV != null)
            {
                if (produkt.BAV.Zusagedatum_DateTime.HasValue && person.Einkommenssteuer != null)
                {
                    person.Einkommenssteuer.SetSteuerTermin(produkt.BAV.Zusagedatum_DateTime.Value);
                }
            }
        }

        private IBT_Meldung BerechnungGehaltPlus(BT_Person person, BT_GewuenschterBavVertrag neueBav, BT_SteuerRechner calc)
        {
            // Erst hier wird der BAV-Beitrag für die Berechnung mit zum Gehalt addiert, da ein Gehalt erforderlich wird.
            if (neueBav.VorgabeArt == BT_ST_VorgabeAnalyse.BetragGehaltPlus)
            {
                // Only the BetragGehaltPlus mode touches the salary; every other mode skips the
                // net calculation here and returns null. A missing contribution counts as 0, which
                // leaves the salary values unchanged.
                decimal neuerBeitrag = neueBav.GetBeitragBavAnalyse(person) ?? 0;
                decimal? _dummy, _GehaltSteuer, _GehaltSV;
                GehaltPlusSet(person, neuerBeitrag, out _dummy, out _GehaltSteuer, out _GehaltSV);
                // Net pay is calculated on the raised salary. The reset follows directly, so the
                // income is back at its old values before any message is returned.
                IBT_Meldung meldung = calc.CalcNetto(person); // Netto rechnen
                GehaltPlusReset(person, _dummy, _GehaltSteuer, _GehaltSV);
                // Fehlermeldung zurückgeben, falls Rechnung nicht erfolgreich verlaufen ist.
                if (meldung != null)
                {
                    return meldung;
                }
            }
            return null;
        }

        private static void GehaltPlusReset(BT_Person _person, decimal? _AltesMtlBrutto, decimal? _AltesSteuerBrutto, decimal? _AltesSvBrutto)
        {
            // Brutoerhöhung auf altem Zustand setzen, auch für SteuerPflichtigerVorgabeArt und SvPflichtigerVorgabeArt
            _person.Einkommen[0].Bruttomonatseinkommen = _AltesMtlBrutto;
            // The monthly gross is always written back. The tax and SV values are written back
            // only when GehaltPlusSet saved a non-null value, which it does only for fields fixed
            // by Vorgabe.
            if (_AltesSteuerBrutto.HasValue)
            {
                _person.Einkommen[0].SteuerPflichtigProMonat = _AltesSteuerBrutto;
            }
            if (_AltesSvBrutto.HasValue)
            {
                _person.Einkommen[0].SVPflichtigProMonat = _AltesSvBrutto;
            }

        }

        private static void GehaltPlusSet(BT_Person _person, decimal? _NeueBavBeitrag, out decimal? _AltesMtlBrutto, out decimal? _AltesSteuerBrutto, out decimal? _AltesSvBrutto)
        {
            // Brutoerhöhung: Gehalt+ ist gefordert, also das Gehalt der Person um den neuen Beitrag erhöhen.
            // Die alten Werte werden zum späteren Zurücksetzen zurückgegeben.
            _AltesMtlBrutto = _person.Einkommen[0].Bruttomonatseinkommen;
            // This is a nullable addition, so if the current gross or the contribution is null the
            // gross becomes null. Example: a gross of 3000 and a contribution of 200 gives 3200
            // here, and GehaltPlusReset sets it back to 3000.
            _person.Einkommen[0].Bruttomonatseinkommen += _NeueBavBeitrag;
            // Wenn Steuer_brutto anhand eines Vorgabewertes fixiert wurde muss es hier ebenso erhöht werden. 
            _AltesSteuerBrutto = null;
            if (_person.Einkommen[0].SteuerPflichtigVorgabeArt == BT_ST_NaeherungErfassung.Vorgabe)
            {
                _AltesSteuerBrutto = _person.Einkommen[0].SteuerPflichtigProMonat;
                _person.Einkommen[0].SteuerPflichtigProMonat += _NeueBavBeitrag;
            }
            // Ebenso das SV-Brutto, falls es anhand eines Vorgabewertes fixiert wurde.
            _AltesSvBrutto = null;
            if (_person.Einkommen[0].SVPflichtigVorgabeArt == BT_ST_NaeherungErfassung.Vorgabe)
            {
                _AltesSvBrutto = _person.Einkommen[0].SVPflichtigProMonat;
                _person.Einkommen[0].SVPflichtigProMonat += _NeueBavBeitrag;
            }
        }


        private IBT_Meldung PruefeBavBeitrag(BT_Person person, BT_GewuenschterBavVertrag neueBav)
        {
            // Missing arguments are thrown as internal errors, unlike rule violations, which are
            // returned as a message.
            if (person == null)
            {
                throw new ArgumentNullException("person", "interner Fehler: bAV.PrüfeBavBeitrag benötigt gültige BiPRO-Person");
            }
            if (neueBav == null)
            {
                throw new ArgumentNullException("neueBav", "interner Fehler: bAV.PrüfeBavBeitrag benötigt gültigen BiPRO-GewünschtenBavVertrag");
            }

            BT_ST_Durchfuehrungsweg? d = neueBav.GetDurchfuehrungsweg();
            // The contribution limit applies only to these three payment paths; any other path
            // goes straight to the payout check.
            if (d == BT_ST_Durchfuehrungsweg.Unmittelbar_oder_gestuetzte_Zusage ||
               d == BT_ST_Durchfuehrungsweg.Unmittelbar_oder_nicht_gestuetzte_Zusage ||
               d == BT_ST_Durchfuehrungsweg.Pensionszusage)
            {
                // BAV.400 prüfen
                BT_AnalysePartnerDaten apd = person.GetAnalysePartnerDaten();
                DateTime d0 = person.Einkommenssteuer.SteuerTermin();
                decimal nb = neueBav.GetBruttoBeitrag() ?? 0;
                // Without partner analysis data gibtV stays false, so the limit including the
                // special contribution is used.
                bool gibtV = false;
                if (apd != null)
                {
                    gibtV = apd.GetBestehendeDv40b().Any();
                    if (gibtV)
                    {
                        // With existing Dv40b contracts the limit comes from MaxBavBeitrag,
                        // otherwise from MaxBavBeitragMitSonderbeitrag, both taken for the tax
                        // date and monthly payment. The comparison is strict, so a contribution
                        // equal to the limit passes, and the message shows the limit and the tax
                        // year.
                        decimal maxBav = BT_Steuergroessen.MaxBavBeitrag(d0, BT_ST_Zahlungsweise.Monatlich_8);
                        if (nb > maxBav)
                        {
                            return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.inNutzungsFehler, String.Format(Resource.FehlerMaxBavBeitragDv40bMtl, maxBav, d0.Year));
                        }
                    }
                }
                if (!gibtV)
                {
                    decimal maxBavBeitrag = BT_Steuergroessen.MaxBavBeitragMitSonderbeitrag(d0, BT_ST_Zahlungsweise.Monatlich_8);
                    if (nb > maxBavBeitrag)
                    {
                        return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.inNutzungsFehler, String.Format(Resource.FehlerMaxBavBeitragMtl, maxBavBeitrag, d0.Year));
                    }
                }
            }

            // Pruefe, dass Monatliche Auszahlung nicht negativ wird.
            BT_BavAnalyseHelper h = new BT_BavAnalyseHelper(this.Daten, neueBav.Stufe);
            // The helper works on this.Daten for the variant's Stufe. A negative payout after bAV
            // is rejected while zero passes, and only the first failing check of this method is
            // reported.
            if (h.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Bav) < 0)
            {
                return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.inNutzungsFehler, Resource.FehlerBeitragAuszahlungNegativ);
            }

            // Keine Fehlermeldung, sondern gültiger BAV-Vertrag in der man
            // in diesem Jahr einzahlen darf
            return null;
        }

    } // ende Klasse

} // ende Namespace
