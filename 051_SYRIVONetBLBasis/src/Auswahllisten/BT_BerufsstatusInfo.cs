/*
 * Describes the eight known professional statuses as selectable entries, each pairing a display
 * text, a key equal to the enum member's name and the BT_ST_Berufsstatus value itself. Instances
 * come only from the static properties, which build a new object on every access, and Alle and the
 * Create overloads search that fixed sequence. ListePensionszusage assembles a list that depends
 * on the person's age and may set a hint in the caller's meldung. The FuelleBipro overloads go the
 * other way: they write a chosen status into a BT_Person and clear it when nothing matches.
 */
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis.Properties;

namespace SYRIVO.Net.BL.Basis.Auswahllisten
{
    /// <summary>
    /// Infos zu Berufsstatus
    /// </summary>
    public class BT_BerufsstatusInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// Mindestalter für die Thematisierung der Altersrente
        /// </summary>
        public const int MindestalterAltersrentner = 60;

        /// <summary>
        /// Maximalalter der Thematisierung Invalidenrente
        /// </summary>
        public const int MaximalalterInvalidenrentner = 74;

        /// <summary>
        /// Anzeigetext für PZ
        /// </summary>
        /// <remarks>50017 muss auch hier auf aktiv / auf inaktiv müssen sich hier einheitlich sein</remarks>
        public const string AnzeigetextPzImBeruf = "Aktive(r)";

        /// <summary>
        /// Konstruktor ziffernbasiert
        /// </summary>
        private BT_BerufsstatusInfo(string _text, string _schluessel, BT_ST_Berufsstatus _berufsstatus)
            : base(_text, _schluessel)
        {
            // The constructor is private, so the static properties below are the only source of
            // instances.
            Berufsstatus = _berufsstatus;
        }

        /// <summary>
        /// Berufsstatus
        /// </summary>
        public BT_ST_Berufsstatus Berufsstatus { get; set; }

        #region Bekannte Werte

        /// <summary>
        /// Auszubildender
        /// </summary>
        public static BT_BerufsstatusInfo Auszubildender
        {
            // Each getter returns a fresh instance; the key is the enum member's ToString result,
            // which is what Create(string) compares against.
            get { return new BT_BerufsstatusInfo("Auszubildende(r)", BT_ST_Berufsstatus.Auszubildender.ToString(), BT_ST_Berufsstatus.Auszubildender); }
        }

        /// <summary>
        /// Student
        /// </summary>
        public static BT_BerufsstatusInfo Student
        {
            get { return new BT_BerufsstatusInfo("Student(in)", BT_ST_Berufsstatus.Student.ToString(), BT_ST_Berufsstatus.Student); }
        }

        /// <summary>
        /// Berufseinsteiger
        /// </summary>
        public static BT_BerufsstatusInfo Berufseinsteiger
        {
            get { return new BT_BerufsstatusInfo("Berufseinsteiger(in)", BT_ST_Berufsstatus.Berufseinsteiger.ToString(), BT_ST_Berufsstatus.Berufseinsteiger); }
        }

        /// <summary>
        /// Erwerbst
        /// </summary>
        public static BT_BerufsstatusInfo ImBeruf
        {
            // The key here comes from im_Beruf, so it differs from the property name ImBeruf.
            get { return new BT_BerufsstatusInfo("im Beruf", BT_ST_Berufsstatus.im_Beruf.ToString(), BT_ST_Berufsstatus.im_Beruf); }
        }

        /// <summary>
        /// Ausgeschiedener
        /// </summary>
        public static BT_BerufsstatusInfo Ausgeschiedener
        {
            get { return new BT_BerufsstatusInfo("Ausgeschiedene(r)", BT_ST_Berufsstatus.Ausgeschiedener.ToString(), BT_ST_Berufsstatus.Ausgeschiedener); }
        }

        /// <summary>
        /// Altersrentner
        /// </summary>
        public static BT_BerufsstatusInfo Altersrentner
        {
            get { return new BT_BerufsstatusInfo("Altersrentner(in)", BT_ST_Berufsstatus.Altersrentner.ToString(), BT_ST_Berufsstatus.Altersrentner); }
        }

