using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Xml.XPath;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// Lookups and adds in the action cache key this object by UID.
    /// </summary>
    [Serializable()]
    [XmlType(TypeName = "BT_BestandsaktionLebenAktion", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
    public class BT_BestandsaktionLebenAktion
    {
        #region Membervariables

        /// <summary>
        /// Der eindeutige Schluessel der Bestandsaktion
        /// Zuordnung zu einer Bestandsaktion
        /// </summary>
        [XmlIgnore]
        private String uid;

        /// <summary>
        /// Der Name der Bestandsaktion
        /// </summary>
        [XmlIgnore]
        private String name;

        /// <summary>
        /// Die zur Extraktion verwendete KBM-AV-Nummer
        /// </summary>
        [XmlIgnore]
        private String kbmavnummer;
        
        /// <summary>
        /// Die eindeutige Aktionsnummer
        /// </summary>
        [XmlIgnore]
        private String aktionsnummer; 

        /// <summary>
        /// Die zur Steuerung des Ablaufs herangezogene Variationsnummer
        /// </summary>
        [XmlIgnore]
        private String variationsnummer;

        /// <summary>
        /// Das Anwendungsgebiet, fuer das die Bestandsaktion erzeugt wurde
        /// </summary>
        [XmlIgnore]
        private String produktzuordnung;

        /// <summary>
        /// Der technische Aktionstyp
        /// </summary>
        [XmlIgnore]
        private BT_BestandsaktionenLebenAktionsTyp aktionstyp;

        /// <summary>
        /// SYRIVO-net-Datei anfuegen ja/nein, default: nein
        /// </summary>
        [XmlIgnore]
        private Boolean calneDexDateiAnfuegen;

        /// <summary>
        /// Ist die Bestandsaktion kundenexklusiv?
        /// </summary>
        [XmlIgnore]
        private Boolean evradorBestandsaktion;

        /// <summary>
        /// Die Beschreibung der Bestandsaktion
        /// </summary>
        [XmlIgnore]
        private String beschreibung;

        /// <summary>
        /// Eindeutige ID mit Masternummer
        /// </summary>
        [XmlIgnore]
        private string auftraggeber; 
        
        /// <summary>
        /// Das Bearbeitungsdatum der Bestandsaktion
        /// </summary>
        [XmlIgnore]
        private DateTime bearbeitungsdatum;

        /// <summary>
        /// Ist die Bestandsaktion persistent gespeichert?
        /// </summary>
        [XmlIgnore]
        private Boolean persistent;

        /// <summary>
        /// Die Ladedatei (Template)
        /// </summary>
        [XmlIgnore]
        private Byte[] template;

        /// <summary>
        /// Produktiv freigeschaltet
        /// </summary>
        [XmlIgnore]
        private bool freigeschaltet;

        /// <summary>
        /// Fuer Test freigeschaltet
        /// </summary>
        [XmlIgnore]
        private bool freigeschaltetTest;

        /// <summary>
        /// Die Ausführung erfordert Sonderberechtigung
        /// </summary>
        private bool ausfuehrungErfordertSonderberechtigung;

        /// <summary>
        /// Endalter aus der Uebergabedatei, falls vorhanden
        /// </summary>
        [XmlIgnore]
        private int? endalterAusDerUebergabedatei;

        /// <summary>
        /// -1 is the value until ErzeugungsDauer is set; it is also what gets serialized if nothing
        /// assigns it.
        /// </summary>
        [XmlIgnore]
        private int erzeugungsDauer = -1;
        #endregion
        #region Konstruktor
        /// <summary>
        /// Default Konstruktor
        /// </summary>
        public BT_BestandsaktionLebenAktion()
        {

        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="name">Der Name der Bestandsaktion</param>
        /// <param name="aktionsnummer">Die Aktionsnummer</param>
        /// <param name="kbmavnummer">DIe KBM AV Nummer</param>
        /// <param name="produktzuordnung">Die Produktzuordnung</param>
        /// <param name="aktionstyp">Der Aktionstyp</param>
        /// <param name="calneDexDateiAnfuegen">SYRIVO-net-Datei anfuegen? Ja/Nein</param>
        /// <param name="beschreibung">Die Beschreibung der Bestandsaktion</param>
        /// <param name="bearbeitungsdatum">Das Bearbeitungsdatum</param>
        public BT_BestandsaktionLebenAktion(String name, String aktionsnummer, String kbmavnummer, String produktzuordnung,
                                            BT_BestandsaktionenLebenAktionsTyp aktionstyp, Boolean calneDexDateiAnfuegen,
                                            String beschreibung, DateTime bearbeitungsdatum, Boolean evradorBestandsaktion, bool anzeigeBeiBerechtigung)
        {
            // This overload leaves UID null. The action cache ignores such an object until a UID
            // is assigned.
            Name = name;
            Aktionsnummer = aktionsnummer;
            KBMAVnummer = kbmavnummer;
            Produktzuordnung = produktzuordnung;
            Aktionstyp = aktionstyp;
            CalneDexDateiAnfuegen = calneDexDateiAnfuegen;
            Beschreibung = beschreibung;
            Bearbeitungsdatum = bearbeitungsdatum;
            EvradorBestandsaktion = evradorBestandsaktion;
            // The parameter anzeigeBeiBerechtigung is stored as
            // AusfuehrungErfordertSonderberechtigung.
            AusfuehrungErfordertSonderberechtigung = anzeigeBeiBerechtigung;
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="uid">Key der Aktion, eindeutig</param>
        /// <param name="name">Der Name der Bestandsaktion</param>
        /// <param name="aktionsnummer">Die Aktionsnummer</param>
        /// <param name="kbmavnummer">DIe KBM AV Nummer</param>
        /// <param name="produktzuordnung">Die Produktzuordnung</param>
        /// <param name="aktionstyp">Der Aktionstyp</param>
        /// <param name="calneDexDateiAnfuegen">SYRIVO-net-Datei anfuegen? Ja/Nein</param>
        /// <param name="beschreibung">Die Beschreibung der Bestandsaktion</param>
        /// <param name="bearbeitungsdatum">Das Bearbeitungsdatum</param>
        /// <param name="template">Die Xml Ladedatei (Template) der Bestandsaktion</param>
        public BT_BestandsaktionLebenAktion(String uid, String name, String aktionsnummer, String kbmavnummer, String produktzuordnung, BT_BestandsaktionenLebenAktionsTyp aktionstyp, Boolean calneDexDateiAnfuegen, String beschreibung, DateTime bearbeitungsdatum, Boolean evradorBestandsaktion, Byte[] template, bool anzeigeBeiBerechtigung)
        {
            // Same as the shorter constructor, plus UID and Template. Variationsnummer,
            // Auftraggeber, Persistent, the release flags and EndalterAusDerUebergabedatei are
            // left at their defaults in both.
            UID = uid;
            Name = name;
            Aktionsnummer = aktionsnummer;
            KBMAVnummer = kbmavnummer;
            Produktzuordnung = produktzuordnung;
            Aktionstyp = aktionstyp;
            CalneDexDateiAnfuegen = calneDexDateiAnfuegen;
            Beschreibung = beschreibung;
            Bearbeitungsdatum = bearbeitungsdatum;
            EvradorBestandsaktion = evradorBestandsaktion;
            Template = template;
            AusfuehrungErfordertSonderberechtigung = anzeigeBeiBerechtigung;
        }
        #endregion Konstruktor

        /// <summary>
        /// Has no DataMember or XmlElement attribute. XmlSerializer still writes it as a public
        /// property, under its property name; null means no value was given.
        /// </summary>
        public Int32? EndalterAusDerUebergabedatei
        {
            get
            {
                return this.endalterAusDerUebergabedatei;
            }
            set
            {
                this.endalterAusDerUebergabedatei = value;
            }
        }


        /// <summary>
        /// Ist die Bestandsaktion kundenexklusiv?
        /// </summary>
        public Boolean EvradorBestandsaktion
        {
            get
            {
                return this.evradorBestandsaktion;
            }
            set
            {
                this.evradorBestandsaktion = value;
            }
        }

        /// <summary>
        /// Filled from the constructor parameter anzeigeBeiBerechtigung. Its backing field has no
        /// XmlIgnore, unlike the others; XmlSerializer skips private fields anyway.
        /// </summary>
        public Boolean AusfuehrungErfordertSonderberechtigung
        {
            get
            {
                return this.ausfuehrungErfordertSonderberechtigung;
            }
            set
            {
                this.ausfuehrungErfordertSonderberechtigung = value;
            }
        }

        /// <summary>
        /// The element name is set explicitly. The value is -1 unless assigned.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "ErzeugungsDauer")]
        public Int32 ErzeugungsDauer
        {
            get
            {
                return this.erzeugungsDauer;
            }
            set
            {
                this.erzeugungsDauer = value;
            }
        }

        /// <summary>
        /// Freigeschaltet
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "FreigeschaltetProduktiv")]
        public bool FreigeschaltetProduktiv
        {
            // Backed by the field freigeschaltet; the XML element name is FreigeschaltetProduktiv.
            get
            {
                return this.freigeschaltet;
            }
            set
            {
                this.freigeschaltet = value;
            }
        }
        /// <summary>
        /// FreigeschaltetTest
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "FreigeschaltetTest")]
        public bool FreigeschaltetTest
        {
            get
            {
                return this.freigeschaltetTest;
            }
            set
            {
                this.freigeschaltetTest = value;
            }
        }
        /// <summary>
        /// Der eindeutige Schluessel der Bestandsaktion
        /// Zuordnung zu einer Bestandsaktion
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "UID")]
        public String UID
        {
            get
            {
                return this.uid;
            }
            set
            {
                this.uid = value;
            }
        }

        /// <summary>
        /// Die Ladedatei (Template)
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public Byte[] Template
        {
            get
            {
                return this.template;
            }
            set
            {
                this.template = value;
            }
        }

        /// <summary>
        /// Der Name der Bestandsaktion
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Name")]
        public String Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Die zur Extraktion verwendete KBM-AV-Nummer
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "KBMAVnummer")]
        public String KBMAVnummer
        {
            get
            {
                return this.kbmavnummer;
            }
            set
            {
                this.kbmavnummer = value;
            }
        }

        /// <summary>
        /// Die zur Steuerung des Ablaufs herangezogene Variationsnummer
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "VariationsNummer")]
        public String Variationsmummer
        {
            get
            {
                return this.variationsnummer;
            }
            set
            {
                this.variationsnummer = value;
            }
        }

        /// <summary>
        /// Die eindeutige Aktionsnummer
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Aktionsnummer")]
        public String Aktionsnummer
        {
            get
            {
                return this.aktionsnummer;
            }
            set
            {
                this.aktionsnummer = value;
            }
        }

        /// <summary>
        /// Das Anwendungsgebiet, fuer das die Bestandsaktion erzeugt wurde
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Produktzuordnung")]
        public String Produktzuordnung
        {
            get
            {
                return this.produktzuordnung;
            }
            set
            {
                this.produktzuordnung = value;
            }
        }

        /// <summary>
        /// Der technische Aktionstyp
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Aktionstyp")]
        public BT_BestandsaktionenLebenAktionsTyp Aktionstyp
        {
            get
            {
                return this.aktionstyp;
            }
            set
            {
                this.aktionstyp = value;
            }
        }

        /// <summary>
        /// SYRIVO-net-Datei anfuegen ja/nein, default: nein
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "CalneDexDateiAnfuegen")]
        public Boolean CalneDexDateiAnfuegen
        {
            get
            {
                return this.calneDexDateiAnfuegen;
            }
            set
            {
                this.calneDexDateiAnfuegen = value;
            }
        }

        /// <summary>
        /// Ist die Bestandsaktion persistent gespeichert?
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Persistent")]
        public Boolean Persistent
        {
            get
            {
                return this.persistent;
            }
            set
            {
                this.persistent = value;
            }
        }

        /// <summary>
        /// Die Beschreibung der Bestandsaktion
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Beschreibung")]
        public String Beschreibung
        {
            get
            {
                return this.beschreibung;
            }
            set
            {
                this.beschreibung = value;
            }
        }

        /// <summary>
        /// Eindeutige ID mit Masternummer
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Auftraggeber")]
        public string Auftraggeber
        {
            get
            {
                return this.auftraggeber;
            }
            set
            {
                this.auftraggeber = value;
            }
        }

        /// <summary>
        /// Das Bearbeitungsdatum der Bestandsaktion
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Bearbeitungsdatum")]
        public DateTime Bearbeitungsdatum
        {
            get
            {
                return this.bearbeitungsdatum;
            }
            set
            {
                this.bearbeitungsdatum = value;
            }
        }

    }
}
