/*
 * Declares the WCF service contract named Tarifierung under the tarifierung XML namespace. It has
 * nine operations built on three request/response pairs. BT_QuoteRequest/BT_QuoteResponse serve
 * getQuote and getQuoteQuestions, and BT_OfferRequest/BT_OfferResponse serve getOffer and
 * getOfferQuestions. BT_OrderRequest/BT_OrderResponse serve the other five order operations,
 * including the set and Qualified variants. Every operation fixes its wire name through the
 * OperationContract Name and renames its parameter and return value to Request and Response. Each
 * also carries BT_SerialisiererFormatAttribute.
 */
namespace SYRIVO.Net.DM.Bipro.Tarifierung.Partial
{
	///<summary>
	///BiPRO Schnittstelle
	///</summary>
	[System.ServiceModel.ServiceContractAttribute(Namespace = "http://www.bipro.net/namespace/tarifierung", Name = "Tarifierung")]
	public interface IBT_BiproTaaService
	{
		/// <summary>
		/// Clients bind to the Name strings on OperationContract and MessageParameter, not to the
		/// C# method or parameter names. Renaming GetQuote or request therefore leaves the wire
		/// contract unchanged, while editing any Name string alters the messages and breaks callers
		/// built against the old names. GetQuote and GetQuoteQuestions take and return the same
		/// types, so only the operation name tells the two calls apart.
		/// </summary>
		[System.ServiceModel.OperationContractAttribute(Name="getQuote")]
		[SYRIVO.Net.Global.Serialisierung.BT_SerialisiererFormatAttribute]
		[return: System.ServiceModel.MessageParameter(Name="Response")]
		BT_QuoteResponse GetQuote(
					[System.ServiceModel.MessageParameter(Name="Request")]
					BT_QuoteRequest request
					);
	
		///<summary>
		///BiPRO Schnittstelle
		///</summary>
		[System.ServiceModel.OperationContractAttribute(Name="getOffer")]
		[SYRIVO.Net.Global.Serialisierung.BT_SerialisiererFormatAttribute]
		[return: System.ServiceModel.MessageParameter(Name="Response")]
		BT_OfferResponse GetOffer(
					[System.ServiceModel.MessageParameter(Name="Request")]
					BT_OfferRequest request
					);
	
		///<summary>
		///BiPRO Schnittstelle
		///</summary>
		[System.ServiceModel.OperationContractAttribute(Name="getOrder")]
		[SYRIVO.Net.Global.Serialisierung.BT_SerialisiererFormatAttribute]
		[return: System.ServiceModel.MessageParameter(Name="Response")]
		BT_OrderResponse GetOrder(
					[System.ServiceModel.MessageParameter(Name="Request")]
					BT_OrderRequest request
					);
	
		///<summary>
		///BiPRO Schnittstelle
		///</summary>
		[System.ServiceModel.OperationContractAttribute(Name="setOrder")]
		[SYRIVO.Net.Global.Serialisierung.BT_SerialisiererFormatAttribute]
		[return: System.ServiceModel.MessageParameter(Name="Response")]
		BT_OrderResponse SetOrder(
					[System.ServiceModel.MessageParameter(Name="Request")]
					BT_OrderRequest request
					);
	
		///<summary>
		///BiPRO Schnittstelle
		///</summary>
		[System.ServiceModel.OperationContractAttribute(Name="getOrderQualified")]
		[SYRIVO.Net.Global.Serialisierung.BT_SerialisiererFormatAttribute]
		[return: System.ServiceModel.MessageParameter(Name="Response")]
		BT_OrderResponse GetOrderQualified(
					[System.ServiceModel.MessageParameter(Name="Request")]
					BT_OrderRequest request
					);
	
		///<summary>
		///BiPRO Schnittstelle
		///</summary>
		[System.ServiceModel.OperationContractAttribute(Name="setOrderQualified")]
		[SYRIVO.Net.Global.Serialisierung.BT_SerialisiererFormatAttribute]
		[return: System.ServiceModel.MessageParameter(Name="Response")]
		BT_OrderResponse SetOrderQualified(
					[System.ServiceModel.MessageParameter(Name="Request")]
					BT_OrderRequest request
					);
	
		///<summary>
		///BiPRO Schnittstelle
		///</summary>
		[System.ServiceModel.OperationContractAttribute(Name="getQuoteQuestions")]
		[SYRIVO.Net.Global.Serialisierung.BT_SerialisiererFormatAttribute]
		[return: System.ServiceModel.MessageParameter(Name="Response")]
		BT_QuoteResponse GetQuoteQuestions(
					[System.ServiceModel.MessageParameter(Name="Request")]
					BT_QuoteRequest request
					);
	
		///<summary>
		///BiPRO Schnittstelle
		///</summary>
		[System.ServiceModel.OperationContractAttribute(Name="getOfferQuestions")]
		[SYRIVO.Net.Global.Serialisierung.BT_SerialisiererFormatAttribute]
		[return: System.ServiceModel.MessageParameter(Name="Response")]
		BT_OfferResponse GetOfferQuestions(
					[System.ServiceModel.MessageParameter(Name="Request")]
					BT_OfferRequest request
					);
	
		///<summary>
		///BiPRO Schnittstelle
		///</summary>
		[System.ServiceModel.OperationContractAttribute(Name="getOrderQuestions")]
		[SYRIVO.Net.Global.Serialisierung.BT_SerialisiererFormatAttribute]
		[return: System.ServiceModel.MessageParameter(Name="Response")]
		BT_OrderResponse GetOrderQuestions(
					[System.ServiceModel.MessageParameter(Name="Request")]
					BT_OrderRequest request
					);
	}
}
