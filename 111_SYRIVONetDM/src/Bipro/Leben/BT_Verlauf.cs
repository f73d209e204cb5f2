/*
 * Describes a series of dated amounts (BT_VerlaufsEintrag entries) together with a key for the
 * kind of series, an optional scenario, an optional currency, a benefit key and a free
 * description, for exchange as XML and as a data contract. Each exchanged value sits in a private
 * field behind a public property that carries its XML element name, and only the description
 * setter validates its input. Gesamtverzinsung and Wertsteigerung are not stored on this object
 * but in the extension object held in the inherited Erweiterung. A private accessor reaches that
 * extension, creating or converting it on demand. Initialize fills the object with sample values,
 * including one sample entry.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	/// <summary>
	/// BT_Verlauf
	/// </summary>
	[System.Serializable()]
	[DataContract()]
	[XmlType(TypeName = "Verlauf", Namespace = "http://www.bipro.net/namespace/leben")]
	public class BT_Verlauf : BT_Objekt
    {

		#region Felder
		[XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumLeistungsArtVerlaufEintragBasis m_ArtID;

		[XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario? m_UeberschussSatzTyp;

		[XmlIgnore()]
		private string m_SzenarioBeschreibung;

		[XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Waehrungsschluessel? m_Waehrung;

		[XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumLeistungSchluesselBasis m_Leistungsfalltyp;

		[XmlIgnore()]
		private SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag> m_Verlaufseintrag;
		#endregion Felder


		#region Konstruktoren

		/// <summary>
		/// .Net Framework Konformität.
		/// </summary>
		public BT_Verlauf()
			: base()
		{

		}

		/// <param name='_initFlag'>
		/// true: Das Business Objekt wird mit initialwerten belegt.
		/// Sonst: Keine Initialisierung.
		/// </param>
		public BT_Verlauf(bool _initFlag)
			: base(_initFlag)
		{

			// Initialize runs only on request, so the parameterless constructor that XmlSerializer
			// needs leaves every field at its default and the entry list unallocated.
			if (_initFlag)
			{
				this.Initialize();
			}
		}
		#endregion Konstruktoren

		#region Eigenschaften
		/// <summary>
		///Siehe XML-Schema unter: T_Verlauf/ArtID
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "ArtID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_Comment(Item = "Enum", Content = "ArtID (Schlüsselwert des Eintrags)")]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumLeistungsArtVerlaufEintragBasis ArtID
        {
			get
			{
				return m_ArtID;
			}
			set
			{
				m_ArtID = value;
			}
		}

		/// <summary>
		///Siehe XML-Schema unter: T_Verlauf/UeberschussSatzTyp
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "UeberschussSatzTyp", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario? UeberschussSatzTyp
        {
			get
			{
				return m_UeberschussSatzTyp;
			}
			set
			{
				m_UeberschussSatzTyp = value;
			}
		}

		/// <summary>
		///Siehe XML-Schema unter: T_Verlauf/SzenarioBeschreibung
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "SzenarioBeschreibung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxLaenge="80", MinLaenge="0")]
		public string SzenarioBeschreibung
        {
			get
			{
				return m_SzenarioBeschreibung;
			}
			set
			{
				// Validation runs only when the value changes and is not null, so assigning the
				// current text again or clearing it with null never throws; for a rejected text
				// BT_ST_Text080.IsValid supplies the exception, which is thrown before assignment,
				// so the old description stays.
				if(m_SzenarioBeschreibung != value && value != null)
				{
					SYRIVO.Net.Global.Meldung.BT_Exception tmpException;
					if(!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text080.IsValid(value, out tmpException))
					{
						throw tmpException;
					}
				}
				m_SzenarioBeschreibung = value;
			}
		}

		/// <summary>
		///Siehe XML-Schema unter: T_Verlauf/Waehrung
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "Waehrung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Waehrungsschluessel? Waehrung
        {
			get
			{
				return m_Waehrung;
			}
			set
			{
				m_Waehrung = value;
			}
		}

		/// <summary>
		///Siehe XML-Schema unter: T_Verlauf/Leistungsfalltyp
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "Leistungsfalltyp", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumLeistungSchluesselBasis Leistungsfalltyp
        {
			get
			{
				return m_Leistungsfalltyp;
			}
			set
			{
				m_Leistungsfalltyp = value;
			}
		}

		/// <summary>
		///Siehe XML-Schema unter: T_Verlauf/Verlaufseintrag
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "Verlaufseintrag", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
		public SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag> Verlaufseintrag
        {
			get
			{
				// The list is allocated on first read, so the getter never returns null, even
				// after the setter was given null, and callers can Add entries without a check.
				if(m_Verlaufseintrag == null)
				{
					m_Verlaufseintrag = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag>();
				}
				return m_Verlaufseintrag;
			}
			set
			{
				m_Verlaufseintrag = value;
			}
		}
		#endregion Eigenschaften

		#region Methoden
		#region ZENDELIO-spezifische BO-Felder

		/// <summary>
		///Hilfsproperty für die ZENDELIO-spezifische Erweiterung des BO
		/// </summary>
		[XmlIgnore()]
		private SYRIVO.Net.DM.Zendelio.Leben.BT_VerlaufErweiterung VerlaufErweiterung
		{
			get
			{
				// Creates an empty extension of the expected type on first use, so even reading
				// Gesamtverzinsung or Wertsteigerung allocates one.
				if (this.Erweiterung == null)
					this.Erweiterung = new SYRIVO.Net.DM.Zendelio.Leben.BT_VerlaufErweiterung();

				var tmpErweiterung = this.Erweiterung as SYRIVO.Net.DM.Zendelio.Leben.BT_VerlaufErweiterung;

				// Erweiterung may hold another type; ErweiterungUmwandeln is then asked for an
				// instance of the expected type.
				if (tmpErweiterung == null)
				{
					tmpErweiterung = ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Leben.BT_VerlaufErweiterung>();
				}

				// If no usable instance comes back, the get or set of the calling property fails
				// with a BT_Exception whose message, built from the FalscheErweiterung resource,
				// names the actual type of Erweiterung.
				if (tmpErweiterung == null)
				{
					var meldung = SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance;
					var text = string.Format(SYRIVO.Net.DM.Properties.Resources.FalscheErweiterung, this.Erweiterung.GetType().Name);
					throw new SYRIVO.Net.Global.Meldung.BT_Exception(meldung.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, text));
				}

				return tmpErweiterung;
			}
		}
		#endregion ZENDELIO-spezifische BO-Felder

		#region ZENDELIO-spezifische Felder

		/// <summary>
		///Siehe XML-Schema unter: T_Verlauf/Gesamtverzinsung
		/// <para>Verzinsung über gesamten Zeitraum in %</para>
		/// </summary>
		[XmlIgnore()]
		public decimal? Gesamtverzinsung
		{
			// Marked XmlIgnore and without DataMember, this value and Wertsteigerung are carried
			// only by the extension object, never as elements of this type.
			get
			{
				return VerlaufErweiterung.Gesamtverzinsung;
			}
			set
			{
				VerlaufErweiterung.Gesamtverzinsung = value;
			}
		}

		/// <summary>
		///Siehe XML-Schema unter: T_Verlauf/Wertsteigerung
		/// <para>Wertsteigerung bezogen auf gesamten Zeitraum in %</para>
		/// </summary>
		[XmlIgnore()]
		public decimal? Wertsteigerung
		{
			get
			{
				return VerlaufErweiterung.Wertsteigerung;
			}
			set
			{
				VerlaufErweiterung.Wertsteigerung = value;
			}
		}
		#endregion ZENDELIO-spezifische Felder

		public override void Initialize()
		{
			// Set through the property, so the sample text passes the same validation as any other
			// input.
			this.SzenarioBeschreibung = "Test";
			// Replaces any existing list instead of appending, so afterwards there is exactly one
			// entry; it is built with the init flag and so carries its own sample values (date
			// 2000-01-01, Art "Test", Betrag 1.99).
			this.Verlaufseintrag = new BT_List<BT_VerlaufsEintrag>();
			this.Verlaufseintrag.Add(new BT_VerlaufsEintrag(true));
		}
		#endregion Methoden
    }
}
