using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
namespace SYRIVO.Net.BL.AntragOF
{
    /// <summary>
    /// Basisklasse / Oberfläche zur "Darstellung / Eingabe" Einer BiPro422 / Bipro999 Lebensversicherungs-Anfrage (Deckungsbeitragsrechnung)
    /// </summary>
    public partial class BT_BLAntragOF : Antrag.BT_BLAntrag, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// erzeugt Uid aus dem AnzeigeText der Eigabefeld-Info
        /// </summary>
        public void ErzeugeUidAusEfiAnzeigeText(BT_ErfassungsfeldInfo _efi)
        {
            // The label must not be null; this call would throw before any Uid is set.
            string result = _efi.AnzeigeText.Replace("?", "");

            result = result.Replace("'", "");
            // Umlauts and ß are spelled out so the Uid is built only from ASCII letters; a
            // lower-case "ä" and an upper-case "Ä" map to different results, and "Ö" is left as it
            // stands.
            result = result.Replace("ß", "ss");
            result = result.Replace("ä", "ae");
            result = result.Replace("ö", "oe");
            result = result.Replace("ü", "ue");
            result = result.Replace("Ü", "Ue");
            result = result.Replace("Ä", "Ae");
            result = result.Replace(":", "");
            result = result.Replace(".", "");
            result = result.Replace(";", "");
            result = result.Replace("=", "");
            result = result.Replace(",", "");
            result = result.Replace("(", "");
            result = result.Replace(")", "");
            result = result.Replace("[", "");
            result = result.Replace("]", "");
            result = result.Replace("/", "");
            // Spaces become underscores before hyphens are removed, so "Raucher - ja" turns into
            // "Raucher__ja" with two underscores.
            result = result.Replace(" ", "_");
            result = result.Replace("-", "");
            result = result.Replace("*", "");
            result = result.Replace(">", "");
            result = result.Replace("+", "");
            result = result.Replace("<", "");
            // "%" is spelled out rather than dropped, so "10 %" becomes "10_prozent" and stays
            // apart from "10".
            result = result.Replace("%", "prozent");
            result = result.Insert(0, "");
            
            // The Uid keeps at most the first 20 characters of the cleaned label, so two labels
            // that match in their first 20 characters give the same Uid.
            _efi.Uid = result.Length < 21 ? result : result.Substring(0,20);

        }


        /// <summary>
        /// Fügt kind-efi mit dem Anzeigetext "Übernehmen", dem datenpaar "POSBUTTON",
        /// schlüsselr _gruppe.Schluessel + "OK" und typ = 1 zu den Gruppeneigaebefeldern
        /// von _gruppe hinzu.
        /// Diese kind-efi wird von der Oberfläche genutzt, um den Dialog zu schließen und die
        /// Werte in den Dialog zu übernehmen.
        /// </summary>
        public static void UebernehmenButtonHinzufuegen(BT_ErfassungsfeldInfo _gruppe)
        {
            BT_ErfassungsfeldInfo<bool?> okDatenpaar = new BT_ErfassungsfeldInfo<bool?>
                                                            {
                                                                Typ = BT_Typ.Bool,
                                                                Kennzeichen = BT_Kennzeichen.NurAnzeige,
                                                                AnzeigeText = "Übernehmen",
                                                                Schluessel = _gruppe.Schluessel + "OK",
                                                                UpdateNoetig = true,
                                                                Uid = "OK" + _gruppe.Uid,
                                                                PflichtFeld = false
                                                            };
           // The "POSBUTTON" pair marks this child as the group's confirm button; it is added
           // before the child joins the group so the child is already marked when it is added.
           POSButtonDatenpaarHinzufuegen(okDatenpaar);
                                                            
            
            _gruppe.KindInfos.Add(okDatenpaar);
        }

        /// <summary>
        /// Fügt kind-efi mit dem Anzeigetext "Risikoprüfung", 
        /// schlüsselr "ButtonPruefen" und typ = 9 zu den Gruppeneigaebefeldern
        /// von _gruppe hinzu.
        /// Diese kind-efi wird von der Oberfläche genutzt, um die 
        /// Risikoprüfung aufzurufen.
        /// </summary>
        public static void RisikoPruefungButtonHinzufuegen(BT_ErfassungsfeldInfo _gruppe)
        {
            BT_ErfassungsfeldInfo<bool?> pruefungButton = new BT_ErfassungsfeldInfo<bool?>
                                                            {
                                                                Typ = BT_Typ.Button,
                                                                AnzeigeText = "Risikoprüfung",
                                                                Schluessel = "ButtonPruefen",
                                                                UpdateNoetig = false,
                                                                PflichtFeld = false
                                                            };
            // The value starts as false so the button reads as not pressed until the screen sets
            // it.
            pruefungButton.Wert = false;


           
            _gruppe.KindInfos.Add(pruefungButton);
        }

