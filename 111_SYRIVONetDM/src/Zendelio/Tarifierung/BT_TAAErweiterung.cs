namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
	using System;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using SYRIVO.Net.DM.Basis;
	using SYRIVO.Net.DM.Bipro.Datentypen;
	using SYRIVO.Net.DM.Bipro.Tarifierung;
	using SYRIVO.Net.DM.Zendelio.Allgemein;
	using SYRIVO.Net.DM.Zendelio.Partner;
	using SYRIVO.Net.Global.Meldung;
	using SYRIVO.Net.Global.Serialisierung;

	/// <summary>
	/// Klasse: BT_TAAErweiterung
	/// Id: ZENDELIO_0007
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "TAAErweiterung", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
	public partial class BT_TAAErweiterung : BT_GeschaeftsvorgangErweiterung
	{
		#region interne Member fuer Eigenschaften
		[XmlIgnore]
		private BT_ST_Berechnungsmodus? m_Berechnungsmodus;

		[XmlIgnore]
		private BT_List<BT_TAA> m_WeitereTAAs;

		[XmlIgnore]
		private string m_SonstigeZahlungsart;

		[XmlIgnore]
		private bool? m_ScanAntrag;

		[XmlIgnore]
		private string m_GewuenschtesKompassProdukt;

		[XmlIgnore]
		private bool? m_ManuellerRisikozuschlag;

		[XmlIgnore]
		private BT_List<BT_Personengruppe> m_Personengruppen;

		[XmlIgnore]
		private BT_List<BT_Finanzierung> m_Finanzierung;

		[XmlIgnore]
		private bool? m_ErstelltVonNCC;

		#endregion interne Member fuer Eigenschaften

		#region Konstruktoren

		/// <summary>
		/// Constructor for BT_TAAErweiterung
		/// </summary>
		public BT_TAAErweiterung() : base()
		{
		}

		/// <summary>
		/// Constructor for BT_TAAErweiterung
		/// </summary>
		/// <param name="_initFlag">if true it will be initialized</param>
		public BT_TAAErweiterung(bool _initFlag) : base(_initFlag)
		{
			// Only the flagged constructor fills in sample data; the parameterless one, used when
			// deserialising, leaves all members null.
			if (_initFlag)
			{
				Initialize();
			}
		}
		#endregion Konstruktoren

		#region Eigenschaften

		/// <summary>
		/// Berechnungsmodus
		/// Mapped XML: ST_Berechnungsmodus? Berechnungsmodus
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "Berechnungsmodus", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		public BT_ST_Berechnungsmodus? Berechnungsmodus
		{
			get
			{
				return m_Berechnungsmodus;
			}
			set
			{
				m_Berechnungsmodus = value;
			}
		}

		/// <summary>
		/// Liste an weiteren nicht in einer BiPRO-Kollision zu verrechnenden TAAs
		/// Mapped XML: BT_TAA WeitereTAAs
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "WeitereTAAs", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_NichtOeffentlich]
		public BT_List<BT_TAA> WeitereTAAs
		{
			get
			{
				// Lazy creation means the getter never returns null, so an unset list serialises
				// as no elements instead of failing.
				if (m_WeitereTAAs == null)
				{
					m_WeitereTAAs = new BT_List<BT_TAA>();
				}
				return m_WeitereTAAs;
			}
			set
			{
				m_WeitereTAAs = value;
			}
		}

		/// <summary>
		/// Sonstige Zahlungsart. Falls Zahlungsweise = 12 ist dieser Wert hier einzutragen
		/// Mapped XML: string SonstigeZahlungsart
		/// Restriction MaxLaenge:30, MinLaenge:0
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "SonstigeZahlungsart", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_Valid(MaxLaenge = "30", MinLaenge = "0")]
		public string SonstigeZahlungsart
		{
			get
			{
				return m_SonstigeZahlungsart;
			}
			set
			{
				// Null and unchanged values bypass the check; any other value longer than the
				// 30-character text type allows makes the setter throw and keeps the previous
				// value.
				if (m_SonstigeZahlungsart != value && value != null)
				{
					BT_Exception _e;
					if (!BT_ST_Text030.IsValid(value, out _e))
					{
						throw _e;
					}
				}
				m_SonstigeZahlungsart = value;
			}
		}

		/// <summary>
		/// Falls der Schlüssel mit True belegt ist, ist ein Scanantrag vorhanden
		/// Mapped XML: bool? ScanAntrag
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "ScanAntrag", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		public bool? ScanAntrag
		{
			get
			{
				return m_ScanAntrag;
			}
			set
			{
				m_ScanAntrag = value;
			}
		}

		/// <summary>
		/// Gewuenschtes Kompassprodukt
		/// Mapped XML: string GewuenschtesKompassProdukt
		/// Restriction MinLaenge:1
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "GewuenschtesKompassProdukt", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_Valid(MinLaenge = "1")]
		public string GewuenschtesKompassProdukt
		{
			get
			{
				return m_GewuenschtesKompassProdukt;
			}
			set
			{
				if (m_GewuenschtesKompassProdukt != value && value != null)
				{
					BT_Exception _e;
					// Validated as an ID type, matching the minimum length of 1 in the attribute;
					// null skips the check and is stored as is.
					if (!BT_ST_ID.IsValid(value, out _e))
					{
						throw _e;
					}
				}
				m_GewuenschtesKompassProdukt = value;
			}
		}

		/// <summary>
		/// ManuellerRisikozuschlag
		/// Mapped XML: bool? ManuellerRisikozuschlag
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "ManuellerRisikozuschlag", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		public bool? ManuellerRisikozuschlag
		{
			get
			{
				return m_ManuellerRisikozuschlag;
			}
			set
			{
				m_ManuellerRisikozuschlag = value;
			}
		}

		/// <summary>
		/// Personengruppen
		/// Mapped XML: BT_Personengruppe Personengruppen
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "Personengruppen", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_NichtOeffentlich]
		public BT_List<BT_Personengruppe> Personengruppen
		{
			get
			{
				// Same lazy creation as the other lists: reading Personengruppen always yields a
				// list, even after null was assigned.
				if (m_Personengruppen == null)
				{
					m_Personengruppen = new BT_List<BT_Personengruppe>();
				}
				return m_Personengruppen;
			}
			set
			{
				m_Personengruppen = value;
			}
		}

		/// <summary>
		/// liste der Finanzierungen zum Tarif
		/// Mapped XML: BT_Finanzierung Finanzierung
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "Finanzierung", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_NichtOeffentlich]
		public BT_List<BT_Finanzierung> Finanzierung
		{
			get
			{
				// Reading Finanzierung always yields a list; a null assignment is replaced by an
				// empty list on the next get.
				if (m_Finanzierung == null)
				{
					m_Finanzierung = new BT_List<BT_Finanzierung>();
				}
				return m_Finanzierung;
			}
			set
			{
				m_Finanzierung = value;
			}
		}

		/// <summary>
		/// ErstelltVonNCC
		/// Mapped XML: bool? ErstelltVonNCC
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "ErstelltVonNCC", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		public bool? ErstelltVonNCC
		{
			get
			{
				return m_ErstelltVonNCC;
			}
			set
			{
				m_ErstelltVonNCC = value;
			}
		}

		#endregion Eigenschaften

		#region Initialize Methode
		/// <summary>
		/// Initialize
		/// </summary>
		public override void Initialize()
		{
			//Test
			this.SonstigeZahlungsart = "Test";

			//Test
			this.ScanAntrag = false;

			//Test
			this.ManuellerRisikozuschlag = false;

			//Test
			this.GewuenschtesKompassProdukt = "Test";

			//Test
			this.ErstelltVonNCC = false;

			//Test
			this.WeitereTAAs = new BT_List<BT_TAA>();
			// The list is typed as BT_TAA but filled with a BT_Tarifierung instance, so entries
			// may be any BT_TAA subtype and need a type check before casting.
			this.WeitereTAAs.Add(new BT_Tarifierung(true));

			//Test
			this.Finanzierung = new BT_List<BT_Finanzierung>();
			// Each nested sample object is built with its own init flag, so one Initialize call
			// fills the whole tree with sample values.
			this.Finanzierung.Add(new BT_Finanzierung(true));

			//Test
			this.Personengruppen = new BT_List<BT_Personengruppe>();
			this.Personengruppen.Add(new BT_Personengruppe(true));
		}
		#endregion Initialize Methode
	}
}
