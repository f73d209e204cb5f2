/*
 * Provides fixed selection lists of key and display-text pairs for combo boxes and list boxes.
 * Most lists are built as typed entries, keyed by a value such as a BT_ST_ value, an enumeration
 * member's Wert, or a KeyValuePair key. A companion property then turns each key into a string
 * with ToString() or Wert.ToString() and keeps the display text and the order. Nearly every
 * property and method builds a new list on each call, so callers may change what they get. The
 * exception is Bundeslaender, which is created once under a lock and then shared by all callers. A
 * few methods choose entries from their input: the person's tax class, the partner type, a
 * presettings flag and a pre-inquiry flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.BL.Basis
{
    /// <summary>
    /// Klasse der verschiedenen statischen Auswahllisten für Combo-, Listboxen usw.
    /// </summary>
    public class BT_Auswahllisten
    {

        /// <summary>
        /// liefert eine Liste der verschiedenen Geschlechter
        /// </summary>
        public static List<BT_AuswahlEintrag<BT_ST_Geschlecht>> GeschlechterMitEnum
        {
            // Builds a new two-entry list on every read, male first and then female. Geschlechter
            // derives from it, so a change here also shows up in the string-keyed variant.
            get
            {
                // The collection initializer fixes the display order. Consumers that show the list
                // in order will show male before female, whatever the numeric suffixes are.
                List<BT_AuswahlEintrag<BT_ST_Geschlecht>> _liste = new List<BT_AuswahlEintrag<BT_ST_Geschlecht>>()
                                                                       {
                                                                           new BT_AuswahlEintrag<BT_ST_Geschlecht>(BT_ST_Geschlecht.Maennlich_1, "männlich"),
                                                                           new BT_AuswahlEintrag<BT_ST_Geschlecht>(BT_ST_Geschlecht.Weiblich_2, "weiblich"),
                                                                       };
                return _liste;
            }
        }

        /// <summary>
        /// liefert eine Liste der verschiedenen Geschlechter
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Geschlechter
        {
            // Reads GeschlechterMitEnum and turns each typed key into its ToString() text. The
            // display text and the order stay the same, so both lists keep the same length and
            // entry positions.
            get
            {
                // ToList() runs the projection at once, so the result is a finished list and not a
                // lazy query. Later changes to GeschlechterMitEnum do not reach a list that was
                // already returned.
                return GeschlechterMitEnum.Select(
                        _eintrag =>
                        new BT_AuswahlEintrag<string>(_eintrag.Schluessel.ToString(),_eintrag.Wert)
                        ).ToList();
            }
        }


        /// <summary>
        /// liefert eine Liste der verschiedenen Anreden
        /// </summary>
        public static List<BT_AuswahlEintrag<BT_ST_Anredeschluessel>> AnredeMitEnum
        {
            // Master list of salutations, and the source of Anrede, AnredeComboboxHerrFrau and
            // AnredeComboboxHerrFrauFirma. The display order is Herr, Frau, Herr und Frau,
            // Fräulein, Firma, which is not the order of the numeric suffixes: Firma_3 comes last.
            // Any change to a text here changes every derived list.
            get
            {
                // A new list is created on each read. Filtering it or changing it in a derived
                // property therefore never affects another caller.
                List<BT_AuswahlEintrag<BT_ST_Anredeschluessel>> _liste = new List<BT_AuswahlEintrag<BT_ST_Anredeschluessel>>()
                                                                             {
                                                                                 new BT_AuswahlEintrag<BT_ST_Anredeschluessel>(BT_ST_Anredeschluessel.Herr_1, "Herr"),
                                                                                 new BT_AuswahlEintrag<BT_ST_Anredeschluessel>(BT_ST_Anredeschluessel.Frau_2, "Frau"),
                                                                                 new BT_AuswahlEintrag<BT_ST_Anredeschluessel>(BT_ST_Anredeschluessel.HerrUndFrau_4, "Herr und Frau"),
                                                                                 new BT_AuswahlEintrag<BT_ST_Anredeschluessel>(BT_ST_Anredeschluessel.Fraeulein_5, "Fräulein"),
                                                                                 new BT_AuswahlEintrag<BT_ST_Anredeschluessel>(BT_ST_Anredeschluessel.Firma_3, "Firma")
                                                                            };
                return _liste;
            }
        }

        /// <summary>
        /// liefert eine Liste der verschiedenen Anreden
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> AnredeComboboxHerrFrau
        {
            // Keeps only the Herr_1 and Frau_2 entries of AnredeMitEnum and gives them string
            // keys. The result always has exactly two entries, because each of those keys appears
            // once in the source.
            get
            {
                // The filter compares the typed keys before they become strings, so the check does
                // not depend on what ToString() produces.
                return AnredeMitEnum.Where(_eintrag => _eintrag.Schluessel == BT_ST_Anredeschluessel.Herr_1 ||
                                                       _eintrag.Schluessel == BT_ST_Anredeschluessel.Frau_2)
                    .Select(
                        _eintrag =>
                        new BT_AuswahlEintrag<string>(_eintrag.Schluessel.ToString(),_eintrag.Wert)
                        ).ToList();
            }
        }

        /// <summary>
        /// liefert eine Liste der verschiedenen Anreden
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> AnredeComboboxHerrFrauFirma
        {
            // Keeps Herr_1, Frau_2 and Firma_3. Their order comes from AnredeMitEnum and not from
            // the order of the conditions, so the result is Herr, Frau, Firma with Firma last.
            get
            {
                // Where keeps the source order. To put Firma in a different position, reorder
                // AnredeMitEnum or add an OrderBy; changing this condition does not move it.
                return AnredeMitEnum.Where(_eintrag => _eintrag.Schluessel == BT_ST_Anredeschluessel.Herr_1 ||
                                                       _eintrag.Schluessel == BT_ST_Anredeschluessel.Frau_2 ||
                                                       _eintrag.Schluessel == BT_ST_Anredeschluessel.Firma_3)
                    .Select(
                        _eintrag =>
                        new BT_AuswahlEintrag<string>(_eintrag.Schluessel.ToString(), _eintrag.Wert)
                        ).ToList();
            }
        }


        /// <summary>
        /// liefert eine Liste der verschiedenen Anreden
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Anrede
        {
            // Converts all five salutations from AnredeMitEnum to string-keyed entries in the same
            // order, with no filtering.
            get
            {
                return AnredeMitEnum.Select(
                        _eintrag =>
                        new BT_AuswahlEintrag<string>(_eintrag.Schluessel.ToString(),_eintrag.Wert.ToString())
                        ).ToList();
            }
        }

        /// <summary>
        /// Lock object that guards the first creation of the cached federal-state list. It is
        /// static readonly, so every thread locks on the same instance.
        /// </summary>
        private static readonly object lockBundeslaender = new object();
        /// <summary>
        /// Cache for Bundeslaender. It stays null until the property is first read. No code shown
        /// in this class clears it, so after that the same list is returned for the life of the
        /// process.
        /// </summary>
        private static List<BT_AuswahlEintrag<string>> bundeslaender;
        /// <summary>
        /// Statische Liste der Bundesländer
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Bundeslaender
        {
            // Lazy creation with a double check: the first read builds the list and every later
            // read returns the cached instance without taking the lock.
            get
            {
                // Unlocked fast path. Once the field is set, readers skip the lock completely.
                if (bundeslaender == null)
                {
                    // Makes threads that all saw null at the same moment take turns, so only one
                    // of them builds the list.
                    lock (lockBundeslaender)
                    {
                        // Second check inside the lock. Another thread may have filled the field
                        // while this one was waiting. Without this check the list would be built
                        // again and the shared reference replaced.
                        if (bundeslaender == null)
                        {
                            // Seventeen entries in the written order. Berlin appears twice, as
                            // separate East and West keys. Each key is the ToString() text of a
                            // BT_ST_Bundesland value, and each text is the state name with
                            // umlauts.
                            bundeslaender = new List
                                                        <BT_AuswahlEintrag
                                                        <string>>()
                                                    {
                                                        new BT_AuswahlEintrag<string>(BT_ST_Bundesland.BadenWuerttemberg_BW.ToString(),"Baden-Württemberg"),
                                                        new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Bayern_BY.ToString(),"Bayern"),
                                                        new BT_AuswahlEintrag<string>(BT_ST_Bundesland.BerlinOst_BLO.ToString(),"Berlin (Ost)"),
                                                        new BT_AuswahlEintrag<string>(BT_ST_Bundesland.BerlinWest_BLW.ToString(),"Berlin (West)"),
                                                        new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Brandenburg_BB.ToString(),"Brandenburg"),
                                                        new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Bremen_BR.ToString(),"Bremen"),
                                                        new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Hamburg_HBG.ToString(),"Hamburg"),
                                                        new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Hessen_HES.ToString(),"Hessen"),
                                                        new BT_AuswahlEintrag<string>(BT_ST_Bundesland.MecklenburgVorpommern_MV.ToString(),"Mecklenburg-Vorpommern"),
                                                        new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Niedersachsen_NDS.ToString(),"Niedersachsen"),
                                                        new BT_AuswahlEintrag<string>(BT_ST_Bundesland.NordrheinWestfalen_NW.ToString(),"Nordrhein-Westfalen"),
                                                        new BT_AuswahlEintrag<string>(BT_ST_Bundesland.RheinlandPfalz_RP.ToString(),"Rheinland-Pfalz"),
                                                        new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Saarland_SL.ToString(),"Saarland"),
                                                        new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Sachsen_SC.ToString(),"Sachsen"),
                                                        new BT_AuswahlEintrag<string>(BT_ST_Bundesland.SachsenAnhalt_SA.ToString(),"Sachsen-Anhalt"),
                                                        new BT_AuswahlEintrag<string>(BT_ST_Bundesland.SchleswigHolstein_SH.ToString(),"Schleswig-Holstein"),
                                                        new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Thueringen_TH.ToString(),"Thüringen"),
                                                        };
                        }
                    }
                }
                // Returns the shared instance. Unlike the other properties, every caller gets the
                // same list object, so adding, removing or sorting entries on the result changes
                // what all later callers see.
                return bundeslaender;
            }
        }

        /// <summary>
        /// Statische Liste der Bundesländer mit Bund
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> BundeslaenderMitBund
        {
            // Builds a new list on every read. It does not use the cached Bundeslaender list; it
            // repeats its seventeen entries after a leading Bund entry, giving eighteen. A changed
            // state name therefore has to be edited in both places.
            get
            {
                // Bund is placed first so that it heads the drop-down. The other entries follow in
                // the same order as in Bundeslaender.
                return new List
                                            <BT_AuswahlEintrag
                                            <string>>()
                                        {
                                            new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Bund_BUN.ToString(), "Bund"),
                                            new BT_AuswahlEintrag<string>(BT_ST_Bundesland.BadenWuerttemberg_BW.ToString(),"Baden-Württemberg"),
                                            new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Bayern_BY.ToString(),"Bayern"),
                                            new BT_AuswahlEintrag<string>(BT_ST_Bundesland.BerlinOst_BLO.ToString(),"Berlin (Ost)"),
                                            new BT_AuswahlEintrag<string>(BT_ST_Bundesland.BerlinWest_BLW.ToString(),"Berlin (West)"),
                                            new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Brandenburg_BB.ToString(),"Brandenburg"),
                                            new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Bremen_BR.ToString(),"Bremen"),
                                            new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Hamburg_HBG.ToString(),"Hamburg"),
                                            new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Hessen_HES.ToString(),"Hessen"),
                                            new BT_AuswahlEintrag<string>(BT_ST_Bundesland.MecklenburgVorpommern_MV.ToString(),"Mecklenburg-Vorpommern"),
                                            new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Niedersachsen_NDS.ToString(),"Niedersachsen"),
                                            new BT_AuswahlEintrag<string>(BT_ST_Bundesland.NordrheinWestfalen_NW.ToString(),"Nordrhein-Westfalen"),
                                            new BT_AuswahlEintrag<string>(BT_ST_Bundesland.RheinlandPfalz_RP.ToString(),"Rheinland-Pfalz"),
                                            new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Saarland_SL.ToString(),"Saarland"),
                                            new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Sachsen_SC.ToString(),"Sachsen"),
                                            new BT_AuswahlEintrag<string>(BT_ST_Bundesland.SachsenAnhalt_SA.ToString(),"Sachsen-Anhalt"),
                                            new BT_AuswahlEintrag<string>(BT_ST_Bundesland.SchleswigHolstein_SH.ToString(),"Schleswig-Holstein"),
                                            new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Thueringen_TH.ToString(),"Thüringen"),
                                        };
            }
        }

        /// <summary>
        /// Statische Liste der Familienstände (alte Ordnung nach Bipro)
        /// </summary>
        public static List<KeyValuePair<BT_ST_Familienstand, string>> FamilienstandListe
        {
            // Four marital states as KeyValuePairs. Verwitwet_4 comes before Geschieden_3, so the
            // display order does not follow the numeric suffixes. Familienstaende derives from
            // this list.
            get
            {
                // A new list is created on each read, so callers may change it freely.
                return new List<KeyValuePair<BT_ST_Familienstand, string>>()
                {
                    new KeyValuePair<BT_ST_Familienstand, string>(BT_ST_Familienstand.Ledig_1, "ledig"),
                    new KeyValuePair<BT_ST_Familienstand, string>(BT_ST_Familienstand.Verheiratet_2, "verheiratet"),                    
                    new KeyValuePair<BT_ST_Familienstand, string>(BT_ST_Familienstand.Verwitwet_4, "verwitwet"),
                    new KeyValuePair<BT_ST_Familienstand, string>(BT_ST_Familienstand.Geschieden_3, "geschieden")
                };
            }
        }

        /// <summary>
        /// Statische Liste der Familienstände erweitert
        /// </summary>
        public static List<KeyValuePair<BT_ST_Familienstand, string>> FamilienstandErweitert
        {
            // Extended set of six marital states, ordered by numeric suffix 1, 2, 3, 4, 5, 7. No
            // value with suffix 6 is listed. Unlike FamilienstandListe, geschieden comes before
            // verwitwet here.
            get
            {
                // The texts for the four shared states match FamilienstandListe letter for letter.
                // Only the order and the two extra entries differ.
                return new List<KeyValuePair<BT_ST_Familienstand, string>>()
                {
                    new KeyValuePair<BT_ST_Familienstand, string>(BT_ST_Familienstand.Ledig_1, "ledig"),
                    new KeyValuePair<BT_ST_Familienstand, string>(BT_ST_Familienstand.Verheiratet_2, "verheiratet"),
                    new KeyValuePair<BT_ST_Familienstand, string>(BT_ST_Familienstand.Geschieden_3, "geschieden"),
                    new KeyValuePair<BT_ST_Familienstand, string>(BT_ST_Familienstand.Verwitwet_4, "verwitwet"),
                    new KeyValuePair<BT_ST_Familienstand, string>(BT_ST_Familienstand.GetrenntLebend_5, "getrennt lebend"),
                    new KeyValuePair<BT_ST_Familienstand, string>(BT_ST_Familienstand.EingetrageneLebensgemeinschaft_7, "eingetragene Lebensgemeinschaft")
                };
            }
        }

        /// <summary>
        /// Erzeugt die Auswahlliste für die erweiterten Familienstände
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> FamilienstaendeErweitert
        {
            // Turns FamilienstandErweitert into string-keyed entries: the key becomes its
            // ToString() text and the text is kept. The result has six entries in the extended
            // order.
            get
            {
                // Value.ToString() on a string gives the same text, so each entry shows exactly
                // the text from FamilienstandErweitert.
                return FamilienstandErweitert.Select(
                    _paar => new BT_AuswahlEintrag<string>(_paar.Key.ToString(), _paar.Value.ToString())).ToList();
                }
        }
        /// <summary>
        /// Erzeugt die Auswahlliste für die Familienstände
        /// nach alter Ordnung
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Familienstaende
        {
            // String-keyed version of the four-entry list in its own order: ledig, verheiratet,
            // verwitwet, geschieden.
            get
            {
                return FamilienstandListe.Select(
                    paar => new BT_AuswahlEintrag<string>(paar.Key.ToString(), paar.Value)).ToList();
            }
        }

        /// <summary>
        /// Liefert eine Liste von verfügbaren Familienständen gemäß Lohnsteuerklasse
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> FamilienstaendeGemaessLohnsteuerklasse(BT_Person _person )
        {
            // Starts empty and adds entries in the fixed order ledig, verheiratet, verwitwet,
            // geschieden, each one only if its condition holds. The result is therefore a subset
            // of FamilienstandListe in the same order, with the same key strings.
            var resultat = new List<BT_AuswahlEintrag<string>>();
            // Null means the tax class is unknown. Each check below lets null through, so an
            // unknown class offers every marital state.
            BT_ST_Lohnsteuerklasse? lohnsteuer = null;
            // Guards against a null person and a missing income-tax object. In both cases
            // lohnsteuer stays null. Example: with a null person all four conditions pass and the
            // result has four entries.
            if (_person != null&&_person.Einkommenssteuer!=null)
            {
                // From here on, only the tax class decides which entries are added; nothing else
                // on the person is read.
                lohnsteuer = _person.Einkommenssteuer.Lohnsteuerklasse;
            }

            // Single is offered for classes I, II and VI, or when the class is unknown.
            if (lohnsteuer == null
                || lohnsteuer == BT_ST_Lohnsteuerklasse.I
                || lohnsteuer == BT_ST_Lohnsteuerklasse.II
                || lohnsteuer == BT_ST_Lohnsteuerklasse.VI)
            {
                // The key is built the same way as in FamilienstandListe, so a value chosen here
                // matches the entries of the other marital-state lists.
                resultat.Add(new BT_AuswahlEintrag<string>(BT_ST_Familienstand.Ledig_1.ToString(), "ledig"));
            }
            // Married is offered for classes III, IV, V and VI, or when the class is unknown.
            // Class VI passes both this check and the single check.
            if (lohnsteuer == null
                || lohnsteuer == BT_ST_Lohnsteuerklasse.III
                || lohnsteuer == BT_ST_Lohnsteuerklasse.IV
                || lohnsteuer == BT_ST_Lohnsteuerklasse.V
                || lohnsteuer == BT_ST_Lohnsteuerklasse.VI)
            {
                // Example: with class IV this entry is added, single and divorced are skipped, and
                // widowed follows, so the result is verheiratet, verwitwet.
                resultat.Add(new BT_AuswahlEintrag<string>(BT_ST_Familienstand.Verheiratet_2.ToString(), "verheiratet"));
            }
            // Uses inequality, so widowed is offered for every value except V, including null and
            // any other tax-class value. Example: with class V only verheiratet passes, so the
            // result has exactly one entry.
            if (lohnsteuer != BT_ST_Lohnsteuerklasse.V)
            {
                // Together with the married check, the result is never empty. Class V adds
                // verheiratet, and every other value, null included, adds verwitwet.
                resultat.Add(new BT_AuswahlEintrag<string>(BT_ST_Familienstand.Verwitwet_4.ToString(), "verwitwet"));
            }
            if (lohnsteuer == null
                || lohnsteuer == BT_ST_Lohnsteuerklasse.I
                || lohnsteuer == BT_ST_Lohnsteuerklasse.II
                || lohnsteuer == BT_ST_Lohnsteuerklasse.VI)
            {
                // With class VI every condition holds, so all four states are returned, the same
                // as for an unknown class.
                resultat.Add(new BT_AuswahlEintrag<string>(BT_ST_Familienstand.Geschieden_3.ToString(), "geschieden"));
            }
            // Returns a new list for each call. Its length ranges from one entry (class V) to four
            // (class VI or unknown).
            return resultat;
        }

        #region Immobilienkondition
        /// <summary>
        /// Statische Liste der vermietbaren Vermögenswerte beim Immobilienankauf
        /// </summary>
        public static List<KeyValuePair<BT_ST_Immobilientyp, string>> VermieteteImmobilienListe
        {
            // Five property types for rented assets, with plural display texts. Zweifamilienhaus,
            // which WohnsituationListe offers, is not included; commercial property and land are.
            get
            {
                // The keys come from the same type as WohnsituationListe, so Wohnung,
                // Einfamilienhaus and Mehrfamilienhaus produce the same key string in both lists
                // even though the texts differ.
                return new List<KeyValuePair<BT_ST_Immobilientyp, string>>()
                {
                    
                    new KeyValuePair<BT_ST_Immobilientyp, string>(BT_ST_Immobilientyp.Wohnung, "Eigentumswohnung/-en"),
                    new KeyValuePair<BT_ST_Immobilientyp, string>(BT_ST_Immobilientyp.Einfamilienhaus, "Einfamilienhaus/-häuser"),
                    new KeyValuePair<BT_ST_Immobilientyp, string>(BT_ST_Immobilientyp.Mehrfamilienhaus, "Mehrfamilienhaus/-häuser"),
                    new KeyValuePair<BT_ST_Immobilientyp, string>(BT_ST_Immobilientyp.GewerblichesObjekt, "Gewerbliches Objekt/Objekte"),
                    new KeyValuePair<BT_ST_Immobilientyp, string>(BT_ST_Immobilientyp.Grundstueck, "Grundstück")
                };
            }
        }

        /// <summary>
        /// Erzeugt die Auswahlliste für die vermieteten Immobilien
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> VermieteteImmobilien
        {

            // String-keyed form of VermieteteImmobilienListe: five entries in the same order, each
            // key being its ToString() text.
            get
            {
                return VermieteteImmobilienListe.Select(
                    _paar => new BT_AuswahlEintrag<string>(_paar.Key.ToString(), _paar.Value)).ToList();
            }
        }
        /// <summary>
        /// Statische Liste der Wohnsituationen (Immobilienanbindung)
        /// Bsp.Wohnung, Einfamilienhaus ...
        /// </summary>
        public static List<KeyValuePair<BT_ST_Immobilientyp, string>> WohnsituationListe
        {
            // Four living situations, ordered from flat to multi-family house. It shares the key
            // type with VermieteteImmobilienListe but adds Zweifamilienhaus and leaves out
            // commercial property and land.
            get
            {
                // A new list is created on each read, so the conversion in Wohnsituationen works
                // on its own copy.
                return new List<KeyValuePair<BT_ST_Immobilientyp, string>>()
                {
                    new KeyValuePair<BT_ST_Immobilientyp, string>(BT_ST_Immobilientyp.Wohnung, "Wohnung"),
                    new KeyValuePair<BT_ST_Immobilientyp, string>(BT_ST_Immobilientyp.Einfamilienhaus, "Einfamilienhaus"),
                    new KeyValuePair<BT_ST_Immobilientyp, string>(BT_ST_Immobilientyp.Zweifamilienhaus, "Zweifamilienhaus"),
                    new KeyValuePair<BT_ST_Immobilientyp, string>(BT_ST_Immobilientyp.Mehrfamilienhaus, "Mehrfamilienhaus")
                };
            }
        }

        /// <summary>
        /// Liefert eine Liste von Wohnsituationen
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Wohnsituationen
        {
            // Reads WohnsituationListe once and turns its keys into strings, keeping the four
            // short texts and their order.
            get
            {
                // The local holds the single list built by this read. Reading the property again
                // would only build another identical list.
                var _wohnungsliste = WohnsituationListe;
                return _wohnungsliste.Select(
                    _paar => new BT_AuswahlEintrag<string>(_paar.Key.ToString(), _paar.Value)).ToList();
            }
        }

        /// <summary>
        /// Statische Liste der möglichen Gebäudewerte (Versicherungswertgrundlage)
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> GebaeudeWerte
        {
            // Two building-value bases, keyed by the ToString() text of BT_ST_Werteinheit values.
            // It is built directly with string keys; no typed version exists in this class.
            get
            {
                // Value 1914 is listed before the current value, so a control that preselects the
                // first entry starts with the 1914 basis.
                return new List<BT_AuswahlEintrag<string>>()
                {
                    new BT_AuswahlEintrag<string>(BT_ST_Werteinheit.Mark1914_21.ToString(), "Wert 1914"),
                    new BT_AuswahlEintrag<string>(BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20.ToString(), "Heutiger Wert")
                };
            }
        }
        #endregion

        #region Zahlweise
        /// <summary>
        /// Liefert die Liste der verwendeten Zahlungsweisen
        /// </summary>
        public static List<KeyValuePair<BT_ST_Zahlungsweise, string>> ZahlungsweiseListe
        {
            // Builds KeyValuePairs from ZahlungsweisenMitEnum with the same keys, texts and order,
            // so the five payment frequencies here always match the typed list.
            get
            {
                // Each read runs the projection again over a newly built ZahlungsweisenMitEnum, so
                // the pairs reflect its current definition.
                return
                    ZahlungsweisenMitEnum.Select(
                        item =>
                        new KeyValuePair<BT_ST_Zahlungsweise, string>(item.Schluessel, item.Wert)).ToList();
            }
        }


        /// <summary>
        /// Monatliche Zahlungsweise
        /// </summary>
        public static BT_AuswahlEintrag<BT_ST_Zahlungsweise> ZahlungsweiseMonatlich
        {
            // A new monthly entry on each read. ZahlungsweisenMitEnum, ZahlungsweisenMtlJahr and
            // ZahlungsweisenNurMtl all use it, so its text appears in every one of those lists.
            get
            {
                // Monatlich_8 is the key. String-keyed lists derived from it use its ToString()
                // text.
                return new BT_AuswahlEintrag<BT_ST_Zahlungsweise>(BT_ST_Zahlungsweise.Monatlich_8, "monatlich");
            }
        }

        /// <summary>
        /// Jährliche Zahlungsweise
        /// </summary>
        public static BT_AuswahlEintrag<BT_ST_Zahlungsweise> ZahlungsweiseJaehrlich
        {
            // A new yearly entry on each read, used by ZahlungsweisenMitEnum and
            // ZahlungsweisenMtlJahr in the same way as the monthly entry.
            get
            {
                // Jaehrlich_1 is the key. The display text is lower case, matching the other
                // frequency texts.
                return new BT_AuswahlEintrag<BT_ST_Zahlungsweise>(BT_ST_Zahlungsweise.Jaehrlich_1, "jährlich");
            }
        }


        /// <summary>
        /// Liefert die Liste der verwendeten Zahlungsweisen
        /// </summary>
        public static List<BT_AuswahlEintrag<BT_ST_Zahlungsweise>> ZahlungsweisenMitEnum
        {
            // Master list of payment frequencies, ordered monthly, quarterly, half-yearly, yearly,
            // single. This is by period and not by suffix (8, 4, 2, 1, 6). ZahlungsweiseListe,
            // Zahlungsweisen, Zahlweisen and ZahlungsweisenNichtEinmalig all derive from it.
            get
            {
                // The monthly and yearly entries come from their own properties, so their texts
                // are defined in one place only.
                return new List<BT_AuswahlEintrag<BT_ST_Zahlungsweise>>()
                {
                    ZahlungsweiseMonatlich,
                    new BT_AuswahlEintrag<BT_ST_Zahlungsweise>(BT_ST_Zahlungsweise.Vierteljaehrlich_4, "vierteljährlich"),
                    new BT_AuswahlEintrag<BT_ST_Zahlungsweise>(BT_ST_Zahlungsweise.Halbjaehrlich_2, "halbjährlich"),

                    ZahlungsweiseJaehrlich,
                    new BT_AuswahlEintrag<BT_ST_Zahlungsweise>(BT_ST_Zahlungsweise.Einmalig_6, "einmalig")
                };
            }
        }

        /// <summary>
        /// Liste der Zahlwege
        /// </summary>
        public static List<BT_AuswahlEintrag<BT_ST_Zahlungsart>> ZahlwegListe
        {
            // Payment-channel list with a single entry, direct debit. Zahlweg converts it to
            // string keys.
            get
            {
                // A new list is created on each call, so adding entries here automatically extends
                // Zahlweg.
                return new List<BT_AuswahlEintrag<BT_ST_Zahlungsart>>() { 
                    new BT_AuswahlEintrag<BT_ST_Zahlungsart>(BT_ST_Zahlungsart.Lastschrift_1, "Lastschrift")
                    };
            }
        }
        #endregion
        #region Bankkonten

        /// <summary>
        /// Gruppenvertragspartnerstatusliste
        /// </summary>
        public static List<BT_AuswahlEintrag<BT_ST_GruppenvertragspartnerStatus>> GruppenvertragspartnerStatusListe
        {
            // Two group-contract partner statuses: already a member and new member.
            // GruppenvertragspartnerStatus converts this list.
            get
            {
                // The surrounding parentheses do not change anything; the expression is just a new
                // two-entry list.
                return
                    (new List<BT_AuswahlEintrag<BT_ST_GruppenvertragspartnerStatus>>()
                         {
                             new BT_AuswahlEintrag<BT_ST_GruppenvertragspartnerStatus>(BT_ST_GruppenvertragspartnerStatus.BereitsMitglied_01, "Mitarbeiter/Mitglied"),
                             new BT_AuswahlEintrag<BT_ST_GruppenvertragspartnerStatus>(BT_ST_GruppenvertragspartnerStatus.NeuesMitglied_02, "neues Mitglied"),
                         });
            }
        }

        /// <summary>
        /// Erzeugt die Auswahlliste für Gruppenvertragspartnerstatus
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> GruppenvertragspartnerStatus
        {
            // String-keyed form of the group-contract status list, with two entries in the same
            // order.
            get
            {
                // The key is the ToString() text of BT_ST_GruppenvertragspartnerStatus, in the
                // same way as the other string-keyed lists.
                return GruppenvertragspartnerStatusListe.Select(
                    _eintrag => new BT_AuswahlEintrag<string>(_eintrag.Schluessel.ToString(), _eintrag.Wert)).ToList();
            }
        }

        /// <summary>
        /// Liste der Berechnungsgrundlagen (Einzel-/Gruppenversicherung)
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> VertragsstatusListeKV
        {
            // Unlike the other properties this is an iterator. Each enumeration produces two new
            // entries on demand. A caller that needs Count, indexing or repeated use should
            // materialize it, for example with ToList(), or each pass builds the entries again.
            get
            {
                // Einzel_0 is returned first, so it comes first in any control bound to this
                // sequence.
                yield return new BT_AuswahlEintrag<string>(BT_ST_Berechnungsgrundlage.Einzel_0.ToString(), "Einzelversicherung");
                // Second and last element. Enumeration ends after it.
                yield return new BT_AuswahlEintrag<string>(BT_ST_Berechnungsgrundlage.Gruppe_1.ToString(), "Gruppenversicherung");
            }
        }

        /// <summary>
        /// Zahlweg (Lastschrift...)
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Zahlweg
        {
            // Turns ZahlwegListe into string keys. With the current source this gives exactly one
            // entry, direct debit.
            get
            {
                // Schluessel.ToString() produces the key text and Wert is passed through
                // unchanged.
                return ZahlwegListe.Select(
                        _eintrag =>
                        new BT_AuswahlEintrag<string>(
                            _eintrag.Schluessel.ToString(),
                            _eintrag.Wert)).ToList();
            }
        }
        #endregion

        #region Auskunfteien
        /// <summary>
        /// liefert eine Liste der wirtschaftlich Berechtigten.
        /// VN = Versicherungsnehmer
        /// PP = andere natürliche Person
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> WirtschaftlichBerechtigtListe
        {
            // Keys are the literal strings VN and PP and do not come from an enumeration, so code
            // that evaluates the selection must compare against exactly these literals.
            get
            {
                // VN stands for the policyholder and PP for another natural person, as the summary
                // above states; the order puts the policyholder first.
                return new List<BT_AuswahlEintrag<string>>()
                {
                    new BT_AuswahlEintrag<string>("VN","Versicherungsnehmer"),
                    new BT_AuswahlEintrag<string>("PP","andere natürliche Person")
                };
            }
        }

        /// <summary>
        /// Erzeugt die Auswahlliste für die wirtschaftlich Berechtigten
        /// VN = Versicherungsnehmer
        /// PP = andere natürliche Person
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> WirtschaftlichBerechtigt
        {
            // Maps WirtschaftlichBerechtigtListe to new entry objects. The keys are already
            // strings, so ToString() gives the same text and the result has the same two key and
            // text pairs.
            get
            {
                // The keys in the source are non-null literals, so calling ToString() on them here
                // cannot hit a null.
                return WirtschaftlichBerechtigtListe.Select(
                    _eintrag => new BT_AuswahlEintrag<string>(_eintrag.Schluessel.ToString(),_eintrag.Wert)).ToList();
            }
        }

        #endregion

        #region Kenntnisnahme der Datenschutzerklärung
        /// <summary>
        /// liefert eine Liste der verschiedenen Ausweistypen
        /// </summary>
        public static List<BT_AuswahlEintrag<BT_ST_Ausweistyp>> AusweisTypListe
        {
            // Two identification types, identity card and passport, keyed by BT_ST_Ausweistyp
            // values. AusweisTyp converts this list.
            get
            {
                List<BT_AuswahlEintrag<BT_ST_Ausweistyp>> liste = new List<BT_AuswahlEintrag<BT_ST_Ausweistyp>>()
                                                                      {
                                                                          new BT_AuswahlEintrag<BT_ST_Ausweistyp>(BT_ST_Ausweistyp.Personalausweis_1, "Personalausweis"),
                                                                          new BT_AuswahlEintrag<BT_ST_Ausweistyp>(BT_ST_Ausweistyp.Reisepass_2, "Reisepass")
                                                                      };
                return liste;
            }
        }

        /// <summary>
        /// liefert eine Liste der Arten der Kenntnisnahme
        /// </summary>
        public static List<BT_AuswahlEintrag<BT_ST_DatenschutzerklaerungKenntnisnahme>> KenntnisnahmeListe
        {
            // Two ways of taking note of the privacy statement: handing over and inspection. These
            // keys have no numeric suffix, unlike most others in this class.
            get
            {
                // The display text for Einsicht is the noun Einsichtnahme, so the key name and the
                // shown text differ.
                List<BT_AuswahlEintrag<BT_ST_DatenschutzerklaerungKenntnisnahme>> liste = new List<BT_AuswahlEintrag<BT_ST_DatenschutzerklaerungKenntnisnahme>>()
                {
                    new BT_AuswahlEintrag<BT_ST_DatenschutzerklaerungKenntnisnahme>(BT_ST_DatenschutzerklaerungKenntnisnahme.Aushaendigung, "Aushändigung"),
                    new BT_AuswahlEintrag<BT_ST_DatenschutzerklaerungKenntnisnahme>(BT_ST_DatenschutzerklaerungKenntnisnahme.Einsicht, "Einsichtnahme")
                };
                return liste;
            }
        }
        /// <summary>
        /// Erzeugt die Auswahlliste für Kenntnisnahme
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Kenntnisnahme
        {
            // String-keyed form of KenntnisnahmeListe: two entries, keys from ToString().
            get
            {
                return KenntnisnahmeListe.Select(
                    _eintrag => new BT_AuswahlEintrag<string>(_eintrag.Schluessel.ToString(), _eintrag.Wert)).ToList();
            }
        }
        /// <summary>
        /// Erzeugt die Auswahlliste für Ausweistypen
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> AusweisTyp
        {
            // String-keyed form of AusweisTypListe with two entries. The local named
            // _wohnungsliste holds the identification-type list.
            get
            {
                // The list is read once into a local and then projected; reading the property
                // again would just build another identical list.
                var _wohnungsliste = AusweisTypListe;
                return _wohnungsliste.Select(
                    _eintrag => new BT_AuswahlEintrag<string>(_eintrag.Schluessel.ToString(), _eintrag.Wert)).ToList();
            }
        }
        #endregion

        /// <summary>
        /// Liefert eine Liste von Zahlungsweisen
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Zahlungsweisen
        {
            // Five string-keyed payment frequencies in the order of ZahlungsweisenMitEnum:
            // monthly, quarterly, half-yearly, yearly, single.
            get
            {
                // One read of the master list. Each read of ZahlungsweisenMitEnum builds new
                // entries, including new monthly and yearly entries.
                var zahlungsweisen = ZahlungsweisenMitEnum;
                return zahlungsweisen.Select(
                    _eintrag => new BT_AuswahlEintrag<string>(_eintrag.Schluessel.ToString(), _eintrag.Wert)).
                    ToList();
            }
        }

        /// <summary>
        /// Liefert eine Liste von Zahlungsweisen
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Zahlweisen
        {
            // Gives the same keys, texts and order as Zahlungsweisen, but reaches them through the
            // KeyValuePair list ZahlungsweiseListe, which adds one more conversion step.
            get
            {
                // Key.ToString() is applied to the typed frequency from the pair, so the key
                // strings match those of Zahlungsweisen exactly.
                return ZahlungsweiseListe.Select(
                    _paar => new BT_AuswahlEintrag<string>(_paar.Key.ToString(), _paar.Value.ToString())).ToList();
            }
        }

        /// <summary>
        /// Liefert eine Liste von Monatlichen/Jährlichen Zahlungsweisen
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ZahlungsweisenMtlJahr
        {
            // Only monthly and yearly, in that order. The entries come from ZahlungsweiseMonatlich
            // and ZahlungsweiseJaehrlich, so their texts match the full list.
            get
            {
                // A temporary typed list is built only so that the same ToString() conversion as
                // in the other payment lists can be applied.
                return new List<BT_AuswahlEintrag<BT_ST_Zahlungsweise>>() {
                    ZahlungsweiseMonatlich,
                    ZahlungsweiseJaehrlich}
                    .Select(
                    _paar => new BT_AuswahlEintrag<string>(_paar.Schluessel.ToString(), _paar.Wert)).ToList();
            }
        }

        /// <summary>
        /// Liefert eine Liste von monatlichen Zahlungsweisen
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ZahlungsweisenNurMtl
        {
            // Single-entry list with monthly only, for cases where no other frequency may be
            // chosen.
            get
            {
                // Uses ZahlungsweiseMonatlich, so key and text are identical to the monthly entry
                // in every other payment list.
                return new List<BT_AuswahlEintrag<BT_ST_Zahlungsweise>>() {
                    ZahlungsweiseMonatlich}
                    .Select(
                    _paar => new BT_AuswahlEintrag<string>(_paar.Schluessel.ToString(), _paar.Wert)).ToList();
            }
        }
        /// <summary>
        /// Liefert eine Liste von Zahlungsweisen außer einmalig
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ZahlungsweisenNichtEinmalig
        {
            // Removes only the single-payment entry from the master list. The result has four
            // entries, monthly, quarterly, half-yearly and yearly, in that order.
            get
            {
                // The filter compares the typed key Einmalig_6 before the conversion, so it stays
                // correct whatever the key's string form is.
                return ZahlungsweisenMitEnum.Where(
                    _paar => _paar.Schluessel != BT_ST_Zahlungsweise.Einmalig_6).Select(
                    _paar => new BT_AuswahlEintrag<string>(_paar.Schluessel.ToString(), _paar.Wert)).ToList();
            }
        }

        /// <summary>
        /// Statische Liste der möglichen Krankenkassen
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> KrankenkassenListe
        {
            // Turns the plain name list into selection entries that use each name as both key and
            // text. The selected value is therefore the name itself, and renaming an entry changes
            // the stored key.
            get
            {
                // ToString() on each name gives the same text, so key and display text are always
                // equal. The order follows Krankenkassen.
                return
                    Krankenkassen.Select(
                    _paar => new BT_AuswahlEintrag<string>(_paar.ToString(), _paar.ToString())).ToList();
            }
        }

        /// <summary>
        /// Erstellt eine Zahlenliste Auswahlliste
        /// </summary>
        public static List<BT_AuswahlEintrag<int?>> GetZahlenListe(int _start,int _ende)
        {
            // Builds one entry per integer from _start to _ende, both included. Example:
            // GetZahlenListe(1, 3) gives keys 1, 2, 3 with texts "1", "2", "3". If _start is
            // greater than _ende the loop never runs and an empty list is returned.
            List<BT_AuswahlEintrag<int?>> liste = new List<BT_AuswahlEintrag<int?>>();
            // The condition uses <=, so the end value is included and the list holds _ende -
            // _start + 1 entries whenever _start <= _ende.
            for (int i = _start; i <= _ende; i++)
            {
                // The key is stored as int? but is never null here. Its text is the integer's
                // ToString() output.
                liste.Add(new BT_AuswahlEintrag<int?>(i, i.ToString()));
            }
            return liste;
        }

        /// <summary>
        /// Statische Liste der Krankenkassen
        /// </summary>
        public static List<string> Krankenkassen
        {
            // Plain list of health insurer names with no keys. KrankenkassenListe turns it into
            // selection entries. A new list is built on each read, in the written, mostly
            // alphabetical order.
            get
            {
                // Each string serves as both identifier and display text, so spelling, punctuation
                // and spacing must match any value already stored elsewhere.
                var _tmp = new List<string>()
                            {
                                "actimonda krankenkasse",
                                "AOK - Die Gesundheitskasse für Niedersachsen",
                                "AOK - Die Gesundheitskasse in Hessen",
                                "AOK Baden-Württemberg",
                                "AOK Bayern - Die Gesundheitskasse",
                                "AOK Bremen / Bremerhaven",
                                "AOK Nordost - Die Gesundheitskasse",
                                "AOK NordWest - Die Gesundheitskasse",
                                "AOK PLUS - Die Gesundheitskasse für Sachsen und Thüringen",
                                "AOK Rheinland/Hamburg - Die Gesundheitskasse",
                                "AOK Rheinland-Pfalz/Saarland-Die Gesundheitskasse",
                                "AOK Sachsen-Anhalt - Die Gesundheitskasse",
                                "atlas BKK ahlmann",
                                "Audi BKK",
                                "BAHN-BKK",
                                "BARMER GEK",
                                "Bertelsmann BKK",
                                "BIG direkt gesund",
                                "BKK 24",
                                "BKK A.T.U",
                                "BKK Achenbach Buschhütten",
                                "BKK advita",
                                "BKK Aesculap",
                                "BKK Akzo Nobel -Bayern-",
                                "BKK B. Braun Melsungen AG",
                                "BKK Basell",
                                "BKK Beiersdorf AG",
                                "BKK BJB",
                                "BKK BPW Bergische Achsen KG Wiehl",
                                "BKK Braun-Gillette",
                                "BKK DEMAG KRAUSS-MAFFEI",
                                "BKK der G. M. PFAFF AG",
                                "BKK der MTU Friedrichshafen GmbH",
                                "BKK der Thüringer Energieversorgung",
                                "BKK Deutsche Bank AG",
                                "BKK Diakonie",
                                "BKK ESSANELLE",
                                "BKK EUREGIO",
                                "BKK EWE",
                                "BKK exklusiv",
                                "BKK Faber-Castell & Partner",
                                "BKK firmus",
                                "BKK Freudenberg",
                                "BKK G+V",
                                "BKK Gildemeister Seidensticker",
                                "BKK GRILLO-WERKE AG",
                                "BKK Groz-Beckert",
                                "BKK Heimbach",
                                "BKK HENSCHEL Plus",
                                "BKK Herford Minden Ravensberg",
                                "BKK Herkules",
                                "BKK IHV",
                                "BKK KARL MAYER",
                                "BKK Kassana",
                                "BKK KBA",
                                "BKK KEVAG KOBLENZ",
                                "BKK Krones",
                                "BKK Linde",
                                "BKK MAHLE",
                                "BKK MEDICUS",
                                "BKK Melitta Plus",
                                "BKK MEM",
                                "BKK MERCK",
                                "BKK Miele",
                                "BKK MOBIL OIL",
                                "BKK Pfalz",
                                "BKK PHOENIX",
                                "BKK PricewaterhouseCoopers",
                                "BKK Publik - Partner der BKK Salzgitter",
                                "BKK Rieker.Ricosta.Weisser",
                                "BKK RWE",
                                "BKK Salzgitter",
                                "BKK Scheufelen",
                                "BKK Schleswig-Holstein",
                                "BKK Schwarzwald-Baar-Heuberg",
                                "BKK STADT AUGSBURG",
                                "BKK Technoform",
                                "BKK Textilgruppe Hof",
                                "BKK VDN",
                                "BKK VerbundPlus",
                                "BKK Verkehrsbau Union (VBU)",
                                "BKK VICTORIA - D.A.S.",
                                "BKK VITAL",
                                "BKK vor Ort",
                                "BKK Voralb HELLER*LEUZE*TRAUB",
                                "BKK Werra-Meissner",
                                "BKK Wieland-Werke",
                                "BKK Wirtschaft & Finanzen",
                                "BKK Würth",
                                "BKK ZF & Partner",
                                "BKK_DürkoppAdler",
                                "BMW BKK",
                                "Bosch BKK",
                                "Brandenburgische BKK",
                                "Continentale Betriebskrankenkasse",
                                "Daimler BKK",
                                "DAK-Gesundheit",
                                "Debeka BKK",
                                "Deutsche BKK",
                                "DIE BERGISCHE KRANKENKASSE",
                                "Die Schwenninger Betriebskrankenkasse",
                                "E.ON BKK",
                                "energie-BKK",
                                "Ernst & Young BKK",
                                "ESSO BKK",
                                "Hanseatische Krankenkasse",
                                "HEAG BKK",
                                "Heimat Krankenkasse",
                                "hkk Erste Gesundheit",
                                "HypoVereinsbank BKK",
                                "IKK Brandenburg und Berlin",
                                "IKK classic",
                                "IKK gesund plus",
                                "IKK Nord",
                                "IKK Südwest",
                                "Kaufmännische Krankenkasse - KKH",
                                "Knappschaft",
                                "mhplus Betriebskrankenkasse",
                                "Novitas BKK",
                                "pronova BKK",
                                "R+V BKK",
                                "Salus BKK - Die Gutfühlversicherung",
                                "SECURVITA BKK",
                                "Shell BKK/LIFE",
                                "SIEMAG BKK",
                                "Siemens-Betriebskrankenkasse (SBK)",
                                "SKD BKK",
                                "Sozialversicherung für Landwirtschaft, Forsten und Gartenbau (SVLFG)",
                                "Südzucker-BKK",
                                "Techniker Krankenkasse",
                                "TUI BKK",
                                "Vaillant BKK",
                                "Vereinigte BKK",
                                "WMF BKK"
                            };
                return _tmp;
            }
        }

        /// <summary>
        /// Liefert eine Liste der Monate
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> MonatsListe
        {
            // Twelve string-keyed month entries from January to December, derived from
            // MonatEnumStringPaare. MonatText searches this list.
            get
            {
                // Takes the twelve pairs in calendar order. Each read builds them again.
                var monate = MonatEnumStringPaare;
                // The key becomes the ToString() text of the month value, and that is the form
                // MonatText compares against.
                return
                    monate.Select(
                        _paar =>
                        new BT_AuswahlEintrag<string>(_paar.Key.ToString(), _paar.Value)).ToList();
            }
        }

        /// <summary>
        /// Liefert eine Liste der Monats-Enumwerte mit ihrem Text
        /// </summary>
        public static List<KeyValuePair<BT_ST_Monat, string>> MonatEnumStringPaare
        {
            // Twelve month values with their German names in calendar order. MonatsListe derives
            // from this list, and MonatText does so indirectly.
            get
            {
                // Each month appears exactly once, so a lookup by key finds at most one entry.
                var monate = new List<KeyValuePair<BT_ST_Monat, string>>()
                {
                    new KeyValuePair<BT_ST_Monat, string>(BT_ST_Monat.Januar_01, "Januar"),
                    new KeyValuePair<BT_ST_Monat, string>(BT_ST_Monat.Februar_02, "Februar"),
                    new KeyValuePair<BT_ST_Monat, string>(BT_ST_Monat.Maerz_03, "März"),
                    new KeyValuePair<BT_ST_Monat, string>(BT_ST_Monat.April_04, "April"),
                    new KeyValuePair<BT_ST_Monat, string>(BT_ST_Monat.Mai_05, "Mai"),
                    new KeyValuePair<BT_ST_Monat, string>(BT_ST_Monat.Juni_06, "Juni"),
                    new KeyValuePair<BT_ST_Monat, string>(BT_ST_Monat.Juli_07, "Juli"),
                    new KeyValuePair<BT_ST_Monat, string>(BT_ST_Monat.August_08, "August"),
                    new KeyValuePair<BT_ST_Monat, string>(BT_ST_Monat.September_09, "September"),
                    new KeyValuePair<BT_ST_Monat, string>(BT_ST_Monat.Oktober_10, "Oktober"),
                    new KeyValuePair<BT_ST_Monat, string>(BT_ST_Monat.November_11, "November"),
                    new KeyValuePair<BT_ST_Monat, string>(BT_ST_Monat.Dezember_12, "Dezember"),
                };
                return monate;
            }
        }

        /// <summary>
        /// Liefert den ganze Monat als Text
        /// </summary>
        /// <param name="_monatEnum">Monat in der Enum-Schreibweise</param>
        public static string MonatText(BT_ST_Monat _monatEnum)
        {
            // Finds the month name by comparing strings: the argument is turned into text with
            // ToString() in the same way as the keys in MonatsListe. Each call builds the month
            // list again. Example: Maerz_03 matches the key built from the same value and returns
            // "März".
            var monat = MonatsListe.Where(_mon => _mon.Schluessel == _monatEnum.ToString());
            // Requires exactly one match. A value that is not among the twelve months gives zero
            // matches, and the method returns null.
            if (monat.Count() == 1)
            {
                // Returns the German display text of the single matching entry.
                return monat.First().Wert;
            }
            // Null is the result for any month value that is not in the list, so callers must
            // check for it before using the text.
            return null;
        }

        /// <summary>
        /// Liefert eine Liste der Branchenoberbegriffe
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> BranchenOberbegriffe
        {
            // Sixteen top-level industry categories, 0100 to 1500 in steps of 100, plus 9900.
            // Unlike the BT_ST_ lists, each key is built from the member's Wert via ToString() and
            // not from the member itself. The BranchenNNxx properties below hold entries whose
            // suffixes share the same leading two digits.
            get
            {
                // New list on each read. The order follows the suffixes, with the catch-all
                // category last.
                return new List<BT_AuswahlEintrag<string>>()
                       {
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.AgrarRohstoffgewinnung_0100.Wert.ToString(),"Agrar/Rohstoffgewinnung"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.NaturstoffeChemieKonsumgueterproduktion_0200.Wert.ToString(),"Naturstoffe/Chemie/Konsumgüterproduktion"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.MetallMaschinenbau_0300.Wert.ToString(),"Metall/Maschinenbau"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.HandelAuchKFZ_0400.Wert.ToString(),"Handel (auch KFZ)"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.BauHandwerkKFZ_0500.Wert.ToString(),"Bau/Handwerk/KFZ"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.FreieBerufe_0600.Wert.ToString(),"Freie Berufe"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.BankKreditgewerbeUnd_0700.Wert.ToString(), "Bank-/Kreditgewerbe und damit verbundene Dienstleistungen"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.VersicherungsgewerbeUnd_0800.Wert.ToString(), "Versicherungsgewerbe und damit verbundene Dienstleistungen"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Gastgewerbe_0900.Wert.ToString(),"Gastgewerbe"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.ITTelekommunikation_1000.Wert.ToString(),"IT/Telekommunikation/Nachrichtenübermittlung"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.VerkehrTransportTouristik_1100.Wert.ToString(),"Verkehr/Transport/Touristik"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.MedienKulturSport_1200.Wert.ToString(),"Medien/Kultur/Sport"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.GesundheitBildungSozialwesen_1300.Wert.ToString(), "Gesundheit/Bildung/Sozialwesen"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.OeffentlSektorOrganisationen_1400.Wert.ToString(), "öffentl. Sektor/Organisationen ohne Erwerbscharakter"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.SonstigeDienstleistungen_1500.Wert.ToString(),"Sonstige Dienstleistungen"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Sonstige_9900.Wert.ToString(),"Sonstige Branche")
                       };
            }
        }

        /// <summary>
        /// Branchenliste für Auswahl im Combobox
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Branchen01xx
        {
            // Five sub-industries with suffixes 0101 to 0105, belonging to top-level 0100. The
            // keys are built from Wert.ToString(), like the top-level list.
            get
            {
                return new List<BT_AuswahlEintrag<string>>()
                       {
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Bergbau_0101.Wert.ToString(),"Bergbau"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Recycling_0102.Wert.ToString(),"Recycling"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.FischereiFischzucht_0103.Wert.ToString(),"Fischerei, Fischzucht"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Gartenbau_0104.Wert.ToString(),"Gartenbau"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.LandUndForstwirtschaft_0105.Wert.ToString(),"Land- und Forstwirtschaft")
                       };
            }
        }

        /// <summary>
        /// Branchenliste für Auswahl im Combobox
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Branchen02xx
        {
            // Five sub-industries with suffixes 0201 to 0205, belonging to top-level 0200.
            get
            {
                return new List<BT_AuswahlEintrag<string>>()
                       {
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.ChemischeIndustrie_0201.Wert.ToString(),"Chemische Industrie"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Pharmaindustrie_0202.Wert.ToString(),"Pharmaindustrie"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Konsumgueterproduktion_0203.Wert.ToString(),"Konsumgüterproduktion"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Baustoffindustrie_0204.Wert.ToString(),"Baustoffindustrie"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Nahrungsmittelproduktion_0205.Wert.ToString(),"Nahrungsmittelproduktion")
                       };
            }
        }

        /// <summary>
        /// Branchenliste für Auswahl im Combobox
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Branchen03xx
        {
            // Six sub-industries with suffixes 0301 to 0306, belonging to top-level 0300.
            get
            {
                return new List<BT_AuswahlEintrag<string>>()
                       {
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Automobilindustrie_0301.Wert.ToString(),"Automobilindustrie"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Stahlindustrie_0302.Wert.ToString(),"Stahlindustrie"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Elektrotechnik_0303.Wert.ToString(),"Elektrotechnik"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Maschinenbau_0304.Wert.ToString(),"Maschinenbau"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Metallbau_0305.Wert.ToString(),"Metallbau"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Baumaschinenindustrie_0306.Wert.ToString(),"Baumaschinenindustrie")
                       };
            }
        }

        /// <summary>
        /// Branchenliste für Auswahl im Combobox
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Branchen04xx
        {
            // Six sub-industries with suffixes 0401 to 0406, belonging to top-level 0400.
            get
            {
                return new List<BT_AuswahlEintrag<string>>()
                       {
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Apotheken_0401.Wert.ToString(),"Apotheken"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Einzelhandel_0402.Wert.ToString(),"Einzelhandel"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Grosshandel_0403.Wert.ToString(),"Großhandel"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Handelsvermittlung_0404.Wert.ToString(),"Handelsvermittlung"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.KfzHandel_0405.Wert.ToString(),"Kfz-Handel"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Baustoffhandel_0406.Wert.ToString(),"Baustoffhandel")
                       };
            }
        }

        /// <summary>
        /// Branchenliste für Auswahl im Combobox
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Branchen05xx
        {
            // Ten sub-industries with suffixes 0501 to 0510, belonging to top-level 0500. The
            // displayed texts are longer than the member names, for example the electrical
            // installation trade.
            get
            {
                return new List<BT_AuswahlEintrag<string>>()
                       {
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Bauindustrie_0501.Wert.ToString(),"Bauindustrie"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Elektroinstallations_0502.Wert.ToString(),"Elektroinstallations-Handwerk"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.FliesenlegerHandwerk_0503.Wert.ToString(),"Fliesenleger-Handwerk"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.MalerHandwerk_0504.Wert.ToString(),"Maler-Handwerk"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.RaumausstatterHandwerk_0505.Wert.ToString(),"Raumausstatter-Handwerk"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.SchlosserHandwerk_0506.Wert.ToString(),"Schlosser-Handwerk"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.SHKBetrieb_0507.Wert.ToString(),"SHK-Betrieb"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.TischlerHandwerk_0508.Wert.ToString(),"Tischler-Handwerk"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.KfzHandwerk_0509.Wert.ToString(),"Kfz-Handwerk"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.BaumaschinenVermietungVerkauf_0510.Wert.ToString(),"Baumaschinen Vermietung/Verkauf")
                       };
            }
        }

        /// <summary>
        /// Branchenliste für Auswahl im Combobox
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Branchen06xx
        {
            // Twenty sub-industries with suffixes 0601 to 0620, belonging to top-level 0600. This
            // is the longest of the BranchenNNxx lists.
            get
            {
                return new List<BT_AuswahlEintrag<string>>()
                       {
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.ArchitektenArchitekturbuero_0601.Wert.ToString(),"Architekten/Architekturbüro"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.AerzteUndSonstigeHeilberufe_0602.Wert.ToString(),"Ärzte und sonstige Heilberufe/Arztpraxen"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Bauingenieure_0603.Wert.ToString(),"Bauingenieure"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.FahrlehrerFahrschulen_0604.Wert.ToString(),"Fahrlehrer/Fahrschulen"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.GartenUndLandschaftsarchitekten_0605.Wert.ToString(),"Garten- und Landschaftsarchitekten"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.IngenieurbueroMitAmtlich_0606.Wert.ToString(),"Ingenieurbüro mit amtlich bestellten Ingenieuren"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Ingenieure_0607.Wert.ToString(),"Ingenieure"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Innenarchitekten_0608.Wert.ToString(),"Innenarchitekten"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Krankengymnastiker_0609.Wert.ToString(),"Krankengymnastiker"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.NotareNotariat_0610.Wert.ToString(),"Notare/Notariat"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Paedagogen_0611.Wert.ToString(),"Pädagogen"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.RechtsanwaelteRechtsanwaltkanzleien_0612.Wert.ToString(),"Rechtsanwälte/Rechtsanwaltskanzleien"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Rechtsberater_0613.Wert.ToString(),"Rechtsberater"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Richter_0614.Wert.ToString(),"Richter"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Sachverstaendigen_0615.Wert.ToString(),"Sachverständige"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Steuerberater_0616.Wert.ToString(),"Steuerberater"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Tiermediziner_0617.Wert.ToString(),"Tiermediziner"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.UnternehmensberaterMtgl_0618.Wert.ToString(),"Unternehmensberater"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Wirtschaftspruefer_0619.Wert.ToString(),"Wirtschaftsprüfer"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Zahnaerzte_0620.Wert.ToString(),"Zahnärzte")
                       };
            }
        }

        /// <summary>
        /// Branchenliste für Auswahl im Combobox
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Branchen07xx
        {
            // Twelve sub-industries with suffixes 0701 to 0712. Suffixes 0703 and 0704 are both
            // building societies and differ only in public or non-public status, which the display
            // text shows.
            get
            {
                return new List<BT_AuswahlEintrag<string>>()
                       {
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Banken_0701.Wert.ToString(),"Banken"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Baufinanzierungsberatung_0702.Wert.ToString(),"Baufinanzierungsberatung"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.BausparkassenNichtOefftl_0703.Wert.ToString(),"Bausparkassen (nicht öfftl. rechtl.)"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.BausparkassenOefftl_0704.Wert.ToString(),"Bausparkassen (öfftl. rechtliche)"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Finanzberatung_0705.Wert.ToString(),"Finanzberatung"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Investmentgesellschaften_0706.Wert.ToString(),"Investmentgesellschaften"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Kreditinstitute_0707.Wert.ToString(),"Kreditinstitute"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.OeffentlicheFinanzdienstleistungsunternehmen_0708.Wert.ToString(),"Öffentliche Finanzdienstleistungsunternehmen"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Sparkassen_0709.Wert.ToString(),"Sparkassen"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Vertriebsorganisationen_0710.Wert.ToString(),"Vertriebsorganisationen von Banken/(Bau-)Sparkassen/Kreditinstituten"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.AngeschlosseneUnternehmen_0711.Wert.ToString(),"angeschlossene Unternehmen von Kreditinstituten, Bausparkassen und deren Vertriebsorganisationen"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.MaklerVonFinanzdienstleistungen_0712.Wert.ToString(),"Makler von Finanzdienstleistungen")
                       };
            }
        }

        /// <summary>
        /// Branchenliste für Auswahl im Combobox
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Branchen08xx
        {
            // Seven sub-industries with suffixes 0801 to 0807. Entries 0801 and 0802 share a
            // member name stem and are told apart by suffix and text (public or not).
            get
            {
                return new List<BT_AuswahlEintrag<string>>()
                       {
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Versicherungsgesellschaften_0801.Wert.ToString(),"Versicherungsgesellschaften (nicht öfftl. rechtl.)"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Versicherungsgesellschaften_0802.Wert.ToString(),"Versicherungsgesellschaften (öfftl. rechtliche)"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.KrankenUndErsatzkassen_0803.Wert.ToString(),"Kranken- und Ersatzkassen"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.AngeschlosseneUnternehmen_0804.Wert.ToString(),"angeschlossene Unternehmen von Versicherungsunternehmen und deren Vertriebsorganisationen"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Vertriebsorganisationen_0805.Wert.ToString(),"Vertriebsorganisationen von Versicherungen"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Versicherungsagentur_0806.Wert.ToString(),"Versicherungsagentur (hauptberufliche)"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Versicherungsmakler_0807.Wert.ToString(),"Versicherungsmakler")
                       };
            }
        }

        /// <summary>
        /// Branchenliste für Auswahl im Combobox
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Branchen09xx
        {
            // Two sub-industries, gastronomy and hotel, with suffixes 0901 and 0902.
            get
            {
                return new List<BT_AuswahlEintrag<string>>()
                       {
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Gastronomie_0901.Wert.ToString(),"Gastronomie"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Hotel_0902.Wert.ToString(),"Hotel")
                       };
            }
        }

        /// <summary>
        /// Branchenliste für Auswahl im Combobox
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Branchen10xx
        {
            // Three sub-industries with suffixes 1001 to 1003, covering IT, telecommunications and
            // message transmission.
            get
            {
                return new List<BT_AuswahlEintrag<string>>()
                       {
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.ITDatenverarbeitung_1001.Wert.ToString(),"IT/Datenverarbeitung"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Telekommunikation_1002.Wert.ToString(),"Telekommunikation"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Nachrichtenuebermittlung_1003.Wert.ToString(),"Nachrichtenübermittlung")
                       };
            }
        }

        /// <summary>
        /// Branchenliste für Auswahl im Combobox
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Branchen11xx
        {
            // Eleven sub-industries with suffixes 1101 to 1111. The pairs 1102/1103 and 1104/1105
            // share a member name stem and differ only as municipal or private, as the texts show.
            get
            {
                return new List<BT_AuswahlEintrag<string>>()
                       {
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Logistik_1101.Wert.ToString(),"Logistik"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.OeffentlicherPersonenverkehr_1102.Wert.ToString(),"Öffentlicher Personenverkehr - städtisch"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.OeffentlicherPersonenverkehr_1103.Wert.ToString(),"Öffentlicher Personenverkehr - privat"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.VerkehrsbetriebeOefftl_1104.Wert.ToString(),"Verkehrsbetriebe (öfftl. Linienverkehr) - städtisch"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.VerkehrsbetriebeOefftl_1105.Wert.ToString(),"Verkehrsbetriebe (öfftl. Linienverkehr) - privat"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Touristik_1106.Wert.ToString(),"Touristik"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.SpeditionFrachtfuehrer_1107.Wert.ToString(),"Spedition/Frachtführer"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Selbstfahrervermietunternehmen_1108.Wert.ToString(),"Selbstfahrervermietunternehmen"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Werttransporte_1109.Wert.ToString(),"Werttransporte"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Bahn_1110.Wert.ToString(),"Bahn"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Post_1111.Wert.ToString(),"Post")
                       };
            }
        }

        /// <summary>
        /// Branchenliste für Auswahl im Combobox
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Branchen12xx
        {
            // Four sub-industries with suffixes 1201 to 1204: media, culture, sport and
            // publishing.
            get
            {
                return new List<BT_AuswahlEintrag<string>>()
                       {
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Medien_1201.Wert.ToString(),"Medien"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.KulturUnterhaltung_1202.Wert.ToString(),"Kultur/Unterhaltung"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Sport_1203.Wert.ToString(),"Sport"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.VerlagswesenDruck_1204.Wert.ToString(),"Verlagswesen/Druck")
                       };
            }
        }

        /// <summary>
        /// Branchenliste für Auswahl im Combobox
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Branchen13xx
        {
            // Eleven sub-industries: 1301 to 1309, then 1398 and 1399 as the other-education and
            // other-health entries, so the suffixes are not continuous.
            get
            {
                return new List<BT_AuswahlEintrag<string>>()
                       {
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.ErsatzschulenPrivat_1301.Wert.ToString(),"Ersatzschulen (privat)"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.WissenschaftForschung_1302.Wert.ToString(),"Wissenschaft, Forschung, Entwicklung"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Veterinaerwesen_1303.Wert.ToString(),"Veterinärwesen"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.KrankenhaeuserPrivat_1304.Wert.ToString(),"Krankenhäuser (privat)"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Sozialwesen_1305.Wert.ToString(),"Sozialwesen"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.KrankenhaeuserOefftl_1306.Wert.ToString(),"Krankenhäuser (öfftl.)"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.RehaeinrichtungenVorsorgeeinrichtungen_1307.Wert.ToString(),"Rehaeinrichtungen, Vorsorgeeinrichtungen, Kurkliniken (privat)"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Pflegeheime_1308.Wert.ToString(),"Pflegeheime"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Dentallabore_1309.Wert.ToString(),"Dentallabore"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.AndereBildung_1398.Wert.ToString(),"andere - Bildung"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.AndereGesundheit_1399.Wert.ToString(),"andere - Gesundheit")
                       };
            }
        }

        /// <summary>
        /// Branchenliste für Auswahl im Combobox
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Branchen14xx
        {
            // Twelve sub-industries with suffixes 1401 to 1412, covering public bodies, utilities,
            // associations and emergency services.
            get
            {
                return new List<BT_AuswahlEintrag<string>>()
                       {
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.StadtGemeindeKreisverwaltungen_1401.Wert.ToString(),"Stadt-, Gemeinde-, Kreisverwaltungen"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.SonstigeOrganisationen_1402.Wert.ToString(),"sonstige Organisationen und Körperschaften des öfftl. Rechts"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.EnergieWasserversorgung_1403.Wert.ToString(),"Energie-, Wasserversorgung"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Entsorgung_1404.Wert.ToString(),"Entsorgung"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.GrundstuecksWohungswesen_1405.Wert.ToString(),"Grundstücks-/Wohnungswesen"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Wohnungsbauunternehmen50_1406.Wert.ToString(),"Wohnungsbauunternehmen"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.KirchlicheMildtaetige_1407.Wert.ToString(),"Kirchliche, mildtätige, gemeinnützige Einrichtung"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Gewerkschaften_1408.Wert.ToString(),"Gewerkschaften"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Verbraucherschutzorganisationen_1409.Wert.ToString(),"Verbraucherschutzorganisationen"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.VerbaendeVereine_1410.Wert.ToString(),"Verbände/Vereine"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.BotschaftenUndKonsulate_1411.Wert.ToString(),"Botschaften und Konsulate"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.PolizeiFeuerwehrBundeswehrTHW_1412.Wert.ToString(),"Polizei, Feuerwehr, Bundeswehr, THW")
                       };
            }
        }

        /// <summary>
        /// Branchenliste für Auswahl im Combobox
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Branchen15xx
        {
            // Four sub-industries with suffixes 1501 to 1504: real estate brokerage and
            // management, leasing and security.
            get
            {
                return new List<BT_AuswahlEintrag<string>>()
                       {
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Immobilienvermittlung_1501.Wert.ToString(),"Immobilienvermittlung"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Immobilienverwaltung_1502.Wert.ToString(),"Immobilienverwaltung"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Leasingunternehmen_1503.Wert.ToString(),"Leasingunternehmen"),
                           new BT_AuswahlEintrag<string>(BT_EnumBerufsBrancheBasis.Sicherheitsgewerbe_1504.Wert.ToString(),"Sicherheitsgewerbe")

                       };
            }
        }
        #region Partner-Kommunikation

        /// <summary>
        /// Erzeugt die Auswahlliste für Kommunikationstype des Telefons
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Telefonnummertyp(BT_Partner _partner)
        {
            // Builds the string-keyed phone-type list from TelefonnummertypListe. The result has
            // the same length and order, so it depends on the partner in the same way.
            var _liste = new List<BT_AuswahlEintrag<string>>();
            // The partner is passed through unchanged. Only the private-versus-other distinction
            // below affects the result.
            foreach (var _eintrag in TelefonnummertypListe(_partner))
            {
                // The key is the ToString() text of the communication type; the text comes from
                // the typed list.
                _liste.Add(new BT_AuswahlEintrag<string>(_eintrag.Schluessel.ToString(), _eintrag.Wert));
            }
            return _liste;
        }
        /// <summary>
        /// Business and mobile are always offered. Private is added only for a BT_Person and goes
        /// between them. Example: a person gets Geschäft, Privat, Mobil, and any other partner gets
        /// Geschäft, Mobil.
        /// </summary>
        private static List<BT_AuswahlEintrag<BT_ST_Kommunikationstyp>> TelefonnummertypListe(BT_Partner _partner)
        {
            var _liste = new List<BT_AuswahlEintrag<BT_ST_Kommunikationstyp>>();
            _liste.Add(new BT_AuswahlEintrag<BT_ST_Kommunikationstyp>(BT_ST_Kommunikationstyp.TelefonnummerGeschaeftlich_20, "Geschäft"));
            // A type test with is, which is false for null, so a null partner gets the two-entry
            // list without an exception.
            if (_partner is BT_Person)
            {
                _liste.Add(new BT_AuswahlEintrag<BT_ST_Kommunikationstyp>(BT_ST_Kommunikationstyp.TelefonnummerPrivat_10, "Privat"));
            }
            // Mobile is always added last, after private when that was added.
            _liste.Add(new BT_AuswahlEintrag<BT_ST_Kommunikationstyp>(BT_ST_Kommunikationstyp.TelefonnummerMobil_30, "Mobil"));
            return _liste;
        }
        #endregion

        #region Partnerdaten in Produkten

        /// <summary>
        /// Partnerbeziehung A-Kind
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> PartnerbeziehungzuVnKinder()
        {
            // Child relationships as string-keyed entries. The key is Schluessel.Wert.ToString(),
            // so it comes from the relationship's Wert as in the industry lists, not from the
            // member text.
            var _liste = new List<BT_AuswahlEintrag<string>>();
            foreach (var _eintrag in PartnerbeziehungzuVnKinderListe())
            {
                _liste.Add(new BT_AuswahlEintrag<string>(_eintrag.Schluessel.Wert.ToString(), _eintrag.Wert));
            }
            return _liste;
        }
        /// <summary>
        /// Six relationships in the written order, from child to other. Kind_03, Enkelkind_07,
        /// Geschwisterteil_08 and Sonstiges_10 also appear in the provider list.
        /// </summary>
        private static List<BT_AuswahlEintrag<BT_EnumPartnerbeziehungBasis>> PartnerbeziehungzuVnKinderListe()
        {
            return new
                List
                    <
                        BT_AuswahlEintrag
                        <BT_EnumPartnerbeziehungBasis>>()
                        {
                            new BT_AuswahlEintrag<BT_EnumPartnerbeziehungBasis>(BT_EnumPartnerbeziehungBasis.Kind_03,"Kind"),
                            new BT_AuswahlEintrag<BT_EnumPartnerbeziehungBasis>(BT_EnumPartnerbeziehungBasis.Stiefkind_04,"Stiefkind"),
                            new BT_AuswahlEintrag<BT_EnumPartnerbeziehungBasis>(BT_EnumPartnerbeziehungBasis.Pflegekind_05,"Pflegekind"),
                            new BT_AuswahlEintrag<BT_EnumPartnerbeziehungBasis>(BT_EnumPartnerbeziehungBasis.Enkelkind_07,"Enkelkind"),
                            new BT_AuswahlEintrag<BT_EnumPartnerbeziehungBasis>(BT_EnumPartnerbeziehungBasis.Geschwisterteil_08,"Geschwisterteil"),
                            new BT_AuswahlEintrag<BT_EnumPartnerbeziehungBasis>(BT_EnumPartnerbeziehungBasis.Sonstiges_10,"sonstiges")
                        };
        }

        /// <summary>
        /// Partnerbeziehung B-Eltern
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> PartnerbeziehungzuVnVersorger()
        {
            // Provider and relative relationships as string-keyed entries, with keys from
            // Wert.ToString() in the same way as the child list.
            var _liste = new List<BT_AuswahlEintrag<string>>();
            foreach (var _eintrag in PartnerbeziehungzuVnVersorgerListe())
            {
                _liste.Add(new BT_AuswahlEintrag<string>(_eintrag.Schluessel.Wert.ToString(), _eintrag.Wert));
            }
            return _liste;
        }
        /// <summary>
        /// Eight entries. Kind_03 is shown here as Sohn / Tochter but in the child list as Kind, so
        /// one key can carry different texts depending on the list. NichtVerwandt_09 comes last,
        /// after Sonstiges_10.
        /// </summary>
        private static List<BT_AuswahlEintrag<BT_EnumPartnerbeziehungBasis>> PartnerbeziehungzuVnVersorgerListe()
        {
            return new
                List
                    <
                        BT_AuswahlEintrag
                        <BT_EnumPartnerbeziehungBasis>>()
                        {
                            new BT_AuswahlEintrag<BT_EnumPartnerbeziehungBasis>(BT_EnumPartnerbeziehungBasis.Ehepartner_01,"Ehegatte"),
                            new BT_AuswahlEintrag<BT_EnumPartnerbeziehungBasis>(BT_EnumPartnerbeziehungBasis.Lebenspartner_02,"Lebenspartner"),
                            new BT_AuswahlEintrag<BT_EnumPartnerbeziehungBasis>(BT_EnumPartnerbeziehungBasis.Kind_03,"Sohn / Tochter"),
                            new BT_AuswahlEintrag<BT_EnumPartnerbeziehungBasis>(BT_EnumPartnerbeziehungBasis.Elternteil_06,"Vater / Mutter"),
                            new BT_AuswahlEintrag<BT_EnumPartnerbeziehungBasis>(BT_EnumPartnerbeziehungBasis.Geschwisterteil_08,"Bruder / Schwester"),
                            new BT_AuswahlEintrag<BT_EnumPartnerbeziehungBasis>(BT_EnumPartnerbeziehungBasis.Enkelkind_07,"Enkelkind"),
                            new BT_AuswahlEintrag<BT_EnumPartnerbeziehungBasis>(BT_EnumPartnerbeziehungBasis.Sonstiges_10,"sonstiges"),
                            new BT_AuswahlEintrag<BT_EnumPartnerbeziehungBasis>(BT_EnumPartnerbeziehungBasis.NichtVerwandt_09,"nicht verwandt")
                        };
        }
        #endregion

        /// <summary>
        /// Liste der Ausübung der Tätigkeit
        /// </summary>
        public static List<KeyValuePair<BT_ST_StellungImBetrieb, string>> AusuebungDerTaetigkeitKV
        {
            // Two positions in the business, supervising only and also working along, keyed by
            // BT_ST_StellungImBetrieb values.
            get
            {
                return new List<KeyValuePair<BT_ST_StellungImBetrieb, string>>()
                {

                    new KeyValuePair<BT_ST_StellungImBetrieb, string>(BT_ST_StellungImBetrieb.NurAufsichtfuehrend_1, "nur aufsichtsführend"),
                    new KeyValuePair<BT_ST_StellungImBetrieb, string>(BT_ST_StellungImBetrieb.AuchMitgearbeitet_2, "auch mitarbeitend"),
                };
            }
        }
        /// <summary>
        /// Erzeugt die Auswahlliste für die Ausübung der Tätigkeit
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeAusuebungDerTaetigkeitKV
        {

            // Turns AusuebungDerTaetigkeitKV into two string-keyed entries in the same order.
            get
            {
                return AusuebungDerTaetigkeitKV.Select(
                    _paar => new BT_AuswahlEintrag<string>(_paar.Key.ToString(), _paar.Value.ToString())).ToList();
            }
        }

        /// <summary>
        /// Liste der verschiedenen möglichen Ausfüllungsverfahren
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeUnterschreibenVerfahren(BT_Voreinstellung _voreinstellung, bool _mitVoranfrage = false)
        {
            // Keys are literal strings, so callers must compare against these exact texts. The
            // order is fixed: with-risk-check first, then optional pre-inquiry, optional scan
            // application, and without-risk-check last. The presettings argument must not be null,
            // because its ScanAntrag is read directly.
            var _liste = new List<BT_AuswahlEintrag<string>>();
            //dies bleibt immer
            _liste.Add(new BT_AuswahlEintrag<string>("mitRisikopruefen","Gesundheitsfragen mit Risikoprüfung"));
            // The pre-inquiry option appears only when the caller asks for it. The default false
            // leaves it out.
            if (_mitVoranfrage)
            {
                _liste.Add(new BT_AuswahlEintrag<string>("mitVoranfrage","Risikovoranfrage"));
            }
            // The scan-application entry appears only when ScanAntrag equals true. Example: with
            // pre-inquiry requested and ScanAntrag true, the list has four entries.
            if (_voreinstellung.ScanAntrag == true)
            {
                _liste.Add(new BT_AuswahlEintrag<string>("ScanAntrag", "Scan-Antrag"));
            }
            // Always added last, so the list has between two and four entries, starting and ending
            // with the two risk-check variants.
            _liste.Add(new BT_AuswahlEintrag<string>("ohneRisikopruefen","Antrag ohne Risikoprüfung"));
            return _liste;
        }

        /// <summary>
        /// Liste der möglichen Übergabeformen der Dokumente
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeUebergabeformDokumente()
        {
            // A single option, submitted later, keyed by the ToString() text of
            // BT_ST_Uebergabeform.Nachgereicht.
            var _liste = new List<BT_AuswahlEintrag<string>>();
            _liste.Add(new BT_AuswahlEintrag<string>(BT_ST_Uebergabeform.Nachgereicht.ToString(), "nachgereicht"));
            return _liste;
        }

        /// <summary>
        /// Liste der verschiedenen möglichen Unterschriftsverfahren
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeUnterschriftVerfahren(bool _istBrillenversicherung)
        {
            // Returns two entries in a fixed order: electronic signing, shown as Unterschreiben,
            // first, and handwritten signing, shown as PDF hinzufügen, second.
            var _liste = new List<BT_AuswahlEintrag<string>>();
            // The key is the ToString() text of ElektronischeUnterzeichnung_01, so stored choices
            // must match that text.
            _liste.Add(new BT_AuswahlEintrag<string>(BT_ST_Unterschriftsverfahren.ElektronischeUnterzeichnung_01.ToString(), "Unterschreiben"));
            // Handwritten signing is offered as adding a PDF, so its display text describes the
            // action rather than the method.
            _liste.Add(new BT_AuswahlEintrag<string>(BT_ST_Unterschriftsverfahren.HandschriftlicheUnterzeichnung_03.ToString(), "PDF hinzufügen"));
            return _liste;
        }

        /// <summary>
        /// Three signer options, with the combined employer and employee option first, then
        /// employer alone, then employee alone. Keys are ToString() texts of
        /// BT_ST_UnterzeichnenderBav values.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeUnterzeichnende()
        {
            var _liste = new List<BT_AuswahlEintrag<string>>();
            _liste.Add(new BT_AuswahlEintrag<string>(BT_ST_UnterzeichnenderBav.ArbeitgeberUndArbeitnehmer.ToString(), "Arbeitgeber und Arbeitnehmer"));
            _liste.Add(new BT_AuswahlEintrag<string>(BT_ST_UnterzeichnenderBav.Arbeitgeber.ToString(), "Arbeitgeber"));
            _liste.Add(new BT_AuswahlEintrag<string>(BT_ST_UnterzeichnenderBav.Arbeitnehmer.ToString(), "Arbeitnehmer"));
            return _liste;
        }

        /// <summary>
        /// Statische Liste der Herkunft der Vermögenswerte
        /// </summary>
        public static List<KeyValuePair<BT_ST_HerkunftVermoegenswerte, string>> HerkunftDerVermoegenswerte
        {
            // Seven sources of assets, from regular income to other documented sources, keyed by
            // BT_ST_HerkunftVermoegenswerte values. ListeHerkunftDerVermoegenswerte converts this
            // list.
            get
            {
                return new List<KeyValuePair<BT_ST_HerkunftVermoegenswerte, string>>()
                {
                    new KeyValuePair<BT_ST_HerkunftVermoegenswerte, string>(BT_ST_HerkunftVermoegenswerte.EinkommenLaufend,  "laufendes Einkommen"),
                    new KeyValuePair<BT_ST_HerkunftVermoegenswerte, string>(BT_ST_HerkunftVermoegenswerte.Ersparnisse,  "Ersparnisse"),
                    new KeyValuePair<BT_ST_HerkunftVermoegenswerte, string>(BT_ST_HerkunftVermoegenswerte.AblaufendeLV, "ablaufende Lebens-/Rentenversicherung"),
                    new KeyValuePair<BT_ST_HerkunftVermoegenswerte, string>(BT_ST_HerkunftVermoegenswerte.Erbschaft, "Erbschaft"),
                    new KeyValuePair<BT_ST_HerkunftVermoegenswerte, string>(BT_ST_HerkunftVermoegenswerte.Immobilienverkauf,  "Immobilienverkauf"),
                    new KeyValuePair<BT_ST_HerkunftVermoegenswerte, string>(BT_ST_HerkunftVermoegenswerte.Betriebsvermoegen,  "Betriebsvermögen"),
                    new KeyValuePair<BT_ST_HerkunftVermoegenswerte, string>(BT_ST_HerkunftVermoegenswerte.sonstige,  "sonstige belegbare Herkunft")
                };
            }
        }
        /// <summary>
        /// Erzeugt die Auswahlliste für die Herkunft der Vermögenswerte
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeHerkunftDerVermoegenswerte
        {

            // Turns the seven asset-source pairs into string-keyed entries in the same order.
            get
            {
                return HerkunftDerVermoegenswerte.Select(
                    _paar => new BT_AuswahlEintrag<string>(_paar.Key.ToString(), _paar.Value.ToString())).ToList();
            }
        }

        /// <summary>
        /// Statische Liste der IBAN-Länder
        /// </summary>
        public static List<string> IBANLaender
        {
            // Thirty-four two-letter country codes in the written order, which is not
            // alphabetical. A new list is created on each read.
            get
            {
                // Each code is a plain string with no display name. IBANLaenderListe uses the code
                // itself as the visible text.
                return new List<string>()
                {
                    "BE","BG","DK","DE","EE", "FI", "FR", "GR", "GB", "GI", 
                    "IE", "IS", "IT","HR","LV","LI", "LT", "LU","MT","MC", 
                    "NL", "NO", "AT", "PL", "PT", "RO", "SE","CH","SK","SI", 
                    "ES", "CZ","HU","CY"
                };
            }
        }

        /// <summary>
        /// statische Liste der IBAN-Länder als Dropdown-Liste
        /// </summary>        
        public static List<BT_AuswahlEintrag<string>> IBANLaenderListe
        {
            // Each country code becomes both key and text, so the drop-down shows the bare code
            // and returns that same code as the selected value.
            get
            {
                // Builds a new entry list from a new code list on every read, 34 entries in the
                // same order as IBANLaender.
                return IBANLaender.Select(
                    land => new BT_AuswahlEintrag<string>(land, land)).ToList();
            }
        }    
    }
}
