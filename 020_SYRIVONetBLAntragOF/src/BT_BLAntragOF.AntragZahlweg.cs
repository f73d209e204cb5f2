/*
 * Builds the form fields for the payment section of an application and returns them as a single
 * group. It settles the contribution payer and a bank account for that payer, then assembles the
 * payment-method choice list from the product mix: life with a contribution deposit, health only,
 * bav, VWL, Zulagenrente and others. The stored Zahlungsart then decides which fields follow: SEPA
 * account and account-holder fields for Lastschrift, a payout account for an immediately starting
 * annuity, or contract number and amount for Gutschrift. For life business it finally appends the
 * GWG identification group. Values are bound through the Get/Set delegates, and visibility rules
 * are registered as conditions on the group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.AntragOF
{
    /// <summary>
    /// Antragsoberfläche erstellen
    /// </summary>
    public partial class BT_BLAntragOF : BT_BLAntrag, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// erstellt allgemeine Daten Antrag-Zahlweg
        /// </summary>
        public List<BT_ErfassungsfeldInfo> GetAllgAntragZahlwegErfassungsfeldInfo(bool _pruefen, BT_ST_Sparte? _spart)
        {
            // Lower bound for the Gesamtbeitrag field in the Gutschrift branch; new decimal(1)
            // makes the minimum 1 EUR.
            int min = 1;
            var liste = new List<BT_ErfassungsfeldInfo>();
            // Reused further down as the choice list for the payout account holder; it is cleared
            // before its two entries are added.
            var editzahlungsart = new List<BT_AuswahlEintrag<string>>();
            BT_ErfassungsfeldInfo zahlung = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeBankdaten", "Zahlweg");
            // Header selection: a plain group titled "Zahlweg" by default, a bold heading for
            // Brille, and "Bezahlung" for Kundenrechner. The Kundenrechner check runs second, so
            // it wins if both apply.
            if (Antrag.IstBrilleVersicherung())
            {
                zahlung = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("GruppeBankdaten", "Zahlweg");
            }
            if (Antrag.IstKundenrechner())
            {
                zahlung = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeBankdaten", "Bezahlung");
            }
            // Every other field in the method is attached below zahlung, so this is the only entry
            // liste ever receives.
            liste.Add(zahlung);

            // bankverbindung is class state rather than a local; it is reset here so that an
            // account from a previous call is never reused.
            bankverbindung = null;
            BT_Partner beitragszahler = TAA.GetBeitragszahler();
            if (beitragszahler != null)
            {
                bankverbindung = beitragszahler.GetBankverbindung();
            }
            else
            {
                // With no payer recorded, the policyholder becomes the payer and the application
                // is given a Beitragszahler that carries the policyholder's PartnerID.
                beitragszahler = VersicherungsNehmer;
                Antrag.Beitragszahler = new BT_Beitragszahler { PartnerID = VersicherungsNehmer.PartnerID };
            }
            if (bankverbindung == null)
            {
                // Makes sure the payer owns an account object, typed OhneSpezifikation_03, so the
                // SEPA fields further down always have something to bind to.
                bankverbindung = new BT_Bankverbindung { Bankverbindung = BT_ST_TypDerBankverbindung.OhneSpezifikation_03 };
                beitragszahler.Bankverbindung.Add(bankverbindung);
            }
            // The policyholder's Kontoverbindung is looked up here and may be null; the payout
            // section creates it on demand.
            var bankverbindungVersicherungsnehmer = VersicherungsNehmer.GetBankverbindung(BT_ST_TypDerBankverbindung.Kontoverbindung);

            // Called with the sparte before the flags istbav, istVWL, istZulagenRente and
            // istBasisRente are read in the branches below.
            getVersicherungstype(_spart);

            // Hack: Namen der Zahlungsarten bzw. Speicherwerte in BT_Auswahllisten geändert!
            var lebProdukt = TAA.GetLebenProdukte().FirstOrDefault(lp => lp.Elementarprodukt.Any(ep => ep is SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt && ((SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt)ep).IstHauptversicherung == true));

            // The branches below add, relabel or clear entries directly on the list returned by
            // BT_Auswahllisten.Zahlweg. Only the first matching branch applies.
            var liste_zahlung = BT_Auswahllisten.Zahlweg;
            // Default preselection for the choice field; the VWL and AVWL branches override it,
            // and the health-only single-entry case resets it to Lastschrift.
            string vorbelegungZahlweg = BT_ST_Zahlungsart.Lastschrift_1.ToString();
            // A main life product with a contribution deposit relabels the Lastschrift entry, or
            // adds it if missing, and always adds a bank-transfer entry for the deposit.
            if (lebProdukt != null && lebProdukt.HatBeitragsdepot())
            {
                BT_AuswahlEintrag<string> Zahlungsverfahren = liste_zahlung.FirstOrDefault(z => z.Schluessel == BT_ST_Zahlungsart.Lastschrift_1.ToString());
                if (Zahlungsverfahren != null)
                {
                    Zahlungsverfahren.Wert = "Lastschrift Beitragsdepoteinzahlung";
                }
                else
                {
                    liste_zahlung.Add(new BT_AuswahlEintrag<string>(BT_ST_Zahlungsart.Lastschrift_1.ToString(), "Lastschrift Beitragsdepoteinzahlung"));
                }
                liste_zahlung.Add(new BT_AuswahlEintrag<string>(BT_ST_Zahlungsart.RechnungUeberweisung_2.ToString(), "Überweisung Beitragsdepot"));
            }
            else if (TAA.HatKranken() && !TAA.HatLeben())
            {
                // The whole transfer offer is skipped as soon as any health product reports
                // HatNPV; the tariff-level NPV check follows only inside this guard.
                if (!TAA.GetKrankenProdukte().Any(kp => kp.HatNPV()))
                {
                    var produkte = TAA.GetKrankenProdukte();
                    if (produkte != null)
                    {
                        bool istNPV = produkte.Any(p => p.Elementarprodukt.Any(e => e is BT_Tarif && ((BT_Tarif)e).IstNPV()));
                        bool istAKEAKF = produkte.Any(p => p.Elementarprodukt.Any(e => e is BT_Tarif && (((BT_Tarif)e).IstAKE() || ((BT_Tarif)e).IstAKF())));
                        // The calculation basis comes from the first product, or otherwise from
                        // that product's first BT_Tarif, or is null when it has no tariff.
                        // Example: a product without its own basis whose first tariff has
                        // Quadratisch yields Quadratisch, which blocks the transfer option.
                        BT_ST_Berechnungsgrundlage? bg = produkte.First().Berechnungsgrundlage ?? (!produkte.First().Elementarprodukt.OfType<BT_Tarif>().Any() ? null : produkte.First().Elementarprodukt.OfType<BT_Tarif>().First().Berechnungsgrundlage);
                        bool istGoP = produkte.Any(kp => kp.IstGoP());

                        // Bank transfer is offered only for plain health tariffs (no NPV, AKE/AKF
                        // or GoP, no Standard or Quadratisch basis, neither Brille nor
                        // Kundenrechner). The ZentatorBkv technical entries allow it regardless of
                        // those conditions.
                        if ((!istNPV && !istAKEAKF && !istGoP && bg != BT_ST_Berechnungsgrundlage.Einzel_0 && bg != BT_ST_Berechnungsgrundlage.Quadratisch
                             && !Antrag.IstBrilleVersicherung() && !Antrag.IstKundenrechner())
                            || TechnischeDaten.HatEintragMitSchluessel("ZentatorBkv") || TechnischeDaten.HatEintragMitSchluessel("ZentatorBkvSyvizo"))
                        {
                            liste_zahlung.Add(new BT_AuswahlEintrag<string>(BT_ST_Zahlungsart.RechnungUeberweisung_2.ToString(), "Überweisung"));
                        }
                    }

                }
            }
            else if (istbav)
            {
                // bav applications get a standing-order entry in addition to the existing list.
                liste_zahlung.Add(new BT_AuswahlEintrag<string>(BT_ST_Zahlungsart.Dauerauftrag_3.ToString(), "Dauerauftrag"));
            }
            else if (istVWL)
            {
                // VWL allows only transfer: the list is replaced by one entry and the preselection
                // follows it. A stored Zahlungsart other than transfer is reset to null so it
                // cannot point outside the new list.
                liste_zahlung.Clear();
                liste_zahlung.Add(new BT_AuswahlEintrag<string>(BT_ST_Zahlungsart.RechnungUeberweisung_2.ToString(), "Überweisung VWL"));
                vorbelegungZahlweg = BT_ST_Zahlungsart.RechnungUeberweisung_2.ToString();
                if (TAA.Zahlungsart != BT_ST_Zahlungsart.RechnungUeberweisung_2)
                {
                    TAA.Zahlungsart = null;
                }
            }
            else if (!istZulagenRente && !istBasisRente && !(TAA.GetLebenElementarProdukte().Any(ep => ep.IstHauptversicherung == true && (ep.IstBestattungsvorsorge() || ep.IstSterbegeld()))))
            {
                // With monthly payment among the offered payment frequencies, the
                // RechnungUeberweisung_2 key is shown as "Dauerauftrag", and reinvestment via
                // Gutschrift is added for life business. Otherwise the Dauerauftrag_3 key is used.
                if (TAA.HoleZahlweisen().Contains(BT_ST_Zahlungsweise.Monatlich_8))
                {
                    liste_zahlung.Add(new BT_AuswahlEintrag<string>(BT_ST_Zahlungsart.RechnungUeberweisung_2.ToString(), "Dauerauftrag"));
                    if (Daten.HatLeben())
                    {
                        liste_zahlung.Add(new BT_AuswahlEintrag<string>(BT_ST_Zahlungsart.Gutschrift.ToString(), "Wiederanlage aus Versicherung"));
                    }
                }
                else
                {
                    liste_zahlung.Add(new BT_AuswahlEintrag<string>(BT_ST_Zahlungsart.Dauerauftrag_3.ToString(), "Dauerauftrag"));
                }
            }
            else if (lebProdukt != null && istZulagenRente && lebProdukt.GetZusatzVersicherungen().Count == 0 && lebProdukt.GetZulagenRenteHV().ZulagenDaten != null && lebProdukt.GetZulagenRenteHV().ZulagenDaten.AVWL == true
                    && lebProdukt.GetHauptVersicherung() != null && !lebProdukt.GetHauptVersicherung().IstBestattungsvorsorge() && !lebProdukt.GetHauptVersicherung().IstSterbegeld())
            {
                liste_zahlung.Clear();
                liste_zahlung.Add(new BT_AuswahlEintrag<string>(BT_ST_Zahlungsart.Gutschrift.ToString(), "Überweisung AVWL"));
                vorbelegungZahlweg = BT_ST_Zahlungsart.Gutschrift.ToString();
                if (TAA.Zahlungsart == BT_ST_Zahlungsart.Lastschrift_1)
                {
                    TAA.Zahlungsart = null; // aufgrund unterschiedlicher Zahlartenlisten muss umgestellt werden
                }

            }

            // UpdateNoetig is set because the method's later sections depend on the chosen
            // Zahlungsart.
            BT_ErfassungsfeldInfo<string> zahlweg = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Zahlweg",
                AuswahlListe = liste_zahlung,
                PflichtFeld = true,
                AnzeigeText = "Zahlweg",
                UpdateNoetig = true
            };

            // In a health-only application whose list ended up with exactly one entry, Lastschrift
            // is preselected and the field becomes display-only, so the user cannot change it.
            if (Antrag.Verkaufsprodukt.FirstOrDefault() != null && TAA.HatKranken() && !TAA.HatLeben() && liste_zahlung.Count == 1)
            {
                vorbelegungZahlweg = BT_ST_Zahlungsart.Lastschrift_1.ToString();
                zahlweg.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }
            // Binds the choice to TAA's Zahlungsart through the TAA getter and setter, with
            // vorbelegungZahlweg as the preselection.
            zahlweg.AddTo(zahlung, TAA, GetWertTAAObj, vorbelegungZahlweg, SetWertTAAObj);
            if (Antrag.IstKundenrechner())
            {
                // For Kundenrechner the field is attached first and then taken out of zahlung's
                // children again, so it does not appear in that form.
                zahlung.KindInfos.Remove(zahlweg);
            }

            // SEPA and account sections exist only for Lastschrift or an immediately starting
            // annuity; the annuity case alone brings in the payout account.
            if (TAA.Zahlungsart == BT_ST_Zahlungsart.Lastschrift_1 || Daten.HatSofortbeginnendeRente())
            {

                if (TAA.Zahlungsart == BT_ST_Zahlungsart.Lastschrift_1)
                {
                    // Adds the SEPA debit-account fields bound to the payer's account settled
                    // above.
                    AllgemeinOF.getSepaBankbindungsErfassungsfelder(zahlung, bankverbindung, _pruefen, false /*istbav*/);
                    // Kontoinhaberdaten
                    if (TAA is BT_Antrag && !TAA.IstVersicherungsnehmerBeitragszahler() && GetVersichertePersonen().All(vp => vp.PartnerID != TAA.GetBeitragszahler().PartnerID))
                    {
                        if (!istbav || !beitragszahler.IstArbeitgeber())
                        {
                            if (!TAA.IstKvAktion()) // abweichender Kontoinhaber für Beitragszahlung nicht möglich
                            {
                                var akont = new BT_ErfassungsfeldInfo {
                                                Schluessel = "KontoinhaberLabel",
                                                AnzeigeText = "Kontoinhaber",
                                                Kennzeichen = BT_Kennzeichen.AnzeigeFett
                                            };
                                zahlung.Add(akont);

                                // bav applications and legal entities get company address fields;
                                // other payers get personal fields, with beitragszahler cast to
                                // BT_Person.
                                if (istbav || beitragszahler is BT_JuristischePerson)
                                {
                                    AllgemeinOF.AddPartnerAnschriftErfassungsfeldInfo(beitragszahler, zahlung, true /*firma*/, false/*es muss der BZ sein*/, _pruefen, false/*VN*/);
                                }
                                else
                                {
                                    AllgemeinOF.AddPersonAnschriftErfassungsfeldInfo(beitragszahler as BT_Person, zahlung, true/*BZ*/, _pruefen);
                                }

                                // unsichbar, damit nicht vergessen wird, Daten zu prfen
                                var bzunsichtbar = BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufen("VnIstKontoinhaber", BT_Vergleich.Ungleich, "anderePerson",
                                                                                                        new[] { "AnredeTitel.Anrede", "AnredeTitel.Titel", "Vorname", "Nachname",
                                                                                                        "StrasseHausnummer.Strasse", "StrasseHausnummer.Hausnummer", "LandPlzOrt.Laenderkuerzel",
                                                                                                        "LandPlzOrt.PLZ", "LandPlzOrt.Ort" });
                                zahlung.AddBedingung(bzunsichtbar);
                            }
                        }
                    }
                }

                // Auszahlungskonto nur anzeigen bei SolaBetriebsrente
                if (Daten.HatSofortbeginnendeRente())
                {
                    BT_ErfassungsfeldInfo<bool?> auszahlungkontoidentisch;
                    if (TAA.Zahlungsart == BT_ST_Zahlungsart.Lastschrift_1)
                    {
                        // Only reached under Lastschrift, so the inner check is true and the field
                        // is bound to the payer with the value true.
                        auszahlungkontoidentisch = new BT_ErfassungsfeldInfo<bool?> {
                                                                                        Schluessel = "AuszahlungskontoIdentischJN",
                                                                                        PflichtFeld = true,
                                                                                        AnzeigeText = "Konto gilt auch für Auszahlungen",
                                                                                        UpdateNoetig = true,
                                                                                    };
                        bool ja;
                        if (TAA.Zahlungsart == BT_ST_Zahlungsart.Lastschrift_1)
                        {
                            ja = true;
                        }
                        else
                        {
                            ja = false;
                            auszahlungkontoidentisch.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                        }
                        auszahlungkontoidentisch.AddTo(zahlung, beitragszahler, GetWertPersonObj, ja, SetWertPersonObj);
                    }

                    // A separate payout account is shown when the debit account is not declared
                    // identical, or when no Lastschrift is chosen, which is the annuity-only case.
                    if (!AuszahlungskontoIdentisch(TAA) || TAA.Zahlungsart != BT_ST_Zahlungsart.Lastschrift_1)
                    {
                        // to assure, that there is a bankverbindung Versicherungsnehmer
                        if (bankverbindungVersicherungsnehmer == null)
                        {
                            // Creates a Kontoverbindung for the policyholder and fetches it
                            // through the same lookup, so the variable points at the entry the
                            // lookup returns.
                            VersicherungsNehmer.Bankverbindung.Add(new BT_Bankverbindung { Bankverbindung = BT_ST_TypDerBankverbindung.Kontoverbindung });
                            bankverbindungVersicherungsnehmer = VersicherungsNehmer.GetBankverbindung(BT_ST_TypDerBankverbindung.Kontoverbindung);
                        }

                        // die Erweiterung für SEPA
                        var bve = bankverbindungVersicherungsnehmer.Erweiterung as BT_BankverbindungErweiterung;
                        if (bve == null)
                        {
                            // A newly created SEPA extension starts with SEPAMandat true; an
                            // existing extension keeps its flag. The flag later controls the
                            // visibility of the BIC and bank name and whether the short-form IBAN
                            // is mandatory.
                            bankverbindungVersicherungsnehmer.Erweiterung = new BT_BankverbindungErweiterung();
                            bve = bankverbindungVersicherungsnehmer.Erweiterung as BT_BankverbindungErweiterung;
                            bve.SEPAMandat = true;
                        }

                        var kontoinhaber = new BT_ErfassungsfeldInfo { Schluessel = "AuszahlungenLabel", AnzeigeText = "Konto für Auszahlungen", Kennzeichen = BT_Kennzeichen.AnzeigeFett };
                        zahlung.Add(kontoinhaber);
                        // Outside Brille and Kundenrechner the IBAN is split into a country combo,
                        // preset to "DE", and a mandatory number field under one row; otherwise a
                        // single IBAN field is used.
                        if (!TAA.IstBrilleVersicherung() && !TAA.IstKundenrechner())
                        {
                            var akont = BT_ErfassungsfeldFabrik.InfoOberpunkt("ZeileIBANAuszahlung", "IBAN");
                            akont.Typ = BT_Typ.Iban;
                            zahlung.Add(akont);
                            var laenderkuerzelAuszahlung = BT_ErfassungsfeldFabrik.InfoComboBoxMitVorbelegung("IBANLandAuszahlung", "Land",
                                                                                                                BT_Auswahllisten.IBANLaenderListe, "DE", true, false);
                            laenderkuerzelAuszahlung.AddTo(akont, bankverbindungVersicherungsnehmer, GetWertBankverbindungObj, SetWertBankverbindungObj);
                            var bankverbindungAuszahlungIBAN = BT_ErfassungsfeldFabrik.InfoStringPflicht("IBANNummerAuszahlung", "IBAN");
                            {
                                bankverbindungAuszahlungIBAN.UpdateNoetig = true;// Felder mit IBAN Gruppierung muessen nach Neustart aktualisiert werden
                                {
                                    bankverbindungAuszahlungIBAN.Typ = BT_Typ.IbanNummer;
                                }
                                bankverbindungAuszahlungIBAN.AddTo(akont, bankverbindungVersicherungsnehmer, GetWertBankverbindungObj);
                                if (bankverbindungAuszahlungIBAN != null)
                                {
                                    // In the BiPRO gateway module the payout IBAN is made
                                    // optional.
                                    if (Daten.Modulname == Modul.Modul_BiPROGateway.ToString())
                                    {
                                        bankverbindungAuszahlungIBAN.PflichtFeld = false; // wenn Modul im BiProGateway, dann Fehler-Exception in beratungsprotokoll, da IBAN nicht gefüllt ist
                                    }
                                }
                            }
                            // A failed IBAN check marks the parent for expanding, so the faulty
                            // input is visible.
                            if (bankverbindungVersicherungsnehmer != null &&
                                !BT_Bankverbindungsmethoden.PrueftIBAN(bankverbindungVersicherungsnehmer, akont, _pruefen))
                            {
                                BT_BasisOF.setAufklappenKennzeichenFuerElternInfo(zahlung);
                            }
                        }
                        else
                        {
                            // kuzfassung, da in BV keine IBAN/Laendercode in Bankverbindung
                            var bankverbindungAuszahlungIBAN = new BT_ErfassungsfeldInfo<string>
                                                                   {
                                                                       Schluessel = "IBANAuszahlung",
                                                                       AnzeigeText = "IBAN",
                                                                       Max = BT_Basis.GetMaxFeldlaenge("IBAN", typeof(BT_Bankverbindung)),
                                                                       Min = BT_Basis.GetMinFeldlaenge("IBAN", typeof(BT_Bankverbindung)),
                                                                       Typ = BT_Typ.IbanNummer,
                                                                       PflichtFeld = true,
                                                                       UpdateNoetig = true
                                                                   };
                            // Adds the field length data to the single IBAN field.
                            BT_BasisOF.DatenpaareFuerFeldlaenge4Hinzufuegen(bankverbindungAuszahlungIBAN);
                            if (!istbav && !TAA.IstBrilleVersicherung() && !TAA.IstKundenrechner())
                            {
                                bankverbindungAuszahlungIBAN.Kennzeichen = BT_Kennzeichen.Unsichtbar;
                            }
                            if (bankverbindungVersicherungsnehmer != null)
                            {
                                if (!BT_Bankverbindungsmethoden.PrueftIBAN(bankverbindungVersicherungsnehmer, bankverbindungAuszahlungIBAN, _pruefen))
                                {
                                    BT_BasisOF.setAufklappenKennzeichenFuerElternInfo(zahlung);
                                }
                                bankverbindungAuszahlungIBAN.AddTo(zahlung, bankverbindungVersicherungsnehmer, GetWertBankverbindungObj, SetWertBankverbindungObj);
                                // Without a SEPA mandate the short-form IBAN is no longer
                                // mandatory.
                                if (bve != null && bve.SEPAMandat != true)
                                {
                                    bankverbindungAuszahlungIBAN.PflichtFeld = false;
                                }
                            }
                            // If an IBAN value exists and the technical data contain an
                            // "IBANErzeugen" entry, a hint asks the user to check the generated
                            // IBAN.
                            if (bankverbindungAuszahlungIBAN.Wert != null && TechnischeDaten.HatEintragMitSchluessel("IBANErzeugen"))
                            {
                                bankverbindungAuszahlungIBAN.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.IBAN_Eingabe_Overlay_Genutzt, "Bitte prüfen Sie die erzeugte IBAN und korrigieren sie gegebenenfalls."));
                            }
                        }
                        var bankverbindungAuszahlungBIC = new BT_ErfassungsfeldInfo<string>
                                                              {
                                                                  Schluessel = "BICAuszahlung",
                                                                  AnzeigeText = "BIC",
                                                                  Max = BT_Basis.GetMaxFeldlaenge("BIC", typeof(BT_Bankverbindung))
                                                              };
                        // bve is non-null at this point, because a missing extension was created
                        // above.
                        if (bve.SEPAMandat != true)
                        {
                            bankverbindungAuszahlungBIC.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                        }
                        // A filled BIC must have 8 or 11 characters. Example: a 10-character BIC
                        // gets an error message and the group is expanded, while an empty BIC is
                        // not checked.
                        if (!String.IsNullOrEmpty(bankverbindungVersicherungsnehmer.BIC) && bankverbindungVersicherungsnehmer.BIC.Count() != 8 && bankverbindungVersicherungsnehmer.BIC.Count() != 11)
                        {
                            bankverbindungAuszahlungBIC.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.DatenUngueltig, "BIC muss 8 oder 11 stellig sein!"));
                            BT_BasisOF.setAufklappenKennzeichenFuerElternInfo(zahlung);
                        }
                        // wenn Bankverbindung aus einem anderen EU-Land, dann ist BIC-Eingabe nicht optional
                        if (bve != null && !String.IsNullOrEmpty(bve.InternationaleIBAN))
                        {
                            bankverbindungAuszahlungBIC.PflichtFeld = true;
                        }
                        bankverbindungAuszahlungBIC.AddTo(zahlung, bankverbindungVersicherungsnehmer, GetWertBankverbindungObj);

                        // Builds a condition on BICAuszahlung: a comparison with the empty string
                        // AND-combined with a null check on its value. When the combined result is
                        // false, its AnweisungenFalse add "8" to the field's Kennzeichen through
                        // Addieren.
                        var uns = BT_BedingungFabrik.Min("BICAuszahlung", BT_Vergleich.Gleich, String.Empty, "BICAuszahlung", new[] { new Tuple<string, object>(null, "0") });
                        uns.AddBedingungen(BT_Verknuepfung.Und, new[] { new BT_EfiBedingung("BICAuszahlung", BT_Zugriff.Wert, BT_Vergleich.Gleich, null) });
                        uns.AnweisungenFalse.Add(new BT_Anweisung("BICAuszahlung", BT_Zugriff.Kennzeichen, BT_Methode.Addieren, "8"));
                        BT_DMSchnittstelleErweiterungen.AddBedingung(zahlung, uns);


                        var bankverbindungInstitut = new BT_ErfassungsfeldInfo<string>
                                                         {
                                                             Schluessel = "SEPAGeldinstitutAuszahlung",
                                                             AnzeigeText = "Geldinstitut",
                                                             Kennzeichen = BT_Kennzeichen.NurAnzeige
                                                         };
                        // The bank name is read-only and is hidden only when SEPAMandat is
                        // explicitly false; null keeps it visible.
                        if (bve.SEPAMandat == false)
                        {
                            bankverbindungInstitut.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                        }
                        bankverbindungInstitut.AddTo(zahlung, bankverbindungVersicherungsnehmer, GetWertBankverbindungObj);
                        // Kontoinhaber
                        editzahlungsart.Clear();
                        editzahlungsart.Add(new BT_AuswahlEintrag<string>("Versicherungsnehmer", "Versicherungsnehmer"));
                        editzahlungsart.Add(new BT_AuswahlEintrag<string>("anderePerson", "andere Person"));
                        var zahlweg2 = new BT_ErfassungsfeldInfo<string>
                        {
                            Schluessel = "VNistKontoinhaberAuszahlung",
                            AnzeigeText = "Kontoinhaber ist",
                            AuswahlListe = editzahlungsart,
                            PflichtFeld = true
                        };
                        // The holder choice defaults to "Versicherungsnehmer".
                        zahlweg2.AddTo(zahlung, TAA, GetWertTAAObj, "Versicherungsnehmer", SetWertTAAObj);
                        //Kontoinhaber
                        var kontoinhaber2 = new BT_ErfassungsfeldInfo<string>
                        {
                            Schluessel = "KontoinhaberAuszahlung",
                            AnzeigeText = "Kontoinhaber",
                            PflichtFeld = true,
                            Max = BT_Basis.GetMaxFeldlaenge("Kontoinhaber", typeof(BT_Bankverbindung))
                        };
                        // The free-text holder starts hidden while the account has no
                        // Kontoinhaber. The condition registered next, tied to "anderePerson" on
                        // VNistKontoinhaberAuszahlung, covers this field for the other-person
                        // choice.
                        if (bankverbindungVersicherungsnehmer.Kontoinhaber == null)
                        {
                            kontoinhaber2.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                        }
                        kontoinhaber2.AddTo(zahlung, bankverbindungVersicherungsnehmer, GetWertBankverbindungObj);
                        BT_DMSchnittstelleErweiterungen.AddBedingung(zahlung, BT_BedingungFabrik.DelUnsichtbarPflichtfeld("VNistKontoinhaberAuszahlung", BT_Vergleich.Gleich, "anderePerson", "KontoinhaberAuszahlung"));
                    }

                }

                if (TAA.Zahlungsart == BT_ST_Zahlungsart.Lastschrift_1)
                {
                    // The IBAN/BIC generation button belongs only to the debit case, not to the
                    // annuity-only payout account.
                    zahlung.Add(BT_BasisOF.GetButtonZeile("ButtonErzeugenIbanBic", "IBAN/BIC erzeugen", null, BT_Kennzeichen.Button));
                }
            }
            else if (TAA.Zahlungsart == BT_ST_Zahlungsart.Gutschrift && !istZulagenRente && !istVWL)
            {
                var vsnr = new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "Versicherungsnummer",
                    Max = BT_Basis.GetMaxFeldlaenge("Versicherungsscheinnummer", typeof(BT_Vertragsnummer)),
                    AnzeigeText = "Versicherungs-Nr."
                };
                if (TAA.Zahlungsart != BT_ST_Zahlungsart.Gutschrift)
                {
                    vsnr.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }
                vsnr.AddTo(zahlung, TAA, GetWertTAAObj);
                var gesamtbeitrag = new BT_ErfassungsfeldInfo<decimal?> {
                    Schluessel = "Gesamtbeitrag",
                    AnzeigeText = "Gesamtbeitrag/Betrag",
                    Einheit = "EUR",
                    Kennzeichen = BT_Kennzeichen.NurAnzeige,
                    Min = new decimal(min)
                };
                if (TAA.Zahlungsart != BT_ST_Zahlungsart.Gutschrift)
                {
                    gesamtbeitrag.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }
                // Gesamtbeitrag is display-only with the 1 EUR minimum from the start of the
                // method.
                gesamtbeitrag.AddTo(zahlung, TAA, GetWertTAAObj, null, SetWertTAAObj);
                // Ties the visibility and mandatory state of both fields to the Zahlweg choice
                // being Gutschrift.
                zahlung.AddBedingung(BT_BedingungFabrik.DelUnsichtbarPflichtfeld("Zahlweg", BT_Vergleich.Gleich, BT_ST_Zahlungsart.Gutschrift.ToString(), new[] { "Versicherungsnummer", "Gesamtbeitrag" }));
            }

            // geldwäscherelevante Daten abfragen, wenn Leben
            bool istBestattung = istbav && TAA.GetLebenProdukte().Any(lp => lp.IstPensionszusage());
            // GWG data are needed for life business unless every negated term holds. Example: a
            // Lastschrift paid by the policyholder whose contribution is not too high makes all
            // terms true, so the block is skipped. RechnungUeberweisung_2 outside VWL, or
            // Dauerauftrag_3, makes one term false and the block runs. Gutschrift with
            // Zulagenrente, or VWL transfer, with a net contribution above 40 also triggers it;
            // the main insurance is only read in that case, thanks to short-circuiting.
            if (Daten.HatLeben() &&
                !((TAA.Zahlungsart != BT_ST_Zahlungsart.RechnungUeberweisung_2 || istVWL) &&
                  (TAA.Zahlungsart != BT_ST_Zahlungsart.Dauerauftrag_3) &&
                  ((TAA.Zahlungsart != BT_ST_Zahlungsart.Lastschrift_1) || !(Daten is BT_Antrag) || TAA.IstVersicherungsnehmerBeitragszahler() || (istbav && TAA.GetBeitragszahler().IstArbeitgeber())) &&
                  !(((TAA.Zahlungsart == BT_ST_Zahlungsart.Gutschrift && istZulagenRente) || (istVWL && TAA.Zahlungsart == BT_ST_Zahlungsart.RechnungUeberweisung_2)) &&
                    lebProdukt.GetHauptVersicherung().GetBeitrag(BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02).FirstOrDefault() > 40) &&
                  !zuHoeheBeitragzuIdentifizierung()))
            {
                // GWG-Pflichtangaben - mindestens VN-Name + Ausweisdokument müssen vorhanden sein
                BT_Person vn_ = TAA.GetVersicherungsnehmer() as BT_Person;
                BT_ErfassungsfeldInfo ufIdentifizierung = null;
                if (!istbav || istBestattung)
                {
                    // The group key carries the payment type's name. For example, Lastschrift_1
                    // gives "GruppeIdentifizierungLastschrift_1", and a null Zahlungsart gives
                    // "GruppeIdentifizierung".
                    ufIdentifizierung = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeIdentifizierung" + (TAA.Zahlungsart == null ? String.Empty : TAA.Zahlungsart.ToString()), "Identifizierung GWG");
                    // The group stays in zahlung but is hidden for a policyholder-paid Lastschrift
                    // within the contribution limit, or for a plain Gutschrift.
                    if (TAA.IstVersicherungsnehmerBeitragszahler() &&
                        TAA.Zahlungsart == BT_ST_Zahlungsart.Lastschrift_1 &&
                        !zuHoeheBeitragzuIdentifizierung())
                    {
                        ufIdentifizierung.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                    }
                    else
                    {
                        if (TAA.Zahlungsart == BT_ST_Zahlungsart.Gutschrift && !istZulagenRente && !istVWL)
                        {
                            ufIdentifizierung.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                        }
                    }
                    zahlung.Add(ufIdentifizierung);
                }

                // Zu Beginn vn-Daten ermitteln
                if (vn_ != null && ufIdentifizierung != null && !(ufIdentifizierung.HatKennzeichen(BT_Kennzeichen.Unsichtbar)))
                {
                    var vn_labeln = new BT_ErfassungsfeldInfo<string>();
                    vn_labeln.Schluessel = "Versicherungsnehmerdaten";
                    vn_labeln.AnzeigeText = "Versicherungsnehmer";
                    vn_labeln.Kennzeichen = BT_Kennzeichen.NurAnzeige;
                    vn_labeln.Typ = BT_Typ.Label;
                    // The label text is first name, a space, last name, then ", geb. " and the
                    // birth date in its string form.
                    vn_labeln.Wert = vn_.Vorname + " " + vn_.Name + ", geb. " + vn_.Geburtsdatum_Datum;
                    vn_labeln.AddTo(ufIdentifizierung);

                    var ausstellenderausweisTyp = new BT_ErfassungsfeldInfo<string>
                    {
                        Schluessel = "Ausweistyp",
                        AuswahlListe = BT_Auswahllisten.AusweisTyp,
                        AnzeigeText = "Ausweisdokument",
                        PflichtFeld = true
                    };
                    ausstellenderausweisTyp.AddTo(ufIdentifizierung, vn_, GetWertPersonObj);

                    var ausweisnummer = new BT_ErfassungsfeldInfo<string>
                    {
                        Schluessel = "Ausweisnummer",
                        Max = BT_Basis.GetMaxFeldlaenge("Ausweisnummer", typeof(BT_Ausweis)),
                        Min = "5",
                        AnzeigeText = "Ausweisnummer",
                        PflichtFeld = true
                    };
                    ausweisnummer.AddTo(ufIdentifizierung, vn_, GetWertPersonObj);

                    var ausstellendebehoerde = new BT_ErfassungsfeldInfo<string>
                    {
                        Schluessel = "AusweisBehoerde",
                        Max = BT_Basis.GetMaxFeldlaenge("AusstellendeBehoerde", typeof(BT_Ausweis)),
                        AnzeigeText = "Ausstellende Behörde",
                        PflichtFeld = true
                    };
                    ausstellendebehoerde.AddTo(ufIdentifizierung, vn_, GetWertPersonObj);


                    // The expiry date has today as its lower bound, so the ID must be valid on the
                    // day of entry.
                    var ausweisgueltig = new BT_ErfassungsfeldInfo<DateTime?> {Schluessel = "AusweisGueltigBis", AnzeigeText = "Ausweis gültig bis", Min = DateTime.Today, PflichtFeld = true};
                    ausweisgueltig.AddTo(ufIdentifizierung, vn_, GetWertPersonObj);
                }
                else if (istBestattung)
                {
                    // Felder zu juristischer Person
                    var partnerJurVN = vn_ ?? TAA.GetVersicherungsnehmer();
                    // Three mandatory yes/no fields on the policyholder record the submitted form
                    // and the register and founding documents.
                    var regeldaten = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("L300_002", "Formular L300_002");
                    regeldaten.AddTo(ufIdentifizierung, partnerJurVN, GetWertPersonObj);
                    var auszugRegister = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("GeldwaescheRegister", "Auszug aus dem Handels-, Genossenschafts-, o. ä. amtliches Register/Verzeichnis");
                    auszugRegister.AddTo(ufIdentifizierung, partnerJurVN, GetWertPersonObj);
                    var gruenDokumente = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("GeldwaescheGruendungsdokumenten", "Auszug aus den Gründungsdokumenten");
                    gruenDokumente.AddTo(ufIdentifizierung, partnerJurVN, GetWertPersonObj);
                }
            }

            // liste contains only the zahlung group; every field built above is attached below it.
            return liste;
        }
    }
}
