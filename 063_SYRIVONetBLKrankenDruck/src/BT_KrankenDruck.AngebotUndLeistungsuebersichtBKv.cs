/*
 * Builds the ordered lists of print blocks (BT_DruckInfo) for a BKv offer and a BKv benefit
 * overview, and also builds an error page. Both public builders start with a logo block, then an
 * address header taken from the policyholder and their contact person, then content blocks. For
 * the offer, the content is premium tables for each financing. For the overview, it is tariff
 * descriptions. Tariffs come from KrankenProdukte through HoleAlleTarifeBkv, which removes
 * duplicate TarifIDs and can filter by financing. FehlerSeite does not return anything; it writes
 * into the shared fields werteListe, druckInf and m_variantenListe.
 */
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.KrankenBasis.BetrieblicheKv;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Sach;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
namespace SYRIVO.Net.BL.KrankenDruck
{
    public partial class BT_KrankenDruck : SYRIVO.Net.BL.KrankenBasis.BT_KrankenBasis
    {
        #region SystemDruck

        /// <summary>
        /// Builds a single label/content row on template BT030T000, variant 30. Both values go
        /// through Feldinhalt, and a null result becomes an empty string, so the template never
        /// gets null. By default the row is appended to the current group and is neither its first
        /// nor its last block.
        /// </summary>
        private static BT_DruckInfo ErzeugeZeile(string label, string inhalt, BT_BausteinAbstand abstand = BT_BausteinAbstand.Standard, bool anhängen = true, bool erster = false, bool letzter = false)
        {
            var gruppeelementeGruppe = new List<BT_DruckVarWert>();
            var info = new BT_DruckInfo("BT030T000", gruppeelementeGruppe)
            {
                VariantenNrInReport = 30,
                Abstand = abstand,
                AnGruppeAnhaengen = anhängen,
                ErsterBausteinInGruppe = erster,
                LetzterBausteinInGruppe = letzter
            };
            gruppeelementeGruppe.Add(new BT_DruckVarWert("label", Feldinhalt(label) ?? string.Empty));
            gruppeelementeGruppe.Add(new BT_DruckVarWert("inhalt", Feldinhalt(inhalt) ?? string.Empty));
            return info;
        }
        #endregion
        #region BKv
        // Liefert true,wenn der aktuelle Vorgang eine betriebliche Krankenversicherung ist
        private bool IstBKv()
        {
            // Without an Antrag the process counts as not BKv, so callers do not need their own
            // null check.
            return Antrag != null && Antrag.IstBKv();
        }

        // Liefert alle Tarife die im aktuellen Antrag vorhanden sind
        private IEnumerable<BT_Tarif> HoleAlleTarifeBkv(string finanzierungId = null)
        {
            // The result is a concrete List behind IEnumerable, and HoleAlleTarifeIDsBkv depends
            // on that type.
            IList<BT_Tarif> tarife = new List<BT_Tarif>();
            // Skips null products and products with an empty Elementarprodukt collection.
            foreach (var prod in KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.Count > 0))
            {
                // Only BT_Tarif elements that have a non-blank TarifID are considered.
                foreach (var tarif in prod.Elementarprodukt.OfType<BT_Tarif>().Where(t => !String.IsNullOrWhiteSpace(t.TarifID)))
                {
                    // A null finanzierungId means no filter; otherwise only tariffs with exactly
                    // that FinanzierungID are kept.
                    if (finanzierungId != null && finanzierungId != tarif.FinanzierungID) continue;
                    // Removes duplicates by TarifID while keeping first-seen order. Example:
                    // product A has T1 and T2, product B has T2 and T3, so the result is T1, T2,
                    // T3.
                    if (!tarife.Any(t => t.TarifID == tarif.TarifID))
                    {
                        tarife.Add(tarif);
                    }
                }
            }
            return tarife;
        }

