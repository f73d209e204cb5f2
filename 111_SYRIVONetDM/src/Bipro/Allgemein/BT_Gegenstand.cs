/*
 * Abstract base for a serializable object holding an identifier and a list of additional data,
 * mapped for both DataContract and XmlSerializer output in the allgemein XML namespace. The ID
 * setter validates through BT_ST_ID, the list getter creates its list on demand, and the flag
 * constructor can fill defaults through Initialize.
 */
namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.Global.Serialisierung;
    using SYRIVO.Net.Global.Meldung;
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    
    [DataContractAttribute()]
    [XmlType(TypeName="Gegenstand", Namespace="http://www.bipro.net/namespace/allgemein")]
    [SerializableAttribute()]
    public abstract class BT_Gegenstand
        : BT_Objekt
        {
        [XmlIgnoreAttribute()]
        private string m_GegenstandID;
        
        [XmlIgnoreAttribute()]
        private BT_List<BT_ZusaetzlicheGegenstandsdaten> m_ZusaetzlicheGegenstandsdaten;
        
        #region Konstruktoren
        
        public BT_Gegenstand()
        {
        }
        
        public BT_Gegenstand(bool _initFlag) : 
                base(_initFlag)
        {
		    // With _initFlag true, the base constructor runs first and Initialize follows, so the
		    // default ID goes through the validating setter; the parameterless constructor leaves
		    // both fields null.
		    if(_initFlag) Initialize();
        }
        #endregion
        
        
        #region Eigenschaften
        
        #region Eigenschaft GegenstandID
        [DataMemberAttribute()]
        [XmlElement(ElementName="GegenstandID", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        [BT_ValidAttribute(MinLaenge="1")]
        public string GegenstandID
        {
            get
            {
                return m_GegenstandID;
            }
            set
            {
			    BT_Exception exceptionResult;
			    // Validation is skipped when the value is unchanged or null, so null is always
			    // accepted; an invalid new value throws the exception from BT_ST_ID.IsValid before
			    // assignment, keeping the old ID.
			    if (m_GegenstandID != value && value != null && !BT_ST_ID.IsValid(value, out exceptionResult))
			    {
				    throw exceptionResult;
			    }
                m_GegenstandID = value;
            }
        }
        #endregion
        
        #region Eigenschaft ZusaetzlicheGegenstandsdaten
        [DataMemberAttribute()]
        [XmlElement(ElementName="ZusaetzlicheGegenstandsdaten", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_List<BT_ZusaetzlicheGegenstandsdaten> ZusaetzlicheGegenstandsdaten
        {
            get
            {
                // Lazy creation keeps the getter from returning null: after the setter stores
                // null, the next read yields a fresh empty list.
                if (m_ZusaetzlicheGegenstandsdaten == null)
                {
                	m_ZusaetzlicheGegenstandsdaten = new BT_List<BT_ZusaetzlicheGegenstandsdaten>();
                }
                return m_ZusaetzlicheGegenstandsdaten;
            }
            set
            {
                if (m_ZusaetzlicheGegenstandsdaten!=value)
                {
                	m_ZusaetzlicheGegenstandsdaten = value;
                }
            }
        }
        #endregion
        
        #endregion
        
        #region Methoden
        
        /// <summary>
        /// Methode zur Initialisierung eines Objekts (inkl. dessen Eigenschaften) mit Standardwerten.
        /// </summary>
        public override void Initialize()
        {
            // Assigning through the property runs BT_ST_ID validation, so a rejected default would
            // make construction with _initFlag true throw.
            GegenstandID = "Test";  
        }
        #endregion
    }
}
