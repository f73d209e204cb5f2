/*
 * Holds a request for a daily-allowance health tariff: it adds a waiting period (Karenzzeit) and a
 * daily rate (Tagessatz) to the full-cover request it extends. The flag constructor passes the
 * flag to the base constructor and then calls Initialize. Initialize is overridden here without
 * calling the base version. A flagged instance therefore gets Karenzzeit 1 and Tagessatz 1.99, and
 * the base defaults for Selbstbehalt and KVAbsicherung are never applied.
 */
namespace SYRIVO.Net.DM.Bipro.Analyse
{
    using System;
    using System.Runtime.Serialization;    
    using SYRIVO.Net.Global.Serialisierung;
    
    
    /// <summary>
    /// Klasse um die Daten für KVTagegeldWunsch zu speichern
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bipro.net/namespace/analyse", TypeName="KVTagegeldWunsch"), Serializable()]
    [DataContract]
    public partial class BT_KVTagegeldWunsch : BT_KVVollWunsch
    {
		#region Members
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<int> m_Karenzzeit;
	    [System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<decimal> m_Tagessatz;
		#endregion 

		#region Constructors
		/// Konstruktoren
		public BT_KVTagegeldWunsch()
		{
		}
		/// Konstruktoren
		public BT_KVTagegeldWunsch(bool _initFlag)
			: base(_initFlag)
		{
			// This is the second run of the override, after the base constructor's run. It writes
			// equal values, so the Tagessatz check is skipped.
			if (_initFlag) 
			{
				Initialize();
			}
		}
		#endregion

		#region Properties
		/// Karenzzeit
		[System.Xml.Serialization.XmlElement(IsNullable = true, ElementName = "Karenzzeit", Namespace = "http://www.bipro.net/namespace/analyse")]
		[DataMember]
		public  System.Nullable<int> Karenzzeit
		{
			get 
			{
				return this.m_Karenzzeit;
			}
			set 
			{
				this.m_Karenzzeit = value;
			}
		}
		/// Tagessatz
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
				// Validation runs only when the value changes to a non-null amount. Clearing with
				// null or assigning the stored amount again goes straight through, and a rejected
				// amount leaves the old value in place.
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
		#endregion

		#region BT_Object Members
		/// Initialisiert das Objekt.
		public override void Initialize()
		{
			this.Karenzzeit = 1;
			this.Tagessatz = 1.99m;
			
		}
		#endregion
    }
}
