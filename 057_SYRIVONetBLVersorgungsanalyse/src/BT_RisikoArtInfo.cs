using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Versorgungsanalyse
{
    /// <summary>
    /// Hilfsklasse, die einen Listeneintrag für eine Risiko-Sparte Auswahlliste darstellt.
    /// </summary>
    public class BT_RisikoArtInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// Getter für die Eigenschaft RisikoArt.
        /// </summary>
        public BT_ST_RisikoArt RisikoArt { get; set; }

        /// <summary>
        /// The key is the enum name, for example "Sterbegeld", while the text is the longer display
        /// label.
        /// </summary>
        private BT_RisikoArtInfo(string text, BT_ST_RisikoArt risikoArt)
            : base(text, risikoArt.ToString())
        {
            RisikoArt = risikoArt;
        }

        private static BT_RisikoArtInfo Risikoleben
        {
            get
            {
                return new BT_RisikoArtInfo("Risikolebensversicherung", BT_ST_RisikoArt.RisikoVersicherung);
            }
        }

        private static BT_RisikoArtInfo Sterbegeld
        {
            get
            {
                return new BT_RisikoArtInfo("Sterbegeldversicherung", BT_ST_RisikoArt.Sterbegeld);
            }
        }

        private static BT_RisikoArtInfo Bestattung
        {
            get
            {
                return new BT_RisikoArtInfo("Bestattungsvorsorge", BT_ST_RisikoArt.Bestattung);
            }
        }
        /// <summary>
        /// Getter für alle Aufzählungswerte vom Typ BT_Info.
        /// </summary>
        private static IEnumerable<BT_RisikoArtInfo> Alle
        {
            get
            {
                // The order here sets the order in which Create searches; each RisikoArt occurs
                // once, so the order does not change the result.
                yield return Risikoleben;
                yield return Sterbegeld;
                yield return Bestattung;
            }
        }

        /// <summary>
        /// Liste der Einträge für GUI-Auswahllisten
        /// </summary>
        /// <returns>Auswahlliste mit Einträgen vom Typ BT_RisikoArtInfo</returns>
        public static List<BT_AuswahlEintrag<string>> Liste()
        {
            // Lists the same three entries in the same order as Alle, so entries added to Alle
            // must also be added here.
            return new List<BT_AuswahlEintrag<string>>() {Risikoleben.AuswahlEintrag(), Sterbegeld.AuswahlEintrag(), Bestattung.AuswahlEintrag()};
        }

        /// <summary>
        /// Stattische Methode, um ein BT_Info anhand eines Textes (der Eigenschaft Auswahleintrag)
        /// zu erzeugen.
        /// </summary>
        /// <param name="text">Text.</param>
        /// <returns>Erzeugte Info-Klasse BT_RisikoArtInfo.</returns>
        private static BT_RisikoArtInfo Create(string text)
        {
            // Matching is against Schluessel, which holds the enum name, not the display text; a
            // label such as "Sterbegeldversicherung" finds nothing unless the base class sets
            // Schluessel otherwise.
            return Alle.FirstOrDefault(x => x.Schluessel == text);
        }

        /// <summary>
        /// Stattische Methode, um ein BT_Info anhand eines Biprotyps zu erzeugen.
        /// </summary>
        /// <param name="risikoVertrag">Biprotyp vom Typ BT_RisikoVertrag</param>
        /// <returns>Erzeugte Info-Klasse BT_RisikoArtInfo.</returns>
        public static BT_RisikoArtInfo Create(BT_RisikoVertrag risikoVertrag)
        {
            if (risikoVertrag == null)
            {
                return null;
            }

            // Returns null when the contract's RisikoArt is not one of the three listed kinds.
            return Alle.FirstOrDefault(x => x.RisikoArt == risikoVertrag.RisikoArt);

        }

        /// <summary>
        /// Statische Methode, um Daten aus Text (Schlüssel/Text) in ein BiPRO-Datenobjekt (RisikoVertrag)
        /// zu schreiben.
        /// </summary>
        /// <param name="risikoSparte">String-Parameter</param>
        /// <param name="risikoVertrag">RisikoVertrag-Parameter</param>   
        public static void FuelleBipro(string risikoSparte, BT_RisikoVertrag risikoVertrag)
        {
            // Unrecognised or null text gives a null result, and the contract keeps its current
            // RisikoArt.
            var risikoInfo = Create(risikoSparte);

            if (risikoInfo != null)
            {
                // risikoVertrag is not checked for null and is dereferenced here whenever the text
                // matched.
                risikoVertrag.RisikoArt = risikoInfo.RisikoArt;
            }
        }
    }
}
