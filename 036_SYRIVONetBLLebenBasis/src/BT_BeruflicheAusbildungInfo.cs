/*
 * Maps between the education value stored on a BT_Berufstaetigkeit and a fixed catalogue of eight
 * entries, each pairing a display text, a string key and a BT_ST_BeruflicheAusbildung value. The
 * static properties build a fresh entry on every access, Alle() enumerates them, and every lookup
 * scans that sequence, so entries are matched by key or value rather than by reference. The Get
 * overloads read from one or more Berufstaetigkeit objects and return an entry or its key. The Set
 * overloads resolve a key, value or entry and write its value back, clearing the field when
 * nothing matches. Auswahleintraege() turns the same catalogue into selection-list items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis {
    public class BT_BeruflicheAusbildungInfo : BT_InfoBasis {
        /// <summary>
        /// Private, so the only instances are the ones the static properties below create; each of
        /// them passes as the key the ToString() text of the same value it passes as the third
        /// argument.
        /// </summary>
        private BT_BeruflicheAusbildungInfo(string text, string schluessel, BT_ST_BeruflicheAusbildung beruflicheAusbildung)
            : base(text) {
            Schluessel = schluessel;
            BeruflicheAusbildung = beruflicheAusbildung;
        }

        public string Schluessel { get; set; }

        public BT_ST_BeruflicheAusbildung BeruflicheAusbildung { get; set; }
        /// <summary>
        /// Returns the key of the first element, in list order, whose value maps to a catalogue
        /// entry, skipping null or unmatched elements. For example, [null, item holding
        /// KeineBeruflicheAusbildung_08] skips the first and returns
        /// KeineBeruflicheAusbildung_08.ToString(). A null, empty or wholly unmatched list gives
        /// null.
        /// </summary>
        public static string Get(List<BT_Berufstaetigkeit> berufstaetigkeiten) {
            if (berufstaetigkeiten == null || berufstaetigkeiten.Count < 1) {
                return null;
            }
            foreach (var berufstaetigkeit in berufstaetigkeiten) {
                var vertriebsweg = Get(berufstaetigkeit);
                if (vertriebsweg != null) {
                    return vertriebsweg.Schluessel;
                }
            }
            return null;
        }

        public static BT_BeruflicheAusbildungInfo Get(string schluessel) {
            // Linear scan of freshly built entries using ordinal string equality; a null or
            // unknown key yields null.
            return Alle().FirstOrDefault(_info => _info.Schluessel == schluessel);
        }

        public static BT_BeruflicheAusbildungInfo Get(BT_Berufstaetigkeit berufstaetigkeit) {
            if (berufstaetigkeit == null) {
                return null;
            }
            if (berufstaetigkeit.BeruflicheAusbildung == null) {
                return null;
            }
            // The stored value is turned back into its ToString() text, which equals the
            // Schluessel each entry was built with, so this finds the entry holding that same
            // value.
            return Get(berufstaetigkeit.BeruflicheAusbildung.ToString());
        }

        /// <summary>
        /// Applies the same result to every element. The text argument goes to the string overload
        /// and is resolved there as a key, so an unknown value clears the field on each element.
        /// </summary>
        public static void Set(string text, List<BT_Berufstaetigkeit> berufstaetigkeiten) {
            if (berufstaetigkeiten == null || berufstaetigkeiten.Count < 1) {
                return;
            }
            foreach (var berufstaetigkeit in berufstaetigkeiten) {
                Set(text, berufstaetigkeit);
            }
        }

        public static void Set(string schluessel, BT_Berufstaetigkeit berufstaetigkeit) {
            // An unknown key makes Get return null, which the info overload turns into clearing
            // the field rather than leaving it unchanged.
            Set(Get(schluessel), berufstaetigkeit);
        }

        public static void Set(BT_ST_BeruflicheAusbildung beruflicheAusbildung, BT_Berufstaetigkeit berufstaetigkeit) {
            // A value that is not in the catalogue finds no entry and likewise clears the field.
            Set(Alle().FirstOrDefault(eintrag => eintrag.BeruflicheAusbildung == beruflicheAusbildung), berufstaetigkeit);
        }

        /// <summary>
        /// Every other Set overload ends here. A null target is ignored, while a null entry stores
        /// null.
        /// </summary>
        public static void Set(BT_BeruflicheAusbildungInfo info, BT_Berufstaetigkeit berufstaetigkeit) {
            if (berufstaetigkeit == null) {
                return;
            }
            if (info == null) {
                berufstaetigkeit.BeruflicheAusbildung = null;
                return;
            }
            berufstaetigkeit.BeruflicheAusbildung = info.BeruflicheAusbildung;
        }

        /// <summary>
        /// Each access returns a new instance, so these properties must not be compared by
        /// reference.
        /// </summary>
        public static BT_BeruflicheAusbildungInfo Meisterpruefung {
            get {
                return new BT_BeruflicheAusbildungInfo("Meisterprüfung", BT_ST_BeruflicheAusbildung.Meisterpruefung_01.ToString(), BT_ST_BeruflicheAusbildung.Meisterpruefung_01);
            }
        }


        public static BT_BeruflicheAusbildungInfo WeiterbildungZumTechniker {
            get {
                return new BT_BeruflicheAusbildungInfo("Weiterbildung zum Techniker", BT_ST_BeruflicheAusbildung.WeiterbildungZumTechniker_02.ToString(), BT_ST_BeruflicheAusbildung.WeiterbildungZumTechniker_02);
            }
        }

        public static BT_BeruflicheAusbildungInfo WeiterbildungZumFachBetriebswirt {
            get {
                return new BT_BeruflicheAusbildungInfo("Weiterbildung zum Fach-/Betriebswirt", BT_ST_BeruflicheAusbildung.WeiterbildungZumFach_03.ToString(), BT_ST_BeruflicheAusbildung.WeiterbildungZumFach_03);
            }
        }

        public static BT_BeruflicheAusbildungInfo AbgeschlKaufmaennischeBerufsausbildung {
            get {
                return new BT_BeruflicheAusbildungInfo("Kaufmännische Berufsausbildung", BT_ST_BeruflicheAusbildung.AbgeschlKaufmaennische_04.ToString(), BT_ST_BeruflicheAusbildung.AbgeschlKaufmaennische_04);
            }
        }

        public static BT_BeruflicheAusbildungInfo AbgeschlIndustrielleBerufsausbildung {
            get {
                return new BT_BeruflicheAusbildungInfo("Industrielle Berufsausbildung", BT_ST_BeruflicheAusbildung.AbgeschlIndustrielle_05.ToString(), BT_ST_BeruflicheAusbildung.AbgeschlIndustrielle_05);
            }
        }

        public static BT_BeruflicheAusbildungInfo AbgeschlHandwerklicheBerufsausbildung {
            get {
                return new BT_BeruflicheAusbildungInfo("Handwerkliche Berufsausbildung", BT_ST_BeruflicheAusbildung.AbgeschlHandwerkliche_06.ToString(), BT_ST_BeruflicheAusbildung.AbgeschlHandwerkliche_06);
            }
        }

        public static BT_BeruflicheAusbildungInfo AbgeschlSonstigeBerufsausbildung {
            get {
                return new BT_BeruflicheAusbildungInfo("Sonstige Berufsausbildung", BT_ST_BeruflicheAusbildung.AbgeschlSonstigeBerufsausbildung_07.ToString(), BT_ST_BeruflicheAusbildung.AbgeschlSonstigeBerufsausbildung_07);
            }
        }

        public static BT_BeruflicheAusbildungInfo KeineBeruflicheAusbildung {
            get {
                return new BT_BeruflicheAusbildungInfo("Keine Berufsausbildung", BT_ST_BeruflicheAusbildung.KeineBeruflicheAusbildung_08.ToString(), BT_ST_BeruflicheAusbildung.KeineBeruflicheAusbildung_08);
            }
        }



        public static List<BT_AuswahlEintrag<string>> Auswahlliste() {
            return Auswahleintraege().ToList();
        }
        /// <summary>
        /// Lists the entries in the same order as Alle(). An entry added to only one of the two
        /// sequences would be selectable but not resolvable, or resolvable but not selectable.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> Auswahleintraege() {
            yield return Meisterpruefung.AuswahlEintrag;
            yield return WeiterbildungZumTechniker.AuswahlEintrag;
            yield return WeiterbildungZumFachBetriebswirt.AuswahlEintrag;
            yield return AbgeschlKaufmaennischeBerufsausbildung.AuswahlEintrag;
            yield return AbgeschlIndustrielleBerufsausbildung.AuswahlEintrag;
            yield return AbgeschlHandwerklicheBerufsausbildung.AuswahlEintrag;
            yield return AbgeschlSonstigeBerufsausbildung.AuswahlEintrag;
            yield return KeineBeruflicheAusbildung.AuswahlEintrag;
        }
        /// <summary>
        /// Built anew on each access from Schluessel and Text.
        /// </summary>
        public BT_AuswahlEintrag<string> AuswahlEintrag {
            get {
                return new BT_AuswahlEintrag<string>(Schluessel, Text);
            }
        }

        /// <summary>
        /// Yields the eight entries lazily. Callers using FirstOrDefault stop at the first match,
        /// so only the entries up to that match are constructed.
        /// </summary>
        public static IEnumerable<BT_BeruflicheAusbildungInfo> Alle() {
            yield return Meisterpruefung;
            yield return WeiterbildungZumTechniker;
            yield return WeiterbildungZumFachBetriebswirt;
            yield return AbgeschlKaufmaennischeBerufsausbildung;
            yield return AbgeschlIndustrielleBerufsausbildung;
            yield return AbgeschlHandwerklicheBerufsausbildung;
            yield return AbgeschlSonstigeBerufsausbildung;
            yield return KeineBeruflicheAusbildung;
        }
    }
}
