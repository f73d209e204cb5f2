/*
 * Exposes the care-insurance figures of a calculator app as plain properties, and writes the app's
 * input back into the product. Every getter looks up the product again through KrankenProdukt, the
 * first BT_KrankenProdukt in Verkaufsprodukt.Produkt. From it the getters read daily rates,
 * monthly premiums or inherited gap and recommendation results, and a daily rate becomes a monthly
 * figure by multiplying by 30. Init is the write path: it fills any negative input from the
 * recommendation, turns the cumulative monthly levels into per-tariff daily rates, and hands them
 * to one of two private setups. One setup keeps NPV and PTS; the other keeps PTF1 to PTF3 and PTS.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.Pflege
{
    /// <summary>
    /// Semantische Zugriffe Rechner App
    /// </summary>
    public class BT_PflegeAppOF : BT_PflegeRechnerOF
    {
        #region Fremde Rechnereigenschaften -> Semantik

        #region Properties

        //Pflegeprodukt der App
        BT_KrankenProdukt KrankenProdukt
        {
            get
            {
                // Any missing link in the chain yields null, so every dependent property falls
                // back to its own empty value: null, 0 or -1.
                if (this.Verkaufsprodukt == null || this.Verkaufsprodukt.Produkt == null || this.Verkaufsprodukt.Produkt.Count == 0)
                {
                    return null;
                }

                // OfType skips products of other types. If none is a BT_KrankenProdukt, the result
                // is null just as in the guard above.
                return this.Verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault();
            }
        }

        /// <summary>
        /// Set by Init before the product is configured. It picks the setup path there and the
        /// default PTS level of 900 per month.
        /// </summary>
        public bool IstZulagenoptimiert { get; set; }

        //Pflegeperson (Versicherte Person des Tarifes)
        BT_Person VersichertePerson
        {
            get
            {
                // The insured person is resolved against PartnerListe on each access, so later
                // changes to the partner list show up at once.
                return this.KrankenProdukt == null ? null : this.KrankenProdukt.GetVersichertePerson(this.PartnerListe);
            }
        }

        //Bundesland aus Pflegeperson
        public String Bundesland
        {
            get
            {
                // Read from the insured person's needs data. Init writes this value into
                // PflegeBedarfDaten.PflegeBundesland.
                return this.VersichertePerson == null ? null : this.VersichertePerson.GetWertBedarfBundesland();
            }
        }

        //Geburtsdatum aus Pflegeperson
        public DateTime? GeburtsDatum
        {
            get
            {
                // The getter returns the person's own DateTime? field, which Init overwrites with
                // its argument.
                return this.VersichertePerson == null ? null : this.VersichertePerson.Geburtsdatum_DateTime;
            }
        }

        //Pflegeleistung aller PTF-Tarife (monatlich)
        public int[] PflegeleistungPTF
        {
            get
            {
                // Without a product the getter returns null rather than an array of zeros.
                if (this.KrankenProdukt == null)
                {
                    return null;
                }

                // A tariff without a daily rate counts as 0, so the cumulative levels below still
                // work when a tariff is missing.
                int _ptf_a = this.KrankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0;
                int _ptf_b = this.KrankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0;
                int _ptf_c = this.KrankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3) ?? 0;

                // The three levels are cumulative: level two adds PTF2 onto PTF1, and level three
                // adds PTF3 as well. For example, daily rates of 10, 5 and 0 give {300, 450, 450}.
                return new int[] { _ptf_a * 30, (_ptf_a + _ptf_b) * 30, (_ptf_a + _ptf_b + _ptf_c) * 30 };
            }
        }

        //Pflegeleistung des PTS-Tarifes (monatlich)
        public int PflegeleistungPTS
        {
            get
            {
                if (this.KrankenProdukt == null)
                {
                    // -1 signals "no product". Unlike the other properties, 0 is kept for a
                    // product with no PTS rate.
                    return -1;
                }

                return (this.KrankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTS) ?? 0) * 30;
            }
        }

        //Beitrag Gesamt (monatlich, GesamtbeitragGemaessInkl_01)
        public decimal BeitragGesamt
        {
            get
            {
                if (this.KrankenProdukt == null)
                {
                    return 0;
                }

                // Takes the first value of the monthly, GesamtbeitragGemaessInkl_01 premium
                // sequence. An empty sequence gives 0.
                return this.KrankenProdukt.GetBeitrag(BT_ST_Zahlungsweise.Monatlich_8, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault();
            }
        }

        //Beitrag PTF (monatlich, GesamtbeitragGemaessInkl_01)
        public decimal BeitragPTF
        {
            get
            {
                if (this.KrankenProdukt == null)
                {
                    return 0;
                }

                // Each tariff is matched by comparing TarifID with the enum member's name. If
                // several tariffs share that ID, only the first is used.
                BT_Tarif _tarPtfA = this.KrankenProdukt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_tar => _tar.TarifID == BT_Tarif.KV_TARIFE.PTF1.ToString());
                BT_Tarif _tarPtfB = this.KrankenProdukt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_tar => _tar.TarifID == BT_Tarif.KV_TARIFE.PTF2.ToString());
                BT_Tarif _tarPtfC = this.KrankenProdukt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_tar => _tar.TarifID == BT_Tarif.KV_TARIFE.PTF3.ToString());

                decimal _beitragPtfA = _tarPtfA != null ? _tarPtfA.GetBeitrag(BT_ST_Zahlungsweise.Monatlich_8, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault() : 0;
                decimal _beitragPtfB = _tarPtfB != null ? _tarPtfB.GetBeitrag(BT_ST_Zahlungsweise.Monatlich_8, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault() : 0;
                decimal _beitragPtfC = _tarPtfC != null ? _tarPtfC.GetBeitrag(BT_ST_Zahlungsweise.Monatlich_8, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault() : 0;

                // A missing tariff adds 0, so the sum covers only the PTF tariffs present.
                return _beitragPtfA + _beitragPtfB + _beitragPtfC;
            }
        }

        //Beitrag PTS (monatlich, GesamtbeitragGemaessInkl_01)
        public decimal BeitragPTS
        {
            get
            {
                if (this.KrankenProdukt == null)
                {
                    return 0;
                }

                BT_Tarif _tarPts = this.KrankenProdukt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_tar => _tar.TarifID == BT_Tarif.KV_TARIFE.PTS.ToString());
                // Same lookup and premium basis as BeitragPTF, for the single PTS tariff.
                return _tarPts == null ? 0 : _tarPts.GetBeitrag(BT_ST_Zahlungsweise.Monatlich_8, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault();
            }
        }

        //Beitrag der Basisabsicherung aka "Normalen Pflegeversicherung" (monatlich, GesamtbeitragGemaessInkl_01)
        public decimal BeitragNPV
        {
            get
            {
                if (this.KrankenProdukt == null)
                {
                    return 0;
                }

                BT_Tarif _tarNPV = this.KrankenProdukt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_tar => _tar.TarifID == BT_Tarif.KV_TARIFE.NPV.ToString());
                // Same lookup and premium basis for the NPV tariff, which the allowance-optimised
                // setup adds.
                return _tarNPV == null ? 0 : _tarNPV.GetBeitrag(BT_ST_Zahlungsweise.Monatlich_8, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault();
            }
        }

        //Pflegelücke
        public decimal[] PflegeLuecke
        {
            get
            {
                BT_Person _versichertePerson = this.VersichertePerson;
                if (_versichertePerson == null)
                {
                    return null;
                }

                // The three gap kinds are requested by the selectors 1, 2 and 3. Their order
                // matches the parameters of berechnePflegeVorschlag and the first three entries of
                // the result.
                decimal? _ptfLuecke_normal = this.BerechnePflegeLuecke(_versichertePerson, 1);
                decimal? _ptsLuecke_normal = this.BerechnePflegeLuecke(_versichertePerson, 2);
                decimal? _ptfLuecke_bar = this.BerechnePflegeLuecke(_versichertePerson, 3);

                // A gap of null is treated as 0 both for the recommendation and for the returned
                // values.
                Dictionary<BT_Tarif.KV_TARIFE, int> _tarifeEmpfehlung = this.berechnePflegeVorschlag(_ptfLuecke_normal ?? 0, _ptsLuecke_normal ?? 0, _ptfLuecke_bar ?? 0);
                int _pts = _tarifeEmpfehlung != null ? _tarifeEmpfehlung[BT_Tarif.KV_TARIFE.PTS] : 0;

                // Returns the three gaps, followed by the recommended PTS daily rate converted to
                // a monthly figure.
                return new decimal[]
                {
                    _ptfLuecke_normal ?? 0,
                    _ptsLuecke_normal ?? 0,
                    _ptfLuecke_bar ?? 0,
                    _pts * 30
                };
            }
        }

        /// <summary>
        /// Unlike PflegeleistungPTF, these are the raw daily rates of each tariff, neither
        /// cumulative nor multiplied by 30.
        /// </summary>
        public int[] TagesSaetzePTF
        {
            get
            {
                if (this.KrankenProdukt == null)
                {
                    return null;
                }

                int _ptf_a = this.KrankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0;
                int _ptf_b = this.KrankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0;
                int _ptf_c = this.KrankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3) ?? 0;

                return new int[] { _ptf_a, _ptf_b, _ptf_c };
            }
        }

        /// <summary>
        /// Unlike PflegeleistungPTS, this returns 0 when there is no product.
        /// </summary>
        public int TagesSatzPTS
        {
            get
            {
                if (this.KrankenProdukt == null)
                {
                    return 0;
                }

                return this.KrankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTS) ?? 0;
            }
        }

        /// <summary>
        /// Daily NPV rate. InitZulagenoptimiert sets it to 20 when it adds the tariff.
        /// </summary>
        public int TagesSatzNPV
        {
            get
            {
                if (this.KrankenProdukt == null)
                {
                    return 0;
                }

                return this.KrankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.NPV) ?? 0;
            }
        }

        //Absicherung ambulant - monatlich
        public int[] AbsicherungAmbulant
        {
            get
            {
                // The product is read once into a local, so the many lookups below all use the
                // same instance.
                BT_KrankenProdukt _krankenProdukt = this.KrankenProdukt;
                if (_krankenProdukt == null)
                {
                    return null;
                }

                BT_Tarif _tarNPV = _krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.NPV);
                // The NPV daily rate times 30 is the base amount. The other two amounts are 30%
                // and 20% of it, each rounded half away from zero. For example, an NPV rate of 20
                // gives 600, 180 and 120.
                decimal _pflegeDefiziteAmbulante = Math.Round((this.PflegeTagegeld(_tarNPV) ?? 0) * 30, MidpointRounding.AwayFromZero);
                decimal _pflegeDefiziteStationaer = Math.Round(_pflegeDefiziteAmbulante * (decimal)0.3, MidpointRounding.AwayFromZero);
                decimal _pflegeDefiziteBar = Math.Round(_pflegeDefiziteAmbulante * (decimal)0.2, MidpointRounding.AwayFromZero);

                // HoleTarife may return several tariffs, and only the first of each kind is used.
                BT_Tarif _tarPTF1 = _krankenProdukt.HoleTarife(BT_Tarif.KV_TARIFE.PTF1).FirstOrDefault();
                BT_Tarif _tarPTF2 = _krankenProdukt.HoleTarife(BT_Tarif.KV_TARIFE.PTF2).FirstOrDefault();
                BT_Tarif _tarPTF3 = _krankenProdukt.HoleTarife(BT_Tarif.KV_TARIFE.PTF3).FirstOrDefault();

                // The PTF amounts are cumulative like PflegeleistungPTF. For example, PTF rates of
                // 10, 5 and 0 give 300, 450 and 450.
                decimal _pflegeGeldLeistungPft1 = Math.Round((this.PflegeTagegeld(_tarPTF1) ?? 0) * 30, MidpointRounding.AwayFromZero);
                decimal _pflegeGeldLeistungPft2 = Math.Round(_pflegeGeldLeistungPft1 + ((this.PflegeTagegeld(_tarPTF2) ?? 0) * 30), MidpointRounding.AwayFromZero);
                decimal _pflegeGeldLeistungPft3 = Math.Round(_pflegeGeldLeistungPft2 + ((this.PflegeTagegeld(_tarPTF3) ?? 0) * 30), MidpointRounding.AwayFromZero);

                // The amounts are paired index by index: the 20% base with PTF level one, 30% with
                // level two, and the full base with level three. The example above gives {420,
                // 630, 1050}. Init reads index 2 of this array.
                return new int[]
                {
                    (int)(_pflegeDefiziteBar + _pflegeGeldLeistungPft1), 
                    (int)(_pflegeDefiziteStationaer + _pflegeGeldLeistungPft2),
                    (int)(_pflegeDefiziteAmbulante + _pflegeGeldLeistungPft3)
                };
            }
        }

        //Absicherung stationär - monatlich
        public int[] AbsicherungStationaer
        {
            get
            {
                BT_KrankenProdukt _krankenProdukt = this.KrankenProdukt;
                if (_krankenProdukt == null)
                {
                    return null;
                }

                // Same base and PTF amounts as AbsicherungAmbulant. The only difference is the PTS
                // monthly amount added to each level below.
                BT_Tarif _tarNPV = _krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.NPV);
                decimal _pflegeDefiziteAmbulante = Math.Round((this.PflegeTagegeld(_tarNPV) ?? 0) * 30, MidpointRounding.AwayFromZero);
                decimal _pflegeDefiziteStationaer = Math.Round(_pflegeDefiziteAmbulante * (decimal)0.3, MidpointRounding.AwayFromZero);
                decimal _pflegeDefiziteBar = Math.Round(_pflegeDefiziteAmbulante * (decimal)0.2, MidpointRounding.AwayFromZero);

                BT_Tarif _tarPTF1 = _krankenProdukt.HoleTarife(BT_Tarif.KV_TARIFE.PTF1).FirstOrDefault();
                BT_Tarif _tarPTF2 = _krankenProdukt.HoleTarife(BT_Tarif.KV_TARIFE.PTF2).FirstOrDefault();
                BT_Tarif _tarPTF3 = _krankenProdukt.HoleTarife(BT_Tarif.KV_TARIFE.PTF3).FirstOrDefault();

                decimal _pflegeGeldLeistungPft1 = Math.Round((this.PflegeTagegeld(_tarPTF1) ?? 0) * 30, MidpointRounding.AwayFromZero);
                decimal _pflegeGeldLeistungPft2 = Math.Round(_pflegeGeldLeistungPft1 + ((this.PflegeTagegeld(_tarPTF2) ?? 0) * 30), MidpointRounding.AwayFromZero);
                decimal _pflegeGeldLeistungPft3 = Math.Round(_pflegeGeldLeistungPft2 + ((this.PflegeTagegeld(_tarPTF3) ?? 0) * 30), MidpointRounding.AwayFromZero);

                BT_Tarif _tarPTS = this.KrankenProdukt.HoleTarife(BT_Tarif.KV_TARIFE.PTS).FirstOrDefault();
                // The PTS amount is the same for all three levels. A missing PTS tariff adds 0.
                decimal _pflegeGeldPTS = Math.Round((this.PflegeTagegeld(_tarPTS) ?? 0) * 30, MidpointRounding.AwayFromZero);

                return new int[]
                {
                    (int)(_pflegeDefiziteBar + _pflegeGeldLeistungPft1 + _pflegeGeldPTS), 
                    (int)(_pflegeDefiziteStationaer + _pflegeGeldLeistungPft2 + _pflegeGeldPTS),
                    (int)(_pflegeDefiziteAmbulante + _pflegeGeldLeistungPft3 + _pflegeGeldPTS)
                };
            }
        }

        //Leistungen aus der Gesetzlichen Pflegepflichtversicherung - monatlich
        public decimal[] LeistungGesetzlPflegevers
        {
            get
            {
                // Copies entries 1 to 3 of the inherited PflegeLeistung, so entry 0 is not part of
                // the result.
                return new decimal[]
                {
                    this.PflegeLeistung[1],
                    this.PflegeLeistung[2],
                    this.PflegeLeistung[3]
                };
            }
        }

        //Absicherungsempfehlung Ambulante Pflege - monatlich
        public decimal[] EmpfehlungPflegeabsicherungAmbulant
        {
            get
            {
                BT_KrankenProdukt _krankenProdukt = this.KrankenProdukt;
                BT_Person _versichertePerson = this.VersichertePerson;
                if (_krankenProdukt == null || _versichertePerson == null)
                {
                    return null;
                }

                // The same three gap selectors as in PflegeLuecke feed the recommendation.
                decimal? _ptfLuecke_normal = this.BerechnePflegeLuecke(_versichertePerson, 1);
                decimal? _ptsLuecke_normal = this.BerechnePflegeLuecke(_versichertePerson, 2);
                decimal? _ptfLuecke_bar = this.BerechnePflegeLuecke(_versichertePerson, 3);

                Dictionary<BT_Tarif.KV_TARIFE, int> _tarifeEmpfohlen = this.berechnePflegeVorschlag(_ptfLuecke_normal ?? 0, _ptsLuecke_normal ?? 0, _ptfLuecke_bar ?? 0);

                // Restrisikobetrachtung PTS (IF-6409)
                int _alter = BT_Kranken.BerechneAlter(_versichertePerson.Geburtsdatum_DateTime, _krankenProdukt.Beginn_DateTime ?? BT_AllgemeineFunktionen.NaechsterMonatsErster(), BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PTS));
                // Up to the transition age (16 when PflegeDaten gives none), the recommendation is
                // replaced by PTF1 alone at 50 per day. The result is then {1500, 1500, 1500}.
                if (_alter <= (this.PflegeDaten.UebergangsalterKind ?? 16))
                {
                    _tarifeEmpfohlen.Clear();
                    _tarifeEmpfohlen.Add(BT_Tarif.KV_TARIFE.PTF1, 50);
                }

                decimal _ptf_1 = 0;
                decimal _ptf_2 = 0;
                decimal _ptf_3 = 0;

                // This cascade builds cumulative daily levels from the recommended tariffs. For
                // example, {PTF1:10, PTF2:5, PTF3:5} gives 10, 15 and 20. When PTF1 is absent, the
                // levels start from 0.
                if (_tarifeEmpfohlen.ContainsKey(BT_Tarif.KV_TARIFE.PTF1))
                {
                    _ptf_1 = _tarifeEmpfohlen[BT_Tarif.KV_TARIFE.PTF1];

                    if (_tarifeEmpfohlen.ContainsKey(BT_Tarif.KV_TARIFE.PTF2))
                    {
                        _ptf_2 = _ptf_1 + _tarifeEmpfohlen[BT_Tarif.KV_TARIFE.PTF2];

                        if (_tarifeEmpfohlen.ContainsKey(BT_Tarif.KV_TARIFE.PTF3))
                        {
                            _ptf_3 = _ptf_2 + _tarifeEmpfohlen[BT_Tarif.KV_TARIFE.PTF3];
                        }
                        else
                        {
                            _ptf_3 = _ptf_2;
                        }
                    }
                    else
                    {
                        // Without PTF2, both higher levels keep the PTF1 value.
                        _ptf_2 = _ptf_1;
                        _ptf_3 = _ptf_1;
                    }
                }
                else if (_tarifeEmpfohlen.ContainsKey(BT_Tarif.KV_TARIFE.PTF2))
                {
                    _ptf_2 = _ptf_1 + _tarifeEmpfohlen[BT_Tarif.KV_TARIFE.PTF2];

                    if (_tarifeEmpfohlen.ContainsKey(BT_Tarif.KV_TARIFE.PTF3))
                    {
                        _ptf_3 = _ptf_2 + _tarifeEmpfohlen[BT_Tarif.KV_TARIFE.PTF3];
                    }
                    else
                    {
                        _ptf_3 = _ptf_2;
                    }
                }
                else if (_tarifeEmpfohlen.ContainsKey(BT_Tarif.KV_TARIFE.PTF3))
                {
                    _ptf_3 = _ptf_2 + _tarifeEmpfohlen[BT_Tarif.KV_TARIFE.PTF3];
                }
                else
                {
                    _ptf_3 = _ptf_2;
                }

                // The cumulative daily levels are converted to monthly figures. The example above
                // gives {300, 450, 600}.
                return new decimal[]
                {
                    _ptf_1 * 30,
                    _ptf_2 * 30,
                    _ptf_3 * 30
                };
            }
        }
        #endregion

        #region Public Methods and Operators

        #region Versichernder Steuerung

        /// <summary>
        /// Configures the product for the allowance-optimised mode. It keeps NPV and optionally
        /// PTS, and removes all three PTF tariffs. The argument is a daily PTS rate, and values of
        /// 0 or below remove PTS.
        /// </summary>
        private void InitZulagenoptimiert(int _pts)
        {
            var _krankenProdukt = this.KrankenProdukt;
            if (_krankenProdukt == null)
            {
                return;
            }

            // The product is prepared with this null call before any tariff or payment mode is set
            // below.
            _krankenProdukt.SetzeOderLoescheTarif(null, false);

            // NPV is only possible with monthly payment (049 PruefeNPV); the calculation hands the
            // product's payment mode on to its tariffs.
            _krankenProdukt.SetGewuenschteZahlungsweise(BT_ST_Zahlungsweise.Monatlich_8);

            // NPV is added only when absent, at 20 per day, and gets its premiums filled right
            // away. If NPV is already present, its rate is left unchanged. The second call from
            // Init relies on this.
            if (!_krankenProdukt.HatTarif(BT_Tarif.KV_TARIFE.NPV.ToString()))
            {
                _krankenProdukt.SetzeOderLoescheTagegeld(20, BT_Tarif.KV_TARIFE.NPV.ToString());
                BT_Tarif _tarNPV = _krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.NPV);
                this.BestueckeTarifBeitraege(_tarNPV, _krankenProdukt.GetVersichertePerson(this.PartnerListe), false, false);
            }

            // Only a positive rate sets PTS. Zero or the -1 marker from Init passes null, which
            // removes it.
            if (_pts > 0)
            {
                _krankenProdukt.SetzeOderLoescheTagegeld(_pts, BT_Tarif.KV_TARIFE.PTS.ToString());
            }
            else
            {
                _krankenProdukt.SetzeOderLoescheTagegeld(null, BT_Tarif.KV_TARIFE.PTS.ToString());
            }

            // The PTF tariffs are always removed here, so AbsicherungAmbulant afterwards reflects
            // NPV alone.
            _krankenProdukt.SetzeOderLoescheTagegeld(null, BT_Tarif.KV_TARIFE.PTF1.ToString());
            _krankenProdukt.SetzeOderLoescheTagegeld(null, BT_Tarif.KV_TARIFE.PTF2.ToString());
            _krankenProdukt.SetzeOderLoescheTagegeld(null, BT_Tarif.KV_TARIFE.PTF3.ToString());
        }

        /// <summary>
        /// Configures the need-based mode. Each argument is a non-cumulative daily rate for its
        /// tariff, and any value of 0 or below removes that tariff. NPV is always removed at the
        /// end.
        /// </summary>
        private void InitBedarfsoptimiert(int _ptf1, int _ptf2, int _ptf3, int _pts)
        {
            var _krankenProdukt = this.KrankenProdukt;
            if (_krankenProdukt == null)
            {
                return;
            }

            _krankenProdukt.SetzeOderLoescheTarif(null, false);

            if (_ptf1 > 0)
            {
                _krankenProdukt.SetzeOderLoescheTagegeld(_ptf1, BT_Tarif.KV_TARIFE.PTF1.ToString());
            }
            else
            {
                _krankenProdukt.SetzeOderLoescheTagegeld(null, BT_Tarif.KV_TARIFE.PTF1.ToString());
            }

            if (_ptf2 > 0)
            {
                _krankenProdukt.SetzeOderLoescheTagegeld(_ptf2, BT_Tarif.KV_TARIFE.PTF2.ToString());
            }
            else
            {
                _krankenProdukt.SetzeOderLoescheTagegeld(null, BT_Tarif.KV_TARIFE.PTF2.ToString());
            }

            if (_ptf3 > 0)
            {
                _krankenProdukt.SetzeOderLoescheTagegeld(_ptf3, BT_Tarif.KV_TARIFE.PTF3.ToString());
            }
            else
            {
                _krankenProdukt.SetzeOderLoescheTagegeld(null, BT_Tarif.KV_TARIFE.PTF3.ToString());
            }

            if (_pts > 0)
            {
                _krankenProdukt.SetzeOderLoescheTagegeld(_pts, BT_Tarif.KV_TARIFE.PTS.ToString());
            }
            else
            {
                _krankenProdukt.SetzeOderLoescheTagegeld(null, BT_Tarif.KV_TARIFE.PTS.ToString());
            }

            _krankenProdukt.SetzeOderLoescheTagegeld(null, BT_Tarif.KV_TARIFE.NPV.ToString());
        }

        #endregion

        /// <summary>
        /// The three PTF arguments are cumulative monthly amounts, and _pts is a monthly amount. A
        /// negative argument means "take the recommended value". The method needs the insured
        /// person to be resolvable once a product exists.
        /// </summary>
        public void Init(bool _istZulagenoptimiert, String _bundesland, DateTime? _gebDat, int _ptf1, int _ptf2, int _ptf3, int _pts)
        {
            //Zwangsinitialisierung
            if (this.KrankenProdukt == null)
            {
                // Creates a product for the customer when none is found, so the lookups below have
                // something to work on.
                this.ErzeugeKrankenProduktFuerPerson(this.getKunde());
            }

            this.IstZulagenoptimiert = _istZulagenoptimiert;

            //Ermittlung Pflegeperson vor Ermittlung Pflegeempfehlung
            BT_Person _versichertePerson = this.VersichertePerson;
            // The birth date is stored before the gap calculation below, since
            // BerechnePflegeLuecke receives this person.
            _versichertePerson.Geburtsdatum_DateTime = _gebDat;

            if (_versichertePerson.GetAnalysePartnerDaten() == null)
            {
                _versichertePerson.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
            }

            BT_AnalysePartnerDaten _apd = _versichertePerson.GetAnalysePartnerDaten();
            if (_apd.PflegeBedarfDaten == null)
            {
                _apd.PflegeBedarfDaten = new BT_PflegeBedarfDaten();
            }

            _apd = _versichertePerson.GetAnalysePartnerDaten();
            if (_apd.PflegeBedarfDaten == null)
            {
                _apd.PflegeBedarfDaten = new BT_PflegeBedarfDaten();
            }

            // Enum.Parse needs a member name of BT_ST_Bundesland. An unknown name throws
            // ArgumentException, and null throws ArgumentNullException.
            _apd.PflegeBedarfDaten.PflegeBundesland = (BT_ST_Bundesland)Enum.Parse(typeof(BT_ST_Bundesland), _bundesland);
            
            if (_versichertePerson.Berufstaetigkeit == null)
            {
                _versichertePerson.Berufstaetigkeit = new BT_Berufstaetigkeit();
            }
 
            // The same state is also written into the person's employment data, which is created
            // if absent.
            _versichertePerson.Berufstaetigkeit.Bundesland = (BT_ST_Bundesland)Enum.Parse(typeof(BT_ST_Bundesland), _bundesland);

            //Versichungsempfehlung berechnen
            Dictionary<BT_Tarif.KV_TARIFE, int> _vers = null;

            // The recommendation is calculated only when at least one argument is negative.
            // Otherwise _vers stays null and all arguments are used as given.
            if (_ptf1 < 0 || _ptf2 < 0 || _ptf3 < 0 || _pts < 0)
            {
                decimal? _ptfLuecke_normal = this.BerechnePflegeLuecke(_versichertePerson, 1);
                decimal? _ptsLuecke_normal = this.BerechnePflegeLuecke(_versichertePerson, 2);
                decimal? _ptfLuecke_bar = this.BerechnePflegeLuecke(_versichertePerson, 3);

                _vers = this.berechnePflegeVorschlag(_ptfLuecke_normal ?? 0, _ptsLuecke_normal ?? 0, _ptfLuecke_bar ?? 0);
            }

            if (_vers != null)
            {
                if (_ptf1 < 0)
                {
                    // TryGetValue sets the value to 0 when the tariff is not recommended, so that
                    // level adds nothing.
                    _vers.TryGetValue(BT_Tarif.KV_TARIFE.PTF1, out _ptf1);
                    _ptf1 *= 30;
                }

                if (_ptf2 < 0)
                {
                    _vers.TryGetValue(BT_Tarif.KV_TARIFE.PTF2, out _ptf2);
                    // Each level is stored cumulatively in monthly terms. Recommended daily rates
                    // of 10 and 5 give _ptf1 = 300 and _ptf2 = 750. This holds only when PTF1 was
                    // also taken from the recommendation; a caller-given _ptf1 is used as the base
                    // instead.
                    _ptf2 = _ptf1 + _ptf2 * 30;
                }

                if (_ptf3 < 0)
                {
                    _vers.TryGetValue(BT_Tarif.KV_TARIFE.PTF3, out _ptf3);
                    _ptf3 = _ptf2 + _ptf3 * 30;
                }

                if (_pts < 0)
                {
                    if (this.IstZulagenoptimiert)
                    {
                        // In allowance-optimised mode, PTS defaults to 900 per month, that is 30
                        // per day, instead of the recommendation.
                        _pts = 900;
                    }
                    else
                    {
                        _vers.TryGetValue(BT_Tarif.KV_TARIFE.PTS, out _pts);
                        _pts *= 30;
                    }
                }
            }

            // Integer division turns the cumulative monthly levels back into per-tariff daily
            // rates, truncating remainders. For example, 300, 450 and 600 give 10, 5 and 5, and
            // 310 would still give 10.
            int _ptf_tag1 = _ptf1 / 30;
            int _ptf_tag2 = _ptf2 / 30 - _ptf_tag1;
            int _ptf_tag3 = _ptf3 / 30 - (_ptf_tag1 + _ptf_tag2);
            // A still-negative PTS becomes -1, which the setups treat as "remove".
            int _pts_tag = _pts >= 0 ? _pts / 30 : -1;

            if (this.IstZulagenoptimiert)
            {
                //Zulageoptimierung FIXEN auf Norm / PTS
                this.InitZulagenoptimiert(_pts_tag);

                // Read after InitZulagenoptimiert has removed the PTF tariffs, so index 2 is the
                // full NPV-based amount.
                int _absichAmbulantPlusPts_Monat = this.AbsicherungAmbulant[2];
                // The monthly PTS plus this amount is capped at 2400. For example, an amount of
                // 1500 with 40 per day (1200) exceeds the cap, so the rate drops to (2400 - 1500)
                // / 30 = 30.
                if (_pts_tag * 30 + _absichAmbulantPlusPts_Monat > 2400)
                {
                    _pts_tag = (2400 - _absichAmbulantPlusPts_Monat) / 30;

                    // Per Prüfung kann sich die Leistung wegen der Runden auf 30er-Werte ändern
                    if (_pts_tag < 0)
                        _pts_tag = 0;

                    // The setup is repeated with the lowered rate. NPV is already present, so only
                    // PTS changes.
                    this.InitZulagenoptimiert(_pts_tag);
                }
            }
            else
            {
                // The daily PTF and PTS rates go to the need-based setup. Non-positive values
                // remove their tariffs.
                this.InitBedarfsoptimiert(_ptf_tag1, _ptf_tag2, _ptf_tag3, _pts_tag);
            }

            // The display value for the standard individual-insurance status is looked up by key.
            // If the list has no such entry, the literal "Einzelversicherung" is used.
            var _statusStandardeinzel = BT_Auswahllisten.VertragsstatusListeKV
                .FirstOrDefault(_status =>
                    _status.Schluessel== BT_ST_Berechnungsgrundlage.Standardeinzelversicherung.ToString());

            this.SetVertragsstatusAllerTarife(_statusStandardeinzel != null ? _statusStandardeinzel.Wert : "Einzelversicherung");
        }

        #endregion
        #endregion
    }
}
