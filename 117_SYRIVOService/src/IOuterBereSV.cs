/*
 * WCF contract with two operations, each taking one string and returning either a list of strings
 * or a single string.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace SYRIVO.Service
{
    [ServiceContract]
    public interface IOuterBereSV
    {
        [OperationContract]
        List<string> getTarifeRechte(string kenn);

        [OperationContract]
        string HoleRolle(string kenn);
    }
}
