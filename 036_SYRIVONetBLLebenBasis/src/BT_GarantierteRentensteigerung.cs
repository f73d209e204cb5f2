/*
 * Caps the guaranteed pension increase of a life product at the largest key of an allowed value
 * list. The BU list is used when the product has BU or BUZ cover. korrigiereRentenDynamik reads
 * the value from the main insurance, or from each qualifying supplementary insurance when the main
 * insurance has none. korrigiereRentenDynamikHelper compares that value with the cap and writes
 * the cap back, through SetGarantierteRentenDynamik for the main insurance or through
 * BT_RentensteigerungInfo.FuelleBiPro for a supplementary one. Every true result comes with a
 * notice naming the old and the new percentage.
 */
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_GarantierteRentensteigerung : BT_LebenPruefung
    {
        public BT_GarantierteRentensteigerung(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Modul _modul)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
        }

        public bool korrigiereRentenDynamik(out IBT_Meldung _meldung)
        {
            IBT_Meldung meldung = null;
            bool istHauptversicherung = true;
            bool? boolErgebnis = null;
            // Also entered when only RdJn(VP) holds; the value is then null and the supplementary
            // insurances are searched instead.
            if (Lebenprodukt.GetGarantierteRentenDynamik() != null || Lebenprodukt.RdJn(VP))
            {
                decimal? garantierteRentensteigerungWert = Lebenprodukt.GetGarantierteRentenDynamik();
                // fallback if garantierteRentensteigerungWert is null
                if (garantierteRentensteigerungWert == null)
                {
                    // From here on the helper writes into the given supplementary insurance, not
                    // into the main insurance.
                    istHauptversicherung = false;

                    var zusatzVersicherungsListe = Lebenprodukt.GetZusatzVersicherungen();
                    foreach (BT_Elementarprodukt zusatzVersicherung in zusatzVersicherungsListe)
                    {
                        bool? zusatzVersicherungIsHV = zusatzVersicherung.IstHauptversicherung;
                        // Only entries whose IstHauptversicherung is exactly false and that carry
                        // a guaranteed increase are checked; a null flag skips the entry.
                        if ((zusatzVersicherungIsHV == false) && zusatzVersicherung.HatGarantierteRentensteigerung())
                        {
                            garantierteRentensteigerungWert = BT_RentensteigerungInfo.Create(zusatzVersicherung);
                            IBT_Meldung einzelMeldung;
                            bool result = korrigiereRentenDynamikHelper(garantierteRentensteigerungWert, istHauptversicherung, zusatzVersicherung, out einzelMeldung);
                            if (result)
                                meldung = einzelMeldung;
                            // The return value is true when any checked supplementary insurance
                            // was changed, and the notice handed out is the one from the last
                            // changed insurance.
                            if (boolErgebnis == null || result)
                            {
                                boolErgebnis = result;
                            }
                        }
                    }
                    _meldung = meldung;
                    // If no supplementary insurance qualified, boolErgebnis stays null and control
                    // falls through to return false with a null notice.
                    if (boolErgebnis != null)
                    {
                        return (boolErgebnis == true);
                    }
                }
                else
                {
                    // Main insurance case: istHauptversicherung is still true and no elementary
                    // product is passed, so the helper writes through SetGarantierteRentenDynamik.
                    bool boolResulat = korrigiereRentenDynamikHelper(garantierteRentensteigerungWert, istHauptversicherung, null, out meldung);
                    if (boolResulat)
                    {
                        _meldung = meldung;
                        return true;
                    }
                }
                    
            }
            _meldung = meldung;
            return false;
        }

        private bool korrigiereRentenDynamikHelper(decimal? garantierteRentensteigerungWert, bool istHauptversicherung, BT_Elementarprodukt _btElementarProdukt, out IBT_Meldung _meldung)
        {
            IBT_Meldung meldung = null;

            decimal? standardwert;

            // The cap is the largest key of the BU list when the product has BUZ or BU cover,
            // otherwise the largest key of the general list.
            if (Lebenprodukt.hatBuz() || Lebenprodukt.HatBU())
            {
                standardwert = BT_RentensteigerungInfo.ListeBU.Max(x => x.Schluessel);
            }
            else
            {
                standardwert = BT_RentensteigerungInfo.Liste.Max(x => x.Schluessel);
            }

            // A null value or a null cap compares false and nothing changes. Example: a value of 5
            // with a cap of 3 writes 3 and reports "von 5% auf 3%"; a value of 3 or less is left
            // as it is.
            if (garantierteRentensteigerungWert > standardwert && standardwert != null)
            {
                if (istHauptversicherung)
                    this.SetGarantierteRentenDynamik(standardwert.Value);
                else
                    BT_RentensteigerungInfo.FuelleBiPro(standardwert, _btElementarProdukt);

                string fehlerMeldung = string.Format("Die garantierte Rentensteigerung in % wurde von {0}% auf {1}% geändert", garantierteRentensteigerungWert, standardwert);
                _meldung = BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(fehlerMeldung);
                return true;
            }
            _meldung = meldung;
            return false;
        }

        /// <summary>
        /// Writes the percentage into the first guaranteed-increase entry of the main insurance's
        /// guaranteed-pension benefit, creating the missing structure on the way.
        /// </summary>
        public void SetGarantierteRentenDynamik(decimal _prozent)
        {
            if (Lebenprodukt == null) return;
            var hv = LebenHv;
            if (hv == null) return;
            // -------------------------------------------------
            var vsl = hv.VersicherungssummeOderLeistung.Where(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente).FirstOrDefault();
            // The benefit entry is only created for a positive percentage, so a zero or negative
            // value never adds an empty entry.
            if (vsl == null && _prozent > 0)
            {
                vsl = new SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung() { ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente };
                hv.VersicherungssummeOderLeistung.Add(vsl);
            }
            // -------------------------------------------------
            if (vsl == null)
            {
                //kann eigentlich nicht vorkommen!
                return; //wenn doch mal, dann ist vsl null und kein Rückgabewert erwartet!
            }

            // Only the first guaranteed-increase entry is updated; a missing one is created as a
            // yearly progressive dynamic.
            var dyn = vsl.GarantierteErhoehung.FirstOrDefault();
            if (dyn == null && _prozent > 0)
            {
                dyn = new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dynamik()
                {
                    ArtID = BT_EnumDynamikBasis.ProgressiveDynamik_01,
                    Frequenz = BT_EnumFrequenzBasis.jaehrlich
                };
                vsl.GarantierteErhoehung.Add(dyn);
            }

            // An existing entry takes the new value even when it is zero, so setting 0 keeps the
            // entry with Wert 0 instead of removing it.
            if (dyn != null)
            {
                dyn.Wert = _prozent;
            }
        }
    }
}
