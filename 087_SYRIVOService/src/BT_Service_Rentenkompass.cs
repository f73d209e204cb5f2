/*
 * Exposes a WCF service with three operations (calc, load and save) for BT_RentenKompassOF. Each
 * operation wraps a call to the generic base class S in a Response built from the CallPara. Any
 * exception is caught and passed to allg_helper.Handle_Exception with the operation name, so it
 * does not leave these methods.
 */
namespace SYRIVO.Service {
    using System;
    using System.Linq;
    using System.ServiceModel;
    using SYRIVO.Net.BL.RentenKompassOF;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Service.Leben;
    using System.ServiceModel.Activation;
    using System.Collections.Generic;

	/// <summary>
	/// The known-type attribute lets the serializer accept calcErfassungsfeldInfos_Return_Komp
	/// where the contract declares calcReturn.
	/// </summary>
	[ServiceKnownType(typeof(calcErfassungsfeldInfos_Return_Komp))]
	[ServiceContract]
    public interface IService_Rentenkompass : ICalculationService<BT_RentenKompassOF, calcErfassungsfeldInfos_Return_Komp> {
        [OperationContract]
        Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, Object[] addData);
        [OperationContract]
        Response<Dictionary<String, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, Object[] addData);
        [OperationContract]
        Response<byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, Object[] addData);
    }

    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class Service_Rentenkompass : S<BT_RentenKompassOF, calcErfassungsfeldInfos_Return_Komp>, IService_Rentenkompass {

        public Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, Object[] addData) {
            // data starts as an empty list, so a calc that fails still returns a list instead of
            // null.
            Response<List<calcReturn>> r = new Response<List<calcReturn>>(cp) {
                data = new List<calcReturn>() 
            };

            try {
                // A string in addData such as "TabPage:Kosten" selects tab "Kosten", because the
                // 8-character prefix is cut off. The first match wins, and null is passed when no
                // string has the prefix. The results are then upcast to calcReturn.
                r.data = doCalc<calcErfassungsfeldInfos_Return_Komp>(cp, dt, (addData.OfType<String>().Any(x => x.StartsWith("TabPage:")) ? addData.OfType<String>().First(x => x.StartsWith("TabPage:")).Substring(8) : null), "Produkt", (a, r2) => { try { } catch { } }).Select<calcErfassungsfeldInfos_Return_Komp, calcReturn>(x => x).ToList();
            } catch (Exception ex) {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, (ErrorSources)11, "calc");
            }

            return r;
        }

        public Response<Dictionary<String, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, Object[] addData) {
            Response<Dictionary<String, List<calcReturn>>> r = new Response<Dictionary<String, List<calcReturn>>>(cp);
            try {
                var t_Container = load(cp, dt, Bipro, () => {
                    var l_Layout_Liste = new Dictionary<String, String>();
                    // The default entry is used only when loadAddData returns false. Otherwise the
                    // list holds whatever loadAddData filled in.
                    if (!addData.loadAddData(l_Layout_Liste))
                        l_Layout_Liste["ctrl_AA_00"] = "Allgemein";
                    return l_Layout_Liste;
                });
                // Only the second item of the returned tuple reaches the caller.
                r.data = t_Container.Item2;
            } catch (Exception ex) {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, (ErrorSources)11, "load:");
            }
            return r;
        }


        public Response<Byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, Object[] addData) {
            Response<Byte[]> ret = new Response<Byte[]>(cp);
            try {
                ret.data = save(cp, dt);
            } catch (Exception ex) {
                allg_helper.Handle_Exception(cp, Guid.Empty, ret, ex, (ErrorSources)11, "save:");
            }
            return ret;
        }
    }
    
	
	/// <summary>
	/// Adds no members. It serves as the concrete return type for the base class's generic
	/// parameter.
	/// </summary>
	public class calcErfassungsfeldInfos_Return_Komp : calcReturn {
	}
}
