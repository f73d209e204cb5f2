/*
 * Computes a pension tariff with a survivors' pension for one supplementary-insurance combination
 * by steering toward the wished survivors' benefit. Berechne reads the wish amounts once. The
 * pension path or the capital path then repeatedly rebuilds the Leben data (BelegeDatenNeu,
 * BelegeWeitereTarifdaten) and runs the calculation (AufrufRechnung). After each run, the
 * survivors' percentage _stufe and, when needed, the expiry benefit are corrected from the
 * previous result. The private fields carry this state between steps, so Berechne must run before
 * the other private steps. Each rebuild replaces Properties.Leben, so only the last run's data
 * survives; with BUZ, its percentage is derived from the guaranteed pension before the final run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenTOP.Tarife.Basis;
using SYRIVO.Net.BL.LebenTOP.Vorgabe;
using SYRIVO.Net.BL.LebenTOP.ZVKombos.ZvKombinationen;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenTOP.Tarife.Tarifgruppen
{
    internal class Hinterbliebenen : ITarif
    {
        /// <summary>
        /// Combination of the current Berechne call; it is kept for the whole iteration.
        /// </summary>
        private IZvKombination _kombo;
        /// <summary>
        /// Survivors' pension as a percentage of the pension. It is written into
        /// Hinterbliebenenversorgung.VorgabeWert, and the correction steps keep it between 1 and
        /// 100.
        /// </summary>
        private decimal _stufe;
        /// <summary>
        /// Wished expiry benefit. On the pension path it is Ablaufwunsch divided by 12; otherwise
        /// it is the capital amount. It is at least 12, rounded to 2 places, and raised when _stufe
        /// would exceed 100.
        /// </summary>
        private decimal _ablaufLeistung;
        /// <summary>
        /// First entry of Todeswunsch. It is divided by 12 wherever it is compared with monthly
        /// amounts.
        /// </summary>
        private decimal _hRente;
        /// <summary>
        /// Todeswunsch entry for the year the pension starts; see GetHRentenWunschNachRentenbeginn.
        /// </summary>
        private decimal _hRenteNachRentenbeginn;
        /// <summary>
        /// True when the calculation basis is the total pension including surplus, false for the
        /// guaranteed pension.
        /// </summary>
        private bool _gesamt;
        /// <summary>
        /// True when no optimisation is requested. Only then is an excess of _stufe above 100
        /// turned into a higher expiry benefit in BerechneStufeUndKorrigiereRente and
        /// KorrigiereRenteUndStufe.
        /// </summary>
        private bool _alleLeistungen;

        #region ITarif Members

        public Tarifproperties Properties { get; set; }

        public Hinterbliebenen(string bezeichnung, Vorgaben vorgabe, Basis.Attribute attribute)
        {
            // The combination-independent settings are fixed once here. BelegeVorgabeBerechnung
            // then creates the object ID and VorgabeBerechnung that every later rebuild attaches
            // to the product.
            Properties = new Tarifproperties
                             {
                                 Attribute = attribute,
                                 Bezeichnung = bezeichnung,
                                 Szenario = BT_ST_Szenario.Tarifpruefung_001,
                                 ProzentZvs = new EinschlussProzentZvs(),
                                 Vorgabe = vorgabe,
                                 Tarifgeneration = LebenBasis.BT_LebenBasis.AktuelleTarifgeneration,
                             };
            BelegeVorgabeBerechnung();
        }

        public BT_Verkaufsprodukt BerechneTarif()
        {
            var r = new TarifRechner(this); 
            return r.BerechneTarif();
        }

        public Leben.BT_Leben BerechneKombo(IZvKombination kombo)
        {
            // This placeholder is replaced by the first BelegeDatenNeu inside Berechne. On success
            // the caller gets the Leben object of the final calculation run; on any failed run it
            // gets null.
            Properties.Leben = new Leben.BT_Leben();
            if (!Berechne(kombo)) return null;
            return Properties.Leben;
        }

        public Leben.BT_Leben BelegeDatenDefault()
        {
            BelegeTarifDaten();
            SetzeWerteDefault();
            return Properties.Leben;
        }

        /// <summary>
        /// The kombo argument is not used here; supplementary data is applied later through
        /// kombo.BelegeZvDatenNeu.
        /// </summary>
        public Leben.BT_Leben BelegeDatenNeu(IZvKombination kombo)
        {
            BelegeTarifDaten();
            SetzeWerteNeu();
            return Properties.Leben;
        }

        public decimal Kapitalisierung(decimal wert)
        {
            // Returns the value unchanged; no capitalisation applies to this tariff.
            return wert;
        }

        #endregion

        #region private

        private bool Berechne(IZvKombination kombo)
        {
            _kombo = kombo;
            _gesamt = Properties.Vorgabe.Daten.UeberschussUndInvestment.Gesamt;
            // Without optimisation, every benefit is to be met: an excess of _stufe above 100
            // raises the expiry benefit instead of being dropped.
            _alleLeistungen = Properties.Vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.keineOptimierung;
            _ablaufLeistung = Properties.Vorgabe.Wunsch.AblaufleistungRente
                                  ? Properties.Vorgabe.Wunsch.Ablaufwunsch/12
                                  : Properties.Vorgabe.Wunsch.Ablaufwunsch;
            // Example: Ablaufwunsch 60 as a pension gives 60/12 = 5, which is raised to 12. A wish
            // of 1200 gives 100.
            _ablaufLeistung = Math.Max(_ablaufLeistung, 12);
            _ablaufLeistung = Math.Round(_ablaufLeistung, 2);
            _hRente = Properties.Vorgabe.Wunsch.Todeswunsch[0];
            _hRenteNachRentenbeginn = GetHRentenWunschNachRentenbeginn();

            if (Properties.Vorgabe.Wunsch.AblaufleistungRente)
            {
                return BerechneRentenvorgabe(kombo);    
            }
            return BerechneKapitalVorgabe(kombo);
        }

        private bool BerechneRentenvorgabe(IZvKombination kombo)
        {
            // Derives _stufe directly from the wishes, since the pension target is already known
            // before any calculation. Each calculation after that works from this starting
            // percentage.
            BerechneStufeUndKorrigiereRente();

            Properties.TempVersicherungssumme = _ablaufLeistung;
            BelegeDatenNeu(kombo);
            BelegeWeitereTarifdaten();
            if (!AufrufRechnung(kombo)) return false;

            // The second run checks the computed survivors' pension against the wish and may raise
            // _stufe or _ablaufLeistung. Only after that are the supplementary data added for the
            // final run.
            if (!BerechneNeu(kombo)) return false;
            if (!kombo.Buz)
            {
                kombo.BelegeZvDatenNeu(Properties.Leben, Properties.ProzentZvs);
                return AufrufRechnung(kombo);    
            }

            // The BUZ percentage needs the guaranteed pension of the previous run, so it is
            // computed before RundenUndBegrenzen and BelegeZvDatenNeu.
            if (kombo.Buz && !BerechneProzentBuz()) return false;
            Properties.ProzentZvs.RundenUndBegrenzen(Properties, kombo, false);
            kombo.BelegeZvDatenNeu(Properties.Leben, Properties.ProzentZvs);
            return AufrufRechnung(kombo);
        }

        private bool BerechneKapitalVorgabe(IZvKombination kombo)
        {
            // With a capital target the pension is not known yet. A first run at a preset _stufe
            // therefore supplies the pension that BelegeStufe measures against.
            VorbelegungBeiKapitalvorgabe(kombo);
            if (!AufrufRechnung(kombo)) return false;

            BelegeStufe();
            KorrigiereRenteUndStufe();
            BelegeDatenNeu(kombo);
            BelegeWeitereTarifdaten();
            if (!AufrufRechnung(kombo)) return false;

            // On the total basis the computed pension depends on the previous _stufe, so the
            // percentage is derived and corrected a second time from the new result.
            if (_gesamt)
            {
                BelegeStufe();
                KorrigiereRenteUndStufe();
                BelegeDatenNeu(kombo);
                BelegeWeitereTarifdaten();
                if (!AufrufRechnung(kombo)) return false;
            }
            
            if (!BerechneNeu(kombo)) return false;
            if (!kombo.Buz)
            {
                kombo.BelegeZvDatenNeu(Properties.Leben, Properties.ProzentZvs);
                return AufrufRechnung(kombo);
            }

            if (kombo.Buz && !BerechneProzentBuz()) return false;
            Properties.ProzentZvs.RundenUndBegrenzen(Properties, kombo, false);
            kombo.BelegeZvDatenNeu(Properties.Leben, Properties.ProzentZvs);
            return AufrufRechnung(kombo);
        }

        private void BelegeStufe()
        {
            // Twelve times the monthly pension from the last run: the total pension at year
            // DauerInJahren when _gesamt is set, else the guaranteed pension at expiry. If it is
            // zero, the previous _stufe is kept.
            var ist = GetRente(Properties.Leben.LebenProdukt) * 12;
            if (ist == decimal.Zero) return;
            // Example: a wish of 6000 against a pension of 500 per month gives 6000/6000*100 =
            // 100.
            _stufe = _hRenteNachRentenbeginn/ist*100;
            _stufe = Math.Round(_stufe, 2);
        }

        private void VorbelegungBeiKapitalvorgabe(IZvKombination kombo)
        {
            // The starting percentage is 75 unless the branch below derives it from the wish.
            _stufe = 75;
            Properties.TempVersicherungssumme = _ablaufLeistung;
            // Only when the basis is guaranteed and no expiry wish was given does the survivors'
            // wish set the starting percentage. It is then clamped by KorrigiereRenteUndStufe.
            if (!_gesamt && Properties.Vorgabe.Wunsch.Ablaufwunsch == decimal.Zero)
            {
                if (Properties.Vorgabe.Wunsch.AblaufleistungRente)
                {
                    _stufe = _hRente / Properties.Vorgabe.Wunsch.Ablaufwunsch * 100;    
                }
                else
                {
                    _stufe = _hRente / _ablaufLeistung / 12 * 100;
                }
                
                _stufe = Math.Round(_stufe, 2);
                KorrigiereRenteUndStufe();
            }
            BelegeDatenNeu(kombo);
            BelegeWeitereTarifdaten();
        }

        private bool AufrufRechnung(IZvKombination kombo)
        {
            var ok = false;
            var ergebnis = Properties.Leben.RechneAngebot();
            // The run counts as successful when it returns no messages, or exactly one message
            // starting with the given text. Any other result is reported through AddMeldungen and
            // fails.
            if (ergebnis == null || ergebnis.Count() == 0 || 
                ergebnis.Count() == 1 && ergebnis.First().Text.StartsWith("Der Vorgabewert m"))
            {
                ok = true;
            }
            else
                AddMeldungen(ergebnis, kombo);

            return ok;
        }

        private bool BerechneNeu(IZvKombination kombo)
        {
            BT_Produkt produkt = Properties.Leben.LebenProdukt;
            BT_Rente hv = produkt.GetHauptVersicherung() as BT_Rente;
            // Monthly total survivors' pension at year 0 of the last run. If it is zero the step
            // fails before any division.
            var hRenteIst = GetHRenteIst(produkt, kombo);
            var garRente = GetGarRente(produkt);
            if (hRenteIst == decimal.Zero) return false;
            if (_alleLeistungen)
            {
                if (hRenteIst < _hRente / 12)
                {
                    // Without optimisation the computed survivors' pension alone must reach the
                    // wish. Example: wish 12000 (1000 per month), actual 800, guaranteed pension
                    // 1000 gives diff 200, so _stufe rises by 20.
                    var diff = _hRente / 12 - hRenteIst;
                    _stufe = _stufe + diff * 100 / garRente;
                    _stufe = Math.Round(_stufe, 2);
                    if (_stufe > 100)
                    {
                        // Percentage above 100 moves fully into the expiry benefit. Example:
                        // _stufe 120 raises the benefit by a factor of 1.2 and sets _stufe to 100.
                        _ablaufLeistung = _ablaufLeistung * _stufe / 100;
                        _ablaufLeistung = Math.Round(_ablaufLeistung, 2);
                        _stufe = 100;
                    }
                    Properties.TempVersicherungssumme = _ablaufLeistung;
                }
            }
            else
            {
                // With optimisation the guaranteed pension counts toward the wish as well, so only
                // the shortfall of the sum raises _stufe.
                if (hRenteIst + garRente < _hRente / 12)
                {
                    var diff = _hRente / 12 - hRenteIst - garRente;
                    _stufe = _stufe + diff * 100 / garRente;
                    _stufe = Math.Round(_stufe, 2);
                    if (_stufe > 100)
                    {
                        // Here only half of the excess above 100 raises the benefit. Example:
                        // _stufe 120 gives 120 - 10 = 110, so the benefit grows by a factor of
                        // 1.1.
                        _ablaufLeistung = _ablaufLeistung * (_stufe - (_stufe - 100) / 2) / 100;
                        _ablaufLeistung = Math.Round(_ablaufLeistung, 2);
                        _stufe = 100;
                    }
                    Properties.TempVersicherungssumme = _ablaufLeistung;
                }
            }

            // The data is rebuilt and recalculated even when nothing changed above, so that
            // Properties.Leben matches the final _stufe and TempVersicherungssumme.
            BelegeDatenNeu(kombo);
            BelegeWeitereTarifdaten();
            return AufrufRechnung(kombo);
        }

        private void KorrigiereRenteUndStufe()
        {
            // Keeps _stufe within 1 to 100. An excess moves into the expiry benefit only when
            // _alleLeistungen is set; otherwise it is dropped.
            if (_stufe < 1)
            {
                _stufe = 1;
            }
            if (_stufe > 100)
            {
                if (_alleLeistungen)
                {
                    _ablaufLeistung = _ablaufLeistung * _stufe / 100;
                    _ablaufLeistung = Math.Round(_ablaufLeistung, 2);    
                }
                
                _stufe = 100;
            }
            Properties.TempVersicherungssumme = _ablaufLeistung;
        }

        private void BerechneStufeUndKorrigiereRente()
        {
            // Pension wish divided by twelve times the monthly expiry benefit, as a percentage.
            // Example: 7200 against 1000 per month gives 60; 18000 gives 150, which becomes a
            // benefit of 1500 and _stufe 100 when _alleLeistungen is set.
            _stufe = _hRenteNachRentenbeginn / _ablaufLeistung / 12 * 100;
            _stufe = Math.Round(_stufe, 2);
            if (_stufe < 1)
            {
                _stufe = 1;
            }
            if (_stufe > 100)
            {
                if (_alleLeistungen)
                {
                    _ablaufLeistung = _ablaufLeistung * _stufe / 100;
                    _ablaufLeistung = Math.Round(_ablaufLeistung, 2);    
                }
                
                _stufe = 100;
            }
            // On the guaranteed basis the first-year wish _hRente is also a lower bound. Without
            // optimisation it is set against the full benefit; with optimisation it is set against
            // twice the benefit and is capped at 100 without changing the benefit.
            if (!_gesamt && _alleLeistungen)
            {
                _stufe = Math.Max(_stufe, _hRente / _ablaufLeistung / 12 * 100);
                if (_stufe > 100)
                {
                    if (_alleLeistungen)
                    {
                        _ablaufLeistung = _ablaufLeistung * _stufe / 100;
                        _ablaufLeistung = Math.Round(_ablaufLeistung, 2);    
                    }
                    
                    _stufe = 100;
                }
            }
            else if (!_gesamt)
            {
                _stufe = Math.Max(_stufe, _hRente / (_ablaufLeistung * 2) / 12 * 100);
                if (_stufe > 100)
                {
                    _stufe = 100;
                }    
            }
        }

        private void BelegeWeitereTarifdaten()
        {
            var hv = Properties.Leben.LebenProdukt.GetHauptVersicherung() as BT_Rente;
            hv.UeberschussverwendungNachLeistung = Properties.Vorgabe.Daten.UeberschussUndInvestment.UebNachLeistung;
            Properties.Leben.MitVersichertePerson = Properties.Vorgabe.Daten.Personen.MitVersichertePerson;
            // Only the partner ID of the co-insured person is copied into the main insurance.
            BT_MitversichertePerson id = new BT_MitversichertePerson
                                             {
                                                 PartnerID = Properties.Leben.MitVersichertePerson.PartnerID,
                                             };
            hv.MitversichertePerson = id;
            // The survivors' pension is given as a percentage, so every rebuild carries the
            // current _stufe into the calculation.
            hv.Hinterbliebenenversorgung = new BT_Hinterbliebenenversorgung
                {
                    VorgabeArt = BT_ST_VorgabeArt.Prozentsatz,
                    VorgabeWert = _stufe
                };
            if (hv.HatRentengarantiezeit())
            {
                // A separate Leben object built from the current data supplies the minimum
                // guarantee period. The guarantee is set to 10 and its LaufzeitJahre is then
                // overwritten with that minimum.
                var l = new Leben.BT_Leben(Properties.Leben.Daten);
                var rgz = new LebenBasis.BT_RentengarantiezeitHV(l.LebenProdukt, l.TarifBegrenzungen, l.AktuellerBenutzer, l.PartnerListe, l.GetModul(l.TAA));
                hv.SetRentengarantiezeit(10);
                hv.Garantiezeit.LaufzeitJahre = rgz.MinWert;
            }
        }

        private decimal GetHRenteIst(BT_Produkt produkt, IZvKombination kombo)
        {
            var h = Properties.Leben.SucheBetragDecimal(produkt, 0, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheHinterbliebenenrente_116, Properties.Szenario);
            return h.HasValue ? h.Value : decimal.Zero;
        }

        private decimal GetGarRente(BT_Produkt produkt)
        {
            decimal rente;
            // The guaranteed pension arrives as text. If parsing fails, TryParse leaves the value
            // at 0.
            decimal.TryParse(Properties.Leben.GarantierteRenteBeiAblauf(produkt.GetHauptVersicherung()), out rente);
            return rente;
        }

        private decimal GetGesRente(BT_Produkt produkt)
        {
            var r = Properties.Leben.SucheBetragDecimal(produkt, Properties.Vorgabe.Daten.TermineUndDauern.DauerInJahren, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_134, Properties.Szenario);
            return r.HasValue ? r.Value : decimal.Zero;
        }

        private decimal GetRente(BT_Produkt produkt)
        {
            return _gesamt ? GetGesRente(produkt) : GetGarRente(produkt);
        }

        private decimal GetHRentenWunschNachRentenbeginn()
        {
            // Todeswunsch holds one entry per year. Example: with a duration of 30 years, an array
            // of 31 entries yields entry 30, while an array of 30 or fewer falls back to the first
            // entry.
            return Properties.Vorgabe.Wunsch.Todeswunsch.Length <= Properties.Vorgabe.Daten.TermineUndDauern.DauerInJahren
                       ? _hRente
                       : Properties.Vorgabe.Wunsch.Todeswunsch[Properties.Vorgabe.Daten.TermineUndDauern.DauerInJahren];
        }

        private bool BerechneProzentBuz()
        {
            var l = Properties.Leben.LebenProdukt.GetHauptVersicherung().GetVersicherungssummeOderLeistungListe(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
            if (l == null) return false;
            decimal? wert = null;
            // Takes the first guaranteed-pension entry in currency with yearly payment. If none
            // exists, or its value is 0, the BUZ percentage cannot be derived.
            foreach (var lst in l)
            {
                if (lst.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20 && lst.Auszahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1)
                {
                    wert = lst.Wert;
                    break;
                }
            }
            var r = wert.HasValue ? wert.Value : decimal.Zero;
            if (r == decimal.Zero) return false;
            var v = Properties.Vorgabe.Wunsch.Invalidenwunsch;
            // The disability wish is clamped to the tariff's pension limits before use.
            v = Math.Max(v, Properties.Begrenzungen.RMinsum);
            v = Math.Min(v, Properties.Begrenzungen.RMaxsum);
            // Example: guaranteed pension 12000 a year and disability wish 500 a month give
            // 100/12000*500*12 = 50 percent.
            var p = 100 / r * v * 12;
            Properties.ProzentZvs.ProzBuz = p;
            return true;
        }

        #region BelegeTarifDaten

        private void SetzeWerteDefault()
        {
        }

        private void SetzeWerteNeu()
        {
            AddVsoL(Properties.TempVersicherungssumme);
        }

        private void BelegeTarifDaten()
        {
            // The order matters. A fresh product replaces Properties.Leben, the general tariff
            // data is filled in next, and the survivors' data last, so each rebuild starts from a
            // clean product.
            InitTarifDaten();
            BelegeTarifDatenAllgemein();
            BelegeHinterbliebenenTarifDaten();
        }

        private void InitTarifDaten()
        {
            var nvg = new BavBasis.BT_BavBasis(new BT_Antrag());
            nvg.BavProdukt();
            Properties.Leben = new Leben.BT_Leben(nvg.Daten);
        }

        private void BelegeTarifDatenAllgemein()
        {
            var r = new Tarifbelegung(this);
            r.BelegeTarifDaten();
        }

        private void BelegeHinterbliebenenTarifDaten()
        {
            var hv = Properties.Leben.LebenProdukt.GetHauptVersicherung() as BT_Rente;
            // Only concept tariffs get the projection interest rate; other main insurances and a
            // missing one are left unchanged.
            if (hv == null || !hv.IstKonzeptTarif()) return;
            BelegeHochrechnungszins(hv);
        }

        private void BelegeHochrechnungszins(DM.Bipro.Leben.BT_Elementarprodukt hv)
        {
            hv.Hochrechnungszins = Properties.Vorgabe.Daten.UeberschussUndInvestment.KonzeptHochrechnungszins;
        }

        private void BelegeVorgabeBerechnung()
        {
            // The new ID links the VorgabeBerechnung, through ReferenzAufObjektID, to the benefit
            // entry added by AddVsoL, through ObjektID. It is created once per tariff object and
            // reused by every rebuild.
            Properties.ObjectIdHv = Guid.NewGuid().ToString();
            var ver = Properties.Vorgabe.Daten.UeberschussUndInvestment.Gesamt
                          ? BT_EnumVorgabeBerechnungBasis.GesamteRente
                          : BT_EnumVorgabeBerechnungBasis.GarantierteRente;
            // A capital wish switches the calculation target from pension to expiry benefit. The
            // total or guaranteed basis stays the same.
            if (Properties.Vorgabe.Wunsch.AblaufleistungKapital)
            {
                ver = Properties.Vorgabe.Daten.UeberschussUndInvestment.Gesamt
                          ? BT_EnumVorgabeBerechnungBasis.GesamteAblaufleistung
                          : BT_EnumVorgabeBerechnungBasis.GarantierteAblaufleistung;
            }
            Properties.VorgabeBerechnung = new BT_VorgabeBerechnung
                                               {
                                                   ArtID = ver,
                                                   Kontext = BT_EnumVorgabeBerechnungKontextBasis.Rente,
                                               };
            var erw = new BT_VorgabeBerechnungErweiterung
                          {
                              ReferenzAufObjektID = Properties.ObjectIdHv
                          };
            Properties.VorgabeBerechnung.Erweiterung = erw;
        }

        private void AddVsoL(decimal wert)
        {
            var ver = Properties.Vorgabe.Daten.UeberschussUndInvestment.Gesamt
                          ? BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente
                          : BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente;
            if (Properties.Vorgabe.Wunsch.AblaufleistungKapital)
            {
                ver = Properties.Vorgabe.Daten.UeberschussUndInvestment.Gesamt
                          ? BT_EnumVersicherungssummeOderLeistungBasis.GesamteAblaufleistung
                          : BT_EnumVersicherungssummeOderLeistungBasis.GarantierteAblaufleistung;
            }
            var prod = Properties.Leben.LebenProdukt;
            var hv = prod.GetHauptVersicherung();
            
            // A capital benefit is a one-off payment; a pension benefit is paid monthly, which
            // matches the monthly _ablaufLeistung on the pension path.
            BT_ST_Zahlungsweise zw = Properties.Vorgabe.Wunsch.AblaufleistungKapital ? BT_ST_Zahlungsweise.Einmalig_6 : BT_ST_Zahlungsweise.Monatlich_8; 
            var e = new BT_VersicherungssummeOderLeistungErweiterung
                        {
                            ObjektID = Properties.ObjectIdHv,
                        };
            var vsl = new BT_VersicherungssummeOderLeistung
                          {
                              Wert = wert,
                              Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20,
                              Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR, 
                              ArtID = ver,
                              Auszahlungsweise = zw,
                              Erweiterung = e
                          };
            // Without a main insurance neither the benefit nor the VorgabeBerechnung is attached,
            // and the following calculation runs without them.
            if (hv != null)
            {
                hv.VersicherungssummeOderLeistung.Add(vsl);
                prod.VorgabeBerechnung.Add(Properties.VorgabeBerechnung);
            }
        }

        #endregion

        private void AddMeldungen(IEnumerable<Global.Meldung.IBT_Meldung> meldungen, IZvKombination kombo)
        {
            foreach (var m in meldungen)
            {
                // Each message is prefixed with the tariff name, the surplus use and, for BUZ
                // combinations, "+ BUZ", so messages from different combinations can be told
                // apart.
                var text = Properties.Bezeichnung + " ";
                text += Properties.TempUeberschussVerwendung.Wert;
                if (kombo.Buz)
                {
                     text += " + BUZ";
                }
                Hilfsklassen.Fehlermeldungen.AddMeldung(text + ": " + m.Text);
            }
        }

        #endregion
    }
}
