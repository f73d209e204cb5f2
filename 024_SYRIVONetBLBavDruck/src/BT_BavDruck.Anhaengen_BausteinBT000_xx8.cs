/*
 * Adds the xx8 to xx12 building blocks of a company pension printout to the shared
 * m_variantenListe, and supplies the text fragments that fill template variables. Each Anhaengen
 * method tests the product or a BT_PzuDruckHelper built from TAA. It then builds a BT_DruckInfo,
 * or a group with an optional line chart, and appends it, so the order of calls sets the order in
 * the list. The LiefereVariable methods return a sentence fragment, usually with a leading space,
 * or an empty string when the data is missing, so a template can splice them in unchanged.
 */
#region Using...
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;

using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenDruck;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BavBasis.Auswahllisten;

using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Schnittstelle;
#endregion


namespace SYRIVO.Net.BL.BavDruck
{
    /// <summary>
    /// BavDruck Logik
    /// </summary>
    public partial class BT_BavDruck : BT_BavBasis
    {
        // *********************************************************
        /// <summary>
        ///  хх8:  § 235 EStG
        /// </summary>
        private void Anhaengen_BausteinBT000_xx8(BT_Produkt _prod)
        {
            // A fresh helper is built from TAA on each call; its invalidity and death benefit data
            // drive both the checks and the chart below.
            BT_PzuDruckHelper _index = new BT_PzuDruckHelper(TAA);

            BT_InvalidenVersorgung _inv = _index.InvalidenVersorgung;
            // With no invalidity provision, or one paid as an ongoing annuity, block xx8 is left
            // out entirely.
            if (_inv == null)
                return;
            if (_inv.Auszahlungsweise == BT_ST_Zahlungsweise.Laufend)
                return;

            // прверим графики на объем, надеюсь в значения попадают только эффективный варианты
            bool _ok = false;
            // The chart is shown only when the invalidity series has more than 9 points and at
            // least one point has Zusage or Leistung above 2. For example, 10 points that are all
            // zero leave _ok false and nothing is added.
            List<BT_GrafikwertPensionszusage> _lstInv = _index.GetLeistungenInvalide();
            if (_lstInv != null && _lstInv.Count > 9)
            {
                for (int _i = 0; _i < _lstInv.Count(); _i++)
                {
                    if (_lstInv[_i].Zusage > 2 || _lstInv[_i].Leistung > 2)
                        _ok = true;
                }
            }
            if (!_ok)
                return;

            BT_Elementarprodukt _zuVs = _prod.GetHauptVersicherung();

            // grag
            BT_DruckInfoGruppen _gd1 = new BT_DruckInfoGruppen("xx8");
            // The variant number is set as a fixed value for the report; xx9 uses 130 or 131 and
            // the later blocks use 140 to 160.
            _gd1.VariantenNrInReport = 120;

            BT_DruckInfoGrafik _LineChart1 = new BT_DruckInfoGrafik("EStGGrafik");
            _LineChart1.ZusatzInfo = BT_BausteinZusatzInfo.EstGVerlust;
            _LineChart1.GrafikName = "EStGGrafik";

            // Each point adds one line entry, holding commitment and benefit, and one axis label,
            // so YText stays index-aligned with the points. With 12 points, years appear at
            // indexes 0, 3, 6 and 9, and the other labels are empty strings.
            if (_lstInv != null && _lstInv.Count > 9)
            {
                for (int _i = 0; _i < _lstInv.Count(); _i++)
                {
                    _LineChart1.AddListeLinieWerte(_i, new List<decimal>() { _lstInv[_i].Zusage, _lstInv[_i].Leistung });

                    if (_i == 0)
                    {
                        _LineChart1.YText.Add(_lstInv[_i].Jahr.ToString());
                    }
                    else if (_lstInv.Count() <= 8 && _i == _lstInv.Count() - 1)
                    {
                        _LineChart1.YText.Add(_lstInv[_i].Jahr.ToString(""));
                    }
                    else if ((_i % 3 == 0))
                    {
                        _LineChart1.YText.Add(_lstInv[_i].Jahr.ToString(""));
                    }
                    else
                    {
                        _LineChart1.YText.Add("");
                    }
                }

                // The group reaches m_variantenListe only inside this branch, so a group built
                // without chart data is never appended.
                _gd1.AddGruppeelemente(_LineChart1);
                m_variantenListe.Add(_gd1);
            }
        }

