/*
 * Declares the usage details of a motorcycle, trike or quad as their own XML type in the vehicle
 * namespace, adding no members to BT_FahrzeugnutzungErweitert.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
    /// <remarks />
    [SerializableAttribute()]
    [DataContractAttribute()]
    [XmlTypeAttribute(TypeName = "KradTrikeQuadNutzung", Namespace = "http://www.bipro.net/namespace/fahrzeug")]
    public class BT_KradTrikeQuadNutzung : BT_FahrzeugnutzungErweitert
    {
        public BT_KradTrikeQuadNutzung()
            : base()
        {
        }
        
        /// <summary>
        /// Initialize adds nothing here, so a true flag leaves the object exactly as the base
        /// constructor set it up.
        /// </summary>
        public BT_KradTrikeQuadNutzung(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        
        public override void Initialize()
        {
        }
    }
}
