using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	/// <summary>
	/// Kunde
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "Kunde", Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_Kunde : Partner.BT_Partnerrolle
	{
		#region Definition Kunde

		#endregion

		#region Konstruktoren

		/// <summary>
		/// Konstruktor der Klasse BT_Kunde
		/// </summary>
		public BT_Kunde()
		{
		}

		/// <summary>
		/// Konstruktor der Klasse BT_Kunde
		/// </summary>
		/// <param name="_initFlag">Struktur wird mit Beispielhaften Anfangswerten belegt</param>
		public BT_Kunde(bool _initFlag) : base(_initFlag)
		{
			// The initialisation body is empty, so the flag adds nothing beyond what the base
			// constructor sets.
			if (_initFlag) { Initialize(); };
		}

		#endregion

		#region Eigenschaften
		#endregion

		#region Methoden

		/// <summary>
		/// Initialisiert das Objekt mit Testwerten
		/// </summary>
		public override void Initialize()
		{
		}
		#endregion
	} // End Class BT_Kunde
} // End Namespace SYRIVO.Net.DM.Bipro.Analyse
