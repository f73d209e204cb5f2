/*
 * Models a light truck for XML and data-contract serialization. It adds permitted total weight, a
 * body type with an optional free-text description, trailer operation and a nested truck usage
 * object to the base vehicle. Only the body text is validated; the other setters store whatever
 * they are given. A true constructor flag fills placeholder values through Initialize, including a
 * usage object built the same way.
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
    [XmlTypeAttribute(TypeName = "LKWLeicht", Namespace = "http://www.bipro.net/namespace/fahrzeug")]
    public class BT_LKWLeicht : SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrzeug
    {
    
        /// <summary>
        /// Permitted total weight as a decimal; no unit or range is enforced here.
        /// </summary>
        [XmlIgnore]
        private System.Nullable<decimal> m_ZulaessigesGesamtgewicht;
    
        [XmlIgnore]
        private BT_EnumAufbautenBasis m_Aufbauten;
    
        /// <summary>
        /// Free text that sits beside the Aufbauten value; BT_ST_Text030 limits it, and the
        /// property carries length metadata of 0 to 30.
        /// </summary>
        [XmlIgnore]
        private string m_AufbautenText;
    
        [XmlIgnore]
        private System.Nullable<BT_ST_JaNeinKeineAntwort> m_AnhaengerBetrieb;
    
        [XmlIgnore]
        private BT_LKWNutzung m_LKWNutzung;
    
        public BT_LKWLeicht()
            : base()
        {
        }
        
        /// <summary>
        /// With a true flag, the base constructor runs first and Initialize then sets this class's
        /// placeholders.
        /// </summary>
        public BT_LKWLeicht(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        
        [DataMemberAttribute()]
        [XmlElement(ElementName = "ZulaessigesGesamtgewicht", Namespace = "http://www.bipro.net/namespace/fahrzeug", IsNullable = true)]
        public System.Nullable<decimal> ZulaessigesGesamtgewicht
        {
            get
            {
                return this.m_ZulaessigesGesamtgewicht;
            }
            set
            {
                this.m_ZulaessigesGesamtgewicht = value;
            }
        }
        
        [DataMemberAttribute()]
        [XmlElement(ElementName = "Aufbauten", Namespace = "http://www.bipro.net/namespace/fahrzeug", IsNullable = true)]
        public BT_EnumAufbautenBasis Aufbauten
        {
            get
            {
                return this.m_Aufbauten;
            }
            set
            {
                this.m_Aufbauten = value;
            }
        }
        
        /// <summary>
        /// With IsNullable false, a null text leaves the element out of the XML.
        /// </summary>
        [DataMemberAttribute()]
        [XmlElement(ElementName = "AufbautenText", Namespace = "http://www.bipro.net/namespace/fahrzeug", IsNullable = false)]
        [BT_ValidAttribute(MinLaenge = "0", MaxLaenge = "30")]
        public string AufbautenText
        {
            get
            {
                return this.m_AufbautenText;
            }
            set
            {
                // Checks run only for a changed, non-null value, so null clears the text without a
                // check; a text the validator rejects throws its BT_Exception, and the old text is
                // kept.
                if ((this.m_AufbautenText != value) 
                            && (value != null))
                {
                    BT_Exception hdler;
                    if ((BT_ST_Text030.IsValid(value, out hdler) == false))
                    {
                        throw hdler;
                    }
                }
                this.m_AufbautenText = value;
            }
        }
        
        [DataMemberAttribute()]
        [XmlElement(ElementName = "AnhaengerBetrieb", Namespace = "http://www.bipro.net/namespace/fahrzeug", IsNullable = true)]
        public System.Nullable<BT_ST_JaNeinKeineAntwort> AnhaengerBetrieb
        {
            get
            {
                return this.m_AnhaengerBetrieb;
            }
            set
            {
                this.m_AnhaengerBetrieb = value;
            }
        }
        
        [DataMemberAttribute()]
        [XmlElement(ElementName = "LKWNutzung", Namespace = "http://www.bipro.net/namespace/fahrzeug", IsNullable = false)]
        public BT_LKWNutzung LKWNutzung
        {
            get
            {
                return this.m_LKWNutzung;
            }
            set
            {
                this.m_LKWNutzung = value;
            }
        }
        
        /// <summary>
        /// Sets weight 1.99, body text "Test" through the validating setter and a fresh usage
        /// object; Aufbauten and AnhaengerBetrieb stay unset.
        /// </summary>
        public override void Initialize()
        {
            this.ZulaessigesGesamtgewicht = new System.Nullable<decimal>(1.99m);
            this.AufbautenText = "Test";
            this.LKWNutzung = new BT_LKWNutzung(true);
        }
    }
}
