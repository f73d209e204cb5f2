/*
 * Builds the print blocks for the disability section of one insured person and appends them in
 * order to m_variantenListe. A header group block comes first, then one variant block chosen by
 * product type and by the disability and accident riders. That block's variable list is filled
 * from the premium-waiver rider (ba) and the pension rider (ra). Optional blocks follow: a
 * duration explanation, a conversion-option checkbox, a clause checkbox and an accident-pension
 * block. The caller's _gruppeBilden is cleared, and whichever block ends up last in the list is
 * marked as the last block of its group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Druck;


#pragma warning disable 1591

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        // *************************************************************************
        //
        // GDV-Baustein: A.BU1
        // *************************************************************************
        public void AnhaengenBausteinBT000_100_ABU1(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod, BT_Person _person, ref bool _gruppeBilden, 
                                                    BT_DruckInfo _infoFuss, int _ersteZweiteVp)
        {
            //auf der versicherten Person vorhandene BU-Risiken
            bool beiBuzc = false; //kommt nur in der Überzeugung auf der vp vor
            // A null person ends the method before anything is appended, and _gruppeBilden keeps
            // the caller's value.
            if (_person == null)
            {
                return;
            }
            // beiBuzc becomes true if any one of these four disability-type riders exists for this
            // person. Later checks combine it with URJn.
            if (_prod.HatBuz(_person) || _prod.HatBuzC(_person) || _prod.HatEuz(_person) || _prod.HatBaz(_person))
            {
                beiBuzc = true;
            }

            //wenn kein Info-Baustein angehängt werden soll, dann abbrechen
            if (!_prod.URJn(_person) && !_prod.UBJn(_person) && !beiBuzc) //BU-Bausteine sind hierbei nicht berücksichtigt!
                return;

            // The header block goes into the list before the variant block, so the printed order
            // is header first, then variant.
            BT_DruckInfoGruppen info = null;
            info = new BT_DruckInfoGruppen("A.BU1.0")
            {
                VariantenNrInReport = 507,
                Abstand = BT_BausteinAbstand.NachOrts,
                AnGruppeAnhaengen = true
            };
            // The footer is attached only when the caller passes one. The same footer is attached
            // to the variant block further down.
            if (_infoFuss != null)
                info.FussBaustein = _infoFuss;
            // Adding the header at this point puts it ahead of the output of the next call and of
            // the variant block.
            m_variantenListe.Add(info);

            // Runs after the header is in the list and before the variant block is chosen, so its
            // position relative to them is fixed by this order.
            AnhaengenBaustein_ABu1(_prod, _person, 8, true);

            //*** Baustein angehängen
            if (_prod.IstUnterstuetzungskasse())
            {
                // The variant is picked in this order: support fund first, then allowance pension,
                // then accident pension together with a disability rider, then RRaRdJn or URJn,
                // and otherwise the default. For example, a product that is neither support fund
                // nor allowance pension and has URJn and RRaRdJn both false gets A.BU1.2 with
                // report variant 500. In a support fund where neither inner condition holds, info
                // still refers to the A.BU1.0 object created above.
                if  (_prod.RRaRdJn(_person))
                    info = new BT_DruckInfoGruppen("A.BU1.7")
                    {
                        VariantenNrInReport = 506,
                        Abstand = BT_BausteinAbstand.NichtDefiniert,
                        ZusatzInfo = BT_BausteinZusatzInfo.AbsaetzeNichtOrtsFormatiert,
                        ElmevexName = "BT_Leben_G.elmevex"
                    };
                else if  (beiBuzc)
                    info = new BT_DruckInfoGruppen("A.BU1.6")
                    {
                        VariantenNrInReport = 505,
                        Abstand = BT_BausteinAbstand.NichtDefiniert,
                        ZusatzInfo = BT_BausteinZusatzInfo.AbsaetzeNichtOrtsFormatiert,
                        ElmevexName = "BT_Leben_G.elmevex"
                    };
            }
            else if (_prod.IstZulagenRente())
                    info = new BT_DruckInfoGruppen("A.BU1.4")
                    {
                        VariantenNrInReport = 502,
                        Abstand = BT_BausteinAbstand.NichtDefiniert,
                        ZusatzInfo = BT_BausteinZusatzInfo.AbsaetzeNichtOrtsFormatiert,
                        ElmevexName = "BT_Leben_G.elmevex"
                    };
            else if (_prod.URJn(_person) & beiBuzc)
                info = new BT_DruckInfoGruppen("A.BU1.5a")
                {
                    VariantenNrInReport = 503,
                    Abstand = BT_BausteinAbstand.NichtDefiniert,
                    ZusatzInfo = BT_BausteinZusatzInfo.AbsaetzeNichtOrtsFormatiert,
                    ElmevexName = "BT_Leben_G.elmevex"
                };
            else if (_prod.RRaRdJn(_person) || _prod.URJn(_person))
                info = new BT_DruckInfoGruppen("A.BU1.3")
                {
                    VariantenNrInReport = 501,
                    Abstand = BT_BausteinAbstand.NichtDefiniert,
                    ZusatzInfo = BT_BausteinZusatzInfo.AbsaetzeNichtOrtsFormatiert,
                    ElmevexName = "BT_Leben_G.elmevex"
                };
            else
                info = new BT_DruckInfoGruppen("A.BU1.2")
                {
                    VariantenNrInReport = 500,
                    Abstand = BT_BausteinAbstand.NichtDefiniert,
                    ZusatzInfo = BT_BausteinZusatzInfo.AbsaetzeNichtOrtsFormatiert,
                    ElmevexName = "BT_Leben_G.elmevex"
                };
            // Gives the chosen variant block the same optional footer as the header.
            if (_infoFuss != null)
                info.FussBaustein = _infoFuss;

            //BT_Eintrittsalter
            BT_EintrittsalterHV.Eintrittsalter(_prod, _person);

            //*** Variablen
            BT_ArbeitskraftAbsicherung ra = null;
            if (_prod.GetBuzRenteR(_person) != null)
                ra = _prod.GetBuzRenteR(_person);
            else if (_prod.GetBuzRenteRa(_person) != null)
                ra = _prod.GetBuzRenteRa(_person);
            else if (_prod.GetBuzRenteRd(_person) != null)
                ra = _prod.GetBuzRenteRd(_person);
            else if (_prod.GetBuzRenteRR(_person) != null)
                ra = _prod.GetBuzRenteRR(_person);

            // The variant block gets this very list object below, so every Add that follows fills
            // the block's variables directly.
            List<BT_DruckVarWert> varListe = new List<BT_DruckVarWert>();
            string erlaeuterung = "";
            info.AnGruppeAnhaengen = true;

            // The caller sees false here on every path that reaches this line.
            _gruppeBilden = false;
            // The assignment is by reference, which is why the variables added later still reach
            // the block appended near the end.
            info.VariablenListe = varListe;

            BT_ArbeitskraftAbsicherung ba = null;
            ra = null;
            // The first non-null of three waiver riders is taken: B, then Bp, then accident waiver
            // UB.
            if (_prod.GetBeitragsbefreiungB(_person) != null)
                ba = _prod.GetBeitragsbefreiungB(_person);
            else if (_prod.GetBeitragsbefreiungBp(_person) != null)
                ba = _prod.GetBeitragsbefreiungBp(_person);
            else if (_prod.GetUnfallbeitragsbefreiungUB(_person) != null)
                ba = _prod.GetUnfallbeitragsbefreiungUB(_person);

            // The first non-null pension rider is taken in this order: R, Ra, Rd, RR, and only
            // then the accident pension UR.
            if (_prod.GetBuzRenteR(_person) != null)
                ra = _prod.GetBuzRenteR(_person);
            else if (_prod.GetBuzRenteRa(_person) != null)
                ra = _prod.GetBuzRenteRa(_person);
            else if (_prod.GetBuzRenteRd(_person) != null)
                ra = _prod.GetBuzRenteRd(_person);
            else if (_prod.GetBuzRenteRR(_person) != null)
                ra = _prod.GetBuzRenteRR(_person);
            else if (_prod.GetUnfallrenteUR(_person) != null)
                ra = _prod.GetUnfallrenteUR(_person);

            // The explanation is built only when both riders exist and the waiver pays for longer
            // than the pension. For example, 30 waiver years against 25 pension years produces the
            // text, while equal durations leave it empty.
            if (ba != null && ra != null)
            {
                // A missing duration counts as 0 years, so a waiver without a duration never
                // triggers the explanation.
                int zahlungBB = ba.GetBeitragszahlungsdauerInJahren() ?? 0;
                int zahlungBZ = ra.GetBeitragszahlungsdauerInJahren() ?? 0;
                if (zahlungBB > zahlungBZ)
                {
                    erlaeuterung =
                        "Abweichend endet die Versicherungs- und Beitragszahlungsdauer für die Beitragsfreistellung zum ";
                    // Each end date is the rider's begin date plus its whole years and extra
                    // months. A missing begin date puts an error phrase into the text instead of a
                    // date.
                    if (ba.Beginn_DateTime.HasValue)
                        erlaeuterung += ba.Beginn_DateTime.Value.AddYears(zahlungBB).AddMonths(ba.GetBeitragszahlungsdauerLaufzeitMonate() ?? 0)
                            .ToString("dd.MM.yyyy");
                    else
                        erlaeuterung += " Fehler Beginndatum";
                    
                    // The sentence continues with the date from which the pension rider's share of
                    // the premium is no longer paid.
                    erlaeuterung += ".\nDer Gesamtbeitrag verringert sich ab dem ";
                    if (ra.Beginn_DateTime.HasValue)
                        erlaeuterung +=
                            ra.Beginn_DateTime.Value.AddYears(zahlungBZ).AddMonths(ra.GetBeitragszahlungsdauerLaufzeitMonate() ?? 0)
                                .ToString("dd.MM.yyyy");
                    else
                        erlaeuterung += " Fehler Beginndatum";
                    // A non-empty erlaeuterung is what later causes the A.BU1c.1 block to be
                    // appended.
                    erlaeuterung += " um den Beitrag für die Berufsunfähigkeitsrenten-Zusatzversicherung.";
                }
            }

            //*** BU.Z1-Einschluss ODER-Prozentsatz mit Plus-Zeichen
            string sz = ZvsTarifStringOhneProzentBuz(_prod, _person);
            // A blank disability tariff string falls through to the accident-only branch below.
            // Otherwise the string is reformatted for width.
            if (!string.IsNullOrWhiteSpace(sz))
            {
                // Strings longer than 16 characters get a space before the first '(' so the tariff
                // and the percentage can wrap. The UR-with-disability variant keeps its string
                // unchanged.
                if (sz.Length > 16 && !(_prod.URJn(_person) & beiBuzc))
                {
                    char[] z_breaks = { '(' };
                    // IndexOfAny must be greater than 0, so a string that starts with '(' is left
                    // as it is.
                    if (sz.IndexOfAny(z_breaks) > 0)
                    {
                        string z_taril = sz.Substring(0, sz.IndexOfAny(z_breaks));
                        // The second part runs from the '(' to the end of the string. For example,
                        // "ABCDEFGHIJKLMN(25%)" becomes "ABCDEFGHIJKLMN (25%)".
                        string z_prozi = sz.Substring(sz.IndexOfAny(z_breaks), sz.Length - z_taril.Length);
                        sz = z_taril + " " + z_prozi;
                    }
                }
                // With an accident pension or accident waiver, the accident tariff string is
                // joined on with '+'.
                if (_prod.URJn(_person) || _prod.UBJn(_person))
                {
                    sz = sz + "+" + ZvsTarifStringOhneProzentUBuz(_prod, _person);
                    // The same width rule applies to the joined string: a space goes before the
                    // first '+' once it exceeds 16 characters.
                    if (sz.Length > 16)
                    {
                        char[] z_breaks = { '+' };
                        if (sz.IndexOfAny(z_breaks) > 0)
                        {
                            string z_taril = sz.Substring(0, sz.IndexOfAny(z_breaks));
                            string z_prozi = sz.Substring(sz.IndexOfAny(z_breaks), sz.Length - z_taril.Length);
                            sz = z_taril + " " + z_prozi;
                        }
                    }
                }
            }
            else if (_prod.URJn(_person) || _prod.UBJn(_person))
            {
                // With no disability tariff string, the accident tariff string is used on its own.
                sz = ZvsTarifStringOhneProzentUBuz(_prod, _person);
            }

            if (sz.Length > 0 && sz.First() == '+')
                sz = sz.Remove(0, 1); //falls kein ersterPlus-Block übergeben wurde ist das noch da; also:

            // BU.Z1 always gets the tariff text, which may be empty.
            varListe.Add(new BT_DruckVarWert("BU.Z1", sz));


            //*** Vertragsdauer
            //*** "Vertragsdauer" = Beitargszahlungsdauer, falls ohne "Rente"
            //*** "BeitragsfreiBis" = Beitragszahlungsdauer, falls mit "Rente"
            //*** "BT000_100_Z27" = "Beitragszahlungsdauer"
            //*** "BZDauer" ist immer die Beitragszahlungsdauer
            //*** "BeitragsfreiBis" oder "BtrgfreiBis"
            if (ba != null)
            {
                // The same waiver end age is stored under one of three variable names. Without a
                // pension it is Vertragsdauer. In the accident-plus-disability variant it is
                // BtrgfreiBis. Otherwise it is BeitragsfreiBis.
                if (ra == null)
                    varListe.Add(new BT_DruckVarWert("Vertragsdauer", "bis Endalter " + ba.Endalter));
                else if (_prod.URJn(_person) & beiBuzc)
                    varListe.Add(new BT_DruckVarWert("BtrgfreiBis", "bis Endalter " + ba.Endalter));
                else
                    varListe.Add(new BT_DruckVarWert("BeitragsfreiBis", "bis Endalter " + ba.Endalter));

                //*** variable "BZDauer" bzw. "BZZeitAbKarenzB"
                varListe.Add(new BT_DruckVarWert("BU.Z3", LiefereTextVariableBT000_BU_Z3(ba)));

                // A waiver-based BZDauer is printed only without a pension rider. With a pension,
                // the pension branch below sets BZDauer instead.
                if (ba.Beitrag.Count > 0 && (ba.GetBeitragszahlungsdauerInJahren() ?? 0) > 0 && ra == null && ba.Beginn_DateTime.HasValue)
                {
                    // Beginn_DateTime is checked in the condition above; the printed end age is the
                    // insured person's age on the computed end date.
                    DateTime d = ba.Beginn_DateTime.Value.AddYears(ba.GetBeitragszahlungsdauerInJahren() ?? 0)
                        .AddMonths(ba.GetBeitragszahlungsdauerLaufzeitMonate() ?? 0);

                    // The printed end age is the person's age on the date d. For example, a begin
                    // date plus 20 years and 0 months gives that date and the person's age on it.
                    varListe.Add(new BT_DruckVarWert("BZDauer",
                        "bis " + d.ToString("dd.MM.yyyy") + " /\nEndalter " + _person.Lebensalter(d)));
                    varListe.Add(new BT_DruckVarWert("BT000_100_Z27", "Beitragszahlungsdauer"));
                }
                else if (ra == null)
                {
                    // Without a pension and without a usable waiver duration, both entries are
                    // blanked so the report shows nothing.
                    varListe.Add(new BT_DruckVarWert("BZDauer", ""));
                    varListe.Add(new BT_DruckVarWert("BT000_100_Z27", ""));
                }
            }
            else
            {
                // Without a waiver, a single-premium contract prints "nein" under both names. Any
                // other payment mode leaves both blank.
                if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
                    { varListe.Add(new BT_DruckVarWert("BtrgfreiBis", "nein"));
                    varListe.Add(new BT_DruckVarWert("BeitragsfreiBis", "nein"));
                    }
                else
                { 
                    varListe.Add(new BT_DruckVarWert("BtrgfreiBis", ""));
                    varListe.Add(new BT_DruckVarWert("BeitragsfreiBis", ""));
                }

                //*** BU.Z3 => BtrgfreiBis wenn ...
                BT_Dauer karenzzeit = null;
                // Without a waiver, BU.Z3 comes from the pension rider, but only if that rider has
                // a waiting period before benefits start.
                if (ra != null)
                    karenzzeit = ra.Karenzzeit;
                if (karenzzeit != null)
                {
                    varListe.Add(new BT_DruckVarWert("BU.Z3", LiefereTextVariableBT000_BU_Z3(ra)));
                }
                else if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
                {
                    // For a single premium without such a period, the text reads "keine".
                    varListe.Add(new BT_DruckVarWert("BU.Z3", "keine"));
                }
                else
                {
                    varListe.Add(new BT_DruckVarWert("BU.Z3", ""));
                }
            }


            //*** BU.Z4: Dynamik

            if (ra != null)
            {
                // Dynamics are taken from the first guaranteed-pension entry and its first
                // guaranteed increase.
                BT_VersicherungssummeOderLeistung z_vs = ra.VersicherungssummeOderLeistung
                    .Where(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente)
                    .FirstOrDefault();
                if (z_vs != null && z_vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente && z_vs.GarantierteErhoehung.Count > 0
                    && z_vs.GarantierteErhoehung[0].Wert.HasValue)
                {
                    // The increase is printed with one decimal and " %". For example, a value of 3
                    // prints as 3.0 %, with the decimal separator set by the current culture.
                    varListe.Add(new BT_DruckVarWert("BU.Z4", z_vs.GarantierteErhoehung[0].Wert.Value.ToString("N1") + " %"));
                }
                else
                {
                    // "keine" is printed when there is no guaranteed-pension entry, no increase,
                    // or an increase without a value.
                    varListe.Add(new BT_DruckVarWert("BU.Z4", "keine"));
                }

                //*** BU.Z2: Jahresrente
                decimal vs =
                    ra.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                        BT_ST_Zahlungsweise.Jaehrlich_1);
                // The guaranteed pension is converted to a yearly amount and printed without
                // decimals, with " EUR" added.
                varListe.Add(new BT_DruckVarWert("Jahresrente",
                    vs.ToString("N0") + " EUR"));

                //*** BU.Z5: Einschlussprozentsatz
                varListe.Add(new BT_DruckVarWert("EinschlussProz", ZvsEinschlussProzentsatz(_prod.GetHauptVersicherung(), ra)));

                //*** BU.Z7: Leistungsdauer
                //*** Leistungsdauer - aus L auslesen - abhängig von R/Ra oder UR
                //value="bis | Endalter 73"
                if (ra.Ablauf_DateTime.HasValue && _prod.RaJn(_person))
                {
                    // For Ra pensions, the benefit end age comes from the differing benefit
                    // duration, counted from the pension's begin date. .Value is read without a
                    // check, so a begin date must exist on this path.
                    if (ra.AbweichendeLeistungsdauer != null && ra.AbweichendeLeistungsdauer.LaufzeitJahre.HasValue)
                    {
                        DateTime d = ra.Beginn_DateTime.Value.AddYears(ra.AbweichendeLeistungsdauer.LaufzeitJahre ?? 0)
                            .AddMonths(ra.AbweichendeLeistungsdauer.LaufzeitMonate ?? 0);

                        // This is the person's age at the begin date plus the differing years and
                        // months.
                        varListe.Add(new BT_DruckVarWert("LeistungsDauer",
                            "bis Endalter " + _person.Lebensalter(d)));
                    }
                    else
                        varListe.Add(new BT_DruckVarWert("LeistungsDauer",
                            "<Ra und keine Leistungsdauer>"));
                }
                else if (ra.Ablauf_DateTime.HasValue)
                    varListe.Add(new BT_DruckVarWert("LeistungsDauer",
                        "bis Endalter " + ra.Endalter));
                else
                    varListe.Add(new BT_DruckVarWert("LeistungsDauer",
                        "<nicht gegeben>"));

                // Vertragsdauer is set from the pension only here. The waiver branch adds it only
                // when no pension exists.
                varListe.Add(ra.DauerInJahren() > 0
                    ? new BT_DruckVarWert("Vertragsdauer", "bis Endalter " + ra.Endalter)
                    : new BT_DruckVarWert("Vertragsdauer", ""));

                //***
                string s = "";
                // The pension's payment duration wins over the waiver's; otherwise BZDauer is
                // cleared here, because the waiver branch leaves it to this branch when a
                // pension exists.
                if (ra != null && (ra.GetBeitragszahlungsdauerInJahren() ?? 0) > 0 && ra.Beginn_DateTime.HasValue)
                {
                    // For example, a begin date plus 25 years and 6 months gives d, which is
                    // printed with the person's age on that date.
                    DateTime d = ra.Beginn_DateTime.Value.AddYears(ra.GetBeitragszahlungsdauerInJahren() ?? 0)
                        .AddMonths(ra.GetBeitragszahlungsdauerLaufzeitMonate() ?? 0);

                    varListe.Add(new BT_DruckVarWert("BZDauer",
                        "bis " + d.ToString("dd.MM.yyyy") + " /\nbis Endalter " + _person.Lebensalter(d)));
                    varListe.Add(new BT_DruckVarWert("BT000_100_Z27", "Beitragszahlungsdauer"));
                }
                else
                {
                    // A pension without a payment duration or without a begin date leaves BZDauer
                    // and its label blank.
                    varListe.Add(new BT_DruckVarWert("BZDauer", ""));
                    varListe.Add(new BT_DruckVarWert("BT000_100_Z27", ""));
                }

                varListe.Add(new BT_DruckVarWert("BT000_100_Z28", s));

                //*** BU.Z6: Wartezeit
                if (ra.Wartezeit != null)
                {
                    // Only a positive number of years prints as "N Jahre". Zero or missing years
                    // print "keine". With no waiting-period object at all, the text is blank.
                    if (ra.Wartezeit.LaufzeitJahre.HasValue && ra.Wartezeit.LaufzeitJahre.Value > 0)
                        varListe.Add(new BT_DruckVarWert("BU.Z6", ra.Wartezeit.LaufzeitJahre.Value + " Jahre"));
                    else
                    {
                        varListe.Add(new BT_DruckVarWert("BU.Z6", "keine"));
                    }
                }
                else
                    varListe.Add(new BT_DruckVarWert("BU.Z6", ""));
            }
            else
            {
                // With no pension rider found, every pension-related variable the report expects
                // is set to a blank or "keine Rente" default.
                varListe.Add(new BT_DruckVarWert("BU.Z4", ""));
                varListe.Add(new BT_DruckVarWert("Jahresrente", "keine Rente"));
                varListe.Add(new BT_DruckVarWert("EinschlussProz", ""));
                varListe.Add(new BT_DruckVarWert("LeistungsDauer", ""));
                varListe.Add(new BT_DruckVarWert("Vertragsdauer", ""));
                varListe.Add(new BT_DruckVarWert("BZDauer", ""));
                varListe.Add(new BT_DruckVarWert("BU.Z6", ""));
                varListe.Add(new BT_DruckVarWert("BU.Z3", ""));
            }

            //*** BU.Z10: Fondserhaltung
            BT_FondsInfo z_fondsInfo = new BT_FondsInfo(_prod, AktuellerBenutzer);
            // Surplus use is described from the pension first. The bonus-pension/premium-deduction
            // case replaces the computed text with a fixed label.
            if (ra != null)
            {
                if (UeberschussBonsurenteBeitragbsabzug(_prod, _person))
                {
                    varListe.Add(new BT_DruckVarWert("ZVS.Z1", "Bonusrente/Beitragsabzug"));
                }
                else
                    varListe.Add(new BT_DruckVarWert("ZVS.Z1",
                        UeberschussVerwendungVorLeistungAsString(_prod, ra, z_fondsInfo)));
            }
            else if (ba != null)
                varListe.Add(new BT_DruckVarWert("ZVS.Z1",
                    UeberschussVerwendungVorLeistungAsString(_prod, ba, z_fondsInfo)));
            else
            {
                varListe.Add(new BT_DruckVarWert("ZVS.Z1", ""));
            }

            // The variant block is appended only after its shared list has been filled. Blocks
            // added after this point print after it.
            m_variantenListe.Add(info);

            // Appended only when the waiver outlasts the pension, as worked out above.
            if (!String.IsNullOrEmpty(erlaeuterung))
            {
                // This block is placed before the info attachment, and the whole explanation text
                // goes into a single variable.
                var infoz1 = new BT_DruckInfo("A.BU1c.1")
                {
                    VariantenNrInReport = 516,
                    Abstand = BT_BausteinAbstand.VorInfoanlage,
                    AnGruppeAnhaengen = true
                };
                infoz1.VariablenListe.Add(new BT_DruckVarWert("A.BU1c.2", erlaeuterung));
                m_variantenListe.Add(infoz1);
            }

            // The conversion-option checkbox appears only for a pension with the option set and a
            // main-tariff ending below 2900.
            if (ra != null && ra.BUUmstellungsoption == true)
                if (TarifEndung(_prod.GetHauptVersicherung(), 4) < 2900)
                {
                    var infoUmstellungsoption = new BT_DruckInfo("A.BU1a.1")
                    {
                        VariantenNrInReport = 510,
                        Abstand = BT_BausteinAbstand.NichtDefiniert,
                        AnGruppeAnhaengen = true
                    };
                    // varListe now points to a new list, so the variant block's variables are not
                    // changed by this block.
                    varListe = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("KUmstellungsOption", 1) {Checkbox = true}
                            };
                    infoUmstellungsoption.VariablenListe = varListe;
                    m_variantenListe.Add(infoUmstellungsoption);
                }


            // The clause checkbox is appended independently of the conversion option, so both
            // blocks can appear.
            if (ra != null && ra.Hat2575ProzentKlausel())
            {
                var infoKlausel2575 = new BT_DruckInfo("A.BU1b.1")
                {
                    VariantenNrInReport = 515,
                    Abstand = BT_BausteinAbstand.VorInfoanlage,
                    AnGruppeAnhaengen = true
                };

                infoKlausel2575.VariablenListe.Add(new BT_DruckVarWert("K2575Klausel", 1) {Checkbox = true});
                m_variantenListe.Add(infoKlausel2575);
            }

            //*** A.BU1.5b
            if (_prod.URJn(_person) & beiBuzc)
            {
                // This second block of the accident-plus-disability variant lists the accident
                // pension's own values under the UR-suffixed names.
                info = new BT_DruckInfoGruppen("A.BU1.5b")
                {
                    VariantenNrInReport = 504,
                    Abstand = BT_BausteinAbstand.NichtDefiniert,
                    ZusatzInfo = BT_BausteinZusatzInfo.AbsaetzeNichtOrtsFormatiert
                };
                info.AnGruppeAnhaengen = true;
                // This block is marked as the last one of the group.
                info.LetzterBausteinInGruppe = true;

                // A new list again keeps these UR values separate from the variant block's list.
                varListe = new List<BT_DruckVarWert>();

                //*** Renten-Info
                ra = _prod.GetUnfallrenteUR(_person);
                // ra now refers only to the accident pension, even if a disability pension was
                // used above.
                if (ra != null)
                {
                    decimal vs =
                        ra.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis
                            .GarantierteRente,
                            BT_ST_Zahlungsweise.Jaehrlich_1);
                    varListe.Add(new BT_DruckVarWert("JahresrenteUR", vs.ToString("N0") + " EUR"));

                    varListe.Add(new BT_DruckVarWert("EinschlussProzUR",
                        ZvsEinschlussProzentsatz(_prod.GetHauptVersicherung(), ra)));

                    // A missing duration puts error text into both UR duration fields.
                    if (ra.DauerInJahren().HasValue)
                    {
                        varListe.Add(new BT_DruckVarWert("LeistungsDauerUR",
                            "bis Endalter " + ra.Endalter));
                        varListe.Add(new BT_DruckVarWert("VertragsdauerUR",
                            "bis Endalter " + ra.Endalter));
                    }
                    else
                    {
                        varListe.Add(new BT_DruckVarWert("LeistungsDauerUR", "<Fehler Dauer UR>"));
                        varListe.Add(new BT_DruckVarWert("VertragsdauerUR", "<Fehler Dauer UR>"));
                    }
                    // A rider without any premium entries prints an error text for BZDauerUR.
                    if (ra.Beitrag.Count > 0)
                    {

                        // Only a total-premium entry that has an amount and matches the rider's
                        // desired payment mode counts.
                        var btrg = ra.Beitrag
                            .Where(btrg_ =>
                            {
                                if (btrg_.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01)
                                {
                                    return btrg_.Betrag != null && (btrg_.Zahlungsweise == ra.GewuenschteZahlungsweise);
                                }
                                return false;
                            })
                            .FirstOrDefault();
                        // The matched premium only decides whether a date is printed. The date
                        // itself uses the rider's own payment duration in years and months.
                        if (btrg != null && btrg.Dauer.LaufzeitJahre > 0)
                        {
                            DateTime d = ra.Beginn_DateTime.Value
                                .AddYears(ra.GetBeitragszahlungsdauerInJahren() ?? 0)
                                .AddMonths(ra.GetBeitragszahlungsdauerLaufzeitMonate() ?? 0);
                            varListe.Add(new BT_DruckVarWert("BZDauerUR", "bis " + d.ToString("dd.MM.yyyy") +
                                                                          " /\nbis Endalter " +
                                                                          _person.Lebensalter(d)));
                            varListe.Add(new BT_DruckVarWert("BT000_100_Z27", "Beitragszahlungsdauer"));
                        }
                        else
                        {
                            varListe.Add(new BT_DruckVarWert("BZDauerUR", ""));
                            varListe.Add(new BT_DruckVarWert("BT000_100_Z27", ""));
                        }
                    }
                    else
                        varListe.Add(new BT_DruckVarWert("BZDauerUR", "<Fehler BZDauer!>"));

                    // Surplus use for the accident pension is computed with the same fund
                    // information as the main block.
                    varListe.Add(new BT_DruckVarWert("ZVS.Z1UR",
                        UeberschussVerwendungVorLeistungAsString(_prod, ra, z_fondsInfo)));
                }
                else
                {
                    // Without an accident pension, the UR fields are filled with blanks and "keine
                    // Rente".
                    varListe.Add(new BT_DruckVarWert("JahresrenteUR", "keine Rente"));
                    varListe.Add(new BT_DruckVarWert("EinschlussProzUR", ""));
                    varListe.Add(new BT_DruckVarWert("LeistungsDauerUR", ""));
                    varListe.Add(new BT_DruckVarWert("VertragsdauerUR", ""));
                    varListe.Add(new BT_DruckVarWert("BZDauerUR", ""));
                    varListe.Add(new BT_DruckVarWert("ZVS.Z1UR", ""));
                }

                info.VariablenListe = varListe;
                m_variantenListe.Add(info);
            }

            // Whichever block was appended last is flagged, so the group closes correctly whether
            // or not the optional blocks were added.
            m_variantenListe.Last().LetzterBausteinInGruppe = true;
        }

    }
    }
