using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Kranken;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	/// <summary>
	/// KVKrankenhausWunsch
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "KVKrankenhausWunsch", Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_KVKrankenhausWunsch : BT_KVZusatzWunsch
	{
		#region Definition KVKrankenhausWunsch

		/// <summary>
		/// KrankenhausAbsicherung
		/// </summary>
		[XmlIgnore]
		private BT_List<BT_ST_KVProduktmerkmal> m_KrankenhausAbsicherung;
		
		#endregion

		#region Konstruktoren

		/// <summary>
		/// Konstruktor der Klasse BT_KVKrankenhausWunsch
		/// </summary>
		public BT_KVKrankenhausWunsch()
		{
		}

		/// <summary>
		/// Konstruktor der Klasse BT_KVKrankenhausWunsch
		/// </summary>
		/// <param name="_initFlag">Struktur wird mit Beispielhaften Anfangswerten belegt</param>
		public BT_KVKrankenhausWunsch(bool _initFlag) : base(_initFlag)
		{
			// The override below is empty, so the list stays empty even with the flag set.
			if (_initFlag) { Initialize(); };
		}

		#endregion

		#region Eigenschaften

		/// <summary>
		/// KrankenhausAbsicherung
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=false, ElementName = "KrankenhausAbsicherung", Namespace = "http://www.bipro.net/namespace/analyse")]
		public BT_List<BT_ST_KVProduktmerkmal> KrankenhausAbsicherung
		{
			// Created lazily on first read, so the getter never returns null and items can be
			// added directly.
			get { if (this.m_KrankenhausAbsicherung == null) { this.m_KrankenhausAbsicherung = new BT_List<BT_ST_KVProduktmerkmal>(); }; return this.m_KrankenhausAbsicherung;}
			set{this.m_KrankenhausAbsicherung = value;}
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
	} // End Class BT_KVKrankenhausWunsch
} // End Namespace SYRIVO.Net.DM.Bipro.Analyse
