/*
 * Holds the employer and employee shares of a payment together with their currency, serialized to
 * elements of the partner namespace, plus one flag kept in an extension object. Both amounts must
 * pass BT_ST_Betrag.IsValid before they are stored, while the currency key is stored as given. The
 * private extension accessor attaches, converts or rejects the extension object as in
 * BT_Partnerbeziehung, and NeuGewaehrt only forwards to it. Built with true, Initialize sets both
 * amounts to 1.99 and leaves the currency null.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.PartnerProzesse;

namespace SYRIVO.Net.DM.Bipro.Partner
{
	
#region --- Generierter Typ (Strukturtyp): BT_VermoegenswirksameLeistung ---  

	///	<summary>
	///	<para style="font-weight:bold">Höhe der vermögenswirksamen Leistungen.</para>
	///	<para><para style="font-weight:bold">Status: </para><c><see cref="BT_Status_Allgemein"/>.<see cref="BT_Status_Allgemein.Freigegeben"/></c></para>
	///	</summary>
	/// 
	
	[Serializable()]
	[XmlType(TypeName = "VermoegenswirksameLeistung", Namespace = "http://www.bipro.net/namespace/partner")]
	[DataContract()]
    public class BT_VermoegenswirksameLeistung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{
		//member variables ------------------------------------------------
		
		[XmlIgnore()]
		private decimal? m_Arbeitgeberanteil; //init
		[XmlIgnore()]
		private decimal? m_Arbeitnehmeranteil; //init
		[XmlIgnore()]
		private BT_ST_Waehrungsschluessel? m_Waehrung; //init
		
		
		//constructors ----------------------------------------------------
		
		public BT_VermoegenswirksameLeistung()
		{
		}
		public BT_VermoegenswirksameLeistung(bool _initFlag)
			:base(_initFlag)
		{
			if(_initFlag)
				this.Initialize();
		}
				
	//--------
	// public properties
	//--------
		
#region --- Contained Properties ---
		
		[DataMember()]
	    [XmlElement(ElementName = "Arbeitgeberanteil", Namespace = "http://www.bipro.net/namespace/partner", IsNullable = true)]
		[BT_Valid(MaxNachkommastellen = "2" ,MaxWert = "9999999999.99" )]
		public decimal? Arbeitgeberanteil
		{
			get { return m_Arbeitgeberanteil; }
			set
			{
				BT_Exception ex;
				// The comparison is on nullable decimals. Assigning null skips validation and
				// clears the amount, and assigning the amount already stored is never validated.
				// The attribute declares at most two decimal places and a maximum of
				// 9999999999.99.
				if(m_Arbeitgeberanteil != value && value.HasValue && !BT_ST_Betrag.IsValid(value, out ex))
					throw ex;
				m_Arbeitgeberanteil = value;
			}
		}

		[DataMember()]
	    [XmlElement(ElementName = "Arbeitnehmeranteil", Namespace = "http://www.bipro.net/namespace/partner", IsNullable = true)]
		[BT_Valid(MaxNachkommastellen = "2" ,MaxWert = "9999999999.99" )]
		public decimal? Arbeitnehmeranteil
		{
			get { return m_Arbeitnehmeranteil; }
			set
			{
				BT_Exception ex;
				// Same rule as Arbeitgeberanteil, so an amount rejected by BT_ST_Betrag leaves the
				// previous share in place.
				if(m_Arbeitnehmeranteil != value && value.HasValue && !BT_ST_Betrag.IsValid(value, out ex))
					throw ex;
				m_Arbeitnehmeranteil = value;
			}
		}

		/// <summary>
		/// Null is written as xsi:nil because IsNullable is true; nothing here ties this key to the
		/// two amounts.
		/// </summary>
		[DataMember()]
	    [XmlElement(ElementName = "Waehrung", Namespace = "http://www.bipro.net/namespace/partner", IsNullable = true)]
		public BT_ST_Waehrungsschluessel? Waehrung
		{
			get { return m_Waehrung; }
			set { m_Waehrung = value; }
		}
#endregion // --- Contained Properties --- 
	

	#region --- Aspekt-Erweiterungsklasse ---
		[XmlIgnore()]
		private SYRIVO.Net.DM.Zendelio.Partner.BT_VermoegenswirksameLeistungErweiterung VermoegenswirksameLeistungErweiterung
		{		
			get
			{
				// Any get or set of NeuGewaehrt creates the extension here when none is attached
				// yet.
				if ( Erweiterung == null)
					Erweiterung = new SYRIVO.Net.DM.Zendelio.Partner.BT_VermoegenswirksameLeistungErweiterung();
				
				var erweiterung = Erweiterung as SYRIVO.Net.DM.Zendelio.Partner.BT_VermoegenswirksameLeistungErweiterung;
				if (erweiterung == null)
				{
					erweiterung = ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Partner.BT_VermoegenswirksameLeistungErweiterung>();
				}
				
				if (erweiterung == null)
				{
					// Reached only when the attached extension is neither of the required type nor
					// convertible to it.
					throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, String.Format(Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name)));
				}

				return erweiterung;
			}
		}
	
		
		/// <summary>
		/// XmlIgnore and no DataMember, so the flag is not written as an element of this type; it
		/// lives only in the extension object.
		/// </summary>
		[XmlIgnore()]
		public bool? NeuGewaehrt
		{
			get { return VermoegenswirksameLeistungErweiterung.NeuGewaehrt; }
			set { VermoegenswirksameLeistungErweiterung.NeuGewaehrt = value; }
		}
	#endregion
	
	//--------
	// abstract methods
	//--------

		public override void Initialize()
		{
			// The amounts go through the validating setters, so 1.99 must be accepted by
			// BT_ST_Betrag; it has two decimal places and lies far below the declared maximum.
			Arbeitgeberanteil = 1.99M;
			Arbeitnehmeranteil = 1.99M;
		}
	}
#endregion // --- Generierter Typ (Strukturtyp): BT_VermoegenswirksameLeistung ---  
}
