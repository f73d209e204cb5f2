using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Haftpflicht
{
    /// <summary>
    /// Datenelement f&uuml;r das Transportschema
    /// <p>
    /// Stellt den Bezug auf einen Tierhalter dar (Wagnis Rolle)
    /// </p>
    /// </summary>
    [Serializable()]
    [DataContract]
    [XmlType(TypeName = "Tierhalter",Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public class BT_Tierhalter : BT_Objekt
    {
        #region Field
        /// <summary>
        /// Name, die die Reitbeteiligung angibt
        /// <p>
        /// Fehlt hier der Name, so ist der Halter auch der Reiter (auch bei Pension).
        /// Angegeben wird der Name des Tierhalters, der nicht selbst als Reitbeteiligung
        /// am Reiten tätig ist (z.B. im Fall von Beistellung eines Pferdes in einen Offenstall).
        /// </p>
        /// <remarks>Datentyp NameAllgemein</remarks>
        /// </summary>
        [XmlIgnore]
        private string m_NameReitbeteiligung;
        /// <summary>
        /// Mindestens 1 muss angegeben werden.
        /// </summary>
        [XmlIgnore]
        private SYRIVO.Net.DM.Basis.BT_List<BT_VersichertesTier> m_VersichertesTier;
        #endregion Field
        #region Constructor
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_Tierhalter()
        {
        }
        /// <inheritdoc/>> 
        public BT_Tierhalter(bool _initFlag):base(_initFlag)
        {
            // Runs Initialize only when the flag is set. The base constructor has already received
            // the same flag, so base defaults are in place before this class fills its own fields.
            if(_initFlag)
            {
                this.Initialize();
            }
        }
        #endregion Constructor
        #region Property
        /// <summary>
        /// Name, die die Reitbeteiligung angibt
        /// <p>
        /// Fehlt hier der Name, so ist der Halter auch der Reiter (auch bei Pension).
        /// Angegeben wird der Name des Tierhalters, der nicht selbst als Reitbeteiligung
        /// am Reiten tätig ist (z.B. im Fall von Beistellung eines Pferdes in einen Offenstall).
        /// </p>
        /// <remarks>Datentyp NameAllgemein</remarks>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "NameReitbeteiligung",IsNullable = false,Namespace = "http://www.bipro.net/namespace/haftpflicht")]
        [BT_Valid(MaxLaenge = "255",MinLaenge = "0")]
        public string NameReitbeteiligung
        {
            get 
            {
                return m_NameReitbeteiligung;
            }
            set 
            {
                BT_Exception exception;
                // The value is validated only when it differs from the stored value. Assigning the
                // same string again never throws, even if that string would fail the check.
                if(m_NameReitbeteiligung != value)
                {
                    // A null value skips the length check and clears the name. Only non-null text
                    // is held to the Text255 rule.
                    if(value != null)
                    {
                        if(!BT_ST_Text255.IsValid(value, out exception))
                        {
                            throw exception;
                        }
                    }
                }
                // This line is reached only when validation passed or was skipped. An invalid
                // value throws above it and leaves the old value unchanged.
                m_NameReitbeteiligung = value;
            }
        }
        /// <summary>
        /// Mindestens 1 muss angegeben werden.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "VersichertesTier",IsNullable = false,Namespace = "http://www.bipro.net/namespace/haftpflicht")]
        public SYRIVO.Net.DM.Basis.BT_List<BT_VersichertesTier> VersichertesTier
        {
            get 
            {
                // The list is created lazily, so the getter never returns null. Callers can call
                // Add directly, even on an instance built without Initialize.
                if(m_VersichertesTier == null)
                {
                    m_VersichertesTier = new SYRIVO.Net.DM.Basis.BT_List<BT_VersichertesTier>();
                }
                return m_VersichertesTier;
            }
            set 
            {
                // Null is accepted here, but the next get replaces it with a fresh empty list. Any
                // reference to the old list then goes stale.
                m_VersichertesTier = value;
            }
        }
        #endregion Property
        #region Methods
        /// <summary>
        /// Initialisiert die Properties, die nicht NULL zulässig sind.
        /// </summary>
        public override void Initialize()
        {
            // This is a test default that passes the Text255 check.
            NameReitbeteiligung = "Test";
            // A new list replaces any existing entries, so calling Initialize twice still leaves
            // exactly one animal.
            VersichertesTier = new SYRIVO.Net.DM.Basis.BT_List<BT_VersichertesTier>();
            // One initialized animal fills the "at least one" requirement for test data.
            VersichertesTier.Add(new SYRIVO.Net.DM.Bipro.Haftpflicht.BT_VersichertesTier(true));
        }
        #endregion Methods
    }
}
