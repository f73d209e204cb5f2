/*
 * Marks a WCF operation so that its serializer behavior is replaced by
 * BT_DataContractSerialisiererOperationBehavior. WCF calls ApplyClientBehavior on the client proxy
 * side and ApplyDispatchBehavior on the service side, and both run the same replacement on the
 * operation description.
 */
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;
using System;
using System.ServiceModel.Web;
using System.ServiceModel;
using System.Collections.Generic;

namespace SYRIVO.Net.Global.Serialisierung {
    public class BT_SerialisiererFormatAttribute : Attribute, IOperationBehavior {
        #region IOperationBehavior Members
        /// <summary>
        /// No binding parameters are added and no validation is done; the attribute only acts
        /// through the two Apply methods.
        /// </summary>
        public void AddBindingParameters(OperationDescription operationDescription, BindingParameterCollection bindingParameters) { }
        public void ApplyClientBehavior(OperationDescription operationDescription, ClientOperation clientOperation) {
            ErsetzeDataContractSerializerOperationBehavior(operationDescription);
        }
        public void ApplyDispatchBehavior(OperationDescription operationDescription, DispatchOperation dispatchOperation) {
            ErsetzeDataContractSerializerOperationBehavior(operationDescription);
        }
        public void Validate(OperationDescription operationDescription) { }
        #endregion
        /// <summary>
        /// Any existing DataContractSerializerOperationBehavior is removed before the replacement
        /// is added, so the replacement is the only serializer behavior of its type on the
        /// operation. When none is found, the replacement is simply added.
        /// </summary>
        private static void ErsetzeDataContractSerializerOperationBehavior(OperationDescription description) {
            DataContractSerializerOperationBehavior dcsOperationBehavior = description.Behaviors.Find<DataContractSerializerOperationBehavior>();
            if (dcsOperationBehavior != null) {
                description.Behaviors.Remove(dcsOperationBehavior);
            }
            description.Behaviors.Add(new BT_DataContractSerialisiererOperationBehavior(description));
        }
    }
}