        private List<string> HoleAlleTarifeIDsBkv(string finanzierungId = null)
        {
            var tarifIDs = new List<string>();
            var tarife = HoleAlleTarifeBkv(finanzierungId);
            // HoleAlleTarifeBkv always builds a List<BT_Tarif>, so this check passes and the IDs
            // keep the tariff order.
            if (tarife is List<BT_Tarif>)
            {
                (tarife as List<BT_Tarif>).ForEach(t => tarifIDs.Add(t.TarifID));
            }
            return tarifIDs;
        }

        /// <summary>
        /// Builds one bullet line per distinct, non-blank BkvText. Example: the texts "A", "A", "B"
        /// give "- A\n- B\n". For null or no tariffs it returns an empty builder.
        /// </summary>
        private static StringBuilder ErzeugeTarifeTextBkv(IEnumerable<BT_Tarif> tarife)
        {
            var gefÜberarbeitet = new StringBuilder();

            if (tarife == null || !tarife.OfType<BT_Tarif>().Any()) return gefÜberarbeitet;
            var eintraege = new HashSet<string>();
            foreach (var tarif in tarife)
            {
                var eintrag = KVTarifInfos.BkvText(tarif);
                if (!string.IsNullOrWhiteSpace(eintrag) && eintraege.Add(eintrag))
                {
                    gefÜberarbeitet.Append("- ").Append(eintrag).Append("\n");
                }
            }
            return gefÜberarbeitet;
        }

