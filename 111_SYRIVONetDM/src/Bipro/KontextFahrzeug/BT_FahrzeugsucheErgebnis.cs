/*
 * One result entry of a vehicle search, wrapping a single BT_Fahrzeug that is serialized through
 * the public property. With the parameterless constructor the vehicle is null. Passing true calls
 * Initialize, which attaches a new initialized vehicle.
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="FahrzeugsucheErgebnis", Namespace="http://www.bipro.net/namespace/kontext")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated class.")]
    public class BT_FahrzeugsucheErgebnis : BT_Ergebniseintrag
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_Fahrzeug m_Fahrzeug;

        /// <remarks/>
        public BT_FahrzeugsucheErgebnis()
        {
        }

        /// <remarks/>
        public BT_FahrzeugsucheErgebnis(bool _initFlag) :
            base(_initFlag)
        {
            // Runs after the base constructor has finished, so the vehicle set here is the final
            // value.
            if (_initFlag)
                Initialize();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Fahrzeug", IsNullable=false, Namespace="http://www.bipro.net/namespace/kontext")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public BT_Fahrzeug Fahrzeug
        {
            get
            {
                // Not created lazily, so callers must handle null.
                return this.m_Fahrzeug;
            }
            set
            {
                this.m_Fahrzeug = value;
            }
        }

        /// <remarks />
        public override void Initialize()
        {
            // The vehicle is constructed with true, so it runs its own Initialize and its defaults
            // are filled in as well.
            this.Fahrzeug = new BT_Fahrzeug(true);
        }
    }
}

#pragma warning restore 1591
