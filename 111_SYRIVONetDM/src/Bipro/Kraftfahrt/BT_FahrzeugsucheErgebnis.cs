using System;
using System.Timers;
using System.Xml.Serialization;
using System.Xml;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global;
using System.ServiceModel;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Properties;


namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	/// <summary>
	/// FahrzeugsucheErgebnis (Komplex)
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "FahrzeugsucheErgebnis", Namespace = "http://www.bipro.net/namespace/kraftfahrt")]
	public class BT_FahrzeugsucheErgebnis : BT_Objekt
	{

#region private Felder
		/// <summary>
		/// [Bezug: FahrzeugsucheErgebnis.Fahrzeug] Liste der identifizierten Fahrzeuge
		/// </summary>
		[XmlIgnore]
		private BT_List<SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrzeug> m_Fahrzeug;

#endregion

#region Konstruktoren
		/// <summary>
		/// Default Konstruktor benötigt für Serialisation / Deserialisation
		/// </summary>
		public BT_FahrzeugsucheErgebnis()
		{

		}

		/// <summary>
		/// Konstruktor mit Angabe ob Initialisierung gewünscht
		/// </summary>
		/// <param name="_initFlag">true=Initialisiert die Instanz mit Zufallswerten</param>
		public BT_FahrzeugsucheErgebnis(Boolean _initFlag) : base(_initFlag)
		{
			if (_initFlag)
			{
				Initialize();
			}
		}
#endregion



#region Properties
		/// <summary>
		/// Liste der identifizierten Fahrzeuge
		/// </summary>
		[DataMemberAttribute]
		[XmlElement(ElementName = "Fahrzeug", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kraftfahrt")]
		public BT_List<SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrzeug> Fahrzeug
		{
			// Never returns null; the empty list is created on first read, so an empty result
			// serializes with no Fahrzeug elements.
			get
			{
				// initialisiert, falls nicht bereits geschehen
				if (m_Fahrzeug == null)
				{
					m_Fahrzeug = new BT_List<SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrzeug>();
				}
				return m_Fahrzeug;
			}
			set
			{
				m_Fahrzeug = value;
			}
		}
#endregion



#region Methoden

		/// <summary>
		/// Initialisiert die Instanz mit Zufallswerten
		/// </summary>
		public override void Initialize()
		{
			// The result gets exactly one sample vehicle, which fills its own values.
			this.Fahrzeug = new BT_List<SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrzeug>();
			this.Fahrzeug.Add(new SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrzeug(true));
		}

#endregion

	}
}
