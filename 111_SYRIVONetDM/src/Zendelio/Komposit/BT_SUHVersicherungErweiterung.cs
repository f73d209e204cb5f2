/*
 * Extension node carrying a list of BT_UnfallVersicherungJe entries that is created on first read;
 * the constructor given true seeds it with one initialized entry.
 */
namespace SYRIVO.Net.DM.Zendelio.Komposit
{
	#region Klasse SUHVersicherungErweiterung
	[System.Serializable]
	[System.Runtime.Serialization.DataContract]
	[System.Xml.Serialization.XmlType(TypeName = "SUHVersicherungErweiterung", Namespace = "http://services.nuernberger.de/bipro/nvg-komposit")]
	public class BT_SUHVersicherungErweiterung
		: global::SYRIVO.Net.DM.Bipro.Allgemein.BT_Erweiterung
	{
		#region private Felder

		[System.Xml.Serialization.XmlIgnore]
		private SYRIVO.Net.DM.Basis.BT_List<BT_UnfallVersicherungJe> m_UnfallVersicherungJe = null;

		#endregion private Felder

		#region Konstruktoren

		public BT_SUHVersicherungErweiterung()
		{
		}

		public BT_SUHVersicherungErweiterung(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag)
			{
				Initialize();
			}
		}

		#endregion Konstruktoren

		#region Properties

		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement(ElementName = "UnfallVersicherungJe", IsNullable = false, Namespace = "http://services.nuernberger.de/bipro/nvg-komposit")]
		[Global.Serialisierung.BT_NichtOeffentlichAttribute]
		public SYRIVO.Net.DM.Basis.BT_List<BT_UnfallVersicherungJe> UnfallVersicherungJe
		{
			// Never returns null: a null field is replaced on read by a new empty list, even after
			// null was assigned through the setter, so callers can Add without a check.
			get
			{
				if (m_UnfallVersicherungJe == null)
				{
					m_UnfallVersicherungJe = new SYRIVO.Net.DM.Basis.BT_List<BT_UnfallVersicherungJe>();
				}
				return m_UnfallVersicherungJe;
			}
			set
			{
				m_UnfallVersicherungJe = value;
			}
		}

		#endregion Properties

		#region Methoden

		/// <summary>
		/// Replaces any existing list, dropping its entries, then adds exactly one entry built with
		/// true so that entry's own defaults are set.
		/// </summary>
		public override void Initialize()
		{
			// Musspflichtige Strukturknoten vorbesetzen
			UnfallVersicherungJe = new SYRIVO.Net.DM.Basis.BT_List<BT_UnfallVersicherungJe>();
			UnfallVersicherungJe.Add(new BT_UnfallVersicherungJe(true));
		}

		#endregion Methoden
	}
	#endregion Klasse SUHVersicherungErweiterung
}
