/*
 * Builds the input form for a value-account product as a tree of field infos and, when asked,
 * checks the entered data. GetTabDatenWertkonto creates a root info and appends groups in a fixed
 * order: employee data, tariff data, saving (Ansparen), withdrawal (Entnahme) and last a button
 * row. Fields get this.GetWert, and some also this.SetWert, when added, and their Wert is then
 * tested to decide which dependent fields follow. Building the saving group also changes the
 * Wertkonto's Ansparbaustein list and the product's requested payment mode, so a call changes the
 * shared model as well as returning the tree. Each failed check attaches an error message to the
 * fields concerned and sets RechnenVermeiden, which adds a bold error headline under the buttons
 * at the end.
 */
namespace SYRIVO.Net.BL.BavOF.Rechner {
    using System.Linq;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.BL.BAV;
    using SYRIVO.Net.BL.BavOF.Auswahllisten;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.BL.LebenBasis;
    using System;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.BL.Benutzerverwaltung;
    using BT_EnumVorgabeBerechnungErweitert = SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVorgabeBerechnungErweitert;
    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

    public partial class BT_WertkontoRechner : BT_BavOF {

        /// <summary>
        /// With pruefen false, the method mainly builds the structure. With pruefen true, the
        /// amount, date and cross checks also run. Two checks run when pruefen or
        /// BerechnenGedrueckt is set: the one for no payment mode and the one for no withdrawal
        /// variant. The method always returns a new root info, never null.
        /// </summary>
        public BT_ErfassungsfeldInfo GetTabDatenWertkonto(bool pruefen) {
            // The root gets the key "Produkt" and the OFSperren flag. The order of the
            // KindInfos.Add calls below sets the order of the groups.
            BT_ErfassungsfeldInfo i = new BT_ErfassungsfeldInfo() { Schluessel = "Produkt", Kennzeichen = BT_Kennzeichen.OFSperren };
            BT_Produkt bavProdukt = this.BavProdukt();
            // vp may be null; only the health-insurance branch below checks for that.
            BT_Person vp = this.VersichertePerson;
            {
                BT_ErfassungsfeldInfo gruppe = new BT_ErfassungsfeldInfo("gruppeMitarbeiter", "Mitarbeiterdaten");
                BT_WertkontoEfiFabrik.Vorname.AddTo(gruppe, this.GetWert);
                BT_WertkontoEfiFabrik.Nachname.AddTo(gruppe, this.GetWert);
                BT_WertkontoEfiFabrik.GebDat(true).AddTo(gruppe, this.GetWert);
                BT_WertkontoEfiFabrik.Geschlecht.AddTo(gruppe, this.GetWert);
                BT_WertkontoEfiFabrik.UeberschriftArbeitsverhaeltnis.AddTo(gruppe);
                BT_WertkontoEfiFabrik.AktuellesGehalt.AddTo(gruppe, this.GetWert);
                BT_WertkontoEfiFabrik.Gehaltsentwicklung.AddTo(gruppe, this.GetWert);
                BT_WertkontoEfiFabrik.Arbeitszeit.AddTo(gruppe, this.GetWert, this.SetWert, true);
                BT_WertkontoEfiFabrik.KvArt.AddTo(gruppe, this.GetWert);
                // The statutory health insurance list and the extra contribution appear only when
                // a person is set and the method returns true. A null person or any other answer
                // leaves both out.
                if (vp != null && vp.IstGesetzlichKrankenVersichert() == true) {
                    BT_WertkontoEfiFabrik.ZalrorixListe.AddTo(gruppe, this.GetWert);
                    BT_BavEFIs.ZalrorixZusatzBeitrag().AddTo(gruppe, this.GetWert, this.SetWert, true);
                }
                i.KindInfos.Add(gruppe);
            }
            {
                BT_ErfassungsfeldInfo gruppe = new BT_ErfassungsfeldInfo("gruppeTarifdaten", "Tarifdaten");
                BT_WertkontoEfiFabrik.Tarif(AktuellerBenutzer).AddTo(gruppe, this.GetWert, this.SetWert, true);
                // The tariff level field depends on both the product and the current user.
                BT_WertkontoEfiFabrik.Tarifstufe(bavProdukt, AktuellerBenutzer).AddTo(gruppe, this.GetWert, this.SetWert, true);
                BT_WertkontoEfiFabrik.VorgabeArt.AddTo(gruppe, this.GetWert, this.SetWert, true);
                i.KindInfos.Add(gruppe);
            }
            {
                BT_ErfassungsfeldInfo gruppe = new BT_ErfassungsfeldInfo("gruppeAnsparen", "Ansparen");
                BT_WertkontoEfiFabrik.Finanzierungsform(bavProdukt).AddTo(gruppe, this.GetWert);
                BT_WertkontoEfiFabrik.Vertragsbeginn.AddTo(gruppe, this.GetWert);
                // The employer contribution field appears only for Entgeldumwandlung_mit_Zuschuss.
                // Plain Entgeldumwandlung and the other financing forms don't get it.
                if (bavProdukt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Entgeldumwandlung_mit_Zuschuss) {
                    BT_WertkontoEfiFabrik.Arbeitgeberbeitrag.AddTo(gruppe, this.GetWert);
                }
                BT_WertkontoEfiFabrik.ZahlweiseUeberschrift.AddTo(gruppe);
                
                #region Wertkonto mit einmalig
                
                // Computed once from the product's VorgabeBerechnung. When true, each payment-mode
                // block below blanks the amounts of its matching Einzahlungen instead of offering
                // an amount field. As a result, the amount fields and the 300 check further down
                // never appear.
                var mitEntnahme = bavProdukt.VorgabeBerechnung.Any(x => x.ArtID == BT_EnumVorgabeBerechnungErweitert.Entnahme);
                // When only a single premium is possible, the list is cut down to single-payment
                // entries before the flags are built. Example: a monthly and a single entry leave
                // only the single one. Only a monthly entry leaves the list empty, so a new single
                // Einzahlung with Beitragsart is added and exactly one entry remains.
                if (NurEinmalbeitragMoeglich) {
                    // Alle Eintraege loeschen, die keine Einzahlung Einmalig sind
                    Wertkonto.Ansparbaustein.RemoveAll(x => {
                        return x.Beitrag.Zahlungsweise != BT_ST_Zahlungsweise.Einmalig_6;
                    });
                    // Wenn keine Einzahlung Einmalig vorhanden ist eine Neue einfuegen
                    if (!Wertkonto.Ansparbaustein.Any()) {
                        Wertkonto.Ansparbaustein.Add(new BT_Einzahlung() { Beitrag = new BT_Beitrag() { ArtID = Beitragsart, Zahlungsweise = BT_ST_Zahlungsweise.Einmalig_6 } });
                    }
                    // The chained assignment writes Einmalig_6 to the main insurance and to the
                    // product, so both agree with the reduced list.
                    bavProdukt.GewuenschteZahlungsweise = bavProdukt.GetHauptVersicherung().GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Einmalig_6;
                }
                
                #endregion
                
                #region Einzahlung Monatlich

                BT_ErfassungsfeldInfo<bool?> efiEinzahlungMonatlichJaNein;
                {
                    // The flag is disabled when only a single premium is possible, but it is still
                    // added and its Wert is still read below.
                    efiEinzahlungMonatlichJaNein = BT_WertkontoEfiFabrik.EinzahlungMonatlichJaNein;
                    if (NurEinmalbeitragMoeglich) efiEinzahlungMonatlichJaNein.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                    efiEinzahlungMonatlichJaNein.AddTo(gruppe, this.GetWert);
                    // ToList is needed because ForEach is a List method; it also fixes the set
                    // before amounts are changed. The monthly amount field, shown only without
                    // Entnahme, is built from Einkommen, the product start date and the current
                    // user.
                    if (mitEntnahme) Wertkonto.Ansparbaustein.OfType<BT_Einzahlung>().Where(x => x.Beitrag != null && x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Monatlich_8).ToList().ForEach(x => x.Beitrag.Betrag = null);
                    else if (efiEinzahlungMonatlichJaNein.Wert == true) {
                        BT_WertkontoEfiFabrik.EinzahlungMonatlichBetrag(Einkommen, bavProdukt.Beginn_DateTime, this.AktuellerBenutzer).AddTo(gruppe, this.GetWert);
                    }
                }
                
                #endregion
                
                #region Einzahlung Viertel

                BT_ErfassungsfeldInfo<bool?> efiEinzahlungViertelJaNein;
                {
                    efiEinzahlungViertelJaNein = BT_WertkontoEfiFabrik.EinzahlungViertelJaNein;
                    if (NurEinmalbeitragMoeglich) efiEinzahlungViertelJaNein.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                    efiEinzahlungViertelJaNein.AddTo(gruppe, this.GetWert);
                    // Quarterly payments follow the same pattern as monthly ones; the amount field
                    // takes no parameters.
                    if (mitEntnahme) Wertkonto.Ansparbaustein.OfType<BT_Einzahlung>().Where(x => x.Beitrag != null && x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Vierteljaehrlich_4).ToList().ForEach(x => x.Beitrag.Betrag = null);
                    else if (efiEinzahlungViertelJaNein.Wert == true) {
                        BT_WertkontoEfiFabrik.EinzahlungViertelBetrag.AddTo(gruppe, this.GetWert);
                    }
                }
                
                #endregion
                
                #region Einzahlung Halbjaehrlich

                BT_ErfassungsfeldInfo<bool?> efiEinzahlungHalbJaNein;
                {
                    efiEinzahlungHalbJaNein = BT_WertkontoEfiFabrik.EinzahlungHalbJaNein;
                    if (NurEinmalbeitragMoeglich) efiEinzahlungHalbJaNein.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                    efiEinzahlungHalbJaNein.AddTo(gruppe, this.GetWert);
                    // Semiannual payments follow the same pattern again.
                    if (mitEntnahme) Wertkonto.Ansparbaustein.OfType<BT_Einzahlung>().Where(x => x.Beitrag != null && x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Halbjaehrlich_2).ToList().ForEach(x => x.Beitrag.Betrag = null);
                    else if (efiEinzahlungHalbJaNein.Wert == true) {
                        BT_WertkontoEfiFabrik.EinzahlungHalbBetrag.AddTo(gruppe, this.GetWert);
                    }
                }
                
                #endregion
                
                #region Einzahlung Jaehrlich

                BT_ErfassungsfeldInfo<bool?> efiEinzahlungJaehrlichJaNein;
                {
                    efiEinzahlungJaehrlichJaNein = BT_WertkontoEfiFabrik.EinzahlungJaehrlichJaNein;
                    if (NurEinmalbeitragMoeglich) efiEinzahlungJaehrlichJaNein.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                    efiEinzahlungJaehrlichJaNein.AddTo(gruppe, this.GetWert);
                }
                // These three fields stay null unless the annual flag is true and no Entnahme is
                // set. Later code uses null to tell which fields exist. Under plain
                // Entgeldumwandlung the overtime and holiday fields stay null even when the amount
                // field exists.
                BT_ErfassungsfeldInfo<decimal?> efiEinzahlungBetragJaehrlich = null;
                BT_ErfassungsfeldInfo<decimal?> efiEinzahlungUeberstundenJaehrlich = null;
                BT_ErfassungsfeldInfo<decimal?> efiEinzahlungUrlaubJaehrlich = null;
                // With the annual flag true, the amount field is always added. The overtime and
                // holiday fields are added only when the financing form isn't plain
                // Entgeldumwandlung.
                if (mitEntnahme) Wertkonto.Ansparbaustein.OfType<BT_Einzahlung>().Where(x => x.Beitrag != null && x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1).ToList().ForEach(x => x.Beitrag.Betrag = null);
                else if (efiEinzahlungJaehrlichJaNein.Wert == true) {
                    {
                        efiEinzahlungBetragJaehrlich = BT_WertkontoEfiFabrik.EinzahlungBetragJaehrlich;
                        efiEinzahlungBetragJaehrlich.AddTo(gruppe, this.GetWert);
                    }
                    // Keine Umwandlung
                    if (bavProdukt.BAV.Finanzierungsform != BT_ST_Finanzierungsform.Entgeldumwandlung) {
                        {
                            efiEinzahlungUeberstundenJaehrlich = BT_WertkontoEfiFabrik.EinzahlungUeberstundenJaehrlich;
                            efiEinzahlungUeberstundenJaehrlich.AddTo(gruppe, this.GetWert);
                        }
                        {
                            efiEinzahlungUrlaubJaehrlich = BT_WertkontoEfiFabrik.EinzahlungUrlaubJaehrlich;
                            efiEinzahlungUrlaubJaehrlich.AddTo(gruppe, this.GetWert);
                        }
                    }
                        // Umwandlung
                    else {
                        // Under plain Entgeldumwandlung, each Ansparbaustein that isn't a
                        // BT_Einzahlung is removed, so only plain payments remain. This runs only
                        // when the annual flag is true and no Entnahme is set.
                        Wertkonto.Ansparbaustein.RemoveAll(x => {
                            return !(x is BT_Einzahlung);
                        });
                    }
                }
                
                #endregion
                
                #region Einzahlung Einmalig

                BT_ErfassungsfeldInfo<bool?> efiEinzahlungEinmaligJaNein;
                {
                    efiEinzahlungEinmaligJaNein = BT_WertkontoEfiFabrik.EinzahlungEinmaligJaNein;
                    if (NurEinmalbeitragMoeglich) efiEinzahlungEinmaligJaNein.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                    efiEinzahlungEinmaligJaNein.AddTo(gruppe, this.GetWert);
                }
                // Same null convention as the annual fields; the checks below depend on it.
                BT_ErfassungsfeldInfo<decimal?> efiEinzahlungBetragEinmalig = null;
                BT_ErfassungsfeldInfo<decimal?> efiEinzahlungUeberstundenEinmalig = null;
                BT_ErfassungsfeldInfo<decimal?> efiEinzahlungUrlaubEinmalig = null;
                // Single payment mirrors the annual block: blank amounts on Entnahme, otherwise
                // amount, overtime and holiday fields as the financing form allows.
                if (mitEntnahme) Wertkonto.Ansparbaustein.OfType<BT_Einzahlung>().Where(x => x.Beitrag != null && x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Einmalig_6).ToList().ForEach(x => x.Beitrag.Betrag = null);
                else if (efiEinzahlungEinmaligJaNein.Wert == true) {
                    {
                        efiEinzahlungBetragEinmalig = BT_WertkontoEfiFabrik.EinzahlungBetragEinmalig;
                        efiEinzahlungBetragEinmalig.AddTo(gruppe, this.GetWert);
                    }
                    // Keine Umwandlung
                    if (bavProdukt.BAV.Finanzierungsform != BT_ST_Finanzierungsform.Entgeldumwandlung) {
                        {
                            efiEinzahlungUeberstundenEinmalig = BT_WertkontoEfiFabrik.EinzahlungUeberstundenEinmalig;
                            efiEinzahlungUeberstundenEinmalig.AddTo(gruppe, this.GetWert);
                        }
                        {
                            efiEinzahlungUrlaubEinmalig = BT_WertkontoEfiFabrik.EinzahlungUrlaubEinmalig;
                            efiEinzahlungUrlaubEinmalig.AddTo(gruppe, this.GetWert);
                        }
                    }
                    // Umwandlung
                    else {
                        // Same removal as in the annual branch. If both flags are true it runs
                        // twice, and the second pass finds nothing to remove.
                        Wertkonto.Ansparbaustein.RemoveAll(x => {
                            return !(x is BT_Einzahlung);
                        });
                    }
                }
                
                #endregion
                
                #region Abgekürzte Beitragszahldauer
                
                // These minimum checks run only with pruefen, and each block runs only if its
                // amount field was created above.
                if (pruefen) {
                    // Mindestens zulaessige Umwandlung pruefen
                    if (efiEinzahlungBetragJaehrlich != null) {
                        // If all three inputs are empty, the same message goes on each field that
                        // exists; the ?. operator skips the fields that were not created.
                        if (efiEinzahlungBetragJaehrlich.Wert == null && efiEinzahlungUeberstundenJaehrlich?.Wert == null && efiEinzahlungUrlaubJaehrlich?.Wert == null) {
                            efiEinzahlungBetragJaehrlich.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Bitte tragen Sie in eines der Felder einen Wert ein."));
                            efiEinzahlungUeberstundenJaehrlich?.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Bitte tragen Sie in eines der Felder einen Wert ein."));
                            efiEinzahlungUrlaubJaehrlich?.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Bitte tragen Sie in eines der Felder einen Wert ein."));
                            this.RechnenVermeiden = true;
                        } else {
                            // Brutto je Stunde
                            var bruttoProStunde = this.Stundensatz;
                            // Wochenstunden
                            var wochenstunden = Einkommen.Wochenstunden;
                            // Gesamtsumme
                            decimal summe = 0;
                            // Entgelt
                            if (efiEinzahlungBetragJaehrlich.Wert != null) {
                                summe += (decimal)efiEinzahlungBetragJaehrlich.Wert;
                            }
                            // Ueberstunden
                            if (efiEinzahlungUeberstundenJaehrlich?.Wert != null && bruttoProStunde != null) {
                                // Overtime counts only when Stundensatz is known: hours times
                                // rate, rounded to two decimals away from zero. Example: 7.5 h ×
                                // 13.333 = 99.9975, which rounds to 100.00.
                                summe += Math.Round((decimal)efiEinzahlungUeberstundenJaehrlich.Wert * (decimal)bruttoProStunde, 2, MidpointRounding.AwayFromZero);
                            }
                            // Urlaubsgeld
                            if (efiEinzahlungUrlaubJaehrlich?.Wert != null && bruttoProStunde != null && wochenstunden != null) {
                                // The holiday term is value × hourly rate × one fifth of the
                                // weekly hours, rounded the same way. Example: 2 × 20 × 38.5 / 5 =
                                // 308.00, which alone passes the limit. A missing rate or missing
                                // weekly hours drops the term.
                                summe += Math.Round((decimal)efiEinzahlungUrlaubJaehrlich.Wert * (decimal)bruttoProStunde * (decimal)wochenstunden / 5, 2, MidpointRounding.AwayFromZero);
                            }
                            // 300 Euro minimale Umwandlung
                            if (summe < 300) {
                                // The limit is strict: 300.00 passes and 299.99 fails. Example: an
                                // amount of 200 plus 5 overtime hours at 20 gives exactly 300 and
                                // passes. If only overtime is entered and Stundensatz is null, the
                                // sum stays 0 and fails.
                                efiEinzahlungBetragJaehrlich.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Der Gesamtwert der Umwandlung darf nicht unter 300 liegen."));
                                efiEinzahlungUeberstundenJaehrlich?.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Der Gesamtwert der Umwandlung darf nicht unter 300 liegen."));
                                efiEinzahlungUrlaubJaehrlich?.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Der Gesamtwert der Umwandlung darf nicht unter 300 liegen."));
                                this.RechnenVermeiden = true;
                            }
                        }
                    }
                    // The single-payment check applies the same empty test, sum and 300 limit to
                    // the single-payment fields.
                    if (efiEinzahlungBetragEinmalig != null) {
                        if (efiEinzahlungBetragEinmalig.Wert == null && efiEinzahlungUeberstundenEinmalig?.Wert == null && efiEinzahlungUrlaubEinmalig?.Wert == null) {
                            efiEinzahlungBetragEinmalig.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Bitte tragen Sie in eines der Felder einen Wert ein."));
                            efiEinzahlungUeberstundenEinmalig?.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Bitte tragen Sie in eines der Felder einen Wert ein."));
                            efiEinzahlungUrlaubEinmalig?.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Bitte tragen Sie in eines der Felder einen Wert ein."));
                            this.RechnenVermeiden = true;
                        } else {
                            // Brutto je Stunde
                            var bruttoProStunde = this.Stundensatz;
                            // Wochenstunden
                            var wochenstunden = Einkommen.Wochenstunden;
                            // Gesamtsumme
                            decimal summe = 0;
                            // Entgelt
                            if (efiEinzahlungBetragEinmalig.Wert != null) {
                                summe += (decimal)efiEinzahlungBetragEinmalig.Wert;
                            }
                            // Ueberstunden
                            if (efiEinzahlungUeberstundenEinmalig?.Wert != null && bruttoProStunde != null) {
                                summe += Math.Round((decimal)efiEinzahlungUeberstundenEinmalig.Wert * (decimal)bruttoProStunde, 2, MidpointRounding.AwayFromZero);
                            }
                            // Urlaubsgeld
                            if (efiEinzahlungUrlaubEinmalig?.Wert != null && bruttoProStunde != null && wochenstunden != null) {
                                summe += Math.Round((decimal)efiEinzahlungUrlaubEinmalig.Wert * (decimal)bruttoProStunde * (decimal)wochenstunden / 5, 2, MidpointRounding.AwayFromZero);
                            }
                            // 300 Euro minimale Umwandlung
                            if (summe < 300) {
                                efiEinzahlungBetragEinmalig.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Der Gesamtwert der Umwandlung darf nicht unter 300 liegen."));
                                efiEinzahlungUeberstundenEinmalig?.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Der Gesamtwert der Umwandlung darf nicht unter 300 liegen."));
                                efiEinzahlungUrlaubEinmalig?.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Der Gesamtwert der Umwandlung darf nicht unter 300 liegen."));
                                this.RechnenVermeiden = true;
                            }
                        }
                    }
                }
                // The error needs all five flags to be explicitly false. A null flag is neither
                // true nor false, so one unanswered flag prevents the error. The message is
                // attached to the monthly flag.
                if ((pruefen || BerechnenGedrueckt) && efiEinzahlungJaehrlichJaNein.Wert == false && efiEinzahlungMonatlichJaNein.Wert == false && efiEinzahlungViertelJaNein.Wert == false && efiEinzahlungHalbJaNein.Wert == false && efiEinzahlungEinmaligJaNein.Wert == false) {
                    efiEinzahlungMonatlichJaNein.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Bitte wählen Sie eine Zahlungsweise aus"));
                    this.RechnenVermeiden = true;
                } else {
                    // Otherwise, including when neither pruefen nor BerechnenGedrueckt is set, the
                    // monthly flag's child infos are emptied.
                    efiEinzahlungMonatlichJaNein.KindInfos.Clear();
                }
                // Choosing a single payment forces BeitragszahldauerGewuenscht to false and hides
                // the yes/no field, so the duration field below can't appear in that case.
                if (efiEinzahlungEinmaligJaNein.Wert == true) {
                    this.BeitragszahldauerGewuenscht = false;
                } else {
                    BT_WertkontoEfiFabrik.EinzahlungAbgekuerzteBzdJaNein.AddTo(gruppe, this.GetWert);
                }
                if (this.BeitragszahldauerGewuenscht) {
                    // The duration field receives GetWert both as a factory argument and in AddTo.
                    BT_WertkontoEfiFabrik.EfiAbgekuerzteBeitragszahldauer(this.GetWert).AddTo(gruppe, this.GetWert);
                }
                #endregion
                
                // The group is appended only after its checks, so the messages above are on its
                // fields.
                i.KindInfos.Add(gruppe);
            }
            {
                BT_ErfassungsfeldInfo gruppe = new BT_ErfassungsfeldInfo("gruppeEntnahme", "Entnahme");
                // The stored key of this field decides the age input: two fields for the statutory
                // pension start, one field for a completed year of life, and none for any other
                // key.
                var efiEnde = BT_WertkontoEfiFabrik.AuszahlungEndeArbeitsverhaeltnis;
                efiEnde.AddTo(gruppe, this.GetWert, this.SetWert, true);
                if (efiEnde.Wert == BT_RentenbeginnInfo.GesetzlicherRentenbeginn.Schluessel) {
                    BT_WertkontoEfiFabrik.EfiWertkontoBisAlterZweiFelder(this.GetWert).AddTo(gruppe, this.GetWert);
                } else if (efiEnde.Wert == BT_RentenbeginnInfo.VollendetesLebensjahr.Schluessel) {
                    BT_WertkontoEfiFabrik.WertkontoBisAlter.AddTo(gruppe, this.GetWert);
                }
                // The three withdrawal flags each get a getter and a setter.
                var efiSabbatical = BT_WertkontoEfiFabrik.AuszahlungSabbaticalJaNein;
                efiSabbatical.AddTo(gruppe, this.GetWert, this.SetWert, true);
                var efiRuhestand = BT_WertkontoEfiFabrik.AuszahlungVorzeitigerRuhestandJaNein;
                efiRuhestand.AddTo(gruppe, this.GetWert, this.SetWert, true);
                var efiStoerfall = BT_WertkontoEfiFabrik.AuszahlungStoerfallJaNein;
                efiStoerfall.AddTo(gruppe, this.GetWert, this.SetWert, true);
                // Only early retirement or Störfall set this to true. A sabbatical alone doesn't
                // count as a withdrawal variant, so it still triggers the missing-variant error.
                bool vorhanden = false;
                BT_ErfassungsfeldInfo<DateTime?> efiSabbaticalBis = null;
                // efiSabbaticalBis is declared outside this block so the cross checks after the
                // group can use it; it stays null without a sabbatical.
                if (efiSabbatical.Wert == true) {
                    BT_WertkontoEfiFabrik.AuszahlungSabbatUeberschrift.AddTo(gruppe);
                    var efiSabbaticalVon = BT_WertkontoEfiFabrik.AuszahlungSabbatVon;
                    efiSabbaticalVon.AddTo(gruppe, this.GetWert);
                    efiSabbaticalBis = BT_WertkontoEfiFabrik.AuszahlungSabbatBis;
                    efiSabbaticalBis.AddTo(gruppe, this.GetWert);
                    BT_WertkontoEfiFabrik.AuszahlungSabbatBetrag.AddTo(gruppe, this.GetWert);
                    if (pruefen) {
                        // The start is compared with DateTime.Now, time of day included, so any
                        // start earlier than the current moment fails, including midnight of
                        // today.
                        if (efiSabbaticalVon.Wert != null && efiSabbaticalVon.Wert < DateTime.Now) {
                            efiSabbaticalVon.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Bitte wählen Sie einen Zeitpunkt in der Zukunft."));
                            RechnenVermeiden = true;
                        }
                        // Runs only when both dates are set. An end before the start fails; an end
                        // on the same date as the start passes.
                        if (efiSabbaticalVon.Wert != null && efiSabbaticalBis.Wert != null && efiSabbaticalBis.Wert < efiSabbaticalVon.Wert) {
                            efiSabbaticalBis.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Das Ende des Sabbaticals darf nicht vor dem Beginn liegen."));
                            RechnenVermeiden = true;
                        }
                    }
                }           
                BT_ErfassungsfeldInfo<int?> efiRuhestandAlter = null;
                if (efiRuhestand.Wert == true) {
                    vorhanden = true;
                    // vorgabeArt may be null, and then entnahmeGewaehlt is false.
                    BT_VorgabeArtInfo vorgabeArt = BT_VorgabeArtInfo.Create(this.BavProdukt());
                    var entnahmeGewaehlt = vorgabeArt != null && vorgabeArt.Schluessel == BT_VorgabeArtInfo.Entnahme.Schluessel;
                    BT_ErfassungsfeldInfo<string> efiRuhestandArt = null;
                    BT_WertkontoEfiFabrik.UeberschriftVorzeitigerRuhestand.AddTo(gruppe);
                    if (!entnahmeGewaehlt) {
                        efiRuhestandArt = BT_WertkontoEfiFabrik.AuszahlungVorzeitigerRuhestandArt;
                        efiRuhestandArt.AddTo(gruppe, this.GetWert, this.SetWert, true);
                    }
                    // With Entnahme chosen, the type field isn't added and both the percentage and
                    // age fields appear. Otherwise only the field matching the chosen type
                    // appears, or none. Because of the short-circuit ||, efiRuhestandArt is read
                    // only when Entnahme is not chosen, which is exactly when it was assigned.
                    if (entnahmeGewaehlt || efiRuhestandArt.Wert == BT_VorzeitigerRuhestandArtInfo.Prozent.Schluessel) {
                        BT_WertkontoEfiFabrik.AuszahlungVorzeitigerRuhestandProzent.AddTo(gruppe, this.GetWert);
                    }
                    if (entnahmeGewaehlt || efiRuhestandArt.Wert == BT_VorzeitigerRuhestandArtInfo.Alter.Schluessel) {
                        // The age field is built from the person's current age and pension-start
                        // age; it is kept for the cross check against the sabbatical end.
                        efiRuhestandAlter = BT_WertkontoEfiFabrik.AuszahlungRuhestandAlter(AlterVP_Heute, AlterVP_Rentenbeginn);
                        efiRuhestandAlter.AddTo(gruppe, this.GetWert);
                    }
                }
                BT_ErfassungsfeldInfo<int?> efiStoerfallAlter = null;
                if (efiStoerfall.Wert == true) {
                    vorhanden = true;
                    BT_WertkontoEfiFabrik.UeberschriftStoerfall.AddTo(gruppe);
                    // The Störfall age field always appears with the flag. The capital field needs
                    // the same Entnahme test that set mitEntnahme.
                    efiStoerfallAlter = BT_WertkontoEfiFabrik.AuszahlungEinmaligerBetragAlter(AlterVP_Heute, AlterVP_Rentenbeginn);
                    efiStoerfallAlter.AddTo(gruppe, this.GetWert);
                    if (bavProdukt.VorgabeBerechnung.Any(x => { return x.ArtID == BT_EnumVorgabeBerechnungErweitert.Entnahme; })) {
                        BT_WertkontoEfiFabrik.AuszahlungStoerfallKapital.AddTo(gruppe, this.GetWert);
                    }
                }
                // This error appears only when neither early retirement nor Störfall is chosen and
                // pruefen or BerechnenGedrueckt is set; it goes on the Störfall flag.
                if (vorhanden == false) {
                    if (pruefen || BerechnenGedrueckt) {
                        efiStoerfall.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Bitte wählen Sie eine Entnahmevariante aus"));
                        RechnenVermeiden = true;
                    }
                }
                i.KindInfos.Add(gruppe);
                // Auswertungen
                if (pruefen && efiSabbaticalBis != null && efiSabbaticalBis.Wert != null) {
                    // Sabbaticalende nach vorzeitigem Ruhestand
                    if (efiRuhestandAlter?.Wert != null) {
                        // These cross checks run only with pruefen and a set sabbatical end.
                        // DatumBeiAlter turns the retirement age into a date, and a sabbatical
                        // ending after that date fails.
                        if (DatumBeiAlter((int)efiRuhestandAlter.Wert) < efiSabbaticalBis.Wert) {
                            efiSabbaticalBis.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Die arbeitsfreie Zeit muss vor dem vorzeitigen Ruhestand enden."));
                            RechnenVermeiden = true;
                        }
                    }
                    // Sabbaticalende nach Stoerfall
                    if (efiStoerfallAlter?.Wert != null && DatumBeiAlter((int)efiStoerfallAlter.Wert) < efiSabbaticalBis.Wert) {
                        // Same rule for the Störfall age: the sabbatical must end no later than
                        // the date at that age.
                        efiSabbaticalBis.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Die arbeitsfreie Zeit muss vor dem Störfall enden."));
                        RechnenVermeiden = true;
                    }
                }
            }
            {
                // If no button row is returned, neither the row nor the error headline is added,
                // even when checks failed.
                BT_ErfassungsfeldInfo buttonZeile = BT_BasisOF.GetButtonZeile(this.AktuellerBenutzer, false, false);
                if (buttonZeile != null) {
                    i.KindInfos.Add(buttonZeile);
                    // This method only ever sets RechnenVermeiden to true and never resets it. Any
                    // failed check above, or a true value set before the call, shows the headline.
                    if (RechnenVermeiden) {
                        i.KindInfos.Add(BT_ErfassungsfeldFabrik.InfoUeberschriftFett("fehler", "Es wurden nicht alle notwendigen Daten erfasst"));
                    }
                }
            }
            // The returned tree holds four groups and, when available, the button row, plus the
            // error headline when RechnenVermeiden is set.
            return i;
        }
    }
}
