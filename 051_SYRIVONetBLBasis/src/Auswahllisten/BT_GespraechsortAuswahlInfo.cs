/*
 * Models where a consultation took place as four known places, each with a fixed key string and
 * display text, and converts between them and a BT_Beratung. Selection lists are built from the
 * static properties, each creating a new instance, and AuswahlEintrag creates a new entry per
 * read, so relabelling one entry leaves others unchanged. The chosen key is stored in
 * OrtDerBeratungAuswahl and free text separately in OrtDerBeratung; Create and FuelleBiPro handle
 * the key, CreateGespraechsortFreieEingabe and FuelleBiProGespraechsortFreieEingabe the text.
 */
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.Basis.Auswahllisten
{
    /// <summary>
    /// Vorgaben für das Gespräch
    /// </summary>
    public class BT_GespraechsortAuswahlInfo : BT_InfoBasis
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_schluessel"></param>
        /// <param name="_text"></param>
        public BT_GespraechsortAuswahlInfo(string _schluessel, string _text)
            : base(_text)
        {
            Schluessel = _schluessel;
        }

        #region Bekannte Werte

        /// <summary>
        /// beim Kunden
        /// </summary>
        public static BT_GespraechsortAuswahlInfo BeimKunden
        {
            // Keys are fixed strings; Create only recognises these exact values.
            get { return new BT_GespraechsortAuswahlInfo("SchluesselBeimKunden", "beim Kunden"); }
        }

        /// <summary>
        /// beim Arbeitnehmer
        /// </summary>
        public static BT_GespraechsortAuswahlInfo BeimArbeitnehmer
        {
            get { return new BT_GespraechsortAuswahlInfo("SchluesselBeimArbeitnehmer", "beim Arbeitnehmer"); }
        }

        /// <summary>
        /// beim Vermittler
        /// </summary>
        public static BT_GespraechsortAuswahlInfo BeimVermittler
        {
            get { return new BT_GespraechsortAuswahlInfo("SchluesselBeimVermittler", "beim Vermittler"); }
        }

        /// <summary>
        /// freie Eingabe
        /// </summary>
        public static BT_GespraechsortAuswahlInfo FreieEingabe
        {
            get { return new BT_GespraechsortAuswahlInfo("SchluesselFreieEingabe", "freie Eingabe"); }
        }

        #endregion

        /// <summary>
        /// Auswahleintrag
        /// </summary>
        public BT_AuswahlEintrag<string> AuswahlEintrag
        {
            get
            {
                // Builds a new entry on each read, pairing the key with the base Text.
                return new BT_AuswahlEintrag<string>(Schluessel, Text);
            }
        }

        /// <summary>
        /// Schluessel für Auswahl
        /// </summary>
        public string Schluessel { get; set; }

        /// <summary>
        /// Alle Werte
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<BT_GespraechsortAuswahlInfo> Alle()
        {
            // Search order for Create; the keys are distinct, so at most one entry matches.
            yield return BeimKunden;
            yield return BeimVermittler;
            yield return FreieEingabe;
            yield return BeimArbeitnehmer;
        }

        /// <summary>
        /// Für Auswahlliste bei Erfassung
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeFuerErfassung()
        {
            // BeimArbeitnehmer is left out here and appears only in the BAV list.
            yield return BeimKunden.AuswahlEintrag;
            yield return BeimVermittler.AuswahlEintrag;
            yield return FreieEingabe.AuswahlEintrag;
        }


        /// <summary>
        /// Für Auswahlliste bei Erstellung des Beratungsprotokolls BAV
        /// </summary>
        /// <returns></returns>
        public static List<BT_AuswahlEintrag<string>> ListeFuerBeratungsbogenBav()
        {
            // Builds four entries in the order Kunden, Vermittler, Arbeitnehmer, freie Eingabe.
            // The first and last keep their keys but show "beim AG" and "anderer Ort"; since each
            // AuswahlEintrag read is a new object, the relabelling stays local to this list.
            var _retVal = new List<BT_AuswahlEintrag<string>>();
            var _eintrag = BeimKunden.AuswahlEintrag;
            _eintrag.Wert = "beim AG";
            _retVal.Add(_eintrag);
            _retVal.Add(BeimVermittler.AuswahlEintrag);
            _retVal.Add(BeimArbeitnehmer.AuswahlEintrag);

            _eintrag = FreieEingabe.AuswahlEintrag;
            _eintrag.Wert = "anderer Ort";
            _retVal.Add(_eintrag);

            return _retVal;
        }

        /// <summary>
        /// Factory
        /// </summary>
        /// <param name="schluessel"></param>
        /// <returns></returns>
        public static BT_GespraechsortAuswahlInfo Create(String schluessel)
        {
            // Blank or whitespace keys return null without searching; unknown keys also return
            // null.
            if (string.IsNullOrWhiteSpace(schluessel))
            {
                return null;
            }
            return Alle().FirstOrDefault(_info => _info.Schluessel == schluessel);
        }

        /// <summary>
        /// Factory
        /// </summary>
        /// <param name="beratung"></param>
        /// <returns></returns>
        public static BT_GespraechsortAuswahlInfo Create(BT_Beratung beratung)
        {
            if (beratung == null)
            {
                return null;
            }
            // Returns null when there is no consultation or no stored selection key.
            var schluessel = beratung.OrtDerBeratungAuswahl;
            if (schluessel == null)
            {
                return null;
            }
            return Create(schluessel);
        }

        /// <summary>
        /// GespraechsortFreieEingabe aus DM erzeugen
        /// </summary>
        public static String CreateGespraechsortFreieEingabe(BT_Beratung beratung)
        {
            // Returns the free-text place unchanged, possibly null; a null consultation gives
            // null.
            if (beratung == null)
            {
                return null;
            }
            var wert = beratung.OrtDerBeratung;
            return wert;
        }

        /// <summary>
        ///  Bipro füllen
        /// </summary>
        /// <param name="efiSchluessel"></param>
        /// <param name="beratung"></param>
        public static void FuelleBiPro(string efiSchluessel, BT_Beratung beratung)
        {
            // Writes the key as given, without checking it against Alle; a null consultation is
            // ignored.
            if (beratung != null)
            {
                beratung.OrtDerBeratungAuswahl = efiSchluessel;
            }
        }

        /// <summary>
        ///  Bipro füllen
        /// </summary>
        /// <param name="wert"></param>
        /// <param name="beratung"></param>
        public static void FuelleBiProGespraechsortFreieEingabe(string wert, BT_Beratung beratung)
        {
            // Only the free-text field is written; the selection key is left untouched.
            if (beratung != null)
            {
                beratung.OrtDerBeratung = wert;
            }
        }
    }
}
