/*
 * Builds the general contract-data print blocks for disability and NES life products and appends
 * them in print order to the shared m_variantenListe. Each block is a BT_DruckInfoErweitert that
 * names a template and variant number, carries placeholder values and lists the template rows to
 * drop. btAllgVertragsdatenIBU1 always emits an AV_KLeist block. It then emits either an AV_LSFCa
 * header with six AV_LSFCb period rows for Einsteiger products, or one AV_LIBU, AV_LSBUP or
 * AV_LSBU benefit block. btAllgVertragsdatenNES emits AV_KLeist followed by AV_LNES, and both
 * methods use _ohneFett and _ohneUeberschrift the same way.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Druck;

namespace SYRIVO.Net.BL.LebenDruck {
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region Lebensversicherung
        /// <summary>
        /// Blocks are only appended, so where they land depends on when this is called relative to
        /// other code adding to m_variantenListe; most blocks use
        /// ErsterBausteinAnBestehendeGruppeAnhaengen to join an existing group.
        /// </summary>
        public void btAllgVertragsdatenIBU1(BT_Produkt _prod, bool _ohneFett, bool _ohneUeberschrift)
        {
            // The main insurance supplies the tariff checks, dates and guaranteed-pension data
            // below, while _prod supplies product-kind checks, the tariff name and policy amounts.
            BT_Elementarprodukt _eleProd = _prod.GetHauptVersicherung();
            BT_DruckInfoErweitert _druckInfo = new BT_DruckInfoErweitert("AV_KLeist")
                {
                    VariantenNrInReport = 30
                    , ZusatzInfo = BT_BausteinZusatzInfo.ErsterBausteinAnBestehendeGruppeAnhaengen
                };

            List<BT_DruckVarWert> _variablenliste = new List<BT_DruckVarWert>();

            // NES, IBU and SBU products print "Allgemeine Bedingungen" unless they are also SGU;
            // every other product, SGU included, prints "Tarifbedingungen".
            if ((_prod.IstNES() || _prod.IstIbu() || _prod.IstSbu()) && !_prod.IstSgu())
            {
                _variablenliste.Add(new BT_DruckVarWert("TarBed", "Allgemeine Bedingungen"));
            }
            else
            {
                _variablenliste.Add(new BT_DruckVarWert("TarBed", "Tarifbedingungen"));
            }

            // SRente is always empty here and row 4 is always dropped.
            _variablenliste.Add(new BT_DruckVarWert("SRente", ""));
            _druckInfo.AddDeleteZeile(4, 1);

            // _lp is null when the main insurance is not a BT_ArbeitskraftAbsicherung; only the
            // Karenz branch uses it, and it checks for null first.
            BT_ArbeitskraftAbsicherung _lp = _eleProd as BT_ArbeitskraftAbsicherung;
            // Row 3 stays only for non-student premium or comfort SBU tariffs whose
            // TarifEndung(_eleProd, 4) exceeds 2799, and only that case sets Karenz. The student
            // test comes first, so a student BU drops the row even if it would otherwise qualify.
            if (_eleProd.IstSchuelerOderStudentBU(insuredPerson))
            {
                _druckInfo.AddDeleteZeile(3, 1);
            }
            else if ((_eleProd.IstPremiumBU() || _eleProd.IstComfortBU()) && _prod.IstSbu() && TarifEndung(_eleProd, 4) > 2799)
            {
                // A waiting period counts only if years or months are positive; a Karenzzeit with
                // zero in both prints "ohne Karenzzeit".
                if (_lp != null && _lp.Karenzzeit != null && (_lp.Karenzzeit.LaufzeitJahre > 0 || _lp.Karenzzeit.LaufzeitMonate > 0))
                {
                    _variablenliste.Add(new BT_DruckVarWert("Karenz", "Karenzzeit " + LiefereTextVariableBT000_BU_Z3(_lp)));
                }
                else
                {
                    _variablenliste.Add(new BT_DruckVarWert("Karenz", "ohne Karenzzeit"));
                }
            }
            else
            {
                _druckInfo.AddDeleteZeile(3, 1);
            }

            // Row 2 is dropped in every case.
            _druckInfo.AddDeleteZeile(2, 1);
            _variablenliste.Add(new BT_DruckVarWert("Tarif", HVTarifBez(_prod)));

            // When _ohneFett is true, the block gets FettsetzenJa with Fett 0; each later block
            // repeats this.
            if (_ohneFett)
            {
                _druckInfo.FettsetzenJa = true;
                _druckInfo.Fett = 0;
            }

            // Without a heading, row 0 is dropped and spacing switches to MehrereZeilen.
            if (_ohneUeberschrift)
            {
                _druckInfo.Abstand = BT_BausteinAbstand.MehrereZeilen;
                _druckInfo.AddDeleteZeile(0, 1);
            }

            _druckInfo.VariablenListe = _variablenliste;
            m_variantenListe.Add(_druckInfo);

            #region AV_LSFCa
            // Einsteiger products print a guaranteed pension schedule, and the return at the end
            // of this branch skips the AV_LIBU/AV_LSBUP/AV_LSBU block.
            if (_eleProd.IstEinsteigerBU())
            {
                _druckInfo = new BT_DruckInfoErweitert("AV_LSFCa")
                {
                    VariantenNrInReport = 40
                    , ErsterBausteinInGruppe = true
                    , AnGruppeAnhaengen = true
                    , ZusatzInfo = BT_BausteinZusatzInfo.ErsterBausteinAnBestehendeGruppeAnhaengen
                    , Abstand = BT_BausteinAbstand.EineZeile
                };

                if (_ohneFett)
                {
                    _druckInfo.FettsetzenJa = true;
                    _druckInfo.Fett = 0;
                }

                // BUDU is added to the list the new block already holds instead of assigning a
                // fresh list.
                _druckInfo.VariablenListe.Add(new BT_DruckVarWert("BUDU", "garantierte Monatsrente bei Eintritt von tarifgemäßer Berufsunfähigkeit"));

                m_variantenListe.Add(_druckInfo);

                // The first Verlauf entry of kind JaehrlicheBURentenanwartschaft_232 feeds the
                // loop, which reads its Verlaufseintrag positions 5 to 10.
                BT_Verlauf _verlauf = _prod.Verlauf.FirstOrDefault(ver => ver.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.JaehrlicheBURentenanwartschaft_232);

                // Six rows each cover Datum1 to Datum2 relative to start B: i=0 covers B to B+5
                // years, i=1..4 cover B+4+i to B+5+i (i=2 gives B+6 to B+7), and i=5 covers B+9 to
                // the expiry date. The nullable casts require Beginn_DateTime, and Ablauf_DateTime
                // for the last row.
                for (int i = 0; i < 6; i++)
                {
                    _druckInfo = new BT_DruckInfoErweitert("AV_LSFCb")
                    {
                        VariantenNrInReport = 41
                        , AnGruppeAnhaengen = true
                        , ZusatzInfo = BT_BausteinZusatzInfo.ErsterBausteinAnBestehendeGruppeAnhaengen
                        , Abstand = BT_BausteinAbstand.MehrereZeilen
                    };

                    _variablenliste = new List<BT_DruckVarWert>();

                    DateTime? _datAnf = _eleProd.Beginn_DateTime;

                    if (i > 0)
                        _datAnf = ((DateTime)_eleProd.Beginn_DateTime).AddYears(5 + i - 1);

                    _variablenliste.Add(new BT_DruckVarWert("Datum1", ((DateTime)_datAnf).ToString("dd.MM.yyyy")));

                    if (i == 0)
                        _datAnf = ((DateTime)_eleProd.Beginn_DateTime).AddYears(5);
                    else if (i < 5)
                        _datAnf = ((DateTime)_eleProd.Beginn_DateTime).AddYears(5 + i);
                    else if (i == 5)
                        _datAnf = _eleProd.Ablauf_DateTime;

                    _variablenliste.Add(new BT_DruckVarWert("Datum2", ((DateTime)_datAnf).ToString("dd.MM.yyyy")));

                    // Row i uses entry i+5, so i=0 reads the sixth entry and i=5 the eleventh;
                    // ElementAt throws if fewer than i+6 entries exist.
                    BT_VerlaufsEintrag _verlEintrag = _verlauf.Verlaufseintrag.ElementAt(i + 5);

                    // The amount is divided by 12 and printed with two decimals, so 6000 shows as
                    // 500.00 in the current culture; a null Betrag shows 0.00.
                    _variablenliste.Add(new BT_DruckVarWert("ErlebGar", ((_verlEintrag.Betrag ?? 0m) / 12).ToString("N2")));

                    if (_ohneFett)
                    {
                        _druckInfo.FettsetzenJa = true;
                        _druckInfo.Fett = 0;
                    }

                    _druckInfo.VariablenListe = _variablenliste;
                    m_variantenListe.Add(_druckInfo);
                }

                // Marks the last AV_LSFCb row as the end of the group that AV_LSFCa opened with
                // ErsterBausteinInGruppe.
                m_variantenListe.Last().LetzterBausteinInGruppe = true;
                return;
            }
            #endregion

            #region Blöcke AV_LIBU, AV_LSBUP und AV_LSBU
            // IBU is tested before SbuP, and anything else gets AV_LSBU; the variant numbers are
            // 45, 46 and 47 in that order.
            if (_prod.IstIbu())
            {
                _druckInfo = new BT_DruckInfoErweitert("AV_LIBU")
                {
                    VariantenNrInReport = 45
                    , ZusatzInfo = BT_BausteinZusatzInfo.ErsterBausteinAnBestehendeGruppeAnhaengen
                    , Abstand = BT_BausteinAbstand.EineZeile
                };
            }
            else if (_prod.IstSbuP())
            {
                _druckInfo = new BT_DruckInfoErweitert("AV_LSBUP")
                {
                    VariantenNrInReport = 46
                    , ZusatzInfo = BT_BausteinZusatzInfo.ErsterBausteinAnBestehendeGruppeAnhaengen
                    , Abstand = BT_BausteinAbstand.EineZeile
                };
            }
            else
            {
                _druckInfo = new BT_DruckInfoErweitert("AV_LSBU")
                {
                    VariantenNrInReport = 47
                    , ZusatzInfo = BT_BausteinZusatzInfo.ErsterBausteinAnBestehendeGruppeAnhaengen
                    , Abstand = BT_BausteinAbstand.EineZeile
                };
            }

            _variablenliste = new List<BT_DruckVarWert>();
            _variablenliste.Add(new BT_DruckVarWert("zahlbar", "zahlbar"));

            // SGU is tested first, then IBU-S or SBU-S, then premium with TarifEndung over 2799,
            // so an SGU product matching a later test still prints "Grundunfähigkeit".
            if (_eleProd.IstSgu())
            {
                _variablenliste.Add(new BT_DruckVarWert("BUDU", "Grundunfähigkeit"));
            }
            else if (_eleProd.IstIbuS() || _eleProd.IstSbuS())
            {
                _variablenliste.Add(new BT_DruckVarWert("BUDU", "tarifgemäßer Schul- bzw. Erwerbsunfähigkeit"));
            }
            else if (_eleProd.IstPremiumBU() && TarifEndung(_eleProd, 4) > 2799)
            {
                _variablenliste.Add(new BT_DruckVarWert("BUDU", "tarifgemäßer Berufsunfähigkeit oder Pflegebedürftigkeit"));
            }
            else
            {
                _variablenliste.Add(new BT_DruckVarWert("BUDU", "tarifgemäßer Berufsunfähigkeit"));
            }

            // The same premium test as for BUDU; the leading newline puts the end date on its own
            // line, and every other product gets an empty PremText.
            if (_eleProd.IstPremiumBU() && TarifEndung(_eleProd, 4) > 2799)
            {
                _variablenliste.Add(new BT_DruckVarWert("PremText", "\nLeistungsdauer längstens bis " + ((DateTime)_eleProd.Ablauf_DateTime).ToString("dd.MM.yyyy")));
            }
            else
            {
                _variablenliste.Add(new BT_DruckVarWert("PremText", ""));
            }

            _variablenliste.Add(new BT_DruckVarWert("EUR", "EUR"));
            // ErlebGar and PremiumPflege both take the PoliceErleben value, and MonRate and
            // PremiumRate both take PoliceMtlRente. PremiumDat casts Ablauf_DateTime, so every
            // product reaching here needs an expiry date.
            _variablenliste.Add(new BT_DruckVarWert("ErlebGar", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceErleben).ToString("N2")));
            _variablenliste.Add(new BT_DruckVarWert("MonRate", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceMtlRente).ToString("N2")));
            _variablenliste.Add(new BT_DruckVarWert("PremiumPflege", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceErleben).ToString("N2")));
            _variablenliste.Add(new BT_DruckVarWert("PremiumRate", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceMtlRente).ToString("N2")));
            _variablenliste.Add(new BT_DruckVarWert("PremiumDat", ((DateTime)_eleProd.Ablauf_DateTime).ToString("dd.MM.yyyy")));

            // Row 3 carries RProz and is dropped when no guaranteed pension increase exists.
            if (_eleProd.HatGarantierteRentensteigerung())
            {
                List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung> _vsolList = _eleProd.GetVersicherungssummeOderLeistungObjekte(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);

                // Only the first guaranteed-rent object and its first increase are read, printed
                // with one decimal, e.g. 2.5 prints 2.5. A non-null list must have at least one
                // element, and a missing increase or null value prints "keine".
                if (_vsolList != null && _vsolList[0].GarantierteErhoehung.Count > 0 && _vsolList[0].GarantierteErhoehung[0].Wert != null)
                {
                    _variablenliste.Add(new BT_DruckVarWert("RProz", ((decimal)_vsolList[0].GarantierteErhoehung[0].Wert).ToString("N1")));
                }
                else
                {
                    _variablenliste.Add(new BT_DruckVarWert("RProz", "keine"));
                }
            }
            else
            {
                _druckInfo.AddDeleteZeile(3, 1);
            }

            // Row 1 is dropped when the main insurance is IBU; this test uses _eleProd, while the
            // template choice above used _prod.
            if (_eleProd.IstIbu())
                _druckInfo.AddDeleteZeile(1, 1);

            if (_ohneFett)
            {
                _druckInfo.FettsetzenJa = true;
                _druckInfo.Fett = 0;
            }

            _druckInfo.VariablenListe = _variablenliste;
            m_variantenListe.Add(_druckInfo);
            #endregion
        }

        /// <summary>
        /// The NES variant has no tariff branching: the conditions text is fixed and no Karenz
        /// value is set.
        /// </summary>
        public void btAllgVertragsdatenNES(BT_Produkt _prod, bool _ohneFett, bool _ohneUeberschrift)
        {
            BT_Elementarprodukt _eleProd = _prod.GetHauptVersicherung();

            BT_DruckInfoErweitert _druckInfo = new BT_DruckInfoErweitert("AV_KLeist")
            {
                VariantenNrInReport = 30
                , ZusatzInfo = BT_BausteinZusatzInfo.ErsterBausteinAnBestehendeGruppeAnhaengen
            };

            List<BT_DruckVarWert> _variablenliste = new List<BT_DruckVarWert>();
            _variablenliste.Add(new BT_DruckVarWert("TarBed", "Allgemeine Bedingungen"));
            _variablenliste.Add(new BT_DruckVarWert("SRente", ""));
            // Besides the optional heading row, this AddDeleteZeile(2, 3) call is the only row
            // deletion in this method.
            _druckInfo.AddDeleteZeile(2, 3);
            _variablenliste.Add(new BT_DruckVarWert("Tarif", HVTarifBez(_prod)));

            if (_ohneFett)
            {
                _druckInfo.FettsetzenJa = true;
                _druckInfo.Fett = 0;
            }

            if (_ohneUeberschrift)
            {
                _druckInfo.Abstand = BT_BausteinAbstand.MehrereZeilen;
                _druckInfo.AddDeleteZeile(0, 1);
            }

            _druckInfo.VariablenListe = _variablenliste;
            m_variantenListe.Add(_druckInfo);

            #region AV_LNES
            _druckInfo = new BT_DruckInfoErweitert("AV_LNES")
            {
                VariantenNrInReport = 75
                , Abstand = BT_BausteinAbstand.EineZeile
                , ZusatzInfo = BT_BausteinZusatzInfo.ErsterBausteinAnBestehendeGruppeAnhaengen
            };

            if (_ohneFett)
            {
                _druckInfo.FettsetzenJa = true;
                _druckInfo.Fett = 0;
            }

            // _variablenliste is not replaced, so the list given to AV_LNES still holds TarBed,
            // SRente and Tarif ahead of the three policy sums.
            _variablenliste.Add(new BT_DruckVarWert("VSumme", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceErleben).ToString("N2")));
            _variablenliste.Add(new BT_DruckVarWert("TodSumme", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod).ToString("N2")));
            _variablenliste.Add(new BT_DruckVarWert("TeilSumme", _prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTeilsumme).ToString("N2")));
            _druckInfo.VariablenListe = _variablenliste;

            m_variantenListe.Add(_druckInfo);
            #endregion
        }

        #endregion
    }
}
