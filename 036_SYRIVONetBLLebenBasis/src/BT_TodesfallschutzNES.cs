/*
 * Works out and enforces the allowed range for the death-benefit percentage, which is stored as
 * Tarifstufe on the main insurance of a life product. The constructor fixes MinWert, MaxWert and
 * Standardwert once, from the product as it is at that moment. KorrigiereTodesfallschutzNES later
 * reads the current value through GetWert, pulls it into that range and writes it back through
 * SetWert. The bounds are not recomputed, so after the sum changes they only reflect it in a new
 * instance.
 */
using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_TodesfallschutzNES
    {
        public Int32? Standardwert { get; set; }

        public Int32? MinWert { get; set; }

        public Int32? MaxWert { get; set; }

        BT_Produkt Lebenprodukt { get; set; }

        public BT_TodesfallschutzNES(BT_Produkt _lebenProdukt)
        {
            // The lower bound stays 1 unless the product's calculation is driven by the sum
            // insured and the main insurance has a positive sum.
            Int32 en_Min = 1;
            const Int32 en_Max = 100;

            var ep_info = BT_VorgabeArtInfo.Create(_lebenProdukt);

            if (ep_info != null && ep_info.VorgabeArt == BT_EnumVorgabeBerechnungBasis.Versicherungssumme)
            {
                BT_Elementarprodukt ep_LV = _lebenProdukt.GetHauptVersicherung();
                if (ep_LV != null)
                {
                    Decimal vs_LV = ep_LV.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
                    if (vs_LV > 0)
                    {
                        // Example: a sum of 40,000 gives ceil(5000 * 100 / 40000) = ceil(12.5) =
                        // 13 %, and ceil(37.5) = 38 % for the premium variant with 15,000.
                        Decimal MinWertVersSumme = 5000m;
                        if (ep_LV.IstNESPremium())
                        {
                            MinWertVersSumme = 15000m;
                        }
                        // A sum below the minimum gives a value over 100, so the minimum is
                        // capped at MaxWert and never exceeds it.
                        en_Min = Math.Min((Int32)Math.Ceiling(MinWertVersSumme * 100 / vs_LV), en_Max);
                    }
                }
            }
            MinWert = en_Min;
            MaxWert = en_Max;
            Standardwert = 100;
            Lebenprodukt = _lebenProdukt;
        }

        public bool KorrigiereTodesfallschutzNES(out IBT_Meldung _meldung)
        {
            IBT_Meldung meldung = null;

            Int32? newWert = null;

            // A missing product or missing main insurance also yields null here, so it is treated
            // like an unset value.
            Int32? wert = GetWert(Lebenprodukt);

            // At most one correction applies: an unset value goes to the default of 100, otherwise
            // the value is clamped to whichever bound it crosses; with MinWert 13, a value of 5
            // becomes 13.
            if (!wert.HasValue)
            {
                newWert = Standardwert;
            }
            else if (wert < MinWert && MinWert.HasValue)
            {
                newWert = MinWert;
            }
            else if (wert > MaxWert && MaxWert.HasValue)
            {
                newWert = MaxWert;
            }

            if (newWert.HasValue)
            {
                SetWert(newWert, Lebenprodukt);

                String message = String.Format("Die Tarifstufe (Todesfallschutz-Prozentsatz) muss zwischen {0}% und {1}% der Versicherungssumme liegen. Sie wurde auf {2} geändert.", MinWert, MaxWert, newWert);
                _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(message);
                return true;
            }
            // Nothing was changed, so no message is returned.
            _meldung = meldung;
            return false;
        }


        /// <summary>
        /// Does nothing when the product or its main insurance is missing; a null value clears
        /// Tarifstufe.
        /// </summary>
        public static void SetWert(Int32? _wert, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }
            var ep = _lebenProdukt.GetHauptVersicherung();
            if (ep == null)
            {
                return;
            }

            ep.Tarifstufe = _wert;
        }

        public static Int32? GetWert(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return null;
            }
            var ep = _lebenProdukt.GetHauptVersicherung();
            if (ep == null)
            {
                return null;
            }

            return ep.Tarifstufe;
        }
    }
}
