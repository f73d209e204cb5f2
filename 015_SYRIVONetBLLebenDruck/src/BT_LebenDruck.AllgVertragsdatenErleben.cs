/*
 * Turns the main insurance of a life product into print blocks for the contract's benefit section
 * and appends them, in print order, to the shared m_variantenListe. btAllgVertragsdatenErleben
 * reads the main elementary product, the insured person and two TarifEndung codes. It then emits a
 * header block and walks an ordered if/else chain of tariff kinds, where the first match decides
 * the main blocks. It ends with trailing blocks for Vorteilsrente and FLV/NFCR tariffs. Each block
 * names a template, carries name/value string variables and marks template rows and columns to
 * drop; the Erster/AnGruppeAnhaengen/Letzter flags bind consecutive blocks into groups, so the
 * order of Add calls matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
	/// <summary>Druck Leben </summary>
	/// \~German <para>Druck Leben </para>
	public partial class BT_LebenDruck : BT_LebenBasis
	{
	    /// <summary>
	    /// Besides its arguments, the method reads PartnerListe, AktuellerBenutzer and the class
	    /// members _hvProd, _elProdHv and mitversicherterPerson. Its only output is what it appends
	    /// to m_variantenListe. _ohneFett is applied to the blocks as they are built.
	    /// _ohneUeberschrift affects only the AV_KLeist header block. _nurEinWert suppresses the
	    /// per-year follow-up blocks of the flexible Abrufphase tables. Most paths call
	    /// Beginn_DateTime.Value or Ablauf_DateTime.Value on prod, so a product without these dates
	    /// throws InvalidOperationException.
	    /// </summary>
	    public void btAllgVertragsdatenErleben(BT_Produkt _prod, bool _ohneFett, bool _ohneUeberschrift, bool _nurEinWert)
        {
            // prod is the main elementary product. Most tariff predicates (IstPflegeTarif,
            // IstRententarif, GetAbrufphaseJahre and so on) are asked of prod, while most printed
            // amounts are read through _prod.GetVersicherungssummeOderLeistungWert.
            BT_Elementarprodukt prod = _prod.GetHauptVersicherung();
            // _p is dereferenced on the next statement without a null check, so the product must
            // have an insured person in PartnerListe. _p also supplies Lebensalter, PartnerID and
            // the entry age used further down.
            BT_Person _p = _prod.GetVersichertePersonHV(PartnerListe);
            // If the birth month is later than the contract's begin month, the birthday 86 years
            // on is taken; otherwise the birthday 85 years on. For example, a November birthday
            // with an April begin gives the 86th birthday, and a March birthday gives the 85th.
            // Without a birth date the value is default(DateTime), and Beginn_DateTime is not
            // touched. It is printed only in the AV_TFLV text for zusatzOption 11.
            var _gTermin = _p.Geburtsdatum_DateTime.HasValue 
                ? (_p.Geburtsdatum_DateTime.Value.Month> prod.Beginn_DateTime.Value.Month? _p.Geburtsdatum_DateTime.Value.AddYears(86) : _p.Geburtsdatum_DateTime.Value.AddYears(85))
                : default(DateTime);
            // The seventh birthday, or default(DateTime) without a birth date. It feeds the "ab
            // <date>" texts that are used whenever BT_EintrittsalterHV.Eintrittsalter reports an
            // entry age below 7.
            var _alter7 = _p.Geburtsdatum_DateTime.HasValue 
                ? _p.Geburtsdatum_DateTime.Value.AddYears(7)
                : default(DateTime);
            
            // Passed as the SRente variable to the header, risk and Pflege blocks; nothing in this
            // method assigns it again.
            string _sRente = "";
            // Both codes come from TarifEndung with positions 2 and 1 and steer most row and text
            // choices below. They are nullable, so every comparison such as izvWert == 6 is simply
            // false when no value is found, and a != test is true.
            Int32? zusatzOption = TarifEndung(prod, 2);
            Int32? izvWert      = TarifEndung(prod, 1);
            // The header block, with template AV_KLeist. Its rows 0 to 4 are trimmed one by one
            // below, and iBsteZahl counts how many of them remain.
            var bi = new BT_DruckInfoErweitert("AV_KLeist") { VariantenNrInReport = 30, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner };
            List<BT_DruckVarWert> listeVar = new List<BT_DruckVarWert>();
            // Starts at the five header rows. Each AddDeleteZeile(n, 1) on the header lowers it by
            // one, so it reaches 0 exactly when all five rows have been dropped.
            int iBsteZahl = 5;

            listeVar.Add(new BT_DruckVarWert("SRente",      _sRente));

            // Pflege tariffs print a five-year waiting period in WZ, all others three years.
            // TarBed below follows the same one-of-two pattern.
            if (prod.IstPflegeTarif())
            {
                listeVar.Add(new BT_DruckVarWert("WZ", "fünfjähriger Wartezeit"));
            }
            else
            {
                listeVar.Add(new BT_DruckVarWert("WZ", "dreijähriger Wartezeit"));
            }

            // Kapitalisierung tariffs and the tariffs IstSuperMELTENEXTarif accepts refer to
            // "Allgemeine Bedingungen"; everything else refers to "Tarifbedingungen".
            if(prod.IstKapitalisierungstarif() || IstSuperMELTENEXTarif(_prod))
            {
                listeVar.Add(new BT_DruckVarWert("TarBed", "Allgemeine Bedingungen"));
            }
            else
            {
                listeVar.Add(new BT_DruckVarWert("TarBed", "Tarifbedingungen"));
            }

            // Header row 4 survives only for the combination izvWert 6, fund-linked and
            // IstBieneMaja. Any other product loses it.
            if (!(izvWert == 6 && prod.IstFondsgebunden() && prod.IstBieneMaja()))
            {
                bi.AddDeleteZeile(4, 1);
                iBsteZahl -= 1;
            }

            BT_PflegeAbsicherung _pflege = null;

            if (prod.IstPflegeRente())
            {
                // The cast yields null when the main insurance is not a BT_PflegeAbsicherung. That
                // case, together with a missing Karrenzzeit or a duration that is not above 0 (a
                // null duration compares false), prints "ohne Karenzzeit".
                _pflege = (_prod.GetHauptVersicherung() as BT_PflegeAbsicherung);
                if (_pflege != null && _pflege.Karrenzzeit != null)
                {
                    if (_pflege.Karrenzzeit.GetDauerInMonaten() > 0)
                    {
                        // Karenzzeit x Monate
                        listeVar.Add(new BT_DruckVarWert("Karenz", "Karenzzeit " + _pflege.Karrenzzeit.GetDauerInMonaten() + " Monate"));
                    }
                    else
                    {
                        // ohne Karenzzeit
                        listeVar.Add(new BT_DruckVarWert("Karenz", "ohne Karenzzeit"));
                    }
                }
                else
                {
                    // ohne Karenzzeit
                    listeVar.Add(new BT_DruckVarWert("Karenz", "ohne Karenzzeit"));
                }
            }
            else
            {
                // Header row 3 is dropped for every product that is not IstPflegeRente, so no
                // Karenz variable is needed on that path.
                bi.AddDeleteZeile(3, 1);
                iBsteZahl -= 1;
            }

            // True only for a PflegeRente whose main insurance is a BT_PflegeAbsicherung with a
            // Wartezeit longer than 0 months. A null duration makes the comparison false.
            bool bWartezeit = (prod.IstPflegeRente() && ((((prod as BT_PflegeAbsicherung) != null) && ((prod as BT_PflegeAbsicherung).Wartezeit != null) && ((prod as BT_PflegeAbsicherung).Wartezeit.GetDauerInMonaten() > 0))));
            // Header row 2 is dropped when there is neither such a Wartezeit nor an NFV tariff. It
            // is also dropped when the insured person has a BUZ rent (HatBuzRenteRR), even if the
            // first test kept it.
            if (!bWartezeit && !prod.IstNFV())
            {
                bi.AddDeleteZeile(2, 1);
                iBsteZahl -= 1;
            }
            else if (_prod.HatBuzRenteRR(_p.PartnerID))
            {
                bi.AddDeleteZeile(2, 1);
                iBsteZahl -= 1;
            }

            // The tariff designation from HVTarifBez; the same call is later searched for a 'T' in
            // the Pflege branch.
            listeVar.Add(new BT_DruckVarWert("Tarif",   HVTarifBez(_prod)));

            // The same two assignments recur for every block. With _ohneFett, FettsetzenJa is
            // switched on and Fett is set to 0 on that block.
            if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
            // Header row 1 is dropped for Kapitalisierung tariffs.
            if (prod.IstKapitalisierungstarif())
            {
                bi.AddDeleteZeile(1, 1);
                iBsteZahl -= 1;
            }

            // Without a heading, the block also gets the titelRaus spacing and loses row 0, which
            // is counted like the other removals.
            if (_ohneUeberschrift) { bi.Abstand = BT_BausteinAbstand.titelRaus; bi.AddDeleteZeile(0, 1); iBsteZahl -= 1; }

            bi.VariablenListe = listeVar;
            // Added only if at least one header row is left. For example, a non-Pflege
            // Kapitalisierung tariff without Wartezeit or NFV, without the izvWert 6 combination
            // and printed with _ohneUeberschrift loses rows 4, 3, 2, 1 and 0, so iBsteZahl ends at
            // 0 and no header is printed.
            if (iBsteZahl > 0 ) { m_variantenListe.Add(bi); }

            // Start of the main if/else chain. Only the first matching branch runs: risk or
            // zusatzOption 23/33 N-tariffs, then Pflege, then immediate annuities, then everything
            // else split by Abrufphase and tariff kind.
            if ( prod.IstRisikoversicherung() || ( zusatzOption == 23 && prod.IstN() )   // MELTENEX-L
                                              || ( zusatzOption == 33 && prod.IstN() ) ) // MELTENEX-R
            {
                // bi and listeVar are replaced by fresh objects for each new block. The header
                // object already in m_variantenListe keeps its own variable list.
                bi = new BT_DruckInfoErweitert("AV_LRisik") { VariantenNrInReport = 50, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                listeVar = new List<BT_DruckVarWert>();

                listeVar.Add(new BT_DruckVarWert("SRente", _sRente));

                // Same test as in the branch condition minus the risk case, so the risk-only
                // products fall through to the zusatzOption 22 or izvWert checks.
                if ((zusatzOption == 23 || zusatzOption == 33) && prod.IstN())
                {
                    // Rows 0 to 4 of AV_LRisik are dropped for the 23/33 N-tariffs, leaving the
                    // later rows that use mon and Datum.
                    bi.AddDeleteZeile(0, 5);
                    // 6 oder 18 Monatsprämien
                    if (prod.GetZahlweise() == BT_ST_Zahlungsweise.Unknown)
                    {
                        listeVar.Add(new BT_DruckVarWert("mon", "6"));
                    }
                    else
                    {
                        listeVar.Add(new BT_DruckVarWert("mon", "18"));
                    }
                    // 100. Geburtstag
                    listeVar.Add(new BT_DruckVarWert("Datum", prod.Beginn_DateTime.Value.AddYears(100 - (_p.Lebensalter(prod.Beginn_DateTime) ?? 0)).ToString("dd.MM.yyyy")));
                }
                else if (zusatzOption == 22)
                {
                    // For zusatzOption 22 the kept rows depend on the payment mode. Unknown keeps
                    // only row 0 by dropping rows 1 to 6; otherwise rows 4 to 6 and 0 to 2 go,
                    // leaving row 3.
                    if (prod.GetZahlweise() == BT_ST_Zahlungsweise.Unknown)
                    {
                        bi.AddDeleteZeile(1, 6);
                    }
                    else
                    {
                        bi.AddDeleteZeile(4, 3);
                        bi.AddDeleteZeile(0, 3);
                    }
                }
                else
                {
                    // izvWert 1 keeps only row 0. Other codes drop rows 3 to 6 and row 0, then
                    // keep row 1 or row 2 depending on Tarifstufe: a Tarifstufe above 0 drops row
                    // 1, and a missing or non-positive one drops row 2.
                    if (izvWert == 1)
                    {
                        bi.AddDeleteZeile(1, 6);
                    }
                    else
                    {
                        bi.AddDeleteZeile(3, 4);
                        if (prod.Tarifstufe != null && prod.Tarifstufe > 0)
                        {
                            bi.AddDeleteZeile(1, 1);
                        }
                        else
                        {
                            bi.AddDeleteZeile(2, 1);
                        }
                        bi.AddDeleteZeile(0, 1);
                    }
                }
                // Column 2 of the template is removed and the currency variable is filled for the
                // remaining rows.
                bi.AddDeleteSpalte(2, 1);
                listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));
                listeVar.Add(new BT_DruckVarWert("Tod", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2")));
                // The monthly rate is the death benefit divided by 12 and formatted with "N2". A
                // PoliceTod of 24000 prints as 2,000.00 or 2.000,00, depending on the current
                // culture.
                listeVar.Add(new BT_DruckVarWert("Rate", (_prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod) / 12).ToString("N2")));

                if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }

                bi.VariablenListe = listeVar;
                m_variantenListe.Add(bi);
            }
            else if (prod.IstPflegeTarif())
            {
                // Stays 0 unless the Pflege main insurance has an Aufschubzeit longer than 0
                // months.
                int aufschubJahre = 0;
                BT_PflegeAbsicherung _pflegeHV = _prod.GetPflegeAbsicherungHV();
                if (_pflegeHV != null && _pflegeHV.Aufschubzeit != null && _pflegeHV.Aufschubzeit.GetDauerInMonaten() > 0)
                {
                    // Integer division cuts to whole years. 30 months give 2 years, so zahlbarAb
                    // is begin plus 2 years; 11 months give 0, and the block then prints plain
                    // "zahlbar" without a date.
                    aufschubJahre = (_pflegeHV.Aufschubzeit.GetDauerInMonaten() / 12) ?? 0;
                }
                DateTime zahlbarAb = prod.Beginn_DateTime.Value.AddYears(aufschubJahre);
                string _pflegestufe = "";
                // PflegeStaffelung returns the Staffel text and fills _pflegestufe through the ref
                // parameter. Both are printed later in AV_LNPb and AV_LNPc.
                string _staffel = PflegeStaffelung(_hvProd, ref _pflegestufe);

                // This text array and _pflegeRenten below are parallel by index: entry 0 pairs
                // level III with GarantiertePflegerenteStufe3, and so on. Reordering one without
                // the other would print the wrong amount beside a level.
                string[] _pflegeTexte =
                {
                    "Pflegebedürftigkeit der Pflegestufe III (= versicherte Jahresrente)",
                    "Pflegebedürftigkeit der Pflegestufe II",
                    "Pflegebedürftigkeit der Pflegestufe I"
                };
                BT_EnumVersicherungssummeOderLeistungBasis[] _pflegeRenten =
                {
                    BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe3,
                    BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2,
                    BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1
                };

                // Emits three AV_LNPa blocks, one per level, from III down to I.
                for (int _stufe = 0; _stufe < _pflegeTexte.Length; _stufe++)
                {
                    // Only the first level block gets the koRaus spacing and opens the group. The
                    // two others use koRein and are appended to it, so the group stays open until
                    // AV_LNPc below.
                    bi = new BT_DruckInfoErweitert("AV_LNPa") { VariantenNrInReport = 55, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = _stufe == 0 ? BT_BausteinAbstand.koRaus : BT_BausteinAbstand.koRein, AnGruppeAnhaengen = true };
                    if (_stufe == 0)
                    {
                        bi.ErsterBausteinInGruppe = true;
                    }
                    listeVar = new List<BT_DruckVarWert>();
                    if (aufschubJahre > 0)
                    {
                        listeVar.Add(new BT_DruckVarWert("zahlbar", "zahlbar ab " + zahlbarAb.ToString("dd.MM.yyyy")));
                    }
                    else
                    {
                        listeVar.Add(new BT_DruckVarWert("zahlbar", "zahlbar"));
                    }
                    listeVar.Add(new BT_DruckVarWert("SRente", _sRente));
                    listeVar.Add(new BT_DruckVarWert("BUDU", _pflegeTexte[_stufe]));
                    // Without a Pflege main insurance an empty BT_PflegeAbsicherung is asked
                    // instead, which avoids a null dereference. The yearly and monthly amounts of
                    // the same level are read with Jaehrlich_1 and Monatlich_8.
                    listeVar.Add(new BT_DruckVarWert("ErlebGar", (_pflegeHV ?? new BT_PflegeAbsicherung()).GetVersicherungssummeOderLeistungWert(_pflegeRenten[_stufe], BT_ST_Zahlungsweise.Jaehrlich_1).ToString("N2")));
                    listeVar.Add(new BT_DruckVarWert("MonRate", (_pflegeHV ?? new BT_PflegeAbsicherung()).GetVersicherungssummeOderLeistungWert(_pflegeRenten[_stufe], BT_ST_Zahlungsweise.Monatlich_8).ToString("N2")));
                    listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));
                    if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                    bi.VariablenListe = listeVar;
                    m_variantenListe.Add(bi);
                }

                bi = new BT_DruckInfoErweitert("AV_LNPb") { VariantenNrInReport = 56, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus, AnGruppeAnhaengen = true };
                listeVar = new List<BT_DruckVarWert>();
                // Counts the two optional rows of AV_LNPb. If the guaranteed rent increase row and
                // the row dropped for an unknown payment mode are both removed, the count hits 0
                // and the block is left out.
                int iZeilenNPb = 2;
                if (prod.HatGarantierteRentensteigerung())
                {
                    var _rentenOderLeistungArt = prod.GetVersicherungssummeOderLeistungObjekte(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
                    // Only the first GarantierteRente entry and its first GarantierteErhoehung are
                    // used. The value is printed with "N1", so 1.5 becomes 1.5 or 1,5 by culture;
                    // a missing list, an empty increase list or a null value prints "keine".
                    if (_rentenOderLeistungArt != null && _rentenOderLeistungArt[0].GarantierteErhoehung.Count > 0 && _rentenOderLeistungArt[0].GarantierteErhoehung[0].Wert != null)
                    {
                        listeVar.Add(new BT_DruckVarWert("RProz", _rentenOderLeistungArt[0].GarantierteErhoehung[0].Wert.Value.ToString("N1")));
                    }
                    else
                    {
                        listeVar.Add(new BT_DruckVarWert("RProz", "keine"));
                    }
                }
                else
                {
                    bi.AddDeleteZeile(1, 1);
                    iZeilenNPb -= 1;
                }
                if (prod.GetZahlweise() == BT_ST_Zahlungsweise.Unknown)
                {
                    bi.AddDeleteZeile(0, 1);
                    iZeilenNPb -= 1;
                }
                // _pflegestufe was filled by the earlier PflegeStaffelung call.
                listeVar.Add(new BT_DruckVarWert("Pflegestufe", "ab Pflegestufe " + _pflegestufe));
                if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                bi.VariablenListe = listeVar;
                if (iZeilenNPb > 0) { m_variantenListe.Add(bi); }

                // AV_LNPc always closes the Pflege group, whether or not AV_LNPb was added.
                bi = new BT_DruckInfoErweitert("AV_LNPc") { VariantenNrInReport = 55, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.titelRaus, LetzterBausteinInGruppe = true, AnGruppeAnhaengen = true };
                listeVar = new List<BT_DruckVarWert>();
                listeVar.Add(new BT_DruckVarWert("Pflegestufe", "ab Pflegestufe " + _pflegestufe));
                listeVar.Add(new BT_DruckVarWert("Staffel", _staffel));
                bi.AddDeleteZeile(1, 1);
                if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                bi.VariablenListe = listeVar;
                m_variantenListe.Add(bi);

                // Any 'T' anywhere in the tariff designation adds the AV_TNP block.
                if (HVTarifBez(_prod).Contains('T'))
                {
                    bi = new BT_DruckInfoErweitert("AV_TNP") { VariantenNrInReport = 58, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus };
                    listeVar = new List<BT_DruckVarWert>();
                    // With an unknown payment mode only the capital-settlement value is shown, in
                    // rows 0 and 1. Otherwise death benefit and capital settlement both appear and
                    // rows 0 and 1 go instead.
                    if (prod.GetZahlweise() == BT_ST_Zahlungsweise.Unknown)
                    {
                        listeVar.Add(new BT_DruckVarWert("Wert1", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceKapitalabfindung).ToString("N2")));
                        bi.AddDeleteZeile(2, 4);
                    }
                    else
                    {
                        listeVar.Add(new BT_DruckVarWert("Wert", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2")));
                        listeVar.Add(new BT_DruckVarWert("Wert1", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceKapitalabfindung).ToString("N2")));
                        bi.AddDeleteZeile(0, 2);
                    }
                    if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                    bi.VariablenListe = listeVar;
                    m_variantenListe.Add(bi);
                }
            }
            else if (prod.IstSofortbeginnendeRente() && !prod.IstBasisRente() || prod.IstDoppelInvestSofortRente())
            {
                bi = new BT_DruckInfoErweitert("AV_LSofRe") { VariantenNrInReport = 60, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                listeVar = new List<BT_DruckVarWert>();

                // DoppelInvest immediate annuities label the amount "Garantierente", other
                // immediate annuities "Rente".
                if (prod.IstDoppelInvestSofortRente())
                {
                    listeVar.Add(new BT_DruckVarWert("RenteTxt", "Garantierente"));
                }
                else
                {
                    listeVar.Add(new BT_DruckVarWert("RenteTxt", "Rente"));
                }
                listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));
                // For izvWert 6 the yearly and monthly survivor rents are looked up among _prod's
                // amounts. Any other code drops rows 2 and 3.
                if (izvWert == 6)
                {
                    // Takes the first PoliceHinterbliebenenRente entry paid yearly. A matching
                    // entry with a null Wert prints 0.00; no entry at all prints a visible
                    // "<Fehler: ...>" placeholder instead of a number. The monthly lookup below
                    // works the same way.
                    var _hinterbliebenenRenteJährlich = _prod.VersicherungssummeOderLeistung.Where(_vsl => { return _vsl.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.PoliceHinterbliebenenRente
                                                                                                                 && _vsl.Auszahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1; }).FirstOrDefault();

                    if (_hinterbliebenenRenteJährlich != null)
                        listeVar.Add(new BT_DruckVarWert("JRenH", (_hinterbliebenenRenteJährlich.Wert ?? 0M).ToString("N2")));
                    else
                        listeVar.Add(new BT_DruckVarWert("JRenH", "<Fehler: Hinterbliebenenrente>"));

                    var _hinterbliebenenRenteMonatlich = _prod.VersicherungssummeOderLeistung.Where(_vsl => { return _vsl.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.PoliceHinterbliebenenRente
                                                                                                                 && _vsl.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8; }).FirstOrDefault();

                    if (_hinterbliebenenRenteMonatlich != null)
                        listeVar.Add(new BT_DruckVarWert("MRenH", (_hinterbliebenenRenteMonatlich.Wert ?? 0M).ToString("N2")));
                    else
                        listeVar.Add(new BT_DruckVarWert("MRenH", "<Fehler: Hinterbliebenenrente>"));
                }
                else
                {
                    bi.AddDeleteZeile(2, 2);
                }
                listeVar.Add(new BT_DruckVarWert("JRen",    _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceErleben).ToString("N2")));
                listeVar.Add(new BT_DruckVarWert("MRen",    _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceMtlRente).ToString("N2")));
                listeVar.Add(new BT_DruckVarWert("RenBeg",  BeginnLeistung(_prod).ToString("dd.MM.yyyy")));

                // Row 1 is kept only for izvWert 4. Row 0 is kept for izvWert 2, 3 or 4. For
                // example, izvWert 3 drops row 1 and keeps row 0, while a null izvWert drops both.
                if (izvWert != 4)
                {
                    bi.AddDeleteZeile(1, 1);
                }
                if (!(izvWert == 3 || izvWert == 4 || izvWert == 2))
                {
                    bi.AddDeleteZeile(0, 1); 
                }
                bi.AddDeleteSpalte(2, 1);

                if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                bi.VariablenListe = listeVar;
                m_variantenListe.Add(bi);
            }
            else
            {
                // Enters the flexible Abrufphase branch only when the phase has more than 0 years;
                // a null phase counts as 0. The else side below handles products without such a
                // phase.
                if ((prod.GetAbrufphaseJahre() ?? 0) > 0) // flexible Abrufphase
                {
                    // Both values are in years, taken from DauerInJahren and GetAbrufphaseJahre.
                    // abrufbarerZeit is the year offset where the Abrufphase starts, clamped at 0:
                    // a 30-year term with a 5-year phase gives 25, and a 3-year term with a 5-year
                    // phase gives 0.
                    Int32 AnzahlMonate   = prod.DauerInJahren() ?? 0;
                    Int32 abrufbarerZeit = Math.Max(AnzahlMonate - (prod.GetAbrufphaseJahre() ?? 0), 0);

                    // Kapitalleben tariffs print surrender values per Abruf year in AV_LKAbru. The
                    // rent and other tariffs continue in the else part.
                    if (prod.IstKapitallebensTarif())
                    {
                        bi = new BT_DruckInfoErweitert("AV_LKAbru") { VariantenNrInReport = 65, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus };
                        listeVar = new List<BT_DruckVarWert>();

                        // izvWert 5 drops row 0, any other code drops row 1.
                        if (izvWert == 5)
                        {
                            bi.AddDeleteZeile(0, 1);
                        }
                        else
                        {
                            bi.AddDeleteZeile(1, 1);
                        }
                        listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));
                        // The year offset passed to SucheTerminZuBetrag and PoliceRueckkauf is
                        // term minus phase, the same value as abrufbarerZeit but without the clamp
                        // at 0.
                        listeVar.Add(new BT_DruckVarWert("APBeginn", SucheTerminZuBetrag(_prod, (prod.DauerInJahren() ?? 0) - (prod.GetAbrufphaseJahre() ?? 0), BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGesamtvertrag_192, null)));
                        listeVar.Add(new BT_DruckVarWert("Erleb", PoliceRueckkauf(_prod, (prod.DauerInJahren() ?? 0) - (prod.GetAbrufphaseJahre() ?? 0))));

                        if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                        bi.VariablenListe = listeVar;
                        // With _nurEinWert only this first block is added, without group flags.
                        // Otherwise it opens a group followed by one block per Abruf year.
                        if (!_nurEinWert)
                        {
                            bi.ErsterBausteinInGruppe = true; bi.AnGruppeAnhaengen = true;
                            m_variantenListe.Add(bi);
                            // One block per Abruf year, with the offset moved forward by _periode.
                            // A 30-year term with a 5-year phase prints offsets 25, then 26 to 30,
                            // and the block for year 30 closes the group.
                            for (int _periode = 1; _periode <= (prod.GetAbrufphaseJahre() ?? 0); _periode++)
                            {
                                bi = new BT_DruckInfoErweitert("AV_LKAbru") { VariantenNrInReport = 65, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.titelRaus};
                                listeVar = new List<BT_DruckVarWert>();

                                // Follow-up blocks drop rows 0 and 1 and use titelRaus, so only
                                // the value row repeats below the first block.
                                bi.AddDeleteZeile(0, 2);
                                listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));
                                listeVar.Add(new BT_DruckVarWert("APBeginn", SucheTerminZuBetrag(_prod, (prod.DauerInJahren() ?? 0) - (prod.GetAbrufphaseJahre() ?? 0) + _periode, BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGesamtvertrag_192, null)));
                                listeVar.Add(new BT_DruckVarWert("Erleb", PoliceRueckkauf(_prod, (prod.DauerInJahren() ?? 0) - (prod.GetAbrufphaseJahre() ?? 0) + _periode)));
                                if (_periode == (prod.GetAbrufphaseJahre() ?? 0))
                                {
                                    bi.LetzterBausteinInGruppe = true;
                                }
                                bi.AnGruppeAnhaengen = true;

                                if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                                bi.VariablenListe = listeVar;
                                m_variantenListe.Add(bi);
                            }
                        }
                        else
                        {
                            m_variantenListe.Add(bi);
                        }
                    }
                    else
                    {
                        // The start of the Abrufphase, counted back from Ablauf. A 5-year phase
                        // gives the date five years before Ablauf. It is passed as the last
                        // argument of SucheTerminZuBetrag in the zusatzOption 70/77/78 table and
                        // in the capital table further down.
                        DateTime aktivbe = prod.Ablauf_DateTime.Value.AddYears(-(prod.GetAbrufphaseJahre() ?? 0));
                        // For zusatzOption 70, 77 or 78 on rent tariffs, year offsets start at 0
                        // relative to aktivbe instead of at abrufbarerZeit. The per-year values
                        // come from PoliceRenteAbrufzeitraum.
                        if ((zusatzOption == 70 || zusatzOption == 77 || zusatzOption == 78) && prod.IstRententarif())
                        {
                            bi = new BT_DruckInfoErweitert("AV_LFAbra") { VariantenNrInReport = 70, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                            listeVar = new List<BT_DruckVarWert>();
                            listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));
                            listeVar.Add(new BT_DruckVarWert("Text",   "Jahresbetrag der Rente bei Abruf, mindestens"));
                            listeVar.Add(new BT_DruckVarWert("Datum1", SucheTerminZuBetrag(_prod, 0, BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheRenteInDerFuer_125, null, aktivbe)));
                            listeVar.Add(new BT_DruckVarWert("Wert1",  PoliceRenteAbrufzeitraum(_prod, 0)));
                            if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                            // Row 2 is dropped from the first block; the follow-ups drop rows 0
                            // and 1, so each year repeats only the row with Datum2 and Wert2.
                            bi.AddDeleteZeile(2, 1);
                            bi.VariablenListe = listeVar;
                            if (!_nurEinWert)
                            {
                                bi.ErsterBausteinInGruppe = true; bi.AnGruppeAnhaengen = true;
                                m_variantenListe.Add(bi);
                                // The last follow-up, where _periode equals the phase length,
                                // closes the group. For a 3-year phase three follow-ups are
                                // printed and the third carries LetzterBausteinInGruppe.
                                for (int _periode = 1; _periode <= (prod.GetAbrufphaseJahre() ?? 0); _periode++)
                                {
                                    bi = new BT_DruckInfoErweitert("AV_LFAbra") { VariantenNrInReport = 70, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.titelRaus};
                                    listeVar = new List<BT_DruckVarWert>();

                                    listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));
                                    listeVar.Add(new BT_DruckVarWert("Datum2", SucheTerminZuBetrag(_prod, _periode, BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheRenteInDerFuer_125, null, aktivbe)));
                                    listeVar.Add(new BT_DruckVarWert("Wert2",  PoliceRenteAbrufzeitraum(_prod, _periode)));
                                    bi.AddDeleteZeile(0, 2);
                                    if (_periode == (prod.GetAbrufphaseJahre() ?? 0))
                                    {
                                        bi.LetzterBausteinInGruppe = true;
                                    }
                                    bi.AnGruppeAnhaengen = true;
                                    if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                                    bi.VariablenListe = listeVar;
                                    m_variantenListe.Add(bi);
                                }
                            }
                            else
                            {
                                m_variantenListe.Add(bi);
                            }
                        }
                        else if (prod.IstRententarif())
                        {
                            // Other rent tariffs open the group right on the first block. It is
                            // closed by the AV_LFAbrb block further down, not by the last yearly
                            // block, and _nurEinWert only suppresses the yearly blocks in between.
                            bi = new BT_DruckInfoErweitert("AV_LFAbra") { VariantenNrInReport = 70, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus,AnGruppeAnhaengen =true,ErsterBausteinInGruppe=true};
                            listeVar = new List<BT_DruckVarWert>();
                            listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));

                            // Fund-linked rents with G-Tarif or Sicherungskonzept print a
                            // guaranteed yearly rent. Pure fund rents print a rent per 1,000 EUR
                            // of fund value, and conventional ones a yearly rent at Abruf.
                            if (prod.IstFondsgebunden())
                            {
                                if (prod.IstGTarif() || prod.HatSicherungskonzept())
                                    listeVar.Add(new BT_DruckVarWert("Text", "Jahresbetrag der Rente bei Rentenbeginn, mindestens"));
                                else
                                    listeVar.Add(new BT_DruckVarWert("Text", "bei Rentenbeginn jährliche Rente pro 1.000 EUR Fondsguthaben"));  
                            }
                            else
                                listeVar.Add(new BT_DruckVarWert("Text", "Jahresbetrag der Rente bei Abruf"));

                            // Pure fund rents without G-Tarif or Sicherungskonzept read
                            // GarantierterRentenfaktor_139 entries. All others read
                            // MonatlicheRenteInDerFuer_125. The date here and the value below use
                            // the same test, so both come from the same kind of entry.
                            if (prod.IstFondsgebunden() && !prod.IstGTarif() && !prod.HatSicherungskonzept())
                                listeVar.Add(new BT_DruckVarWert("Datum1", SucheTerminZuBetrag(_prod, abrufbarerZeit, BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierterRentenfaktor_139, null)));
                            else
                                listeVar.Add(new BT_DruckVarWert("Datum1", SucheTerminZuBetrag(_prod, abrufbarerZeit, BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheRenteInDerFuer_125, null)));

                            // The factor is printed with six decimals via SucheBetragMit6NK. A
                            // missing value prints 0.000000 rather than failing.
                            if (prod.IstFondsgebunden() && !prod.IstGTarif() && !prod.HatSicherungskonzept())
                                listeVar.Add(new BT_DruckVarWert("Wert1", (SucheBetragMit6NK(_prod, abrufbarerZeit, BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierterRentenfaktor_139) ?? 0M).ToString("N6")));
                            else
                                listeVar.Add(new BT_DruckVarWert("Wert1", PoliceRenteAbrufzeitraum(_prod, 0)));

                            if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                            bi.AddDeleteZeile(2, 1);
                            bi.VariablenListe = listeVar;
                            m_variantenListe.Add(bi);
                            if (!_nurEinWert)
                            {
                                // The follow-up offsets run from abrufbarerZeit + 1 to
                                // abrufbarerZeit + phase. For a 30-year term with a 5-year phase
                                // that is 26 to 30.
                                for (int _periode = 1; _periode <= (prod.GetAbrufphaseJahre() ?? 0); _periode++)
                                {
                                    bi = new BT_DruckInfoErweitert("AV_LFAbra") { VariantenNrInReport = 70, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.titelRaus, AnGruppeAnhaengen=true};
                                    listeVar = new List<BT_DruckVarWert>();

                                    listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));
                                    if (prod.IstFondsgebunden() && !prod.IstGTarif() && !prod.HatSicherungskonzept())
                                    {
                                        listeVar.Add(new BT_DruckVarWert("Datum2", SucheTerminZuBetrag(_prod, abrufbarerZeit + _periode, BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierterRentenfaktor_139, null)));
                                    }
                                    else
                                    {
                                        listeVar.Add(new BT_DruckVarWert("Datum2", SucheTerminZuBetrag(_prod, abrufbarerZeit + _periode, BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheRenteInDerFuer_125, null)));
                                    }
                                    if (prod.IstFondsgebunden() && !prod.IstGTarif() && !prod.HatSicherungskonzept())
                                    {
                                        listeVar.Add(new BT_DruckVarWert("Wert2", (SucheBetragMit6NK(_prod, abrufbarerZeit + _periode, BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierterRentenfaktor_139) ?? 0M).ToString("N6")));
                                    }
                                    else
                                    {
                                        listeVar.Add(new BT_DruckVarWert("Wert2", PoliceRenteAbrufzeitraum(_prod, _periode)));
                                    }
                                    bi.AddDeleteZeile(0, 2);
                                    if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                                    bi.VariablenListe = listeVar;
                                    m_variantenListe.Add(bi);
                                }
                            }
                            // Closes the group opened by the first rent block. TarTxt is filled,
                            // and row 3 carries the guaranteed increase only when the product has
                            // one.
                            bi = new BT_DruckInfoErweitert("AV_LFAbrb") { VariantenNrInReport = 71, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.titelRaus, AnGruppeAnhaengen = true, LetzterBausteinInGruppe = true};
                            listeVar = new List<BT_DruckVarWert>();
                            listeVar.Add(new BT_DruckVarWert("TarTxt", "Tarifbedingungen)"));
                            if (prod.HatGarantierteRentensteigerung())
                            {
                                var _rentenOderLeistungArt = prod.GetVersicherungssummeOderLeistungObjekte(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
                                if (_rentenOderLeistungArt != null && _rentenOderLeistungArt[0].GarantierteErhoehung.Count > 0 && _rentenOderLeistungArt[0].GarantierteErhoehung[0].Wert != null)
                                {
                                    listeVar.Add(new BT_DruckVarWert("RProz", _rentenOderLeistungArt[0].GarantierteErhoehung[0].Wert.Value.ToString("N1")));
                                }
                                else
                                {
                                    listeVar.Add(new BT_DruckVarWert("RProz", "keine"));
                                }
                            }
                            else
                            {
                                bi.AddDeleteZeile(3, 1);
                            }

                            bi.AddDeleteZeile(2, 1);

                            // Fund rents with G-Tarif, Sicherungskonzept or InvestGarant drop rows
                            // 0 and 1. NFR or NFCR drop row 0 only. All others drop row 1 only.
                            if (prod.IstFondsgebunden() && (prod.IstGTarif() || prod.HatSicherungskonzept() || prod.IstInvestGarant()))
                            {
                                bi.AddDeleteZeile(0, 2);
                            }
                            else if (prod.IstNFR() || prod.IstNFCR())
                            {
                                bi.AddDeleteZeile(0, 1);
                            }
                            else
                            {
                                bi.AddDeleteZeile(1, 1);
                            }

                            if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                            bi.VariablenListe = listeVar;
                            m_variantenListe.Add(bi);
                        }

                        // A second table follows the rent table for every tariff in this part of
                        // the branch. Pure fund tariffs that are not NFV get the short AV_LFAbrc
                        // capital note; all others get a capital table per Abruf year bracketed by
                        // AV_LFAbra and AV_LFAbrb.
                        if (prod.IstFondsgebunden() && !prod.IstGTarif() && !prod.HatSicherungskonzept() && !prod.IstNFV())
                        {
                            bi = new BT_DruckInfoErweitert("AV_LFAbrc") { VariantenNrInReport = 72, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRein};
                            listeVar = new List<BT_DruckVarWert>();

                            // Rows 2 to 4 always go. Non-rent tariffs also drop row 1 and print
                            // the "siehe Tarifbedingungen" text; rent tariffs keep row 1 with
                            // empty value, currency and Text2 variables.
                            bi.AddDeleteZeile(2, 3);
                            if (!prod.IstRententarif())
                            {
                                listeVar.Add(new BT_DruckVarWert("Text", "im Erlebensfall siehe Tarifbedingungen"));
                                bi.AddDeleteZeile(1, 1);
                            }
                            else
                            {
                                listeVar.Add(new BT_DruckVarWert("Text",  "oder als einmalige Kapitalleistung zum Rentenbeginn"));
                                listeVar.Add(new BT_DruckVarWert("Wert1", ""));
                                listeVar.Add(new BT_DruckVarWert("EUR",   ""));
                                listeVar.Add(new BT_DruckVarWert("Text2", ""));
                            }
                            if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                            bi.VariablenListe = listeVar;
                            m_variantenListe.Add(bi);
                        }
                        else
                        {
                            bi = new BT_DruckInfoErweitert("AV_LFAbra") { VariantenNrInReport = 70, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus, AnGruppeAnhaengen =true, ErsterBausteinInGruppe=true};
                            listeVar = new List<BT_DruckVarWert>();
                            listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));
                            // The text depends on rent versus non-rent tariff and fund-linked
                            // versus conventional, giving four fixed wordings.
                            if(prod.IstRententarif())
                            {
                                if(prod.IstFondsgebunden())
                                    listeVar.Add(new BT_DruckVarWert("Text", "oder Kapitalabfindung, mindestens"));
                                else
                                    listeVar.Add(new BT_DruckVarWert("Text", "oder Auszahlung des Kapitalwertes bei Abruf"));
                            }
                            else
                            {
                                if(prod.IstFondsgebunden())
                                {
                                    listeVar.Add(new BT_DruckVarWert("Text", "im Erlebensfall siehe Tarifbedingungen, mindestens"));
                                }
                                else
                                {
                                    listeVar.Add(new BT_DruckVarWert("Text", "Auszahlung des Kapitalwertes bei Abruf"));
                                }
                            }
                            // The dates come from GesamteMonatlicheRente_4 entries in the
                            // reine_Wertentwicklung scenario, counted from aktivbe.
                            listeVar.Add(new BT_DruckVarWert("Datum1", SucheTerminZuBetrag(_prod, 0, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteMonatlicheRente_4, BT_ST_Szenario.reine_Wertentwicklung, aktivbe)));

                            // The phase-length test always holds inside this branch, so
                            // zusatzOption 70 alone picks the capital value per Abruf period.
                            // Other codes use the surrender value at abrufbarerZeit, as the yearly
                            // loop below does with abrufbarerZeit + _periode.
                            if (zusatzOption == 70 && (prod.GetAbrufphaseJahre() ?? 0) > 0)
                            {
                                listeVar.Add(new BT_DruckVarWert("Wert1", PoliceKapitalAbrufzeitraum(_prod, 0)));
                            }
                            else
                            {
                                listeVar.Add(new BT_DruckVarWert("Wert1", PoliceRueckkauf(_prod, abrufbarerZeit)));
                            }

                            if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                            bi.AddDeleteZeile(2, 1);
                            bi.VariablenListe = listeVar;
                            m_variantenListe.Add(bi);
                            if (!_nurEinWert)
                            {
                                for (int _periode = 1; _periode <= (prod.GetAbrufphaseJahre() ?? 0); _periode++)
                                {
                                    bi = new BT_DruckInfoErweitert("AV_LFAbra") { VariantenNrInReport = 70, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.titelRaus, AnGruppeAnhaengen = true };
                                    listeVar = new List<BT_DruckVarWert>();

                                    listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));
                                    listeVar.Add(new BT_DruckVarWert("Datum2", SucheTerminZuBetrag(_prod, _periode, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteMonatlicheRente_4, BT_ST_Szenario.reine_Wertentwicklung, aktivbe)));
                                    if (zusatzOption == 70)
                                    {
                                        listeVar.Add(new BT_DruckVarWert("Wert2", PoliceKapitalAbrufzeitraum(_prod, _periode)));
                                    }
                                    else
                                    {
                                        listeVar.Add(new BT_DruckVarWert("Wert2", PoliceRueckkauf(_prod, abrufbarerZeit + _periode)));
                                    }
                                    bi.AddDeleteZeile(0, 2);
                                    if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                                    bi.VariablenListe = listeVar;
                                    m_variantenListe.Add(bi);
                                }
                            }
                            // Closes the capital group. Row 3 always goes, row 2 goes unless
                            // G-Tarif, Sicherungskonzept or NFV, and rows 0 and 1 go in every
                            // case.
                            bi = new BT_DruckInfoErweitert("AV_LFAbrb") { VariantenNrInReport = 71, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.titelRaus, AnGruppeAnhaengen = true, LetzterBausteinInGruppe = true};
                            listeVar = new List<BT_DruckVarWert>();
                            listeVar.Add(new BT_DruckVarWert("TarTxt", "Tarifbedingungen)"));
                            bi.AddDeleteZeile(3, 1);

                            if (!(prod.IstGTarif() || prod.HatSicherungskonzept() || prod.IstNFV()))
                            {
                                bi.AddDeleteZeile(2, 1);
                            }
                            bi.AddDeleteZeile(0, 2);
                            if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                            bi.VariablenListe = listeVar;
                            m_variantenListe.Add(bi);
                        }
                    }
                    // After the Abruf tables, a death-benefit block is added for Kapitalleben or
                    // non-rent Konzept tariffs, a narrower one for NCR, and otherwise the
                    // conventional rent blocks.
                    if (prod.IstKapitallebensTarif() || (prod.IstKonzeptTarif() && !prod.IstRententarif()))
                    {
                        bi = new BT_DruckInfoErweitert("AV_TKAbru") { VariantenNrInReport = 85, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRein};
                        listeVar = new List<BT_DruckVarWert>();
                        listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));

                        // For izvWert 8 with a Tarifstufe other than 100 only row 4 goes;
                        // otherwise rows 3 and 4 go. A null Tarifstufe counts as the second case.
                        if (izvWert == 8 && prod.Tarifstufe != null && prod.Tarifstufe != 100)
                        {
                            bi.AddDeleteZeile(4, 1);
                        }
                        else
                        {
                            bi.AddDeleteZeile(3, 2);
                        }

                        // Two death benefits, for the first and the second insured person, are
                        // shown only for izvWert 5. Other codes drop row 2.
                        if (izvWert == 5)
                        {
                            listeVar.Add(new BT_DruckVarWert("Tod1", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2")));
                            listeVar.Add(new BT_DruckVarWert("Tod2", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod_VP2).ToString("N2")));
                        }
                        else
                        {
                            bi.AddDeleteZeile(2, 1);
                        }

                        listeVar.Add(new BT_DruckVarWert("Erleb", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2")));

                        // izvWert 4 or 9, or izvWert 8 with Tarifstufe 100 and an Abrufphase, drop
                        // row 1 and keep row 0. izvWert 8 with Tarifstufe 100 and no phase drops
                        // row 0 and keeps row 1. Every other case drops rows 0 and 1.
                        if (izvWert == 4 || izvWert == 9 ||
                            (izvWert == 8 && prod.Tarifstufe != null && prod.Tarifstufe == 100 && (prod.GetAbrufphaseJahre() ?? 0) > 0))
                        {
                            bi.AddDeleteZeile(1, 1);
                        }
                        else if(izvWert == 8 && prod.Tarifstufe != null && prod.Tarifstufe == 100 && (prod.GetAbrufphaseJahre() ?? 0) == 0)
                        {
                            bi.AddDeleteZeile(0, 1);
                        }
                        else
                        {
                            bi.AddDeleteZeile(0, 2);
                        }

                        // Only izvWert 8 and 4 label the value as "(Versicherungssumme)"; other
                        // codes still set VS, but to an empty text.
                        if ((izvWert == 8) ||(izvWert == 4))
                        {
                            listeVar.Add(new BT_DruckVarWert("VS", "(Versicherungssumme)"));
                        }
                        else
                        {
                            listeVar.Add(new BT_DruckVarWert("VS", ""));
                        }
                        bi.AddDeleteSpalte(2, 1);
                        if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                        bi.VariablenListe = listeVar;
                        m_variantenListe.Add(bi);
                    }
                    else if (prod.IstNCR())
                    {
                        // The NCR variant of AV_TKAbru never shows the second-person death benefit
                        // row, and VS is always empty here.
                        bi = new BT_DruckInfoErweitert("AV_TKAbru") { VariantenNrInReport = 85, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                        listeVar = new List<BT_DruckVarWert>();
                        listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));
                        listeVar.Add(new BT_DruckVarWert("VS", ""));
                        if (izvWert == 8 && prod.Tarifstufe != null && prod.Tarifstufe != 100)
                        {
                            bi.AddDeleteZeile(4, 1);
                        }
                        else
                        {
                            bi.AddDeleteZeile(3, 2);
                        }
                        bi.AddDeleteZeile(2, 1);
                        listeVar.Add(new BT_DruckVarWert("Erleb", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2")));

                        if (izvWert == 4 || izvWert == 9 || 
                            (izvWert == 8 && prod.Tarifstufe != null && prod.Tarifstufe == 100 && (prod.GetAbrufphaseJahre() ?? 0) > 0))
                        {
                            bi.AddDeleteZeile(1, 1);
                        }
                        else
                        {
                            bi.AddDeleteZeile(0, 2);
                        }
                        bi.AddDeleteSpalte(2, 1);
                        if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                        bi.VariablenListe = listeVar;
                        m_variantenListe.Add(bi);
                    }
                    else
                    {
                        // The AV_TRente block is used for conventional rent tariffs that have
                        // izvWert 1 with zusatzOption other than 11, or that are T tariffs. A null
                        // zusatzOption counts as "other than 11".
                        if (prod.IstRententarif() && prod.IstKonventionell() && ((izvWert == 1 && zusatzOption != 11) || _prod.IstTTarif()))
                        {
                            bi = new BT_DruckInfoErweitert("AV_TRente") { VariantenNrInReport = 90, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                            listeVar = new List<BT_DruckVarWert>();
                            listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));
                            bi.AddDeleteSpalte(2, 1);
                            // Row 2 stays only for T tariffs. Then row 1 or row 0 goes depending
                            // on whether the payment mode is unknown.
                            if (!_prod.IstTTarif())
                            {
                                bi.AddDeleteZeile(2, 1);
                            }

                            if (prod.GetZahlweise() == BT_ST_Zahlungsweise.Unknown)
                            {
                                bi.AddDeleteZeile(1, 1);
                            }
                            else
                            {
                                bi.AddDeleteZeile(0, 1);
                            }

                            // When TarifEndung(prod, 4) is 2800 or more, RenBeg becomes two lines
                            // whose second line names the surrender value. The wording differs for
                            // an unknown payment mode, an active Abrufphase or neither.
                            if (TarifEndung(prod, 4) >= 2800)
                            {
                                if (prod.GetZahlweise() == BT_ST_Zahlungsweise.Unknown)
                                {
                                    listeVar.Add(new BT_DruckVarWert("RenBeg", "Rentenbeginn\nRückkaufswert, mindestens"));
                                }
                                else if ((prod.GetAbrufphaseJahre() ?? 0) > 0)
                                {
                                    listeVar.Add(new BT_DruckVarWert("RenBeg", "Beginn der flexiblen Abrufphase\nRückkaufswert, mindestens pro"));
                                }
                                else
                                {
                                    listeVar.Add(new BT_DruckVarWert("RenBeg", "Rentenbeginn\nRückkaufswert, mindestens pro"));
                                }
                            }
                            else
                            {
                                if ((prod.GetAbrufphaseJahre() ?? 0) > 0)
                                {
                                    listeVar.Add(new BT_DruckVarWert("RenBeg", "Beginn der flexiblen Abrufphase"));
                                }
                                else
                                {
                                    listeVar.Add(new BT_DruckVarWert("RenBeg", "Rentenbeginn"));
                                }
                            }

                            // In the same case the amount is prefixed with a line break, so it
                            // prints beside the second line of the two-line RenBeg text.
                            if (TarifEndung(prod, 4) >= 2800)
                            {
                                listeVar.Add(new BT_DruckVarWert("BtrgRueck", "\n" + _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2") + " EUR"));
                            }
                            else
                            {
                                listeVar.Add(new BT_DruckVarWert("BtrgRueck", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2") + " EUR"));
                            }
                            if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                            bi.VariablenListe = listeVar;
                            m_variantenListe.Add(bi);

                            // Dax rents with a Pflege option get AV_TNIRP, and conventional
                            // Vorteilsrente products get AV_TNRP without row 0. Both carry no
                            // variable list.
                            if (_prod.IstDaxRente() && prod.HatPflegeoption())
                            {
                                bi = new BT_DruckInfoErweitert("AV_TNIRP") { VariantenNrInReport = 98, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                                if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                                m_variantenListe.Add(bi);
                            }
                            else if (prod.IstVorteilsRente() && prod.IstKonventionell())
                            {
                                bi = new BT_DruckInfoErweitert("AV_TNRP") { VariantenNrInReport = 95, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                                bi.AddDeleteZeile(0, 1);
                                if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                                m_variantenListe.Add(bi);
                            }
                        }
                        else if (prod.IstNFR())
                        {
                            // AV_TFonds for NFR tariffs. The same block with the same row logic is
                            // built again in the fund-linked branch below.
                            bi = new BT_DruckInfoErweitert("AV_TFonds") { VariantenNrInReport = 91, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                            listeVar = new List<BT_DruckVarWert>();
                            listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));

                            // For entry ages below 7, APTxt points to the Tarifbedingungen, and
                            // Wert prints the seventh birthday. Otherwise APTxt names the start of
                            // the Abrufzeitraum, Rentenbeginn, or the start of the flexible
                            // Abrufphase.
                            if (BT_EintrittsalterHV.Eintrittsalter(_prod, _p) < 7)
                            {
                                if ((prod.GetAbrufphaseJahre() ?? 0) > 0)
                                {
                                    listeVar.Add(new BT_DruckVarWert("APTxt", "Beginn der flexiblen Abrufphase siehe Tarifbedingungen,"));
                                }
                                else
                                {
                                    listeVar.Add(new BT_DruckVarWert("APTxt", "Rentenbeginn siehe Tarifbedingungen,"));
                                }
                                listeVar.Add(new BT_DruckVarWert("Wert", "ab " + _alter7.ToString("dd.MM.yyyy") + " Wert"));
                            }
                            else
                            {
                                listeVar.Add(new BT_DruckVarWert("Wert", "Wert"));
                                if (_prod.IstTarifMitAbrufzeitraum())
                                {
                                    listeVar.Add(new BT_DruckVarWert("APTxt", "Beginn des Abrufzeitraums"));
                                }
                                else
                                {
                                    if ((prod.GetAbrufphaseJahre() ?? 0) == 0)
                                    {
                                        listeVar.Add(new BT_DruckVarWert("APTxt", "Rentenbeginn"));
                                    }
                                    else
                                    {
                                        listeVar.Add(new BT_DruckVarWert("APTxt", "Beginn der flexiblen Abrufphase"));
                                    }
                                }
                            }
                            // Rows 5 and 6 always go. The chain below keeps exactly one of rows 0
                            // to 4: izvWert 8 keeps row 4, Pensionskasse keeps row 3, an unknown
                            // payment mode keeps row 1, zusatzOption 50 or more keeps row 2, and
                            // everything else keeps row 0.
                            bi.AddDeleteZeile(5, 2);
                            if (izvWert == 8)
                            {
                                bi.AddDeleteZeile(0, 4);
                            }
                            else if (_prod.IstPensionskasse())
                            {
                                bi.AddDeleteZeile(4, 1);
                                bi.AddDeleteZeile(0, 3);
                            }
                            else if (prod.GetZahlweise() == BT_ST_Zahlungsweise.Unknown)
                            {
                                bi.AddDeleteZeile(2, 3);
                                bi.AddDeleteZeile(0, 1);
                            }
                            else if (zusatzOption >= 50)
                            {
                                bi.AddDeleteZeile(3, 2);
                                bi.AddDeleteZeile(0, 2);
                            }
                            else
                            {
                                bi.AddDeleteZeile(1, 4);
                            }
                            listeVar.Add(new BT_DruckVarWert("BtrgRueck", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2")));
                            bi.AddDeleteSpalte(2, 1);
                            if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                            bi.VariablenListe = listeVar;
                            m_variantenListe.Add(bi);
                        }
                        else if (prod.IstVorteilsRente() && prod.IstKonventionell())
                        {
                            // Vorteilsrente products that reach this point get AV_TNRPV when they
                            // have distributed costs and AV_TNRP otherwise. Neither gets
                            // variables.
                            if (prod.HatVerteilteKosten())
                            {
                                bi = new BT_DruckInfoErweitert("AV_TNRPV") { VariantenNrInReport = 96, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                            }
                            else
                            {
                                bi = new BT_DruckInfoErweitert("AV_TNRP") { VariantenNrInReport = 95, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                            }
                            if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                            m_variantenListe.Add(bi);
                        }
                    }
                }
                else if (prod.IstKapitalisierungstarif())
                {
                    // Kapitalisierung tariffs without an Abrufphase print only the guaranteed
                    // capital settlement.
                    bi = new BT_DruckInfoErweitert("AV_LK") { VariantenNrInReport = 100, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                    listeVar = new List<BT_DruckVarWert>();
                    listeVar.Add(new BT_DruckVarWert("ErlebGar", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceKapitalabfindung).ToString("N2")));
                    if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                    bi.VariablenListe = listeVar;
                    m_variantenListe.Add(bi);
                }
                else if ((prod.IstKapitallebensTarif() && !prod.IstFondsgebunden()) || (prod.IstKonzeptTarif() && !prod.IstRententarif()))
                {
                    // The rows of AV_LLeben are addressed from 0 to 22. Every path below trims it
                    // down to a few rows, and zusatzOption 16 and 10 split it into a group of
                    // several blocks.
                    bi = new BT_DruckInfoErweitert("AV_LLeben") { VariantenNrInReport = 105, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                    listeVar = new List<BT_DruckVarWert>();
                    listeVar.Add(new BT_DruckVarWert("Erleb",   _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceKapitalabfindung).ToString("N2")));
                    listeVar.Add(new BT_DruckVarWert("Tod",     _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2")));
                    listeVar.Add(new BT_DruckVarWert("EErleb",  PoliceBfrSumme(_prod, prod.DauerInJahren() ?? 0)));
                    listeVar.Add(new BT_DruckVarWert("BtrgR",   _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2")));
                    // zusatzOption 16 keeps only row 20 in the first block by dropping rows 21 and
                    // 22 and rows 0 to 19. Each extra partial payment keeps row 21, and the
                    // closing block keeps row 22 with the guaranteed death benefit.
                    if (zusatzOption == 16)
                    {
                        bi.AddDeleteZeile(21, 2);
                        bi.AddDeleteZeile(0, 20);
                        // Uses the first TeilauszahlungenFuer_206 history of _hvProd. Without one,
                        // an empty BT_Verlauf stands in, and the first entry's amount then prints
                        // 0.00 and its date an empty text.
                        BT_Verlauf teilauszahlung = _hvProd.Verlauf.FirstOrDefault(v => v.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.TeilauszahlungenFuer_206) ?? 
                                            new BT_Verlauf();
                        listeVar.Add(new BT_DruckVarWert("Rate",    !teilauszahlung.Verlaufseintrag.Any() ? 0.ToString("N2") : (teilauszahlung.Verlaufseintrag.First().Betrag ?? 0M).ToString("N2")));
                        listeVar.Add(new BT_DruckVarWert("Termin",  !teilauszahlung.Verlaufseintrag.Any() ? string.Empty :  teilauszahlung.Verlaufseintrag.First().Termin_Datum ?? string.Empty));
                        bi.ErsterBausteinInGruppe = true; bi.AnGruppeAnhaengen = true;
                        if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                        bi.VariablenListe = listeVar;
                        m_variantenListe.Add(bi);

                        // Entries after the first each get a follow-up block via Skip(1). Three
                        // partial payments produce the opening block, two follow-ups and the
                        // closing block, four blocks in the group.
                        if (teilauszahlung.Verlaufseintrag.Count > 1)
                        {
                            foreach (BT_VerlaufsEintrag eintrag in teilauszahlung.Verlaufseintrag.Skip(1))
                            {
                                bi = new BT_DruckInfoErweitert("AV_LLeben") { VariantenNrInReport = 105, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.titelRaus};
                                listeVar = new List<BT_DruckVarWert>();
                                bi.AddDeleteZeile(22, 1);
                                bi.AddDeleteZeile(0, 21);
                                bi.AddDeleteSpalte(3, 1);
                                listeVar.Add(new BT_DruckVarWert("Rate1", eintrag.Betrag.HasValue ? eintrag.Betrag.Value.ToString("N2") : 0M.ToString("N2")));
                                listeVar.Add(new BT_DruckVarWert("Termin1", eintrag.Termin_Datum ?? string.Empty));
                                bi.AnGruppeAnhaengen = true;
                                if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                                bi.VariablenListe = listeVar;
                                m_variantenListe.Add(bi);
                            }
                        }
                        bi = new BT_DruckInfoErweitert("AV_LLeben") { VariantenNrInReport = 105, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                        listeVar = new List<BT_DruckVarWert>();
                        bi.AddDeleteZeile(0, 22);
                        listeVar.Add(new BT_DruckVarWert("Tod", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung).ToString("N2")));
                        bi.AnGruppeAnhaengen = true; bi.LetzterBausteinInGruppe = true;
                        if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                        bi.VariablenListe = listeVar;
                        m_variantenListe.Add(bi);
                    }
                    else if (zusatzOption == 10)
                    {
                        // zusatzOption 10 uses the same group pattern one band higher in the
                        // template. The first block keeps row 13, the follow-ups keep row 14, and
                        // the closing block keeps row 15 and prints PoliceTod; column 3 is removed
                        // from all of them.
                        bi.AddDeleteZeile(14, 9);
                        bi.AddDeleteZeile(0, 13);
                        bi.AddDeleteSpalte(3, 1);
                        BT_Verlauf teilauszahlung = _hvProd.Verlauf.FirstOrDefault(v => v.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.TeilauszahlungenFuer_206) ?? new BT_Verlauf();
                        listeVar.Add(new BT_DruckVarWert("Rate", !teilauszahlung.Verlaufseintrag.Any() ? 0.ToString("N2") : (teilauszahlung.Verlaufseintrag.First().Betrag ?? 0M).ToString("N2")));
                        listeVar.Add(new BT_DruckVarWert("Termin", !teilauszahlung.Verlaufseintrag.Any() ? string.Empty : teilauszahlung.Verlaufseintrag.First().Termin_Datum ?? string.Empty));
                        bi.ErsterBausteinInGruppe = true; bi.AnGruppeAnhaengen = true;
                        if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                        bi.VariablenListe = listeVar;
                        m_variantenListe.Add(bi);

                        if (teilauszahlung.Verlaufseintrag.Count > 1)
                        {
                            foreach (BT_VerlaufsEintrag eintrag in teilauszahlung.Verlaufseintrag.Skip(1))
                            {
                                bi = new BT_DruckInfoErweitert("AV_LLeben") { VariantenNrInReport = 105, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.titelRaus};
                                listeVar = new List<BT_DruckVarWert>();
                                bi.AddDeleteZeile(15, 8);
                                bi.AddDeleteZeile(0, 14);
                                bi.AddDeleteSpalte(3, 1);
                                listeVar.Add(new BT_DruckVarWert("Rate1",  eintrag.Betrag.HasValue ? eintrag.Betrag.Value.ToString("N2") : 0M.ToString("N2")));
                                listeVar.Add(new BT_DruckVarWert("Termin1", eintrag.Termin_Datum ?? string.Empty));
                                bi.AnGruppeAnhaengen = true;
                                if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                                bi.VariablenListe = listeVar;
                                m_variantenListe.Add(bi);
                            }
                        }
                        bi = new BT_DruckInfoErweitert("AV_LLeben") { VariantenNrInReport = 105, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.titelRaus};
                        listeVar = new List<BT_DruckVarWert>();
                        bi.AddDeleteZeile(16, 7);
                        bi.AddDeleteZeile(0, 15);
                        bi.AddDeleteSpalte(3, 1);
                        listeVar.Add(new BT_DruckVarWert("Tod", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2")));
                        bi.AnGruppeAnhaengen = true; bi.LetzterBausteinInGruppe = true;
                        if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                        bi.VariablenListe = listeVar;
                        m_variantenListe.Add(bi);

                    }
                    else
                    {
                        // Without a partial-payment option the block stays single. Rows 20 to 22
                        // and 13 to 15 always go, rows 18 and 19 stay only for zusatzOption 94,
                        // and rows 16 and 17 only for zusatzOption 14.
                        bi.AddDeleteZeile(20, 3);
                        if (zusatzOption != 94)
                        {
                            bi.AddDeleteZeile(18, 2);
                        }
                        if (zusatzOption != 14)
                        {
                            bi.AddDeleteZeile(16, 2);
                        }
                        bi.AddDeleteZeile(13, 3);

                        // Rows 10 to 12 belong to izvWert 8. For any other code all three go. For
                        // izvWert 8, row 10 stays together with row 12 when Tarifstufe is set and
                        // not 100, or with row 11 otherwise.
                        if (izvWert != 8)
                        {
                            bi.AddDeleteZeile(10, 3);
                        }
                        else
                        {
                            // TTxt8 refers to the guaranteed death benefits for Tarifstufe values
                            // other than 100. Without such a Tarifstufe it names the period before
                            // the flexible Abrufphase when one exists, and is empty when none
                            // does.
                            if (prod.Tarifstufe != null && prod.Tarifstufe != 100)
                            {
                                listeVar.Add(new BT_DruckVarWert("TTxt8", "siehe \"Garantierte Todesfallleistungen\""));
                            }
                            else if ((prod.GetAbrufphaseJahre() ?? 0) > 0)
                            {
                                listeVar.Add(new BT_DruckVarWert("TTxt8", "vor Beginn der flexiblen Abrufphase (Versicherungssumme)"));
                            }
                            else
                            {
                                listeVar.Add(new BT_DruckVarWert("TTxt8", ""));
                            }

                            if (prod.Tarifstufe != null && prod.Tarifstufe != 100)
                            {
                                bi.AddDeleteZeile(11, 1);
                            }
                            else
                            {
                                bi.AddDeleteZeile(12, 1);
                            }
                        }

                        // Rows 7 to 9 stay only for izvWert 7. Rows 4 to 6 go unless zusatzOption
                        // is 6, in which case only row 6 goes.
                        if (izvWert != 7)
                        {
                            bi.AddDeleteZeile(7, 3);
                        }

                        if (zusatzOption != 6)
                        {
                            bi.AddDeleteZeile(4, 3);
                        }
                        else
                        {
                            bi.AddDeleteZeile(6, 1);
                        }

                        // izvWert 5 on a non-NV tariff shows the second-person survival and both
                        // death benefits in rows 2 and 3; otherwise these rows go.
                        if (izvWert == 5 && !prod.IstNV())
                        {
                            listeVar.Add(new BT_DruckVarWert("Erleb2",  _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod_VP2).ToString("N2")));
                            listeVar.Add(new BT_DruckVarWert("Tod1",    _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2")));
                            listeVar.Add(new BT_DruckVarWert("Tod2",    _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod_VP2).ToString("N2")));
                        }
                        else
                        {
                            bi.AddDeleteZeile(2, 2);
                        }

                        // Rows 0 and 1 stay for izvWert 4 with zusatzOption other than 14 and 94,
                        // for izvWert 9, and for izvWert 5 on NV tariffs. Every other combination
                        // drops them.
                        if (!(izvWert == 4 && zusatzOption != 14 && zusatzOption != 94) && izvWert != 9 && !(izvWert == 5 && prod.IstNV()))
                        {
                            bi.AddDeleteZeile(0, 2);
                        }
                        bi.AddDeleteSpalte(3, 1);

                        if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                        bi.VariablenListe = listeVar;
                        m_variantenListe.Add(bi);
                    }
                }
                else if (prod.IstFondsgebunden())
                {
                    // InvestGarant fund products get AV_LFon70 with dates, the guaranteed rent,
                    // the rent factor in six decimals and the capital settlement.
                    if (prod.IstInvestGarant())
                    {
                        bi = new BT_DruckInfoErweitert("AV_LFon70") { VariantenNrInReport = 115, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                        listeVar = new List<BT_DruckVarWert>();

                        listeVar.Add(new BT_DruckVarWert("Datum1",  BeginnLeistung(_prod).ToString("dd.MM.yyyy")));
                        listeVar.Add(new BT_DruckVarWert("Datum2",  BeginnLeistung(_prod).ToString("dd.MM.yyyy")));
                        listeVar.Add(new BT_DruckVarWert("Wert1",   _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceErleben).ToString("N2")));
                        listeVar.Add(new BT_DruckVarWert("Wert2",   prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Rentengarantiefaktor).ToString("N6")));
                        listeVar.Add(new BT_DruckVarWert("Wert3",   _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceKapitalabfindung).ToString("N2")));
                        // zusatzOption 77 drops rows 5 to 8, 78 drops only row 6, and any other
                        // value drops row 5.
                        if (zusatzOption == 77)
                        {
                            bi.AddDeleteZeile(5, 4);
                        }
                        else if (zusatzOption == 78)
                        {
                            bi.AddDeleteZeile(6, 1);
                        }
                        else
                        {
                            bi.AddDeleteZeile(5, 1);
                        }
                        // Non-Zulagen products drop rows 2 to 4 and add ", mindestens" to the
                        // text. Zulagen products keep those rows and set the suffix to an empty
                        // text.
                        if(!_prod.IstZulagenRente())
                        {
                            bi.AddDeleteZeile(2, 3);
                            listeVar.Add(new BT_DruckVarWert("TextMindestens",   ", mindestens"));
                        }
                        else
                        {
                            listeVar.Add(new BT_DruckVarWert("TextMindestens",   ""));
                        }

                        if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                        bi.VariablenListe = listeVar;
                        m_variantenListe.Add(bi);
                    }
                    else
                    {
                        // Created up front as the default block. Non-rent tariffs without G-Tarif
                        // or NFV replace it with AV_LFAbrc, and rent tariffs that are Zulagen or
                        // izvWert 9 never add it.
                        bi = new BT_DruckInfoErweitert("AV_LFAbra") { VariantenNrInReport = 70, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                        listeVar = new List<BT_DruckVarWert>();
                        if (!prod.IstRententarif())
                        {
                            // Non-rent G-Tarif or NFV products print the guaranteed survival value
                            // from the leistung begin date in the single AV_LFAbra block, without
                            // row 2.
                            if (prod.IstGTarif() || prod.IstNFV())
                            {
                                bi.AddDeleteZeile(2, 1);
                                listeVar.Add(new BT_DruckVarWert("Text", "im Erlebensfall siehe Tarifbedingungen, mindestens"));
                                listeVar.Add(new BT_DruckVarWert("Datum1", BeginnLeistung(_prod).ToString("dd.MM.yyyy")));
                                listeVar.Add(new BT_DruckVarWert("Wert1", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceErleben).ToString(@"N2")));
                                if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                                bi.VariablenListe = listeVar;
                                m_variantenListe.Add(bi);
                            }
                            else
                            {
                                bi = new BT_DruckInfoErweitert("AV_LFAbrc") { VariantenNrInReport = 72, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                                listeVar = new List<BT_DruckVarWert>();
                                listeVar.Add(new BT_DruckVarWert("Text", "im Erlebensfall siehe Tarifbedingungen"));
                                bi.AddDeleteZeile(1, 4);
                                if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                                bi.VariablenListe = listeVar;
                                // The replacement AV_LFAbrc block keeps only row 0 and is added
                                // for every zusatzOption except 11.
                                if (zusatzOption != 11)
                                {
                                    m_variantenListe.Add(bi);
                                }
                            }
                        }
                        else
                        {
                            if (prod.IstZulagenRente())
                            {
                                // Zulagen rents show the rent factor in six decimals. zusatzOption
                                // 77 also prints the begin date and yearly rent and drops row 2;
                                // other codes drop rows 0 and 1.
                                bi = new BT_DruckInfoErweitert("AV_LAVmG") { VariantenNrInReport = 120, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRein};
                                listeVar = new List<BT_DruckVarWert>();
                                listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));
                                listeVar.Add(new BT_DruckVarWert("Ren", prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Rentengarantiefaktor).ToString("N6")));

                                if (zusatzOption == 77)
                                {
                                    bi.AddDeleteZeile(2, 1);
                                    listeVar.Add(new BT_DruckVarWert("Datum1", BeginnLeistung(_prod).ToString("dd.MM.yyyy")));
                                    listeVar.Add(new BT_DruckVarWert("JRen", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceErleben).ToString("N2")));
                                }
                                else
                                {
                                    bi.AddDeleteZeile(0, 2);
                                }

                                if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                                bi.VariablenListe = listeVar;
                                m_variantenListe.Add(bi);
                            }
                            else
                            {
                                if (izvWert == 9)
                                {
                                    // For izvWert 9 the variables are set on a group block
                                    // AV_LNFR9, which holds one TabHin element flagged DeleteObj.
                                    // The group, not the element, is appended to m_variantenListe
                                    // and takes the bold setting.
                                    BT_DruckInfoGruppen gruppe = new BT_DruckInfoGruppen("AV_LNFR9") { VariantenNrInReport = 125, ZusatzInfo = BT_BausteinZusatzInfo.Gruppe, Abstand = BT_BausteinAbstand.koRein};
                                    bi = new BT_DruckInfoErweitert("TabHin") { ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, DeleteObj = true};
                                    gruppe.AddGruppeelemente(bi);
                                    listeVar = new List<BT_DruckVarWert>();
                                    // Sicherungskonzept products name the balance "Guthaben",
                                    // others "Fondsguthaben".
                                    if (prod.HatSicherungskonzept())
                                    {
                                        listeVar.Add(new BT_DruckVarWert("FGut", "Guthaben"));
                                    }
                                    else
                                    {
                                        listeVar.Add(new BT_DruckVarWert("FGut", "Fondsguthaben"));
                                    }

                                    listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));
                                    listeVar.Add(new BT_DruckVarWert("Wert", prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Rentengarantiefaktor).ToString("N6")));
                                    listeVar.Add(new BT_DruckVarWert("Wert1", "((btAngErgNFR*)lokErg)->GetGarantierterRentenfaktor_HVlebt(),6,true"));

                                    if (_ohneFett) { gruppe.FettsetzenJa = true; gruppe.Fett = 0; }
                                    gruppe.VariablenListe = listeVar;
                                    m_variantenListe.Add(gruppe);
                                }
                                else
                                {
                                    // Fills the AV_LFAbra block created before the tariff split.
                                    // The text checks run in order: zusatzOption 70 with
                                    // distributed costs, then Sicherungskonzept or G-Tarif outside
                                    // Basisrente, then Sicherungskonzept alone, then the
                                    // fund-value text.
                                    listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));
                                    if (zusatzOption == 70 && _prod.IstTarifVerteilteKosten())
                                    {
                                        listeVar.Add(new BT_DruckVarWert("Text",  "Jahresbetrag der Rente bei Rentenbeginn, mindestens"));
                                    }
                                    else if ((prod.HatSicherungskonzept() || prod.IstGTarif()) && !prod.IstBasisRente())
                                    {
                                        listeVar.Add(new BT_DruckVarWert("Text",  "Jahresbetrag der Rente bei Rentenbeginn, mindestens"));
                                    }
                                    else if (prod.HatSicherungskonzept())
                                    {
                                        listeVar.Add(new BT_DruckVarWert("Text", "bei Rentenbeginn jährliche Rente pro 1.000 EUR Guthaben"));
                                    }
                                    else
                                    {
                                        listeVar.Add(new BT_DruckVarWert("Text", "bei Rentenbeginn jährliche Rente pro 1.000 EUR Fondsguthaben"));
                                    }

                                    listeVar.Add(new BT_DruckVarWert("Datum1",  BeginnLeistung(_prod).ToString("dd.MM.yyyy")));

                                    // The same two conditions as the first two text choices pick
                                    // the guaranteed yearly rent in N2. Every other case prints
                                    // the rent factor in N6, matching the per-1,000 EUR wording.
                                    if ((zusatzOption == 70 && _prod.IstTarifVerteilteKosten()) || ((prod.HatSicherungskonzept() || prod.IstGTarif()) && !prod.IstBasisRente()))
                                    {
                                        listeVar.Add(new BT_DruckVarWert("Wert1", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceErleben).ToString("N2")));
                                    }
                                    else
                                    {
                                        listeVar.Add(new BT_DruckVarWert("Wert1", prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Rentengarantiefaktor).ToString("N6")));
                                    }

                                    bi.AddDeleteZeile(2, 1);
                                    if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                                    bi.VariablenListe = listeVar;
                                    m_variantenListe.Add(bi);

                                    // Closes the rent part with AV_LFAbrb. Row 3 stays only with a
                                    // guaranteed rent increase, row 2 always goes, and the
                                    // condition below decides between dropping rows 0 and 1 or
                                    // only row 0.
                                    bi = new BT_DruckInfoErweitert("AV_LFAbrb") { VariantenNrInReport = 71, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.titelRaus};
                                    listeVar = new List<BT_DruckVarWert>();
                                    listeVar.Add(new BT_DruckVarWert("TarTxt", "Tarifbedingungen)"));

                                    if (prod.HatGarantierteRentensteigerung())
                                    {
                                        var rentenOderLeistungsart = prod.GetVersicherungssummeOderLeistungObjekte(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
                                        if (rentenOderLeistungsart != null && rentenOderLeistungsart[0].GarantierteErhoehung.Count > 0 && rentenOderLeistungsart[0].GarantierteErhoehung[0].Wert != null)
                                        {
                                            listeVar.Add(new BT_DruckVarWert("RProz", rentenOderLeistungsart[0].GarantierteErhoehung[0].Wert.Value.ToString("N1")));
                                        }
                                        else
                                        {
                                            listeVar.Add(new BT_DruckVarWert("RProz", "keine"));
                                        }
                                    }
                                    else
                                    {
                                        bi.AddDeleteZeile(3, 1);
                                    }

                                    bi.AddDeleteZeile(2, 1);
                                    // Here !IstBasisRente applies to the whole left side, so a
                                    // Basisrente always ends up dropping only row 0. That holds
                                    // even with Sicherungskonzept or G-Tarif.
                                    if (((zusatzOption == 70 && _prod.IstTarifVerteilteKosten()) || (prod.HatSicherungskonzept() || prod.IstGTarif())) && !prod.IstBasisRente())
                                    {
                                        bi.AddDeleteZeile(0, 2);
                                    }
                                    else
                                    {
                                        bi.AddDeleteZeile(0, 1);
                                    }
                                    if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                                    bi.VariablenListe = listeVar;
                                    m_variantenListe.Add(bi);
                                }
                            }

                            // A capital block follows for every non-Basis, non-Zulagen rent, and
                            // for Sicherungskonzept products that are not Zulagen, Basisrente
                            // included.
                            if ((!prod.IstBasisRente() && !prod.IstZulagenRente()) || (prod.HatSicherungskonzept() && !prod.IstZulagenRente()))
                            {
                                bi = new BT_DruckInfoErweitert("AV_LFAbrc") { VariantenNrInReport = 72, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRein};
                                listeVar = new List<BT_DruckVarWert>();
                                listeVar.Add(new BT_DruckVarWert("Text2", ""));
                                // Pure fund rents outside Pensionsfonds and Pensionskasse only
                                // mention a one-off capital payment. They get empty value and
                                // currency, while the other products print the capital settlement
                                // in EUR.
                                bool nurKapitalleistung = prod.IstFondsgebunden() && !prod.IstGTarif() && !prod.HatSicherungskonzept() && !_prod.IstPensionsfonds() && !_prod.IstPensionskasse();
                                if (nurKapitalleistung)
                                {
                                    listeVar.Add(new BT_DruckVarWert("Wert1", ""));
                                    listeVar.Add(new BT_DruckVarWert("EUR", ""));
                                }
                                else
                                {
                                    listeVar.Add(new BT_DruckVarWert("Wert1", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceKapitalabfindung).ToString("N2")));
                                    listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));
                                }

                                // Basisrente with Sicherungskonzept keeps row 2 with the
                                // guaranteed balance text. Pure capital keeps rows 0 and 1. All
                                // others keep row 2 and possibly row 3, with the
                                // capital-settlement text dated at the leistung begin.
                                if (prod.IstBasisRente() && prod.HatSicherungskonzept())
                                {
                                    listeVar.Add(new BT_DruckVarWert("Text", "Guthaben bei Rentenbeginn mindestens"));
                                    bi.AddDeleteZeile(3, 2);
                                    bi.AddDeleteZeile(0, 2);
                                }
                                else if (nurKapitalleistung)
                                {
                                    listeVar.Add(new BT_DruckVarWert("Text", "oder als einmalige Kapitalleistung zum Rentenbeginn"));
                                    bi.AddDeleteZeile(2, 3);
                                }
                                else
                                {
                                    if (prod.HatSicherungskonzept() || zusatzOption == 70)
                                    {
                                        listeVar.Add(new BT_DruckVarWert("Text", "oder Kapitalabfindung (Erlebensfallsumme), mindestens zum " + BeginnLeistung(_prod).ToString("dd.MM.yyyy") + ":"));
                                    }
                                    else
                                    {
                                        listeVar.Add(new BT_DruckVarWert("Text", "oder Kapitalabfindung, mindestens zum " + BeginnLeistung(_prod).ToString("dd.MM.yyyy") + ":"));
                                    }
                                    bi.AddDeleteZeile(4, 1);
                                    // The outer test is false only for a Pensionskasse G-Tarif.
                                    // That case and NFCR with zusatzOption 10, 30 or 40 keep row
                                    // 3; every other product drops it.
                                    if (!_prod.IstPensionskasse() || !prod.IstGTarif())
                                    {
                                        if (!(prod.IstNFCR() && (zusatzOption == 10 || zusatzOption == 30 || zusatzOption == 40)))
                                        {
                                            bi.AddDeleteZeile(3, 1);
                                        }
                                    }
                                    bi.AddDeleteZeile(0, 2);
                                }
                                if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                                bi.VariablenListe = listeVar;
                                m_variantenListe.Add(bi);
                            }

                            // izvWert 9 adds a second AV_LNFR9 group whose TabRen element prints
                            // the Tarifstufe in six decimals. A null Tarifstufe prints 0.000000.
                            if (izvWert == 9)
                            {
                                BT_DruckInfoGruppen gruppeRente = new BT_DruckInfoGruppen("AV_LNFR9") { VariantenNrInReport = 125, ZusatzInfo = BT_BausteinZusatzInfo.Gruppe, Abstand = BT_BausteinAbstand.koRein };
                                bi = new BT_DruckInfoErweitert("TabRen") { ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, DeleteObj = true };
                                gruppeRente.AddGruppeelemente(bi);
                                listeVar = new List<BT_DruckVarWert>();
                                listeVar.Add(new BT_DruckVarWert("Proz", (prod.Tarifstufe ?? 0).ToString("N6")));
                                if (_ohneFett) { gruppeRente.FettsetzenJa = true; gruppeRente.Fett = 0; }
                                gruppeRente.VariablenListe = listeVar;
                                m_variantenListe.Add(gruppeRente);
                            }
                        }
                    }
                    // Grouping reads as ((NFR or NFRP, and neither Zulagen nor Basis) or T
                    // tariff), and (not Vorteilsrente or not Basisrente). The second part excludes
                    // only products that are both Vorteilsrente and Basisrente.
                    if (((prod.IstNFR() || prod.IstNFRP()) && (!prod.IstZulagenRente() && !prod.IstBasisRente()) || _prod.IstTTarif()) && (!prod.IstVorteilsRente() || !prod.IstBasisRente()))
                    {
                        bi = new BT_DruckInfoErweitert("AV_TFonds") { VariantenNrInReport = 91, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                        listeVar = new List<BT_DruckVarWert>();
                        listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));

                        // Unlike the NFR branch above, an entry age below 7 always prints the
                        // Rentenbeginn wording here, with or without an Abrufphase.
                        if (BT_EintrittsalterHV.Eintrittsalter(_prod, _p) < 7)
                        {
                            listeVar.Add(new BT_DruckVarWert("APTxt", "Rentenbeginn siehe Tarifbedingungen,"));
                            listeVar.Add(new BT_DruckVarWert("Wert", "ab " + _alter7.ToString("dd.MM.yyyy") + " Wert"));
                        }
                        else
                        {
                            listeVar.Add(new BT_DruckVarWert("Wert", "Wert"));
                            if (_prod.IstTarifMitAbrufzeitraum())
                            {
                                listeVar.Add(new BT_DruckVarWert("APTxt", "Beginn des Abrufzeitraums"));
                            }
                            else
                            {
                                if ((prod.GetAbrufphaseJahre() ?? 0) == 0)
                                {
                                    listeVar.Add(new BT_DruckVarWert("APTxt", "Rentenbeginn"));
                                }
                                else
                                {
                                    listeVar.Add(new BT_DruckVarWert("APTxt", "Beginn der flexiblen Abrufphase"));
                                }
                            }
                        }
                        // Same row selection as the earlier AV_TFonds block: rows 5 and 6 go, and
                        // exactly one of rows 0 to 4 remains, chosen by izvWert 8, Pensionskasse,
                        // unknown payment mode, zusatzOption 50 or more, or none of these.
                        bi.AddDeleteZeile(5, 2);
                        if (izvWert == 8)
                        {
                            bi.AddDeleteZeile(0, 4);
                        }
                        else if (_prod.IstPensionskasse())
                        {
                            bi.AddDeleteZeile(4, 1);
                            bi.AddDeleteZeile(0, 3);
                        }
                        else if (prod.GetZahlweise() == BT_ST_Zahlungsweise.Unknown)
                        {
                            bi.AddDeleteZeile(2, 3);
                            bi.AddDeleteZeile(0, 1);
                        } else if (zusatzOption >= 50)
                        {
                            bi.AddDeleteZeile(3, 2);
                            bi.AddDeleteZeile(0, 2);
                        }
                        else
                        {
                            bi.AddDeleteZeile(1, 4);
                        }
                        listeVar.Add(new BT_DruckVarWert("BtrgRueck", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2")));
                        bi.AddDeleteSpalte(2, 1);
                        if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                        bi.VariablenListe = listeVar;
                        m_variantenListe.Add(bi);
                    }
                }
                else
                {
                    // Conventional rent tariffs without an Abrufphase. NCR gets a shortened
                    // AV_LRente without rows 4 to 7; other rents get the full template trimmed by
                    // izvWert and zusatzOption.
                    if (prod.IstNCR())
                    {
                        bi = new BT_DruckInfoErweitert("AV_LRente") { VariantenNrInReport = 130, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRein};
                        listeVar = new List<BT_DruckVarWert>();
                        bi.AddDeleteSpalte(2, 1);
                        // Rows 4 to 7 go for NCR. Row 2 stays only with a guaranteed increase. Row
                        // 1 goes for izvWert 5 or 9, zusatzOption 11, or a Dax Basisrente. Row 0
                        // stays only for a Dax Basisrente.
                        bi.AddDeleteZeile(4, 4);

                        if (prod.IstDaxRente())
                        {
                            listeVar.Add(new BT_DruckVarWert("JahresbetragText", "garantierte Jahresrente"));
                        }
                        else
                        {
                            listeVar.Add(new BT_DruckVarWert("JahresbetragText", "Jahresbetrag der Rente"));
                        }

                        if (prod.HatGarantierteRentensteigerung())
                        {
                            var rentenOderLeistungsart = prod.GetVersicherungssummeOderLeistungObjekte(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
                            if (rentenOderLeistungsart != null && rentenOderLeistungsart[0].GarantierteErhoehung.Count > 0 && rentenOderLeistungsart[0].GarantierteErhoehung[0].Wert != null)
                            {
                                listeVar.Add(new BT_DruckVarWert("RProz", rentenOderLeistungsart[0].GarantierteErhoehung[0].Wert.Value.ToString("N1")));
                            }
                            else
                            {
                                listeVar.Add(new BT_DruckVarWert("RProz", "keine"));
                            }
                        }
                        else
                        {
                            bi.AddDeleteZeile(2, 1);
                        }

                        if (izvWert == 5 || izvWert == 9 || zusatzOption == 11 || (prod.IstDaxRente() && prod.IstBasisRente()))
                        {
                            bi.AddDeleteZeile(1, 1);
                        }
                        if (!prod.IstDaxRente() || !prod.IstBasisRente())
                        {
                            bi.AddDeleteZeile(0, 1);
                        }

                        listeVar.Add(new BT_DruckVarWert("JRente", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceErleben).ToString("N2")));
                        listeVar.Add(new BT_DruckVarWert("MRente", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceMtlRente).ToString("N2")));
                        listeVar.Add(new BT_DruckVarWert("KapAbf", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceKapitalabfindung).ToString("N2")));
                        // For tariffs with an Ablaufphase the phase is fixed at 5, and RenBeg is
                        // the Ablauf date minus 5 years. If FlexAbrufphaseErlaubt accepts the
                        // product, the product's own phase is used; it is 0 on this path, so
                        // RenBeg is the Ablauf date. Otherwise the leistung begin date is printed.
                        var _flexAbrufphase = prod.GetAbrufphaseJahre() ?? 0;

                        if (TarifeMitAblaufphase(_prod))
                        {
                            _flexAbrufphase = 5;
                        }

                        if (TarifeMitAblaufphase(_prod))
                        {
                            listeVar.Add(new BT_DruckVarWert("RenBeg", prod.Ablauf_DateTime.Value.AddYears(-_flexAbrufphase).ToString("dd.MM.yyyy")));
                        } else if (BT_FlexibleAbrufphase.FlexAbrufphaseErlaubt(_prod, _p, AktuellerBenutzer))
                        {
                            listeVar.Add(new BT_DruckVarWert("RenBeg", prod.Ablauf_DateTime.Value.AddYears(-_flexAbrufphase).ToString("dd.MM.yyyy")));
                        } else {

                            listeVar.Add(new BT_DruckVarWert("RenBeg", BeginnLeistung(_prod).ToString("dd.MM.yyyy")));
                        }
                        listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));
                        if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                        bi.VariablenListe = listeVar;
                        m_variantenListe.Add(bi);
                    }
                    else
                    {
                        bi = new BT_DruckInfoErweitert("AV_LRente") { VariantenNrInReport = 130, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRein};
                        listeVar = new List<BT_DruckVarWert>();
                        listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));
                        bi.AddDeleteSpalte(2, 1);
                        // Rows 6 and 7 stay only for izvWert 5, and row 6 only for a
                        // Pensionskasse. Rows 4 and 5 stay for izvWert 5 or 9 or zusatzOption 11.
                        // Row 3 stays for izvWert 1 without zusatzOption 11, or for zusatzOption
                        // 2.
                        if (!(izvWert == 5))
                        {
                            bi.AddDeleteZeile(7, 1);
                        }
                        if (prod.IstDaxRente())
                            listeVar.Add(new BT_DruckVarWert("JahresbetragText", "garantierte Jahresrente"));
                        else
                            listeVar.Add(new BT_DruckVarWert("JahresbetragText", "Jahresbetrag der Rente"));
                        if (!(_prod.IstPensionskasse() && izvWert == 5))
                        {
                            bi.AddDeleteZeile(6, 1);
                        }
                        if (!(izvWert == 5 || izvWert == 9 || zusatzOption == 11))
                        {
                            bi.AddDeleteZeile(4, 2);
                        }
                        if (!(izvWert == 1 && zusatzOption != 11) && zusatzOption != 2)
                        {
                            bi.AddDeleteZeile(3, 1);
                        }
                        if (prod.HatGarantierteRentensteigerung())
                        {
                            var rentenOderLeistungsart = prod.GetVersicherungssummeOderLeistungObjekte(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
                            if (rentenOderLeistungsart != null && rentenOderLeistungsart[0].GarantierteErhoehung.Count > 0 && rentenOderLeistungsart[0].GarantierteErhoehung[0].Wert != null)
                            {
                                listeVar.Add(new BT_DruckVarWert("RProz", rentenOderLeistungsart[0].GarantierteErhoehung[0].Wert.Value.ToString("N1")));
                            }
                            else
                            {
                                listeVar.Add(new BT_DruckVarWert("RProz", "keine"));
                            }
                        }
                        else
                        {
                            bi.AddDeleteZeile(2, 1);
                        }
                        // Same rules for rows 1 and 0 as in the NCR block: only a Dax Basisrente
                        // keeps row 0 and loses row 1.
                        if (izvWert == 5 || izvWert == 9 || zusatzOption == 11 || (prod.IstDaxRente() && prod.IstBasisRente()))
                        {
                            bi.AddDeleteZeile(1, 1);
                        }
                        if (!prod.IstDaxRente() || !prod.IstBasisRente())
                        {
                            bi.AddDeleteZeile(0, 1);
                        }
                        var _flexAbrufphase = prod.GetAbrufphaseJahre() ?? 0;

                        if (TarifeMitAblaufphase(_prod))
                        {
                            _flexAbrufphase = 5;
                        }

                        if (TarifeMitAblaufphase(_prod))
                        {
                            listeVar.Add(new BT_DruckVarWert("RenBeg", prod.Ablauf_DateTime.Value.AddYears(-_flexAbrufphase).ToString("dd.MM.yyyy")));
                        }
                        else if (BT_FlexibleAbrufphase.FlexAbrufphaseErlaubt(_prod, _p, AktuellerBenutzer))
                        {
                            listeVar.Add(new BT_DruckVarWert("RenBeg", prod.Ablauf_DateTime.Value.AddYears(-_flexAbrufphase).ToString("dd.MM.yyyy")));
                        }
                        else
                        {
                            listeVar.Add(new BT_DruckVarWert("RenBeg", BeginnLeistung(_prod).ToString("dd.MM.yyyy")));
                        }

                        listeVar.Add(new BT_DruckVarWert("JRente", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceErleben).ToString("N2")));
                        listeVar.Add(new BT_DruckVarWert("MRente", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceMtlRente).ToString("N2")));
                        listeVar.Add(new BT_DruckVarWert("KapAbf", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceKapitalabfindung).ToString("N2")));
                        // Verrentungswert repeats the capital-settlement amount already set as
                        // KapAbf.
                        listeVar.Add(new BT_DruckVarWert("Verrentungswert", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceKapitalabfindung).ToString("N2")));
                        // Survivor rents are looked up only when the product reports
                        // HatHinterbliebenenrente. A missing yearly or monthly entry prints the
                        // "<Fehler: ...>" placeholder.
                        if (prod.HatHinterbliebenenrente())
                        {
                            var _hinterbliebenenRenteJährlich = _prod.VersicherungssummeOderLeistung.Where(_vsl => { return _vsl.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.PoliceHinterbliebenenRente
                                                                                                                 && _vsl.Auszahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1; }).FirstOrDefault();

                            if (_hinterbliebenenRenteJährlich != null)
                                listeVar.Add(new BT_DruckVarWert("HJRente", (_hinterbliebenenRenteJährlich.Wert ?? 0M).ToString("N2")));
                            else
                                listeVar.Add(new BT_DruckVarWert("HJRente", "<Fehler: Hinterbliebenenrente>"));


                            var _hinterbliebenenRenteMonatlich = _prod.VersicherungssummeOderLeistung.Where(_vsl => { return _vsl.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.PoliceHinterbliebenenRente
                                                                                                                 && _vsl.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8; }).FirstOrDefault();

                            if (_hinterbliebenenRenteMonatlich != null)
                                listeVar.Add(new BT_DruckVarWert("HMRente", (_hinterbliebenenRenteMonatlich.Wert ?? 0M).ToString("N2")));
                            else
                                listeVar.Add(new BT_DruckVarWert("HMRente", "<Fehler: Hinterbliebenenrente>"));
                        }
                        // KapAbf0 carries the PoliceTod amount, not the capital settlement.
                        listeVar.Add(new BT_DruckVarWert("KapAbf0" ,_prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2")));
                        if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                        bi.VariablenListe = listeVar;
                        m_variantenListe.Add(bi);
                    }

                    // gemeinsam
                    if (prod.IstNCR())
                    {
                        // NCR gets AV_TKAbru here too. It drops row 3 alone for izvWert 8 with a
                        // Tarifstufe other than 100, and rows 3 and 4 otherwise, then row 2 in
                        // every case.
                        bi = new BT_DruckInfoErweitert("AV_TKAbru") { VariantenNrInReport = 85, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                        listeVar = new List<BT_DruckVarWert>();
                        listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));
                        listeVar.Add(new BT_DruckVarWert("VS", ""));
                        if (izvWert == 8 && prod.Tarifstufe != null && prod.Tarifstufe != 100)
                        {
                            bi.AddDeleteZeile(3, 1);
                        }
                        else
                        {
                            bi.AddDeleteZeile(3, 2);
                        }
                        bi.AddDeleteZeile(2, 1);
                        listeVar.Add(new BT_DruckVarWert("Erleb", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2")));
                        // Row 0 stays for izvWert 4 or 9 or izvWert 8 with Tarifstufe 100, with no
                        // Abrufphase test on this path. Every other code drops rows 0 and 1.
                        if (izvWert == 4 || izvWert == 9 || (izvWert == 8 && prod.Tarifstufe != null && prod.Tarifstufe == 100))
                        {
                            bi.AddDeleteZeile(0, 1);
                        }
                        else
                        {
                            bi.AddDeleteZeile(0, 2);
                        }
                        bi.AddDeleteSpalte(2, 1);
                        if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                        bi.VariablenListe = listeVar;
                        m_variantenListe.Add(bi);
                    }
                    else if (prod.IstDaxRente())
                    {
                        // Dax rents get AV_TDaxBa with column 2 removed. An unknown payment mode
                        // keeps row 0; otherwise row 1 remains.
                        bi = new BT_DruckInfoErweitert("AV_TDaxBa") { VariantenNrInReport = 99, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                        listeVar = new List<BT_DruckVarWert>();
                        bi.AddDeleteSpalte(2, 1);
                        if (prod.GetZahlweise() == BT_ST_Zahlungsweise.Unknown)
                        {
                            bi.AddDeleteZeile(1, 2);
                        }
                        else
                        {
                            bi.AddDeleteZeile(2, 1);
                            bi.AddDeleteZeile(0, 1);
                        }
                        listeVar.Add(new BT_DruckVarWert("BtrgRueck", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2") + " EUR"));
                        listeVar.Add(new BT_DruckVarWert("VersBeg", prod.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
                        if (_prod.HatZuzahlungen())
                        {
                            // Only the first two entries of the sorted and netted top-up list are
                            // printed: the first as the amount until the change, the second as the
                            // change date and the amount after it. An empty list adds none of
                            // these three variables.
                            var liste = BT_Zuzahlungen.GetSortierteUndSaldierteZuzahlungen(_prod);
                            if (liste.Count() > 0)
                            {
                                var first = liste.First();
                                if (first.Betrag!= null)
                                    listeVar.Add(new BT_DruckVarWert("BtrgBisAenderung", first.Betrag.Value.ToString("N2") + " EUR"));
                                else
                                    listeVar.Add(new BT_DruckVarWert("BtrgBisAenderung", "keine Zuzahlung vorhanden"));
                                // With a single top-up, the change date and the later amount fall
                                // back to fixed "kein Termin" and "keine Zuzahlung" texts.
                                if (liste.Count() > 1)
                                {
                                    first = liste.ElementAt(1);
                                    if (first.Erhebung != null && first.Erhebung.Von_DateTime != null)
                                        listeVar.Add(new BT_DruckVarWert("Aenderungstermin", first.Erhebung.Von_DateTime.Value.ToString("dd.MM.yyyy")));
                                    else
                                        listeVar.Add(new BT_DruckVarWert("Aenderungstermin", "kein Termin vorhanden"));
                                    if (first.Betrag != null)
                                        listeVar.Add(new BT_DruckVarWert("BtrgAbAenderung", first.Betrag.Value.ToString("N2") + " EUR"));
                                    else
                                        listeVar.Add(new BT_DruckVarWert("BtrgAbAenderung", "keine Zuzahlung vorhanden"));
                                }
                                else
                                {
                                    listeVar.Add(new BT_DruckVarWert("Aenderungstermin", "kein Termin vorhanden"));
                                    listeVar.Add(new BT_DruckVarWert("BtrgAbAenderung", "keine Zuzahlung vorhanden"));
                                }
                            }
                        }

                        if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                        bi.VariablenListe = listeVar;
                        m_variantenListe.Add(bi);
                    }
                    else
                    {
                        // Unlike the earlier AV_TRente branch, this one does not require
                        // IstKonventionell; it takes rent tariffs with izvWert 1 and zusatzOption
                        // other than 11, or T tariffs.
                        if (prod.IstRententarif() && ((izvWert == 1 && zusatzOption != 11) || _prod.IstTTarif()))
                        {
                            bi = new BT_DruckInfoErweitert("AV_TRente") { VariantenNrInReport = 90, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                            listeVar = new List<BT_DruckVarWert>();
                            var _besonderBed = "";
                            bi.AddDeleteSpalte(2, 1);
                            // The order decides which note wins: Super-MELTENEX, then Pensionsfonds,
                            // then bAV, then T tariff. With none of them row 2 is removed.
                            if (IstSuperMELTENEXTarif(_prod))
                            {
                                _besonderBed = "(beachten Sie aber § 1 der Allgemeinen Bedingungen)";
                            }
                            else if (_prod.IstPensionsfonds())
                            {
                                _besonderBed = "(beachten Sie aber § 22 des Pensionsplans)";
                            }
                            else if (_prod.IstBav())
                            {
                                _besonderBed = "(beachten Sie aber § 1 der Tarifbedingungen)";
                            }
                            else if (_prod.IstTTarif())
                            {
                                _besonderBed = "(beachte: § 1 der Tarifbedingungen!)";
                            }

                            if(string.IsNullOrWhiteSpace(_besonderBed))
                            {
                                bi.AddDeleteZeile(2, 1);
                            }
                            else
                            {
                                listeVar.Add(new BT_DruckVarWert("TarifBedText", _besonderBed));
                            }


                            // An unknown payment mode or a Dax rent drops row 1, every other
                            // product drops row 0.
                            if (prod.GetZahlweise() == BT_ST_Zahlungsweise.Unknown || _prod.IstDaxRente())
                            {
                                bi.AddDeleteZeile(1, 1);
                            }
                            else
                            {
                                bi.AddDeleteZeile(0, 1);
                            }   

                            // Dax rents print a vertragswert text. It has two lines for an unknown
                            // payment mode, four lines with a date range for a broken insurance
                            // year, and three lines otherwise.
                            if (_prod.IstDaxRente())
                            {
                                if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Unknown)
                                {
                                    listeVar.Add(new BT_DruckVarWert("RenBeg", "Rentenbeginn\nvorhandener Vertragswert, mindestens"));
                                } else if (prod.HatGebrochenesVersJahr()) // IstGJahr
                                {
                                    var tE = prod.Beginn_DateTime.Value;
                                    // The range ends on the first of the leistung begin month: in
                                    // the begin year if the begin month is earlier, else in the
                                    // next year. A March begin with a July leistung month ends on
                                    // 1 July of the same year; an October or July begin ends on 1
                                    // July of the following year.
                                    DateTime target = tE.Month < BeginnLeistung(_prod).Month ? new DateTime(tE.Year, BeginnLeistung(_prod).Month,1) : new DateTime(tE.Year+1,BeginnLeistung(_prod).Month,1);
                                    listeVar.Add(new BT_DruckVarWert("RenBeg", "Rentenbeginn\nvorhandener Vertragswert, mindestens\nfür den Zeitraum " +prod.Beginn_DateTime.Value.ToString("dd.MM.yyyy")+" bis "+target.ToString("dd.MM.yyyy")+"\nfür jedes weitere gezahlte Beitragsjahr"));

                                } else {

                                    listeVar.Add(new BT_DruckVarWert("RenBeg", "Rentenbeginn\nvorhandener Vertragswert, mindestens\npro vollendetes Beitragsjahr"));
                                }
                            }
                            else
                            {
                                // Non-Dax tariffs with TarifEndung(prod, 4) of 2800 or more,
                                // excluding Zulagen and Basis, get surrender-value wording. An
                                // entry age below 7 with IstBieneMaja gets the seventh-birthday
                                // wording. All others get "Rentenbeginn pro", or the
                                // seventh-birthday text for entry ages below 7.
                                if (TarifEndung(prod, 4) >= 2800 && (!_prod.IstZulagenRente() && !_prod.IstBasisRente()))
                                {
                                    if (prod.GetZahlweise() == BT_ST_Zahlungsweise.Unknown)
                                    {
                                        listeVar.Add(new BT_DruckVarWert("RenBeg", "Rentenbeginn\nRückkaufswert, mindestens"));
                                    }
                                    else if (BT_EintrittsalterHV.Eintrittsalter(_prod, _p) < 7 && _prod.IstBieneMaja())
                                    {
                                        listeVar.Add(new BT_DruckVarWert("RenBeg", "Rentenbeginn siehe Tarifbedingungen,\nab " + _alter7.ToString("dd.MM.yyyy") + ":"));
                                    }
                                    else
                                    {
                                        listeVar.Add(new BT_DruckVarWert("RenBeg", "Rentenbeginn\nRückkaufswert, mindestens pro"));
                                    }
                                }
                                else
                                {
                                    if (BT_EintrittsalterHV.Eintrittsalter(_prod, _p) < 7)
                                    {
                                        listeVar.Add(new BT_DruckVarWert("RenBeg", "Rentenbeginn siehe Tarifbedingungen,\nab " + _alter7.ToString("dd.MM.yyyy") + ":"));
                                    }
                                    else
                                    {
                                        listeVar.Add(new BT_DruckVarWert("RenBeg", "Rentenbeginn pro"));
                                    }
                                }
                            }
                            // The leading " \n" pushes the amount onto the second line wherever
                            // RenBeg has two lines. The broken-year case prints the Rumpfjahr
                            // amount and the full-year amount on two lines instead.
                            if (_prod.IstDaxRente())
                            {
                                if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Unknown)
                                {
                                    listeVar.Add(new BT_DruckVarWert("BtrgRueck", " \n" + _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2") + " EUR"));
                                }
                                else if (prod.HatGebrochenesVersJahr())// IstGJahr
                                {
                                    listeVar.Add(new BT_DruckVarWert("BtrgRueck", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod_Rumpfjahr).ToString("N2") + " EUR\n" + _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2") + " EUR"));
                                }
                                else
                                {
                                    listeVar.Add(new BT_DruckVarWert("BtrgRueck", " \n" + _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2") + " EUR"));  

                                }
                            }
                            else if (BT_EintrittsalterHV.Eintrittsalter(_prod, _p) < 7)
                            {
                                listeVar.Add(new BT_DruckVarWert("BtrgRueck", " \n" + _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2") + " EUR"));
                            }
                            else if (TarifEndung(prod, 4) >= 2800 && (!_prod.IstZulagenRente() && !_prod.IstBasisRente()))
                            {

                                listeVar.Add(new BT_DruckVarWert("BtrgRueck", " \n" + _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2") + " EUR"));
                            }
                            else
                            {
                                listeVar.Add(new BT_DruckVarWert("BtrgRueck", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2") + " EUR"));
                            }

                            if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                            bi.VariablenListe = listeVar;
                            m_variantenListe.Add(bi);

                            // Same follow-up choice as in the conventional AV_TRente branch:
                            // AV_TNIRP for Dax rents with a Pflege option, AV_TNRP for
                            // conventional Vorteilsrente products.
                            if (_prod.IstDaxRente() && prod.HatPflegeoption())
                            {
                                bi = new BT_DruckInfoErweitert("AV_TNIRP") { VariantenNrInReport = 98, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                                if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                                m_variantenListe.Add(bi);
                            }
                            else if (prod.IstVorteilsRente() && prod.IstKonventionell())
                            {
                                bi = new BT_DruckInfoErweitert("AV_TNRP") { VariantenNrInReport = 95, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                                bi.AddDeleteZeile(0, 1);
                                if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                                m_variantenListe.Add(bi);
                            }
                        }
                        else if (prod.IstVorteilsRente() && prod.IstKonventionell())
                        {
                            if (prod.HatVerteilteKosten())
                            {
                                bi = new BT_DruckInfoErweitert("AV_TNRPV") { VariantenNrInReport = 96, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                            }
                            else
                            {
                                bi = new BT_DruckInfoErweitert("AV_TNRP") { VariantenNrInReport = 95, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                            }
                            if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                            m_variantenListe.Add(bi);
                        }
                    }
                }
            }

            // Runs after the whole tariff chain, so these trailing blocks come after whatever main
            // blocks were added.
            if (prod.IstFondsgebunden() && prod.IstVorteilsRente())
            {
                bi = new BT_DruckInfoErweitert("AV_TNFRP") { VariantenNrInReport = 97,  ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                listeVar = new List<BT_DruckVarWert>();

                // zusatzOption 70 or 10 drops row 0 of AV_TNFRP.
                if (zusatzOption == 70 || zusatzOption == 10)
                {
                    bi.AddDeleteZeile(0, 1);
                }

                // Zulagen products get the plain text. Basisrente, or any zusatzOption other than
                // 70 (null included), adds the hint to § 1 of the Tarifbedingungen. The plain text
                // is left for non-Basis option 70. Par is "§ 1" in all three cases.
                if (prod.IstZulagenRente())
                {
                    listeVar.Add(new BT_DruckVarWert("DeckText", "Deckungskapitals"));
                    listeVar.Add(new BT_DruckVarWert("Par", "§ 1"));
                }
                else if (prod.IstBasisRente() || zusatzOption != 70)
                {
                    listeVar.Add(new BT_DruckVarWert("DeckText", "Deckungskapitals\n\t(Beachten Sie hierzu § 1 der Tarifbedingungen)"));
                    listeVar.Add(new BT_DruckVarWert("Par", "§ 1"));
                }
                else
                {
                    listeVar.Add(new BT_DruckVarWert("DeckText", "Deckungskapitals"));
                    listeVar.Add(new BT_DruckVarWert("Par", "§ 1"));
                }

                if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                bi.VariablenListe = listeVar;
                m_variantenListe.Add(bi);
            }
            else if (prod.IstDaxRente() && prod.IstVorteilsRente())
            {
                // Non-fund Dax Vorteilsrente products get AV_TNFRP with rows 3 and 0 to 1 dropped
                // and an empty variable list.
                bi = new BT_DruckInfoErweitert("AV_TNFRP") { VariantenNrInReport = 97, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                listeVar = new List<BT_DruckVarWert>();
                bi.AddDeleteZeile(3, 1);
                bi.AddDeleteZeile(0, 2);
                if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                bi.VariablenListe = listeVar;
                m_variantenListe.Add(bi);
            }

            // FLV and NFCR tariffs get AV_TFLV. Row 9 always goes, and the izvWert 6 IstBieneMaja
            // case decides which of rows 1 to 8 remain.
            if (prod.IstFLV() || prod.IstNFCR())
            {
                bi = new BT_DruckInfoErweitert("AV_TFLV") { VariantenNrInReport = 92, ZusatzInfo = BT_BausteinZusatzInfo.VersicherterPartner, Abstand = BT_BausteinAbstand.koRaus};
                listeVar = new List<BT_DruckVarWert>();
                bi.AddDeleteZeile(9, 1);
                listeVar.Add(new BT_DruckVarWert("siehe", "siehe Tarifbedingungen,"));
                // zusatzOption 11 prints the date from _gTermin. Otherwise the wording depends on
                // an unknown payment mode, an Abrufphase, NFV and an entry age below 7, and uses
                // the seventh birthday where the age is below 7.
                if (zusatzOption == 11)
                {
                    listeVar.Add(new BT_DruckVarWert("ABTxt", "vor dem " + _gTermin.ToString("dd.MM.yyyy") + " mindestens"));
                }
                else if (prod.GetZahlweise() == BT_ST_Zahlungsweise.Unknown)
                {
                    if (BT_EintrittsalterHV.Eintrittsalter(_prod, _p) < 7)
                    {
                        listeVar.Add(new BT_DruckVarWert("ABTxt", "ab " + _alter7.ToString("dd.MM.yyyy") + " mindestens"));
                    }
                    else
                    {
                        listeVar.Add(new BT_DruckVarWert("ABTxt", "mindestens"));
                    }
                }
                else
                {
                    if ((prod.GetAbrufphaseJahre() ?? 0) == 0)
                    {
                        if (BT_EintrittsalterHV.Eintrittsalter(_prod, _p) < 7)
                        {
                            listeVar.Add(new BT_DruckVarWert("ABTxt", "ab " + _alter7.ToString("dd.MM.yyyy") + " mindestens"));
                        }
                        else
                        {
                            listeVar.Add(new BT_DruckVarWert("ABTxt", "im Todesfall siehe Tarifbedingungen, mindestens"));
                        }
                    }
                    else if (prod.IstNFV())
                    {
                        listeVar.Add(new BT_DruckVarWert("ABTxt", "mindestens"));
                    }
                    else
                    {
                        if(BT_EintrittsalterHV.Eintrittsalter(_prod, _p) < 7)
                        {
                            listeVar.Add(new BT_DruckVarWert("ABTxt", "ab " + _alter7.ToString("dd.MM.yyyy") + " vor Beginn der Abrufphase mindestens"));
                        }
                        else
                        {
                            listeVar.Add(new BT_DruckVarWert("ABTxt", "vor Beginn der Abrufphase mindestens"));
                        }
                    }
                }
                listeVar.Add(new BT_DruckVarWert("Wert1", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2")));

                if (izvWert == 6 && prod.IstBieneMaja())
                {
                    // These dates are taken from _elProdHv, not from prod. Dat1 and Dat2 are one
                    // year after its begin.
                    listeVar.Add(new BT_DruckVarWert("Dat1", _elProdHv.Beginn_DateTime.Value.AddYears(1).ToString("dd.MM.yyyy")));
                    listeVar.Add(new BT_DruckVarWert("Dat2", _elProdHv.Beginn_DateTime.Value.AddYears(1).ToString("dd.MM.yyyy")));
                    // Dat3 and Dat4 are the begin plus (8 minus the co-insured person's entry age)
                    // years, so an entry age of 3 gives begin plus 5 years. The entry age is
                    // computed from _hvProd and mitversicherterPerson.
                    listeVar.Add(new BT_DruckVarWert("Dat3", _elProdHv.Beginn_DateTime.Value.AddYears(8 - BT_EintrittsalterHV.Eintrittsalter(_hvProd, mitversicherterPerson)).ToString("dd.MM.yyyy")));
                    listeVar.Add(new BT_DruckVarWert("Dat4", _elProdHv.Beginn_DateTime.Value.AddYears(8 - BT_EintrittsalterHV.Eintrittsalter(_hvProd, mitversicherterPerson)).ToString("dd.MM.yyyy")));
                    if ((prod.GetAbrufphaseJahre() ?? 0) > 0)
                    {
                        // With an Abrufphase Dat5 is the text from BeginnAbrufphaseText; without
                        // one it is the leistung begin date.
                        listeVar.Add(new BT_DruckVarWert("Dat5", BeginnAbrufphaseText(prod)));
                    }
                    else
                    {
                        listeVar.Add(new BT_DruckVarWert("Dat5", BeginnLeistung(_prod).ToString("dd.MM.yyyy")));
                    }
                    // Dat6 is the begin plus DauerVersorgungsphase years, or the begin itself when
                    // that returns null.
                    listeVar.Add(new BT_DruckVarWert("Dat6", _elProdHv.Beginn_DateTime.Value.AddYears(_prod.DauerVersorgungsphase(PartnerListe) ?? 0).ToString("dd.MM.yyyy")));
                    listeVar.Add(new BT_DruckVarWert("Wert2", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2")));
                    listeVar.Add(new BT_DruckVarWert("Wert3", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2")));

                    // For a co-insured person aged 8 or more at entry, rows 8, 5, 2 and 3 go.
                    // Younger entrants lose row 4, and also row 3 if aged 7. Row 1 goes in every
                    // case.
                    if (BT_EintrittsalterHV.Eintrittsalter(_prod, mitversicherterPerson) >= 8)
                    {
                        bi.AddDeleteZeile(8, 1);
                        bi.AddDeleteZeile(5, 1);
                        bi.AddDeleteZeile(2, 2);
                    }
                    else
                    {
                        bi.AddDeleteZeile(4, 1);
                        if (BT_EintrittsalterHV.Eintrittsalter(_prod, mitversicherterPerson) >= 7)
                        {
                            bi.AddDeleteZeile(3, 1);
                        }
                    }
                    bi.AddDeleteZeile(1, 1);
                }
                else
                {
                    // Outside the izvWert 6 IstBieneMaja case rows 2 to 8 go. Row 0 is dropped
                    // only for zusatzOption other than 11, a known payment mode, no Abrufphase and
                    // an entry age of 7 or more, the same case that set ABTxt to the "im
                    // Todesfall" wording.
                    bi.AddDeleteZeile(2, 7);
                    if (!(zusatzOption == 11))
                    {
                        if(!(prod.GetZahlweise()==BT_ST_Zahlungsweise.Unknown))
                        {
                            if ((prod.GetAbrufphaseJahre() ?? 0) == 0 && BT_EintrittsalterHV.Eintrittsalter(_prod, _p) >= 7)
                            {
                                bi.AddDeleteZeile(0, 1);
                            }
                        }
                    }
                }
                // The currency variable is added last and is shared by whichever AV_TFLV rows
                // remain.
                listeVar.Add(new BT_DruckVarWert("EUR", "EUR"));
                if (_ohneFett) { bi.FettsetzenJa = true; bi.Fett = 0; }
                bi.VariablenListe = listeVar;
                m_variantenListe.Add(bi);
            }
        }
	}
}
