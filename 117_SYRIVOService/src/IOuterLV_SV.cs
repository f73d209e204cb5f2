/*
 * WCF contract: one operation takes a byte array and a string and returns a byte-array, string and
 * bool tuple.
 */
using System;
using System.ServiceModel;

namespace SYRIVO.Service
{
    [ServiceContract]
    public interface IOuterLV_SV
    {

        [OperationContract]
        Tuple<byte[], string, bool> HoleBTNETausPDF(byte[] data, string kennwort);

    }
}
