/*
 * Builds the print sequence for the "Anmeldung der Versorgungsberechtigten" form by appending
 * BT_DruckInfo modules to the shared m_variantenListe, in the order they should print. The modules
 * read state held elsewhere in the partial class: the request in TAA, the products in _hvProd,
 * _elProdHv and _todProd, and the people in insuredPerson and mitversicherterPerson. Many
 * Anhaengen/Liefere helpers append their own modules in between, so the order of calls is the
 * print order. The flags ErsterBausteinInGruppe, AnGruppeAnhaengen and LetzterBausteinInGruppe
 * bracket modules into groups. The product type then picks one tariff section, and the
 * health-question and closing sections follow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Anmeldung der Versorgungsberechtigten
        /// </summary>
        public void AnmeldungVersorgungsberechtigte(bool _kopie)
        {
            BT_DruckInfo diB;

            // The cast yields null if TAA is not a BT_Antrag; the result is only passed on to
            // GesundheitsFragenUeberPos.
            BT_Antrag tAntrag = TAA as BT_Antrag;

            BT_Tarif hvPK2 = null, hvTG6 = null, hvTA6 = null;

            // All three tariff references stay null when there is no health product, and each is
            // also null when no elementary product carries that TarifID.
            if (TAA.GetKrankenProdukt() != null)
            {
                hvTG6 = this.TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>()
                        .Where(p => p.TarifID == "TG6")
                        .FirstOrDefault();
                hvTA6 = this.TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>()
                        .Where(p => p.TarifID == "TA6")
                        .FirstOrDefault();
                // This lookup matches TarifID "PK2".
                hvPK2 = this.TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>()
                        .Where(p => p.TarifID == "PK2")
                        .FirstOrDefault();
            }

            List<BT_DruckVarWert> VarWerte = new List<BT_DruckVarWert>();

            BT_Partner ag = null;
            // Takes the first employer linked to the insured person's PartnerID, or null when
            // there is none; the null case prints both employer fields as blank fillable fields
            // further down.
            ag = TAA.GetArbeitgeber(insuredPerson.PartnerID).FirstOrDefault();

            // diVorspann is passed to nearly every later module as its footer module, so it has to
            // be created before any of them.
            BT_DruckInfo diVorspann = LiefereBaustein_BT000_100_A001(_hvProd);

            AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler, false, false, false, false);

            // First page of the form: NeueSeite starts a new page, and the Z78 variable supplies
            // the heading text.
            BT_DruckInfoErweitert diTB100A1 = new BT_DruckInfoErweitert("0_100ANVK");
            diTB100A1.VariantenNrInReport = 31;
            diTB100A1.ElmevexName = "BT_Leben_G.elmevex";
            diTB100A1.ZusatzInfo = BT_BausteinZusatzInfo.NeueSeite | BT_BausteinZusatzInfo.BetrifftBAV;
            diTB100A1.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z78", "Anmeldung der Versorgungsberechtigten"));

            m_variantenListe.Add(diTB100A1);

            LiefereBaustein_BT000_100_A002(_hvProd);

            AnhaengenBausteinBT000_A100_A15(_hvProd, diVorspann);

            BT_BavAntragsdaten bavAntragsdaten;
            BT_DruckInfo diA;
            diA = new BT_DruckInfo("BAV_A001");
            diA.VariantenNrInReport = 30000; //BAV_A001_Externe
            // BAV_A001 opens a group, the A17 and A16 helpers append into it, and BAV_A002 closes
            // it. The group depends on these calls keeping their order.
            diA.ErsterBausteinInGruppe = true;
            diA.AnGruppeAnhaengen = true;
            // The footer is only set when a Vorspann module was returned; otherwise FussBaustein
            // keeps its default.
            if (diVorspann != null)
            {
                diA.FussBaustein = diVorspann;
            }
            if (ag != null)
            {
                // A blank or whitespace company name is printed as an empty form field with width
                // 1230 that stays fillable, rather than as fixed empty text.
                if (string.IsNullOrWhiteSpace(ag.GetNameLang()))
                    diA.VariablenListe.Add(new BT_DruckVarWert("NameFirma", "") { FeldBreite = 1230, FormularfeldBleiben = true });
                else
                    diA.VariablenListe.Add(new BT_DruckVarWert("NameFirma", ag.GetNameLang()));
                // The member number comes from the first BT_BavAntragsdaten entry among the
                // employer's additional partner data; a missing entry or a blank number also falls
                // back to a fillable empty field.
                bavAntragsdaten = ag.ZusaetzlichePartnerdaten.OfType<BT_BavAntragsdaten>().FirstOrDefault();
                if (bavAntragsdaten != null && !string.IsNullOrWhiteSpace(bavAntragsdaten.RaldatorMitgliedsnummer))
                    diA.VariablenListe.Add(new BT_DruckVarWert("NummerFirma", bavAntragsdaten.RaldatorMitgliedsnummer));
                else
                    diA.VariablenListe.Add(new BT_DruckVarWert("NummerFirma", "") { FeldBreite = 1230, FormularfeldBleiben = true });
            }
            else
            {
                diA.VariablenListe.Add(new BT_DruckVarWert("NameFirma", "") { FeldBreite = 1230, FormularfeldBleiben = true });
                diA.VariablenListe.Add(new BT_DruckVarWert("NummerFirma", "") { FeldBreite = 1230, FormularfeldBleiben = true });
            }

            m_variantenListe.Add(diA);

            AnhaengenBausteinBT000_A100_A17(_hvProd, diVorspann, true);

            AnhaengenBausteinBT000_A100_A16(_hvProd, diVorspann, true, false);

            BT_DruckInfo diA2;
            diA2 = new BT_DruckInfo("BAV_A002");
            diA2.VariantenNrInReport = 30001; //BAV_A002_Externe
            diA2.AnGruppeAnhaengen = true;
            diA2.LetzterBausteinInGruppe = true;
            if (diVorspann != null)
            {
                diA2.FussBaustein = diVorspann;
            }
            m_variantenListe.Add(diA2);

            LiefereBausteinBT00X_100_A1_A2(_hvProd);

            // 0_100A003 opens a new group, which the A5, A6 and A20 helpers then extend.
            diB = new BT_DruckInfo("0_100A003");
            diB.VariantenNrInReport = 3;
            diB.Abstand = BT_BausteinAbstand.Standard;
            diB.AnGruppeAnhaengen = true;
            diB.ErsterBausteinInGruppe = true;
            m_variantenListe.Add(diB);

            AnhaengenBausteinBT000_100_A5(_hvProd, diVorspann, false);
            AnhaengenBausteinBT000_100_A6(_hvProd, diVorspann);
            AnhaengenBausteinBT000_100_A20(_hvProd, diVorspann, true);

            // The variable is reused for a new module; the earlier object is already in
            // m_variantenListe, so reassigning the variable does not change it. Here FussBaustein
            // is assigned without a null check, so it may be null.
            diTB100A1 = new BT_DruckInfoErweitert("0_100A004");
            diTB100A1.VariantenNrInReport = 4;
            diTB100A1.ErsterBausteinInGruppe = true;
            diTB100A1.AnGruppeAnhaengen = true;
            diTB100A1.FussBaustein = diVorspann;
            diTB100A1.ZusatzInfo = BT_BausteinZusatzInfo.NeueSeite | BT_BausteinZusatzInfo.BetrifftKV;
            diTB100A1.AddDeleteZeile(1, 1);
            m_variantenListe.Add(diTB100A1);

            if (_elProdHv is BT_ArbeitskraftAbsicherung)
            {
                TarifKurzBeschreibung_Arbeitskraft(_hvProd, diVorspann);
            }

            // Only the first matching product kind adds its tariff description. If none of these
            // kinds match, no tariff section is printed here.
            if (_hvProd.IstIbu() || _hvProd.IstSbu() || _elProdHv.IstSgu())
            {
                LiefereBausteinBT005_100_A5(_hvProd, diVorspann, true);
            }
            else if (_elProdHv.IstPrivateRente())
            {
                LiefereBausteinBT003_100_A3(_hvProd, diVorspann, true, false);
            }
            else if (_hvProd.IstVWL())
            {
                if (_elProdHv.IstFondsgebunden())
                {
                    // Fund-linked and classic VWL differ only in module name and report variant
                    // number (5801 vs 5800); the variables filled below are the same for both.
                    diB = new BT_DruckInfo("8_100A3.2");  //VL Fondsgebunden
                    diB.VariantenNrInReport = 5801;
                    diB.AnGruppeAnhaengen = true;
                    diB.FussBaustein = diVorspann;
                    diB.Abstand = BT_BausteinAbstand.Klein;
                }
                else
                {
                    diB = new BT_DruckInfo("8_100A3.1");  //VL Klassik
                    diB.VariantenNrInReport = 5800;
                    diB.AnGruppeAnhaengen = true;
                    diB.FussBaustein = diVorspann;
                    diB.Abstand = BT_BausteinAbstand.Klein;
                }

                // A fresh list replaces the one built so far and is assigned to diB.VariablenListe
                // as a whole at the end.
                VarWerte = new List<BT_DruckVarWert>();
                // Missing start or end dates print as "<nicht vorhanden>"; present ones use the
                // dd.MM.yyyy format.
                VarWerte.Add(_elProdHv.Beginn_DateTime == null ? new BT_DruckVarWert("VBeginn", "<nicht vorhanden>")
                : new BT_DruckVarWert("VBeginn", _elProdHv.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
                VarWerte.Add(_elProdHv.Ablauf_DateTime == null ? new BT_DruckVarWert("VEnde", "<nicht vorhanden>")
                    : new BT_DruckVarWert("VEnde", _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
                VarWerte.Add(new BT_DruckVarWert("Tarif", HVTarifBez(_hvProd)));
                VarWerte.Add(new BT_DruckVarWert("Ueberschuss", UeberschussVerwendungVorLeistungAsStringNeuMitDepotnummer(_hvProd, _elProdHv, null)));
                VarWerte.Add(new BT_DruckVarWert("BT000_100_Z10", BT_EnumToString.Zahlweise(_elProdHv.GetZahlweise())));

                // Picks the first contribution whose payment mode matches the main product's and
                // whose kind is the total contribution GesamtbeitragGemaessInkl_01; a missing
                // entry or missing amount prints "<kein Beitrag>".
                BT_Beitrag bt_beitrag = _elProdHv.Beitrag.Where(beitr => beitr.Zahlungsweise == _hvProd.GetZahlweise() &&
                    beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault();
                if (bt_beitrag != null && bt_beitrag.Betrag != null)
                {
                    VarWerte.Add(new BT_DruckVarWert("Btrg", bt_beitrag.Betrag.Value.ToString("N2") + " EUR"));
                }
                else
                {
                    VarWerte.Add(new BT_DruckVarWert("Btrg", "<kein Beitrag>"));
                }

                // With a broken insurance year the duration is shown as the end date; otherwise as
                // the end age, e.g. "bis Endalter 67".
                if (_elProdHv.HatGebrochenesVersJahr())
                    VarWerte.Add(new BT_DruckVarWert("VDauer", "bis " + _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
                else
                    VarWerte.Add(new BT_DruckVarWert("VDauer", "bis Endalter " + _elProdHv.Endalter));

                // Fund-linked products show the contribution sum, rounded to two decimals and then
                // formatted with no decimals using m_nfi. Other products show the insured sum with
                // the default number format. Zero or less prints a text instead of an amount.
                if (_elProdHv.IstFondsgebunden())
                {
                    // Bar Geldsummer ist meist das Sparanteil -> geht aber in Ordnung
                    decimal Bar_Geldsumme = _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme);
                    if (Bar_Geldsumme > 0)
                    {
                        VarWerte.Add(new BT_DruckVarWert("VSumme", Math.Round(Bar_Geldsumme, 2).ToString("N0", m_nfi) + " EUR"));
                    }
                    else
                    {
                        VarWerte.Add(new BT_DruckVarWert("VSumme", "keine Beitragssumme"));
                    }
                }
                else
                {
                    decimal BarGeldsumme = _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
                    if (BarGeldsumme > 0)
                    {
                        VarWerte.Add(new BT_DruckVarWert("VSumme", BarGeldsumme.ToString("N0") + " EUR"));
                    }
                    else
                    {
                        VarWerte.Add(new BT_DruckVarWert("VSumme", "keine Versicherungssumme"));
                    }
                }

                // The contribution duration is the entry age plus the term in years of the first
                // contribution, e.g. 30 + 35 gives "bis Endalter 65". A missing duration or term
                // gives an empty value.
                if (_hvProd.Beitrag.Count > 0)
                {
                    BT_Beitrag MAW_Beitrag = _hvProd.Beitrag[0];

                    // For an immediately starting annuity with at least one contribution, no
                    // BDauer variable is added at all. When there are no contributions, an empty
                    // BDauer is added.
                    if (_elProdHv.IstSofortbeginnendeRente() == false)
                    {
                        if (MAW_Beitrag.Dauer != null)
                        {
                            if (MAW_Beitrag.Dauer.LaufzeitJahre != null)
                            {
                                VarWerte.Add(new BT_DruckVarWert("BDauer", "bis Endalter " + (this.EintrittsalterVp(_hvProd) + MAW_Beitrag.Dauer.LaufzeitJahre)));
                            }
                            else
                            {
                                VarWerte.Add(new BT_DruckVarWert("BDauer", ""));
                            }
                        }
                        else
                        {
                            VarWerte.Add(new BT_DruckVarWert("BDauer", ""));
                        }
                    }
                }
                else
                {
                    VarWerte.Add(new BT_DruckVarWert("BDauer", ""));
                }

                // When value protection is not allowed the field is empty. When it is allowed but
                // the whole-number value is 0 or less, it prints "nicht vereinbart". Otherwise the
                // percentage is printed, e.g. "3 %".
                if (_elProdHv.IstWertsicherungErlaubt())
                {
                    if (_elProdHv.getWertsicherungGanzzahl() > 0)
                        VarWerte.Add(new BT_DruckVarWert("WertSic", _elProdHv.getWertsicherungGanzzahl() + " %"));
                    else
                        VarWerte.Add(new BT_DruckVarWert("WertSic", "nicht vereinbart"));
                }
                else
                {
                    VarWerte.Add(new BT_DruckVarWert("WertSic", ""));
                }

                // Reads the ArtID of the first calculation preset. Gross, fund or net contribution
                // presets tick the "Beitrag" checkbox; any other kind ticks "Leistung".
                if (_hvProd.VorgabeBerechnung.FirstOrDefault<BT_VorgabeBerechnung>().ArtID == BT_EnumVorgabeBerechnungBasis.Bruttobeitrag
                   || _hvProd.VorgabeBerechnung.FirstOrDefault<BT_VorgabeBerechnung>().ArtID == BT_EnumVorgabeBerechnungBasis.Fondsbeitrag
                   || _hvProd.VorgabeBerechnung.FirstOrDefault<BT_VorgabeBerechnung>().ArtID == BT_EnumVorgabeBerechnungBasis.Nettobeitrag)
                    VarWerte.Add(new BT_DruckVarWert("Beitrag", 1) { Checkbox = true });
                else
                    VarWerte.Add(new BT_DruckVarWert("Leistung", 1) { Checkbox = true });

                diB.VariablenListe = VarWerte;

                m_variantenListe.Add(diB);
            }
            else if (_hvProd.IstKapitalLebensversicherung() || _hvProd.IstRisikoLebensversicherung())
            {
                AusgebenBausteinBT004_100_A3(_hvProd, diVorspann, false, false);
            }

            AnhaengenBausteinBT000_100_A11(_hvProd, diVorspann, true);

            // Closes the group opened by 0_100A004 by flagging whatever module is last in the list
            // after the tariff section and the A11 helper have appended theirs.
            m_variantenListe.Last<BT_DruckInfo>().LetzterBausteinInGruppe = true;

            AnhaengenBausteinBT000_100_AZVS1(_hvProd, diVorspann, false);

            AusgebenBausteinBT000_100_B14(_hvProd, diVorspann);

            // These helpers append supplementary insurance and further standard modules in print
            // order, all using diVorspann as their footer.
            AnhaengenZusatzversicherungen(_hvProd, diVorspann);
            AnhaengenBausteinBT000_100_A8(_hvProd, diVorspann);
            AnhaengenBausteinBT000_100_A9(TAA, _hvProd, diVorspann, _todProd, false);
            AnhaengenBausteinBT000_100_A005(TAA, _hvProd, diVorspann, false);
            AnhaengenBausteinBT003_100_A4(_hvProd, diVorspann);
            AnhaengenBausteinBT000_100_A006(TAA, diVorspann);
            AnhaengenBausteinBT000_100_A13(diVorspann);
            AnhaengenBausteinBT000_100_A12(_hvProd, diVorspann);

            if (GesundheitsfragenNoetig())
            {
                // The order TG6, then hvPK2, then TA6 decides which tariff is passed to the fixed
                // health questions.
                BT_Tarif hvPKV = null;
                // hvPKV stays null when none of the three tariffs was found, and is then passed as
                // null to the fixed health questions.
                if (hvTG6 != null)
                {
                    hvPKV = hvTG6;
                }
                else if (hvPK2 != null)
                {
                    hvPKV = hvPK2;
                }
                else if (hvTA6 != null)
                {
                    hvPKV = hvTA6;
                }

                // Position-based questions are printed for the insured person and, if present,
                // again for the co-insured person; otherwise the fixed question set is used.
                if (PosFragenVorhanden())
                {
                    GesundheitsFragenUeberPos(insuredPerson, tAntrag, diVorspann, ref m_variantenListe, TAA.GetKrankenProdukt());

                    if (mitversicherterPerson != null)
                    {
                        GesundheitsFragenUeberPos(mitversicherterPerson, tAntrag, diVorspann, ref m_variantenListe, TAA.GetKrankenProdukt());
                    }
                }
                else { LiefereFesteGesundheitsfragen(_hvProd, _todProd, diVorspann, hvPKV, "");}
            }

            // The closing D1–D4 modules follow. D3_D4 receives GesundheitsfragenNoetig() again, so
            // that check should give the same answer as at the health-question step above.
            LiefereBausteinBT000_100_D1(_hvProd, diVorspann, _todProd, false);

            LiefereVariableBT000_100_Z101(_hvProd, diVorspann, false);
            LiefereBausteinBT000_100_D2(_hvProd, diVorspann, "Versicherungsvertrag", "");
            LiefereBausteinBT000_100_D3_D4(_hvProd, diVorspann, GesundheitsfragenNoetig());
        }
    }
}
