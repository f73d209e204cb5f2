/*
 * Extends a Gefahrenzone with one optional WeitereArtID of type BT_ST_WeitereGefahrenzone,
 * serialized into the zendelio-komposit namespace for both XmlSerializer and DataContract.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
namespace SYRIVO.Net.DM.Zendelio.Komposit
{
	#region GefahrenzoneErweiterung
	/// <summary>
	/// Erweiterung um weitere Gefahrenzonen
	/// </summary>
	[DataContract()]
	[XmlType(TypeName="GefahrenzoneErweiterung",Namespace="http://services.evrador.de/bipro/zendelio-komposit")]
	[Serializable]
	public class BT_GefahrenzoneErweiterung : BT_Erweiterung
	{
		#region Konstruktoren
		/// <summary>
		/// Standard-Konstruktor
		/// </summary>
		public BT_GefahrenzoneErweiterung() : base(){}
		
		public BT_GefahrenzoneErweiterung(bool _initFlag)
			: base(_initFlag)
		{ 
			// Initialize is empty here, so the flag changes nothing in this class and WeitereArtID
			// stays null either way.
			if(_initFlag)
				Initialize();
		}
		#endregion
		#region Felder
		/// <summary>
		/// Datentyp BT_ST_WeitereGefahrenzone: Typen von Gefahrenzone
		/// </summary>
		[XmlIgnore]
		private BT_ST_WeitereGefahrenzone? m_WeitereArtID;
		#endregion
		
		#region WeitereArtID
		/// <summary>
		/// BT_ST_WeitereGefahrenzone: WeitereArtID
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="WeitereArtID",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-komposit")]
		public BT_ST_WeitereGefahrenzone? WeitereArtID
		{
			// Because the XmlElement is marked IsNullable=true, a null value is written as an
			// element carrying xsi:nil rather than being left out.
			get { return m_WeitereArtID; }
			set { m_WeitereArtID = value; }
		} //WeitereArtID
		#endregion
		
		#region Methoden
		/// <summary>
		/// Initialisierung mit Standardwerten
		/// </summary>
		public override void Initialize()
		{
		}
		#endregion
	} //BT_GefahrenzoneErweiterung
	#endregion
}
