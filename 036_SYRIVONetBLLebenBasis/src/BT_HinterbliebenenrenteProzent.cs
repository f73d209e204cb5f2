/*
 * Checks and corrects the survivor-pension percentage of a life product against the tariff limits.
 * The constructor reads the minimum and maximum from the tariff limits. The correction method
 * first asks the permission check whether the field may be set at all. When it may, a missing or
 * out-of-range value is set to the nearest limit; when it may not, an existing value is cleared.
 * All writes go through the static SetWert, and Loeschen removes the whole survivor-provision
 * object.
 */
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_HinterbliebenenrenteProzent : BT_LebenPruefung
    {
        public const string Feldtext = "Hinterbliebenenrente-Prozentsatz";
        public decimal? Standardwert;

        #region Felder

        public int? MinWert { get; set; }
        public int? MaxWert { get; set; }
        #endregion

        #region Konstruktoren

        public BT_HinterbliebenenrenteProzent(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Modul _modul)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
            // The limits are fetched once here, so later changes to the tariff limits are not seen
            // by this instance.
            TarifBegrenzungen.SucheHinterblRente(Lebenprodukt, out var min, out var max);
            MinWert = min;
            MaxWert = max;
            Standardwert = 50;
        }
        #endregion

        public bool IstHinterbliebenenerenteProzentErlaubt()
        {
            IBT_Meldung _meldung;
            return IstHinterbliebenenerenteProzentErlaubt(out _meldung);
        }

        /// <summary>
        /// Allowed only with a life product, a pension and a survivor pension on the provision. A
        /// message is produced only when the product is missing; every other refusal returns a null
        /// message.
        /// </summary>
        public bool IstHinterbliebenenerenteProzentErlaubt(out IBT_Meldung _meldung)
        {
            if (Lebenprodukt == null)
            {
                _meldung = BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(string.Format(Properties.Resources.FehlerNichtErlaubtBei, Feldtext, "Nichtvorhandensein eines Lebenproduktes"));
                return false;
            }
            if ((Rente != null) && LebenHv.HatHinterbliebenenrente())
            {
                _meldung = null;
                return true;
            }

            _meldung = null;
            return false;
        }

        /// <summary>
        /// Returns true only when it changed the value, together with a hint describing the change.
        /// Otherwise it returns false and passes on the permission check's message, which may be
        /// null.
        /// </summary>
        public bool KorrigiereHinterbliebenenerenteProzent(out IBT_Meldung _meldung)
        {
            IBT_Meldung fehlerMeldung = null; //Falls in MeldungsKennzeichen Methode false liefert, wird diese zurückgegeben
            string meldungsText;

            if (IstHinterbliebenenerenteProzentErlaubt(out fehlerMeldung))
            {
                var hinterbliebenenrentenProzentsatz = Rente.GetHinterbliebenenrentenProzentsatz();
                if (!hinterbliebenenrentenProzentsatz.HasValue)
                {
                    // A missing percentage is filled with the minimum, not the maximum.
                    SetWert(MinWert, Lebenprodukt);

                    meldungsText = string.Format(Properties.Resources.HinweisKorrekturProzent, Feldtext, MinWert);

                    _meldung = BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungsText);
                    return true;
                }

                // With MinWert 40, a stored 30 becomes 40, and the hint shows 30 and 40. If
                // MinWert is null, this lifted comparison is false, so no clamping happens.
                if (hinterbliebenenrentenProzentsatz < MinWert)
                {
                    SetWert(MinWert, Lebenprodukt);

                    meldungsText = string.Format(Properties.Resources.HinweisAenderungProzent, Feldtext, hinterbliebenenrentenProzentsatz, MinWert);

                    _meldung = BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungsText);
                    return true;
                }

                // With MaxWert 60, a stored 70 becomes 60. A null MaxWert skips this branch the
                // same way.
                if (hinterbliebenenrentenProzentsatz > MaxWert)
                {
                    SetWert(MaxWert, Lebenprodukt);

                    meldungsText = string.Format(Properties.Resources.HinweisAenderungProzent, Feldtext, hinterbliebenenrentenProzentsatz, MaxWert);

                    _meldung = BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungsText);
                    return true;
                }
            }
            else if (Rente != null)
            {
                // The field is not allowed here, so a leftover percentage is reset to null. This
                // keeps stale data off the contract.
                if (Rente.GetHinterbliebenenrentenProzentsatz().HasValue)
                {
                    SetWert(null, Lebenprodukt);
                    meldungsText = string.Format(Properties.Resources.HinweisFeldNichtErlaubtDatenklasseZurueckgesetzt, Feldtext);

                    _meldung = BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungsText);

                    return true;
                }
            }

            _meldung = fehlerMeldung;
            return false;
        }

        /// <summary>
        /// The int? limits convert implicitly to decimal?. The write is silently skipped unless the
        /// product's pension has a survivor pension.
        /// </summary>
        public static void SetWert(decimal? _wert, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return;

            BT_Rente rente = _lebenProdukt.GetRenteHV();
            if (rente == null)
                return;
            if (!rente.HatHinterbliebenenrente())
                return;

            // The provision object is created on demand, so the first write does not fail.
            if (rente.Hinterbliebenenversorgung == null)
                rente.Hinterbliebenenversorgung = new BT_Hinterbliebenenversorgung();

            // Each write also marks the value as tariff-given, including a null reset.
            rente.Hinterbliebenenversorgung.VorgabeArt=BT_ST_VorgabeArt.Tarif; 
            rente.Hinterbliebenenversorgung.VorgabeWert = _wert;
        }

        public static void Loeschen(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return;

            BT_Rente rente = _lebenProdukt.GetRenteHV();
            if (rente == null)
                return;
            
            // Unlike SetWert, this does not check HatHinterbliebenenrente, and it drops the whole
            // object rather than only the value.
            rente.Hinterbliebenenversorgung = null;
        }
    }
}
