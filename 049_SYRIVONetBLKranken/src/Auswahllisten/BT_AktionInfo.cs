/*
 * Defines a fixed catalogue of portfolio campaigns, each pairing a display text with a numeric
 * business number. It also offers lookups by key and a routine that writes a chosen campaign into
 * a BiPRO business transaction. Alle and Liste enumerate the same two entries in the same order.
 * Create resolves a string back to an entry, and FuelleBipro uses it to fill the first
 * BT_BestandsaktionDaten in the transaction's additional data, adding one if none exists.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
    public class BT_AktionInfo : BT_InfoBasis
    {
        public BT_AktionInfo(string _text, int _fachlichenummer)
            : base(_text)
        {
            Fachlichenummer = _fachlichenummer;
        }

        public int Fachlichenummer { get; set; }


        /// <summary>
        /// Each access builds a new instance, so lookups match entries by Schluessel rather than by
        /// reference.
        /// </summary>
        public static BT_AktionInfo BieneMaja
        {
            get { return new BT_AktionInfo("BieneMaja - KFO - Kinder", 20); }
        }

        public static BT_AktionInfo BuComfort
        {
            get { return new BT_AktionInfo("BU-Comfort - Verdienstausfall - AN/Selbstständige", 22); }
        }

        public static IEnumerable<BT_AktionInfo> Alle()
        {
            yield return BieneMaja;

            yield return BuComfort;
        }

        public static IEnumerable<BT_AuswahlEintrag<string>> Liste()
        {
            yield return BieneMaja.AuswahlEintrag();

            yield return BuComfort.AuswahlEintrag();
        }

        public static BT_AktionInfo Create(string _text)
        {
            BT_AktionInfo eintrag = Alle().FirstOrDefault(_eintrag => _eintrag.Schluessel == _text);

            if (eintrag != null)
            {
                return eintrag;
            }

            return null;
        }

        /// <summary>
        /// Returns the matching entry's Schluessel, not the entry itself, or null when the
        /// campaign's Name matches no entry.
        /// </summary>
        public static string Create(BT_BestandsaktionDaten _bestandsaktion)
        {
            BT_AktionInfo eintrag = Alle().FirstOrDefault(_eintrag => _eintrag.Schluessel == _bestandsaktion.Name);

            if (eintrag != null)
            {
                return eintrag.Schluessel;
            }

            return null;
        }

        public static void FuelleBipro(DM.Bipro.Allgemein.BT_Geschaeftsvorgang _daten, string _text)
        {
            if (_daten == null)
            {
                return;
            }

            BT_AktionInfo info = Create(_text);

            if (info == null)
            {
                return;
            }

            // Adding an empty record first guarantees that the FirstOrDefault calls below find one
            // to fill.
            if (_daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().Count() == 0)
            {
                _daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_BestandsaktionDaten());
            }

            _daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().FirstOrDefault().Name = info.Schluessel;
            // The number is stored as text, so BuComfort yields "22".
            _daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().FirstOrDefault().FachlicheNummer = info.Fachlichenummer.ToString();
        }
    }
}
