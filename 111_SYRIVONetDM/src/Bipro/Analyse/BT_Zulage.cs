/*
 * Holds the allowances of one contract year: basic allowance, career-starter bonus, child
 * allowance with a per-child list, and two further amounts. Each amount property checks a new
 * non-null value with BT_ST_Betrag before storing it, and the child list is created on first read.
 * GesZulage and GrundUndKinderZulage add up the non-null allowances and spread the sum over the
 * payments per year given by the payment mode.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.DM.Bipro.Analyse {
	/// <summary>
	/// Bipro-Datentyp BT_Zulage
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "Zulage",
				Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_Zulage : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt {
	
		[XmlIgnore]
		private decimal? m_BerufseinsteigerBonus;
		
		[XmlIgnore]
		private decimal? m_Grundzulage;
		
		[XmlIgnore]
		private decimal? m_Kinderzulage;
		
		[XmlIgnore]
		private BT_List<BT_KinderZulage> m_ZulageProKind;

		[XmlIgnore]
		private decimal? m_KinderzulageAlsEigenbeitrag;

		[XmlIgnore]
		private decimal? m_DavonAusZuzahlung;

		/// <summary>
		/// Defaultkonstruktor.
		/// </summary>
		public BT_Zulage(): base() {}

		/// <summary>
		/// Konstruktor mit optionaler Initialisierung.
		/// </summary>
		public BT_Zulage(bool _initFlag) : base(_initFlag)  {
			
			if (_initFlag)
				Initialize();
			
		}
		
		[DataMember]
		[XmlElement("BerufseinsteigerBonus",
					IsNullable=true,
					Namespace="http://www.bipro.net/namespace/analyse")]
		[BT_ValidAttribute(MaxNachkommastellen="2", MaxWert="9999999999.99")]
		public decimal? BerufseinsteigerBonus {
			set { 
				// A null or unchanged value skips the check; a rejected value throws and leaves
				// the stored amount unchanged.
				if (m_BerufseinsteigerBonus != value && (value != null)) {
				
					if (!BT_ST_Betrag.IsValid((decimal ) value, out BT_Exception ex))
						throw ex;
						
				}
				m_BerufseinsteigerBonus = value;
			}
			get { return m_BerufseinsteigerBonus;}
		}
		
		[DataMember]
		[XmlElement("Grundzulage",
					IsNullable=true,
					Namespace="http://www.bipro.net/namespace/analyse")]
		[BT_ValidAttribute(MaxNachkommastellen="2", MaxWert="9999999999.99")]
		public decimal? Grundzulage {
			set { 
				if (m_Grundzulage != value && (value != null)) {
				
					if (!BT_ST_Betrag.IsValid((decimal ) value, out BT_Exception ex))
						throw ex;
						
				}
				m_Grundzulage = value;
			}
			get { return m_Grundzulage;}
		}
		
		[DataMember]
		[XmlElement("Kinderzulage",
					IsNullable=true,
					Namespace="http://www.bipro.net/namespace/analyse")]
		[BT_ValidAttribute(MaxNachkommastellen="2", MaxWert="9999999999.99")]
		public decimal? Kinderzulage {
			set { 
				if (m_Kinderzulage != value && (value != null)) {
				
					if (!BT_ST_Betrag.IsValid((decimal ) value, out BT_Exception ex))
						throw ex;
						
				}
				m_Kinderzulage = value;
			}
			get { return m_Kinderzulage;}
		}
		
		[DataMember]
		[XmlElement("ZulageProKind",
					IsNullable=false,
					Namespace="http://www.bipro.net/namespace/analyse")]
		public BT_List<BT_KinderZulage> ZulageProKind {
			// Null is accepted here; the next read then replaces it with a new empty list.
			set { m_ZulageProKind = value;}
			get {
				if (m_ZulageProKind == null) {
					m_ZulageProKind = new BT_List<BT_KinderZulage>();
				}
				return m_ZulageProKind;
			}
		}

		[DataMember]
		[XmlElement("KinderzulageAlsEigenbeitrag",
					IsNullable = true,
					Namespace = "http://www.bipro.net/namespace/analyse")]
		[BT_ValidAttribute(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
		public decimal? KinderzulageAlsEigenbeitrag
		{
			set
			{
				if (m_KinderzulageAlsEigenbeitrag != value && (value != null))
				{

					if (!BT_ST_Betrag.IsValid((decimal)value, out BT_Exception ex))
						throw ex;

				}
				m_KinderzulageAlsEigenbeitrag = value;
			}
			get { return m_KinderzulageAlsEigenbeitrag; }
		}

		[DataMember]
		[XmlElement("DavonAusZuzahlung",
					IsNullable = true,
					Namespace = "http://www.bipro.net/namespace/analyse")]
		[BT_ValidAttribute(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
		public decimal? DavonAusZuzahlung
		{
			set
			{
				if (m_DavonAusZuzahlung != value && (value != null))
				{

					if (!BT_ST_Betrag.IsValid((decimal)value, out BT_Exception ex))
						throw ex;

				}
				m_DavonAusZuzahlung = value;
			}
			get { return m_DavonAusZuzahlung; }
		}

		/// <summary>
		/// Initialisierungsmethode
		/// </summary>
		public override void Initialize() {
			BerufseinsteigerBonus = (decimal ) 1.99 ;
			Grundzulage = (decimal ) 1.99 ;
			Kinderzulage = (decimal ) 1.99 ;
			KinderzulageAlsEigenbeitrag = (decimal)1.99;
			DavonAusZuzahlung = (decimal)1.99;
			// The list is replaced first, so it holds exactly one child entry, itself built with
			// the init flag.
			ZulageProKind = new BT_List<BT_KinderZulage>();
			ZulageProKind.Add(new BT_KinderZulage(true));
		}

		/// <summary>
		/// Summe der Zulagen, sofern sie ungleich Null sind
		/// </summary>
		/// <param name="_zw">zum Beispiel 12, falls monatlich</param>
		public decimal GesZulage(BT_ST_Zahlungsweise _zw)
		{
			// Missing components count as 0. KinderzulageAlsEigenbeitrag, DavonAusZuzahlung and
			// the per-child list are not part of the sum.
			decimal sum = 0M;
			if (Grundzulage != null) sum += (decimal)Grundzulage;
			if (BerufseinsteigerBonus != null) sum += (decimal)BerufseinsteigerBonus;
			if (Kinderzulage != null) sum += (decimal)Kinderzulage;
			// Example: Grundzulage 175.00 plus Kinderzulage 300.00 is 475.00; if IntZahlweise
			// yields 12 this is 39.5833…, rounded to 39.58. Math.Round without a mode rounds
			// midpoints to even.
			return Math.Round(sum / BT_DatenAllgemein.IntZahlweise(_zw),2);
		}

		/// <summary>
		/// Summiert Grundzulage und Kinderzulage
		/// </summary>
		/// <param name="_zw">zum Beispiel 12, falls monatlich</param>
		public decimal GrundUndKinderZulage(BT_ST_Zahlungsweise _zw)
		{
			// Same as GesZulage but without BerufseinsteigerBonus, so when the bonus is set the
			// two results differ by that bonus divided by the payments per year.
			decimal sum = 0M;
			if (Grundzulage != null) sum += (decimal)Grundzulage;
			if (Kinderzulage != null) sum += (decimal)Kinderzulage;
			return Math.Round(sum / BT_DatenAllgemein.IntZahlweise(_zw), 2);
		}
	}
}
