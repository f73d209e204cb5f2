/*
 * Provides one item object for each member of the BT_STE_PortfoliobezeichnungErweitert
 * enumeration, and turns a text back into the matching item. The class extends
 * BT_EnumPortfoliobezeichnungBasis. Every static property builds a new instance each time it is
 * read, with Wert set to one enumeration member and EnumTyp set to that enumeration's type.
 * GetEnumItem compares the given text with the string form of each property's Wert in declaration
 * order and returns the first property that matches. Text that matches none of them is passed to
 * the base class's GetEnumItem. These members hold no fields of their own, so every result is
 * built when it is asked for and the call order does not matter.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// Enumerationsklasse fürs aktive Portfolio.
    /// </summary>
    [BT_EnumKlasse]
    public class BT_EnumPortfoliobezeichnungErweitert : BT_EnumPortfoliobezeichnungBasis
    {
        /// <summary>
        /// Each read of this property, and of every property below, runs the object initializer
        /// again and allocates a fresh instance. Two reads give equal contents but never the same
        /// reference. Changing Wert or EnumTyp on a returned object does not affect later reads.
        /// </summary>
        public static BT_EnumPortfoliobezeichnungErweitert Metzler_Depot { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Metzler_Depot, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Threadneedle_Depot { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Threadneedle_Depot, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        /// <summary>
        /// EnumTyp is set to the same enumeration type in every property of this class. Code
        /// holding an item can therefore read which enumeration its Wert belongs to without
        /// inspecting Wert itself.
        /// </summary>
        public static BT_EnumPortfoliobezeichnungErweitert Best_of_Franklin_Templeton_Depot { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Best_of_Franklin_Templeton_Depot, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert NUeRNBERGER_Depot_Oekologie { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.NUeRNBERGER_Depot_Oekologie, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Henderson_Depot_Europa { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Henderson_Depot_Europa, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Best_of_Wall_Street_Depot_Wachstum { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Best_of_Wall_Street_Depot_Wachstum, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Best_of_Wall_Street_Depot_Rendite { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Best_of_Wall_Street_Depot_Rendite, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Best_of_Wall_Street_Depot_Sicherheit { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Best_of_Wall_Street_Depot_Sicherheit, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Master_Depot { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Master_Depot, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert NUeRNBERGER_Depot_Wachstum { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.NUeRNBERGER_Depot_Wachstum, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert NUeRNBERGER_Depot_Rendite { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.NUeRNBERGER_Depot_Rendite, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert NUeRNBERGER_Depot_Sicherheit { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.NUeRNBERGER_Depot_Sicherheit, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert NUeRNBERGER_Depot_Zukunft { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.NUeRNBERGER_Depot_Zukunft, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert FFPB_MultiTrend_Doppelplus { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.FFPB_MultiTrend_Doppelplus, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert FFPB_MultiTrend_Plus { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.FFPB_MultiTrend_Plus, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Henderson_Gartmore_Continental_European_Fund_R_EUR { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Henderson_Gartmore_Continental_European_Fund_R_EUR, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert iShares_DAX_R___DE_ { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.iShares_DAX_R___DE_, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert FUeRST_FUGGER_Privatbank_Wachstum_OP { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.FUeRST_FUGGER_Privatbank_Wachstum_OP, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        /// <summary>
        /// Member names that contain runs of underscores, like this one, are found by GetEnumItem
        /// only if the caller's text has the same run of underscores in the same places. The lookup
        /// compares exact text and does no normalisation.
        /// </summary>
        public static BT_EnumPortfoliobezeichnungErweitert Templeton_Growth__Euro__Fund_A { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Templeton_Growth__Euro__Fund_A, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert OP_Euroland_Werte { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.OP_Euroland_Werte, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert NUeRNBERGER_Euroland_A { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.NUeRNBERGER_Euroland_A, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert FT_Frankfurt_Effekten_Fonds { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.FT_Frankfurt_Effekten_Fonds, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Profi_Auswahl_Depot { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Profi_Auswahl_Depot, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Carmignac_Investissement_A { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Carmignac_Investissement_A, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Carmignac_Patrimoine_A { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Carmignac_Patrimoine_A, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        /// <summary>
        /// This item is built the same way as the named portfolios around it, and the class
        /// attaches no extra data to it. Only its Wert tells it apart from the others.
        /// </summary>
        public static BT_EnumPortfoliobezeichnungErweitert Individuell { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Individuell, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert DWS_Akkumula { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.DWS_Akkumula, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert M_G_Global_Basics_Fund_A { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.M_G_Global_Basics_Fund_A, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert DWS_Deutschland { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.DWS_Deutschland, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Threadneedle_American_C1_USD { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Threadneedle_American_C1_USD, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Templeton_Asian_Growth_Fund_A_EUR { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Templeton_Asian_Growth_Fund_A_EUR, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert BlackRock_Fund_of_iShares__Conservative_L2 { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.BlackRock_Fund_of_iShares__Conservative_L2, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert BlackRock_Fund_of_iShares__Moderate_L2 { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.BlackRock_Fund_of_iShares__Moderate_L2, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert BlackRock_Fund_of_iShares__Growth_L2 { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.BlackRock_Fund_of_iShares__Growth_L2, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert BlackRock_Fund_of_iShares__Dynamic_L2 { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.BlackRock_Fund_of_iShares__Dynamic_L2, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Ethna_AKTIV_E_A { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Ethna_AKTIV_E_A, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Invesco_Balanced_Risk_Allocation_A_Acc { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Invesco_Balanced_Risk_Allocation_A_Acc, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert NUeRNBERGER_Depot_Dividenden { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.NUeRNBERGER_Depot_Dividenden, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        /// <summary>
        /// Each property has the same name as the enumeration member it stores. The name a caller
        /// writes in code is therefore the member that ends up in Wert.
        /// </summary>
        public static BT_EnumPortfoliobezeichnungErweitert Portfolio_offensiv { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Portfolio_offensiv, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Portfolio_defensiv { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Portfolio_defensiv, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Portfolio_dynamisch { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Portfolio_dynamisch, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Kapital_Plus_A_EUR { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Kapital_Plus_A_EUR, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Pictet__Global_Megatrend_Selection_P_EUR { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Pictet__Global_Megatrend_Selection_P_EUR, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert M_G_Optimal_Income_Fund_EUR { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.M_G_Optimal_Income_Fund_EUR, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Vontobel_Global_Equity_USD { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Vontobel_Global_Equity_USD, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Magellan { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Magellan, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert JPMorgan_Emerging_Markets_Equity { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.JPMorgan_Emerging_Markets_Equity, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert iShares_Core_MSCI_EM_IMI_UCITS_ETF { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.iShares_Core_MSCI_EM_IMI_UCITS_ETF, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Fidelity_Funds__Pacific { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Fidelity_Funds__Pacific, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Henderson_HF_Pan_European_Equity { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Henderson_HF_Pan_European_Equity, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert iShares_MSCI_Europe_UCITS_ETF { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.iShares_MSCI_Europe_UCITS_ETF, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Threadneedle_Pan_European_Equity_Dividend { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Threadneedle_Pan_European_Equity_Dividend, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert BlackRock_European_Special_Situations { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.BlackRock_European_Special_Situations, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Henderson_Gartmore_Pan_European_SC { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Henderson_Gartmore_Pan_European_SC, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Pictet__European_Sustainable_Equities { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Pictet__European_Sustainable_Equities, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Fidelity_Funds__America { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Fidelity_Funds__America, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert iShares_Core_S_P_500_UCITS_ETF { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.iShares_Core_S_P_500_UCITS_ETF, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert iShares_Core_MSCI_World_UCITS_ETF { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.iShares_Core_MSCI_World_UCITS_ETF, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert DWS_Top_Dividende { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.DWS_Top_Dividende, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Candriam_Equities_L_Sustainable_World { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Candriam_Equities_L_Sustainable_World, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert BlackRock_Global_Allocation { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.BlackRock_Global_Allocation, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert JPMorgan_Global_Income { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.JPMorgan_Global_Income, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert FFPB_Dividenden_Select { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.FFPB_Dividenden_Select, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Flossbach_von_Storch__Multi_Asset_Growth_R { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Flossbach_von_Storch__Multi_Asset_Growth_R, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert BlackRock_Euro_Bond { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.BlackRock_Euro_Bond, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Templeton_Global_Total_Return { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Templeton_Global_Total_Return, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Apollo_Euro_Corporate_Bond_Fund_T { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Apollo_Euro_Corporate_Bond_Fund_T, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Candriam_Bonds_Emerging_Markets { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Candriam_Bonds_Emerging_Markets, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Deutsche_Invest_I_Euro_High_Yield_Corp { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Deutsche_Invest_I_Euro_High_Yield_Corp, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert iShares_Euro_Aggregate_Bond_UCITS_ETF { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.iShares_Euro_Aggregate_Bond_UCITS_ETF, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Kepler_Ethik_Rentenfonds_T { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Kepler_Ethik_Rentenfonds_T, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert PowerShares_S_P_500_High_Dividend_Low_Vol__ETF { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.PowerShares_S_P_500_High_Dividend_Low_Vol__ETF, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Raiffeisen_Nachhaltigkeitsfonds_Mix_T { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Raiffeisen_Nachhaltigkeitsfonds_Mix_T, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert Schroder_ISF_Asian_Opportunities { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.Schroder_ISF_Asian_Opportunities, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        public static BT_EnumPortfoliobezeichnungErweitert NUeRNBERGER_Depot_Nachhaltigkeit { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.NUeRNBERGER_Depot_Nachhaltigkeit, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }
        /// <summary>
        /// A new member of BT_STE_PortfoliobezeichnungErweitert needs both a property like this one
        /// and a matching check in GetEnumItem. A property without a check can still be used in
        /// code, but it is not found by name through this class's GetEnumItem, which then hands the
        /// text to the base class.
        /// </summary>
        public static BT_EnumPortfoliobezeichnungErweitert DWS_Investa { get { return new BT_EnumPortfoliobezeichnungErweitert() { Wert = BT_STE_PortfoliobezeichnungErweitert.DWS_Investa, EnumTyp = typeof(BT_STE_PortfoliobezeichnungErweitert) }; } }

        /// <summary>
        /// Declared with new, this static method hides the base class's method of the same name; it
        /// does not override it. A call written as BT_EnumPortfoliobezeichnungErweitert.GetEnumItem
        /// runs this code, while a call through BT_EnumPortfoliobezeichnungBasis.GetEnumItem never
        /// sees the extended items. The declared return type is BT_EnumItem, so callers see the
        /// result through that type even when it is one of the items of this class.
        /// </summary>
        public static new BT_EnumItem GetEnumItem(string enumItem)
        {
            {
                // The test uses string ==, which is ordinal and case-sensitive, so the text must
                // equal Wert.ToString() exactly. Each check reads the property once to compare
                // and, on a match, reads it again to return it, so the object returned is a
                // different instance from the one compared. If ToString always yields a non-null
                // string, a null enumItem fails every check here and reaches the base class.
                if (enumItem == Metzler_Depot.Wert.ToString()) { return Metzler_Depot; }
                if (enumItem == Threadneedle_Depot.Wert.ToString()) { return Threadneedle_Depot; }
                if (enumItem == Best_of_Franklin_Templeton_Depot.Wert.ToString()) { return Best_of_Franklin_Templeton_Depot; }
                if (enumItem == NUeRNBERGER_Depot_Oekologie.Wert.ToString()) { return NUeRNBERGER_Depot_Oekologie; }
                if (enumItem == Henderson_Depot_Europa.Wert.ToString()) { return Henderson_Depot_Europa; }
                if (enumItem == Best_of_Wall_Street_Depot_Wachstum.Wert.ToString()) { return Best_of_Wall_Street_Depot_Wachstum; }
                if (enumItem == Best_of_Wall_Street_Depot_Rendite.Wert.ToString()) { return Best_of_Wall_Street_Depot_Rendite; }
                if (enumItem == Best_of_Wall_Street_Depot_Sicherheit.Wert.ToString()) { return Best_of_Wall_Street_Depot_Sicherheit; }
                if (enumItem == Master_Depot.Wert.ToString()) { return Master_Depot; }
                if (enumItem == NUeRNBERGER_Depot_Wachstum.Wert.ToString()) { return NUeRNBERGER_Depot_Wachstum; }
                if (enumItem == NUeRNBERGER_Depot_Rendite.Wert.ToString()) { return NUeRNBERGER_Depot_Rendite; }
                if (enumItem == NUeRNBERGER_Depot_Sicherheit.Wert.ToString()) { return NUeRNBERGER_Depot_Sicherheit; }
                if (enumItem == NUeRNBERGER_Depot_Zukunft.Wert.ToString()) { return NUeRNBERGER_Depot_Zukunft; }
                if (enumItem == FFPB_MultiTrend_Doppelplus.Wert.ToString()) { return FFPB_MultiTrend_Doppelplus; }
                if (enumItem == FFPB_MultiTrend_Plus.Wert.ToString()) { return FFPB_MultiTrend_Plus; }
                if (enumItem == Henderson_Gartmore_Continental_European_Fund_R_EUR.Wert.ToString()) { return Henderson_Gartmore_Continental_European_Fund_R_EUR; }
                if (enumItem == iShares_DAX_R___DE_.Wert.ToString()) { return iShares_DAX_R___DE_; }
                if (enumItem == FUeRST_FUGGER_Privatbank_Wachstum_OP.Wert.ToString()) { return FUeRST_FUGGER_Privatbank_Wachstum_OP; }
                if (enumItem == Templeton_Growth__Euro__Fund_A.Wert.ToString()) { return Templeton_Growth__Euro__Fund_A; }
                if (enumItem == OP_Euroland_Werte.Wert.ToString()) { return OP_Euroland_Werte; }
                if (enumItem == NUeRNBERGER_Euroland_A.Wert.ToString()) { return NUeRNBERGER_Euroland_A; }
                if (enumItem == FT_Frankfurt_Effekten_Fonds.Wert.ToString()) { return FT_Frankfurt_Effekten_Fonds; }
                if (enumItem == Profi_Auswahl_Depot.Wert.ToString()) { return Profi_Auswahl_Depot; }
                if (enumItem == Carmignac_Investissement_A.Wert.ToString()) { return Carmignac_Investissement_A; }
                if (enumItem == Carmignac_Patrimoine_A.Wert.ToString()) { return Carmignac_Patrimoine_A; }
                // Checks run from top to bottom and return on the first match. If two members ever
                // produced the same text, the earlier check would always win and the later item
                // could never be found by name. The order of these lines matters only for such
                // collisions.
                if (enumItem == Individuell.Wert.ToString()) { return Individuell; }
                if (enumItem == DWS_Akkumula.Wert.ToString()) { return DWS_Akkumula; }
                if (enumItem == M_G_Global_Basics_Fund_A.Wert.ToString()) { return M_G_Global_Basics_Fund_A; }
                if (enumItem == DWS_Deutschland.Wert.ToString()) { return DWS_Deutschland; }
                if (enumItem == Threadneedle_American_C1_USD.Wert.ToString()) { return Threadneedle_American_C1_USD; }
                if (enumItem == Templeton_Asian_Growth_Fund_A_EUR.Wert.ToString()) { return Templeton_Asian_Growth_Fund_A_EUR; }
                if (enumItem == BlackRock_Fund_of_iShares__Conservative_L2.Wert.ToString()) { return BlackRock_Fund_of_iShares__Conservative_L2; }
                if (enumItem == BlackRock_Fund_of_iShares__Moderate_L2.Wert.ToString()) { return BlackRock_Fund_of_iShares__Moderate_L2; }
                if (enumItem == BlackRock_Fund_of_iShares__Growth_L2.Wert.ToString()) { return BlackRock_Fund_of_iShares__Growth_L2; }
                if (enumItem == BlackRock_Fund_of_iShares__Dynamic_L2.Wert.ToString()) { return BlackRock_Fund_of_iShares__Dynamic_L2; }
                if (enumItem == Ethna_AKTIV_E_A.Wert.ToString()) { return Ethna_AKTIV_E_A; }
                if (enumItem == Invesco_Balanced_Risk_Allocation_A_Acc.Wert.ToString()) { return Invesco_Balanced_Risk_Allocation_A_Acc; }
                if (enumItem == NUeRNBERGER_Depot_Dividenden.Wert.ToString()) { return NUeRNBERGER_Depot_Dividenden; }
                if (enumItem == Portfolio_offensiv.Wert.ToString()) { return Portfolio_offensiv; }
                // Example: if Wert.ToString() gives the member name, as an enumeration value's
                // ToString does, the text "Portfolio_defensiv" fails the 39 checks above and
                // matches here. The text "Portfolio_Defensiv" differs in one letter's case, so it
                // matches no check in this method and goes to the base class.
                if (enumItem == Portfolio_defensiv.Wert.ToString()) { return Portfolio_defensiv; }
                if (enumItem == Portfolio_dynamisch.Wert.ToString()) { return Portfolio_dynamisch; }
                if (enumItem == Kapital_Plus_A_EUR.Wert.ToString()) { return Kapital_Plus_A_EUR; }
                if (enumItem == Pictet__Global_Megatrend_Selection_P_EUR.Wert.ToString()) { return Pictet__Global_Megatrend_Selection_P_EUR; }
                if (enumItem == M_G_Optimal_Income_Fund_EUR.Wert.ToString()) { return M_G_Optimal_Income_Fund_EUR; }
                if (enumItem == Vontobel_Global_Equity_USD.Wert.ToString()) { return Vontobel_Global_Equity_USD; }
                if (enumItem == Magellan.Wert.ToString()) { return Magellan; }
                if (enumItem == JPMorgan_Emerging_Markets_Equity.Wert.ToString()) { return JPMorgan_Emerging_Markets_Equity; }
                if (enumItem == iShares_Core_MSCI_EM_IMI_UCITS_ETF.Wert.ToString()) { return iShares_Core_MSCI_EM_IMI_UCITS_ETF; }
                if (enumItem == Fidelity_Funds__Pacific.Wert.ToString()) { return Fidelity_Funds__Pacific; }
                if (enumItem == Henderson_HF_Pan_European_Equity.Wert.ToString()) { return Henderson_HF_Pan_European_Equity; }
                if (enumItem == iShares_MSCI_Europe_UCITS_ETF.Wert.ToString()) { return iShares_MSCI_Europe_UCITS_ETF; }
                if (enumItem == Threadneedle_Pan_European_Equity_Dividend.Wert.ToString()) { return Threadneedle_Pan_European_Equity_Dividend; }
                if (enumItem == BlackRock_European_Special_Situations.Wert.ToString()) { return BlackRock_European_Special_Situations; }
                if (enumItem == Henderson_Gartmore_Pan_European_SC.Wert.ToString()) { return Henderson_Gartmore_Pan_European_SC; }
                if (enumItem == Pictet__European_Sustainable_Equities.Wert.ToString()) { return Pictet__European_Sustainable_Equities; }
                if (enumItem == Fidelity_Funds__America.Wert.ToString()) { return Fidelity_Funds__America; }
                if (enumItem == iShares_Core_S_P_500_UCITS_ETF.Wert.ToString()) { return iShares_Core_S_P_500_UCITS_ETF; }
                // Finding an item costs one comparison for every check above it plus its own, and
                // each comparison reads a property and so allocates an object. The last item, and
                // any text this class does not know, go through all 76 checks before the base
                // class is asked.
                if (enumItem == iShares_Core_MSCI_World_UCITS_ETF.Wert.ToString()) { return iShares_Core_MSCI_World_UCITS_ETF; }
                if (enumItem == DWS_Top_Dividende.Wert.ToString()) { return DWS_Top_Dividende; }
                if (enumItem == Candriam_Equities_L_Sustainable_World.Wert.ToString()) { return Candriam_Equities_L_Sustainable_World; }
                if (enumItem == BlackRock_Global_Allocation.Wert.ToString()) { return BlackRock_Global_Allocation; }
                if (enumItem == JPMorgan_Global_Income.Wert.ToString()) { return JPMorgan_Global_Income; }
                if (enumItem == FFPB_Dividenden_Select.Wert.ToString()) { return FFPB_Dividenden_Select; }
                if (enumItem == Flossbach_von_Storch__Multi_Asset_Growth_R.Wert.ToString()) { return Flossbach_von_Storch__Multi_Asset_Growth_R; }
                if (enumItem == BlackRock_Euro_Bond.Wert.ToString()) { return BlackRock_Euro_Bond; }
                if (enumItem == Templeton_Global_Total_Return.Wert.ToString()) { return Templeton_Global_Total_Return; }
                if (enumItem == Apollo_Euro_Corporate_Bond_Fund_T.Wert.ToString()) { return Apollo_Euro_Corporate_Bond_Fund_T; }
                if (enumItem == Candriam_Bonds_Emerging_Markets.Wert.ToString()) { return Candriam_Bonds_Emerging_Markets; }
                if (enumItem == Deutsche_Invest_I_Euro_High_Yield_Corp.Wert.ToString()) { return Deutsche_Invest_I_Euro_High_Yield_Corp; }
                if (enumItem == iShares_Euro_Aggregate_Bond_UCITS_ETF.Wert.ToString()) { return iShares_Euro_Aggregate_Bond_UCITS_ETF; }
                if (enumItem == Kepler_Ethik_Rentenfonds_T.Wert.ToString()) { return Kepler_Ethik_Rentenfonds_T; }
                if (enumItem == PowerShares_S_P_500_High_Dividend_Low_Vol__ETF.Wert.ToString()) { return PowerShares_S_P_500_High_Dividend_Low_Vol__ETF; }
                if (enumItem == Raiffeisen_Nachhaltigkeitsfonds_Mix_T.Wert.ToString()) { return Raiffeisen_Nachhaltigkeitsfonds_Mix_T; }
                if (enumItem == Schroder_ISF_Asian_Opportunities.Wert.ToString()) { return Schroder_ISF_Asian_Opportunities; }
                if (enumItem == NUeRNBERGER_Depot_Nachhaltigkeit.Wert.ToString()) { return NUeRNBERGER_Depot_Nachhaltigkeit; }
                if (enumItem == DWS_Investa.Wert.ToString()) { return DWS_Investa; }
                // Text that matched none of the extended items is resolved by the base class, so
                // texts known to BT_EnumPortfoliobezeichnungBasis still work through this method.
                // What comes back for text that neither class knows, or for null, is decided
                // there. Because this class checks first, an extended item whose text equals a
                // base item's text would be returned instead of the base item.
                return BT_EnumPortfoliobezeichnungBasis.GetEnumItem(enumItem);
            }
        }
    }
}
