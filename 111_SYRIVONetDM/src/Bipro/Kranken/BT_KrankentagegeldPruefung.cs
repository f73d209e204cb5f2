/*
 * Holds the health daily allowance check data for XML and data-contract serialization as a list of
 * question groups on top of the inherited partner data; constructing it with a true flag pre-fills
 * the list.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.DM.Bipro.Kranken
{
	[Serializable]
	[DataContract]
	[XmlType(Namespace = "http://www.bipro.net/namespace/kranken", TypeName = "KrankentagegeldPruefung")]
	public class BT_KrankentagegeldPruefung : SYRIVO.Net.DM.Bipro.Partner.BT_ZusaetzlichePartnerdaten
	{
		public BT_KrankentagegeldPruefung() : base() {}
		public BT_KrankentagegeldPruefung(Boolean _initFlag) : base(_initFlag)
		{
			if (_initFlag) Initialize();
		}

		[XmlIgnore]
		private BT_List<BT_Fragenkomplex> m_Fragenkomplex;
		[DataMember]
		[XmlElement(ElementName = "Fragenkomplex", Namespace = "http://www.bipro.net/namespace/kranken", IsNullable = false)]
		public BT_List<BT_Fragenkomplex> Fragenkomplex
		{
			get
			{
				// Lazily creates an empty list, so reads never return null, even after null was
				// assigned.
				if (m_Fragenkomplex == null) m_Fragenkomplex = new BT_List<BT_Fragenkomplex>();
				return m_Fragenkomplex;
			}
			set {	m_Fragenkomplex = value;	}
		}
		public override void Initialize()
		{
			// Replaces any existing list with one holding a single initialized entry.
			Fragenkomplex = new BT_List<BT_Fragenkomplex>();
			Fragenkomplex.Add(new BT_Fragenkomplex(true));
		}
	}
}
