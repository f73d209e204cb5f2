/*
 * Holds the risk-assessment data for one person in a life-insurance contract and maps it to the
 * BiPRO leben XML namespace for both XmlSerializer and DataContract serialization. Four
 * collections and two single values live in private fields behind plain properties; the collection
 * getters create an empty list on first read. The work-incapacity value is not stored on this
 * object but in a BT_RisikoErweiterung held in the inherited Erweiterung slot, which a private
 * getter creates or converts on demand. Passing true to the constructor fills all six serialized
 * members with defaults through Initialize.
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
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Serialisierung;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;

    /// <summary>
    /// Alle Informationen, die zu Risikozwecken dienen (was mach der Kunde, sind bereits gesundheitliche Probleme bekannt ...)
    /// </summary>
    [XmlType(TypeName = "Risiko", Namespace = "http://www.bipro.net/namespace/leben")]
    [Serializable]
    [DataContract]
    public class BT_Risiko : BT_ZusaetzlichePartnerdaten
    {
        /// <summary>
        /// Nullable so that "not stated" stays distinct from false; because the element is declared
        /// with IsNullable = true, a null is written as an element marked xsi:nil rather than being
        /// left out.
        /// </summary>
        [XmlIgnore]
        private Boolean? m_Nichtraucher;

        [XmlIgnore]
        private BT_List<BT_VorNebenVersicherung> m_VorNebenversicherung;

        [XmlIgnore]
        private SYRIVO.Net.DM.Bipro.Partner.BT_Gesundheitsdaten m_Koerper;

        [XmlIgnore]
        private BT_List<BT_Gefahr> m_Gefahr;

        [XmlIgnore]
        private BT_List<BT_Auslandsaufenthalt> m_Auslandsaufenthalt;

        [XmlIgnore]
        private BT_List<BT_Hobby> m_Hobby;

        public BT_Risiko()
            : base()
        {
        }

        public BT_Risiko(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag == true)
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Angabe, ob Risikoperson Nichtraucher ist. Eine Person gilt in der Regel als Nichtraucher wenn sie mind. seit 12 Monaten nicht raucht.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Nichtraucher", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
        public Boolean? Nichtraucher
        {
            set
            {
                m_Nichtraucher = value;
            }
            get
            {
                return m_Nichtraucher;
            }
        }

        /// <summary>
        /// Angaben zu den Vor- Nebenversicherungen
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "VorNebenversicherung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_List<BT_VorNebenVersicherung> VorNebenversicherung
        {
            set
            {
                m_VorNebenversicherung = value;
            }
            get
            {
                // Lazy creation means this getter never returns null, so callers can add entries
                // without a check; even a caller that only reads the list leaves an empty list
                // stored in the field.
                if (m_VorNebenversicherung == null)
                {
                    m_VorNebenversicherung = new BT_List<BT_VorNebenVersicherung>();
                }
                return m_VorNebenversicherung;
            }
        }

        /// <summary>
        /// Beinhaltet die Informationen zum Körperzustand der Risikoperson (Größe, Gewicht, Ergebnisse von Untersuchungen, einige Religionen bedingen Besonderheiten im Risiko (Mormonen ...)
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Koerper", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
        public SYRIVO.Net.DM.Bipro.Partner.BT_Gesundheitsdaten Koerper
        {
            set
            {
                m_Koerper = value;
            }
            // Unlike the list properties, this getter creates no default, so it returns null until
            // a value is set or Initialize has run.
            get
            {
                return m_Koerper;
            }
        }

        /// <summary>
        /// Alle besonderen Gefahren, wie z.B. Motorrad, Bungeespringen, ...
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Gefahr", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_List<BT_Gefahr> Gefahr
        {
            set
            {
                m_Gefahr = value;
            }
            get
            {
                // Same lazy creation as VorNebenversicherung; an explicit set to null is undone by
                // the next read, which puts a new empty list in its place.
                if (m_Gefahr == null)
                {
                    m_Gefahr = new BT_List<BT_Gefahr>();
                }
                return m_Gefahr;
            }
        }

        /// <summary>
        /// wenn ein / mehrfache Reisen/ mehrwöchige Aufenthalte geplant sind
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Auslandsaufenthalt", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_List<BT_Auslandsaufenthalt> Auslandsaufenthalt
        {
            set
            {
                m_Auslandsaufenthalt = value;
            }
            get
            {
                if (m_Auslandsaufenthalt == null)
                {
                    m_Auslandsaufenthalt = new BT_List<BT_Auslandsaufenthalt>();
                }
                return m_Auslandsaufenthalt;
            }
        }

        /// <summary>
        /// Alle Gefahrenhobbies der Risikopersonen wie z.B. Motorrad, Bungeespringen, Flugzeug ...
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Hobby", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_List<BT_Hobby> Hobby
        {
            set
            {
                m_Hobby = value;
            }
            get
            {
                if (m_Hobby == null)
                {
                    m_Hobby = new BT_List<BT_Hobby>();
                }
                return m_Hobby;
            }
        }

        /// <summary>
        /// Gives typed access to the inherited Erweiterung and creates a BT_RisikoErweiterung when
        /// none exists, so even reading a delegated property such as Arbeitsunfaehigkeit attaches
        /// an extension to the object.
        /// </summary>
        [XmlIgnore]
        private BT_RisikoErweiterung RisikoErweiterung
        {
            get
            {
                // Nachschauen, ob bereits eine Erweiterung vorgegeben wurde
                if (Erweiterung == null)
                {
                    Erweiterung = new SYRIVO.Net.DM.Zendelio.Leben.BT_RisikoErweiterung(); //Create new Instance
                }

                // Konvertieren, sofern falsche Erweiterung bereits vorhanden war
                BT_RisikoErweiterung localerweiterung = Erweiterung as BT_RisikoErweiterung;
                // Erweiterung may already hold a different extension type; ErweiterungUmwandeln is
                // then asked for a BT_RisikoErweiterung, and a null result from it is handled as a
                // failure below.
                if (localerweiterung == null)
                {
                    localerweiterung = ErweiterungUmwandeln<BT_RisikoErweiterung>();
                }

                // Fehlerbehandlung fuer den Fall, dass die Erweiterung nicht konvertiert werden kann
                if (localerweiterung == null)
                {
                    // When no BT_RisikoErweiterung can be obtained, the getter throws a
                    // BT_Exception carrying an error-type message whose text names the type
                    // actually held in Erweiterung, so every delegated property fails the same
                    // way.
                    BT_MeldungsFactory meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
                    String message = String.Format(Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name);
                    IBT_Meldung meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, message);
                    throw new BT_Exception(meldung);
                }

                return localerweiterung;
            }
        }        /// <summary>
        /// Arbeitsunfähigkeitsvorerkrankung
        /// </summary>
        [XmlIgnore()]
        public BT_Arbeitsunfaehigkeit Arbeitsunfaehigkeit
        {
            // Marked XmlIgnore and without DataMember, so this property itself is not serialized;
            // the value is kept only in the extension object.
            set
            {
                RisikoErweiterung.Arbeitsunfaehigkeit = value;
            }
            get
            {
                return RisikoErweiterung.Arbeitsunfaehigkeit;
            }
        }

        /// <see cref="BT_Schnittstelle_Vertrag_Objekt.Initialize"/>
        public override void Initialize()
        {
            // Starts as an explicit false rather than null, so an initialized object writes a
            // value instead of a nil element.
            this.Nichtraucher = false;
            // Each list gets a new instance with exactly one default-initialized entry, so a
            // freshly initialized object already has one item of each kind; any entries added
            // before Initialize ran are discarded because the lists are replaced, not cleared.
            this.Auslandsaufenthalt = new BT_List<BT_Auslandsaufenthalt>();
            this.Auslandsaufenthalt.Add(new BT_Auslandsaufenthalt(true));
            this.Gefahr = new BT_List<BT_Gefahr>();
            this.Gefahr.Add(new BT_Gefahr(true));
            this.Hobby = new BT_List<BT_Hobby>();
            this.Hobby.Add(new BT_Hobby(true));
            this.Koerper = new SYRIVO.Net.DM.Bipro.Partner.BT_Gesundheitsdaten(true);
            VorNebenversicherung = new BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_VorNebenVersicherung>();
            VorNebenversicherung.Add(new BT_VorNebenVersicherung(true));
        }
    }
}
