/*
 * Extends the address base type with a partner's address fields and maps them to elements of the
 * partner namespace for both XmlSerializer and DataContract serialization. The two string
 * properties pass their values to a validator type before storing them, and throw that validator's
 * BT_Exception when it rejects a value. The enum and flag properties store whatever they are
 * given. The bool constructor hands the flag to the base and then calls Initialize, which fills
 * both strings and the flag with fixed values.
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
	
#region --- Generierter Typ (Strukturtyp): BT_Partneranschrift ---  

	///	<summary>
	///	<para style="font-weight:bold">Anschrift eines Partners.</para>
	///	<para><para style="font-weight:bold">Status: </para><c><see cref="BT_Status_Allgemein"/>.<see cref="BT_Status_Allgemein.Freigegeben"/></c></para>
	///	</summary>
	/// 
	
	[Serializable()]
	[XmlType(TypeName = "Partneranschrift", Namespace = "http://www.bipro.net/namespace/partner")]
	[DataContract()]
    public class BT_Partneranschrift : SYRIVO.Net.DM.Bipro.Allgemein.BT_Adresse
	{
		//member variables ------------------------------------------------
		
		[XmlIgnore()]
		private BT_ST_Anschriftart? m_ArtID; //init
		[XmlIgnore()]
		private string m_Postfach; //init
		[XmlIgnore()]
		private string m_Adresszusatz; //init
		[XmlIgnore()]
		private BT_ST_Adresstyp? m_Adresstyp; //init
		[XmlIgnore()]
		private bool? m_BevorzugteKorrespondenzanschrift; //init
		
		
		//constructors ----------------------------------------------------
		
		public BT_Partneranschrift()
		{
		}
		/// <summary>
		/// The parameterless constructor leaves every field here null; passing true is what fills
		/// Postfach, Adresszusatz and the flag through Initialize.
		/// </summary>
		public BT_Partneranschrift(bool _initFlag)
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
	    [XmlElement(ElementName = "ArtID", Namespace = "http://www.bipro.net/namespace/partner", IsNullable = true)]
		public BT_ST_Anschriftart? ArtID
		{
			get { return m_ArtID; }
			set { m_ArtID = value; }
		}

		[DataMember()]
	    [XmlElement(ElementName = "Postfach", Namespace = "http://www.bipro.net/namespace/partner", IsNullable = false)]
		[BT_Valid(MaxLaenge = "8" ,MinLaenge = "0" )]
		public string Postfach
		{
			get { return m_Postfach; }
			set
			{
				BT_Exception ex;
				// Validation is skipped when the value is null or equal to the stored one, so null
				// clears the field unchecked and reassigning the current value never throws. Any
				// other value must pass BT_ST_Postfach.IsValid, or its out exception is thrown and
				// the old value stays.
				if(m_Postfach != value && value != null && !BT_ST_Postfach.IsValid(value, out ex))
					throw ex;
				m_Postfach = value;
			}
		}

		[DataMember()]
	    [XmlElement(ElementName = "Adresszusatz", Namespace = "http://www.bipro.net/namespace/partner", IsNullable = false)]
		[BT_Valid(MaxLaenge = "30" ,MinLaenge = "0" )]
		public string Adresszusatz
		{
			get { return m_Adresszusatz; }
			set
			{
				BT_Exception ex;
				// Same rule as Postfach, checked by BT_ST_Text030; the attribute above declares a
				// length from 0 to 30.
				if(m_Adresszusatz != value && value != null && !BT_ST_Text030.IsValid(value, out ex))
					throw ex;
				m_Adresszusatz = value;
			}
		}

		/// <summary>
		/// With IsNullable true a null value is written as an xsi:nil element, whereas the two
		/// string elements are left out entirely when null.
		/// </summary>
		[DataMember()]
	    [XmlElement(ElementName = "Adresstyp", Namespace = "http://www.bipro.net/namespace/partner", IsNullable = true)]
		public BT_ST_Adresstyp? Adresstyp
		{
			get { return m_Adresstyp; }
			set { m_Adresstyp = value; }
		}

		[DataMember()]
	    [XmlElement(ElementName = "BevorzugteKorrespondenzanschrift", Namespace = "http://www.bipro.net/namespace/partner", IsNullable = true)]
		public bool? BevorzugteKorrespondenzanschrift
		{
			get { return m_BevorzugteKorrespondenzanschrift; }
			set { m_BevorzugteKorrespondenzanschrift = value; }
		}
#endregion // --- Contained Properties --- 
	

		
	//--------
	// abstract methods
	//--------

		public override void Initialize()
		{
			// These go through the validating setters rather than the fields, so "Test" has to
			// pass both BT_ST_Postfach and BT_ST_Text030 for construction with true to succeed.
			Postfach = @"Test";
			Adresszusatz = @"Test";
			BevorzugteKorrespondenzanschrift = false;
		}
	}
#endregion // --- Generierter Typ (Strukturtyp): BT_Partneranschrift ---  
}
