/*
 * Describes death-benefit cover as a life-insurance elementary product, adding one nullable age
 * value to what BT_Elementarprodukt already carries and mapping it to the BiPRO leben XML
 * namespace for XmlSerializer and DataContract serialization. The value is stored in a private
 * field and passed through unchanged; passing true to the constructor sets it to 1 through
 * Initialize.
 */
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
namespace SYRIVO.Net.DM.Bipro.Leben
{
    using System;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using SYRIVO.Net.Global.Serialisierung;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;

    /// <summary>
    /// Einkommensersatz beim Eintritt des Todes des Versicherten für einen vorher festgelegten Zeitraum.
    /// </summary>
    [XmlType(TypeName = "TodesfallAbsicherung", Namespace = "http://www.bipro.net/namespace/leben")]
    [Serializable]
    [DataContract]
    public class BT_TodesfallAbsicherung : BT_Elementarprodukt
    {
        [XmlIgnore]
        private Int32? m_Waisenrentenschlussalter;

        public BT_TodesfallAbsicherung()
            : base()
        {
        }

        public BT_TodesfallAbsicherung(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag == true)
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Gibt an, bis zu welcher Altersgrenze die Waisenrente gezahlt wird.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Waisenrentenschlussalter", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
        public Int32? Waisenrentenschlussalter
        {
            // The setter performs no range check, so any Int32 or null is accepted; a null is
            // written as a nil element because IsNullable is true.
            set
            {
                m_Waisenrentenschlussalter = value;
            }
            get
            {
                return m_Waisenrentenschlussalter;
            }
        }

        /// <see cref="BT_Schnittstelle_Vertrag_Objekt.Initialize"/>
        public override void Initialize()
        {
            // Leaves a concrete number instead of null, so an initialized object writes a value
            // element.
            this.Waisenrentenschlussalter = 1;
        }
    }
}
