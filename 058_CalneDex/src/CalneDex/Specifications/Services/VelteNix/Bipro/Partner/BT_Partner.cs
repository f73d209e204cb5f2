/*
 * Abstract base for partners, covering both persons and legal entities. It holds the salutation,
 * name and partner ID, plus lists of addresses and communication connections. Setters validate
 * strings before storing them, and the list getters create empty lists on first access.
 * Initialize(DM) copies a data-model partner and wraps each address and connection. The
 * parameterless Initialize fills fixed values when the init flag is set.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Partner
{
	[Serializable]
	[XmlType(TypeName="Partner", Namespace="http://www.bipro.net/namespace/partner")]
	[DataContract]
	public abstract class BT_Partner : Allgemein.BT_Objekt
	{
		[XmlIgnore]
		private Datentypen.BT_ST_Anredeschluessel? m_Anrede;

		[XmlIgnore]
		private string m_Name;

		[XmlIgnore]
		private string m_PartnerID;

		[XmlIgnore]
		private Basis.BT_List<BT_Partneranschrift> m_Anschrift;

		[XmlIgnore]
		private Basis.BT_List<BT_Kommunikationsverbindung> m_Kommunikationsverbindung;

		[XmlElement(ElementName="Anrede", IsNullable=true, Namespace="http://www.bipro.net/namespace/partner")]
		[DataMember]
		public Datentypen.BT_ST_Anredeschluessel? Anrede
		{
			get
			{
				return m_Anrede;
			}
			set
			{
				m_Anrede = value;
			}
		}

		[XmlElement(ElementName="Name", IsNullable=false, Namespace="http://www.bipro.net/namespace/partner")]
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MinLaenge="0", MaxLaenge="30")]
		[DataMember]
		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				// Reassigning the current value or assigning null skips validation. Any other
				// value must pass the BT_ST_Text030 check, or its message object is thrown and
				// Name keeps its old value. BT_Valid declares 0 to 30 characters.
				if (m_Name != value && value != null && !Datentypen.BT_ST_Text030.IsValid(value, out var _Meldung))
				{
					throw _Meldung;
				}
				m_Name = value;
			}
		}

		[XmlElement(ElementName="PartnerID", IsNullable=false, Namespace="http://www.bipro.net/namespace/partner")]
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MinLaenge="1")]
		[DataMember]
		public string PartnerID
		{
			get
			{
				return m_PartnerID;
			}
			set
			{
				// Same rule as for Name, but with the BT_ST_ID check. BT_Valid requires at least
				// one character.
				if (m_PartnerID != value && value != null && !Datentypen.BT_ST_ID.IsValid(value, out var _Meldung))
				{
					throw _Meldung;
				}
				m_PartnerID = value;
			}
		}

		[XmlElement(ElementName="Anschrift", IsNullable=false, Namespace="http://www.bipro.net/namespace/partner")]
		[DataMember]
		public Basis.BT_List<BT_Partneranschrift> Anschrift
		{
			get
			{
				// Because of this lazy creation, the getter returns null only if null was assigned
				// through the setter.
				if (m_Anschrift == null)
				{
					m_Anschrift = new Basis.BT_List<BT_Partneranschrift>();
				}
				return m_Anschrift;
			}
			set
			{
				m_Anschrift = value;
			}
		}

		[XmlElement(ElementName="Kommunikationsverbindung", IsNullable=false, Namespace="http://www.bipro.net/namespace/partner")]
		[DataMember]
		public Basis.BT_List<BT_Kommunikationsverbindung> Kommunikationsverbindung
		{
			get
			{
				if (m_Kommunikationsverbindung == null)
				{
					m_Kommunikationsverbindung = new Basis.BT_List<BT_Kommunikationsverbindung>();
				}
				return m_Kommunikationsverbindung;
			}
			set
			{
				m_Kommunikationsverbindung = value;
			}
		}

		public BT_Partner()
		{
		}

		public BT_Partner(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag)
			{
				Initialize();
			}
		}

		public override void Initialize()
		{
			// Replaces Anschrift with a new list holding one address built with its own init flag,
			// which discards any earlier addresses.
			Name = "Test";
			PartnerID = "Test";
			Anschrift = new Basis.BT_List<BT_Partneranschrift>();
			Anschrift.Add(new BT_Partneranschrift(_initFlag: true));
		}

		/// <summary>
		/// Precondition: _partner must not be null, because its Name is read at once and passes
		/// through the validating setter. Addresses and connections are appended to the current
		/// lists, so a second call adds them again.
		/// </summary>
		public void Initialize(SYRIVO.Net.DM.Bipro.Partner.BT_Partner _partner)
		{
			Name = _partner.Name;
			// The salutation is mapped by enum name between the two enum types. A source value
			// whose name also exists in BT_ST_Anredeschluessel is taken over; otherwise Anrede
			// stays as it was.
			if (_partner.Anrede.HasValue && Enum.TryParse<Datentypen.BT_ST_Anredeschluessel>(_partner.Anrede.Value.ToString(), out var result))
			{
				Anrede = result;
			}
			PartnerID = _partner.PartnerID;
			if (_partner.Anschrift != null)
			{
				if (Anschrift == null)
				{
					Anschrift = new Basis.BT_List<BT_Partneranschrift>();
				}
				// Each source address is converted through BT_Partneranschrift's data-model
				// constructor.
				foreach (SYRIVO.Net.DM.Bipro.Partner.BT_Partneranschrift item in _partner.Anschrift)
				{
					Anschrift.Add(new BT_Partneranschrift(item));
				}
			}
			if (_partner.Kommunikationsverbindung != null && _partner.Kommunikationsverbindung.Count > 0)
			{
				if (Kommunikationsverbindung == null)
				{
					Kommunikationsverbindung = new Basis.BT_List<BT_Kommunikationsverbindung>();
				}
				foreach (SYRIVO.Net.DM.Bipro.Partner.BT_Kommunikationsverbindung verbindung in _partner.Kommunikationsverbindung)
				{
					// Each connection is copied through the BT_Kommunikationsverbindung
					// constructor, whose setter may throw on an invalid address.
					Kommunikationsverbindung.Add(new BT_Kommunikationsverbindung(verbindung));
				}
			}
		}
	}
}
