/*
 * Models a light motorcycle or scooter for XML and data-contract serialization, adding top speed
 * and build year to the base vehicle. Only the build year is validated, through BT_ST_Jahr. A true
 * constructor flag sets both values to 1 through Initialize.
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
    [XmlTypeAttribute(TypeName = "LeichtKradRoller", Namespace = "http://www.bipro.net/namespace/fahrzeug")]
    public class BT_LeichtKradRoller : SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrzeug
    {
    
        /// <summary>
        /// Top speed as a plain int; no unit or range is checked.
        /// </summary>
        [XmlIgnore]
        private System.Nullable<int> m_Hoechstgeschwindigkeit;
    
        [XmlIgnore]
        private System.Nullable<int> m_Baujahr;
    
        public BT_LeichtKradRoller()
            : base()
        {
        }
        
        public BT_LeichtKradRoller(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        
        [DataMemberAttribute()]
        [XmlElement(ElementName = "Hoechstgeschwindigkeit", Namespace = "http://www.bipro.net/namespace/fahrzeug", IsNullable = true)]
        public System.Nullable<int> Hoechstgeschwindigkeit
        {
            get
            {
                return this.m_Hoechstgeschwindigkeit;
            }
            set
            {
                this.m_Hoechstgeschwindigkeit = value;
            }
        }
        
        /// <summary>
        /// BT_ValidAttribute records a maximum of 9999 as metadata; the setter itself relies on
        /// BT_ST_Jahr for its check.
        /// </summary>
        [DataMemberAttribute()]
        [XmlElement(ElementName = "Baujahr", Namespace = "http://www.bipro.net/namespace/fahrzeug", IsNullable = true)]
        [BT_ValidAttribute(MaxWert = "9999")]
        public System.Nullable<int> Baujahr
        {
            get
            {
                return this.m_Baujahr;
            }
            set
            {
                // A null or unchanged value skips validation; a rejected year throws the exception
                // from IsValid, and the old value stays.
                if ((this.m_Baujahr != value))
                {
                    BT_Exception hdler;
                    if (((value.HasValue == true) 
                                && (BT_ST_Jahr.IsValid(value, out hdler) == false)))
                    {
                        throw hdler;
                    }
                }
                this.m_Baujahr = value;
            }
        }
        
        /// <summary>
        /// Both values go through their setters, so BT_ST_Jahr has to accept 1 for Initialize to
        /// finish.
        /// </summary>
        public override void Initialize()
        {
            this.Hoechstgeschwindigkeit = new System.Nullable<int>(1);
            this.Baujahr = new System.Nullable<int>(1);
        }
    }
}
