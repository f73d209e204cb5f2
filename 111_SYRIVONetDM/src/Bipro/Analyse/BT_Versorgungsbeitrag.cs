/*
 * Describes one pension contribution: amount, employer amount, payment mode, start and end month,
 * payments per year and legal form. The two amount properties are checked on change and the rest
 * are stored as given. The Ist… methods classify the contribution by ArtID or test its values, and
 * BeitragAnno, BeitragAgAnno and FiktiverBeitragVollesJahr turn the per-payment amount into a
 * yearly figure, returning 0 whenever the needed data is missing.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.DM.Bipro.Analyse {
	/// <summary>
	/// Bipro-Datentyp BT_Versorgungsbeitrag
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "Versorgungsbeitrag",
				Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_Versorgungsbeitrag : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt {
	
		[XmlIgnore]
		private int? m_AnzahlBeitraegeImJahr;
		
		[XmlIgnore]
		private BT_ST_RechtlicheGestaltung? m_ArtID;
		
		[XmlIgnore]
		private BT_ST_Monat? m_BeginnMonat;
		
		[XmlIgnore]
		private bool? m_BeitragDesPartners;
		
		[XmlIgnore]
		private decimal? m_Betrag;
		
		[XmlIgnore]
		private BT_ST_Monat? m_EndeMonat;
		
		[XmlIgnore]
		private BT_ST_Zahlungsweise? m_Zahlungsweise;

		[XmlIgnore]
		private decimal? m_AGBetrag;

		/// <summary>
		/// Defaultkonstruktor.
		/// </summary>
		public BT_Versorgungsbeitrag(): base() {}

		/// <summary>
		/// Konstruktor mit optionaler Initialisierung.
		/// </summary>
		public BT_Versorgungsbeitrag(bool _initFlag) : base(_initFlag)  {
			
			if (_initFlag)
				Initialize();
			
		}
		
		[DataMember]
		[XmlElement("AnzahlBeitraegeImJahr",
					IsNullable=true,
					Namespace="http://www.bipro.net/namespace/analyse")]
		public int? AnzahlBeitraegeImJahr {
			set { m_AnzahlBeitraegeImJahr = value;}
			get { return m_AnzahlBeitraegeImJahr;}
		}
		
		[DataMember]
		[XmlElement("ArtID",
					IsNullable=true,
					Namespace="http://www.bipro.net/namespace/analyse")]
		public BT_ST_RechtlicheGestaltung? ArtID {
			set { m_ArtID = value;}
			get { return m_ArtID;}
		}
		
		[DataMember]
		[XmlElement("BeginnMonat",
					IsNullable=true,
					Namespace="http://www.bipro.net/namespace/analyse")]
		public BT_ST_Monat? BeginnMonat {
			set { m_BeginnMonat = value;}
			get { return m_BeginnMonat;}
		}
		
		[DataMember]
		[XmlElement("BeitragDesPartners",
					IsNullable=true,
					Namespace="http://www.bipro.net/namespace/analyse")]
		public bool? BeitragDesPartners {
			set { m_BeitragDesPartners = value;}
			get { return m_BeitragDesPartners;}
		}

		[DataMember]
		[XmlElement("Betrag",
					IsNullable=true,
					Namespace="http://www.bipro.net/namespace/analyse")]
		[BT_ValidAttribute(MaxNachkommastellen="2", MaxWert="9999999999.99")]
		public decimal? Betrag {
			set { 
				// A null or unchanged value skips the check; a new non-null value must pass
				// BT_ST_Betrag or the exception is thrown and the old amount is kept.
				if (m_Betrag != value && (value != null)) {
				
					if (!BT_ST_Betrag.IsValid((decimal ) value, out BT_Exception ex))
						throw ex;
						
				}
				m_Betrag = value;
			}
			get { return m_Betrag;}
		}
		
		[DataMember]
		[XmlElement("EndeMonat",
					IsNullable=true,
					Namespace="http://www.bipro.net/namespace/analyse")]
		public BT_ST_Monat? EndeMonat {
			set { m_EndeMonat = value;}
			get { return m_EndeMonat;}
		}
		
		[DataMember]
		[XmlElement("Zahlungsweise",
					IsNullable=true,
					Namespace="http://www.bipro.net/namespace/analyse")]
		public BT_ST_Zahlungsweise? Zahlungsweise {
			set { m_Zahlungsweise = value;}
			get { return m_Zahlungsweise;}
		}

		[DataMember]
		[XmlElement("AGBetrag",
					IsNullable = true,
					Namespace = "http://www.bipro.net/namespace/analyse")]
		[BT_ValidAttribute(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
		public decimal? AGBetrag
		{
			set
			{
				if (m_AGBetrag != value && (value != null))
				{
					if (!BT_ST_Betrag.IsValid((decimal)value, out BT_Exception ex))
						throw ex;
				}
				m_AGBetrag = value;
			}
			get { return m_AGBetrag; }
		}

		/// <summary>
		/// Initialisierungsmethode
		/// </summary>
		public override void Initialize() {
			
			Betrag = (decimal ) 1.99 ;
			AnzahlBeitraegeImJahr = 1 ;
			BeitragDesPartners = false;
			AGBetrag = (decimal)1.99;
		}

		/// <summary>
		/// A null ArtID makes this and the two following classifiers return false, because lifted
		/// comparisons with null are false.
		/// </summary>
		public bool IstZulagenRente() { return ArtID == BT_ST_RechtlicheGestaltung.ZulagenRente; }
		public bool IstDvPkPf() { return ArtID == BT_ST_RechtlicheGestaltung.Direktversicherung3_63 || ArtID == BT_ST_RechtlicheGestaltung.Pensionskasse || ArtID == BT_ST_RechtlicheGestaltung.Pensionsfonds; }
		public bool IstUkPzu() { return ArtID == BT_ST_RechtlicheGestaltung.Unterstuetzungskasse || ArtID == BT_ST_RechtlicheGestaltung.Pensionszusage; }
		/// <summary>
		/// A missing amount counts as 0, so null, 0 and negative amounts all give false.
		/// </summary>
		public bool IstBeitragPositiv() { return (Betrag ?? 0M) > 0M; }

		/// <summary>
		/// Only an explicit true counts; null is treated like false.
		/// </summary>
		public bool IstBeitragDesPartners() { return BeitragDesPartners == true; }

		public decimal BeitragAnno()
		{
			// Without a positive Betrag the year amount is 0 regardless of the other fields, which
			// also makes the casts of Betrag below safe.
			if (!IstBeitragPositiv()) return 0M;
			// An explicit count takes precedence over the payment mode, e.g. 12 payments of 50.00
			// give 600.00; a count of 0 gives 0.
			if (AnzahlBeitraegeImJahr != null) return (decimal)AnzahlBeitraegeImJahr * (decimal)Betrag;
			// Without a count the payment mode is used, with January assumed when no start month
			// is set, so that a partial first year can be computed by ZahlungImJahr.
			if (Zahlungsweise != null) return BT_DatenAllgemein.ZahlungImJahr((decimal)Betrag, BeginnMonat ?? BT_ST_Monat.Januar_01, (BT_ST_Zahlungsweise)Zahlungsweise);
			return 0M;
		}

		public decimal BeitragAgAnno()
		{
			// Works like BeitragAnno but only on AGBetrag, so an employer year amount is returned
			// even when Betrag is null or not positive.
			if ((AGBetrag ?? 0M) <= 0M) return 0M;
			if (AnzahlBeitraegeImJahr != null) return (decimal)AnzahlBeitraegeImJahr * (decimal)AGBetrag;
			if (Zahlungsweise != null) return BT_DatenAllgemein.ZahlungImJahr((decimal)AGBetrag, BeginnMonat ?? BT_ST_Monat.Januar_01, (BT_ST_Zahlungsweise)Zahlungsweise);
			return 0M;
		}

		public decimal FiktiverBeitragVollesJahr()
		{
			// Unlike BeitragAnno this ignores AnzahlBeitraegeImJahr and BeginnMonat and needs a
			// payment mode.
			if (!IstBeitragPositiv() || Zahlungsweise == null) return 0M;
			int zahlungen = BT_DatenAllgemein.IntZahlweise(Zahlungsweise);
			// Betrag times payments per year: if IntZahlweise yields 12, 50.00 becomes 600.00 for
			// a full year regardless of the start month.
			return (decimal)(Betrag * zahlungen);
		}
	}
}
