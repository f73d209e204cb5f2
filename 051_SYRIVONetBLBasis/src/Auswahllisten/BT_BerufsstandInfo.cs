/*
 * Defines the catalogue of occupational-status choices ("Berufsstand") as BT_BerufsstandInfo
 * entries. Each entry pairs a display text with a stellung value and a string key built from that
 * value's Wert. Static getters build a fresh entry on every access. Alle() yields every entry in a
 * fixed order, and the Create overloads search that sequence to turn a stellung/befristet pair, a
 * key string or a BT_Person back into an entry. FuelleBipro writes an entry's stellung and
 * befristet flag onto a BT_Person, and clears both when no entry is given or found. The remaining
 * members build the subsets offered in particular forms, either as BT_AuswahlEintrag key/text
 * pairs or as stellung/label pairs that are then projected into such entries.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Basis.Auswahllisten {
    public class BT_BerufsstandInfo : BT_InfoBasis {
        #region Konstruktor

        /// <summary>
        /// Private, so instances come only from the static getters below; the text is handed to the
        /// base class, which exposes it as Text.
        /// </summary>
        private BT_BerufsstandInfo(string _text, string _schluessel, BT_EnumStellungImBerufBasis _stellungImBeruf,
            bool? anstellungBefristet) : base(_text) {
            Schluessel = _schluessel;
            StellungImBeruf = _stellungImBeruf;
            AnstellungBefristet = anstellungBefristet;
        }

        #endregion

        /// <summary>
        /// Can hold a BT_EnumStellungImBerufErweitert value as well, since several getters pass
        /// those where the base type is expected.
        /// </summary>
        public BT_EnumStellungImBerufBasis StellungImBeruf { get; set; }

        /// <summary>
        /// Every getter in this class passes null here. As a result, Create(stellung, befristet)
        /// can only find an entry when befristet is null as well.
        /// </summary>
        public bool? AnstellungBefristet { get; set; }


        /// <summary>
        /// Always the stellung's Wert as a string. It is not unique: Beamter and
        /// BeamtendarlehenBeamter share Beamter_03, and AngestellterOeffentlicherDienst and
        /// ArbeitnehmerInOeffentlicherDienst share AngestellteRImOeffentlichen_23.
        /// </summary>
        public string Schluessel { get; set; }

     
        /// <summary>
        /// Builds a new selection entry on each read, with Schluessel as the key and the base Text
        /// as the display text. All list methods below go through this.
        /// </summary>
        public BT_AuswahlEintrag<string> AuswahlEintrag {
            get { return new BT_AuswahlEintrag<string>(Schluessel, Text); }
        }

        #region statische Getter

        #region Einzelne Properties

        /// <summary>
        /// Like every static getter here, this allocates a new instance on each access. Changing a
        /// returned object's properties therefore has no effect on later reads or on what Alle()
        /// yields.
        /// </summary>
        public static BT_BerufsstandInfo Akademiker {
            get {
                return new BT_BerufsstandInfo("Akademiker/in", BT_EnumStellungImBerufErweitert.Akademiker_59.Wert.ToString(),
                    BT_EnumStellungImBerufErweitert.Akademiker_59, null);
            }
        }

        public static BT_BerufsstandInfo Angestellter {
            get {
                return new BT_BerufsstandInfo("Angestellter", BT_EnumStellungImBerufBasis.Angestellter_01.Wert.ToString(),
                    BT_EnumStellungImBerufBasis.Angestellter_01, null);
            }
        }

        public static BT_BerufsstandInfo AngestellterOeffentlicherDienst {
            get {
                // Shares its stellung and key with ArbeitnehmerInOeffentlicherDienst; only the
                // text differs.
                return new BT_BerufsstandInfo("Angestellter öffentlicher Dienst",
                    BT_EnumStellungImBerufBasis.AngestellteRImOeffentlichen_23.Wert.ToString(), BT_EnumStellungImBerufBasis.AngestellteRImOeffentlichen_23, null);
            }
        }

        public static BT_BerufsstandInfo ArbeitnehmerInOeffentlicherDienst {
            get {
                // Same stellung and key as AngestellterOeffentlicherDienst. A key lookup therefore
                // never returns this entry, because that one comes earlier in Alle().
                return new BT_BerufsstandInfo("Arbeitnehmer/in ÖD",
                    BT_EnumStellungImBerufBasis.AngestellteRImOeffentlichen_23.Wert.ToString(),
                    BT_EnumStellungImBerufBasis.AngestellteRImOeffentlichen_23, null);
            }
        }

        public static BT_BerufsstandInfo Arbeiter {
            get {
                return new BT_BerufsstandInfo("Arbeiter", BT_EnumStellungImBerufBasis.Arbeiter_02.Wert.ToString(),
                    BT_EnumStellungImBerufBasis.Arbeiter_02, null);
            }
        }

        public static BT_BerufsstandInfo Beamter {
            get {
                return new BT_BerufsstandInfo("Beamter", BT_EnumStellungImBerufBasis.Beamter_03.Wert.ToString(),
                    BT_EnumStellungImBerufBasis.Beamter_03, null);
            }
        }

        public static BT_BerufsstandInfo Praktikant {
            get {
                return new BT_BerufsstandInfo("Praktikant", BT_EnumStellungImBerufBasis.Praktikant_22.Wert.ToString(),
                    BT_EnumStellungImBerufBasis.Praktikant_22, null);
            }
        }

        /// <summary>
        /// Identical to Beamter except for the text "Beamter/in". Lookups by key or by stellung
        /// resolve to Beamter, because Beamter precedes it in Alle().
        /// </summary>
        public static BT_BerufsstandInfo BeamtendarlehenBeamter {
            get {
                return new BT_BerufsstandInfo("Beamter/in", BT_EnumStellungImBerufBasis.Beamter_03.Wert.ToString(),
                    BT_EnumStellungImBerufBasis.Beamter_03, null);
            }
        }

        public static BT_BerufsstandInfo BeamterAufProbe {
            get {
                return new BT_BerufsstandInfo("Beamter/in auf Probe", BT_EnumStellungImBerufErweitert.BeamterAufProbe_60.Wert.ToString(),
                    BT_EnumStellungImBerufErweitert.BeamterAufProbe_60, null);
            }
        }

        public static BT_BerufsstandInfo BeamterAufWiderruf {
            get {
                return new BT_BerufsstandInfo("Beamter/in auf Widerruf", BT_EnumStellungImBerufErweitert.BeamterAufWiderruf_61.Wert.ToString(),
                    BT_EnumStellungImBerufErweitert.BeamterAufWiderruf_61, null);
            }
        }

        public static BT_BerufsstandInfo Polizist {
            get {
                return new BT_BerufsstandInfo("Polizist", BT_EnumStellungImBerufErweitert.Polizist_51.Wert.ToString(),
                    BT_EnumStellungImBerufErweitert.Polizist_51, null);
            }
        }

        public static BT_BerufsstandInfo Berufssoldat {
            get {
                return new BT_BerufsstandInfo("Berufssoldat/in", BT_EnumStellungImBerufErweitert.Berufssoldat_57.Wert.ToString(),
                    BT_EnumStellungImBerufErweitert.Berufssoldat_57, null);
            }
        }

        public static BT_BerufsstandInfo Zeitsoldat {
            get {
                return new BT_BerufsstandInfo("Zeitsoldat/in", BT_EnumStellungImBerufErweitert.Zeitsoldat_58.Wert.ToString(),
                    BT_EnumStellungImBerufErweitert.Zeitsoldat_58, null);
            }
        }

        public static BT_BerufsstandInfo SoldatBgsBundespolizei {
            get {
                return new BT_BerufsstandInfo("Soldat/Bundespolizei", BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52.Wert.ToString(),
                    BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52, null);
            }
        }

        public static BT_BerufsstandInfo Beamtenanwaerter {
            get {
                return new BT_BerufsstandInfo("Beamtenanwärter", BT_EnumStellungImBerufBasis.Beamtenanwaerter_20.Wert.ToString(),
                    BT_EnumStellungImBerufBasis.Beamtenanwaerter_20, null);
            }
        }

        public static BT_BerufsstandInfo Selbststaendiger {
            get {
                return new BT_BerufsstandInfo("Selbstständiger", BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString(),
                    BT_EnumStellungImBerufBasis.Selbststaendiger_04, null);
            }
        }

        public static BT_BerufsstandInfo SelbststaendigerGrvPflichtig {
            get {
                return new BT_BerufsstandInfo("Selbstständiger (GRV-pflichtig)", BT_EnumStellungImBerufErweitert.SelbststaendigGRVPflichtig_53.Wert.ToString(),
                    BT_EnumStellungImBerufErweitert.SelbststaendigGRVPflichtig_53, null);
            }
        }

        public static BT_BerufsstandInfo SelbststaendigerVersorgungswerk {
            get {
                return new BT_BerufsstandInfo("Selbstständiger (Versorgungswerk)", BT_EnumStellungImBerufErweitert.SelbststaendigVersorgungswerk_54.Wert.ToString(),
                    BT_EnumStellungImBerufErweitert.SelbststaendigVersorgungswerk_54, null);
            }
        }

        public static BT_BerufsstandInfo Freiberufler {
            get {
                return new BT_BerufsstandInfo("Freiberufler", BT_EnumStellungImBerufBasis.Freiberufler_05.Wert.ToString(),
                    BT_EnumStellungImBerufBasis.Freiberufler_05, null);
            }
        }

        public static BT_BerufsstandInfo FreierMitarbeiter {
            get {
                return new BT_BerufsstandInfo("Freier Mitarbeiter", BT_EnumStellungImBerufBasis.FreierMitarbeiter_12.Wert.ToString(),
                    BT_EnumStellungImBerufBasis.FreierMitarbeiter_12, null);
            }
        }

        public static BT_BerufsstandInfo FreiwilligWehrdienstleistendeBFD {
            get {
                return new BT_BerufsstandInfo("freiwillig Wehrdienstleistende/ BFD", BT_EnumStellungImBerufErweitert.FreiwilligWehrdienstleistende_62.Wert.ToString(),
                    BT_EnumStellungImBerufErweitert.FreiwilligWehrdienstleistende_62, null);
            }
        }

        public static BT_BerufsstandInfo Student {
            get {
                return new BT_BerufsstandInfo("Student", BT_EnumStellungImBerufBasis.Student_16.Wert.ToString(),
                    BT_EnumStellungImBerufBasis.Student_16, null);
            }
        }

        /// <summary>
        /// Uses the Schueler_07 stellung, so its key differs from Student even though the text
        /// covers students too.
        /// </summary>
        public static BT_BerufsstandInfo SchuelerStudentSchulunfaehigkeit {
            get {
                return new BT_BerufsstandInfo("Schüler / Student - Schulunfähigkeitsabsicherung",
                    BT_EnumStellungImBerufBasis.Schueler_07.Wert.ToString(),
                    BT_EnumStellungImBerufBasis.Schueler_07, null);
            }
        }

        public static BT_BerufsstandInfo Lehramtsstudent {
            get {
                return new BT_BerufsstandInfo("Lehramtsstudent", BT_EnumStellungImBerufErweitert.Lehramtsstudent_55.Wert.ToString(),
                    BT_EnumStellungImBerufErweitert.Lehramtsstudent_55, null);
            }
        }

        public static BT_BerufsstandInfo Auszubildender {
            get {
                return new BT_BerufsstandInfo("Auszubildender", BT_EnumStellungImBerufBasis.Auszubildender_17.Wert.ToString(),
                    BT_EnumStellungImBerufBasis.Auszubildender_17, null);
            }
        }

        public static BT_BerufsstandInfo Arbeitsloser {
            get {
                return new BT_BerufsstandInfo("Arbeitsloser", BT_EnumStellungImBerufBasis.Arbeitsloser_09.Wert.ToString(),
                    BT_EnumStellungImBerufBasis.Arbeitsloser_09, null);
            }
        }

        public static BT_BerufsstandInfo Sonstiges {
            get {
                return new BT_BerufsstandInfo("Sonstiges", BT_EnumStellungImBerufBasis.Sonstiges_99.Wert.ToString(),
                    BT_EnumStellungImBerufBasis.Sonstiges_99, null);
            }
        }

        public static BT_BerufsstandInfo NichtErwerbstaetig {
            get {
                return new BT_BerufsstandInfo("nicht erwerbstätig", BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14.Wert.ToString(),
                    BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14, null);
            }
        }

        public static BT_BerufsstandInfo Hausfrau {
            get {
                return new BT_BerufsstandInfo("Hausfrau", BT_EnumStellungImBerufBasis.HausfrauMann_08.Wert.ToString(),
                    BT_EnumStellungImBerufBasis.HausfrauMann_08, null);
            }
        }

        #endregion

        #region Listen

        /// <summary>
        /// Lazily yields every entry, building each one anew per enumeration. The order decides
        /// which entry wins when keys or stellungen repeat, because the Create overloads take the
        /// first match.
        /// </summary>
        public static IEnumerable<BT_BerufsstandInfo> Alle() {
            yield return Akademiker;
            yield return Angestellter;
            yield return AngestellterOeffentlicherDienst;
            yield return Arbeiter;
            yield return ArbeitnehmerInOeffentlicherDienst;
            yield return Beamter;
            yield return Beamtenanwaerter;
            yield return BeamtendarlehenBeamter;
            yield return BeamterAufProbe;
            yield return BeamterAufWiderruf;
            yield return Berufssoldat;
            yield return Selbststaendiger;
            yield return SelbststaendigerGrvPflichtig;
            yield return SelbststaendigerVersorgungswerk;
            yield return Freiberufler;
            yield return FreierMitarbeiter;
            yield return Student;
            yield return SchuelerStudentSchulunfaehigkeit;
            yield return Auszubildender;
            yield return Arbeitsloser;
            yield return Polizist;
            yield return SoldatBgsBundespolizei;
            yield return Praktikant;
            yield return FreiwilligWehrdienstleistendeBFD;
            yield return Lehramtsstudent;
            yield return NichtErwerbstaetig;
            yield return Hausfrau;
            yield return Zeitsoldat;
            yield return Sonstiges;
        }

        /// <summary>
        /// Looks up an entry by stellung and befristet flag together; returns null when nothing
        /// matches.
        /// </summary>
        public static BT_BerufsstandInfo Create(BT_EnumStellungImBerufBasis _stellung, bool? _befristet) {
            // FirstOrDefault stops at the first hit. Example: Beamter_03 with null yields Beamter,
            // not BeamtendarlehenBeamter. Any true or false flag yields null, because all entries
            // carry null.
            return Alle().FirstOrDefault(x => x.StellungImBeruf == _stellung && x.AnstellungBefristet == _befristet);
        }

        /// <summary>
        /// Looks up an entry by its key string; null, an unknown key or an empty string returns
        /// null.
        /// </summary>
        public static BT_BerufsstandInfo Create(string _schluessel) {
            // Compares against the Wert-based key. For the duplicated keys this returns the
            // earlier entry, so the ÖD key always comes back with the text "Angestellter
            // öffentlicher Dienst".
            return Alle().FirstOrDefault(x => x.Schluessel == _schluessel);
        }

        #endregion

        #region BiPRO Konvertierung

        /// <summary>
        /// Reads a person's stored status back into a catalogue entry. It returns null when the
        /// person is null or GetBerufsstand() reports nothing.
        /// </summary>
        public static BT_BerufsstandInfo Create(BT_Person _person) {
            if(_person == null || _person.GetBerufsstand() == null) {
                return null;
            }
            // The guard checks GetBerufsstand(), but the values read next come from
            // Berufstaetigkeit.
            BT_Berufstaetigkeit _bt = _person.Berufstaetigkeit;
            // Delegates to the stellung/befristet lookup, so a person whose BerufsstandBefristet
            // is true or false maps to null.
            return Create(_bt.StellungImBeruf, _bt.BerufsstandBefristet);
        }

        /// <summary>
        /// Treats the string as a Schluessel. An unknown key resolves to null, so the person's
        /// stellung and befristet flag get cleared rather than left unchanged.
        /// </summary>
        public static void FuelleBipro(string _gesellschaftTxt, BT_Person _person) {
            // Only stellung and befristet are copied, so choosing BeamtendarlehenBeamter's key
            // writes the same data as choosing Beamter's.
            FuelleBipro(Create(_gesellschaftTxt), _person);
        }

        /// <summary>
        /// Copies an entry onto a person's employment data. Null means "no status" and clears the
        /// fields.
        /// </summary>
        public static void FuelleBipro(BT_BerufsstandInfo _beruflicheStellungInfo, BT_Person _person) {
            // Nothing to write to; returns silently.
            if(_person == null) {
                return;
            }
            if(_beruflicheStellungInfo == null) {
                // Clears only when an employment record already exists; a person without one stays
                // untouched.
                if(_person.Berufstaetigkeit != null) {
                    _person.Berufstaetigkeit.StellungImBeruf = null;
                    _person.Berufstaetigkeit.BerufsstandBefristet = null;
                }
            }
            else {
                // The stellung is set through the person's setter first; only then is the
                // befristet flag copied onto Berufstaetigkeit. Keep this order when changing the
                // method.
                _person.SetStellungImBeruf(_beruflicheStellungInfo.StellungImBeruf);
                _person.Berufstaetigkeit.BerufsstandBefristet = _beruflicheStellungInfo.AnstellungBefristet;
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Label text for the field these choices belong to.
        /// </summary>
        public static string Feldtext = "Berufsstand";


        /// <summary>
        /// One-element list holding only the Schüler/Student disability-cover entry.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeLebenBieneMajaSchulunfaehigkeit() {
            yield return SchuelerStudentSchulunfaehigkeit.AuswahlEintrag;
        }

        /// <summary>
        /// Standard life-insurance list of 21 entries in the groups shown. It leaves out
        /// Akademiker, Beamter/in and its Probe and Widerruf variants,
        /// ArbeitnehmerInOeffentlicherDienst, Berufssoldat and Zeitsoldat.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> EinheitlicheListeLeben() {
            yield return Angestellter.AuswahlEintrag;
            yield return AngestellterOeffentlicherDienst.AuswahlEintrag;
            yield return Arbeiter.AuswahlEintrag;

            yield return Beamter.AuswahlEintrag;
            yield return Beamtenanwaerter.AuswahlEintrag;

            yield return Polizist.AuswahlEintrag;
            yield return SoldatBgsBundespolizei.AuswahlEintrag;

            yield return Praktikant.AuswahlEintrag;
            yield return FreiwilligWehrdienstleistendeBFD.AuswahlEintrag;

            yield return Selbststaendiger.AuswahlEintrag;
            yield return SelbststaendigerGrvPflichtig.AuswahlEintrag;
            yield return SelbststaendigerVersorgungswerk.AuswahlEintrag;
            yield return Freiberufler.AuswahlEintrag;
            yield return FreierMitarbeiter.AuswahlEintrag;

            yield return Student.AuswahlEintrag;
            yield return SchuelerStudentSchulunfaehigkeit.AuswahlEintrag;
            yield return Lehramtsstudent.AuswahlEintrag;

            yield return Auszubildender.AuswahlEintrag;
            yield return Arbeitsloser.AuswahlEintrag;
            yield return NichtErwerbstaetig.AuswahlEintrag;
            yield return Hausfrau.AuswahlEintrag;
        }

        /// <summary>
        /// Seven entries for the civil-servant loan form, mostly from the extended stellung set.
        /// Two of them share keys with Beamter and AngestellterOeffentlicherDienst, so a key chosen
        /// here maps back through Create(string) to those entries' texts.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeBeamtenDarlehen() {
            yield return BeamtendarlehenBeamter.AuswahlEintrag;
            yield return BeamterAufProbe.AuswahlEintrag;
            yield return BeamterAufWiderruf.AuswahlEintrag;
            yield return ArbeitnehmerInOeffentlicherDienst.AuswahlEintrag;
            yield return Berufssoldat.AuswahlEintrag;
            yield return Zeitsoldat.AuswahlEintrag;
            yield return Akademiker.AuswahlEintrag;
        }

        /// <summary>
        /// Starts from EinheitlicheListeLeben and removes Lehramtsstudent, Selbststaendiger and
        /// SelbststaendigerVersorgungswerk, which leaves 18 entries. The filter compares keys, so
        /// any other entry with one of those keys would be dropped as well.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeLebenZulagenRenteUnmittelbar() {
            return EinheitlicheListeLeben()
                .Where(_eintrag => _eintrag.Schluessel != Lehramtsstudent.Schluessel
                    && _eintrag.Schluessel != Selbststaendiger.Schluessel
                    && _eintrag.Schluessel != SelbststaendigerVersorgungswerk.Schluessel);
        }
        /// <summary>
        /// Returns exactly the standard life-insurance list, without filtering.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeLebenZulagenRenteMittelbar() {
            return EinheitlicheListeLeben();
        }

        /// <summary>
        /// Builds a new list on every call, so callers may change it freely. It holds four employee
        /// and civil-servant entries.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeRentenkompassKunde() {
            return new List<BT_AuswahlEintrag<string>>{
                 Angestellter.AuswahlEintrag
                 ,AngestellterOeffentlicherDienst.AuswahlEintrag
                 ,Arbeiter.AuswahlEintrag
                 ,Beamter.AuswahlEintrag
            };
        }

        /// <summary>
        /// Customer list plus Selbststaendiger and NichtErwerbstaetig, six entries in total.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeRentenkompassPartner() {
            return new List<BT_AuswahlEintrag<string>> {
                Angestellter.AuswahlEintrag,
                AngestellterOeffentlicherDienst.AuswahlEintrag,
                Arbeiter.AuswahlEintrag,
                Beamter.AuswahlEintrag,

                Selbststaendiger.AuswahlEintrag,
                NichtErwerbstaetig.AuswahlEintrag
            };
        }

        /// <summary>
        /// Four entries for employer pension forms: the three employee kinds and Auszubildender.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeBav() {
            return new List<BT_AuswahlEintrag<string>> {
                Angestellter.AuswahlEintrag, 
                AngestellterOeffentlicherDienst.AuswahlEintrag, 
                Arbeiter.AuswahlEintrag,
                Auszubildender.AuswahlEintrag
            };
        }

        /// <summary>
        /// Nine entries: employee kinds, all self-employed variants, Freiberufler,
        /// FreierMitarbeiter and Auszubildender.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListePensionszusage() {
            return new List<BT_AuswahlEintrag<string>> {
                Angestellter.AuswahlEintrag, 
                AngestellterOeffentlicherDienst.AuswahlEintrag, 
                Arbeiter.AuswahlEintrag,
                Selbststaendiger.AuswahlEintrag,
                SelbststaendigerGrvPflichtig.AuswahlEintrag,
                SelbststaendigerVersorgungswerk.AuswahlEintrag,
                Freiberufler.AuswahlEintrag,
                FreierMitarbeiter.AuswahlEintrag,
                Auszubildender.AuswahlEintrag,
            };
        }

        #region Analyseformulare

            /// <summary>
            /// Stellung/label pairs for analysis forms. The labels are set here and differ from the
            /// entry texts, e.g. Angestellter_01 is shown as "Arbeitnehmer". A new list is built on
            /// each read.
            /// </summary>
            public static List<KeyValuePair<BT_EnumStellungImBerufBasis, string>> StellungListe { get {
                return new List<KeyValuePair<BT_EnumStellungImBerufBasis, string>> {
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.Angestellter_01, "Arbeitnehmer") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.Selbststaendiger_04, "selbstständig") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufErweitert.SelbststaendigGRVPflichtig_53, "selbstständig (GRV-pflichtig)") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufErweitert.SelbststaendigVersorgungswerk_54, "selbstständig (Versorgungswerk)") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.Freiberufler_05, "Freiberufler") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.AngestellteRImOeffentlichen_23, "Arbeitnehmer ÖD") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.Beamter_03, "Beamtin / Beamter") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.Beamtenanwaerter_20, "Beamtenanwärter") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14, "nicht berufstätig") }
                };
            } }
            /// <summary>
            /// Reduced four-pair set for health-insurance forms.
            /// </summary>
            public static List<KeyValuePair<BT_EnumStellungImBerufBasis, string>> StellungListeKV { get {
                return new List<KeyValuePair<BT_EnumStellungImBerufBasis, string>> {
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.Angestellter_01, "Arbeitnehmer") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.Selbststaendiger_04, "selbstständig") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.Freiberufler_05, "Freiberufler") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14, "nicht berufstätig") }
                };
            } }
            /// <summary>
            /// The health-insurance set plus Beamter_03, five pairs.
            /// </summary>
            public static List<KeyValuePair<BT_EnumStellungImBerufBasis, string>> StellungListeKVPflege { get {
                return new List<KeyValuePair<BT_EnumStellungImBerufBasis, string>> {
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.Angestellter_01, "Arbeitnehmer") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.Selbststaendiger_04, "selbstständig") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.Freiberufler_05, "Freiberufler") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.Beamter_03, "Beamtin / Beamter") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14, "nicht berufstätig") }
                };
            } }

            /// <summary>
            /// Four civil-service pairs for the Beihilfe customer form. Two of them come from the
            /// extended enum.
            /// </summary>
            public static List<KeyValuePair<BT_EnumStellungImBerufBasis, string>> StellungListeKVBeihilfe { get {
                return new List<KeyValuePair<BT_EnumStellungImBerufBasis, string>> {
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.Beamter_03, "Beamtin / Beamter") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.Beamtenanwaerter_20, "Anwärter") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufErweitert.Polizist_51, "Polizist / Polizist in Ausbildung") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52, "Soldat/Bundespolizei") }
                };
            } }

            /// <summary>
            /// The Beihilfe set extended by employee, self-employed and not-employed pairs, seven
            /// in all.
            /// </summary>
            public static List<KeyValuePair<BT_EnumStellungImBerufBasis, string>> StellungListeKVBeihilfePartner { get {
                return new List<KeyValuePair<BT_EnumStellungImBerufBasis, string>> {
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.Beamter_03, "Beamtin / Beamter") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.Beamtenanwaerter_20, "Anwärter") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufErweitert.Polizist_51, "Polizist / Polizist in Ausbildung") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52, "Soldat/Bundespolizei") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.Angestellter_01, "Arbeitnehmer") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.Selbststaendiger_04, "Selbstständiger") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14, "nicht berufstätig") }
                };
            } }

            /// <summary>
            /// Like the partner set, but with Freiberufler in place of "nicht berufstätig".
            /// </summary>
            public static List<KeyValuePair<BT_EnumStellungImBerufBasis, string>> StellungListeKVBeihilfeVN { get {
                return new List<KeyValuePair<BT_EnumStellungImBerufBasis, string>> {
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.Beamter_03, "Beamtin / Beamter") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.Beamtenanwaerter_20, "Anwärter") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufErweitert.Polizist_51, "Polizist / Polizist in Ausbildung") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52, "Soldat/Bundespolizei") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.Angestellter_01, "Arbeitnehmer") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.Selbststaendiger_04, "Selbstständiger") },
                    {new KeyValuePair<BT_EnumStellungImBerufBasis, string>(BT_EnumStellungImBerufBasis.Freiberufler_05, "Freiberufler") }
                };
            } }

            /// <summary>
            /// Projects StellungListe into selection entries keyed by Key.Wert.ToString(). That is
            /// the same key format as Schluessel, so Create(string) can resolve these keys, always
            /// to the first entry in Alle() with that stellung.
            /// </summary>
            public static List<BT_AuswahlEintrag<string>> Stellungen { get {
                // Value is already a string, so ToString() returns the label unchanged.
                return StellungListe.Select(_paar => new BT_AuswahlEintrag<string>(_paar.Key.Wert.ToString(), _paar.Value.ToString())).ToList();
            } }
          
            /// <summary>
            /// Unlike the projections, these keys come from ToString() on
            /// BT_STE_StellungImBerufBasis values rather than from Wert. Do not treat them as
            /// Schluessel values without checking that both produce the same string.
            /// </summary>
            public static List<BT_AuswahlEintrag<string>> StellungenAnalyseKunde {
                get {
                    return new List<BT_AuswahlEintrag<string>> {
                        new BT_AuswahlEintrag<string>(BT_STE_StellungImBerufBasis.Angestellter_01.ToString() ,"Arbeitnehmer") ,                        
                        new BT_AuswahlEintrag<string>(BT_STE_StellungImBerufBasis.AngestellteRImOeffentlichen_23.ToString() ,"Arbeitnehmer ÖD") ,
                        new BT_AuswahlEintrag<string>(BT_STE_StellungImBerufBasis.Beamter_03.ToString() ,"Beamtin / Beamter")
                    };
                }
            }

            /// <summary>
            /// Five entries built the same way as StellungenAnalyseKunde, adding self-employed and
            /// not-employed.
            /// </summary>
            public static List<BT_AuswahlEintrag<string>> StellungenAnalyseVersicherungscheck {
                get {
                    return new List<BT_AuswahlEintrag<string>> {
                        new BT_AuswahlEintrag<string>(BT_STE_StellungImBerufBasis.Angestellter_01.ToString() ,"Arbeitnehmer") ,
                        new BT_AuswahlEintrag<string>(BT_STE_StellungImBerufBasis.Selbststaendiger_04.ToString() ,"selbstständig") ,
                        new BT_AuswahlEintrag<string>(BT_STE_StellungImBerufBasis.AngestellteRImOeffentlichen_23.ToString() ,"Arbeitnehmer ÖD") ,
                        new BT_AuswahlEintrag<string>(BT_STE_StellungImBerufBasis.Beamter_03.ToString() ,"Beamtin / Beamter") ,
                        new BT_AuswahlEintrag<string>(BT_STE_StellungImBerufBasis.UnbeschaeftigerNicht_14.ToString() ,"nicht berufstätig") 
                    };
                }
            }

            /// <summary>
            /// Same Wert-based projection as Stellungen, applied to the health-insurance pairs.
            /// </summary>
            public static List<BT_AuswahlEintrag<string>> StellungenKV { get {
                return StellungListeKV.Select(_paar => new BT_AuswahlEintrag<string>(_paar.Key.Wert.ToString(), _paar.Value.ToString())).ToList();
            } }

            /// <summary>
            /// Projection of the five health-insurance-with-care pairs.
            /// </summary>
            public static List<BT_AuswahlEintrag<string>> StellungenKVPflege { get {
                return StellungListeKVPflege.Select(_paar => new BT_AuswahlEintrag<string>(_paar.Key.Wert.ToString(), _paar.Value.ToString())).ToList();
            } }

            /// <summary>
            /// Projection of the four Beihilfe customer pairs. The Polizist and Soldat keys come
            /// from extended values, and Create(string) maps them to the Polizist and
            /// SoldatBgsBundespolizei entries.
            /// </summary>
            public static List<BT_AuswahlEintrag<string>> StellungenKVBeihilfeKunde { get {
                return StellungListeKVBeihilfe.Select(_paar => new BT_AuswahlEintrag<string>(_paar.Key.Wert.ToString(), _paar.Value.ToString())).ToList();
            } }

            /// <summary>
            /// Projection of the seven Beihilfe partner pairs.
            /// </summary>
            public static List<BT_AuswahlEintrag<string>> StellungenKVBeihilfePartner { get {
                return StellungListeKVBeihilfePartner.Select(_paar => new BT_AuswahlEintrag<string>(_paar.Key.Wert.ToString(), _paar.Value.ToString())).ToList();
            } }

            /// <summary>
            /// Projection of the seven Beihilfe policyholder pairs, built anew on every read like
            /// the others.
            /// </summary>
            public static List<BT_AuswahlEintrag<string>> StellungenKVBeihilfeVN { get {
                return StellungListeKVBeihilfeVN.Select(_paar => new BT_AuswahlEintrag<string>(_paar.Key.Wert.ToString(), _paar.Value.ToString())).ToList();
            } }

        #endregion

    }
}