        /// <summary>
        /// xx9:  § 235 EStG   Schaltersteuerung um 9/10 auf die Variante
        /// </summary>
        private void Anhaengen_BausteinBT000_xx9(BT_Produkt _prod)
        {
            BT_PzuDruckHelper _index = new BT_PzuDruckHelper(TAA);

            // Without a widow's provision there is nothing to print for xx9.
            BT_WitwenVersorgung _witwe = _index.WitwenVersorgung;
            if (_witwe == null)
                return;

            // если ето одна из веток "повышенный pkw" - идем дальше

            // если Einmal цель это не "повышенный пкw" - тогда го дальше
            if (_prod.BAV.Zusage.TarifOptimierung == null)
            {
                // This gate applies only when no tariff optimisation exists. A one-off widow's
                // payment (Einmalig_6) is then skipped unless the main insurance carries a
                // survivor's pension.
                if (_witwe.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 && (!_prod.GetHauptVersicherung().HatHinterbliebenenrente()))
                    return;
            }

            List<BT_GrafikwertPensionszusage> _lstTod = _index.GetLeistungenTod();
            if (_lstTod == null)
                return;

            BT_DruckInfoGruppen _gd1;
            // The variant is chosen in order. One-off payment with benefit-based reinsurance gives
            // xx9.1/130. Any other set reinsurance type gives xx9.2/131. An ongoing payment with
            // no reinsurance type gives xx9.2/131. All remaining cases fall back to xx9.1/130.
            if (_witwe.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 && (_index.ArtDerRueckdeckung == BT_ST_TopArt.Leistung))
            {
                _gd1 = new BT_DruckInfoGruppen("xx9.1");
                _gd1.VariantenNrInReport = 130;
            }
            else if (_index.ArtDerRueckdeckung != null && _index.ArtDerRueckdeckung != BT_ST_TopArt.Leistung)
            {
                _gd1 = new BT_DruckInfoGruppen("xx9.2");
                _gd1.VariantenNrInReport = 131;
            }
            else if (_witwe.Auszahlungsweise == BT_ST_Zahlungsweise.Laufend)
            {
                _gd1 = new BT_DruckInfoGruppen("xx9.2");
                _gd1.VariantenNrInReport = 131;
            }
            else
            {
                _gd1 = new BT_DruckInfoGruppen("xx9.1");
                _gd1.VariantenNrInReport = 130;
            }

        
            // The group carries the optimisation wording from LiefereVariableBT000_Zx0, which is
            // empty when the commitment has no tariff optimisation.
            _gd1.VariablenListe.Add(new BT_DruckVarWert("BT000_Zx0", LiefereVariableBT000_Zx0(_prod)));

            // grag
            BT_DruckInfoGrafik _LineChart1 = new BT_DruckInfoGrafik("EStGGrafik");
            _LineChart1.ZusatzInfo = BT_BausteinZusatzInfo.EstGVerlust;
            _LineChart1.GrafikName = "EStGGrafik";

            // The death benefit series follows the same rules as xx8: more than 9 points are
            // needed, and years are labelled at index 0 and every third index. Fewer points mean
            // the group, with its variable, is discarded.
            if (_lstTod != null && _lstTod.Count > 9)
            {
                for (int _i = 0; _i < _lstTod.Count(); _i++)
                {
                    _LineChart1.AddListeLinieWerte(_i, new List<decimal>() { _lstTod[_i].Zusage, _lstTod[_i].Leistung });

                    if (_i == 0)
                    {
                        _LineChart1.YText.Add(_lstTod[_i].Jahr.ToString());
                    }
                    else if (_lstTod.Count() <= 8 && _i == _lstTod.Count() - 1)
                    {
                        _LineChart1.YText.Add(_lstTod[_i].Jahr.ToString(""));
                    }
                    else if ((_i % 3 == 0))
                    {
                        _LineChart1.YText.Add(_lstTod[_i].Jahr.ToString(""));
                    }
                    else
                    {
                        _LineChart1.YText.Add("");
                    }
                }

                _gd1.AddGruppeelemente(_LineChart1);
                m_variantenListe.Add(_gd1);
            }
        }

        /// <summary>
        ///  хх10: § 253 HGB
        /// </summary>
        private void Anhaengen_BausteinBT000_xx10()
        {
            // Block xx10 has no condition and is appended whenever this method is called.
            BT_DruckInfo _d1 = new BT_DruckInfo("xx10.1");
            _d1.VariantenNrInReport = 140;
            _d1.Abstand = BT_BausteinAbstand.Einzeilig;
            m_variantenListe.Add(_d1);
        }

