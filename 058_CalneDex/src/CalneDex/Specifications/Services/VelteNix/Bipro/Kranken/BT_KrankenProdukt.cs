/*
 * Converts health-insurance products and tariffs of the DM model into serializable types mapped to
 * the kranken XML namespace. The product constructor turns each DM tariff in the source's
 * Elementarprodukt list into a BT_Tarif and then runs the product's own Initialize. The BT_Tarif
 * constructor passes the DM tariff to the inherited Initialize.
 */
namespace CalneDex.Specifications.Services.VelteNix.Bipro.Kranken {
    using System.Runtime.Serialization;
    using System;
    using System.Linq;
    

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Tarif", Namespace="http://www.bipro.net/namespace/kranken")]
    [DataContract]
    public class BT_Tarif : CalneDex.Specifications.Services.VelteNix.Bipro.Tarifierung.BT_Elementarprodukt {

        public BT_Tarif() { }

        public BT_Tarif(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif _tarifDM)
        {
            this.Initialize(_tarifDM);
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="KrankenProdukt", Namespace="http://www.bipro.net/namespace/kranken")]
    [DataContract]
    public class BT_KrankenProdukt : CalneDex.Specifications.Services.VelteNix.Bipro.Tarifierung.BT_Produkt {

        /// <summary>
        /// Wird für die Deserialisierung benutzt.
        /// </summary>
        public BT_KrankenProdukt() { }
        /// <summary>
        /// Konvertiert DM-KrankenProdukt in ein Zentator-KrankenProdukt
        /// </summary>
        /// <param name="_krankenProduktDM"></param>
        public BT_KrankenProdukt(SYRIVO.Net.DM.Bipro.Kranken.BT_KrankenProdukt _krankenProduktDM)
        {
            // A null source leaves an empty product and Initialize is not called.
            if (_krankenProduktDM == null) return;

            // Only elements of the DM tariff type are converted by this constructor. New tariffs
            // are appended to any existing list instead of replacing it, and this happens before
            // Initialize runs.
            if (_krankenProduktDM.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif>().Count() > 0)
            {
                if (this.Elementarprodukt == null) Elementarprodukt = new CalneDex.Specifications.Services.VelteNix.Basis.BT_List<Tarifierung.BT_Elementarprodukt>();
                foreach (var item in _krankenProduktDM.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif>())
                {
                    this.Elementarprodukt.Add(new BT_Tarif(item));
                }
            }
            this.Initialize(_krankenProduktDM);
        }
    }

}
