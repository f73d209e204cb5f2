/*
 * Search filter for occupations, made of an optional occupation text, an optional line of business
 * and an insurer. The Beruf setter checks new text against BT_ST_Text255 and throws the
 * validator's exception on failure, leaving the old value in place. Initialize fills Beruf and the
 * insurer but leaves Sparte null.
 */
#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.KontextBeruf
{
    // 
    // Dieser Quellcode wurde automatisch generiert von xsd, Version=4.4.30319.1.
    // 

    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Fahrzeug;
    using SYRIVO.Net.DM.Bipro.Kontext;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Properties;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Serialisierung;
    using System;

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Berufssuche", Namespace="http://www.bipro.net/namespace/kontext")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated class.")]
    public class BT_Berufssuche : BT_Filter
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private String m_Beruf;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Nullable<BT_ST_Sparte> m_Sparte;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_Versicherungsunternehmen m_Versicherungsunternehmen;

        /// <remarks/>
        public BT_Berufssuche()
        {
        }

        /// <remarks/>
        public BT_Berufssuche(bool _initFlag) :
            base(_initFlag)
        {
            if (_initFlag)
                Initialize();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Beruf", IsNullable=false, Namespace="http://www.bipro.net/namespace/kontext")]
        [System.Runtime.Serialization.DataMemberAttribute]
        [BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
        public String Beruf
        {
            get
            {
                return this.m_Beruf;
            }
            set
            {
                BT_Exception _exception;
                // Validation is skipped when the value is null or equals the current one, so null
                // can always be assigned to clear the field. BT_Valid declares a length of 0 to
                // 255 for this text. When IsValid fails, the exception it produced is thrown and
                // m_Beruf keeps its previous value.
                if (this.m_Beruf != value && value != null && !BT_ST_Text255.IsValid(value, out _exception))
                {
                    throw _exception;
                }
                this.m_Beruf = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Sparte", IsNullable=true, Namespace="http://www.bipro.net/namespace/kontext")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public Nullable<BT_ST_Sparte> Sparte
        {
            get
            {
                return this.m_Sparte;
            }
            set
            {
                this.m_Sparte = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Versicherungsunternehmen", IsNullable=false, Namespace="http://www.bipro.net/namespace/kontext")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public BT_Versicherungsunternehmen Versicherungsunternehmen
        {
            get
            {
                // Not created on demand: null unless assigned or set by Initialize.
                return this.m_Versicherungsunternehmen;
            }
            set
            {
                this.m_Versicherungsunternehmen = value;
            }
        }

        /// <remarks />
        public override void Initialize()
        {
            // This goes through the validating setter, so the fixed text must also pass
            // BT_ST_Text255.
            this.Beruf = "Test";
            // Passing true makes the insurer run its own Initialize.
            this.Versicherungsunternehmen = new BT_Versicherungsunternehmen(true);
        }
    }
}

#pragma warning restore 1591
