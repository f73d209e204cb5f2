/*
 * Models a relationship between partners as a partner role with a relationship kind, plus further
 * values that are held in an extension object rather than in fields of this class. A private
 * accessor creates that extension object on first use. If an extension of another type is already
 * attached, the accessor converts it, and it throws if neither step yields the expected type. The
 * public extension properties only forward to that object and carry XmlIgnore, so XmlSerializer
 * writes no elements for them on this type.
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
	
#region --- Generierter Typ (Strukturtyp): BT_Partnerbeziehung ---  

	///	<summary>
	///	<para style="font-weight:bold">Beziehung zwischen zwei Partnern.</para>
	///	<para><para style="font-weight:bold">Status: </para><c><see cref="BT_Status_Allgemein"/>.<see cref="BT_Status_Allgemein.Freigegeben"/></c></para>
	///	</summary>
	/// 
	
	[Serializable()]
	[XmlType(TypeName = "Partnerbeziehung", Namespace = "http://www.bipro.net/namespace/partner")]
	[DataContract()]
    public class BT_Partnerbeziehung : BT_Partnerrolle
	{
		//member variables ------------------------------------------------
		
		[XmlIgnore()]
		private BT_EnumPartnerbeziehungBasis m_Art; //init
		
		
		//constructors ----------------------------------------------------
		
		public BT_Partnerbeziehung()
		{
		}
		/// <summary>
		/// With true, the BT_Partnerrolle constructor already calls the virtual Initialize, which
		/// dispatches to the empty override below instead of setting PartnerID, and it then runs
		/// again here; PartnerID stays unset by Initialize.
		/// </summary>
		public BT_Partnerbeziehung(bool _initFlag)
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
	    [XmlElement(ElementName = "Art", Namespace = "http://www.bipro.net/namespace/partner", IsNullable = true)]
		public BT_EnumPartnerbeziehungBasis Art
		{
			get { return m_Art; }
			set { m_Art = value; }
		}
#endregion // --- Contained Properties --- 
	

	#region --- Aspekt-Erweiterungsklasse ---
		[XmlIgnore()]
		private SYRIVO.Net.DM.Zendelio.Partner.BT_PartnerbeziehungErweiterung PartnerbeziehungErweiterung
		{		
			get
			{
				// Reading any extension property attaches a new extension object when none exists,
				// so even a getter changes the object's state.
				if ( Erweiterung == null)
					Erweiterung = new SYRIVO.Net.DM.Zendelio.Partner.BT_PartnerbeziehungErweiterung();
				
				var erweiterung = Erweiterung as SYRIVO.Net.DM.Zendelio.Partner.BT_PartnerbeziehungErweiterung;
				if (erweiterung == null)
				{
					// Another extension type is attached, so ErweiterungUmwandeln is asked for one
					// of the required type.
					erweiterung = ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Partner.BT_PartnerbeziehungErweiterung>();
				}
				
				if (erweiterung == null)
				{
					// Neither the cast nor the conversion gave the required type; the message
					// names the type of the extension that is attached.
					throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, String.Format(Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name)));
				}

				return erweiterung;
			}
		}
	
		
		/// <summary>
		/// This value carries no DataMember and sits under XmlIgnore. The 0 to 50 length declared
		/// here is not checked in this setter, which hands the value straight to the extension.
		/// </summary>
		[XmlIgnore()]
		[BT_Valid(MaxLaenge = "50" ,MinLaenge = "0" )]
		public string SonstigePartnerbeziehung
		{
			get { return PartnerbeziehungErweiterung.SonstigePartnerbeziehung; }
			set { PartnerbeziehungErweiterung.SonstigePartnerbeziehung = value; }
		}

		/// <summary>
		/// The pattern declares four digits, a dash, two digits, a dash and two digits; this
		/// string, the DateTime and the _Datum form each forward to the member of the same name on
		/// the extension.
		/// </summary>
		[XmlIgnore()]
		[BT_Valid(Pattern = "\\d{4}\\-[0-1][0-9]-[0-3][0-9]")]
		public string BeziehungBestehtSeit
		{
			get { return PartnerbeziehungErweiterung.BeziehungBestehtSeit; }
			set { PartnerbeziehungErweiterung.BeziehungBestehtSeit = value; }
		}

		[XmlIgnore()]
		public DateTime? BeziehungBestehtSeit_DateTime
		{
			get { return PartnerbeziehungErweiterung.BeziehungBestehtSeit_DateTime; }
			set { PartnerbeziehungErweiterung.BeziehungBestehtSeit_DateTime = value; }
		}

		[XmlIgnore()]
		public string BeziehungBestehtSeit_Datum
		{
			get { return PartnerbeziehungErweiterung.BeziehungBestehtSeit_Datum; }
			set { PartnerbeziehungErweiterung.BeziehungBestehtSeit_Datum = value; }
		}
	#endregion
	
	//--------
	// abstract methods
	//--------

		public override void Initialize()
		{

		}
	}
#endregion // --- Generierter Typ (Strukturtyp): BT_Partnerbeziehung ---  
}
