/*
 * Holds one entry with an ArtID of type BT_EnumSonderausstattungBasis, a description and an
 * amount, on top of BT_Objekt, for the fahrzeug XML namespace. The description and the amount are
 * checked by BT_ST_Text050 and BT_ST_Betrag only when they change to a non-null value. A failed
 * check throws before the field is written, so the old value survives. Initialize sets fixed
 * sample values and leaves ArtID untouched.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Linq.Expressions;
// Benötigt Global
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
	[Serializable]
	[DataContract()]
	[XmlType(TypeName = "Sonderausstattung", Namespace = "http://www.bipro.net/namespace/fahrzeug")]
	public class BT_Sonderausstattung : BT_Objekt
	{

		#region Attribute
		[XmlIgnore()]
		private Bipro.Datentypen.BT_EnumSonderausstattungBasis m_ArtID;

		[XmlIgnore()]
		private string m_Beschreibung;

		[XmlIgnore()]
		private decimal? m_Betrag;

		#endregion
		#region Konstruktoren


		
		public BT_Sonderausstattung()
			: base()
		{
		
		}
		
		public BT_Sonderausstattung(bool _initFlag) : base(_initFlag)
		{
			if (_initFlag)
				this.Initialize();
		}
		#endregion
		#region Operatoren


		#endregion
		#region Methoden



		#endregion
		#region Properties 
		[DataMember]
		[XmlElement(ElementName = "ArtID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")] 
		public Bipro.Datentypen.BT_EnumSonderausstattungBasis ArtID 
		{
			get 
			{
				return this.m_ArtID;
			}
			set 
			{
				// ArtID is stored as given, with no check in this setter.
				this.m_ArtID = value;
			}
		}
		[DataMember]
		[XmlElement(ElementName = "Beschreibung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/fahrzeug")] 
		[BT_Valid(MaxLaenge = "50", MinLaenge = "0")] 
		public string Beschreibung 
		{
			get 
			{
				return this.m_Beschreibung;
			}
			set 
			{
				// Unchanged values and null skip the check, and assigning null clears the
				// description.
				if ( this.m_Beschreibung != value ) 
				{
					if (value != null)
					{
						BT_Exception l_Fehler;
						
						// The limits are enforced by BT_ST_Text050.IsValid. The BT_Valid attribute
						// above, which states 0 to 50 characters, is not consulted in this setter.
						if (!Bipro.Datentypen.BT_ST_Text050.IsValid(value, out l_Fehler))
							throw l_Fehler;
					
					}
				}
				this.m_Beschreibung = value;
			}
		}
		[DataMember]
		[XmlElement(ElementName = "Betrag", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")] 
		[BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")] 
		public decimal? Betrag 
		{
			get 
			{
				return this.m_Betrag;
			}
			set 
			{
				// Reassigning the same amount or assigning null skips BT_ST_Betrag, and null
				// clears the stored amount.
				if ( this.m_Betrag != value ) 
				{
					if (value.HasValue)
					{
						BT_Exception l_Fehler;
						
						// Example: 1.99 has two decimals and lies below the attribute's maximum of
						// 9999999999.99, but whether it is accepted is decided by
						// BT_ST_Betrag.IsValid alone.
						if (!Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out l_Fehler))
							throw l_Fehler;
					}
				}
				this.m_Betrag = value;
			}
		}

		#endregion
		#region Funktionen
		#endregion

		

		#region Überschriebene Methoden
		/// <summary>
		/// This method does not call base.Initialize and leaves ArtID unset. Both assignments go
		/// through the validating setters, so "Test" and 1.99 must pass their checks.
		/// </summary>
		public override void Initialize()
		{
			Beschreibung = "Test";
			Betrag = 1.99M;
		}
		#endregion

		#region INotifyPropertyChanged

		#endregion
	
	}
}
