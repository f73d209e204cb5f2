/*
 * Holds one sum-insured or benefit entry for the BiPRO tarifierung XML namespace, serialized
 * through its public properties by both the data-contract and the XML serializers. The wire fields
 * are a type, a value, a key, a unit, a currency, a payout mode, a duration and a list of
 * guaranteed increases. All other properties are XML-ignored and are read and written through an
 * extension object kept in the base class's Erweiterung slot. That extension is created or
 * converted on first access. Initialize, SetKapital and SetRente preset groups of fields, and
 * IstTagegeld classifies the entry by ArtID.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using SYRIVO.Net.DB;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;

using SYRIVO.Net.DM.Zendelio.Tarifierung;

using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	/// <summary>
	/// Only the public properties below are mapped to XML elements, because every backing field is
	/// marked XmlIgnore. The XmlType name and namespace set the element type name that appears on
	/// the wire, so renaming the class does not change the serialized form.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
	[Serializable]
	[DataContractAttribute()]
	[XmlTypeAttribute(TypeName = "VersicherungssummeOderLeistung", Namespace = "http://www.bipro.net/namespace/tarifierung")]
	public class BT_VersicherungssummeOderLeistung : BT_Objekt
	{
		/// <summary>
		/// Backing fields default to null or the type default, and nothing is set until a property
		/// setter, Initialize or one of the Set methods runs.
		/// </summary>
		[XmlIgnoreAttribute()]
		private BT_EnumVersicherungssummeOderLeistungBasis m_ArtID;
		[XmlIgnoreAttribute()]
		private decimal? m_Wert;
		[XmlIgnoreAttribute()]
		private BT_EnumLeistungSchluesselBasis m_Wertschluessel;
		[XmlIgnoreAttribute()]
		private BT_ST_Werteinheit? m_Werteinheit;
		[XmlIgnoreAttribute()]
		private BT_ST_Waehrungsschluessel? m_Waehrung;
		[XmlIgnoreAttribute()]
		private BT_ST_Zahlungsweise? m_Auszahlungsweise;
		[XmlIgnoreAttribute()]
		private BT_Dauer m_Dauer;
		/// <summary>
		/// Stays null until the GarantierteErhoehung getter or Initialize assigns a list.
		/// </summary>
		[XmlIgnoreAttribute()]
		private BT_List<BT_Dynamik> m_GarantierteErhoehung;

		#region Construction and Initializing methods

		/// <summary>
		/// Leaves every field at its default. This parameterless form is what deserialization can
		/// use to create the object.
		/// </summary>
		public BT_VersicherungssummeOderLeistung()
		: base()
		{
		}

		/// <summary>
		/// The flag is passed to the base constructor and also decides whether Initialize runs.
		/// Initialize therefore runs after the base constructor has finished.
		/// </summary>
		public BT_VersicherungssummeOderLeistung(bool _initFlag)
		: base(_initFlag)
		{
			if(_initFlag)
				this.Initialize();
		}

		#endregion // Construction and Initializing methods

		/// <summary>
		/// Plain pass-through property. IsNullable = true makes the XML serializer write a null
		/// value as a nil element rather than leaving the element out.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "value")]
		[DataMemberAttribute(), XmlElementAttribute(ElementName = "ArtID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
		public BT_EnumVersicherungssummeOderLeistungBasis ArtID
		{
			set
			{
				this.m_ArtID = value;
			}
			get
			{
				return this.m_ArtID;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "value")]
		[DataMemberAttribute(), XmlElementAttribute(ElementName = "Wert", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
		public decimal? Wert
		{
			set
			{
				this.m_Wert = value;
			}
			get
			{
				return this.m_Wert;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "value")]
		[DataMemberAttribute(), XmlElementAttribute(ElementName = "Wertschluessel", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
		public BT_EnumLeistungSchluesselBasis Wertschluessel
		{
			set
			{
				this.m_Wertschluessel = value;
			}
			get
			{
				return this.m_Wertschluessel;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "value")]
		[DataMemberAttribute(), XmlElementAttribute(ElementName = "Werteinheit", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
		public BT_ST_Werteinheit? Werteinheit
		{
			set
			{
				this.m_Werteinheit = value;
			}
			get
			{
				return this.m_Werteinheit;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "value")]
		[DataMemberAttribute(), XmlElementAttribute(ElementName = "Waehrung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
		public BT_ST_Waehrungsschluessel? Waehrung
		{
			set
			{
				this.m_Waehrung = value;
			}
			get
			{
				return this.m_Waehrung;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "value")]
		[DataMemberAttribute(), XmlElementAttribute(ElementName = "Auszahlungsweise", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
		public BT_ST_Zahlungsweise? Auszahlungsweise
		{
			set
			{
				this.m_Auszahlungsweise = value;
			}
			get
			{
				return this.m_Auszahlungsweise;
			}
		}

		/// <summary>
		/// IsNullable = false means a null Dauer is left out of the XML. The getter has no lazy
		/// creation, so Dauer can be null until Initialize or a caller sets it.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "value")]
		[DataMemberAttribute(), XmlElementAttribute(ElementName = "Dauer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
		public BT_Dauer Dauer
		{
			set
			{
				this.m_Dauer = value;
			}
			get
			{
				return this.m_Dauer;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "value")]
		[DataMemberAttribute(), XmlElementAttribute(ElementName = "GarantierteErhoehung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
		public BT_List<BT_Dynamik> GarantierteErhoehung
		{
			set
			{
				this.m_GarantierteErhoehung = value;
			}
			get
			{
				// Reading never returns null. The first read stores a new empty list in the field,
				// so callers can Add to it directly. Assigning null through the setter is undone
				// by the next read.
				if(this.m_GarantierteErhoehung == null)
				{
					this.m_GarantierteErhoehung = new BT_List<BT_Dynamik>();
				}
				return this.m_GarantierteErhoehung;
			}
		}


		#region Erweiterungen

		/// <summary>
		/// Every extension property goes through this accessor, so even a plain get creates the
		/// extension when none exists. If the slot holds an object of another type,
		/// ErweiterungUmwandeln is asked to produce one of the expected type. If that also yields
		/// null, a BT_Exception of kind Fehler is thrown naming the actual type.
		/// </summary>
		[XmlIgnoreAttribute()]
		private BT_VersicherungssummeOderLeistungErweiterung VersicherungssummeOderLeistungErweiterung
		{
			get
			{
				if(this.Erweiterung == null)
				{
					this.Erweiterung = new BT_VersicherungssummeOderLeistungErweiterung();
				}
				var erweiterung = this.Erweiterung as BT_VersicherungssummeOderLeistungErweiterung;
				if(erweiterung == null)
				{
					// Reached only when the stored extension is not of this type. The converted
					// result is returned; this accessor does not assign it back to Erweiterung.
					erweiterung = ErweiterungUmwandeln<BT_VersicherungssummeOderLeistungErweiterung>();
				}
				if(erweiterung == null)
				{
					BT_MeldungsFactory meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
					// By this point Erweiterung cannot be null, because the first branch filled
					// it, so GetType is not called on null here.
					string hinweisText = String.Format(Properties.Resources.FalscheErweiterung, this.Erweiterung.GetType().Name);
					throw new BT_Exception(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, hinweisText));
				}
				return erweiterung;
			}
		}

		/// <summary>
		/// MinWert "0" is declared only as BT_Valid metadata. Neither accessor checks it, and the
		/// value is stored as given in the extension.
		/// </summary>
		[XmlIgnoreAttribute()]
		[BT_Valid(MinWert = "0")]
		public Decimal? SummenFaktor
		{
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VersicherungssummeOderLeistungErweiterung.SummenFaktor = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VersicherungssummeOderLeistungErweiterung.SummenFaktor; }
		}

		/// <summary>
		/// The pattern expects text shaped like 2024-01-31. This string property and the _DateTime
		/// and _Datum properties below each forward to the member of the same name on the
		/// extension.
		/// </summary>
		[XmlIgnoreAttribute()]
		[BT_Valid(Pattern = @"\d{4}\-[0-1][0-9]-[0-3][0-9]")]
		public System.String Anpassungsdatum
		{
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VersicherungssummeOderLeistungErweiterung.Anpassungsdatum = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VersicherungssummeOderLeistungErweiterung.Anpassungsdatum; }
		}

		[XmlIgnoreAttribute()]
		public DateTime? Anpassungsdatum_DateTime
		{
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VersicherungssummeOderLeistungErweiterung.Anpassungsdatum_DateTime = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VersicherungssummeOderLeistungErweiterung.Anpassungsdatum_DateTime; }
		}

		[XmlIgnoreAttribute()]
		public string Anpassungsdatum_Datum
		{
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VersicherungssummeOderLeistungErweiterung.Anpassungsdatum_Datum = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VersicherungssummeOderLeistungErweiterung.Anpassungsdatum_Datum; }
		}

		/// <summary>
		/// FreiBetrag and the properties after it only forward to the extension. They have no
		/// checks or defaults of their own in this class.
		/// </summary>
		[XmlIgnoreAttribute()]
		public Decimal? FreiBetrag
		{
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VersicherungssummeOderLeistungErweiterung.FreiBetrag = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VersicherungssummeOderLeistungErweiterung.FreiBetrag; }
		}

		[XmlIgnoreAttribute()]
		public BT_ST_BestattungVorsorgeVariante? BestattungVorsorgeVariante
		{
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VersicherungssummeOderLeistungErweiterung.BestattungVorsorgeVariante = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VersicherungssummeOderLeistungErweiterung.BestattungVorsorgeVariante; }
		}

		[XmlIgnoreAttribute()]
		public Boolean? DynamikAusVoreinstellungen
		{
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VersicherungssummeOderLeistungErweiterung.DynamikAusVoreinstellungen = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VersicherungssummeOderLeistungErweiterung.DynamikAusVoreinstellungen; }
		}

		/// <summary>
		/// MinLaenge "1" is BT_Valid metadata for ObjektID; nothing in this accessor enforces it.
		/// </summary>
		[XmlIgnoreAttribute()]
		[BT_Valid(MinLaenge = "1")]
		public String ObjektID
		{
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VersicherungssummeOderLeistungErweiterung.ObjektID = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VersicherungssummeOderLeistungErweiterung.ObjektID; }
		}

		/// <summary>
		/// Höchster mögliche Wert - Grenze
		/// </summary>
		[XmlIgnoreAttribute()]
		public Decimal? MaxWert
		{
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VersicherungssummeOderLeistungErweiterung.MaxWert = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VersicherungssummeOderLeistungErweiterung.MaxWert; }
		}

		[XmlIgnoreAttribute()]
		public Decimal? MaxWertDynamik
		{
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VersicherungssummeOderLeistungErweiterung.MaxWertDynamik = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VersicherungssummeOderLeistungErweiterung.MaxWertDynamik; }
		}

		#endregion // Erweiterungen

		#region BT_Objekt Members

		/// <summary>
		/// Setzt das Object auf Initialwerte.
		///</summary>
		public override void Initialize()
		{
			// Sets Wert, the guaranteed-increase list and Dauer. ArtID, Wertschluessel,
			// Werteinheit, Waehrung, Auszahlungsweise and all extension values keep whatever they
			// held.
			this.Wert = 1.99M;
			// Assigning a new list replaces any entries already present rather than appending to
			// them. After this step the list holds exactly the one element added next.
			this.GarantierteErhoehung = new BT_List<BT_Dynamik>();
			this.GarantierteErhoehung.Add(new BT_Dynamik(true));
			Dauer = new BT_Dauer(true);
		}

		#endregion

		/// <summary>
		/// Overwrites the value, sets the currency to euro, sets the unit to that currency and sets
		/// the payout to one-off. ArtID and Wertschluessel are not touched. For example,
		/// SetKapital(50000m) results in Wert 50000, Euro_EUR, WaehrungGemWaehrungsschluessel_20
		/// and Einmalig_6.
		/// </summary>
		public void SetKapital(decimal _kapital)
		{
			this.Wert = _kapital;
			this.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
			this.Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
			this.Auszahlungsweise = BT_ST_Zahlungsweise.Einmalig_6;
		}

		/// <summary>
		/// Same as SetKapital except that the payout mode is set to monthly. For example,
		/// SetRente(1200m) results in Wert 1200 with Monatlich_8.
		/// </summary>
		public void SetRente(decimal _rente)
		{
			this.Wert = _rente;
			this.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
			this.Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
			this.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
		}

	    /// <summary>
	    /// Returns true only when ArtID equals one of the three listed values, and false for every
	    /// other ArtID.
	    /// </summary>
	    public bool IstTagegeld()
	    {
	        return ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld ||
	               ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld ||
	               ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Krankenhaustagegeld;
	    }
	}
}
