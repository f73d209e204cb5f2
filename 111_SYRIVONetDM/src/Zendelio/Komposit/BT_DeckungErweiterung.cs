/*
 * Extends a Deckung with a single Summenermittlung object, which XmlSerializer and DataContract
 * serialization write into the zendelio-komposit namespace. The parameterless constructor leaves
 * Summenermittlung null. The constructor given true calls Initialize, which attaches a new
 * Summenermittlung built with true, so its Beitragssatzindex and Neuwertfaktor both start at 1.99.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Datentypen;
namespace SYRIVO.Net.DM.Zendelio.Komposit
{
	#region DeckungErweiterung
	/// <summary>
	/// Erweiterung der Deckung um die Summenermittlung
	/// </summary>
	[DataContract()]
	[XmlType(TypeName="DeckungErweiterung",Namespace="http://services.evrador.de/bipro/zendelio-komposit")]
	[Serializable]
	public class BT_DeckungErweiterung : BT_Erweiterung
	{
		#region Konstruktoren
		/// <summary>
		/// Standard-Konstruktor
		/// </summary>
		public BT_DeckungErweiterung() : base(){}
		
		public BT_DeckungErweiterung(bool _initFlag)
			: base(_initFlag)
		{ 
			// With false only the base constructor runs, so Summenermittlung stays null, just as
			// with the parameterless constructor.
			if(_initFlag)
				Initialize();
		}
		#endregion
		#region Felder
		/// <summary>
		/// Datentyp BT_Summenermittlung: <see cref="SYRIVO.Net.DM.Zendelio.Komposit.BT_Summenermittlung"/>
		/// </summary>
		[XmlIgnore]
		private BT_Summenermittlung m_Summenermittlung;
		#endregion
		
		#region Summenermittlung
		/// <summary>
		/// BT_Summenermittlung: Summenermittlung
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="Summenermittlung",IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-komposit")]
		[BT_NichtOeffentlichAttribute()]
		public BT_Summenermittlung Summenermittlung
		{
			get 
			{ 
				// The getter creates nothing on demand, so callers must expect null here.
				return m_Summenermittlung;
			}
			set 
			{
				m_Summenermittlung = value; 
			}
		} //Summenermittlung
		#endregion
		
		#region Methoden
		/// <summary>
		/// Initialisierung mit Standardwerten
		/// </summary>
		public override void Initialize()
		{
			// Each call replaces any existing Summenermittlung with a fresh one, so values set on
			// the earlier object are lost.
			this.Summenermittlung = new BT_Summenermittlung(true);
		}
		#endregion
	} //BT_DeckungErweiterung
	#endregion
}
