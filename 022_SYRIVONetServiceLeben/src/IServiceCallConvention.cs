/*
 * Declares three operations sharing one input shape of CallPara, a BT_ErfassungsfeldInfo list and
 * extra objects. load also takes a byte array, and save returns bytes.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Service;
using SYRIVO.Net.DM.Schnittstelle;
using System.Web;

namespace SYRIVO.Net.Service.Leben
{
	public interface IServiceCallConvention
	{
		Response<List<calcReturn>> calc  (CallPara cp, List<BT_ErfassungsfeldInfo> dt, Object[] XtraData);
		Response<Dictionary<String,List<calcReturn>>> load  (CallPara cp, List<BT_ErfassungsfeldInfo> dt, Byte[] Bipro, Object[] XtraData);
		Response<Byte[]> save  (CallPara cp, List<BT_ErfassungsfeldInfo> dt, Object[] XtraData);
	}
}
