/*
 * Builds print variant blocks for a company-pension offer and appends them in order to
 * m_variantenListe, the shared list that all three methods write into. AusgebenTeil_a fills one
 * block for a product with its start date, benefit start, surplus-use text and dynamic increase.
 * Depending on the variant name it is given, it also adds a membership fee and outsourcing
 * details, or registers line removals where that data does not apply. AusgebenTeil_Tabelle emits a
 * table: a header block, one row block per customer from BT_HilfsklasseSerienangebot, a sum block
 * and a footer whose surplus code comes from the main insurance. SeiteAuslagerungAngebotRALDATOR
 * lays out an outsourcing offer page by adding its own blocks and calling other block builders in
 * a fixed sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenDruck;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : BT_BavBasis
    {
        /// <summary>
        /// Fills one variant block for _prod under the template name _InfoName and appends it to
        /// m_variantenListe as the last step. Substrings such as "Var_A", "Var_B", "Var_D", "Var_F"
        /// and "Var_G" in _InfoName decide which optional variables are added and which line
        /// removals are registered.
        /// </summary>
        private void AusgebenTeil_a(BT_Produkt _prod, string _InfoName, int _InfoNrInReport)
        {
            // Fondsinfos holen
            BT_FondsInfo fondsInf = new BT_FondsInfo(_prod, this.AktuellerBenutzer);

            // Start date, benefit start and age values are read from this main insurance. The
            // dynamic-increase part further down reads this.BavElementarProdukt() instead.
            BT_Elementarprodukt ElProdukt = _prod.GetHauptVersicherung();

            // The block keeps the caller's report number and is only added to m_variantenListe at
            // the end, after all variables and line removals are set.
            BT_DruckInfoErweitert dkVar = new BT_DruckInfoErweitert(_InfoName)
                                              {
                                                  VariantenNrInReport = _InfoNrInReport,
                                                  Abstand = BT_BausteinAbstand.gross,
                                                  ZusatzInfo = BT_BausteinZusatzInfo.Leer
                                              };

            // Sinnloses zeug:
            if (ElProdukt.Beginn_DateTime.HasValue)
            {   
                // Nur wenn es aber ein Wert gibt:
                dkVar.VariablenListe.Add(new BT_DruckVarWert("Beginn", ElProdukt.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
            }
            else
            {
                // Wenn kein Beginn dann leeren String:
                dkVar.VariablenListe.Add(new BT_DruckVarWert("Beginn", ""));
            }

            // Ende Bereich sinnloses Zeug.

            // beginn rente
            string temp;
            // An immediate annuity gets a concrete benefit date for "RenBeg". Any other product
            // gets an age text instead.
            if (ElProdukt.IstSofortbeginnendeRente())
            {
                // The date comes from BT_LebenBasis.BeginnLeistung for the whole product and is
                // formatted as dd.MM.yyyy, for example 01.07.2025.
                dkVar.VariablenListe.Add(new BT_DruckVarWert("RenBeg", BT_LebenBasis.BeginnLeistung(_prod).ToString("dd.MM.yyyy")));
            }
            else
            {
                // Example: Endalter 67 with a 10-year guarantee period gives "67 Jahre /
                // Rentengarantiezeit: 10 Jahre". Without a guarantee period it gives just "67
                // Jahre".
                temp = ElProdukt.Endalter.ToString() + " Jahre";
                if (ElProdukt.HatRentengarantiezeit())
                {
                    temp += " / Rentengarantiezeit: ";
                    temp += ElProdukt.GetRentengarantiezeitInJahren();
                    temp += " Jahre";
                }
                dkVar.VariablenListe.Add(new BT_DruckVarWert("RenBeg", temp));
            }



            string Ueberschuss = "";
            // For an annuity tariff the text starts with the surplus use after the benefit start of an
            // immediate annuity; the variant block below is filled and added for every tariff.
            if (ElProdukt.IstRententarif())
            {
                if (ElProdukt.IstSofortbeginnendeRente())
                {
                    // Bei sofortbeginnendem Grundfähigkeits-Baustein Ueberschuss nach Rentenbeginn
                    Ueberschuss = this.UeberschussVerwendungNachLeistungAsString(this.BavElementarProdukt());
                }
                else
                {
                    Ueberschuss = "";
                }
            }
                // Text shapes for "Ueberschuss": immediate annuity gives only the after-start use;
                // deferred annuity gives "vor Rentenbeginn: X" plus a newline and "nach
                // Rentenbeginn: Y"; non-annuity gives only the before-benefit use.
                if (ElProdukt.IstRententarif())
                {
                    if (ElProdukt.IstSofortbeginnendeRente())
                    {
                        // Bei sofortbeginnendem Grundfähigkeits-Baustein Ueberschuss nach Rentenbeginn
                        Ueberschuss = this.UeberschussVerwendungNachLeistungAsString(this.BavElementarProdukt());
                    }
                    else
                    {
                        // The before-benefit text is built from _prod, the main insurance and the
                        // fund info created at the top. The after-benefit part reads
                        // this.BavElementarProdukt().
                        Ueberschuss = "vor Rentenbeginn: " + UeberschussVerwendungVorLeistungAsStringNeuMitDepotnummer(_prod, ElProdukt, fondsInf);
                        Ueberschuss += "\nnach Rentenbeginn: ";
                        Ueberschuss += this.UeberschussVerwendungNachLeistungAsString(this.BavElementarProdukt());
                    }
                }
                else
                {
                    Ueberschuss = UeberschussVerwendungVorLeistungAsStringNeuMitDepotnummer(_prod, ElProdukt, fondsInf);
                }

                // Ggf. Ueberschussverwendung Zusatzversicherung anhängen
                if (_prod.GetZusatzVersicherungen().Count > 0)
                {
                    // Only the first rider from GetZusatzVersicherungen is described, even when
                    // there are several.
                    Ueberschuss += "\n Zusatzversicherung: ";
                    Ueberschuss += UeberschussVerwendungVorLeistungZvsAsString(_prod, _prod.GetZusatzVersicherungen().FirstOrDefault(), fondsInf);
                }

                dkVar.VariablenListe.Add(new BT_DruckVarWert("Ueberschuss", Ueberschuss));

                // Dynamikrente aus der Tariferung
                bool istNichtDynamikfaehigerTarif = false;
                // The dynamic check is built from the pension product, tariff limits, user,
                // partner list and module of this.TAA, not from _prod.
                BT_DynamikHV d = new BT_DynamikHV(this.BavProdukt(), this.TarifBegrenzungen, this.AktuellerBenutzer, this.PartnerListe, this.GetModul(this.TAA));
                // When dynamic tariffs are not allowed, no "Dynamik" variable is added at all. The
                // flag records this so a dynamic line can be removed later.
                if (d.DynamikTarifeErlaubt(null) == false)
                {
                    istNichtDynamikfaehigerTarif = true;
                }
                else if ((this.BavElementarProdukt().Dynamik == null) || (this.BavElementarProdukt().Dynamik.Count == 0))
                {
                    // A null or empty Dynamik list prints "keine".
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("Dynamik", "keine"));
                }
                else
                {
                    // Example: a percentage of 3 prints "jährlich 3 %". A null percentage prints
                    // "jährlich 0 %".
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("Dynamik", "jährlich " + (this.BavElementarProdukt().DynamikProzentWert() ?? 0).ToString() + " %"));
                }

                // The monthly membership fee applies only to variants A and B. A support-fund
                // product gets the "RALDATOR" value from the helper; any other product registers
                // the removal of those lines instead.
                if (_InfoName.Contains("Var_A") || _InfoName.Contains("Var_B"))
                {
                    // mtl. Mitgliedsbeitrag Unterstützungskasse
                    if (_prod.IstUnterstuetzungskasse())
                    {
                        BT_HilfsklasseSerienangebot hi = new BT_HilfsklasseSerienangebot(this.TAA);
                        dkVar.VariablenListe.Add(new BT_DruckVarWert("RALDATOR", hi.MitgliedsbeitragRALDATOR));
                    }
                    else
                    {
                        // Wenn nicht UK dann Text für mtl. Mitgliedsbeitrag löschen
                        dkVar.AddDeleteZeile(7, 2);
                    }
                }

                // For variants A, B, F and G the dynamic line is removed here. The flag is then
                // cleared so the general removal after this block is not registered a second time.
                if (_InfoName.Contains("Var_A") ||
                    _InfoName.Contains("Var_B") || 
                    _InfoName.Contains("Var_F") || 
                    _InfoName.Contains("Var_G"))
                {
                    // Dynamische Angaben aufnehmen (in den Varianten nicht notwendig)
                    if (istNichtDynamikfaehigerTarif)
                    {
                        dkVar.AddDeleteZeile(6, 1);
                        istNichtDynamikfaehigerTarif = false;
                    }

                    // Outsourcing of a pension promise adds three variables: calculation basis,
                    // investment strategy and calculation rate. Otherwise a removal for those
                    // lines is registered.
                    if (_prod.IstAuslagerungPensionszusage())
                    {
                        dkVar.VariablenListe.Add(new BT_DruckVarWert("Kalkulationsgrundlage", LiefereVariableBT014_Z5(_prod)));
                    
                        string temp1 = "";
                        // The flag passed to LiefereVariableBT014_Z7 is false for
                        // PensionskassenmodellKap_04 and true for every other path.
                        // LiefereKalkulationszins below gets the opposite flags.
                        if (_prod.GetDurchfuehrungsweg() == BT_ST_Durchfuehrungsweg.PensionskassenmodellKap_04)
                        {
                            temp1 = LiefereVariableBT014_Z7(_prod, false);
                        }
                        else
                        {
                            temp1 = LiefereVariableBT014_Z7(_prod, true);
                        }
                        dkVar.VariablenListe.Add(new BT_DruckVarWert("Kapitalanlagestrategie", temp1));

                        temp1 = "";
                        if (_prod.GetDurchfuehrungsweg() == BT_ST_Durchfuehrungsweg.PensionskassenmodellKap_04)
                        {
                            temp1 = LiefereKalkulationszins(_prod, true);
                        }
                        else
                        {
                            temp1 = LiefereKalkulationszins(_prod, false);
                        }
                        dkVar.VariablenListe.Add(new BT_DruckVarWert("Kalkulationszins", temp1));
                    }
                    else
                    {
                        dkVar.AddDeleteZeile(2, 3);
                    }
                }
                // Wenn nicht dynamikfähiger Tarif und Variante mit Dynamisierung -> Zeile löschen
                if (istNichtDynamikfaehigerTarif == true)
                {
                    // This is reached only for variants not handled above, because A, B, F and G
                    // clear the flag. Var_D uses different removal arguments than the other
                    // variants.
                    if (_InfoName.Contains("Var_D"))
                        dkVar.AddDeleteZeile(2, 1);
                    else
                        dkVar.AddDeleteZeile(3, 1);
                }

                // The block is appended only here, so everything registered above is part of it.
                m_variantenListe.Add(dkVar);
        }

        /// <summary>
        /// Emits the table in order: header (_InfoName, report number N), customer rows
        /// (_InfoName2, N+1), sum (_InfoName3, N+2), and footer "Var_Fuss" (fixed number 5). Every
        /// block after the header points to the header through TabellenKopf.
        /// </summary>
        private void AusgebenTeil_Tabelle(BT_Produkt _prod, string _InfoName, int _InfoNrInReport, string _InfoName2, string _InfoName3)
        {
            // The helper is built from this.TAA. It supplies the customer count, the per-customer
            // values and the contribution total.
            BT_HilfsklasseSerienangebot hi = new BT_HilfsklasseSerienangebot(this.TAA);
            BT_DruckInfoErweitert dkVarTabKopf = new BT_DruckInfoErweitert(_InfoName)
                                                     {
                                                         VariantenNrInReport = _InfoNrInReport,
                                                         Abstand = BT_BausteinAbstand.gross,
                                                         ZusatzInfo = BT_BausteinZusatzInfo.Leer
                                                     };
            // The header carries only the payment mode as text.
            dkVarTabKopf.VariablenListe.Add(new BT_DruckVarWert("zw", BT_EnumToString.Zahlweise(_prod.GetZahlweise())));
            m_variantenListe.Add(dkVarTabKopf);

            // Stays false when there are no customers. In that case the sum and footer blocks are
            // not attached to a group.
            bool isLetzteZeile = false;

            BT_DruckInfoErweitert dkVar = dkVarTabKopf;
            
            
            // The helper works like a cursor. Each row reads the AktuellerKunde_* values and the
            // other current-customer values, then NaechsterKunde moves to the next customer.
            if ((hi != null) && (hi.AnzahlKunden > 0))
            {
                for (int x = 0; x < hi.AnzahlKunden; x++)
                {
                    var test = hi.AktuellerKunde;
                    dkVar = new BT_DruckInfoErweitert(_InfoName2)
                                {
                                    VariantenNrInReport = _InfoNrInReport + 1,
                                    Abstand = BT_BausteinAbstand.Mittel,
                                    ZusatzInfo = BT_BausteinZusatzInfo.Leer
                                };
                    dkVar.TabellenKopf = dkVarTabKopf;

                    dkVar.VariablenListe.Add(new BT_DruckVarWert("LfdNr", hi.AktuellerKunde_LfdNr));
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("NameVP", hi.AktuellerKunde_NameVornameTitel));
                    // Only the first character of the gender text is printed. Substring(0, 1)
                    // throws on an empty string, so every customer needs a non-empty gender value.
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("Geschl", hi.AktuellerKunde_Geschlecht.Substring(0, 1)));
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("Gebdat", hi.AktuellerKunde_Geburtsdatum));

                    dkVar.VariablenListe.Add(new BT_DruckVarWert("Einalter", hi.Eintrittsalter));
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("Laufzeit", hi.Vertragslaufzeit));
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("BZDauer", hi.Beitragszahlungsdauer));
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("Btrg", hi.Beitrag));
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("VSumme", hi.Versicherungssumme));
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("Tod", hi.GarantierteTodesfallleistung));
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("BURente", hi.BU_Rente));
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("KapGar", hi.KapitalabfindungGarantiert));
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("KapGes", hi.KapitalabfindungGesamt));
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("RenGar", hi.GarantierteRenteMonatlich));
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("RenGes", hi.GesamteRenteMonatlich));
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("RenteJahr", hi.Jahresrente));
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("BEintritt", hi.Betriebseintritt));
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("BAustritt", hi.Betriebsaustritt));
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("RenBegAlter", hi.Alter_Rentenbeginn));
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("Status", hi.Status));
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("ZugesagteRente", hi.ZugesagteMonatlicheRente));
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("AltRente", hi.Rente_Alter));
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("InvRente", hi.Rente_Invaliditaet));
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("TodRente", hi.Rente_Tod));
                    dkVar.VariablenListe.Add(new BT_DruckVarWert("BonRente", hi.Bonusrente));

                    // Only the last row opens a group and attaches to it. The sum and footer
                    // blocks that follow join that group, so the table end stays together with the
                    // last row.
                    if (x == hi.AnzahlKunden - 1)
                    {
                        // Letzter Satz = mit hinzufügen eines Folgebausteins (wegen Abschlusslittera und Summenstrich usw.)
                        dkVar.ErsterBausteinInGruppe = true;
                        dkVar.AnGruppeAnhaengen = true;
                        isLetzteZeile = true;
                    }

                    m_variantenListe.Add(dkVar);

                    // The cursor must advance after the row is added, or every row would show the
                    // same customer.
                    hi.NaechsterKunde();
                }
            }

            dkVar = new BT_DruckInfoErweitert(_InfoName3)
            {
                VariantenNrInReport = _InfoNrInReport + 2,
                Abstand = BT_BausteinAbstand.Mittel,
                ZusatzInfo = BT_BausteinZusatzInfo.Leer
            };
            dkVar.TabellenKopf = dkVarTabKopf;
            // Attaches to the group opened by the last row only when at least one row was written.
            dkVar.AnGruppeAnhaengen = isLetzteZeile;

            // The total of contributions over all customers comes from the helper.
            dkVar.VariablenListe.Add(new BT_DruckVarWert("Btrg", hi.SummeBeitraege));

            m_variantenListe.Add(dkVar);

            // last line
            dkVar = new BT_DruckInfoErweitert("Var_Fuss")
                        {
                            VariantenNrInReport = 5,
                            Abstand = BT_BausteinAbstand.gross,
                            ZusatzInfo = BT_BausteinZusatzInfo.Leer
                        };
            // The footer joins the same group and, when rows exist, closes it, so the group runs
            // from the last row through the sum to the footer.
            dkVar.TabellenKopf = dkVarTabKopf;
            dkVar.AnGruppeAnhaengen = isLetzteZeile;
            // Letzter Satz
            if (isLetzteZeile == true)
            {
                dkVar.LetzterBausteinInGruppe = true;
            }
            // Überschussverwendung zusammenbauen:
            string Ueberschuss = "";
            string Buchstabe = "";
            string atlDynamisch = "";
            string zusatzUeberschuss = "";
            // The short rider surplus code is added to the footer code only when the product has
            // riders.
            if (_prod.GetZusatzVersicherungen().Count > 0)
            {
                zusatzUeberschuss = this.UeberschussVerwendungVorLeistungZvsKurz(_prod).ToString();
            }

            BT_Elementarprodukt ep = _prod.GetHauptVersicherung();

            // BAV-005-1 für Dynamik + Bonusrente anpassen
            if (ep != null)
            {
                // Maps the main insurance's before-benefit surplus use to one code letter. A value
                // that matches none of the cases leaves Buchstabe empty, so the code then starts
                // with just "(".
                if(ep.UeberschussverwendungVorLeistung != null)
                {
                    BT_EnumUeberschussverwendungBasis temp = ep.UeberschussverwendungVorLeistung;
                    if (temp == BT_EnumUeberschussverwendungErweitert.Kapitalbonus_107 || temp == BT_EnumUeberschussverwendungBasis.BonusTodesfall_05)
                        Buchstabe = "A";
                    else if (temp == BT_EnumUeberschussverwendungBasis.BonusErlebensfall_06 || temp == BT_EnumUeberschussverwendungBasis.Barauszahlung_04 || temp == BT_EnumUeberschussverwendungErweitert.ModellKSKapitalanlage_105)
                        Buchstabe = "B";
                    else if (temp == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                        Buchstabe = "C";
                    else if (temp == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
                        Buchstabe = "D";
                    else if (temp == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                    {
                        // Bonus pension maps to "G" for the SBU or SGU check and to "A" for
                        // everything else.
                        if (ep.IstSbu() || ep.IstSgu())
                            Buchstabe = "G";
                        else
                            Buchstabe = "A";
                    }
                    else if (temp == BT_EnumUeberschussverwendungErweitert.Pflegebonus_101)
                        Buchstabe = "P";

                    // The later checks override the mapping above. An invest bonus forces "J", and
                    // investment plan 12 forces "-" even if an invest bonus was found.
                    if (ep.HatInvestBonus())
                    {
                        Buchstabe = "J";
                    }

                    if(ep.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
                    {
                        Buchstabe = "-";
                    }
                }
            }



            // An extra dynamic code: "H" takes priority over "I". A null main insurance leaves it
            // empty.
            if ((ep != null) && (ep.IstDynamischeUeberschussrente_H()))
            {
                atlDynamisch = "H";
            }
            else if ((ep != null) && (ep.IstTeildynamischeBonusrente_I()))
            {
                atlDynamisch = "I";
            }

            // Überschussverwendung fuer Fuss
            Ueberschuss = "(" + Buchstabe;
            // The parts are joined with "/" and empty parts are skipped. Example: Buchstabe "A",
            // rider code "X", dynamic "H" gives "(A/X/H)"; with no rider and no dynamic code it
            // gives "(A)".
            if (!string.IsNullOrWhiteSpace(zusatzUeberschuss.ToString()))
            {
                Ueberschuss += "/";
                Ueberschuss += zusatzUeberschuss.ToString();
            }
            if (!string.IsNullOrWhiteSpace(atlDynamisch.ToString()))
            {
                Ueberschuss += "/";
                Ueberschuss += atlDynamisch.ToString();
            }
            Ueberschuss += ")";

            if (ep != null)
            {
                // The assumed rate depends on the tariff. An immediate annuity uses the total rate
                // after benefit start for the current scenario. Fund-linked, concept and DAX
                // tariffs use the assumed fund growth. All others use Gesamtzins(false).
                if (ep.IstSofortbeginnendeRente())
                {
                    Ueberschuss += "angenommener Gesamtzinssatz: ";
                    Ueberschuss += m_lebenDruck.GesamtzinssatzNachRB(_prod, this.GetSzenario());
                    Ueberschuss += " p.a.";
                }
                else if ((ep.IstFondsgebunden()) || (ep.IstKonzeptTarif()) || (ep.IstDaxRente()))
                {
                    Ueberschuss += " angenommene Wertsteigerung der Investmentanlage ";
                    Ueberschuss += m_lebenDruck.ProzentsatzFondsanteile(_prod, this.GetSzenario());
                    Ueberschuss += " p.a.";
                }
                else
                {
                    Ueberschuss += " angenommener Gesamtzinssatz: ";
                    // A null rate prints as 0. N2 formats to two decimals in the current culture,
                    // for example 2.5 becomes "2,50" under German settings.
                    Ueberschuss += (Gesamtzins(false) ?? 0).ToString("N2");
                    Ueberschuss += " % p.a.";
                }

                // A null fund name is replaced by an empty string, so the format calls below never
                // get null.
                string fondsBezeichnung = FondsBezeichnung(_prod, ep, null);
                if (fondsBezeichnung == null)
                    fondsBezeichnung = "";

                // Invest bonus takes priority over investment plan 12 for the fund sentence,
                // matching the letter override above.
                if (ep.HatInvestBonus())
                {
                    Ueberschuss += string.Format(", Invest-Bonus mit Fondsanlage im {0}", fondsBezeichnung);
                }
                else if (ep.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
                {
                    Ueberschuss += string.Format("Die Investmentanlage erfolgt im {0}", fondsBezeichnung);
                }
            }
            // The footer is added last, after the sum block, keeping the table order.
            dkVar.VariablenListe.Add(new BT_DruckVarWert("Ueb", Ueberschuss));
            m_variantenListe.Add(dkVar);

        }

        /// <summary>
        /// Builds the outsourcing offer page. It adds its own blocks and calls the other block
        /// builders in a fixed order. Several steps mark group boundaries on whichever entry is
        /// last in m_variantenListe.
        /// </summary>
        private void SeiteAuslagerungAngebotRALDATOR()
        {
            BT_Produkt hauptProdukt = null;

            // hauptProdukt stays null unless another business case exists and has a life product.
            // Only the first further case is used. _elProdHv is set only when a product is found.
            if (this.TAA.WeitereTAAs != null && this.TAA.WeitereTAAs.Count > 0)
            {
                // Wurden keine Informationen zum Einkauf direkt zum Geschäftsvorgang zugewiesen dann inspiziere alle GVs
                // anderer Anteilsinhaber.
                // Wird aber nur das erste Produkt des anderen GV verwendet.
                hauptProdukt = this.TAA.WeitereTAAs.FirstOrDefault().GetErstesLebenProdukt();
                if (hauptProdukt != null)
                    _elProdHv = hauptProdukt.GetHauptVersicherung();
            }


            // Surpluses are reset for hauptProdukt, which may still be null here.
            this.ResetUeberschuesse(hauptProdukt);

            // Person
            BT_Person vPerson = this.BavProdukt().GetVersichertePersonHV(this.PartnerListe);
            BT_Person vmPerson = this.BavProdukt().GetMitVersichertePersonHV(this.PartnerListe);

            // Initialisierung für mehrere Logos: weitere Logos aber bei Auslagerung nicht verfügbar
            BT_DruckInfoGruppen dkVarInfoGrp = new BT_DruckInfoGruppen("LogosNBB")
                                                   {
                                                       VariantenNrInReport = 36,
                                                       BausteinAufNeuerSeite = true,
                                                       ElmevexName = "Logo.elmevex",
                                                       Abstand = BT_BausteinAbstand.Mittel
                                                   };

            // The logo group comes first and starts a new page, so the outsourcing content follows
            // on that page.
            m_variantenListe.Add(dkVarInfoGrp);

            //Part 2; 14_F1.2.a
            
            int nummer = _nummerAuslagerung;
            // "VPartner" is the long name of the first employer for Kunde.PartnerID, or empty when
            // none is found. "Nummer" is the outsourcing number from _nummerAuslagerung.
            BT_DruckInfo d = new BT_DruckInfo("14_F1.2a") //BT_ID
            {
                VariantenNrInReport = 6500, //VariantenNrInReport
                Abstand = BT_BausteinAbstand.gross,
                ElmevexName = "BT_BavAuslagerung.elmevex"
            };
            // Variable Arbeitgeber
            BT_Partner patner = this.TAA.GetArbeitgeber(Kunde.PartnerID).FirstOrDefault();
            if (patner != null) d.VariablenListe.Add(new BT_DruckVarWert("VPartner", patner.GetNameLang()));
            else d.VariablenListe.Add(new BT_DruckVarWert("VPartner", ""));
            d.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            m_variantenListe.Add(d);
            
            // This block builder gets the pension product and both insured persons, not
            // hauptProdukt.
            LiefereBausteinBT014_A1(this.BavProdukt(), vPerson, vmPerson, null);
            //Part 3; 14_F1.2b
            d = new BT_DruckInfo("14_F1.2b") //BT_ID
            {
                VariantenNrInReport = 6501, //VariantenNrInReport
                Abstand = BT_BausteinAbstand.gross,
                ErsterBausteinInGruppe = true,
                AnGruppeAnhaengen = true
            };
            // Opens a group and attaches to it. LiefereBausteinBT014_A2 then adds content for
            // hauptProdukt.
            m_variantenListe.Add(d);
            LiefereBausteinBT014_A2(hauptProdukt, false, true);
            // Takes whatever block is last after the previous call and closes the group there. If
            // the call added nothing, the "14_F1.2b" block itself is marked.
            d = m_variantenListe.Last();
            d.LetzterBausteinInGruppe = true;
            //Part 4
            m_lebenDruck.AnhaengenBausteinBT000_A007("", true, true, false);

            // Part 5
            m_lebenDruck.AnhaengenBausteinBT003_A15(hauptProdukt, true, false);
            // Again marks the last entry in m_variantenListe as the end of a group after the
            // BT003_A15 call. This relies on m_variantenListe having at least one entry, which the
            // blocks added above ensure.
            d = m_variantenListe.Last();
            d.LetzterBausteinInGruppe = true;
            // Skipped when no further business case supplied a product.
            if (hauptProdukt != null)
                m_lebenDruck.AnhaengenBausteinBT000_A17(hauptProdukt);
            // Part 6
            bool zvsAusgegeben = false;
            // A rider block is added only when hauptProdukt exists and has riders. zvsAusgegeben
            // records this and is passed by reference to the next builder, which can read or
            // change it.
            if (hauptProdukt != null && hauptProdukt.GetZusatzVersicherungen().Count > 0)
            {
                 d = new BT_DruckInfo("A.ZVS0.1")
                {
                    VariantenNrInReport = 4999,
                    Abstand = BT_BausteinAbstand.gross,
                    AnGruppeAnhaengen = true,
                    ErsterBausteinInGruppe = true
                };
                m_variantenListe.Add(d);
                zvsAusgegeben = true;
            }
            // Part 7
            if (vPerson != null)
                m_lebenDruck.AnhaengenBaustein_ABu3(hauptProdukt, vPerson, ref zvsAusgegeben);
            // Part 8
            m_lebenDruck.AnhaengenBausteinBT000_A29(hauptProdukt, null, null);
            // Part 9
            m_lebenDruck.AnhaengenBausteinBT000_A3(hauptProdukt);

            // Part 11
            m_lebenDruck.AnhaengenBaustein_ABu6(hauptProdukt, vPerson, null);
            // Part 14
            m_lebenDruck.AnhaengenBaustein_AZvs1(hauptProdukt);
            // Part 15
            m_lebenDruck.AnhaengenBausteinBT000_A14(hauptProdukt, true);
        }

    }
}
