/*
 * Builds the print blocks for a life product's premium breakdown table and appends them to
 * m_variantenListe in print order. The order is a header block, a main-insurance row, one row per
 * supplementary coverage found for the first and, if present, the second insured person, and
 * finally a group block holding an introductory paragraph, a totals table and an optional footer.
 * Four flags record which optional value columns carry content; they are shared by reference with
 * LiefereZeileFuerBeitragszerlegung, which builds each supplementary row. Columns are deleted and
 * the width of column 0 is set only after every row exists, because the flags are final only then.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.LebenDruck
{
    #region BT_LebenDruck
    public partial class BT_LebenDruck : LebenBasis.BT_LebenBasis
    {
        /// <summary>
        /// Adds nothing when the product has no supplementary insurances or IstNES is true.
        /// Otherwise it reads the main insurance and the insured persons from PartnerListe and
        /// fills m_variantenListe. When _kopf is not null it becomes the table header of every
        /// block, and when _fuss is not null it becomes the footer of the closing group.
        /// </summary>
        public void btBeitragszerlegung (DM.Bipro.Leben.BT_Produkt _prod, DM.Druck.BT_DruckInfo _kopf, DM.Druck.BT_DruckInfo _fuss)
        {
            // A count of zero means there is nothing to break down, so the method returns before
            // any block is created and m_variantenListe stays unchanged.
            if (_prod.GetZusatzVersicherungen ().Count () == 0)
                return;

            // Products for which IstNES is true also leave the list unchanged, even when they have
            // supplementary insurances.
            if (_prod.IstNES ())
                return;

            DM.Bipro.Leben.BT_Elementarprodukt _hv = _prod.GetHauptVersicherung ();
            // Both persons are resolved against PartnerListe. _vp2 may be null, and every later
            // branch that concerns a second person checks for that before using it.
            DM.Bipro.Partner.BT_Person _vp1 = _prod.GetVersichertePersonHV (PartnerListe);
            DM.Bipro.Partner.BT_Person _vp2 = _prod.GetMitVersichertePersonHV (PartnerListe);
            // Header block of the table. It is the only block marked as first element of the print
            // group, and its labels depend on whether a second person is shown.
            DM.Druck.BT_DruckInfoErweitert _var = new DM.Druck.BT_DruckInfoErweitert ("AV_BtrgZb");
            // The three blocks built here use report variant numbers 181, 182 and 183.
            _var.VariantenNrInReport = 181;
            _var.Abstand = DM.Druck.BT_BausteinAbstand.Unten_Man_5;
            _var.AnGruppeAnhaengen = true;
            _var.ErsterBausteinInGruppe = true;
            _var.ZusatzInfo = DM.Druck.BT_BausteinZusatzInfo.Sofort_In_Gruppenkopf;
            List<DM.Druck.BT_DruckVarWert> _vl = new List<DM.Druck.BT_DruckVarWert> ();
            // Two-person labels are used only when a second person exists and the main insurance
            // is not a pension tariff. The same flag decides whether the first person's row labels
            // get the " 1.VP" suffix.
            bool _mitVp2 = ((_vp2 != null) && !_hv.IstRententarif ());
            if (_mitVp2)
            {
                // With two persons, VPTxt is "1.VP" and the headings break after "Berufszu-" and
                // "Medizin. Zu-".
                _vl.Add (new DM.Druck.BT_DruckVarWert ("VPTxt", "1.VP"));
                _vl.Add (new DM.Druck.BT_DruckVarWert ("BerufTxt1", "Berufszu-"));
                _vl.Add (new DM.Druck.BT_DruckVarWert ("BerufTxt2", "schläge"));
                _vl.Add (new DM.Druck.BT_DruckVarWert ("MedTxt1", "Medizin. Zu-"));
                _vl.Add (new DM.Druck.BT_DruckVarWert ("MedTxt2", "schläge"));
            }
            else
            {
                // In the single-person case VPTxt is an empty string and the headings break after
                // "Berufs-" and "Medizin.". Both branches fill the same five variable names, so
                // the header always defines all of them.
                _vl.Add (new DM.Druck.BT_DruckVarWert ("VPTxt", ""));
                _vl.Add (new DM.Druck.BT_DruckVarWert ("BerufTxt1", "Berufs-"));
                _vl.Add (new DM.Druck.BT_DruckVarWert ("BerufTxt2", "zuschläge"));
                _vl.Add (new DM.Druck.BT_DruckVarWert ("MedTxt1", "Medizin."));
                _vl.Add (new DM.Druck.BT_DruckVarWert ("MedTxt2", "Zuschläge"));
            }
            // Further down, a fresh list is created instead of clearing _vl, so the list just
            // handed to _var is never modified afterwards.
            _var.VariablenListe = _vl;
            // Block for the main insurance row. It joins the group like _var but is not marked as
            // its first element.
            DM.Druck.BT_DruckInfoErweitert _var2 = new DM.Druck.BT_DruckInfoErweitert ("AV_BtrgZc");
            _var2.VariantenNrInReport = 182;
            _var2.Abstand = DM.Druck.BT_BausteinAbstand.Unten_Man_5;
            _var2.AnGruppeAnhaengen = true;
            _var2.ZusatzInfo = DM.Druck.BT_BausteinZusatzInfo.Sofort_In_Gruppenkopf;
            _vl = new List<DM.Druck.BT_DruckVarWert> ();
            // Only the row label differs between pension fund products and all others.
            if (_prod.IstPensionsfonds ())
            {
                _vl.Add (new DM.Druck.BT_DruckVarWert ("HV-TXT", "lebenslange Altersrente"));
            }
            else
            {
                _vl.Add (new DM.Druck.BT_DruckVarWert ("HV-TXT", "Hauptversicherung"));
            }
            // When the main insurance has no premium entries at all, neither HV-Btrg nor HV-Datum
            // is added, so this row leaves both variables unset.
            if ((_hv.Beitrag.Count > 0))
            {
                // Only a total premium with payment mode Einmalig_6 is taken. FirstOrDefault gives
                // null when no entry matches, which leads to the "<kein Beitrag>" text in the else
                // branch.
                DM.Bipro.Tarifierung.BT_Beitrag _beitrag = _hv.Beitrag.FirstOrDefault (r => (r.ArtID == DM.Bipro.Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01) && (r.Zahlungsweise == DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6));
                if ((_beitrag != null) && (_beitrag.Betrag != null))
                {
                    // N2 prints two decimals with the current culture's separators; for example,
                    // 1234.5 becomes "1.234,50" under a German culture.
                    _vl.Add (new DM.Druck.BT_DruckVarWert ("HV-Btrg", _beitrag.Betrag.Value.ToString ("N2")));
                    // The end date is computed only when the premium has a duration with a year
                    // count.
                    if ((_beitrag.Dauer != null) && (_beitrag.Dauer.LaufzeitJahre != null))
                    {
                        // The end date is the main insurance's begin date plus the duration's
                        // years, then plus its months, where a null month count adds 0. For
                        // example, 10 years and 6 months move the begin date forward by 126
                        // months, and the result is printed as dd.MM.yyyy.
                        DateTime _enddatum = _hv.Beginn_DateTime.Value.AddYears ((_beitrag.Dauer.LaufzeitJahre != null ? _beitrag.Dauer.LaufzeitJahre.GetValueOrDefault () : 0));
                        _enddatum = _enddatum.AddMonths ((_beitrag.Dauer.LaufzeitMonate != null ? _beitrag.Dauer.LaufzeitMonate.GetValueOrDefault () : 0));
                        _vl.Add (new DM.Druck.BT_DruckVarWert ("HV-Datum", _enddatum.ToString ("dd.MM.yyyy")));
                    }
                    else
                    {
                        // Without a usable duration only the date stays empty; the amount is still
                        // printed.
                        _vl.Add (new DM.Druck.BT_DruckVarWert ("HV-Datum", ""));
                    }
                }
                else
                {
                    // No matching premium or an entry without an amount prints the literal "<kein
                    // Beitrag>" and an empty date.
                    _vl.Add (new DM.Druck.BT_DruckVarWert ("HV-Btrg", "<kein Beitrag>"));
                    _vl.Add (new DM.Druck.BT_DruckVarWert ("HV-Datum", ""));
                }
            }
            // When this flag is true, the first person's surcharge column (BZschl) is left empty.
            // The IstNR case counts only when TarifEndung(_hv, 1) is not 5, and IstNFCR counts
            // only when JuniorSchutzBriefErlaubt is false for the first person and the product.
            // Discounts are not affected by this flag.
            bool _istRisiko = false;
            if ((_hv.IstNR () && (TarifEndung (_hv, 1) != 5)) || _hv.IstNCR () || _hv.IstNFR () || (_hv.IstNFCR () && !LebenBasis.BT_LebenBasis.JuniorSchutzBriefErlaubt (_vp1, _prod)))
            {
                _istRisiko = true;
            }
            // Each flag marks one optional column as having content: _s1Used column 3, _s2Used
            // column 5, _s3Used column 4 and _s4Used column 6. The flags start false and are set
            // here and by LiefereZeileFuerBeitragszerlegung, which receives them by reference. A
            // column whose flag is still false at the end is deleted from every block.
            bool _s1Used = false;
            bool _s2Used = false;
            bool _s3Used = false;
            bool _s4Used = false;
            IEnumerable<DM.Bipro.Tarifierung.BT_Kondition> _konList1 = new DM.Basis.BT_List<DM.Bipro.Tarifierung.BT_Kondition> ();
            IEnumerable<DM.Bipro.Tarifierung.BT_Kondition> _konList2 = new DM.Basis.BT_List<DM.Bipro.Tarifierung.BT_Kondition> ();
            // Where is evaluated lazily, so each Count() and First() below filters the main
            // insurance's Kondition list again. Only the first surcharge and the first discount
            // are ever printed.
            _konList1 = _hv.Kondition.Where (r => (r.KategorieID == DM.Bipro.Datentypen.BT_EnumKategorieIDBasis.Zuschlag));
            _konList2 = _hv.Kondition.Where (r => (r.KategorieID == DM.Bipro.Datentypen.BT_EnumKategorieIDBasis.Abschlag));
            // For example, a first surcharge with Wert 2.5 on a main insurance that is not a risk
            // case prints "2,5" (N1, one decimal, current culture) under a German culture and
            // marks column 3 as used. A null Wert or a risk case writes empty strings and leaves
            // _s1Used false.
            if ((_konList1.Count () > 0) && (_konList1.First ().Wert != null) && !_istRisiko)
            {
                _vl.Add (new DM.Druck.BT_DruckVarWert ("BZschl", _konList1.First ().Wert.Value.ToString ("N1")));
                // IstIbu, IstNP, IstSbu and IstSgu tariffs show the value with a percent sign and
                // all other tariffs with a per-mille sign. The same rule is repeated for each of
                // the four value columns.
                if (_hv.IstIbu () || _hv.IstNP () || _hv.IstSbu () || _hv.IstSgu ())
                {
                    _vl.Add (new DM.Druck.BT_DruckVarWert ("ProzZe", " %"));
                }
                else
                {
                    _vl.Add (new DM.Druck.BT_DruckVarWert ("ProzZe", " ‰"));
                }
                _s1Used = true;
            }
            else
            {
                // Empty values are still added, so the row always defines BZschl and ProzZe.
                _vl.Add (new DM.Druck.BT_DruckVarWert ("BZschl", ""));
                _vl.Add (new DM.Druck.BT_DruckVarWert ("ProzZe", ""));
            }
            // Discounts follow the same pattern as surcharges but ignore _istRisiko, so a discount
            // is printed for risk cases too.
            if ((_konList2.Count () > 0) && (_konList2.First ().Wert != null))
            {
                _vl.Add (new DM.Druck.BT_DruckVarWert ("MZschl", _konList2.First ().Wert.Value.ToString ("N1")));
                if (_hv.IstIbu () || _hv.IstNP () || _hv.IstSbu () || _hv.IstSgu ())
                {
                    _vl.Add (new DM.Druck.BT_DruckVarWert ("MProzZe", " %"));
                }
                else
                {
                    _vl.Add (new DM.Druck.BT_DruckVarWert ("MProzZe", " ‰"));
                }
                _s2Used = true;
            }
            else
            {
                _vl.Add (new DM.Druck.BT_DruckVarWert ("MZschl", ""));
                _vl.Add (new DM.Druck.BT_DruckVarWert ("MProzZe", ""));
            }
            // This is the same condition as _mitVp2. The branch fills BZschl2/ProzZe2 and
            // MZschl2/MProzZe2 with the rules used for the first person and sets _s3Used and
            // _s4Used instead of the first-person flags.
            if ((_vp2 != null) && !_hv.IstRententarif ())
            {
                _konList1 = _hv.Kondition.Where (r => (r.KategorieID == DM.Bipro.Datentypen.BT_EnumKategorieIDBasis.Zuschlag));
                _konList2 = _hv.Kondition.Where (r => (r.KategorieID == DM.Bipro.Datentypen.BT_EnumKategorieIDBasis.Abschlag));
                // The second person's surcharge also stays empty in risk cases, just like the
                // first person's.
                if ((_konList1.Count () > 0) && (_konList1.First ().Wert != null) && !_istRisiko)
                {
                    _vl.Add (new DM.Druck.BT_DruckVarWert ("BZschl2", _konList1.First ().Wert.Value.ToString ("N1")));
                    if (_hv.IstIbu () || _hv.IstNP () || _hv.IstSbu () || _hv.IstSgu ())
                    {
                        _vl.Add (new DM.Druck.BT_DruckVarWert ("ProzZe2", " %"));
                    }
                    else
                    {
                        _vl.Add (new DM.Druck.BT_DruckVarWert ("ProzZe2", " ‰"));
                    }
                    _s3Used = true;
                }
                else
                {
                    _vl.Add (new DM.Druck.BT_DruckVarWert ("BZschl2", ""));
                    _vl.Add (new DM.Druck.BT_DruckVarWert ("ProzZe2", ""));
                }
                if ((_konList2.Count () > 0) && (_konList2.First ().Wert != null))
                {
                    _vl.Add (new DM.Druck.BT_DruckVarWert ("MZschl2", _konList2.First ().Wert.Value.ToString ("N1")));
                    if (_hv.IstIbu () || _hv.IstNP () || _hv.IstSbu () || _hv.IstSgu ())
                    {
                        _vl.Add (new DM.Druck.BT_DruckVarWert ("MProzZe2", " %"));
                    }
                    else
                    {
                        _vl.Add (new DM.Druck.BT_DruckVarWert ("MProzZe2", " ‰"));
                    }
                    _s4Used = true;
                }
                else
                {
                    _vl.Add (new DM.Druck.BT_DruckVarWert ("MZschl2", ""));
                    _vl.Add (new DM.Druck.BT_DruckVarWert ("MProzZe2", ""));
                }
            }
            else
            {
                // In the single-person or pension tariff case, the four second-person variables
                // are still added empty, so the main row defines them in every case.
                _vl.Add (new DM.Druck.BT_DruckVarWert ("MZschl2", ""));
                _vl.Add (new DM.Druck.BT_DruckVarWert ("MProzZe2", ""));
                _vl.Add (new DM.Druck.BT_DruckVarWert ("BZschl2", ""));
                _vl.Add (new DM.Druck.BT_DruckVarWert ("ProzZe2", ""));
            }
            // _var2 now holds the label, premium, end date and all eight condition variables. _vl
            // is replaced below rather than cleared.
            _var2.VariablenListe = _vl;
            // There is one slot per possible supplementary row. A slot stays null when the product
            // has no such coverage for that person, and every later step skips null slots. Slots
            // are later appended in numeric order, which matches the order of the checks below.
            DM.Druck.BT_DruckInfoErweitert _nprod1 = null;
            DM.Druck.BT_DruckInfoErweitert _nprod2 = null;
            DM.Druck.BT_DruckInfoErweitert _nprod3 = null;
            DM.Druck.BT_DruckInfoErweitert _nprod4 = null;
            DM.Druck.BT_DruckInfoErweitert _nprod5 = null;
            DM.Druck.BT_DruckInfoErweitert _nprod6 = null;
            DM.Druck.BT_DruckInfoErweitert _nprod7 = null;
            DM.Druck.BT_DruckInfoErweitert _nprod8 = null;
            DM.Druck.BT_DruckInfoErweitert _nprod9 = null;
            DM.Druck.BT_DruckInfoErweitert _nprod10 = null;
            DM.Druck.BT_DruckInfoErweitert _nprod11 = null;
            DM.Druck.BT_DruckInfoErweitert _nprod13 = null;
            DM.Druck.BT_DruckInfoErweitert _nprod14 = null;
            DM.Druck.BT_DruckInfoErweitert _nprod15 = null;
            DM.Druck.BT_DruckInfoErweitert _nprod16 = null;
            DM.Druck.BT_DruckInfoErweitert _nprod17 = null;
            DM.Druck.BT_DruckInfoErweitert _nprod18 = null;
            DM.Druck.BT_DruckInfoErweitert _nprod19 = null;
            DM.Druck.BT_DruckInfoErweitert _nprod20 = null;
            DM.Druck.BT_DruckInfoErweitert _nprod21 = null;
            DM.Druck.BT_DruckInfoErweitert _nprod22 = null;
            DM.Druck.BT_DruckInfoErweitert _nprod23 = null;
            // _txt is reassigned at the start of each first-person block, so a " 1.VP" suffix
            // never carries over from one label to the next.
            string _txt = null;
            // Each coverage getter is called once to test for null and again to pass its result.
            // The row builder receives the coverage, _s1Used and _s2Used by reference, the label
            // and the product's payment mode, so a first-person row can mark columns 3 and 5 as
            // used.
            if (_prod.GetBeitragsbefreiungB (_vp1) != null)
            {
                // The label gets " 1.VP" only when _mitVp2 is true. For example, "Beitragsfreiheit
                // aus B" becomes "Beitragsfreiheit aus B 1.VP" when two persons are shown.
                _txt = "Beitragsfreiheit aus B";
                if (_mitVp2)
                {
                    _txt = (_txt + " 1.VP");
                }
                _nprod1 = LiefereZeileFuerBeitragszerlegung (_prod.GetBeitragsbefreiungB (_vp1), ref _s1Used, ref _s2Used, _txt, _prod.GetZahlweise ());
            }
            if (_prod.GetBeitragsbefreiungBp (_vp1) != null)
            {
                _txt = "Beitragsfreiheit aus Bp";
                if (_mitVp2)
                {
                    _txt = (_txt + " 1.VP");
                }
                _nprod2 = LiefereZeileFuerBeitragszerlegung (_prod.GetBeitragsbefreiungBp (_vp1), ref _s1Used, ref _s2Used, _txt, _prod.GetZahlweise ());
            }
            // The rent-type coverages (R, Ra, Rd, RR) follow the same pattern, each with its own
            // label and slot.
            if (_prod.GetBuzRenteR (_vp1) != null)
            {
                _txt = "monatliche Rente aus R";
                if (_mitVp2)
                {
                    _txt = (_txt + " 1.VP");
                }
                _nprod3 = LiefereZeileFuerBeitragszerlegung (_prod.GetBuzRenteR (_vp1), ref _s1Used, ref _s2Used, _txt, _prod.GetZahlweise ());
            }
            if (_prod.GetBuzRenteRa (_vp1) != null)
            {
                _txt = "monatliche Rente aus Ra";
                if (_mitVp2)
                {
                    _txt = (_txt + " 1.VP");
                }
                _nprod4 = LiefereZeileFuerBeitragszerlegung (_prod.GetBuzRenteRa (_vp1), ref _s1Used, ref _s2Used, _txt, _prod.GetZahlweise ());
            }
            if (_prod.GetBuzRenteRd (_vp1) != null)
            {
                _txt = "monatliche Rente aus Rd";
                if (_mitVp2)
                {
                    _txt = (_txt + " 1.VP");
                }
                _nprod5 = LiefereZeileFuerBeitragszerlegung (_prod.GetBuzRenteRd (_vp1), ref _s1Used, ref _s2Used, _txt, _prod.GetZahlweise ());
            }
            if (_prod.GetBuzRenteRR (_vp1) != null)
            {
                _txt = "monatliche Rente aus RR";
                if (_mitVp2)
                {
                    _txt = (_txt + " 1.VP");
                }
                _nprod6 = LiefereZeileFuerBeitragszerlegung (_prod.GetBuzRenteRR (_vp1), ref _s1Used, ref _s2Used, _txt, _prod.GetZahlweise ());
            }
            // SHB, SHR, UB, UR and SH rows are built the same way and fill slots 7 to 11.
            if (_prod.GetSchnellHilfeRenteSHB (_vp1) != null)
            {
                _txt = "Beitragsfreiheit aus SHB";
                if (_mitVp2)
                {
                    _txt = (_txt + " 1.VP");
                }
                _nprod7 = LiefereZeileFuerBeitragszerlegung (_prod.GetSchnellHilfeRenteSHB (_vp1), ref _s1Used, ref _s2Used, _txt, _prod.GetZahlweise ());
            }
            if (_prod.GetSchnellHilfeRenteSHR (_vp1) != null)
            {
                _txt = "monatliche Rente aus SHR";
                if (_mitVp2)
                {
                    _txt = (_txt + " 1.VP");
                }
                _nprod8 = LiefereZeileFuerBeitragszerlegung (_prod.GetSchnellHilfeRenteSHR (_vp1), ref _s1Used, ref _s2Used, _txt, _prod.GetZahlweise ());
            }
            if (_prod.GetUnfallbeitragsbefreiungUB (_vp1) != null)
            {
                _txt = "Beitragsfreiheit aus UB";
                if (_mitVp2)
                {
                    _txt = (_txt + " 1.VP");
                }
                _nprod9 = LiefereZeileFuerBeitragszerlegung (_prod.GetUnfallbeitragsbefreiungUB (_vp1), ref _s1Used, ref _s2Used, _txt, _prod.GetZahlweise ());
            }
            if (_prod.GetUnfallrenteUR (_vp1) != null)
            {
                _txt = "monatliche Rente aus UR";
                if (_mitVp2)
                {
                    _txt = (_txt + " 1.VP");
                }
                _nprod10 = LiefereZeileFuerBeitragszerlegung (_prod.GetUnfallrenteUR (_vp1), ref _s1Used, ref _s2Used, _txt, _prod.GetZahlweise ());
            }
            if (_prod.GetSchnellHilfeSH (_vp1) != null)
            {
                _txt = "Kapitalleistung aus SH";
                if (_mitVp2)
                {
                    _txt = (_txt + " 1.VP");
                }
                _nprod11 = LiefereZeileFuerBeitragszerlegung (_prod.GetSchnellHilfeSH (_vp1), ref _s1Used, ref _s2Used, _txt, _prod.GetZahlweise ());
            }
            // Second-person rows are built whenever _vp2 exists, even for pension tariffs where
            // _mitVp2 is false. They pass _s3Used and _s4Used by reference instead of the
            // first-person flags, and their labels always end in " 2.VP".
            if (_vp2 != null)
            {
                if (_prod.GetBeitragsbefreiungB (_vp2) != null)
                {
                    // Slots 13 to 23 mirror slots 1 to 11 for the second person, in the same order
                    // of coverages.
                    _nprod13 = LiefereZeileFuerBeitragszerlegung (_prod.GetBeitragsbefreiungB (_vp2), ref _s3Used, ref _s4Used, "Beitragsfreiheit aus B 2.VP", _prod.GetZahlweise ());
                }
                if (_prod.GetBeitragsbefreiungBp (_vp2) != null)
                {
                    _nprod14 = LiefereZeileFuerBeitragszerlegung (_prod.GetBeitragsbefreiungBp (_vp2), ref _s3Used, ref _s4Used, "Beitragsfreiheit aus Bp 2.VP", _prod.GetZahlweise ());
                }
                if (_prod.GetBuzRenteR (_vp2) != null)
                {
                    _nprod15 = LiefereZeileFuerBeitragszerlegung (_prod.GetBuzRenteR (_vp2), ref _s3Used, ref _s4Used, "monatliche Rente aus R 2.VP", _prod.GetZahlweise ());
                }
                if (_prod.GetBuzRenteRa (_vp2) != null)
                {
                    _nprod16 = LiefereZeileFuerBeitragszerlegung (_prod.GetBuzRenteRa (_vp2), ref _s3Used, ref _s4Used, "monatliche Rente aus Ra 2.VP", _prod.GetZahlweise ());
                }
                if (_prod.GetBuzRenteRd (_vp2) != null)
                {
                    _nprod17 = LiefereZeileFuerBeitragszerlegung (_prod.GetBuzRenteRd (_vp2), ref _s3Used, ref _s4Used, "monatliche Rente aus Rd 2.VP", _prod.GetZahlweise ());
                }
                if (_prod.GetBuzRenteRR (_vp2) != null)
                {
                    _nprod18 = LiefereZeileFuerBeitragszerlegung (_prod.GetBuzRenteRR (_vp2), ref _s3Used, ref _s4Used, "monatliche Rente aus RR 2.VP", _prod.GetZahlweise ());
                }
                if (_prod.GetSchnellHilfeRenteSHB (_vp2) != null)
                {
                    _nprod19 = LiefereZeileFuerBeitragszerlegung (_prod.GetSchnellHilfeRenteSHB (_vp2), ref _s3Used, ref _s4Used, "Beitragsfreiheit aus SHB 2.VP", _prod.GetZahlweise ());
                }
                if (_prod.GetSchnellHilfeRenteSHR (_vp2) != null)
                {
                    _nprod20 = LiefereZeileFuerBeitragszerlegung (_prod.GetSchnellHilfeRenteSHR (_vp2), ref _s3Used, ref _s4Used, "monatliche Rente aus SHR 2.VP", _prod.GetZahlweise ());
                }
                if (_prod.GetUnfallbeitragsbefreiungUB (_vp2) != null)
                {
                    _nprod21 = LiefereZeileFuerBeitragszerlegung (_prod.GetUnfallbeitragsbefreiungUB (_vp2), ref _s3Used, ref _s4Used, "Beitragsfreiheit aus UB 2.VP", _prod.GetZahlweise ());
                }
                if (_prod.GetUnfallrenteUR (_vp2) != null)
                {
                    _nprod22 = LiefereZeileFuerBeitragszerlegung (_prod.GetUnfallrenteUR (_vp2), ref _s3Used, ref _s4Used, "monatliche Rente aus UR 2.VP", _prod.GetZahlweise ());
                }
                if (_prod.GetSchnellHilfeSH (_vp2) != null)
                {
                    _nprod23 = LiefereZeileFuerBeitragszerlegung (_prod.GetSchnellHilfeSH (_vp2), ref _s3Used, ref _s4Used, "Kapitalleistung aus SH 2.VP", _prod.GetZahlweise ());
                }
            }
            // Closing group block. It is marked as the last element of the print group, holds the
            // paragraph and the totals table as group elements, and carries the variable list
            // shared by both.
            DM.Druck.BT_DruckInfoGruppen _grp = new DM.Druck.BT_DruckInfoGruppen ("AV_BtrgZd");
            _grp.VariantenNrInReport = 183;
            _grp.Abstand = DM.Druck.BT_BausteinAbstand.Unten_Man_5;
            _grp.AnGruppeAnhaengen = true;
            _grp.LetzterBausteinInGruppe = true;
            // The header is assigned here and again near the end; both assignments use the same
            // _kopf.
            if ((_kopf != null))
            {
                _grp.TabellenKopf = _kopf;
            }
            // This new list collects Brutto, an optional Netto, Zw1 and Zw, and it is attached to
            // _grp rather than to _tab.
            _vl = new List<DM.Druck.BT_DruckVarWert> ();
            // Introductory paragraph. AddDeleteZeile(start, count) removes lines from it according
            // to the tariff, and DeleteObj drops it entirely.
            DM.Druck.BT_DruckInfoErweitert _par = new DM.Druck.BT_DruckInfoErweitert ("Text");
            _par.ZusatzInfo = DM.Druck.BT_BausteinZusatzInfo.Sofort_In_Gruppenkopf;
            // The paragraph is dropped when there is no Abrufphase (GetAbrufphaseJahre null or 0),
            // no Dynamik percentage and no tariff with Abrufzeitraum.
            if (((_hv.GetAbrufphaseJahre ().GetValueOrDefault () == 0) && !_hv.HatDynamikProzent () && !_prod.IstTarifMitAbrufzeitraum ()))
            {
                _par.DeleteObj = true;
            }
            else if (_prod.IstTarifMitAbrufzeitraum ())
            {
                // For a tariff with Abrufzeitraum, three lines starting at index 0 are removed,
                // whatever the Abrufphase value is.
                _par.AddDeleteZeile (0, 3);
            }
            else if ((_hv.GetAbrufphaseJahre ().GetValueOrDefault () == 0))
            {
                // Wir brauchen den Absatz zur Abrufphase nicht
                _par.AddDeleteZeile (3, 1);
                _par.AddDeleteZeile (1, 2);
                _par.AddDeleteZeile (0, 1);
            }
            else
            {
                _par.AddDeleteZeile (3, 1);
                if ((TarifEndung (_hv, 4) > 2300))
                {
                    _par.AddDeleteZeile (1, 1);
                }
                else
                {
                    _par.AddDeleteZeile (2, 1);
                }
                _par.AddDeleteZeile (0, 1);
            }
            // The paragraph is added as a group element before the table.
            _grp.AddGruppeelemente (_par);
            DM.Druck.BT_DruckInfoErweitert _tab = new DM.Druck.BT_DruckInfoErweitert ("Tabelle");
            _tab.ZusatzInfo = DM.Druck.BT_BausteinZusatzInfo.Sofort_In_Gruppenkopf;
            // Brutto comes from BeitragBruttoGemaessZahlweise for the whole product, not from the
            // main insurance alone.
            _vl.Add (new DM.Druck.BT_DruckVarWert ("Brutto", BeitragBruttoGemaessZahlweise (_prod)));
            // A product-level total premium with payment mode Einmalig_6 is looked up; when it is
            // missing or has no amount, _btrgWert stays 0.
            DM.Bipro.Tarifierung.BT_Beitrag _btrg = _prod.Beitrag.FirstOrDefault (r => (r.ArtID == DM.Bipro.Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01) && (r.Zahlungsweise == DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6));
            decimal _btrgWert = 0;
            if ((_btrg != null))
            {
                if ((_btrg.Betrag != null))
                {
                    _btrgWert = (_btrg.Betrag != null ? _btrg.Betrag.Value : 0);
                }
            }
            // Looks up a decimal for the net premium in the guaranteed surplus scenario. The
            // nullable result is compared with _btrgWert to decide whether a Netto line is
            // printed.
            var _uberschuss = SucheBetragDecimal (_prod, 0, DM.Bipro.Datentypen.BT_EnumLeistungsArtVerlaufEintragBasis.NettobeitragGemaess_2, DM.Bipro.Datentypen.BT_ST_Szenario._0_garantierterUeberschussanteil, null);
            // Pension funds whose surplus use before benefit is BonusErlebensfall_06 always lose
            // the Netto line, whatever the amounts are.
            if ((_prod.IstPensionsfonds () && (base.UeberschussVerwendungVorLeistung (_hv) == DM.Bipro.Datentypen.BT_EnumUeberschussverwendungBasis.BonusErlebensfall_06)))
            {
                _tab.AddDeleteZeile (2, 1);
            }
            else if (((_btrgWert > _uberschuss.GetValueOrDefault ()) && (_uberschuss != null)) && (_prod.GetZahlweise () != DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6))
            {
                _vl.Add (new DM.Druck.BT_DruckVarWert ("Netto", BeitragNettoGemaessZahlweise (_prod, DM.Bipro.Datentypen.BT_ST_Szenario._0_garantierterUeberschussanteil)));
            }
            else
            {
                _tab.AddDeleteZeile (2, 1);
            }
            string __zw = null;
            // Zw1 is built from the main insurance's payment mode text: pension funds get the text
            // followed by ":", and all others get it followed by " brutto:". Zw gets the bare
            // text.
            if (_prod.IstPensionsfonds ())
            {
                __zw = (Basis.BT_EnumToString.Zahlweise (_hv.GetZahlweise ()) + ":");
            }
            else
            {
                __zw = (Basis.BT_EnumToString.Zahlweise (_hv.GetZahlweise ()) + " brutto:");
            }
            _vl.Add (new DM.Druck.BT_DruckVarWert ("Zw1", __zw));
            _vl.Add (new DM.Druck.BT_DruckVarWert ("Zw", Basis.BT_EnumToString.Zahlweise (_hv.GetZahlweise ())));
            _grp.AddGruppeelemente (_tab);
            _grp.VariablenListe = _vl;
            // Sets the width of column 0 for every block. It starts at 689, adds 180 for each of
            // the four optional columns that stays unused, and adds 171 when the main insurance is
            // paid once. For example, with only _s1Used set and regular payment the width is 689 +
            // 3 × 180 = 1229; with all four flags false and single payment it is 689 + 720 + 171 =
            // 1580.
            int _gLaenge = 689;
            int _gEntfaelltAbrufphase = 171;
            if (!_s4Used)
            {
                _gLaenge = (_gLaenge + 180);
            }
            if (!_s2Used)
            {
                _gLaenge = (_gLaenge + 180);
            }
            if (!_s3Used)
            {
                _gLaenge = (_gLaenge + 180);
            }
            if (!_s1Used)
            {
                _gLaenge = (_gLaenge + 180);
            }
            // The same single-payment test deletes column 1 further down, so this width step and
            // that deletion always occur together.
            if ((_hv.GetZahlweise () == DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6))
            {
                _gLaenge = (_gLaenge + _gEntfaelltAbrufphase);
            }
            // Unused columns are deleted in descending index order 6, 5, 4, 3 and finally 1. The
            // deletion is applied to the header, the main row, every built supplementary row and
            // the totals table alike, so all blocks keep the same column layout. If deleting a
            // column shifts the following ones, this order keeps each index pointing at the column
            // it was chosen for.
            if (!_s4Used)
            {
                // Letzte Spalte löschen
                _var.AddDeleteSpalte (6, 1);
                _var2.AddDeleteSpalte (6, 1);
                if ((_nprod1 != null))
                {
                    _nprod1.AddDeleteSpalte (6, 1);
                }
                if ((_nprod2 != null))
                {
                    _nprod2.AddDeleteSpalte (6, 1);
                }
                if ((_nprod3 != null))
                {
                    _nprod3.AddDeleteSpalte (6, 1);
                }
                if ((_nprod4 != null))
                {
                    _nprod4.AddDeleteSpalte (6, 1);
                }
                if ((_nprod5 != null))
                {
                    _nprod5.AddDeleteSpalte (6, 1);
                }
                if ((_nprod6 != null))
                {
                    _nprod6.AddDeleteSpalte (6, 1);
                }
                if ((_nprod7 != null))
                {
                    _nprod7.AddDeleteSpalte (6, 1);
                }
                if ((_nprod8 != null))
                {
                    _nprod8.AddDeleteSpalte (6, 1);
                }
                if ((_nprod9 != null))
                {
                    _nprod9.AddDeleteSpalte (6, 1);
                }
                if ((_nprod10 != null))
                {
                    _nprod10.AddDeleteSpalte (6, 1);
                }
                if ((_nprod11 != null))
                {
                    _nprod11.AddDeleteSpalte (6, 1);
                }
                if ((_nprod13 != null))
                {
                    _nprod13.AddDeleteSpalte (6, 1);
                }
                if ((_nprod14 != null))
                {
                    _nprod14.AddDeleteSpalte (6, 1);
                }
                if ((_nprod15 != null))
                {
                    _nprod15.AddDeleteSpalte (6, 1);
                }
                if ((_nprod16 != null))
                {
                    _nprod16.AddDeleteSpalte (6, 1);
                }
                if ((_nprod17 != null))
                {
                    _nprod17.AddDeleteSpalte (6, 1);
                }
                if ((_nprod18 != null))
                {
                    _nprod18.AddDeleteSpalte (6, 1);
                }
                if ((_nprod19 != null))
                {
                    _nprod19.AddDeleteSpalte (6, 1);
                }
                if ((_nprod20 != null))
                {
                    _nprod20.AddDeleteSpalte (6, 1);
                }
                if ((_nprod21 != null))
                {
                    _nprod21.AddDeleteSpalte (6, 1);
                }
                if ((_nprod22 != null))
                {
                    _nprod22.AddDeleteSpalte (6, 1);
                }
                if ((_nprod23 != null))
                {
                    _nprod23.AddDeleteSpalte (6, 1);
                }
                // The totals table gets the same deletion, so it has the same columns as the rows
                // above it.
                _tab.AddDeleteSpalte (6, 1);
            }
            // Column 5 (first person's discount) goes when _s2Used is still false, that is, when
            // neither the main insurance nor any first-person row set it.
            if (!_s2Used)
            {
                _var.AddDeleteSpalte (5, 1);
                _var2.AddDeleteSpalte (5, 1);
                if ((_nprod1 != null))
                {
                    _nprod1.AddDeleteSpalte (5, 1);
                }
                if ((_nprod2 != null))
                {
                    _nprod2.AddDeleteSpalte (5, 1);
                }
                if ((_nprod3 != null))
                {
                    _nprod3.AddDeleteSpalte (5, 1);
                }
                if ((_nprod4 != null))
                {
                    _nprod4.AddDeleteSpalte (5, 1);
                }
                if ((_nprod5 != null))
                {
                    _nprod5.AddDeleteSpalte (5, 1);
                }
                if ((_nprod6 != null))
                {
                    _nprod6.AddDeleteSpalte (5, 1);
                }
                if ((_nprod7 != null))
                {
                    _nprod7.AddDeleteSpalte (5, 1);
                }
                if ((_nprod8 != null))
                {
                    _nprod8.AddDeleteSpalte (5, 1);
                }
                if ((_nprod9 != null))
                {
                    _nprod9.AddDeleteSpalte (5, 1);
                }
                if ((_nprod10 != null))
                {
                    _nprod10.AddDeleteSpalte (5, 1);
                }
                if ((_nprod11 != null))
                {
                    _nprod11.AddDeleteSpalte (5, 1);
                }
                if ((_nprod13 != null))
                {
                    _nprod13.AddDeleteSpalte (5, 1);
                }
                if ((_nprod14 != null))
                {
                    _nprod14.AddDeleteSpalte (5, 1);
                }
                if ((_nprod15 != null))
                {
                    _nprod15.AddDeleteSpalte (5, 1);
                }
                if ((_nprod16 != null))
                {
                    _nprod16.AddDeleteSpalte (5, 1);
                }
                if ((_nprod17 != null))
                {
                    _nprod17.AddDeleteSpalte (5, 1);
                }
                if ((_nprod18 != null))
                {
                    _nprod18.AddDeleteSpalte (5, 1);
                }
                if ((_nprod19 != null))
                {
                    _nprod19.AddDeleteSpalte (5, 1);
                }
                if ((_nprod20 != null))
                {
                    _nprod20.AddDeleteSpalte (5, 1);
                }
                if ((_nprod21 != null))
                {
                    _nprod21.AddDeleteSpalte (5, 1);
                }
                if ((_nprod22 != null))
                {
                    _nprod22.AddDeleteSpalte (5, 1);
                }
                if ((_nprod23 != null))
                {
                    _nprod23.AddDeleteSpalte (5, 1);
                }
                _tab.AddDeleteSpalte (5, 1);
            }
            // Column 4 goes when _s3Used is still false. This is always the case when there is no
            // second person, because only the second-person branch and second-person rows can set
            // that flag.
            if (!_s3Used)
            {
                _var.AddDeleteSpalte (4, 1);
                _var2.AddDeleteSpalte (4, 1);
                if ((_nprod1 != null))
                {
                    _nprod1.AddDeleteSpalte (4, 1);
                }
                if ((_nprod2 != null))
                {
                    _nprod2.AddDeleteSpalte (4, 1);
                }
                if ((_nprod3 != null))
                {
                    _nprod3.AddDeleteSpalte (4, 1);
                }
                if ((_nprod4 != null))
                {
                    _nprod4.AddDeleteSpalte (4, 1);
                }
                if ((_nprod5 != null))
                {
                    _nprod5.AddDeleteSpalte (4, 1);
                }
                if ((_nprod6 != null))
                {
                    _nprod6.AddDeleteSpalte (4, 1);
                }
                if ((_nprod7 != null))
                {
                    _nprod7.AddDeleteSpalte (4, 1);
                }
                if ((_nprod8 != null))
                {
                    _nprod8.AddDeleteSpalte (4, 1);
                }
                if ((_nprod9 != null))
                {
                    _nprod9.AddDeleteSpalte (4, 1);
                }
                if ((_nprod10 != null))
                {
                    _nprod10.AddDeleteSpalte (4, 1);
                }
                if ((_nprod11 != null))
                {
                    _nprod11.AddDeleteSpalte (4, 1);
                }
                if ((_nprod13 != null))
                {
                    _nprod13.AddDeleteSpalte (4, 1);
                }
                if ((_nprod14 != null))
                {
                    _nprod14.AddDeleteSpalte (4, 1);
                }
                if ((_nprod15 != null))
                {
                    _nprod15.AddDeleteSpalte (4, 1);
                }
                if ((_nprod16 != null))
                {
                    _nprod16.AddDeleteSpalte (4, 1);
                }
                if ((_nprod17 != null))
                {
                    _nprod17.AddDeleteSpalte (4, 1);
                }
                if ((_nprod18 != null))
                {
                    _nprod18.AddDeleteSpalte (4, 1);
                }
                if ((_nprod19 != null))
                {
                    _nprod19.AddDeleteSpalte (4, 1);
                }
                if ((_nprod20 != null))
                {
                    _nprod20.AddDeleteSpalte (4, 1);
                }
                if ((_nprod21 != null))
                {
                    _nprod21.AddDeleteSpalte (4, 1);
                }
                if ((_nprod22 != null))
                {
                    _nprod22.AddDeleteSpalte (4, 1);
                }
                if ((_nprod23 != null))
                {
                    _nprod23.AddDeleteSpalte (4, 1);
                }
                _tab.AddDeleteSpalte (4, 1);
            }
            // Column 3 (first person's surcharge) goes when _s1Used is still false, which includes
            // risk cases unless a supplementary row set the flag.
            if (!_s1Used)
            {
                _var.AddDeleteSpalte (3, 1);
                _var2.AddDeleteSpalte (3, 1);
                if ((_nprod1 != null))
                {
                    _nprod1.AddDeleteSpalte (3, 1);
                }
                if ((_nprod2 != null))
                {
                    _nprod2.AddDeleteSpalte (3, 1);
                }
                if ((_nprod3 != null))
                {
                    _nprod3.AddDeleteSpalte (3, 1);
                }
                if ((_nprod4 != null))
                {
                    _nprod4.AddDeleteSpalte (3, 1);
                }
                if ((_nprod5 != null))
                {
                    _nprod5.AddDeleteSpalte (3, 1);
                }
                if ((_nprod6 != null))
                {
                    _nprod6.AddDeleteSpalte (3, 1);
                }
                if ((_nprod7 != null))
                {
                    _nprod7.AddDeleteSpalte (3, 1);
                }
                if ((_nprod8 != null))
                {
                    _nprod8.AddDeleteSpalte (3, 1);
                }
                if ((_nprod9 != null))
                {
                    _nprod9.AddDeleteSpalte (3, 1);
                }
                if ((_nprod10 != null))
                {
                    _nprod10.AddDeleteSpalte (3, 1);
                }
                if ((_nprod11 != null))
                {
                    _nprod11.AddDeleteSpalte (3, 1);
                }
                if ((_nprod13 != null))
                {
                    _nprod13.AddDeleteSpalte (3, 1);
                }
                if ((_nprod14 != null))
                {
                    _nprod14.AddDeleteSpalte (3, 1);
                }
                if ((_nprod15 != null))
                {
                    _nprod15.AddDeleteSpalte (3, 1);
                }
                if ((_nprod16 != null))
                {
                    _nprod16.AddDeleteSpalte (3, 1);
                }
                if ((_nprod17 != null))
                {
                    _nprod17.AddDeleteSpalte (3, 1);
                }
                if ((_nprod18 != null))
                {
                    _nprod18.AddDeleteSpalte (3, 1);
                }
                if ((_nprod19 != null))
                {
                    _nprod19.AddDeleteSpalte (3, 1);
                }
                if ((_nprod20 != null))
                {
                    _nprod20.AddDeleteSpalte (3, 1);
                }
                if ((_nprod21 != null))
                {
                    _nprod21.AddDeleteSpalte (3, 1);
                }
                if ((_nprod22 != null))
                {
                    _nprod22.AddDeleteSpalte (3, 1);
                }
                if ((_nprod23 != null))
                {
                    _nprod23.AddDeleteSpalte (3, 1);
                }
                _tab.AddDeleteSpalte (3, 1);
            }
            // Column 1 is deleted for single payment regardless of the flags. This test reads the
            // main insurance's payment mode, while the Netto check above reads the product's.
            if ((_hv.GetZahlweise () == DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6))
            {
                // 2. Spalte löschen
                _var.AddDeleteSpalte (1, 1);
                _var2.AddDeleteSpalte (1, 1);
                if ((_nprod1 != null))
                {
                    _nprod1.AddDeleteSpalte (1, 1);
                }
                if ((_nprod2 != null))
                {
                    _nprod2.AddDeleteSpalte (1, 1);
                }
                if ((_nprod3 != null))
                {
                    _nprod3.AddDeleteSpalte (1, 1);
                }
                if ((_nprod4 != null))
                {
                    _nprod4.AddDeleteSpalte (1, 1);
                }
                if ((_nprod5 != null))
                {
                    _nprod5.AddDeleteSpalte (1, 1);
                }
                if ((_nprod6 != null))
                {
                    _nprod6.AddDeleteSpalte (1, 1);
                }
                if ((_nprod7 != null))
                {
                    _nprod7.AddDeleteSpalte (1, 1);
                }
                if ((_nprod8 != null))
                {
                    _nprod8.AddDeleteSpalte (1, 1);
                }
                if ((_nprod9 != null))
                {
                    _nprod9.AddDeleteSpalte (1, 1);
                }
                if ((_nprod10 != null))
                {
                    _nprod10.AddDeleteSpalte (1, 1);
                }
                if ((_nprod11 != null))
                {
                    _nprod11.AddDeleteSpalte (1, 1);
                }
                if ((_nprod13 != null))
                {
                    _nprod13.AddDeleteSpalte (1, 1);
                }
                if ((_nprod14 != null))
                {
                    _nprod14.AddDeleteSpalte (1, 1);
                }
                if ((_nprod15 != null))
                {
                    _nprod15.AddDeleteSpalte (1, 1);
                }
                if ((_nprod16 != null))
                {
                    _nprod16.AddDeleteSpalte (1, 1);
                }
                if ((_nprod17 != null))
                {
                    _nprod17.AddDeleteSpalte (1, 1);
                }
                if ((_nprod18 != null))
                {
                    _nprod18.AddDeleteSpalte (1, 1);
                }
                if ((_nprod19 != null))
                {
                    _nprod19.AddDeleteSpalte (1, 1);
                }
                if ((_nprod20 != null))
                {
                    _nprod20.AddDeleteSpalte (1, 1);
                }
                if ((_nprod21 != null))
                {
                    _nprod21.AddDeleteSpalte (1, 1);
                }
                if ((_nprod22 != null))
                {
                    _nprod22.AddDeleteSpalte (1, 1);
                }
                if ((_nprod23 != null))
                {
                    _nprod23.AddDeleteSpalte (1, 1);
                }
                _tab.AddDeleteSpalte (1, 1);
            }
            // Final setup of each block: column 0 gets the computed width, SpaltenSetzen is
            // switched on and _kopf is attached when present.
            _var.AddListSpaltenBreite (0, _gLaenge);
            _var.SpaltenSetzen = true;
            if ((_kopf != null))
            {
                _var.TabellenKopf = _kopf;
            }
            // _var is appended first, matching its ErsterBausteinInGruppe flag, and the main row
            // follows.
            m_variantenListe.Add (_var);
            _var2.AddListSpaltenBreite (0, _gLaenge);
            _var2.SpaltenSetzen = true;
            if ((_kopf != null))
            {
                _var2.TabellenKopf = _kopf;
            }
            m_variantenListe.Add (_var2);
            // Null slots are skipped, so only coverages that exist produce rows. They are appended
            // as first-person slots 1 to 11, then second-person slots 13 to 23.
            if ((_nprod1 != null))
            {
                _nprod1.AddListSpaltenBreite (0, _gLaenge);
                _nprod1.SpaltenSetzen = true;
                if ((_kopf != null))
                {
                    _nprod1.TabellenKopf = _kopf;
                }
                m_variantenListe.Add (_nprod1);
            }
            if ((_nprod2 != null))
            {
                _nprod2.AddListSpaltenBreite (0, _gLaenge);
                _nprod2.SpaltenSetzen = true;
                if ((_kopf != null))
                {
                    _nprod2.TabellenKopf = _kopf;
                }
                m_variantenListe.Add (_nprod2);
            }
            if ((_nprod3 != null))
            {
                _nprod3.AddListSpaltenBreite (0, _gLaenge);
                _nprod3.SpaltenSetzen = true;
                if ((_kopf != null))
                {
                    _nprod3.TabellenKopf = _kopf;
                }
                m_variantenListe.Add (_nprod3);
            }
            if ((_nprod4 != null))
            {
                _nprod4.AddListSpaltenBreite (0, _gLaenge);
                _nprod4.SpaltenSetzen = true;
                if ((_kopf != null))
                {
                    _nprod4.TabellenKopf = _kopf;
                }
                m_variantenListe.Add (_nprod4);
            }
            if ((_nprod5 != null))
            {
                _nprod5.AddListSpaltenBreite (0, _gLaenge);
                _nprod5.SpaltenSetzen = true;
                if ((_kopf != null))
                {
                    _nprod5.TabellenKopf = _kopf;
                }
                m_variantenListe.Add (_nprod5);
            }
            if ((_nprod6 != null))
            {
                _nprod6.AddListSpaltenBreite (0, _gLaenge);
                _nprod6.SpaltenSetzen = true;
                if ((_kopf != null))
                {
                    _nprod6.TabellenKopf = _kopf;
                }
                m_variantenListe.Add (_nprod6);
            }
            if ((_nprod7 != null))
            {
                _nprod7.AddListSpaltenBreite (0, _gLaenge);
                _nprod7.SpaltenSetzen = true;
                if ((_kopf != null))
                {
                    _nprod7.TabellenKopf = _kopf;
                }
                m_variantenListe.Add (_nprod7);
            }
            if ((_nprod8 != null))
            {
                _nprod8.AddListSpaltenBreite (0, _gLaenge);
                _nprod8.SpaltenSetzen = true;
                if ((_kopf != null))
                {
                    _nprod8.TabellenKopf = _kopf;
                }
                m_variantenListe.Add (_nprod8);
            }
            if ((_nprod9 != null))
            {
                _nprod9.AddListSpaltenBreite (0, _gLaenge);
                _nprod9.SpaltenSetzen = true;
                if ((_kopf != null))
                {
                    _nprod9.TabellenKopf = _kopf;
                }
                m_variantenListe.Add (_nprod9);
            }
            if ((_nprod10 != null))
            {
                _nprod10.AddListSpaltenBreite (0, _gLaenge);
                _nprod10.SpaltenSetzen = true;
                if ((_kopf != null))
                {
                    _nprod10.TabellenKopf = _kopf;
                }
                m_variantenListe.Add (_nprod10);
            }
            if ((_nprod11 != null))
            {
                _nprod11.AddListSpaltenBreite (0, _gLaenge);
                _nprod11.SpaltenSetzen = true;
                if ((_kopf != null))
                {
                    _nprod11.TabellenKopf = _kopf;
                }
                m_variantenListe.Add (_nprod11);
            }
            // Second-person rows start here and are appended after all first-person rows.
            if ((_nprod13 != null))
            {
                _nprod13.AddListSpaltenBreite (0, _gLaenge);
                _nprod13.SpaltenSetzen = true;
                if ((_kopf != null))
                {
                    _nprod13.TabellenKopf = _kopf;
                }
                m_variantenListe.Add (_nprod13);
            }
            if ((_nprod14 != null))
            {
                _nprod14.AddListSpaltenBreite (0, _gLaenge);
                _nprod14.SpaltenSetzen = true;
                if ((_kopf != null))
                {
                    _nprod14.TabellenKopf = _kopf;
                }
                m_variantenListe.Add (_nprod14);
            }
            if ((_nprod15 != null))
            {
                _nprod15.AddListSpaltenBreite (0, _gLaenge);
                _nprod15.SpaltenSetzen = true;
                if ((_kopf != null))
                {
                    _nprod15.TabellenKopf = _kopf;
                }
                m_variantenListe.Add (_nprod15);
            }
            if ((_nprod16 != null))
            {
                _nprod16.AddListSpaltenBreite (0, _gLaenge);
                _nprod16.SpaltenSetzen = true;
                if ((_kopf != null))
                {
                    _nprod16.TabellenKopf = _kopf;
                }
                m_variantenListe.Add (_nprod16);
            }
            if ((_nprod17 != null))
            {
                _nprod17.AddListSpaltenBreite (0, _gLaenge);
                _nprod17.SpaltenSetzen = true;
                if ((_kopf != null))
                {
                    _nprod17.TabellenKopf = _kopf;
                }
                m_variantenListe.Add (_nprod17);
            }
            if ((_nprod18 != null))
            {
                _nprod18.AddListSpaltenBreite (0, _gLaenge);
                _nprod18.SpaltenSetzen = true;
                if ((_kopf != null))
                {
                    _nprod18.TabellenKopf = _kopf;
                }
                m_variantenListe.Add (_nprod18);
            }
            if ((_nprod19 != null))
            {
                _nprod19.AddListSpaltenBreite (0, _gLaenge);
                _nprod19.SpaltenSetzen = true;
                if ((_kopf != null))
                {
                    _nprod19.TabellenKopf = _kopf;
                }
                m_variantenListe.Add (_nprod19);
            }
            if ((_nprod20 != null))
            {
                _nprod20.AddListSpaltenBreite (0, _gLaenge);
                _nprod20.SpaltenSetzen = true;
                if ((_kopf != null))
                {
                    _nprod20.TabellenKopf = _kopf;
                }
                m_variantenListe.Add (_nprod20);
            }
            if ((_nprod21 != null))
            {
                _nprod21.AddListSpaltenBreite (0, _gLaenge);
                _nprod21.SpaltenSetzen = true;
                if ((_kopf != null))
                {
                    _nprod21.TabellenKopf = _kopf;
                }
                m_variantenListe.Add (_nprod21);
            }
            if ((_nprod22 != null))
            {
                _nprod22.AddListSpaltenBreite (0, _gLaenge);
                _nprod22.SpaltenSetzen = true;
                if ((_kopf != null))
                {
                    _nprod22.TabellenKopf = _kopf;
                }
                m_variantenListe.Add (_nprod22);
            }
            if ((_nprod23 != null))
            {
                _nprod23.AddListSpaltenBreite (0, _gLaenge);
                _nprod23.SpaltenSetzen = true;
                if ((_kopf != null))
                {
                    _nprod23.TabellenKopf = _kopf;
                }
                m_variantenListe.Add (_nprod23);
            }
            // The table is not appended to m_variantenListe itself; it reaches the output only as
            // a group element of _grp, but it still gets the same width for column 0.
            _tab.AddListSpaltenBreite (0, _gLaenge);
            _tab.SpaltenSetzen = true;
            if ((_kopf != null))
            {
                _grp.TabellenKopf = _kopf;
            }
            // The footer is attached only to the closing group, never to the single rows.
            if ((_fuss != null))
            {
                _grp.FussBaustein = _fuss;
            }
            // _grp is appended last, matching its LetzterBausteinInGruppe flag, so it closes the
            // group after all rows.
            m_variantenListe.Add (_grp);
        }
    }
    #endregion
}
