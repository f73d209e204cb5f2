namespace SYRIVO.Net.DM.Bipro.Leben
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// Elementarprodukt, das nur die Gesundheitsfragen eines Lebensantrags trägt; es hat keinen Tarif.
    /// </summary>
    [XmlType(TypeName = "Gesundheitsfragen", Namespace = "http://www.bipro.net/namespace/leben")]
    [Serializable]
    [DataContract]
    public class BT_Gesundheitsfragen : BT_Elementarprodukt
    {
    }
}
