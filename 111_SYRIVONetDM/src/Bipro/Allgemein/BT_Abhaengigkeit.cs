using System;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    /// <summary>
    ///Klasse zum Hinterlegen einer Abhängigkeit
    /// </summary>
    [System.SerializableAttribute()]
    [DataContract]
    [XmlType(TypeName = "Abhaengigkeit", Namespace = "http://www.bipro.net/namespace/allgemein")]
    public class BT_Abhaengigkeit : BT_Bedingung
    {
        [XmlIgnore]
        private System.String m_LinkerOperand;
        [XmlIgnore]
        private System.Nullable<BT_ST_Operator> m_Operator;
        [XmlIgnore]
        private BT_Antwort m_RechterOperand;
        public BT_Abhaengigkeit()
        {
            // tu nix
        }
       /// <summary>
        /// <para>
        /// Initialisierender Konstruktor zur Erzeugung einer Instanz der abgeleiteten Klasse BT_Abhaengigkeit  aus der aktuellen Klasse BT_Bedingung .
        /// </para>
        /// </summary>
        /// <param name="_initFlag">Flag ob eine Standardinitialisierung mit Dummy-Werten erfolgen soll.</param>
        public BT_Abhaengigkeit(System.Boolean _initFlag)
            : base(_initFlag)
        {
            // Initialize is virtual, so this call runs the most derived override, and the base
            // constructor has already made the same call before this class's body runs.
            if (_initFlag)
                this.Initialize();
        }
        #region Properties und indizierte Properties
        ///<summary>
        /// <para>
        /// Property LinkerOperand.
        /// </para>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "LinkerOperand", Namespace = "http://www.bipro.net/namespace/allgemein", IsNullable = false)]
        [BT_ValidAttribute(MinLaenge = "1")]
        public System.String LinkerOperand
        {
            get { return m_LinkerOperand; }
            set
            {
                BT_Exception ex;
                // The check runs only when the value changes and is not null, so null clears the
                // field without validation and re-assigning the current value is never rechecked;
                // a failing value throws and leaves the old value in place.
                if (m_LinkerOperand != value && value != null && !BT_ST_ID.IsValid(value, out ex)) throw ex;
 
                m_LinkerOperand = value;
            }
        }
        ///<summary>
        /// <para>
        /// Property Operator.
        /// </para>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Operator", Namespace = "http://www.bipro.net/namespace/allgemein", IsNullable = true)]
        public System.Nullable<BT_ST_Operator> Operator
        {
            get { return m_Operator; }
            set
            {
            // Stored without any check; a null value is serialized as an explicit nil element
            // because IsNullable is true.
            m_Operator = value;
            }
        }
        ///<summary>
        /// <para>
        /// Property RechterOperand.
        /// </para>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "RechterOperand", Namespace = "http://www.bipro.net/namespace/allgemein", IsNullable = false)]
        public BT_Antwort RechterOperand
        {
            get { return m_RechterOperand; }
            set
            {
            // Stored without any check, and null is accepted here even though the XML element is
            // declared non-nullable.
            m_RechterOperand = value;
            }
        }
        #endregion
        #region Methoden
        /// <summary>
        /// <para>
        /// Initialisierungsmethode.
        /// </para>
        /// </summary>
        public override void Initialize()
        {
            // Dummy value for test instances; it must still pass the ID check in the setter or
            // construction with the flag set throws.
            this.LinkerOperand = "Test";
        }
        #endregion //Methoden
    }
}
