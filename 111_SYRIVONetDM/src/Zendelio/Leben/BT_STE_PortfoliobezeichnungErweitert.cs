/*
 * Defines the set of portfolio and fund names that can be exchanged as an enum in the nvg-leben
 * XML namespace. Each member pairs a C# identifier with the exact display string held in its
 * EnumMember value. DataContractSerializer reads and writes those strings. XmlSerializer ignores
 * EnumMember and, without an XmlEnum attribute, writes the identifier instead. The integer behind
 * each member is its position, from 0 for Metzler_Depot to 75 for DWS_Investa, so anything that
 * stores these values as numbers depends on the declaration order.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	/// <summary>
	/// XmlType gives XmlSerializer the schema type name STE_PortfoliobezeichnungErweitert and its
	/// namespace. DataContract makes DataContractSerializer treat the enum as a contract whose
	/// members are only those marked with EnumMember, so every new member needs that attribute to
	/// be written or read by that serializer.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_PortfoliobezeichnungErweitert", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_STE_PortfoliobezeichnungErweitert
	{
		/// <summary>
		/// The Value string, not the identifier, is what a data-contract peer sends and expects.
		/// Deserializing "Metzler-Depot" yields Metzler_Depot, while the text "Metzler_Depot"
		/// matches no Value and fails.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Metzler-Depot")]
		Metzler_Depot,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Threadneedle-Depot")]
		Threadneedle_Depot,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Best of Franklin Templeton Depot")]
		Best_of_Franklin_Templeton_Depot,
		/// <summary>
		/// The identifiers spell Ü and Ö as Ue and Oe, but the Value keeps the umlauts, so the text
		/// on the wire holds non-ASCII characters that the XML encoding must carry.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="NÜRNBERGER Depot Ökologie")]
		NUeRNBERGER_Depot_Oekologie,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Henderson-Depot Europa")]
		Henderson_Depot_Europa,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Best of Wall Street Depot Wachstum")]
		Best_of_Wall_Street_Depot_Wachstum,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Best of Wall Street Depot Rendite")]
		Best_of_Wall_Street_Depot_Rendite,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Best of Wall Street Depot Sicherheit")]
		Best_of_Wall_Street_Depot_Sicherheit,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Master Depot")]
		Master_Depot,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="NÜRNBERGER Depot Wachstum")]
		NUeRNBERGER_Depot_Wachstum,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="NÜRNBERGER Depot Rendite")]
		NUeRNBERGER_Depot_Rendite,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="NÜRNBERGER Depot Sicherheit")]
		NUeRNBERGER_Depot_Sicherheit,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="NÜRNBERGER Depot Zukunft")]
		NUeRNBERGER_Depot_Zukunft,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="FFPB MultiTrend Doppelplus")]
		FFPB_MultiTrend_Doppelplus,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="FFPB MultiTrend Plus")]
		FFPB_MultiTrend_Plus,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Henderson Gartmore Continental European Fund R EUR")]
		Henderson_Gartmore_Continental_European_Fund_R_EUR,
		/// <summary>
		/// Characters a C# identifier cannot hold become underscores, so "(R) (DE)" turns into
		/// "_R___DE_". The same rule is not applied evenly across members, so match on the Value
		/// and never rebuild it from the identifier.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="iShares DAX(R) (DE)")]
		iShares_DAX_R___DE_,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="FÜRST FUGGER Privatbank Wachstum OP")]
		FUeRST_FUGGER_Privatbank_Wachstum_OP,
		/// <summary>
		/// Here the parentheses together with their neighbouring spaces give double underscores:
		/// "Growth (Euro) Fund" becomes Growth__Euro__Fund.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Templeton Growth (Euro) Fund A")]
		Templeton_Growth__Euro__Fund_A,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="OP Euroland Werte")]
		OP_Euroland_Werte,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="NÜRNBERGER Euroland A")]
		NUeRNBERGER_Euroland_A,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="FT Frankfurt-Effekten-Fonds")]
		FT_Frankfurt_Effekten_Fonds,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Profi-Auswahl Depot")]
		Profi_Auswahl_Depot,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Carmignac Investissement A")]
		Carmignac_Investissement_A,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Carmignac Patrimoine A")]
		Carmignac_Patrimoine_A,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Individuell")]
		Individuell,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="DWS Akkumula")]
		DWS_Akkumula,
		/// <summary>
		/// When written as XML text the ampersand in the Value is escaped as &amp;amp;, so callers
		/// pass and compare the plain "M&amp;G" string.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="M&G Global Basics Fund A")]
		M_G_Global_Basics_Fund_A,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="DWS Deutschland")]
		DWS_Deutschland,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Threadneedle American C1 USD")]
		Threadneedle_American_C1_USD,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Templeton Asian Growth Fund A EUR")]
		Templeton_Asian_Growth_Fund_A_EUR,
		/// <summary>
		/// The " - " separator in the Value becomes a double underscore in the identifier, not
		/// three underscores, as BlackRock_Fund_of_iShares__Conservative_L2 shows.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BlackRock Fund of iShares - Conservative L2")]
		BlackRock_Fund_of_iShares__Conservative_L2,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BlackRock Fund of iShares - Moderate L2")]
		BlackRock_Fund_of_iShares__Moderate_L2,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BlackRock Fund of iShares - Growth L2")]
		BlackRock_Fund_of_iShares__Growth_L2,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BlackRock Fund of iShares - Dynamic L2")]
		BlackRock_Fund_of_iShares__Dynamic_L2,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Ethna-AKTIV-E A")]
		Ethna_AKTIV_E_A,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Invesco Balanced-Risk Allocation A Acc")]
		Invesco_Balanced_Risk_Allocation_A_Acc,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="NÜRNBERGER Depot Dividenden")]
		NUeRNBERGER_Depot_Dividenden,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Portfolio offensiv")]
		Portfolio_offensiv,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Portfolio defensiv")]
		Portfolio_defensiv,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Portfolio dynamisch")]
		Portfolio_dynamisch,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Kapital Plus-A-EUR")]
		Kapital_Plus_A_EUR,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Pictet - Global Megatrend Selection-P EUR")]
		Pictet__Global_Megatrend_Selection_P_EUR,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="M&G Optimal Income Fund EUR")]
		M_G_Optimal_Income_Fund_EUR,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Vontobel Global Equity USD")]
		Vontobel_Global_Equity_USD,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Magellan")]
		Magellan,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="JPMorgan Emerging Markets Equity")]
		JPMorgan_Emerging_Markets_Equity,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="iShares Core MSCI EM IMI UCITS ETF")]
		iShares_Core_MSCI_EM_IMI_UCITS_ETF,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Fidelity Funds - Pacific")]
		Fidelity_Funds__Pacific,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Henderson HF Pan European Equity")]
		Henderson_HF_Pan_European_Equity,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="iShares MSCI Europe UCITS ETF")]
		iShares_MSCI_Europe_UCITS_ETF,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Threadneedle Pan European Equity Dividend")]
		Threadneedle_Pan_European_Equity_Dividend,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BlackRock European Special Situations")]
		BlackRock_European_Special_Situations,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Henderson Gartmore Pan European SC")]
		Henderson_Gartmore_Pan_European_SC,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Pictet - European Sustainable Equities")]
		Pictet__European_Sustainable_Equities,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Fidelity Funds - America")]
		Fidelity_Funds__America,
		/// <summary>
		/// The ampersand in "S&amp;P 500" becomes a single underscore, giving S_P_500, while the
		/// Value keeps the ampersand.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="iShares Core S&P 500 UCITS ETF")]
		iShares_Core_S_P_500_UCITS_ETF,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="iShares Core MSCI World UCITS ETF")]
		iShares_Core_MSCI_World_UCITS_ETF,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="DWS Top Dividende")]
		DWS_Top_Dividende,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Candriam Equities L Sustainable World")]
		Candriam_Equities_L_Sustainable_World,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BlackRock Global Allocation")]
		BlackRock_Global_Allocation,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="JPMorgan Global Income")]
		JPMorgan_Global_Income,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="FFPB Dividenden Select")]
		FFPB_Dividenden_Select,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Flossbach von Storch - Multi Asset Growth R")]
		Flossbach_von_Storch__Multi_Asset_Growth_R,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BlackRock Euro Bond")]
		BlackRock_Euro_Bond,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Templeton Global Total Return")]
		Templeton_Global_Total_Return,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Apollo Euro Corporate Bond Fund T")]
		Apollo_Euro_Corporate_Bond_Fund_T,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Candriam Bonds Emerging Markets")]
		Candriam_Bonds_Emerging_Markets,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Deutsche Invest I Euro High Yield Corp")]
		Deutsche_Invest_I_Euro_High_Yield_Corp,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="iShares Euro Aggregate Bond UCITS ETF")]
		iShares_Euro_Aggregate_Bond_UCITS_ETF,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Kepler Ethik Rentenfonds T")]
		Kepler_Ethik_Rentenfonds_T,
		/// <summary>
		/// The full stop in "Low Vol." and the following space each become an underscore, which is
		/// why the identifier ends in Vol__ETF.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="PowerShares S&P 500 High Dividend Low Vol. ETF")]
		PowerShares_S_P_500_High_Dividend_Low_Vol__ETF,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Raiffeisen-Nachhaltigkeitsfonds-Mix T")]
		Raiffeisen_Nachhaltigkeitsfonds_Mix_T,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Schroder ISF Asian Opportunities")]
		Schroder_ISF_Asian_Opportunities,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="NÜRNBERGER Depot Nachhaltigkeit")]
		NUeRNBERGER_Depot_Nachhaltigkeit,
		/// <summary>
		/// Last member, with integer 75 out of 76 members counted from 0. New entries go after it
		/// so existing numbers stay the same, and each needs its own EnumMember Value.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="DWS Investa")]
		DWS_Investa,
	}
}
