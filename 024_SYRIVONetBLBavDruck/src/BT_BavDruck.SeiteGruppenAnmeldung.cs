/*
 * Builds the printed group registration form for a company pension product by appending print
 * variants to m_variantenListe, in the order they are to be printed. It first appends the logo
 * forms and builds a combined place-and-date string from the application. It then picks a
 * first-page list template by product type and fills its variables from the employer, the
 * intermediary, the payment method, the payer's bank account and the tariff settings. Next come a
 * second page, one registration list per customer, and a signature page. The shared field _vp, the
 * helper m_lebenDruck and the accumulated m_variantenListe are the state this method reads and
 * extends.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenDruck;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

#endregion

namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : BT_BavBasis
    {
        #region GestaltungAnmeldung
        

        /// <summary>
        /// Nachdruck/Formular externer Kunde
        /// </summary>
        private void SeiteGruppenAnmeldung()
        {
            // Allgemeine Druckformulare anhängen
            AllgemeinDruckFormulare.AnhaengenLogos(BavProdukt(), ref m_variantenListe, Daten.Vermittler, false, false, false, false);

            // The application supplies the place, the date and the payment method used below; rsp
            // at the payment section is this same object.
            var antrag = TAA as BT_Antrag;

            // ort becomes "place, dd.MM.yyyy" when both parts exist, only the place or only the
            // formatted date when one is missing, and stays empty when neither exists; an empty
            // ort later turns OrtDatum into a blank field.
            var ort = "";
            if (!String.IsNullOrWhiteSpace(antrag.Antragsort))
            {
                ort = antrag.Antragsort;
            }
            if (antrag.Antragsdatum_DateTime.HasValue)
            {
                if (!String.IsNullOrWhiteSpace(ort))
                {
                    // The separator is added only when a place is already present, so a date-only
                    // value has no leading comma.
                    ort += ", ";
                }
                // The same dd.MM.yyyy format is used again for AntragDat, so both fields print the
                // date identically.
                ort += antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy");
            }

            #region Gruppenanmeldung absenden

            // _vp is a field, so a value set before this call is kept and only a missing one falls
            // back to the insured person.
            if (_vp == null)
            {
                _vp = VersichertePerson;
            }
            // Only the first employer linked to that partner is used; its long name fills
            // FirmenName further down.
            var arbeitgeber = TAA.GetArbeitgeber(_vp.PartnerID).FirstOrDefault();

            // Lebendes Produkt - falls vorhanden
            BT_Produkt lebendoProd = null;
            // The first product of the first further TAA acts as the linked life product; whether
            // it exists changes the first-page template, the source of RueckdeckVariante and
            // KalkZins, the second page and the signature template.
            if (TAA.WeitereTAAs != null && TAA.WeitereTAAs.Count > 0)
            {
                // When WeitereTAAs is null or empty, lebendoProd stays null and every later branch
                // takes its no-life-product path.
                lebendoProd = TAA.WeitereTAAs.FirstOrDefault().GetErstesLebenProdukt();
            }

            BT_DruckInfo drVariantenProtokoll;
            // The list template and its report number follow the product type: pension promise
            // outsourcing uses 400 or the ListPF_01 layout, support fund uses 300, and all other
            // products use 200. All of them share the group offer elmevex file.
            if (BavProdukt().IstAuslagerungPensionszusage())
            {
                // Outsourcing with a linked life product reuses a support-fund style layout
                // (ListUK_11, report number 400), while outsourcing without one uses the ListPF
                // layout family.
                if (lebendoProd != null)
                {
                    drVariantenProtokoll = new BT_DruckInfo("ListUK_11")
                    {
                        VariantenNrInReport = 400,
                        Abstand = BT_BausteinAbstand.keinVorher1Nachher,
                        ElmevexName = "BT_BavGruppenangebot.elmevex"
                    };

                }
                else
                {
                    // Report number 500 belongs to the same family as ListPF_02 (501) and
                    // ListPF_04 (503), which are added later for this same case.
                    drVariantenProtokoll = new BT_DruckInfo("ListPF_01")
                    {
                        VariantenNrInReport = 500,
                        Abstand = BT_BausteinAbstand.keinVorher1Nachher,
                        ElmevexName = "BT_BavGruppenangebot.elmevex"
                    };
                }
            }
            else if (BavProdukt().IstUnterstuetzungskasse())
            {
                // Support fund products use the 300 series; ListUK_02 (301) and ListUK_04 (303)
                // follow later.
                drVariantenProtokoll = new BT_DruckInfo("ListUK_01")
                {
                    VariantenNrInReport = 300,
                    Abstand = BT_BausteinAbstand.keinVorher1Nachher,
                    ElmevexName = "BT_BavGruppenangebot.elmevex"
                };
            }
            else
            {
                // Every other product type, such as direct insurance or pension fund, gets the
                // ListDV series, continued by ListDV_02 (201) and ListDV_03 (202).
                drVariantenProtokoll = new BT_DruckInfo("ListDV_01")
                {
                    VariantenNrInReport = 200,
                    Abstand = BT_BausteinAbstand.keinVorher1Nachher,
                    ElmevexName = "BT_BavGruppenangebot.elmevex"
                };
            }
            

            // Gruppenvarianten-Protokol
            if (string.IsNullOrWhiteSpace(arbeitgeber.GetNameLang()))
            {
                // When the employer has no long name, the empty value is flagged
                // FormularfeldBleiben with width 820 instead of printing nothing; the same
                // pattern, with varying widths, is used for every optional blank below.
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("FirmenName", "")
                        {
                            FormularfeldBleiben = true,
                            FeldBreite = 820
                        });
            }
            else
            {
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("FirmenName", arbeitgeber.GetNameLang()));
            }
            
            // Company number and collection are always printed as blank kept fields of width 410,
            // whatever the data holds.
            drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("FirmenNr", "")
            {
                FormularfeldBleiben = true, 
                FeldBreite = 410
            });
            drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Einzug", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 410
            });
            // VNummer is always empty and, unlike the fields around it, carries no
            // FormularfeldBleiben flag.
            drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("VNummer", ""));
            if (antrag.Antragsdatum_DateTime.HasValue)
            {
                // Example: an application with a date prints that date as dd.MM.yyyy; without one
                // AntragDat is an empty string with no kept field.
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("AntragDat", antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
            }
            else
            {
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("AntragDat", ""));
            }

            // All four agency fields come from the first entry of Daten.Vermittler and its
            // Niederlassungsdaten; if the list is null, its first entry is null or it has no
            // branch data, the else branch prints all four as blank kept fields of width 520.
            if (Daten.Vermittler != null && Daten.Vermittler.FirstOrDefault() != null &&
                Daten.Vermittler.FirstOrDefault().Niederlassungsdaten != null)
            {
                // IsNullOrEmpty is used here, so a whitespace-only intermediary number is printed
                // as it stands rather than becoming a blank kept field.
                if (String.IsNullOrEmpty(Daten.Vermittler.FirstOrDefault().VermittlernummerVU))
                {
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Abschluss", "")
                    {
                        FeldBreite = 520,
                        FormularfeldBleiben = true
                    });
                }
                else
                {
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Abschluss",
                                                                             Daten.Vermittler.FirstOrDefault().
                                                                                   VermittlernummerVU));
                }

                // Inkasso, Betreuung and Auswerter each follow the same rule independently: a null
                // or empty value becomes a 520-wide blank kept field, anything else is printed.
                if (String.IsNullOrEmpty(Daten.Vermittler.FirstOrDefault().Niederlassungsdaten.Inkasso))
                {
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Inkasso", "")
                    {
                        FeldBreite = 520,
                        FormularfeldBleiben = true
                    });
                }
                else
                {
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Inkasso",
                                                                             Daten.Vermittler.FirstOrDefault().
                                                                                   Niederlassungsdaten.Inkasso));
                }

                if (String.IsNullOrEmpty(Daten.Vermittler.FirstOrDefault().Niederlassungsdaten.Betreuung))
                {
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Betreuung", "")
                    {
                        FeldBreite = 520,
                        FormularfeldBleiben = true
                    });
                }
                else
                {
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Betreuung",
                                                                             Daten.Vermittler.FirstOrDefault()
                                                                                   .Niederlassungsdaten.Betreuung));
                }

                if (String.IsNullOrEmpty(Daten.Vermittler.FirstOrDefault().Niederlassungsdaten.Auswerter))
                {
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Auswerter", "")
                    {
                        FeldBreite = 520,
                        FormularfeldBleiben = true
                    });
                }
                else
                {
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Auswerter",
                                                                             Daten.Vermittler.FirstOrDefault().
                                                                                   Niederlassungsdaten.Auswerter));
                }
            }
            else
            {
                // This branch adds the same four variable names as the branch above, so the
                // template receives Abschluss, Inkasso, Betreuung and Auswerter in every case.
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Abschluss", "")
                {
                    FeldBreite = 520,
                    FormularfeldBleiben = true
                });
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Inkasso", "")
                {
                    FeldBreite = 520,
                    FormularfeldBleiben = true
                });
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Betreuung", "")
                {
                    FeldBreite = 520,
                    FormularfeldBleiben = true
                });
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Auswerter", "")
                {
                    FeldBreite = 520,
                    FormularfeldBleiben = true
                });
            }
            // Both agency name fields are always blank kept fields of width 410; no data is looked
            // up for them.
            drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("AgenturNameAbschluss", "")
                            {
                                FeldBreite = 410, 
                                FormularfeldBleiben = true
                            });
            drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("AgenturNameBetreuung", "")
            {
                FeldBreite = 410, 
                FormularfeldBleiben = true
            });

            // The e-mail comes from Daten.GetVermittler(), not from the Daten.Vermittler list used
            // for the agency fields; only the first partner is considered.
            var liste = Daten.GetVermittler();
            BT_Partner vermittler = null;
            if (liste.Count > 0)
            {
                vermittler = liste[0];
            }

            // A missing partner or a blank e-mail gives a blank kept field of width 1370, the
            // widest field on this page.
            if ((vermittler != null) && !String.IsNullOrWhiteSpace(vermittler.EMail()))
            {
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Email-Abschluss", vermittler.EMail()));
            }
            else
            {
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Email-Abschluss", "")
                                            {
                                                FormularfeldBleiben = true,
                                                FeldBreite = 1370
                                            });
            }

            // The four payment variables are always added together: two checkboxes (1 ticked, 0
            // unticked) and the two text fields Zahlweg and Lastschrift.
            var rsp = antrag;
            if (rsp != null && rsp.Zahlungsart != null)
            {
                // Direct debit with mandate ticks only KLastschrift and prints EEV in both text
                // fields.
                if (rsp.Zahlungsart == BT_ST_Zahlungsart.DirektzahlungMitErmaechtigung)
                {
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("KLastschrift", 1) { Checkbox = true });
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("KDauerauftrag", 0) { Checkbox = true });
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Zahlweg", "EEV"));
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Lastschrift", "EEV"));
                }
                else if (rsp.Zahlungsart == BT_ST_Zahlungsart.UeberweisungPerSEPA)
                {
                    // SEPA transfer leaves both boxes unticked and turns both text fields into
                    // blank 520-wide kept fields.
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("KLastschrift", 0) { Checkbox = true });
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("KDauerauftrag", 0) { Checkbox = true });
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Zahlweg", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 520
                    });
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Lastschrift", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 520
                    });
                }
                else
                {
                    // Any other non-null payment method ticks KDauerauftrag and prints Überweisung
                    // in both text fields.
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("KLastschrift", 0) { Checkbox = true });
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("KDauerauftrag", 1) { Checkbox = true });
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Zahlweg", "Überweisung"));
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Lastschrift", "Überweisung"));
                }

            }
            else
            {
                // With no payment method, the checkboxes are also flagged FormularfeldBleiben,
                // which only happens in this branch.
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("KLastschrift", 0) { Checkbox = true, FormularfeldBleiben = true });
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("KDauerauftrag", 0) { Checkbox = true, FormularfeldBleiben = true });
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Zahlweg", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 520
                });
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Lastschrift", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 520
                });
            }

            // bankverbindung holds the payer's account of type Kontoverbindung; it stays null when
            // there is no payer or no matching partner.
            BT_Bankverbindung bankverbindung = null;
            // rsp.Beitragszahler is dereferenced without a check on rsp, so this line expects the
            // application cast to have succeeded.
            var _zahlendePerson = rsp.Beitragszahler;
            if(_zahlendePerson != null)
            {
                if (VersicherungsNehmer != null && 
                    _zahlendePerson.PartnerID == VersicherungsNehmer.PartnerID)
                {
                     // When the payer is the policyholder, the account comes directly from
                     // VersicherungsNehmer without searching PartnerListe.
                     bankverbindung = VersicherungsNehmer.GetBankverbindung(BT_ST_TypDerBankverbindung.Kontoverbindung);   
                }
                else
                {
                // Every partner with the payer's PartnerID is visited and each one overwrites
                // bankverbindung, so with several matches the last one in PartnerListe decides.
                foreach (var partner1 in PartnerListe.Where(p => p.PartnerID == _zahlendePerson.PartnerID))
                {
                    bankverbindung = partner1.GetBankverbindung(BT_ST_TypDerBankverbindung.Kontoverbindung);
                }
            }
            }
           
            if (bankverbindung != null)
            {
                // Bank code and account number are each checked separately: blank gives a 530-wide
                // kept field, otherwise the stored text is printed.
                if (string.IsNullOrWhiteSpace(bankverbindung.Bankleitzahl))
                {
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("BLZ", "")
                                        {
                                            FeldBreite = 530, 
                                            FormularfeldBleiben = true
                                        });
                }
                else
                {
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("BLZ", bankverbindung.Bankleitzahl));
                }

                if (string.IsNullOrWhiteSpace(bankverbindung.Kontonummer))
                {
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Konto", "")
                        {
                            FeldBreite = 530,
                            FormularfeldBleiben = true
                        });
                }
                else
                {
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Konto", bankverbindung.Kontonummer));
                }

                // The institute becomes a blank kept field only when both institute and account
                // number are blank. Example: institute null with an account number present prints
                // an empty value without a kept field; a whitespace institute with an account
                // number is printed as it stands.
                if (string.IsNullOrWhiteSpace(bankverbindung.Institut) && string.IsNullOrWhiteSpace(bankverbindung.Kontonummer))
                {
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Institut", "")
                    {
                        FeldBreite = 530,
                        FormularfeldBleiben = true
                    });
                }
                else if (bankverbindung.Institut != null)
                {
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Institut", bankverbindung.Institut));
                }
                else
                {
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Institut", ""));
                }
            }
            else
            {
                // Without a bank account, all three bank fields are 530-wide blank kept fields,
                // matching the widths used in the per-field cases above.
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("BLZ", "")
                    {
                        FeldBreite = 530,
                        FormularfeldBleiben = true
                    });
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Konto", "")
                    {
                        FeldBreite = 530,
                        FormularfeldBleiben = true
                    });
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Institut", "")
                    {
                        FeldBreite = 530,
                        FormularfeldBleiben = true
                    });
            }

            // BavDurchfuehrungswegText(true) supplies the implementation-path text, and the
            // product's Bezeichnung supplies Tarif.
            drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Durchfuehrungsweg",
                                                                     BavProdukt().BavDurchfuehrungswegText(true)));
            drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Tarif",
                                                                     BavProdukt().Bezeichnung));
           

            // lebenInfo is built once and shared by the surplus text, the fund name and the
            // lifecycle check below.
            var lebenInfo = new BT_FondsInfo(BavProdukt(), AktuellerBenutzer);

            string tarifbeschreibungStr1 = null;
            string tarifbeschreibungStr2 = null;
            string gewinnangabenStr = null;
            // GetTarifbeschreibung fills three out strings, but only the first is printed on this
            // page; the second description and the profit details are not used here.
            m_lebenDruck.GetTarifbeschreibung(BavProdukt(), out tarifbeschreibungStr1,
                                              out tarifbeschreibungStr2,
                                              out gewinnangabenStr);
            drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung1", tarifbeschreibungStr1));
            
            // Dynamik
            if (BavProdukt().GetGarantierteRentenDynamik() > 0m)
            {
                // A guaranteed pension dynamic above zero is printed with one decimal in the
                // current culture, so 2 prints as 2,0 under a German culture; a null or zero
                // dynamic fails the check and prints empty.
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("GarRentensteigerung", BavProdukt().GetGarantierteRentenDynamik().GetValueOrDefault().ToString("N1")));
            }
            else
            {
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("GarRentensteigerung", ""));
            }

            // Rentengarantiezeit
            if (BavElementarProdukt().IstRentengarantiezeitErlaubt())
            {
                // When a guarantee period is allowed but not set, the null result falls back to 0
                // and prints "0"; when it is not allowed, RGZ is empty.
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("RGZ", (BavElementarProdukt().GetRentengarantiezeitInJahren() ?? 0).ToString()));
            }
            else
            {
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("RGZ", ""));
            }

            // The desired payment frequency is converted to its display text by
            // BT_EnumToString.Zahlweise.
            drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("ZW", BT_EnumToString.Zahlweise(BavProdukt().GewuenschteZahlungsweise)));
            if (lebendoProd != null)
            {
                // With a linked life product, the reinsurance variant and the calculation rate
                // come from that product, and the boolean arguments are swapped compared with the
                // else branch.
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("RueckdeckVariante", LiefereVariableBT014_Z7(lebendoProd, false)));
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("KalkZins", LiefereKalkulationszins(lebendoProd, true)));
            }
            else
            {
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("RueckdeckVariante", LiefereVariableBT014_Z7(BavProdukt(), true)));
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("KalkZins", LiefereKalkulationszins(BavProdukt(), false)));
            }            

            // UebHV describes surplus use before benefits start and needs the product, the
            // elementary product and lebenInfo; UebNachRB covers use after the pension starts and
            // needs only the elementary product.
            drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("UebHV", UeberschussVerwendungVorLeistungAsString(BavProdukt(), BavElementarProdukt(), lebenInfo)));
            drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("UebNachRB", UeberschussVerwendungNachLeistungAsString(BavElementarProdukt())));

            // Investmentanlage
            if (BavElementarProdukt().IstFondsgebunden() || BavElementarProdukt().HatInvestBonus())
            {
                // The fund name is printed for fund-linked products and also for products with an
                // investment bonus; otherwise Investmentanlage is empty.
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Investmentanlage",
                                                                         FondsBezeichnung(BavProdukt(), BavElementarProdukt(), lebenInfo)));
            }
            else
            {
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Investmentanlage", ""));
            }
            // Text Garantiefonds
            if (BavElementarProdukt().HatSicherungskonzept())
            {
                // The guarantee fund text is produced only for elementary products with a safety
                // concept; otherwise Garantiefonds is empty.
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Garantiefonds", BT_GarantiefondsInfo.GetDrucktext(BavElementarProdukt())));
            }
            else
            {
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Garantiefonds", ""));
            }
            // Wertsicherung
            if (BavElementarProdukt().IstWertsicherungErlaubt())
            {
                // The value-protection level is printed as the whole number returned by
                // getWertsicherungGanzzahl when value protection is allowed; otherwise the field
                // is empty.
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Wertsicherung",
                                                                         BavElementarProdukt().getWertsicherungGanzzahl().
                                                                               ToString()));
            }
            else
            {
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Wertsicherung", ""));
            }

            // Lifecycle
            if (BT_AblaufmanagementInfo.LifeCycleErlaubt(BavProdukt(), lebenInfo, AktuellerBenutzer))
            {
                // LifeCycle has three states: Ja or Nein when the lifecycle option is allowed for
                // this product, user and lebenInfo, and empty when it is not.
                if (BavElementarProdukt().IstLifeCycleModell())
                {
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("LifeCycle", "Ja"));
                }
                else
                {
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("LifeCycle", "Nein"));
                }
            }
            else
            {
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("LifeCycle", ""));
            }

            // Rebalancing
            if (BT_LebenBasis.RebalancingErlaubt(BavProdukt()))
            {
                // Rebalancing follows the same three-state rule as LifeCycle, with its permission
                // checked on the product alone.
                if (BavElementarProdukt().IstRebalancing())
                {
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Rebalancing", "Ja"));
                }
                else
                {
                    drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Rebalancing", "Nein"));
                }
            }
            else
            {
                drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Rebalancing", ""));
            }

            // RentenModus and Status are always empty on this page.
            drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("RentenModus", ""));
            // Endalter is printed with its default ToString formatting.
            drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Endalter", BavElementarProdukt().Endalter.ToString()));
            drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("Status", ""));
            // The two BT000 text variables are taken directly from the life print helper for the
            // current product.
            drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("BT000_A28",
                m_lebenDruck.LiefereTextVariableBt000_A28(BavProdukt())));
            drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("BT000_A27",
                m_lebenDruck.LiefereTextVariableBt000_A27(BavProdukt())));
                                                                     

            // anspruchAn is a suffix for the vesting text; it stays empty unless one of the cases
            // below applies.
            string anspruchAn = "";
            if (BavProdukt().IstArbeitgeberfinanzierteBav())
            {
                // Vesting is read from the first sales product only; if Create returns null, the
                // employer-funded case leaves the suffix empty.
                var verfallbarkeit = BT_VerfallbarkeitInfo.Create(TAA.Verkaufsprodukt.FirstOrDefault());
                if (verfallbarkeit != null)
                {
                    if (verfallbarkeit.VertraglichUnverfallbar)
                    {
                        // Outsourcing products use short "; ..." suffixes, and other products use
                        // long " / ..." sentences that mention pledging the reinsurance to the
                        // employee.
                        if (BavProdukt().IstAuslagerungPensionszusage())
                        {
                            anspruchAn = "; vertraglich unverfallbar";
                        }
                        else
                        {
                            anspruchAn = " / vertraglich unverfallbarer Anspruch des Arbeitnehmers/der Arbeitnehmerin ab Beginn mit Verpfändung der Rückdeckungsversicherung an den Arbeitnehmer/die Arbeitnehmerin";
                        }
                    }
                    else
                    {
                        if (BavProdukt().IstAuslagerungPensionszusage())
                        {
                            anspruchAn = "; gesetzlich unverfallbar";
                        }
                        else
                        {
                            anspruchAn = " / gesetzlich unverfallbarer Anspruch des Arbeitnehmers/der Arbeitnehmerin";
                        }
                    }
                }
               
            }
            else if (BavProdukt().IstEntgeltumwandlungBav())
            {
                // For salary conversion, outsourcing products get no suffix and all others get the
                // unconditional vesting sentence.
                if (!BavProdukt().IstAuslagerungPensionszusage())
                {
                    anspruchAn = " / unverfallbarer Anspruch des Arbeitnehmers/der Arbeitnehmerin ab Beginn mit Verpfändung der Rückdeckungsversicherung an den Arbeitnehmer/die Arbeitnehmerin";
                }
            }
            
            drVariantenProtokoll.VariablenListe.Add(new BT_DruckVarWert("AnspruchAN", anspruchAn));
                                                                     
            // The first page is added only after all its variables are set; from here on
            // drVariantenProtokoll is reused for the next page objects.
            m_variantenListe.Add(drVariantenProtokoll);

            // The support fund check comes first, so outsourcing with a linked life product also
            // gets ListUK_02, and ListPF_02 is only reached for outsourcing without one.
            if (BavProdukt().IstUnterstuetzungskasse() || lebendoProd != null)
            {
                
                drVariantenProtokoll = new BT_DruckInfo("ListUK_02")
                {
                    VariantenNrInReport = 301,
                    Abstand = BT_BausteinAbstand.bt1
                };
                m_variantenListe.Add(drVariantenProtokoll);
            }
            else if (BavProdukt().IstAuslagerungPensionszusage())
            {
                drVariantenProtokoll = new BT_DruckInfo("ListPF_02")
                {
                    VariantenNrInReport = 501,
                    Abstand = BT_BausteinAbstand.bt1
                };
                m_variantenListe.Add(drVariantenProtokoll);
            }
            else
            {
                
                // The DV second page uses the extended print info, so rows and columns can be
                // removed from the table template; column 1 is always removed.
                var drVariantenProtokollErweitert = new BT_DruckInfoErweitert("ListDV_02")
                                                        {
                                                            VariantenNrInReport = 201,
                                                            Abstand = BT_BausteinAbstand.bt1,
                                                            ZusatzInfo = BT_BausteinZusatzInfo.UseBaTBClassic
                                                        };
                if (BavProdukt().IstDirektversicherung() || BavProdukt().IstPensionskasse())
                {
                    // Direct insurance and pension fund remove rows 6 and 3; all other DV-type
                    // products remove rows 5 and 2.
                    drVariantenProtokollErweitert.AddDeleteZeile(6, 1);
                    drVariantenProtokollErweitert.AddDeleteZeile(3, 1);
                    drVariantenProtokollErweitert.AddDeleteSpalte(1, 1);
                }
                else
                {
                    drVariantenProtokollErweitert.AddDeleteZeile(5, 1);
                    drVariantenProtokollErweitert.AddDeleteZeile(2, 1);
                    drVariantenProtokollErweitert.AddDeleteSpalte(1, 1);
                }
                m_variantenListe.Add(drVariantenProtokollErweitert);
            }

            // Kunden
            var kunden = new BT_HilfsklasseSerienangebot(TAA);

            // ErstelleListenAnmeldung receives nr by ref and must advance it on each call,
            // otherwise this loop never ends; with zero customers no list pages are added.
            if (kunden != null &&
                kunden.AnzahlKunden > 0)
            {
                int nr = 0;

                while (nr < kunden.AnzahlKunden)
                {
                    ErstelleListenAnmeldung(ref nr, kunden, BavProdukt(), lebendoProd);
                }
            }

            // Unterschriftenliste
            if (BavProdukt().IstUnterstuetzungskasse() || BavProdukt().IstAuslagerungPensionszusage())
            {
                // Only support fund and outsourcing products get this grouped signature page, and
                // this branch ends with a return, so the Dax and ListDV_03 pages below are only
                // added for other products.
                BT_DruckInfoGruppen drVariantenGruppe;

                if (BavProdukt().IstAuslagerungPensionszusage())
                {
                    // Outsourcing with a linked life product again uses the UK layout (ListUK_14,
                    // 403); without one it uses ListPF_04 (503).
                    if (lebendoProd != null)
                    {
                        drVariantenGruppe = new BT_DruckInfoGruppen("ListUK_14")
                        {
                            VariantenNrInReport = 403,
                            Abstand = BT_BausteinAbstand.bt1
                        };
                    }
                    else
                    {
                        drVariantenGruppe = new BT_DruckInfoGruppen("ListPF_04")
                        {
                            VariantenNrInReport = 503,
                            Abstand = BT_BausteinAbstand.bt1
                        };
                    }
                }
                else
                {
                    drVariantenGruppe = new BT_DruckInfoGruppen("ListUK_04")
                    {
                        VariantenNrInReport = 303,
                        Abstand = BT_BausteinAbstand.bt1
                    };
                }
                // The place-and-date string from the start is printed as is, or replaced by a
                // 780-wide blank kept field when it is empty.
                if (!String.IsNullOrWhiteSpace(ort))
                {
                    drVariantenGruppe.VariablenListe.Add(new BT_DruckVarWert("OrtDatum", ort));
                }
                else
                {
                    drVariantenGruppe.VariablenListe.Add(new BT_DruckVarWert("OrtDatum", "") { FormularfeldBleiben = true, FeldBreite = 780 });
                }

                // gibt es jemanden der nicht mehr PSV-relevant ist?
                bool istAktuellAlsoPSVRelevant = true;
                // The loop does not index with nr; it reads the customer at the current position,
                // then calls NaechsterKunde AnzahlKunden times. The position names must match
                // these three strings exactly, and one match is enough to clear the flag.
                for(int nr = 0;nr < kunden.AnzahlKunden;nr++)
                {
                    if(kunden.AktuellerKunde_StellungImBetrieb == "beherrschender GGF" || 
                        kunden.AktuellerKunde_StellungImBetrieb == "Nicht beherrschender GGF/Vorstand, nicht PSV-pflichtig" || 
                        kunden.AktuellerKunde_StellungImBetrieb == "Familienangehöriger, nicht PSV-pflichtig")
                    {
                        istAktuellAlsoPSVRelevant = false;
                    }
                    kunden.NaechsterKunde();
                }

                // The TabText block has no report number of its own; it is attached to the
                // signature group as an element rather than added to m_variantenListe.
                var drVariantenProtokollErweitert = new BT_DruckInfoErweitert("TabText")
                                                        {ZusatzInfo = BT_BausteinZusatzInfo.UseBaTBClassic};
                drVariantenProtokollErweitert.AddDeleteSpalte(1, 1);
                if(istAktuellAlsoPSVRelevant)
                {
                    // When every customer is PSV-relevant, four rows starting at row 0 are
                    // removed.
                    drVariantenProtokollErweitert.AddDeleteZeile(0, 4);
                }
                else
                {
                    if (BavElementarProdukt().IstDaxRente() && !BavProdukt().IstArbeitgeberfinanzierteBav())
                    {
                        // With non-PSV-relevant customers, a Dax pension that is not
                        // employer-funded removes only row 2; all other products remove rows 8 and
                        // 1.
                        drVariantenProtokollErweitert.AddDeleteZeile(2, 1);
                    }
                    else
                    {
                        drVariantenProtokollErweitert.AddDeleteZeile(8, 1);
                        drVariantenProtokollErweitert.AddDeleteZeile(1, 1);
                    }
                }
                drVariantenGruppe.AddGruppeelemente(drVariantenProtokollErweitert);

                m_variantenListe.Add(drVariantenGruppe);
                // Returning here prevents the DV signature page below from also being printed for
                // support fund and outsourcing products.
                return;
            }

            // The Dax page (205) is added only for Dax pensions that are not employer-funded, and
            // always before the DV signature page.
            if (BavElementarProdukt().IstDaxRente() && !BavProdukt().IstArbeitgeberfinanzierteBav())
            {
                drVariantenProtokoll = new BT_DruckInfo("ListDVDax")
                {
                    VariantenNrInReport = 205,
                    Abstand = BT_BausteinAbstand.bt1
                };
                m_variantenListe.Add(drVariantenProtokoll);
            }

            // The DV signature page (202) is the last variant added for products that are neither
            // support fund nor outsourcing.
            var drVariantenGruppeDV = new BT_DruckInfoErweitert("ListDV_03")
                                          {
                                              VariantenNrInReport = 202,
                                              Abstand = BT_BausteinAbstand.bt1,
                                              ZusatzInfo = BT_BausteinZusatzInfo.UseBaTBClassic
                                          };
            // OrtDatum follows the same rule as on the grouped signature page: the built
            // place-and-date string, or a 780-wide blank kept field.
            if (!String.IsNullOrWhiteSpace(ort))
            {
                drVariantenGruppeDV.VariablenListe.Add(new BT_DruckVarWert("OrtDatum", ort));
            }
            else
            {
                drVariantenGruppeDV.VariablenListe.Add(new BT_DruckVarWert("OrtDatum", "") { FormularfeldBleiben = true, FeldBreite = 780 });
            }
            // This is the final page appended on the DV path.
            m_variantenListe.Add(drVariantenGruppeDV);

            #endregion
        }
        #endregion

    }
}
