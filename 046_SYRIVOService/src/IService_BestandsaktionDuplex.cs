namespace SYRIVO.Service
{
    using System.Collections.Generic;
    using System.ServiceModel;

    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Service.Leben;

#pragma warning disable 1591

    /// <summary>The bestandsaktion service duplex.</summary>
    [ServiceContract(CallbackContract = typeof(IServiceBestandsaktionDuplexCallback))]
    public interface IService_BestandsaktionDuplex
    {
        /// <summary>Zum drucken</summary>
        /// <param name="cp">The call para.</param>
        /// <param name="data">The data.</param>
        /// <returns>The <see cref="Response"/>.</returns>
        [OperationContract]
        Response<printReturn> Drucke(CallPara cp, List<BT_ErfassungsfeldInfo> data, byte[] bestandsDaten, bool druckeNurBeitrag);

        /// <summary>Abbruch</summary>
        [OperationContract(IsOneWay = true)]
        void Abbruch();
    }
}
