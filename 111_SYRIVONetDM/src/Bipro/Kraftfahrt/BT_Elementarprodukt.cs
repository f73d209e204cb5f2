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
	/// Elementarprodukt (Abstrakte Basisklasse)
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "Elementarprodukt", Namespace = "http://www.bipro.net/namespace/kraftfahrt")]
	public abstract class BT_Elementarprodukt : SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt
	{

#region private Felder
		/// <summary>
		/// [Bezug: Elementarprodukt.KfzZusatzVersicherung] Kfz-Zusatz-Versicherung
		/// </summary>
		[XmlIgnore]
		private BT_List<BT_KfzZusatzVersicherung> m_KfzZusatzVersicherung;

#endregion

#region Konstruktoren
		/// <summary>
		/// Default Konstruktor benötigt für Serialisation / Deserialisation
		/// </summary>
		public BT_Elementarprodukt()
		{

		}

		/// <summary>
		/// Konstruktor mit Angabe ob Initialisierung gewünscht
		/// </summary>
		/// <param name="_initFlag">true=Initialisiert die Instanz mit Zufallswerten</param>
		public BT_Elementarprodukt(Boolean _initFlag) : base(_initFlag)
		{
			// Abstract class: Initialize here may be overridden, in which case the add-on sample
			// is not created unless the subclass calls it.
			if (_initFlag)
			{
				Initialize();
			}
		}
#endregion



#region Properties
		/// <summary>
		/// Kfz-Zusatz-Versicherung
		/// </summary>
		[DataMemberAttribute]
		[XmlElement(ElementName = "KfzZusatzVersicherung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kraftfahrt")]
		public BT_List<BT_KfzZusatzVersicherung> KfzZusatzVersicherung
		{
			// The getter never returns null, so callers can Add without checking; the XML
			// serializer can fill the list the same way.
			get
			{
				// initialisiert, falls nicht bereits geschehen
				if (m_KfzZusatzVersicherung == null)
				{
					m_KfzZusatzVersicherung = new BT_List<BT_KfzZusatzVersicherung>();
				}
				return m_KfzZusatzVersicherung;
			}
			set
			{
				m_KfzZusatzVersicherung = value;
			}
		}
#endregion



#region Methoden

		/// <summary>
		/// Initialisiert die Instanz mit Zufallswerten
		/// </summary>
		public override void Initialize()
		{
			// Replaces any existing list with one sample add-on, which is built recursively with
			// its own sample values.
			KfzZusatzVersicherung = new BT_List<BT_KfzZusatzVersicherung>();
			KfzZusatzVersicherung.Add(new BT_KfzZusatzVersicherung(true));
		}

#endregion

	}
}
