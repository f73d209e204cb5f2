using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
    /// <summary>
    /// Datenelement für das Transportschema
    /// <p>Spezifikation eines Anhängers mittels Abgetrennten Elementen (Vererbung)</p>
    /// </summary>
    [Serializable()]
    [DataContract]
    [XmlType(TypeName = "Anhaenger",Namespace = "http://www.bipro.net/namespace/fahrzeug")]
    public class BT_Anhaenger : SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrzeug
    {
        #region Field
        /// <summary>
        /// Die Angabe ist zwingend, wird die Anhängerart  mittels Code = 24 übermittelt (bisher Feldart 3600).
        /// </summary>
        /// <remarks>Datentyp BetragGanzeZahl</remarks>
        [XmlIgnore]
        private System.Nullable<decimal> m_ZulaessigesGesamtgewicht;
        /// <summary>
        /// Die Angabe ist zwingend, wird die Anhängerart mittels Code = 24 übermittelt (bisher Feldart 3610).
        /// </summary>
        /// <remarks>Datentyp BetragGanzeZahl</remarks>
        [XmlIgnore]
        private System.Nullable<decimal> m_Nutzlast;
        /// <summary>
        /// Optional wenn der Anhängertyp angegeben ist
        /// (bisher FeldId 3620)
        /// <p>
        /// Zwingend wenn der selbe Code wie im Produktschema Kraftfahrt Datentypen CODE "Fahrzeugtyp_KH" benutzt wird
        /// </p>
        /// <p>
        /// Zwingend bisher für Zusammenstellung V 1.0 für TUK.100 und TUK.900
        /// </p>
        /// <remarks>Datentyp CODE.Fahrzeugtyp_KH</remarks>
        /// </summary>
        [XmlIgnore]
        private SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumAufbautenBasis m_Aufbauten;
        /// <summary>
        /// Text zur Konkretisierung der Art des Aufbaus (Freitext)
        /// (Bisher FeldId 3630)
        /// <p>
        /// Bitte unterscheiden Sie zwischen den Möglichkeiten
        /// </p>
        /// <p>
        /// a) Aufbautenart und Aufbautentext sind nicht angegeben. Der Satz wird im VU wie ein KFZ mit BKZ und VD unmittelbar verarbeitet. Der Anhänger ist nicht als solcher mehr erkennbar. Mit der Kurzart „ANHÄNGER“ sind allerdings trotz BKZ und VD nur Tarifzweige des KH-Standard zugreifbar (Sonderwagnisse wie Werkstatt, Taxi, Verkehrsschule sind nicht zulässig).
        /// </p>
        /// <p>
        /// b) Aufbautenart ist angegeben etwa mit Wert „Tier“, Aufbautentext ist nicht angegeben. Die Verarbeitung wird auf der Basis von „Aufbautenart“ durchgeführt (DV-technisch aber abweichend zu a). Nach Bestimmung des Tarifs wird vom VU eine Antwortnachricht mit dem Wert „Code Anerkannt“ (aus der Codeliste der Antwortcodes) mit der Verfahrensangabe „Verarbeitung auf der Basis von „Aufbautenart“ zurückgesendet.
        /// </p>
        /// <p>
        /// c) Aufbautenart ist angegeben mit dem Wert „16 (individuell)“, dazu der individuelle Aufbautentext. Dann sind die Sondervereinbarungen für den Verkehr in den jeweiligen Tarifen gültig. In der VU-Antwortnachricht wird vom VU ein Wert „Unbekannterweise nach Rückfrage akzeptiert“ (aus der Codeliste der Antwortcodes) gesendet.
        /// </p>
        /// <remarks>Datentyp ST.Text30</remarks>
        /// </summary>
        [XmlIgnore]
        private string m_AufbautenText;
        /// <summary>
        /// Optionales Feld, welches es sich um ein ziehendes Kfz bei VU versichert (Zugmaschine) handelt.
        /// (Bisher Feldart 3640 )
        /// <p>
        /// Zwingend ist das Feld bisher für DV-Zusammenstellung 1.0 für TUK.100 und TUK.900
        /// </p>
        /// <remarks>Datentyp BJung</remarks>
        /// </summary>
        [XmlIgnore]
        private System.Nullable<bool> m_ZiehendesKfzBeiVUVersichert;
        [XmlIgnore]
        private BT_AnhaengerNutzung m_AnhaengerNutzung;
        #endregion Field
        #region Constructor
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_Anhaenger()
        {
        }
        /// <inheritdoc/>> 
        public BT_Anhaenger(bool _initFlag):base(_initFlag)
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
        /// Die Angabe ist zwingend, wird die Anhängerart  mittels Code = 24 übermittelt (bisher Feldart 3600).
        /// </summary>
        /// <remarks>Datentyp BetragGanzeZahl</remarks>
        [DataMember]
        [XmlElement(ElementName = "ZulaessigesGesamtgewicht",IsNullable = true,Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        public System.Nullable<decimal> ZulaessigesGesamtgewicht
        {
            get 
            {
                return m_ZulaessigesGesamtgewicht;
            }
            set 
            {
                // There is no check that this is a whole number, although the field's comments
                // name BetragGanzeZahl. For example, 1.99 is stored as given.
                m_ZulaessigesGesamtgewicht = value;
            }
        }
        /// <summary>
        /// Die Angabe ist zwingend, wird die Anhängerart mittels Code = 24 übermittelt (bisher Feldart 3610).
        /// </summary>
        /// <remarks>Datentyp BetragGanzeZahl</remarks>
        [DataMember]
        [XmlElement(ElementName = "Nutzlast",IsNullable = true,Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        public System.Nullable<decimal> Nutzlast
        {
            get 
            {
                return m_Nutzlast;
            }
            set 
            {
                m_Nutzlast = value;
            }
        }
        /// <summary>
        /// Optional wenn der Anhängertyp angegeben ist
        /// (bisher FeldId 3620)
        /// <p>
        /// Zwingend wenn der selbe Code wie im Produktschema Kraftfahrt Datentypen CODE "Fahrzeugtyp_KH" benutzt wird
        /// </p>
        /// <p>
        /// Zwingend bisher für Zusammenstellung V 1.0 für TUK.100 und TUK.900
        /// </p>
        /// <remarks>Datentyp CODE.Fahrzeugtyp_KH</remarks>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Aufbauten",IsNullable = true,Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumAufbautenBasis Aufbauten
        {
            get 
            {
                return m_Aufbauten;
            }
            set 
            {
                m_Aufbauten = value;
            }
        }
        /// <summary>
        /// Text zur Konkretisierung der Art des Aufbaus (Freitext)
        /// (Bisher FeldId 3630)
        /// <p>
        /// Bitte unterscheiden Sie zwischen den Möglichkeiten
        /// </p>
        /// <p>
        /// a) Aufbautenart und Aufbautentext sind nicht angegeben. Der Satz wird im VU wie ein KFZ mit BKZ und VD unmittelbar verarbeitet. Der Anhänger ist nicht als solcher mehr erkennbar. Mit der Kurzart „ANHÄNGER“ sind allerdings trotz BKZ und VD nur Tarifzweige des KH-Standard zugreifbar (Sonderwagnisse wie Werkstatt, Taxi, Verkehrsschule sind nicht zulässig).
        /// </p>
        /// <p>
        /// b) Aufbautenart ist angegeben etwa mit Wert „Tier“, Aufbautentext ist nicht angegeben. Die Verarbeitung wird auf der Basis von „Aufbautenart“ durchgeführt (DV-technisch aber abweichend zu a). Nach Bestimmung des Tarifs wird vom VU eine Antwortnachricht mit dem Wert „Code Anerkannt“ (aus der Codeliste der Antwortcodes) mit der Verfahrensangabe „Verarbeitung auf der Basis von „Aufbautenart“ zurückgesendet.
        /// </p>
        /// <p>
        /// c) Aufbautenart ist angegeben mit dem Wert „16 (individuell)“, dazu der individuelle Aufbautentext. Dann sind die Sondervereinbarungen für den Verkehr in den jeweiligen Tarifen gültig. In der VU-Antwortnachricht wird vom VU ein Wert „Unbekannterweise nach Rückfrage akzeptiert“ (aus der Codeliste der Antwortcodes) gesendet.
        /// </p>
        /// <remarks>Datentyp ST.Text30</remarks>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "AufbautenText",IsNullable = false,Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        [BT_Valid(MaxLaenge = "30",MinLaenge = "0")]
        public string AufbautenText
        {
            get 
            {
                return m_AufbautenText;
            }
            set 
            {
                BT_Exception exception;
                // The value is validated only when it changes, so reassigning the current value
                // never throws.
                if(m_AufbautenText != value)
                {
                    // Null skips the Text030 check and clears the text.
                    if(value != null)
                    {
                        if(!BT_ST_Text030.IsValid(value, out exception))
                        {
                            throw exception;
                        }
                    }
                }
                m_AufbautenText = value;
            }
        }
        /// <summary>
        /// Optionales Feld, welches es sich um ein ziehendes Kfz bei VU versichert (Zugmaschine) handelt.
        /// (Bisher Feldart 3640 )
        /// <p>
        /// Zwingend ist das Feld bisher für DV-Zusammenstellung 1.0 für TUK.100 und TUK.900
        /// </p>
        /// <remarks>Datentyp BJung</remarks>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "ZiehendesKfzBeiVUVersichert",IsNullable = true,Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        public System.Nullable<bool> ZiehendesKfzBeiVUVersichert
        {
            get 
            {
                return m_ZiehendesKfzBeiVUVersichert;
            }
            set 
            {
                m_ZiehendesKfzBeiVUVersichert = value;
            }
        }
        /// <summary>
        /// The nested usage object is assigned as is. Null is allowed and is not created on demand,
        /// unlike the list properties in the liability classes.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "AnhaengerNutzung",IsNullable = false,Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        public BT_AnhaengerNutzung AnhaengerNutzung
        {
            get 
            {
                return m_AnhaengerNutzung;
            }
            set 
            {
                m_AnhaengerNutzung = value;
            }
        }
        #endregion Property
        [XmlIgnore]
        private SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_AnhaengerErweiterung AnhaengerErweiterung
        {
            get
            {
                // If no extension exists yet, one of the trailer type is created. This lets
                // GewichtsKlasse be set without any earlier setup.
                if(this.Erweiterung == null)
                {
                    this.Erweiterung = new SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_AnhaengerErweiterung();
                }
                // das richtige Format?
                SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_AnhaengerErweiterung j = this.Erweiterung as SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_AnhaengerErweiterung;
                // An extension of a different type is converted by Clone and written back into
                // Erweiterung, so later reads skip the conversion.
                if(j == null)
                {
                    // Clone ...
                    j = ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_AnhaengerErweiterung>();
                }
                // Reached only when Clone did not return the trailer type. The error message then
                // names the type that was found.
                if (j == null)
                {
                    BT_MeldungsFactory m_BT_MeldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
                    string x = string.Format(SYRIVO.Net.DM.Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name);
                    // neue Exception werfen
                    throw new BT_Exception(m_BT_MeldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, x));
                }
                return j;
            }
        }
        [XmlIgnore]
        public Nullable<int> GewichtsKlasse
        {
            // Every read goes through AnhaengerErweiterung, so merely reading this value can
            // create or replace Erweiterung.
            get { return AnhaengerErweiterung.GewichtsKlasse; }
            set { AnhaengerErweiterung.GewichtsKlasse = value; }
        }

        /// <inheritdoc /> 
        public override void Initialize()
        {
            // Test defaults cover every nullable field, so a test instance serializes each
            // element.
            ZulaessigesGesamtgewicht = 1.99M;
            Nutzlast = 1.99M;
            // "Test" fits the 30-character limit, so Initialize does not throw.
            AufbautenText = "Test";
            ZiehendesKfzBeiVUVersichert = false;
            // The nested object is built with the flag set, so its own defaults are filled in as
            // well.
            AnhaengerNutzung = new SYRIVO.Net.DM.Bipro.Fahrzeug.BT_AnhaengerNutzung(true);
        }
    }
}
