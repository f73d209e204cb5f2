/*
 * Abstract base for elementary products in the tarifierung XML namespace that adds a
 * VersicherungssummeOderLeistung list to BT_Produktbaustein. Derived constructors call Initialize
 * with a DM elementary product. Initialize converts each DM entry of that list and then passes the
 * same source object to the base Initialize.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using CalneDex.Specifications.Services.VelteNix.Basis;
using CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Tarifierung
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "Elementarprodukt", Namespace = "http://www.bipro.net/namespace/tarifierung")]
    [DataContract]
    public abstract class BT_Elementarprodukt : BT_Produktbaustein
    {

        [XmlIgnore]
        private BT_List<BT_VersicherungssummeOderLeistung> m_VersicherungssummeOderLeistung;

        public BT_Elementarprodukt() { }

        [DataMember]
        [XmlElement(ElementName = "VersicherungssummeOderLeistung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public BT_List<BT_VersicherungssummeOderLeistung> VersicherungssummeOderLeistung
        {
            get
            {
                // The list is created on first read, so the getter never returns null and callers
                // can Add to it directly. An explicit assignment of null empties the field only
                // until the next read.
                if (m_VersicherungssummeOderLeistung == null) m_VersicherungssummeOderLeistung = new BT_List<BT_VersicherungssummeOderLeistung>();
                return this.m_VersicherungssummeOderLeistung;
            }
            set
            {
                this.m_VersicherungssummeOderLeistung = value;
            }
        }

        /// <summary>
        /// Initialisiert Basis-Eigenschaften -- erweitert um VersicherungssummeOderLeistung -- des Zentator-Elementarprodukt-Objekt aus dem Basis-Objekt.
        /// </summary>
        /// <param name="_epDM">Basis-Objekt</param>
        public void Initialize(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt _epDM)
        {
            // A null source returns before base.Initialize, so the base data stays unset.
            if (_epDM == null) return;
            if (_epDM.VersicherungssummeOderLeistung != null)
            {
                if (this.VersicherungssummeOderLeistung == null) this.VersicherungssummeOderLeistung = new BT_List<BT_VersicherungssummeOderLeistung>();
                // Entries are appended, so calling Initialize twice with the same source lists
                // each entry twice.
                foreach (var item in _epDM.VersicherungssummeOderLeistung)
                {
                    this.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung(item));
                }
            }
            base.Initialize(_epDM);
        }

    }
}
