/*
 * Declares a portfolio with two BT_Enum...Basis values, a nullable Beitragsgarantie and phase, and
 * a FondsAnteil list. Nothing here requires the shares' Prozentsatz values to add up to any total.
 */
using System;
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	public interface IBT_FondsPortfolio
	{
		BT_EnumPortfoliobezeichnungBasis Portfoliobezeichnung { get; set; }
		BT_EnumPortfoliomanagementBasis Portfoliomanagement { get; set; }
		Nullable<Decimal> Beitragsgarantie { get; set; }
		Nullable<BT_ST_Phase> Phase { get; set; }
		BT_List<BT_FondsAnteil> FondsAnteil { get; set; }
	}
}
