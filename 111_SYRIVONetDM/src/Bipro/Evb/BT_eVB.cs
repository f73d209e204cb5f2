/*
 * Declares the eVB business transaction as an XML type and data contract that adds no members to
 * BT_Geschaeftsvorgang; its Initialize override does nothing, so constructing with true sets no
 * values of its own.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using System;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Datentypen;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Bipro.Evb
{
    [XmlType(TypeName = "eVB", Namespace = "http://www.bipro.net/namespace/evb")]
    [Serializable()]
    [DataContract()]
    public class BT_eVB : SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang
    {
        public BT_eVB()
            : base()
        {
        }

        public BT_eVB(bool _initFlag) : base(_initFlag)
            {
            if (_initFlag)
                Initialize();
            }

        public override void Initialize()
            {
            }






        }
}