        /// <summary>
        /// The blocks come in this order: logo, then the offer header BT800A000. Then, for each
        /// financing: the header BT801A000, a BT802A000 before the first tariff, a BT803A000 row
        /// per tariff followed by BT804A000 rows per person group, and a BT805A000 totals block.
        /// After all financings come the closing blocks BT810, BT811 (optional), BT812 and BT815.
        /// </summary>
        public IEnumerable<BT_DruckInfo> ErzeugeAngebotBKv()
        {
            var druckListe = new List<BT_DruckInfo>
            {
                Logos(true)
            };

            #region Versicherungsnehmer

            // This address list is reused three times: it is copied into the offer header, it is
            // the field list of tabellenkopf, and it is copied again into each BT800A002 block.
            var kopfadresse = new List<BT_DruckVarWert>
            {
               new BT_DruckVarWert("Anrede", VersicherungsNehmer.BkvAnrede() ?? string.Empty),
               new BT_DruckVarWert("Name", VersicherungsNehmer.BkvName(true) ?? string.Empty),
               new BT_DruckVarWert("Strasse", VersicherungsNehmer.BkvStrasseHausnummer() ?? string.Empty),
               new BT_DruckVarWert("Ort", VersicherungsNehmer.BkvPlzMitOrt() ?? string.Empty)
            };

            var ansprechpartner = VersicherungsNehmer.BkvAnsprechpartner(PartnerListe);
            var nameTelefon = new StringBuilder();
            // Joins as "Name, Tel. phone". A null name becomes empty; a null phone appends
            // nothing, which leaves "Name, Tel. ".
            nameTelefon.Append(ansprechpartner.BkvName(false) ?? string.Empty).Append(", Tel. ").Append(ansprechpartner.BkvTelefon());
            kopfadresse.Add(new BT_DruckVarWert("NameTelefon", nameTelefon.ToString()));
            #endregion

            // Copying the list keeps Beginn and Anzahl out of kopfadresse, which the table headers
            // share.
            var kopfzeile = new List<BT_DruckVarWert>(kopfadresse) {new BT_DruckVarWert("Beginn", Verkaufsprodukt.BkvBeginn() ?? string.Empty)};

            // Daten für Haupttabelle                          
            kopfzeile.Add(new BT_DruckVarWert("Anzahl", VersicherungsNehmer.BkvAnzahlMitarbeiter().ToString()));

            var info = new SYRIVO.Net.DM.Druck.BT_DruckInfo("BT800A000", kopfzeile)
            {
                VariantenNrInReport = 8000,
                ElmevexName = "BT_Kranken_Angebot.elmevex"
            };
            druckListe.Add(info);

            // tabellenkopf is only ever assigned as a TabellenKopf of other blocks and is never
            // added to druckListe itself.
            var tabellenkopf = new SYRIVO.Net.DM.Druck.BT_DruckInfo("BT800A001", kopfadresse)
            {
                VariantenNrInReport = 8001
            };

            // Einzel-Prämientabelle erzeugen. Pro Finanzierung eine Tabelle.

            if (Verkaufsprodukt != null)
            {
                // Each financing returned by TAA produces its own section and its own totals
                // table.
                foreach (var finanzierung in TAA.BkvFinanzierung())
                {
                    var tarife = HoleAlleTarifeBkv(finanzierung.FinanzierungID).ToList();
                    kopfzeile = new List<BT_DruckVarWert>();
                    var bkvFinanzierungsform = new BT_DruckVarWert("Form", finanzierung.BkvFinanzierungsform() ?? string.Empty);
                    kopfzeile.Add(bkvFinanzierungsform);
                    // With one tariff the label is "Gewünschter Tarif"; with zero or two or more
                    // tariffs it is "Gewünschte Tarife".
                    kopfzeile.Add(new BT_DruckVarWert("Label", tarife.Count() > 1 ? "Gewünschte Tarife" : "Gewünschter Tarif"));
                    kopfzeile.Add(new BT_DruckVarWert("Tarife", ErzeugeTarifeTextBkv(tarife).ToString()));
                    var drucke075 = new SYRIVO.Net.DM.Druck.BT_DruckInfo("BT801A000", kopfzeile)
                    {
                        VariantenNrInReport = 8010,
                        TabellenKopf = tabellenkopf
                    };
                    druckListe.Add(drucke075);

                    // Stays null until the first tariff of this financing has been handled. After
                    // that it holds the BT800A002 header used for the following tariffs. It is
                    // reset for every financing.
                    SYRIVO.Net.DM.Druck.BT_DruckInfo erzeugteFormular1 = null;

                    // Always points to the block added most recently. After the loop it is the
                    // last row of the last tariff, or null when the financing has no tariffs.
                    SYRIVO.Net.DM.Druck.BT_DruckInfo drucke = null;
                    foreach (var tarif in tarife)
                    {
                        // Tabelle für die Tarife erzeugen 
                        kopfzeile = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert("Tarif", TarifIdFuerAusgabe(KV_TarifID(tarif.TarifID)) ?? string.Empty)
                        };
                        drucke = new SYRIVO.Net.DM.Druck.BT_DruckInfo("BT803A000", kopfzeile)
                        {
                            VariantenNrInReport = 8030,
                            Abstand = BT_BausteinAbstand.bmLow,
                            AnGruppeAnhaengen = true
                        };
                        // Only the first tariff gets a preceding BT802A000 block. Every later
                        // tariff row starts a new group instead.
                        if (erzeugteFormular1 == null)
                        {
                            druckListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckInfo("BT802A000")
                            {
                                VariantenNrInReport = 8020,
                                AnGruppeAnhaengen = true
                            });
                        }
                        else
                        {
                            drucke.ErsterBausteinInGruppe = true;
                        }

                        druckListe.Add(drucke);
                        foreach (var personengruppe in TAA.BkvPersonengruppen())
                        {
                            // A null person count is still printed, with an empty Anzahl; groups
                            // with a count of zero are skipped.
                            if (personengruppe.AnzahlPersonen == null || personengruppe.AnzahlPersonen > 0)
                            {
                                // variable Personengruppen                       	                          
                                kopfzeile = new List<BT_DruckVarWert>();
                                string alter;
                                // An AlterBis above 140 is treated as open-ended. Example: AlterAb
                                // 60 with AlterBis 150 gives "ab 60 Jahre", and 18 with 59 gives
                                // "von 18 bis 59 Jahre".
                                if (personengruppe.AlterBis > 140)
                                {
                                    alter = string.Format("ab {0} Jahre", personengruppe.AlterAb);
                                }
                                else
                                {
                                    alter = string.Format("von {0} bis {1} Jahre", personengruppe.AlterAb, personengruppe.AlterBis);
                                }
                                kopfzeile.Add(new BT_DruckVarWert("Alter", alter));
                                kopfzeile.Add(new BT_DruckVarWert("Anzahl", personengruppe.AnzahlPersonen == null ? string.Empty : personengruppe.AnzahlPersonen.Value.ToString()));
                                // The premium is formatted with two decimals in the current
                                // culture.
                                kopfzeile.Add(new BT_DruckVarWert("Beitrag", Verkaufsprodukt.BkvHoleTarifBeitrag(personengruppe.PersonengruppenID, tarif.TarifID).ToString("N2") ?? string.Empty));

                                drucke = new SYRIVO.Net.DM.Druck.BT_DruckInfo("BT804A000", kopfzeile)
                                {
                                    VariantenNrInReport = 8040,
                                    Abstand = BT_BausteinAbstand.bmLow,
                                    AnGruppeAnhaengen = true
                                };

                                druckListe.Add(drucke);
                            }
                        }
                        // This step acts on the tariff's last block: its last person-group row, or
                        // the tariff row if no group qualified. For the first tariff that block
                        // gets the address header. For later tariffs it gets the BT800A002 header,
                        // which is never added to druckListe. In both cases it is then marked as
                        // the end of its group.
                        if (erzeugteFormular1 == null)
                        {
                            kopfzeile = new List<BT_DruckVarWert>(kopfadresse) { bkvFinanzierungsform };
                            erzeugteFormular1 = new SYRIVO.Net.DM.Druck.BT_DruckInfo("BT800A002", kopfzeile)
                            {
                                VariantenNrInReport = 8002
                            };
                            drucke.TabellenKopf = tabellenkopf;
                        }
                        else
                        {
                            drucke.TabellenKopf = erzeugteFormular1;
                        }
                        drucke.LetzterBausteinInGruppe = true;
                    }

                    // The totals table is only produced when the financing had at least one
                    // tariff.
                    if (drucke != null)
                    {
                        // Tabelle für Gesamttarifprämie. ( Eine pro Finanzierung.)
                        drucke075.ErsterBausteinInGruppe = true;
                        // The financing header now opens and joins the group, and the last row
                        // gives up its end flag, so the totals block below becomes the end of the
                        // group.
                        drucke075.AnGruppeAnhaengen = true;
                        drucke.LetzterBausteinInGruppe = false;
                        kopfzeile = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert("Zahlweise", BT_EnumToString.Zahlweise(Verkaufsprodukt.GetZahlweise()) ?? string.Empty), 
                            new BT_DruckVarWert("Beitrag", BetrieblicheErweiterungen.GetBruttobeitragGemaessZahlweise4Finanzierung(Verkaufsprodukt, finanzierung.FinanzierungID, TAA).ToString("#,#0.00 EUR") ?? string.Empty)
                        };

                        // Gruppensatz für Gesamttarifprämien
                        var gruppenDruck = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("BT805A000", kopfzeile)
                        {
                            VariantenNrInReport = 8050,
                            TabellenKopf = drucke.TabellenKopf,
                            Abstand = BT_BausteinAbstand.bmVeryUltraLow,
                            AnGruppeAnhaengen = true,
                            LetzterBausteinInGruppe = true
                        };
                        
                        // Je nach Finanzierung wird der Anteil entweder geschrieben oder komplett gelöscht.
                        if (finanzierung.FinanzierungArt == BT_ST_Finanzierungsform.AGInitiiert)
                        {
                            // The employer and employee shares are filled only for the AGInitiiert
                            // financing form and use the same financing ID as the total.
                            kopfzeile.Add(new BT_DruckVarWert("AgBeitrag", BetrieblicheErweiterungen.GetAgAnteil(Verkaufsprodukt, finanzierung.FinanzierungID, TAA).ToString("#,#0.00 EUR") ?? string.Empty));
                            kopfzeile.Add(new BT_DruckVarWert("AnBeitrag", BetrieblicheErweiterungen.GetAnAnteil(Verkaufsprodukt, finanzierung.FinanzierungID, TAA).ToString("#,#0.00 EUR") ?? string.Empty));
                        }
                        else
                        {
                            // For every other financing form, the "Anteil" element is attached
                            // with the delete flags instead of share values.
                            gruppenDruck.AddGruppeelemente(new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("Anteil")
                            {
                                ZusatzInfo = BT_BausteinZusatzInfo.zisAddDeleteParent,
                                DeleteObj = true
                            });
                        }
                        druckListe.Add(gruppenDruck);
                    }
                }
            }
            // The closing blocks are added after all financings, even when Verkaufsprodukt is null
            // and no premium tables were produced.
            druckListe.Add(
                new SYRIVO.Net.DM.Druck.BT_DruckInfo("BT810A000")
                {
                    VariantenNrInReport = 8100,
                    TabellenKopf = tabellenkopf,
                    Abstand = BT_BausteinAbstand.bmUltraLow
                });

            // BT811A000 is included only when BkvAnzahlGeringfuegigBeschaeftigte returns a
            // positive count.
            if (VersicherungsNehmer.BkvAnzahlGeringfuegigBeschaeftigte() > 0)
            {
                druckListe.Add(
                    new SYRIVO.Net.DM.Druck.BT_DruckInfo("BT811A000")
                    {
                        VariantenNrInReport = 8110,
                        TabellenKopf = tabellenkopf
                    });
            }
            druckListe.Add(
                new SYRIVO.Net.DM.Druck.BT_DruckInfo("BT812A000")
                {
                    VariantenNrInReport = 8120,
                    TabellenKopf = tabellenkopf
                });
            druckListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckInfo("BT815A000")
            {
                VariantenNrInReport = 8150,
                Abstand = BT_BausteinAbstand.bmVeryLow,
                TabellenKopf = tabellenkopf
            });

            return druckListe;
        }
        #endregion

        #region Leistungsübersicht

        /// <summary>
        /// The blocks come in this order: logo, the address block BT820A000, then one description
        /// set per distinct tariff text. Every description block uses the address block as its
        /// table header.
        /// </summary>
        public IEnumerable<BT_DruckInfo> ErzeugeLeistungsübersichtBKv()
        {
            var druckListe = new List<SYRIVO.Net.DM.Druck.BT_DruckInfo>();

            druckListe.Add(Logos(true));

            #region Versicherungsnehmer

            var kopfadresse = new List<BT_DruckVarWert>
            {
               new BT_DruckVarWert("Anrede", VersicherungsNehmer.BkvAnrede() ?? string.Empty),
               new BT_DruckVarWert("Name", VersicherungsNehmer.BkvName(true) ?? string.Empty),
               new BT_DruckVarWert("Strasse", VersicherungsNehmer.BkvStrasseHausnummer() ?? string.Empty),
               new BT_DruckVarWert("Ort", VersicherungsNehmer.BkvPlzMitOrt() ?? string.Empty)

            };

            var ansprechpartner = VersicherungsNehmer.BkvAnsprechpartner(PartnerListe);

            var sb = new StringBuilder();
            sb.Append(ansprechpartner.BkvName(false) ?? string.Empty).Append(", Tel. ").Append(ansprechpartner.BkvTelefon());

            kopfadresse.Add(new BT_DruckVarWert("NameTelefon", sb.ToString()));

            var info = new SYRIVO.Net.DM.Druck.BT_DruckInfo("BT820A000", kopfadresse)
            {
                VariantenNrInReport = 8200,
                ElmevexName = "BT_Kranken_Angebot.elmevex"
            };
            #endregion
            druckListe.Add(info);

            // Tarifbeschreibungen
            var ergeugteTarifIdTexte = new HashSet<string>();
            // The full list of tariff IDs, with no financing filter, is passed to
            // ErzeugeTarifhinweisGruppen for the grouped texts.
            var alleTarifIDs = HoleAlleTarifeIDsBkv();

            var tarifBeschreibungenGruppen = new List<BT_DruckInfo>();

            foreach (var tarif in HoleAlleTarifeBkv())
            {
                var tarifIdText = ErzeugeTarifstring(tarif);

                // Adding to the HashSet returns false for a text already seen, so tariffs that map
                // to the same text produce only one description.
                if (!ergeugteTarifIdTexte.Add(tarifIdText)) continue;
                // These fixed texts use the grouped description builder. All other texts get a
                // per-tariff description from ErzeugeTarifhinweis.
                if (tarifIdText == "TA" || tarifIdText == "TF" || tarifIdText == "TS" || tarifIdText == "PT" || tarifIdText == "BK/BAK" || tarifIdText == "BS/BAS" || tarifIdText == "BE/BAE")
                {
                    tarifBeschreibungenGruppen.AddRange(ErzeugeTarifhinweisGruppen(tarifIdText, alleTarifIDs));
                }
                else
                {
                    tarifBeschreibungenGruppen.AddRange(ErzeugeTarifhinweis(tarifIdText, tarif, null, false));
                }
            }
            // Alle erzeugten Tarifbeschreibungen erhalten den Adresskopf als Tabellenkopf.
            tarifBeschreibungenGruppen.ForEach(h => h.TabellenKopf = info);

            // The descriptions are appended after the address block, in first-seen tariff order.
            druckListe.AddRange(tarifBeschreibungenGruppen);

            return druckListe;
        }
        #endregion

        #region FehlerSeite

        /// <summary>
        /// Expects at least one Dokumentanforderung entry and reads only the first one. It expects
        /// ArtID and DokumentID to be lists with a first element. The page is template BT900T000,
        /// starts on a new page, and is appended to m_variantenListe.
        /// </summary>
        private void FehlerSeite()
        {
            werteListe = new List<BT_DruckVarWert>();
            if (Daten.Dokumentanforderung != null)
            {
                werteListe.Add(Daten.Dokumentanforderung[0].ArtID != null
                                   ? new BT_DruckVarWert("DokAnfArtID", ((List<BT_ST_DokumentartID>) Daten.Dokumentanforderung[0].ArtID)[0].ToString())
                                   : new BT_DruckVarWert("DokAnfArtID", "nicht vorhanden"));
                werteListe.Add(Daten.Dokumentanforderung[0].DokumentID != null
                                   ? new BT_DruckVarWert("DokAnfDokID", ((List<String>) Daten.Dokumentanforderung[0].DokumentID)[0])
                                   : new BT_DruckVarWert("DokAnfDokID", "Dokumentanforderung DokumentID nicht vorhanden"));
            }
            else
            {
                // Without any document request, both fields carry the same fallback text, so the
                // page still has all its values.
                werteListe.Add(new BT_DruckVarWert("DokAnfArtID", "keine Dokumentanforderung vorhanden"));
                werteListe.Add(new BT_DruckVarWert("DokAnfDokID", "keine Dokumentanforderung vorhanden"));
            }
            druckInf = new BT_DruckInfo("BT900T000", werteListe);
            druckInf.VariantenNrInReport = 9000;
            druckInf.BausteinAufNeuerSeite = true;
            m_variantenListe.Add(druckInf);
        }
        #endregion
    }
}
