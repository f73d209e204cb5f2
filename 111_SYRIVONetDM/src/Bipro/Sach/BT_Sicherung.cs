using System;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.DM.Bipro.Sach
{
	[System.Serializable]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlType(TypeName = "Sicherung", Namespace = "http://www.bipro.net/namespace/sach")]

	public partial class BT_Sicherung : Allgemein.BT_Objekt
	{
		/// <summary>
		/// Standardkonstruktor, ruft <see cref="BT_Sicherung.Initialize()"/> nicht auf.
		/// </summary>
		public BT_Sicherung() : base() { }

		/// <summary>
		/// Konstruktor mit optionaler Initialisierung. <see cref="BT_Sicherung.Initialize()"/>
		/// </summary>
		/// <param name="_initFlag"> Wenn true, Initialize() wird aufgerufen.</param>
		public BT_Sicherung(bool _initFlag) : base(_initFlag) { if (_initFlag) Initialize(); }
	}
}