        private static void POSButtonDatenpaarHinzufuegen(BT_ErfassungsfeldInfo _efi)
        {
            // A null field is ignored instead of throwing, so callers need not check first.
            if (_efi == null)
            {
                return;
            }

            BT_AuswahlEintrag<string> buttonPaar = new BT_AuswahlEintrag<string> { Schluessel = "POSBUTTON" , Wert = ""};

            _efi.DatenPaare.Add(buttonPaar);
        }

        /// <summary>
        /// Setzt die Werte im Fragenkomplex bzw. der Einfachen Frage
        /// anhand der ErfassungsfeldInfo _info.
        /// 
        /// Voraussetzung: alle FragenKOmplex- und EinfacheFrage klasse
        /// besitzen ein ErfassungsfeldInfo _info Element
        /// auf diese Weise koennen Schluessel, SYRIVO-Nummer, 
        /// Zuordnungsnummer, Beschreibung, usw. aus der Efi
        /// zugeordnet werden.
        /// </summary>
        /// <param name="_letzteAktualisierteFragen">
        /// Liste der zuletzt aktualisierten FragenKomplexe bzw. Fragen
        /// Hiermit koennen die Datenbankobjekt, mit BT_DataContext.Context().CreateUpdateList()
        /// zu aktualisiert werden.
        /// </param>
        public void SetWertFrageKomplexAusEfi(BT_ErfassungsfeldInfo _info, ref List<BT_Fragenkomplex> _fragenKomplexListe, ref string _zuordnung,
                                                ref List<BT_EinfacheFrage> _letzteAktualisierteFragen)
        {
            // This overload throws away the change flag; callers that need to know whether an
            // answer changed must use the overload that takes it.
            bool antwortGeaendert = false;
            
            SetWertFrageKomplexAusEfi(_info, ref _fragenKomplexListe, ref _zuordnung, ref _letzteAktualisierteFragen, ref antwortGeaendert);
        }


        /// <summary>
        /// Setzt die Werte im Fragenkomplex bzw. der Einfachen Frage
        /// anhand der ErfassungsfeldInfo _info.
        /// 
        /// Voraussetzung: alle FragenKOmplex- und EinfacheFrage klasse
        /// besitzen ein ErfassungsfeldInfo _info Element
        /// auf diese Weise koennen Schluessel, SYRIVO-Nummer, 
        /// Zuordnungsnummer, Beschreibung, usw. aus der Efi
        /// zugeordnet werden.
        /// </summary>
        /// <param name="_letzteAktualisierteFragen">
        /// Liste der zuletzt aktualisierten FragenKomplexe bzw. Fragen
        /// Hiermit koennen die Datenbankobjekt, mit BT_DataContext.Context().CreateUpdateList()
        /// zu aktualisiert werden.
        /// </param>
        public void SetWertFrageKomplexAusEfi(BT_ErfassungsfeldInfo _info, ref List<BT_Fragenkomplex> _fragenKomplexListe, ref string _zuordnung,
                                                ref List<BT_EinfacheFrage> _letzteAktualisierteFragen, ref bool _antwortGeaendert)
        {
            // wenn das efi selbst kein kind hat,
            // wird es direkt verarbeitet
            if (_info.KindInfos.Count == 0)
            {
                // A field with no children is handled as its own child with no follower; i starts
                // at -1 because the handler takes the index by reference.
                int i = -1;
                VerarbeiteEfi(_info, ref _fragenKomplexListe, ref _zuordnung, ref _letzteAktualisierteFragen, ref _antwortGeaendert, _info, null, ref i);
                return;
            }


            for(int i = 0; i < _info.KindInfos.Count;i ++)
            {
                BT_ErfassungsfeldInfo _efiKind = _info.KindInfos[i];
                BT_ErfassungsfeldInfo _efiKindKind = null;

                // Each child is handed over together with the next sibling, or null for the last
                // one, so the handler can look one field ahead.
                if (i < _info.KindInfos.Count - 1)
                {
                    _efiKindKind = _info.KindInfos[i + 1];
                }

                // The index is passed by reference, so the handler may move it forward to skip the
                // sibling it has already used; the loop's own increment comes on top of that.
                VerarbeiteEfi(_info, ref _fragenKomplexListe, ref _zuordnung, ref _letzteAktualisierteFragen, ref _antwortGeaendert, _efiKind, _efiKindKind, ref i);
               
            } // ende for(int i = 0;i < _info.KindInfos.Count, i++)
        } // end public void SetWertFrageKomplexAusEfi


    }
}
