/*
 * Checks a health-insurance product and its insured person against fixed limits and occupational
 * criteria. Each failed rule adds an error or hint through MeldungHinzufuegen and the method
 * returns false; none of the methods throws for a failed rule. PruefeBerufkriterien is the
 * occupation-based entry point: it looks up the person's occupational criteria once and passes
 * them to the insurability, new-business, tariff-combination and per-tariff checks, including
 * PruefeVersicherbar and PruefeAlleinVersicherbar. The remaining methods check nursing
 * daily-allowance limits, the group company, person completeness, tariff IDs and calculation
 * bases. Several of them keep checking after a failure so that one pass collects every message.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using Modul = SYRIVO.Net.Global.Version.Modul;
using KV_TARIFE = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;
using Resources = SYRIVO.Net.BL.KrankenBasis.Properties.Resources;

namespace SYRIVO.Net.BL.Kranken {
    public partial class BT_Kranken : BT_KrankenBasis {

        /// <summary>
        /// Pflegetagegeld: Stufe 3 beachten und mindestens 1x mit Tarif PTF belegt
        /// </summary>
        protected bool PruefeBegrenzungPflegetagegeld(BT_KrankenProdukt produkt) {
            // result starts true and is only ever set to false, so each broken limit adds its own
            // message and all of them are reported together.
            Boolean result = true;
            BT_MeldungsFactory bt_MeldungsFactory = BT_MeldungsFactory.Instance;

            #region fehlerhafte Eingaben Pflegetagegeld
            // The limits apply only when at least one of the four nursing tariffs is booked.
            // Otherwise the method returns true and adds no message.
            if (
                 produkt.HatTarife(
                new List<string>
                    {
                        KV_TARIFE.PTF.ToString(),
                        KV_TARIFE.PJE.ToString(),
                        KV_TARIFE.PJU.ToString(),
                        KV_TARIFE.PTS.ToString()
                    })) {
                BT_Person person = produkt.GetVersichertePerson(PartnerListe);
                // Age at the product start. It is null when no insured person is found, and that
                // null decides the PTS maximum further down.
                Int32? lebensalter = person?.Lebensalter(produkt.Beginn_DateTime);

                // The checks below treat a daily amount of 0 as that tariff not being used.
                int ptf = Convert.ToInt32(produkt.HoleTagegeld(KV_TARIFE.PTF));
                int pje = Convert.ToInt32(produkt.HoleTagegeld(KV_TARIFE.PJE));
                int pju = Convert.ToInt32(produkt.HoleTagegeld(KV_TARIFE.PJU));
                int pts = Convert.ToInt32(produkt.HoleTagegeld(KV_TARIFE.PTS));

                // ---------- Sonderbehandlung Galdator
                if (TAA.Modulname == Modul.Galdator.ToString()) {
                    // This module gets a minimum of 15, set before the stage-3 minimum check reads
                    // it.
                    BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3 = 15;
                }

                #region ---- Unter/Obergrenzen
                // PTF, PJE and PJU are summed as one stage-3 amount. A sum of 0 is exempt from the
                // minimum. Example with a minimum of 15: ptf 10, pje 0, pju 0 gives 10, which is
                // below 15 and not 0, so an error is added. All three at 0 are skipped.
                if (ptf + pje + pju < BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3 && ptf + pje + pju != 0) {
                    MeldungHinzufuegen(bt_MeldungsFactory.GetBT_Meldung(
                                                            BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                                                            String.Format(Resources.FehlerPflegeTagessatzZuNiedrigPTF, BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3)));
                    result = false;
                }
                // Same rule for PTS on its own: a PTS of 0 is exempt from the minimum.
                if (pts < BT_KrankenBegrenzungen.MinTagessatzPTS && pts != 0) {
                    MeldungHinzufuegen(bt_MeldungsFactory.GetBT_Meldung(
                                                            BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                                                            String.Format(Resources.FehlerPflegeTagessatzZuNiedrigPTS, BT_KrankenBegrenzungen.MinTagessatzPTS)));
                    result = false;
                }
                // The PTS maximum depends on age. At 21 or older it is MaxTagessatzPTFbzwPTS;
                // below that it is the juvenile limit. A null age makes the comparison false and
                // so also gets the juvenile limit. Example: age 20 gives the juvenile maximum.
                int maximum = lebensalter >= 21 ? BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS : BT_KrankenBegrenzungen.MaxTagessatzPTSJugendliche;
                if (pts > maximum) {
                    MeldungHinzufuegen(bt_MeldungsFactory.GetBT_Meldung(
                                                            BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                                                            String.Format(Resources.FehlerTagessatzZuGross, KV_TARIFE.PTS, maximum)));
                    result = false;
                }
                // Two upper limits share one message: the stage-3 sum on its own, and the stage-3
                // sum plus PTS. With limits of, say, 100 and 150, ptf 80 plus pts 80 makes 160.
                // That breaks the second limit even though 80 alone passes the first.
                if (ptf + pje + pju > BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS || ptf + pje + pju + pts > BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS) {
                    MeldungHinzufuegen(bt_MeldungsFactory.GetBT_Meldung(
                                                            BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                                                            String.Format(Resources.FehlerPflegeTagessatzZuHoch, BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS, BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS)));
                    result = false;
                }
                #endregion
            }
            #endregion
            return result;
        }

        /// <summary>
        /// Fails only when the sales product has no group company value, and then adds a single
        /// error.
        /// </summary>
        private bool PruefeKonzernGesellschaft(BT_Verkaufsprodukt vkp) {
            if (vkp.GetKonzernGesellschaft().HasValue) {
                return true;
            }
            MeldungHinzufuegen(
                BT_MeldungsFactory.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), Resources.FehlerKonzerngesellschaftNichtBelegt));

            return false;
        }

        /// <summary>
        /// Minimale Begrenzung der Felder fuer Person
        /// </summary>
        private bool PruefePersonVollstaendig(BT_Person person) {
            // A missing person counts as complete and adds no messages.
            if (person == null) {
                return true;
            }

            // retVal is an error flag, where true means a field is missing. It is inverted on
            // return, so the method returns true only when nothing was flagged.
            bool retVal = false;
            // Salutation, names and address are required only for these two variants. The birth
            // date below is required in every case.
            if (IstZentatorBkv || IstZentatorBkvSyvizo) {
                // Anrede is checked through its ToString result, so it only fails when that string
                // is null or empty.
                if (string.IsNullOrEmpty(person.Anrede.ToString())) {
                    MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Das Feld \"Anrede\" bitte ausf\u00fcllen."));
                    retVal = true;
                }

                if (string.IsNullOrEmpty(person.Name)) {
                    MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Das Feld \"Name\" bitte ausf\u00fcllen."));
                    retVal = true;
                }

                if (string.IsNullOrEmpty(person.Vorname)) {
                    MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Das Feld \"Vorname\" bitte ausf\u00fcllen."));
                    retVal = true;
                }

                // A null or empty address list gets one combined message instead of the per-field
                // ones. Otherwise only the first address entry is checked.
                if (person.Anschrift == null || person.Anschrift.Count == 0) {
                    MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Die Anschriften-Felder bitte ausf\u00fcllen."));
                    retVal = true;
                }
                else {
                    if (string.IsNullOrEmpty(person.Anschrift[0].Strasse)) {
                        MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Das Feld \"Stra\u00dfe\" bitte ausf\u00fcllen."));
                        retVal = true;
                    }

                    if (string.IsNullOrEmpty(person.Anschrift[0].Postleitzahl)) {
                        MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Das Feld \"Postleitzahl\" bitte ausf\u00fcllen."));
                        retVal = true;
                    }

                    if (string.IsNullOrEmpty(person.Anschrift[0].Ort)) {
                        MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Das Feld \"Wohnort\" bitte ausf\u00fcllen."));
                        retVal = true;
                    }

                    if (string.IsNullOrEmpty(person.Anschrift[0].Strasse)) {
                        MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Das Feld \"Stra\u00dfe\" bitte ausf\u00fcllen."));
                        retVal = true;
                    }
                }
            }

            // Birth date is mandatory regardless of the variant above.
            if (!person.Geburtsdatum_DateTime.HasValue) {
                retVal = true;
                MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(
                                                                BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Das Feld \"Geburtsdatum\" bitte ausf\u00fcllen."));
            }

            return !retVal;
        }

        /// <summary>
        /// Prüft, ob die vom Vertriebspartner erfasste "Tarif-ID" dem Backend bekannt ist
        /// </summary>
        private bool PruefeTarifID(BT_Tarif tarif) {
            // Prüfung auf Vorhandensein der "Tarif-ID"
            if (String.IsNullOrEmpty(tarif.TarifID)) {
                // An empty ID returns here, so the known-ID check below is not reached and only
                // one message is added.
                MeldungHinzufuegen(
                    BT_MeldungsFactory.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                    Resources.FehlerTarifIDNichtBelegt));
                return false;
            }
            // === Pruefung: ("Tarif-ID" muss bekannt sein. Enum-Liste ist aktuell. Daraus entstehende Liste aller Enum-Elemente verwenden) ===
            if (!((KV_TARIFE[])Enum.GetValues(typeof(KV_TARIFE))).ToList().Any(eintrag => eintrag == TarifIdFuerBerechnung(tarif.TarifID))) {
                MeldungHinzufuegen(
                    BT_MeldungsFactory.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                            string.Format(Resources.FehlerTarifIDNichtBekannt, tarif.TarifID)));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prüft, ob die Berechnungsgrundlage des Tarifs angegeben wurde
        /// </summary>
        private bool PruefeBerechnungsmodus(BT_Verkaufsprodukt vkp) {
            // Products are checked in order. The first failure returns false, which skips the
            // remaining products and also the hint pass over persons.
            foreach (var produkt in vkp.Produkt.OfType<BT_KrankenProdukt>()) {
                // A tariff passes this check if either Berechnungsgrundlage or
                // WeitereBerechnungsgrundlage is set.
                if (produkt.Elementarprodukt.OfType<BT_Tarif>().Any(t => !t.Berechnungsgrundlage.HasValue && !t.WeitereBerechnungsgrundlage.HasValue)) {
                    MeldungHinzufuegen(
                    BT_MeldungsFactory.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                    Resources.FehlerBerechnungsgrundlageNichtBelegt));
                    return false;
                }


                // Group validation runs only when some tariff of the product uses the group basis
                // and the insured person has a group contract number.
                if (produkt.Elementarprodukt.OfType<BT_Tarif>().Any(t => t.Berechnungsgrundlage == BT_ST_Berechnungsgrundlage.Gruppe_1)) {
                    BT_Person versichertePerson = produkt.GetVersichertePerson(PartnerListe);
                    if (versichertePerson != null && versichertePerson.Gruppenvertragspartner != null &&
                        !string.IsNullOrEmpty(versichertePerson.Gruppenvertragspartner.Gruppenvertragsnummer)) {

                        IEnumerable<BT_AuswahlEintrag<string>> listeGeltendeGruppenvertragspartner;
                        // Users holding the KV_BKKGS right are checked against a different list of
                        // group contract partners.
                        if (AktuellerBenutzer != null &&
                            AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_BKKGS)) {
                            listeGeltendeGruppenvertragspartner = BT_GruppenvertragspartnerInfo.ListeGildemeister().ToList();
                        }
                        else {
                            listeGeltendeGruppenvertragspartner = BT_GruppenvertragspartnerInfo.Liste().ToList();
                        }
                        // The error needs three things: a non-empty list, no technical-data entry
                        // for company health insurance, and a partner name that matches no key. An
                        // empty list therefore accepts any name.
                        if (listeGeltendeGruppenvertragspartner.Any() &&
                            // ignorieren wenn bkv vorhanden
                            !TechnischeDaten.HatEintragMitSchluessel("betrieblicheKrankenversicherung") &&
                            !listeGeltendeGruppenvertragspartner.Any(eintrag => eintrag.Schluessel == versichertePerson.Gruppenvertragspartner.NameSonstigerGruppenvertragspartner)) {

                            this.MeldungHinzufuegen(
                                BT_MeldungsFactory.Instance.GetBT_Meldung(
                                    BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                                        String.Format(Resources.FehlerGruppenvertragspartnerUnbekannt, versichertePerson.Gruppenvertragspartner.NameSonstigerGruppenvertragspartner)));
                            return false;
                        }
                    }
                }
            }

            // This second pass is independent of the product loop. It covers every person in the
            // partner list who has a health product and a named group contract partner.
            var personen = PartnerListe.OfType<BT_Person>().Where(p => p.HatKrankenProdukt(TAA) && (p.Gruppenvertragspartner != null) &&
                                                                         !string.IsNullOrEmpty(p.Gruppenvertragspartner.NameSonstigerGruppenvertragspartner));
            foreach (var person in personen) {
                if (person.HoleKrankenProduktListe(TAA).Any(
                    produkt => produkt.Berechnungsgrundlage == BT_ST_Berechnungsgrundlage.Einzel_0)) {
                    // Display name is "Vorname Name", trimmed, falling back to PartnerID when both
                    // are empty. Example: an empty Vorname with Name "Muster" gives "Muster".
                    string s = string.IsNullOrEmpty(person.Vorname) ? "" : person.Vorname + " ";
                    s += string.IsNullOrEmpty(person.Name) ? "" : person.Name;
                    s = s.TrimEnd();
                    if (string.IsNullOrEmpty(s)) {
                        s = person.PartnerID;
                    }

                    // Only a hint, so it leaves the return value true.
                    this.MeldungHinzufuegen(
                        BT_MeldungsFactory.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.EinzeltarifTrotzGruppenvertragspartner, String.Format(Resources.HinweisGruppenvertragspartnerUndEinzeltarif, s, person.Gruppenvertragspartner.NameSonstigerGruppenvertragspartner)));

                }
            }

            return true;
        }

        public bool PruefeBerufkriterien(BT_KrankenProdukt produkt, Boolean ohnePruefungTarifKombi = false) {
            // Without an insured person, and likewise for foreign-travel products, the occupation
            // checks are skipped and the method returns true.
            var person = produkt.GetVersichertePerson(PartnerListe);
            if (person == null) {
                return true;
            }

            if (produkt.IstAuslandsreise()) {
                // Auslandsreiseprodukte benötigen ggf keinen Beruf.
                return true;
            }

            // The criteria are looked up once and shared by every check in this method.
            BT_Berufkriterien berufKriterien = GetBerufkriterien(Daten, person, false);
            Boolean istVollversicherung = produkt.IstVollversicherung();
            // New business can only be detected when an occupation record exists. Without one,
            // istNeugruendung is false.
            Boolean istNeugruendung = (person.Berufstaetigkeit != null) && person.Berufstaetigkeit.IstNeugruendung(produkt.Beginn_DateTime);

            //Nur für "Absicherung gewünscht" ja die Versicherbarkeitprüfung machen -> Dadurch wird die Fehlermeldung verhindert, wen man beispielsweisse #51 nur als TOP Absichern will.
            Boolean result = person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.KV) && produkt.Elementarprodukt.OfType<BT_Tarif>().Any(tarif => !tarif.IstNPV() && tarif.TarifID != KV_TARIFE.ERROR.ToString())
                                ? PersonVersicherbar(berufKriterien)
                                : true;

            // From here on each failure only clears result. Later checks still run and add their
            // own messages.
            if (istNeugruendung && !PersonVersicherbarNeugruendung(berufKriterien, istVollversicherung, true)) {
                result = false;
            }

            // The caller can skip the tariff-combination check through ohnePruefungTarifKombi.
            if (!ohnePruefungTarifKombi && !PruefeTarifkombiGueltig(produkt, berufKriterien)) {
                result = false;
            }

            // If the criteria carry no occupational designation, all per-tariff checks in this
            // loop are skipped.
            foreach (BT_Tarif tarif in produkt.Elementarprodukt.OfType<BT_Tarif>()) {
                // Prüfungen hänge nur an Berufskriterien wenn auch Beruf vorhanden
                if (!String.IsNullOrEmpty(berufKriterien.BerufsbezeichnungKranken)) {
                    // Prüfung des VU-Kriteriums, falls die Vollversicherung oder NPV-Tarif beabtragt wurden:
                    if (!PruefeVersicherbar(tarif, istVollversicherung, istNeugruendung, berufKriterien)) {
                        result = false;
                    }

                    // The stand-alone check applies only when the product has none of the SG, top
                    // or HAT tariffs.
                    if (!produkt.HatSG() && !produkt.HatTopTarif() && !produkt.HatHAT() && !PruefeAlleinVersicherbar(tarif, berufKriterien)) {
                        result = false;
                    }

                    if (!PruefeTagessatzBegrenzungen(tarif, istVollversicherung, berufKriterien)) {
                        result = false;
                    }
                }
            }

            return result;
        }

        private bool PruefeVersicherbar(BT_Tarif tarif, bool istVollversicherung, bool istNeugruendung, BT_Berufkriterien berufKriterien) {
            // Returns at once when the occupation does not allow the tariff, so the new-business
            // rule is not checked for that tariff as well.
            if (!berufKriterien.Versicherbar(tarif, istVollversicherung)) {
                MeldungHinzufuegen(
                    BT_MeldungsFactory.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                        String.Format(Resources.FehlerTarifNichtVersicherbarBeruf, tarif.TarifID)));
                return false;
            }

            if (istNeugruendung) {
                // Regel gilt für alle Tarife, d. h. egal ob STAB, EFZ etc.

                if (tarif.IstTS() || tarif.IstTF()) {
                    // The error fires when the TSprozent lookup fails or its flag is true or null;
                    // only an explicit false passes. The message names the tariff as "TS" or "TF".
                    if (!berufKriterien.GetBegrenzung(BT_Berufkriterien.ZugriffEnum.TSprozent, out bool? hatBegrenzung) || hatBegrenzung != false) {
                        string tarifID = tarif.IstTS() ? "TS" : "TF";

                        MeldungHinzufuegen(
                            BT_MeldungsFactory.Instance.GetBT_Meldung(
                                BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                                string.Format(Resources.FehlerTFTSFuerBerufNeugruendungNichtVersicherbar, berufKriterien.BerufsbezeichnungKranken, tarifID)));
                        return false;
                    }
                }
            }

            return true;
        }

        // nur siehe 2.1.240. Tarif-Verbund
        private bool PruefeAlleinVersicherbar(BT_Tarif tarif, BT_Berufkriterien berufkriterien) {
            // One error per tariff that the occupation does not allow on its own, quoting that
            // tariff's ID.
            if (!berufkriterien.AlleinVersicherbar(tarif)) {
                MeldungHinzufuegen(
                    BT_MeldungsFactory.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                        String.Format(Resources.FehlerTarifNichtAlleinVersicherbarBeruf, tarif.TarifID)));
                return false;
            }

            return true;
        }
    }
}
