/*
 * Maps the historical-course transfer value in a person's health-insurance data between a text key
 * and BT_ST_HistorischerVerlauf. There are exactly two entries, and each uses its enum member's
 * ToString() as its Text, so Create(string) matches on that member name. Create(BT_Person) reads
 * the current value from the first BT_Partnerdaten in ZusaetzlichePartnerdaten. FuelleBipro
 * resolves a text through Create(string) and writes the matching enum into the same place. Liste
 * exposes the same two entries, in the same order, as plain selection entries.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
    public class BT_UebertragungswertHistorischerVerlaufInfo : BT_InfoBasis
    {
        #region Konstruktor

        /// <summary>
        /// The constructor is private, so only the static properties below create instances and
        /// Alle lists every possible value.
        /// </summary>
        private BT_UebertragungswertHistorischerVerlaufInfo
            (string _text, BT_ST_HistorischerVerlauf _verlauf)
            : base(_text)
        {
            Verlauf = _verlauf;
        }

        #endregion Konstruktor

        #region Eigenschaften

        public BT_ST_HistorischerVerlauf Verlauf { get; set; }

        #endregion Eigenschaften

        #region Statische Werte

        public static BT_UebertragungswertHistorischerVerlaufInfo Altbestandskunde
        {
            get
            {
                // The text is the enum member name, for example "AltbestandskundeImVU_01", which
                // is what Create(string) later compares against.
                return new BT_UebertragungswertHistorischerVerlaufInfo(
                    BT_ST_HistorischerVerlauf.AltbestandskundeImVU_01.ToString(),
                    BT_ST_HistorischerVerlauf.AltbestandskundeImVU_01);
            }
        }

        public static BT_UebertragungswertHistorischerVerlaufInfo VersicherterImBasistarif
        {
            get
            {
                return new BT_UebertragungswertHistorischerVerlaufInfo(
                    BT_ST_HistorischerVerlauf.VersicherterImBasistaif_02.ToString(),
                    BT_ST_HistorischerVerlauf.VersicherterImBasistaif_02);
            }
        }

        #endregion Statische Werte

        #region Methoden

        public static IEnumerable<BT_UebertragungswertHistorischerVerlaufInfo> Alle()
        {
            yield return Altbestandskunde;
            yield return VersicherterImBasistarif;
        }

        /// <summary>
        /// Erzeugt eine Instanz dieser im _text gegebenen Klasse. Liegt im Text ein Wert vor, welcher nicht
        /// in dieser Klasse statisch vorliegt, wird null zurückgegeben.
        /// </summary>
        /// <param name="_text"></param>
        /// <returns></returns>
        public static BT_UebertragungswertHistorischerVerlaufInfo Create(string _text)
        {
            if (string.IsNullOrEmpty(_text)) return null;
            // This is an exact, case-sensitive comparison with Text, so any name not produced by
            // the two properties returns null.
            return Alle().FirstOrDefault(_info => _info.Text == _text);
        }

        /// <summary>
        /// Erzeugt eine Instanz dieser Klasse aus den Partnerdaten der _person. Liegt dort kein Wert vor,
        /// welcher in dieser Klasse statisch vorliegt, wird null zurückgegeben.
        /// </summary>
        /// <param name="_person"></param>
        /// <returns></returns>
        public static BT_UebertragungswertHistorischerVerlaufInfo Create(BT_Person _person)
        {
            if (_person == null) return null;
            BT_Partnerdaten partnerdaten =
                _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
            if (partnerdaten == null) return null;
            if (partnerdaten.Uebertragungswerte == null) return null;
            if (partnerdaten.Uebertragungswerte.Kranken == null) return null;
            // Any HistorischerVerlauf value other than the two listed members, including its
            // default, gives null.
            return Alle().FirstOrDefault(
                _info => _info.Verlauf == partnerdaten.Uebertragungswerte.Kranken.HistorischerVerlauf);
        }

        /// <summary>
        /// Erstellt das Mapping vom Wert auf den BiPRO-Wert
        /// </summary>
        public static void FuelleBipro(BT_Person _person, string _text)
        {
            if (_person == null) return;
            BT_Partnerdaten partnerdaten =
                _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
            if (partnerdaten == null) return;
            BT_UebertragungswertHistorischerVerlaufInfo info = Create(_text);
            // An unknown text, or a missing Uebertragungswerte container, leaves the person
            // unchanged. Only the Kranken part below is created on demand, never the container
            // itself.
            if (info != null && partnerdaten.Uebertragungswerte != null)
            {
                if (partnerdaten.Uebertragungswerte.Kranken == null)
                {
                    partnerdaten.Uebertragungswerte.Kranken = new BT_UebertragungswertKranken();
                }

                // For example, the text "VersicherterImBasistaif_02" stores
                // VersicherterImBasistaif_02, which Create(_person) then maps back to
                // VersicherterImBasistarif.
                partnerdaten.Uebertragungswerte.Kranken.HistorischerVerlauf = info.Verlauf;
            }
        }

        /// <summary>
        /// Liste der einfachen Werte, ohne Klasse
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<BT_AuswahlEintrag<string>> Liste()
        {
            yield return Altbestandskunde.AuswahlEintrag();
            yield return VersicherterImBasistarif.AuswahlEintrag();
        }

        #endregion Methoden
    }
}
