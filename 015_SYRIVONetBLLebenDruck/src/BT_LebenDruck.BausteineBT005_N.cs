/*
 * Selects and fills print blocks for an insurance document. Each LiefereBaustein method inspects
 * the product, its main insurance element, its riders or the TAA health and accident products,
 * picks a block variant or none, sets its report variant number and spacing, fills named text
 * variables and appends the block to m_variantenListe. Nothing is returned: the shared list is the
 * only output, and its order follows the order of the calls. LiefereBaustein_BT105_N001 calls the
 * Z2 and Z3 methods between its own two blocks. Amounts become strings with an EUR suffix, and
 * missing values print as the placeholder <nicht vorhanden>.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region für alle Schreiben BT005_

        /// <summary>
        /// Picks one cover variant, but only when the product is Ibu, Sgu, Sbu or SbuP; otherwise
        /// buV stays null and nothing is added. The else-if chain is first-match-wins, so
        /// reordering changes output. For example, a Comfort main element with both _ubuz and _tg6
        /// gets 5_N4.21 even when SchnellHilfeJn is true, and only without _ubuz can it fall
        /// through to 5_N4.1. When _fuss is given, it is attached as the footer of the chosen
        /// group.
        /// </summary>
        public void LiefereBaustein_BT005_N4(BT_Produkt _prod, SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung _ubuz, SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt _unfall,
            SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif _tg6, BT_DruckInfo _fuss)
        {
            BT_DruckInfoGruppen buV = null;
            BT_Elementarprodukt _hvElem = _prod.GetHauptVersicherung();

            if (_prod.IstIbu() || _prod.IstSgu() || _prod.IstSbu() || _prod.IstSbuP())
            {
                // BSBU products skip all main-element checks; only whether _tg6 is present decides
                // between the two variants.
                if (_prod.IstBSBU())
                {
                    if (_tg6 != null)
                    {
                        buV = new BT_DruckInfoGruppen("5_N4.9");
                        buV.VariantenNrInReport = 5808;
                        buV.Abstand = BT_BausteinAbstand.VierundhalbZeilen;
                    }
                    else
                    {
                        buV = new BT_DruckInfoGruppen("5_N4.12");
                        buV.VariantenNrInReport = 5811;
                        buV.Abstand = BT_BausteinAbstand.VierundhalbZeilen;
                    }
                }
                else if (_hvElem.IstPremiumBU())
                {
                    // Premium BU is tested before the SbuS/IbuS checks and before every rider
                    // combination, so it wins regardless of _ubuz or _tg6.
                    buV = new BT_DruckInfoGruppen("5_N4.18");
                    buV.VariantenNrInReport = 5817;
                    buV.Abstand = BT_BausteinAbstand.VierundhalbZeilen;
                }
                else if (_hvElem.IstSbuS() || _hvElem.IstIbuS())
                {
                    buV = new BT_DruckInfoGruppen("5_N4.2");
                    buV.VariantenNrInReport = 5801;
                    buV.Abstand = BT_BausteinAbstand.VierundhalbZeilen;
                }
                else if (_hvElem.HatGarantierteRentensteigerung() && _prod.SchnellHilfeJn(insuredPerson))
                {
                    // Guaranteed pension increase plus SchnellHilfe is tested before the Comfort
                    // branches, so an element with both features lands here, not in a Comfort
                    // variant.
                    buV = new BT_DruckInfoGruppen("5_N4.4");
                    buV.VariantenNrInReport = 5803;
                    buV.Abstand = BT_BausteinAbstand.VierundhalbZeilen;
                }
                else if (_hvElem.IstComfortBU() && _ubuz != null && _tg6 != null)
                {
                    buV = new BT_DruckInfoGruppen("5_N4.21");
                    buV.VariantenNrInReport = 5820;
                    buV.Abstand = BT_BausteinAbstand.VierundhalbZeilen;
                }
                else if (_hvElem.IstSbu() && _ubuz != null)
                {
                    // Reached only when the Comfort-with-_ubuz-and-_tg6 case above did not match;
                    // an Sbu main element with _ubuz gets this variant whether or not _tg6 is set.
                    buV = new BT_DruckInfoGruppen("5_N4.20");
                    buV.VariantenNrInReport = 5819;
                    buV.Abstand = BT_BausteinAbstand.VierundhalbZeilen;
                }
                else if (_hvElem.IstComfortBU() && _prod.SchnellHilfeJn(insuredPerson) && _tg6 != null)
                {
                    buV = new BT_DruckInfoGruppen("5_N4.1");
                    buV.VariantenNrInReport = 5800;
                    buV.Abstand = BT_BausteinAbstand.VierundhalbZeilen;
                }
                else if (_hvElem.IstComfortBU() && _prod.SchnellHilfeJn(insuredPerson))
                {
                    // Comfort with SchnellHilfe but without _tg6, since that combination was
                    // caught by the branch just above.
                    buV = new BT_DruckInfoGruppen("5_N4.10");
                    buV.VariantenNrInReport = 5809;
                    buV.Abstand = BT_BausteinAbstand.VierundhalbZeilen;
                }
                else if ((_prod.IstEinsteigerBU() || _hvElem.IstComfortBU()) && _tg6 != null)
                {
                    // Comfort elements arrive here only without SchnellHilfe; Einsteiger products
                    // arrive whenever _tg6 is present and no earlier branch matched.
                    buV = new BT_DruckInfoGruppen("5_N4.5");
                    buV.VariantenNrInReport = 5804;
                    buV.Abstand = BT_BausteinAbstand.VierundhalbZeilen;
                }
                else
                {
                    // Fallback for every remaining product of the four outer types, e.g. an
                    // Einsteiger product without _tg6.
                    buV = new BT_DruckInfoGruppen("5_N4.11");
                    buV.VariantenNrInReport = 5810;
                    buV.Abstand = BT_BausteinAbstand.VierundhalbZeilen;
                }
            }
            // The shared settings are applied once here to whichever variant was chosen, so each
            // branch only sets name, variant number and spacing.
            if (buV != null)
            {
                buV.ElmevexName = "Absicherung.elmevex";

                if (_fuss != null)
                    buV.FussBaustein = _fuss;

                m_variantenListe.Add(buV);
            }
        }

        /// <summary>
        /// Adds the accident-supplement block only when TAA returns an accident supplement product
        /// with at least one elementary product. The first elementary product supplies the
        /// personal-injury coverage sum, printed as GSumme without decimals and with an EUR suffix.
        /// </summary>
        public void LiefereBaustein_BT105_N_Z1()
        {


            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt _sachElement = null;            

            if (TAA.GetUnfallZusatzProdukt() != null)
            {
                BT_SUHVersicherung _sach;
                _sach = TAA.GetUnfallZusatzProdukt();
                if (_sach != null)
                    _sachElement = _sach.Elementarprodukt.FirstOrDefault();
            }

            if (_sachElement != null)
            {
                BT_DruckInfo bd = new BT_DruckInfo("105_N.Z1");
                bd.VariantenNrInReport = 11020;
                bd.Abstand = BT_BausteinAbstand.FuenfZeilen;
                bd.VariablenListe.Add(new BT_DruckVarWert("GSumme", _sachElement.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenschaden).ToString("N0") + " EUR"));

                m_variantenListe.Add(bd);
            }

        }

        /// <summary>
        /// Adds a payment-duration block when premiums stop before the main insurance expires. The
        /// end is the main element's start plus the first premium entry's LaufzeitJahre and
        /// LaufzeitMonate. For example, a start of 01.04.2020 with 20 years and 6 months gives
        /// 01.10.2040, printed as BZDEnde together with the insured person's age at that date.
        /// </summary>
        public void LiefereBaustein_BT005_N_Z2(BT_Produkt _prod)
        {
            // Hole HauptVersicherung
            BT_Elementarprodukt _hvElement = _prod.GetHauptVersicherung();

            // VersichertenBerufstätigkeit
            BT_Person _vbt = _prod.GetVersichertePersonHV(PartnerListe);


            // Zahlungsdauer Baustein
            if (_prod.Beitrag.Count > 0)
            {
                BT_Beitrag _beitrag = _prod.Beitrag[0];
                DateTime? hvEnde = null;
                // Without a year count no end is computed and nothing is added; a missing month
                // count counts as 0. The main element's Beginn_DateTime must have a value, because
                // .Value is read.
                if (_beitrag.Dauer != null && _beitrag.Dauer.LaufzeitJahre != null)
                {
                    hvEnde = _hvElement.Beginn_DateTime.Value.AddYears(_beitrag.Dauer.LaufzeitJahre != null ? _beitrag.Dauer.LaufzeitJahre.GetValueOrDefault() : 0).AddMonths(_beitrag.Dauer.LaufzeitMonate != null ? _beitrag.Dauer.LaufzeitMonate.GetValueOrDefault() : 0);

                    // This is a lifted nullable comparison: if Ablauf_DateTime is null the result
                    // is false and no block is added. An end equal to the expiry also adds
                    // nothing.
                    if (hvEnde < _hvElement.Ablauf_DateTime)
                    {
                        // Single-payment contracts (Einmalig_6) get no payment-duration block.
                        if (_prod.GewuenschteZahlungsweise == null || _prod.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
                        {
                            BT_DruckInfo bd = new BT_DruckInfo("5_N.Z2.1");
                            bd.VariantenNrInReport = 5900;
                            bd.Abstand = BT_BausteinAbstand.FuenfZeilen;
                            bd.VariablenListe.Add(new BT_DruckVarWert("EndalterBZD", _vbt.Lebensalter(hvEnde).ToString()));
                            bd.VariablenListe.Add(new BT_DruckVarWert("BZDEnde", hvEnde.Value.ToString("dd.MM.yyyy")));

                            m_variantenListe.Add(bd);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same calculation as Z2, but for the accident pension rider returned by GetUnfallrenteUR
        /// for insuredPerson. The rider's premium duration is added to the main element's start,
        /// compared with the main element's expiry and printed as block 5_N.Z3.1.
        /// </summary>
        public void LiefereBaustein_BT005_N_Z3(BT_Produkt _prod)
        {
            // VersichertenBerufstätigkeit
            BT_Person _vbt = _prod.GetVersichertePersonHV(PartnerListe);

            // Hole HauptVersicherung
            BT_Elementarprodukt _hvElement = _prod.GetHauptVersicherung();
            BT_ArbeitskraftAbsicherung _unfall = null;
            // A null lookup result leaves _unfall null, and the method then adds nothing.
            if (_prod.GetUnfallrenteUR(insuredPerson) != null) _unfall = _prod.GetUnfallrenteUR(insuredPerson);
            // Zahlungsdauer Baustein

            if (_unfall != null && _unfall.Beitrag.Count > 0)
            {
                // Only the first contribution entry of the accident rider is read; without one no
                // block is added.
                BT_Beitrag _beitrag = _unfall.Beitrag[0];
                DateTime? urEnde = null;
                if (_beitrag.Dauer != null && _beitrag.Dauer.LaufzeitJahre != null)
                {
                    urEnde = _hvElement.Beginn_DateTime.Value.AddYears(_beitrag.Dauer.LaufzeitJahre != null ? _beitrag.Dauer.LaufzeitJahre.GetValueOrDefault() : 0).AddMonths(_beitrag.Dauer.LaufzeitMonate != null ? _beitrag.Dauer.LaufzeitMonate.GetValueOrDefault() : 0);

                    if (urEnde < _hvElement.Ablauf_DateTime)
                    {
                        if (_prod.GewuenschteZahlungsweise == null || _prod.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
                        {
                            BT_DruckInfo bd = new BT_DruckInfo("5_N.Z3.1");
                            bd.VariantenNrInReport = 5910;
                            bd.Abstand = BT_BausteinAbstand.FuenfZeilen;
                            bd.VariablenListe.Add(new BT_DruckVarWert("EndalterBZD", _vbt.Lebensalter(urEnde).ToString()));
                            bd.VariablenListe.Add(new BT_DruckVarWert("BZDEnde", urEnde.Value.ToString("dd.MM.yyyy")));

                            m_variantenListe.Add(bd);
                        }
                    }
                }
            }



        }

        /// <summary>
        /// Adds at most one SchnellHilfe block for _vp. An SH rider takes precedence, and the SHR
        /// rider is used only when no SH rider exists.
        /// </summary>
        public void LiefereBaustein_BT005_N_Z4(BT_Produkt _prod, BT_Person _vp)
        {
            BT_ArbeitskraftAbsicherung _shUr = null;
            if (_prod.GetSchnellHilfeSH(_vp) != null) _shUr = _prod.GetSchnellHilfeSH(_vp);
            BT_ArbeitskraftAbsicherung _shrUr = null;
            if (_prod.GetSchnellHilfeRenteSHR(_vp) != null) _shrUr = _prod.GetSchnellHilfeRenteSHR(_vp);
            if (_shUr != null)
            {
                BT_DruckInfo bd = new BT_DruckInfo("5_N.Z4.1");
                bd.VariantenNrInReport = 5920;
                bd.Abstand = BT_BausteinAbstand.FuenfZeilen;
                // Only the first Sofortleistung entry is read. Its value is rounded to two
                // decimals and then formatted with N0, so 5000.40 prints as 5000 with the
                // culture's group separator and no decimals.
                BT_VersicherungssummeOderLeistung _sofort = _shUr.VersicherungssummeOderLeistung.Where(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung).FirstOrDefault();

                if (_sofort != null && _sofort.Wert != null)
                {
                    bd.VariablenListe.Add(new BT_DruckVarWert("SH", Math.Round(_sofort.Wert.Value, 2).ToString("N0") + " EUR"));
                }
                else
                    bd.VariablenListe.Add(new BT_DruckVarWert("SH", "<nicht vorhanden>"));


                m_variantenListe.Add(bd);
            }
            else if (_shrUr != null)
            {
                BT_DruckInfo bd = new BT_DruckInfo("5_N.Z4.2");
                bd.VariantenNrInReport = 5921;
                bd.Abstand = BT_BausteinAbstand.FuenfZeilen;
                // The SHR amount must be a guaranteed pension in currency units paid monthly. If
                // no entry meets every condition, the placeholder is printed. Unlike SH, the
                // amount keeps two decimals (N2).
                BT_VersicherungssummeOderLeistung _shr = _shrUr.VersicherungssummeOderLeistung.Where(_p => _p.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente && _p.Wert != null &&
                                                                                                _p.Werteinheit.Value == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20 && _p.Auszahlungsweise != null && _p.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8).FirstOrDefault();                

                if (_shr != null && _shr.Wert != null)
                {
                    bd.VariablenListe.Add(new BT_DruckVarWert("SH", _shr.Wert.Value.ToString("N2") + " EUR"));
                }
                else
                    bd.VariablenListe.Add(new BT_DruckVarWert("SH", "<nicht vorhanden>"));

                m_variantenListe.Add(bd);
            }

        }

        /// <summary>
        /// Looks up the accident pension rider for _vp through _hvProd and adds block 5_N.Z5.1 only
        /// when such a rider exists.
        /// </summary>
        public void LiefereBaustein_BT005_N_Z5(BT_Produkt _prod, BT_Person _vp)
        {
            BT_ArbeitskraftAbsicherung _urProd = null;
            if (_hvProd.GetUnfallrenteUR(_vp) != null) _urProd = _hvProd.GetUnfallrenteUR(_vp);

            if (_urProd != null)
            {
                BT_DruckInfo bd = new BT_DruckInfo("5_N.Z5.1");
                bd.VariantenNrInReport = 5930;
                bd.Abstand = BT_BausteinAbstand.FuenfZeilen;
                // The monthly guaranteed pension is rounded to two decimals; zero or less prints
                // the placeholder instead of an amount.
                decimal _unfallUntauglich = Math.Round(_urProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8), 2);

                if (_unfallUntauglich > 0)
                {
                    bd.VariablenListe.Add(new BT_DruckVarWert("UBUZ", _unfallUntauglich.ToString("N2") + " EUR"));
                }
                else
                {
                    bd.VariablenListe.Add(new BT_DruckVarWert("UBUZ", "<nicht vorhanden>"));
                }

                // The protection value comes from WertDerAbsicherungFuerEp and is printed without
                // decimals.
                bd.VariablenListe.Add(new BT_DruckVarWert("AbsicherungUR", WertDerAbsicherungFuerEp(_urProd).ToString("N0") + " EUR"));

                m_variantenListe.Add(bd);
            }
        }

        /// <summary>
        /// Prints the daily sickness benefit of one tariff from the TAA health product. When
        /// several are present the priority is TA6, then TS6, then TG6, so a product holding TS6
        /// and TG6 prints the TS6 amount.
        /// </summary>
        public void LiefereBaustein_BT005_N_Z7()
        {
            BT_Tarif _krTGFehler = null;
            BT_Tarif _krTGOhne = null;
            BT_Tarif _krTGMit = null;

            if (TAA.GetKrankenProdukt() != null)
            {
                // For each tariff ID only the first matching tariff is kept.
                _krTGOhne = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TA6").FirstOrDefault();
                _krTGFehler = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TS6").FirstOrDefault();
                _krTGMit = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TG6").FirstOrDefault();
            }

            BT_Tarif _krTG = null;

            if (_krTGOhne != null)
                _krTG = _krTGOhne;
            else if (_krTGFehler != null)
                _krTG = _krTGFehler;
            else if (_krTGMit != null)
                _krTG = _krTGMit;

            // Without a health product, or without any of the three tariffs, no block is added.
            if (_krTG != null)
            {
                BT_DruckInfo buV;

                buV = new BT_DruckInfo("5_N.Z7.1");
                buV.VariantenNrInReport = 5950;
                buV.Abstand = BT_BausteinAbstand.FuenfZeilen;
                buV.VariablenListe.Add(new BT_DruckVarWert("TG6", _krTG.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld).ToString("N0") + " EUR"));

                m_variantenListe.Add(buV);
            }
        }

        /// <summary>
        /// Only Einsteiger products get a dynamic-increase block. DynamikHochrechung wins over
        /// HatDynamik, and without either no block is added.
        /// </summary>
        public void LiefereBaustein_BT005_N_Z8(BT_Produkt _prod)
        {
            if (!_prod.IstEinsteigerBU()) return;

            // Hole HauptVersicherung
            BT_Elementarprodukt _hvElement = _prod.GetHauptVersicherung();

            BT_DruckInfo bd = null;
            if (_hvElement.DynamikHochrechung())
            {
                bd = new BT_DruckInfo("5_N.Z8.1");
                bd.VariantenNrInReport = 5960;
                bd.Abstand = BT_BausteinAbstand.VierundhalbZeilen;
                
            }
            else if (_hvElement.HatDynamik())
            {
                bd = new BT_DruckInfo("5_N.Z8.2");
                bd.VariantenNrInReport = 5961;
                bd.Abstand = BT_BausteinAbstand.VierundhalbZeilen;
            }
           
            if (bd != null)
            {
                // Both variants share these variables: the monthly guaranteed pension with two
                // decimals and the gross premium for the chosen payment mode.
                bd.VariablenListe.Add(new BT_DruckVarWert("GarRente", _hvElement.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8).ToString("N2") + " EUR"));
                bd.VariablenListe.Add(new BT_DruckVarWert("Beitrag", BeitragBruttoGemaessZahlweise(_prod, 9)));
                // The EUR variable finishes a sentence. With a premium deduction it appends the
                // net premium for the GarantierZuSchaetzen scenario; otherwise it just closes with
                // "EUR.".
                if (_hvElement.HatBeitragsabzug())
                {
                    bd.VariablenListe.Add(new BT_DruckVarWert("EUR", "EUR und der zu zahlende Beitrag auf " + BeitragNettoGemaessZahlweise(_prod,BT_ST_Szenario.GarantierZuSchaetzen, 9) + " EUR."));
                }
                else
                {
                    bd.VariablenListe.Add(new BT_DruckVarWert("EUR", "EUR."));
                }
                
     
                m_variantenListe.Add(bd);
            }
        }

        #endregion

        #region 105_

        // BAUSTEININFO
        public void LiefereBaustein_BT105_N000()
        {
            // Fixed block with no variables and no spacing before it.
            BT_DruckInfo bd = new BT_DruckInfo("105_N000");
            bd.VariantenNrInReport = 11000;
            bd.Abstand = BT_BausteinAbstand.KeinAbstand;

            m_variantenListe.Add(bd);
        }
        
        /// <summary>
        /// Builds the personal data in two blocks: N001a holds name, dates and age, and N001b holds
        /// the occupation. Z2 and Z3 are called in between, so any payment-duration blocks sit
        /// between the two in m_variantenListe.
        /// </summary>
        public void LiefereBaustein_BT105_N001(BT_Produkt _prod)
        {
            // Hole HauptVersicherung
            BT_Elementarprodukt _hvElement = _prod.GetHauptVersicherung();
            // VersichertenBerufstätigkeit
            BT_Person _vbt = _prod.GetVersichertePersonHV(PartnerListe);


            BT_DruckInfo bd;
            bd = new BT_DruckInfo("105_N001a");
            bd.VariantenNrInReport = 11010;

            List<BT_DruckVarWert> _musterListe = new List<BT_DruckVarWert>();
            _musterListe.Add(new BT_DruckVarWert("Welcher", LiefereTextFuerWenDaten(_vbt)));
            _musterListe.Add(new BT_DruckVarWert("VP", _vbt.NamensString(true)));
            // A missing birth date prints as an empty string, while missing start or end dates
            // print the placeholder.
            if (_vbt.Geburtsdatum_DateTime.HasValue)
                _musterListe.Add(new BT_DruckVarWert("Gebdat", _vbt.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));      // für VP
            else
                _musterListe.Add(new BT_DruckVarWert("Gebdat", ""));
            _musterListe.Add(_hvElement.Beginn_DateTime.HasValue ? new BT_DruckVarWert("VBeginn", _hvElement.Beginn_DateTime.Value.ToString("dd.MM.yyyy")) : new BT_DruckVarWert("VBeginn", "<nicht vorhanden>"));      //Versicherungsbeginn
            _musterListe.Add(_hvElement.Ablauf_DateTime.HasValue ? new BT_DruckVarWert("VEnde", _hvElement.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")) : new BT_DruckVarWert("VEnde", "<nicht vorhanden>"));      //Versicherungsende
            // Lebensalter receives the nullable expiry date as it is, also when Ablauf_DateTime
            // has no value.
            _musterListe.Add(new BT_DruckVarWert("Endalt", _vbt.Lebensalter(_hvElement.Ablauf_DateTime).ToString()));      // Endalter/ Endalter_dateTime

            // The whole list replaces VariablenListe; N001a gets no explicit Abstand.
            bd.VariablenListe = _musterListe;

            m_variantenListe.Add(bd);

            LiefereBaustein_BT005_N_Z2(_prod);
            LiefereBaustein_BT005_N_Z3(_prod);

            // bd is reused for the second block; the first block is already in the list.
            bd = new BT_DruckInfo("105_N001b");
            bd.VariantenNrInReport = 11011;
            bd.Abstand = BT_BausteinAbstand.FuenfZeilen;

            // Without occupation data the Beruf variable is an empty string.
            string _berufInd = "";
            if (_vbt.Berufstaetigkeit != null && _vbt.Berufstaetigkeit.Beruf != null)
                _berufInd = _vbt.Berufstaetigkeit.Beruf;
            bd.VariablenListe.Add(new BT_DruckVarWert("Beruf", _berufInd));

            m_variantenListe.Add(bd);

        }
      
        #endregion

    }
}
