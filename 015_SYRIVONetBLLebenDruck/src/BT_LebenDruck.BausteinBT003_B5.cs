/*
 * Builds the print blocks for the "Leistungen bei Tod vor Rentenbeginn" section of a pension
 * product and adds them to the shared lists m_variantenListe and m_inhaltsverzeichnis. It resets
 * the surplus data and takes the main insurance. It then picks one main block through a chain of
 * checks on contract and tariff type, fills in its variables and registers it. After that it can
 * add BT000_B4, then B5e and a follow-up block, and finally B5b. The order of the Add calls is the
 * order in which the blocks land in both lists.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL;
using SYRIVO.Net.DM.Bipro.Sach;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {

        private void AnhaengenBaustein_BT003_B5(BT_Produkt _prod)
        {
            // Both resets run before any early return, so the surplus data is reset even when this
            // method adds no block.
            ResetUeberschuesse(_prod);
            ResetUeberschuesseZuzahlung(_prod);
            var ep = _prod.GetHauptVersicherung();
            TarifEndung(ep, 1);

            BT_DruckInfoGruppen erg = null;
            // A pension tariff with second tariff ending 2 in a bAV product exits here with no
            // block. The broader condition below would otherwise let it in whenever its surplus
            // use before benefit is not Beitragsverrechnung_08.
            if (ep.IstRententarif() && TarifEndung(ep, 2) == 2 && _prod.IstBav())
            {
                return;
            }
            // The branch is entered for pension tariffs that are not immediate annuities and whose
            // second ending is not 2. It is also entered for second ending 2 when the surplus use
            // is not Beitragsverrechnung_08. Example: an immediate annuity with ending 3 skips
            // everything, B5b included.
            if (ep.IstRententarif()
                &&
                ((!ep.IstSofortbeginnendeRente() && TarifEndung(ep, 2) != 2)
                || (TarifEndung(ep, 2) == 2
                && UeberschussVerwendungVorLeistung(ep) != BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08))
                )
            {
                // Set only for the bAV variants 3_B5a.12, .14, .16 and .17, not for .18, and later
                // used to decide whether BT000_B4 follows the main block.
                var _baVarianteB5 = false;

                // A benefit commitment on a bAV contract takes precedence over every tariff-type
                // check below. Unterstuetzungskasse selects .21, and any other case selects .20.
                if (_prod.BAV != null && _prod.BAV.Zusage != null && _prod.HatLeistungszusage())
                {
                    erg = _prod.IstUnterstuetzungskasse()
                        ? new BT_DruckInfoGruppen("3_B5a.21") { VariantenNrInReport = 4081, BausteinAufNeuerSeite = true }
                        : new BT_DruckInfoGruppen("3_B5a.20") { VariantenNrInReport = 4080, BausteinAufNeuerSeite = true };
                }
                else if (ep.IstDaxRente())
                    erg = new BT_DruckInfoGruppen("3_B5a.22a") { VariantenNrInReport = 4082, BausteinAufNeuerSeite = true };
                else if (ep.IstFondsgebunden())
                {
                    // Within fund-linked tariffs, Comfort is checked before Vorteils, and only the
                    // last two cases split on bAV. The else after the inner if/else pair binds to
                    // the Vorteils check.
                    if (ep.IstComfortRente())
                        erg = new BT_DruckInfoGruppen("3_B5a.2") { VariantenNrInReport = 471, BausteinAufNeuerSeite = true };
                    else if (ep.IstVorteilsRente())
                        if (_prod.IstBav())
                        {
                            erg = new BT_DruckInfoGruppen("3_B5a.12") { VariantenNrInReport = 4053, BausteinAufNeuerSeite = true };
                            _baVarianteB5 = true;
                        }
                        else
                            erg = new BT_DruckInfoGruppen("3_B5a.11") { VariantenNrInReport = 4052, BausteinAufNeuerSeite = true };
                    else
                        if (_prod.IstBav())
                    {
                        erg = new BT_DruckInfoGruppen("3_B5a.16") { VariantenNrInReport = 4057, BausteinAufNeuerSeite = true };
                        _baVarianteB5 = true;
                    }
                    else
                        erg = new BT_DruckInfoGruppen("3_B5a.1") { VariantenNrInReport = 470, BausteinAufNeuerSeite = true };
                }
                else if (ep.IstVorteilsRente())
                    if (_prod.IstBav())
                    {
                        erg = new BT_DruckInfoGruppen("3_B5a.14") { VariantenNrInReport = 4055, BausteinAufNeuerSeite = true };
                        _baVarianteB5 = true;
                    }
                    else
                        erg = new BT_DruckInfoGruppen("3_B5a.7") { VariantenNrInReport = 493, BausteinAufNeuerSeite = true };
                else if (TarifEndung(ep, 1) == 5)
                    if (_prod.IstBav())
                        erg = new BT_DruckInfoGruppen("3_B5a.18") { VariantenNrInReport = 4059, BausteinAufNeuerSeite = true };
                    else
                        erg = new BT_DruckInfoGruppen("3_B5a.5") { VariantenNrInReport = 474, BausteinAufNeuerSeite = true };
                else if (ep.IstComfortRente())
                    erg = new BT_DruckInfoGruppen("3_B5a.4") { VariantenNrInReport = 473, BausteinAufNeuerSeite = true };
                else
                    if (_prod.IstBav())
                {
                    erg = new BT_DruckInfoGruppen("3_B5a.17") { VariantenNrInReport = 4058, BausteinAufNeuerSeite = true };
                    _baVarianteB5 = true;
                }
                else
                    erg = new BT_DruckInfoGruppen("3_B5a.3") { VariantenNrInReport = 472, BausteinAufNeuerSeite = true };
                // An empty or whitespace PlusText adds a BlockUeb element that carries
                // AddDeleteZeile(1, 1). BT000_Z7 is still added below, holding that same blank
                // text.
                if (String.IsNullOrWhiteSpace(PlusText(ep)))
                {
                    var ezei = new BT_DruckInfoErweitert("BlockUeb") { ZusatzInfo = BT_BausteinZusatzInfo.HilfetextBeitragsrueckgewaehr };
                    ezei.AddDeleteZeile(1, 1);
                    erg.AddGruppeelemente(ezei);
                }

                erg.VariablenListe.Add(new BT_DruckVarWert("BT000_Z7", PlusText(ep)));
                // N2 uses the current culture's separators. Example: 12345.5 gives "12,345.50"
                // under en-US and "12.345,50" under de-DE.
                erg.VariablenListe.Add(new BT_DruckVarWert("Wert", ep.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme).ToString("N2")));
                // Without a Tarifstufe, Proz falls back to "100". Otherwise the nullable's
                // ToString yields the stored value's text.
                erg.VariablenListe.Add(ep.Tarifstufe.HasValue
                    ? new BT_DruckVarWert("Proz", ep.Tarifstufe.ToString())
                    : new BT_DruckVarWert("Proz", "100"));
                erg.VariablenListe.Add(new BT_DruckVarWert("BT003_Z15", LiefereTextVariableBT003_Z15(_prod)));
                erg.VariablenListe.Add(new BT_DruckVarWert("BT003_Z16", LiefereTextVariableBT003_Z16(_prod)));
                erg.VariablenListe.Add(new BT_DruckVarWert("BT003_Z23", LiefereTextVariableBT003_Z23(_prod)));
                erg.VariablenListe.Add(new BT_DruckVarWert("BT003_Z24", LiefereTextVariableBT003_Z24(_prod)));
                erg.VariablenListe.Add(new BT_DruckVarWert("BT003_Z25", LiefereTextVariableBT003_Z25(_prod)));
                erg.VariablenListe.Add(new BT_DruckVarWert("BT003_Z37", LiefereTextVariableBT003_Z37(_prod)));
                // The same Inhaltsverzeichnis object is held by erg and by m_inhaltsverzeichnis,
                // so later changes to it show in both.
                erg.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen bei Tod vor Rentenbeginn", EintragAnzeigen = true };
                m_inhaltsverzeichnis.Add(erg.Inhaltsverzeichnis);
                m_variantenListe.Add(erg);
                // BT000_B4 is added directly after the main block and before B5e. The condition
                // uses _hvProd, not _prod, together with the variant flag. m_inhaltsverzeichnis is
                // passed by ref.
                if (_hvProd.IstBav() & _baVarianteB5)
                {
                    AnhaengenBausteinBT000_B4(_hvProd, ref m_inhaltsverzeichnis);
                }

                // The follow-up part is skipped for second endings 5 and 14, and for bAV
                // fund-linked tariffs in the call-off phase. A Dax pension always gets it.
                // Example: ending 14 on a non-Dax tariff goes straight to B5b.
                if (!(TarifEndung(ep, 2) == 5 || TarifEndung(ep, 2) == 14 ||
                    (_prod.IstBav() && ep.IstFondsgebunden() && AbrufphaseJn(ep))) || ep.IstDaxRente())
                {
                    // B5e is added before the follow-up block, for the insured person of the main
                    // insurance looked up in PartnerListe.
                    AnhaengenBaustein_BT003_B5e(_prod, _prod.GetVersichertePersonHV(PartnerListe));
                    // dInfo stays null for tariffs that are neither Dax, Vorteils, fund-linked nor
                    // NCR. In that case B5e is the only block added here.
                    BT_DruckInfo dInfo = null;
                    if (ep.IstDaxRente())
                        dInfo = new BT_DruckInfo("3_B5a.22b") { VariantenNrInReport = 4083 };
                    else if (ep.IstVorteilsRente())
                    {
                        // For conventional Vorteils tariffs, bAV and call-off phase together
                        // select one of four variants. Example: non-bAV outside the call-off phase
                        // gives 3_B5a.7b.
                        if (ep.IstKonventionell())
                        {
                            if (_prod.IstBav())
                            {
                                if (AbrufphaseJn(ep))
                                    dInfo = new BT_DruckInfo("3_B5a.15b") { VariantenNrInReport = 4067 };
                                else
                                    dInfo = new BT_DruckInfo("3_B5a.14b") { VariantenNrInReport = 4066 };
                            }
                            else
                            {
                                if (AbrufphaseJn(ep))
                                    dInfo = new BT_DruckInfo("3_B5a.13b") { VariantenNrInReport = 4065 };
                                else
                                    dInfo = new BT_DruckInfo("3_B5a.7b") { VariantenNrInReport = 4060 };
                            }
                        }
                        else
                        {
                            // For non-conventional Vorteils tariffs, a tariff with a call-off
                            // period that is in the call-off phase wins. Otherwise the call-off
                            // phase alone gives .9b, and outside it the choice splits on bAV.
                            if (_prod.IstTarifMitAbrufzeitraum() && AbrufphaseJn(ep))
                            {
                                dInfo = new BT_DruckInfo("3_B5a.10b") { VariantenNrInReport = 4062 };
                            }
                            else
                            {
                                if (AbrufphaseJn(ep))
                                    dInfo = new BT_DruckInfo("3_B5a.9b") { VariantenNrInReport = 4061 };
                                else
                                    if (_prod.IstBav())
                                    dInfo = new BT_DruckInfo("3_B5a.12b") { VariantenNrInReport = 4064 };
                                else
                                    dInfo = new BT_DruckInfo("3_B5a.11b") { VariantenNrInReport = 4063 };
                            }
                        }
                    }
                    else if (ep.IstFondsgebunden() || ep.IstNCR())
                        dInfo = new BT_DruckInfo("3_B5a.1b") { VariantenNrInReport = 495, Abstand = BT_BausteinAbstand.Single };
                    if (dInfo != null)
                    {
                        // BT003_Z26 is added to every chosen follow-up block, while the Dax-only
                        // variables depend on the check below.
                        dInfo.VariablenListe.Add(new BT_DruckVarWert("BT003_Z26", LiefereTextVariableBT003_Z26(_prod, true)));
                        if (ep.IstDaxRente())
                        {
                            // Dax blocks get one fund-share percentage for each of four scenarios,
                            // plus the surplus status value.
                            dInfo.VariablenListe.Add(new BT_DruckVarWert("Proz1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Other)));
                            dInfo.VariablenListe.Add(new BT_DruckVarWert("Proz2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Gehoben)));
                            dInfo.VariablenListe.Add(new BT_DruckVarWert("Proz3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Stabilitaet)));
                            dInfo.VariablenListe.Add(new BT_DruckVarWert("Proz4", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.max4)));
                            dInfo.VariablenListe.Add(new BT_DruckVarWert("Stand", _mStandUeberschuss));
                            // A null cap prints as "0.00" rather than leaving Index empty.
                            dInfo.VariablenListe.Add(new BT_DruckVarWert("Index", (GetCap() ?? 0m).ToString("N2")));
                        }
                        // Single spacing is set for every follow-up block, which overrides any
                        // Abstand given in its initializer.
                        dInfo.Abstand = BT_BausteinAbstand.Single;
                        // The entry is assigned to dInfo and added to m_inhaltsverzeichnis in one
                        // expression, but with EintragAnzeigen false it does not appear in the
                        // listing.
                        m_inhaltsverzeichnis.Add(dInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                        m_variantenListe.Add(dInfo);
                    }
                }
                // B5b is added last for every pension tariff that entered the branch, whether or
                // not the follow-up part ran.
                AnhaengenBaustein_BT003_B5b(_prod);
            }
        }
    }
}