        /// <summary>
        ///  xx11: § 253 HGB  если dynamik есть
        /// </summary>
        private void Anhaengen_BausteinBT000_xx11(BT_Produkt _prod)
        {
            // Block xx11 is appended only when the main insurance reports a dynamic increase that
            // is included in the calculation.
            if (_prod.GetHauptVersicherung().HatDynamikMitBerechnung())
            {
                BT_DruckInfo _d1 = new BT_DruckInfo("xx11.2");
                _d1.VariantenNrInReport = 150;
                _d1.Abstand = BT_BausteinAbstand.Einzeilig;
                m_variantenListe.Add(_d1);
            }
        }

        /// <summary>
        /// хх12:  § 6a EStG
        /// </summary>
        private void Anhaengen_BausteinBT000_xx12()
        {
            // Block xx12 has no condition, like xx10.
            BT_DruckInfo _d1 = new BT_DruckInfo("xx12");
            _d1.VariantenNrInReport = 160;
            _d1.Abstand = BT_BausteinAbstand.Einzeilig;
            m_variantenListe.Add(_d1);
        }

        // *******************

        /// <summary>
        /// true - если есть тарифоптимирунг
        /// </summary>
        /// <returns></returns>
        public bool TarifUeberOptimierung()
        {
            // Each level is null-checked in turn, so a product without BAV data or without a
            // commitment yields false instead of throwing.
            if (BavProdukt().BAV != null && BavProdukt().BAV.Zusage != null && BavProdukt().BAV.Zusage.TarifOptimierung != null)
                return true;

            return false;
        }

