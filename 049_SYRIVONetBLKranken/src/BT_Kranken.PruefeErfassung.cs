/*
 * Validates a health-insurance application held in Daten and proposes daily rates for care-gap
 * tariffs. PruefeErfassung walks every sales product, the persons insured by it, its health
 * products and their tariffs, and calls the per-item checks, PruefeTarif, PruefeTarifDoppelt and
 * PruefeProduktGewuenscht among them. Each check in this file that fails adds its messages to the
 * shared Meldungen list through MeldungHinzufuegen and returns false. The overall result is false
 * as soon as any of them fails, and hints (Hinweis) are added without changing it. GetVorschlag
 * stands apart from the checks and turns care gaps or configured fixed rates into a map from
 * tariff to daily rate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.KrankenBasis.Properties;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.BL.Kranken {
    public partial class BT_Kranken : BT_KrankenBasis {
        /// <summary>
        /// Builds the proposal as a map from tariff to daily rate. Configured fixed rates take
        /// precedence over the computed care gaps, and later branches clear and replace the earlier
        /// map.
        /// </summary>
        protected Dictionary<BT_Tarif.KV_TARIFE, int> GetVorschlag(BT_Person _person, BT_PflegerechnerDaten pflegerechnerDaten = null) {
            // A caller-supplied data set takes precedence over the instance's PflegeDaten, so a
            // proposal can be computed for other calculator settings.
            BT_PflegerechnerDaten pflegeDaten = pflegerechnerDaten ?? PflegeDaten;

            if (_person == null) return null;

            BT_KrankenProdukt produkt = HoleKrankenProdukt(_person);
            if (produkt == null) return null;

            // The age is measured at the product start and not today, with the tariff ID of
            // KRANKENTAGEGELD_GEWERBEVERSICHERUNG passed as context for the age rule.
            int age = BerechneAlter(_person.Geburtsdatum_DateTime, produkt.Beginn_DateTime, KV_TarifID(BT_Tarif.KV_TARIFE.KRANKENTAGEGELD_GEWERBEVERSICHERUNG));

            // The three gaps are queried with the selectors 1, 2 and 3, and a missing gap counts
            // as 0 before the base proposal is derived from them.
            decimal ep = BerechnePflegeLuecke(_person, 1) ?? 0;
            decimal k = BerechnePflegeLuecke(_person, 2) ?? 0;
            decimal pv = BerechnePflegeLuecke(_person, 3) ?? 0;
            Dictionary<BT_Tarif.KV_TARIFE, int> vorschlag = berechnePflegeVorschlag(ep, k, pv);

            // The value is removed before it is added because Dictionary.Add throws on an existing
            // key. The 35 for officials is lost again if one of the fixed-rate or under-21
            // branches below clears the map.
            if (_person.IstBeamter()) {
                vorschlag.Remove(BT_Tarif.KV_TARIFE.PFLEGE_TAGEGELD_STUFE1);
                vorschlag.Add(BT_Tarif.KV_TARIFE.PFLEGE_TAGEGELD_STUFE1, 35);
            }
            // Child case: the birth date is known, the age is at most the transition age (16 when
            // unset) and fixed rates are switched on. Only rates greater than zero are added. A
            // null rate makes the lifted comparison false, so that tariff is left out.
            if (_person.Geburtsdatum_DateTime != null && age <= (pflegeDaten.UebergangsalterKind ?? 16) && pflegeDaten.TagessaetzeFestJN == true) {
                vorschlag.Clear();
                if (pflegeDaten.TagessatzPTF1FestKind > 0)
                    vorschlag.Add(BT_Tarif.KV_TARIFE.KRANKENTAGEGELD_GEWERBEVERSICHERUNG, Convert.ToInt32(pflegeDaten.TagessatzPTF1FestKind ?? 50));
                if (pflegeDaten.TagessatzPTF2FestKind > 0)
                    vorschlag.Add(BT_Tarif.KV_TARIFE.STATIONAERE_KRANKENHAUSZUSATZVERSICHERUNG_KRANKENHAUSTAGEGELD, Convert.ToInt32(pflegeDaten.TagessatzPTF2FestKind ?? 0));
                if (pflegeDaten.TagessatzPTF3FestKind > 0)
                    vorschlag.Add(BT_Tarif.KV_TARIFE.PFLEGE_TAGEGELD, Convert.ToInt32(pflegeDaten.TagessatzPTF3FestKind ?? 0));
                if (pflegeDaten.TagessatzPTSFestKind > 0)
                    vorschlag.Add(BT_Tarif.KV_TARIFE.PFLEGE_TAGEGELD_STUFE1, Convert.ToInt32(pflegeDaten.TagessatzPTSFestKind ?? 0));
                return vorschlag;
            }

            // Adult case, which also covers an unknown birth date: the configured adult fixed
            // rates replace the proposal. Without fixed rates the method falls through.
            if (_person.Geburtsdatum_DateTime == null || age > (pflegeDaten.UebergangsalterKind ?? 16)) {
                if (pflegeDaten.TagessaetzeFestJN == true) {
                    vorschlag.Clear();
                    if (pflegeDaten.TagessatzPTF1Fest > 0)
                        vorschlag.Add(BT_Tarif.KV_TARIFE.KRANKENTAGEGELD_GEWERBEVERSICHERUNG, Convert.ToInt32(pflegeDaten.TagessatzPTF1Fest ?? 25));
                    if (pflegeDaten.TagessatzPTF2Fest > 0)
                        vorschlag.Add(BT_Tarif.KV_TARIFE.STATIONAERE_KRANKENHAUSZUSATZVERSICHERUNG_KRANKENHAUSTAGEGELD, Convert.ToInt32(pflegeDaten.TagessatzPTF2Fest ?? 15));
                    if (pflegeDaten.TagessatzPTF3Fest > 0)
                        vorschlag.Add(BT_Tarif.KV_TARIFE.PFLEGE_TAGEGELD, Convert.ToInt32(pflegeDaten.TagessatzPTF3Fest ?? 10));
                    if (pflegeDaten.TagessatzPTSFest > 0)
                        vorschlag.Add(BT_Tarif.KV_TARIFE.PFLEGE_TAGEGELD_STUFE1, Convert.ToInt32(pflegeDaten.TagessatzPTSFest ?? 5));
                    return vorschlag;
                }
            }

            // This branch is reached only when fixed rates are not switched on. For example, age
            // 18 with transition age 16 and TagessaetzeFestJN false yields exactly
            // {KRANKENTAGEGELD_GEWERBEVERSICHERUNG: 50}, replacing any computed gap values.
            if (_person.Geburtsdatum_DateTime != null && age < 21) {
                vorschlag.Clear();
                vorschlag.Add(BT_Tarif.KV_TARIFE.KRANKENTAGEGELD_GEWERBEVERSICHERUNG, 50);
                return vorschlag;
            }

            return vorschlag;
        }

        #region Prüfungen

        /// <summary>
        /// Runs every check instead of stopping at the first failure, so that the user sees all
        /// messages at once. The return value is true only if no check failed.
        /// </summary>
        public virtual bool PruefeErfassung(bool ohnePruefungTarifKombi = false) {
            //fix: LTG-7273
            BT_MeldungsFactory meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
            // Only errors from an earlier run are removed. Hints and other message kinds stay in
            // the list.
            if (Meldungen == null)
                Meldungen = new BT_List<IBT_Meldung>();
            else
                Meldungen.RemoveAll(item => item.ArtID == BT_ST_Meldungsart.Fehler);

            // All later checks depend on BT_TAA data, so any other type ends the check at once
            // with a single error.
            var taa = Daten as BT_TAA;
            if (taa == null) {
                MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Daten müssen vom Typ BT_TAA sein."));
                return false;
            }

            bool res = PruefeVersicherungsbeginn(taa);
            // Set when at least one health product with a non-null tariff list holds a BT_Tarif. A
            // missing or empty list leaves it false, which produces the error after the loop.
            bool gueltigesProduktVorhanden = false;
            foreach (var verkaufsprodukt in Verkaufsproduktlist) {
                // Konzerngesellschaft darf nicht leer sein
                if (!PruefeKonzernGesellschaft(verkaufsprodukt)) res = false;
                // wenn Tarifierung gedeckelt --> BK < TK + TF
                if (!PruefeBerechnungsmodus(verkaufsprodukt)) res = false;
                // These product-level checks run for each sales product before its persons and
                // health products are examined.
                if (!PruefeKombiProdukte(verkaufsprodukt)) res = false;

                //prüfe Personenlist
                foreach (var person in PartnerListe.OfType<BT_Person>().Where(p => p.PartnerID == verkaufsprodukt.VersichertePersonID)) {
                    // sind Daten der Person vollständig? falls Auslandsreise - Versicherung - Pers.-Daten rausschmeißen
                    if (TAA.IstAuslandsreiseVersicherung()) {
                        // For travel insurance an incomplete person raises no error. A person
                        // without a birth date has their health product deleted instead.
                        if (person.Geburtsdatum_DateTime == null)
                            LoescheKrankenProduktFuerPerson(person);
                    } else {
                        // Outside travel insurance the person's data must be complete, otherwise
                        // the result is false.
                        if (!PruefePersonVollstaendig(person)) res = false;
                    }
                }

                foreach (BT_KrankenProdukt kProdukt in verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>()) {
                    if (kProdukt.Elementarprodukt != null) {
                        // Presence is counted before the ID is completed and the product is
                        // checked, so a product with tariffs counts even if it fails later checks.
                        if (kProdukt.Elementarprodukt.OfType<BT_Tarif>().Any()) gueltigesProduktVorhanden = true;
                        //fix: LTG-8143
                        if (kProdukt.ID == null) kProdukt.ID = taa.GetGueltigeProduktID(Verkaufsproduktlist.Last());

                        if (!PruefeTarifBelegt(kProdukt)) res = false;
                        if (!PruefeRabattstufe(kProdukt)) res = false;

                        var person = kProdukt.GetVersichertePerson(PartnerListe);
                        // A product without an insured person skips its remaining checks; the
                        // other products and the final checks still run.
                        if (person == null) continue;
                        // The entry age is the person's age at the product start, and each tariff
                        // of this product is checked with it.
                        var eintrittsAlter = person?.Lebensalter(kProdukt.Beginn_DateTime);

                        // Ausschlussberufe
                        if (!PruefeBerufkriterien(kProdukt, ohnePruefungTarifKombi)) res = false;

                        if (!PruefeBegrenzungPflegetagegeld(kProdukt)) res = false;
                        if (!PruefeAlter(kProdukt)) res = false;

                        // The total-rate hint is evaluated once per product after the tariff loop.
                        foreach (var tarif in kProdukt.Elementarprodukt.OfType<BT_Tarif>()) { // prüfe Tarif-Liste
                            // The per-tariff result feeds the overall result. The daily-rate hints
                            // below only add messages.
                            if (!PruefeTarif(tarif, eintrittsAlter, kProdukt.IstVollversicherung(), kProdukt.IstZusatzversicherung(), person.IstAnwaerter())) res = false;

                            if (kProdukt.Versicherungsart.HasValue) {
                                if (kProdukt.Versicherungsart == BT_ST_KVVersicherungart.Selbststaendig) {
                                    // For the self-employed, an employee sick-pay tariff at 25 or
                                    // more triggers an income-proof hint. For example, a rate of
                                    // 25 triggers it, and a rate of 24 does not.
                                    if (tarif.IstKrankentagegeldArbeitnehmer() && tarif.HoleTagegeld() >= 25) {
                                        MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, default(BT_ST_Meldung), string.Format(Resources.HinweisAbTagessatzZuHochGehaltsnachweis, 25, tarif.TarifID)));
                                    }
                                }
                                else if (kProdukt.Versicherungsart == BT_ST_KVVersicherungart.Arbeitnehmer) {
                                    // For employees the hint needs a rate strictly above 150, so a
                                    // rate of 150 itself passes.
                                    if (tarif.IstKrankentagegeldArbeitnehmer() && tarif.HoleTagegeld() > 150) {
                                        MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, default(BT_ST_Meldung), string.Format(Resources.HinweisTagessatzZuHochGehaltsnachweis, 150, tarif.TarifID)));
                                    }
                                }
                            }
                        }

                        if (kProdukt.Versicherungsart.HasValue) {
                            //LTG-20.223: Nur ein TS ist zulässig, wobei erhöhtes TS + KHT auch erlaubt sind. Bei TF ist nur die Summe entscheident
                            var tsListe = kProdukt.Elementarprodukt.OfType<BT_Tarif>().Where(tar => tar.IstTS() && tar.GetKarenzzeitAusTarifID() <= 7).ToList(); //LTG-25.291 Krankenhaustagegeld mit KZ > 7 Tage
                            var tfListe = kProdukt.Elementarprodukt.OfType<BT_Tarif>().Where(tar => tar.IstTF() && tar.GetKarenzzeitAusTarifID() <= 7).ToList(); //LTG-25.291 Krankenhaustagegeld mit KZ > 7 Tage
                            // The TS tariffs are summed when any exist, otherwise the TF tariffs,
                            // never both. For example, an employee with TS rates of 60 and 50 sums
                            // to 110, which exceeds 100 and gives a hint naming "TS". A
                            // self-employed person with no TS and TF rates of 30 and 30 sums to
                            // 60, which exceeds 50 and gives a hint naming "TF".
                            var bkSumme = !tsListe.Any()
                                ? tfListe.Sum(tar => tar.HoleTagegeld() ?? 0)
                                : tsListe.Sum(tar => tar.HoleTagegeld() ?? 0);
                            // Only employees get the higher limit of 100. The self-employed and
                            // every other kind of insurance are held to 50.
                            int tgGrenze = kProdukt.Versicherungsart == BT_ST_KVVersicherungart.Arbeitnehmer ? 100 : 50;
                            if (bkSumme > tgGrenze) {
                                MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, default(BT_ST_Meldung), string.Format(Resources.HinweisTagessatzZuHochGehaltsnachweis, tgGrenze, (tsListe.Any() ? "TS" : "TF"))));
                            }
                        }

                        if (!PruefeTarifDoppelt(kProdukt)) res = false;
                        if (kProdukt.IstBeihilfe()) {
                            // Inside the WOT_Beihilfe module the allowance check is skipped for
                            // allowance products.
                            if (TAA.Modulname != Modul.WOT_Beihilfe.ToString()) {
                                if (!PruefeBeihilfe(kProdukt)) res = false;
                            }
                        }
                    }
                }
            }
            if (!gueltigesProduktVorhanden) {
                MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), Resources.FehlerGueltigesKrankenproduktErfassen));
                res = false;
            }

            //Auslagerung BK
            if (IstZentatorBkv || IstZentatorBkvSyvizo) {
                // For these BK setups an agent entry is required. Only the first entry is examined
                // for the closing agency and the support agency.
                if (TAA.Vermittler == null || TAA.Vermittler.Count == 0) {
                    MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Die Felder \"Abschlussagentur\", \"Betreuungsagentur\" bitte ausfüllen."));
                    res = false;
                }
                else {
                    if (String.IsNullOrEmpty(TAA.Vermittler[0].VermittlernummerVU)) {
                        MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Das Feld \"Abschlussagentur\" bitte ausfüllen."));
                        res = false;
                    }
                    if (TAA.Vermittler[0].Niederlassungsdaten == null || String.IsNullOrEmpty(TAA.Vermittler[0].Niederlassungsdaten.Betreuung)) {
                        MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Das Feld \"Betreuungsagentur\" bitte ausfüllen."));
                        res = false;
                    }
                }
            }
            // This check runs independently of the products found above and can add its own error.
            if (!PruefeProduktGewuenscht()) res = false;

            IBT_Meldung meldung = null;
            // On failure the check supplies the message through the out parameter, and that
            // message is added here.
            if (!PruefeIDsEindeutig(Verkaufsproduktlist, out meldung)) {
                MeldungHinzufuegen(meldung);
                res = false;
            }

            return res;
        }

        /// <summary>
        /// Standardprüfung für Kranken-Tarif
        /// </summary>
        /// <param name="tarif">Tarif</param>
        /// <param name="eintrittsAlter">Eintrittsalter</param>
        /// <returns></returns>
        protected bool PruefeTarif(BT_Tarif tarif, int? eintrittsAlter, bool istVollversicherung, bool istZusatzversicherung, bool istAnwaerter = false) {
            // The tariff is given a generated ID before any check runs, so tariffs without one
            // still get an ID.
            if (String.IsNullOrEmpty(tarif.ID)) tarif.ID = Guid.NewGuid().ToString(); //fix: LTG-7933

            // A failed tariff-ID check skips all further checks for this tariff. Every later check
            // runs regardless of the others' results.
            if (!PruefeTarifID(tarif)) return false;

            bool res = true;
            if (tarif.IstTagegeld() && !PruefeTagegeldBelegt(tarif)) res = false;
            if (tarif.IstNPV() && !PruefeNPV(tarif)) res = false;
            if (tarif.IstTF() && !PruefeTF(tarif)) res = false;
            if (tarif.IstKHT() && !PruefeKHT(tarif, eintrittsAlter)) res = false;
            if (tarif.IstBET() && !PruefeBET(tarif)) res = false;
            // AKE and AKF both go through the same travel check.
            if (tarif.IstAKE() || tarif.IstAKF()) { //LTG-14.153: Beide Tarife haben die gleiche Prüfung
                if (!PruefeAuslandsreise(tarif)) res = false;
            }
            if (tarif.IstTG6() && !PruefeTG6(tarif)) res = false;
            if (!PruefeRisikozuschlaege(tarif)) res = false;
            if (!PruefeAlter(tarif, eintrittsAlter, istVollversicherung, istZusatzversicherung, istAnwaerter)) res = false;

            return res;
        }

        /// <summary>
        /// Prüfung, ob der Antragsteller / die versicherte Person eine Absicherung wünscht. In diesem Fall muss das Kranken-Produkt gewünscht werden,
        /// ansonsten wird ein Fehler gemeldet
        /// </summary>
        /// <returns></returns>
        private bool PruefeProduktGewuenscht() {
            // Returns true at the first health product whose insured person wants outpatient
            // coverage. With no sales products, or no such person, the error below is reported.
            foreach (var vp in Verkaufsproduktlist) {
                foreach (BT_KrankenProdukt kProdukt in vp.Produkt.OfType<BT_KrankenProdukt>()) {
                    var person = kProdukt.GetVersichertePerson(PartnerListe);
                    if (person != null && person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Ambulant)) //LTG-22.657: Bedarfsermittlung über den Vorsorgeprozess
                        return true;
                }
            }
            var meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
            MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), Resources.FehlerGueltigesKrankenproduktErfassen));
            return false;
        }
        /// <summary>
        /// Prüfung, ob ein Tarif doppelt im Produkt angegeben ist
        /// </summary>
        /// <param name="produkt">Aktuelles Produkt mit allen Tarifen</param>
        /// <returns>True, wenn Prüfung ohne Ergebnis</returns>
        private bool PruefeTarifDoppelt(BT_Produkt produkt) {
            var meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
            // A null tariff list counts as an error. PruefeErfassung only calls this method for
            // products whose list is not null.
            if (produkt.Elementarprodukt == null) {
                MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), Resources.FehlerKrankenTarifLeer));
                return false;
            }
            // Only tariffs with a non-empty ID that differs from the UNDEFINED name are tested.
            // They are counted by TarifID against all tariffs of the product, for example two
            // tariffs with the same TarifID give a count of 2 and an error.
            foreach (BT_Tarif tarif in produkt.Elementarprodukt.OfType<BT_Tarif>().Where(t => (!String.IsNullOrEmpty(t.ID) && (t.ID != BT_Tarif.KV_TARIFE.UNDEFINED.ToString())))) {
                if (produkt.Elementarprodukt.OfType<BT_Tarif>().Count(t => t.TarifID == tarif.TarifID) > 1) {
                    MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), string.Format(Resources.FehlerTarifDoppelt, tarif.TarifID)));
                    // Stops at the first duplicate, so at most one message is reported per
                    // product.
                    return false;
                }
            }
            return true;
        }
        #endregion Prüfungen
    }
}
