namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	using M = SYRIVO.Net.DM.Bipro.Datentypen;
	using P = SYRIVO.Net.DM.Properties;
	using G = SYRIVO.Net.Global;
	using System;
	using System.Xml.Serialization;
	using System.Runtime.Serialization;
	using System.Text.RegularExpressions;

	/// <summary>
	/// BIPRO Tarifierung 430 V1.7.0 S. 59 
	/// 
	/// Einschluss/Ausschluss der Nutzung der Leistungen von Leistungserbringern oder von technischen Einbindungspunktendurch
	/// Maklernummmer. 
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType( TypeName = "Leistungsausschluss", Namespace = NameSpace.Tarifierung )]
	public class BT_Leistungsausschluss : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{
		/// <summary>
		///	BIPRO Tarifierung 430 V1.7.0 S. 59
		/// 
		/// Art des Eintrags. 
		/// </summary>		
		[XmlIgnore]
		private M.BT_EnumLeistungsausschlussBasis m_ArtID;

		/// <summary>
		///	BIPRO Tarifierung 430 V1.7.0 S. 59
		/// 
		/// Genauere Einordnung des Eintrags in die Kategorie. 
		/// </summary>		
		[XmlIgnore]
		private string m_Art;

		/// <summary>
		///	BIPRO Tarifierung 430 V1.7.0 S. 59
		/// 
		/// Grund für den Ausschluss. 
		/// </summary>		
		[XmlIgnore]
		private string m_Grund;

		/// <summary>
		///	BIPRO Tarifierung 430 V1.7.0 S. 59
		/// 
		/// Datum, bis zu dem die Einschränkung gilt. 
		/// </summary>		
		[XmlIgnore]
		private DateTime? m_Endetermin_DateTime;

		/// <summary>
		///	BIPRO Tarifierung 430 V1.7.0 S. 59
		/// 
		/// Zeitraum, für den die Einschränkung gilt. Das Attribut Endetermin missversteht das Attibut Dauer nicht. Nach
		/// Eintritt des Endetermins kann noch die Dauer zu laufen haben. 
		/// </summary>		
		[XmlIgnore]
		private BT_Dauer m_Dauer;


		/// <summary>
		/// Für Deserialisierung notwendig
		/// </summary>
		public BT_Leistungsausschluss() {}
 
		/// <summary>
		/// Konstruktor 
		/// </summary>
		/// <param name="_initFlag">Bei true werden alle List<> instanziiert</param>
		public BT_Leistungsausschluss( bool _initFlag ) : base( _initFlag ) 
		{
			// Only the initialising constructor fills in values; the parameterless one stays empty
			// so deserialisation does not overwrite incoming data with defaults.
			if ( _initFlag )
				Initialize() ;
		}


		/// <summary>
		/// BIPRO Tarifierung 430 V1.7.0 S. 59 
		/// </summary>
		[DataMember()]
		[XmlElement( ElementName = "ArtID", IsNullable = true, Namespace = NameSpace.Tarifierung)]
		public M.BT_EnumLeistungsausschlussBasis ArtID 
		{
			get
			{
				return m_ArtID;
			}

			set
			{
				m_ArtID = value;
			}
		}

		/// <summary>
		/// BIPRO Tarifierung 430 V1.7.0 S. 59 
		/// </summary>
		[DataMember()]
		[XmlElement( ElementName = "Art", IsNullable = false, Namespace = NameSpace.Tarifierung)]
		[G.Serialisierung.BT_ValidAttribute(MaxLaenge="255",MinLaenge="0")]
		public string Art 
		{
			get
			{
				return m_Art;
			}

			set
			{
				G.Meldung.BT_Exception exception ;
				// An unchanged or null value skips the Text255 check. An invalid value throws
				// before the field is assigned.
				if ( m_Art != value && 
					value != null && ! M.BT_ST_Text255.IsValid( value, out exception ) ) 
				{
					throw exception ;
				}
				m_Art = value;
			}
		}

		/// <summary>
		/// BIPRO Tarifierung 430 V1.7.0 S. 59 
		/// </summary>
		[DataMember()]
		[XmlElement( ElementName = "Grund", IsNullable = false, Namespace = NameSpace.Tarifierung)]
		[G.Serialisierung.BT_ValidAttribute(MaxLaenge="1000",MinLaenge="0")]
		public string Grund 
		{
			get
			{
				return m_Grund;
			}

			set
			{
				G.Meldung.BT_Exception exception ;
				// An unchanged or null value skips the Text1000 check. An invalid value throws
				// before the field is assigned.
				if ( m_Grund != value && 
					value != null && ! M.BT_ST_Text1000.IsValid( value, out exception ) ) 
				{
					throw exception ;
				}
				m_Grund = value;
			}
		}

		/// <summary>
		/// Endetermin als DateTime, serialisierbar auf XML-Element Endetermin
		/// </summary>
		[XmlIgnore]
		public DateTime? Endetermin_DateTime
		{
			get {
				return m_Endetermin_DateTime ; 
			}

			set {
				m_Endetermin_DateTime = value;
			}
		}

		/// <summary>
		/// Endetermin als String, serialisierbar auf XML-Element "Endetermin"
		/// </summary>
		[DataMember()]
		[XmlElement( ElementName = "Endetermin", IsNullable = false, Namespace = NameSpace.Tarifierung)]
		public string Endetermin
		{
			get {
				// This string is the serialised form of the single DateTime field, written as ISO
				// yyyy-MM-dd, for example 2000-01-01. The time part is dropped.
				if (m_Endetermin_DateTime == null) return null; 
				return m_Endetermin_DateTime.Value.ToString( "yyyy-MM-dd" ); 
			}

			set {
				// A null value returns early and keeps the current date, so the end date cannot be
				// cleared through this string property.
				if ( value == null ) return ;
				G.Meldung.BT_Exception exception ;
				if ( ! M.BT_ST_Datum.IsValid( value, out exception ) )
				{
					throw exception ;
				}
				// Datum ist gültig
				var dateTime = new DateTime() ;
				// After the format check, the text is parsed with DateTime.TryParse under the
				// current culture. Text that passes the format check but cannot be parsed throws
				// an internal error.
				if ( DateTime.TryParse( value, out dateTime ) )
				{
					// dateTime ist wenigstens im Format YYYY-MM-DD
					m_Endetermin_DateTime = dateTime ;
				}
				else
				{
					var meldungsFactory = G.BT_Singleton<G.Meldung.BT_MeldungsFactory>.Instance;
					var meldungsText = P.Resources.FalschesDatumsFormat;
					throw new G.Meldung.BT_Exception( meldungsFactory.GetBT_Meldung( G.Meldung.BT_ST_Meldungsart.Fehler, null, meldungsText ) );
				}
			}
		}

		/// <summary>
		/// Endetermin als String, erlaubt die Eingabe im Format dd.MM.yyyy,
		/// hier kein serialisiertes Property
		/// </summary>
		[XmlIgnore]
		public string Endetermin_Datum
		{
			get {
				if (m_Endetermin_DateTime == null) return null;
				return m_Endetermin_DateTime.Value.ToString( "dd.MM.yyyy" ); 
			}

			set {
				// The dots in the pattern match any character and the pattern is not anchored, so
				// any text that merely contains a matching part gets through this check. Null is
				// ignored.
				var regDateDE = new Regex( @"[0-3][0-9].[0-1][0-9].\d{4}" ) ;
				// Eingabe des Datum im Format dd.MM.yyyy
				if ( value != null && regDateDE.IsMatch( value ) )
				{
					// Datum ist wenigstens im Format dd.MM.yyyy
					var dateTime = new DateTime() ;
					// Parsing uses the German culture, so "dd.MM.yyyy" is read day first whatever
					// the current culture is.
					if ( DateTime.TryParse( value, System.Globalization.CultureInfo.GetCultureInfo( "de-DE" ), System.Globalization.DateTimeStyles.None, out dateTime ) )
					{
						m_Endetermin_DateTime = dateTime ;
					}
					else
					{
						var meldungsFactory = G.BT_Singleton<G.Meldung.BT_MeldungsFactory>.Instance;
						var meldungsText = P.Resources.FalschesDatumsFormat;
						throw new G.Meldung.BT_Exception( meldungsFactory.GetBT_Meldung( G.Meldung.BT_ST_Meldungsart.Fehler, null, meldungsText ) );
					}

				}
			}
		}

		/// <summary>
		/// BIPRO Tarifierung 430 V1.7.0 S. 59 
		/// 
		/// Zeitraum, für den die Einschränkung gilt. Das Attribut Endetermin missversteht das Attibut Dauer nicht. Nach
		/// Eintritt des Endetermins kann noch die Dauer zu laufen haben. 
		/// </summary>
		[DataMember()]
		[XmlElement( ElementName = "Dauer", IsNullable = false, Namespace = NameSpace.Tarifierung)]
		public BT_Dauer Dauer 
		{
			get
			{
				return m_Dauer;
			}

			set
			{
				m_Dauer = value;
			}
		}

		/// <summary>
		/// Die Eigeschaften dieses Objektes werden mit Werten vorbelegt,
		/// die gültige Daten für die Produktion enthalten können.
		/// </summary>
		public override void Initialize()
		{
			Art = "Test";
			Grund = "Test";
			// The sample end date is set through the DateTime property, so no string validation
			// runs.
			Endetermin_DateTime = new DateTime(2000,1,1);
			Dauer = new BT_Dauer( true );
		}
	}
}
