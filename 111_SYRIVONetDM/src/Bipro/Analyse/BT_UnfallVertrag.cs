/*
 * Holds the data of an existing accident insurance contract as nullable fields, each reached
 * through a property that XML and data contract serialization use. Rate-like values are checked
 * with BT_ST_Prozent and money amounts with BT_ST_Betrag before they are stored, and a failed
 * check throws the BT_Exception it returns and leaves the field as it was. When the object is
 * built with a true flag, Initialize fills every property with fixed sample values. Two setter
 * methods turn text input into the typed invaliditaetsgrad and assistance properties.
 */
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
	/// Die Klasse enthält Daten eines bestehenden Unfallvertrags.
	/// <para/>
	/// Objekt: UnfallVertrag, Namensraum: http://www.bipro.net/namespace/analyse, Datenschlüssel: 1221
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType( TypeName="UnfallVertrag", Namespace="http://www.bipro.net/namespace/analyse" )]
	public class BT_UnfallVertrag: BT_BestehenderVertrag
	{
		#region Elementvariablen

		/// <summary>
		/// Assistance in Unfallsituationen mitversichert.
		/// </summary>
		[XmlIgnore]
		private System.Nullable<System.Boolean> m_AssistanceLeistung;

		/// <summary>
		/// Invaliditätsgrad Unfallrente.
		/// </summary>
		[XmlIgnore]
		private System.Nullable<System.Decimal> m_InvaliditaetsgradUnfallRente;

		/// <summary>
		/// Unfalltagegeldtarif.
		/// </summary>
		[XmlIgnore]
		private System.Nullable<System.Decimal> m_Unfalltagegeld;

		/// <summary>
		/// Krankenhaustagegeldtarif.
		/// </summary>
		[XmlIgnore]
		private System.Nullable<System.Decimal> m_Krankenhaustagegeld;

		/// <summary>
		/// Kosmetische Operationen mitversichert.
		/// </summary>
		[XmlIgnore]
		private System.Nullable<System.Decimal> m_KosmetischeOperationen;

		/// <summary>
		/// Karenztage.
		/// </summary>
		[XmlIgnore]
		private System.Nullable<System.Int32> m_TagegeldAb;

		/// <summary>
		/// Uebergangsleistung leistungsfrei bis.
		/// </summary>
		[XmlIgnore]
		private System.Nullable<System.Decimal> m_Uebergangsleistung;

		#endregion Elementvariablen
		/// <summary>
		/// Defaultkonstruktor.<para/>
		/// </summary>
		/// <remarks>
		/// Sollte alle verfügbaren Eigenschaften initialisieren.<para/>
		/// Die dabei verwendeten Defaultwerte werden vom jeweiligen Property zur Verfügung gestellt.<para/>
		/// Objekt: UnfallVertrag, Namensraum: http://www.bipro.net/namespace/analyse, Datenschlüssel: 1221
		/// </remarks>
		public BT_UnfallVertrag() : base() { }

		/// <summary>
		/// The base constructor runs first with the same flag; only then, and only when the flag is
		/// true, are this class's own properties filled by Initialize.
		/// </summary>
		public BT_UnfallVertrag( Boolean _initFlag ) : base( _initFlag )
		{

			
			if ( _initFlag ) {
				Initialize();
			}

		
		}

		#region Properties

		/// <summary>
		/// Assistance in Unfallsituationen mitversichert.
		/// </summary>
		[DataMember]
		[XmlElement( ElementName="AssistanceLeistung", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse" )]
		public System.Nullable<System.Boolean> AssistanceLeistung
		{
			get {
				return m_AssistanceLeistung;
			}
			set {
				m_AssistanceLeistung = value;
			}
		}

		/// <summary>
		/// Invaliditätsgrad Unfallrente.
		/// </summary>
		[DataMember]
		[XmlElement( ElementName="InvaliditaetsgradUnfallRente", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse" )]
		[BT_Valid( MinWert="0" )]
		public System.Nullable<System.Decimal> InvaliditaetsgradUnfallRente
		{
			get {
				return m_InvaliditaetsgradUnfallRente;
			}
			set {
				// Validation runs only when the new value differs from the stored one and is not
				// null, so assigning null always clears the field and re-assigning an equal value
				// never throws.
				if ( m_InvaliditaetsgradUnfallRente != value && value != null ) {
					BT_Exception _Exception;
					if ( !BT_ST_Prozent.IsValid( value, out _Exception ) ) {
						// The field keeps its old value here because the assignment below is never
						// reached.
						throw _Exception;
					}
				}
				m_InvaliditaetsgradUnfallRente = value;
			}
		}

		/// <summary>
		/// Unfalltagegeldtarif.
		/// </summary>
		[DataMember]
		[XmlElement( ElementName="Unfalltagegeld", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse" )]
		[BT_Valid( MaxNachkommastellen="2", MaxWert="9999999999.99" )]
		public System.Nullable<System.Decimal> Unfalltagegeld
		{
			get {
				return m_Unfalltagegeld;
			}
			set {
				// This setter and the other amount setters use BT_ST_Betrag rather than
				// BT_ST_Prozent, so they carry the amount checks instead of the percentage checks.
				if ( m_Unfalltagegeld != value && value != null ) {
					BT_Exception _Exception;
					if ( !BT_ST_Betrag.IsValid( value, out _Exception ) ) {
						throw _Exception;
					}
				}
				m_Unfalltagegeld = value;
			}
		}

		/// <summary>
		/// Krankenhaustagegeldtarif.
		/// </summary>
		[DataMember]
		[XmlElement( ElementName="Krankenhaustagegeld", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse" )]
		[BT_Valid( MaxNachkommastellen="2", MaxWert="9999999999.99" )]
		public System.Nullable<System.Decimal> Krankenhaustagegeld
		{
			get {
				return m_Krankenhaustagegeld;
			}
			set {
				if ( m_Krankenhaustagegeld != value && value != null ) {
					BT_Exception _Exception;
					if ( !BT_ST_Betrag.IsValid( value, out _Exception ) ) {
						throw _Exception;
					}
				}
				m_Krankenhaustagegeld = value;
			}
		}

		/// <summary>
		/// Kosmetische Operationen mitversichert.
		/// </summary>
		[DataMember]
		[XmlElement( ElementName="KosmetischeOperationen", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse" )]
		[BT_Valid( MaxNachkommastellen="2", MaxWert="9999999999.99" )]
		public System.Nullable<System.Decimal> KosmetischeOperationen
		{
			get {
				return m_KosmetischeOperationen;
			}
			set {
				if ( m_KosmetischeOperationen != value && value != null ) {
					BT_Exception _Exception;
					if ( !BT_ST_Betrag.IsValid( value, out _Exception ) ) {
						throw _Exception;
					}
				}
				m_KosmetischeOperationen = value;
			}
		}

		/// <summary>
		/// Karenztage.
		/// </summary>
		[DataMember]
		[XmlElement( ElementName="TagegeldAb", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse" )]
		public System.Nullable<System.Int32> TagegeldAb
		{
			get {
				return m_TagegeldAb;
			}
			// Unlike the decimal properties, this setter runs no check, so any integer, negative
			// ones included, or null is stored as given.
			set {
				m_TagegeldAb = value;
			}
		}

		/// <summary>
		/// Uebergangsleistung leistungsfrei bis.
		/// </summary>
		[DataMember]
		[XmlElement( ElementName="Uebergangsleistung", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse" )]
		[BT_Valid( MaxNachkommastellen="2", MaxWert="9999999999.99" )]
		public System.Nullable<System.Decimal> Uebergangsleistung
		{
			get {
				return m_Uebergangsleistung;
			}
			set {
				if ( m_Uebergangsleistung != value && value != null ) {
					BT_Exception _Exception;
					if ( !BT_ST_Betrag.IsValid( value, out _Exception ) ) {
						throw _Exception;
					}
				}
				m_Uebergangsleistung = value;
			}
		}

		#endregion Properties

		#region Methoden

		/// <summary>
		/// Initialisierungsmethode
		/// </summary>
		public override void Initialize()
		{
			// These assignments go through the property setters, so each sample value runs through
			// the same BT_ST_Prozent or BT_ST_Betrag check as any other input.
			InvaliditaetsgradUnfallRente = (System.Decimal)1.99;
			AssistanceLeistung = false;
			Unfalltagegeld = (System.Decimal)1.99;
			Krankenhaustagegeld = (System.Decimal)1.99;
			KosmetischeOperationen = (System.Decimal)1.99;
			TagegeldAb = 1;
			Uebergangsleistung = (System.Decimal)1.99;
		}

		/// <summary>
		/// Convert.ToDecimal reads the text with the current thread culture, so the decimal
		/// separator it expects depends on that culture, and a null string yields 0 rather than
		/// null.
		/// </summary>
		public void SetInvaliditaetsGrad( string _s )
		{
			try
			{
				// Only a FormatException is caught; an OverflowException from a too-large number
				// or a BT_Exception from the property check passes through to the caller.
				this.InvaliditaetsgradUnfallRente = Convert.ToDecimal( _s );
			}
			catch ( System.FormatException )
			{
				// Text that is not a number, such as "abc", clears the value instead of leaving
				// the previous one in place.
				this.InvaliditaetsgradUnfallRente = null;
			}
		}

		public void SetAssistance( string _s )
		{
			// The comparison is exact and case-sensitive: "ja" gives true, while "Ja", "nein", an
			// empty string or null all give false, so the property is never left null by this
			// method.
			this.AssistanceLeistung = ( _s == "ja" );
		}

		#endregion Methoden
	} // End of class BT_UnfallVertrag
} // End of namespace
