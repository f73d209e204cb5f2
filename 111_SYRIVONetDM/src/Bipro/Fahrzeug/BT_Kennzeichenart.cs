/*
 * Holds a single nullable value, MerkmalKennzeichenart, written as an XML element in the fahrzeug
 * namespace and as a DataContract member. BT_Kennzeichen keeps a list of these objects.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
	#region XML-Datentyp Kennzeichenart

	/// <summary>
	/// Datenverpackung für den Datentyp Kennzeichenart
	/// </summary> 
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "Kennzeichenart", Namespace = "http://www.bipro.net/namespace/fahrzeug")]
	public class BT_Kennzeichenart : BT_Objekt
	{
		#region Felder

		/// <summary>
		/// interne Variable für Schnittstelle MerkmalKennzeichenart
		/// </summary>
		[XmlIgnore]
		private BT_ST_Kennzeichenart? m_MerkmalKennzeichenart;

		#endregion

		#region Konstruktoren
		
		/// <summary>
		/// Empty constructor for Kennzeichenart - nothing todo
		/// </summary>	
		public BT_Kennzeichenart() : base()
		{
		}

		/// <summary>
		/// Initialisierender Konstruktor für Kennzeichenart
		/// </summary>	 
		public BT_Kennzeichenart(bool _initFlag)
			: base(_initFlag)
		{
			// Initialize is called only after the base constructor has finished.
			if (_initFlag)
			{
			  Initialize();
			}
		}

		#endregion

		#region Eigenschaften

		/// <summary>
		/// Wert MerkmalKennzeichenart
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "MerkmalKennzeichenart", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
		public BT_ST_Kennzeichenart? MerkmalKennzeichenart
		{
			// Performs no range check, so any value of BT_ST_Kennzeichenart, including one cast
			// from an undefined number, is stored as given. A null value is written as an element
			// marked xsi:nil because IsNullable is true.
			get { return m_MerkmalKennzeichenart; }
			set { m_MerkmalKennzeichenart = value; }
		}

		#region ZugriffVDA
		#endregion

		#region ZugriffVU_GUID_BSSD
		#endregion
		#endregion

		/// <summary>
		/// Has an empty body, so MerkmalKennzeichenart stays null even with the flag set. The entry
		/// that BT_Kennzeichen.Initialize adds with new BT_Kennzeichenart(true) therefore carries
		/// no value.
		/// </summary>
		public override void Initialize()
		{
		} 
	} 
	#endregion
}
