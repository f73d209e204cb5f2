/*
 * One result entry of an occupation search, wrapping a single BT_Berufstaetigkeit that is
 * serialized through the public property. The parameterless constructor leaves it null. The
 * constructor taking true calls Initialize, which attaches a new initialized occupation.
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="BerufssucheErgebnis", Namespace="http://www.bipro.net/namespace/kontext")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated class.")]
    public class BT_BerufssucheErgebnis : BT_Ergebniseintrag
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_Berufstaetigkeit m_Berufstaetigkeit;

        /// <remarks/>
        public BT_BerufssucheErgebnis()
        {
        }

        /// <remarks/>
        public BT_BerufssucheErgebnis(bool _initFlag) :
            base(_initFlag)
        {
            // Initialize runs after the base constructor, so its occupation replaces any value set
            // earlier.
            if (_initFlag)
                Initialize();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Berufstaetigkeit", IsNullable=false, Namespace="http://www.bipro.net/namespace/kontext")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public BT_Berufstaetigkeit Berufstaetigkeit
        {
            get
            {
                // May be null, because no lazy creation happens here.
                return this.m_Berufstaetigkeit;
            }
            set
            {
                this.m_Berufstaetigkeit = value;
            }
        }

        /// <remarks />
        public override void Initialize()
        {
            // Passing true makes the new occupation fill in its own defaults.
            this.Berufstaetigkeit = new BT_Berufstaetigkeit(true);
        }
    }
}

#pragma warning restore 1591
