/*
 * Provides the two choices for the kind of prior health insurance, full or supplementary, as
 * selection entries whose keys are BT_ST_KVVersicherungart member names. AuswahlListe narrows the
 * choices based on the person's statutory insurance status. Create(BT_Person) derives the current
 * choice from the Vollversicherung flag of the private insurance. FuelleBipro writes a chosen key
 * back into that flag, so a key stored by FuelleBipro is recovered by Create(_person).
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
    public class BT_VorversicherungsArtInfo
    {
        #region Statische Werte

        /// <summary>
        /// KV-Vollversicherung
        /// </summary>
        public static BT_AuswahlEintrag<string> Vollversicherung
        {
            get
            {
                return new BT_AuswahlEintrag<string>(
                    BT_ST_KVVersicherungart.Vollversicherung.ToString(),
                    "Vollversicherung");
            }
        }

        /// <summary>
        /// KV-Zusatzversicherung
        /// </summary>
        public static BT_AuswahlEintrag<string> Zusatzversicherung
        {
            get
            {
                return new BT_AuswahlEintrag<string>(
                    BT_ST_KVVersicherungart.Zusatzversicherung.ToString(),
                    "Zusatzversicherung");
            }
        }

        #endregion Statische Werte

        #region Methoden

        /// <summary>
        /// Erstellt die Liste der zu zeigenden Werte
        /// </summary>
        /// <param name="_person"></param>
        /// <returns></returns>
        public static List<BT_AuswahlEintrag<string>> AuswahlListe(BT_Person _person)
        {
            if (_person != null && _person.GesetzlicheKrankenversicherung != null)
            {
                // Only when GesetzlichVersichert compares equal to true is the full option
                // removed, so a statutorily insured person can choose only Zusatzversicherung.
                if (_person.GesetzlicheKrankenversicherung.GesetzlichVersichert == true)
                {
                    return new List<BT_AuswahlEintrag<string>> { Zusatzversicherung };
                }

                return new List<BT_AuswahlEintrag<string>> { Vollversicherung, Zusatzversicherung };
            }

            // Without a person or statutory insurance data, nothing restricts the choice, so both
            // options are offered.
            return new List<BT_AuswahlEintrag<string>> { Vollversicherung, Zusatzversicherung };
        }

        public static IEnumerable<BT_AuswahlEintrag<string>> Alle()
        {
            yield return Vollversicherung;
            yield return Zusatzversicherung;
        }

        public static BT_AuswahlEintrag<string> Create(string _schluessel)
        {
            // Matching is exact and case-sensitive on the key. An unknown or null key returns
            // null.
            return Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
        }

        public static BT_AuswahlEintrag<string> Create(BT_Person _person)
        {
            if (_person == null || _person.PrivateKrankenversicherung == null)
            {
                return null;
            }

            // The flag is read in three states: true gives Vollversicherung, false gives
            // Zusatzversicherung, and any other value falls through to null.
            if (_person.PrivateKrankenversicherung.Vollversicherung == true)
            {
                return Vollversicherung;
            }

            if (_person.PrivateKrankenversicherung.Vollversicherung == false)
            {
                return Zusatzversicherung;
            }

            return null;
        }

        public static void FuelleBipro(string _wert, BT_Person _person)
        {
            if (_person == null) return;
            // The raw value is resolved through Create first, so an unknown key returns early and
            // never touches the flag.
            var _info = BT_VorversicherungsArtInfo.Create(_wert);
            string _schluessel = _info != null ? _info.Schluessel : null;
            if (_schluessel == null) return;
            if (_schluessel == BT_ST_KVVersicherungart.Vollversicherung.ToString())
            {
                // PrivateKrankenversicherung is not created here. If it is absent, the choice is
                // silently dropped. For example, "Zusatzversicherung" sets the flag to false.
                if (_person.PrivateKrankenversicherung != null) _person.PrivateKrankenversicherung.Vollversicherung = true;
            }
            else if (_schluessel == BT_ST_KVVersicherungart.Zusatzversicherung.ToString())
            {
                if (_person.PrivateKrankenversicherung != null) _person.PrivateKrankenversicherung.Vollversicherung = false;
            }
        }

        #endregion Methoden
    }
}
