/*
 * Models an insurance component in the leben namespace, read and written as the XML element
 * ArbeitskraftAbsicherung and as a data contract on top of BT_Elementarprodukt. Serialized
 * elements keep their values in private backing fields. A second group of properties is left out
 * of the XML here and sends every read and write to an extension object held in the inherited
 * Erweiterung, which is created or converted on first access. Initialize fills defaults when the
 * flag constructor asks for it, two helpers turn plain numbers into BT_Dauer values, and the
 * remaining methods classify the component from Art, Auspraegung, Staffel, the durations and the
 * inherited members.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Properties;
namespace SYRIVO.Net.DM.Bipro.Leben
{
	[Serializable()]
	[DataContract()]
	[XmlType(TypeName = "ArbeitskraftAbsicherung", Namespace = "http://www.bipro.net/namespace/leben")]
	public class BT_ArbeitskraftAbsicherung : BT_Elementarprodukt
	{


		/// <summary>
		/// Leaves every member at its field default and does not call Initialize.
		/// </summary>
		public BT_ArbeitskraftAbsicherung() : base() { }

		public BT_ArbeitskraftAbsicherung(Boolean _initFlag)
			: base(_initFlag)
		{
			// Runs only after the base constructor has finished with the same flag, so these
			// defaults are applied on top of the base initialization.
			if (_initFlag) Initialize();
		}

		#region Attributes

		#endregion

		#region Elements
		[XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumUnfaehigkeitsZusatzArtBasis m_Art;
		[DataMember()]
		[XmlElement(ElementName = "Art", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumUnfaehigkeitsZusatzArtBasis Art { get { return m_Art; } set { m_Art = value; } }

		[XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumUnfaehigkeitsZusatzAuspraegungBasis m_Auspraegung;
		[DataMember()]
		[XmlElement(ElementName = "Auspraegung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumUnfaehigkeitsZusatzAuspraegungBasis Auspraegung { get { return m_Auspraegung; } set { m_Auspraegung = value; } }

		/// <summary>
		/// Null is allowed and makes both Hat2575ProzentKlausel and Hat50ProzentKlausel return
		/// false.
		/// </summary>
		[XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_BUStaffel? m_Staffel = null;
		[DataMember()]
		[XmlElement(ElementName = "Staffel", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_BUStaffel? Staffel { get { return m_Staffel; } set { m_Staffel = value; } }

		[XmlIgnore()]
		private Boolean? m_DynamisierungDerHauptversicherungImLeistungsfall = null;
		[DataMember()]
		[XmlElement(ElementName = "DynamisierungDerHauptversicherungImLeistungsfall", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
		public Boolean? DynamisierungDerHauptversicherungImLeistungsfall { get { return m_DynamisierungDerHauptversicherungImLeistungsfall; } set { m_DynamisierungDerHauptversicherungImLeistungsfall = value; } }

		[XmlIgnore()]
		private Boolean? m_BUUmstellungsoption = null;
		[DataMember()]
		[XmlElement(ElementName = "BUUmstellungsoption", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
		public Boolean? BUUmstellungsoption { get { return m_BUUmstellungsoption; } set { m_BUUmstellungsoption = value; } }

		/// <summary>
		/// Whether this is null decides the classification: IstBuzRenteR needs it to be null and
		/// IstBuzRenteRa needs it to be set, so after Initialize, which assigns a new BT_Dauer,
		/// IstBuzRenteR stays false until this is cleared.
		/// </summary>
		[XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer m_AbweichendeLeistungsdauer = null;
		[DataMember()]
		[XmlElement(ElementName = "AbweichendeLeistungsdauer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
		public SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer AbweichendeLeistungsdauer { get { return m_AbweichendeLeistungsdauer; } set { m_AbweichendeLeistungsdauer = value; } }

		/// <summary>
		/// Written as years and months by SetKarenzzeit and tested by HatKarenzzeit.
		/// </summary>
		[XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer m_Karenzzeit = null;
		[DataMember()]
		[XmlElement(ElementName = "Karenzzeit", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
		public SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer Karenzzeit { get { return m_Karenzzeit; } set { m_Karenzzeit = value; } }

		#endregion

		#region erweiterte Daten
		[XmlIgnore()]
		private Net.DM.Zendelio.Leben.BT_ArbeitskraftAbsicherungErweiterung ArbeitskraftAbsicherungErweiterung
		{
			get
			{
				// Reading any extended property creates the extension object when none exists, so
				// even a getter changes this instance.
				if (this.Erweiterung == null)
					this.Erweiterung = new Net.DM.Zendelio.Leben.BT_ArbeitskraftAbsicherungErweiterung();
				
				Net.DM.Zendelio.Leben.BT_ArbeitskraftAbsicherungErweiterung erw = this.Erweiterung as Net.DM.Zendelio.Leben.BT_ArbeitskraftAbsicherungErweiterung;

				// When Erweiterung holds some other type, the cast yields null and
				// ErweiterungUmwandeln is asked to produce a BT_ArbeitskraftAbsicherungErweiterung
				// instead.
				if (erw == null)
				{
					erw = ErweiterungUmwandeln<Net.DM.Zendelio.Leben.BT_ArbeitskraftAbsicherungErweiterung>();
				}

				// If the conversion also gives null, a BT_Exception of kind Fehler is thrown with
				// a message naming the actual extension type, so any extended getter or setter can
				// raise it.
				if (erw == null)
					throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, String.Format(Resources.FalscheErweiterung, this.Erweiterung.GetType().Name)));
				    

				return erw;
			}
		}

		/// <summary>
		/// The properties in this region store nothing on this class; each get and set passes
		/// through ArbeitskraftAbsicherungErweiterung and so shares its lazy creation and its
		/// exception.
		/// </summary>
		[XmlIgnore()]
		public Boolean? BeitragsrueckgewaehrAusVoreinstellungen
		{
		    get { return ArbeitskraftAbsicherungErweiterung.BeitragsrueckgewaehrAusVoreinstellungen; }
		    set { ArbeitskraftAbsicherungErweiterung.BeitragsrueckgewaehrAusVoreinstellungen = value; }
		}

		[XmlIgnore()]
		public Boolean? Dienstunfaehigkeit
		{
			get { return ArbeitskraftAbsicherungErweiterung.Dienstunfaehigkeit; }
			set { ArbeitskraftAbsicherungErweiterung.Dienstunfaehigkeit = value; }
		}

		[XmlIgnore()]
		public Boolean? Soldatenklausel
		{
			get { return ArbeitskraftAbsicherungErweiterung.Soldatenklausel; }
			set { ArbeitskraftAbsicherungErweiterung.Soldatenklausel = value; }
		}

		[XmlIgnore()]
		public Boolean? FairFirstPolice
		{
			get { return ArbeitskraftAbsicherungErweiterung.FairFirstPolice; }
			set { ArbeitskraftAbsicherungErweiterung.FairFirstPolice = value; }
		}

		[XmlIgnore()]
		public Boolean? TrixiJN
		{
			get { return ArbeitskraftAbsicherungErweiterung.TrixiJN; }
			set { ArbeitskraftAbsicherungErweiterung.TrixiJN = value; }
		}

		[XmlIgnore()]
		public Boolean? KombiKTBU
		{
			get { return ArbeitskraftAbsicherungErweiterung.KombiKTBU; }
			set { ArbeitskraftAbsicherungErweiterung.KombiKTBU = value; }
		}

		[XmlIgnore()]
		public Boolean? Rollstuhlklausel
		{
			get { return ArbeitskraftAbsicherungErweiterung.Rollstuhlklausel; }
			set { ArbeitskraftAbsicherungErweiterung.Rollstuhlklausel = value; }
		}

		[XmlIgnore()]
		public Boolean? Wechseloption
		{
			get { return ArbeitskraftAbsicherungErweiterung.Wechseloption; }
			set { ArbeitskraftAbsicherungErweiterung.Wechseloption = value; }
		}

		/// <summary>
		/// The length range 0 to 5 is declared only by the BT_Valid attribute; the setter passes
		/// the value through without checking it.
		/// </summary>
		[XmlIgnore()]
		[BT_Valid(MaxLaenge = "5", MinLaenge = "0")]
		public String Kombi_KV
		{
			get { return ArbeitskraftAbsicherungErweiterung.Kombi_KV; }
			set { ArbeitskraftAbsicherungErweiterung.Kombi_KV = value; }
		}

		[XmlIgnore()]
		public Int32? MaxEndalter
		{
			get { return ArbeitskraftAbsicherungErweiterung.MaxEndalter; }
			set { ArbeitskraftAbsicherungErweiterung.MaxEndalter = value; }
		}

		/// <summary>
		/// Unlike Karenzzeit, which is a serialized element, this duration lives in the extension;
		/// SetWartezeit writes it.
		/// </summary>
		[XmlIgnore()]
		public BT_Dauer Wartezeit
		{
			get { return ArbeitskraftAbsicherungErweiterung.Wartezeit; }
			set { ArbeitskraftAbsicherungErweiterung.Wartezeit = value; }
		}
		#endregion


		/// <summary>
		/// Sets both flags to false and creates both durations with their own initialization. Art,
		/// Auspraegung and Staffel keep their defaults, and no extended property is touched, so no
		/// extension object is created here.
		/// </summary>
		public override void Initialize()
		{

			DynamisierungDerHauptversicherungImLeistungsfall = false;


			BUUmstellungsoption = false;


			AbweichendeLeistungsdauer = new BT_Dauer(true);

			Karenzzeit = new BT_Dauer(true);

		}


		//Features
		public void SetKarenzzeit(Int32? _karenzzeitMonate)
		{
			// Takes a total number of months; a missing Karenzzeit is created first so the parts
			// can be written.
			if (this.Karenzzeit == null)
				this.Karenzzeit = new BT_Dauer();

			if (_karenzzeitMonate.HasValue)
			{
				// Integer division and remainder split the count: 30 gives 2 years and 6 months,
				// 12 gives 1 and 0, and -13 gives -1 and -1 because C# truncates toward zero.
				Karenzzeit.LaufzeitJahre = _karenzzeitMonate.Value / 12;
				Karenzzeit.LaufzeitMonate = _karenzzeitMonate.Value % 12;
			}
			else
			{
				// Null clears years and months but keeps the BT_Dauer object; LaufzeitTage is
				// never changed here, so an earlier day count still makes HatKarenzzeit true.
				Karenzzeit.LaufzeitJahre = null;
				Karenzzeit.LaufzeitMonate = null;
			}

		}

		/// <summary>
		/// Takes whole years: a value of 3 sets LaufzeitJahre to 3. A new BT_Dauer is created only
		/// when a value is given, and on an existing one only LaufzeitJahre is overwritten, so its
		/// other parts stay. Null removes the whole Wartezeit from the extension instead of
		/// clearing its fields. Every access to Wartezeit goes through the extension accessor.
		/// </summary>
		public void SetWartezeit(Int32? _wartezeitJahre)
		{
			if (this.Wartezeit == null && _wartezeitJahre.HasValue)
				this.Wartezeit = new BT_Dauer();

			if (_wartezeitJahre.HasValue)
			{
				Wartezeit.LaufzeitJahre = _wartezeitJahre.Value;
			}
			else
			{
				Wartezeit = null;
			}
		}

		public Boolean IstBU()
		{
			// True only for BU_BU; IstStandardvariante uses the same test.
			return Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU;
		}

		public Boolean IstPremiumvariante()
		{
			// Compares against a value of the extended enum in the Zendelio namespace, not the
			// basis enum used by the other variant checks.
			return Auspraegung == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU;
		}

		public Boolean IstKomfortvariante()
		{
			return Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU;
		}

		public Boolean IstStandardvariante()
		{
			return Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU;
		}

		public override Boolean IstEuz()
		{
			// Like most overrides that follow, this is true only when IstHauptversicherung is
			// false.
			return Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU && IstHauptversicherung == false;
		}

		public override Boolean IstBuzB()
		{
			return IstHauptversicherung == false && Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung;
		}

		public override Boolean IstBuzBp()
		{
			// A stricter form of IstBuzB that also needs
			// DynamisierungDerHauptversicherungImLeistungsfall to be true; null counts as not set.
			return IstHauptversicherung == false && Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung && DynamisierungDerHauptversicherungImLeistungsfall == true;
		}

		public override Boolean IstBuzRenteR()
		{
			// Needs no AbweichendeLeistungsdauer and no entry in VersicherungssummeOderLeistung
			// with any GarantierteErhoehung, and an empty list passes. IstBuzRenteRd needs the
			// opposite list condition and IstBuzRenteRa the opposite duration condition, so this
			// excludes both, while Ra and Rd can hold together.
			return IstHauptversicherung == false && Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente && AbweichendeLeistungsdauer == null && !VersicherungssummeOderLeistung.Any(_vsol => _vsol.GarantierteErhoehung.Any());
		}

		public override Boolean IstBuzRenteRa()
		{
			// Only the four listed Auspraegung values qualify, so DreadDisease_DD or any other
			// value gives false even with a duration set.
			return IstHauptversicherung == false
				&& Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente
				&& AbweichendeLeistungsdauer != null
				&& (Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU
					|| Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM
					|| Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU || Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU);
		}

		public override Boolean IstBuzRenteRd()
		{
			// At least one entry must carry a GarantierteErhoehung; the accepted Auspraegung
			// values are the same as in IstBuzRenteRa.
			return IstHauptversicherung == false 
				&& Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente
				&& VersicherungssummeOderLeistung.Any(_vsol => _vsol.GarantierteErhoehung.Any())
				&& (Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU 
					|| Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM 
					|| Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU || Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU);
		}


		public override Boolean IstSchnellHilfeB()
		{
            // IstSchnellHilfeB, IstSchnellHilfeR and IstSH share the DreadDisease_DD test and
            // differ only in Art: Beitragsbefreiung, Rente, or Kapital from the extended enum.
            return (IstHauptversicherung == false && Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung
				&& Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD);
		}

		public override Boolean IstSchnellHilfeR()
		{
			return IstHauptversicherung == false && Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente
				&& Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD;
		}

		public override Boolean IstSH()
		{
			return IstHauptversicherung == false && Art == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumUnfaehigkeitsZusatzArtErweitert.Kapital
				&& Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD;
		}

		public override Boolean HatDUoderSoldatenklausel()
		{
			// Reads both flags through the extension, so calling this creates the extension object
			// if needed; null counts as false.
			return Dienstunfaehigkeit == true || Soldatenklausel == true;
		}

		public override Boolean IstUB()
		{
			return this != null && this.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU && this.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung
				&& this.IstHauptversicherung == false;
		}

		public Boolean Hat2575ProzentKlausel()
		{
			// A null Staffel gives false here and in Hat50ProzentKlausel.
			return Staffel == BT_ST_BUStaffel._2575_2;

		}

		public Boolean Hat50ProzentKlausel()
		{
			return Staffel == BT_ST_BUStaffel._5050_1;
		}

		public Boolean HatKarenzzeit()
		{
			// Any positive part counts, with null read as 0: 0 years, 0 months and 2 days gives
			// true, while all-null or all-zero parts, or a missing Karenzzeit, give false.
			if (Karenzzeit != null && ((Karenzzeit.LaufzeitMonate ?? 0) > 0 || (Karenzzeit.LaufzeitJahre ?? 0) > 0 || (Karenzzeit.LaufzeitTage ?? 0) > 0))
				return true;

			return false;

		}
	}

}
