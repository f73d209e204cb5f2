/*
 * Holds a full-cover health insurance request: the chosen product attribute, a deductible amount
 * and a list of coverage entries. The deductible setter validates changed non-null amounts before
 * storing, and the coverage list is created lazily so it can always be read. With the flag
 * constructor, Initialize sets a deductible of 1.99 and a list with one initialized coverage
 * entry. Because the constructor calls Initialize virtually, a subclass override such as the
 * daily-allowance request runs in its place.
 */
namespace SYRIVO.Net.DM.Bipro.Analyse
{
    using System;
    using System.Runtime.Serialization;    
    using SYRIVO.Net.Global.Serialisierung;
    
    
    /// <summary>
    /// Klasse um die Daten für KVVollWunsch zu speichern
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bipro.net/namespace/analyse", TypeName="KVVollWunsch"), Serializable()]
    [DataContract]
    public partial class BT_KVVollWunsch : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
    {
		#region Members
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVVollProduktattribut> m_ArtID;
	    [System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<decimal> m_Selbstbehalt;
	    [System.Xml.Serialization.XmlIgnoreAttribute()]
		private SYRIVO.Net.DM.Basis.BT_List<BT_KVAbsicherung> m_KVAbsicherung;
		#endregion 

		#region Constructors
		/// Konstruktoren
		public BT_KVVollWunsch()
		{
		}
		/// Konstruktoren
		public BT_KVVollWunsch(bool _initFlag)
			: base(_initFlag)
		{
			// Initialize is virtual, so for a derived object this call reaches the derived
			// override and not the body below.
			if (_initFlag) 
			{
				Initialize();
			}
		}
		#endregion

		#region Properties
		[System.Xml.Serialization.XmlElement(IsNullable = true, ElementName = "ArtID", Namespace = "http://www.bipro.net/namespace/analyse")]
		[DataMember]
		public  System.Nullable<SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVVollProduktattribut> ArtID
		{
			get 
			{
				return this.m_ArtID;
			}
			set 
			{
				this.m_ArtID = value;
			}
		}
		/// Summe, die unabhängig von der Risikoabsicherung allein vom Versicherungsnehmer selbst übernommen wird (selbst getragene Kosten)
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
		[System.Xml.Serialization.XmlElement(IsNullable = true, ElementName = "Selbstbehalt", Namespace = "http://www.bipro.net/namespace/analyse")]
		[DataMember]
		public  System.Nullable<decimal> Selbstbehalt
		{
			get 
			{
				return this.m_Selbstbehalt;
			}
			set 
			{
				System.Nullable<decimal> old = this.m_Selbstbehalt;
				System.Nullable<decimal> @new = value;
				// Validation applies only when the value changes to a non-null amount. A thrown
				// exception leaves the previous deductible unchanged.
				if(old != @new)
				{
					if(@new.HasValue == true)
					{
						SYRIVO.Net.Global.Meldung.BT_Exception exp = null;
						if(Datentypen.BT_ST_Betrag.IsValid(@new, out exp) == false)
						{
							throw exp;
						}
					}
				}
				this.m_Selbstbehalt = value;
			}
		}
		[System.Xml.Serialization.XmlElement(IsNullable = false, ElementName = "KVAbsicherung", Namespace = "http://www.bipro.net/namespace/analyse")]
		[DataMember]
		public  SYRIVO.Net.DM.Basis.BT_List<BT_KVAbsicherung> KVAbsicherung
		{
			get 
			{
				// Lazy creation keeps the getter from returning null, even after the setter was
				// given null.
				if(m_KVAbsicherung == null) { m_KVAbsicherung = new SYRIVO.Net.DM.Basis.BT_List<BT_KVAbsicherung>(); }
				return this.m_KVAbsicherung;
			}
			set 
			{
				this.m_KVAbsicherung = value;
			}
		}
		#endregion

		#region BT_Object Members
		/// Initialisiert das Objekt.
		public override void Initialize()
		{
			this.Selbstbehalt = 1.99m;
			// A fresh list replaces any existing one before the single default entry is added, so
			// repeated calls leave exactly one entry.
			this.KVAbsicherung = new Basis.BT_List<BT_KVAbsicherung>();
			this.KVAbsicherung.Add( new BT_KVAbsicherung(true));
			
		}
		#endregion
    }
}
