/*
 * Keeps user-interface workflow state and Kompass settings as string key entries in the technical
 * data of the business case, so that the state travels with the data instead of living in fields.
 * Plain boolean flags count as set when their key exists, and setting one writes an empty value.
 * Tri-state flags store "True" or "False", and numeric presets store the integer as text.
 * Per-person flags build their key from a prefix, a space and the person id, and a null or empty
 * id in delete mode clears every matching entry. GetTabErfassungsfeld maps a tab key to a field
 * tree built by the tab-specific methods. FreiberuflerTarife works directly on the additional
 * business-case data list and creates that list and its technical data entry when needed.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;

#endregion

namespace SYRIVO.Net.BL.KrankenOF
{
    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Presence flag: the getter is true whenever the key exists, whatever value is stored
        /// under it. The setter writes an empty value for true and removes the key for false, so
        /// setting false twice has no further effect.
        /// </summary>
        protected bool StellungBerufAktualisiert
        {
            get { return TechnischeDaten.HatEintragMitSchluessel("StellungBerufAktualisiert"); }
            set
            {
                if (value)
                {
                    TechnischeDaten.SetzeWertZuSchluessel("StellungBerufAktualisiert", "");
                }
                else
                {
                    TechnischeDaten.LoescheEintrag("StellungBerufAktualisiert");
                }
            }
        }

        /// <summary>
        /// Same presence pattern as StellungBerufAktualisiert: true adds the key with an empty
        /// value, and false deletes it.
        /// </summary>
        protected bool AmbulantePflegeGewuenscht
        {
            get { return TechnischeDaten.HatEintragMitSchluessel("AmbulantePflegeGewuenscht"); }
            set
            {
                if (value)
                {
                    TechnischeDaten.SetzeWertZuSchluessel("AmbulantePflegeGewuenscht", "");
                }
                else
                {
                    TechnischeDaten.LoescheEintrag("AmbulantePflegeGewuenscht");
                }
            }
        }

        /// <summary>
        /// Presence flag marking that a screen output was produced; reading it only checks for the
        /// key.
        /// </summary>
        protected bool BildschirmausgabeWurdeErzeugt
        {
            get { return TechnischeDaten.HatEintragMitSchluessel("BildschirmausgabeWurdeErzeugt"); }
            set
            {
                if (value)
                {
                    TechnischeDaten.SetzeWertZuSchluessel("BildschirmausgabeWurdeErzeugt", "");
                }
                else
                {
                    TechnischeDaten.LoescheEintrag("BildschirmausgabeWurdeErzeugt");
                }
            }
        }

        #region Beitrag gewünscht.
        /// <summary>
        /// Flag zu ob ein Beitrag aus erlösung gewünscht ist.
        ///  Zu jeder TAA-Art muss dies gewählt und es muss eine PDF erzeugt werden, damit zukünftig die Apps mit den Daten eines Beitrages gezieltm arbeiten können.
        /// 
        /// Setzt sich zusammen aus den eingabe Antworten und den technischen Daten. Hintergrund die Eingabeantworten müssen am native Objekt wieder
        /// gesetzt werden können. Damit eine Apps die eingabeobjekte richtig setzten können. Nur die Antworten abfragen und in die
        /// technischen Daten schreiben würde dazu führen das im 741D nach dem Unmarshalling nur die eingabeobjekte gesetzt sind und die
        /// technischen Daten nicht gesetzt wären.
        /// </summary>
        public bool BeitragGewuenscht
        {

            // Only the presence of the key counts; a stored value is never read, so any value
            // written under this key by other code still reads as true.
            get
            {
                return TechnischeDaten.HatEintragMitSchluessel("BeitragGewuenscht");
            }
            set
            {
                if (value)
                {
                    TechnischeDaten.SetzeWertZuSchluessel("BeitragGewuenscht", "");
                }
                else
                {
                    TechnischeDaten.LoescheEintrag("BeitragGewuenscht");
                }
            }
        }

        #endregion Beitrag gewünscht.

        #region Monatliche Entlastung
        /// <summary>
        /// Flag zu Tatsächlich monatliche Angebotsentlastung gewünscht.
        /// Setzt sich zusammen aus den eingabe Antworten und den technischen Daten. Hintergrund die Eingabeantworten müssen am native Objekt wieder
        /// gesetzt werden können. Damit eine Apps die eingabeobjekte richtig setzten können. Nur die Antworten abfragen und in die
        /// technischen Daten schreiben würde dazu führen das im 741D nach dem Unmarshalling nur die eingabeobjekte gesetzt sind und die
        /// technischen Daten nicht gesetzt wären.
        /// </summary>
        public bool MonatlicheEntlastung
        {
            // Same presence logic as BeitragGewuenscht: the flag is true exactly while the key
            // exists.
            get
            {
                return TechnischeDaten.HatEintragMitSchluessel("MonatlicheEntlastung");
            }
            set
            {
                if (value)
                {
                    TechnischeDaten.SetzeWertZuSchluessel("MonatlicheEntlastung", "");
                }
                else
                {
                    TechnischeDaten.LoescheEintrag("MonatlicheEntlastung");
                }
            }
        }
        #endregion

        /// <summary>
        /// War er bereits in Berechnung für die Person.
        /// </summary>
        /// <param name="_personId">Die Person die abgefragt werden soll.</param>
        /// <param name="_loeschen">Wenn true den Wert löschen, wenn False den Wert setzen . _personId darf nicht null sein.</param>
        /// <returns>War er bereits in Berehcnung.</returns>
        public bool WarSchonAufProduktFuerPerson(string _personId, bool? _loeschen = null)
        {
            // Read mode (no _loeschen given): AlleTarifeGesetzt short-circuits to true for every
            // person. Otherwise the key is the enum member name, a space and the id, e.g. id "P1"
            // gives "WarSchonAufProduktFuerPerson P1". A null id gives the prefix with a trailing
            // space.
            if(_loeschen == null) return AlleTarifeGesetzt || TechnischeDaten.HatEintragMitSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.WarSchonAufProduktFuerPerson + " " + _personId);
            // Delete mode for one person removes only that person's key and is the only write path
            // that returns false.
            if (_loeschen == true && !string.IsNullOrEmpty(_personId))
            {
                TechnischeDaten.LoescheEintrag(BT_KrankenBasis.BT_TechnischeDatenEnum.WarSchonAufProduktFuerPerson + " " + _personId);
                return false;
            }
            // Delete mode without an id clears all persons at once. It uses Contains rather than
            // an exact match, so any key containing the prefix followed by a space is removed.
            // Control then falls through to the final return true.
            if (_loeschen == true && string.IsNullOrEmpty(_personId))
            {
                // löschen aller Einträge.
                TechnischeDaten.SchluesselWert.RemoveAll(_wert => _wert.Schluessel.Contains(BT_KrankenBasis.BT_TechnischeDatenEnum.WarSchonAufProduktFuerPerson.ToString() + " "));
            }
            // Set mode needs a non-empty id. With a null or empty id nothing is written, yet the
            // method still returns true.
            if (_loeschen == false && !string.IsNullOrEmpty(_personId))
            {
                TechnischeDaten.SetzeWertZuSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.WarSchonAufProduktFuerPerson + " " + _personId, "");
            }
            // Reached after set mode and after delete-all, so the return value only reflects the
            // state in read mode.
            return true;
        }

        #region Bedarfsgerechte Angaben zur Person machen
        /// <summary>
        /// war bereits auf der Oberfläche mit dieser Person
        /// </summary>
        /// <param name="_personId">Die Person die abgefragt werden soll.</param>
        /// <param name="_loeschen">Wenn true den Wert löschen, wenn False den Wert setzen.</param>
        /// <returns>War er bereits auf der Oberfläche</returns>
        public bool BedarfsgerechteAngaben(string _personId, bool? _loeschen = null)
        {
            // Unlike WarSchonAufProduktFuerPerson there is no AlleTarifeGesetzt shortcut; the
            // result depends only on the key "BedarfsgerechteAngaben " plus the id.
            if (_loeschen == null) return TechnischeDaten.HatEintragMitSchluessel("BedarfsgerechteAngaben " + _personId);
            if (_loeschen == true && !string.IsNullOrEmpty(_personId))
            {
                // Removing a single person's entry returns false so callers can use the result as
                // the new state.
                TechnischeDaten.LoescheEintrag("BedarfsgerechteAngaben " + _personId);
                return false;
            }
            // Null or empty id in delete mode removes every entry whose key contains
            // "BedarfsgerechteAngaben ", covering all persons.
            if (_loeschen == true && string.IsNullOrEmpty(_personId))
            {
                // löschen aller Einträge.
                TechnischeDaten.SchluesselWert.RemoveAll(_wert => _wert.Schluessel.Contains("BedarfsgerechteAngaben "));
            }
            // Set mode writes an empty value under the per-person key. An empty id writes nothing,
            // and the method returns true in both cases.
            if (_loeschen == false && !string.IsNullOrEmpty(_personId))
            {
                TechnischeDaten.SetzeWertZuSchluessel("BedarfsgerechteAngaben " + _personId, "");
            }
            return true;
        }
        #endregion

        #region Kompass

        #region Kompass Varianten 1-3

        /// <summary>
        /// Kompass Variante 1 - 3.
        /// </summary>
        protected string KompassVariante
        {
            get
            {
                // Returns the raw stored string unchanged; no check restricts it to a particular
                // set of variant values.
                return TechnischeDaten.GetWertZuSchluessel(BT_KrankenBasis.BT_KompassEnum.KompassVariante.ToString());
            }
            set
            {
                // Null removes the entry. Every other string is stored, including an empty one, so
                // an empty string and a removed entry are kept apart in the data.
                if (value != null)
                {
                    TechnischeDaten.SetzeWertZuSchluessel(BT_KrankenBasis.BT_KompassEnum.KompassVariante.ToString(), value);
                }
                else
                {
                    TechnischeDaten.LoescheEintrag(BT_KrankenBasis.BT_KompassEnum.KompassVariante.ToString());
                }
            }
        }

        /// <summary>
        /// Kompass Variante 1 anbieten flag.
        /// </summary>
        public bool? KompassVariante1Anbieten
        {
            get
            {
                // Tri-state decoding: only the exact strings produced by bool.ToString ("True",
                // "False") map to a value. Anything else, including lowercase "true", reads as
                // null.
                string value = TechnischeDaten.GetWertZuSchluessel(BT_KrankenBasis.BT_KompassEnum.KompassVariante1Anbieten.ToString());
                if (value == true.ToString())
                    return true;
                else if (value == false.ToString())
                    return false;
                else
                    return null;
            }
            set
            {
                // Writing value.ToString() produces "True" or "False", exactly the strings the
                // getter recognises. Null deletes the key rather than storing text.
                if (value != null)
                    TechnischeDaten.SetzeWertZuSchluessel(BT_KrankenBasis.BT_KompassEnum.KompassVariante1Anbieten.ToString(), value.ToString());
                else
                    TechnischeDaten.LoescheEintrag(BT_KrankenBasis.BT_KompassEnum.KompassVariante1Anbieten.ToString());
            }
        }

        /// <summary>
        /// Kompass Variante 2 anbieten flag.
        /// </summary>
        public bool? KompassVariante2Anbieten
        {
            get
            {
                // Same tri-state decoding as variant 1, under the KompassVariante2Anbieten enum
                // name as key.
                string value = TechnischeDaten.GetWertZuSchluessel(BT_KrankenBasis.BT_KompassEnum.KompassVariante2Anbieten.ToString());
                if (value == true.ToString())
                    return true;
                else if (value == false.ToString())
                    return false;
                else
                    return null;
            }
            set
            {
                // Null removes the entry; true or false are stored as "True" or "False".
                if (value != null)
                    TechnischeDaten.SetzeWertZuSchluessel(BT_KrankenBasis.BT_KompassEnum.KompassVariante2Anbieten.ToString(), value.ToString());
                else
                    TechnischeDaten.LoescheEintrag(BT_KrankenBasis.BT_KompassEnum.KompassVariante2Anbieten.ToString());
            }
        }

        /// <summary>
        /// Kompass Variante 3 anbieten flag.
        /// </summary>
        public bool? KompassVariante3Anbieten
        {
            get
            {
                // Same tri-state decoding as variant 1, under the KompassVariante3Anbieten enum
                // name as key.
                string value = TechnischeDaten.GetWertZuSchluessel(BT_KrankenBasis.BT_KompassEnum.KompassVariante3Anbieten.ToString());
                if (value == true.ToString())
                    return true;
                else if (value == false.ToString())
                    return false;
                else
                    return null;
            }
            set
            {
                // Null removes the entry; true or false are stored as "True" or "False".
                if (value != null)
                    TechnischeDaten.SetzeWertZuSchluessel(BT_KrankenBasis.BT_KompassEnum.KompassVariante3Anbieten.ToString(), value.ToString());
                else
                    TechnischeDaten.LoescheEintrag(BT_KrankenBasis.BT_KompassEnum.KompassVariante3Anbieten.ToString());
            }
        }

        #endregion Kompass Varianten 1-3

        #region Kompass Variante PT und FPT

        /// <summary>
        /// Kompass Variante 1 PTFPTS anbieten flag.
        /// </summary>
        protected bool? KompassVariante1PTFPTSAnbieten
        {
            get
            {
                // The PT/FPTS variants use literal key strings instead of enum names. Renaming a
                // string here detaches the property from data already stored under the old key.
                string value = TechnischeDaten.GetWertZuSchluessel("KompassVariante1PTFPTSAnbieten");
                if (value == true.ToString())
                    return true;
                else if (value == false.ToString())
                    return false;
                else
                    return null;
            }
            set
            {
                // Round-trips through bool.ToString, so the getter reads back exactly what was
                // written. Null removes the key.
                if (value != null)
                    TechnischeDaten.SetzeWertZuSchluessel("KompassVariante1PTFPTSAnbieten", value.ToString());
                else
                    TechnischeDaten.LoescheEintrag("KompassVariante1PTFPTSAnbieten");
            }
        }

        /// <summary>
        /// Kompass Variante 2 PTFPTS anbieten flag.
        /// </summary>
        protected bool? KompassVariante2PTFPTSAnbieten
        {
            get
            {
                // Same tri-state decoding as KompassVariante1PTFPTSAnbieten, with its own literal
                // key.
                string value = TechnischeDaten.GetWertZuSchluessel("KompassVariante2PTFPTSAnbieten");
                if (value == true.ToString())
                    return true;
                else if (value == false.ToString())
                    return false;
                else
                    return null;
            }
            set
            {
                // Null removes the key; any other value is stored as "True" or "False".
                if (value != null)
                    TechnischeDaten.SetzeWertZuSchluessel("KompassVariante2PTFPTSAnbieten", value.ToString());
                else
                    TechnischeDaten.LoescheEintrag("KompassVariante2PTFPTSAnbieten");
            }
        }

        /// <summary>
        /// Kompass Variante 3 PTFPTS anbieten flag.
        /// </summary>
        protected bool? KompassVariante3PTFPTSAnbieten
        {
            get
            {
                // Same tri-state decoding, literal key for variant 3 PT/FPTS.
                string value = TechnischeDaten.GetWertZuSchluessel("KompassVariante3PTFPTSAnbieten");
                if (value == true.ToString())
                    return true;
                else if (value == false.ToString())
                    return false;
                else
                    return null;
            }
            set
            {
                // Null removes the key; any other value is stored as "True" or "False".
                if (value != null)
                    TechnischeDaten.SetzeWertZuSchluessel("KompassVariante3PTFPTSAnbieten", value.ToString());
                else
                    TechnischeDaten.LoescheEintrag("KompassVariante3PTFPTSAnbieten");
            }
        }

        #endregion Kompass Variante PT und FPT

        #region Kompass Variante NPV

        /// <summary>
        /// Kompass Variante 1 NPV anbieten flag.
        /// </summary>
        protected bool? KompassVariante1NPVAnbieten
        {
            get
            {
                // NPV variant flags follow the same tri-state scheme with literal keys; values
                // other than "True" or "False" read as null.
                string value = TechnischeDaten.GetWertZuSchluessel("KompassVariante1NPVAnbieten");
                if (value == true.ToString())
                    return true;
                else if (value == false.ToString())
                    return false;
                else
                    return null;
            }
            set
            {
                // Null removes the key; any other value is stored as "True" or "False".
                if (value != null)
                    TechnischeDaten.SetzeWertZuSchluessel("KompassVariante1NPVAnbieten", value.ToString());
                else
                    TechnischeDaten.LoescheEintrag("KompassVariante1NPVAnbieten");
            }
        }

        /// <summary>
        /// Kompass Variante 2 NPV anbieten flag.
        /// </summary>
        protected bool? KompassVariante2NPVAnbieten
        {
            get
            {
                // Same tri-state decoding for NPV variant 2.
                string value = TechnischeDaten.GetWertZuSchluessel("KompassVariante2NPVAnbieten");
                if (value == true.ToString())
                    return true;
                else if (value == false.ToString())
                    return false;
                else
                    return null;
            }
            set
            {
                // Null removes the key; any other value is stored as "True" or "False".
                if (value != null)
                    TechnischeDaten.SetzeWertZuSchluessel("KompassVariante2NPVAnbieten", value.ToString());
                else
                    TechnischeDaten.LoescheEintrag("KompassVariante2NPVAnbieten");
            }
        }

        /// <summary>
        /// Kompass Variante 3 NPV anbieten flag.
        /// </summary>
        protected bool? KompassVariante3NPVAnbieten
        {
            get
            {
                // Same tri-state decoding for NPV variant 3.
                string value = TechnischeDaten.GetWertZuSchluessel("KompassVariante3NPVAnbieten");
                if (value == true.ToString())
                    return true;
                else if (value == false.ToString())
                    return false;
                else
                    return null;
            }
            set
            {
                // Null removes the key; any other value is stored as "True" or "False".
                if (value != null)
                    TechnischeDaten.SetzeWertZuSchluessel("KompassVariante3NPVAnbieten", value.ToString());
                else
                    TechnischeDaten.LoescheEintrag("KompassVariante3NPVAnbieten");
            }
        }

        #endregion Kompass Variante NPV

        /// <summary>
        /// Wurde für Variante 1 eine von der Standardeinstellung abweichende Einstellung erfasst.
        /// </summary>
        public bool EinstellungenVariante1Erfasst
        {
            // Presence flag; the key exists only while a non-default setting for variant 1 is
            // recorded.
            get { return TechnischeDaten.HatEintragMitSchluessel("EinstellungenVariante1Erfasst"); }
            set
            {
                if (value)
                {
                    TechnischeDaten.SetzeWertZuSchluessel("EinstellungenVariante1Erfasst", "");
                }
                else
                {
                    TechnischeDaten.LoescheEintrag("EinstellungenVariante1Erfasst");
                }
            }
        }

        /// <summary>
        /// Wurde für Variante 2 eine von der Standardeinstellung abweichende Einstellung erfasst.
        /// </summary>
        public bool EinstellungenVariante2Erfasst
        {
            // Presence flag for variant 2, same add-or-remove behaviour as variant 1.
            get { return TechnischeDaten.HatEintragMitSchluessel("EinstellungenVariante2Erfasst"); }
            set
            {
                if (value)
                {
                    TechnischeDaten.SetzeWertZuSchluessel("EinstellungenVariante2Erfasst", "");
                }
                else
                {
                    TechnischeDaten.LoescheEintrag("EinstellungenVariante2Erfasst");
                }
            }
        }

        /// <summary>
        /// Wurde für Variante 3 eine von der Standardeinstellung abweichende Einstellung erfasst.
        /// </summary>
        public bool EinstellungenVariante3Erfasst
        {
            // Presence flag for variant 3, same add-or-remove behaviour as variant 1.
            get { return TechnischeDaten.HatEintragMitSchluessel("EinstellungenVariante3Erfasst"); }
            set
            {
                if (value)
                {
                    TechnischeDaten.SetzeWertZuSchluessel("EinstellungenVariante3Erfasst", "");
                }
                else
                {
                    TechnischeDaten.LoescheEintrag("EinstellungenVariante3Erfasst");
                }
            }
        }

        /// <summary>
        /// Kompass Voreinstellung PT-Variante 1.
        /// </summary>
        protected int? KompassVoreinstellungPTSVariante1
        {
            get
            {
                // The preset is stored as text and parsed on every read. E.g. "3" gives 3, while
                // an empty or missing value, "abc", or a number outside the int range gives null
                // instead of throwing.
                string ptValueAsString = TechnischeDaten.GetWertZuSchluessel("KompassVoreinstellungPTSVariante1");
                if (string.IsNullOrEmpty(ptValueAsString)) return null;
                int ptValue;
                if (!int.TryParse(ptValueAsString, out ptValue)) return null;

                return ptValue;
            }
            set
            {
                // Null removes the key. Otherwise the number is stored through ToString, which
                // int.TryParse in the getter reads back with the same culture.
                if (value != null)
                {
                    TechnischeDaten.SetzeWertZuSchluessel("KompassVoreinstellungPTSVariante1", value.ToString());
                }
                else
                {
                    TechnischeDaten.LoescheEintrag("KompassVoreinstellungPTSVariante1");
                }
            }
        }

        /// <summary>
        /// Kompass Voreinstellung PT-Variante 2.
        /// </summary>
        protected int? KompassVoreinstellungPTSVariante2
        {
            get
            {
                // Same parse-on-read logic as variant 1: unparsable or empty text yields null.
                string ptValueAsString = TechnischeDaten.GetWertZuSchluessel("KompassVoreinstellungPTSVariante2");
                if (string.IsNullOrEmpty(ptValueAsString)) return null;
                int ptValue;
                if (!int.TryParse(ptValueAsString, out ptValue)) return null;

                return ptValue;
            }
            set
            {
                // Null removes the key; otherwise the number is stored as text.
                if (value != null)
                {
                    TechnischeDaten.SetzeWertZuSchluessel("KompassVoreinstellungPTSVariante2", value.ToString());
                }
                else
                {
                    TechnischeDaten.LoescheEintrag("KompassVoreinstellungPTSVariante2");
                }
            }
        }

        /// <summary>
        /// Kompass Voreinstellung PT-Variante 3.
        /// </summary>
        protected int? KompassVoreinstellungPTSVariante3
        {
            get
            {
                // Same parse-on-read logic as variant 1 for the variant 3 preset.
                string ptValueAsString = TechnischeDaten.GetWertZuSchluessel("KompassVoreinstellungPTSVariante3");
                if (string.IsNullOrEmpty(ptValueAsString)) return null;
                int ptValue;
                if (!int.TryParse(ptValueAsString, out ptValue)) return null;

                return ptValue;
            }
            set
            {
                // Null removes the key; otherwise the number is stored as text.
                if (value != null)
                {
                    TechnischeDaten.SetzeWertZuSchluessel("KompassVoreinstellungPTSVariante3", value.ToString());
                }
                else
                {
                    TechnischeDaten.LoescheEintrag("KompassVoreinstellungPTSVariante3");
                }
            }
        }

        /// <summary>
        /// Pb Schiebereger bei den Kompass Daten.
        /// </summary>
        public bool SchiebereglerWert
        {
            // Despite the name this holds no numeric slider position, only whether the key is
            // present.
            get { return TechnischeDaten.HatEintragMitSchluessel("SchiebereglerWert"); }
            set
            {
                if (value)
                {
                    TechnischeDaten.SetzeWertZuSchluessel("SchiebereglerWert", "");
                }
                else
                {
                    TechnischeDaten.LoescheEintrag("SchiebereglerWert");
                }
            }
        }

        #endregion Kompass

        /// <summary>
        /// Das Angebot wurde ausgegeben.
        /// </summary>
        public bool AusgabeAngebot
        {
            // Presence flag for the offer output; true adds the key and false removes it.
            get { return TechnischeDaten.HatEintragMitSchluessel("AusgabeAngebot"); }
            set
            {
                if (value)
                {
                    TechnischeDaten.SetzeWertZuSchluessel("AusgabeAngebot", "");
                }
                else
                {
                    TechnischeDaten.LoescheEintrag("AusgabeAngebot");
                }
            }
        }

        /// <summary>
        /// Der Antrag wurde ausgegeben.
        /// </summary>
        public bool AusgabeAntrag
        {
            // Presence flag for the application output, same add-or-remove behaviour.
            get { return TechnischeDaten.HatEintragMitSchluessel("AusgabeAntrag"); }
            set
            {
                if (value)
                {
                    TechnischeDaten.SetzeWertZuSchluessel("AusgabeAntrag", "");
                }
                else
                {
                    TechnischeDaten.LoescheEintrag("AusgabeAntrag");
                }
            }
        }

        /// <summary>
        /// Holt den des Oberflächendefinitonsobjekts.
        /// </summary>
        /// <returns></returns>
        public virtual RahmenKundenrechner GetRahmenKundenrechner()
        {
            // Builds a new object on every call, taking the workflow from GetWorkFlow and starting
            // with an empty list of work steps. Overrides can add steps or replace the
            // instructions.
            return new RahmenKundenrechner()
            {
                Workflow = GetWorkFlow(),
                Anleitung = new Anleitung() { Arbeitsschritte = new List<string>() }
            };
        }

        /// <summary>
        /// Diese Methode gibt die Objekte für einen Tab zurück.
        /// </summary>
        /// <param name="_tabSchluessel">Welches Objekt Baum wird genau verlangt</param>
        /// <param name="_pruefen">prüfeingabe</param>
        /// <returns>Ergebnis in bestimmtter Reihenfolge für den Tab</returns>
        public virtual BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
        {
            // Set on every call before the tab key is checked, so even an unknown key updates the
            // capture date to today.
            Erfassungsdatum = DateTime.Today;
            // Returned only when no case matches: an info carrying just the requested key, with no
            // display text or child fields.
            BT_ErfassungsfeldInfo resultList = new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel };
            try
            {
                // Exact, case-sensitive match on the tab key. Each recognised key returns a new
                // info whose child fields come from the matching Get...Erfassungsfelder method,
                // called with _pruefen where that method takes it.
                switch (_tabSchluessel)
                {
                    case "Allgemein": return new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel, AnzeigeText = "Einstellungen", KindInfos = GetEinstellungenErfassungsfelder() };
                    case "Personen": return new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel, AnzeigeText = "Personen", KindInfos = GetPersonenErfassungsfelder(), Kennzeichen = BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe };
                    case "Kompass": return new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel, AnzeigeText = "Kompass", KindInfos = GetKompassErfassungsfelder(), Kennzeichen = BT_Kennzeichen.IstSeitenButton | BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe | BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe };
                    case "Kompakt":
                    case "Rechner":
                    case "Angebot":
                        // "Kompakt", "Rechner" and "Angebot" share one branch. If the version is
                        // marked as a customer calculator they get the offer fields titled
                        // "Angebot"; a null or false marker yields the compact fields titled
                        // "Kompakt".
                        if (Daten.BTVersion.Kundenrechner.HasValue && Daten.BTVersion.Kundenrechner.Value)
                            return new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel, AnzeigeText = "Angebot", KindInfos = GetAngebotErfassungsfelder(_pruefen), Kennzeichen = BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe | BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe};
                        return new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel, AnzeigeText = "Kompakt", KindInfos = GetKompaktErfassungsfelder(_pruefen), Kennzeichen = BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe | BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe };
                    // The product tab reuses the offer field tree and differs only in its display
                    // text.
                    case "Produkt": return new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel, AnzeigeText = "Produkt", KindInfos = GetAngebotErfassungsfelder(_pruefen), Kennzeichen = BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe | BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe  };
                    case "AngebotAngebotPlus":
                        // Both paths of this case build their children with
                        // GetAngebotErfassungsfelder; only the display text depends on whether the
                        // business case is an offer-plus case.
                        if(TAA.IstAngebotPlus())
                        {
                            BT_ErfassungsfeldInfo ret = new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel, AnzeigeText = "AngebotPlus", KindInfos = GetAngebotErfassungsfelder(_pruefen), Kennzeichen = BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe | BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe};
                            if (!TAA.IstAngebotPlus()) ret.AnzeigeText = "Angebot";
                            return ret;
                        }
                        return new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel, AnzeigeText = "Angebot", KindInfos = GetAngebotErfassungsfelder(_pruefen), Kennzeichen = BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe | BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe };
                    // Ausgabe and Abschluss carry no Kennzeichen, unlike Antrag, Gesundheit and
                    // Versicherungsschutz, which are additionally marked Enabled and Pflichtfeld.
                    case "Ausgabe": return new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel, AnzeigeText = "Ausgabe", KindInfos = GetAusgabeErfassungsfelder(_pruefen) };
                    case "Antrag": return new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel, AnzeigeText = "Antrag", KindInfos = GetAntragErfassungsfelder(_pruefen), Kennzeichen = BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe | BT_Kennzeichen.Enabled | BT_Kennzeichen.Pflichtfeld | BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe };
                    case "Abschluss": return new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel, AnzeigeText = "Abschluss", KindInfos = GetAbschlussErfassungsfelder(_pruefen) };
                    case "Gesundheit": return new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel, AnzeigeText = "Gesundheit", KindInfos = GetGesundheitErfassungsfelder(_pruefen), Kennzeichen = BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe | BT_Kennzeichen.Enabled | BT_Kennzeichen.Pflichtfeld | BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe };
                    case "Versicherungsschutz": return new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel, AnzeigeText = "Versicherungsschutz", KindInfos = GetVersicherungsschutzErfassungsfelder(_pruefen), Kennzeichen = BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe | BT_Kennzeichen.Enabled | BT_Kennzeichen.Pflichtfeld | BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe };
                    default: break;
                }
            }
            catch (Exception ex)
            {
                // Breaks into an attached debugger first. It then logs the exception together with
                // a memory stream of Daten and rethrows with throw; so the original stack trace
                // reaches the caller.
                if (Debugger.IsAttached) Debugger.Break();
                Log4BT.Fehler(BT_LogBereich.BT_Benutzeroberflaeche, ex, BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.BT_MachCrashlogPrio9, BT_ST_Meldung.EntwicklerfehlerDrucklogik, "Fehler in GetTabErfassungsfeld").Text, BT_AllgemeineFunktionen.GetMemoryStream(Daten));
                throw;
            }
            // Only reached for tab keys not handled by the switch.
            return resultList;
        }


        /// <summary>
        /// Erstellt die Bildschirmausgabe für Kompakt.
        /// </summary>
        /// <returns>Alle Bildschirm Seiten in Reighenfolge.</returns>
        public virtual List<BT_AusgabeObjekt> ErzeugeBildschirmausgabeKompakt()
        { 
            // Returns null in this class; a derived class has to override it to supply the compact
            // screen pages, and callers receive null otherwise.
            return null;
        }

        /// <summary>
        /// Erstellt die Bildschirmausgabe für Kompass.
        /// </summary>
        /// <returns>Alle Bildschirm Seiten in Reighenfolge.</returns>
        public virtual List<BT_AusgabeObjekt> ErzeugeBildschirmausgabeKompass()
        {  
            // Returns null in this class; the Kompass screen pages come only from an override.
            return null;
        }

        #region ErstelleAusgabe

        /// <summary>
        /// Erstellt die Ausgabe als PDF, die zu dem Geschäftsvorgang gehört.
        /// </summary>
        /// <param name="_zielPdfPfad">Das Ziel PDF wo die Daten speichern werden, keine Datei dort löschen oder überscheiben die nicht OffPDF ist.</param>
        /// <param name="_mitFusszeile">Ob der der PDF Datei eine FussZeile hinzugefügt werden soll.</param>
        /// <returns>Gibt alle Meldungen als Liste zurück.</returns>
        public virtual IEnumerable<IBT_Meldung> DruckeMitMeldungen(string _zielPdfPfad, bool _mitFusszeile=true)
        {
            // Delegates to Drucke with the same path and footer flag and returns its messages
            // unchanged; the footer defaults to true when not given.
            return Drucke(_zielPdfPfad, _mitFusszeile);
        }


        #region Freelancer

        /// <summary>
        /// Sagt ob das TAA aktuell mit den DM-Freelancer Tarifen arbeitet.
        /// </summary>
        public bool FreiberuflerTarife
        {
            // Reads Daten.ZusaetzlicheGeschaeftsvorgangDaten directly instead of going through
            // TechnischeDaten. It returns false when the list is missing, holds no technical data
            // entry, or that entry has a null or empty key list.
            get
            {
                if (Daten.ZusaetzlicheGeschaeftsvorgangDaten == null)
                {
                    return false;
                }
                // Only the first BT_TechnischeDaten in the list is considered; any later technical
                // data entries are ignored by both getter and setter.
                BT_TechnischeDaten technischeDaten = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
                if (technischeDaten == null || technischeDaten.SchluesselWert == null || technischeDaten.SchluesselWert.Count == 0)
                {
                    return false;
                }
                // Exact key equality, unlike the Contains match used when clearing per-person
                // entries above.
                return technischeDaten.SchluesselWert.Any(_schluesselWert => _schluesselWert.Schluessel == "FreiberuflerTarife");
            }
            set
            {
                if (value)
                {
                    // Returns early when the key already exists, so repeated true assignments do
                    // not add duplicate entries.
                    if (FreiberuflerTarife)
                    {
                        return;
                    }
                    // Creates the list, and below the technical data entry, on demand, so setting
                    // true works on a business case that had no additional data yet.
                    if (Daten.ZusaetzlicheGeschaeftsvorgangDaten == null)
                    {
                        Daten.ZusaetzlicheGeschaeftsvorgangDaten = new BT_List<BT_ZusaetzlicheGeschaeftsvorgangDaten>();
                    }
                    if (Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault() == null)
                    {
                        Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_TechnischeDaten());
                    }
                    // Fetched again after the possible Add so the freshly inserted entry is the
                    // one that receives the key.
                    BT_TechnischeDaten technischeDaten = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
                    if (technischeDaten != null && technischeDaten.SchluesselWert != null)
                    {
                        // Appends a key with no value, since only the presence of the key is ever
                        // checked.
                        technischeDaten.SchluesselWert.Add(new BT_SchluesselWert { Schluessel = "FreiberuflerTarife" });
                    }
                    else if (technischeDaten != null)
                    {
                        // A null key list is replaced by a new list holding only this key.
                        technischeDaten.SchluesselWert = new BT_List<BT_SchluesselWert> { new BT_SchluesselWert { Schluessel = "FreiberuflerTarife" } };
                    }

                }
                else
                {
                    // Clearing the flag never creates structures: a missing list, technical data
                    // entry or key list leaves everything unchanged.
                    if (Daten.ZusaetzlicheGeschaeftsvorgangDaten == null) { return; }
                    if (Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault() == null)
                    {
                        return;
                    }
                    BT_TechnischeDaten technischeDaten = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
                    if (technischeDaten != null && technischeDaten.SchluesselWert == null)
                    {
                        return;
                    }
                    if (technischeDaten != null)
                    {
                        // Removes every entry with this exact key, so duplicates written by other
                        // code are cleared as well.
                        technischeDaten.SchluesselWert.RemoveAll(_wert => _wert.Schluessel == "FreiberuflerTarife");
                    }
                }
            }
        }

        /// <summary>
        /// Die Flag ob die Freberuflertarife voreingestellt werden sollen.
        /// Die Voreinstellung wird nur von der Umgebung verwendet um bei der Angebotserstellung die Freiberuflertarife voreinzustellen.
        /// </summary>
        public bool? VoreinstellungFreiberuflerTarife
        {
            // Backed by the instance field m_voreinstellungFreiberuflerTarife and not written to
            // the technical data, so this preset lives only on the object while FreiberuflerTarife
            // is stored with the business case.
            get { return m_voreinstellungFreiberuflerTarife; }
            set { m_voreinstellungFreiberuflerTarife = value; }
        }

        #endregion Freelancer

        #endregion ErstelleAusgabe
    }
}
