/*
 * Maps the two salutations Herr and Frau between a selection-list key string and the BiPRO
 * salutation enum on a person. Alle and Liste yield the same two entries in the same order. The
 * private Create finds an entry by its Schluessel, the public Create turns a person's Anrede back
 * into that key, and FuelleBipro writes the enum for a key onto the person.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using System;

// ReSharper disable CheckNamespace
namespace SYRIVO.Net.BL.Basis.Auswahllisten
// ReSharper restore CheckNamespace
{
    public class BT_AnredeInfo: BT_InfoBasis
    {
        private BT_AnredeInfo(string _text, BT_ST_Anredeschluessel _anrede)
            : base(_text)
        {
            Anrede = _anrede;
        }

        public BT_ST_Anredeschluessel Anrede { get; set; }

        #region Anreden

        /// <summary>
        /// Each get builds a new instance, so changing Anrede on the result affects no other
        /// caller.
        /// </summary>
        public static BT_AnredeInfo Herr
        {
            get { return new BT_AnredeInfo("Herr", BT_ST_Anredeschluessel.Herr_1); }
        }

        public static BT_AnredeInfo Frau
        {
            get { return new BT_AnredeInfo("Frau", BT_ST_Anredeschluessel.Frau_2); }
        }

        #endregion

        public static IEnumerable<BT_AnredeInfo> Alle()
        {
            yield return Herr;
            yield return Frau;
        }

        /// <summary>
        /// Liefert alle Anreden als einfache String-Liste.
        /// </summary>
        /// <returns>Iterator der Auswahlliste</returns>
        public static IEnumerable<BT_AuswahlEintrag<string>> Liste()
        {
            yield return Herr.AuswahlEintrag();
            yield return Frau.AuswahlEintrag();
        }

        private static BT_AnredeInfo Create(string _wert)
        {
            // Returns null when no entry's Schluessel equals _wert.
            return Alle().FirstOrDefault(_info => _info.Schluessel == _wert);
        }

        public static string Create(BT_Person _person)
        {
            var info = Alle().FirstOrDefault(_info => _info.Anrede == _person.Anrede);
            // An Anrede other than Herr_1 or Frau_2 yields null instead of a key.
            return info != null ? info.Schluessel : null;
        }

        public static void FuelleBipro(BT_Person _person, string _wert)
        {
            var info = Create(_wert);
            // An unknown key leaves the person's Anrede as it was.
            if (info != null)
            {
                _person.Anrede = info.Anrede;
            }
        }
    }
}
