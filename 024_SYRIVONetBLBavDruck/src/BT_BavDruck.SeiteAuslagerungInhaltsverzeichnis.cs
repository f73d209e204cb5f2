/*
 * Builds the opening section of a print job by appending print-module descriptors to
 * m_variantenListe, whose order is the order they are emitted. It adds a logo group, an
 * introduction, one of five heading variants picked from the Zusage's Auslagerung settings, a
 * header block with the first intermediary's contact data, and a page-break block. It then walks
 * the pieces from Daten.GetDruckstuecke() and adds one contents entry per piece, with a running
 * entry number and a page range. Pieces named "Vorschlag zur Auslagerung", "Kurzinformation" or
 * "Merkblätter" get sub-entries, and the last two replace their plain entry by removing the last
 * list item, so the order of additions matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis; 
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenDruck;
using SYRIVO.Net.DM.Druck;

using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : SYRIVO.Net.BL.BavBasis.BT_BavBasis
    {
        #region Inhaltsverzeichnis
        //XmlVeraenderung2022
        private void SeiteAuslagerungInhaltsverzeichnis()
        {

            var elementarprodukt = BavElementarProdukt();
            VP1(elementarprodukt);

            SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang GV = this.Daten;
            var neueBav = new BT_BavAnalyseHelper(GV, null).NeueBav;

            List<SYRIVO.Net.DM.Druck.BT_DruckVarWert> vv;
            // The logo group is the first descriptor this method appends, and it is flagged to
            // start on a new page.
            this.m_variantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("LogosPRITEVIO")
            {
                VariantenNrInReport = 36,
                BausteinAufNeuerSeite = true,
                ElmevexName = "Logo.elmevex",
                Abstand = BT_BausteinAbstand.Sehrgross,
            });
            this.m_lebenDruck.AusgebenBausteinBT000_A002(this.BavProdukt());
            // di is reused: after this block is added, the same variable is reassigned to the
            // chosen heading variant and later to 0_Inhalt3. Each object is added to the list
            // before the variable is overwritten, so no entry already in the list is changed by
            // the reassignment.
            var di = new DM.Druck.BT_DruckInfo("0_Inhalt1")
            {
                VariantenNrInReport = 1,
                Abstand = BT_BausteinAbstand.Klein,
                ElmevexName = "BT_BavAuslagerung.elmevex"
            };
            this.m_variantenListe.Add(di);
            //XmlVeraenderung2022
            var _z = BavProdukt().BAV.Zusage;
            // Four mutually exclusive headings follow, chosen by two flags. Both set, with
            // performance-oriented Taldaza, gives 14_Z1.5. Both set otherwise gives 14_Z1.4. Raldator alone
            // gives 14_Z1.3. Performance-oriented Taldaza alone gives 14_Z1.2. Everything else gives
            // 14_Z1.1. AuslagerungRaldator is compared with true, so a null value counts as not set.
            if (_z.Auslagerung.AuslagerungTaldaza != BT_ST_FinanzierungTaldaza.NichtAngegeben && _z.Auslagerung.AuslagerungRaldator == true)
            {
                // Only the performance-oriented Taldaza case gets its own variant here. Any other
                // specified Taldaza value falls through to the 14_Z1.4 variant.
                if (_z.Auslagerung.AuslagerungTaldaza == SYRIVO.Net.DM.Zendelio.Leben.BT_ST_FinanzierungTaldaza.ZusageMitleistungsorientierterTaldaza)
                    di = new BT_DruckInfo("14_Z1.5")
                    {
                        VariantenNrInReport = 5004,
                        Abstand = BT_BausteinAbstand.sehrklein
                    };
                else
                    di = new BT_DruckInfo("14_Z1.4")
                    {
                        VariantenNrInReport = 5003,
                        Abstand = BT_BausteinAbstand.sehrklein
                    };
            }
            else if (_z.Auslagerung.AuslagerungRaldator == true)
            {
                // This branch is reached only when Raldator is true and AuslagerungTaldaza is
                // NichtAngegeben, because the first branch already takes every other Taldaza value
                // when Raldator is set.
                di = new BT_DruckInfo("14_Z1.3")
                {
                    VariantenNrInReport = 5002,
                    Abstand = BT_BausteinAbstand.sehrklein
                };
            }
            else if (_z.Auslagerung.AuslagerungTaldaza == SYRIVO.Net.DM.Zendelio.Leben.BT_ST_FinanzierungTaldaza.ZusageMitleistungsorientierterTaldaza)
            {
                // This branch is reached only when AuslagerungRaldator is false or null.
                di = new BT_DruckInfo("14_Z1.2")
                {
                    VariantenNrInReport = 5001,
                    Abstand = BT_BausteinAbstand.sehrklein
                };
            }
            else
            {
                // This covers NichtAngegeben, or any Taldaza value other than the
                // performance-oriented one, together with a Raldator that is not true. For
                // example, NichtAngegeben with a null Raldator lands here.
                di = new BT_DruckInfo("14_Z1.1")
                {
                    VariantenNrInReport = 5000,
                    Abstand = BT_BausteinAbstand.sehrklein
                };
            }
            //XmlVeraenderung2022
            this.m_variantenListe.Add(di);

            //XmlVeraenderung2022
            // Kopftext für Versicherer
            var diGruppe0_Inhalt2 = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("0_Inhalt2")
            {
                VariantenNrInReport = 2,
                ZusatzInfo = SYRIVO.Net.DM.Druck.BT_BausteinZusatzInfo.txGrau | SYRIVO.Net.DM.Druck.BT_BausteinZusatzInfo.txWSchrift,
                ElmevexName = "BT_BavAuslagerung.elmevex",
            };
            // vv collects the placeholder values for the 0_Inhalt2 group. It is filled in either
            // branch below and attached to the group only after the branch has finished.
            vv = new List<DM.Druck.BT_DruckVarWert>();
            List<SYRIVO.Net.DM.Bipro.Partner.BT_Partner> vermittler = this.Daten.GetVermittler();

            // Only the first intermediary returned by GetVermittler is printed. With an empty
            // list, partner_von_Vermittler stays null and the blank branch runs.
            SYRIVO.Net.DM.Bipro.Partner.BT_Partner partner_von_Vermittler = null;
            if (vermittler.Count > 0)
            {
                partner_von_Vermittler = vermittler[0];
            }

            bool benuterauswahl_aktiviert = false;
            // When the current user has the Druck_OhneBenutzerdaten right, the intermediary's data
            // is left out even if an intermediary exists. Both a missing intermediary and this
            // right therefore lead to the blank branch.
            if (IstRechtVorhanden(BT_Rechtezugriff.Druck_OhneBenutzerdaten))
            {
                benuterauswahl_aktiviert = true;
            }


            // blockNld collects row deletions for the BlockNLD part of 0_Inhalt2. AddDeleteZeile
            // takes a start row and a count, as the call with (6, 4) for rows 6-9 shows. The rows
            // used below are 2 and 3 for the name suffixes, 6 and 7 for Telefon1 and Telefon2, 8
            // for fax and 9 for e-mail.
            SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert blockNld = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("BlockNLD")
            {
                ZusatzInfo = SYRIVO.Net.DM.Druck.BT_BausteinZusatzInfo.txRot,
            };

            if (partner_von_Vermittler != null && benuterauswahl_aktiviert == false)
            {

                // In this branch, street and town are always set as placeholders, with no row
                // deletion for them, whatever their content.
                vv.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("NLDStrasse", partner_von_Vermittler.StrasseMitHausnummer()));

                vv.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("NLDOrt", partner_von_Vermittler.PLZMitOrt()));

                // Each optional contact line follows the same pattern. A non-blank value becomes a
                // labelled placeholder, and a blank or whitespace-only value instead deletes its
                // row from the block.
                if (!String.IsNullOrWhiteSpace(partner_von_Vermittler.EMail()))
                {
                    vv.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("NLDEMail", "E-Mail " + partner_von_Vermittler.EMail()));
                }
                else
                {
                    blockNld.AddDeleteZeile(9, 1); // Mail-Adresse Wegschneiden
                }

                if (!String.IsNullOrWhiteSpace(partner_von_Vermittler.Fax()))
                {
                    vv.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("NLDFax", "Fax " + partner_von_Vermittler.Fax()));
                }
                else
                {
                    blockNld.AddDeleteZeile(8, 1); // Fax Wegschneiden
                }

                // This array keeps the phone connections that Telefon1 and Telefon2 read, in their
                // list order. Its entries are paired by position with Telefon1 and Telefon2 to label
                // each number, so index 0 labels Telefon1 and index 1 labels Telefon2.
                BT_Kommunikationsverbindung[] verbV = partner_von_Vermittler.GetTelefonverbindungen().ToArray();

                // Telefon2 is handled before Telefon1. Its type label comes from the second phone
                // connection, verbV[1], converted to text by
                // BT_EnumToString.TelefonKommunikationstyp.
                if (!String.IsNullOrWhiteSpace(partner_von_Vermittler.Telefon2()))
                {
                    vv.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("NLDTelefon2", "Telefon " + BT_EnumToString.TelefonKommunikationstyp(verbV[1].ArtID) + " " + partner_von_Vermittler.Telefon2()));
                }
                else
                {
                    blockNld.AddDeleteZeile(7, 1); // Telefon2 Wegschneiden
                }

                if (!String.IsNullOrWhiteSpace(partner_von_Vermittler.Telefon1()))
                {
                    vv.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("NLDTelefon1", "Telefon " + BT_EnumToString.TelefonKommunikationstyp(verbV[0].ArtID) + " " + partner_von_Vermittler.Telefon1()));
                }
                else
                {
                    blockNld.AddDeleteZeile(6, 1); // Telefon1 Wegschneiden
                }

                // Name and Namenszusatz3 are joined with no separator between them. NLDAdr1 is set
                // even when both are blank.
                vv.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("NLDAdr1", partner_von_Vermittler.Name + partner_von_Vermittler.Namenszusatz3));

                if (String.IsNullOrWhiteSpace(partner_von_Vermittler.Namenszusatz2))
                {
                    blockNld.AddDeleteZeile(3, 1); // Zeile 3 Wegschneiden
                }
                else
                {
                    // Namenszusatz2 goes to NLDAdr3 and Namenszusatz1 goes to NLDAdr2. The printed
                    // order is therefore the name line, then Namenszusatz1, then Namenszusatz2.
                    vv.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("NLDAdr3", partner_von_Vermittler.Namenszusatz2));
                }

                if (String.IsNullOrWhiteSpace(partner_von_Vermittler.Namenszusatz1))
                {
                    blockNld.AddDeleteZeile(2, 1); // Zeile 2 Wegschneiden
                }
                else
                {
                    vv.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("NLDAdr2", partner_von_Vermittler.Namenszusatz1));
                }
            }
            else
            {
                // Without intermediary data, the address placeholders are set to empty strings and
                // the phone, fax and e-mail placeholders are not set at all. The contact rows 6-9
                // and the suffix rows 2-3 are deleted, and the remaining rows receive the empty
                // values.
                vv.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("NLDAdr1", ""));
                vv.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("NLDAdr2", ""));
                vv.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("NLDAdr3", ""));
                vv.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("NLDStrasse", ""));
                vv.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("NLDOrt", ""));
                blockNld.AddDeleteZeile(6, 4); // ZEILE 6-9 Wegschneiden
                blockNld.AddDeleteZeile(2, 2); // ZEILE 2-3 Wegschneiden
            }
            // The group is finished only after both branches have run: the block, the gross
            // spacing and the placeholder list are attached here. It is added after the heading
            // variant, so it prints after it.
            diGruppe0_Inhalt2.AddGruppeelemente(blockNld);
            diGruppe0_Inhalt2.Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.gross;
            diGruppe0_Inhalt2.VariablenListe = vv;
            this.m_variantenListe.Add(diGruppe0_Inhalt2);
            // 0_Inhalt3 starts a new page ahead of the contents entries that follow it.
            di = new DM.Druck.BT_DruckInfo("0_Inhalt3")
            {
                VariantenNrInReport = 3,
                Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.Mittel,
                BausteinAufNeuerSeite = true
            };
            this.m_variantenListe.Add(di);

            #region Inhalt für 0_Inhalt4.XML

            // Page numbering starts at 1 and counts only the pieces in this list.
            // seitenAnzahlAktuell is the first page of the current piece and seitenAnzahlBis is
            // its last page.
            List<BT_Druckstueck> druckstuecke = this.Daten.GetDruckstuecke();
            int seitenAnzahlAktuell = 1;
            int seitenAnzahlBis = 0;

            // kurzInformationVorhanden is set in a full pass before the contents loop. The
            // Merkblätter handling needs it even when the Merkblätter piece comes before the
            // Kurzinformation piece in the list.
            bool kurzInformationVorhanden = false;

            if (druckstuecke != null)
            {
                foreach (var stueck in druckstuecke)
                {
                    // string.Contains is ordinal and case-sensitive, so only this exact spelling
                    // matches, anywhere within the name.
                    if (stueck.LangBezeichnung.Contains("Kurzinformation"))
                    {
                        kurzInformationVorhanden = true;
                    }
                }

            }

            List<BT_DruckVarWert> vv1;
            // These five groups are declared outside the loop so that the Kurzinformation branch
            // can build them and later extend group 1. Once set, diGruppe5_0_Inhalt4 keeps its
            // value across iterations.
            SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen diGruppe1_0_Inhalt4 = null;
            SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen diGruppe2_0_Inhalt4 = null;
            SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen diGruppe3_0_Inhalt4 = null;
            SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen diGruppe4_0_Inhalt4 = null;
            SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen diGruppe5_0_Inhalt4 = null;

            // A null or empty list adds no contents entries at all.
            if (druckstuecke != null && druckstuecke.Count > 0)
            {
                // nummer is the running top-level entry number. It grows only for entries that
                // actually printed a number, so entries shown with "-" do not use one up.
                int nummer = 1;
                foreach (SYRIVO.Net.DM.Zendelio.Allgemein.BT_Druckstueck druckstueck in druckstuecke)
                {
                    // A new heading group is created for every piece, so each piece starts with
                    // its own entry object and placeholder list.
                    SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen diGruppe0_Inhalt4 = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("0_Inhalt4")
                    {
                        Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.Klein,
                        VariantenNrInReport = 4
                    };
                    // When SeitenAnzahl is null, seitenAnzahlBis keeps the value from the previous
                    // piece, or 0 for the first piece. Example: starting at page 1, a piece with 3
                    // pages gives 1-3, and the next piece starts at 4 and with 2 pages gives 4-5.
                    if (druckstueck.SeitenAnzahl != null)
                    {
                        seitenAnzahlBis = seitenAnzahlAktuell + (int)druckstueck.SeitenAnzahl - 1;
                    }

                    // Each plain entry carries three placeholders: the piece's LangBezeichnung,
                    // its start page and its end page, all as text. Nummer is added below.
                    vv1 = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>
                        {
                            new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Zeile1", druckstueck.LangBezeichnung),
                            new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BT000_ZA3b", seitenAnzahlAktuell.ToString()), // ist immer eine Seite bei Texten, Beginn
                            new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BT000_ZA3c", seitenAnzahlBis.ToString()), // Ende weiss ich nicht
                        };
                    // The list is attached before Nummer is added. The Add calls below change the
                    // same list object the group already holds.
                    diGruppe0_Inhalt4.VariablenListe = vv1;
                    bool hatNummer = false;
                    // The checks run in this order and the first match wins, so a name containing
                    // two keywords takes the earlier one. Every listed keyword prints "-" and
                    // leaves hatNummer false, so the entry does not advance nummer.
                    if (druckstueck.LangBezeichnung.Contains("Zusatzerklärung"))
                    {
                        vv1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", "-"));
                    }
                    else if (druckstueck.LangBezeichnung.Contains("Zusätzliche Erklärung"))
                    {
                        vv1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", "-"));
                    }
                    else if (druckstueck.LangBezeichnung.Contains("Antrag"))
                    {
                        vv1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", "-"));
                    }
                    else if (druckstueck.LangBezeichnung.Contains("Dienstleisterliste"))
                    {
                        vv1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", "-"));
                    }
                    else if (druckstueck.LangBezeichnung.Contains("Vereinbarung für Auslagerung"))
                    {
                        vv1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", "-"));
                    }
                    else if (druckstueck.LangBezeichnung.Contains("Beitrittserklärung"))
                    {
                        vv1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", "-"));
                    }
                    else if (druckstueck.LangBezeichnung.Contains("Anmeldung des Versorgungsberechtigten"))
                    {
                        vv1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", "-"));
                    }
                    else if (druckstueck.LangBezeichnung.Contains("Hinweisseiten"))
                    {
                        vv1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", "-"));

                    }
                    else if (druckstueck.LangBezeichnung.Contains("Verpfändungsvereinbarung"))
                    {
                        vv1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", "-"));

                    }
                    else if (druckstueck.LangBezeichnung.Contains("Satzung der"))
                    {
                        vv1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", "-"));
                    }
                    else if (druckstueck.LangBezeichnung.Contains("Gebührenordnung"))
                    {
                        vv1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", "-"));

                    }
                    else if (druckstueck.LangBezeichnung.Contains("Allgemeiner Leistungsplan"))
                    {
                        vv1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", "-"));

                    }
                    else if (druckstueck.LangBezeichnung.Contains("Verkaufshilfen"))
                    {
                        vv1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", "-"));

                    }
                    else if (druckstueck.LangBezeichnung.Contains("Aufnahmeantrag"))
                    {
                        vv1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", "-"));
                    }
                    else if (druckstueck.LangBezeichnung.Contains("Versorgungsberechtigung im Todesfall"))
                    {
                        vv1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", "-"));
                        
                    }
                    else if (druckstueck.LangBezeichnung.Contains("Verlaufswerte"))
                    {
                        vv1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", "-"));
                        
                    }
                    else if (druckstueck.LangBezeichnung.Contains("Erläuterungen und Hinweise"))
                    {
                        vv1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", "-"));
                    }
                    else if (druckstueck.LangBezeichnung.Contains("Merkblätter"))
                    {
                        // Merkblätter gets a number only when no Kurzinformation piece exists.
                        // Otherwise no Nummer placeholder is added, and the entry is removed again
                        // further down.
                        if (kurzInformationVorhanden == false)
                        {
                            vv1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", nummer.ToString() + "."));
                            hatNummer = true;
                        }
                    }
                    else
                    {
                        // Any name that matches none of the keywords gets the current number
                        // followed by a dot, for example "2.". A piece named just Kurzinformation
                        // or Vorschlag zur Auslagerung ends up here.
                        vv1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", nummer.ToString() + "."));
                        hatNummer = true;
                    }
                    // The plain entry is added in every case. The Kurzinformation and Merkblätter
                    // branches below remove the last list item, expecting it to be this entry.
                    this.m_variantenListe.Add(diGruppe0_Inhalt4);


                    // Five fixed sub-entries follow the piece's own entry. Their numbers 1.1 to
                    // 1.5 are literal text, not derived from nummer, and they carry no page
                    // placeholders.
                    if (druckstueck.LangBezeichnung.Contains("Vorschlag zur Auslagerung"))
                    {
                        #region 1. Angabe zum Unternehmen
                        diGruppe0_Inhalt4 = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("0_Inhalt4")
                        {
                            Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.sehrklein,
                            VariantenNrInReport = 4
                        };
                        vv1 = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>
                        {
                            new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Zeile1", "Angaben zum Unternehmen"),
                            new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", "1.1"),
                            
                        };
                        diGruppe0_Inhalt4.VariablenListe = vv1;

                        // Each of these sub-entries gets its own Tabelle block, styled txRdGrau,
                        // with its first three columns deleted.
                        SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert blockTabelle = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("Tabelle")
                        {
                            ZusatzInfo = SYRIVO.Net.DM.Druck.BT_BausteinZusatzInfo.txRdGrau
                        };
                        blockTabelle.AddDeleteSpalte(1, 3); // Wegnehmen Spalte 1 bis 3
                        diGruppe0_Inhalt4.AddGruppeelemente(blockTabelle);

                        this.m_variantenListe.Add(diGruppe0_Inhalt4);
                        #endregion

                        #region 1.2 Angabe Personen
                        // Sub-entries after the first use gr0 spacing instead of sehrklein.
                        diGruppe0_Inhalt4 = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("0_Inhalt4")
                        {
                            Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.gr0,
                            VariantenNrInReport = 4
                        };
                        vv1 = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>
                        {
                            new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Zeile1", "Angaben zur Person und bestehenden Versorgung"),
                            new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", "1.2"),
                        };
                        diGruppe0_Inhalt4.VariablenListe = vv1;

                        blockTabelle = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("Tabelle")
                        {
                            ZusatzInfo = SYRIVO.Net.DM.Druck.BT_BausteinZusatzInfo.txRdGrau
                        };
                        blockTabelle.AddDeleteSpalte(1, 3); // Wegnehmen Spalte 1 bis 3
                        diGruppe0_Inhalt4.AddGruppeelemente(blockTabelle);

                        this.m_variantenListe.Add(diGruppe0_Inhalt4);
                        #endregion

                        #region 1.3 Inhaltbestehender PSZ
                        diGruppe0_Inhalt4 = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("0_Inhalt4")
                        {
                            Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.gr0,
                            VariantenNrInReport = 4
                        };
                        vv1 = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>
                        {
                            new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Zeile1", "Inhalt der bestehenden Pensionszusage"),
                            new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", "1.3"),
                        };
                        diGruppe0_Inhalt4.VariablenListe = vv1;

                        blockTabelle = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("Tabelle")
                        {
                            ZusatzInfo = SYRIVO.Net.DM.Druck.BT_BausteinZusatzInfo.txRdGrau
                        };
                        blockTabelle.AddDeleteSpalte(1, 3); // Wegnehmen Spalte 1 bis 3
                        diGruppe0_Inhalt4.AddGruppeelemente(blockTabelle);

                        this.m_variantenListe.Add(diGruppe0_Inhalt4);
                        #endregion

                        #region 1.4 Vorschlag
                        diGruppe0_Inhalt4 = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("0_Inhalt4")
                        {
                            Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.gr0,
                            VariantenNrInReport = 4
                        };
                        vv1 = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>
                        {
                            new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Zeile1", "Vorschlag EVRIDEX"),
                            new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", "1.4"),
                        };
                        diGruppe0_Inhalt4.VariablenListe = vv1;

                        blockTabelle = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("Tabelle")
                        {
                            ZusatzInfo = SYRIVO.Net.DM.Druck.BT_BausteinZusatzInfo.txRdGrau
                        };
                        blockTabelle.AddDeleteSpalte(1, 3); // Wegnehmen Spalte 1 bis 3
                        diGruppe0_Inhalt4.AddGruppeelemente(blockTabelle);

                        this.m_variantenListe.Add(diGruppe0_Inhalt4);
                        #endregion

                        #region 1.5 zugesagte Leitungen
                        diGruppe0_Inhalt4 = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("0_Inhalt4")
                        {
                            Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.gr0,
                            VariantenNrInReport = 4
                        };
                        vv1 = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>
                        {
                            new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Zeile1", "Darstellung der zugesagte Leistungen"),
                            new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", "1.5"),
                        };
                        diGruppe0_Inhalt4.VariablenListe = vv1;

                        blockTabelle = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("Tabelle")
                        {
                            ZusatzInfo = SYRIVO.Net.DM.Druck.BT_BausteinZusatzInfo.txRdGrau
                        };
                        blockTabelle.AddDeleteSpalte(1, 3); // Wegnehmen Spalte 1 bis 3
                        diGruppe0_Inhalt4.AddGruppeelemente(blockTabelle);

                        this.m_variantenListe.Add(diGruppe0_Inhalt4);
                        #endregion
                    }

                    if (druckstueck.LangBezeichnung.Contains("Kurzinformation"))
                    {
                        // The Kurzinformation piece's end page is copied so the Merkblätter pages
                        // can be added to the copy. seitenAnzahlBis itself stays unchanged and
                        // still decides where the next piece starts.
                        int seitenAnzahlBisMerkBl = seitenAnzahlBis;
                        // This removes the most recent list item, which is the plain entry just
                        // added for this piece when its name does not also contain "Vorschlag zur
                        // Auslagerung". The groups built below take its place.
                        this.m_variantenListe.RemoveAt(m_variantenListe.Count - 1);
                        diGruppe1_0_Inhalt4 = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("0_Inhalt4")
                        {
                            Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.Klein,
                            VariantenNrInReport = 4
                        };

                        // Group 1 replaces the plain heading with a fixed title that keeps the
                        // same number and start page. Its end page is added only when a
                        // Merkblätter piece is found.
                        vv1 = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>
                        {
                            new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Zeile1", "Allgemeine Informationen zum Versorgungsvorschlag"),
                            new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", nummer.ToString() + "."),
                            new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BT000_ZA3b", seitenAnzahlAktuell.ToString()), // ist immer eine Seite bei Texten, Beginn

                        };
                        diGruppe1_0_Inhalt4.VariablenListe = vv1;

                        diGruppe2_0_Inhalt4 = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("0_Inhalt4")
                        {
                            Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.sehrklein,
                            VariantenNrInReport = 4
                        };
                        // Sub-entry numbers are built from nummer. With nummer at 3, the entries
                        // read 3., 3.1, 3.1.1, 3.1.2 and, with Merkblätter, 3.2.
                        vv1 = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>
                        {
                            new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Zeile1", "Restrukturierung von Pensionszusagen durch Auslagerung auf externe Versorgungsträger"),
                            new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", nummer.ToString() + ".1"),
                        };
                        // The same Tabelle block object is attached to groups 2, 3, 4 and, when
                        // built, group 5.
                        SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert blockTabelle = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("Tabelle")
                        {
                            ZusatzInfo = SYRIVO.Net.DM.Druck.BT_BausteinZusatzInfo.txRdGrau
                        };
                        blockTabelle.AddDeleteSpalte(1, 3); // Wegnehmen Spalte 1 bis 3
                        diGruppe2_0_Inhalt4.AddGruppeelemente(blockTabelle);
                        diGruppe2_0_Inhalt4.VariablenListe = vv1;

                        diGruppe3_0_Inhalt4 = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("0_Inhalt4")
                        {
                            Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.gr0,
                            VariantenNrInReport = 4
                        };
                        vv1 = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>
                        {
                            new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Zeile1", "Argumente für die Restrukturierung von Pensionszusagen"),
                            new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", nummer.ToString() + ".1.1"),
                        };
                        diGruppe3_0_Inhalt4.AddGruppeelemente(blockTabelle);
                        diGruppe3_0_Inhalt4.VariablenListe = vv1;

                        diGruppe4_0_Inhalt4 = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("0_Inhalt4")
                        {
                            Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.gr0,
                            VariantenNrInReport = 4
                        };
                        vv1 = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>
                        {
                            new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Zeile1", "Auslagerung von Pensionsverpflichtungen auf externe Träger"),
                            new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", nummer.ToString() + ".1.2"),
                        };
                        diGruppe4_0_Inhalt4.AddGruppeelemente(blockTabelle);
                        diGruppe4_0_Inhalt4.VariablenListe = vv1;

                        // Find returns the first piece whose name contains "Merkblätter", wherever
                        // it sits in the list. A null result means there is no Merkblätter piece.
                        var druckstueckMerkbl = druckstuecke.Find(p => p.LangBezeichnung.Contains("Merkblätter"));
                        if (druckstueckMerkbl != null)
                        {
                            // The end page covers Kurzinformation and Merkblätter together. For
                            // example, Kurzinformation ending on page 5 and Merkblätter with 3
                            // pages gives 8, and a null SeitenAnzahl adds 0.
                            seitenAnzahlBisMerkBl = seitenAnzahlBisMerkBl + ((druckstueckMerkbl.SeitenAnzahl != null) ? ((int)druckstueckMerkbl.SeitenAnzahl) : 0);
                            // This adds to the placeholder list already assigned to group 1 above,
                            // so group 1 gets its end page after it was built.
                            diGruppe1_0_Inhalt4.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BT000_ZA3c", seitenAnzahlBisMerkBl.ToString())); // Ende Für Merkblatt
                            diGruppe5_0_Inhalt4 = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("0_Inhalt4")
                            {
                                Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.gr0,
                                VariantenNrInReport = 4
                            };
                            vv1 = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>
                            {
                                new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Zeile1", "Merkblätter"),
                                new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", nummer.ToString() + ".2"),
                            };
                            diGruppe5_0_Inhalt4.AddGruppeelemente(blockTabelle);
                            diGruppe5_0_Inhalt4.VariablenListe = vv1;
                        }

                        // Add all
                        this.m_variantenListe.Add(diGruppe1_0_Inhalt4);
                        this.m_variantenListe.Add(diGruppe2_0_Inhalt4);
                        this.m_variantenListe.Add(diGruppe3_0_Inhalt4);
                        this.m_variantenListe.Add(diGruppe4_0_Inhalt4);
                        if (diGruppe5_0_Inhalt4 != null)
                        {
                            this.m_variantenListe.Add(diGruppe5_0_Inhalt4);
                        }
                    }
                    // Every Merkblätter piece removes its own plain entry, which is the last list
                    // item unless another branch ran for the same name. When a Kurzinformation
                    // piece exists, nothing replaces the entry, because Merkblätter appear as
                    // sub-entry .2 of the Kurzinformation entry instead.
                    if (druckstueck.LangBezeichnung.Contains("Merkblätter"))
                    {
                        var cunt = this.m_variantenListe.Count;
                        this.m_variantenListe.RemoveAt(cunt - 1);

                        if (kurzInformationVorhanden == false)
                        {
                            // Without Kurzinformation, the Merkblätter entry is rebuilt as a fixed
                            // title with its own page range and the number it was given above,
                            // plus one sub-entry numbered nummer.1.
                            diGruppe1_0_Inhalt4 = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("0_Inhalt4")
                            {
                                Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.Klein,
                                VariantenNrInReport = 4
                            };

                            vv1 = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>
                            {
                                new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Zeile1", "Allgemeine Informationen zum Versorgungsvorschlag"),
                                new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", nummer.ToString() + "."),
                                new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BT000_ZA3b", seitenAnzahlAktuell.ToString()), // ist immer eine Seite bei Texten, Beginn
                                new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BT000_ZA3c", seitenAnzahlBis.ToString()), // Ende Für Merkblatt
                            };
                            diGruppe1_0_Inhalt4.VariablenListe = vv1;
                            // Group 1 is added right away here, unlike the Kurzinformation groups,
                            // which are collected and added together after the Merkblätter lookup.
                            this.m_variantenListe.Add(diGruppe1_0_Inhalt4);

                            diGruppe2_0_Inhalt4 = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("0_Inhalt4")
                            {
                                Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.gr0,
                                VariantenNrInReport = 4
                            };
                            vv1 = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>
                            {
                                new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Zeile1", "Merkblätter"),
                                new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nummer", nummer.ToString() + ".1"),
                            };
                            SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert blockTabelle = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("Tabelle")
                            {
                                ZusatzInfo = SYRIVO.Net.DM.Druck.BT_BausteinZusatzInfo.txRdGrau
                            };
                            blockTabelle.AddDeleteSpalte(1, 3); // Wegnehmen Spalte 1 bis 3
                            diGruppe2_0_Inhalt4.AddGruppeelemente(blockTabelle);
                            diGruppe2_0_Inhalt4.VariablenListe = vv1;
                            this.m_variantenListe.Add(diGruppe2_0_Inhalt4);
                        }
                    }


                    // The next piece starts one page after this one ends, and nummer advances only
                    // when this piece printed a number. For example, entries "-", "1." and "-"
                    // leave nummer at 2 for the next piece.
                    seitenAnzahlAktuell = seitenAnzahlBis + 1;
                    if (hatNummer)
                    {
                        nummer++;
                    }
                }
            }
            #endregion

        }
        #endregion
    }
}
