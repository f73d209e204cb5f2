namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
	using System;
	using System.Linq;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using SYRIVO.Net.DM.Basis;
	using SYRIVO.Net.DM.Bipro.Allgemein;
	using SYRIVO.Net.Global;
	using SYRIVO.Net.Global.Serialisierung;
	using SYRIVO.Net.Global.Meldung;
	using SYRIVO.Net.DM.Bipro.Datentypen;

	/// <summary>
	/// Klasse: BT_Empfehlung
	/// Id: ZENDELIO_0021
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "Empfehlung", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
	public partial class BT_Empfehlung : BT_Objekt
	{
		#region interne Member fuer Eigenschaften
		[XmlIgnore]
		private string m_Beschreibung;

		[XmlIgnore]
		private BT_List<BT_Grund> m_Grund;

		[XmlIgnore]
		private BT_EmpfehlungFuer m_EmpfehlungFuer;

		#endregion interne Member fuer Eigenschaften

		#region Methoden fuer referenzierte Knoten

		/// <summary>
		/// Retrieves the BT_GrundPro for a given BT_ST_GrundPro
		/// </summary>
		/// <param name="_grundPro">BT_ST_GrundPro to look for</param>
		/// <returns>BT_GrundPro for the given BT_ST_GrundPro</returns>
		public BT_Grund GetGrundProAusEmpfehlung(BT_ST_GrundPro _grundPro)
		{
			// Returns the first reason that is a BT_GrundPro with the given ArtID; reasons of
			// other subtypes never match. Yields null when no entry matches or the list is empty.
			return this.Grund.FirstOrDefault(
			_grund =>
			{
				// The list holds mixed BT_Grund subtypes, so the type test must come before the
				// cast; without it the "as" cast would give null and reading ArtID would throw.
				if (_grund is BT_GrundPro)
				{
					return (_grund as BT_GrundPro).ArtID == _grundPro;
				}
				else
				{
					return false;
				}
			});
		}

		/// <summary>
		/// Retrieves the BT_GrundContra for a given BT_ST_GrundContra
		/// </summary>
		/// <param name="_grundContra">BT_ST_GrundContra to look for</param>
		/// <returns>BT_GrundContra for the given BT_ST_GrundContra</returns>
		public BT_Grund GetGrundContraAusEmpfehlung(BT_ST_GrundContra _grundContra)
		{
			// Same lookup as for Pro reasons, restricted to BT_GrundContra entries; null when
			// nothing matches.
			return this.Grund.FirstOrDefault(
			_grund =>
			{
				if (_grund is BT_GrundContra)
				{
					return (_grund as BT_GrundContra).ArtID == _grundContra;
				}
				else
				{
					return false;
				}
			});
		}

		/// <summary>
		/// Retrieves the BT_Erlaeuterung for a given BT_ST_Erlaeuterung
		/// </summary>
		/// <param name="_erlaeuterung">BT_ST_Erlaeuterung to look for</param>
		/// <returns>BT_Erlaeuterung for the given BT_ST_Erlaeuterung</returns>
		public BT_Grund GetErlaeuterungAusEmpfehlung(BT_ST_Erlaeuterung _erlaeuterung)
		{
			// Explanations live in the same Grund list as the reasons, so this filters by
			// BT_Erlaeuterung before comparing ArtID; null when nothing matches.
			return this.Grund.FirstOrDefault(
			grund =>
			{
				if (grund is BT_Erlaeuterung)
				{
					return (grund as BT_Erlaeuterung).ArtID == _erlaeuterung;
				}
				else
				{
					return false;
				}
			});
		}

		/// <summary>
		/// Retrieves the BT_GrundBav for a given BT_ST_GrundBav
		/// </summary>
		/// <param name="_grundBav">BT_ST_GrundBav to look for</param>
		/// <returns>BT_GrundBav for the given BT_ST_GrundBav</returns>
		public BT_Grund GetGrundBavAusEmpfehlung(BT_ST_GrundBav _grundBav)
		{
			// Same lookup restricted to BT_GrundBav entries; null when nothing matches.
			return this.Grund.FirstOrDefault(
			grund =>
			{
				if (grund is BT_GrundBav)
				{
					return (grund as BT_GrundBav).ArtID == _grundBav;
				}
				else
				{
					return false;
				}
			});
		}

		#endregion Methoden fuer referenzierte Knoten

		#region Konstruktoren

		/// <summary>
		/// Constructor for BT_Empfehlung
		/// </summary>
		public BT_Empfehlung() : base()
		{
		}

		/// <summary>
		/// Constructor for BT_Empfehlung
		/// </summary>
		/// <param name="_initFlag">if true it will be initialized</param>
		public BT_Empfehlung(bool _initFlag) : base(_initFlag)
		{
			// The parameterless constructor leaves every member unset; only this path fills in the
			// sample values.
			if (_initFlag)
			{
				Initialize();
			}
		}
		#endregion Konstruktoren

		#region Eigenschaften

		/// <summary>
		/// Beschreibung
		/// Mapped XML: string Beschreibung
		/// Restriction MaxLaenge:100, MinLaenge:0
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "Beschreibung", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_Valid(MaxLaenge = "100", MinLaenge = "0")]
		public string Beschreibung
		{
			get
			{
				return m_Beschreibung;
			}
			set
			{
				// Null and unchanged values skip validation, so null can always be assigned to
				// clear the text. Any other value must pass the 100-character text check or the
				// setter throws and keeps the old value.
				if (m_Beschreibung != value && value != null)
				{
					BT_Exception _e;
					if (!BT_ST_Text100.IsValid(value, out _e))
					{
						throw _e;
					}
				}
				m_Beschreibung = value;
			}
		}

		/// <summary>
		/// String fuer Grund
		/// Mapped XML: BT_Grund Grund
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "Grund", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_NichtOeffentlich]
		public BT_List<BT_Grund> Grund
		{
			get
			{
				// Lazily created so callers and the lookup methods can add to or search the list
				// without a null check; a getter call therefore never returns null.
				if (m_Grund == null)
				{
					m_Grund = new BT_List<BT_Grund>();
				}
				return m_Grund;
			}
			set
			{
				// Assigning null is allowed here, but the next get replaces it with a new empty
				// list.
				m_Grund = value;
			}
		}

		/// <summary>
		/// ZENDELIO-Wrapper-Element fuer Empfehlung
		/// Mapped XML: BT_EmpfehlungFuer  EmpfehlungFuer
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "EmpfehlungFuer", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_NichtOeffentlich]
		public BT_EmpfehlungFuer EmpfehlungFuer
		{
			get
			{
				return m_EmpfehlungFuer;
			}
			set
			{
				m_EmpfehlungFuer = value;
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
			this.Beschreibung = "Test";

			//Test
			this.EmpfehlungFuer = new BT_EmpfehlungFuer(true);

			//Test
			this.Grund = new BT_List<BT_Grund>();
			// Adds a plain BT_Grund, which none of the typed lookup methods above will ever find.
			this.Grund.Add(new BT_Grund(true));
		}
		#endregion Initialize Methode
	}
}
