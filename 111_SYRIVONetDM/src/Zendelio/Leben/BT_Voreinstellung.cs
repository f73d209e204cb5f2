/*
 * Holds a set of preset options as twenty-two nullable Boolean flags plus one text, extending
 * BT_ZusaetzlicheGeschaeftsvorgangDaten. Each property passes straight through to its private
 * field with no checks, and each maps to an XML element of the same name in the zendelio-leben
 * namespace and to a data-contract member. Null means the option was not given and stays distinct
 * from false. Construction with true sets every flag to false and the text to a fixed value.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Runtime.Serialization;

using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	#region using

	using SYRIVO.Net.DM.Zendelio.Allgemein;

	#endregion

	[System.SerializableAttribute()]
	[DataContractAttribute()]
	[XmlType(TypeName="Voreinstellung", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_Voreinstellung : BT_ZusaetzlicheGeschaeftsvorgangDaten
	{
        #region private Felder
        
        /// <summary>
        /// Every field starts as null; because no setter validates, any value, including null, can
        /// be stored at any time.
        /// </summary>
        [XmlIgnore]
        private Boolean? m_BUZ = null;
        
        [XmlIgnore]
        private Boolean? m_SH = null;
        
        [XmlIgnore]
        private Boolean? m_TA6 = null;
        
        [XmlIgnore]
        private Boolean? m_FRV_Kombi = null;
        
        [XmlIgnore]
        private Boolean? m_SteuerfinanzierteBasisrente = null;
        
        [XmlIgnore]
        private Boolean? m_WeiterePersonMitversichern = null;
        
        /// <summary>
        /// The fields are independent: no setter reads or changes another field, so any combination
        /// of flags is accepted.
        /// </summary>
        [XmlIgnore]
        private Boolean? m_Ablaufmanagement = null;
        
        [XmlIgnore]
        private Boolean? m_BUZVersorger = null;
        
        [XmlIgnore]
        private Boolean? m_UnfallSchutz = null;
        
        [XmlIgnore]
        private Boolean? m_KrankenSchutz = null;
        
        [XmlIgnore]
        private Boolean? m_Todesfallschutz = null;
        
        [XmlIgnore]
        private Boolean? m_PflegeOption = null;
        
        [XmlIgnore]
        private Boolean? m_ManuellerRisikozuschlag = null;
        
        [XmlIgnore]
        private Boolean? m_Inflationsbetrachtung = null;
        
        [XmlIgnore]
        private Boolean? m_AngebotMitBerufseingabe = null;
        
        [XmlIgnore]
        private Boolean? m_ScanAntrag = null;
        
        [XmlIgnore]
        private Boolean? m_RisikoUndFondsfinder = null;
        
        [XmlIgnore]
        private Boolean? m_AngebotMitBerufseingabeMVP = null;
        
        [XmlIgnore]
        private Boolean? m_EinstiegAngebotPlus = null;
        
        /// <summary>
        /// The only non-Boolean field; it stays a free string with no length or content check.
        /// </summary>
        [XmlIgnore]
        private String m_UmfangAusgabe = null;
        
        [XmlIgnore]
        private Boolean? m_NESZ = null;
        
        [XmlIgnore]
        private Boolean? m_AngebotMitWeiterenBerufsangaben = null;
        
        [XmlIgnore]
        private Boolean? m_AngebotMitWeitereBerufseingabeMPV = null;
        
        #endregion

		
		#region Konstruktoren

		/// <summary>
		/// Leaves all twenty-three values null, the state a deserializer starts from before it
		/// reads elements.
		/// </summary>
		public BT_Voreinstellung()
			: base()
		{
		}
		
		/// <summary>
		/// Base construction runs first with the same flag; Initialize then runs only when the flag
		/// is true.
		/// </summary>
		public BT_Voreinstellung(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag == true)
			{
				Initialize();
			}

		}
		#endregion

		#region Properties

		/// <summary>
		/// With IsNullable=true a null flag is still written, as an empty element marked xsi:nil,
		/// so a reader can tell an absent choice from false.
		/// </summary>
		[DataMemberAttribute()]
		[XmlElement(ElementName="BUZ", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? BUZ
		{
		    get
		    {
		        return m_BUZ;
		    }
		    set
		    {
		        m_BUZ = value;
		    }
		}
		
		/// <summary>
		/// ElementName fixes the XML name apart from the property name, while DataMember has no
		/// Name, so renaming a property here changes its data-contract member name but not its XML
		/// element.
		/// </summary>
		[DataMemberAttribute()]
		[XmlElement(ElementName="SH", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? SH
		{
		    get
		    {
		        return m_SH;
		    }
		    set
		    {
		        m_SH = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="TA6", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? TA6
		{
		    get
		    {
		        return m_TA6;
		    }
		    set
		    {
		        m_TA6 = value;
		    }
		}
		
		/// <summary>
		/// The underscore in the name is kept in both the XML element and the data-contract member.
		/// </summary>
		[DataMemberAttribute()]
		[XmlElement(ElementName="FRV_Kombi", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? FRV_Kombi
		{
		    get
		    {
		        return m_FRV_Kombi;
		    }
		    set
		    {
		        m_FRV_Kombi = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="SteuerfinanzierteBasisrente", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? SteuerfinanzierteBasisrente
		{
		    get
		    {
		        return m_SteuerfinanzierteBasisrente;
		    }
		    set
		    {
		        m_SteuerfinanzierteBasisrente = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="WeiterePersonMitversichern", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? WeiterePersonMitversichern
		{
		    get
		    {
		        return m_WeiterePersonMitversichern;
		    }
		    set
		    {
		        m_WeiterePersonMitversichern = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="Ablaufmanagement", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? Ablaufmanagement
		{
		    get
		    {
		        return m_Ablaufmanagement;
		    }
		    set
		    {
		        m_Ablaufmanagement = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="BUZVersorger", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? BUZVersorger
		{
		    get
		    {
		        return m_BUZVersorger;
		    }
		    set
		    {
		        m_BUZVersorger = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="UnfallSchutz", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? UnfallSchutz
		{
		    get
		    {
		        return m_UnfallSchutz;
		    }
		    set
		    {
		        m_UnfallSchutz = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="KrankenSchutz", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? KrankenSchutz
		{
		    get
		    {
		        return m_KrankenSchutz;
		    }
		    set
		    {
		        m_KrankenSchutz = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="Todesfallschutz", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? Todesfallschutz
		{
		    get
		    {
		        return m_Todesfallschutz;
		    }
		    set
		    {
		        m_Todesfallschutz = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="PflegeOption", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? PflegeOption
		{
		    get
		    {
		        return m_PflegeOption;
		    }
		    set
		    {
		        m_PflegeOption = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="ManuellerRisikozuschlag", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? ManuellerRisikozuschlag
		{
		    get
		    {
		        return m_ManuellerRisikozuschlag;
		    }
		    set
		    {
		        m_ManuellerRisikozuschlag = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="Inflationsbetrachtung", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? Inflationsbetrachtung
		{
		    get
		    {
		        return m_Inflationsbetrachtung;
		    }
		    set
		    {
		        m_Inflationsbetrachtung = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="AngebotMitBerufseingabe", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? AngebotMitBerufseingabe
		{
		    get
		    {
		        return m_AngebotMitBerufseingabe;
		    }
		    set
		    {
		        m_AngebotMitBerufseingabe = value;
		    }
		}
		
		/// <summary>
		/// Separate from BT_Antragspruefung.ScanAntrag; each object keeps its own value and nothing
		/// here copies one to the other.
		/// </summary>
		[DataMemberAttribute()]
		[XmlElement(ElementName="ScanAntrag", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? ScanAntrag
		{
		    get
		    {
		        return m_ScanAntrag;
		    }
		    set
		    {
		        m_ScanAntrag = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="RisikoUndFondsfinder", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? RisikoUndFondsfinder
		{
		    get
		    {
		        return m_RisikoUndFondsfinder;
		    }
		    set
		    {
		        m_RisikoUndFondsfinder = value;
		    }
		}
		
		/// <summary>
		/// AngebotMitBerufseingabeMVP and AngebotMitWeitereBerufseingabeMPV are distinct members
		/// with distinct element names, each mapped only to its own field.
		/// </summary>
		[DataMemberAttribute()]
		[XmlElement(ElementName="AngebotMitBerufseingabeMVP", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? AngebotMitBerufseingabeMVP
		{
		    get
		    {
		        return m_AngebotMitBerufseingabeMVP;
		    }
		    set
		    {
		        m_AngebotMitBerufseingabeMVP = value;
		    }
		}
		
		/// <summary>
		/// Like every flag here, the getter returns the stored value with no default, so a
		/// never-set flag reads as null, not false.
		/// </summary>
		[DataMemberAttribute()]
		[XmlElement(ElementName="EinstiegAngebotPlus", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? EinstiegAngebotPlus
		{
		    get
		    {
		        return m_EinstiegAngebotPlus;
		    }
		    set
		    {
		        m_EinstiegAngebotPlus = value;
		    }
		}
		
		/// <summary>
		/// Unlike the flags, IsNullable is false here, so a null text is left out of the XML
		/// instead of being written as xsi:nil.
		/// </summary>
		[DataMemberAttribute()]
		[XmlElement(ElementName="UmfangAusgabe", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public String UmfangAusgabe
		{
		    get
		    {
		        return m_UmfangAusgabe;
		    }
		    set
		    {
		        m_UmfangAusgabe = value;
		    }
		}
		
		/// <summary>
		/// Reads back exactly what was last assigned; unlike the list properties of
		/// BT_Pruefergebnis, nothing is created on read.
		/// </summary>
		[DataMemberAttribute()]
		[XmlElement(ElementName="NESZ", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? NESZ
		{
		    get
		    {
		        return m_NESZ;
		    }
		    set
		    {
		        m_NESZ = value;
		    }
		}
		
		/// <summary>
		/// Written as element AngebotMitWeiterenBerufsangaben in the zendelio-leben namespace; null
		/// appears as xsi:nil and false as the text false.
		/// </summary>
		[DataMemberAttribute()]
		[XmlElement(ElementName="AngebotMitWeiterenBerufsangaben", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? AngebotMitWeiterenBerufsangaben
		{
		    get
		    {
		        return m_AngebotMitWeiterenBerufsangaben;
		    }
		    set
		    {
		        m_AngebotMitWeiterenBerufsangaben = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="AngebotMitWeitereBerufseingabeMPV", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? AngebotMitWeitereBerufseingabeMPV
		{
		    get
		    {
		        return m_AngebotMitWeitereBerufseingabeMPV;
		    }
		    set
		    {
		        m_AngebotMitWeitereBerufseingabeMPV = value;
		    }
		}
		
		#endregion

        /// <summary>
        /// Sets each of the twenty-two flags to false and UmfangAusgabe to "Test", leaving no
        /// member of this class null; the order differs from the field order but does not matter
        /// because the setters are independent.
        /// </summary>
        public override void Initialize()
        {
          Ablaufmanagement = false;
          AngebotMitBerufseingabe = false;
          WeiterePersonMitversichern = false;
          BUZ = false;
          BUZVersorger = false;
          FRV_Kombi = false;
          Inflationsbetrachtung = false;
          KrankenSchutz = false;
          ManuellerRisikozuschlag = false;
          PflegeOption = false;
          RisikoUndFondsfinder = false;
          ScanAntrag = false;
          SH = false;
          SteuerfinanzierteBasisrente = false;
          TA6 = false;
          Todesfallschutz = false;
          UnfallSchutz = false;
          AngebotMitBerufseingabeMVP = false;
          EinstiegAngebotPlus = false;
          // The only value here that is not false; it is stored unchanged because this setter has
          // no check.
          UmfangAusgabe = "Test";
          NESZ = false;
          AngebotMitWeiterenBerufsangaben = false;
          // After this line all twenty-three members hold non-null values, so an XML write emits
          // every element of this class without xsi:nil.
          AngebotMitWeitereBerufseingabeMPV = false;
        }

	}


}
