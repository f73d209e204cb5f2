/*
 * Describes one tariff kind in a health analysis: a product attribute choice, optional monthly
 * pension and daily rate amounts, a currency, a care level, the week from which care allowance
 * starts, and a list of product features. All values sit in private fields that XML serialization
 * skips, so only the public properties appear as elements in the analysis namespace. Both amount
 * setters run the same amount validation before storing, and the feature list is created on first
 * read. Initialize, called by the flag constructor, fills the amounts and both integer fields with
 * fixed defaults.
 */
namespace SYRIVO.Net.DM.Bipro.Analyse
{
    using System;
    using System.Runtime.Serialization;    
    using SYRIVO.Net.Global.Serialisierung;
    
    
    /// <summary>
    /// Klasse um die Daten für KVTarifart zu speichern
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bipro.net/namespace/analyse", TypeName="KVTarifart"), Serializable()]
    [DataContract]
    public partial class BT_KVTarifart : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
    {
		#region Members
		/// <summary>
		/// Backing fields stay null until set, and because the properties are nullable with
		/// IsNullable set, a null value is written as a nil element rather than as a default
		/// number.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVZusatzProduktattribut> m_ArtID;
	    [System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<decimal> m_Monatsrente;
	    [System.Xml.Serialization.XmlIgnoreAttribute()]
		private SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVProduktmerkmal> m_Produktattribut;
	    [System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<decimal> m_Tagessatz;
	    [System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Waehrungsschluessel> m_Waehrung;
	    [System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<int> m_Pflegestufe;
	    [System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<int> m_AbWoche;
		#endregion 

		#region Constructors
		/// Konstruktoren
		public BT_KVTarifart()
		{
		}
		/// Konstruktoren
		public BT_KVTarifart(bool _initFlag)
			: base(_initFlag)
		{
			// Without the flag nothing is filled in, so every nullable property reads null and the
			// list is still created lazily on first access.
			if (_initFlag) 
			{
				Initialize();
			}
		}
		#endregion

		#region Properties
		/// Auswahl aus der Zusatzeigenschaft bzw. des -produktes
		[System.Xml.Serialization.XmlElement(IsNullable = true, ElementName = "ArtID", Namespace = "http://www.bipro.net/namespace/analyse")]
		[DataMember]
		public  System.Nullable<SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVZusatzProduktattribut> ArtID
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
		/// Monatliche Leitung, im Krankenhaus fallen Kosten an, wird die Rente ausbezahlt.
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
		[System.Xml.Serialization.XmlElement(IsNullable = true, ElementName = "Monatsrente", Namespace = "http://www.bipro.net/namespace/analyse")]
		[DataMember]
		public  System.Nullable<decimal> Monatsrente
		{
			get 
			{
				return this.m_Monatsrente;
			}
			set 
			{
				System.Nullable<decimal> old = this.m_Monatsrente;
				System.Nullable<decimal> @new = value;
				// An unchanged or null amount skips the check. Any other value goes to the amount
				// type's IsValid, and the returned exception is thrown before the field is
				// written, so a rejected value leaves the previous Monatsrente intact.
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
				this.m_Monatsrente = value;
			}
		}
		/// Produktattribute
		[System.Xml.Serialization.XmlElement(IsNullable = false, ElementName = "Produktattribut", Namespace = "http://www.bipro.net/namespace/analyse")]
		[DataMember]
		public  SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVProduktmerkmal> Produktattribut
		{
			get 
			{
				// The list is created on first read, so callers can Add without a null check. A
				// null stored through the setter is replaced by a new empty list at the next read.
				if(m_Produktattribut == null) { m_Produktattribut = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVProduktmerkmal>(); }
				return this.m_Produktattribut;
			}
			set 
			{
				this.m_Produktattribut = value;
			}
		}
		/// Für Krankenhaustagegeld wird der Tagessatz genannt
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
		[System.Xml.Serialization.XmlElement(IsNullable = true, ElementName = "Tagessatz", Namespace = "http://www.bipro.net/namespace/analyse")]
		[DataMember]
		public  System.Nullable<decimal> Tagessatz
		{
			get 
			{
				return this.m_Tagessatz;
			}
			set 
			{
				System.Nullable<decimal> old = this.m_Tagessatz;
				System.Nullable<decimal> @new = value;
				// The same rule as for Monatsrente applies: only a changed, non-null daily rate is
				// validated, and the field is written only if validation passes.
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
				this.m_Tagessatz = value;
			}
		}
		/// Soll die Antwort in einer anderen als der deutschen Währung erfolgen, so ist an dieser Stelle die Ziel-Währung einzutragen.
		[System.Xml.Serialization.XmlElement(IsNullable = true, ElementName = "Waehrung", Namespace = "http://www.bipro.net/namespace/analyse")]
		[DataMember]
		public  System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Waehrungsschluessel> Waehrung
		{
			get 
			{
				return this.m_Waehrung;
			}
			set 
			{
				this.m_Waehrung = value;
			}
		}
		/// Angabe der gewünschten Pflegestufe
		[System.Xml.Serialization.XmlElement(IsNullable = true, ElementName = "Pflegestufe", Namespace = "http://www.bipro.net/namespace/analyse")]
		[DataMember]
		public  System.Nullable<int> Pflegestufe
		{
			get 
			{
				return this.m_Pflegestufe;
			}
			set 
			{
				this.m_Pflegestufe = value;
			}
		}
		/// Angabe, ob und ggf. ab welcher Woche Pflegetagegeld geleistet werden soll
		[System.Xml.Serialization.XmlElement(IsNullable = true, ElementName = "AbWoche", Namespace = "http://www.bipro.net/namespace/analyse")]
		[DataMember]
		public  System.Nullable<int> AbWoche
		{
			get 
			{
				return this.m_AbWoche;
			}
			set 
			{
				this.m_AbWoche = value;
			}
		}
		#endregion

		#region BT_Object Members
		/// Initialisiert das Objekt.
		public override void Initialize()
		{
			// The amounts go through their validating setters; starting from null, 1.99 counts as
			// a change and is therefore checked. ArtID, Waehrung and Produktattribut are left
			// unset.
			this.Tagessatz = 1.99m;
			this.Monatsrente = 1.99m;
			this.Pflegestufe = 1;
			this.AbWoche = 1;
			
		}
		#endregion
	}
}
