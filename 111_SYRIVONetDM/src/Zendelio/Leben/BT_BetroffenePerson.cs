/*
 * Gives a partner role its own XML type name in the zendelio-leben namespace; BT_BetroffenePerson
 * adds no data of its own to BT_Partnerrolle.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	#region using

	using SYRIVO.Net.DM.Bipro.Partner;

	#endregion

	[System.SerializableAttribute()]
	[DataContractAttribute()]
	[XmlType(TypeName="BetroffenePerson", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_BetroffenePerson : BT_Partnerrolle
	{
		
		#region Konstruktoren

		public BT_BetroffenePerson()
			: base()
		{
		}
		
		public BT_BetroffenePerson(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag == true)
			{
				Initialize();
			}

		}
		#endregion

        /// <summary>
        /// Empty, so passing true to the constructor sets nothing in this class.
        /// </summary>
        public override void Initialize()
        {
        }

	}


}
