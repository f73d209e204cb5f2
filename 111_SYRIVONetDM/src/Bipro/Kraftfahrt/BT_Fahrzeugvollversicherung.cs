/*
 * Holds the BiPRO Fahrzeugvollversicherung as an elementary product that DataContract and
 * XmlSerializer can both write into the kraftfahrt namespace. Each value lives in a private field
 * behind a property. The setters for Rabattgrundjahr, Beitragssatz and Regionalklasse check a new
 * value through the matching BT_ST type and throw its BT_Exception before anything is stored.
 * DeckungsartKV is not kept in a field of this class. It lives in an extension object held in the
 * base class's Erweiterung, which a private accessor creates or converts on demand. Constructing
 * with true fills sample values through Initialize.
 */
namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	using System;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using SYRIVO.Net.Global;
	using SYRIVO.Net.Global.Serialisierung;
	using SYRIVO.Net.Global.Meldung;

	/// <summary>
	/// Fahrzeugvollversicherung
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "Fahrzeugvollversicherung", Namespace="http://www.bipro.net/namespace/kraftfahrt")]
	public class BT_Fahrzeugvollversicherung: BT_Elementarprodukt 
	{
		/// <summary>
		/// SelbstbeteiligungKFV
		/// </summary>
		[XmlIgnore] 
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSelbstbeteiligungKfzBasis m_SelbstbeteiligungKFV;
		/// <summary>
		/// SelbstbeteiligungKFT
		/// </summary>
		[XmlIgnore] 
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSelbstbeteiligungKfzBasis m_SelbstbeteiligungKFT;
		/// <summary>
		/// Schadenfreiheitsklassekennzeichen für die KFV
		/// </summary>
		[XmlIgnore] 
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKFVBasis m_SFKlasse;
		/// <summary>
		/// SF-Einstufungsgrund
		/// </summary>
		[XmlIgnore] 
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFEinstufungsgrundBasis m_SFEinstufungsgrund;
		/// <summary>
		/// Rabattgrundjahr
		/// </summary>
		[XmlIgnore] 
		private System.Int32? m_Rabattgrundjahr;
		/// <summary>
		/// Dauer_schadenfrei in Jahren, historischer Begriff: ErfolgsJahre
		/// </summary>
		[XmlIgnore] 
		private System.Int32? m_SchadenfreieJahre;
		/// <summary>
		/// Beitragssatz
		/// </summary>
		[XmlIgnore] 
		private System.Decimal? m_Beitragssatz;
		/// <summary>
		/// Typklasse
		/// </summary>
		[XmlIgnore] 
		private System.Int32? m_Typklasse;
		/// <summary>
		/// Regionalklasse
		/// </summary>
		[XmlIgnore] 
		private String m_Regionalklasse;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public BT_Fahrzeugvollversicherung() : base()
		{
		}

		/// <summary>
		/// The flag goes to the base constructor first. Only when it is true does Initialize then
		/// write sample values; the parameterless constructor leaves every field at null or its
		/// default.
		/// </summary>
		public BT_Fahrzeugvollversicherung(bool _initFlag) : base(_initFlag)
		{
		    if (_initFlag)
		    {
				this.Initialize();
		    }
		}

		[DataMember()]
		[XmlElement(ElementName="SelbstbeteiligungKFV", Namespace="http://www.bipro.net/namespace/kraftfahrt", IsNullable=true)]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSelbstbeteiligungKfzBasis SelbstbeteiligungKFV 
		{ 
			get 
			{
				return this.m_SelbstbeteiligungKFV;
			}
			
			set 
			{
				this.m_SelbstbeteiligungKFV = value;
			}
		}


		[DataMember()]
		[XmlElement(ElementName="SelbstbeteiligungKFT", Namespace="http://www.bipro.net/namespace/kraftfahrt", IsNullable=true)]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSelbstbeteiligungKfzBasis SelbstbeteiligungKFT 
		{ 
			get 
			{
				return this.m_SelbstbeteiligungKFT;
			}
			
			set 
			{
				this.m_SelbstbeteiligungKFT = value;
			}
		}


		[DataMember()]
		[XmlElement(ElementName="SFKlasse", Namespace="http://www.bipro.net/namespace/kraftfahrt", IsNullable=true)]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKFVBasis SFKlasse 
		{ 
			get 
			{
				return this.m_SFKlasse;
			}
			
			set 
			{
				this.m_SFKlasse = value;
			}
		}


		[DataMember()]
		[XmlElement(ElementName="SFEinstufungsgrund", Namespace="http://www.bipro.net/namespace/kraftfahrt", IsNullable=true)]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFEinstufungsgrundBasis SFEinstufungsgrund 
		{ 
			get 
			{
				return this.m_SFEinstufungsgrund;
			}
			
			set 
			{
				this.m_SFEinstufungsgrund = value;
			}
		}


		[DataMember()]
		[XmlElement(ElementName="Rabattgrundjahr", Namespace="http://www.bipro.net/namespace/kraftfahrt", IsNullable=true)]
		[BT_ValidAttribute(MaxWert = "9999")]
		public System.Int32? Rabattgrundjahr 
		{ 
			get 
			{
				return this.m_Rabattgrundjahr;
			}
			
			set 
			{
				// The lifted comparison on Int32? skips validation when the new value equals the
				// stored one, and null is stored without a check, so assigning null always clears
				// the field. For example, setting 2015 twice calls BT_ST_Jahr.IsValid only the
				// first time. A failed check throws before the assignment and keeps the old year.
				// The MaxWert 9999 on the attribute is not read here.
				if (this.m_Rabattgrundjahr != value)
				{
					if (value != null)
					{
						BT_Exception xbtex;
						if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Jahr.IsValid(value, out xbtex))
						{
							throw xbtex;
						}							
					}
				}
				this.m_Rabattgrundjahr = value;
			}
		}


		[DataMember()]
		[XmlElement(ElementName="SchadenfreieJahre", Namespace="http://www.bipro.net/namespace/kraftfahrt", IsNullable=true)]
		public System.Int32? SchadenfreieJahre 
		{ 
			get 
			{
				return this.m_SchadenfreieJahre;
			}
			
			set 
			{
				this.m_SchadenfreieJahre = value;
			}
		}


		[DataMember()]
		[XmlElement(ElementName="Beitragssatz", Namespace="http://www.bipro.net/namespace/kraftfahrt", IsNullable=true)]
		[BT_ValidAttribute(MinWert = "0")]
		public System.Decimal? Beitragssatz 
		{ 
			get 
			{
				return this.m_Beitragssatz;
			}
			
			set 
			{
				// Same guard as Rabattgrundjahr, checked by BT_ST_Prozent; re-setting 1.99
				// validates once, and the declared MinWert 0 is not read by this setter.
				if (this.m_Beitragssatz != value)
				{
					if (value != null)
					{
						BT_Exception xbtex;
						if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Prozent.IsValid(value, out xbtex))
						{
							throw xbtex;
						}							
					}
				}
				this.m_Beitragssatz = value;
			}
		}


		[DataMember()]
		[XmlElement(ElementName="Typklasse", Namespace="http://www.bipro.net/namespace/kraftfahrt", IsNullable=true)]
		public System.Int32? Typklasse 
		{ 
			get 
			{
				return this.m_Typklasse;
			}
			
			set 
			{
				this.m_Typklasse = value;
			}
		}


		/// <summary>
		/// Unlike the other elements this one has IsNullable false, so XmlSerializer leaves it out
		/// when null instead of writing it as nil.
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="Regionalklasse", Namespace="http://www.bipro.net/namespace/kraftfahrt", IsNullable=false)]
		[BT_ValidAttribute(MinLaenge = "0",MaxLaenge = "5")]
		public System.String Regionalklasse 
		{ 
			get 
			{
				return this.m_Regionalklasse;
			}
			
			set 
			{
				// Null or an unchanged string is stored unchecked; any other text must pass
				// BT_ST_Text005.IsValid, while the attribute declares 0 to 5 characters.
				if ((this.m_Regionalklasse != value) &&
                    (value != null))
				{
					BT_Exception xbtex;
					if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text005.IsValid(value, out xbtex))
					{
						throw xbtex;
					}							
				}
				this.m_Regionalklasse = value;
			}
		}


		/// <summary>
		/// Gives DeckungsartKV a typed view of the base class's Erweiterung. A missing extension is
		/// created, and one of another type is passed to ErweiterungUmwandeln. If that yields null,
		/// a BT_Exception naming the type found is thrown.
		/// </summary>
		[XmlIgnore] 
		private SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_FahrzeugvollversicherungErweiterung FahrzeugvollversicherungErweiterung
		{
			get
			{
				if(this.Erweiterung == null)
				{
					// Even a plain read of DeckungsartKV therefore attaches a new extension object
					// to this instance.
					this.Erweiterung = new SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_FahrzeugvollversicherungErweiterung();
				}
				SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_FahrzeugvollversicherungErweiterung xerw = this.Erweiterung as SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_FahrzeugvollversicherungErweiterung;
				if (xerw == null)
				{
					xerw = ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_FahrzeugvollversicherungErweiterung>();
				}
				if (xerw == null)
				{
					throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, 
						string.Format(Properties.Resources.FalscheErweiterung, this.Erweiterung.GetType().Name)));
				}
				return xerw;
			}
		}


		/// <summary>
		/// XmlIgnore because the value travels inside the extension object, not as an element of
		/// this type.
		/// </summary>
		[XmlIgnore]
		public SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_ST_DeckungsartKV? DeckungsartKV
		{ 
			get 
			{ 
				return FahrzeugvollversicherungErweiterung.DeckungsartKV; 
			}
			set 
			{ 
				FahrzeugvollversicherungErweiterung.DeckungsartKV = value; 
			}
		}

		/// <summary>
		/// These sample values pass through the validating setters, so they are checked like any
		/// other input; the Selbstbeteiligung, SFKlasse, SFEinstufungsgrund and DeckungsartKV
		/// values are not set.
		/// </summary>
		public override void Initialize ()
		{
			this.Rabattgrundjahr = 1;
			this.SchadenfreieJahre = 1;
			this.Beitragssatz = (Decimal?) 1.99;
			this.Typklasse = 1;
			this.Regionalklasse = "Test";
		}
	}
}
