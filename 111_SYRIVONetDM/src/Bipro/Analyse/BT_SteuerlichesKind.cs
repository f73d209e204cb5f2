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
	/// Folgende Datensätze sind erfasst ?Zuordnung ?KindergeldVon ?KindergeldBis ?KindergeldNr ?ZustaendigeFamilienkasse ?KV-Nr, Rentenversicherungsnummer.
	/// <para/>
	/// Objekt: SteuerlichesKind, Namensraum: http://www.bipro.net/namespace/analyse, Datenschlüssel: 992
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType( TypeName="SteuerlichesKind", Namespace="http://www.bipro.net/namespace/analyse" )]
	public class BT_SteuerlichesKind: BT_ZusaetzlichePartnerdaten
	{
		#region Elementvariablen

		/// <summary>
		/// Ende des Zeitraums, für den Kindergeld bewilligt worden ist
		/// </summary>
		[XmlIgnore]
		private System.Nullable<System.DateTime> m_KindergeldBis_DateTime;

		/// <summary>
		/// Zuordnung des Steuerlichen Kindes im Sinne des anfordernden Systems (Interessenten- u Anlage-Sicht) [Verweis auf Datensatz 994]
		/// </summary>
		[XmlIgnore]
		private BT_SteuerlicheZuordnungKind m_Zuordnung;

		/// <summary>
		/// Kindergeldnummer
		/// </summary>
		[XmlIgnore]
		private System.String m_Kindergeldnummer;

		/// <summary>
		/// Anfang des Zeitraums, für den Kindergeld bewilligt worden ist
		/// </summary>
		[XmlIgnore]
		private System.Nullable<System.DateTime> m_KindergeldVon_DateTime;

		/// <summary>
		/// Zuständige Familienkasse
		/// </summary>
		[XmlIgnore]
		private BT_ZustaendigeFamilienkasse m_ZustaendigeFamilienkasse;

		/// <summary>
		/// Zuordnung des Steuerlichen Kindes im Sinne des Riester-Förderprogramms [Verweis auf Datensatz 994]
		/// </summary>
		[XmlIgnore]
		private BT_SteuerlicheZuordnungKind m_ZuordnungRiester;

		#endregion Elementvariablen
		/// <summary>
		/// Defaultkonstruktor.<para/>
		/// </summary>
		/// <remarks>
		/// Sollte alle verfügbaren Eigenschaften initialisieren.<para/>
		/// Die dabei verwendeten Defaultwerte werden vom jeweiligen Property zur Verfügung gestellt.<para/>
		/// Objekt: SteuerlichesKind, Namensraum: http://www.bipro.net/namespace/analyse, Datenschlüssel: 992
		/// </remarks>
		public BT_SteuerlichesKind() : base() { }

		/// <summary>
		/// Passing true fills all properties, including the three nested objects, with sample
		/// values; the base class receives the flag first.
		/// </summary>
		public BT_SteuerlichesKind( Boolean _initFlag ) : base( _initFlag )
		{

			if ( _initFlag ) {
				Initialize();
			}

		}

		#region Properties

		/// <summary>
		/// Ende des Zeitraums, für den Kindergeld bewilligt worden ist
		/// </summary>
		[XmlIgnore]
		public System.Nullable<System.DateTime> KindergeldBis_DateTime
		{
			get {
				return m_KindergeldBis_DateTime;
			}
			set {
				m_KindergeldBis_DateTime = value;
			}
		}

		/// <summary>
		/// This is the serialized form of KindergeldBis_DateTime, always written as yyyy-MM-dd; XML
		/// and DataContract go through this string, not through the DateTime property.
		/// </summary>
		[DataMember]
		[XmlElement( ElementName="KindergeldBis", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse" )]
		public System.String KindergeldBis
		{
			get {
				// The time part is dropped on output, so a value set with a time of day comes back
				// as the date alone after a round trip.
				if ( m_KindergeldBis_DateTime != null ) {
					return m_KindergeldBis_DateTime.Value.ToString("yyyy-MM-dd");
				} else {
					return null;
				}
			}
			set {
				// Null is ignored instead of clearing the date, so the string setter cannot reset
				// a date that is already set; only KindergeldBis_DateTime can.
				if ( value != null ) {
					BT_Exception _Exception;
					// The format check by BT_ST_Datum runs first; a string that passes it but that
					// DateTime.TryParse cannot read still fails below with FalschesDatumsFormat.
					if ( !BT_ST_Datum.IsValid( value, out _Exception ) ) {
						throw _Exception;
					}
					System.DateTime tempValue = new DateTime();
					// TryParse uses the current thread culture, so how the text is read depends on
					// the culture the process runs under.
					if ( DateTime.TryParse( value, out tempValue ) ) {
						m_KindergeldBis_DateTime = tempValue;
					} else {
						throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,  null, Resources.FalschesDatumsFormat));
					}
				}
			}
		}

		/// <summary>
		///  Ende des Zeitraums, für den Kindergeld bewilligt worden ist
		/// </summary>
		[XmlIgnore]
		public System.String KindergeldBis_Datum
		{
			get {
				if ( m_KindergeldBis_DateTime != null ) {
					return m_KindergeldBis_DateTime.Value.ToString("dd.MM.yyyy");
				} else {
					return null;
				}
			}
			set {
				// The dots in the pattern are unescaped and match any character, and there are no
				// anchors, so any string that merely contains such a sequence passes; the real
				// check is TryParse below.
				System.Text.RegularExpressions.Regex regexObj = new System.Text.RegularExpressions.Regex( "[0-3][0-9].[0-1][0-9].\\d{4}" );
				// A null value or a string that does not match is ignored without an error and the
				// old date stays.
				if ( value != null && regexObj.IsMatch( value ) ) {
					System.DateTime tempValue = new DateTime();
					if ( DateTime.TryParse( value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out tempValue ) ) {
						m_KindergeldBis_DateTime = tempValue;
					} else {
						throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,  null, Resources.FalschesDatumsFormat));
					}
				}
			}
		}

		/// <summary>
		/// Zuordnung des Steuerlichen Kindes im Sinne des anfordernden Systems (Interessenten- u Anlage-Sicht) [Verweis auf Datensatz 994]
		/// </summary>
		[DataMember]
		[XmlElement( ElementName="Zuordnung", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse" )]
		public BT_SteuerlicheZuordnungKind Zuordnung
		{
			get {
				return m_Zuordnung;
			}
			set {
				m_Zuordnung = value;
			}
		}

		/// <summary>
		/// Kindergeldnummer
		/// </summary>
		[DataMember]
		[XmlElement( ElementName="Kindergeldnummer", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse" )]
		[BT_Valid( MaxLaenge="17", MinLaenge="0" )]
		public System.String Kindergeldnummer
		{
			get {
				return m_Kindergeldnummer;
			}
			set {
				// As with the amounts, only a changed non-null number is checked; BT_ST_Text017
				// limits the length to 17 characters, and null is stored without a check.
				if ( m_Kindergeldnummer != value && value != null ) {
					BT_Exception _Exception;
					if ( !BT_ST_Text017.IsValid( value, out _Exception ) ) {
						throw _Exception;
					}
				}
				m_Kindergeldnummer = value;
			}
		}

		/// <summary>
		/// Anfang des Zeitraums, für den Kindergeld bewilligt worden ist
		/// </summary>
		[XmlIgnore]
		public System.Nullable<System.DateTime> KindergeldVon_DateTime
		{
			get {
				return m_KindergeldVon_DateTime;
			}
			set {
				m_KindergeldVon_DateTime = value;
			}
		}

		/// <summary>
		/// This is the serialized form of KindergeldVon_DateTime; it behaves the same way as
		/// KindergeldBis, printing only the date and keeping the old value when null is assigned.
		/// </summary>
		[DataMember]
		[XmlElement( ElementName="KindergeldVon", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse" )]
		public System.String KindergeldVon
		{
			get {
				if ( m_KindergeldVon_DateTime != null ) {
					return m_KindergeldVon_DateTime.Value.ToString("yyyy-MM-dd");
				} else {
					return null;
				}
			}
			set {
				if ( value != null ) {
					BT_Exception _Exception;
					if ( !BT_ST_Datum.IsValid( value, out _Exception ) ) {
						throw _Exception;
					}
					System.DateTime tempValue = new DateTime();
					if ( DateTime.TryParse( value, out tempValue ) ) {
						m_KindergeldVon_DateTime = tempValue;
					} else {
						throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,  null, Resources.FalschesDatumsFormat));
					}
				}
			}
		}

		/// <summary>
		///  Anfang des Zeitraums, für den Kindergeld bewilligt worden ist
		/// </summary>
		[XmlIgnore]
		public System.String KindergeldVon_Datum
		{
			get {
				if ( m_KindergeldVon_DateTime != null ) {
					return m_KindergeldVon_DateTime.Value.ToString("dd.MM.yyyy");
				} else {
					return null;
				}
			}
			set {
				// This is the same loose pattern as in KindergeldBis_Datum; a value that does not
				// match, or null, leaves the date unchanged.
				System.Text.RegularExpressions.Regex regexObj = new System.Text.RegularExpressions.Regex( "[0-3][0-9].[0-1][0-9].\\d{4}" );
				if ( value != null && regexObj.IsMatch( value ) ) {
					System.DateTime tempValue = new DateTime();
					if ( DateTime.TryParse( value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out tempValue ) ) {
						m_KindergeldVon_DateTime = tempValue;
					} else {
						throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,  null, Resources.FalschesDatumsFormat));
					}
				}
			}
		}

		/// <summary>
		/// Zuständige Familienkasse
		/// </summary>
		[DataMember]
		[XmlElement( ElementName="ZustaendigeFamilienkasse", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse" )]
		public BT_ZustaendigeFamilienkasse ZustaendigeFamilienkasse
		{
			get {
				return m_ZustaendigeFamilienkasse;
			}
			set {
				m_ZustaendigeFamilienkasse = value;
			}
		}

		/// <summary>
		/// Zuordnung des Steuerlichen Kindes im Sinne des Riester-Förderprogramms [Verweis auf Datensatz 994]
		/// </summary>
		[DataMember]
		[XmlElement( ElementName="ZuordnungRiester", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse" )]
		public BT_SteuerlicheZuordnungKind ZuordnungRiester
		{
			get {
				return m_ZuordnungRiester;
			}
			set {
				m_ZuordnungRiester = value;
			}
		}

		#endregion Properties

		#region Methoden

		/// <summary>
		/// Initialisierungsmethode
		/// </summary>
		public override void Initialize()
		{
			// The DateTime properties are set directly, so the sample dates skip the string
			// validation of the serialized properties.
			KindergeldBis_DateTime = (new DateTime(2000, 1, 1));
			Kindergeldnummer = "Test";
			KindergeldVon_DateTime = (new DateTime(2000, 1, 1));
			// The nested objects are built with true so that the sample tree is complete; each one
			// runs its own Initialize.
			Zuordnung = new BT_SteuerlicheZuordnungKind(true);
			ZuordnungRiester = new BT_SteuerlicheZuordnungKind(true);
			ZustaendigeFamilienkasse = new BT_ZustaendigeFamilienkasse(true);
		}

		#endregion Methoden
	} // End of class BT_SteuerlichesKind
} // End of namespace
