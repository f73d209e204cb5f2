using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Datentypen;
namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
    /// <summary>
    /// Datenelement für das Transportschema
    /// <p>Spezifikation eines Busses mittels Abgetrennten Elementen (Vererbung)</p>
    /// </summary>
    [Serializable()]
    [DataContract]
    [XmlType(TypeName = "Bus",Namespace = "http://www.bipro.net/namespace/fahrzeug")]
    public class BT_Bus : SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrzeug
    {
        #region Field
        /// <summary>
        /// Pflichtfeld
        /// (bisher FeldId 3630)
        /// </summary>
        /// <remarks>Datentyp AnzahlPlaetze</remarks>
        [XmlIgnore]
        private System.Nullable<int> m_AnzahlPlaetze;
        /// <summary>
        /// Ist das Produkt eine USH mit großem Wagnis mit den Wiederspruch, dass KANZPL auf Nutzung des Busses als Taxi/ Mietwagen schliessen läst, dann ist das Feld Art "Taxi_Mietwagen"  zu sprechen.
        /// </summary>
        [XmlIgnore]
        private BT_BusNutzung m_BusNutzung;
        #endregion Field
        #region Constructor
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_Bus()
        {
        }
        /// <inheritdoc/>> 
        public BT_Bus(bool _initFlag):base(_initFlag)
        {
            // Runs Initialize only when the flag is set, after the base constructor has been given
            // the same flag.
            if(_initFlag)
            {
                this.Initialize();
            }
        }
        #endregion Constructor
        #region Property
        /// <summary>
        /// Pflichtfeld
        /// (bisher FeldId 3630)
        /// </summary>
        /// <remarks>Datentyp AnzahlPlaetze</remarks>
        [DataMember]
        [XmlElement(ElementName = "AnzahlPlaetze",IsNullable = true,Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        public System.Nullable<int> AnzahlPlaetze
        {
            get 
            {
                return m_AnzahlPlaetze;
            }
            set 
            {
                m_AnzahlPlaetze = value;
            }
        }
        /// <summary>
        /// Ist das Produkt eine USH mit großem Wagnis mit den Wiederspruch, dass KANZPL auf Nutzung des Busses als Taxi/ Mietwagen schliessen läst, dann ist das Feld Art "Taxi_Mietwagen"  zu sprechen.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "BusNutzung",IsNullable = false,Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        public BT_BusNutzung BusNutzung
        {
            get 
            {
                return m_BusNutzung;
            }
            set 
            {
                // Null is allowed. Nothing creates a BusNutzung on demand, so callers must check
                // it before use.
                m_BusNutzung = value;
            }
        }
        #endregion Property
        #region Methods
        /// <inheritdoc /> 
        public override void Initialize()
        {
            // One seat is the minimal test value. The setter does no range check, so zero or
            // negative counts are accepted as well.
            AnzahlPlaetze = 1;
            // The nested usage object is built with the flag set, so Verwendung receives its test
            // default too.
            BusNutzung = new SYRIVO.Net.DM.Bipro.Fahrzeug.BT_BusNutzung(true);
        }
        #endregion Methods
    }
}
