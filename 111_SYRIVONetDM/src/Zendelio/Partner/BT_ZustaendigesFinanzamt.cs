/*
 * Declares a partner role under its own XML type name and namespace. It adds no fields, and its
 * Initialize is empty, so the flag constructor adds nothing to what the base constructor does.
 */
using System;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Vertrag;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Partner
{
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "ZustaendigesFinanzamt", Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
	public class BT_ZustaendigesFinanzamt : BT_Partnerrolle
	{	
		public BT_ZustaendigesFinanzamt() : base() {}
		
		public BT_ZustaendigesFinanzamt(bool _initFlag)
			: base(_initFlag)
		{
		if (_initFlag)
		{
		Initialize();
		}
		}
		
		public override void Initialize()
		{
		}
	}
}
