/*
 * Maps an application's handover form (BT_Antrag.BedingungUebergabeform) to selectable entries and
 * back again. There are four fixed instances: Papier, Datentraeger, Email and Sonstige. Each pairs
 * a display text with an enum value, and the enum value's name serves as the string key. Alle()
 * and the Liste variants build these instances, and the Liste methods yield them as key/text pairs
 * for selection lists, in differing subsets and orders. Create, GetFormDerAushaendigung and
 * SetFormDerAushaendigung translate between an application's enum value and such a key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Basis {
    public class BT_FormDerAushaendigung : BT_InfoBasis {
        public BT_FormDerAushaendigung() { }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="_text">Angezeigter Text.</param>
        /// <param name="_uebergabeForm">Die Schlüssel wird aus dem UebergabeForm abgeleitet.</param>
        public BT_FormDerAushaendigung(string _text, BT_ST_BedingungUebergabeform? _uebergabeForm) : base(_text) {
            this.UebergabeForm = _uebergabeForm;
            // The key is the enum member's name, so Ausdruck_02 gives "Ausdruck_02".
            // GetFormDerAushaendigung returns the same kind of string, so keys and application
            // values round-trip.
            this.Schluessel = _uebergabeForm.ToString();  // Schlüssel
        }

        public BT_AuswahlEintrag<string> AuswahlEintrag {
            // Builds a new selection entry on each read, with the key as the value and the display
            // text as the label.
            get { return new BT_AuswahlEintrag<string>(this.Schluessel, this.Text); }
        }

        /// <summary>
        /// Schlüssel.
        /// </summary>
        public string Schluessel { get; set; }

        /// <summary>
        /// Übergabeform.
        /// </summary>
        public BT_ST_BedingungUebergabeform? UebergabeForm { get; set; }

        ////////// Papier //////////

        /// <summary>
        /// In Papier abgeschlossen.
        /// </summary>
        public static BT_FormDerAushaendigung Papier { get { return new BT_FormDerAushaendigung("Papier", BT_ST_BedingungUebergabeform.Ausdruck_02); } }

        ////////// BT_UebergabeformDatentraeger //////////

        public static BT_FormDerAushaendigung Datentraeger { get { return new BT_FormDerAushaendigung("Datenträger (gebrannte CD)", BT_ST_BedingungUebergabeform.Datentraeger_05); } }

        ////////// BT_UebergabeformEMail //////////

        public static BT_FormDerAushaendigung Email { get { return new BT_FormDerAushaendigung("E-Mail", BT_ST_BedingungUebergabeform.EMail_03); } }


        /// <summary>
        /// Sonstige.
        /// </summary>
        public static BT_FormDerAushaendigung Sonstige { get { return new BT_FormDerAushaendigung("Sonstige (z.B. USB - Stick)", BT_ST_BedingungUebergabeform.KeineAngabe_00); } }

        /// <summary>
        /// Each static property returns a fresh instance on every access, so lookups over this
        /// sequence must compare Schluessel, never references.
        /// </summary>
        public static IEnumerable<BT_FormDerAushaendigung> Alle() {
            // Eigene InfoBasis.
            yield return Papier;
            yield return Datentraeger;
            yield return Email;
            yield return Sonstige;
        }

        public static BT_FormDerAushaendigung Create(string _formDerAushaendigung) {
            // A null key returns null, and so does a key that matches none of the four entries.
            if (_formDerAushaendigung == null) return null;
            return Alle().FirstOrDefault(_info => _info.Schluessel == _formDerAushaendigung);
        }

        public static BT_FormDerAushaendigung Create(BT_Antrag _antrag) {
            if (_antrag == null) return null;
            // Enum values without an entry here, such as OriginalDruckstueck_01 or Unbekannt, end
            // up as null through the string lookup.
            if (_antrag.BedingungUebergabeform == null) return null;
            return Create(_antrag.BedingungUebergabeform.ToString());
        }

        public static IEnumerable<BT_AuswahlEintrag<string>> Liste() {
            yield return Papier.AuswahlEintrag;
            yield return Datentraeger.AuswahlEintrag;
            yield return Email.AuswahlEintrag;
            yield return Sonstige.AuswahlEintrag;
        }

        /// <summary>
        /// Holds the same entries as ListeNurPapierUndEMail, but with E-Mail listed first.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeBrille() {
            yield return Email.AuswahlEintrag;
            yield return Papier.AuswahlEintrag;
        }

        public static IEnumerable<BT_AuswahlEintrag<string>> ListeNurPapierUndEMail() {
            yield return Papier.AuswahlEintrag;
            yield return Email.AuswahlEintrag;
        }

        /// <summary>
        /// Offers only E-Mail and Sonstige. Sonstige carries KeineAngabe_00, so choosing it keeps
        /// the free text in SonstigeUebergabeform.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeTouch() {
            yield return Email.AuswahlEintrag;
            yield return Sonstige.AuswahlEintrag;
        }

        public static string GetFormDerAushaendigung(BT_Antrag _antrag) {
            if (_antrag == null) return null;
            if (_antrag.BedingungUebergabeform == null) return null;
            // Unbekannt and OriginalDruckstueck_01 are reported as no selection. Any other set
            // value is returned as its enum name, which is the format Schluessel uses.
            if (_antrag.BedingungUebergabeform == BT_ST_BedingungUebergabeform.Unbekannt) return null;
            if (_antrag.BedingungUebergabeform == BT_ST_BedingungUebergabeform.OriginalDruckstueck_01) return null;
            return ((BT_ST_BedingungUebergabeform)_antrag.BedingungUebergabeform).ToString();
        }

        public static void SetFormDerAushaendigung(string _schluessel, BT_Antrag _antrag) {
            if (_antrag == null) return;
            if (String.IsNullOrWhiteSpace(_schluessel)) return;

            // Enum setzen.
            BT_FormDerAushaendigung _info = Alle().FirstOrDefault(_item => _item.Schluessel == _schluessel);
            // A blank key, or a key that is not among the four entries, leaves the application
            // unchanged.
            if (_info == null) return;
            // After the enum is set, SonstigeUebergabeform is cleared for every choice except
            // Sonstige (KeineAngabe_00), so free text survives only alongside that choice.
            _antrag.BedingungUebergabeform = _info.UebergabeForm;

            // Wenn Restriktions-Enum, den String löschen.
            if (_antrag.BedingungUebergabeform != BT_ST_BedingungUebergabeform.KeineAngabe_00)
                _antrag.SonstigeUebergabeform = null;
        }
    }
}
