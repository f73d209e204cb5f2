using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Versorgungsanalyse
{
    /// <summary>
    /// Infoklasse BT_BuArtInfo.
    /// </summary>
    public class BT_BuArtInfo : BT_InfoBasis
    {
        /// <summary>
        /// Art der Berufsunfähigkeitsabsicherung
        /// </summary>
        private BT_ST_BuArtID? BuArt { get; set; }

        /// <summary>
        /// As the constructor is private, the six static properties below are the only possible
        /// values.
        /// </summary>
        private BT_BuArtInfo(string text, BT_ST_BuArtID? buArt)
            : base(text)
        {
            BuArt = buArt;
        }

        private static BT_BuArtInfo Berufsunfaehigkeit
        {
            get
            {
                // Each access creates a new object, so equality checks must go through BuArt or
                // Schluessel.
                return new BT_BuArtInfo("Berufsunfähigkeit", BT_ST_BuArtID.Berufsunfaehigkeit);
            }
        }

        private static BT_BuArtInfo Grundunfaehigkeit
        {
            get
            {
                // The display text reads "Grundfähigkeit" although the member name is
                // Grundunfaehigkeit; lookups from GUI text must use this exact text.
                return new BT_BuArtInfo("Grundfähigkeit", BT_ST_BuArtID.Grundunfaehigkeit);
            }
        }

        private static BT_BuArtInfo Dienstunfaehigkeit
        {
            get
            {
                return new BT_BuArtInfo("Dienstunfähigkeit", BT_ST_BuArtID.Dienstunfaehigkeit);
            }
        }

        private static BT_BuArtInfo DreadDisease
        {
            get
            {
                return new BT_BuArtInfo("Dread Disease", BT_ST_BuArtID.DreadDisease);
            }
        }

        private static BT_BuArtInfo Schulunfaehigkeit
        {
            get
            {
                return new BT_BuArtInfo("Schulunfähigkeit", BT_ST_BuArtID.Schulunfaehigkeit);
            }
        }

        private static BT_BuArtInfo Erwerbsunfaehigkeit
        {
            get
            {
                return new BT_BuArtInfo("Erwerbsunfähigkeit", BT_ST_BuArtID.Erwerbsunfaehigkeit);
            }
        }
        /// <summary>
        /// Alle Instanzen des aufzählbaren Typs BT_BuArtInfo
        /// </summary>
        /// <returns>Liste aller Aufzählungswerte vom Typ BT_BuArtInfo</returns>
        private static IEnumerable<BT_BuArtInfo> Alle()
        {
            yield return Berufsunfaehigkeit;
            yield return Grundunfaehigkeit;
            yield return Dienstunfaehigkeit;
            yield return DreadDisease;
            yield return Schulunfaehigkeit;
            yield return Erwerbsunfaehigkeit;
        }

        /// <summary>
        /// Liste der Einträge für GUI-Auswahllisten
        /// </summary>
        /// <returns>Auswahlliste mit Einträgen vom Typ BT_BuArtInfo</returns>
        public static List<BT_AuswahlEintrag<string>> Liste()
        {
            // The list has no empty entry, so the GUI always offers one of the six kinds.
            return Alle().Select(x => x.AuswahlEintrag()).ToList();
        }

        /// <summary>
        /// Stattische Methode, um ein BT_Info anhand eines Textes (der Eigenschaft Auswahleintrag)
        /// zu erzeugen.
        /// </summary>
        /// <param name="text">Text.</param>
        /// <returns>Erzeugte Info-Klasse BT_BuArtInfo.</returns>
        private static BT_BuArtInfo Create(string text)
        {
            // Text matching no Schluessel, including null or blank text, yields null.
            return Alle().FirstOrDefault(x => x.Schluessel == text);
        }

        /// <summary>
        /// Statische Methode, um ein BT_Info anhand eines Biprotyps zu erzeugen.
        /// </summary>
        /// <param name="vertrag">Biprotyp</param>
        /// <returns>Erzeugte Info-Klasse BT_BuArtInfo.</returns>
        public static BT_BuArtInfo Create(BT_BestehenderVertrag vertrag)
        {
            if (vertrag == null)
            {
                return null; ;
            }

            // Only the first benefit component of kind Berufsunfaehigkeit is considered; any more
            // of that kind are ignored.
            var leistungsbaustein = vertrag.Leistung.FirstOrDefault(x => x.ArtID == BT_ST_Versorgungsart.Berufsunfaehigkeit);

            if (leistungsbaustein == null)
            {
                return null;
            }

            // A BuArtID that is null or not listed in Alle yields null.
            return Alle().FirstOrDefault(x => x.BuArt == leistungsbaustein.BuArtID);
        }


        /// <summary>
        /// Statische Methode, um Daten aus Text (Auswahleintrag) in ein BiPRO-Datenobjekt (AnalyseKunde bzw. AnalysePartner)
        /// zu schreiben.
        /// </summary>
        /// <param name="auswahleintrag">String-Parameter</param>
        /// <param name="vertrag">BestehenderVertrag-Parameter.</param>   
        public static void FuelleBipro(string auswahleintrag, BT_BestehenderVertrag vertrag)
        {
            if (vertrag != null)
            {
                // Unknown text leaves risikoInfo null; the benefit component then gets no BuArt.
                var risikoInfo = Create(auswahleintrag);
                // The same first-match rule as in Create applies, so reading and writing refer to
                // the same benefit component.
                var leistungsbaustein = vertrag.Leistung.FirstOrDefault(x => x.ArtID == BT_ST_Versorgungsart.Berufsunfaehigkeit);

                // A contract without a Berufsunfaehigkeit component is left unchanged.
                if (leistungsbaustein != null)
                {
                    leistungsbaustein.BuArtID = risikoInfo != null ? risikoInfo.BuArt : null;
                }
            }
        }
    }
}
