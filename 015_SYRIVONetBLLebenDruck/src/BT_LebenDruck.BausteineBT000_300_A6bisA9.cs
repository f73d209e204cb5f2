/*
 * Builds print blocks for a report and appends each one to the shared m_variantenListe. One block
 * is a needs analysis whose variant depends on the insured person's employment status and whose
 * fields are filled from the customer's analysis data. Another is a product-selection block chosen
 * by the _aktion301 flag or by a fund-linked single-premium main cover. A third is built only when
 * a listed cover or a premium waiver exists. Each builder takes the footer block and an append
 * flag that, when set, marks the new block as the last of its group and attaches it to the group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region "1B Versorungsbedarfsanalyse"

        /// <summary>
        /// Picks one of three variants of the needs-analysis block, fills its variable list with
        /// blank placeholders or computed monthly amounts, and appends it to m_variantenListe.
        /// </summary>
        public void AnhaengenBausteinBT000_300_A6(BT_Produkt _prod, BT_DruckInfo _druckInfFuss, bool _anhaengen)
        {
            // Every branch below assigns the block, so it is never null when the footer is set.
            BT_DruckInfoGruppen baustein = null;
            BT_Person versPerson = _prod.GetVersichertePersonHV(PartnerListe);
            // The civil-servant test runs first, so a person for whom both IstBeamter and
            // IstOeffentlicherDienst hold gets variant 0_3_A6.3, not 0_3_A6.4.
            if (versPerson.IstBeamter())
            {
                baustein = new BT_DruckInfoGruppen("0_3_A6.3") { VariantenNrInReport = 2951 };
            }
            else if (versPerson.IstOeffentlicherDienst())
            {
                baustein = new BT_DruckInfoGruppen("0_3_A6.4") { VariantenNrInReport = 2952 };
            }
            else
            {
                baustein = new BT_DruckInfoGruppen("0_3_A6.2") { VariantenNrInReport = 2950 };
            }
            baustein.FussBaustein = _druckInfFuss;

            List<BT_DruckVarWert> variablenListe = new List<BT_DruckVarWert>();
            // The list is attached before it is filled, so every Add below lands in the block
            // through this shared reference.
            baustein.VariablenListe = variablenListe;

            // When the append flag is false, both group flags keep their defaults.
            if (_anhaengen)
            {
                baustein.LetzterBausteinInGruppe = true;
                baustein.AnGruppeAnhaengen = true;
            }

            // Because && binds tighter than ||, SeparatDurchgefuehrt only leads here when no
            // BT_BestandsaktionDaten entry exists. A null analysis, a NichtGewuenscht that is true
            // or unset, or _aktion301 each lead here alone. For example, SeparatDurchgefuehrt true
            // with a Bestandsaktion entry and NichtGewuenscht false falls through to the filled
            // branch.
            if (AnalysePartnerDatenKunde == null || AnalysePartnerDatenKunde.SeparatDurchgefuehrt == true && Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().LastOrDefault() == null || AnalysePartnerDatenKunde.NichtGewuenscht == true || AnalysePartnerDatenKunde.NichtGewuenscht == null || _aktion301)
            {
                // Every field is left empty but kept as a form field. Amount fields get width 540
                // and source fields get width 650.
                variablenListe.Add(new BT_DruckVarWert("EinkommenBuz", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                variablenListe.Add(new BT_DruckVarWert("VWunschBuz", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                variablenListe.Add(new BT_DruckVarWert("GRVBuz", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                variablenListe.Add(new BT_DruckVarWert("BAVBuz", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                variablenListe.Add(new BT_DruckVarWert("OedBuz", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                variablenListe.Add(new BT_DruckVarWert("PrivatBuz", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                variablenListe.Add(new BT_DruckVarWert("LueckeBuz", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                variablenListe.Add(new BT_DruckVarWert("AlterBuz", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                variablenListe.Add(new BT_DruckVarWert("GRVQuelleBuz", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                variablenListe.Add(new BT_DruckVarWert("BAVQuelleBuz", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                variablenListe.Add(new BT_DruckVarWert("OedQuelleBuz", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                variablenListe.Add(new BT_DruckVarWert("PrivatQuelleBuz", "") { FormularfeldBleiben = true, FeldBreite = 650 });
            }
            else
            {
                // In the filled branch the gross checkbox is set with 1 and the net checkbox is
                // cleared with 0.
                variablenListe.Add(new BT_DruckVarWert("KBruttoBuz", 1) { Checkbox = true });
                variablenListe.Add(new BT_DruckVarWert("KNettoBuz", 0) { Checkbox = true });

                // Zusammenstellung der variablen Bausteinwerte
                BT_VersorgungBasis mVBBasis = new BT_VersorgungBasis(Daten);
                // gv_Kunde may be null here. The GRV, gap and age sections below test it before
                // use.
                BT_GesetzlicherVersorgungsbaustein gv_Kunde = AnalysePartnerDatenKunde.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Rente);
                // If no gross income is found, this stays 0, and the gap computed later is then
                // also 0.
                decimal bemEinkommen = 0;
                BT_Versorgungsbaustein vw_Kunde;

                // a)
                if (versPerson.Einkommen != null && versPerson.Einkommen.Count > 0 && versPerson.Einkommen[0].Bruttomonatseinkommen != null)
                {
                    // Only the first entry of the income list is used. N2 gives two decimals with
                    // group separators in the current culture.
                    variablenListe.Add(new BT_DruckVarWert("EinkommenBuz", versPerson.Einkommen[0].Bruttomonatseinkommen.Value.ToString("N2")));
                    bemEinkommen = versPerson.Einkommen[0].Bruttomonatseinkommen ?? 0;
                }
                else
                {
                    // With no analysis data on the person, the field stays an open form field.
                    // With analysis data it is printed as plain empty text. The same split repeats
                    // for the other fields.
                    if (versPerson.GetAnalysePartnerDaten() == null)
                    {
                        variablenListe.Add(new BT_DruckVarWert("EinkommenBuz", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                    }
                    else
                    {
                        variablenListe.Add(new BT_DruckVarWert("EinkommenBuz", ""));
                    }
                }
                // b)
                vw_Kunde = AnalysePartnerDatenKunde.GetGewuenschteVersorgung(BT_ST_Versorgungsart.Rente);
                // Both a missing requested cover and one without a value fall back to an empty
                // field.
                if (vw_Kunde != null && vw_Kunde.Wert != null)
                {
                    variablenListe.Add(new BT_DruckVarWert("VWunschBuz", vw_Kunde.Wert.Value.ToString("N2")));
                }
                else
                {
                    if (versPerson.GetAnalysePartnerDaten() == null)
                    {
                        variablenListe.Add(new BT_DruckVarWert("VWunschBuz", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                    }
                    else
                    {
                        variablenListe.Add(new BT_DruckVarWert("VWunschBuz", ""));
                    }
                }
                // c)
                if (versPerson.IstOeffentlicherDienst())
                {
                    // For public-service staff the statutory amount comes from mVBBasis, as the
                    // half pension when the preset is HalberEU and as the full pension otherwise.
                    // The vollhalb text tells the template which of the two is shown.
                    if (AnalysePartnerDatenKunde.BUVorsorgeartVorgabe == BT_ST_BUVorsorgeart.HalberEU)
                    {
                        variablenListe.Add(new BT_DruckVarWert("vollhalb", "halbe"));
                        variablenListe.Add(new BT_DruckVarWert("GRVBuz", mVBBasis.MtlGesetzlicheHalbeErwerbsminderungsRenteKunde().ToString("N2")));
                        variablenListe.Add(new BT_DruckVarWert("OedBuz", AnalysePartnerDatenKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Erwerbsminderung, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD).ToString("N2")));
                    }
                    else
                    {
                        variablenListe.Add(new BT_DruckVarWert("vollhalb", "volle"));
                        variablenListe.Add(new BT_DruckVarWert("GRVBuz", mVBBasis.MtlGesetzlicheVolleErwerbsminderungsRenteKunde().ToString("N2")));
                        variablenListe.Add(new BT_DruckVarWert("OedBUz", AnalysePartnerDatenKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Rente, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD).ToString("N2")));
                    }
                    // In the public-service branch both source fields always stay open for manual
                    // entry.
                    variablenListe.Add(new BT_DruckVarWert("OedQuelleBuz", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                    variablenListe.Add(new BT_DruckVarWert("GRVQuelleBuz", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                }
                else
                {
                    if (gv_Kunde != null && gv_Kunde.Wert != null)
                    {
                        // This is the only amount in the block that gets an " EUR" suffix
                        // appended.
                        variablenListe.Add(new BT_DruckVarWert("GRVBuz", gv_Kunde.Wert.Value.ToString("N2") + " EUR"));
                    }
                    else
                    {
                        variablenListe.Add(new BT_DruckVarWert("GRVBuz", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                    }
                    // Outside public service the source field for the public-service scheme is
                    // printed empty without a form field.
                    variablenListe.Add(new BT_DruckVarWert("OedQuelleBuz", ""));
                    // The description from the statutory cover becomes the source text when it has
                    // visible characters. Otherwise the field stays open.
                    if (gv_Kunde == null || String.IsNullOrWhiteSpace(gv_Kunde.Beschreibung))
                    {
                        variablenListe.Add(new BT_DruckVarWert("GRVQuelleBuz", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                    }
                    else
                    {
                        variablenListe.Add(new BT_DruckVarWert("GRVQuelleBuz", gv_Kunde.Beschreibung));
                    }
                }
                // f)
                BT_GewichteterWert werteImReport = BT_GewichteterWert.kBrutto;
                // The weighting chosen here only affects the private sum below. Other amounts do
                // not use it.
                if (Voreinstellungsdaten.Inflationsbetrachtung == true)
                {
                    werteImReport = BT_GewichteterWert.inflationsbereinigt;
                }
                // d)
                if (versPerson.GetAnalysePartnerDaten() != null)
                {
                    // The company-pension value is read from the insured person's own analysis
                    // data, not from AnalysePartnerDatenKunde.
                    variablenListe.Add(new BT_DruckVarWert("BAVBuz", versPerson.GetAnalysePartnerDaten().GetMonatlicheBavVersorgung(BT_ST_Versorgungsart.Rente).ToString("N2")));
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("BAVBuz", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                }
                // The source for the company pension always stays an open form field.
                variablenListe.Add(new BT_DruckVarWert("BAVQuelleBuz", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                // e)
                if (versPerson.GetAnalysePartnerDaten() != null)
                {
                    decimal wertPrivat = 0;
                    // Sums the existing pension values for three legal forms: private contract,
                    // private protection and unknown. All three use the same weighting. For
                    // example, 100 + 50 + 0 prints 150,00 in a German culture.
                    wertPrivat = BT_DMErweiterungenAnalysePartnerDaten.GetWertVorhandeneVersorgung(versPerson.GetAnalysePartnerDaten(), BT_ST_RechtlicheGestaltung.PrivaterVertrag, werteImReport, BT_ST_Versorgungsart.Rente)
                                 + BT_DMErweiterungenAnalysePartnerDaten.GetWertVorhandeneVersorgung(versPerson.GetAnalysePartnerDaten(), BT_ST_RechtlicheGestaltung.PrivateAbsicherung, werteImReport, BT_ST_Versorgungsart.Rente) + BT_DMErweiterungenAnalysePartnerDaten.GetWertVorhandeneVersorgung(versPerson.GetAnalysePartnerDaten(), BT_ST_RechtlicheGestaltung.Unbekannt, werteImReport, BT_ST_Versorgungsart.Rente);
                    variablenListe.Add(new BT_DruckVarWert("PrivatBuz", wertPrivat.ToString("N2")));
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("PrivatBuz", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                }
                variablenListe.Add(new BT_DruckVarWert("PrivatQuelleBuz", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                // g + h)
                decimal vorhBruttoVersorgung = AnalysePartnerDatenKunde.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Rente);
                // The gap is clamped at zero. Income 3000 with coverage 2200 gives 800, and income
                // 2000 with coverage 2500 gives 0 instead of -500.
                decimal deckungsluecke = bemEinkommen > vorhBruttoVersorgung ? bemEinkommen - vorhBruttoVersorgung : 0;
                // The gap is left open only when both the person's analysis data and the statutory
                // cover are missing. Otherwise it is printed even when it is 0.
                if (versPerson.GetAnalysePartnerDaten() == null && gv_Kunde == null)
                {
                    variablenListe.Add(new BT_DruckVarWert("LueckeBuz", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("LueckeBuz", deckungsluecke.ToString("N2")));
                }
                // i)
                if (versPerson.GetAnalysePartnerDaten() == null && gv_Kunde == null && AnalysePartnerDatenKunde.GewuenschtesRentenbeginnAlter == null)
                {
                    // This is reached only when analysis data, statutory cover and desired start
                    // age are all missing.
                    variablenListe.Add(new BT_DruckVarWert("AlterBuz", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                }
                else
                {
                    // With other data present but no desired age, the field is printed empty
                    // rather than kept as a form field.
                    variablenListe.Add(AnalysePartnerDatenKunde.GewuenschtesRentenbeginnAlter != null ? new BT_DruckVarWert("AlterBuz", AnalysePartnerDatenKunde.GewuenschtesRentenbeginnAlter.Value.ToString()) : new BT_DruckVarWert("AlterBuz", ""));
                }
            }
            // The block is appended in both branches, so the method always adds exactly one entry.
            m_variantenListe.Add(baustein);
        }

        #endregion

        #region "1B Absicherung und Produktauswahl"

        /// <summary>
        /// Adds at most one product-selection block and returns true only when one was added. With
        /// neither condition met, nothing is added and false is returned.
        /// </summary>
        public bool AnhaengenBausteinBT000_300_A8(BT_Produkt _prod, BT_DruckInfo _druckInfFuss, bool _anhaengen)
        {
            bool rueckgabe = false;

            // _aktion301 is checked first, so it wins over the fund-linked single-premium case.
            if (_aktion301)
            {
                var vart = new BT_DruckInfoGruppen("0_3_A8.3") { VariantenNrInReport = 3001 };

                vart.FussBaustein = _druckInfFuss;

                if (_anhaengen)
                {
                    vart.LetzterBausteinInGruppe = true;
                    vart.AnGruppeAnhaengen = true;
                }

                m_variantenListe.Add(vart);

                rueckgabe = true;
            }
            else if (_prod.GetHauptVersicherung().IstFondsgebunden() && _prod.IstEinmalbeitrag())
            {
                // Reached only when the main cover is fund-linked and the product is a single
                // premium.
                var vart = new BT_DruckInfoGruppen("0_3_A8.2") { VariantenNrInReport = 3000 };

                vart.FussBaustein = _druckInfFuss;

                if (_anhaengen)
                {
                    vart.LetzterBausteinInGruppe = true;
                    vart.AnGruppeAnhaengen = true;
                }

                m_variantenListe.Add(vart);

                rueckgabe = true;
            }

            // Callers can use false to tell that no block was produced for this product.
            return rueckgabe;
        }

        #endregion

        #region "1E Absicherung sonstiger Risiken bei Bedarf"

        /// <summary>
        /// Returns false only when the insured person has none of the three checked covers, the
        /// product has no premium waiver, and the co-insured person is absent or also has none of
        /// the three covers. Otherwise it returns true.
        /// </summary>
        public bool MussBausteinBT000_300_A9AngehaengtWerden(BT_Produkt _prod)
        {
            BT_Person versPers = _prod.GetVersichertePersonHV(PartnerListe);
            BT_Person mitversPers = _prod.GetMitVersichertePersonHV(PartnerListe);

            // All four tests must fail for the co-insured person to be checked at all. The premium
            // waiver is a product-level test, so it is checked only here and not per person.
            if (!_prod.HatUB(versPers) &&
                !_prod.HatUnfallBUZvsUR(versPers) &&
                !_prod.HatBuzRente(versPers) &&
                !_prod.hatBeitragsbefreiung()
                )
            {
                // Since && binds tighter than ||, this reads as: no co-insured person, or a
                // co-insured person without any of the three covers.
                if (mitversPers == null ||
                    !_prod.HatUnfallBUZvsUR(mitversPers) &&
                    !_prod.HatBuzRente(mitversPers) &&
                    !_prod.HatUB(mitversPers))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the additional-risk block, choosing the basic-pension or the general variant. The
        /// block has a fixed set of text rows, and each row whose text provider returns blank is
        /// deleted. It runs the same gate as MussBausteinBT000_300_A9AngehaengtWerden first.
        /// </summary>
        public void AnhaengenBausteinBT000_300_A9(BT_Produkt _prod, BT_DruckInfo _druckInfFuss, bool _anhaengen)
        {
            BT_Person versPers = _prod.GetVersichertePersonHV(PartnerListe);
            BT_Person mitversPers = _prod.GetMitVersichertePersonHV(PartnerListe);

            // This gate matches MussBausteinBT000_300_A9AngehaengtWerden, so when that method
            // returns false this one adds nothing.
            if (!_prod.HatUB(versPers) &&
                !_prod.HatUnfallBUZvsUR(versPers) &&
                !_prod.HatBuzRente(versPers) &&
                !_prod.hatBeitragsbefreiung()
                )
            {
                if (mitversPers == null ||
                    !_prod.HatUnfallBUZvsUR(mitversPers) &&
                    !_prod.HatBuzRente(mitversPers) &&
                    !_prod.HatUB(mitversPers))
                {

                    // Returns before any block is created, so m_variantenListe is unchanged.
                    return;
                }
            }


            BT_DruckInfoErweitert baustein = null;
            // The basic-pension variant has eight optional rows (2 to 9). The other variant has
            // eleven (1 to 11) and also carries Z24, Z44 and Z21.
            if (_prod.IstBasisRente())
            {
                // KannMehrereVariantenHaben and the three-line spacing are set for both variants
                // alike.
                baustein = new BT_DruckInfoErweitert("0_3_A9.2") { VariantenNrInReport = 3020, ZusatzInfo = BT_BausteinZusatzInfo.KannMehrereVariantenHaben, Abstand = BT_BausteinAbstand.DreiZeilen };
                baustein.FussBaustein = _druckInfFuss;

                if (_anhaengen)
                {
                    baustein.LetzterBausteinInGruppe = true;
                    baustein.AnGruppeAnhaengen = true;
                }

                // Each provider is called once for the blank test and again for the value, so a
                // non-blank text is produced twice. A blank text deletes one row at the listed
                // index instead of adding a variable.
                if (String.IsNullOrWhiteSpace(LiefereTextVariableBt000_300_Z28()))
                {
                    // In this variant Z28 maps to row 9, and the indices fall by one per text down
                    // to Z43 at row 2.
                    baustein.AddDeleteZeile(9, 1);
                }
                else
                {
                    baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z28", LiefereTextVariableBt000_300_Z28()));
                }
                if (String.IsNullOrWhiteSpace(LiefereTextVariableBt000_300_Z27()))
                {
                    baustein.AddDeleteZeile(8, 1);
                }
                else
                {
                    baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z27", LiefereTextVariableBt000_300_Z27()));
                }
                // The texts Z52, Z51, Z58 and Z26 depend on the product. The others take no
                // arguments.
                if (String.IsNullOrWhiteSpace(LiefereTextVariableBt000_300_Z52(_prod)))
                {
                    baustein.AddDeleteZeile(7, 1);
                }
                else
                {
                    baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z52", LiefereTextVariableBt000_300_Z52(_prod)));
                }
                if (String.IsNullOrWhiteSpace(LiefereTextVariableBt000_300_Z51(_prod)))
                {
                    baustein.AddDeleteZeile(6, 1);
                }
                else
                {
                    baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z51", LiefereTextVariableBt000_300_Z51(_prod)));
                }
                if (String.IsNullOrWhiteSpace(LiefereTextVariableBt000_300_Z58(_prod)))
                {
                    baustein.AddDeleteZeile(5, 1);
                }
                else
                {
                    baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z58", LiefereTextVariableBt000_300_Z58(_prod)));
                }
                if (String.IsNullOrWhiteSpace(LiefereTextVariableBt000_300_Z26(_prod)))
                {
                    baustein.AddDeleteZeile(4, 1);
                }
                else
                {
                    baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z26", LiefereTextVariableBt000_300_Z26(_prod)));
                }
                if (String.IsNullOrWhiteSpace(LiefereTextVariableBt000_300_Z25()))
                {
                    baustein.AddDeleteZeile(3, 1);
                }
                else
                {
                    baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z25", LiefereTextVariableBt000_300_Z25()));
                }
                if (String.IsNullOrWhiteSpace(LiefereTextVariableBt000_300_Z43()))
                {
                    baustein.AddDeleteZeile(2, 1);
                }
                else
                {
                    baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z43", LiefereTextVariableBt000_300_Z43()));
                }

                // The block is appended even if every row was deleted.
                m_variantenListe.Add(baustein);
            }
            else
            {
                // The general variant uses the same pattern with rows shifted. Z28 sits at row 11
                // and Z21 at row 1.
                baustein = new BT_DruckInfoErweitert("0_3_A9.3") { VariantenNrInReport = 3021, ZusatzInfo = BT_BausteinZusatzInfo.KannMehrereVariantenHaben, Abstand = BT_BausteinAbstand.DreiZeilen };
                baustein.FussBaustein = _druckInfFuss;

                if (_anhaengen)
                {
                    baustein.LetzterBausteinInGruppe = true;
                    baustein.AnGruppeAnhaengen = true;
                }

                if (String.IsNullOrWhiteSpace(LiefereTextVariableBt000_300_Z28()))
                {
                    baustein.AddDeleteZeile(11, 1);
                }
                else
                {
                    baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z28", LiefereTextVariableBt000_300_Z28()));
                }
                if (String.IsNullOrWhiteSpace(LiefereTextVariableBt000_300_Z27()))
                {
                    baustein.AddDeleteZeile(10, 1);
                }
                else
                {
                    baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z27", LiefereTextVariableBt000_300_Z27()));
                }
                if (String.IsNullOrWhiteSpace(LiefereTextVariableBt000_300_Z52(_prod)))
                {
                    baustein.AddDeleteZeile(9, 1);
                }
                else
                {
                    baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z52", LiefereTextVariableBt000_300_Z52(_prod)));
                }
                if (String.IsNullOrWhiteSpace(LiefereTextVariableBt000_300_Z51(_prod)))
                {
                    baustein.AddDeleteZeile(8, 1);
                }
                else
                {
                    baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z51", LiefereTextVariableBt000_300_Z51(_prod)));
                }
                if (String.IsNullOrWhiteSpace(LiefereTextVariableBt000_300_Z58(_prod)))
                {
                    baustein.AddDeleteZeile(7, 1);
                }
                else
                {
                    baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z58", LiefereTextVariableBt000_300_Z58(_prod)));
                }
                if (String.IsNullOrWhiteSpace(LiefereTextVariableBt000_300_Z26(_prod)))
                {
                    baustein.AddDeleteZeile(6, 1);
                }
                else
                {
                    baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z26", LiefereTextVariableBt000_300_Z26(_prod)));
                }
                if (String.IsNullOrWhiteSpace(LiefereTextVariableBt000_300_Z25()))
                {
                    baustein.AddDeleteZeile(5, 1);
                }
                else
                {
                    baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z25", LiefereTextVariableBt000_300_Z25()));
                }
                // Z24 and Z44 appear only in this variant, at rows 4 and 3.
                if (String.IsNullOrWhiteSpace(LiefereTextVariableBt000_300_Z24()))
                {
                    baustein.AddDeleteZeile(4, 1);
                }
                else
                {
                    baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z24", LiefereTextVariableBt000_300_Z24()));
                }
                if (String.IsNullOrWhiteSpace(LiefereTextVariableBt000_300_Z44()))
                {
                    baustein.AddDeleteZeile(3, 1);
                }
                else
                {
                    baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z44", LiefereTextVariableBt000_300_Z44()));
                }
                if (String.IsNullOrWhiteSpace(LiefereTextVariableBt000_300_Z43()))
                {
                    baustein.AddDeleteZeile(2, 1);
                }
                else
                {
                    baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z43", LiefereTextVariableBt000_300_Z43()));
                }
                // Row 1 exists only in this variant and is filled from Z21.
                if (String.IsNullOrWhiteSpace(LiefereTextVariableBt000_300_Z21()))
                {
                    baustein.AddDeleteZeile(1, 1);
                }
                else
                {
                    baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z21", LiefereTextVariableBt000_300_Z21()));
                }

                // As in the basic-pension branch, the block is appended whatever rows were
                // deleted.
                m_variantenListe.Add(baustein);
            }
        }
        #endregion
    }
}
