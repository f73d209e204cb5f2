using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
namespace SYRIVO.Net.DM.Bipro.Leben
{
    using System;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Serialisierung;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;

    [XmlType(TypeName = "PflegeAbsicherung", Namespace = "http://www.bipro.net/namespace/leben")]
    [Serializable]
    [DataContract]
    public class BT_PflegeAbsicherung : BT_Elementarprodukt
    {
        [XmlIgnore]
        private BT_Dauer m_Karrenzzeit;

        [XmlIgnore]
        private BT_Dauer m_Aufschubzeit;

        public BT_PflegeAbsicherung()
            : base()
        {
        }

        public BT_PflegeAbsicherung(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag == true)
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Die Zeit zwischen Beginn der Pflegebedürftigkeit und der Auszahlung von Leistungen.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Karrenzzeit", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_Dauer Karrenzzeit
        {
            set
            {
                m_Karrenzzeit = value;
            }
            get
            {
                return m_Karrenzzeit;
            }
        }

        /// <summary>
        /// Bezeichnet die Wartezeit, die zwischen Beitragszahlung und Leistungen des Versicherers liegt.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Aufschubzeit", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_Dauer Aufschubzeit
        {
            set
            {
                m_Aufschubzeit = value;
            }
            get
            {
                return m_Aufschubzeit;
            }
        }

        /// <summary>
        /// Typed view onto the inherited Erweiterung slot; reading it creates or converts the
        /// extension as a side effect, so even a get through Wartezeit can change Erweiterung.
        /// </summary>
        [XmlIgnore]
        private BT_PflegeAbsicherungErweiterung PflegeAbsicherungErweiterung
        {
            get
            {
                // Nachschauen, ob bereits eine Erweiterung vorgegeben wurde
                if (Erweiterung == null)
                {
                    // An empty slot gets a fresh extension of the expected type, so the first read
                    // never fails.
                    Erweiterung = new SYRIVO.Net.DM.Zendelio.Leben.BT_PflegeAbsicherungErweiterung(); //Create new Instance
                }

                // Konvertieren, sofern falsche Erweiterung bereits vorhanden war
                BT_PflegeAbsicherungErweiterung localerweiterung = Erweiterung as BT_PflegeAbsicherungErweiterung;
                if (localerweiterung == null)
                {
                    // An extension of another type is cloned into the expected type and replaces
                    // the old object; references to the old extension no longer see later changes.
                    localerweiterung = ErweiterungUmwandeln<BT_PflegeAbsicherungErweiterung>();
                }

                // Fehlerbehandlung fuer den Fall, dass die Erweiterung nicht konvertiert werden kann
                if (localerweiterung == null)
                {
                    BT_MeldungsFactory meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
                    String message = String.Format(Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name);
                    IBT_Meldung meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, message);
                    throw new BT_Exception(meldung);
                }

                return localerweiterung;
            }
        }        /// <summary>
        /// Nach Ablauf der sonstigen Karenzzeit besteht kein Existenzrisiko mehr, denn der Versicherungsnehmer hat sich in der Pflegestufe I eingerichtet. Daher wird diese Fristigkeit nun nicht mehr benötigt.
        /// </summary>
        [XmlIgnore()]
        public BT_Dauer Wartezeit
        {
            set
            {
                PflegeAbsicherungErweiterung.Wartezeit = value;
            }
            get
            {
                return PflegeAbsicherungErweiterung.Wartezeit;
            }
        }

        /// <see cref="BT_Schnittstelle_Vertrag_Objekt.Initialize"/>
        public override void Initialize()
        {
            // Karrenzzeit and Aufschubzeit get initialised durations; Wartezeit is left untouched
            // so no extension is created here.
            this.Karrenzzeit = new BT_Dauer(true);
            this.Aufschubzeit = new BT_Dauer(true);
        }
    }
}
