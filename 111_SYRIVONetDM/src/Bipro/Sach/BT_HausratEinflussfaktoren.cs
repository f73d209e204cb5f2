using System;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.DM.Bipro.Sach
{
	[System.Serializable]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlType(TypeName = "HausratEinflussfaktoren", Namespace = "http://www.bipro.net/namespace/sach")]

	public partial class BT_HausratEinflussfaktoren : Allgemein.BT_ZusaetzlicheGegenstandsdaten
	{
		/// <summary>
		/// Standardkonstruktor, ruft <see cref="BT_HausratEinflussfaktoren.Initialize()"/> nicht auf.
		/// </summary>
		public BT_HausratEinflussfaktoren() : base() { }

        /// <summary>
		/// Konstruktor mit optionaler Initialisierung. <see cref="BT_HausratEinflussfaktoren.Initialize()"/>
		/// </summary>
		/// <param name="_initFlag"> Wenn true, Initialize() wird aufgerufen.</param>
		public BT_HausratEinflussfaktoren(bool _initFlag) : base(_initFlag) { if (_initFlag) Initialize(); }
	}
}
