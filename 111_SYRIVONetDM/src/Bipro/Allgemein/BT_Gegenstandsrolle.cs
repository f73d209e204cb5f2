/*
 * Abstract serializable base holding a single identifier that the XML and DataContract serializers
 * write as GegenstandID in the allgemein namespace. Assignments are checked by BT_ST_ID, and the
 * flag constructor can set a default ID through Initialize.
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
    [XmlType(TypeName="Gegenstandsrolle", Namespace="http://www.bipro.net/namespace/allgemein")]
    [SerializableAttribute()]
    public abstract class BT_Gegenstandsrolle
        : BT_Objekt
        {
        [XmlIgnoreAttribute()]
        private string m_GegenstandID;
        
        #region Konstruktoren
        
        public BT_Gegenstandsrolle()
        {
        }
        
        public BT_Gegenstandsrolle(bool _initFlag) : 
                base(_initFlag)
        {
		    // The base constructor runs before this check; with the flag false, or with the
		    // parameterless constructor, the ID stays null.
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
			    // Only a changed, non-null value is validated; on failure the exception from
			    // BT_ST_ID.IsValid is thrown and m_GegenstandID keeps its previous value.
			    if (m_GegenstandID != value && value != null && !BT_ST_ID.IsValid(value, out exceptionResult))
			    {
				    throw exceptionResult;
			    }
                m_GegenstandID = value;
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
            // The default passes through the validating setter rather than the field.
            GegenstandID = "Test";  
        }
        #endregion
    }
}
