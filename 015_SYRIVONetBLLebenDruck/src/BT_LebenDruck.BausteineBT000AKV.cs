/*
 * Builds print-block descriptors (BT_DruckInfo) for a report and appends them to the shared list
 * m_variantenListe, so blocks print in the order these methods are called. Each Anhaengen method
 * checks the given product, or the health product returned by TAA.GetKrankenProdukt(), for
 * particular tariffs or components. It then picks a variant ID and report number, fills report
 * variables and sets spacing and font. The two Liefere methods build a sentence about a deviating
 * end of premium payment by comparing the durations of a premium-waiver component and a pension
 * component. AnhaengenBausteinBT000AKV2 takes a ref flag that lets one caller attach its block to
 * a group and close it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.BL.Benutzerverwaltung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region A2 verankern/A3 sonstige Vereinbarungen
        public void AnhaengenBausteinBT002_A2(BT_Produkt _prod, int? _schriftgroesse = null)
        {
            string _textSpalteAlt = "";
            string _textSpalteNeu = "";
            string _fuss = "";
            // The three texts are returned through out parameters, so the empty initial values
            // only matter if the call leaves them unchanged.
            GetTarifbeschreibung(_prod, out _textSpalteAlt, out _textSpalteNeu, out _fuss);
            // BT002 A2 verankern/A3 sonstige Vereinbarungen
            BT_DruckInfo _variante = new BT_DruckInfo
            {
                VariantenId = "2_A2",
                VariantenNrInReport = 1051,
                Abstand = BT_BausteinAbstand.Klein,
                ElmevexName = "BT_Leben_A.elmevex",
                ZusatzInfo = BT_BausteinZusatzInfo.ZusatzTextneu,
            };
            // The old-column tariff description is bound to the report variable Tarifbeschreibung
            // used by the layout named in ElmevexName.
            _variante.VariablenListe.Add(new BT_DruckVarWert("Tarifbeschreibung", _textSpalteAlt));
            // The font is overridden only when a size is passed; without one the variant keeps its
            // default font handling.
            if (_schriftgroesse != null)
            {
                _variante.SchriftsetzenJa = true;
                _variante.Schriftgroesse = _schriftgroesse ?? 8;
            }
            m_variantenListe.Add(_variante);
        }
        #endregion A2 verankern/A3 sonstige Vereinbarungen

        #region 2. BU über Pflegerente-Variable 
        /// <summary>
        /// 2. BU über Pflegerente:
        /// Abweichend endet die Beitragszahlungsdauer für die Beitragsbefreiung am TT.MM.JJJJJ. Der Beitrag
        /// verringert sich ab dem TT.MM.JJJJJ auf YY,YY Euro.
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_person"></param>
        public void AnhaengenBausteinZuVariable_BT000_BU_Z11(BT_Produkt _prod, BT_Person _person)
        {
            // Baustein A.BU.3.d:Anhängen:  IV_Abweichend endet die …
            string _hinweisBuPflege = LiefereVariable_BT000_BU_Z11(_prod, _person);
            // An empty string means no matching pair of components was found or the waiver does
            // not run longer than the pension, and in that case no block is appended at all.
            if (!String.IsNullOrEmpty(_hinweisBuPflege))
            {
                BT_DruckInfo _variante = new BT_DruckInfo("A.BU.3.d")
                {
                    VariantenNrInReport = 5069,
                    Abstand = BT_BausteinAbstand.GrossMitRand,
                    AnGruppeAnhaengen = true,
                };
                // The whole sentence built by LiefereVariable_BT000_BU_Z11 becomes the single
                // variable BT000_BU.Z11 of block A.BU.3.d, which is attached to the preceding
                // group.
                _variante.VariablenListe.Add(new BT_DruckVarWert("BT000_BU.Z11", _hinweisBuPflege));
                m_variantenListe.Add(_variante);
            }
        }

        /// <summary>
        /// 2. BU über Pflegerente:
        /// Abweichend endet die Beitragszahlungsdauer für die Beitragsbefreiung am TT.MM.JJJJJ. Der Beitrag
        /// verringert sich ab dem TT.MM.JJJJJ auf YY,YY Euro.
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_person"></param>
        public string LiefereVariable_BT000_BU_Z11(BT_Produkt _prod, BT_Person _person)
        {
            // Stays empty unless both components exist and the waiver duration in years is
            // strictly greater than the pension's, so callers can test for empty to decide whether
            // to print.
            string _sTemp = "";
            BT_ArbeitskraftAbsicherung _bb = null;
            BT_ArbeitskraftAbsicherung _rente = null;
            // The first getter that returns a component wins, in the order R, Ra, Rd, RR, then UR.
            // On a hit, each getter is called twice, once for the test and once for the
            // assignment.
            if (_prod.GetBuzRenteR(_person) != null)
            {
                _rente = _prod.GetBuzRenteR(_person);
            }
            else if (_prod.GetBuzRenteRa(_person) != null)
            {
                _rente = _prod.GetBuzRenteRa(_person);
            }
            else if (_prod.GetBuzRenteRd(_person) != null)
            {
                _rente = _prod.GetBuzRenteRd(_person);
            }
            else if (_prod.GetBuzRenteRR(_person) != null)
            {
                _rente = _prod.GetBuzRenteRR(_person);
            }
            else if (_prod.GetUnfallrenteUR(_person) != null)
            {
                _rente = _prod.GetUnfallrenteUR(_person);
            }
            // The premium-waiver component is chosen the same way, in the order B, Bp, UB. Only
            // the first one found is compared.
            if (_prod.GetBeitragsbefreiungB(_person) != null)
            {
                _bb = _prod.GetBeitragsbefreiungB(_person);
            }
            else if (_prod.GetBeitragsbefreiungBp(_person) != null)
            {
                _bb = _prod.GetBeitragsbefreiungBp(_person);
            }
            else if (_prod.GetUnfallbeitragsbefreiungUB(_person) != null)
            {
                _bb = _prod.GetUnfallbeitragsbefreiungUB(_person);
            }
            if (_bb != null && _rente != null)
            {
                // A missing duration counts as 0. With a missing waiver duration, 0 > x is false
                // for any x of 0 or more, so normally no text results.
                int _beitragszahlungsdauerInJahrenBbStandard = _bb.GetBeitragszahlungsdauerInJahren() ?? 0;
                int _beitragszahlungsdauerInJahrenBbAbweichend = _rente.GetBeitragszahlungsdauerInJahren() ?? 0;
                // For example, a waiver running 30 years against a pension running 25 years
                // produces the text, while equal durations of 25 and 25 produce nothing.
                if (_beitragszahlungsdauerInJahrenBbStandard > _beitragszahlungsdauerInJahrenBbAbweichend)
                {
                    _sTemp = "Abweichend endet die Beitragszahlungsdauer für die Beitragsbefreiung zum ";
                    if (_bb.Beginn_DateTime != null)
                    {
                        // End date = begin + duration years + extra months. Example: begin
                        // 01.01.2020, 30 years, 6 months gives 01.07.2050, printed as
                        // "01.07.2050".
                        var _temp = _bb.Beginn_DateTime.Value.AddYears(_beitragszahlungsdauerInJahrenBbStandard).AddMonths(_bb.GetBeitragszahlungsdauerLaufzeitMonate() ?? 0);
                        _sTemp += _temp.ToString("dd.MM.yyyy");
                    }
                    else
                    {
                        // A missing begin date inserts marker text instead of throwing, so the
                        // sentence is still completed and returned.
                        _sTemp += " Fehler Beginndatum";
                    }
                    // The newline puts the second sentence on its own line in this variant; the
                    // SHRZ variant uses ". " instead.
                    _sTemp += ".\nDer Beitrag verringert sich ab dem ";
                    if (_rente.Beginn_DateTime != null)
                    {
                        // Same rule applied to the pension component. Example: begin 01.01.2020,
                        // 25 years, 0 months gives 01.01.2045.
                        var _temp = _rente.Beginn_DateTime.Value.AddYears(_beitragszahlungsdauerInJahrenBbAbweichend).AddMonths(_rente.GetBeitragszahlungsdauerLaufzeitMonate() ?? 0);
                        _sTemp += _temp.ToString("dd.MM.yyyy");
                    }
                    else
                    {
                        _sTemp += " Fehler Beginndatum";
                    }
                    _sTemp += " auf ";
                    // The amount starts at 0, so if no matching premium is found the text ends
                    // with "0.00 EUR." in the culture's number format.
                    decimal _temp2 = 0m;
                    if (_bb.Beitrag != null)
                    {
                        // Takes the first total premium of the waiver component that has an amount
                        // and whose payment mode equals the product's payment mode. Premiums with
                        // other payment modes are ignored.
                        BT_Beitrag _b = _bb.Beitrag
                            .Where(_btrg => _btrg.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01
                                && _btrg.Betrag != null
                                && _btrg.Zahlungsweise == _prod.GetZahlweise())
                            .FirstOrDefault();
                        if (_b != null && _b.Betrag != null)
                        {
                            _temp2 += _b.Betrag.Value;
                        }
                    }
                    // "N2" uses the current culture, so 12.5 prints as "12.50" or "12,50"
                    // depending on the thread culture.
                    _sTemp += _temp2.ToString("N2") + " EUR.";
                }
            }
            return _sTemp;
        }
        #endregion 2. BU über Pflegerente-Variable 

        // BT000_SHRZ.Z2 ganze Maßnahme (2. RzF)
        /// <summary>
        /// LiefereTextVariableBt000_SHRZ_Z2
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_person"></param>
        /// <returns></returns>
        public string LiefereTextVariableBt000_SHRZ_Z2(BT_Produkt _prod, BT_Person _person)
        {
            // Same computation as LiefereVariable_BT000_BU_Z11, but the pension comes only from
            // SHR and the waiver only from SHB, with no fallback chain. The sentence joint is ".
            // Der Beitrag verringert sich ab " rather than a line break and "ab dem".
            string _sTemp = "";
            BT_ArbeitskraftAbsicherung _bb = null;
            BT_ArbeitskraftAbsicherung _rente = null;
            if (_prod.GetSchnellHilfeRenteSHR(_person) != null)
            {
                _rente = _prod.GetSchnellHilfeRenteSHR(_person);
            }
            if (_prod.GetSchnellHilfeRenteSHB(_person) != null)
            {
                _bb = _prod.GetSchnellHilfeRenteSHB(_person);
            }
            // Both components must be present; if either getter returns null the result is the
            // empty string.
            if (_bb != null && _rente != null)
            {
                int _beitragszahlungsdauerInJahrenBbStandard = _bb.GetBeitragszahlungsdauerInJahren() ?? 0;
                int _beitragszahlungsdauerInJahrenBbAbweichend = _rente.GetBeitragszahlungsdauerInJahren() ?? 0;
                // As in the BU variant, durations default to 0 when missing, and the text is built
                // only when the waiver runs longer in whole years.
                if (_beitragszahlungsdauerInJahrenBbStandard > _beitragszahlungsdauerInJahrenBbAbweichend)
                {
                    _sTemp = "Abweichend endet die Beitragszahlungsdauer für die Beitragsbefreiung zum ";
                    if (_bb.Beginn_DateTime != null)
                    {
                        var _temp = _bb.Beginn_DateTime.Value.AddYears(_beitragszahlungsdauerInJahrenBbStandard).AddMonths(_bb.GetBeitragszahlungsdauerLaufzeitMonate() ?? 0);
                        _sTemp += _temp.ToString("dd.MM.yyyy");
                    }
                    else
                    {
                        _sTemp += " Fehler Beginndatum";
                    }
                    _sTemp += ". Der Beitrag verringert sich ab ";
                    if (_rente.Beginn_DateTime != null)
                    {
                        var _temp = _rente.Beginn_DateTime.Value.AddYears(_beitragszahlungsdauerInJahrenBbAbweichend).AddMonths(_rente.GetBeitragszahlungsdauerLaufzeitMonate() ?? 0);
                        _sTemp += _temp.ToString("dd.MM.yyyy");
                    }
                    else
                    {
                        _sTemp += " Fehler Beginndatum";
                    }
                    _sTemp += " auf ";
                    decimal _temp2 = 0m;
                    if (_bb.Beitrag != null)
                    {
                        // The amount again comes from the waiver component's total premium in the
                        // product's payment mode, not from the pension component.
                        BT_Beitrag _b = _bb.Beitrag
                            .Where(_btrg => _btrg.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01
                                && _btrg.Betrag != null
                                && _btrg.Zahlungsweise == _prod.GetZahlweise())
                            .FirstOrDefault();
                        if (_b != null && _b.Betrag != null)
                        {
                            _temp2 += _b.Betrag.Value;
                        }
                    }
                    _sTemp += _temp2.ToString("N2") + " EUR.";
                }
            }
            return _sTemp;
        }

        /// <summary>
        /// A.KV1
        /// </summary>
        /// <param name="_mitWerbename"></param>
        /// <param name="_schriftgroesse"></param>
        public void AnhaengenBausteinBT000AKV1(bool _mitWerbename, int? _schriftgroesse = null) 
        {
            BT_DruckInfo _variante = null;
            BT_Tarif _tarifTA6 = null;
            BT_Tarif _tarifTS6 = null;
            BT_Tarif _tarifTG6 = null;
            BT_Tarif _tarifSG1 = null;
            BT_Tarif _tarifPEG = null;
            // All five tariffs are looked up by TarifID in the health product's elementary
            // products. If there is no health product they all stay null and this method appends
            // nothing.
            if (TAA.GetKrankenProdukt() != null)
            {
                _tarifTA6 = TAA.GetKrankenProdukt().Elementarprodukt
                    .OfType<BT_Tarif>()
                    .Where(p => p.TarifID == "TA6")
                    .FirstOrDefault();
                _tarifTS6 = TAA.GetKrankenProdukt().Elementarprodukt
                    .OfType<BT_Tarif>()
                    .Where(p => p.TarifID == "TS6")
                    .FirstOrDefault();
                _tarifTG6 = TAA.GetKrankenProdukt().Elementarprodukt
                    .OfType<BT_Tarif>()
                    .Where(p => p.TarifID == "TG6")
                    .FirstOrDefault();
                _tarifSG1 = TAA.GetKrankenProdukt().Elementarprodukt
                    .OfType<BT_Tarif>()
                    .Where(p => p.TarifID == "SG1")
                    .FirstOrDefault();
                _tarifPEG = TAA.GetKrankenProdukt().Elementarprodukt
                    .OfType<BT_Tarif>()
                    .Where(p => p.TarifID == "PEG")
                    .FirstOrDefault();
            }

            // The TA6/TS6/TG6 group takes priority. When any of them is present, the return below
            // prevents the SG1/PEG branch from also appending.
            if(_tarifTA6 != null || _tarifTS6 != null || _tarifTG6 != null)
            {
                // The optional header block is appended before the body block, so with a header
                // there are two entries.
                if (_mitWerbename)
                {
                    _variante = new BT_DruckInfo("A.KV1.1")
                    {
                        VariantenNrInReport = 7000
                    };
                    _variante.Abstand = BT_BausteinAbstand.Klein;
                    m_variantenListe.Add(_variante);
                }
                // Body variant priority is TS6, then TG6, then TA6 alone. Example: TA6 and TG6
                // without TS6 select A.KV1b.5 (7004); TA6 alone selects A.KV1b.1.
                if (_tarifTS6 != null)
                {
                    _variante = new BT_DruckInfo("A.KV1b.2")
                    {
                        VariantenNrInReport = 7003,
                    };
                }
                else if (_tarifTG6 != null)
                {
                    _variante = new BT_DruckInfo("A.KV1b.5")
                    {
                        VariantenNrInReport = 7004,
                    };
                }
                else
                {
                    _variante = new BT_DruckInfo("A.KV1b.1")
                    {
                        VariantenNrInReport = 7002,
                    };
                }

                // Passing a font size switches the body to the new additional text, sets the font
                // and drops extra blank lines. Otherwise only small spacing is set.
                if (_schriftgroesse != null)
                {
                    _variante.ZusatzInfo = BT_BausteinZusatzInfo.ZusatzTextneu;
                    _variante.SchriftsetzenJa = true;
                    _variante.Schriftgroesse = _schriftgroesse ?? 8;
                    _variante.Abstand = BT_BausteinAbstand.KeineZusatzleerzeilen;
                }
                else
                {
                    _variante.Abstand = BT_BausteinAbstand.Klein;
                }
                m_variantenListe.Add(_variante);
                return;
            }

            // This branch needs both SG1 and PEG; either one alone appends nothing.
            if (_tarifSG1 != null && _tarifPEG != null)
            {
                if (_mitWerbename)
                {
                    _variante = new BT_DruckInfo("A.KV1.2")
                    {
                        VariantenNrInReport = 7001
                    };
                    _variante.Abstand = BT_BausteinAbstand.Klein;
                    m_variantenListe.Add(_variante);
                }
                // With SG1 and PEG the body variant is always A.KV1b.3, with the same font and
                // spacing rules as the first branch.
                _variante = new BT_DruckInfo("A.KV1b.3")
                {
                    VariantenNrInReport = 7004,
                };

                if (_schriftgroesse != null)
                {
                    _variante.ZusatzInfo = BT_BausteinZusatzInfo.ZusatzTextneu;
                    _variante.SchriftsetzenJa = true;
                    _variante.Schriftgroesse = _schriftgroesse ?? 8;
                    _variante.Abstand = BT_BausteinAbstand.KeineZusatzleerzeilen;
                }
                else
                {
                    _variante.Abstand = BT_BausteinAbstand.Klein;
                }
                m_variantenListe.Add(_variante);
            }
        }

        /// <summary>
        /// The ref flag is read and cleared here. When true, this block joins the open group as its
        /// last member, and the caller sees false afterwards so later blocks do not join it again.
        /// </summary>
        public void AnhaengenBausteinBT000AKV2(ref bool _gruppebilden, BT_Produkt _prod, BT_Person _person) 
        {
            BT_DruckInfo _variante = null;
            BT_Tarif _tarifTG6 = null;
            if (TAA.GetKrankenProdukt() != null)
            {
                _tarifTG6 = TAA.GetKrankenProdukt().Elementarprodukt
                    .OfType<BT_Tarif>()
                    .Where(p => p.TarifID == "TG6")
                    .FirstOrDefault();
            }

            // Only the TG6 tariff triggers this block; without it nothing is appended and the flag
            // is left unchanged.
            if (_tarifTG6 != null)
            {
                _variante = new BT_DruckInfo("A.KV2.4")
                {
                    VariantenNrInReport = 7012,
                };

                // BT000_Z8 holds TG6's desired payment mode as text, converted by
                // BT_EnumToString.Zahlweise.
                List<BT_DruckVarWert> _varWertListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(_tarifTG6.GewuenschteZahlungsweise))
                };

                if (_gruppebilden)
                {
                    _variante.AnGruppeAnhaengen = true;
                    _variante.LetzterBausteinInGruppe = true;
                    _gruppebilden = false;
                }
                StringBuilder _sTemp = new StringBuilder();
                // The insured person is resolved from the health product against PartnerListe, not
                // from the _person argument.
                BT_Person _versPers = TAA.GetKrankenProdukt().GetVersichertePerson(PartnerListe);
                // The salutation prefix and its trailing space are added only when the salutation
                // is set and maps to non-empty text. Otherwise VP is just the name string.
                if (_versPers.Anrede != null)
                {
                    if (!String.IsNullOrEmpty(BT_EnumToString.Anrede(_versPers.Anrede.Value)))
                    {
                        _sTemp.Append(BT_EnumToString.Anrede(_versPers.Anrede.Value));
                        _sTemp.Append(" ");
                    }
                }
                _sTemp.Append(_versPers.NamensString(true));
                _varWertListe.Add(new BT_DruckVarWert("VP", _sTemp.ToString()));
                _varWertListe.Add(new BT_DruckVarWert("BT000_ZVS.Z2", LiefereTextVariableBt000_ZvsZ2(_prod, _person)));

                // Unlike the Liefere methods, the premium is matched against TG6's own desired
                // payment mode rather than the product's payment mode.
                BT_Beitrag _b = _tarifTG6.Beitrag
                    .Where(p => p.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01
                        && p.Zahlungsweise == _tarifTG6.GewuenschteZahlungsweise)
                    .FirstOrDefault();
                if (_b != null)
                {
                    // A missing premium and a premium without an amount both print the same
                    // placeholder, so the Beitrag variable is always present.
                    if (_b.Betrag != null)
                    {
                        _varWertListe.Add(new BT_DruckVarWert("Beitrag", _b.Betrag.Value.ToString("N2") + " EUR"));
                    }
                    else
                    {
                        _varWertListe.Add(new BT_DruckVarWert("Beitrag", "<nicht gefunden>"));
                    }
                }
                else
                {
                    _varWertListe.Add(new BT_DruckVarWert("Beitrag", "<nicht gefunden>"));
                }
                // The daily sickness benefit is formatted without decimals ("N0") and followed by
                // " EUR".
                _varWertListe.Add(new BT_DruckVarWert("KTG", _tarifTG6.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld).ToString("N0") + " EUR"));
                if (_tarifTG6.Beginn_DateTime != null)
                {
                    _varWertListe.Add(new BT_DruckVarWert("Beginn", _tarifTG6.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else
                {
                    // A missing tariff begin still adds the Beginn variable, with an empty value,
                    // so the layout always finds it.
                    _varWertListe.Add(new BT_DruckVarWert("Beginn", ""));
                }

                // Assigning the list replaces the variant's variable list as a whole instead of
                // adding to it.
                _variante.VariablenListe = _varWertListe;
                m_variantenListe.Add(_variante);
            }
        }

        public void AnhaengenBausteinBT000AKV3()
        {
            BT_DruckInfo _variante = null;
            BT_Tarif _tarifTA6 = null;
            BT_Tarif _tarifTS6 = null;
            BT_Tarif _tarifTG6 = null;
            BT_Tarif _tarif = null;
            if (TAA.GetKrankenProdukt() != null)
            {
                _tarifTG6 = TAA.GetKrankenProdukt().Elementarprodukt
                    .OfType<BT_Tarif>()
                    .Where(p => p.TarifID == "TG6")
                    .FirstOrDefault();
                _tarifTA6 = TAA.GetKrankenProdukt().Elementarprodukt
                    .OfType<BT_Tarif>()
                    .Where(p => p.TarifID == "TA6")
                    .FirstOrDefault();
                _tarifTS6 = TAA.GetKrankenProdukt().Elementarprodukt
                    .OfType<BT_Tarif>()
                    .Where(p => p.TarifID == "TS6")
                    .FirstOrDefault();
            }

            // The tariff that supplies the benefit amount is chosen in the order TA6, TG6, TS6.
            if (_tarifTA6 != null)
            {
                _tarif = _tarifTA6;
            }
            else if(_tarifTG6 != null)
            {
                _tarif = _tarifTG6;
            }
            else
            {
                _tarif = _tarifTS6;
            }

            if (_tarif != null)
            {
                // The variant depends only on whether TG6 exists. Example: TA6 plus TG6 gives
                // A.KV3.3 (7021) but takes the KTG value from TA6.
                if (_tarifTG6 != null)
                {
                    _variante = new BT_DruckInfo("A.KV3.3")
                    {
                        VariantenNrInReport = 7021,
                    };
                }
                else
                {
                    _variante = new BT_DruckInfo("A.KV3.1")
                    {
                        VariantenNrInReport = 7020,
                    };
                }
                // Here KTG is formatted "N0" without the " EUR" suffix that
                // AnhaengenBausteinBT000AKV2 adds.
                _variante.VariablenListe.Add(new BT_DruckVarWert("KTG", _tarif.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld).ToString("N0")));
                _variante.Abstand = BT_BausteinAbstand.GrossMitRand;
                m_variantenListe.Add(_variante);
            }
        }

        public void AnhaengenBausteinBT000AU1(BT_SUHVersicherung _prod)
        {
            // The block is appended only when a product is given and its first elementary product
            // is not null; the product's contents are not otherwise used.
            if (_prod != null && _prod.Elementarprodukt.FirstOrDefault() != null)
            {
                BT_DruckInfo _variante = new BT_DruckInfo("A.U1.1")
                {
                    VariantenNrInReport = 7100,
                    Abstand = BT_BausteinAbstand.Klein,
                };
                m_variantenListe.Add(_variante);
            }
        }

    }
}
