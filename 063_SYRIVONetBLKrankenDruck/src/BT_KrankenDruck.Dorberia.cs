/*
 * Builds the ordered print blocks (BT_DruckInfo) for two kinds of health-insurance application
 * forms and appends them to the shared m_variantenListe, which the report later renders in list
 * order. Each block names a text module pattern, a variant number in the report, spacing and group
 * flags, and optionally a list of variable values. One path writes per-person blocks with numbered
 * field names, followed by a tariff total block. Another writes logos, a heading and five labelled
 * groups (broker, company, employee, contract, payment). Methods that reuse the werteListe and
 * varWert fields start a new list before filling it, so blocks built earlier keep their own
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;

namespace SYRIVO.Net.BL.KrankenDruck
{
    /// <summary>
    /// Druckspezifische Algorithmen für die KV
    /// </summary>
    public partial class BT_KrankenDruck : BT_KrankenBasis
    {
        /// <summary>
        /// Writes all person blocks first and the tariff/total/start block after them, even though
        /// the tariff block is built first. Only the policyholder (VN_ID) goes to the front,
        /// whether as an insured person or, if absent, as policyholder alone. If Verkaufsprodukt is
        /// null, only the policyholder block is written, and only when VersicherungsNehmerAlsPerson
        /// is not null.
        /// </summary>
        private void SchreibeAntragstellerDatenDorberia()
        {
            // Set when the policyholder was found among the insured persons, so the fallback
            // further down does not write a second block for the same person.
            bool auchVPGeschrieben = false;
            var vpInfoListe = new List<BT_DruckInfo>();
            var gesundheitsFragenInfoListe = new List<BT_DruckInfo>();

            BT_Verkaufsprodukt produkt = Verkaufsprodukt;
            if (null != produkt)
            {
                #region Tarif/gesamt + Beginn
                // This writes to the shared werteListe field, which ErzeugePersonendatenDorberia
                // replaces later. The block below keeps this list because it was built with this
                // instance.
                werteListe = new List<BT_DruckVarWert>();
                // The null-coalescing keeps the value an empty string when the payment frequency
                // has no text.
                werteListe.Add(new BT_DruckVarWert("zahlweise", BT_EnumToString.Zahlweise(produkt.GetZahlweise()) ?? String.Empty));
                // Uses the current culture, so 1234.5 prints as "1,234.50" with English separators
                // or "1.234,50" with German ones.
                werteListe.Add(new BT_DruckVarWert("Gesamt", produkt.Get_BruttobeitragGemaessZahlweise().ToString("#,##0.00")));
                string beginn = String.Empty;
                // Short date in the current culture; with no start date the variable is left as an
                // empty string rather than null.
                if (produkt.Beginn_DateTime != null)
                    beginn = String.Format("{0:d}", (DateTime)produkt.Beginn_DateTime);
                werteListe.Add(new BT_DruckVarWert("beginn", beginn));
                // Collected in its own list so it can be appended after all person blocks,
                // whatever order they are built in.
                gesundheitsFragenInfoListe.Add(new BT_DruckInfo("BT008T002", werteListe) { VariantenNrInReport = 82, Abstand = BT_BausteinAbstand.HalberLeerBaustein });
                #endregion

                // Counts only persons actually printed, so numbering stays consecutive: if the
                // second of three products has no BT_Person partner, the printed numbers are 1 and
                // 2.
                int vpNr = 0;
                // Products without an insured person or without a tariff are skipped entirely and
                // do not advance the counter.
                foreach (BT_KrankenProdukt krankenprodukt in KrankenProdukte.Where(
                    kp => kp.VersichertePerson.OfType<BT_VersichertePerson>().Any()
                       && kp.Elementarprodukt.OfType<BT_Tarif>().Any()))
                {
                    // Only the first insured person of each product is printed; any further ones
                    // on the same product are ignored.
                    BT_VersichertePerson versichertePerson = krankenprodukt.VersichertePerson.OfType<BT_VersichertePerson>().First();
                    BT_Person person = HolePartner(versichertePerson.PartnerID) as BT_Person;
                    // A partner that is missing or not a natural person is skipped silently.
                    if (person != null)
                    {
                        vpNr++;
                        string vpNrText = vpNr.ToString();
                        // When the insured person is the policyholder, kundeVp is passed as true,
                        // so the heading says the person is both policyholder and insured, and the
                        // eyeglass block is written as well.
                        if (versichertePerson.PartnerID == VN_ID)
                        {
                            auchVPGeschrieben = true;
                            // Inserted at index 0 so the policyholder comes before the other
                            // insured persons, even when they were reached earlier in the loop.
                            vpInfoListe.InsertRange(0, ErzeugePersonendatenDorberia(person, vpNrText, true));
                        }
                        else
                        {
                            // Other insured persons keep the product order.
                            vpInfoListe.AddRange(ErzeugePersonendatenDorberia(person, vpNrText));
                        }
                    }
                }
            }

            // Also reached when Verkaufsprodukt is null, because the flag then stays false.
            if(!auchVPGeschrieben)
            {
                BT_Person vnperson = VersicherungsNehmerAlsPerson;
                // Uses "VN" as the number suffix, so the field names end in "_VN". kundeVp stays
                // false, which leaves the "vp" text empty and skips the eyeglass block for a
                // policyholder who is not insured.
                if(vnperson != null)
                    vpInfoListe.InsertRange(0, ErzeugePersonendatenDorberia(vnperson, "VN"));
            }

            // Person blocks go in before the tariff block, which is the final print order.
            if (vpInfoListe.Count > 0)
            {
                m_variantenListe.AddRange(vpInfoListe);
            }

            if (gesundheitsFragenInfoListe.Count > 0)
            {
                m_variantenListe.AddRange(gesundheitsFragenInfoListe);
            }

        }

        /// <summary>
        /// Returns the blocks for one person without touching m_variantenListe; the caller decides
        /// where to put them. For the policyholder the group is a heading block BT006T000, then the
        /// BT130T000 data block closing the group, plus BT132T000 when kundeVp is true. Any other
        /// person gets BT131T000 and BT132T000. Field names are the pattern, the field and the
        /// number joined, e.g. "BT131T000Nachname_2".
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugePersonendatenDorberia(BT_Person person, string vpNrText, bool kundeVp = false)
        {
            string muster;
            int variantenNr;

            List<BT_DruckInfo> infoListe = new List<BT_DruckInfo>();
            // Decided by partner ID, independent of kundeVp; the two flags together select which
            // blocks are written.
            bool versicherungsnehmerIstVp = person.PartnerID == VN_ID;
            // Replaces the shared field instead of clearing it, because blocks returned earlier
            // still hold a reference to the previous list.
            werteListe = new List<BT_DruckVarWert>();

            #region Überschrift
            // The heading block carries no values. It opens a group that the data block below
            // closes.
            if (versicherungsnehmerIstVp)
            {
                infoListe.Add(new BT_DruckInfo("BT006T000")
                    {
                        VariantenNrInReport = 60,
                        Abstand = BT_BausteinAbstand.HalberLeerBaustein,
                        ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true
                    });
                muster = "BT130T000";
                variantenNr = 1300;
                // Only the policyholder data block has the "vp" variable. It is empty when the
                // policyholder is not also an insured person.
                werteListe.Add(new BT_DruckVarWert("vp", kundeVp ? "sowie Versicherte Person (VP)" : String.Empty));
            }
            else
            {
                // Non-policyholder persons get no heading block and no "vp" variable.
                muster = "BT131T000";
                variantenNr = 1310;
            }
            #endregion

            #region Baustein XXXT000
            // varWert is a field, not a local; each assignment creates a new object, so values
            // already added to the list are not affected.
            varWert = new BT_DruckVarWert("Nachname", Feldinhalt(person.Name))
            {
                FeldName = String.Format("{0}Nachname_{1}", muster, vpNrText)
            };
            werteListe.Add(varWert);

            varWert = new BT_DruckVarWert("Vorname", Feldinhalt(person.Vorname))
            {
                FeldName = String.Format("{0}Vorname_{1}", muster, vpNrText)
            };
            werteListe.Add(varWert);

            // Stays null when the gender is unknown, so both checkboxes below get null instead of
            // 0.
            int? chkGeschlecht = null;
            if(person.Geschlecht != null)
                chkGeschlecht = person.Geschlecht == BT_ST_Geschlecht.Maennlich_1 ? 1 : 0;
            // Male gives mann 1 and frau 0; female gives mann 0 and frau 1; any other set value
            // gives 0 for both. Both checkboxes share one field name, geschlecht_N.
            varWert = new BT_DruckVarWert("mann", chkGeschlecht)
            {
                FeldName = String.Format("{0}geschlecht_{1}", muster, vpNrText),
                Checkbox = true
            };
            werteListe.Add(varWert);

            // When the gender is null, this is skipped and chkGeschlecht keeps the null from
            // above.
            if(person.Geschlecht != null)
                chkGeschlecht = person.Geschlecht == BT_ST_Geschlecht.Weiblich_2 ? 1 : 0;
            varWert = new BT_DruckVarWert("frau", chkGeschlecht)
            {
                FeldName = String.Format("{0}geschlecht_{1}", muster, vpNrText),
                Checkbox = true
            };
            werteListe.Add(varWert);

            varWert = new BT_DruckVarWert("GebDat", Feldinhalt(person.Geburtsdatum_Datum))
            {
                FeldName = String.Format("{0}GebDat_{1}", muster, vpNrText)
            };
            werteListe.Add(varWert);

            varWert = new BT_DruckVarWert("Titel", Feldinhalt(person.Titel))
            {
                FeldName = String.Format("{0}Titel_{1}", muster, vpNrText)
            };
            werteListe.Add(varWert);

            varWert = new BT_DruckVarWert("Strasse", Feldinhalt(person.StrasseMitHausnummer()))
            {
                FeldName = String.Format("{0}Strasse_{1}", muster, vpNrText)
            };
            werteListe.Add(varWert);

            varWert = new BT_DruckVarWert("Ort", Feldinhalt(person.LKZ_PLZMitOrt()))
            {
                FeldName = String.Format("{0}Ort_{1}", muster, vpNrText)
            };
            werteListe.Add(varWert);


            // Phone numbers and e-mail are written only for the policyholder.
            if (versicherungsnehmerIstVp)
            {
                varWert = new BT_DruckVarWert("Telefon1", Feldinhalt(person.Telefon1()))
                {
                    FeldName = String.Format("{0}Telefon1_{1}", muster, vpNrText)
                };
                werteListe.Add(varWert);

                varWert = new BT_DruckVarWert("Telefon2", Feldinhalt(person.Telefon2()))
                {
                    FeldName = String.Format("{0}Telefon2_{1}", muster, vpNrText)
                };
                werteListe.Add(varWert);

                varWert = new BT_DruckVarWert("EMail", Feldinhalt(person.EMail()))
                {
                    FeldName = String.Format("{0}EMail_{1}", muster, vpNrText)
                };
                werteListe.Add(varWert);
            }

            // Built on the list filled above; the next region assigns a new list to werteListe, so
            // this block keeps its own values.
            BT_DruckInfo info =
                new BT_DruckInfo(muster, werteListe)
                    {
                        VariantenNrInReport = variantenNr,
                        Abstand = BT_BausteinAbstand.GarKeinBaustein
                    };
            // Closes the group opened by the BT006T000 heading; a non-policyholder block is not
            // part of a group.
            if (versicherungsnehmerIstVp)
            {
                info.AnGruppeAnhaengen = true;
                info.LetzterBausteinInGruppe = true;
            }
            infoListe.Add(info);
            #endregion

            #region Baustein bei neuer Person XXXT000
            // Skipped only for a policyholder who is not an insured person, i.e. the "VN" fallback
            // and any call with kundeVp false.
            if (!versicherungsnehmerIstVp || kundeVp)
            {
                // New list so the data block above keeps its values.
                werteListe = new List<BT_DruckVarWert>();

                // Only the first BT_Partnerdaten entry is read; a missing entry or a blank frame
                // number gives null.
                BT_Partnerdaten pd = person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                varWert = new BT_DruckVarWert("Brillengestellnummer",
                    pd != null && !String.IsNullOrWhiteSpace(pd.Brillengestellnummer) ? pd.Brillengestellnummer : null)
                {
                    FeldName = String.Format("{0}Brillengestellnummer_{1}", muster, vpNrText)
                };
                werteListe.Add(varWert);

                // Formatted with two decimals in the current culture, e.g. -1.5 becomes "-1.50";
                // missing health data or a missing value gives null.
                varWert = new BT_DruckVarWert("DioptrienRechts",
                    person.Gesundheitsdaten == null || person.Gesundheitsdaten.DioptrienRechts == null
                        ? null
                        : person.Gesundheitsdaten.DioptrienRechts.Value.ToString("#0.00"))
                {
                    FeldName = String.Format("{0}DioptrienRechts_{1}", muster, vpNrText)
                };
                werteListe.Add(varWert);

                varWert = new BT_DruckVarWert("DioptrienLinks", 
                    person.Gesundheitsdaten == null || person.Gesundheitsdaten.DioptrienLinks == null
                        ? null
                        : person.Gesundheitsdaten.DioptrienLinks.Value.ToString("#0.00"))
                {
                    FeldName = String.Format("{0}DioptrienLinks_{1}", muster, vpNrText)
                };
                werteListe.Add(varWert);

                // Uses the shared BT132T000 pattern for both policyholder and other persons; only
                // the field names carry the person's pattern and number.
                infoListe.Add(new BT_DruckInfo("BT132T000", werteListe)
                    {
                              VariantenNrInReport = 1320,
                              Abstand = BT_BausteinAbstand.HalberExtraLeerBaustein
                });
            }
            #endregion
            return infoListe;
        }
        
        /// <summary>
        /// Adds three fixed notice blocks without values; the first one starts on a new page.
        /// </summary>
        private void SchreibeWichtigeHinweiseDorberia()
        {
            m_variantenListe.Add(new BT_DruckInfo("BT102T005")
            {
                VariantenNrInReport = 1025,
                Abstand = BT_BausteinAbstand.HalberExtraLeerBaustein,
                BausteinAufNeuerSeite = true
            });
            m_variantenListe.Add(new BT_DruckInfo("BT111T000")
            {
                VariantenNrInReport = 1110,
                Abstand = BT_BausteinAbstand.LeerBaustein
            });

            m_variantenListe.Add(new BT_DruckInfo("BT112T000")
            {
                VariantenNrInReport = 1120,
                Abstand = BT_BausteinAbstand.WieEinLeerBaustein
            });
        }

        /// <summary>
        /// Order of the AddRange calls is the print order: broker, company, employee, contract
        /// data, then payment. Each group starts with its own BT002T000 heading.
        /// </summary>
        private void AntragZentatorBkv()
        {
            // Logos(false) comes first, ahead of the form heading.
            m_variantenListe.Add(Logos(false));

            BT_DruckVarWert varWert = new BT_DruckVarWert("überschrift", "Aufnahme in die betriebliche Krankenversicherung");
            m_variantenListe.Add(new BT_DruckInfo("BT001T000", new List<BT_DruckVarWert>() { varWert })
            {
                // Sets the text module file for this form. The later blocks have no ElmevexName of
                // their own.
                ElmevexName = "BT_Kranken_Zentator.elmevex",
                VariantenNrInReport = 10
            });

            m_variantenListe.AddRange(ErzeugeVermittlerdaten());
            m_variantenListe.AddRange(ErzeugeFirmendaten());
            m_variantenListe.AddRange(ErzeugePersonendaten());
            m_variantenListe.AddRange(ErzeugeVertragsdaten());
            m_variantenListe.AddRange(ErzeugeZahlwegZahlweise());
        }

        /// <summary>
        /// Reads the employer of the first insured person. An empty BT_JuristischePerson stands in
        /// when no employer is found, so every row is still printed, with empty values.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugeFirmendaten()
        {
            var infoListe = new List<BT_DruckInfo>();
            BT_DruckInfo info;

            List<BT_DruckVarWert> werteListe = new List<BT_DruckVarWert>() { new BT_DruckVarWert("überschrift", "Firma") };
            // Group heading shared by all five groups; only the "überschrift" text differs between
            // them.
            infoListe.Add(new BT_DruckInfo("BT002T000", werteListe) { VariantenNrInReport = 20, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.HalberLeerBaustein });

            // An empty BT_Person stands in when there are no insured persons. Its PartnerID is
            // then what GetArbeitgeber receives.
            BT_Person person = GetVersichertePersonen().OfType<BT_Person>().FirstOrDefault() ?? new BT_Person();
            BT_Partner firma = Daten.GetArbeitgeber(person.PartnerID).OfType<BT_Partner>().FirstOrDefault();
            if(null == firma) firma = new BT_JuristischePerson();

            // Each Add also assigns info, so after the last row info points to the block that must
            // close the group. Only the first row passes GarKeinBaustein; the others use
            // ErzeugeZeile's default spacing.
            infoListe.Add(info = ErzeugeZeile("Gruppenversicherungsnummer", firma.Gruppenvertragspartner == null ? null : firma.Gruppenvertragspartner.Gruppenvertragsnummer, BT_BausteinAbstand.GarKeinBaustein));
            infoListe.Add(info = ErzeugeZeile("Firmenname", firma.NamensString(false)));
            infoListe.Add(info = ErzeugeZeile("Straße, Hausnummer", firma.StrasseMitHausnummer()));
            infoListe.Add(info = ErzeugeZeile("Postleitzahl, Ort", firma.PLZMitOrt()));
            // Marks the last row (Postleitzahl, Ort) as the end of the group opened by the
            // heading.
            info.LetzterBausteinInGruppe = true;

            return infoListe;
        }

        /// <summary>
        /// Payment method and frequency fall back to null when Antrag or Verkaufsprodukt is
        /// missing. Bank data comes from the contributor's primary bank account.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugeZahlwegZahlweise()
        {
            var infoListe = new List<BT_DruckInfo>();
            BT_DruckInfo info;

            List<BT_DruckVarWert> werteListe = new List<BT_DruckVarWert>() { new BT_DruckVarWert("überschrift", "Zahlweg/-weise") };
            infoListe.Add(new BT_DruckInfo("BT002T000", werteListe) { VariantenNrInReport = 20, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.HalberLeerBaustein });

            infoListe.Add(info = ErzeugeZeile("Zahlweg", BT_EnumToString.Zahlweg(Antrag == null ? null : Antrag.Zahlungsart), BT_BausteinAbstand.GarKeinBaustein));
            infoListe.Add(info = ErzeugeZeile("Zahlweise", BT_EnumToString.Zahlweise(Verkaufsprodukt == null ? null : Verkaufsprodukt.GetZahlweise())));

            BT_Bankverbindung bankverbindung = null;
            if (Beitragszahler != null)
            {
                // With no contributor, bankverbindung stays null and Institut is null; IBAN gets
                // whatever Util.IBAN returns for null.
                bankverbindung = Beitragszahler.GetBankverbindung(BT_ST_TypDerBankverbindung.primaer);
            }

            infoListe.Add(info = ErzeugeZeile("Institut", bankverbindung == null ? null : bankverbindung.Institut));
            infoListe.Add(info = ErzeugeZeile("IBAN", Util.IBAN(bankverbindung)));
            // Only a legal-entity contributor prints "Firma"; a natural person and a missing
            // contributor both print "Arbeitnehmer".
            infoListe.Add(info = ErzeugeZeile("Kontoinhaber", Beitragszahler is BT_JuristischePerson ? "Firma" : "Arbeitnehmer"));

            info.LetzterBausteinInGruppe = true;

            return infoListe;
        }

        /// <summary>
        /// Reads contract data for the first insured person. An empty BT_KrankenProdukt stands in,
        /// so the tariff row prints without a name when no product is found.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugeVertragsdaten()
        {
            var infoListe = new List<BT_DruckInfo>();
            BT_DruckInfo info;

            List<BT_DruckVarWert> werteListe = new List<BT_DruckVarWert>() { new BT_DruckVarWert("überschrift", "Versicherungstechnische Daten") };
            infoListe.Add(new BT_DruckInfo("BT002T000", werteListe) { VariantenNrInReport = 20, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.HalberLeerBaustein });

            BT_Person person = GetVersichertePersonen().OfType<BT_Person>().FirstOrDefault() ?? new BT_Person();
            // HoleKrankenProdukt returning null gives the empty product instead.
            BT_KrankenProdukt produkt = HoleKrankenProdukt(person) ?? new BT_KrankenProdukt();

            string beginn = null;
            if (Verkaufsprodukt != null)
            {
                if (Verkaufsprodukt.Beginn_DateTime != null)
                {
                    beginn = String.Format("{0:d}", (DateTime)Verkaufsprodukt.Beginn_DateTime);
                }
            }
            // Short date in the current culture; null when there is no product or no start date.
            infoListe.Add(info = ErzeugeZeile("Versicherungsbeginn", beginn, BT_BausteinAbstand.GarKeinBaustein));
            // A "/" in a custom format is the culture's date separator, so en-US fixes it as a
            // slash. The output is two-digit month, slash, four-digit year, whatever the current
            // culture.
            infoListe.Add(info = ErzeugeZeile("Meldeliste für Monat", Antrag == null || Antrag.Erstelldatum_DateTime == null
                ? null
                : Antrag.Erstelldatum_DateTime.Value.ToString("MM/yyyy", CultureInfo.GetCultureInfo("en-US"))
                ));
            infoListe.Add(info = ErzeugeZeile("Meldedatum", Antragsdatum()));
            infoListe.Add(info = ErzeugeZeile("Tarife", produkt.Bezeichnung));

            info.LetzterBausteinInGruppe = true;
            return infoListe;
        }

        /// <summary>
        /// Prints the first insured person, or an empty BT_Person when there is none, so all rows
        /// appear with empty values instead of being omitted.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugePersonendaten()
        {
            var infoListe = new List<BT_DruckInfo>();
            BT_DruckInfo info;

            List<BT_DruckVarWert> werteListe = new List<BT_DruckVarWert>() { new BT_DruckVarWert("überschrift", "Arbeitnehmer/Versicherte Person") };
            infoListe.Add(new BT_DruckInfo("BT002T000", werteListe) { VariantenNrInReport = 20, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.HalberLeerBaustein });

            // Only the first insured person is printed, even when the application has several.
            BT_Person person = GetVersichertePersonen().OfType<BT_Person>().FirstOrDefault() ?? new BT_Person();

            infoListe.Add(info = ErzeugeZeile("Pos.", person.Ordnungsnummer, BT_BausteinAbstand.GarKeinBaustein));
            infoListe.Add(info = ErzeugeZeile("Anrede", BT_EnumToString.Anrede(person.Anrede)));
            infoListe.Add(info = ErzeugeZeile("Titel", person.Titel));
            infoListe.Add(info = ErzeugeZeile("Vorname", person.Vorname));
            infoListe.Add(info = ErzeugeZeile("Nachname", person.Name));

            // GetStrassenAdresse is called twice: once for the null check and once to read the
            // address suffix.
            infoListe.Add(info = ErzeugeZeile("Adresszusatz", person.GetStrassenAdresse() == null ? null : person.GetStrassenAdresse().Adresszusatz));

            infoListe.Add(info = ErzeugeZeile("Straße, Hausnummer", person.StrasseMitHausnummer()));
            infoListe.Add(info = ErzeugeZeile("Postleitzahl, Ort", person.PLZMitOrt()));

            infoListe.Add(info = ErzeugeZeile("Geburtsdatum", person.Geburtsdatum_Datum));

            // An empty BT_Berufstaetigkeit stands in, so Firmeneintritt and Personalnummer print
            // empty instead of failing on null.
            BT_Berufstaetigkeit berufstaetigkeit = person.Berufstaetigkeit ?? new BT_Berufstaetigkeit();

            infoListe.Add(info = ErzeugeZeile("Firmeneintritt", berufstaetigkeit.Betriebseintritt_Datum));
            infoListe.Add(info = ErzeugeZeile("Personalnummer", berufstaetigkeit.Personalnummer));

            info.LetzterBausteinInGruppe = true;

            return infoListe;
        }

        /// <summary>
        /// Prints the current broker or an empty BT_Vermittler. Betreuungsstelle is null when no
        /// branch data is present.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugeVermittlerdaten()
        {
            var infoListe = new List<BT_DruckInfo>();
            BT_DruckInfo info;
            List<BT_DruckVarWert> werteListe = new List<BT_DruckVarWert>() { new BT_DruckVarWert("überschrift", "Vermittler") };
            infoListe.Add(new BT_DruckInfo("BT002T000", werteListe) { VariantenNrInReport = 20, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.HalberLeerBaustein });

            BT_Vermittler vermittler = AktuellerVermittlerAlsVermittler() ?? new BT_Vermittler();

            infoListe.Add(info = ErzeugeZeile("Abschlussstelle", vermittler.VermittlernummerVU, BT_BausteinAbstand.GarKeinBaustein));
            infoListe.Add(info = ErzeugeZeile("Betreuungsstelle", vermittler.Niederlassungsdaten == null ? null : vermittler.Niederlassungsdaten.Betreuung));

            // The Betreuungsstelle row closes the broker group.
            info.LetzterBausteinInGruppe = true;

            return infoListe;
        }
    }
}
