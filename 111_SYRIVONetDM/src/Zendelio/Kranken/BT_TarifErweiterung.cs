/*
 * Extends BT_ProduktbausteinErweiterung with a duration in Karenzzeit, a nullable
 * BT_ST_WeitereBerechnungsgrundlage value, a list of BT_BeitragNachAltersgruppe entries, two
 * nullable integers and an identifier checked by BT_ST_ID. The list property creates its list on
 * first read, so it never returns null. Initialize builds a complete sample, including one nested
 * age entry that runs its own Initialize.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kranken;

namespace SYRIVO.Net.DM.Zendelio.Kranken
{
    [Serializable()]
    [DataContract]
    [XmlType(TypeName = "TarifErweiterung", Namespace = "http://services.insurer.example/bipro/zendelio-kranken")]
    public class BT_TarifErweiterung : Zendelio.Tarifierung.BT_ProduktbausteinErweiterung
    {
        #region Felder

        [XmlIgnore]
        private Bipro.Tarifierung.BT_Dauer m_Karenzzeit;
        [XmlIgnore]
        private BT_ST_WeitereBerechnungsgrundlage? m_WeitereBerechnungsgrundlage;
        [XmlIgnore]
        private BT_List<BT_BeitragNachAltersgruppe> m_BeitragNachAltersgruppe;
        [XmlIgnore]
        private Int32? m_ErstattungsprozentsatzAmbulant;
        [XmlIgnore]
        private Int32? m_ErstattungsprozentsatzStationaer;
        [XmlIgnore]
        private string m_FinanzierungID;

        #endregion
        #region Konstruktoren

        /// <summary>
        /// Konstruktor zum De-Serialisieren der Klasse
        /// </summary>
        public BT_TarifErweiterung() : base ()
        {
        }

        /// <summary>
        /// Konstruktor zum manuellen Initialisieren von Objekten
        /// </summary>
        /// <param name="_initFlag"></param>
        public BT_TarifErweiterung(bool _initFlag) : base(_initFlag)
        {
            if (_initFlag)
            {
                 Initialize();
            }
        }

        #endregion

        #region Eigenschaften

        [DataMember]
        [XmlElement(ElementName = "Karenzzeit", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-kranken")]
        [BT_NichtOeffentlich()]
        public Bipro.Tarifierung.BT_Dauer Karenzzeit
        {
            get
            {
                return m_Karenzzeit;
            }
            set
            {
                m_Karenzzeit = value;
            }
        }

        /// <summary>
        /// IsNullable = true here, so an unset value is written as xsi:nil. The list, Karenzzeit
        /// and FinanzierungID use false and are left out when null.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "WeitereBerechnungsgrundlage", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-kranken")]
        public BT_ST_WeitereBerechnungsgrundlage? WeitereBerechnungsgrundlage
        {
            get
            {
                return m_WeitereBerechnungsgrundlage;
            }
            set
            {
                m_WeitereBerechnungsgrundlage = value;
            }
        }

        [DataMember]
        [XmlElement(ElementName = "BeitragNachAltersgruppe", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-kranken")]
        [BT_NichtOeffentlich()]
        public BT_List<BT_BeitragNachAltersgruppe> BeitragNachAltersgruppe
        {
            get
            {
                // Lazy creation means reads never yield null: after BeitragNachAltersgruppe =
                // null, the next read stores and returns a new empty list.
                if (m_BeitragNachAltersgruppe == null)
                {
                    m_BeitragNachAltersgruppe = new BT_List<BT_BeitragNachAltersgruppe>();
                }
                return m_BeitragNachAltersgruppe;
            }
            set
            {
                // Assigning replaces the stored list reference outright; the earlier list is not
                // cleared.
                m_BeitragNachAltersgruppe = value;
            }
        }

        /// <summary>
        /// Neither percentage is range-checked; any Int32 or null is stored as given.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "ErstattungsprozentsatzAmbulant", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-kranken")]
        public Int32? ErstattungsprozentsatzAmbulant
        {
            get
            {
                return m_ErstattungsprozentsatzAmbulant;
            }
            set
            {
                m_ErstattungsprozentsatzAmbulant = value;
            }
        }

        [DataMember]
        [XmlElement(ElementName = "ErstattungsprozentsatzStationaer", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-kranken")]
        public Int32? ErstattungsprozentsatzStationaer
        {
            get
            {
                return m_ErstattungsprozentsatzStationaer;
            }
            set
            {
                m_ErstattungsprozentsatzStationaer = value;
            }
        }

        [DataMember]
        [XmlElement(ElementName = "FinanzierungID", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-kranken")]
        [BT_Valid(MinLaenge = "1")]
        public string FinanzierungID
        {
            get
            {
                return m_FinanzierungID;
            }
            set
            {
                BT_Exception ex;
                // Validation by BT_ST_ID runs only for a changed non-null value. Null is stored
                // without a check, and XmlSerializer then omits the element because IsNullable is
                // false.
                if (m_FinanzierungID != value && value != null)	
                {
                	if(!BT_ST_ID.IsValid(value, out ex))
                	{
                		throw ex;
                	}
                }
                m_FinanzierungID = value;
            }
        }

        #endregion
        #region Methoden

        /// <summary>
        /// WeitereBerechnungsgrundlage is not set here and stays null, the only one of this class's
        /// properties the sample leaves empty.
        /// </summary>
        public override void Initialize()
        {
            ErstattungsprozentsatzAmbulant = 1;

            ErstattungsprozentsatzStationaer = 1;

            FinanzierungID = "Test";

            // Passes true to BT_Dauer's bool constructor, the same flag this class uses to request
            // Initialize.
            Karenzzeit = new Bipro.Tarifierung.BT_Dauer(true);

            // Replaces any existing list before adding, so calling Initialize again leaves exactly
            // one entry rather than appending another.
            BeitragNachAltersgruppe = new BT_List<BT_BeitragNachAltersgruppe>();
            // The Add goes through the getter, which returns the list just assigned. The entry's
            // bool constructor gives it ages 1 and Betrag 1.99 from its own Initialize.
            BeitragNachAltersgruppe.Add(new BT_BeitragNachAltersgruppe(true));
        }
        #endregion
    }
}
