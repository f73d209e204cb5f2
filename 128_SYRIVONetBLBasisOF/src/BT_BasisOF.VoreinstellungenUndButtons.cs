/*
 * Static helpers of BT_BasisOF that prepare BT_ErfassungsfeldInfo entries for the user interface.
 * One group sets a field's default value from a preset list. The preset wins when the field has no
 * choices or when the preset is one of them; otherwise the field falls back to its first choice.
 * Another group attaches key/value pairs (DatenPaare) that carry a Base64-encoded file or an HTML
 * field width. The button-row methods build a GruppeButtonZeile container and append buttons in a
 * fixed order, with the print slot chosen by a user right. The GetWertPerson*Obj wrappers take
 * untyped arguments and check their runtime type, then either forward to GetWertPerson or log and
 * throw a BT_Exception.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;

#endregion

namespace SYRIVO.Net.BL.BasisOF
{
    /// <summary>
    /// BT_BasisOF ist die Lösungsunabhängige basisklasse für die Oberflächensteuerung von SYRIVO.Net und erbt deshalb von BT_Basis  
    /// </summary>
    public partial class BT_BasisOF : Basis.BT_Basis, Basis.IBT_Oberflaechensteuerung
    {
        #region Voreinstellungslisten

        /// <summary>
        /// Picks the default for a text field. Example: choices A and B, StandardWert C, preset D;
        /// D is not listed and C is not listed, so the default becomes A. With preset B instead, B
        /// is listed and becomes the default.
        /// </summary>
        public static void BestueckeEfiStandardWertMitVoreinstellungswert(
            BT_ErfassungsfeldInfo<string> _efi,
            List<BT_ErfassungsfeldInfo> _voreinstellungsListe)
        {
            // Null when the preset list is empty, has no entry with this key, or holds that key
            // with a type other than string.
            var voreinstellungswert = GetWertVoreinstellung<string>(_efi.Schluessel, _voreinstellungsListe);
            if (_efi.AuswahlListe != null && _efi.AuswahlListe.Count > 0)
            {
                // Null entries are skipped in both searches; a null preset also matches an entry
                // whose key is null.
                if (_efi.AuswahlListe.Exists(
                    (BT_AuswahlEintrag<string> _eintrag) => _eintrag != null && _eintrag.Schluessel == voreinstellungswert))
                {
                    _efi.SetStandardWert(voreinstellungswert);
                    //Vorrang der Voreinstellung
                }
                else if (_efi.AuswahlListe.Find((_eintrag) => _eintrag != null && _eintrag.Schluessel == _efi.StandardWert) == null &&
                         _efi.AuswahlListe.FirstOrDefault() != null) //1.Existiert Standardwert nicht in Auswahlliste => nehme 1.Eintrag  
                    _efi.SetStandardWert(_efi.AuswahlListe.FirstOrDefault().Schluessel);
                // Runs after the checks above whatever their outcome, so a list with exactly one
                // non-null entry always ends with that entry's key as default, even when the
                // preset differs.
                if (_efi.AuswahlListe.Count == 1 && _efi.AuswahlListe.FirstOrDefault() != null)
                    //2.Gibt es nur einen Eintrag => nehme diesen als Standardwert
                    _efi.SetStandardWert(_efi.AuswahlListe.FirstOrDefault().Schluessel);
            }
            else if (voreinstellungswert != null)
            {
                // Without choices, any non-null preset is taken as is; a null preset leaves the
                // existing default untouched.
                _efi.SetStandardWert(voreinstellungswert);
            }
        }

        /// <summary>
        /// Same precedence as the text overload but without the one-entry rule. AuswahlListe and
        /// its entries are read without a null test, so callers must supply a list of non-null
        /// entries.
        /// </summary>
        public static void BestueckeEfiStandardWertMitVoreinstellungswert(
            BT_ErfassungsfeldInfo<Decimal?> _efi,
            List<BT_ErfassungsfeldInfo> _voreinstellungsListe)
        {
            // Null when no preset of type Decimal? exists under this key.
            var voreinstellungswert = GetWertVoreinstellung<Decimal?>(_efi.Schluessel, _voreinstellungsListe);
            if (_efi.AuswahlListe.Count > 0)
            {
                // Keys are compared with lifted nullable equality: a missing preset (null) matches
                // an entry whose key is null, and 1.50 equals 1.5.
                if (_efi.AuswahlListe.Exists(
                    (BT_AuswahlEintrag<Decimal?> _eintrag) => _eintrag.Schluessel == voreinstellungswert))
                {
                    _efi.SetStandardWert(voreinstellungswert);
                    //Vorrang der Voreinstellung
                }
                else if (_efi.AuswahlListe.Find((_eintrag) => _eintrag.Schluessel == _efi.StandardWert) == null &&
                         _efi.AuswahlListe.FirstOrDefault() != null) //Existiert Standardwert nicht in Auswahlliste => nehme 1.Eintrag
                    _efi.SetStandardWert(_efi.AuswahlListe.FirstOrDefault().Schluessel);
            }
            else if (voreinstellungswert.HasValue)
            {
                // When there are no choices, only a preset that has a value replaces the default.
                _efi.SetStandardWert(voreinstellungswert);
            }
        }

        /// <summary>
        /// Mirrors the decimal overload for whole numbers, with the same precedence and no
        /// one-entry rule.
        /// </summary>
        public static void BestueckeEfiStandardWertMitVoreinstellungswert(
     BT_ErfassungsfeldInfo<int?> _efi,
     List<BT_ErfassungsfeldInfo> _voreinstellungsListe)
        {
            var voreinstellungswert = GetWertVoreinstellung<int?>(_efi.Schluessel, _voreinstellungsListe);
            if (_efi.AuswahlListe.Count > 0)
            {
                // Example: choices 1, 2 and 3, StandardWert 5, no preset; no key is null so
                // nothing matches, 5 is not listed, and the default becomes 1.
                if (_efi.AuswahlListe.Exists(
                    (BT_AuswahlEintrag<int?> _eintrag) => _eintrag.Schluessel == voreinstellungswert))
                {
                    _efi.SetStandardWert(voreinstellungswert);
                    //Vorrang der Voreinstellung
                }
                else if (_efi.AuswahlListe.Find((_eintrag) => _eintrag.Schluessel == _efi.StandardWert) == null &&
                         _efi.AuswahlListe.FirstOrDefault() != null) //Existiert Standardwert nicht in Auswahlliste => nehme 1.Eintrag
                    _efi.SetStandardWert(_efi.AuswahlListe.FirstOrDefault().Schluessel);
            }
            else if (voreinstellungswert.HasValue)
            {
                _efi.SetStandardWert(voreinstellungswert);
            }
        }

        /// <summary>
        /// Same as the decimal overload for yes/no fields. Example: choices true and false with
        /// preset false; the preset is listed and becomes the default.
        /// </summary>
        public static void BestueckeEfiStandardWertMitVoreinstellungswert(
            BT_ErfassungsfeldInfo<Boolean?> _efi,
            List<BT_ErfassungsfeldInfo> _voreinstellungsListe)
        {
            // Null when the key is absent or stored with a type other than Boolean?, and the field
            // then keeps its current default or falls back to the first choice.
            var voreinstellungswert = GetWertVoreinstellung<Boolean?>(_efi.Schluessel, _voreinstellungsListe);
            if (_efi.AuswahlListe.Count > 0)
            {
                if (_efi.AuswahlListe.Exists(
                    (BT_AuswahlEintrag<Boolean?> _eintrag) => _eintrag.Schluessel == voreinstellungswert))
                {
                    _efi.SetStandardWert(voreinstellungswert);
                    //Vorrang der Voreinstellung
                }
                else if (_efi.AuswahlListe.Find((_eintrag) => _eintrag.Schluessel == _efi.StandardWert) == null &&
                         _efi.AuswahlListe.FirstOrDefault() != null) //Existiert Standardwert nicht in Auswahlliste => nehme 1.Eintrag
                    _efi.SetStandardWert(_efi.AuswahlListe.FirstOrDefault().Schluessel);
            }
            else if (voreinstellungswert.HasValue)
            {
                _efi.SetStandardWert(voreinstellungswert);
            }
        }

        /// <summary>
        /// Ermittelt Wert aus Voreinstellungen für Einstellungsliste der Gesamtansicht
        /// </summary>
        protected static T GetWertVoreinstellung<T>(string _schluessel, List<BT_ErfassungsfeldInfo> _voreinstellungsListe)
        {
            // An empty or missing list yields default(T), which is null for string and for the
            // nullable types the overloads use.
            if (_voreinstellungsListe == null || _voreinstellungsListe.Count() == 0) return default(T);

            // Only the first entry with the key is considered. If that entry has another generic
            // type, the as-cast gives null and default(T) is returned, even when a later entry
            // would fit.
            var returnEfi = _voreinstellungsListe.FirstOrDefault(_x => _x.Schluessel == _schluessel) as BT_ErfassungsfeldInfo<T>;

            if (returnEfi == null) return default(T);
            return returnEfi.Wert;
        }

        #endregion

        #region Dateiladebefehl

        /// <summary>
        /// setzt den button zum laden der btn.Datei
        /// </summary>
        public static void DatenpaareFuerDateiLadenBestuecken(BT_ErfassungsfeldInfo<Boolean?> _buttonModulWechsel, Byte[] _calnedexDatei)
        {
            // Without file bytes, the button keeps its current DatenPaare.
            if (_calnedexDatei == null) return;
            String base64String = Convert.ToBase64String(_calnedexDatei);
            List<BT_AuswahlEintrag<String>> datenpaare = new List<BT_AuswahlEintrag<String>>();
            datenpaare.Add(new BT_AuswahlEintrag<String>("DateiLaden", base64String));
            // The assignment replaces any pairs the button already had, leaving only the
            // DateiLaden pair.
            _buttonModulWechsel.DatenPaare = datenpaare;
        }

        #endregion

        #region Feldlaengen

        /// <summary>
        /// Each FeldlaengeX method appends one FeldlaengeHTML pair with a fixed CSS width, rising
        /// from 1.5em for size 1 to 22em for size 6; a null field is ignored.
        /// </summary>
        public static void DatenpaareFuerFeldlaenge1Hinzufuegen(BT_ErfassungsfeldInfo _efi)
        {
            if (_efi == null) return;

            // Creates the list on first use so the append below cannot hit null.
            if (_efi.DatenPaare == null) _efi.DatenPaare = new List<BT_AuswahlEintrag<String>>();
            // The pair is appended, not replaced: calling two of these methods on one field leaves
            // two FeldlaengeHTML pairs.
            _efi.DatenPaare.Add(new BT_AuswahlEintrag<String>("FeldlaengeHTML", "1.5em"));
        }

        /// <summary>
        /// Size 2 gives 4em; the null handling is the same as for size 1.
        /// </summary>
        public static void DatenpaareFuerFeldlaenge2Hinzufuegen(BT_ErfassungsfeldInfo _efi)
        {
            if (_efi == null) return;

            if (_efi.DatenPaare == null) _efi.DatenPaare = new List<BT_AuswahlEintrag<String>>();
            _efi.DatenPaare.Add(new BT_AuswahlEintrag<String>("FeldlaengeHTML", "4em"));
        }

        public static void DatenpaareFuerFeldlaenge3Hinzufuegen(BT_ErfassungsfeldInfo _efi)
        {
            if (_efi == null) return;

            if (_efi.DatenPaare == null) _efi.DatenPaare = new List<BT_AuswahlEintrag<String>>();
            _efi.DatenPaare.Add(new BT_AuswahlEintrag<String>("FeldlaengeHTML", "6em"));
        }

        public static void DatenpaareFuerFeldlaenge4Hinzufuegen(BT_ErfassungsfeldInfo _efi)
        {
            if (_efi == null) return;

            if (_efi.DatenPaare == null) _efi.DatenPaare = new List<BT_AuswahlEintrag<String>>();
            _efi.DatenPaare.Add(new BT_AuswahlEintrag<String>("FeldlaengeHTML", "9em"));
        }

        public static void DatenpaareFuerFeldlaenge5Hinzufuegen(BT_ErfassungsfeldInfo _efi)
        {
            if (_efi == null) return;

            if (_efi.DatenPaare == null) _efi.DatenPaare = new List<BT_AuswahlEintrag<String>>();
            _efi.DatenPaare.Add(new BT_AuswahlEintrag<String>("FeldlaengeHTML", "12em"));
        }

        public static void DatenpaareFuerFeldlaenge6Hinzufuegen(BT_ErfassungsfeldInfo _efi)
        {
            if (_efi == null) return;

            if (_efi.DatenPaare == null) _efi.DatenPaare = new List<BT_AuswahlEintrag<String>>();
            // 22em is the widest of the six sizes.
            _efi.DatenPaare.Add(new BT_AuswahlEintrag<String>("FeldlaengeHTML", "22em"));
        }

        #endregion

        #region GetButtonZeile

        /// <summary>
        /// Erstellt Standardeintrag für Btn-Modul [Speichern] [Drucken] [Rechnen] kennzeichen und styleclass setzen (wegen Gruppengröße im Css muss die kennzeichenliste kopiert und positionsunablägig hinzugefügt werden, deswegen optional)
        /// </summary>
        /// <returns>GruppeButtonZeile</returns>
        public static BT_ErfassungsfeldInfo GetButtonZeile(IBT_Benutzer _aktuellerBenutzer, Boolean _inklDruckButton = false, Boolean _inklWeitereEingabenButton = false)
        {
            // The row always contains 'weitere Eingaben' and 'Speichern'. When printing is
            // requested, 'PDF anzeigen' or 'Weiter' follows, and 'Berechnen' always comes last.
            BT_ErfassungsfeldInfo buttonZeile = GetButtonZeile();

            var weitereEingabenButton = new BT_ErfassungsfeldInfo<Boolean?>()
            {
                Schluessel = "ButtonWeitereEingaben",
                AnzeigeText = "weitere Eingaben",
                Typ = BT_Typ.Button,
                PflichtFeld = false,
                Uid = "weitereEingabenBtn",
                Wert = false,
                DatenPaare = new List<BT_AuswahlEintrag<string>>() { new BT_AuswahlEintrag<string>() { Schluessel = "ButtonWeitereEingaben", Wert = "ButtonWeitereEingaben" } }
            };
            // Clears the flag, so when the extra-input button is wanted it carries no flag;
            // otherwise only OhneWeitereEingaben is set below.
            weitereEingabenButton.Kennzeichen = null;

            // The button is added in both cases; excluding it only flags it with
            // OhneWeitereEingaben rather than leaving it out of the row.
            if (!_inklWeitereEingabenButton)
                weitereEingabenButton.AddKennzeichen(BT_Kennzeichen.OhneWeitereEingaben);

            buttonZeile.Add(weitereEingabenButton);

            // Built by the mandatory-field factory, then PflichtFeld is reset to false and the
            // type switched to ButtonSpeichern.
            var buttonSpeichern = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonSpeichern", "Speichern");

            buttonSpeichern.PflichtFeld = false;
            buttonSpeichern.Typ = BT_Typ.ButtonSpeichern;
            buttonSpeichern.Wert = false;


            buttonZeile.Add(buttonSpeichern);

            if (_inklDruckButton)
            {
                // Calls without a user, and users lacking L_DarlehensrechnerEingeschraenkt, get
                // the PDF button. Users holding that right get a 'Weiter' button keyed
                // ButtonKontakt instead.
                if (_aktuellerBenutzer == null || !_aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_DarlehensrechnerEingeschraenkt))
                {
                    ButtonPDFAnzeigenHinzufuegen(buttonZeile);
                }
                else
                {
                    var buttonWeiter = BT_ErfassungsfeldFabrik.InfoBool("ButtonKontakt", "Weiter");

                    buttonWeiter.PflichtFeld = false;
                    buttonWeiter.Typ = BT_Typ.Button;
                    buttonWeiter.Wert = false;

                    buttonZeile.Add(buttonWeiter);

                }

            }

            // Added last, after the optional print slot.
            ButtonBerechnenHinzufügen(buttonZeile);

            return buttonZeile;
        }

        /// <summary>
        /// gibt <c>BT_ErfassungsfeldInfo</c> zurück, bestehende Buttons einer Page müssen hierrein aufgenommen werden-
        /// </summary>
        public static BT_ErfassungsfeldInfo GetButtonZeile()
        {
            // Returns an empty container; callers add their buttons to it.
            var buttonZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
            buttonZeile.Typ = BT_Typ.ButtonZeile;
            return buttonZeile;
        }

        #region Andere Buttons
        public static void ButtonPDFAnzeigenHinzufuegen(BT_ErfassungsfeldInfo _gruppe)
        {

            // The PDF button is built directly with type ButtonDrucken and a starting value of
            // false.
            var buttonAnzeigePDF = new BT_ErfassungsfeldInfo<bool?>()
            {
                Schluessel = "ButtonDrucken",
                AnzeigeText = "PDF anzeigen",
                Typ = BT_Typ.ButtonDrucken,
                PflichtFeld = false,
                Wert = false
            };

            var datenpaar = new BT_AuswahlEintrag<string>()
            {
                Schluessel = "RechneMich",
                Wert = "RechneMich"
            };

            // Adds to the DatenPaare list already present on the new object; only the RechneMich
            // pair is added here.
            buttonAnzeigePDF.DatenPaare.Add(datenpaar);

            _gruppe.Add(buttonAnzeigePDF);
        }

        public static void ButtonBerechnenHinzufügen(BT_ErfassungsfeldInfo _gruppeButtonZeile)
        {
            var buttonBerechnen = BT_ErfassungsfeldFabrik.InfoBool("ButtonBerechnen", "Berechnen");

            
            buttonBerechnen.PflichtFeld = false;
            buttonBerechnen.Typ = BT_Typ.Button;
            buttonBerechnen.Wert = false;
            // Assigned rather than added, so any flag set by the factory is overwritten with
            // PruefModus.
            buttonBerechnen.Kennzeichen = BT_Kennzeichen.PruefModus;
            _gruppeButtonZeile.Add(buttonBerechnen);

        }

        /// <summary>
        /// zur arbeit freigegeben
        /// </summary>
        public static BT_ErfassungsfeldInfo GetButtonZeile(string _schluessel, string _anzeigetext, BT_Typ? _typ, BT_Kennzeichen? _kennzeichen)
        {
            // Builds a row with a single button. _typ and _kennzeichen are applied as given, so
            // passing null leaves the button's Typ or Kennzeichen null.
            var buttonZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
            buttonZeile.Typ = BT_Typ.ButtonZeile;
            var testButton = BT_ErfassungsfeldFabrik.InfoBool(_schluessel, _anzeigetext);

            testButton.Typ = _typ;
            testButton.Wert = false;
            testButton.Kennzeichen = _kennzeichen;

            buttonZeile.Add(testButton);
            return buttonZeile;
        }

        #endregion Andere Buttons

        #endregion GetButtonZeile

        #region Wert Person


        /// <summary>
        /// Ist für Aufruf mit static functional in SYRIVO.mapping vorgesehen
        /// [Partner,Produktbaustein]
        /// </summary>
        /// <param name="_TuplePartnerProduktbaustein">BeteiligungsTyp.Vn und Risiko-Partner kommen aus Produktbaustein.</param>
        public static object GetWertPersonStaticObj(BT_ErfassungsfeldInfo _efi, object _TuplePartnerProduktbaustein)
        {
            // The as-cast gives null for any other object, including a tuple with different item
            // types, and that leads to the exception below.
            Tuple<BT_Partner, BT_Produktbaustein> tupel = _TuplePartnerProduktbaustein as Tuple<BT_Partner, BT_Produktbaustein>;

            if (tupel != null)
            {
                BT_Partner partner = tupel.Item1;
                BT_Produktbaustein produktbaustein = tupel.Item2;

                // One of the two items is enough; the other is passed on as null, and no Daten is
                // supplied from this static context.
                if (partner != null || produktbaustein != null)
                    return GetWertPerson(_efi, partner, null, produktbaustein);
            }

            // The message has the Hinweis kind but is logged through Log4BT.Fehler before being
            // thrown, so each rejected call both logs and raises.
            var meldung = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, "getWertPerson benötigt BT_Partner und BT_Produktbaustein"));

            Log4BT.Fehler(BT_LogBereich.I_Logik, meldung, "getWertPerson benötigt BT_Partner und BT_Produktbaustein");
            throw meldung;
        }


        /// <summary>
        /// die MethoTo benötigt einen Partner als Parameter
        /// </summary>
        public object GetWertPersonObj(BT_ErfassungsfeldInfo _efi, object _person)
        {
            // Accepts null or a BT_Partner. A null person still reaches GetWertPerson, with
            // partner null, together with this instance's Daten.
            var partner = _person as BT_Partner;

            if (_person == null || partner != null)
                return GetWertPerson(_efi, partner, Daten, null);

            // Any argument of another type is logged and rejected with a BT_Exception.
            var meldung = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, "getWertPerson benötigt BT_Partner"));

            Log4BT.Fehler(BT_LogBereich.I_Logik, meldung, "getWertPerson benötigt BT_Partner");
            throw meldung;
        }

        /// <summary>
        /// Same type check as GetWertPersonObj but static, so it passes neither Daten nor a
        /// Produktbaustein.
        /// </summary>
        public static object GetWertNurPersonObj(BT_ErfassungsfeldInfo _efi, object _person)
        {
            var partner = _person as BT_Partner;

            if (_person == null || partner != null)
                return GetWertPerson(_efi, partner, null, null);

            var meldung = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, "getWertPerson benötigt BT_Partner"));

            Log4BT.Fehler(BT_LogBereich.I_Logik, meldung, "getWertPerson benötigt BT_Partner");
            throw meldung;
        }
        #endregion

    }
}
