/*
 * Models an eVB registration as a BT_Geschaeftsvorgang mapped to XML and a data contract, carrying
 * policyholder, partners, insurer, one vehicle and a contract number. Members are plain properties
 * over private fields, and only Partner builds its list on read, so the single Fahrzeug, unlike
 * the list in BT_eVBKontingentAbruf, can be null. The constructor taking true calls the base
 * constructor with that flag and then Initialize, which creates one initialized instance for each
 * member.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global.Meldung;
using System;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Datentypen;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Bipro.Evb
{
    [XmlType(TypeName = "eVBRegistrierung", Namespace = "http://www.bipro.net/namespace/evb")]
    [Serializable()]
    [DataContract()]
    public class BT_eVBRegistrierung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang
    {
        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private SYRIVO.Net.DM.Bipro.Evb.BT_Versicherungsnehmer m_Versicherungsnehmer;

        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private BT_List<SYRIVO.Net.DM.Bipro.Partner.BT_Partner> m_Partner;

        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private SYRIVO.Net.DM.Bipro.Evb.BT_Versicherungsunternehmen m_Versicherungsunternehmen;

        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private Fahrzeug.BT_Fahrzeug m_Fahrzeug;

        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private BT_Vertragsnummer m_Vertragsnummer;


        public BT_eVBRegistrierung()
            : base()
        {
        }

        /// <summary>
        /// Initialize runs only when the flag is true; otherwise every field declared here stays
        /// null until set, except that reading Partner creates an empty list.
        /// </summary>
        public BT_eVBRegistrierung(bool _initFlag) : base(_initFlag)
            {
            if (_initFlag)
                Initialize();
            }

        [XmlElement(ElementName = "Versicherungsnehmer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/evb")]
        [DataMember()]
        public SYRIVO.Net.DM.Bipro.Evb.BT_Versicherungsnehmer Versicherungsnehmer
            {
            get { return m_Versicherungsnehmer; }
            set { m_Versicherungsnehmer = value; }
            }


        [XmlElement(ElementName = "Partner", IsNullable = false, Namespace = "http://www.bipro.net/namespace/evb")]
        [DataMember()]
        public BT_List<SYRIVO.Net.DM.Bipro.Partner.BT_Partner> Partner
            {
            // Reading Partner never yields null, even right after Partner = null, because the
            // getter replaces a null field with an empty list.
            get { if (m_Partner == null) { m_Partner = new BT_List<SYRIVO.Net.DM.Bipro.Partner.BT_Partner>(); } return m_Partner; }
            set { m_Partner = value; }
            }


        [XmlElement(ElementName = "Versicherungsunternehmen", IsNullable = false, Namespace = "http://www.bipro.net/namespace/evb")]
        [DataMember()]
        public SYRIVO.Net.DM.Bipro.Evb.BT_Versicherungsunternehmen Versicherungsunternehmen
            {
            get { return m_Versicherungsunternehmen; }
            set { m_Versicherungsunternehmen = value; }
            }


        [XmlElement(ElementName = "Fahrzeug", IsNullable = false, Namespace = "http://www.bipro.net/namespace/evb")]
        [DataMember()]
        public Fahrzeug.BT_Fahrzeug Fahrzeug
            {
            get { return m_Fahrzeug; }
            set { m_Fahrzeug = value; }
            }


        [XmlElement(ElementName = "Vertragsnummer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/evb")]
        [DataMember()]
        public BT_Vertragsnummer Vertragsnummer
            {
            get { return m_Vertragsnummer; }
            set { m_Vertragsnummer = value; }
            }


        public override void Initialize()
            {
            Versicherungsnehmer = new SYRIVO.Net.DM.Bipro.Evb.BT_Versicherungsnehmer(true);

            this.Partner = new BT_List<SYRIVO.Net.DM.Bipro.Partner.BT_Partner>();
            // The sample partner is a BT_JuristischePerson held through the list's BT_Partner
            // element type; replacing the list first keeps repeated Initialize calls at one entry.
            this.Partner.Add(new BT_JuristischePerson(true));

            Versicherungsunternehmen = new SYRIVO.Net.DM.Bipro.Evb.BT_Versicherungsunternehmen(true);

            // Fahrzeug here is a single object, not a list, so it is assigned directly with its
            // own initialized sample.
            Fahrzeug = new Fahrzeug.BT_Fahrzeug(true);

            Vertragsnummer = new BT_Vertragsnummer(true);

            }






        }
}