        /// <summary>
        /// Invalidenrentner
        /// </summary>
        public static BT_BerufsstatusInfo Invalidenrentner
        {
            get { return new BT_BerufsstatusInfo("Invalidenrentner(in)", BT_ST_Berufsstatus.Invalidenrentner.ToString(), BT_ST_Berufsstatus.Invalidenrentner); }
        }

        /// <summary>
        /// Witwenrentner
        /// </summary>
        public static BT_BerufsstatusInfo Witwenrentner
        {
            get { return new BT_BerufsstatusInfo("Witwenrentner(in)", BT_ST_Berufsstatus.Witwenrentner.ToString(), BT_ST_Berufsstatus.Witwenrentner); }
        }

        #endregion

        /// <summary>
        /// Alle
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<BT_BerufsstatusInfo> Alle()
        {
            // This order is the search order for Create and FuelleBipro; keys and enum values are
            // distinct, so at most one entry matches.
            yield return Auszubildender;
            yield return Student;
            yield return Berufseinsteiger;
            yield return ImBeruf;
            yield return Ausgeschiedener;
            yield return Altersrentner;
            yield return Invalidenrentner;
            yield return Witwenrentner;
        }

        /// <summary>
        /// Liste
        /// </summary>
        /// <returns></returns>
        public new static IEnumerable<BT_AuswahlEintrag<string>> Liste()
        {
            // Declared new, hiding the inherited Liste; only the first four statuses are offered,
            // and the other four are reachable through Alle or ListePensionszusage.
            yield return Auszubildender.AuswahlEintrag();
            yield return Student.AuswahlEintrag();
            yield return Berufseinsteiger.AuswahlEintrag();
            yield return ImBeruf.AuswahlEintrag();
        }

        /// <summary>
        /// Liste für Pensionsanzuge
        /// </summary>
        /// <param name="vp"></param>
        /// <param name="istAuslagerung">Berufsstatus kann auch Altersrentner bei Auslagerung</param>
        /// <param name="meldung"></param>
        /// <param name="benutzer"></param>
        /// <returns></returns>
        public static List<BT_AuswahlEintrag<string>> ListePensionszusage(BT_Person vp, bool istAuslagerung, IBT_Benutzer benutzer, ref IBT_Meldung meldung)
        {
            List<BT_AuswahlEintrag<string>> retVal = new List<BT_AuswahlEintrag<string>>();

            // Only Wert is overwritten, so this entry shows AnzeigetextPzImBeruf instead of "im
            // Beruf".
            var eintrag = ImBeruf.AuswahlEintrag();
            eintrag.Wert = AnzeigetextPzImBeruf;
            retVal.Add(eintrag);

            // Ausgeschiedener is always offered. Altersrentner needs a known birth date and the
            // minimum age, e.g. age 59 qualifies with istAuslagerung (minimum 59) but not without
            // it (minimum 60).
            retVal.Add(Ausgeschiedener.AuswahlEintrag());

            //Altersrente Grenze Fälligkeitsrechner:
            if (vp.Geburtsdatum_DateTime.HasValue && IstMinalterFuerAltersrentnerErreicht(vp, istAuslagerung))
                retVal.Add(Altersrentner.AuswahlEintrag());

            // With istAuslagerung, Invalidenrentner is offered at any age; otherwise only up to
            // 74, so 74 passes and 75 fails. When it fails and the person is not an Altersrentner,
            // meldung gets a hint formatted with 74; in all other cases meldung keeps the caller's
            // value.
            if (istAuslagerung || IstMaxAlterInvalidenrentnerEingehalten(vp))
                retVal.Add(Invalidenrentner.AuswahlEintrag());
            else if (!vp.IstAltersrentner()) //60 - 74 muss man die Invalidenrente im Vgl zu BLV anbieten. Wenn der Kunde aber wirklich Altersrentner ist, dann nicht mehr
                meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, string.Format(Resource.HinweisMaxAlterInvalidenrentner, MaximalalterInvalidenrentner));

            // Witwenrentner is always the last entry.
            retVal.Add(Witwenrentner.AuswahlEintrag());

