using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kranken;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	/// <summary>
	/// KVAbsicherung
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "KVAbsicherung", Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_KVAbsicherung : Allgemein.BT_Objekt
	{
		#region Definition KVAbsicherung

		/// <summary>
		/// Absicherung
		/// </summary>
		[XmlIgnore]
				private BT_ST_KVProduktmerkmal? m_Absicherung;
		
		#endregion

		#region Konstruktoren

		/// <summary>
		/// Konstruktor der Klasse BT_KVAbsicherung
		/// </summary>
		public BT_KVAbsicherung()
		{
		}

		/// <summary>
		/// Konstruktor der Klasse BT_KVAbsicherung
		/// </summary>
		/// <param name="_initFlag">Struktur wird mit Beispielhaften Anfangswerten belegt</param>
		public BT_KVAbsicherung(bool _initFlag) : base(_initFlag)
		{
			// This override sets nothing, so Absicherung stays null even when sample values are
			// requested.
			if (_initFlag) { Initialize(); };
		}

		#endregion

		#region Eigenschaften

		/// <summary>
		/// Absicherung
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true, ElementName = "Absicherung", Namespace = "http://www.bipro.net/namespace/analyse")]
		public BT_ST_KVProduktmerkmal? Absicherung
		{
			get{return this.m_Absicherung;}
			// Null means no cover feature was given and serialises as an explicit nil element.
			set{this.m_Absicherung = value;}
		}
		#endregion

		#region Methoden

		/// <summary>
		/// Initialisiert das Objekt mit Testwerten
		/// </summary>
		public override void Initialize()
		{
		}
		#endregion
	} // End Class BT_KVAbsicherung
} // End Namespace SYRIVO.Net.DM.Bipro.Analyse
