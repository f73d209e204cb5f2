/*
 * Marks each node of an input-field description tree with one data pair under the key "JsonTyp"
 * that names how the field is shown: tab, expander, message, button, list, radio button, typed
 * input or label. AddJsonInfo first removes any earlier pair with that key. It then walks an
 * ordered chain of checks where the first match wins, and finally recurses into every child with
 * tab set to false. Because of the removal, calling it again on the same tree replaces the marks
 * instead of duplicating them.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;


namespace SYRIVO.Net.BL.BasisOF{
    public static class BT_DMSchnittstelleJson{

    
        /// <summary>
        /// Key of every pair this code writes; the remaining fields are the values stored under it.
        /// </summary>
        public static string Schluessel = "JsonTyp";
        public static string Tab = "Tab";
        public static string Expander = "Expander";
        public static string Fehler = "Fehler";
        public static string Hinweis = "Hinweis";
        public static string Korrektur = "Korrektur";
        public static string Warung = "Warnung";
        public static string Button = "Button";
        public static string Liste = "Liste";
        public static string RadioButton = "RadioButton";
        public static string String = "String";
        public static string Email = "EMail";
        public static string Telefon= "Telefon";
        public static string Dec = "Dec";
        public static string Int = "Int";
        public static string Bool = "Bool";
        public static string Datum = "Datum";
        public static string Label ="Label";

        /// <summary>
        /// A null node returns with nothing changed. The tab flag counts only for this node,
        /// because children are always visited with false.
        /// </summary>
        public static void AddJsonInfo(this BT_ErfassungsfeldInfo efi, bool tab) {
            if (efi == null) {
                return;
            }
            
            // Each branch below adds at most one pair, so after this call a node holds zero or one
            // pair under this key.
            efi.DatenPaare.RemoveAll(paar => paar.Schluessel == Schluessel);
            

            // Tab is chosen only for a node without a parent that has at least one child and was
            // called with tab true. Recursive calls pass false, so nodes reached through recursion
            // never get Tab.
            if (efi.ElternInfo == null && efi.KindInfos != null && efi.KindInfos.Any() && tab) {
                efi.DatenPaare.Add(new BT_AuswahlEintrag<string>(Schluessel,Tab));
            } else if (efi.KindInfos != null && !efi.HatKennzeichen(BT_Kennzeichen.MitLabels) &&
                       efi.KindInfos.Any(kind =>
                           kind.Schluessel != "Fehler" && kind.Schluessel != "Hinweis" &&
                           kind.Schluessel != "Korrektur" && kind.Schluessel != "Warnung")) {
                // Expander is chosen when the node is not flagged MitLabels and has at least one
                // child whose key is none of the four message keys. For example, a node whose only
                // children are "Fehler" and "Hinweis" falls through. An empty child list also
                // falls through, because Any is false.
                efi.DatenPaare.Add(new BT_AuswahlEintrag<string>(Schluessel, Expander));
            }
            else if (efi.Schluessel == "Fehler") {
                // The message branches compare the node's own key with literals equal to the
                // constant values, so a message node gets its own key as its value.
                efi.DatenPaare.Add(new BT_AuswahlEintrag<string>(Schluessel, Fehler));
            }
            else if (efi.Schluessel == "Hinweis") {
                efi.DatenPaare.Add(new BT_AuswahlEintrag<string>(Schluessel, Hinweis));
            }
            else if (efi.Schluessel == "Korrektur") {
                efi.DatenPaare.Add(new BT_AuswahlEintrag<string>(Schluessel, Korrektur));
            }
            else if (efi.Schluessel == "Warnung") {
                efi.DatenPaare.Add(new BT_AuswahlEintrag<string>(Schluessel, Warung));
            }
            else if (efi.Kennzeichen != null &&
                     (efi.BesitztKennzeichen(BT_Kennzeichen.Button) ||
                      efi.BesitztKennzeichen(BT_Kennzeichen.ButtonSelektiv))) {
                // Kennzeichen is checked for null before BesitztKennzeichen is called on it.
                efi.DatenPaare.Add(new BT_AuswahlEintrag<string>(Schluessel,Button));
            }
            else if (efi.Typ == BT_Typ.Enum || efi.Typ == BT_Typ.EnumXL || efi.Typ == BT_Typ.NachfassListe ||
                      efi.Typ == BT_Typ.NachfassListeGruppeSortiert || efi.Typ == BT_Typ.NachfassListeSektorSortiert ||
                      efi.Typ == BT_Typ.NachfassListeSortiert || efi.Typ == BT_Typ.NachfassListeTourSortiert ||
                      efi.Typ == BT_Typ.PLZ || efi.Typ == BT_Typ.PLZPrimaer || efi.Typ == BT_Typ.PLZSekundaer ||
                      efi.Typ == BT_Typ.Time || efi.Typ == BT_Typ.Year ||
                      efi.Typ == BT_Typ.Byte || efi.Typ == BT_Typ.Short ||
                      efi.Typ == BT_Typ.Long||
                      efi.Typ == BT_Typ.HMLListe||efi.Typ == BT_Typ.BehandlungsartListe ||
                      efi.Typ == BT_Typ.HMLListeKurz||
                      efi.Typ == BT_Typ.Benutzer||
                      efi.Typ == BT_Typ.GruppeListeAlle||
                      efi.Typ == BT_Typ.GruppeListePrimaer||
                      efi.Typ == BT_Typ.GruppeListeSektorSortiert||
                      efi.Typ==BT_Typ.GruppeListeSortiert||
                      efi.Typ==BT_Typ.GruppeListeTourSortiert) {
                // This Typ check comes before the value-type tests, so these types always get
                // Button. For example, an int? field with Typ Short becomes Button, not Int.
                efi.DatenPaare.Add(new BT_AuswahlEintrag<string>(Schluessel,Button));
            }
            else if (efi is BT_ErfassungsfeldInfo<string> stringInfo)
            {

                // For typed fields, a non-empty AuswahlListe wins: HMLandBesonderheitListe gives
                // RadioButton and any other Typ gives Liste. A null or empty list falls through to
                // the plain type.
                if (stringInfo.AuswahlListe != null && stringInfo.AuswahlListe.Any()) {
                    stringInfo.DatenPaare.Add(new BT_AuswahlEintrag<string>(Schluessel,
                        stringInfo.Typ == BT_Typ.HMLandBesonderheitListe ? RadioButton : Liste));
                } else if (efi.Typ == BT_Typ.Telefon) {
                    // Telefon is reached only when there is no selection list.
                    efi.DatenPaare.Add(new BT_AuswahlEintrag<string>(Schluessel, Telefon));
                } else if (efi.Schluessel == "EMail" || efi.Schluessel == "EMailWiederholen") {
                    // E-mail is detected by key, not by Typ, and both keys get the same value
                    // "EMail".
                    efi.DatenPaare.Add(new BT_AuswahlEintrag<string>(Schluessel, Email));
                }
                else {
                    stringInfo.DatenPaare.Add(new BT_AuswahlEintrag<string>(Schluessel, String));
                }
            }
            else if (efi is BT_ErfassungsfeldInfo<Decimal?> decimalInfo)
            {
                // The list rule from the string case is repeated for decimal?, int?, bool? and
                // DateTime? fields. Without a list, each gets its own type value.
                if (decimalInfo.AuswahlListe != null && decimalInfo.AuswahlListe.Any()) {
                    decimalInfo.DatenPaare.Add(new BT_AuswahlEintrag<string>(Schluessel,
                        decimalInfo.Typ == BT_Typ.HMLandBesonderheitListe ? RadioButton : Liste));
                }
                else {
                    decimalInfo.DatenPaare.Add(new BT_AuswahlEintrag<string>(Schluessel, Dec));
                }
            }

            else if (efi is BT_ErfassungsfeldInfo<int?> intInfo) {
                if (intInfo.AuswahlListe != null && intInfo.AuswahlListe.Any()) {
                    intInfo.DatenPaare.Add(new BT_AuswahlEintrag<string>(Schluessel,
                        intInfo.Typ == BT_Typ.HMLandBesonderheitListe ? RadioButton : Liste));
                }
                else {
                    intInfo.DatenPaare.Add(new BT_AuswahlEintrag<string>(Schluessel, Int));
                }
            }
           
            else if (efi is BT_ErfassungsfeldInfo<bool?> boolInfo) {
                if (boolInfo.AuswahlListe != null && boolInfo.AuswahlListe.Any()) {
                    boolInfo.DatenPaare.Add(new BT_AuswahlEintrag<string>(Schluessel,
                        boolInfo.Typ == BT_Typ.HMLandBesonderheitListe ? RadioButton : Liste));
                }
                else {
                    boolInfo.DatenPaare.Add(new BT_AuswahlEintrag<string>(Schluessel, Bool));
                }
            }
            else if (efi is BT_ErfassungsfeldInfo<DateTime?> dateInfo) {
                if (dateInfo.AuswahlListe != null && dateInfo.AuswahlListe.Any()) {
                    dateInfo.DatenPaare.Add(new BT_AuswahlEintrag<string>(Schluessel,
                        dateInfo.Typ == BT_Typ.HMLandBesonderheitListe ? RadioButton : Liste));
                }
                else {
                    dateInfo.DatenPaare.Add(new BT_AuswahlEintrag<string>(Schluessel,Datum));
                }
            }
            else if (!string.IsNullOrWhiteSpace(efi.AnzeigeText)) {
                // Label is the fallback for a node of no matched value type that has a non-blank
                // AnzeigeText. Otherwise no pair is added and the node keeps no JsonTyp entry.
                efi.DatenPaare.Add(new BT_AuswahlEintrag<string>(Schluessel,Label));
            }

            // Children are processed depth-first even when this node became Tab or Expander. A
            // null child is skipped by the null check at the start of the recursive call.
            if (efi.KindInfos != null) {
                foreach (var kindInfo in efi.KindInfos) {
                    kindInfo.AddJsonInfo(false);
                }
            }
        }
    }
}
