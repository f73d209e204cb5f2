using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.PartnerProzesse;

namespace SYRIVO.Net.DM.Bipro.Partner
{
	
#region --- Generierter Typ (Strukturtyp): BT_ZusaetzlichePartnerdaten ---  

	///	<summary>
	///	<para>Struktur für zusätzliche Partnerdaten, die nicht direkt in der Partnerstruktur verwendbar sind, die aber dennoch zwangsweise übergeben werden müssen, z.B. bestehende Dateiarchive.</para>
	///	<para style="font-weight:bold">Abstrakter Typ.</para>
	///	<para><para style="font-weight:bold">Status: </para><c><see cref="BT_Status_Allgemein"/>.<see cref="BT_Status_Allgemein.Freigegeben"/></c></para>
	///	</summary>
	/// 
	
	[Serializable()]
	[XmlType(TypeName = "ZusaetzlichePartnerdaten", Namespace = "http://www.bipro.net/namespace/partner")]
	[DataContract()]
	public abstract class BT_ZusaetzlichePartnerdaten : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{
		
		//constructors ----------------------------------------------------
		
		public BT_ZusaetzlichePartnerdaten()
		{
		}
		/// <summary>
		/// Abstract, so this constructor is reached only through derived types.
		/// </summary>
		public BT_ZusaetzlichePartnerdaten(bool _initFlag)
			:base(_initFlag)
		{
			// The empty Initialize leaves every field as the base set it.
			if(_initFlag)
				this.Initialize();
		}
				
	//--------
	// abstract methods
	//--------

		public override void Initialize()
		{

		}
	}
#endregion // --- Generierter Typ (Strukturtyp): BT_ZusaetzlichePartnerdaten ---  
}
