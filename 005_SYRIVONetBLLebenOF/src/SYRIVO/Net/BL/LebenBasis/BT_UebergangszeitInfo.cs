/*
 * Describes the selectable transition periods, each a fixed duration of years, months and days
 * with a display text, and maps them to and from the SonstigeZeiten duration in a person's
 * Besoldungsdaten. Alle lists the entries the lookups search; Create(BT_Dauer) turns a stored
 * duration into the entry's Schluessel, Create(string) turns a key back into the entry, and
 * FuelleBipro writes that entry's duration onto the person. A value written by FuelleBipro
 * therefore reads back as the same key through Create(BT_Dauer). Liste offers the entries as
 * selection entries in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_UebergangszeitInfo : BT_InfoBasis
    {
        /// <summary>
        /// These three numbers are written into BT_Dauer by FuelleBipro and compared by
        /// Create(BT_Dauer).
        /// </summary>
        public BT_UebergangszeitInfo(string _text, int _jahre, int _monate, int _tage)
            : base(_text)
        {
            Jahre = _jahre;
            Monate = _monate;
            Tage = _tage;
        }

        public int Jahre { get; set; }
        public int Monate { get; set; }
        public int Tage { get; set; }

        /// <summary>
        /// größe 0 Jahre 000 Monate
        /// </summary>
        public static BT_UebergangszeitInfo Keine { get { return new BT_UebergangszeitInfo("weniger als 4 Jahre", 0, 0, 0); } }

        /// <summary>
        /// Every static entry is built anew on each access, so lookups compare fields or Schluessel
        /// rather than references.
        /// </summary>
        public static BT_UebergangszeitInfo SiebenMonate { get { return new BT_UebergangszeitInfo("4 und weniger als 6 Jahre", 0, 7, 0); } }

        public static BT_UebergangszeitInfo EinJahr { get { return new BT_UebergangszeitInfo("6 und weniger als 8 Jahre", 1, 0, 0); } }

        public static BT_UebergangszeitInfo EinJahrNeunMonate { get { return new BT_UebergangszeitInfo("8 und weniger als 12 Jahre", 1, 9, 0); } }

        public static BT_UebergangszeitInfo ZweiJahre { get { return new BT_UebergangszeitInfo("2 Jahre", 2, 0, 0); } }

        public static BT_UebergangszeitInfo DreiJahre { get { return new BT_UebergangszeitInfo("12 bis einschließlich 20 Jahre", 3, 0, 0); } }

        /// <summary>
        /// The single day is all that tells this entry apart from DreiJahre, which also has three
        /// years and no months, so Create(BT_Dauer) can map each stored duration back to its own
        /// entry.
        /// </summary>
        public static BT_UebergangszeitInfo DreiJahreSani { get { return new BT_UebergangszeitInfo("mehr als 20 Jahre", 3, 0, 1); } }

        public static IEnumerable<BT_UebergangszeitInfo> Alle()
        {
            yield return Keine;
            yield return SiebenMonate;
            yield return EinJahr;
            yield return EinJahrNeunMonate;
            yield return DreiJahre;
            yield return DreiJahreSani;
        }

        public static string Create(BT_Dauer _dauer)
        {
            if (_dauer == null)
                return null;

            // All three parts must match exactly; for example 1 year, 9 months, 0 days gives
            // EinJahrNeunMonate's key, while 5 years, 0 months, 0 days matches no entry and gives
            // null.
            BT_UebergangszeitInfo info = Alle().FirstOrDefault(
                _info =>
                _info.Monate == _dauer.LaufzeitMonate
                &&
                _info.Jahre == _dauer.LaufzeitJahre
                &&
                _info.Tage == _dauer.LaufzeitTage);

            if (info != null) return info.Schluessel;
            return null;
        }

        public static BT_UebergangszeitInfo Create(string _wert)
        {
            // Gives null for a key that matches no entry.
            return Alle().FirstOrDefault(_info => _info.Schluessel == _wert);
        }

        public static void FuelleBipro(BT_Person _person, string _wert)
        {
            if (_person == null)
                return;

            var dauerInfo = Create(_wert);
            // Nothing is written when the key is unknown or the person has no Berufstaetigkeit, so
            // any existing SonstigeZeiten is kept.
            if (dauerInfo != null && _person.Berufstaetigkeit != null)
            {
                // Missing Besoldungsdaten are created holding only this duration; existing ones
                // keep their other values and get a fresh SonstigeZeiten object, so a BT_Dauer
                // referenced elsewhere is not changed in place.
                if (_person.Berufstaetigkeit.Besoldungsdaten == null)
                    _person.Berufstaetigkeit.Besoldungsdaten = new BT_Besoldungsdaten
                                                                   {
                                                                       SonstigeZeiten = new BT_Dauer
                                                                                            {
                                                                                                LaufzeitJahre = dauerInfo.Jahre,
                                                                                                LaufzeitMonate = dauerInfo.Monate,
                                                                                                LaufzeitTage = dauerInfo.Tage
                                                                                            }
                                                                   };
                else
                    _person.Berufstaetigkeit.Besoldungsdaten.SonstigeZeiten = new BT_Dauer
                                                                                 {
                                                                                     LaufzeitJahre = dauerInfo.Jahre,
                                                                                     LaufzeitMonate = dauerInfo.Monate,
                                                                                     LaufzeitTage = dauerInfo.Tage
                                                                                 };
            }
        }

        /// <summary>
        /// Yields the same six entries in the same order as Alle.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<String>> Liste(BT_Person _person)
        {
            yield return Keine.AuswahlEintrag();
            yield return SiebenMonate.AuswahlEintrag();
            yield return EinJahr.AuswahlEintrag();
            yield return EinJahrNeunMonate.AuswahlEintrag();
            yield return DreiJahre.AuswahlEintrag();
            yield return DreiJahreSani.AuswahlEintrag();
        }
    }
}
