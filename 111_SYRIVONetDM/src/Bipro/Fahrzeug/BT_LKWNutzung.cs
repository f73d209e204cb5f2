/*
 * Holds truck usage details as an XML type in the vehicle namespace, adding two optional values,
 * dangerous goods and operating area, on top of BT_Fahrzeugnutzung. Both are plain nullable values
 * with no checks. Because IsNullable is true, a null value is written as an element marked xsi:nil
 * rather than left out.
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
    [XmlTypeAttribute(TypeName = "LKWNutzung", Namespace = "http://www.bipro.net/namespace/fahrzeug")]
    public class BT_LKWNutzung : BT_Fahrzeugnutzung
    {
    
        [XmlIgnore]
        private System.Nullable<BT_ST_Gefahrgut> m_Gefahrgut;
    
        [XmlIgnore]
        private System.Nullable<BT_ST_Fahrgebiet> m_Fahrgebiet;
    
        public BT_LKWNutzung()
            : base()
        {
        }
        
        /// <summary>
        /// BT_LKWNutzung(true), the form both truck classes create, runs Initialize, which adds
        /// nothing, so Gefahrgut and Fahrgebiet stay null.
        /// </summary>
        public BT_LKWNutzung(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        
        /// <summary>
        /// Unchecked: any BT_ST_Gefahrgut value, or null, is stored as given.
        /// </summary>
        [DataMemberAttribute()]
        [XmlElement(ElementName = "Gefahrgut", Namespace = "http://www.bipro.net/namespace/fahrzeug", IsNullable = true)]
        public System.Nullable<BT_ST_Gefahrgut> Gefahrgut
        {
            get
            {
                return this.m_Gefahrgut;
            }
            set
            {
                this.m_Gefahrgut = value;
            }
        }
        
        [DataMemberAttribute()]
        [XmlElement(ElementName = "Fahrgebiet", Namespace = "http://www.bipro.net/namespace/fahrzeug", IsNullable = true)]
        public System.Nullable<BT_ST_Fahrgebiet> Fahrgebiet
        {
            get
            {
                return this.m_Fahrgebiet;
            }
            set
            {
                this.m_Fahrgebiet = value;
            }
        }
        
        public override void Initialize()
        {
        }
    }
}
