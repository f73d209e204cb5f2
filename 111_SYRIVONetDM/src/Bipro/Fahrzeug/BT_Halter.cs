/*
 * Represents the vehicle holder as a partner role with no fields of its own: all of its data comes
 * from BT_Partnerrolle, and this type only adds the Halter XML type name in the fahrzeug namespace
 * and the DataContract marking.
 */
using System;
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
	#region XML-Datentyp Halter

	/// <summary>
	/// Datenverpackung für den Datentyp Halter
	/// </summary> 
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "Halter", Namespace = "http://www.bipro.net/namespace/fahrzeug")]
	public class BT_Halter : BT_Partnerrolle
	{
		#region Konstruktoren
		
		/// <summary>
		/// Empty constructor for Halter - nothing todo
		/// </summary>	
		public BT_Halter() : base()
		{
		}

		/// <summary>
		/// Initialisierender Konstruktor für Halter
		/// </summary>	 
		public BT_Halter(bool _initFlag)
			: base(_initFlag)
		{
			// Initialize is called only after the base constructor has run with the same flag.
			if (_initFlag)
			{
			  Initialize();
			}
		}

		#endregion

		#region Eigenschaften

		#region ZugriffVDA
		#endregion

		#region ZugriffVU_GUID_BSSD
		#endregion
		#endregion

		/// <summary>
		/// Has an empty body, so passing true adds nothing beyond what the base constructor does.
		/// </summary>
		public override void Initialize()
		{
		} 
	} 
	#endregion
}
