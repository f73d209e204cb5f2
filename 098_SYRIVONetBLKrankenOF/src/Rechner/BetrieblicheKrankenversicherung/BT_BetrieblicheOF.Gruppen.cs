/*
 * Builds the company health insurance entry form as a tree of field nodes: a company section
 * (industry, mini-jobber option, premium basis, CSV import or age-group counts) and an
 * insurance-protection section (start date, payment frequency, and up to three financing variants,
 * each with a tariff table). Each Gruppe method creates a parent node, adds child fields, and
 * attaches it to the caller's group. Company-level fields read and write through
 * GetWertFirma/SetWertFirma; product-level fields go through GetWertProduktObj/SetWertProduktObj.
 * Which fields appear depends on the state when the tree is built (Beitragsberechnung, Branche,
 * HatMiniJobber, HatWeitereFinanzierung).
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.BetrieblicheKrankenversicherung
{
    public sealed partial class BT_BetrieblicheOF : BT_KrankenOF
    {
        /// <summary>
        /// Adds the file-import button only when the premium basis is "CSV"; in any other mode the
        /// group is left unchanged.
        /// </summary>
        private void GruppeButtonLaden(BT_ErfassungsfeldInfo gruppe)
        {
            if (Beitragsberechnung != "CSV")
            {
                return; 
            }
            // The button sits inside its own interval-typed row node, so the row must be added to
            // the group before the button is nested into it.
            BT_ErfassungsfeldInfo zeileLeeren = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile",
                "ButtonZeile");
            zeileLeeren.Typ = BT_Typ.Intervall;
            gruppe.Add(zeileLeeren);
            BT_ErfassungsfeldInfo<bool?> buttonDateiDaten =
                BT_ErfassungsfeldFabrik.InfoBool("ButtonDateiLadenSchluessel", "Geburtsdaten importieren");
            buttonDateiDaten.Typ = BT_Typ.ButtonDateiLaden;
            buttonDateiDaten.Wert = false;
            // The filter uses the "description|pattern" format of .NET file dialogs, so only files
            // ending in .csv are offered.
            buttonDateiDaten.DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string> { Schluessel = "Filter", Wert = "CSV-Dateien (*.csv)|*.csv" } };
            zeileLeeren.Add(buttonDateiDaten);
        }

        /// <summary>
        /// Only in "EAG" mode, adds one required, non-negative person-count field per entry of
        /// TAA.Personengruppen. Each field is keyed by the group's lower age bound and labelled
        /// with its age range.
        /// </summary>
        private void GruppeEag(BT_ErfassungsfeldInfo gruppe)
        {
            if (Beitragsberechnung != "EAG")
            {
                return;
            }

            // i is the position of the current group, used to detect the last group and to index
            // the key. It is incremented only after the label and key are built, so moving the
            // increment earlier would shift every key to the next group.
            int i = 0;
            foreach (BT_Personengruppe item in TAA.Personengruppen)
            {
                StringBuilder anzeigeText = new StringBuilder();
                anzeigeText.Append("Anzahl Personen für Altersgruppe ");
                // A group starting at age 0 is labelled by its upper bound plus one; for example,
                // AlterBis 19 gives "unter 20 Jahren".
                if (item.AlterAb == 0)
                {
                    anzeigeText.Append("unter " + (item.AlterBis + 1) + " Jahren");
                }
                else
                {
                    // The last group is open-ended ("ab 65 Jahre"), while middle groups get both
                    // bounds, for example "von 20 bis 39 Jahre".
                    anzeigeText.Append(i == TAA.Personengruppen.Count - 1 ? "ab " : "von ");
                    anzeigeText.Append(item.AlterAb);
                    anzeigeText.Append(i == TAA.Personengruppen.Count - 1 ? " Jahre" : "");

                    if (i < TAA.Personengruppen.Count - 1)
                    {
                        anzeigeText.Append(" bis " + item.AlterBis + " Jahre");
                    }
                }



                BT_ErfassungsfeldInfo<int?> anzahlPersonenInAltersgruppe =
                    new BT_ErfassungsfeldInfo<int?>()
                    {
                        Schluessel = $"EAG-{TAA.Personengruppen[i].AlterAb}",
                        AnzeigeText = anzeigeText.ToString(),
                        UpdateNoetig = false,
                        PflichtFeld = true,
                        Min = 0,
                    };

                // The total check is attached only to the first field, so the mismatch error
                // appears once rather than on every age group. For example, counts of 3 and 5
                // against an AnzahlVp of 10 sum to 8 and raise the error.
                if (i == 0)
                {
                    if (TAA.Personengruppen.Sum(o => o.AnzahlPersonen) != AnzahlVp)
                    {
                        anzahlPersonenInAltersgruppe.AddMeldung(
                            BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                BT_ST_Meldung.GruppePrivat,
                                "Die Anzahl der Personen in den Altergruppen entspricht nicht der Anzahl der versicherten Personen."));
                    }
                }

                i++;
                anzahlPersonenInAltersgruppe.AddTo(gruppe, GetWertFirma, SetWertFirma);
            }
        }

        /// <summary>
        /// Builds the company section in display order: industry fields, the mini-jobber checkbox,
        /// the premium-basis selection, the CSV status lines, and then the mode-specific import
        /// button or age-group counts.
        /// </summary>
        private void GruppeUnternehmen(BT_ErfassungsfeldInfo gruppe)
        {
            BT_ErfassungsfeldInfo gruppeUnternehmen = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeUnternehmensAngaben", "Angaben zum Unternehmen");

            GruppeBranche(gruppeUnternehmen);

            BT_ErfassungsfeldInfo<bool?> checkBoxMiniJobber = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("HatMiniJobber", "Minijobber mitversichern");
            checkBoxMiniJobber.UpdateNoetig = true;
            // The financing hint is shown only while mini-jobbers are selected, based on the value
            // at build time.
            if (HatMiniJobber)
            {
                checkBoxMiniJobber.AddHinweis("Versicherbarkeit von geringfügig Beschäftigten (Minijobbler) nur bei kompletter Arbeitgeberfinanzierung möglich");
            }
            checkBoxMiniJobber.AddTo(gruppeUnternehmen, GetWertFirma, SetWertFirma);

            // Changing this selection decides which of the later CSV or EAG blocks is built on the
            // next pass.
            BT_ErfassungsfeldInfo<string> beitragsberechnungEfi = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Beitragsberechnung",
                AnzeigeText = "Beitragsberechnung anhand",
                AuswahlListe = BeitragsberechnungList.ToList(),
                UpdateNoetig = true,
                PflichtFeld = true
            };
            beitragsberechnungEfi.AddTo(gruppeUnternehmen, GetWertFirma, SetWertFirma);

            // An upload error takes precedence over the file name. If there is neither an error
            // nor a file name, no status line is added.
            if (_beitragsberechnung == "CSV")
            {
                if (FehlerBeimHochladen)
                {
                    BT_ErfassungsfeldInfo fehlerCsvDatei = new BT_ErfassungsfeldInfo("text1", MeldungBeimDateiLaden);
                    gruppeUnternehmen.Add(fehlerCsvDatei);
                }
                else if (!string.IsNullOrEmpty(CsvFileName))
                {
                    BT_ErfassungsfeldInfo csvDatei = new BT_ErfassungsfeldInfo("text1", "Datei: " + CsvFileName);
                    gruppeUnternehmen.Add(csvDatei);
                    // The record count shown is AnzahlVp, the same total that EAG mode compares
                    // the age-group sums against.
                    BT_ErfassungsfeldInfo anzahlDatensaetze = new BT_ErfassungsfeldInfo("text2", "Es wurden " + AnzahlVp + " Datensätze gelesen.");
                    gruppeUnternehmen.Add(anzahlDatensaetze);
                }
            }

            // Both calls check the premium basis themselves, and "CSV" and "EAG" exclude each
            // other, so at most one of them adds fields.
            GruppeButtonLaden(gruppeUnternehmen);
            GruppeEag(gruppeUnternehmen);
            gruppeUnternehmen.AddTo(gruppe);
        }
        
        /// <summary>
        /// Builds the industry fields step by step. Each deeper field is added only when the level
        /// above is chosen and not rejected. The method stops early on an uninsurable industry, or
        /// when an industry needing review is rejected for this user.
        /// </summary>
        private void GruppeBranche(BT_ErfassungsfeldInfo gruppe)
        {
            // When only the specific industry is prefilled, its main category is derived from it
            // and written to the backing field, so the checks below see a main category.
            if (Branche == null && SpezielleBranche != null) // Fall Vorbelegung
            {
                string oberbegirff = BT_BasisOF.ErmittleOberbegriff(SpezielleBranche.Wert.ToString());
                _branche = (BT_EnumBerufsBrancheBasis)BT_EnumBerufsBrancheBasis.GetEnumItem(oberbegirff);
            }

            BT_ErfassungsfeldInfo<string> branchenEfi = BT_BasisOF.ErstelleBrancheOberbegriffEfi();
            branchenEfi.AddTo(gruppe, GetWertFirma, SetWertFirma);

            // Without a main category, only the selection field is shown.
            if (Branche == null)
            {
                // erst wenn Branche ausgewählt ist, soll das darunter ausgegeben werden
                return;
            }

            // hier die negativbranchen
            if (BetrieblicheBranchenHelper.IstNichtVersicherbar(Branche.Wert.ToString()))
            {
                // An uninsurable main category ends the method here, so no sub-industry field is
                // offered for it.
                branchenEfi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.GruppePrivat,
                    "Für diese Branche können wir keinen Versicherungsschutz in der betrieblichen Krankenversicherung anbieten."));
                return;
            }
            // Users with the KV_BisAlter70Erlaubt right get a hint for industries needing review;
            // all other users, and a null user, get an error. The same severity is reused for the
            // specific industry below.
            BT_ST_Meldungsart meldungsart = AktuellerBenutzer != null && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_BisAlter70Erlaubt) ? BT_ST_Meldungsart.Hinweis : BT_ST_Meldungsart.Fehler;
            if (BetrieblicheBranchenHelper.NachPruefungVersicherbar(Branche.Wert.ToString()))
            {
                branchenEfi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(meldungsart, BT_ST_Meldung.GruppePrivat,
                        "Für diese Branche ist eine individuelle Prüfung in der GD notwendig."));
                // Only the error severity blocks further input; with a hint, the sub-industry
                // fields are still built.
                if (meldungsart == BT_ST_Meldungsart.Fehler)
                {
                    return;
                }
            }

            // The "Sonstige" category gets a free-text field instead of a selection list; its
            // maximum length is taken from the SonstigeBranche property length.
            if (Branche == BT_EnumBerufsBrancheBasis.Sonstige_9900)
            {
                new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "BrancheSonstige",
                    AnzeigeText = "Branche / Dienststelle",
                    Uid = "brancheKunde",
                    Max = BT_Basis.GetMaxFeldlaenge("SonstigeBranche", typeof(BT_BerufstaetigkeitErweiterung)),
                    StandardWert = string.Empty
                }.AddTo(gruppe, GetWertFirma, SetWertFirma);
            }
            else
            {
                BT_ErfassungsfeldInfo<string> branchenSpezielleEfi = BT_BasisOF.ErstelleBrancheSpeziellEfi(branchenEfi);
                branchenSpezielleEfi.UpdateNoetig = true;

                branchenSpezielleEfi.AddTo(gruppe, GetWertFirma, SetWertFirma);

                // Unlike the main category, both messages on the specific industry are attached
                // without returning, so both can appear together.
                if (SpezielleBranche == null)
                {
                    // erst wenn Branche ausgewählt ist, soll das darunter ausgegeben werden
                    return;
                }
                if (BetrieblicheBranchenHelper.IstNichtVersicherbar(SpezielleBranche.Wert.ToString()))
                {
                    branchenSpezielleEfi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.GruppePrivat,
                        "Für diese Branche können wir keinen Versicherungsschutz in der betrieblichen Krankenversicherung anbieten."));
                }
                if (BetrieblicheBranchenHelper.NachPruefungVersicherbar(SpezielleBranche.Wert.ToString()))
                {
                    branchenSpezielleEfi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(meldungsart, BT_ST_Meldung.GruppePrivat,
                        "Für diese Branche ist eine individuelle Prüfung in der GD notwendig."));
                }
            }
        }

        /// <summary>
        /// Builds the protection section. If no product is available, the method returns before
        /// attaching the group, so the whole section is left out.
        /// </summary>
        private void GruppeVersSchutz(BT_ErfassungsfeldInfo gruppe)
        {
            BT_ErfassungsfeldInfo gruppeVersSchutz = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVersSchutz", "Versicherungsschutz");

            BT_KrankenProdukt produkt = HoleEinKrankenProdukt();

            if (produkt == null)
            {
                return;
            }

            BT_ErfassungsfeldInfo<DateTime?> versBeginn = GetVersicherungsbeginnEfi(produkt);
            // The start date defaults to the first of next month, and its lower bound is the first
            // of the current month.
            versBeginn.StandardWert = BT_AllgemeineFunktionen.NaechsterMonatsErster();
            versBeginn.UpdateNoetig = true;
            versBeginn.Min = BT_AllgemeineFunktionen.MonatsErster();
            // The error text is chosen by comparing today with the minimum: the "not before" text
            // if today is earlier, otherwise the backdating text. The next line fills its
            // placeholder with the minimum as a short date in the current culture.
            versBeginn.MinFehlerText = versBeginn.Min.HasValue && DateTime.Today < versBeginn.Min.Value ? KrankenBasis.Properties.Resources.FehlerVersicherungsbeginnNichtVor : KrankenBasis.Properties.Resources.FehlerRueckdatierungBis;
            versBeginn.MinFehlerText = string.Format(versBeginn.MinFehlerText, versBeginn.Min.Value.ToShortDateString());
            versBeginn.AddTo(gruppeVersSchutz, produkt, GetWertProduktObj, versBeginn.StandardWert, SetWertProduktObj);

            BT_ErfassungsfeldInfo<string> zahlweiseFeld = BT_KrankenEfiFactory.ZahlweiseEfi;
            zahlweiseFeld.AuswahlListe = BT_ZahlweiseInfo.AuswahlListe().ToList();
            zahlweiseFeld.StandardWert = BT_ZahlweiseInfo.Monatlich.Schluessel;
            zahlweiseFeld.UpdateNoetig = true;
            // Payment frequency defaults to monthly.
            zahlweiseFeld.AddTo(gruppeVersSchutz, produkt, GetWertProduktObj, SetWertProduktObj);


            // Variant 1 is always built. Variants 2 and 3 are each checked separately through
            // HatWeitereFinanzierung.
            GruppeProduktauswahl(gruppeVersSchutz, produkt, 1);

            if (HatWeitereFinanzierung(2))
            {
                GruppeProduktauswahl(gruppeVersSchutz, produkt, 2);
            }

            if (HatWeitereFinanzierung(3))
            {
                GruppeProduktauswahl(gruppeVersSchutz, produkt, 3);
            }

            gruppeVersSchutz.AddTo(gruppe);
        }

        /// <summary>
        /// Builds the product-selection block for one financing variant (1 to 3): the financing
        /// choice, any employer and employee share fields, the tariff table, and optionally the
        /// checkbox that adds the next variant.
        /// </summary>
        private void GruppeProduktauswahl(BT_ErfassungsfeldInfo gruppe, BT_KrankenProdukt produkt, int aktFinanzNum)
        {
            string produktauswahlTitel = "Produktauswahl";// wenn finanzierungsvariante 1 nur produkteauswahl
            // With a single variant, the title stays "Produktauswahl". Once variant 2 exists,
            // every block is numbered, for example "Produktauswahl 2.-te Finanzierungsvariante".
            if (HatWeitereFinanzierung(2))// Bei der Finanzierungsvariante 1 brauchen wir keine Überschrift sondern gleich die Produktauswahl
            {
                produktauswahlTitel += " " + aktFinanzNum + ".-te Finanzierungsvariante";
            }

            // The key suffix "_F" plus the variant number keeps the blocks of different variants
            // apart.
            BT_ErfassungsfeldInfo produktauswahl = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeProdukte_F" + aktFinanzNum, produktauswahlTitel);
            if (!HatWeitereFinanzierung(2))// bei Einzelanbindung sollen produktauswahl immer offen sein
            {
                // The expander opens by default only when there is a single variant.
                produktauswahl.AddKennzeichen(BT_Kennzeichen.ExpanderAufklappen);
            }

            BT_ErfassungsfeldInfo<string> finanzEfi = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "Finanzierung",
                AnzeigeText = "Finanzierung",
                AuswahlListe = AktFinanzierungsList(aktFinanzNum),
                UpdateNoetig = true,
                PflichtFeld = true
            };
            finanzEfi.AddTo(produktauswahl, produkt, GetWertProduktObj, SetWertProduktObj);

            string finanzArt = GetFinanzierungArtAsString(aktFinanzNum);
            string einheit = GetFinanzierungEinheit(aktFinanzNum);

            // Share fields are needed only for mixed financing. The unit label comes from
            // GetFinanzierungEinheit for this variant.
            if (finanzArt == "mischfinanziert")
            {
                BT_ErfassungsfeldInfo<string> agAnteilAnzeigeArt = new BT_ErfassungsfeldInfo<string>()
                {
                    Schluessel = "AgAnteilArt",
                    AnzeigeText = "Arbeitgeberanteil in",
                    AuswahlListe = AgAnteilAuswahlList.ToList(),
                    StandardWert = "Prozent",
                    UpdateNoetig = true,
                    PflichtFeld = true
                };
                agAnteilAnzeigeArt.AddTo(produktauswahl, produkt, GetWertProduktObj, SetWertProduktObj);

                BT_ErfassungsfeldInfo<decimal?> agAnteil = new BT_ErfassungsfeldInfo<decimal?>()
                {
                    Schluessel = "AgAnteil",
                    AnzeigeText = "AG-Anteil in " + einheit,
                    UpdateNoetig = true,
                    PflichtFeld = true,
                    Min = 0
                };
                agAnteil.AddTo(produktauswahl, produkt, GetWertProduktObj, SetWertProduktObj);

                // The employee share is asked only when the unit text starts with "Proz". Any
                // other unit gets the employer share alone.
                if (einheit.StartsWith("Proz"))
                {
                    BT_ErfassungsfeldInfo<decimal?> anAnteil = new BT_ErfassungsfeldInfo<decimal?>()
                    {
                        Schluessel = "AnAnteil",
                        AnzeigeText = "AN-Anteil in " + einheit,
                        UpdateNoetig = true,
                        PflichtFeld = true,
                        Min = 0
                    };
                    anAnteil.AddTo(produktauswahl, produkt, GetWertProduktObj, SetWertProduktObj);
                }
            }

            GruppeTabelleTarife(produktauswahl, produkt, aktFinanzNum);
            // The checkbox for another variant appears only on variants 1 and 2, which caps the
            // count at three. It is also hidden while mini-jobbers are included.
            if (aktFinanzNum < 3 && !HatMiniJobber)
            {

                BT_ErfassungsfeldInfo<bool?> zusFinanzierung = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("HatWeitereFinanzierung", "Zusätzl. Finanzierungsvariante");
                zusFinanzierung.UpdateNoetig = true;
                zusFinanzierung.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.GruppePrivat, "Bitte beachten Sie die Mindestanzahl der zu versichernden Personen (10) bei der Auswahl einer weiteren Finanzierungsvariante."));
                zusFinanzierung.AddTo(produktauswahl, produkt, GetWertProduktObj, SetWertProduktObj);
            }

            produktauswahl.AddTo(gruppe);
        }

        /// <summary>
        /// Builds the fixed tariff table for one variant. Six rows of three tariffs each are turned
        /// into row nodes by ErzeugeTabellenzeile and placed under the three column headings.
        /// </summary>
        private void GruppeTabelleTarife(BT_ErfassungsfeldInfo gruppe, BT_KrankenProdukt produkt, int aktFinanzNum)
        {
            List<BT_ErfassungsfeldInfo> tabellenZeilen = new List<BT_ErfassungsfeldInfo>();

            // Layout kann angepasst werden: aktuell sind 3 Spaltenüberschriften vorhanden
            BT_ErfassungsfeldInfo tabelle = ErzeugeTabelle("Tarife", "TabelleBetrieblicheKvTarife", new[] { "Ergänzungstarife", "Zahnzusatztarife", "Stationärtarife" });

            // eigene Tarif-Tabelle als Liste

            var listeErgTarife = new List<List<BT_Tarif.KV_TARIFE>>();
            // Each inner list is one table row. KEINE pads rows so that every list has exactly
            // three entries.
            listeErgTarife.Add(new List<BT_Tarif.KV_TARIFE> {
                BT_Tarif.KV_TARIFE.SGUT, BT_Tarif.KV_TARIFE.EBUN_BASE, BT_Tarif.KV_TARIFE.EGEN
            });
            listeErgTarife.Add(new List<BT_Tarif.KV_TARIFE> {
                BT_Tarif.KV_TARIFE.GUT,  BT_Tarif.KV_TARIFE.EBUN_PLUS, BT_Tarif.KV_TARIFE.EGUT
            });
            listeErgTarife.Add(new List<BT_Tarif.KV_TARIFE> {
                BT_Tarif.KV_TARIFE.EG, BT_Tarif.KV_TARIFE.EBUN_PREMIUM, BT_Tarif.KV_TARIFE.KEINE
            });
            listeErgTarife.Add(new List<BT_Tarif.KV_TARIFE> {
                BT_Tarif.KV_TARIFE.ZAP_PLAN, BT_Tarif.KV_TARIFE.ZNP90,BT_Tarif.KV_TARIFE.KEINE
            });
            listeErgTarife.Add(new List<BT_Tarif.KV_TARIFE> {
                BT_Tarif.KV_TARIFE.VB, BT_Tarif.KV_TARIFE.Z_PLAN, BT_Tarif.KV_TARIFE.KEINE
            });
            listeErgTarife.Add(new List<BT_Tarif.KV_TARIFE> {
                BT_Tarif.KV_TARIFE.ST_PLAN, BT_Tarif.KV_TARIFE.KEINE, BT_Tarif.KV_TARIFE.KEINE
            });
            // The post-increment numbers the rows from 1; the first row gets 1, and i is 2
            // afterwards.
            int i = 1;
            foreach (List<BT_Tarif.KV_TARIFE> item in listeErgTarife)
            {
                tabelle.Add(ErzeugeTabellenzeile(i++, item, produkt, aktFinanzNum));
            }


            tabellenZeilen.Add(tabelle);

            // The table is appended directly to the group's child list instead of going through
            // AddTo.
            gruppe.KindInfos.AddRange(tabellenZeilen);
        }


        /// <summary>
        /// Creates a table-typed node and, if any heading is non-empty, a header row with one
        /// display-only text field per heading.
        /// </summary>
        private BT_ErfassungsfeldInfo ErzeugeTabelle(string tabellenName, string ueberschrift, string[] spaltenueberschriften)
        {
            // With the call above, the first argument is "TabelleBetrieblicheKvTarife" and the
            // second is "TabelleTarife".
            BT_ErfassungsfeldInfo tabelle = BT_ErfassungsfeldFabrik.InfoOberpunkt(ueberschrift, "Tabelle" + tabellenName);
            tabelle.Typ = BT_Typ.Tabelle;

            // An all-empty or zero-length heading array produces no header row, because All
            // returns true on an empty sequence.
            if (spaltenueberschriften.All(string.IsNullOrEmpty))
            {
                return tabelle;
            }

            BT_ErfassungsfeldInfo kleinGruppeTabelleKopf = BT_LebenEfiFactory.TabellenUeberschriftEfi;
            tabelle.Add(kleinGruppeTabelleKopf);

            // The counter starts at -1 and is incremented first, so the keys run from
            // UeberschriftSpalte0 upward. An empty heading among non-empty ones still gets its own
            // column, which keeps the column positions intact.
            int spaltenzaehler = -1;
            foreach (string item in spaltenueberschriften)
            {
                spaltenzaehler++;
                BT_ErfassungsfeldInfo<string> uberschriftSpalte = BT_ErfassungsfeldFabrik.InfoString("UeberschriftSpalte" + spaltenzaehler, item);
                uberschriftSpalte.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                uberschriftSpalte.Typ = BT_Typ.Text;
                kleinGruppeTabelleKopf.Add(uberschriftSpalte);
            }

            return tabelle;
        }
    }
}
