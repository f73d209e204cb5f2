using System;
using System.Timers;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global;
using System.ServiceModel;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Properties;


namespace SYRIVO.Net.DM.Bipro.Kranken
{
	/// <summary>
	/// VersichertePerson (Komplex)
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "VersichertePerson", Namespace = "http://www.bipro.net/namespace/kranken")]
	public class BT_VersichertePerson : BT_Partnerrolle
	{

#region Konstruktoren
		/// <summary>
		/// Default Konstruktor benötigt für Serialisation / Deserialisation
		/// </summary>
		public BT_VersichertePerson()
		{

		}

		/// <summary>
		/// Konstruktor mit Angabe ob Initialisierung gewünscht
		/// </summary>
		/// <param name="_initFlag">true=Initialisiert die Instanz mit Zufallswerten</param>
		public BT_VersichertePerson(Boolean _initFlag) : base(_initFlag)
		{
			// Only the base class's sample data is used; Initialize adds nothing here.
			if (_initFlag)
			{
				Initialize();
			}
		}
#endregion


#region Methoden

		/// <summary>
		/// Initialisiert die Instanz mit Zufallswerten
		/// </summary>
		public override void Initialize()
		{
		}

#endregion

	}
}
