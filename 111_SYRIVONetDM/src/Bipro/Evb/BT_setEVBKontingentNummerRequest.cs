using System;
using System.Xml;
using System.Xml.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using System.Runtime.Serialization;


namespace SYRIVO.Net.DM.Bipro.Evb
{
	/// <summary>
	/// Die Klasse dient der Übergabe der Parameter für den Webservicaufruf setEVBKontingentNummer( BT_eVBRegistrierung _eVBRegistrierung ).
	/// </summary>
	[Serializable()]
	[DataContract]
	[XmlType(TypeName="setEVBKontingentNummerRequest", Namespace="http://www.bipro.net/namespace/evb")]
	public class BT_setEVBKontingentNummerRequest : SYRIVO.Net.DM.Bipro.Allgemein.BT_ProzessAnfrage
	{
		#region Felder für Attribute
		#endregion
		#region Felder für Klassenvariablen
		// Anfragedatenobjekt. Daten eVB.
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private BT_eVBRegistrierung m_eVBRegistrierung;

		#endregion
		#region Konstruktoren
		/// <summary>
		/// Parameterless constructor for XmlSerializer and DataContractSerializer; leaves
		/// eVBRegistrierung null.
		/// </summary>
		public BT_setEVBKontingentNummerRequest()
		{
		}
		/// <summary>
		/// With _initFlag true the base initializes first, then Initialize fills this class's
		/// required element.
		/// </summary>
		public BT_setEVBKontingentNummerRequest(bool _initFlag)
			:base(_initFlag)
		{
			// Vorbelegung aller nicht optionalen Elemente der Klasse mit Default Werten
			if(_initFlag)
			{
				this.Initialize();
			}
		}
		#endregion
	
		#region Properties
		// Anfragedatenobjekt. Daten eVB.
		[DataMember()]
		[XmlElement(ElementName="eVBRegistrierung", IsNullable=false, Namespace="http://www.bipro.net/namespace/evb")]
		public BT_eVBRegistrierung eVBRegistrierung
		{  
			get
			{
				return m_eVBRegistrierung; 
			}
			set
			{
				m_eVBRegistrierung = value;
			}
		}
		#endregion
		#region Initialization
		/// <summary>
		/// Creates an initialized registration object so the required eVBRegistrierung element is
		/// present when serialized.
		/// </summary>
		public override void Initialize()
		{
			// Anfragedatenobjekt. Daten eVB.
			this.eVBRegistrierung = new BT_eVBRegistrierung(true);
		}
	}
	#endregion
} //end of root class BT_setEVBKontingentNummerRequest
