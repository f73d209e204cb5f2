/*
 * Sorts company industries into two fixed groups: those that cannot be insured and those that can
 * be insured only after a check. Both lists hold the ToString names of BT_STE_BerufsBrancheBasis
 * values, and they are built once when the class is first used. The two public methods do a plain
 * lookup in one list each. An industry in neither list gets false from both, so callers must treat
 * that case on their own. Because the lists share no entry, no value gets true from both methods.
 */
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.BetrieblicheKrankenversicherung
{
    public static class BetrieblicheBranchenHelper
    {
        /// <summary>
        /// The four names here, which include "undefiniert", make IstNichtVersicherbar return true.
        /// Each comparison is exact and case-sensitive on the enum's name text.
        /// </summary>
        private static readonly List<string> NichtVersicherbareBranchen = new List<string>
                                         {
                                             BT_STE_BerufsBrancheBasis.undefiniert.ToString(),
                                             BT_STE_BerufsBrancheBasis.Ziehharmonikahersteller.ToString(),
                                             BT_STE_BerufsBrancheBasis.Künstlerbarunternehmen.ToString(),
                                             BT_STE_BerufsBrancheBasis.ppAnderesnichtaufgeführtesGewerbe.ToString()
                                         };

        /// <summary>
        /// Each entry is an enum name. A caller passing a display text or another spelling gets no
        /// match.
        /// </summary>
        private static readonly List<string> NachPruefungVersicherbareBranchen = new List<string>
                                         {
                                             BT_STE_BerufsBrancheBasis.Bergbau_VerarbeitendeGewerbe_Gewinnung_Steinen_und_Erden.ToString(),
                                             BT_STE_BerufsBrancheBasis.Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_HerstellungVonBrut_und_Genussmitteln.ToString(),
                                             BT_STE_BerufsBrancheBasis.Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_Textilgewerbe.ToString(),
                                             BT_STE_BerufsBrancheBasis.Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_Papiergewerbe.ToString(),
                                             BT_STE_BerufsBrancheBasis.Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_HerstellungVonMöbel_Schmuck_Musikinstrumenten_Sportgeräte_Spielwaren_sonstigen_Erzeugnisse.ToString(),
                                             BT_STE_BerufsBrancheBasis.Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_HerstellungVonNahrungs_und_Futtermittel.ToString(),
                                             BT_STE_BerufsBrancheBasis.Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_HerstellungVonGetränken.ToString(),
                                             BT_STE_BerufsBrancheBasis.Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_ErbringungVonVerkehrsdienstleistungen.ToString(),
                                             BT_STE_BerufsBrancheBasis.Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_ErbringungVonFinanz__und_Versicherungsdienstleistungen.ToString(),
                                             BT_STE_BerufsBrancheBasis.Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_ErbringungVonDienstleistungen_Vermietung_beweglicher_Sachen.ToString(),
                                             BT_STE_BerufsBrancheBasis.Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_ErziehungUndUnterricht.ToString(),
                                             BT_STE_BerufsBrancheBasis.Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_HerstellungVonBekleidung.ToString(),
                                             BT_STE_BerufsBrancheBasis.Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_KreativUnheterhaltung_und_Erholung.ToString(),
                                             BT_STE_BerufsBrancheBasis.Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_ErbringVonDienstleistung_Bekämpfung_von_Umweltverschmutzungen_Schadensbeseitigungen.ToString(),
                                             BT_STE_BerufsBrancheBasis.Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_HerstellungVonKunststoff_und_GummiWaren.ToString(),
                                             BT_STE_BerufsBrancheBasis.Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_ErbringungVonSonstigen_wirtschaftlichen_Dienstleistungen.ToString(),
                                             BT_STE_BerufsBrancheBasis.Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_HerstellungVonMaschinen_und_Transportmittel.ToString(),
                                             BT_STE_BerufsBrancheBasis.Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_ErbringungVonSonstigenDienstleistungen.ToString(),
                                             BT_STE_BerufsBrancheBasis.Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_ErbSonstige_DienstleistungenFürDenPrivatenPrivatenHaushalt.ToString(),
                                             BT_STE_BerufsBrancheBasis.Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_ErbringungVonDienstleistungenDerForschungUndEntwicklung.ToString()
                                         };

        public static bool IstNichtVersicherbar(string branche)
        {
            // List.Contains scans the list in order with ordinal string equality. A null or empty
            // branche matches no entry and gives false.
            return NichtVersicherbareBranchen.Contains(branche);
        }

        public static bool NachPruefungVersicherbar(string branche)
        {
            // Gives true only for an exact name from the second list. It says nothing about the
            // first list, so a non-insurable industry also returns false here.
            return NachPruefungVersicherbareBranchen.Contains(branche);
        }
    }
}
