/*
 * Search filter for vehicles with optional manufacturer and model texts, lower and upper bounds
 * for engine power and cubic capacity, and a unit for the engine power. The two text setters
 * validate new values against BT_ST_Text025 and BT_ST_Text050 and throw the validator's exception
 * on failure. The four bounds and the unit are plain nullable values with no checks. Initialize
 * fills both texts and all four bounds but leaves the unit null.
 */
#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.KontextFahrzeug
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Fahrzeugsuche", Namespace="http://www.bipro.net/namespace/kontext")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated class.")]
    public class BT_Fahrzeugsuche : BT_Filter
    {
        /// <summary>
        /// Both text fields are null until set, and assigning null passes the setters without
        /// validation.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private String m_Herstellername;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private String m_Modellname;
        /// <summary>
        /// In these nullable bounds, null means that side of the range is not given. The setters
        /// store each bound on its own and never compare lower with upper.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Nullable<Int32> m_MotorLeistungUntereGrenze;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Nullable<Int32> m_MotorLeistungObereGrenze;
        /// <summary>
        /// Applies to the engine power bounds but is stored separately from them, so it can be null
        /// even when bounds are set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Nullable<BT_ST_Werteinheit> m_MotorLeistungEinheit;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Nullable<Int32> m_HubraumUntereGrenze;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Nullable<Int32> m_HubraumObereGrenze;

        /// <remarks/>
        public BT_Fahrzeugsuche()
        {
        }

        /// <remarks/>
        public BT_Fahrzeugsuche(bool _initFlag) :
            base(_initFlag)
        {
            if (_initFlag)
                Initialize();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Herstellername", IsNullable=false, Namespace="http://www.bipro.net/namespace/kontext")]
        [System.Runtime.Serialization.DataMemberAttribute]
        [BT_Valid(MaxLaenge = "25", MinLaenge = "0")]
        public String Herstellername
        {
            get
            {
                return this.m_Herstellername;
            }
            set
            {
                BT_Exception _exception;
                // Validation runs only for a changed, non-null value; BT_Valid declares 0 to 25
                // characters. On failure the exception from IsValid is thrown and the previous
                // name stays.
                if (this.m_Herstellername != value && value != null && !BT_ST_Text025.IsValid(value, out _exception))
                {
                    throw _exception;
                }
                this.m_Herstellername = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Modellname", IsNullable=false, Namespace="http://www.bipro.net/namespace/kontext")]
        [System.Runtime.Serialization.DataMemberAttribute]
        [BT_Valid(MaxLaenge = "50", MinLaenge = "0")]
        public String Modellname
        {
            get
            {
                return this.m_Modellname;
            }
            set
            {
                BT_Exception _exception;
                // Same rule as Herstellername, but with BT_ST_Text050 and a declared length of 0
                // to 50.
                if (this.m_Modellname != value && value != null && !BT_ST_Text050.IsValid(value, out _exception))
                {
                    throw _exception;
                }
                this.m_Modellname = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="MotorLeistungUntereGrenze", IsNullable=true, Namespace="http://www.bipro.net/namespace/kontext")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public Nullable<Int32> MotorLeistungUntereGrenze
        {
            get
            {
                return this.m_MotorLeistungUntereGrenze;
            }
            set
            {
                this.m_MotorLeistungUntereGrenze = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="MotorLeistungObereGrenze", IsNullable=true, Namespace="http://www.bipro.net/namespace/kontext")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public Nullable<Int32> MotorLeistungObereGrenze
        {
            get
            {
                return this.m_MotorLeistungObereGrenze;
            }
            set
            {
                this.m_MotorLeistungObereGrenze = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="MotorLeistungEinheit", IsNullable=true, Namespace="http://www.bipro.net/namespace/kontext")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public Nullable<BT_ST_Werteinheit> MotorLeistungEinheit
        {
            get
            {
                return this.m_MotorLeistungEinheit;
            }
            set
            {
                this.m_MotorLeistungEinheit = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="HubraumUntereGrenze", IsNullable=true, Namespace="http://www.bipro.net/namespace/kontext")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public Nullable<Int32> HubraumUntereGrenze
        {
            get
            {
                return this.m_HubraumUntereGrenze;
            }
            set
            {
                this.m_HubraumUntereGrenze = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="HubraumObereGrenze", IsNullable=true, Namespace="http://www.bipro.net/namespace/kontext")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public Nullable<Int32> HubraumObereGrenze
        {
            get
            {
                return this.m_HubraumObereGrenze;
            }
            set
            {
                this.m_HubraumObereGrenze = value;
            }
        }

        /// <remarks />
        public override void Initialize()
        {
            // These assignments go through the validating setters, so the fixed texts must pass
            // BT_ST_Text025 and BT_ST_Text050.
            this.Herstellername = "Test";
            this.Modellname = "Test";
            // Lower and upper bound are both 1, so each range covers the single value 1.
            // MotorLeistungEinheit is not set and stays null.
            this.MotorLeistungUntereGrenze = 1;
            this.MotorLeistungObereGrenze = 1;
            this.HubraumUntereGrenze = 1;
            this.HubraumObereGrenze = 1;
        }
    }
}

#pragma warning restore 1591
