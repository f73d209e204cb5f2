/*
 * Holds the BiPRO KfzHaftpflichtVersicherung as an elementary product for DataContract and
 * XmlSerializer in the kraftfahrt namespace. It covers coverage type, SF class and reason, base
 * year, claim-free years, rate, type and regional class. Rabattgrundjahr, Beitragssatz and
 * Regionalklasse are checked in their setters by BT_ST_Jahr, BT_ST_Prozent and BT_ST_Text005,
 * which throw BT_Exception before storing. SFKlasseFuerEinstufung lives in an extension object in
 * the base class's Erweiterung. A private accessor creates or converts that object on demand.
 */
namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	using System;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using SYRIVO.Net;
	using SYRIVO.Net.Global;
	using SYRIVO.Net.Global.Serialisierung;
	using SYRIVO.Net.Global.Meldung;

	/// <summary>
	/// KfzHaftpflichtVersicherung
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "KfzHaftpflichtVersicherung", Namespace="http://www.bipro.net/namespace/kraftfahrt")]
	public class BT_KfzHaftpflichtVersicherung: BT_Elementarprodukt 
	{
		/// <summary>
		/// Deckungsart
		/// </summary>
		[XmlIgnore] 
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumDeckungsartKHBasis m_Deckungsart;
		/// <summary>
		/// SFKlasse
		/// </summary>
		[XmlIgnore] 
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKHBasis m_SFKlasse;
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
		/// Dauer schadenfrei, historischer Begriff: ErfolgsJahre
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
		public BT_KfzHaftpflichtVersicherung() : base()
		{
		}

		/// <summary>
		/// With true, Initialize stores sample values after the base constructor has run; otherwise
		/// all fields keep null or their default.
		/// </summary>
		public BT_KfzHaftpflichtVersicherung(bool _initFlag) : base(_initFlag)
		{
		    if (_initFlag)
		    {
				this.Initialize();
		    }
		}

		[DataMember()]
		[XmlElement(ElementName="Deckungsart", Namespace="http://www.bipro.net/namespace/kraftfahrt", IsNullable=true)]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumDeckungsartKHBasis Deckungsart 
		{ 
			get 
			{
				return this.m_Deckungsart;
			}
			
			set 
			{
				this.m_Deckungsart = value;
			}
		}


		[DataMember()]
		[XmlElement(ElementName="SFKlasse", Namespace="http://www.bipro.net/namespace/kraftfahrt", IsNullable=true)]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKHBasis SFKlasse 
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
				// Validation runs only when the value changes and is not null, so null always
				// clears the field unchecked. A failed BT_ST_Jahr check throws and leaves the
				// previous year in place. The declared MaxWert 9999 is not read here.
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
				// Same guard with BT_ST_Prozent: setting an equal rate such as 1.99 twice
				// validates only the first time.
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
		/// IsNullable false makes XmlSerializer omit this element for null, whereas the other
		/// elements of the type are written as nil.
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
				// Null and unchanged strings bypass BT_ST_Text005; the attribute declares 0 to 5
				// characters for the value.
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
		/// Gives SFKlasseFuerEinstufung the KfzHaftpflichtVersicherungErweiterung held in
		/// Erweiterung. An empty Erweiterung gets a new extension, and another type goes through
		/// ErweiterungUmwandeln. A null result ends in a BT_Exception naming the type found.
		/// </summary>
		[XmlIgnore] 
		private SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_KfzHaftpflichtVersicherungErweiterung KfzHaftpflichtVersicherungErweiterung
		{
			get
			{
				if(this.Erweiterung == null)
				{
					// So even reading SFKlasseFuerEinstufung attaches an extension object to this
					// instance.
					this.Erweiterung = new SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_KfzHaftpflichtVersicherungErweiterung();
				}
				SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_KfzHaftpflichtVersicherungErweiterung xerw = this.Erweiterung as SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_KfzHaftpflichtVersicherungErweiterung;
				if (xerw == null)
				{
					xerw = ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_KfzHaftpflichtVersicherungErweiterung>();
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
		/// XmlIgnore because the value is serialised as part of the extension, not as an element of
		/// this type.
		/// </summary>
		[XmlIgnore]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKHBasis SFKlasseFuerEinstufung
		{ 
			get 
			{ 
				return KfzHaftpflichtVersicherungErweiterung.SFKlasseFuerEinstufung; 
			}
			set 
			{ 
				KfzHaftpflichtVersicherungErweiterung.SFKlasseFuerEinstufung = value; 
			}
		}

		/// <summary>
		/// These assignments go through the validating setters above; Deckungsart, SFKlasse,
		/// SFEinstufungsgrund and the extension value are left unset.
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