            return retVal;
        }

        /// <summary>
        /// Factory
        /// </summary>
        /// <param name="_berufsstatus"></param>
        /// <returns></returns>
        public static BT_BerufsstatusInfo Create(string _berufsstatus)
        {
            // Matches on the key, i.e. the enum member name; null or unknown text returns null.
            return Alle().FirstOrDefault(_info => _info.Schluessel == _berufsstatus);
        }

        /// <summary>
        /// Factory
        /// </summary>
        /// <param name="_person"></param>
        /// <returns></returns>
        public static BT_BerufsstatusInfo Create(BT_Person _person)
        {
            // Returns null without a person or when GetBerufsstatus has no value, so the lookup
            // below runs only with a status set.
            if (_person == null || !_person.GetBerufsstatus().HasValue)
            {
                return null;
            }
            return Create(_person.Berufstaetigkeit.Berufsstatus);
        }

        /// <summary>
        /// Factory
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public static BT_BerufsstatusInfo Create(BT_ST_Berufsstatus? status)
        {
            // A null status matches no entry, because every entry has a non-null Berufsstatus, so
            // the result is null.
            return Alle().FirstOrDefault(x => (x.Berufsstatus == status));
        }

        /// <summary>
        /// Bipro füllen
        /// </summary>
        /// <param name="_berufsstatus"></param>
        /// <param name="_person"></param>
        public static void FuelleBipro(string _berufsstatus, BT_Person _person)
        {
            // An unknown key makes Create return null, which the overload below turns into
            // clearing the person's status.
            FuelleBipro(Create(_berufsstatus), _person);
        }

        /// <summary>
        /// Bipro füllen
        /// </summary>
        /// <param name="_berufsstatusInfo"></param>
        /// <param name="_person"></param>
        public static void FuelleBipro(BT_BerufsstatusInfo _berufsstatusInfo, BT_Person _person)
        {
            // Without a person nothing is written.
            if (_person == null)
            {
                return;
            }
            if (_berufsstatusInfo == null)
            {
                // A null info clears the stored status, but only if a Berufstaetigkeit already
                // exists; none is created.
                if (_person.Berufstaetigkeit != null)
                {
                    _person.Berufstaetigkeit.Berufsstatus = null;
                }
            }
            else
            {
                _person.SetBerufsstatus(_berufsstatusInfo.Berufsstatus);
            }
        }

        /// <summary>
        /// Bipro füllen
        /// </summary>
        /// <param name="_berufsstatus"></param>
        /// <param name="_person"></param>
        public static void FuelleBipro(BT_ST_Berufsstatus _berufsstatus, BT_Person _person)
        {
            // Values among the eight in Alle are set; any other value finds no entry and clears
            // the status.
            FuelleBipro(Alle().FirstOrDefault(_info => _info.Berufsstatus == _berufsstatus), _person);
        }

        /// <summary>
        /// Returns 59 when hatVordatierung is true, else 60; ListePensionszusage passes
        /// istAuslagerung here.
        /// </summary>
        public static int GetMindestalterAltersrentner(bool hatVordatierung)
        {
            if (hatVordatierung)
                return MindestalterAltersrentner - 1;
            return MindestalterAltersrentner;
        }

        private static bool IstMinalterFuerAltersrentnerErreicht(BT_Person vp, bool istAuslagerung)
        {
            var mindest = GetMindestalterAltersrentner(istAuslagerung);
            // Without a birth date the result is false.
            if (vp.Geburtsdatum_DateTime.HasValue)
            {
                Tuple<int, int, int> alter;
                // An ArgumentException from the age calculation counts as not reached instead of
                // propagating.
                try
                {
                    alter = vp.GetAlterPersonBeiDatum(DateTime.Now);
                }
                catch (ArgumentException)
                {
                    return false;
                }

                // Only the first tuple component is compared; with minimum 60, a value of 60
                // passes and 59 fails.
                if (alter.Item1 >= mindest)
                    return true;
            }
            return false;
        }

        private static bool IstMaxAlterInvalidenrentnerEingehalten(BT_Person vp)
        {
            // A missing birth date, or a Lebensalter of null (treated as 0), counts as within the
            // limit; only an age above 74 returns false.
            if (vp.Geburtsdatum_DateTime.HasValue)
            {
                var alter = vp.Lebensalter(DateTime.Now.Date);
                var ok = alter.HasValue ? alter.Value : 0;
                if (ok > MaximalalterInvalidenrentner)
                    return false;
            }
            return true;
        }
    }
}
