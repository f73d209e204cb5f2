using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Zendelio.Kranken;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	/// <summary>
	/// KVAuslandsreiseWunsch
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "KVAuslandsreiseWunsch", Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_KVAuslandsreiseWunsch : BT_KVZusatzWunsch
	{
		#region Definition KVAuslandsreiseWunsch

		/// <summary>
		/// BeruflicheAuslandsaufenthalte
		/// </summary>
		[XmlIgnore]
		private bool? m_BeruflicheAuslandsaufenthalte;

		/// <summary>
		/// Einzelversicherung
		/// </summary>
		[XmlIgnore]
				private BT_ST_KVEinzelFamilie? m_Einzelversicherung;
		
		/// <summary>
		/// PrivateAuslandsaufenthalte
		/// </summary>
		[XmlIgnore]
		private bool? m_PrivateAuslandsaufenthalte;
		
		#endregion

		#region Konstruktoren

		/// <summary>
		/// Konstruktor der Klasse BT_KVAuslandsreiseWunsch
		/// </summary>
		public BT_KVAuslandsreiseWunsch()
		{
		}

		/// <summary>
		/// Konstruktor der Klasse BT_KVAuslandsreiseWunsch
		/// </summary>
		/// <param name="_initFlag">Struktur wird mit Beispielhaften Anfangswerten belegt</param>
		public BT_KVAuslandsreiseWunsch(bool _initFlag) : base(_initFlag)
		{
			// Only the two bool flags get sample values; Einzelversicherung stays null.
			if (_initFlag) { Initialize(); };
		}

		#endregion

		#region Eigenschaften

		/// <summary>
		/// BeruflicheAuslandsaufenthalte
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true, ElementName = "BeruflicheAuslandsaufenthalte", Namespace = "http://www.bipro.net/namespace/analyse")]
		public bool? BeruflicheAuslandsaufenthalte
		{
			get{return this.m_BeruflicheAuslandsaufenthalte;}
			set{this.m_BeruflicheAuslandsaufenthalte = value;}
		}

		/// <summary>
		/// Einzelversicherung
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true, ElementName = "Einzelversicherung", Namespace = "http://www.bipro.net/namespace/analyse")]
		public BT_ST_KVEinzelFamilie? Einzelversicherung
		{
			get{return this.m_Einzelversicherung;}
			set{this.m_Einzelversicherung = value;}
		}

		/// <summary>
		/// PrivateAuslandsaufenthalte
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true, ElementName = "PrivateAuslandsaufenthalte", Namespace = "http://www.bipro.net/namespace/analyse")]
		public bool? PrivateAuslandsaufenthalte
		{
			get{return this.m_PrivateAuslandsaufenthalte;}
			set{this.m_PrivateAuslandsaufenthalte = value;}
		}
		#endregion

		#region Methoden

		/// <summary>
		/// Initialisiert das Objekt mit Testwerten
		/// </summary>
		public override void Initialize()
		{
			// False is set explicitly so the sample serialises as false rather than as a nil
			// element.
			this.BeruflicheAuslandsaufenthalte = false;
			this.PrivateAuslandsaufenthalte = false;
		}
		#endregion
	} // End Class BT_KVAuslandsreiseWunsch
} // End Namespace SYRIVO.Net.DM.Bipro.Analyse
