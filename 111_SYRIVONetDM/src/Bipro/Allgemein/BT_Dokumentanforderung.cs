/*
 * Models a BiPRO document request that carries document type IDs, a file ID, a delivery method,
 * recipient data and a list of BT_Datei add-on files, serialized by XmlSerializer and DataContract
 * through its public properties. The ID and reference setters validate changed non-null values and
 * throw the validator's BT_Exception. Further request details are not stored on this object. A
 * group of XML-ignored pass-through properties reads and writes them on a
 * BT_DokumentanforderungErweiterung held in the inherited Erweiterung, which a private accessor
 * creates or converts on first use. Initialize fills placeholder values and one sample file.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Net.Security;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.MsmqIntegration;
using System.ServiceModel.PeerResolvers;
using System.ServiceModel.Security;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.Serialization.Advanced;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;


[assembly:SYRIVO.Net.Global.Serialisierung.BT_NamespaceAlias("bt", "http://www.bipro.net/namespace/allgemein")]

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    /// <summary>
    /// Anforderung von Dokumenten (E50)
    /// </summary>
    [Serializable]
    [DataContract()]
    [XmlTypeAttribute(TypeName="Dokumentanforderung", Namespace="http://www.bipro.net/namespace/allgemein")]
    public class BT_Dokumentanforderung : BT_Objekt
    {
        /// <summary>
        /// Backing fields are hidden from XML, and the properties below define the element names.
        /// </summary>
        [XmlIgnoreAttribute()] 
        private BT_List< BT_ST_DokumentartID> m_ArtID;
        [XmlIgnoreAttribute()]
        private string m_DateiID;
		[XmlIgnoreAttribute()]
        private BT_ST_Versandart? m_Versandart;
		[XmlIgnoreAttribute()]
        private string m_Empfaenger;
        [XmlIgnoreAttribute()]
		private string m_ReferenzEmpfaenger;
        [XmlIgnoreAttribute()]
        private bool? m_VermittleranschriftAufDokument;
		/// <summary>
		/// Created lazily by its getter in the same way as m_ArtID.
		/// </summary>
		[XmlIgnoreAttribute()]        
		private BT_List< BT_Datei> m_VermittlerSpezifischeDokumentenergaenzung;

        /// <summary>
        /// Initialisierung der Klasse.
        /// </summary>
        public BT_Dokumentanforderung() : base() {}

        /// <summary>
        /// Initialisierung der Klasse.
        /// </summary>
        /// <param name="_initFlag">Gibt an, ob die Instanzvariablen im Konstruktor initialisiert werden sollen.</param>
        public BT_Dokumentanforderung(bool _initFlag) : base(_initFlag)
        {
            // Initialize runs only with the flag set, while the parameterless constructor, which
            // XmlSerializer needs, leaves all fields at their defaults.
            if (_initFlag) Initialize();
        }
        #region Properties

        #region ArtId
		[DataMember()]
        [XmlElementAttribute(ElementName="ArtID", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_List< BT_ST_DokumentartID> ArtID
        {
            get 
            {
                // The list is created on first read, so the getter never returns null, even after
                // null was assigned.
                if (m_ArtID == null)
                {
                    m_ArtID = new BT_List< BT_ST_DokumentartID>();
                }
                return m_ArtID; 
            }
            set { m_ArtID = value; }
        }
        #endregion
       
        #region DateiID
		[DataMember()]
        [XmlElementAttribute(ElementName="DateiID", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        [BT_Valid(MinLaenge="1")]
        public string DateiID
        {
            get { return m_DateiID; }
            set
            {
                // Validates only a non-null value that differs from the stored one, so null clears
                // the field unchecked. A failed check throws before the field changes.
                if (this.m_DateiID != value && value != null)
                {
                    #region Validierung
                    BT_Exception ex;
                    if (!BT_ST_ID.IsValid(value, out ex)) throw ex;
                    #endregion
                }

                this.m_DateiID = value;
            }
        }
        #endregion

		#region versandart
		[DataMember()]
        [XmlElementAttribute(ElementName="Versandart", IsNullable=true, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_ST_Versandart? Versandart
        {
            get { return m_Versandart; }
            set { m_Versandart = value; }
        }
		#endregion

        #region Empfaenger
		[DataMember()]
        [XmlElementAttribute(ElementName="Empfaenger", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        [BT_Valid(MinLaenge="1")]
        public string Empfaenger
        {
            get { return m_Empfaenger; }
            set
            {
                // The recipient is checked with the same ID validator as DateiID, under the same
                // null and unchanged-value rules.
                if (this.m_Empfaenger != value && value != null)
                {
                    #region Validierung
                    BT_Exception ex;
                    if (!BT_ST_ID.IsValid(value, out ex)) throw ex;
                    #endregion
                }

                this.m_Empfaenger = value;
            }
        }
        #endregion

        #region ReferenzEmpfaenger
		[DataMember()]
        [XmlElementAttribute(ElementName="ReferenzEmpfaenger", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        [BT_Valid(MaxLaenge="80", MinLaenge="0")]
        public string ReferenzEmpfaenger
        {
            get { return m_ReferenzEmpfaenger; }
            set
            {
                // Checked by BT_ST_Text080, in line with the declared length of 0 to 80
                // characters.
                if (this.m_ReferenzEmpfaenger != value && value != null)
                {
                    #region Validierung
                    BT_Exception ex;
                    if (!BT_ST_Text080.IsValid(value, out ex)) throw ex;
                    #endregion
                }

                this.m_ReferenzEmpfaenger = value;
            }
        }
        #endregion

        #region VermittleranschriftAufDokument
		/// <summary>
		/// IsNullable=true, so an unset value is written as a nil element rather than left out.
		/// </summary>
		[DataMember()]
        [XmlElementAttribute(ElementName="VermittleranschriftAufDokument", IsNullable=true, Namespace="http://www.bipro.net/namespace/allgemein")]
        public bool? VermittleranschriftAufDokument
        {
            get { return m_VermittleranschriftAufDokument; }
            set { m_VermittleranschriftAufDokument = value; }
        }
        #endregion

		#region VermittlerSpezifischeDokumentenergaenzung
		[DataMember()]
        [XmlElementAttribute(ElementName="VermittlerSpezifischeDokumentenergaenzung", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_List< BT_Datei> VermittlerSpezifischeDokumentenergaenzung
        {
            get 
            {
                // Created lazily like ArtID, so callers can add files without a null check.
                if (m_VermittlerSpezifischeDokumentenergaenzung == null)
                {
                    m_VermittlerSpezifischeDokumentenergaenzung = new BT_List< BT_Datei>();
                }
                return m_VermittlerSpezifischeDokumentenergaenzung; 
            }
            set { m_VermittlerSpezifischeDokumentenergaenzung = value; }
        }
        #endregion

		#region DokumentanforderungErweiterung

        /// <summary>
        /// Greift auf die Erweiterung vom Typ BT_Dokumentanforderung zu. Wenn die Erweiterung einen anderen Typ oder null hat, wird eine Exception geworfen.
        /// </summary>
        /// <exception cref="BT_Exception">Die Tags in der Erweiterung sind fehlerhaft oder fehlen.</exception>
        [XmlIgnore()]
        BT_DokumentanforderungErweiterung DokumentanforderungErweiterung
        {
            // This private accessor serves every pass-through property below. Reading any one of
            // them, such as ProduktID, puts an empty extension on an object that had none.
            get
            {
                // A missing extension is replaced with a new empty one before the type check.
                if (this.Erweiterung == null)
                    this.Erweiterung = new BT_DokumentanforderungErweiterung();

                var result = Erweiterung as BT_DokumentanforderungErweiterung;
                // If the stored extension has another type, ErweiterungUmwandeln<T> is asked for
                // one of the right type, and only a null from that call leads to the exception.
                if (result == null)
                {
                    result = ErweiterungUmwandeln<BT_DokumentanforderungErweiterung>();
                }

                if (result == null)
                {
                    // The message names the runtime type of the extension that could not be used.
                    string meldung = String.Format(Properties.Resources.FalscheErweiterung, this.Erweiterung.GetType().Name);
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, meldung));
                }

                return result;
            }
        }

        /// <summary>
        /// siehe Erweiterung des Typs
        /// </summary>
        [XmlIgnore()]
        [BT_Valid(MinLaenge = "1")]
        public string ProduktID { get { return DokumentanforderungErweiterung.ProduktID; } set { DokumentanforderungErweiterung.ProduktID = value; } }

        /// <summary>
        /// siehe Erweiterung des Typs
        /// </summary>
        [XmlIgnore()]
        [BT_Valid(MinLaenge = "1")]
        public BT_List<string> DokumentID { get { return DokumentanforderungErweiterung.DokumentID; } set { DokumentanforderungErweiterung.DokumentID = value; } }

        /// <summary>
        /// siehe Erweiterung des Typs
        /// </summary>
        [XmlIgnore()]
        public BT_ST_Dokumentquelle? Dokumentquelle { get { return DokumentanforderungErweiterung.Dokumentquelle; } set { DokumentanforderungErweiterung.Dokumentquelle = value; } }

        /// <summary>
        /// siehe Erweiterung des Typs
        /// </summary>
        [XmlIgnore()]
        public string Freitext { get { return DokumentanforderungErweiterung.Freitext; } set { DokumentanforderungErweiterung.Freitext = value; } }

        /// <summary>
        /// siehe Erweiterung des Typs
        /// </summary>
        [XmlIgnore()]
        public int? ErsteSeitenNummer { get { return DokumentanforderungErweiterung.ErsteSeitenNummer; } set { DokumentanforderungErweiterung.ErsteSeitenNummer = value; } }

        /// <summary>
        /// siehe Erweiterung des Typs
        /// </summary>
        [XmlIgnore()]
        public int? LetzteSeitenNummer { get { return DokumentanforderungErweiterung.LetzteSeitenNummer; } set { DokumentanforderungErweiterung.LetzteSeitenNummer = value; } }

        /// <summary>
        /// siehe Erweiterung des Typs
        /// </summary>
        [XmlIgnore()]
        [BT_Valid(MaxLaenge="12", MinLaenge="0")]
        public string Postnummer { get { return DokumentanforderungErweiterung.Postnummer; } set { DokumentanforderungErweiterung.Postnummer = value; } }

        /// <summary>
        /// siehe Erweiterung des Typs
        /// </summary>
        [XmlIgnore()]
        public int? Nummerierung { get { return DokumentanforderungErweiterung.Nummerierung; } set { DokumentanforderungErweiterung.Nummerierung = value; } }

        /// <summary>
        /// siehe Erweiterung des Typs
        /// </summary>
        [XmlIgnore()]
        [BT_Valid(MaxLaenge = "30", MinLaenge = "0")]
        public string DruckstueckNummerFuerFusszeile { get { return DokumentanforderungErweiterung.DruckstueckNummerFuerFusszeile; } set { DokumentanforderungErweiterung.DruckstueckNummerFuerFusszeile = value; } }


        #endregion


        #endregion

        /// <summary>
        /// Test
        /// </summary>
        public override void Initialize() 
        {
            // Placeholder values pass through the validating setters. The pass-through properties
            // are left alone, so Initialize creates no extension.
            DateiID = "Test";
            Empfaenger = "Test";
            ReferenzEmpfaenger = "Test";
            VermittleranschriftAufDokument = false;
            // Replaces any existing list, then adds one BT_Datei built with its init flag, so that
            // sample file carries its own placeholder ID, name, creation date and checksum object.
            VermittlerSpezifischeDokumentenergaenzung = new BT_List<BT_Datei>();
            VermittlerSpezifischeDokumentenergaenzung.Add(new BT_Datei(true));
        }

    }
}
