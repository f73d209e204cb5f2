/*
 * Maps the output-scope choice stored on a business transaction to one of two selectable options
 * and back. Each option pairs a display text with a BT_UmfangAusgabe value, and the enum name of
 * that value is its key. SetUmfangAusgabe writes that name into DokumentenauswahlAbschluss, Create
 * and GetUmfangAusgabe read it back, and Löschen clears it.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Benutzerverwaltung;

namespace SYRIVO.Net.BL.Basis
{
    public class BT_UmfangDerAusgabeReiterAbschluss : BT_InfoBasis
    {
        public BT_UmfangDerAusgabeReiterAbschluss(string _text, BT_Enumerationen.BT_UmfangAusgabe? _umfangAusgabe)
            : base(_text)
        {
            UmfangDesAntrags = _umfangAusgabe;
            // The key is the enum member name, e.g. "AntragmitFormularen", so it matches the
            // string SetUmfangAusgabe stores.
            Schluessel = _umfangAusgabe.ToString();
        }

        public BT_UmfangDerAusgabeReiterAbschluss()
        { }

        public BT_AuswahlEintrag<string> AuswahlEintrag
        {
            // Built on each access from the current key and text, so later changes to either are
            // reflected.
            get { return new BT_AuswahlEintrag<string>(Schluessel, Text); }
        }

        /// <summary>
        /// Enthält den eindeutigen Schlüssel für die Auswahlbox.<br>
        /// </summary>
        public string Schluessel { get; set; }

        /// <summary>
        /// Hier wird die Enumeration mit dem gewählten String abgeglichen.
        /// </summary>
        public BT_Enumerationen.BT_UmfangAusgabe? UmfangDesAntrags { get; set; }


        /// <summary>
        /// Each access returns a new instance, so instances from separate accesses are distinct
        /// objects with equal contents.
        /// </summary>
        public static BT_UmfangDerAusgabeReiterAbschluss NUERNBERGER
        {
            get
            {
                return new BT_UmfangDerAusgabeReiterAbschluss("NÜRNBERGER",
                    BT_Enumerationen.BT_UmfangAusgabe.AntragmitFormularen);
            }
        }

        public static BT_UmfangDerAusgabeReiterAbschluss Vertragspartner
        {
            get
            {
                return new BT_UmfangDerAusgabeReiterAbschluss("Vertragspartner",
                    BT_Enumerationen.BT_UmfangAusgabe.VollstaendigerAntrag);
            }
        }

        /// <summary>
        /// Yields the options in a fixed order, and the key lookups below search only these.
        /// </summary>
        public static IEnumerable<BT_UmfangDerAusgabeReiterAbschluss> Alle()
        {
            yield return NUERNBERGER;
            yield return Vertragspartner;
        }

        public static BT_UmfangDerAusgabeReiterAbschluss Create(string _umfangAusgabe)
        {
            if (_umfangAusgabe == null)
                return null;
            // The match is exact and case-sensitive. An unknown key yields null instead of
            // throwing.
            return Alle().FirstOrDefault(_info => _info.Schluessel == _umfangAusgabe);
        }

        public static BT_UmfangDerAusgabeReiterAbschluss Create(BT_Geschaeftsvorgang _gevo)
        {
            if (_gevo is null)
                return null;

            // A blank stored value counts as no selection and yields null rather than a lookup
            // miss.
            if (string.IsNullOrWhiteSpace(_gevo.DokumentenauswahlAbschluss))
                return null;

            return Create(_gevo.DokumentenauswahlAbschluss);
        }

        public static IEnumerable<BT_AuswahlEintrag<string>> ListeFuerAntragUndAbschlussReiter()
        {
            yield return NUERNBERGER.AuswahlEintrag;
            yield return Vertragspartner.AuswahlEintrag;
        }

        /// <summary>
        /// Offers only the full-application option, leaving out the form-based one.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeFuerAntragUndAbschlussReiterBrille()
        {
            yield return Vertragspartner.AuswahlEintrag;
        }

        public static string GetUmfangAusgabe(BT_Geschaeftsvorgang _gevo)
        {
            if (_gevo is null)
                return null;

            if (string.IsNullOrWhiteSpace(_gevo.DokumentenauswahlAbschluss))
                return null;

            return _gevo.DokumentenauswahlAbschluss;
        }

        public static void SetUmfangAusgabe(string _schluessel, BT_Geschaeftsvorgang _gevo)
        {
            if (_gevo is null)
                return;

            if (string.IsNullOrWhiteSpace(_schluessel))
                return;

            // A key that matches no option leaves the stored value unchanged.
            var _umfangAusgabe = Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);

            if (_umfangAusgabe is null)
                return;

            // This writes the enum name, which equals the option's key, so Create(_gevo) returns
            // the same option.
            _gevo.DokumentenauswahlAbschluss = _umfangAusgabe.UmfangDesAntrags.ToString();
        }

        public static void Löschen(BT_Geschaeftsvorgang _gevo)
        {
            // A null transaction is ignored rather than raising an error.
            if (_gevo is not null)
                _gevo.DokumentenauswahlAbschluss = null;
        }
    }
}
