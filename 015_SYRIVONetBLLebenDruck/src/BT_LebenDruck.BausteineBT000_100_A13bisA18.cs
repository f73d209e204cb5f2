/*
 * Builds the print blocks A13 to A18 of a life-insurance form. Each method checks the product, the
 * BAV data or a risk check result, and may then build one BT_DruckInfo with a variant ID, a report
 * variant number, a spacing, an optional footer block and form variables. Every block it builds
 * goes onto the end of the shared m_variantenListe, so the blocks print in the order the methods
 * are called. A16 skips products that have an Auslagerung, and only A18 reads the
 * FinanzierungTaldaza under it. Whenever a field is left empty or unticked, FormularfeldBleiben is
 * set to the negation of the _antragCloud field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM;

using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Klasse für die Business-Logik für Leben-Formulare
    /// </summary>
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        public void AnhaengenBausteinBT000_100_A13(BT_DruckInfo _fuss)
        {
            // Pruefergebnis fills both values through out parameters. A blank or whitespace-only
            // ergebnis means no A13 block is built.
            string ergebnis = "";
            string hinweis = "";

            // Prüfen, welcher Baustein angehängt werden soll
            this.Pruefergebnis(out ergebnis, out hinweis);

            // di stays null only when ergebnis is blank, and then nothing is appended.
            BT_DruckInfo di = null;

            if (!String.IsNullOrWhiteSpace(ergebnis))
            {
                // Erfolgs-/Misserfolgsmeldung
                if (BT_LebenBasis.ErgebnisVoranfrageAnzeigen(this.TAA as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag))
                {
                    // The as-cast passes null when TAA is not a Tarifierung BT_Antrag. What
                    // happens with that null is decided inside ErgebnisVoranfrageAnzeigen. When it
                    // returns true, variant 222 is used no matter what hinweis holds.
                    di = new BT_DruckInfo("0_A13.3") { VariantenNrInReport = 222, Abstand = BT_BausteinAbstand.Klein };
                }
                else
                {
                    // Prüfung "negativ" - Anlass für einen Türöffner
                    if (!String.IsNullOrWhiteSpace(hinweis))
                    {
                        // A non-blank hinweis selects variant 220, and a blank one selects 221.
                        di = new BT_DruckInfo("0_A13.1") { VariantenNrInReport = 220, Abstand = BT_BausteinAbstand.Klein };
                    }
                    else
                    {
                        di = new BT_DruckInfo("0_A13.2") { VariantenNrInReport = 221, Abstand = BT_BausteinAbstand.Klein };
                    }
                }

                // Fußbaustein übernehmen
                if (_fuss != null)
                {
                    // A footer is assigned only when one is passed. Otherwise the block keeps
                    // whatever FussBaustein BT_DruckInfo sets by default.
                    di.FussBaustein = _fuss;
                }

                // The source text comes from LiefereVariableQuelleRisikopruefung(false) and is
                // added before the check result.
                di.VariablenListe.Add(new BT_DruckVarWert("quelle", this.LiefereVariableQuelleRisikopruefung(false)));
                

                di.VariablenListe.Add(new BT_DruckVarWert("Risikopruefung", ergebnis));
                // hinweis is added even when it is empty, so the report always receives all three
                // variables.
                di.VariablenListe.Add(new BT_DruckVarWert("hinweis", hinweis));

                // Appending to the shared list places this block after any block added earlier in
                // the same run.
                m_variantenListe.Add(di);
            }
        }

        public void AnhaengenBausteinBT000_A100_A14(BT_Produkt _prod, BT_DruckInfo _fuss)
        {            
            // The main insurance is fetched up front because only its IstRebalancing flag decides
            // the checkbox value below.
            BT_Elementarprodukt ep = _prod.GetHauptVersicherung();

            // hier werden Fonds angesprochen, die ein Rebalancing zulassen
            if (BT_LebenBasis.RebalancingErlaubt(_prod))
            {
                // The block exists only for products where RebalancingErlaubt returns true.
                // Otherwise nothing is appended.
                BT_DruckInfo di = new BT_DruckInfo("_100A14.1") { VariantenNrInReport = 230 };
                di.Abstand = BT_BausteinAbstand.Klein;

                if (_fuss != null)
                {
                    di.FussBaustein = _fuss;
                }

                List<BT_DruckVarWert> dvwListe = new List<BT_DruckVarWert>();

                // KRebalancingNein is ticked (value 1) when the main insurance has no rebalancing,
                // and set to 0 when it has.
                if (!ep.IstRebalancing())
                {
                    dvwListe.Add(new BT_DruckVarWert("KRebalancingNein", 1) { Checkbox = true });
                }
                else
                {
                    if (ep.IstRebalancing())
                    {
                        dvwListe.Add(new BT_DruckVarWert("KRebalancingNein", 0) { Checkbox = true });
                    }
                    else
                    {                        
                        dvwListe.Add(new BT_DruckVarWert("KRebalancingNein", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud });
                    }
                }
                
                // This assigns a new list instead of adding to the existing VariablenListe, so the
                // block holds only the KRebalancingNein variable.
                di.VariablenListe = dvwListe;
                                                
                m_variantenListe.Add(di);
            }
        }

        public void AnhaengenBausteinBT000_A100_A15(BT_Produkt _prod, BT_DruckInfo _fuss)
        {
            BT_DruckInfo di = null;

            // For BAV products the first matching condition wins: Liquidationsversicherung gives
            // 238, Unterstützungskasse with DirektversicherungUK gives 237, Zusageform Kann gives
            // 235, and Soll gives 236. For example, a Liquidationsversicherung whose Zusageform is
            // Kann still gets 238.
            if (_prod.IstBav())
            {
                if (_prod.IstLiquidationsversicherung())
                {
                    di = new BT_DruckInfo("_100A15.4") { VariantenNrInReport = 238 };
                }
                else if (_prod.IstUnterstuetzungskasse() && _prod.BAV.WeitereZusageform == SYRIVO.Net.DM.Zendelio.Leben.BT_ST_WeitereZusageform.DirektversicherungUK)
                {
                    di = new BT_DruckInfo("_100A15.3") { VariantenNrInReport = 237 };
                }
                else if (_prod.BAV.Zusageform == BT_ST_Zusageform.Kann)
                {
                    di = new BT_DruckInfo("_100A15.1") { VariantenNrInReport = 235 };
                }
                else if (_prod.BAV.Zusageform == BT_ST_Zusageform.Soll)
                {
                    di = new BT_DruckInfo("_100A15.2") { VariantenNrInReport = 236 };
                }
                
                // If none of the conditions matched, di is still null and no A15 block is added.
                if (di != null)
                {
                    di.Abstand = BT_BausteinAbstand.Klein;

                    if (_fuss != null)
                    {
                        di.FussBaustein = _fuss;
                    }

                    m_variantenListe.Add(di);
                }
            }
        }

        /// <summary>
        /// The method returns true only when it has appended the block, so the caller can tell
        /// whether A16 went into the group.
        /// </summary>
        public Boolean AnhaengenBausteinBT000_A100_A16(BT_Produkt _prod, BT_DruckInfo _fuss, bool _anGruppeAnhaengen, bool _letzterBaustein = false)
        {
            // When a Zusage with an Auslagerung exists, A16 is skipped and false is returned,
            // because A18 covers that case.
            if ((_prod.BAV.Zusage != null) && (_prod.BAV.Zusage.Auslagerung != null))
            {
                // P031052: Wenn Auslagerung, dann wird eine eigene Belehrung angehängt (100 - A18 )
                return false;
            }

            // A Pensionszusage never gets the A16 block.
            if (_prod.IstPensionszusage())
            {
                return false;
            }


            // Only BAV products that are anwartschaftsfinanziert or mischfinanziert reach this
            // point. All other products return false in the else branch.
            if (_prod.IstBav() && (_prod.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Anwartschaftsfinanziert || _prod.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Mischfinanziert))
            {
                BT_DruckInfo di = new BT_DruckInfo("_100A16.1") { VariantenNrInReport = 240 };

                if (_fuss != null)
                {
                    di.FussBaustein = _fuss;
                }

                di.Abstand = BT_BausteinAbstand.Standard;
                // Both group flags are passed through unchanged. _letzterBaustein defaults to
                // false, so the block does not close its group unless the caller asks for that.
                di.AnGruppeAnhaengen = _anGruppeAnhaengen;
                di.LetzterBausteinInGruppe = _letzterBaustein;

                if (_prod.BAV.Zusagedatum_DateTime.HasValue)
                {
                    // A known commitment date is printed as day.month.four-digit year.
                    di.VariablenListe.Add(new BT_DruckVarWert("Beginn", _prod.BAV.Zusagedatum_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else
                {
                    // Without a commitment date, Beginn is left empty with a field width of 300
                    // and FormularfeldBleiben set to the negation of _antragCloud.
                    di.VariablenListe.Add(new BT_DruckVarWert("Beginn", "") { FormularfeldBleiben = !_antragCloud, FeldBreite = 300 });
                }

                m_variantenListe.Add(di);

                return true;
            }
            else
            {
                return false;
            }
        }

        public void AnhaengenBausteinBT000_A100_A17(BT_Produkt _prod, BT_DruckInfo _fuss, Boolean _anGruppeAnhaengen)
        {
            // Only Unterstützungskasse products get the A17 block. It shows the financing form as
            // three checkboxes.
            if (_prod.IstUnterstuetzungskasse())
            {
                BT_DruckInfo di = new BT_DruckInfo("_100A17.2") { VariantenNrInReport = 245 };

                if (_fuss != null)
                {
                    di.FussBaustein = _fuss;
                }

                di.Abstand = BT_BausteinAbstand.Klein;
                di.AnGruppeAnhaengen = _anGruppeAnhaengen;

                // Exactly one of the three checkboxes gets value 1, matching the
                // Finanzierungsform. For example, Arbeitgeberfinanziert ticks only
                // KFinanzierungsformAGFin.
                if(_prod.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Anwartschaftsfinanziert)
                {
                    di.VariablenListe.Add(new BT_DruckVarWert("KFinanzierungsformANFin", 1) { Checkbox = true }); 
                    di.VariablenListe.Add(new BT_DruckVarWert("KFinanzierungsformAGFin", 0) { Checkbox = true });
                    di.VariablenListe.Add(new BT_DruckVarWert("KFinanzierungsformMix", 0) { Checkbox = true });
                }
                else if (_prod.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Arbeitgeberfinanziert)
                {
                    di.VariablenListe.Add(new BT_DruckVarWert("KFinanzierungsformANFin", 0) { Checkbox = true });
                    di.VariablenListe.Add(new BT_DruckVarWert("KFinanzierungsformAGFin", 1) { Checkbox = true });
                    di.VariablenListe.Add(new BT_DruckVarWert("KFinanzierungsformMix", 0) { Checkbox = true });
                }
                else if (_prod.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Mischfinanziert)
                {
                    di.VariablenListe.Add(new BT_DruckVarWert("KFinanzierungsformANFin", 0) { Checkbox = true });
                    di.VariablenListe.Add(new BT_DruckVarWert("KFinanzierungsformAGFin", 0) { Checkbox = true });
                    di.VariablenListe.Add(new BT_DruckVarWert("KFinanzierungsformMix", 1) { Checkbox = true });
                }
                else
                {
                    // Any other Finanzierungsform leaves all three boxes at 0. FormularfeldBleiben
                    // is set to the negation of _antragCloud.
                    di.VariablenListe.Add(new BT_DruckVarWert("KFinanzierungsformANFin", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud });
                    di.VariablenListe.Add(new BT_DruckVarWert("KFinanzierungsformAGFin", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud });
                    di.VariablenListe.Add(new BT_DruckVarWert("KFinanzierungsformMix", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud });
                }

                m_variantenListe.Add(di);
            }
        }

        public void AnhaengenBausteinBT000_100_A18(BT_Produkt _prod, BT_DruckInfo _fuss, Boolean _technischesDB = false)
        {
            _prod.GetHauptVersicherung();

            BT_FinanzierungTaldaza fnpf = null;

            // Checks each link from BAV to FinanzierungTaldaza for null; the A18 block is only built
            // when a FinanzierungTaldaza exists.
            if ((_prod.BAV != null) && (_prod.BAV.Zusage != null) && (_prod.BAV.Zusage.Auslagerung != null) && (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza != null))
            {
                // fnpf is non-null only when the whole chain from BAV down to FinanzierungTaldaza
                // exists. Everything after this depends on that.
                fnpf = _prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza;
            }

            if (fnpf != null)
            {
                BT_DruckInfo di;

                // _technischesDB chooses variant 0_A18.3 (261) instead of 0_A18.1 (260). Both are
                // built without spacing.
                if (_technischesDB)
                {
                    // Unlike the other methods, _fuss is assigned here without a null check, so a
                    // null argument is stored as null.
                    di = new BT_DruckInfo("0_A18.3") { VariantenNrInReport = 261, Abstand = BT_BausteinAbstand.KeinAbstand, FussBaustein = _fuss };
                }
                else
                {
                    di = new BT_DruckInfo("0_A18.1") { VariantenNrInReport = 260, Abstand = BT_BausteinAbstand.KeinAbstand, FussBaustein = _fuss };
                }

                // Kontrolle,ob die Finanzierungsart direkt ist
                if (_prod.BAV.Zusage.Auslagerung.AuslagerungTaldaza == BT_ST_FinanzierungTaldaza.Direkt)
                {
                    di.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z61b", ""));

                    if (fnpf.Kapitalanlagestrategie == BT_ST_Anlagestrategie.Sicherheit)
                    {
                        di.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z61", "S - Sicherheit"));
                    }
                    else if (fnpf.Kapitalanlagestrategie == BT_ST_Anlagestrategie.Balance)
                    {
                        di.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z61", "B - Balance"));
                    }
                    else if (fnpf.Kapitalanlagestrategie == BT_ST_Anlagestrategie.Rendite)
                    {
                        di.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z61", "R - Rendite"));
                    }
                    else if (fnpf.Kapitalanlagestrategie == BT_ST_Anlagestrategie.RenditePlus)
                    {
                        di.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z61", "R+ - Rendite Plus"));
                    }
                }
                else
                {
                    // In every other case the strategies listed below add Z61 together with an
                    // internal note in Z61b. Any other strategy, such as Balance or RenditePlus,
                    // adds neither variable.
                    if (fnpf.Kapitalanlagestrategie == BT_ST_Anlagestrategie.Sicherheit)
                    {
                        di.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z61", "Sicherheitsorienteirt (KS)"));
                        di.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z61b", "(interner Vermerk: UESCHL 13-BESO 130 00 103)"));
                    }
                    else if (fnpf.Kapitalanlagestrategie == BT_ST_Anlagestrategie.Investment)
                    {
                        di.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z61", "Investmentorientiert (KRI)"));

                        // The prefix ends with a space, and a two-digit value and the 303 suffix
                        // are appended to it. For example, 12 gives "(interner Vermerk: UESCHL
                        // 06-BESO 130 12 303)".
                        string wert = "(interner Vermerk: UESCHL 06-BESO 130 ";

                        // Aus der Nvg wird der Satz Überschuss Typ (aktuell) gesucht
                        BT_Verlauf verlaufWert;
                        // Takes the first Verlauf entry for the total surrender value whose
                        // surplus rate type equals the current scenario. GetSzenario is evaluated
                        // again for each entry checked.
                        verlaufWert = _prod.Verlauf.FirstOrDefault<BT_Verlauf>(ver => ver.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8 && ver.UeberschussSatzTyp == this.GetSzenario());

                        if (verlaufWert != null)
                        {
                            if (verlaufWert.Wertsteigerung != null)
                            {
                                // The "00" format pads to at least two digits, so 5 becomes "05".
                                wert = wert + verlaufWert.Wertsteigerung.Value.ToString("00");
                            }
                        }

                        // If no matching entry or no Wertsteigerung is found, the number is left
                        // out, which gives "(interner Vermerk: UESCHL 06-BESO 130  303)" with two
                        // spaces.
                        wert = wert + " 303)";
                        di.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z61b", wert));

                    }
                    else if (fnpf.Kapitalanlagestrategie == BT_ST_Anlagestrategie.InvestmentRenditeKomplex)
                    {
                        di.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z61", "Renditeorientiert mit Investmentanlage (KI)"));

                        // As in the Investment branch, the prefix ends with a space; e.g. 7 gives
                        // "(interner Vermerk: UESCHL 06-BESO 130 07 403)".
                        string wert = "(interner Vermerk: UESCHL 06-BESO 130 ";

                        // Aus der Nvg wird der Satz Überschuss Typ (aktuell) gesucht
                        BT_Verlauf verlaufWert;
                        // This is the same lookup as in the Investment branch. Only the closing
                        // suffix below differs.
                        verlaufWert = _prod.Verlauf.FirstOrDefault<BT_Verlauf>(ver => ver.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8 && ver.UeberschussSatzTyp == this.GetSzenario());

                        if (verlaufWert != null)
                        {
                            if (verlaufWert.Wertsteigerung != null)
                            {
                                wert = wert + verlaufWert.Wertsteigerung.Value.ToString("00");
                            }
                        }

                        // The 403 suffix is what tells this note apart from the 303 note of the
                        // Investment branch.
                        wert = wert + " 403)";
                        di.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z61b", wert));

                    }
                    else if (fnpf.Kapitalanlagestrategie == BT_ST_Anlagestrategie.Rendite)
                    {
                        di.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z61", "Renditeorientiert (KR)"));
                        di.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z61b", "(interner Vermerk: UESCHL 02-BESO 130 00 203)"));
                    }
                }

                // The block is appended even if the chosen strategy added no variables.
                m_variantenListe.Add(di);
            }
        }
    }
}
