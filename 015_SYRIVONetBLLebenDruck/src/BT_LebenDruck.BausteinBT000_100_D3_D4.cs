/*
 * Builds one section of an application printout by appending configured BT_DruckInfoGruppen to
 * m_variantenListe in a fixed order: 0_100D003, an optional 0_100D3.2, 0_100D004, an optional
 * 0_D7.2, the contact group 0_1_D5a.2 and, in two of three cases, a cooperation-partner group
 * (0_D5.3 or 0_D5.2). Each group gets the optional shared footer and a list of BT_DruckVarWert
 * values read from the application (TAA cast to BT_Antrag), the product, Daten and PartnerListe.
 * Groups are chained through the AnGruppeAnhaengen, ErsterBausteinInGruppe and
 * LetzterBausteinInGruppe flags, and one step edits the flags of a group already in the list, so
 * the order of the adds matters. Throughout, an empty value is written as a blank field with
 * FormularfeldBleiben true, while a filled value takes FormularfeldBleiben from _antragCloud.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Druck;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Appends up to six groups to m_variantenListe and returns nothing. When _druckInfFuss is
        /// non-null it becomes the FussBaustein of every group created here.
        /// _gesundheitsfragenNoetig decides, together with the product, whether 0_100D3.2 is
        /// inserted. The method reads the shared members TAA, PartnerListe, Daten, _antragCloud and
        /// VermittlerDatenGefuellt(). Before adding 0_D7.2 it changes flags on the last entry of
        /// m_variantenListe, which at that point is the 0_100D004 group this method has just
        /// appended.
        /// </summary>
        private void LiefereBausteinBT000_100_D3_D4(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod, BT_DruckInfo _druckInfFuss, bool _gesundheitsfragenNoetig)
        {
            // l_antrag is null when TAA is not a BT_Antrag. Every read of it below is guarded, so
            // in that case the fields are written empty and the checkboxes 0, with
            // FormularfeldBleiben true, instead of the method failing.
            BT_Antrag l_antrag = TAA as BT_Antrag;

            // The first group uses spacing Gleich, while every later group here uses KeinAbstand.
            // It carries no variables, only the chaining flags and the optional footer.
            var l_druckInfGr1 = new BT_DruckInfoGruppen("0_100D003")
            {
                VariantenNrInReport = 33,
                Abstand = BT_BausteinAbstand.Gleich
            };
            // ErsterBausteinInGruppe marks this group as the start of a chain, and
            // AnGruppeAnhaengen lets the following groups join it. Its end is set later by
            // 0_100D3.2 or by 0_100D004.
            l_druckInfGr1.AnGruppeAnhaengen = true;
            l_druckInfGr1.ErsterBausteinInGruppe = true;
            if (_druckInfFuss != null)
            {
                // The footer is assigned only when one is given, so a null argument leaves
                // FussBaustein unset. The same check repeats for every group below.
                l_druckInfGr1.FussBaustein = _druckInfFuss;
            }
            m_variantenListe.Add(l_druckInfGr1);

            // Both flags feed 0_100D004. They stay true when 0_100D3.2 is skipped, so 0_100D004
            // joins the first group and ends the chain. When 0_100D3.2 is inserted they become
            // false, because that group already carries LetzterBausteinInGruppe.
            Boolean neueGruppeanGruppe1 = true;
            Boolean neueGruppeanGruppe1_ = true;
            // The group is added only when questions are requested and IstKapitalisierungsTarif()
            // is false. For example, _gesundheitsfragenNoetig true with a product for which that
            // check is true adds nothing here, and the two flags stay true.
            if (_gesundheitsfragenNoetig && !_prod.IstKapitalisierungsTarif())
                {

                // Variant 470 joins the first group and marks itself as the last one. With it
                // present, the chain is 0_100D003 followed by 0_100D3.2, and 0_100D004 sits
                // outside it.
                var l_druckInfGr2 = new BT_DruckInfoGruppen("0_100D3.2")
                {
                    VariantenNrInReport = 470,
                    Abstand = BT_BausteinAbstand.KeinAbstand,
                    AnGruppeAnhaengen = true,
                    LetzterBausteinInGruppe = true,
                };
                // Both flags are cleared together, so 0_100D004 neither joins this chain nor ends
                // it.
                neueGruppeanGruppe1 = false;
                neueGruppeanGruppe1_ = false;
                if (_druckInfFuss != null)
                {
                    l_druckInfGr2.FussBaustein = _druckInfFuss;
                }
                // Question 1 has three states taken from GesundheitsfragenSelbstAusgefuellt. True
                // ticks Ja (1) and clears Nein (0). Any other non-null value ticks Nein. Null, or
                // no application at all, leaves both boxes 0. Only the null case forces
                // FormularfeldBleiben true. The two ticked cases follow _antragCloud.
                if (l_antrag != null
                    && l_antrag.GesundheitsfragenSelbstAusgefuellt != null
                    && l_antrag.GesundheitsfragenSelbstAusgefuellt == true)
                {
                    l_druckInfGr2.VariablenListe.Add(new BT_DruckVarWert("KHinwGF_Frage1Ja", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                    l_druckInfGr2.VariablenListe.Add(new BT_DruckVarWert("KHinwGF_Frage1Nein", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                }
                else if (l_antrag != null && l_antrag.GesundheitsfragenSelbstAusgefuellt != null)
                {
                    l_druckInfGr2.VariablenListe.Add(new BT_DruckVarWert("KHinwGF_Frage1Ja", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                    l_druckInfGr2.VariablenListe.Add(new BT_DruckVarWert("KHinwGF_Frage1Nein", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                }
                else
                {
                    l_druckInfGr2.VariablenListe.Add(new BT_DruckVarWert("KHinwGF_Frage1Ja", 0) { Checkbox = true, FormularfeldBleiben = true });
                    l_druckInfGr2.VariablenListe.Add(new BT_DruckVarWert("KHinwGF_Frage1Nein", 0) { Checkbox = true, FormularfeldBleiben = true });
                }

                // Question 2 follows the same three-state pattern from BeiblaetterVerwendet. True
                // gives Ja 1 and Nein 0. False gives Ja 0 and Nein 1. Null or no application gives
                // both 0, with FormularfeldBleiben true.
                if (l_antrag != null
                    && l_antrag.BeiblaetterVerwendet != null
                    && l_antrag.BeiblaetterVerwendet == true)
                {
                    l_druckInfGr2.VariablenListe.Add(new BT_DruckVarWert("KHinwGF_Frage2Ja", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                    l_druckInfGr2.VariablenListe.Add(new BT_DruckVarWert("KHinwGF_Frage2Nein", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });

                }
                else if (l_antrag != null
                    && l_antrag.BeiblaetterVerwendet != null
                    && l_antrag.BeiblaetterVerwendet == false)
                {
                    l_druckInfGr2.VariablenListe.Add(new BT_DruckVarWert("KHinwGF_Frage2Ja", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                    l_druckInfGr2.VariablenListe.Add(new BT_DruckVarWert("KHinwGF_Frage2Nein", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                }
                else
                {
                    l_druckInfGr2.VariablenListe.Add(new BT_DruckVarWert("KHinwGF_Frage2Ja", 0) { Checkbox = true, FormularfeldBleiben = true });
                    l_druckInfGr2.VariablenListe.Add(new BT_DruckVarWert("KHinwGF_Frage2Nein", 0) { Checkbox = true, FormularfeldBleiben = true });
                }
                // The group is appended only after both checkbox pairs are in its VariablenListe.
                // It lands between 0_100D003 and 0_100D004.
                m_variantenListe.Add(l_druckInfGr2);
            }

            // Variant 34 holds the consumer-information checkboxes, remarks, place, date and the
            // intermediary's signature field. Its two chaining flags are copied from the booleans
            // set above rather than fixed here.
            var l_druckInfGr3 = new BT_DruckInfoGruppen("0_100D004")
            {
                VariantenNrInReport = 34,
                Abstand = BT_BausteinAbstand.KeinAbstand,
            };
            l_druckInfGr3.AnGruppeAnhaengen = neueGruppeanGruppe1;
            l_druckInfGr3.LetzterBausteinInGruppe = neueGruppeanGruppe1_;
            if (_druckInfFuss != null)
            {
                l_druckInfGr3.FussBaustein = _druckInfFuss;
            }

            // The checkboxes are set from the transfer form only when an application with a
            // BedingungUebergabeform exists. Otherwise the else branch writes the same six
            // variables, with all boxes 0 and an empty free-text field, so the group always
            // carries the same variable names.
            if (l_antrag != null && l_antrag.BedingungUebergabeform != null)
            {
                // Each listed transfer form ticks KVerbraucherInfoJN plus exactly one medium box.
                // Emaildrucker and TelefaxAufAnforderung tick DatenT, CD ticks Email, Telefax
                // ticks Papier, and Brief ticks Sonst. Any other value reaches default.
                switch (l_antrag.BedingungUebergabeform)
                {
                    // Two enum values share this case, so they produce identical checkbox values.
                    case BT_ST_BedingungUebergabeform.Emaildrucker:
                    case BT_ST_BedingungUebergabeform.TelefaxAufAnforderung:
                        {
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfoJN", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosPapier", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosDatenT", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosEmail", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosSonst", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            break;
                        }
                    case BT_ST_BedingungUebergabeform.CD:
                        {
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfoJN", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosPapier", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosDatenT", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosEmail", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosSonst", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            break;
                        }
                    case BT_ST_BedingungUebergabeform.Telefax:
                        {
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfoJN", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosPapier", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosDatenT", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosEmail", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosSonst", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            break;
                        }
                    case BT_ST_BedingungUebergabeform.Brief:
                        {
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfoJN", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosPapier", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosDatenT", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosEmail", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosSonst", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            break;
                        }
                    // Unlisted transfer forms leave every box at 0 and force FormularfeldBleiben
                    // true, the same as when no transfer form is known.
                    default:
                        {
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfoJN", 0) { Checkbox = true, FormularfeldBleiben = true });
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosPapier", 0) { Checkbox = true, FormularfeldBleiben = true });
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosDatenT", 0) { Checkbox = true, FormularfeldBleiben = true });
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosEmail", 0) { Checkbox = true, FormularfeldBleiben = true });
                            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosSonst", 0) { Checkbox = true, FormularfeldBleiben = true });
                            break;
                        }
                }
                // This free-text field is written after every case of the switch, including
                // default. Blank or whitespace-only SonstigeUebergabeform gives an empty field of
                // width 1600 with FormularfeldBleiben true. l_antrag is non-null here because of
                // the enclosing check.
                if (String.IsNullOrWhiteSpace(l_antrag.SonstigeUebergabeform))
                {
                    l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("VerbraucherInfosSonst", "")
                    {
                        FeldBreite = 1600,
                        FormularfeldBleiben = true
                    });
                }
                else
                {
                    l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("VerbraucherInfosSonst", l_antrag.SonstigeUebergabeform)
                    {
                        FeldBreite = 1600,
                        FormularfeldBleiben = _antragCloud
                    });
                }
            }
            else
            {
                // Same values as the switch's default case, plus the empty free-text field. So
                // 0_100D004 gets identical variable names whether or not a transfer form is known.
                l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfoJN", 0) { Checkbox = true, FormularfeldBleiben = true });
                l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosPapier", 0) { Checkbox = true, FormularfeldBleiben = true });
                l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosDatenT", 0) { Checkbox = true, FormularfeldBleiben = true });
                l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosEmail", 0) { Checkbox = true, FormularfeldBleiben = true });
                l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("KVerbraucherInfosSonst", 0) { Checkbox = true, FormularfeldBleiben = true });
                l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("VerbraucherInfosSonst", "")
                { 
                    FeldBreite = 1600,
                    FormularfeldBleiben = true
                });
            }
            // Remarks come from Freitext, and whitespace-only text counts as missing. The field is
            // wider (1670) than the transfer free-text field (1600).
            if (l_antrag != null && !String.IsNullOrWhiteSpace(l_antrag.Freitext))
            {
                l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("sonstVermerke", l_antrag.Freitext) { FeldBreite = 1670, FormularfeldBleiben = _antragCloud });
            }
            else
            {
                l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("sonstVermerke", "") { FeldBreite = 1670, FormularfeldBleiben = true });
            }

            // Place and date use the same pattern: a value only when the application has one,
            // otherwise an empty field of width 520 with FormularfeldBleiben true.
            if (l_antrag != null && !String.IsNullOrWhiteSpace(l_antrag.Antragsort))
            {
                l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("VerbraucherInfos_Ort", l_antrag.Antragsort) { FormularfeldBleiben = _antragCloud, FeldBreite = 520 });
            }
            else
            {
                l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("VerbraucherInfos_Ort", "") { FeldBreite = 520, FormularfeldBleiben = true });
            }
            if (l_antrag != null && l_antrag.Antragsdatum_DateTime != null)
            {
                // The cast is safe because of the null check. The format gives two-digit day and
                // month and a four-digit year, separated by dots.
                l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("VerbraucherInfos_Datum", ((DateTime)l_antrag.Antragsdatum_DateTime).ToString("dd.MM.yyyy")) { FormularfeldBleiben = _antragCloud, FeldBreite = 520 });
            }
            else
            {
                l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("VerbraucherInfos_Datum", "") { FormularfeldBleiben = true, FeldBreite = 520 });
            }
            // The signature field is added without a value. FeldQuickInfo gives it the text
            // "Vermittler".
            l_druckInfGr3.VariablenListe.Add(new BT_DruckVarWert("UnterschriftVermittler_Bestaetigung") { FeldQuickInfo ="Vermittler" });
            // 0_100D004 must already be in the list before the threshold step below, because that
            // step edits m_variantenListe.Last(), and that entry must be this group.
            m_variantenListe.Add(l_druckInfGr3);

            // An electronic signature of type Biometrisch or ESignatur suppresses 0_D7.2 further
            // down. Any other type, or none, leaves it possible.
            Boolean l_esUnterschiftLeben = false;
            if (l_antrag != null && l_antrag.ElektronischeUnterschriftArt != null
                && (l_antrag.ElektronischeUnterschriftArt == BT_ST_ElektronischeUnterschriftArt.Biometrisch ||
                l_antrag.ElektronischeUnterschriftArt == BT_ST_ElektronischeUnterschriftArt.ESignatur))
            {
                l_esUnterschiftLeben = true;
            }
            _prod.GetVersichertePersonHV(PartnerListe);
            // 0_D7.2 depends on a contribution threshold that is chosen by payment mode: more than
            // 6000 for any Zahlweise other than Einmalig_6, and more than 50000 for Einmalig_6.
            // Both comparisons are strict. For example, 6000 recurring does not qualify, 6500
            // recurring does, and 40000 with Einmalig_6 does not. LaufenderBeitrag may be
            // evaluated twice.
            if ((BT_BLAllgemein_Druckfunktion.LaufenderBeitrag(_prod) > 6000 && _prod.GetZahlweise() != BT_ST_Zahlungsweise.Einmalig_6) || (BT_BLAllgemein_Druckfunktion.LaufenderBeitrag(_prod) > 50000 && _prod.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6))
			{
				// With an electronic signature nothing is added here, even above the threshold.
				if (l_esUnterschiftLeben == false)
				{
					// This group reuses VariantenNrInReport 34, the same number as 0_100D004.
					var l_druckInfGr4 = new BT_DruckInfoGruppen("0_D7.2")
					{
						VariantenNrInReport = 34,
						Abstand = BT_BausteinAbstand.KeinAbstand
					};
					if (_druckInfFuss != null)
					{
						l_druckInfGr4.FussBaustein = _druckInfFuss;
					}
                    // Last() is 0_100D004 here. Without 0_100D3.2, 0_100D004 ended the chain, so
                    // its end flag is cleared and passes to 0_D7.2. With 0_100D3.2, 0_100D004 had
                    // no flags, so it becomes the start of a new chain that 0_D7.2 joins and ends.
                    // Either way 0_D7.2 closes its group.
                    if (m_variantenListe.Last().LetzterBausteinInGruppe == true)
                    {
                        m_variantenListe.Last().LetzterBausteinInGruppe = false;
                    }
                    else
                    {
                        m_variantenListe.Last().ErsterBausteinInGruppe = true;
                        m_variantenListe.Last().AnGruppeAnhaengen = true;
                    }
					// Set after the adjustment above, so exactly one of 0_100D004 and 0_D7.2 keeps
					// LetzterBausteinInGruppe.
					l_druckInfGr4.LetzterBausteinInGruppe = true;
					l_druckInfGr4.AnGruppeAnhaengen = true;
					// Place and date repeat Antragsort and Antragsdatum under the Fuehrungskraft_
					// names, with the same width (520) and the same empty-value handling as in
					// 0_100D004.
					if (l_antrag != null && !String.IsNullOrWhiteSpace(l_antrag.Antragsort))
					{
						l_druckInfGr4.VariablenListe.Add(new BT_DruckVarWert("Fuehrungskraft_Ort", l_antrag.Antragsort) { FormularfeldBleiben = _antragCloud, FeldBreite = 520 });
					}
					else
					{
						l_druckInfGr4.VariablenListe.Add(new BT_DruckVarWert("Fuehrungskraft_Ort", "") { FeldBreite = 520, FormularfeldBleiben = true });
					}
					if (l_antrag != null && l_antrag.Antragsdatum_DateTime != null)
					{
						l_druckInfGr4.VariablenListe.Add(new BT_DruckVarWert("Fuehrungskraft_Datum", ((DateTime)l_antrag.Antragsdatum_DateTime).ToString("dd.MM.yyyy")) { FormularfeldBleiben = _antragCloud, FeldBreite = 520 });
					}
					else
					{
						l_druckInfGr4.VariablenListe.Add(new BT_DruckVarWert("Fuehrungskraft_Datum", "") { FormularfeldBleiben = true, FeldBreite = 520 });
					}
					// A value-less signature field, identified by its FeldQuickInfo text.
					l_druckInfGr4.VariablenListe.Add(new BT_DruckVarWert("UnterschriftFuehrungskraftAussendienst") { FeldQuickInfo = "Führungskraft Außendienst" });
					// Appended only in the threshold-and-no-e-signature case. Otherwise the chain
					// ends at 0_100D004 or at 0_100D3.2.
					m_variantenListe.Add(l_druckInfGr4);
				}
			}

			// Variant 37 lists the contact data of the first intermediary. None of the chaining
			// flags are set on it.
			var l_druckInfGr5 = new BT_DruckInfoGruppen("0_1_D5a.2")
			{
				VariantenNrInReport = 37,
				Abstand = BT_BausteinAbstand.KeinAbstand
			};
			if (_druckInfFuss != null)
			{
				l_druckInfGr5.FussBaustein = _druckInfFuss;
			}
			// Count is read directly, so GetVermittler() must return a list, though it may be
			// empty. Only the first entry is printed. An empty list leaves l_vermittler null and
			// selects the all-empty branch.
			List<BT_Partner> lVermittler = Daten.GetVermittler();
			BT_Partner l_vermittler = null;
			if (lVermittler.Count > 0)
			{
				l_vermittler = lVermittler[0];
			}

			// The address parts start empty and are written after the intermediary branch, so both
			// branches share that code and a missing intermediary gives blank address fields.
			String strAnsprechpartner = "";
			String hausnummerAnsprechpartner = "";
			String landAnsprechpartner = "";
			String plzAnsprechpartner = "";
			String ortAnsprechpartner = "";


			// The intermediary branch fills name, phone, fax and e-mail fields directly and
			// collects the address parts for later.
			if (l_vermittler != null)
			{
				// Only Anschrift[0] is used. A part is copied when it is not null or empty, so a
				// whitespace-only part is copied here but later written as an empty field by the
				// IsNullOrWhiteSpace checks. Land.Land() is called twice.
				if (l_vermittler.Anschrift.Count > 0 && l_vermittler.Anschrift[0] != null)
				{
					if (!string.IsNullOrEmpty(l_vermittler.Anschrift[0].Strasse))
						strAnsprechpartner = l_vermittler.Anschrift[0].Strasse;
					if (!string.IsNullOrEmpty(l_vermittler.Anschrift[0].Hausnummer))
						hausnummerAnsprechpartner = l_vermittler.Anschrift[0].Hausnummer;
					if (!string.IsNullOrEmpty(l_vermittler.Anschrift[0].Land.Land()))
						landAnsprechpartner = l_vermittler.Anschrift[0].Land.Land();
					if (!string.IsNullOrEmpty(l_vermittler.Anschrift[0].Postleitzahl))
						plzAnsprechpartner = l_vermittler.Anschrift[0].Postleitzahl;
					if (!string.IsNullOrEmpty(l_vermittler.Anschrift[0].Ort))
						ortAnsprechpartner = l_vermittler.Anschrift[0].Ort;
				}
				// The printed name is Name followed directly by Namenszusatz3, with no separator.
				// For example, "Muster" and " GmbH" print as "Muster GmbH", and a null
				// Namenszusatz3 adds nothing. If Name is blank the field is empty, even when
				// Namenszusatz3 is set.
				if (String.IsNullOrWhiteSpace(l_vermittler.Name))
				{
					l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerName", "") { FeldBreite = 830, FormularfeldBleiben=true });
				}
				else
				{
					l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerName", l_vermittler.Name + l_vermittler.Namenszusatz3) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
				}

				// Namenszusatz1 fills the second name line on its own.
				if (String.IsNullOrWhiteSpace(l_vermittler.Namenszusatz1))
				{
					l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerName2", "") { FeldBreite = 830, FormularfeldBleiben = true });
				}
				else
				{
					l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerName2", l_vermittler.Namenszusatz1) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
				}

				// This collects the phone entries that Telefon1() and Telefon2() read, in their stored
				// order. Below, index 0 and index 1 supply the type labels for Telefon1 and Telefon2.
				BT_Kommunikationsverbindung[] szElectro = l_vermittler.GetTelefonverbindungen().ToArray();

				// When Namenszusatz2 is blank, no Antrag_AnsprechpartnerName3 variable is added.
				// Instead a TabelleVermittler element with ZusatzInfo Vermittler and
				// AddDeleteZeile(3, 1) is attached to the group. The same element is used when
				// there is no intermediary.
				if (String.IsNullOrWhiteSpace(l_vermittler.Namenszusatz2))
				{
					var l_druckInfErwTabelle = new BT_DruckInfoErweitert("TabelleVermittler")
					{ ZusatzInfo = BT_BausteinZusatzInfo.Vermittler };
					l_druckInfErwTabelle.AddDeleteZeile(3, 1);
					l_druckInfGr5.AddGruppeelemente(l_druckInfErwTabelle);
					
				}
				else
				{
					l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerName3", l_vermittler.Namenszusatz2) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
				}

				// NameAnsprechpartner is evaluated twice with the same arguments, once for the
				// check and once for the value. The filled value keeps the BT_DruckVarWert
				// defaults for width and FormularfeldBleiben.
				if (String.IsNullOrWhiteSpace(AllgemeinDruckFormulare.NameAnsprechpartner(l_vermittler, PartnerListe)))
				{
					l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerName4", ""){ FeldBreite = 830, FormularfeldBleiben = true });
				}
				else
				{
				l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerName4", AllgemeinDruckFormulare.NameAnsprechpartner(l_vermittler, PartnerListe)));
				}

                // GPM_tel1 carries the type label of the first phone entry. szElectro[0] is read
                // only when Telefon1() is non-blank, so at least one entry must exist then. A
                // blank Telefon1 writes empty values for both fields.
                if (String.IsNullOrWhiteSpace(l_vermittler.Telefon1()))
				{
					l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerTelefon1", "") { FeldBreite = 830, FormularfeldBleiben = true });
					l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("GPM_tel1", ""));
				}
				else
				{
					l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerTelefon1", l_vermittler.Telefon1()) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
                    l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("GPM_tel1", szElectro[0].ArtID.TelefonKommunikationstyp()));

				}

				// Same for the second number, which reads szElectro[1]. At least two entries must
				// exist whenever Telefon2() is non-blank.
				if (String.IsNullOrWhiteSpace(l_vermittler.Telefon2()))
				{
					l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerTelefon2", "") { FeldBreite = 830, FormularfeldBleiben = true });
					l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("GPM_tel2", ""));
				}
				else
				{
                    l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerTelefon2", l_vermittler.Telefon2()) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
                    l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("GPM_tel2", szElectro[1].ArtID.TelefonKommunikationstyp()));

				}

				// Fax follows the blank-or-value pattern with width 830.
				if (String.IsNullOrWhiteSpace(l_vermittler.Fax()))
				{
					l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerFax", "") { FeldBreite = 830, FormularfeldBleiben = true });
				}
				else
				{
					l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerFax", l_vermittler.Fax()) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
				}

				// E-mail uses the same pattern. It is the last contact field in this branch; the
				// address fields follow after the branch.
				if (String.IsNullOrWhiteSpace(l_vermittler.EMail()))
				{
					l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerEmail", "") { FeldBreite = 830, FormularfeldBleiben = true });
				}
				else
				{
					l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerEmail", l_vermittler.EMail()) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
				}
			}
			else
			{
				// Without an intermediary, every contact field is written empty with
				// FormularfeldBleiben true, and GPM_tel1 and GPM_tel2 are empty strings.
				l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerName", "") { FeldBreite = 830, FormularfeldBleiben = true });
				l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerName2", ""){ FeldBreite = 830, FormularfeldBleiben = true });


				// As in the blank-Namenszusatz2 case, the TabelleVermittler element replaces the
				// Name3 variable.
				var l_druckInfErwTabelle = new BT_DruckInfoErweitert("TabelleVermittler")
					{ ZusatzInfo = BT_BausteinZusatzInfo.Vermittler };
				l_druckInfErwTabelle.AddDeleteZeile(3, 1);
				l_druckInfGr5.AddGruppeelemente(l_druckInfErwTabelle);

				l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerName4", "") { FeldBreite = 830, FormularfeldBleiben = true });
				l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerEmail", "") { FeldBreite = 830, FormularfeldBleiben = true });
				l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerTelefon1", ""){ FeldBreite = 830, FormularfeldBleiben = true });
				l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("GPM_tel1", ""));
				l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerTelefon2", ""){ FeldBreite = 830, FormularfeldBleiben = true });
				l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("GPM_tel2", ""));
				l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerFax", "") { FeldBreite = 830, FormularfeldBleiben = true });
			}

			// The address fields are written for both branches. A missing intermediary or an empty
			// Anschrift list leaves these strings empty, so the fields come out blank with
			// FormularfeldBleiben true.
			if (String.IsNullOrWhiteSpace(strAnsprechpartner))
			{
				l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerStr", "") { FeldBreite = 830, FormularfeldBleiben = true });
			}
			else
			{
				l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerStr", strAnsprechpartner) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
			}

			if (String.IsNullOrWhiteSpace(hausnummerAnsprechpartner))
			{
				l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerHausNr", "") { FeldBreite = 830, FormularfeldBleiben = true });
			}
			else
			{
				l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerHausNr", hausnummerAnsprechpartner) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
			}

			// The country is also blanked when VermittlerDatenGefuellt() returns false, even if
			// the address has one. No other address part has this extra check.
			if (String.IsNullOrWhiteSpace(landAnsprechpartner) || !VermittlerDatenGefuellt())
			{
				l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerLand", "") { FeldBreite = 830, FormularfeldBleiben = true });
			}
			else
			{
				l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerLand", landAnsprechpartner) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
			}

			if (String.IsNullOrWhiteSpace(plzAnsprechpartner))
			{
				l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerPlz", "") { FeldBreite = 830, FormularfeldBleiben = true });
			}
			else
			{
				l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerPlz", plzAnsprechpartner) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
			}

			if (String.IsNullOrWhiteSpace(ortAnsprechpartner))
			{
				l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerOrt", "") { FeldBreite = 830, FormularfeldBleiben = true });
			}
			else
			{
				l_druckInfGr5.VariablenListe.Add(new BT_DruckVarWert("Antrag_AnsprechpartnerOrt", ortAnsprechpartner) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
			}
			// The contact group is always appended, after 0_100D004 or 0_D7.2 and before any
			// cooperation-partner group.
			m_variantenListe.Add(l_druckInfGr5);
            // A new BT_Vermittler serves only the cooperation-partner lookups below, each of which
            // receives Daten.
            BT_Vermittler l_Vermittler = new BT_Vermittler();
            // There are three outcomes. More than one partner adds 0_D5.3 (variant 491). Otherwise
            // 0_D5.2 (variant 490) is added when VermittlerDatenGefuellt() is false or
            // GetKooperator1 returns a partner. In every other case no partner group is added. For
            // example, a count of exactly 1 with a non-null first partner gives 0_D5.2, and a
            // count of 0 with filled intermediary data and a null first partner gives nothing.
            if (l_Vermittler.GetKooperatoren(Daten).Count() > 1)
            {
                var l_druckInfGr6 = new BT_DruckInfoGruppen("0_D5.3")
                {
                    VariantenNrInReport = 491,
                    Abstand = BT_BausteinAbstand.KeinAbstand
                };
                if (_druckInfFuss != null)
                {
                    l_druckInfGr6.FussBaustein = _druckInfFuss;
                }
                // The Koop2 fields come from GetKooperator2 and the Koop1 fields from
                // GetKooperator1. The same local strings are reused for both partners after a
                // reset.
                BT_Partner l_Kooperator2 = l_Vermittler.GetKooperator2(Daten);
                String strNameKoop2 = "";
                String strKoop2 = "";
                String hnrKoop2 = "";
                String landKoop2 = "";
                String plzKoop2 = "";
                String ortKoop2 = "";
                if (l_Kooperator2 != null)
                {
                    // Name is Name plus Namenszusatz3 and is taken only when Name is non-empty.
                    // The address parts come from Anschrift[0] when present, as for the
                    // intermediary.
                    if (!String.IsNullOrEmpty(l_Kooperator2.Name))
                        strNameKoop2 = l_Kooperator2.Name + l_Kooperator2.Namenszusatz3;

                    if (l_Kooperator2.Anschrift.Count > 0 && l_Kooperator2.Anschrift[0] != null)
                    {
                        if (!String.IsNullOrEmpty(l_Kooperator2.Anschrift[0].Strasse))
                            strKoop2 = l_Kooperator2.Anschrift[0].Strasse;
                        if (!String.IsNullOrEmpty(l_Kooperator2.Anschrift[0].Hausnummer))
                            hnrKoop2 = l_Kooperator2.Anschrift[0].Hausnummer;
                        if (!String.IsNullOrEmpty(l_Kooperator2.Anschrift[0].Land.Land()))
                            landKoop2 = l_Kooperator2.Anschrift[0].Land.Land();
                        if (!String.IsNullOrEmpty(l_Kooperator2.Anschrift[0].Postleitzahl))
                            plzKoop2 = l_Kooperator2.Anschrift[0].Postleitzahl;
                        if (!String.IsNullOrEmpty(l_Kooperator2.Anschrift[0].Ort))
                            ortKoop2 = l_Kooperator2.Anschrift[0].Ort;
                    }
                }
                // Each of the six Koop2 fields follows the blank-or-value pattern: width 830, and
                // FormularfeldBleiben true when empty or _antragCloud when filled.
                if (String.IsNullOrWhiteSpace(strNameKoop2))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("NameKoop2", "") { FormularfeldBleiben = true, FeldBreite = 830 });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("NameKoop2", strNameKoop2) { FormularfeldBleiben = _antragCloud, FeldBreite = 830 });
                }
                if (String.IsNullOrWhiteSpace(strKoop2))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("StrKoop2", "") { FeldBreite = 830, FormularfeldBleiben = true });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("StrKoop2", strKoop2) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
                }
                if (String.IsNullOrWhiteSpace(hnrKoop2))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("HausNrKoop2", "") { FeldBreite = 830, FormularfeldBleiben = true });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("HausNrKoop2", hnrKoop2) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
                }
                if (String.IsNullOrWhiteSpace(landKoop2))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("LandKoop2", "") { FeldBreite = 830, FormularfeldBleiben = true });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("LandKoop2", landKoop2) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
                }
                if (String.IsNullOrWhiteSpace(plzKoop2))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("PlzKoop2", "") { FeldBreite = 830, FormularfeldBleiben = true });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("PlzKoop2", plzKoop2) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
                }
                if (String.IsNullOrWhiteSpace(ortKoop2))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("OrtKoop2", "") { FeldBreite = 830, FormularfeldBleiben = true });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("OrtKoop2", ortKoop2) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
                }


                // The reset is required. Without it, a first partner that lacks a name or address
                // parts would print the second partner's values in the Koop1 fields.
                strNameKoop2 = "";
                strKoop2 = "";
                hnrKoop2 = "";
                landKoop2 = "";
                plzKoop2 = "";
                ortKoop2 = "";
                // GetKooperator1 can return null here. Then every Koop1 field is written empty.
                BT_Partner l_Kooperator1 = l_Vermittler.GetKooperator1(Daten);
                if (l_Kooperator1 != null)
                {
                    if (!String.IsNullOrEmpty(l_Kooperator1.Name))
                        strNameKoop2 = l_Kooperator1.Name + l_Kooperator1.Namenszusatz3;

                    if (l_Kooperator1.Anschrift.Count > 0 && l_Kooperator1.Anschrift[0] != null)
                    {
                        if (!String.IsNullOrEmpty(l_Kooperator1.Anschrift[0].Strasse))
                            strKoop2 = l_Kooperator1.Anschrift[0].Strasse;
                        if (!String.IsNullOrEmpty(l_Kooperator1.Anschrift[0].Hausnummer))
                            hnrKoop2 = l_Kooperator1.Anschrift[0].Hausnummer;  
                        if (!String.IsNullOrEmpty(l_Kooperator1.Anschrift[0].Land.Land()))
                            landKoop2 = l_Kooperator1.Anschrift[0].Land.Land();
                        if (!String.IsNullOrEmpty(l_Kooperator1.Anschrift[0].Postleitzahl))
                            plzKoop2 = l_Kooperator1.Anschrift[0].Postleitzahl;
                        if (!String.IsNullOrEmpty(l_Kooperator1.Anschrift[0].Ort))
                            ortKoop2 = l_Kooperator1.Anschrift[0].Ort;
                    }
                }
                // Although the locals are named Koop2, these values now belong to GetKooperator1
                // and fill the Koop1 fields.
                if (String.IsNullOrWhiteSpace(strNameKoop2))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("NameKoop1", "") { FormularfeldBleiben = true, FeldBreite = 830 });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("NameKoop1", strNameKoop2) { FormularfeldBleiben = _antragCloud, FeldBreite = 830 });
                }
                if (String.IsNullOrWhiteSpace(strKoop2))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("StrKoop1", "") { FeldBreite = 830, FormularfeldBleiben = true });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("StrKoop1", strKoop2) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
                }
                if (String.IsNullOrWhiteSpace(hnrKoop2))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("HausNrKoop1", "") { FeldBreite = 830, FormularfeldBleiben = true });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("HausNrKoop1", hnrKoop2) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
                }
                if (String.IsNullOrWhiteSpace(landKoop2))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("LandKoop1", "") { FeldBreite = 830, FormularfeldBleiben = true });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("LandKoop1", landKoop2) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
                }
                if (String.IsNullOrWhiteSpace(plzKoop2))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("PlzKoop1", "") { FeldBreite = 830, FormularfeldBleiben = true });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("PlzKoop1", plzKoop2) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
                }
                if (String.IsNullOrWhiteSpace(ortKoop2))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("OrtKoop1", "") { FeldBreite = 830, FormularfeldBleiben = true });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("OrtKoop1", ortKoop2) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
                }
                // 0_D5.3 is the last group added on this path.
                m_variantenListe.Add(l_druckInfGr6);
            }
            else if (!VermittlerDatenGefuellt() || l_Vermittler.GetKooperator1(Daten) != null)
            {
                // Same field names and layout as 0_D5.3, but variant 490. When this branch is
                // reached because VermittlerDatenGefuellt() is false, both partners may be null,
                // and then all twelve fields are empty with FormularfeldBleiben true.
                var l_druckInfGr6 = new BT_DruckInfoGruppen("0_D5.2")
                {
                    VariantenNrInReport = 490,
                    Abstand = BT_BausteinAbstand.KeinAbstand
                };
                if (_druckInfFuss != null)
                {
                    l_druckInfGr6.FussBaustein = _druckInfFuss;
                }
                // l_Kooperator1 is filled by GetKooperator2 and feeds the Koop2 fields, while
                // strNameKoop1 holds its name. Further down, l_Kooperator2 holds GetKooperator1
                // and feeds the Koop1 fields, so the getter-to-field mapping matches 0_D5.3.
                BT_Partner l_Kooperator1 = l_Vermittler.GetKooperator2(Daten);
                String strNameKoop1 = "";

                String strNameKoop11 = "";

                String strKoop11 = "";

                String hnrKoop11 = "";

                String landKoop11 = "";

                String plzKoop11 = "";

                String ortKoop11 = "";

                // The extraction matches the other partner blocks: name only with a non-empty
                // Name, address parts only from a non-null Anschrift[0].
                if (l_Kooperator1 != null)
                {
                    if (!String.IsNullOrEmpty(l_Kooperator1.Name))
                        strNameKoop1 = l_Kooperator1.Name + l_Kooperator1.Namenszusatz3;

                    if (l_Kooperator1.Anschrift.Count > 0 && l_Kooperator1.Anschrift[0] != null)
                    {
                        if (!String.IsNullOrEmpty(l_Kooperator1.Anschrift[0].Strasse))
                            strKoop11 = l_Kooperator1.Anschrift[0].Strasse;
                        if (!String.IsNullOrEmpty(l_Kooperator1.Anschrift[0].Hausnummer))
                            hnrKoop11 = l_Kooperator1.Anschrift[0].Hausnummer; 
                        if (!String.IsNullOrEmpty(l_Kooperator1.Anschrift[0].Land.Land()))
                            landKoop11 = l_Kooperator1.Anschrift[0].Land.Land();
                        if (!String.IsNullOrEmpty(l_Kooperator1.Anschrift[0].Postleitzahl))
                            plzKoop11 = l_Kooperator1.Anschrift[0].Postleitzahl;
                        if (!String.IsNullOrEmpty(l_Kooperator1.Anschrift[0].Ort))
                            ortKoop11 = l_Kooperator1.Anschrift[0].Ort;
                    }
                }
                // The Koop2 fields are written from strNameKoop1 and the *Koop11 strings, with
                // width 830 and the usual empty-value handling.
                if (String.IsNullOrWhiteSpace(strNameKoop1))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("NameKoop2", "") { FormularfeldBleiben = true, FeldBreite = 830 });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("NameKoop2", strNameKoop1) { FormularfeldBleiben = _antragCloud, FeldBreite = 830 });
                }
                if (String.IsNullOrWhiteSpace(strKoop11))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("StrKoop2", "") { FeldBreite = 830, FormularfeldBleiben = true });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("StrKoop2", strKoop11) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
                }
                if (String.IsNullOrWhiteSpace(hnrKoop11))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("HausNrKoop2", "") { FeldBreite = 830, FormularfeldBleiben = true });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("HausNrKoop2", hnrKoop11) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
                }
                if (String.IsNullOrWhiteSpace(landKoop11))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("LandKoop2", "") { FeldBreite = 830, FormularfeldBleiben = true });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("LandKoop2", landKoop11) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
                }
                if (String.IsNullOrWhiteSpace(plzKoop11))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("PlzKoop2", "") { FeldBreite = 830, FormularfeldBleiben = true });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("PlzKoop2", plzKoop11) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
                }
                if (String.IsNullOrWhiteSpace(ortKoop11))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("OrtKoop2", "") { FeldBreite = 830, FormularfeldBleiben = true });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("OrtKoop2", ortKoop11) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
                }

                // The reset keeps the second partner's address parts out of the Koop1 fields.
                // strNameKoop11 is still empty at this point, because the earlier name went into
                // strNameKoop1.
                strNameKoop11 = "";
                strKoop11 = "";
                hnrKoop11 = "";
                landKoop11 = "";
                plzKoop11 = "";
                ortKoop11 = "";
                // GetKooperator1 is called again here, after the branch condition has already
                // called it once.
                BT_Partner l_Kooperator2 = l_Vermittler.GetKooperator1(Daten);
                if (l_Kooperator2 != null)
                {
                    if (!String.IsNullOrEmpty(l_Kooperator2.Name))
                        strNameKoop11 = l_Kooperator2.Name + l_Kooperator2.Namenszusatz3;

                    if (l_Kooperator2.Anschrift.Count > 0 && l_Kooperator2.Anschrift[0] != null)
                    {
                        if (!String.IsNullOrEmpty(l_Kooperator2.Anschrift[0].Strasse))
                            strKoop11 = l_Kooperator2.Anschrift[0].Strasse;
                        if (!String.IsNullOrEmpty(l_Kooperator2.Anschrift[0].Hausnummer))
                            hnrKoop11 = l_Kooperator2.Anschrift[0].Hausnummer;   
                        if (!String.IsNullOrEmpty(l_Kooperator2.Anschrift[0].Land.Land()))
                            landKoop11 = l_Kooperator2.Anschrift[0].Land.Land();
                        if (!String.IsNullOrEmpty(l_Kooperator2.Anschrift[0].Postleitzahl))
                            plzKoop11 = l_Kooperator2.Anschrift[0].Postleitzahl;
                        if (!String.IsNullOrEmpty(l_Kooperator2.Anschrift[0].Ort))
                            ortKoop11 = l_Kooperator2.Anschrift[0].Ort;
                    }
                }
                // The Koop1 fields are written from strNameKoop11 and the reset *Koop11 strings,
                // so a null partner gives six empty fields.
                if (String.IsNullOrWhiteSpace(strNameKoop11))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("NameKoop1", "") { FormularfeldBleiben = true, FeldBreite = 830 });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("NameKoop1", strNameKoop11) { FormularfeldBleiben = _antragCloud, FeldBreite = 830 });
                }
                if (String.IsNullOrWhiteSpace(strKoop11))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("StrKoop1", "") { FeldBreite = 830, FormularfeldBleiben = true });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("StrKoop1", strKoop11) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
                }
                if (String.IsNullOrWhiteSpace(hnrKoop11))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("HausNrKoop1", "") { FeldBreite = 830, FormularfeldBleiben = true });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("HausNrKoop1", hnrKoop11) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
                }
                if (String.IsNullOrWhiteSpace(landKoop11))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("LandKoop1", "") { FeldBreite = 830, FormularfeldBleiben = true });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("LandKoop1", landKoop11) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
                }
                if (String.IsNullOrWhiteSpace(plzKoop11))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("PlzKoop1", "") { FeldBreite = 830, FormularfeldBleiben = true });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("PlzKoop1", plzKoop11) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
                }
                if (String.IsNullOrWhiteSpace(ortKoop11))
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("OrtKoop1", "") { FeldBreite = 830, FormularfeldBleiben = true });
                }
                else
                {
                    l_druckInfGr6.VariablenListe.Add(new BT_DruckVarWert("OrtKoop1", ortKoop11) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
                }
                // Appending this group ends the method. Exactly one of 0_D5.3, 0_D5.2 or no
                // partner group has been added after the contact group.
                m_variantenListe.Add(l_druckInfGr6);
            }
        }
	}
}
