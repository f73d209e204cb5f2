using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Vertrag;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	/// <summary>
	/// Sozialversicherungsbeiträge.
	/// <para/>
	/// Objekt: Sozialversicherung, Namensraum: http://www.bipro.net/namespace/analyse, Datenschlüssel: 986
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType( TypeName="Sozialversicherung", Namespace="http://www.bipro.net/namespace/analyse" )]
	public class BT_Sozialversicherung: BT_Objekt
	{
		#region Elementvariablen

		/// <summary>
		/// Arbeitgeberbeitrag zur Sozialversicherung in EUR.
		/// </summary>
		[XmlIgnore]
		private System.Nullable<System.Decimal> m_AGBeitrag;

		/// <summary>
		/// Arbeitgeberbeitragssatz zur Sozialversicherung in %.
		/// </summary>
		[XmlIgnore]
		private System.Nullable<System.Decimal> m_AGBeitragssatz;

		/// <summary>
		/// Arbeitnehmerbeitrag zur Sozialversicherung in EUR.
		/// </summary>
		[XmlIgnore]
		private System.Nullable<System.Decimal> m_ANBeitrag;

		/// <summary>
		/// Arbeitnehmerbeitragssatz zur Sozialversicherung in %.
		/// </summary>
		[XmlIgnore]
		private System.Nullable<System.Decimal> m_ANBeitragssatz;

		/// <summary>
		/// Kinderlosenzuschlag zur Pflegeversicherung.
		/// </summary>
		[XmlIgnore]
		private System.Nullable<System.Decimal> m_ANZusatzBeitrag;

		/// <summary>
		/// Art der Sozialversicherung.
		/// </summary>
		[XmlIgnore]
		private System.Nullable<BT_ST_SozialversicherungArt> m_ArtID;

		/// <summary>
		/// Bemessungsgröße in EUR für die Sozialversicherung.
		/// </summary>
		[XmlIgnore]
		private System.Nullable<System.Decimal> m_Bemessungsgroesse;

		#endregion Elementvariablen
		/// <summary>
		/// Defaultkonstruktor.<para/>
		/// </summary>
		/// <remarks>
		/// Sollte alle verfügbaren Eigenschaften initialisieren.<para/>
		/// Die dabei verwendeten Defaultwerte werden vom jeweiligen Property zur Verfügung gestellt.<para/>
		/// Objekt: Sozialversicherung, Namensraum: http://www.bipro.net/namespace/analyse, Datenschlüssel: 986
		/// </remarks>
		public BT_Sozialversicherung() : base() { }

		/// <summary>
		/// Passing true fills every property with fixed sample values through Initialize; the
		/// parameterless constructor leaves them all null so that deserialization starts from an
		/// empty object.
		/// </summary>
		public BT_Sozialversicherung( Boolean _initFlag ) : base( _initFlag )
		{

			// The base constructor has already received the flag, so base fields are set before
			// the overridden Initialize below assigns this class's own fields.
			if ( _initFlag ) {
				Initialize();
			}

		}

		#region Properties

		/// <summary>
		/// Arbeitgeberbeitrag zur Sozialversicherung in EUR.
		/// </summary>
		[DataMember]
		[XmlElement( ElementName="AGBeitrag", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse" )]
		[BT_Valid( MaxNachkommastellen="2", MaxWert="9999999999.99" )]
		public System.Nullable<System.Decimal> AGBeitrag
		{
			get {
				return m_AGBeitrag;
			}
			set {
				// Validation runs only for a changed, non-null value: assigning null always clears
				// the field, and reassigning the current value never throws even if it would now
				// fail the check.
				if ( m_AGBeitrag != value && value != null ) {
					BT_Exception _Exception;
					// On failure the exception built by BT_ST_Betrag is thrown unchanged and the
					// field keeps its old value, because the assignment below is never reached.
					if ( !BT_ST_Betrag.IsValid( value, out _Exception ) ) {
						throw _Exception;
					}
				}
				m_AGBeitrag = value;
			}
		}

		/// <summary>
		/// Arbeitgeberbeitragssatz zur Sozialversicherung in %.
		/// </summary>
		[DataMember]
		[XmlElement( ElementName="AGBeitragssatz", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse" )]
		[BT_Valid( MinWert="0" )]
		public System.Nullable<System.Decimal> AGBeitragssatz
		{
			get {
				return m_AGBeitragssatz;
			}
			set {
				if ( m_AGBeitragssatz != value && value != null ) {
					BT_Exception _Exception;
					// Rates are checked as BT_ST_Prozent rather than as an amount, so the
					// two-decimal and maximum-value limits that apply to the euro fields are not
					// enforced here.
					if ( !BT_ST_Prozent.IsValid( value, out _Exception ) ) {
						throw _Exception;
					}
				}
				m_AGBeitragssatz = value;
			}
		}

		/// <summary>
		/// Arbeitnehmerbeitrag zur Sozialversicherung in EUR.
		/// </summary>
		[DataMember]
		[XmlElement( ElementName="ANBeitrag", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse" )]
		[BT_Valid( MaxNachkommastellen="2", MaxWert="9999999999.99" )]
		public System.Nullable<System.Decimal> ANBeitrag
		{
			get {
				return m_ANBeitrag;
			}
			set {
				if ( m_ANBeitrag != value && value != null ) {
					BT_Exception _Exception;
					if ( !BT_ST_Betrag.IsValid( value, out _Exception ) ) {
						throw _Exception;
					}
				}
				m_ANBeitrag = value;
			}
		}

		/// <summary>
		/// Arbeitnehmerbeitragssatz zur Sozialversicherung in %.
		/// </summary>
		[DataMember]
		[XmlElement( ElementName="ANBeitragssatz", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse" )]
		[BT_Valid( MinWert="0" )]
		public System.Nullable<System.Decimal> ANBeitragssatz
		{
			get {
				return m_ANBeitragssatz;
			}
			set {
				if ( m_ANBeitragssatz != value && value != null ) {
					BT_Exception _Exception;
					if ( !BT_ST_Prozent.IsValid( value, out _Exception ) ) {
						throw _Exception;
					}
				}
				m_ANBeitragssatz = value;
			}
		}

		/// <summary>
		/// Kinderlosenzuschlag zur Pflegeversicherung.
		/// </summary>
		[DataMember]
		[XmlElement( ElementName="ANZusatzBeitrag", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse" )]
		[BT_Valid( MaxNachkommastellen="2", MaxWert="9999999999.99" )]
		public System.Nullable<System.Decimal> ANZusatzBeitrag
		{
			get {
				return m_ANZusatzBeitrag;
			}
			set {
				if ( m_ANZusatzBeitrag != value && value != null ) {
					BT_Exception _Exception;
					if ( !BT_ST_Betrag.IsValid( value, out _Exception ) ) {
						throw _Exception;
					}
				}
				m_ANZusatzBeitrag = value;
			}
		}

		/// <summary>
		/// Art der Sozialversicherung.
		/// </summary>
		[DataMember]
		[XmlElement( ElementName="ArtID", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse" )]
		public System.Nullable<BT_ST_SozialversicherungArt> ArtID
		{
			get {
				return m_ArtID;
			}
			set {
				// The enum value is stored without a check; any value outside the cases in
				// GetANSteuerKVBeitrag simply yields 0 there.
				m_ArtID = value;
			}
		}

		/// <summary>
		/// Bemessungsgröße in EUR für die Sozialversicherung.
		/// </summary>
		[DataMember]
		[XmlElement( ElementName="Bemessungsgroesse", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse" )]
		[BT_Valid( MaxNachkommastellen="2", MaxWert="9999999999.99" )]
		public System.Nullable<System.Decimal> Bemessungsgroesse
		{
			get {
				return m_Bemessungsgroesse;
			}
			set {
				if ( m_Bemessungsgroesse != value && value != null ) {
					BT_Exception _Exception;
					if ( !BT_ST_Betrag.IsValid( value, out _Exception ) ) {
						throw _Exception;
					}
				}
				m_Bemessungsgroesse = value;
			}
		}

		#endregion Properties

		#region Methoden

		/// <summary>
		/// Initialisierungsmethode
		/// </summary>
		public override void Initialize()
		{
			// Each sample value goes through its setter, so it must pass the same validation as
			// any caller's value.
			ANBeitrag = (System.Decimal)1.99;
			ANZusatzBeitrag = (System.Decimal)1.99;
			AGBeitrag = (System.Decimal)1.99;
			ANBeitragssatz = (System.Decimal)1.99;
			AGBeitragssatz = (System.Decimal)1.99;
			Bemessungsgroesse = (System.Decimal)1.99;
		}

		/// <summary>
		/// Rückgabe (ANBeitrag + ANZusatzBeitrag)
		/// </summary>
		public decimal ANBeitragMitZusatzBeitrag()
		{
			// A missing contribution counts as 0, so the sum is never null: both null gives 0, and
			// ANBeitrag 100.00 with ANZusatzBeitrag null gives 100.00.
			decimal dAN = this.ANBeitrag != null ? (decimal) this.ANBeitrag : 0;
			decimal dZB = this.ANZusatzBeitrag != null ? (decimal)this.ANZusatzBeitrag : 0;

			// The sum is not rounded; with two-decimal inputs it also stays at two decimals.
			return dAN + dZB;
		}
		/// <summary>
		/// Anteil Krankenversicherung
		/// </summary>
		/// <returns></returns>
		public decimal GetANSteuerKVBeitrag()
		{
			// Without a type the share cannot be classified, so the method returns 0 rather than
			// guessing.
			if ( this.ArtID != null )
			{
				BT_ST_SozialversicherungArt obj = (BT_ST_SozialversicherungArt)this.ArtID;
				switch ( obj )
				{
					case BT_ST_SozialversicherungArt.Krankheit:
						// For health insurance 96 % of the employee contribution counts, rounded
						// to cents with Math.Round's default banker's rounding: 150.00 gives
						// 144.00, 123.45 gives 118.512 and then 118.51.
						return Math.Round( ( this.ANBeitrag != null ? (decimal)this.ANBeitrag : 0 ) * (decimal)0.96, 2 );

					case BT_ST_SozialversicherungArt.Pflege:
						// For long-term care the full employee contribution counts, without
						// rounding; the surcharge in ANZusatzBeitrag is left out.
						return this.ANBeitrag != null ? (decimal)this.ANBeitrag : 0;

					// Every other type contributes nothing to the tax-relevant health insurance
					// share.
					default:
						break;
				}
			}

			return 0;
		}

		#endregion Methoden
	} // End of class BT_Sozialversicherung
} // End of namespace
