/*
 * Declares a partner role type with its own XML type name and data contract, adding no fields to
 * BT_Partnerrolle.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
namespace SYRIVO.Net.DM.Zendelio.Kranken
{
#pragma warning disable 1591

		/// <summary>
		/// Objektklasse für BetroffenePerson.
		/// </summary>
		[Serializable()]
		[DataContract()]
		[XmlTypeAttribute(Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", TypeName = "BetroffenePerson")]
		public class BT_BetroffenePerson : SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle
		{
			#region public Methoden

			public BT_BetroffenePerson() { }

			/// <summary>
			/// With true, the base constructor receives the flag and then the empty Initialize
			/// runs. The result therefore matches what the base constructor alone sets up.
			/// </summary>
			public BT_BetroffenePerson(bool _initFlag): base(_initFlag)
			{
				if (_initFlag)
				{
					Initialize();
				}
			}

			public override void Initialize()
			{
			}
			#endregion
			//========================================================================
			#region private Methoden
			#endregion
		}
#pragma warning restore 1591
}
