/*
 * Builds the print entries for a life-insurance cover letter and for an error page, and appends
 * them to the shared m_variantenListe, which the class's other print steps also fill. anschreiben
 * first appends logos, then a letter group whose variant depends on whether the product is bAV. It
 * fills that group's address, contact and salutation variables from the first agent and from the
 * policyholder or employer. It then adds a second entry holding the free text and the agency name.
 * Fehlerseite adds a page listing the document request identifiers, or a note when there is none.
 * Entries land in the list in call order.
 */
namespace SYRIVO.Net.BL.LebenDruck
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisDruck;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Druck;

    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Requires at least one agent in Daten.GetVermittler() and at least one entry in
        /// Daten.Dokumentanforderung, since the later steps use both without checking.
        /// </summary>
        public void anschreiben()
        {
            // Logos are added before the letter group, so they precede it in m_variantenListe.
            AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, this.Daten.Vermittler, true, false, false, false);
            BT_DruckInfoGruppen anschreiben;
            // A bAV product selects "0A0a.3a" with report variant 103; any other product selects
            // "0A0a.1a" with variant 100. Both use the same elmevex file.
            if (_hvProd.IstBav())
                anschreiben = new BT_DruckInfoGruppen("0A0a.3a")
                {
                    VariantenNrInReport = 103,
                    ZusatzInfo = BT_BausteinZusatzInfo.NutzeGlobaleBausteindatenUndELMEVEX,
                    ElmevexName = "BT_Leben_A.elmevex"
                };
            else
                anschreiben = new BT_DruckInfoGruppen("0A0a.1a")
                {
                    VariantenNrInReport = 100,
                    ZusatzInfo = BT_BausteinZusatzInfo.NutzeGlobaleBausteindatenUndELMEVEX,
                    ElmevexName = "BT_Leben_A.elmevex"
                };
            anschreiben.Abstand = BT_BausteinAbstand.NichtZurSeiteUmbrechen;
            List<BT_DruckVarWert> drVarWerte = new List<BT_DruckVarWert>();
            // zeile1 collects the agent's place for NLDOrt2, and zeile2 the one-line sender
            // address for NLDAdr.
            StringBuilder zeile1 = new StringBuilder();
            StringBuilder zeile2 = new StringBuilder();

            List<BT_Partner> vermittler = Daten.GetVermittler();
            BT_Partner agent = null;
            // Only the first agent in the list is used; any further agents are ignored.
            if (vermittler.Count > 0)
            {
                agent = vermittler[0];
            }

            if (agent != null)
            {
                // Only the Ort of the first address entry is taken.
                if (agent.Anschrift != null && agent.Anschrift.FirstOrDefault() != null)
                {
                    zeile1.Append(agent.Anschrift.FirstOrDefault().Ort);
                }

                // Falls back to the fixed head office line only when both name and postcode/place
                // are empty. If only the name is null, the composed address line is used.
                if (string.IsNullOrEmpty(agent.Name) && string.IsNullOrEmpty(agent.PLZMitOrt()))
                {
                    zeile2.Append("EVRIDEX 90334 Nürnberg");
                }
                else
                {
                    // An agent whose name contains the fixed head office name and whose place
                    // contains Nürnberg also gets the fixed head office line instead of a composed
                    // address.
                    if (agent.Name != null && agent.Name.Contains("EVRIDEX") && zeile1.ToString().Contains("Nürnberg"))
                    {
                        zeile2.Append("EVRIDEX 90334 Nürnberg");
                    }
                    else
                    {
                        // Composes name, Namenszusatz3 with no separator, then the comma-separated
                        // parts that are not blank. Example: Name "A", Namenszusatz3 null,
                        // Namenszusatz1 "B", Namenszusatz2 blank, street "C 1", PLZMitOrt "12345
                        // D" gives "A, B, C 1, 12345 D".
                        zeile2.Append(agent.Name);
                        zeile2.Append(agent.Namenszusatz3);
                        if (!string.IsNullOrWhiteSpace(agent.Namenszusatz1))
                        {
                            zeile2.Append(", ");
                            zeile2.Append(agent.Namenszusatz1);
                        }
                        if (!string.IsNullOrWhiteSpace(agent.Namenszusatz2))
                        {
                            zeile2.Append(", ");
                            zeile2.Append(agent.Namenszusatz2);
                        }
                        if (!string.IsNullOrEmpty(agent.StrasseMitHausnummer()))
                        {
                            zeile2.Append(", ");
                            zeile2.Append(agent.StrasseMitHausnummer());
                        }
                        if (!string.IsNullOrEmpty(agent.PLZMitOrt()))
                        {
                            zeile2.Append(", ");
                            zeile2.Append(agent.PLZMitOrt());
                        }
                    }
                }
            }
            
            // With no agent place found, NLDOrt2 defaults to "Nürnberg".
            drVarWerte.Add(!string.IsNullOrEmpty(zeile1.ToString()) ? new BT_DruckVarWert("NLDOrt2", zeile1.ToString()) : new BT_DruckVarWert("NLDOrt2", "Nürnberg"));

            BT_DruckInfoErweitert blockNld1 = new BT_DruckInfoErweitert("BlockNLD1") { ZusatzInfo = BT_BausteinZusatzInfo.NutzeBausteindaten };
            drVarWerte.Add(new BT_DruckVarWert("NLDName1", agent.NamensString(true)));
            // A blank Namenszusatz2 removes row 3 of BlockNLD1, and a blank Namenszusatz1 removes
            // row 2. Note the crossed numbering: Namenszusatz2 fills NLDName3 and Namenszusatz1
            // fills NLDName2.
            if (string.IsNullOrWhiteSpace(agent.Namenszusatz2))
            {
                blockNld1.AddDeleteZeile(3, 1);
            }
            else
            {
                drVarWerte.Add(new BT_DruckVarWert("NLDName3", agent.Namenszusatz2));
            }

            if (string.IsNullOrWhiteSpace(agent.Namenszusatz1))
            {
                blockNld1.AddDeleteZeile(2, 1);
            }
            else
            {
                drVarWerte.Add(new BT_DruckVarWert("NLDName2", agent.Namenszusatz1));
            }
            drVarWerte.Add(new BT_DruckVarWert("NLDStrasse", agent.StrasseMitHausnummer()));
            drVarWerte.Add(new BT_DruckVarWert("NLDOrt", agent.PLZMitOrt()));
            drVarWerte.Add(new BT_DruckVarWert("NLDAdr", zeile2.ToString()));
            anschreiben.AddGruppeelemente(blockNld1);



            BT_DruckInfoErweitert blockNld2 = new BT_DruckInfoErweitert("BlockNLD2") { ZusatzInfo = BT_BausteinZusatzInfo.NutzeBausteindaten };
            // In BlockNLD2, row 0 is phone, row 1 is fax and row 2 is mail. A row is removed when
            // its value is empty, and the checks run from row 2 down to row 0.
            if (!string.IsNullOrEmpty(agent.EMail()))
            {
                drVarWerte.Add(new BT_DruckVarWert("NLDMail", "E-Mail " + agent.EMail()));
            }
            else
            {
                blockNld2.AddDeleteZeile(2, 1);
            }

            if (!string.IsNullOrEmpty(agent.Fax()))
            {
                drVarWerte.Add(new BT_DruckVarWert("NLDFax", "Fax " + agent.Fax()));
            }
            else
            {
                blockNld2.AddDeleteZeile(1, 1);
            }

            if (!string.IsNullOrEmpty(agent.Telefon1()))
            {
                drVarWerte.Add(new BT_DruckVarWert("NLDTel", "Tel. " + agent.Telefon1()));
            }
            else
            {
                blockNld2.AddDeleteZeile(0, 1);
            }
            anschreiben.AddGruppeelemente(blockNld2);
            // The greeting starts as "Sehr geehrte" and gets a suffix. Example: a Herr_1 person
            // with Titel "Dr." and Name "X" gives "Sehr geehrter Herr Dr. X,". Other person
            // salutations insert the enum text after a space.
            StringBuilder hilfNameDrVarWert = new StringBuilder();
            hilfNameDrVarWert.Append("Sehr geehrte");

            // For an Unterstützungskasse the address fields come from the first employer of
            // insuredPerson, and the greeting is the generic form. No Anrede variable is set in
            // this branch.
            if (_hvProd.IstUnterstuetzungskasse())
            {
                hilfNameDrVarWert.Append(" Damen und Herren,");
                BT_Partner arbeitgeber = TAA.GetArbeitgeber(insuredPerson.PartnerID).FirstOrDefault();
                drVarWerte.Add(new BT_DruckVarWert("Name", arbeitgeber.GetNameLang()));
                drVarWerte.Add(new BT_DruckVarWert("Strasse", arbeitgeber.StrasseMitHausnummer()));
                drVarWerte.Add(new BT_DruckVarWert("Ort", arbeitgeber.LKZ_PLZMitOrt()));
            }
            else
            {
                if (VersicherungsNehmer != null)
                {
                    // Companies (Firma_3) get the generic greeting, and so does any policyholder
                    // that is not a BT_Person.
                    if (VersicherungsNehmer.Anrede == BT_ST_Anredeschluessel.Firma_3)
                    {
                        hilfNameDrVarWert.Append(" Damen und Herren,");
                    }
                    else
                    {
                        BT_Person person = VersicherungsNehmer as BT_Person;
                        if (person != null)
                        {
                            if (person.Anrede == BT_ST_Anredeschluessel.Herr_1)
                            {
                                hilfNameDrVarWert.Append("r Herr ");
                            }
                            else
                            {
                                hilfNameDrVarWert.Append(" ");
                                hilfNameDrVarWert.Append(BT_EnumToString.Anrede(person.Anrede));
                                hilfNameDrVarWert.Append(" ");
                            }
                            
                            if (!string.IsNullOrEmpty(person.Titel))
                            {
                                hilfNameDrVarWert.Append(person.Titel);
                                hilfNameDrVarWert.Append(" ");
                            }
                            
                            hilfNameDrVarWert.Append(person.Name);
                            hilfNameDrVarWert.Append(",");
                        }
                        else
                        {
                            hilfNameDrVarWert.Append(" Damen und Herren,");
                        }
                    }

                    // The address block uses "Herrn" for Herr_1 and the enum text otherwise. This
                    // also runs for companies, unlike the greeting.
                    drVarWerte.Add((VersicherungsNehmer.Anrede == BT_ST_Anredeschluessel.Herr_1) ? new BT_DruckVarWert("Anrede", "Herrn") : new BT_DruckVarWert("Anrede", BT_EnumToString.Anrede(VersicherungsNehmer.Anrede)));
                    drVarWerte.Add(new BT_DruckVarWert("Name", VersicherungsNehmer.NamensString(true)));
                    drVarWerte.Add(new BT_DruckVarWert("Strasse", VersicherungsNehmer.StrasseMitHausnummer()));
                    drVarWerte.Add(new BT_DruckVarWert("Ort", VersicherungsNehmer.LKZ_PLZMitOrt()));
                }
                else
                {
                    // Without a policyholder, the address variables are still supplied, as empty
                    // strings.
                    drVarWerte.Add(new BT_DruckVarWert("Anrede", ""));
                    drVarWerte.Add(new BT_DruckVarWert("Name", ""));
                    drVarWerte.Add(new BT_DruckVarWert("Strasse", ""));
                    drVarWerte.Add(new BT_DruckVarWert("Ort", ""));
                    hilfNameDrVarWert.Append(" Damen und Herren,");
                }
            }
            drVarWerte.Add(new BT_DruckVarWert("Anrede2", hilfNameDrVarWert.ToString()));
            // Keeps only today's date part, printed as two-digit day and month with a four-digit
            // year, separated by dots.
            DateTime datum = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            drVarWerte.Add(new BT_DruckVarWert("Datum", datum.ToString("dd.MM.yyyy")));
            drVarWerte.Add(new BT_DruckVarWert("BT000_Z0", LiefereTextVariableBt000_Z0(_hvProd, null)));
            anschreiben.VariablenListe = drVarWerte;
            m_variantenListe.Add(anschreiben);

            // The second entry, variant 101, carries the free text and the agency name.
            BT_DruckInfoErweitert bl1b = new BT_DruckInfoErweitert("0A0a.1b") { VariantenNrInReport = 101, ZusatzInfo = BT_BausteinZusatzInfo.NutzeBausteindatenUndELMEVEX };

            // A fresh list is needed because anschreiben.VariablenListe still refers to the
            // previous list object; adding to it would put these variables into the letter group.
            drVarWerte = new List<BT_DruckVarWert>();
            // A blank or whitespace-only free text in the first document request is replaced by
            // the standard offer text.
            if (string.IsNullOrWhiteSpace(Daten.Dokumentanforderung[0].Freitext))
            {
                drVarWerte.Add(new BT_DruckVarWert("Freitext", "Sie erhalten mit diesem Schreiben das gewünschte Angebot.\nHaben Sie noch Fragen? Rufen Sie uns an. Wir beraten Sie gerne persönlich."));
            }
            else
            {
                drVarWerte.Add(new BT_DruckVarWert("Freitext", Daten.Dokumentanforderung[0].Freitext));
            }

            // An empty agent name prints the fixed insurer name as AGENTUR instead of
            // NamensString(true).
            if (string.IsNullOrEmpty(agent.Name))
            {
                drVarWerte.Add(new BT_DruckVarWert("AGENTUR", "EVRIDEX Kranken- bzw. Lebensversicherung AG"));
            }
            else
            {
                drVarWerte.Add(new BT_DruckVarWert("AGENTUR", agent.NamensString(true)));
            }

            bl1b.VariablenListe = drVarWerte;
            m_variantenListe.Add(bl1b);
        }

        /// <summary>
        /// Adds an error page as its own group, variant 102, which starts on a new page.
        /// </summary>
        public void Fehlerseite()
        {
            BT_DruckInfoGruppen Fehlerseite = new BT_DruckInfoGruppen("BT000Fehl") { VariantenNrInReport = 102, BausteinAufNeuerSeite = true, ElmevexName = "BT_Leben_A.elmevex" };
            List<BT_DruckVarWert> drVarWerte = new List<BT_DruckVarWert>();

            if (Daten.Dokumentanforderung != null && Daten.Dokumentanforderung.Count > 0)
            {
                // Only the first element of ArtID and of DokumentID is printed, with placeholder
                // texts when either is null. When there is no document request at all, DokAnfDokID
                // is not set.
                drVarWerte.Add(Daten.Dokumentanforderung[0].ArtID != null ? new BT_DruckVarWert("DokAnfArtID", Daten.Dokumentanforderung[0].ArtID[0]) : new BT_DruckVarWert("DokAnfArtID", "nicht vorhanden"));
                drVarWerte.Add(Daten.Dokumentanforderung[0].DokumentID != null ? new BT_DruckVarWert("DokAnfDokID", Daten.Dokumentanforderung[0].DokumentID[0]) : new BT_DruckVarWert("DokAnfDokID", "Dokumentanforderung DokumentID nicht vorhanden"));
            }
            else
            {
                drVarWerte.Add(new BT_DruckVarWert("DokAnfArtID", "keine Dokumentanforderung vorhanden"));
            }

            Fehlerseite.VariablenListe = drVarWerte;
            m_variantenListe.Add(Fehlerseite);
        }
    }
}
