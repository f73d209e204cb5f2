using System;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;


#region BT_GeplanterNeubau

/// <summary>Datenklasse von GeplanterNeubau
/// </summary>
namespace SYRIVO.Net.DM.Bipro.Analyse
{
	/// <summary>
	/// No own members: the type exists so the XML element name GeplanterNeubau maps to its own
	/// class while all data comes from BT_Gegenstandsrolle.
	/// </summary>
	[Serializable]
	[System.Runtime.Serialization.DataContractAttribute()]
	[XmlType(TypeName = "GeplanterNeubau", Namespace = "http://www.bipro.net/namespace/analyse")]
	
	public class BT_GeplanterNeubau : BT_Gegenstandsrolle
	{

		#region Attribute
		#endregion

		#region Konstruktoren

		#region BT_GeplanterNeubau
		/// <summary>Konstruktor
		/// <para>d_TXT_003820 : neue leere Instanz der Klasse BT_GeplanterNeubau</para> 
		/// </summary>
		public BT_GeplanterNeubau():base()
		{
		}
		#endregion // BT_GeplanterNeubau

		#region BT_GeplanterNeubau
		/// <summary>Konstruktor
		/// <para>d_TXT_003820 : neue leere Instanz der Klasse BT_GeplanterNeubau</para> 
		/// </summary>
		/// <param name="_initFlag">wenn true, dann werden alle nicht existierenden, aber notwendigen Instanzen erzeugt</para></param>
		public BT_GeplanterNeubau(bool _initFlag):base(_initFlag) 
		{
			// The base constructor receives the same flag, so any defaults of BT_Gegenstandsrolle
			// are created there before this call.
			if(_initFlag) 
			{
				Initialize();
			}
		}
		#endregion // BT_GeplanterNeubau


		#endregion // Konstruktoren

		#region Properties
		#endregion // Properties

		#region abgeleitete Methoden
	
		/// <summary>Initialisieren aller Attribute und Subklassen die notwendig sind
		/// <para>d_TXT_003821 : </para>
		/// </summary>
		public override void Initialize()
		{
			// Nothing to add beyond the base class, but the override keeps the flagged
			// construction path uniform with the other data classes.
			return ;
		}// public override void Initialize()

		#endregion // abgeleitete Methoden
	}// public class BT_GeplanterNeubau : BT_Gegenstandsrolle
	#endregion // BT_GeplanterNeubau

}// namespace SYRIVO.Net.DM.Bipro.Analyse
