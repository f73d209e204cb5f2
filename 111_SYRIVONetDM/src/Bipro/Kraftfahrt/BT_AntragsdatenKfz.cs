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
	/// Antragsdaten_Kfz (Komplex)
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "AntragsdatenKfz", Namespace = "http://www.bipro.net/namespace/kraftfahrt")]
	public class BT_AntragsdatenKfz : SYRIVO.Net.DM.Bipro.Tarifierung.BT_ZusaetzlicheAntragsdaten
	{

#region private Felder
		/// <summary>
		/// [Bezug: Antragsdaten_Kfz.Flottennummer] Nummer des Flottenvertrags, unter dem der Kfz-Vertrag geführt wird
		/// </summary>
		[XmlIgnore]
		private string m_Flottennummer;
		/// <summary>
		/// [Bezug: Antragsdaten_Kfz.IVKErwuenscht] Kennzeichen, ob IVK gewünscht ist
		/// </summary>
		[XmlIgnore]
		private Boolean? m_IVKErwuenscht;

#endregion

#region Konstruktoren
		/// <summary>
		/// Default Konstruktor benötigt für Serialisation / Deserialisation
		/// </summary>
		public BT_AntragsdatenKfz()
		{

		}

		/// <summary>
		/// Konstruktor mit Angabe ob Initialisierung gewünscht
		/// </summary>
		/// <param name="_initFlag">true=Initialisiert die Instanz mit Zufallswerten</param>
		public BT_AntragsdatenKfz(Boolean _initFlag) : base(_initFlag)
		{
			if (_initFlag)
			{
				Initialize();
			}
		}
#endregion



#region Properties
		/// <summary>
		/// Nummer des Flottenvertrags, unter dem der Kfz-Vertrag geführt wird
		/// </summary>
		[DataMemberAttribute]
		[XmlElement(ElementName = "Flottennummer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kraftfahrt")]
		[BT_ValidAttribute(MaxLaenge = "17", MinLaenge = "0")]
		public string Flottennummer
		{
			get
			{
				return m_Flottennummer;
			}
			set
			{
				// Null clears the number without any check; other new values must pass the
				// 17-character text check, otherwise its exception is thrown and the old value
				// stays.
				if (m_Flottennummer != value && value != null)
				{
					BT_Exception ex;
					if (!BT_ST_Text017.IsValid(value, out ex))
					{
						throw ex;
					}
				}
				m_Flottennummer = value;
			}
		}

		/// <summary>
		/// Kennzeichen, ob IVK gewünscht ist
		/// </summary>
		[DataMemberAttribute]
		[XmlElement(ElementName = "IVKErwuenscht", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kraftfahrt")]
		public Boolean? IVKErwuenscht
		{
			get
			{
				return m_IVKErwuenscht;
			}
			set
			{
				m_IVKErwuenscht = value;
			}
		}
#endregion



#region Methoden

		/// <summary>
		/// Initialisiert die Instanz mit Zufallswerten
		/// </summary>
		public override void Initialize()
		{
			// "Test" fits within the 17-character limit, so the sample data passes validation.
			Flottennummer = "Test";
			IVKErwuenscht = false;
		}

#endregion

	}
}
