/*
 * Request message of the order process in the tarifierung XML namespace, extending
 * BT_ProzessAnfrage with a single Antrag element. The DM constructor converts the DM application
 * into a BT_Antrag, while the parameterless constructor leaves Antrag null.
 */
namespace CalneDex.Specifications.Services.VelteNix.Bipro.Tarifierung {
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using CalneDex.Specifications.Services.VelteNix.Basis;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen;
    using CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein;
    

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="OrderRequest", Namespace="http://www.bipro.net/namespace/tarifierung")]
    [DataContract]
    public class BT_OrderRequest : CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein.BT_ProzessAnfrage {
        
        [XmlIgnore]
        private BT_Antrag m_Antrag;

        public BT_OrderRequest() {

        }

        /// <summary>
        /// The DM application must not be null, because the BT_Antrag constructor reads its
        /// properties directly. Validation exceptions from that constructor's setters pass through
        /// to the caller here.
        /// </summary>
        public BT_OrderRequest(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag _antragDM)
        {
            this.Antrag = new BT_Antrag(_antragDM);
        }

        /// <summary>
        /// Antrag
        /// </summary>
        [XmlElement(ElementName = "Antrag", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        [DataMember]
        public BT_Antrag Antrag
        {
            get
            {
                return m_Antrag;
            }
            set
            {
                m_Antrag = value;
            }
        }

    }

}
