/*
 * SOAP contract in which getOrder, getOffer and getQuote exchange raw XML, while
 * BerechneZahnZusatz uses typed messages.
 */
using System.ServiceModel;

namespace SYRIVO.Service.RD.WSKrankenSpezial
{
    [ServiceContract()]
    public interface IService_WSKrankenSpezial
    {
        [OperationContract()]
        GetOrderResponse getOrder(GetOrderRequest _getOrderRequest);

        [OperationContract()]
        GetOfferResponse getOffer(GetOfferRequest _getOfferRequest);

        [OperationContract()]
        GetQuoteResponse getQuote(GetQuoteRequest _getQuoteRequest);

        /// <summary>
        /// Name fixes the operation name on the wire.
        /// </summary>
        [OperationContract(Name = "BerechneZahnZusatz")]
        BerechneZahnZusatzResponse BerechneZahnZusatz(BerechneZahnZusatzRequest berechneZahnZusatzRequest);
    }
}
