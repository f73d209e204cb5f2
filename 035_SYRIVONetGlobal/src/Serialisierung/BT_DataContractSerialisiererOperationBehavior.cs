using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel.Description;
using System.Xml;

namespace SYRIVO.Net.Global.Serialisierung
{
    /// <summary>
    /// Operation behavior, das die Nachrichtenteile einer Operation mit dem BT_Serialisierer statt
    /// mit dem DataContractSerializer liest und schreibt (eingesetzt über BT_SerialisiererFormat).
    /// </summary>
    public class BT_DataContractSerialisiererOperationBehavior : DataContractSerializerOperationBehavior
    {
        public BT_DataContractSerialisiererOperationBehavior(OperationDescription operation)
            : base(operation)
        {
        }

        public override XmlObjectSerializer CreateSerializer(Type type, string name, string ns, IList<Type> knownTypes)
        {
            return new BT_Serialisierer(type, name);
        }

        public override XmlObjectSerializer CreateSerializer(Type type, XmlDictionaryString name, XmlDictionaryString ns, IList<Type> knownTypes)
        {
            return new BT_Serialisierer(type, name.Value);
        }
    }
}
