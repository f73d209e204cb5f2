/*
 * Maps the handover form of an application's additional forms
 * (BT_Antrag.ZusatzformulareUebergabeform) to selectable entries and back, offering only paper and
 * e-mail. Each instance pairs a display text with an enum value whose name is the string key.
 * Liste yields both entries as key/text pairs, and Create turns a key or an application's value
 * into an instance. Get/SetFormDerAushaendigung read and write the application's value as such a
 * key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Basis {
    public class BT_FormDerAushaendigungZusatzformulare : BT_InfoBasis {
        public BT_FormDerAushaendigungZusatzformulare() { }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="_text">Angezeigter Text.</param>
        /// <param name="_uebergabeForm">Die Schlüssel wird aus dem UebergabeForm abgeleitet.</param>
        public BT_FormDerAushaendigungZusatzformulare(string _text, BT_ST_BedingungUebergabeform? _uebergabeForm) : base(_text) {
            this.UebergabeForm = _uebergabeForm;
            // For example, EMail_03 gives the key "EMail_03".
            this.Schluessel = _uebergabeForm.ToString();  // Schlüssel
        }

        public BT_AuswahlEintrag<string> AuswahlEintrag {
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
        public static BT_FormDerAushaendigungZusatzformulare Papier { get { return new BT_FormDerAushaendigungZusatzformulare("Papier", BT_ST_BedingungUebergabeform.Ausdruck_02); } }


        ////////// BT_UebergabeformEMail //////////

        public static BT_FormDerAushaendigungZusatzformulare Email { get { return new BT_FormDerAushaendigungZusatzformulare("E-Mail", BT_ST_BedingungUebergabeform.EMail_03); } }




        /// <summary>
        /// There are only two entries, and every access builds new instances, so matching is done
        /// on Schluessel.
        /// </summary>
        public static IEnumerable<BT_FormDerAushaendigungZusatzformulare> Alle() {
            // Eigene InfoBasis.
            yield return Papier;
            yield return Email;
        }

        public static BT_FormDerAushaendigungZusatzformulare Create(string _formDerAushaendigung) {
            if (_formDerAushaendigung == null) return null;
            // Returns null for a null key, or for any key other than the Papier and E-Mail keys.
            return Alle().FirstOrDefault(_info => _info.Schluessel == _formDerAushaendigung);
        }

        public static BT_FormDerAushaendigungZusatzformulare Create(BT_Antrag _antrag) {
            if (_antrag == null) return null;
            if (_antrag.ZusatzformulareUebergabeform == null) return null;
            // Values such as Datentraeger_05 or KeineAngabe_00 have no entry here and yield null.
            return Create(_antrag.ZusatzformulareUebergabeform.ToString());
        }

        public static IEnumerable<BT_AuswahlEintrag<string>> Liste() {
            yield return Papier.AuswahlEintrag;
            yield return Email.AuswahlEintrag;
        }

        public static string GetFormDerAushaendigung(BT_Antrag _antrag) {
            if (_antrag == null) return null;
            if (_antrag.ZusatzformulareUebergabeform == null) return null;
            // Unlike the main handover form, no value is filtered out here. Any set enum value
            // comes back as its name, even one that Create would resolve to null.
            return ((BT_ST_BedingungUebergabeform)_antrag.ZusatzformulareUebergabeform).ToString();
        }

        public static void SetFormDerAushaendigung(string _schluessel, BT_Antrag _antrag) {
            if (_antrag == null) return;
            if (String.IsNullOrWhiteSpace(_schluessel)) return;

            // Enum setzen.
            BT_FormDerAushaendigungZusatzformulare _info = Alle().FirstOrDefault(_item => _item.Schluessel == _schluessel);
            if (_info == null) return;
            // Blank or unknown keys return before this point and leave the value untouched. Unlike
            // the main handover form, no free-text field is cleared here.
            _antrag.ZusatzformulareUebergabeform = _info.UebergabeForm;
        }
    }
}
