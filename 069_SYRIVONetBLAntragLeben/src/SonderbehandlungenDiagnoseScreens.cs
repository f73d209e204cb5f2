/*
 * Holds a fixed table of screen entries and answers lookups against it. Each entry pairs a screen
 * identifier string with four element id strings. Private static properties build the entries, and
 * Alle() gathers every one of them into a new list. The public static queries each filter that
 * list. One returns the entry whose screen matches exactly, or null. One tells whether an id ends
 * with some entry's assignment id. One tells whether an id equals some entry's display id. Nothing
 * is cached or shared between calls, so every query rebuilds the whole table from the property
 * getters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.AntragLeben
{
    /// <summary>
    /// Has no access modifier, so it is internal to its assembly. Instances are read only through
    /// the static queries below, because the fields are private and have no accessors.
    /// </summary>
    class SonderbehandlungenDiagnoseScreens
    {
        /// <summary>
        /// Lookup key for liefereSonderbehandlungDiagnose, compared with == (ordinal,
        /// case-sensitive). Every entry in Alle() has a different value here, so at most one entry
        /// can match.
        /// </summary>
        private string screen;
        /// <summary>
        /// Suffix tested by IdIstZuordnung. It is empty for several entries (for example screen
        /// "4518"), and those entries are skipped there, so they can never make an id count as an
        /// assignment.
        /// </summary>
        private string idZuordnungZuFrage;
        private string idTextEingabeDiagnose;
        private string fixedIdListeErfassterDiagnosen;
        /// <summary>
        /// Compared for exact equality by IdIstAnzeigeZugeordneterDiagnosen. It is an empty string
        /// for the Makler entries and for the entries built with four-digit screens starting with 4
        /// or with 8.
        /// </summary>
        private string fixedIdAnzeigeZugeordneterDiagnosen;

        /// <summary>
        /// Leaves every field null. An instance made this way is not part of Alle(), so none of the
        /// static queries will ever see it.
        /// </summary>
        public SonderbehandlungenDiagnoseScreens()
        {

        }

        /// <summary>
        /// Stores the five arguments as given, with no checks, so null or empty values pass through
        /// unchanged. The order is screen, assignment id, text input id, list id, display id.
        /// </summary>
        public SonderbehandlungenDiagnoseScreens(string _screen, string _idZuordnungZuFrage, String _idTextEingabeDiagnose, String _fixedIdListeErfassterDiagnose, String _fixedIdAnzeigeZugeordneterDiagnosen)
        {
            screen = _screen;
            idZuordnungZuFrage = _idZuordnungZuFrage;
            idTextEingabeDiagnose = _idTextEingabeDiagnose;
            fixedIdListeErfassterDiagnosen = _fixedIdListeErfassterDiagnose;
            fixedIdAnzeigeZugeordneterDiagnosen = _fixedIdAnzeigeZugeordneterDiagnosen;
        }

        /// <summary>
        /// Every getter builds a new instance on each access, so two reads of the same property are
        /// different objects. Code that compares entries must use their field values, not
        /// references. Entries that share the same ids but differ in screen, such as this one and
        /// HerzerkrankungenMakler, stay separate only because of their screen.
        /// </summary>
        private static SonderbehandlungenDiagnoseScreens Herzerkrankungen { get { return new SonderbehandlungenDiagnoseScreens("1715", "_65", "_64", "_115_A", "_607"); } }
        private static SonderbehandlungenDiagnoseScreens DrogenMakler { get { return new SonderbehandlungenDiagnoseScreens("16922", "_65", "_64", "_115_A", ""); } }
        private static SonderbehandlungenDiagnoseScreens HIVMakler { get { return new SonderbehandlungenDiagnoseScreens("17095", "_65", "_64", "_115_A", ""); } }
        private static SonderbehandlungenDiagnoseScreens AlkoholMakler { get { return new SonderbehandlungenDiagnoseScreens("16924", "_65", "_64", "_115_A", ""); } }
        private static SonderbehandlungenDiagnoseScreens HerzerkrankungenMakler { get { return new SonderbehandlungenDiagnoseScreens("16928", "_65", "_64", "_115_A", ""); } }
        private static SonderbehandlungenDiagnoseScreens Atmungsorganerkrankung { get { return new SonderbehandlungenDiagnoseScreens("1740", "_72", "_68", "_115_A", "_612"); } }
        private static SonderbehandlungenDiagnoseScreens AtmungsorganerkrankungMakler { get { return new SonderbehandlungenDiagnoseScreens("16930", "_72", "_68", "_115_A", ""); } }
        private static SonderbehandlungenDiagnoseScreens Verdauungsorganerkrankungen { get { return new SonderbehandlungenDiagnoseScreens("1743", "_73", "_72", "_115_A", "_614"); } }
        private static SonderbehandlungenDiagnoseScreens VerdauungsorganerkrankungenMakler { get { return new SonderbehandlungenDiagnoseScreens("16932", "_73", "_72", "_115_A", ""); } }
        private static SonderbehandlungenDiagnoseScreens Harn_Geschlechtsorganerkrankungen { get { return new SonderbehandlungenDiagnoseScreens("1746", "_77", "_76", "_115_A", "_616"); } }
        private static SonderbehandlungenDiagnoseScreens Harn_GeschlechtsorganerkrankungenMakler { get { return new SonderbehandlungenDiagnoseScreens("17145", "_77", "_76", "_115_A", ""); } }
        private static SonderbehandlungenDiagnoseScreens Stoffwechselerkrankungen { get { return new SonderbehandlungenDiagnoseScreens("1749", "_81", "_80", "_115_A", "_618"); } }
        private static SonderbehandlungenDiagnoseScreens StoffwechselerkrankungenMakler { get { return new SonderbehandlungenDiagnoseScreens("16946", "_81", "_80", "_115_A", ""); } }
        private static SonderbehandlungenDiagnoseScreens Gehirn_Nervensystemerkrankungen { get { return new SonderbehandlungenDiagnoseScreens("1755", "_85", "_84", "_115_A", "_622"); } }
        private static SonderbehandlungenDiagnoseScreens Gehirn_NervensystemerkrankungenMakler { get { return new SonderbehandlungenDiagnoseScreens("17045", "_85", "_84", "_115_A", ""); } }
        private static SonderbehandlungenDiagnoseScreens BindegewebeerkrankungenMakler { get { return new SonderbehandlungenDiagnoseScreens("17057", "_85", "_84", "_115_A", ""); } }
        private static SonderbehandlungenDiagnoseScreens Bewegungsapparaterkrankungen { get { return new SonderbehandlungenDiagnoseScreens("1758", "_89", "_88", "_115_A", "_624"); } }
        private static SonderbehandlungenDiagnoseScreens BewegungsapparaterkrankungenMakler { get { return new SonderbehandlungenDiagnoseScreens("17109", "_89", "_88", "_115_A", ""); } }
        private static SonderbehandlungenDiagnoseScreens Hoerstoerung_minderung { get { return new SonderbehandlungenDiagnoseScreens("1764", "_99", "_98", "_115_A", "_628"); } }
        private static SonderbehandlungenDiagnoseScreens Hoerstoerung_minderungMakler { get { return new SonderbehandlungenDiagnoseScreens("17129", "_99", "_98", "_115_A", ""); } }
        private static SonderbehandlungenDiagnoseScreens Hauterkrankung_Allergie { get { return new SonderbehandlungenDiagnoseScreens("1770", "_103", "_102", "_115_A", "_632"); } }
        private static SonderbehandlungenDiagnoseScreens Hauterkrankung_AllergieMakler { get { return new SonderbehandlungenDiagnoseScreens("16936", "_103", "_102", "_115_A", ""); } }
        private static SonderbehandlungenDiagnoseScreens gutartige_Tumorerkrankung { get { return new SonderbehandlungenDiagnoseScreens("1773", "_107", "_106", "_115_A", "_634"); } }
        private static SonderbehandlungenDiagnoseScreens TumorerkrankungMakler { get { return new SonderbehandlungenDiagnoseScreens("17069", "_85", "_84", "_115_A", ""); } }
        private static SonderbehandlungenDiagnoseScreens Infektions_Geschlechts_Tropenkrankheit { get { return new SonderbehandlungenDiagnoseScreens("1776", "_111", "_110", "_115_A", "_636"); } }
        private static SonderbehandlungenDiagnoseScreens InfektionskrankheitMakler { get { return new SonderbehandlungenDiagnoseScreens("17081", "_111", "_110", "_115_A", ""); } }
        private static SonderbehandlungenDiagnoseScreens Erkrankung_der_Psyche_oder_Suchterkrankung { get { return new SonderbehandlungenDiagnoseScreens("1779", "_115", "_114", "_115_A", "_638"); } }
        private static SonderbehandlungenDiagnoseScreens boesartige_Tumorerkrankung_Selbsttoetungsversuch_HIV_Infektion { get { return new SonderbehandlungenDiagnoseScreens("1789", "_125", "_124", "_115_A", "_646"); } }
        /// <summary>
        /// The NES variants reuse the assignment and text ids of their base entries but get their
        /// own screen and display id. Erwerbsminderung_SchwerbehinderungNES below is the exception:
        /// it uses "_129"/"_128" instead of "_119"/"_118".
        /// </summary>
        private static SonderbehandlungenDiagnoseScreens boesartige_Tumorerkrankung_Selbsttoetungsversuch_HIV_InfektionNES { get { return new SonderbehandlungenDiagnoseScreens("17688", "_125", "_124", "_115_A", "_2025"); } }
        private static SonderbehandlungenDiagnoseScreens Erwerbsminderung_Schwerbehinderung { get { return new SonderbehandlungenDiagnoseScreens("1786", "_119", "_118", "_115_A", "_644"); } }
        private static SonderbehandlungenDiagnoseScreens Erwerbsminderung_SchwerbehinderungNES { get { return new SonderbehandlungenDiagnoseScreens("17686", "_129", "_128", "_115_A", "_2027"); } }
        private static SonderbehandlungenDiagnoseScreens Erwerbsminderung_SchwerbehinderungMakler { get { return new SonderbehandlungenDiagnoseScreens("16912", "_119", "_118", "_115_A", ""); } }
        private static SonderbehandlungenDiagnoseScreens Behandlungen_Beratungen_Untersuchungen { get { return new SonderbehandlungenDiagnoseScreens("1792", "_129", "_128", "_115_A", "_648"); } }
        private static SonderbehandlungenDiagnoseScreens BehandlungenAllgemeinmediziner { get { return new SonderbehandlungenDiagnoseScreens("17807", "_129", "_128", "_115_A", "_2096"); } }
        private static SonderbehandlungenDiagnoseScreens BehandlungenInternist { get { return new SonderbehandlungenDiagnoseScreens("17767", "_129", "_128", "_115_A", "_2076"); } }
        private static SonderbehandlungenDiagnoseScreens BehandlungenOrthopaede { get { return new SonderbehandlungenDiagnoseScreens("17773", "_129", "_128", "_115_A", "_2080"); } }
        private static SonderbehandlungenDiagnoseScreens BehandlungenStationaereEinrichtung { get { return new SonderbehandlungenDiagnoseScreens("17937", "_129", "_128", "_115_A", "_2180"); } }
        private static SonderbehandlungenDiagnoseScreens BehandlungenNervenarzt { get { return new SonderbehandlungenDiagnoseScreens("17813", "_129", "_128", "_115_A", "_2100"); } }
        private static SonderbehandlungenDiagnoseScreens BehandlungenFrauenarzt { get { return new SonderbehandlungenDiagnoseScreens("17819", "_129", "_128", "_115_A", "_2104"); } }
        private static SonderbehandlungenDiagnoseScreens BehandlungenKrebsspezialist { get { return new SonderbehandlungenDiagnoseScreens("17825", "_129", "_128", "_115_A", "_2108"); } }
        private static SonderbehandlungenDiagnoseScreens BehandlungenKinderarzt { get { return new SonderbehandlungenDiagnoseScreens("17831", "_129", "_128", "_115_A", "_2112"); } }
        private static SonderbehandlungenDiagnoseScreens BehandlungenRoentgenarzt { get { return new SonderbehandlungenDiagnoseScreens("17840", "_129", "_128", "_115_A", "_2118"); } }
        private static SonderbehandlungenDiagnoseScreens BehandlungenNarkosearzt { get { return new SonderbehandlungenDiagnoseScreens("17846", "_129", "_128", "_115_A", "_2122"); } }
        private static SonderbehandlungenDiagnoseScreens BehandlungenSonstigerArzt { get { return new SonderbehandlungenDiagnoseScreens("17852", "_129", "_128", "_115_A", "_2126"); } }
        private static SonderbehandlungenDiagnoseScreens BehandlungenHeilpraktiker { get { return new SonderbehandlungenDiagnoseScreens("17779", "_129", "_128", "_115_A", "_2084"); } }
        private static SonderbehandlungenDiagnoseScreens BehandlungenPhysiotherapeut { get { return new SonderbehandlungenDiagnoseScreens("17858", "_129", "_128", "_115_A", "_2130"); } }
        private static SonderbehandlungenDiagnoseScreens BehandlungenLogopaede { get { return new SonderbehandlungenDiagnoseScreens("17864", "_129", "_128", "_115_A", "_2134"); } }
        private static SonderbehandlungenDiagnoseScreens BehandlungenPsychotherapeut { get { return new SonderbehandlungenDiagnoseScreens("17870", "_129", "_128", "_115_A", "_2138"); } }
        private static SonderbehandlungenDiagnoseScreens BehandlungenSonstBehandler { get { return new SonderbehandlungenDiagnoseScreens("17876", "_129", "_128", "_115_A", "_2142"); } }
        private static SonderbehandlungenDiagnoseScreens BehandlungenKrankenhaus { get { return new SonderbehandlungenDiagnoseScreens("17882", "_129", "_128", "_115_A", "_2146"); } }
        private static SonderbehandlungenDiagnoseScreens BehandlungenKurklinik { get { return new SonderbehandlungenDiagnoseScreens("17888", "_129", "_128", "_115_A", "_2150"); } }
        private static SonderbehandlungenDiagnoseScreens BehandlungenRehaklinik { get { return new SonderbehandlungenDiagnoseScreens("17894", "_129", "_128", "_115_A", "_2154"); } }
        private static SonderbehandlungenDiagnoseScreens BehandlungenTagesklinik { get { return new SonderbehandlungenDiagnoseScreens("17900", "_129", "_128", "_115_A", "_2158"); } }
        private static SonderbehandlungenDiagnoseScreens BehandlungenSonstKlinik { get { return new SonderbehandlungenDiagnoseScreens("17906", "_129", "_128", "_115_A", "_2162"); } }
        private static SonderbehandlungenDiagnoseScreens Beschwerden { get { return new SonderbehandlungenDiagnoseScreens("17759", "_129", "_128", "_115_A", "_2072"); } }
        private static SonderbehandlungenDiagnoseScreens BeschwerdenKindNES { get { return new SonderbehandlungenDiagnoseScreens("17914", "_129", "_128", "_115_A", "_2166"); } }
        private static SonderbehandlungenDiagnoseScreens Operationen_Krankenhausaufenthalte_Unfall { get { return new SonderbehandlungenDiagnoseScreens("1795", "_135", "_134", "_115_A", "_650"); } }
        private static SonderbehandlungenDiagnoseScreens Operationen_Krankenhausaufenthalte_UnfallMakler { get { return new SonderbehandlungenDiagnoseScreens("16916", "_135", "_134", "_115_A", ""); } }
        private static SonderbehandlungenDiagnoseScreens Fehlsichtigkeit_Augenerkrankung { get { return new SonderbehandlungenDiagnoseScreens("1761", "_93", "_92", "_115_A", "_626"); } }
        private static SonderbehandlungenDiagnoseScreens Fehlsichtigkeit_AugenerkrankungMakler { get { return new SonderbehandlungenDiagnoseScreens("17119", "_93", "_92", "_115_A", ""); } }
        /// <summary>
        /// From here on, most entries have an empty assignment id and a list id other than
        /// "_115_A". Krankenhaus_PflegeKurz is the exception, with "_56" as its assignment id.
        /// </summary>
        private static SonderbehandlungenDiagnoseScreens Erkrankung_RR { get { return new SonderbehandlungenDiagnoseScreens("4518", "", "_59", "_1110", ""); } }
        private static SonderbehandlungenDiagnoseScreens Erkrankung_PflegeKurz { get { return new SonderbehandlungenDiagnoseScreens("4525", "", "_66", "_1127", ""); } }
        private static SonderbehandlungenDiagnoseScreens Krankenhaus_PflegeKurz { get { return new SonderbehandlungenDiagnoseScreens("4533", "_56", "_149", "_1209", ""); } }
        private static SonderbehandlungenDiagnoseScreens Gebrechen_PflegeKurz { get { return new SonderbehandlungenDiagnoseScreens("4535", "", "_70", "_1135", ""); } }
        /// <summary>
        /// Shares its text, list and display ids with Gebrechen_PflegeKurz and differs only in
        /// screen. A lookup by screen still returns exactly one of the two.
        /// </summary>
        private static SonderbehandlungenDiagnoseScreens Pflegestufe_anerkannt { get { return new SonderbehandlungenDiagnoseScreens("4590", "", "_70", "_1135", ""); } }
        private static SonderbehandlungenDiagnoseScreens Minderung_Erwerbsfaehigkeit { get { return new SonderbehandlungenDiagnoseScreens("4585", "", "_66", "_1188", ""); } }
        private static SonderbehandlungenDiagnoseScreens Erkrankung_Vorabanfrage { get { return new SonderbehandlungenDiagnoseScreens("8952", "", "_27", "_1670", ""); } }
        private static SonderbehandlungenDiagnoseScreens Erkrankung_Vorabanfrage_Makler { get { return new SonderbehandlungenDiagnoseScreens("8999", "", "_27", "_1681", ""); } }
        
        /// <summary>
        /// Builds a fresh list on every call, and every element comes from a getter that also
        /// creates a new instance. Changes to the returned list or to its entries do not reach
        /// later calls. A new property is only visible to the queries below once it is added here.
        /// The order of the list does not change any query's result, because screens are distinct
        /// and the other two queries only test whether some entry matches.
        /// </summary>
        public static List<SonderbehandlungenDiagnoseScreens> Alle()
        {
            return new List<SonderbehandlungenDiagnoseScreens>() 
            { Verdauungsorganerkrankungen, Herzerkrankungen, Atmungsorganerkrankung,  Harn_Geschlechtsorganerkrankungen,
              Stoffwechselerkrankungen, Gehirn_Nervensystemerkrankungen, Bewegungsapparaterkrankungen,
              Hoerstoerung_minderung, Hauterkrankung_Allergie, gutartige_Tumorerkrankung,
              Infektions_Geschlechts_Tropenkrankheit, Erkrankung_der_Psyche_oder_Suchterkrankung,
              boesartige_Tumorerkrankung_Selbsttoetungsversuch_HIV_Infektion,
              Erwerbsminderung_Schwerbehinderung, Behandlungen_Beratungen_Untersuchungen,
              Operationen_Krankenhausaufenthalte_Unfall, Fehlsichtigkeit_Augenerkrankung,
              Pflegestufe_anerkannt, Erkrankung_RR, Erkrankung_PflegeKurz,
              Krankenhaus_PflegeKurz, Gebrechen_PflegeKurz, Minderung_Erwerbsfaehigkeit,
              Erkrankung_Vorabanfrage, Erkrankung_Vorabanfrage_Makler, HerzerkrankungenMakler,
              AtmungsorganerkrankungMakler, VerdauungsorganerkrankungenMakler, Harn_GeschlechtsorganerkrankungenMakler,
              StoffwechselerkrankungenMakler, Gehirn_NervensystemerkrankungenMakler, BindegewebeerkrankungenMakler,
              TumorerkrankungMakler, InfektionskrankheitMakler, Operationen_Krankenhausaufenthalte_UnfallMakler,
              DrogenMakler, AlkoholMakler, HIVMakler, Erwerbsminderung_SchwerbehinderungMakler,
              BewegungsapparaterkrankungenMakler, Fehlsichtigkeit_AugenerkrankungMakler, Hoerstoerung_minderungMakler,
              Hauterkrankung_AllergieMakler, BehandlungenAllgemeinmediziner, BehandlungenInternist,
              BehandlungenOrthopaede, BehandlungenNervenarzt, BehandlungenFrauenarzt, BehandlungenKrebsspezialist,
              BehandlungenKinderarzt, BehandlungenRoentgenarzt, BehandlungenNarkosearzt, BehandlungenSonstigerArzt,
              BehandlungenHeilpraktiker, BehandlungenPhysiotherapeut, BehandlungenLogopaede,
              BehandlungenPsychotherapeut, BehandlungenSonstBehandler, BehandlungenKrankenhaus,
              BehandlungenKurklinik, BehandlungenRehaklinik, BehandlungenTagesklinik, BehandlungenSonstKlinik,
              Beschwerden, Erwerbsminderung_SchwerbehinderungNES, boesartige_Tumorerkrankung_Selbsttoetungsversuch_HIV_InfektionNES,
              BeschwerdenKindNES, BehandlungenStationaereEinrichtung
            };
        }

        /// <summary>
        /// Returns the single entry whose screen equals the argument, or null if there is none. For
        /// example, "1795" yields the Operationen_Krankenhausaufenthalte_Unfall entry and "9999"
        /// yields null. A null argument matches no entry, because every entry's screen is a
        /// non-null literal, so it also yields null.
        /// </summary>
        public static SonderbehandlungenDiagnoseScreens liefereSonderbehandlungDiagnose(string _scrren)
        {
            // Where is lazy. The list from Alle() is built once here, but it is filtered again by
            // each of the two calls below.
            var likeScreen = Alle().Where(_a => _a.screen == _scrren);
            // Any() stops at the first match. FirstOrDefault() then scans again from the start of
            // the list and returns that same entry.
            if (likeScreen.Any())
                return likeScreen.FirstOrDefault();
            return null;
        }

        /// <summary>
        /// True if the given id ends with any entry's assignment id. The match is by suffix, so
        /// "_650" does not count for "_65" and "_115_A" does not count for "_115". A null argument
        /// throws NullReferenceException once a non-empty assignment id is checked.
        /// </summary>
        public static bool IdIstZuordnung(string _id)
        {
            // The IsNullOrEmpty guard must come before EndsWith. EndsWith with an empty suffix is
            // true for every id, so without the guard any non-null id would count as an
            // assignment. Example: "x_129" is true because many Behandlungen entries use "_129".
            // "x_12" is false, because no assignment id is "_12" or a suffix of it. Since entries
            // with empty assignment ids are filtered out first, a null argument only fails once
            // the first entry with a non-empty assignment id is tested.
            var likeScreen = Alle().Where(_a => !string.IsNullOrEmpty(_a.idZuordnungZuFrage) && _id.EndsWith(_a.idZuordnungZuFrage, StringComparison.Ordinal));
            return likeScreen.Any();
        }
        /// <summary>
        /// Tests for exact equality, unlike the suffix match above. "_648" is true, but "x_648" and
        /// "_64" are false.
        /// </summary>
        public static bool IdIstAnzeigeZugeordneterDiagnosen(string _fixedId)
        {
            // The empty string returns true, because many entries store "" here. A null argument
            // returns false, since string == treats null and "" as different and no entry holds
            // null in this field.
            var likeScreen = Alle().Where(_a => _fixedId == _a.fixedIdAnzeigeZugeordneterDiagnosen);
            return likeScreen.Any();
        }
    }
}
