/*
 * Builds the print blocks for the summary section of an analysis and for the general-hints divider
 * page, appending each block to the shared m_variantenListe in the order it should appear.
 * btAnalyseZusammenfassung produces a banner, then a customer data block, then an optional hint
 * for Zeitsoldaten. It then adds one heading per insurance area, each followed by its
 * recommendation rows, and closes with a grouped run of closing text, follow-up appointments and
 * intermediary contact data. btAnalyseAllgemeineHinweise reads the last entry of
 * m_inhaltsverzeichnis to number its banner, then adds its own entry there. For that reason it
 * needs at least one earlier entry, and any later chapter numbering depends on it having run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;

namespace SYRIVO.Net.BL.AnalyseDruck
{
    /// <summary>
    /// Erzeugt die Bausteine für den Druck der Analyse.
    /// </summary>
    public partial class BT_AnalyseDruck : BT_VersorgungBasis
    {
        /// <summary>
        /// Alles was für den Bau übergreifend zur ganzen Analyse,
        /// aber nicht zu einem Kapitel gehört.
        /// </summary>
        private void btAnalyseZusammenfassung()
        {
            // Each block receives a freshly created list, so reusing this variable never mixes
            // variables between blocks that were already assigned one.
            List<BT_DruckVarWert> variablenVar;
            
            // Banner
            var geshalteBanner = new BT_DruckInfoErweitert("Banner")
            {
                VariantenNrInReport = 20,
                BausteinAufNeuerSeite = true
            };

            // The banner gets an empty number and no Inhaltsverzeichnis entry, so the summary
            // appears unnumbered, unlike the general hints banner further down.
            variablenVar = new List<BT_DruckVarWert>
            {
                new BT_DruckVarWert("Nummer", ""),
                new BT_DruckVarWert("Text", "Zusammenfassung")
            };

            geshalteBanner.VariablenListe = variablenVar;
            m_variantenListe.Add(geshalteBanner);

            // Teil 2
            var gesDaten = new BT_DruckInfoErweitert("Zusammen1")
            {
                VariantenNrInReport = 160,
                Abstand = BT_BausteinAbstand.VollerAbstand,
                ZusatzInfo = BT_BausteinZusatzInfo.LetztenNeedleOeffnen
            };
            // Holds the address and phone variables for the Zusammen1 block, which is filled
            // differently depending on whether a customer exists.
            variablenVar = new List<BT_DruckVarWert>();

            if (Kunde != null)
            {
                variablenVar.Add(new BT_DruckVarWert("Name1", Kunde.NamensString(true)));
                variablenVar.Add(new BT_DruckVarWert("Strasse1", Kunde.StrasseMitHausnummer()));
                variablenVar.Add(new BT_DruckVarWert("Anschrift1", Kunde.PLZMitOrt()));

                variablenVar.Add(new BT_DruckVarWert("Telefon1", Kunde.Telefon()));
                // The phone connections that Telefon1() and Telefon2() read supply the type labels
                // printed next to the first and second phone numbers.
                BT_Kommunikationsverbindung[] tel = Kunde.GetTelefonverbindungen().ToArray();

                // A blank first number prints an empty field under the generic label "Telefon".
                // Otherwise the label comes from the ArtID of the first phone connection.
                if (String.IsNullOrWhiteSpace(Kunde.Telefon1()))
                {
                    variablenVar.Add(new BT_DruckVarWert("Telefon1", ""));
                    variablenVar.Add(new BT_DruckVarWert("TelText1", "Telefon"));
                }
                else
                {
                    variablenVar.Add(new BT_DruckVarWert("Telefon1", Kunde.Telefon1()));
                    variablenVar.Add(new BT_DruckVarWert("TelText1", BT_EnumToString.TelefonKommunikationstyp(tel[0].ArtID)));
                }

                if (String.IsNullOrWhiteSpace(Kunde.Telefon2()))
                {
                    // in Zeile 4 wird Feld Telefon und Text gelöscht, Zeile 
                    // inkl. Folgezeilen darf nicht rausgeworfen werden
                    gesDaten.AddDeleteZeile(5, 1);
                }
                else
                {
                    // The label for the second number is taken from the ArtID of the second phone
                    // connection.
                    variablenVar.Add(new BT_DruckVarWert("Telefon2", Kunde.Telefon2()));
                    variablenVar.Add(new BT_DruckVarWert("TelText2", BT_EnumToString.TelefonKommunikationstyp(tel[1].ArtID)));
                }
            }
            else
            {
                // Without a customer every address field prints empty, and the first phone line
                // keeps the generic label. The same template row is deleted as when a customer has
                // no second number.
                variablenVar.Add(new BT_DruckVarWert("Name1", ""));
                variablenVar.Add(new BT_DruckVarWert("Strasse1", ""));
                variablenVar.Add(new BT_DruckVarWert("Anschrift1", ""));
                variablenVar.Add(new BT_DruckVarWert("Telefon1", ""));
                variablenVar.Add(new BT_DruckVarWert("TelText1", "Telefon"));

                gesDaten.AddDeleteZeile(5, 1);
            }
            gesDaten.VariablenListe = variablenVar;
            m_variantenListe.Add(gesDaten);

            // Hinweis für Zeitsoldaten
            ErzeugeHinweisFürZeitsoldat(BT_BausteinAbstand.Viertel);
            
            // Ergebnis
            for (int i = 0; i < 4; i++)
            {
                // Runs four times in a fixed order: RundumSchutz Mobil, Existenzsicherheit, Schutz
                // für Hab und Gut, Zukunftssicherheit. Each pass produces one heading block
                // (Zusammen2) and its recommendation rows.
                gesDaten = new BT_DruckInfoErweitert("Zusammen2")
                {
                    VariantenNrInReport = 161,
                    Abstand = i == 0 ? BT_BausteinAbstand.VollerAbstand : BT_BausteinAbstand.KeinAbstand
                };
                variablenVar = new List<BT_DruckVarWert>();
                gesDaten.Abstand = i == 0 ? BT_BausteinAbstand.VollerAbstand : BT_BausteinAbstand.KeinAbstand;
                gesDaten.VariablenListe = variablenVar;

                // The heading is added only when the matching partial analysis was recorded. The
                // Existenzsicherheit heading in case 1 is the exception and is added in every
                // pass.
                switch (i)
                {
                    case 0:
                        variablenVar.Add(new BT_DruckVarWert("VersArt", "RundumSchutz Mobil"));
                        if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.RundumSchutzMobil) == true)
                        {
                            m_variantenListe.Add(gesDaten);
                        }
                        break;
                    case 1:
                        variablenVar.Add(new BT_DruckVarWert("VersArt", "Existenzsicherheit"));
                        m_variantenListe.Add(gesDaten);
                        break;
                    case 2:
                        variablenVar.Add(new BT_DruckVarWert("VersArt", "Schutz für Hab und Gut"));
                        if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.HabUndGut) == true)
                        {
                            m_variantenListe.Add(gesDaten);
                        }
                        break;
                    case 3:
                        variablenVar.Add(new BT_DruckVarWert("VersArt", "Zukunftssicherheit"));
                        if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Zukunftssicherheit) == true)
                        {
                            m_variantenListe.Add(gesDaten);
                        }
                        break;
                }

                // These group flags are set on the heading object whether or not it was added to
                // the list. It is still used below as the table header for follow-on rows.
                gesDaten.ErsterBausteinInGruppe = true;
                gesDaten.AnGruppeAnhaengen = true;

                // Kept so that the second and later rows of this area can point back to it as
                // their TabellenKopf.
                BT_DruckInfoErweitert gesDatenErsteÜberschrift = gesDaten;

                // Starts empty, so an area whose partial analysis was not recorded adds no rows.
                // This matches its heading having been skipped.
                List<BT_Handlungsempfehlung> bedarfausAngebotsAnforderung = new List<BT_Handlungsempfehlung>();
                switch (i)
                {
                    case 0:
                        if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.RundumSchutzMobil) == true)
                        {
                            // RundumSchutz Mobil combines two sources: its own needs, which may be
                            // null and are then skipped, followed by the customer's accident
                            // needs.
                            var bedarf1 = ErmittleBedarfRundumSchutzMobil();
                            if (bedarf1 != null)
                                bedarfausAngebotsAnforderung.AddRange(bedarf1);
                            
                            var bedarf2 = ErmittleKundenBedarfUnfall();
                            bedarfausAngebotsAnforderung.AddRange(bedarf2);
                        }
                        break;
                    case 1:
                        if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Existenzsicherheit) == true)
                        {
                            // These branches replace the list outright. A null result is tolerated
                            // by the check before the row loop.
                            bedarfausAngebotsAnforderung = ErmittleBedarfExistenzsicherheit();
                        }
                        break;
                    case 2:
                        if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.HabUndGut) == true)
                        {
                            bedarfausAngebotsAnforderung = ErmittleBedarfHabUndGut();
                        }
                        break;
                    case 3:
                        if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Zukunftssicherheit) == true)
                        {
                            bedarfausAngebotsAnforderung = ErmittleBedarfZukunftssicherheit();
                        }
                        break;
                }

                // Counts the rows written for the current area so that only the first one is
                // treated specially.
                int anzahlÜberschriftenInGruppe = 0;
                if (bedarfausAngebotsAnforderung != null)
                {
                    // Null entries are filtered out, so they neither produce a row nor advance the
                    // row counter.
                    foreach (BT_Handlungsempfehlung eintrag in bedarfausAngebotsAnforderung.Where(_vertrag => (_vertrag != null)))
                    {
                        StringBuilder spartenText = new StringBuilder();
                        spartenText.Append(eintrag.Sparte);
                        BT_DruckInfoErweitert gesDatenTeil3;
                        // Sparten whose text contains Betriebliche, Kapitalversicherung, Riester
                        // or Rürup use the Zusammen5 template (164). Every other Sparte uses
                        // Zusammen3 (162).
                        if (spartenText.ToString().Contains("Betriebliche")
                            || spartenText.ToString().Contains("Kapitalversicherung")
                            || spartenText.ToString().Contains("Riester")
                            || spartenText.ToString().Contains("Rürup"))
                        {
                            gesDatenTeil3 = new BT_DruckInfoErweitert("Zusammen5")
                                            {
                                                VariantenNrInReport = 164,
                                                Abstand = BT_BausteinAbstand.KeinAbstand
                                            };
                        }
                        else
                        {
                            gesDatenTeil3 = new BT_DruckInfoErweitert("Zusammen3")
                                            {
                                                VariantenNrInReport = 162,
                                                Abstand = BT_BausteinAbstand.KeinAbstand
                                            };
                        }
                        variablenVar = new List<BT_DruckVarWert>();

                        // Hyphenation
                        if (spartenText.ToString().Contains("Hinterbliebenenabsicherung"))
                        {
                            // Inserts "- " before "absicherung" so the long word can break. For
                            // example, "Hinterbliebenenabsicherung" has "absicherung" at position
                            // 15 and becomes "Hinterbliebenen- absicherung".
                            int pos = spartenText.ToString().IndexOf("absicherung");
                            if (pos != -1 && spartenText.Length > 22)
                            {
                                spartenText.Insert(pos, "- ");
                            }
                        }

                        variablenVar.Add(new BT_DruckVarWert("Versicherung", spartenText.ToString()));
                        // A missing value prints the same "nein" as an explicit false.
                        if (eintrag.VertragVorhanden.HasValue)
                        {
                            variablenVar.Add(eintrag.VertragVorhanden.Value ? new BT_DruckVarWert("VertragVorhanden", "ja") : new BT_DruckVarWert("VertragVorhanden", "nein"));
                        }
                        else
                        {
                            variablenVar.Add(new BT_DruckVarWert("VertragVorhanden", "nein"));
                        }
                        // With a heading present, its text goes into exactly one of three fields
                        // and the other two are cleared. Rot fills Text2, Gruen fills TextR, and
                        // any other Ampel value fills TextG.
                        if (!String.IsNullOrEmpty(eintrag.Ueberschrift))
                        {
                            switch (eintrag.Ampel)
                            {
                                case BT_Enumerationen.Statusampel.Rot:
                                    variablenVar.Add(new BT_DruckVarWert("TextG", ""));
                                    variablenVar.Add(new BT_DruckVarWert("TextR", ""));
                                    variablenVar.Add(new BT_DruckVarWert("Text2", eintrag.Ueberschrift));
                                    break;

                                case BT_Enumerationen.Statusampel.Gruen:
                                    variablenVar.Add(new BT_DruckVarWert("TextG", ""));
                                    variablenVar.Add(new BT_DruckVarWert("Text2", ""));
                                    variablenVar.Add(new BT_DruckVarWert("TextR", eintrag.Ueberschrift));
                                    break;
                                default:
                                    variablenVar.Add(new BT_DruckVarWert("TextR", ""));
                                    variablenVar.Add(new BT_DruckVarWert("Text2", ""));
                                    variablenVar.Add(new BT_DruckVarWert("TextG", eintrag.Ueberschrift));
                                    break;
                            }
                            // The leading line break puts the hint below the heading. Without a
                            // heading the hint is printed as is.
                            variablenVar.Add(new BT_DruckVarWert("Text3", "\n" + eintrag.Hinweis));
                        }
                        else
                        {
                            variablenVar.Add(new BT_DruckVarWert("TextG", ""));
                            variablenVar.Add(new BT_DruckVarWert("TextR", ""));
                            variablenVar.Add(new BT_DruckVarWert("Text2", ""));
                            variablenVar.Add(new BT_DruckVarWert("Text3", eintrag.Hinweis));
                        }

                        gesDatenTeil3.VariablenListe = variablenVar;

                        // The first row attaches to the heading's group and closes it. Later rows
                        // carry the heading as their TabellenKopf instead. With three rows, row
                        // one gets AnGruppeAnhaengen and LetzterBausteinInGruppe, and rows two and
                        // three point to the heading.
                        if (anzahlÜberschriftenInGruppe == 0)
                        {
                            gesDatenTeil3.AnGruppeAnhaengen = true;
                            gesDatenTeil3.LetzterBausteinInGruppe = true;
                        }
                        else
                        {
                            gesDatenTeil3.TabellenKopf = gesDatenErsteÜberschrift;
                        }
                        anzahlÜberschriftenInGruppe++;

                        m_variantenListe.Add(gesDatenTeil3);
                    }
                }
            }
            // Abschließende Sätze im Bereich Zusammenfassung
            var gesDatenComY = new BT_DruckInfoGruppen("Zusam4a")
            {
                VariantenNrInReport = 163,
                Abstand = BT_BausteinAbstand.Halb,
                ErsterBausteinInGruppe = true,
                AnGruppeAnhaengen = true
            };
            // Opens a group (ErsterBausteinInGruppe) that continues through the Zusam4b
            // appointment blocks and is closed by the Zusam4c block (LetzterBausteinInGruppe).
            m_variantenListe.Add(gesDatenComY);

            // Folgetermin
            if (AnalyseDaten.Folgetermin.Count > 0)
            {
                // Every recorded follow-up appointment gets its own Zusam4b block, each appended
                // to the same group.
                foreach (BT_Folgetermin folgeT in AnalyseDaten.Folgetermin)
                {
                    gesDatenComY = new BT_DruckInfoGruppen("Zusam4b")
                        {
                            VariantenNrInReport = 166,
                            Abstand = BT_BausteinAbstand.Doppelt,
                            AnGruppeAnhaengen = true
                        };

                    StringBuilder hTParam = new StringBuilder();
                    // The text is built from whichever parts exist. Date, time and topic give
                    // "dd.MM.yyyy, HH:mm Uhr, topic". A date without a time or topic leaves a
                    // trailing ", ".
                    if (folgeT.Datum_DateTime != null)
                    {
                        hTParam.Append(folgeT.Datum_DateTime.Value.ToString("dd.MM.yyyy"));
                        hTParam.Append(", ");
                    }
                    if (folgeT.Uhrzeit_DateTime != null)
                    {
                        hTParam.Append(folgeT.Uhrzeit_DateTime.Value.ToString("HH:mm"));
                        hTParam.Append(" Uhr, ");
                    }
                    if (!String.IsNullOrWhiteSpace(folgeT.Thema))
                    {
                        hTParam.Append(folgeT.Thema);
                    }
                    gesDatenComY.VariablenListe.Add(new BT_DruckVarWert("Folgetermin", hTParam.ToString()));
                    m_variantenListe.Add(gesDatenComY);
                }
            }
            else
            {
                // With no appointments, a single Zusam4b block with empty text is still added, so
                // this slot of the group is always present.
                gesDatenComY = new BT_DruckInfoGruppen("Zusam4b")
                    {
                        VariantenNrInReport = 166,
                        Abstand = BT_BausteinAbstand.Doppelt,
                        AnGruppeAnhaengen = true
                    };

                gesDatenComY.VariablenListe.Add(new BT_DruckVarWert("Folgetermin", ""));
                m_variantenListe.Add(gesDatenComY);
            }

            // Seitenanzahl
            gesDatenComY = new BT_DruckInfoGruppen("Zusam4c")
            {
                VariantenNrInReport = 167,
                Abstand = BT_BausteinAbstand.Halb,
                LetzterBausteinInGruppe = true,
                AnGruppeAnhaengen = true
            };
            variablenVar = new List<BT_DruckVarWert>();
            // This variable is flagged with SeitenzaehlerAusgeben rather than carrying a fixed
            // text.
            var seiten = new BT_DruckVarWert("Seiten", 0) { SeitenzaehlerAusgeben = true };
            variablenVar.Add(seiten);


            // Only the first intermediary returned is used. With none, the phone and mail fields
            // stay empty strings.
            BT_Partner vermittler = Analyse.GetVermittler().FirstOrDefault();

            StringBuilder vermittlerTelefone = new StringBuilder();
            StringBuilder vermittlerMail = new StringBuilder();

            if (vermittler != null)
            {
                // Takes at most two phone connections, skipping any whose address is blank or
                // whitespace.
                IEnumerable<BT_Kommunikationsverbindung> telefone = vermittler.GetTelefonverbindungen().Where(t => !string.IsNullOrWhiteSpace(t.Kommunikationsadresse)).Take(2);

                // The separator starts as null, so Append adds nothing before the first number.
                // Every later part is prefixed with ", ".
                string komma = null;
                foreach (var telefon in telefone)
                {
                    vermittlerTelefone.Append(komma);
                    komma = ", ";
                    vermittlerTelefone.Append(telefon.Kommunikationsadresse);
                }

                // A fax number is appended after the phones. With phones A and B and fax F the
                // field reads "A, B, Fax F". With no phones it reads "Fax F", without a leading
                // comma.
                if (!String.IsNullOrWhiteSpace(vermittler.Fax()))
                {
                    vermittlerTelefone.Append(komma).Append("Fax ").Append(vermittler.Fax());
                }
                vermittlerMail.Append(vermittler.EMail());
            }

            // VermittlerName receives a line break as its separator, while phones and mail go into
            // the separate fields Vermittler1 and Vermittler2.
            variablenVar.Add(new BT_DruckVarWert("Vermittler", VermittlerName("\n").ToString()));
            variablenVar.Add(new BT_DruckVarWert("Vermittler1", vermittlerTelefone.ToString()));
            variablenVar.Add(new BT_DruckVarWert("Vermittler2", vermittlerMail.ToString()));
            gesDatenComY.VariablenListe = variablenVar;

            m_variantenListe.Add(gesDatenComY);
        }

        /// <summary>
        /// Adds the HinwZeitS block with the caller's spacing, but only when the customer is
        /// present as a person and IstZeitsoldatAnalyse returns true. Otherwise nothing is added.
        /// </summary>
        private void ErzeugeHinweisFürZeitsoldat(BT_BausteinAbstand abstand)
        {
            if (KundeAlsPerson != null && KundeAlsPerson.IstZeitsoldatAnalyse())
            {
                m_variantenListe.Add(new BT_DruckInfo("HinwZeitS")
                    {
                        VariantenNrInReport = 165,
                        Abstand = abstand
                    });
            }
        }

        /// <summary>
        /// Trennseite für die Allgemeinen Hinweise plus den Hinweis
        /// mit der Versionsnummer
        /// </summary>
        private void btAnalyseAllgemeineHinweise()
        {
            List<BT_DruckVarWert> variablenVar;

            // Numbers this chapter one past the last table-of-contents entry, so a last entry of 7
            // gives the banner text "8." and entry number 8. Enumerable.Last throws on an empty
            // list, so at least one chapter must have been registered before this call.
            int letzteNummer = m_inhaltsverzeichnis.Last().Nummer1 + 1;

            // Banner
            var geshalteBanner = new BT_DruckInfoErweitert("Banner")
            {
                VariantenNrInReport = 20,
                BausteinAufNeuerSeite = true
            };

            variablenVar = new List<BT_DruckVarWert>
            {
                new BT_DruckVarWert("Nummer", letzteNummer + "."),
                new BT_DruckVarWert("Text", "Allgemeine Hinweise")
            };

            geshalteBanner.VariablenListe = variablenVar;
            // Unlike the summary banner, this one gets a visible table-of-contents entry.
            geshalteBanner.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
            {
                Nummer1 = letzteNummer,
                Inhalt = "Allgemeine Hinweise",
                EintragAnzeigen = true
            };

            // Registering the entry here makes it the new last entry that any later numbering
            // based on m_inhaltsverzeichnis would build on.
            m_inhaltsverzeichnis.Add(geshalteBanner.Inhaltsverzeichnis);

            m_variantenListe.Add(geshalteBanner);

            // Hinweis mit Versionsnummer
            var allgemeineHinweise = new BT_DruckInfo("AllgHinw")
            {
                VariantenNrInReport = 150,
                Abstand = BT_BausteinAbstand.VollerAbstand
            };
            // The text returned by GetVersionFuerDruck is passed on unchanged as the
            // Versionsnummer variable of the AllgHinw block.
            string version = GetVersionFuerDruck();
            allgemeineHinweise.VariablenListe.Add(new BT_DruckVarWert("Versionsnummer", version));

            m_variantenListe.Add(allgemeineHinweise);
        }
    }
}
