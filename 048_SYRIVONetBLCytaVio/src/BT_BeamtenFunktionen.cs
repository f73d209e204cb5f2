/*
 * Turns personal and salary data into the enum values and salary-table lookups that the BrainForce
 * types expect, and reads the BrainForce paths from configuration. The property
 * BerechnungsGrundlagen loads the calculation-basis XML once, under a lock, and keeps it in a
 * static field that every caller shares. GetBesoldungstabelle picks the salary table valid at a
 * cutoff date from that shared data. The group, step and experience-level lists are then read from
 * the returned table. SplitBesoldungsgruppe breaks a combined code such as "A13" into the group
 * and step keys those lookups use. The converters map nullable enum values one-to-one and throw
 * ArgumentException on any value they do not list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Partner;

using SYRIVO.Net.BL.CytaVio.Berechnungsgrundlagen;
using SYRIVO.Net.BL.CytaVio.Request;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.BL.CytaVio
{
    /// <summary>
    /// Stateless apart from the lazily loaded calculation basis, so every member can be called from
    /// any thread once the configuration is readable.
    /// </summary>
    public static class BT_BeamtenFunktionen
    {
        /// <summary>
        /// Filled on first access to BerechnungsGrundlagen and then reused by all callers; nothing
        /// in this class clears or reloads it.
        /// </summary>
        static BeamtenversorungBerechnungsgrundlagenType berechnungsGrundlagen;

        /// <summary>
        /// Path of the BrainForce executable, read from the "BrainForceKonfiguration" section on
        /// every access with no caching.
        /// </summary>
        public static String BrainForcePfadAusConfig
        {
            get
            {
                BT_BrainForceKonfiguration cf = SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration<BT_BrainForceKonfiguration>("BrainForceKonfiguration");
                
                // A missing section or a zero-length ExePfad is reported as a BT_Exception with an
                // error-type message from the message factory, not as a null result.
                if (cf != null && cf.ExePfad.Length > 0)
                    return cf.ExePfad;
                else
                    throw new BT_Exception(SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Fehler beim Lesen des Exe-Pfades aus der BrainForceKonfiguration"));
   
            }
        }

        /// <summary>
        /// Path of the calculation-basis XML, read the same way as the executable path;
        /// BerechnungsGrundlagen reads it only when the cache is still empty.
        /// </summary>
        public static String BrainForceXmlPfadAusConfig
        {
            get
            {
                BT_BrainForceKonfiguration cf = SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration<BT_BrainForceKonfiguration>("BrainForceKonfiguration");

                // The same rule as for the executable path: a missing section or a zero-length
                // path throws BT_Exception.
                if (cf != null && cf.BerechnungsGrundlagenPfad.Length > 0)
                    return cf.BerechnungsGrundlagenPfad;
                else
                    throw new BT_Exception(SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Fehler beim Lesen des Berechnungsgrundlagen-Pfades aus der BrainForceKonfiguration"));
            }
        }

        /// <summary>
        /// Lazily loads the calculation basis, which holds the salary tables, and returns the
        /// cached instance on later calls.
        /// </summary>
        public static BeamtenversorungBerechnungsgrundlagenType BerechnungsGrundlagen
        {
            get
            {
                // The lock makes sure that concurrent first callers load the file only once.
                // lockBerechnungsGrundlagen is a static field with an initializer, so it exists
                // before any getter runs.
                lock (lockBerechnungsGrundlagen)
                {
                    if (berechnungsGrundlagen == null)
                    {
                        Exception ex;

                        // LoadFromFile reports failure through its return value. The cause it
                        // passes out is wrapped as the inner exception, so the XML error stays
                        // visible to the caller.
                        if (!BeamtenversorungBerechnungsgrundlagenType.LoadFromFile(BrainForceXmlPfadAusConfig, out berechnungsGrundlagen, out ex))
                            throw new Exception("Fehler beim Lesen der Berechnungsgrundlagen-XML.", ex);
                    }
                }

                // Read outside the lock. This is enough because the field is only written inside
                // the lock and, once set, is not replaced.
                return berechnungsGrundlagen;
            }
        }

        /// <summary>
        /// Erstellt die Besoldungstabelle zum Stichtag und Bundesland
        /// </summary>
        /// <param name="_person"></param>
        /// <param name="_stichtag"></param>
        /// <returns></returns>
        public static BesoldungstabelleType GetBesoldungstabelle(BT_Person _person, DateTime _stichtag)
        {

            // Stays empty if the state cannot be resolved. No table has an empty name, so that
            // case ends in the "no valid table" exception rather than in a wrong match.
            String tabellenBezeichnung = String.Empty;

            // Without employment data or a state there is nothing to choose by, so null is
            // returned here instead of throwing.
            if (_person.Berufstaetigkeit == null || _person.Berufstaetigkeit.Bundesland == null)
            {
                return null;
            }

            // Bundesbeamte
            if (_person.Berufstaetigkeit.Besoldungsdaten != null &&
                _person.Berufstaetigkeit.Besoldungsdaten.Bundesbeamter == true)
            {
                // Federal civil servants use the federal table whatever their state. Bundesbeamter
                // is compared with true, so a null flag counts as not federal.
                tabellenBezeichnung = AltersgrenzenNachBundeslandTypeBundesland.Bund.ToString();

            }
            else
            {
                // Reuses the age-limit state mapping. Berlin West and Berlin Ost both become
                // Berlin, so both read the Berlin table.
                AltersgrenzenNachBundeslandTypeBundesland? bundesland = KonvertiereAltersgrenzenBundesland(_person.Berufstaetigkeit.Bundesland);

                if (bundesland != null)
                {
                    // Table names in the XML spell compound state names with a hyphen, which the
                    // enum names cannot hold. Those cases get an explicit string, and single-word
                    // names use the enum's own name.
                    switch (bundesland.Value)
                    {
                        case AltersgrenzenNachBundeslandTypeBundesland.Niedersachsen:
                        case AltersgrenzenNachBundeslandTypeBundesland.Saarland:
                        case AltersgrenzenNachBundeslandTypeBundesland.Sachsen:
                           
                            // ToString of the nullable gives the enum member name, for example
                            // "Sachsen".
                            tabellenBezeichnung = bundesland.ToString();
                            break;
                        // BadenWürttemberg becomes "Baden-Württemberg" so that it matches the
                        // table name exactly.
                        case AltersgrenzenNachBundeslandTypeBundesland.BadenWürttemberg:
                            tabellenBezeichnung = "Baden-Württemberg";
                            break;
                        case AltersgrenzenNachBundeslandTypeBundesland.MecklenburgVorpommern:
                            tabellenBezeichnung = "Mecklenburg-Vorpommern";
                            break; 
                        case AltersgrenzenNachBundeslandTypeBundesland.NordrheinWestfalen:
                            tabellenBezeichnung = "Nordrhein-Westfalen";
                            break;
                        case AltersgrenzenNachBundeslandTypeBundesland.RheinlandPfalz:
                            tabellenBezeichnung = "Rheinland-Pfalz";
                            break;
                        case AltersgrenzenNachBundeslandTypeBundesland.SachsenAnhalt:
                            tabellenBezeichnung = "Sachsen-Anhalt";
                            break;
                        case AltersgrenzenNachBundeslandTypeBundesland.SchleswigHolstein:
                            tabellenBezeichnung = "Schleswig-Holstein";
                            break;
                        // Every state not listed, such as Bayern, Berlin or Thüringen, uses its
                        // enum member name as the table name.
                        default :
                            tabellenBezeichnung = bundesland.ToString();
                            break;

                    }
                }

            }

            // Only tables that took effect on or before the cutoff date qualify; a table whose
            // GueltigAb equals the cutoff date is included. The name must match exactly, including
            // the hyphenated forms built above.
            var tabellen = from x in BT_BeamtenFunktionen.BerechnungsGrundlagen.Besoldungstabellen
                           where x.BesoldungstabelleBezeichnung == tabellenBezeichnung &&
                               x.GueltigAb <= _stichtag
                           select x;

            // No table with this name that is valid at the cutoff date is treated as an error,
            // with the date shown as dd.MM.yyyy in the message.
            if (tabellen == null || tabellen.Count() < 1)
            {
                throw new System.Exception(string.Format("Keine gültige Besoldungstabelle zum {0:dd.MM.yyyy} für Bundesland {1} gefunden.",_stichtag,tabellenBezeichnung));
            }
            else
            {
                // Of the tables already valid, the one with the latest GueltigAb is the current
                // one. For example, with tables valid from 1 March of two successive years and a
                // cutoff in January of the second year, the earlier table is returned.
                return tabellen.MaxBy(x => x.GueltigAb);
            }

        }

        /// <summary>
        /// Erzeugt eine Liste mit den gültigen Besoldungsgruppen für die Besoldungstabelle
        /// </summary>
        /// <param name="_besoldungstabelle"></param>
        /// <returns></returns>
        public static List<string> GetBesoldungsgruppen(BesoldungstabelleType _besoldungstabelle)
        {

            // An empty list, not null, is the result for a missing table.
            List<string> temp = new List<string>();

            if (_besoldungstabelle == null)
                return temp;

            // One entry per salary group, in the order the table lists them, with duplicates kept.
            foreach (BesoldungsgruppeType bes in _besoldungstabelle.Besoldungsgruppe)
            {
               temp.Add(bes.BesoldungsgruppeBezeichnung);
            }

            return temp;
        }

        /// <summary>
        /// Erzeugt eine Liste mit gültigen Besoldungsstufen für die gegebene Besoldungstabelle und Besoldungsgruppe
        /// </summary>
        /// <param name="_besoldungstabelle"></param>
        /// <param name="_besoldungsgruppe"></param>
        /// <returns></returns>
        public static List<string> GetBesoldungsstufen(BesoldungstabelleType _besoldungstabelle, string _besoldungsgruppe)
        {
            // Unlike GetErfahrungsstufen, a missing table or an unknown group gives null here, so
            // callers must check for null rather than for an empty list.
            if (_besoldungstabelle == null)
                return null;

            // SingleOrDefault returns null when no group has this name and throws
            // InvalidOperationException if the table holds two groups with the same name.
            BesoldungsgruppeType besoldungsgruppe = (from k in _besoldungstabelle.Besoldungsgruppe
                                                     where k.BesoldungsgruppeBezeichnung == _besoldungsgruppe
                                                     select k).SingleOrDefault();
            if (besoldungsgruppe != null)
            {
                List<string> temp = new List<string>();

                // One entry per step of the matched group, in table order.
                foreach (BesoldungsstufeDetailsType bes in besoldungsgruppe.BesoldungsstufeDetails)
                {
                    temp.Add(bes.BesoldungsstufeWert);
                }
                return temp;
            }

            return null;
        }

        /// <summary>
        /// Erzeugt eine Liste mit gültigen Erfahrungsstufen für die gegeben Besoldungstabelle, Besoldungsgruppe und Besoldungsstufe
        /// </summary>
        /// <param name="_besoldungstabelle"></param>
        /// <param name="_besoldungsgruppe"></param>
        /// <param name="_besoldungsstufe"></param>
        /// <returns></returns>
        public static List<string> GetErfahrungsstufen(BesoldungstabelleType _besoldungstabelle, string _besoldungsgruppe, string _besoldungsstufe)
        {
            
            // Every miss (no table, unknown group, unknown step) returns this empty list.
            List<string> temp = new List<string>();

            if (_besoldungstabelle == null)
                return temp;
           
            // Group lookup by exact, case-sensitive name. Two groups with the same name throw, as
            // in GetBesoldungsstufen.
            BesoldungsgruppeType besoldungsgruppe = (from k in _besoldungstabelle.Besoldungsgruppe
                                                     where k.BesoldungsgruppeBezeichnung == _besoldungsgruppe
                                                     select k).SingleOrDefault();
          
            if (besoldungsgruppe==null)
                return temp;

            // The step is looked up only inside the matched group, so a step value that exists in
            // another group does not count.
            BesoldungsstufeDetailsType besoldungsstufe = (from k in besoldungsgruppe.BesoldungsstufeDetails
                                        where k.BesoldungsstufeWert == _besoldungsstufe
                                        select k).SingleOrDefault();

            if (besoldungsstufe == null)
                return temp;
            

            // Collects the experience levels listed for this group and step, in table order.
            foreach (BesoldungDetailsType bes in besoldungsstufe.BesoldungDetails)
            {
                temp.Add(bes.ErfahrungsstufeWert);
            }
 
            return temp;

        }

        /// <summary>
        /// Gibt die höchstmögliche Erfahrungsstufe zurück.
        /// </summary>
        /// <param name="_besoldungstabelle"></param>
        /// <param name="_besoldungsGruppeBipro"></param>
        /// <returns></returns>
        public static String GetMaxErfahrungsstufe(BesoldungstabelleType _besoldungstabelle, String _besoldungsGruppeBipro)
        {
            // Filled by SplitBesoldungsgruppe: for "A13" the group is "A" and the step "13".
            String besoldungsGruppeBez;
            String besoldungsStufeBez;

            // A null or empty code gives null for both parts. Those then match no group, and the
            // chained lookup below fails.
            BT_BeamtenFunktionen.SplitBesoldungsgruppe(_besoldungsGruppeBipro, out besoldungsGruppeBez, out besoldungsStufeBez);

            // Expects the table to be non-null and the group and step to exist exactly once. The
            // method returns the step's ErfahrungsstufeMaximum string as stored, without checking
            // it against the listed experience levels.
            return  (from x in _besoldungstabelle.Besoldungsgruppe
                    where x.BesoldungsgruppeBezeichnung == besoldungsGruppeBez
                    select x).SingleOrDefault().
                    BesoldungsstufeDetails.Where(x => x.BesoldungsstufeWert == besoldungsStufeBez ).SingleOrDefault().
                    ErfahrungsstufeMaximum;
            
        }
    
        /// <summary>
        /// Konvertiert das Bundesland aus Bipro in den von BrainForce verwendeten Typen
        /// </summary>
        /// <param name="_bundeslandBipro"></param>
        /// <returns></returns>
        public static BeamteDerzeitigeSituationTypeBesoldungstabelleBeamte GetBezeichungBesoldungstabelle(BT_ST_Bundesland? _bundeslandBipro)
        {
            // Null is rejected before the switch, so a missing state shows up as
            // ArgumentNullException, not as the generic "no valid state" error.
            if (_bundeslandBipro == null)
            {
                throw new ArgumentNullException("_bundeslandBipro", "");
            }

            // A case constant on a nullable enum matches only when it has a value equal to that
            // constant.
            switch (_bundeslandBipro)
            {
                case BT_ST_Bundesland.BadenWuerttemberg_BW:
                    return BeamteDerzeitigeSituationTypeBesoldungstabelleBeamte.BadenWürttemberg;
                case BT_ST_Bundesland.Bayern_BY:
                    return BeamteDerzeitigeSituationTypeBesoldungstabelleBeamte.Bayern;
                // Both halves of Berlin map to the single Berlin table.
                case BT_ST_Bundesland.BerlinWest_BLW:
                case BT_ST_Bundesland.BerlinOst_BLO:
                    return BeamteDerzeitigeSituationTypeBesoldungstabelleBeamte.Berlin;
                case BT_ST_Bundesland.Brandenburg_BB:
                    return BeamteDerzeitigeSituationTypeBesoldungstabelleBeamte.Brandenburg;
                case BT_ST_Bundesland.Bremen_BR:
                    return BeamteDerzeitigeSituationTypeBesoldungstabelleBeamte.Bremen;
                case BT_ST_Bundesland.Hamburg_HBG:
                    return BeamteDerzeitigeSituationTypeBesoldungstabelleBeamte.Hamburg;
                case BT_ST_Bundesland.Hessen_HES:
                    return BeamteDerzeitigeSituationTypeBesoldungstabelleBeamte.Hessen;
                case BT_ST_Bundesland.MecklenburgVorpommern_MV:
                    return BeamteDerzeitigeSituationTypeBesoldungstabelleBeamte.MecklenburgVorpommern;
                case BT_ST_Bundesland.Niedersachsen_NDS:
                    return BeamteDerzeitigeSituationTypeBesoldungstabelleBeamte.Niedersachsen;
                case BT_ST_Bundesland.NordrheinWestfalen_NW:
                    return BeamteDerzeitigeSituationTypeBesoldungstabelleBeamte.NordrheinWestfalen;
                case BT_ST_Bundesland.RheinlandPfalz_RP:
                    return BeamteDerzeitigeSituationTypeBesoldungstabelleBeamte.RheinlandPfalz;
                case BT_ST_Bundesland.Saarland_SL:
                    return BeamteDerzeitigeSituationTypeBesoldungstabelleBeamte.Saarland;
                case BT_ST_Bundesland.Sachsen_SC:
                    return BeamteDerzeitigeSituationTypeBesoldungstabelleBeamte.Sachsen;
                case BT_ST_Bundesland.SachsenAnhalt_SA:
                    return BeamteDerzeitigeSituationTypeBesoldungstabelleBeamte.SachsenAnhalt;
                case BT_ST_Bundesland.SchleswigHolstein_SH:
                    return BeamteDerzeitigeSituationTypeBesoldungstabelleBeamte.SchleswigHolstein;
                case BT_ST_Bundesland.Thueringen_TH:
                    return BeamteDerzeitigeSituationTypeBesoldungstabelleBeamte.Thüringen;
             }

             // Reached for any state value not listed above.
             throw new ArgumentException("Kein gültiges Bundesland für BrainForce", "_bundeslandBipro");


        }

        /// <summary>
        /// Konvertiert das Bundesland aus Bipro in den von BrainForce verwendeten Typen
        /// </summary>
        /// <param name="_bundeslandBipro"></param>
        /// <returns></returns>
        public static AltersgrenzenNachBundeslandTypeBundesland KonvertiereAltersgrenzenBundesland(BT_ST_Bundesland? _bundeslandBipro)
        {
            // Same null rule as GetBezeichungBesoldungstabelle. GetBesoldungstabelle relies on
            // this mapping after it has checked the state for null itself.
            if (_bundeslandBipro == null)
            {
                throw new ArgumentNullException("_bundeslandBipro", "");
            }

            // The cases match GetBezeichungBesoldungstabelle one for one, only with the age-limit
            // enum as the target.
            switch (_bundeslandBipro)
            {
                case BT_ST_Bundesland.BadenWuerttemberg_BW:
                    return AltersgrenzenNachBundeslandTypeBundesland.BadenWürttemberg;
                case BT_ST_Bundesland.Bayern_BY:
                    return AltersgrenzenNachBundeslandTypeBundesland.Bayern;
                // Berlin West and Berlin Ost are merged here as well, so age limits are looked up
                // for Berlin.
                case BT_ST_Bundesland.BerlinWest_BLW:
                case BT_ST_Bundesland.BerlinOst_BLO:
                    return AltersgrenzenNachBundeslandTypeBundesland.Berlin;
                case BT_ST_Bundesland.Brandenburg_BB:
                    return AltersgrenzenNachBundeslandTypeBundesland.Brandenburg;
                case BT_ST_Bundesland.Bremen_BR:
                    return AltersgrenzenNachBundeslandTypeBundesland.Bremen;
                case BT_ST_Bundesland.Hamburg_HBG:
                    return AltersgrenzenNachBundeslandTypeBundesland.Hamburg;
                case BT_ST_Bundesland.Hessen_HES:
                    return AltersgrenzenNachBundeslandTypeBundesland.Hessen;
                case BT_ST_Bundesland.MecklenburgVorpommern_MV:
                    return AltersgrenzenNachBundeslandTypeBundesland.MecklenburgVorpommern;
                case BT_ST_Bundesland.Niedersachsen_NDS:
                    return AltersgrenzenNachBundeslandTypeBundesland.Niedersachsen;
                case BT_ST_Bundesland.NordrheinWestfalen_NW:
                    return AltersgrenzenNachBundeslandTypeBundesland.NordrheinWestfalen;
                case BT_ST_Bundesland.RheinlandPfalz_RP:
                    return AltersgrenzenNachBundeslandTypeBundesland.RheinlandPfalz;
                case BT_ST_Bundesland.Saarland_SL:
                    return AltersgrenzenNachBundeslandTypeBundesland.Saarland;
                case BT_ST_Bundesland.Sachsen_SC:
                    return AltersgrenzenNachBundeslandTypeBundesland.Sachsen;
                case BT_ST_Bundesland.SachsenAnhalt_SA:
                    return AltersgrenzenNachBundeslandTypeBundesland.SachsenAnhalt;
                case BT_ST_Bundesland.SchleswigHolstein_SH:
                    return AltersgrenzenNachBundeslandTypeBundesland.SchleswigHolstein;
                case BT_ST_Bundesland.Thueringen_TH:
                    return AltersgrenzenNachBundeslandTypeBundesland.Thüringen;
             }

             // Any unlisted value throws, and GetBesoldungstabelle lets this exception pass to its
             // caller.
             throw new ArgumentException("Kein gültiges Bundesland für BrainForce", "_bundeslandBipro");


        }

        /// <summary>
        /// Konvertiert das Bundesland aus Bipro in den von BrainForce verwendeten Typen
        /// </summary>
        /// <param name="_bundeslandBipro"></param>
        /// <returns></returns>
        public static PersonendatenTypeBundeslandWohnort KonvertierePersonendatenBundesland(BT_ST_Bundesland? _bundeslandBipro)
        {
            // Residence-state conversion with the same null rule as the other state mappings.
            if (_bundeslandBipro == null)
            {
                throw new ArgumentNullException("_bundeslandBipro", "");
            }

            // The case list matches the other two state mappings, with both Berlin values merged.
            switch (_bundeslandBipro)
            {
                case BT_ST_Bundesland.BadenWuerttemberg_BW:
                    return PersonendatenTypeBundeslandWohnort.BadenWürttemberg;
                case BT_ST_Bundesland.Bayern_BY:
                    return PersonendatenTypeBundeslandWohnort.Bayern;
                case BT_ST_Bundesland.BerlinWest_BLW:
                case BT_ST_Bundesland.BerlinOst_BLO:
                    return PersonendatenTypeBundeslandWohnort.Berlin;
                case BT_ST_Bundesland.Brandenburg_BB:
                    return PersonendatenTypeBundeslandWohnort.Brandenburg;
                case BT_ST_Bundesland.Bremen_BR:
                    return PersonendatenTypeBundeslandWohnort.Bremen;
                case BT_ST_Bundesland.Hamburg_HBG:
                    return PersonendatenTypeBundeslandWohnort.Hamburg;
                case BT_ST_Bundesland.Hessen_HES:
                    return PersonendatenTypeBundeslandWohnort.Hessen;
                case BT_ST_Bundesland.MecklenburgVorpommern_MV:
                    return PersonendatenTypeBundeslandWohnort.MecklenburgVorpommern;
                case BT_ST_Bundesland.Niedersachsen_NDS:
                    return PersonendatenTypeBundeslandWohnort.Niedersachsen;
                case BT_ST_Bundesland.NordrheinWestfalen_NW:
                    return PersonendatenTypeBundeslandWohnort.NordrheinWestfalen;
                case BT_ST_Bundesland.RheinlandPfalz_RP:
                    return PersonendatenTypeBundeslandWohnort.RheinlandPfalz;
                case BT_ST_Bundesland.Saarland_SL:
                    return PersonendatenTypeBundeslandWohnort.Saarland;
                case BT_ST_Bundesland.Sachsen_SC:
                    return PersonendatenTypeBundeslandWohnort.Sachsen;
                case BT_ST_Bundesland.SachsenAnhalt_SA:
                    return PersonendatenTypeBundeslandWohnort.SachsenAnhalt;
                case BT_ST_Bundesland.SchleswigHolstein_SH:
                    return PersonendatenTypeBundeslandWohnort.SchleswigHolstein;
                case BT_ST_Bundesland.Thueringen_TH:
                    return PersonendatenTypeBundeslandWohnort.Thüringen;
             }

             // The state value is written into the exception's parameter-name argument, so it
             // appears in the message next to the text.
             throw new ArgumentException("Kein gültiges Bundesland für BrainForce", String.Format("_bundeslandBipro: {0}",_bundeslandBipro.ToString()));


        }

        /// <summary>
        /// Konvertiert den Familienstand aus Bipro in den von BrainForce verwendeten Typen
        /// </summary>
        /// <param name="_familienstandBipro"></param>
        /// <returns></returns>
        public static PersonendatenTypeFamilienstand KonvertiereFamilienstand(BT_ST_Familienstand? _familienstandBipro)
        {
            // There is no explicit null check: a null value matches no case and ends in the
            // ArgumentException below.
            switch (_familienstandBipro)
            {
                case BT_ST_Familienstand.Ledig_1:
                    return PersonendatenTypeFamilienstand.ledig;
                // Living apart is treated as married for BrainForce.
                case BT_ST_Familienstand.Verheiratet_2:
                case BT_ST_Familienstand.GetrenntLebend_5:
                    return PersonendatenTypeFamilienstand.verheiratet;
                case BT_ST_Familienstand.Verwitwet_4:
                    return PersonendatenTypeFamilienstand.verwitwet;
                case BT_ST_Familienstand.Geschieden_3:
                    return PersonendatenTypeFamilienstand.geschieden;
                // A registered partnership keeps its own BrainForce value instead of being mapped
                // to married.
                case BT_ST_Familienstand.EingetrageneLebensgemeinschaft_7:
                    return PersonendatenTypeFamilienstand.EingetrageneLebensgemeinschaft;
               
            } 

            // Thrown for null and for any status not listed above.
            throw new ArgumentException("Kein gültiger Familienstand für BrainForce.", "_familienstandBipro");
        }

        /// <summary>
        /// Konvertiert das Geschlecht aus Bipro in den von BrainForce verwendeten Typen
        /// </summary>
        /// <param name="_geschlechtBipro"></param>
        /// <returns></returns>
        public static PersonendatenTypeGeschlechtKunde KonvertiereGeschlecht(BT_ST_Geschlecht? _geschlechtBipro)
        {
            // Only the two listed values convert. Null and any other value fall through to the
            // exception.
            switch (_geschlechtBipro)
            {
                case BT_ST_Geschlecht.Maennlich_1:
                    return PersonendatenTypeGeschlechtKunde.männlich;
                case BT_ST_Geschlecht.Weiblich_2:
                    return PersonendatenTypeGeschlechtKunde.weiblich;
                    
            }
            
            // This exception names no parameter, unlike the other converters.
            throw new ArgumentException("Kein gültiges Geschlecht");
        }

        /// <summary>
        /// Trenennt Besoldungsgruppe und -stufe
        /// </summary>
        /// <param name="_besoldungsgruppeBipro"></param>
        /// <param name="_besoldungsGruppe"></param>
        /// <param name="_besoldungsStufe"></param>
        public static void SplitBesoldungsgruppe(String _besoldungsgruppeBipro, out String _besoldungsGruppe, out String _besoldungsStufe)
        {
            // Null and empty input give null for both parts instead of throwing, so callers can
            // pass an unset code.
            if (String.IsNullOrEmpty(_besoldungsgruppeBipro))
            {
                _besoldungsGruppe = null;
                _besoldungsStufe = null;
                return;
            }

            // The group is always the first character. This assumes single-letter groups, matching
            // the codes that GetBesoldungsgruppe accepts.
            _besoldungsGruppe = _besoldungsgruppeBipro.Substring(0, 1);
            // The step is everything after the first character: "A13" gives "13", and a one-letter
            // code such as "W" gives an empty string.
            _besoldungsStufe = _besoldungsgruppeBipro.Substring(1, _besoldungsgruppeBipro.Length - 1);

        }

        /// <summary>
        /// Gibt die Besoldungsgruppe in BrainForce Typen zurück.
        /// </summary>
        /// <param name="_besoldungsgruppe"></param>
        /// <returns></returns>
        public static Besoldungsgruppe GetBesoldungsgruppe(String _besoldungsgruppe)
        {
            // The match is exact and case-sensitive, so "a" or "A13" are rejected. Pass only the
            // group part from SplitBesoldungsgruppe.
            switch(_besoldungsgruppe)
            {
                case "A": return Besoldungsgruppe.A;
                case "B": return Besoldungsgruppe.B;
                case "C": return Besoldungsgruppe.C;
                case "R": return Besoldungsgruppe.R;
                case "W": return Besoldungsgruppe.W;
             }
            // The input string is passed as the parameter name of the exception, so the rejected
            // value shows in the message.
            throw new ArgumentException("Keine gültige Besoldungsgruppe", _besoldungsgruppe);
        }


        /// <summary>
        /// Berechnet den Regeleintritt der Pension
        /// Geburtstag + Regelaltersgrenze --> erster Tag des drauffolgenden Monats
        /// </summary>
        /// <returns></returns>
        public static DateTime BestimmeRegelPensionsEintrittsdatum(BT_Person _person,int alter)
        {
            // The birth date is moved forward by the given number of years of age.
            DateTime regelEintritt;

            // Geburtsdatum_DateTime must have a value, because .Value on an empty nullable throws
            // InvalidOperationException. AddYears turns 29 February into 28 February in non-leap
            // years.
            regelEintritt = _person.Geburtsdatum_DateTime.Value.AddYears(alter);

            // Sonderregelung: wenn Geburtstag 1. des Monats -> Pensionierung ersten Tag des Geburtsmonats
            if (_person.Geburtsdatum_DateTime.Value.Day == 1)
                return regelEintritt;
            else
                return BT_AllgemeineFunktionen.NaechsterMonatsErster(regelEintritt);
        }

        /// <summary>
        /// Berechnet den Dienstantritt aus der Dienstzeit
        /// </summary>
        /// <param name="_person"></param>
        /// <returns></returns>
        public static DateTime BerechneDienstantritt(BT_Person _person)
        {
            // At least one of years or months must be set. If both are null there is nothing to
            // count back, and ArgumentException is thrown.
            if (_person == null || 
                _person.Berufstaetigkeit == null || 
                _person.Berufstaetigkeit.Besoldungsdaten == null || 
                _person.Berufstaetigkeit.Besoldungsdaten.Dienstzeit == null ||
                ( _person.Berufstaetigkeit.Besoldungsdaten.Dienstzeit.LaufzeitJahre == null && _person.Berufstaetigkeit.Besoldungsdaten.Dienstzeit.LaufzeitMonate == null))

                throw new ArgumentException("Keine Dienstzeit vorhanden. Kann Dienstantritt nicht berechnen.");

            // A null years or months field is simply skipped below, so "3 years, months unset"
            // counts back three years only.
            BT_Dauer dz = _person.Berufstaetigkeit.Besoldungsdaten.Dienstzeit;
            
            // Counts back from today's local date with the time cut off, so the result depends on
            // the day the code runs.
            DateTime result = DateTime.Now.Date;

            // For a positive duration one day is added first, so the start falls on the day after
            // the same calendar date. If GetDauerInMonaten gives zero or less, no day is added,
            // and zero years and zero months return today.
            if (dz.GetDauerInMonaten() > 0)
                result = result.AddDays(1);

            // Years come off before months. AddMonths clamps to the month end, so the order can
            // move the result by a day or two near the end of a month.
            if (dz.LaufzeitJahre != null)
                result = result.AddYears(-dz.LaufzeitJahre.Value);
            
            if (dz.LaufzeitMonate != null)
                result = result.AddMonths(-dz.LaufzeitMonate.Value);


            // Example: today is the 10th of June and the service time is 5 years 3 months, with a
            // positive month count. One day is added to give the 11th of June, 5 years come off to
            // give the 11th of June of that earlier year, and 3 months more give the 11th of
            // March.
            return result;

        }

        /// <summary>
        /// Shared lock for the lazy load in BerechnungsGrundlagen. Its initializer runs when the
        /// type is initialized, before any static member is used.
        /// </summary>
        static object lockBerechnungsGrundlagen = new object();
    }
}
