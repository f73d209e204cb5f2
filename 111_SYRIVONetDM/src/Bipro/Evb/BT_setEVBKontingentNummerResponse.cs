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
	/// Die Klasse dient der Übergabe der Anwortparameter für den Webservicaufruf setEVBKontingentNummer( BT_eVBRegistrierung _eVBRegistrierung
	///     ).
	/// </summary>
	[Serializable()]
	[DataContract]
	[XmlType(TypeName="setEVBKontingentNummerResponse", Namespace="http://www.bipro.net/namespace/evb")]
	public class BT_setEVBKontingentNummerResponse : SYRIVO.Net.DM.Bipro.Allgemein.BT_ProzessAntwort
	{
		#region Felder für Attribute
		#endregion
		#region Felder für Klassenvariablen
		// Antwortdatenobjekt von setEVBKontingentNummer
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private BT_eVBRegistrierung m_eVBRegistrierung;

		#endregion
		#region Konstruktoren
		/// <summary>
		/// Used by the serializers; eVBRegistrierung stays null until assigned.
		/// </summary>
		public BT_setEVBKontingentNummerResponse()
		{
		}
		/// <summary>
		/// The base class is initialized before this class's Initialize runs, so base defaults are
		/// already set.
		/// </summary>
		public BT_setEVBKontingentNummerResponse(bool _initFlag)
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
		// Antwortdatenobjekt von setEVBKontingentNummer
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
		/// Replaces any existing eVBRegistrierung with a freshly initialized instance.
		/// </summary>
		public override void Initialize()
		{
			// Antwortdatenobjekt von setEVBKontingentNummer
			this.eVBRegistrierung = new BT_eVBRegistrierung(true);
		}
	}
	#endregion
} //end of root class BT_setEVBKontingentNummerResponse