        /// <summary>
        /// true - если есть барвертоптимирунг
        /// </summary>
        /// <returns></returns>
        public bool IstBarwertorientiert()
        {
            if (BavProdukt().BAV != null && BavProdukt().BAV.Zusage != null
                && BavProdukt().BAV.Zusage.TarifOptimierung != null && BavProdukt().BAV.Zusage.TarifOptimierung.ArtID != null)
            {
                // Only the two present-value types count, Barwert6a and Barwert253. A missing
                // optimisation, a null ArtID or any other type returns false.
                switch (BavProdukt().BAV.Zusage.TarifOptimierung.ArtID)
                {
                    case BT_ST_TopArt.Barwert6a:
                        return true;
                    case BT_ST_TopArt.Barwert253:
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// true - leistungsorientiert
        /// </summary>
        /// <returns></returns>
        public bool IstLeistungsorientiert()
        {
            if (BavProdukt().BAV != null && BavProdukt().BAV.Zusage != null
                && BavProdukt().BAV.Zusage.TarifOptimierung != null && BavProdukt().BAV.Zusage.TarifOptimierung.ArtID != null)
            {
                // Only BT_ST_TopArt.Leistung returns true; every other case falls through to
                // false.
                switch (BavProdukt().BAV.Zusage.TarifOptimierung.ArtID)
                {
                    case BT_ST_TopArt.Leistung:
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Ueberschusstext theme abrechnung
        /// </summary>
        /// <param name="_prod"></param>
        /// <returns></returns>
        public string Ueberschusstext(BT_Produkt _prod)
        {
            BT_Elementarprodukt _zuVs = _prod.GetHauptVersicherung();
            // The text is assembled as "(" + parts joined by "/" + ")" followed by a return
            // assumption. For example, a main part "A" and a supplementary part "B" give "(A/B)"
            // plus the suffix.
            string _ueberschuss = "(";

            // jetzt texte zur веркостеь

            // сперва специфичный под indexpartizipation
            if (_zuVs.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.Indexpartizipation_106)
            {
                // почемуто index не всегда такой как по пополнению -- это плохо -- тут становить index исходя из пополнения
                if (_zuVs.IndexPortfolio == null)
                    _zuVs.IndexPortfolio = new BT_IndexPortfolio();

                // If no portfolio exists, one is created on the product itself first, so this read
                // cannot hit null. A missing participation share counts as 0, which selects the
                // no-participation wording below.
                decimal _anteil = _zuVs.IndexPortfolio.Indexbeteiligung == null ? 0 : (decimal)_zuVs.IndexPortfolio.Indexbeteiligung;

                BT_IndexInfo _index = BT_IndexInfo.Create(_zuVs);

                // Either a missing index info or a zero share produces the "no index
                // participation" text; otherwise the index name and the percentage are inserted.
                if (_index == null || _anteil == 0)
                    _ueberschuss += "Zunächst keine Indexpartizipation.";
                else
                    _ueberschuss += "Indexpartizipation am " + _index.AuswahlEintrag().Wert + " zu " + _anteil + " %";
            }
            else
            {
                _ueberschuss += UeberschussVerwendungVorLeistungAsString(_prod, _zuVs, null);
            }

            if (_prod.GetZusatzVersicherungen().Count > 0)
            {
                // The slash is added only when something already follows the opening bracket. An
                // empty first part therefore does not leave a leading "/".
                if (_ueberschuss != "(")
                    _ueberschuss += "/";
                _ueberschuss += UeberschussVerwendungVorLeistungZvsAsString(_prod, false);
            }

            // Annuity tariffs also describe how surplus is used after benefits start, as the last
            // part in the brackets.
            if (_prod.IstRententarif())
            {
                if (_ueberschuss != "(")
                    _ueberschuss += "/";
                _ueberschuss += UeberschussVerwendungNachLeistungAsString(_zuVs);
            }

            _ueberschuss += ")";

            // The suffix checks run in order: concept tariff, then DAX annuity, then invest bonus
            // or fund-linked, and only then the interest-rate wording. A product matching several
            // takes the first.
            if (_zuVs.IstKonzeptTarif())
            {
                _ueberschuss += " mit einer angenommenen Wertsteigerung von ";
                _ueberschuss += m_lebenDruck.ProzentsatzFondsanteile(_prod, GetSzenario());
                _ueberschuss += " p. a.";
            }
            else if (_zuVs.IstDaxRente())
            {
                _ueberschuss += " mit einer angenommenen Wertsteigerung des DAX® von ";
                _ueberschuss += m_lebenDruck.ProzentsatzFondsanteile(_prod, GetSzenario());
                _ueberschuss += " p. a.";
            }
            else if (_zuVs.HatInvestBonus() || _zuVs.IstFondsgebunden())
            {
                _ueberschuss += " mit einer angenommenen Wertsteigerung von ";
                _ueberschuss += m_lebenDruck.ProzentsatzFondsanteile(_prod, GetSzenario());
                _ueberschuss += " p. a. der Investmentanlage.";
            }
            else
            {
                _ueberschuss += " mit einem modellhaft angenommenen Gesamtzinssatz von ";
                // Immediate annuities quote the total interest rate after benefits start (NachRB);
                // deferred ones quote the rate before it (VorRB). Both use the current scenario.
                if (_zuVs.IstSofortbeginnendeRente())
                {
                    _ueberschuss += m_lebenDruck.GesamtzinssatzNachRB(_prod, GetSzenario());
                }
                else
                {
                    _ueberschuss += m_lebenDruck.GesamtzinssatzVorRB(_prod, GetSzenario());
                }
                _ueberschuss += " p. a.";
            }

            return _ueberschuss;
        }


        /// <summary>
        /// проверим есть ли BT000_Zx0   Variable
        /// </summary>
        /// <param name="_prod"></param>
        /// <returns></returns>
        public string LiefereVariableBT000_Zx0(BT_Produkt _prod)
        {
           
            // Any existing tariff optimisation yields text. Barwert253 and Barwert6a name their
            // legal basis, and every other type, or a null ArtID, falls back to the benefit-level
            // wording. No optimisation gives "".
            if (_prod.BAV.Zusage != null && _prod.BAV.Zusage.TarifOptimierung != null)
            {
                if (_prod.BAV.Zusage.TarifOptimierung.ArtID != null)
                    switch (_prod.BAV.Zusage.TarifOptimierung.ArtID)
                    {
                        case BT_ST_TopArt.Barwert253:
                            return " barwertorientiert (gem. § 253 HGB)";

                        case BT_ST_TopArt.Barwert6a:
                            return " barwertorientiert (gem. § 6a EStG)";
                    }

                return " leistungshöhenorientiert";
            }
            return "";
        }

        /// <summary>
        /// проверим есть ли BT000_Zx1  Variable
        /// </summary>
        /// <param name="_prod"></param>
        /// <returns></returns>
        public string LiefereVariableBT000_Zx1(BT_Produkt _prod)
        {
           
            if (_prod.BAV.Zusage != null && _prod.BAV.Zusage.TarifOptimierung != null)
            {
                // Only the three known financing types produce text. A null or any other
                // AusfinanzierungArt returns "", as does a missing optimisation.
                if (_prod.BAV.Zusage.TarifOptimierung.AusfinanzierungArt != null)
                {
                    switch (_prod.BAV.Zusage.TarifOptimierung.AusfinanzierungArt)
                    {
                        case BT_ST_AusfinanzierungArt.AlleLeistungen:
                            return "Ausfinanzierung aller Leistungskomponenten (Minimum 100 %)";

                        case BT_ST_AusfinanzierungArt.Altersleistung:
                            return "Ausfinanzierung der Altersleistung";

                        case BT_ST_AusfinanzierungArt.AlleLeistungenExakt:
                            return "Ausfinanzierung aller Leistungskomponenten (exakt)";
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// проверим есть ли  BT000_Zx2  Variable
        /// </summary>
        /// <param name="_bavProdukt"></param>
        /// <returns></returns>
        public string LiefereVariableBT000_Zx2(BT_Produkt _bavProdukt)
        {
            bool _isExist = false;
            // A non-empty list of existing reinsurance contracts adds the clause. An empty list,
            // or a missing BAV or commitment, gives "".
            if (_bavProdukt.BAV != null && _bavProdukt.BAV.Zusage != null)
            {
                if (_bavProdukt.BAV.Zusage.BisherigeRueckdeckung.Count > 0)
                {
                    _isExist = true;
                }
            }

            if (_isExist == true)
                return " und unter Berücksichtigung einer bereits vorhandenen Rückdeckungsversicherung";

            return "";
        }
        /// <summary>
        /// BT000_Zx3
        /// </summary>
        /// <param name="_prod"></param>
        /// <returns></returns>
        public string LiefereVariableBT000_Zx3(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt _prod)
        {
            decimal? _ptzAbs = null; 
            BT_Zusage _zusage = BavProdukt().BAV.Zusage;
            if (_zusage != null)
            {
                // A Barwert253 optimisation reads the salary trend from the company present value
                // (BarwertFirma); every other case, including no optimisation, reads it from
                // Barwert.
                if (_zusage.TarifOptimierung != null && _zusage.TarifOptimierung.ArtID == BT_ST_TopArt.Barwert253)
                {
                    if(_zusage.BarwertFirma.DynamikAnwartschaft!=null)
                    _ptzAbs = _zusage.BarwertFirma.DynamikAnwartschaft;
                }
                else 
                {
                    if (_zusage.Barwert.DynamikAnwartschaft != null)
                    _ptzAbs = _zusage.Barwert.DynamikAnwartschaft;
                }    
            }
            // The trend is inserted with default decimal formatting and ends with a comma so the
            // next fragment can follow in the same sentence.
            if (_ptzAbs != null)
                return " bei gehaltsabhängigen Pensionszusagen aktiver Anwärter ein Gehaltstrend in Höhe von " + _ptzAbs + " %,";

            return "";
        }

        /// <summary>
        /// BT000_Zx4
        /// </summary>
        /// <param name="_prod"></param>
        /// <returns></returns>
        public string LiefereVariableBT000_Zx4(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt _prod)
        {
            decimal? _ptzRente = null;
            BT_PzuDruckHelper _index = new BT_PzuDruckHelper(TAA);
            // Both Zx4 and Zx5 take their value from the helper's present-value parameters. A
            // missing parameter set or a null value returns "".
            if (_index.GetBarwertParameter(false) != null)
            {
                _ptzRente = _index.GetBarwertParameter(false).DynamikRente;
            }
            if (_ptzRente != null)
                return " bei rentenförmigen Pensionszusagen ein Rententrend in Höhe von " + _ptzRente + " %,";

            return "";
        }
        /// <summary>
        /// BT000_Zx5
        /// </summary>
        /// <param name="_prod"></param>
        /// <returns></returns>
        public string LiefereVariableBT000_Zx5(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt _prod)
        {
            decimal? _ptzFluk = null;
            BT_PzuDruckHelper _index = new BT_PzuDruckHelper(TAA);
            if (_index.GetBarwertParameter(false) != null)
            {
                _ptzFluk = _index.GetBarwertParameter(false).Fluktuation;
            }
            if (_ptzFluk != null)
                return " für aktive Anwärter eine durchschnittliche Fluktuation in Höhe von " + _ptzFluk + " %,";

            return "";
        }

        /// <summary>
        /// BT000_Zx6
        /// </summary>
        /// <param name="_prod"></param>
        /// <returns></returns>
        public string LiefereVariableBT000_Zx6(BT_Produkt _prod)
        {
            if (_prod.BAV.Zusage != null)
            {
                if (_prod.BAV.Zusage.TarifOptimierung != null)
                {
                    // The ending-of-reinsurance text comes entirely from BT_AblaufRueckdeckungInfo
                    // built from the optimisation. Without a commitment or an optimisation the
                    // result is "".
                    BT_AblaufRueckdeckungInfo _info = BT_AblaufRueckdeckungInfo.Create(_prod.BAV.Zusage.TarifOptimierung);
                    return _info.Text;
                }
            }
            return "";
        }

        

        #region BT000_Z30,  BT000_Z31  и т.д.

        /// <summary>
        /// Bausteintext BT000_Z30    
        /// </summary>
        /// <param name="versorgung"></param>
        /// <returns></returns>
        private static string LiefereVariableBT000_Z30(BT_Versorgung versorgung)
        {
            // A null provision yields an empty string rather than partial text.
            if (versorgung == null)
                return string.Empty;

            // The label depends on whether increases exist: "Festbetrag" for a fixed amount with
            // no Steigerung, otherwise "Grundbetrag" as the base for the increase lines added
            // below.
            string resultat = (versorgung.Steigerung == null) ? "Festbetrag: " : "Grundbetrag: ";

            // A percentage is read only for invalidity and widow provisions; other provision types
            // keep prozent null.
            decimal? prozent = null;
            if (versorgung is BT_InvalidenVersorgung)
            {
                prozent = (versorgung as BT_InvalidenVersorgung).Prozentsatz;
            }
            else if (versorgung is BT_WitwenVersorgung)
            {
                prozent = (versorgung as BT_WitwenVersorgung).Prozentsatz;
            }

            // A fixed amount takes priority over a percentage. For example, Betrag 1200 gives the
            // label followed by 1200 in N2 format and " EUR", and any Prozentsatz is ignored.
            if (versorgung.Betrag != null)
            {
                resultat = resultat + versorgung.Betrag.Value.ToString("N2") + " EUR";
            }
            else if (prozent != null)
            {
                resultat = resultat + prozent.Value.ToString("N2") + " % der Altersleistung";
                // For widows the percentage refers to the old-age or the invalidity benefit, so
                // both are named.
                if (versorgung is BT_WitwenVersorgung)
                {
                    resultat = resultat + " / Invaliditätsleistung";
                }
            }

            if (versorgung.Steigerung != null)
            {
                resultat = resultat + "\nSteigerungsbetrag p. a.: ";

                // Each increase type has its own unit, and a missing Wert prints as 0. An Art
                // outside these three leaves the line ending after the label.
                if (versorgung.Steigerung.Art == BT_ST_SteigerungArt.SteigerungInProzent)
                {
                    resultat = resultat + versorgung.Steigerung.Wert.GetValueOrDefault(0).ToString("N2") + " % des Vorjahresbetrages";
                }
                else if (versorgung.Steigerung.Art == BT_ST_SteigerungArt.SteigerungInProzentAltersleistung)
                {
                    resultat = resultat + versorgung.Steigerung.Wert.GetValueOrDefault(0).ToString("N2") + " % der Altersleistung";
                }
                else if (versorgung.Steigerung.Art == BT_ST_SteigerungArt.SteigerungInEur)
                {
                    resultat = resultat + versorgung.Steigerung.Wert.GetValueOrDefault(0).ToString("N2") + " EUR";
                }

                // Beginn_DateTime must be set whenever Steigerung exists, because .Value on an
                // empty nullable throws InvalidOperationException.
                resultat = resultat + "\nSteigerungsbetrag ab: " + versorgung.Steigerung.Beginn_DateTime.Value.ToString("dd.MM.yyyy");

                // Increases either run until old-age benefits start or stop after a count, and a
                // missing count prints as 0. For example, Anzahl 5 gives "Anzahl Steigerungen: 5".
                if (versorgung.Steigerung.BisAltersleistungsbeginn == true)
                {
                    resultat = resultat + "\nSteigerungen bis Altersleistungsbeginn";
                }
                else
                {
                    resultat = resultat + "\nAnzahl Steigerungen: " + versorgung.Steigerung.Anzahl.GetValueOrDefault(0);
                }
            }

            return resultat;
        }
        #endregion
    }
}
