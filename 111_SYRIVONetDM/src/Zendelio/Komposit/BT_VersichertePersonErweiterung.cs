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
	#region VersichertePersonErweiterung
	/// <summary>
	/// Erweiterung der versicherten Person um Altersklassen
	/// </summary>
	[DataContract()]
	[XmlType(TypeName="VersichertePersonErweiterung",Namespace="http://services.evrador.de/bipro/zendelio-komposit")]
	[Serializable]
	public class BT_VersichertePersonErweiterung : BT_Erweiterung
	{
		#region Konstruktoren
		/// <summary>
		/// Standard-Konstruktor
		/// </summary>
		public BT_VersichertePersonErweiterung() : base(){}
		
		/// <summary>
		/// With true, all three age classes start at 1.
		/// </summary>
		public BT_VersichertePersonErweiterung(bool _initFlag)
			: base(_initFlag)
		{ 
			if(_initFlag)
				Initialize();
		}
		#endregion
		#region Felder
		/// <summary>
		/// Datentyp BT_ST_Zahl3: 3-stellige ganze Zahl
		/// </summary>
		[XmlIgnore]
		private int? m_AltersklasseAktuell;
		/// <summary>
		/// Datentyp BT_ST_Zahl3: 3-stellige ganze Zahl
		/// </summary>
		[XmlIgnore]
		private int? m_AltersklasseEintritt;
		/// <summary>
		/// Datentyp BT_ST_Zahl3: 3-stellige ganze Zahl
		/// </summary>
		[XmlIgnore]
		private int? m_AltersklasseVorUmstellung;
		#endregion
		
		#region AltersklasseAktuell
		/// <summary>
		/// BT_ST_Zahl3: AltersklasseAktuell
		/// <para />Grundwert: 1.
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="AltersklasseAktuell",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-komposit")]
		public int? AltersklasseAktuell
		{
			// Nullable three-digit class; the range is not checked in the setter.
			get { return m_AltersklasseAktuell; }
			set { m_AltersklasseAktuell = value; }
		} //AltersklasseAktuell
		#endregion
		#region AltersklasseEintritt
		/// <summary>
		/// BT_ST_Zahl3: AltersklasseEintritt
		/// <para />Grundwert: 1.
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="AltersklasseEintritt",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-komposit")]
		public int? AltersklasseEintritt
		{
			get { return m_AltersklasseEintritt; }
			set { m_AltersklasseEintritt = value; }
		} //AltersklasseEintritt
		#endregion
		#region AltersklasseVorUmstellung
		/// <summary>
		/// BT_ST_Zahl3: AltersklasseVorUmstellung
		/// <para />Grundwert: 1.
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="AltersklasseVorUmstellung",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-komposit")]
		public int? AltersklasseVorUmstellung
		{
			get { return m_AltersklasseVorUmstellung; }
			set { m_AltersklasseVorUmstellung = value; }
		} //AltersklasseVorUmstellung
		#endregion
		
		#region Methoden
		/// <summary>
		/// Initialisierung mit Standardwerten
		/// </summary>
		public override void Initialize()
		{
			// All three classes start at the documented Grundwert of 1, so before and after a
			// change look equal until set.
			this.AltersklasseAktuell = 1;
			this.AltersklasseEintritt = 1;
			this.AltersklasseVorUmstellung = 1;
		}
		#endregion
	} //BT_VersichertePersonErweiterung
	#endregion
}
