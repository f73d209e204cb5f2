/*
 * WCF contract for fetching occupation titles and for text searches over life, health or tariff
 * data, chosen by a flag or by sucheWas.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace SYRIVO.Service.Allg
{
	[ServiceContract]
	public interface IOccupationService
	{
		[OperationContract]
		Response<string[]> getLVBerufe(CallPara cp);
		[OperationContract]
		Response<List<string>> sucheLVBeruf(CallPara cp, string search, 
			bool isLeben, bool lupeGedrueckt);
		[OperationContract]
		Response<List<string>> sucheIL(CallPara cp, string search, sucheWas wat);
	}

	public enum sucheWas {Life = 0, Health = 1, Tariff = 2}
}
