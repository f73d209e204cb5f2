using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Versorgungsanalyse
{
    /// <summary>
    /// Infotyp für die Auswahllisten für das Anlegerprofil eines Kunden.
    /// </summary>
    public class BT_AnlegerprofilInfo : BT_InfoBasis
    {
        /// <summary>
        /// Getter für das Anlegerprofil
        /// </summary>
        public BT_ST_Risikoprofil? Anlegerprofil { get; set; }

        /// <summary>
        /// Instances are created only through the static properties below, so the set of possible
        /// entries is fixed by this class.
        /// </summary>
        private BT_AnlegerprofilInfo(string text, BT_ST_Risikoprofil? anlegerprofil)
            : base(text)
        {
            Anlegerprofil = anlegerprofil;
        }

        /// <summary>
        /// Leerer Eintrag ohne Anlegerprofil.
        /// </summary>
        public static BT_AnlegerprofilInfo KeineAuswahl
        {
            get
            {
                // Every access builds a new instance, so entries must be compared by Anlegerprofil
                // or Schluessel, never by reference.
                return new BT_AnlegerprofilInfo(" ", null);
            }
        }

        /// <summary>
        /// Sicherheitsorientiertes Anlegerprofil.
        /// </summary>
        public static BT_AnlegerprofilInfo Sicherheitsorientiert
        {
            get
            {
                return new BT_AnlegerprofilInfo("Sicherheitsorientiert", BT_ST_Risikoprofil.Sicher);
            }
        }

        /// <summary>
        /// Renditeorientiertes Anlegerprofil.
        /// </summary>
        public static BT_AnlegerprofilInfo Renditeorientiert
        {
            get
            {
                return new BT_AnlegerprofilInfo("Renditeorientiert", BT_ST_Risikoprofil.Rendite);
            }
        }

        /// <summary>
        /// Chancenorientiertes Anlegerprofil.
        /// </summary>
        public static BT_AnlegerprofilInfo Chancenorientiert
        {
            get
            {
                return new BT_AnlegerprofilInfo("Chancenorientiert", BT_ST_Risikoprofil.Chance);
            }
        }

        /// <summary>
        /// Getter für die Auswahlliste auf der Analyseseite.
        /// </summary>
        private static IEnumerable<BT_AnlegerprofilInfo> Alle()
        {
            // The empty entry comes first so that it heads the selection list when Liste is called
            // with an empty entry.
            yield return KeineAuswahl;

            yield return Sicherheitsorientiert;
            yield return Renditeorientiert;
            yield return Chancenorientiert;
        }

        /// <summary>
        /// Statische Methode, um aus den BiPRO-Anlagerprofil-Daten ein BT_AnlegerprofilInfo zu erzeugen.
        /// </summary>
        public static BT_AnlegerprofilInfo Create(BT_AnalysePartnerDaten analysePartnerDaten, bool hatLeerenEintrag)
        {
            if (analysePartnerDaten != null)
            {
                // A missing Risikoprofil is handled by the overload below; only a null partner
                // record yields null here.
                return Create(analysePartnerDaten.Risikoprofil, hatLeerenEintrag);
            }
            return null;
        }

        /// <summary>
        /// Statische Methode, um aus BiPRO_Risikoprofil ein BT_AnlegerprofilInfo zu erzeugen.
        /// </summary>
        private static BT_AnlegerprofilInfo Create(BT_ST_Risikoprofil? anlegerprofil, bool hatLeerenEintrag)
        {
            // With no profile stored, the caller decides whether the blank entry or null comes
            // back.
            if(anlegerprofil == null)
            {
                return hatLeerenEintrag ? KeineAuswahl : null;
            }
            // A profile value not listed in Alle yields null rather than an exception.
            return Alle().FirstOrDefault(x => x.Anlegerprofil == anlegerprofil);
        }

        /// <summary>
        /// Statische Methode, um aus einem Anzeigetext ein BT_AnlegerprofilInfo zu erzeugen.
        /// </summary>
        private static BT_AnlegerprofilInfo Create(string text, bool hatLeerenEintrag)
        {
            // Blank or whitespace text counts as no selection, which matches the single space used
            // as the KeineAuswahl text.
            if (string.IsNullOrWhiteSpace(text))
            {
                return hatLeerenEintrag ? KeineAuswahl : null;
            }
            // Lookup uses Schluessel, so the incoming text must match it exactly; any other text
            // yields null.
            return Alle().FirstOrDefault(x => x.Schluessel == text);
        }

        /// <summary>
        /// Statische Methode, um Anlegerprofil aus Anzeigetext in BiPRO AnalysePartnerDatenobjekt zu 
        /// schreiben. Es wird kein leerer Eintrag akzeptiert!
        /// </summary>
        public static BT_ST_Risikoprofil? FuelleBipro(string anlegerProfilText,
                                                      BT_AnalysePartnerDaten analysePartnerDaten)
        {
            if (analysePartnerDaten == null)
            {
                throw new ArgumentNullException("_analysePartnerDaten", "interner Fehler: AnlegerprofilInfo.FülleBiPRO benötigt gültige BiPRO-AnalysePartnerDaten");
            }
            // NIE einen leeren Eintrag reinlassen!
            var anlegerprofil = Create(anlegerProfilText, true);
            // Both a null result (unknown text) and KeineAuswahl end with Risikoprofil set to
            // null.
            if (anlegerprofil == null)
            {
                analysePartnerDaten.Risikoprofil = null;
            }
            else
            {
                analysePartnerDaten.Risikoprofil = anlegerprofil.Anlegerprofil;
            }
            // The value actually written is returned, so callers can see when unknown text cleared
            // the profile.
            return analysePartnerDaten.Risikoprofil;

        }
        /// <summary>
        /// Gib eine Liste von Anlegerprofilen für GUI-Auswahllisten aus.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Liste(bool hatLeerenEintrag)
        {
            var ergebnis = new List<BT_AuswahlEintrag<string>>();

            if (hatLeerenEintrag)
            {
                ergebnis = Alle().Select(x => x.AuswahlEintrag()).ToList();
            }
            else
            {
                // Filtering by blank Schluessel removes the KeineAuswahl entry and keeps the three
                // real profiles.
                ergebnis = Alle().Where(x => !string.IsNullOrWhiteSpace(x.Schluessel)).Select(y => y.AuswahlEintrag()).ToList();
            }

            return ergebnis;
        }

    }
}
