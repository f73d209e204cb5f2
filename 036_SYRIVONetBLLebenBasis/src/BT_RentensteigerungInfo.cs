/*
 * Maps an annuity increase rate between fixed selection lists and the BiPRO product model. The
 * static entry factories supply value/label pairs, and several list properties combine them into
 * the choices offered for different product lines. FuelleBiPro writes a chosen rate into an
 * elementary product or into the main insurance of a product as a yearly ProgressiveDynamik_01
 * entry on the guaranteed annuity. Create reads that entry back into a decimal. A value written by
 * FuelleBiPro and then read with Create comes back as the same rate, reduced to one decimal place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_VersicherungssummeOderLeistung = SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung;
using BT_Dynamik = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dynamik;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Holds only static members that build lists and move values between a decimal rate and the
    /// product model; the private constructor keeps it from being created outside the class.
    /// </summary>
    public class BT_RentensteigerungInfo : BT_InfoBasis
    {
        #region Eintraege
        /// <summary>
        /// Each factory returns a new entry pairing a decimal value with its display label in
        /// German comma notation, so callers can change an entry without affecting other lists.
        /// </summary>
        public static BT_AuswahlEintrag<decimal?> getRentensteigerungKeine()
        {
            // Zero stands for no increase; FuelleBiPro treats 0 the same as null and removes the
            // increase.
            return new BT_AuswahlEintrag<decimal?>(0m, "Keine");
        }

        public static BT_AuswahlEintrag<decimal?> getRentensteigerung05()
        {
            return new BT_AuswahlEintrag<decimal?>(0.5m, "0,5");
        }

        public static BT_AuswahlEintrag<decimal?> getRentensteigerung10()
        {
            return new BT_AuswahlEintrag<decimal?>(1.0m, "1,0");
        }

        public static BT_AuswahlEintrag<decimal?> getRentensteigerung15()
        {
            return new BT_AuswahlEintrag<decimal?>(1.5m, "1,5");
        }

        public static BT_AuswahlEintrag<decimal?> getRentensteigerung20()
        {
            return new BT_AuswahlEintrag<decimal?>(2.0m, "2,0");
        }

        public static BT_AuswahlEintrag<decimal?> getRentensteigerung25()
        {
            return new BT_AuswahlEintrag<decimal?>(2.5m, "2,5");
        }

        public static BT_AuswahlEintrag<decimal?> getRentensteigerung30()
        {
            return new BT_AuswahlEintrag<decimal?>(3.0m, "3,0");
        }

        /// <summary>
        /// Liste für Rentensteigerung auf Lebensversicherung
        /// </summary>
        public static List<BT_AuswahlEintrag<decimal?>> Rentensteigerung
        {
            get
            {
                // The full set runs from 0 to 3.0 in steps of 0.5, and a new list is built on
                // every access, so changing a returned list never touches later results.
                return new List<BT_AuswahlEintrag<decimal?>>()
                {
                    getRentensteigerungKeine(),
                    getRentensteigerung05(),
                    getRentensteigerung10(),
                    getRentensteigerung15(),
                    getRentensteigerung20(),
                    getRentensteigerung25(),
                    getRentensteigerung30(),
                };
            }
        }

        /// <summary>
        /// Liste für Rentensteigerung auf Lebensversicherung
        /// </summary>
        public static List<BT_AuswahlEintrag<decimal?>> Liste
        {
            get
            {
                // Liste returns exactly the same choices as Rentensteigerung.
                return Rentensteigerung;
            }
        }

        /// <summary>
        /// Liste für Rentensteigerung auf Berufsunfähigkeitsversicherung
        /// </summary>
        public static List<BT_AuswahlEintrag<decimal?>> RentensteigerungBU
        {
            get
            {
                // The BU list has no "Keine" entry, so a selection from it always leads
                // FuelleBiPro to write an increase.
                return new List<BT_AuswahlEintrag<decimal?>>()
                {
                    getRentensteigerung05(),
                    getRentensteigerung10(),
                    getRentensteigerung15(),
                    getRentensteigerung20(),
                    getRentensteigerung25(),
                    getRentensteigerung30(),
                };
            }
        }

        /// <summary>
        /// Liste für Rentensteigerung auf Berufsunfähigkeitsversicherung
        /// </summary>
        public static List<BT_AuswahlEintrag<decimal?>> ListeBU
        {
            get
            {
                return RentensteigerungBU;
            }
        }

        /// <summary>
        /// Liste für Rentensteigerung auf Funktionsarquivalenz
        /// </summary>
        public static List<BT_AuswahlEintrag<decimal?>> ListeFA
        {
            get
            {
                // Only the zero entry is offered here, so a selection from this list always clears
                // any increase.
                return new List<BT_AuswahlEintrag<decimal?>>()
                {
                    getRentensteigerungKeine(),
                };
            }
        }

        /// <summary>
        /// Liste für Rentensteigerung der Kreissparkasse Heilbronn: nur ganze Prozentsätze.
        /// </summary>
        public static List<BT_AuswahlEintrag<decimal?>> ListeKSKHeilbronn
        {
            get
            {
                // Whole values only, taken from the same factories as the full list.
                return new List<BT_AuswahlEintrag<decimal?>>()
                {
                    getRentensteigerungKeine(),
                    getRentensteigerung10(),
                    getRentensteigerung20(),
                    getRentensteigerung30(),
                };
            }
        }

        public static List<BT_AuswahlEintrag<decimal?>> ListeGaldeNo
        {
            get
            {
                // Offers zero, 1.0 and 3.0; 2.0 is not included.
                return new List<BT_AuswahlEintrag<decimal?>>()
                {
                    getRentensteigerungKeine(),
                    getRentensteigerung10(),
                    getRentensteigerung30(),
                };
            }
        }
        #endregion

        /// <summary>
        /// Passes the text to BT_InfoBasis; static callers never need this constructor.
        /// </summary>
        private BT_RentensteigerungInfo(string _text)
            : base(_text)
        {
        }

        /// <summary>
        /// Übernahem der Rentensteigerung ins Elementarprodukt.
        /// </summary>
        /// <param name="_wert">einzusetzender Wert, wenn NULL - dann werden die Rentensteigerung auf Hauptwert entfernt</param>
        /// <param name="_lep">Elementarprodukt auf das die Rentensteigerung ein zu setzen ist</param>
        public static void FuelleBiPro(decimal? _wert, BT_Elementarprodukt _lep)
        {
            // A null elementary product is ignored instead of throwing.
            if (_lep == null)
            {
                return;
            }

            // Null and 0 both mean no increase; the nullable comparison is false for null, so
            // HasValue is checked first.
            if (!_wert.HasValue || _wert == 0)
            {
                // Clears the increase entries of every sum or benefit, not only the guaranteed
                // annuity, so no stale dynamic survives under another type.
                foreach (var VSOL in _lep.VersicherungssummeOderLeistung)
                {
                    VSOL.GarantierteErhoehung.Clear();
                }
                // Removes the dynamic product flag so the product no longer claims an increase.
                _lep.LoescheProduktAttribut(BT_ST_Produktattribut.Dynamisch_04);
                return;
            }
            // Only guaranteed annuity entries receive the increase; other sum or benefit types are
            // left unchanged.
            IEnumerable<BT_VersicherungssummeOderLeistung> VSOLS = _lep.VersicherungssummeOderLeistung.Where(_vsol => _vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
            // With no guaranteed annuity present, one is created with currency unit and monthly
            // payout, so there is always a target for the rate.
            if (VSOLS.Count() == 0)
            {
                _lep.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung
                {
                    ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                    Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20,
                    Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8

                });
                // The query is defined again over the collection, which now holds the new entry,
                // so the loop below finds it.
                VSOLS = _lep.VersicherungssummeOderLeistung.Where(
                    _versSummeOderLeistung => _versSummeOderLeistung.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
            }

            foreach (var VSOL in VSOLS)
            {
                // Only the first ProgressiveDynamik_01 entry is updated; dynamics of other types
                // are kept.
                BT_Dynamik Dyn = VSOL.GarantierteErhoehung.FirstOrDefault(_dyn => _dyn.ArtID == BT_EnumDynamikBasis.ProgressiveDynamik_01);
                if (Dyn == null)
                {
                    Dyn = new BT_Dynamik
                    {
                        ArtID = BT_EnumDynamikBasis.ProgressiveDynamik_01

                    };
                    VSOL.GarantierteErhoehung.Add(Dyn);
                }
                // Overwrites the rate, e.g. 1.5 replaces a stored 2.0; the frequency is set to
                // yearly even on an existing entry.
                Dyn.Wert = _wert;
                Dyn.Frequenz = BT_EnumFrequenzBasis.jaehrlich;
                // The dynamic flag is added once per matching annuity entry, inside the loop.
                _lep.ProduktAttributHinzufuegen(BT_ST_Produktattribut.Dynamisch_04);
            }
        }

        /// <summary>
        /// Übernahem der Rentensteigerung ins Produkt.
        /// </summary>
        /// <param name="_wert">einzusetzender Wert</param>
        /// <param name="_lebenProdukt">Produkt auf das die Rentensteigerung einzusetzen ist</param>
        /// <param name="_vp">zu prüfende Personen</param>
        public static void FuelleBiPro(decimal? _wert, BT_Produkt _lebenProdukt, BT_Person _vp, IBT_Benutzer _benutzer)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            // All changes go to the main insurance that GetHauptVersicherung returns.
            BT_Elementarprodukt LEP = _lebenProdukt.GetHauptVersicherung();

            // Same clearing as the overload for an elementary product, followed by the bisex
            // check, which also runs on this path.
            if (!_wert.HasValue || _wert == 0)
            {
                foreach (var VSOL in LEP.VersicherungssummeOderLeistung)
                {
                    VSOL.GarantierteErhoehung.Clear();
                }
                LEP.LoescheProduktAttribut(BT_ST_Produktattribut.Dynamisch_04);
                // With a bisex tariff for the given person and user, the BU-included attribute is
                // added once, and the Contains check keeps it from being added twice; otherwise it
                // is removed.
                if (BT_LebenBasis.IstBisexTarif(_lebenProdukt, _vp, _benutzer))
                {
                    if (!LEP.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.BerufsunfaehigkeitsBausteinInklusive_15))
                    {
                        LEP.WeiteresProduktAttribut.Add(BT_ST_WeiteresProduktAttribut.BerufsunfaehigkeitsBausteinInklusive_15);
                    }
                }
                else
                {
                    LEP.WeiteresProduktAttribut.Remove(BT_ST_WeiteresProduktAttribut.BerufsunfaehigkeitsBausteinInklusive_15);
                }
                return;
            }
            // From here the steps match the elementary overload: find or create the guaranteed
            // annuity, then write the yearly progressive dynamic.
            IEnumerable<BT_VersicherungssummeOderLeistung> VSOLS = LEP.VersicherungssummeOderLeistung.Where(
                    _versSummeOderLeistung => _versSummeOderLeistung.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);

            if (VSOLS.Count() == 0)
            {
                LEP.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung
                {
                    ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                    Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20,
                    Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8

                });
                VSOLS = LEP.VersicherungssummeOderLeistung.Where(
                    _versSummeOderLeistung => _versSummeOderLeistung.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
            }

            foreach (var VSOL in VSOLS)
            {
                // A new dynamic already gets a yearly frequency here, and it is set again below
                // for existing ones.
                BT_Dynamik Dyn = VSOL.GarantierteErhoehung.FirstOrDefault(_dyn => _dyn.ArtID == BT_EnumDynamikBasis.ProgressiveDynamik_01);
                if (Dyn == null)
                {
                    Dyn = new BT_Dynamik
                    {
                        ArtID = BT_EnumDynamikBasis.ProgressiveDynamik_01,
                        Frequenz = BT_EnumFrequenzBasis.jaehrlich

                    };
                    VSOL.GarantierteErhoehung.Add(Dyn);
                }
                Dyn.Wert = _wert;
                Dyn.Frequenz = BT_EnumFrequenzBasis.jaehrlich;
                LEP.ProduktAttributHinzufuegen(BT_ST_Produktattribut.Dynamisch_04);
            }

            // The BU-included attribute is brought into line with the bisex check after the rate
            // is written, just as on the clearing path.
            if (BT_LebenBasis.IstBisexTarif(_lebenProdukt, _vp, _benutzer))
            {
                if (!LEP.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.BerufsunfaehigkeitsBausteinInklusive_15))
                {
                    LEP.WeiteresProduktAttribut.Add(BT_ST_WeiteresProduktAttribut.BerufsunfaehigkeitsBausteinInklusive_15);
                }
            }
            else
            {
                LEP.WeiteresProduktAttribut.Remove(BT_ST_WeiteresProduktAttribut.BerufsunfaehigkeitsBausteinInklusive_15);
            }
        }

        /// <summary>
        /// Auslesen Daten
        /// </summary>
        /// <param name="_lep">Elementarprodukt zum Auslesen</param>
        /// <returns>Auswahleintrag oder null</returns>
        public static decimal? Create(BT_Elementarprodukt _lep)
        {
            // A null product or a null sum collection gives null, meaning no rate can be read.
            if (_lep == null || _lep.VersicherungssummeOderLeistung == null)
            {
                return null;
            }
            // Prefers the guaranteed annuity, the entry FuelleBiPro writes to.
            BT_VersicherungssummeOderLeistung VSOL = _lep.VersicherungssummeOderLeistung.FirstOrDefault(_vsol => _vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
            if (VSOL == null)
            {
                // Falls back to the total annuity when there is no guaranteed annuity.
                VSOL = _lep.VersicherungssummeOderLeistung.FirstOrDefault(_vsol => _vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente);
            }
            //Renteninfo
            if (VSOL == null)
            {
                return null;
            }

            // Reads only the progressive dynamic; with none, or with no value set, the result is
            // null, which is also what follows after FuelleBiPro cleared with 0.
            BT_Dynamik Dyn = VSOL.GarantierteErhoehung.FirstOrDefault(_dyn => _dyn.ArtID == BT_EnumDynamikBasis.ProgressiveDynamik_01);

            if (Dyn == null || !Dyn.Wert.HasValue)
            {
                return null;
            }
            else
            {
                // Whole numbers are returned in truncated form, e.g. a stored 2.00 equals Truncate
                // 2 and gives 2.
                decimal Int = decimal.Truncate(Dyn.Wert.Value);
                if (Dyn.Wert == Int)
                {
                    return Int;
                }
                else
                {
                    // Other values are rounded to one decimal place with decimal.Round's default
                    // banker's rounding, e.g. 1.26 gives 1.3 and 1.25 gives 1.2.
                    return decimal.Round(Dyn.Wert.Value, 1);
                }
            }
        }
    }
}
