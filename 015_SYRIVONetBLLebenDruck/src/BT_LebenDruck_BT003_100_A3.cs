/*
 * Builds the print blocks for a pension insurance contract's main coverage, including fund-linked
 * and immediate annuities, and queues them in m_variantenListe. The private method picks a block
 * variant from the main coverage's type, fills one shared variable list with dates, tariff,
 * annuity amounts, value protection, survivor annuity and contribution or benefit checkbox, and
 * appends it. It may then append a further block through AnhaengenBausteinBT000_100_A22 and, for
 * fund-linked products, a second block with its own list. The public method separately appends a
 * financing block for bAV DAX pension contracts depending on how the bAV is financed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region Privat

        ///<summary>
        ///Der Baustein zur Rentenversicherung (auch fondsgebunden) wird geliefert
        ///</summary>
        private void LiefereBausteinBT003_100_A3(BT_Produkt _prod, BT_DruckInfo _druckInfFuss, bool _anhaengen, bool _technischesDB = false)
        {
            // The variant is chosen in priority order: an immediate annuity wins even when it is
            // also fund-linked, then fund-linked, else the deferred default.
            BT_DruckInfoGruppen bausteinInfo = null;
            var elementarprodukt = _prod.GetHauptVersicherung();
            _prod.GetVersichertePersonHV(PartnerListe);
            if (elementarprodukt.IstSofortbeginnendeRente())
            {
                bausteinInfo = new BT_DruckInfoGruppen("3_100A3.3") { VariantenNrInReport = 4002 };
            }
            else if (elementarprodukt.IstFondsgebunden())
            {
                bausteinInfo = new BT_DruckInfoGruppen("3_A3.1a") { VariantenNrInReport = 4020 };
            }
            else
            {
                bausteinInfo = new BT_DruckInfoGruppen("3_100A3.2") { VariantenNrInReport = 4001 };
            }
            // bAV products get spacing after the block; all others get none.
            if (_prod.IstBav())
            {
                bausteinInfo.Abstand = BT_BausteinAbstand.AbstandNachVariable;
            }
            else
            {
                bausteinInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
            }
            // The footer is only set when one is given, so a null argument leaves the block's own
            // default untouched.
            if (_druckInfFuss != null)
            {
                bausteinInfo.FussBaustein = _druckInfFuss;
            }
            List<BT_DruckVarWert> grupVarListe = new List<BT_DruckVarWert>();
            // A missing expiry date prints the placeholder text instead of failing on Value.
            grupVarListe.Add(new BT_DruckVarWert("VEnde", elementarprodukt.Ablauf_DateTime.HasValue ? elementarprodukt.Ablauf_DateTime.Value.ToString("dd.MM.yyyy") : "<nicht vorhanden>"));
            grupVarListe.Add(new BT_DruckVarWert("RentenBeginn", BeginnLeistung(_prod).ToString("dd.MM.yyyy")));
            grupVarListe.Add(new BT_DruckVarWert("Ueberschuss", UeberschussVerwendungVorLeistungAsStringNeuMitDepotnummer(_prod, elementarprodukt, null)));

            grupVarListe.Add(new BT_DruckVarWert("BT000_100_Z62", LiefereVariableBT000_100_Z62(elementarprodukt)));
            grupVarListe.Add(new BT_DruckVarWert("BT000_100_Z79", LiefereVariableBT000_100_Z79(_prod)));
            grupVarListe.Add(new BT_DruckVarWert("VDauer", LiefereVariableBT000_100_Z82(_prod)));
            grupVarListe.Add(new BT_DruckVarWert("BDauer", LiefereVariableBT000_100_Z84(_prod)));
            grupVarListe.Add(new BT_DruckVarWert("RGZ", LiefereVariableBT000_100_Z83(_prod)));
            // varListe is the same list object as grupVarListe, not a copy, so every later Add
            // also lands in grupVarListe.
            List<BT_DruckVarWert> varListe = grupVarListe;

            varListe.Add(new BT_DruckVarWert("BT003_100_Z8", "Vertragsbeginn"));
            // For these balance-sheet style bAV products the start date is the transfer date of
            // the outsourcing rather than the coverage start; a null from either source prints the
            // placeholder.
            DateTime? tmpDate = _prod.IstTaldazaBilanzfoermig() ? _prod.BAV.Zusage.Auslagerung.GetUebertragungstermin() : elementarprodukt.Beginn_DateTime;
            varListe.Add(tmpDate.HasValue ? new BT_DruckVarWert("VBeginn", tmpDate.Value.ToString("dd.MM.yyyy")) : new BT_DruckVarWert("VBeginn", "<nicht vorhanden>"));
            // The technical variant prints the tariff name from GetRdvTarifbezeichnung instead of
            // HVTarifBez.
            if (_technischesDB)
            {
                varListe.Add(new BT_DruckVarWert("Tarif", GetRdvTarifbezeichnung(_prod)));
            }
            else
            {
                varListe.Add(new BT_DruckVarWert("Tarif", HVTarifBez(_prod)));
            }
            // The Rente variable holds different amounts per case. Deferred fund-linked and every
            // DAX pension show the contribution sum. The two immediate-annuity branches show the
            // guaranteed yearly annuity, and the last branch shows the guaranteed annuity of a
            // conventional deferred contract. Because this first test catches DAX pensions, a
            // fund-linked immediate DAX pension never reaches the next branch.
            if ((elementarprodukt.IstFondsgebunden() && !elementarprodukt.IstSofortbeginnendeRente()) || elementarprodukt.IstDaxRente())
            {
                decimal bs = elementarprodukt.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme);
                // The sum is rounded to two places and then printed without decimals in the m_nfi
                // format, e.g. 12345.67 prints as 12346 with m_nfi's group separator. A zero or
                // negative sum prints the fallback text.
                varListe.Add(bs > 0 ? new BT_DruckVarWert("Rente", Math.Round(bs, 2).ToString("N0", m_nfi) + " EUR") : new BT_DruckVarWert("Rente", "keine Beitragssumme"));
            }
            else if (elementarprodukt.IstFondsgebunden() && elementarprodukt.IstSofortbeginnendeRente())
            {
                decimal d = GarantierteJahresrente(elementarprodukt);
                varListe.Add(d > 0 ? new BT_DruckVarWert("Rente", Math.Round(d, 2).ToString("N0", m_nfi) + " EUR") : new BT_DruckVarWert("Rente", "keine Beitragssumme"));
                // Only the two immediate-annuity branches add BT000_100_Z25, BT000_100_Z24 and
                // RenteGes. The fund-linked one fills them with labels and the total annuity,
                // while the conventional one leaves Z25 and RenteGes empty.
                varListe.Add(new BT_DruckVarWert("BT000_100_Z25", "Jährliche Anfangsrente"));
                varListe.Add(new BT_DruckVarWert("BT000_100_Z24", "Jahresbetrag der Garantierente"));
                d = elementarprodukt.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente);
                varListe.Add(new BT_DruckVarWert("RenteGes", d.ToString("N0") + " EUR"));
            }
            else if (elementarprodukt.IstSofortbeginnendeRente())
            {
                decimal d = GarantierteJahresrente(elementarprodukt);
                varListe.Add(d > 0 ? new BT_DruckVarWert("Rente", Math.Round(d, 2).ToString("N0", m_nfi) + " EUR") : new BT_DruckVarWert("Rente", "keine Beitragssumme"));
                varListe.Add(new BT_DruckVarWert("BT000_100_Z25", ""));
                varListe.Add(new BT_DruckVarWert("BT000_100_Z24", "Jährliche Rente"));
                varListe.Add(new BT_DruckVarWert("RenteGes", ""));
            }
            else
            {
                decimal rente = elementarprodukt.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
                varListe.Add(GarantierteJahresrente(elementarprodukt) > 0 ? new BT_DruckVarWert("Rente", (GarantierteJahresrente(elementarprodukt)).ToString("N0") + " EUR") : new BT_DruckVarWert("Rente", "keine garantierte Rente"));
            }
            // The value protection percentage is printed only when the coverage allows it and the
            // whole-number value is above zero. Otherwise it prints "keine".
            if (elementarprodukt.IstWertsicherungErlaubt())
            {
                varListe.Add(elementarprodukt.getWertsicherungGanzzahl() > 0 ? new BT_DruckVarWert("WertSic", elementarprodukt.getWertsicherungGanzzahl() + " %") : new BT_DruckVarWert("WertSic", "keine"));
            }
            else
            {
                varListe.Add(new BT_DruckVarWert("WertSic", "keine"));
            }
            // Without a survivor annuity both variables are still added as empty strings, so the
            // block always receives them.
            if (elementarprodukt.HatHinterbliebenenrente())
            {
                varListe.Add(new BT_DruckVarWert("HinterbliebenenText", "Hinterbliebenenrente mitversicherte Person"));
                varListe.Add(new BT_DruckVarWert("ProzHinterbliebenen", Stufe(_prod) + " %"));
            }
            else
            {
                varListe.Add(new BT_DruckVarWert("HinterbliebenenText", ""));
                varListe.Add(new BT_DruckVarWert("ProzHinterbliebenen", ""));
            }

            // LiefereVariableBT000_100_Z81 fills strAbrufphase through ref, so the Abrufphase
            // variable must be added after that call.
            String strAbrufphase = String.Empty;
            varListe.Add(new BT_DruckVarWert("BT000_100_Z81", LiefereVariableBT000_100_Z81(_prod, ref strAbrufphase)));
            varListe.Add(new BT_DruckVarWert("Abrufphase", strAbrufphase));

            // For a D tariff a missing guaranteed annuity increase prints as 0 with one decimal,
            // e.g. 2.5 prints as 2.5 %. For pension funds the same two variables show the original
            // commitment date instead, and in all other cases both stay empty.
            if (DTarif(elementarprodukt))
            {
                varListe.Add(new BT_DruckVarWert("BT003_100_Z6a", "Garantierte Rentensteigerung"));
                varListe.Add(new BT_DruckVarWert("BT003_100_Z6b", (elementarprodukt.GetRentensteigerung() ?? 0).ToString("N1") + " %"));
            }
            else
                if (_prod.IstPensionsfonds())
                {
                    varListe.Add(new BT_DruckVarWert("BT003_100_Z6a", "Zusagedatum (ursprünglich)"));
                    if (_prod.BAV != null && _prod.BAV.Zusagedatum_DateTime.HasValue)
                    {
                        varListe.Add(new BT_DruckVarWert("BT003_100_Z6b", _prod.BAV.Zusagedatum_DateTime.Value.ToString("dd.MM.yyyy")));
                    }
                    else
                        varListe.Add(new BT_DruckVarWert("BT003_100_Z6b", "nicht vorhanden"));
                }
                else
                {
                    varListe.Add(new BT_DruckVarWert("BT003_100_Z6a", ""));
                    varListe.Add(new BT_DruckVarWert("BT003_100_Z6b", ""));
                }

            varListe.Add(new BT_DruckVarWert("UeberschussNR", UeberschussVerwendungNachLeistungAsString(elementarprodukt)));

            //Abhaengig von Rentenbeitrag/Einmalbeitrag 
            BT_VorgabeBerechnung brutto = _prod.VorgabeBerechnung.FirstOrDefault();
            if (brutto != null)
            {
                //Ist es ein Beitrag?
                if (brutto.ArtID == BT_EnumVorgabeBerechnungBasis.Bruttobeitrag ||
                    brutto.ArtID == BT_EnumVorgabeBerechnungBasis.Fondsbeitrag ||
                    brutto.ArtID == BT_EnumVorgabeBerechnungBasis.Nettobeitrag)
                {
                    // Gross, fund and net contributions tick the Beitrag checkbox. Every other
                    // input type counts as a benefit input and ticks Leistung.
                    varListe.Add(new BT_DruckVarWert("Beitrag", 1) { Checkbox = true });
                }
                else
                {
                    varListe.Add(new BT_DruckVarWert("Leistung", 1) { Checkbox = true });
                }
            }

            // The main block is queued before the optional InvestGarant block and the second
            // fund-linked block, so they appear in that order.
            bausteinInfo.VariablenListe = varListe;
            bausteinInfo.AnGruppeAnhaengen = _anhaengen;
            m_variantenListe.Add(bausteinInfo);
            if (elementarprodukt.IstInvestGarant())
            {
                AnhaengenBausteinBT000_100_A22(_prod, _druckInfFuss, _anhaengen);
            }
            // Fund-linked products get a second block with a fresh variable list. Unlike the main
            // block, it always uses spacing after the block, whether or not the product is bAV.
            if (elementarprodukt.IstFondsgebunden())
            {//Fondsgebundene	BT003_100_A3
                bausteinInfo = new BT_DruckInfoGruppen("3_A3.1b") { VariantenNrInReport = 4021 };
                bausteinInfo.Abstand = BT_BausteinAbstand.AbstandNachVariable;
                if (_druckInfFuss != null) { bausteinInfo.FussBaustein = _druckInfFuss; }
                varListe = new List<BT_DruckVarWert>() {
                    new BT_DruckVarWert("Ueberschuss", UeberschussVerwendungVorLeistungAsStringNeuMitDepotnummer(_prod, elementarprodukt, null)),

                    new BT_DruckVarWert("BT000_100_Z62", LiefereVariableBT000_100_Z62(elementarprodukt))
                };

                // Inside this fund-linked branch one of the two conditions always holds. Rente is
                // therefore always set, either to the contribution sum or, for an immediate
                // annuity that is not a DAX pension, to the guaranteed yearly annuity.
                if ((elementarprodukt.IstFondsgebunden() && !elementarprodukt.IstSofortbeginnendeRente()) || elementarprodukt.IstDaxRente())
                {
                    decimal bs = elementarprodukt.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme);
                    varListe.Add(bs > 0 ? new BT_DruckVarWert("Rente", Math.Round(bs, 2).ToString("N0", m_nfi) + " EUR") : new BT_DruckVarWert("Rente", "keine Beitragssumme"));
                }
                else if (elementarprodukt.IstFondsgebunden() && elementarprodukt.IstSofortbeginnendeRente())
                {
                    decimal bs = GarantierteJahresrente(elementarprodukt);
                    varListe.Add(bs > 0 ? new BT_DruckVarWert("Rente", Math.Round(bs, 2).ToString("N0", m_nfi) + " EUR") : new BT_DruckVarWert("Rente", "keine Beitragssumme"));
                }
                // The post-benefit surplus use and the checkbox are repeated here because this
                // block has its own variable list, built from the same first calculation input.
                varListe.Add(new BT_DruckVarWert("UeberschussNR", UeberschussVerwendungNachLeistungAsString(elementarprodukt)));
                //Abhaengig von Rentenbeitrag/Einmalbeitrag 
                if (brutto != null)
                {
                    //Ist es ein Beitrag?
                    if (brutto.ArtID == BT_EnumVorgabeBerechnungBasis.Bruttobeitrag ||
                        brutto.ArtID == BT_EnumVorgabeBerechnungBasis.Fondsbeitrag ||
                        brutto.ArtID == BT_EnumVorgabeBerechnungBasis.Nettobeitrag)
                    {
                        varListe.Add(new BT_DruckVarWert("Beitrag", 1) { Checkbox = true });
                    }
                    else
                    {
                        varListe.Add(new BT_DruckVarWert("Leistung", 1) { Checkbox = true });
                    }
                }
                bausteinInfo.VariablenListe = varListe;
                bausteinInfo.AnGruppeAnhaengen = _anhaengen;
                m_variantenListe.Add(bausteinInfo);
            }
        }
        #endregion

        #region Public

        /// <summary>
        ///Der Baustein zur Finanzierung der bAV bei DAX-Rente wird geliefert
        ///</summary>
        public void AnhaengenBausteinBT003_100_A4(BT_Produkt _prod, BT_DruckInfo _druckInfFuss)
        {
            BT_DruckInfo druckInf = null;
            // Nothing is appended unless the product is bAV and its main coverage is a DAX
            // pension.
            if (_prod.IstBav() && _prod.GetHauptVersicherung().IstDaxRente())
            {
                // For a support fund, a block is added only when the bAV is neither
                // employer-financed nor mixed-financed.
                if (_prod.IstUnterstuetzungskasse())
                {
                    if (!_prod.IstArbeitgeberfinanzierteBav() && !_prod.IstMischfinanzierteBav())
                    {
                        druckInf = new BT_DruckInfo("3_100A4.4") { VariantenNrInReport = 4009, Abstand = BT_BausteinAbstand.KeinAbstand };  //bAV und Fremdfinanzierung
                    }
                }
                else
                {
                    // Mixed financing is tested first, so a product flagged both mixed and
                    // employer-financed gets the mixed variant. A purely employer-financed bAV
                    // gets no block.
                    if (_prod.IstMischfinanzierteBav())
                    {
                        druckInf = new BT_DruckInfo("3_100A4.2") { VariantenNrInReport = 4008, Abstand = BT_BausteinAbstand.KeinAbstand }; //Gemischt finanzierte bAV
                    }
                    else if (!_prod.IstArbeitgeberfinanzierteBav())
                    {
                        druckInf = new BT_DruckInfo("3_100A4.1") { VariantenNrInReport = 4007, Abstand = BT_BausteinAbstand.KeinAbstand };  //Arbeitnehmer finanzierte bAV
                    }
                }
                if (druckInf != null)
                {
                    // The footer is assigned even when _druckInfFuss is null, unlike in the main
                    // block method.
                    druckInf.FussBaustein = _druckInfFuss;
                    m_variantenListe.Add(druckInf);
                }
            }
        }
        #endregion
    }
}
