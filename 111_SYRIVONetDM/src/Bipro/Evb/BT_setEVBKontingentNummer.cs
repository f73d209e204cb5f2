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
	/// 
	///     Das Element stellt einen SOAP-Request dar, welcher die Daten für den Webservice-Aufruf setEVBKontingentNummer( BT_eVBRegistrierung
	///     	_eVBRegistrierung ) bereitstellt. Die Request-Daten werden eingehend geprüft. Bei vorliegenden Fehlern wird über die Faultnachricht
	///     	BT_ProzessMeldung als Faultdetail und der Meldungsart <code>‚Type="Fachlich‘</code> eine detaillierte Fehlermeldung ausgegeben. Vorliegende
	///     	Fehler können bspw. eine fehlende eVB-Kontingentnummer sein oder die Aufrufanfrage liegt außerhalt des vereinbarten technischen
	///     	Zeitlimits der VU (z.B. nach 19.00Uhr).
	///     
	/// 
	/// </summary>
	[Serializable()]
	[DataContract]
	[XmlType(TypeName="setEVBKontingentNummer", Namespace="http://www.bipro.net/namespace/evb")]
	public class BT_setEVBKontingentNummer : object
	{
		#region Felder für Attribute
		#endregion
		#region Felder für Klassenvariablen
		// 
		// 
		// Request des Webservice-Aufrufs setEVBKontingentNummer( BT_eVBRegistrierung
		//     	_eVBRegistrierung )
		// 
		// 
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private BT_setEVBKontingentNummerRequest m_Request;

		#endregion
		#region Konstruktoren
		/// <summary>
		/// The parameterless constructor leaves Request null; callers must assign it before
		/// serializing, since the element is declared non-nullable.
		/// </summary>
		public BT_setEVBKontingentNummer()
		{
		}
		#endregion
	
		#region Properties
		// 
		// 
		// Request des Webservice-Aufrufs setEVBKontingentNummer( BT_eVBRegistrierung
		//     	_eVBRegistrierung )
		// 
		// 
		[DataMember()]
		[XmlElement(ElementName="Request", IsNullable=false, Namespace="http://www.bipro.net/namespace/evb")]
		public BT_setEVBKontingentNummerRequest Request
		{  
			// Returns the stored request object as is; no copy is made here.
			get
			{
				return m_Request; 
			}
			set
			{
				m_Request = value;
			}
		}
		#endregion
	} //end of root class BT_setEVBKontingentNummer
}
