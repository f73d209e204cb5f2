/*
 * Maps educational degrees between three forms: a display text, a string key taken from the name
 * of a BT_STE_BildungsabschlussBasis value, and a BT_EnumBildungsabschlussBasis value stored in
 * BT_Ausbildung.HoechsterAbschluss. Each static entry property builds a fresh object, Alle()
 * yields them in a fixed order, and every Get and Set overload ends in a FirstOrDefault search
 * over that sequence. Get overloads read the degree from training records and return the matching
 * entry or its key. Set overloads resolve a key or enum to an entry and write its enum back,
 * clearing the field when nothing matches. Auswahleintraege turns the same entries into key/text
 * pairs for selection lists.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Each entry property creates a new object on every access, so entries are matched by
    /// Schluessel or Bildungsabschluss and not by reference.
    /// </summary>
    public class BT_BildungsabschlussInfo : BT_InfoBasis
    {
        /// <summary>
        /// Private, so entries come only from the static properties below; the text goes to
        /// BT_InfoBasis and is read back as Text by AuswahlEintrag.
        /// </summary>
        private BT_BildungsabschlussInfo(string text, string schluessel, BT_EnumBildungsabschlussBasis bildungsabschluss) : base(text)
        {
            Schluessel          = schluessel;
            Bildungsabschluss   = bildungsabschluss;
        }
        
        // Daten
        public string                           Schluessel          { get; set; }
        public BT_EnumBildungsabschlussBasis    Bildungsabschluss   { get; set; }

        // Get
        public static string Get(List<BT_Ausbildung> ausbildungen)
        {
            // A null or empty list gives null, the same result as a list in which no record
            // carries a known degree.
            if (ausbildungen == null || ausbildungen.Count < 1) return null;

            // Returns the key of the first record, in list order, whose degree resolves to an
            // entry, and stops there; e.g. [record without degree, record with Abitur_06, record
            // with DiplomMagister_12] returns the key of Abitur.
            foreach (var _ausbildung in ausbildungen)
            {
                var _info = Get(_ausbildung);
                if (_info != null) return _info.Schluessel;
            }
            return null;
        }
        public static BT_BildungsabschlussInfo Get(string schluessel)
        {
            // Exact, case-sensitive comparison against the keys; a null or unknown key gives null.
            return Alle().FirstOrDefault(_info => _info.Schluessel == schluessel);
        }
        public static BT_BildungsabschlussInfo Get(BT_EnumBildungsabschlussBasis bildungsabschluss)
        {
            // Scans Alle() in declaration order and returns the first entry carrying this enum
            // value, or null.
            return Alle().FirstOrDefault(_info => _info.Bildungsabschluss == bildungsabschluss);
        }
        public static BT_BildungsabschlussInfo Get(BT_Ausbildung ausbildung)
        {
            // A missing record or a missing degree leaves nothing to look up, so null is returned
            // before the search runs.
            if (ausbildung == null) return null;

            if (ausbildung.HoechsterAbschluss == null) return null;

            return Get(ausbildung.HoechsterAbschluss);
        }

        // Set
        public static void Set(string text, List<BT_Ausbildung> ausbildungen)
        {
            // Writes the same value into every record of the list; a null or empty list changes
            // nothing.
            if (ausbildungen == null || ausbildungen.Count < 1) return;

            foreach (var _ausbildung in ausbildungen)
            {
                // The first argument is handed on to Set(string, BT_Ausbildung), which resolves it
                // as a key through Get(string).
                Set(text, _ausbildung);
            }
        }
        public static void Set(string schluessel, BT_Ausbildung ausbildung)
        {
            // An unknown key resolves to null, which makes the overload below clear
            // HoechsterAbschluss instead of keeping its old value.
            Set(Get(schluessel), ausbildung);
        }
        public static void Set(BT_EnumBildungsabschlussBasis bildungsabschluss, BT_Ausbildung ausbildung)
        {
            // Goes through the entry list rather than assigning the enum directly, so a value
            // without an entry clears the field.
            Set(Alle().FirstOrDefault(eintrag => eintrag.Bildungsabschluss == bildungsabschluss), ausbildung);
        }
        public static void Set(BT_BildungsabschlussInfo info, BT_Ausbildung ausbildung)
        {
            if (ausbildung == null) return;

            // No entry means no degree: the field is reset rather than left unchanged.
            if (info == null)
            {
                ausbildung.HoechsterAbschluss = null;
                return;
            }

            // Only the enum is stored on the record; text and key are rebuilt from it by the Get
            // overloads.
            ausbildung.HoechsterAbschluss = info.Bildungsabschluss;
        }

        // Eintäge
        public static BT_BildungsabschlussInfo StaatsexamenUniversitaet
        {
            // The key is the member name of the BT_STE value via ToString, so renaming that member
            // changes the key that Get(string) expects.
            get { return new BT_BildungsabschlussInfo("Staatsexamen (Universität)",     BT_STE_BildungsabschlussBasis.StaatsexamenUniversitaet_13.ToString(),   BT_EnumBildungsabschlussBasis.StaatsexamenUniversitaet_13); }
        }
        public static BT_BildungsabschlussInfo DiplomMagister
        {
            get { return new BT_BildungsabschlussInfo("Diplom, Magister",               BT_STE_BildungsabschlussBasis.DiplomMagister_12.ToString(),         BT_EnumBildungsabschlussBasis.DiplomMagister_12); }
        }
        public static BT_BildungsabschlussInfo DiplomFachhochschule
        {
            get { return new BT_BildungsabschlussInfo("Diplom (Fachhochschule)",        BT_STE_BildungsabschlussBasis.DiplomFachhochschule_11.ToString(),          BT_EnumBildungsabschlussBasis.DiplomFachhochschule_11); }
        }
        public static BT_BildungsabschlussInfo MasterUniversitaet
        {
            get { return new BT_BildungsabschlussInfo("Master (Universität)",           BT_STE_BildungsabschlussBasis.MasterUniversitaet_10.ToString(),         BT_EnumBildungsabschlussBasis.MasterUniversitaet_10); }
        }
        public static BT_BildungsabschlussInfo MasterFachhochschule
        {
            get { return new BT_BildungsabschlussInfo("Master (Fachhochschule)",        BT_STE_BildungsabschlussBasis.MasterFachhochschule_09.ToString(),          BT_EnumBildungsabschlussBasis.MasterFachhochschule_09); }
        }
        public static BT_BildungsabschlussInfo BachelorUniversitaet
        {
            get { return new BT_BildungsabschlussInfo("Bachelor (Universität)",         BT_STE_BildungsabschlussBasis.BachelorUniversitaet_08.ToString(),       BT_EnumBildungsabschlussBasis.BachelorUniversitaet_08); }
        }
        public static BT_BildungsabschlussInfo BachelorFachhochschule
        {
            get { return new BT_BildungsabschlussInfo("Bachelor (Fachhochschule)",      BT_STE_BildungsabschlussBasis.BachelorFachhochschule_07.ToString(),        BT_EnumBildungsabschlussBasis.BachelorFachhochschule_07); }
        }
        public static BT_BildungsabschlussInfo Abitur
        {
            get { return new BT_BildungsabschlussInfo("Abitur",                         BT_STE_BildungsabschlussBasis.Abitur_06.ToString(),            BT_EnumBildungsabschlussBasis.Abitur_06); }
        }
        public static BT_BildungsabschlussInfo Fachabitur
        {
            get { return new BT_BildungsabschlussInfo("Fachabitur",                     BT_STE_BildungsabschlussBasis.Fachabitur_05.ToString(),        BT_EnumBildungsabschlussBasis.Fachabitur_05); }
        }
        public static BT_BildungsabschlussInfo Realschulabschluss
        {
            get { return new BT_BildungsabschlussInfo("Realschulabschluss / Qualifizierter Hauptschulabschluss",        BT_STE_BildungsabschlussBasis.MittlereReife_04.ToString(),        BT_EnumBildungsabschlussBasis.MittlereReife_04); }
        }
        public static BT_BildungsabschlussInfo QualifizierterHauptschulabschluss
        {
            get { return new BT_BildungsabschlussInfo("Hauptschulabschluss",          BT_STE_BildungsabschlussBasis.QualifizierterHauptschulabschluss_03.ToString(),   BT_EnumBildungsabschlussBasis.Hauptschulabschluss_02); }
        }
        public static BT_BildungsabschlussInfo KeinAbschluss
        {
            get { return new BT_BildungsabschlussInfo("Kein Abschluss",                 BT_STE_BildungsabschlussBasis.KeinAbschluss_01.ToString(),                        BT_EnumBildungsabschlussBasis.KeinAbschluss_01); }
        }

        // Enumerationen
        public static List<BT_AuswahlEintrag<string>> Auswahlliste()
        {
            // Builds a new list on every call, in the order of Auswahleintraege.
            return Auswahleintraege().ToList();
        }
        public static IEnumerable<BT_AuswahlEintrag<string>> Auswahleintraege()
        {
            // This order is the order shown in selection lists; it is kept in step with Alle() by
            // hand.
            yield return StaatsexamenUniversitaet.AuswahlEintrag;
            yield return DiplomMagister.AuswahlEintrag;
            yield return DiplomFachhochschule.AuswahlEintrag;
            yield return MasterUniversitaet.AuswahlEintrag;
            yield return MasterFachhochschule.AuswahlEintrag;
            yield return BachelorUniversitaet.AuswahlEintrag;
            yield return BachelorFachhochschule.AuswahlEintrag;
            yield return Abitur.AuswahlEintrag;
            yield return Fachabitur.AuswahlEintrag;
            yield return Realschulabschluss.AuswahlEintrag;
            yield return QualifizierterHauptschulabschluss.AuswahlEintrag;
            yield return KeinAbschluss.AuswahlEintrag;
            yield break;
        }
        public BT_AuswahlEintrag<string> AuswahlEintrag
        {
            // Built on each access from the current Schluessel and Text: the key is the stored
            // value, the text the label.
            get { return new BT_AuswahlEintrag<string>(Schluessel, Text); }
        }

        // Liste
        public static IEnumerable<BT_BildungsabschlussInfo> Alle()
        {
            // Order matters for the FirstOrDefault lookups: if two entries share a key or enum
            // value, the earlier one wins. Every enumeration re-creates all twelve entries.
            yield return StaatsexamenUniversitaet;
            yield return DiplomMagister;
            yield return DiplomFachhochschule;
            yield return MasterUniversitaet;
            yield return MasterFachhochschule;
            yield return BachelorUniversitaet;
            yield return BachelorFachhochschule;
            yield return Abitur;
            yield return Fachabitur;
            yield return Realschulabschluss;
            yield return QualifizierterHauptschulabschluss;
            yield return KeinAbschluss;
            yield break;
        }
    }
}
