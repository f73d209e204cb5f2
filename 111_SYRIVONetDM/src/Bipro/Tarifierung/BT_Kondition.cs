namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	using M = SYRIVO.Net.DM.Bipro.Datentypen;
	using P = SYRIVO.Net.DM.Properties;
	using G = SYRIVO.Net.Global;
	using System;
	using System.Xml.Serialization;
	using System.Runtime.Serialization;

	/// <summary>
	/// BIPRO Tarifierung 430 V1.7.0 S. 50
	/// 
	/// Ein-/Ausschlüsse, Deckungsbeschränkungen und Erschwernisse 
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType( TypeName = "Kondition", Namespace = NameSpace.Tarifierung )]
	public class BT_Kondition : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{
		/// <summary>
		///	BIPRO Tarifierung 430 V1.7.0 S. 51
		/// 
		/// Kategorie einer Kondition (Zuschlag/Abschlag/Ausschluss etc.). 
		/// </summary>		
		[XmlIgnore]
		private M.BT_EnumKategorieIDBasis m_KategorieID;

		/// <summary>
		///	BIPRO Tarifierung 430 V1.7.0 S. 51
		/// 
		/// Definierter Typ der Kondition (Zuschlag/Abschlag etc.). 
		/// </summary>		
		[XmlIgnore]
		private M.BT_EnumKonditionBasis m_ArtID;

		/// <summary>
		///	BIPRO Tarifierung 430 V1.7.0 S. 51
		/// 
		/// Der Geldbetrag für die Kondition.
		/// Vorzeichen wird vom Typ bestimmt. 
		/// 
		/// Für KondiVorz Anzahlungsklauseln vorzeichenneutral +
		/// </summary>		
		[XmlIgnore]
		private decimal? m_Wert;

		/// <summary>
		///	BIPRO Tarifierung 430 V1.7.0 S. 51
		/// 
		/// Gibt die Einheit der folgenden Zahlen an. 
		/// </summary>		
		[XmlIgnore]
		private M.BT_ST_Werteinheit? m_Werteinheit;

		/// <summary>
		///	BIPRO Tarifierung 430 V1.7.0 S. 51
		/// 
		/// Grund für die Kondition. 
		/// </summary>		
		[XmlIgnore]
		private string m_Grund;

		/// <summary>
		///	BIPRO Tarifierung 430 V1.7.0 S. 51
		/// 
		/// ISO Code der Wäherung. Auf die Bipro Währung soll weiterhin geachtet werden. 
		/// </summary>		
		[XmlIgnore]
		private M.BT_ST_Waehrungsschluessel? m_Waehrung;

		/// <summary>
		///	BIPRO Tarifierung 430 V1.7.0 S. 52
		/// 
		/// Zeitraum, in dem die angegebene Kondition gültigt sein soll. 
		/// </summary>		
		[XmlIgnore]
		private BT_Zeitraum m_Gueltigkeit;


		/// <summary>
		/// Für Deserialisierung notwendig
		/// </summary>
		public BT_Kondition() {}
 
		/// <summary>
		/// Konstruktor 
		/// </summary>
		/// <param name="_initFlag">Bei true werden alle List<> instanziiert</param>
		public BT_Kondition( bool _initFlag ) : base( _initFlag ) 
		{
			// Only the initialising constructor fills in values; the parameterless one stays empty
			// so deserialisation does not overwrite incoming data with defaults.
			if ( _initFlag )
				Initialize() ;
		}


		/// <summary>
		/// BIPRO Tarifierung 430 V1.7.0 S. 51 
		/// </summary>
		[DataMember()]
		[XmlElement( ElementName = "KategorieID", IsNullable = true, Namespace = NameSpace.Tarifierung)]
		public M.BT_EnumKategorieIDBasis KategorieID 
		{
			get
			{
				return m_KategorieID;
			}

			set
			{
				m_KategorieID = value;
			}
		}

		/// <summary>
		/// BIPRO Tarifierung 430 V1.7.0 S. 51 
		/// </summary>
		[DataMember()]
		[XmlElement( ElementName = "ArtID", IsNullable = true, Namespace = NameSpace.Tarifierung)]
		public M.BT_EnumKonditionBasis ArtID 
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
		/// BIPRO Tarifierung 430 V1.7.0 S. 51 
		/// 
		/// Für KondiVorz Anzahlungsklauseln vorzeichenneutral +
		/// </summary>
		[DataMember()]
		[XmlElement( ElementName = "Wert", IsNullable = true, Namespace = NameSpace.Tarifierung)]
		public decimal? Wert 
		{
			get
			{
				return m_Wert;
			}

			set
			{
				m_Wert = value;
			}
		}

		/// <summary>
		/// BIPRO Tarifierung 430 V1.7.0 S. 51 
		/// </summary>
		[DataMember()]
		[XmlElement( ElementName = "Werteinheit", IsNullable = true, Namespace = NameSpace.Tarifierung)]
		public M.BT_ST_Werteinheit? Werteinheit 
		{
			get
			{
				return m_Werteinheit;
			}

			set
			{
				m_Werteinheit = value;
			}
		}

		/// <summary>
		/// BIPRO Tarifierung 430 V1.7.0 S. 51 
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
				// Validation runs only when the value actually changes and is not null, so null
				// clears the field and reassigning the current text skips the check. An invalid
				// text throws before the field is touched, leaving the old value in place.
				if ( m_Grund != value && 
					value != null && ! M.BT_ST_Text1000.IsValid( value, out exception ) ) 
				{
					throw exception ;
				}
				m_Grund = value;
			}
		}

		/// <summary>
		/// BIPRO Tarifierung 430 V1.7.0 S. 51 
		/// 
		/// ISO Code der Wäherung. Auf die Bipro Währung soll weiterhin geachtet werden. 
		/// </summary>
		[DataMember()]
		[XmlElement( ElementName = "Waehrung", IsNullable = true, Namespace = NameSpace.Tarifierung)]
		public M.BT_ST_Waehrungsschluessel? Waehrung 
		{
			get
			{
				return m_Waehrung;
			}

			set
			{
				m_Waehrung = value;
			}
		}

		/// <summary>
		/// BIPRO Tarifierung 430 V1.7.0 S. 52 
		/// </summary>
		[DataMember()]
		[XmlElement( ElementName = "Gueltigkeit", IsNullable = false, Namespace = NameSpace.Tarifierung)]
		public BT_Zeitraum Gueltigkeit 
		{
			get
			{
				return m_Gueltigkeit;
			}

			set
			{
				m_Gueltigkeit = value;
			}
		}

		#region Erweiterungen
		/// <summary>
		/// Der spezielle Zugriff auf die Erweiterung:
		/// Die Erweiterung wird bei Bedarf angelegt bzw. in die Ausprägung für ZENDELIO
		/// (BT_KonditionErweiterung) umgewandelt und im Original Objekt gespeichert.
		/// </summary>
		[XmlIgnore]
		private SYRIVO.Net.DM.Zendelio.Tarifierung.BT_KonditionErweiterung KonditionErweiterung
		{
			get
			{
				// A missing extension is created on first access, so even a getter of an
				// extension-backed property changes this object's state.
				if ( Erweiterung == null )
				{
					Erweiterung = new SYRIVO.Net.DM.Zendelio.Tarifierung.BT_KonditionErweiterung();
				}
				var konditionenErweiterung = Erweiterung as SYRIVO.Net.DM.Zendelio.Tarifierung.BT_KonditionErweiterung;
				// An extension of some other type is converted by cloning it into the ZENDELIO
				// type, and a usable clone replaces the original in Erweiterung. Later reads and
				// writes therefore go to the clone.
				if ( konditionenErweiterung == null && Erweiterung != null )
				{
					konditionenErweiterung = ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_KonditionErweiterung>();
				}
				// This is reached only if the clone could not be cast, and it throws an
				// internal-error message naming the type that was found.
				if ( konditionenErweiterung == null )
				{
					var meldungsFactory = G.BT_Singleton<G.Meldung.BT_MeldungsFactory>.Instance;
					var meldungsText = string.Format( P.Resources.FalscheErweiterung, Erweiterung.GetType().Name );
					throw new G.Meldung.BT_Exception( meldungsFactory.GetBT_Meldung( G.Meldung.BT_ST_Meldungsart.Fehler, null, meldungsText ) );
				}
				return konditionenErweiterung;
			}
		}

		/// <summary>
		/// BIPRO Tarifierung 430 V1.7.0 S. 100 
		/// </summary>
		[XmlIgnore]
		[G.Serialisierung.BT_ValidAttribute( MaxLaenge = "1000", MinLaenge = "0" )]
		public string Ausloeser
		{
			get
			{
				// Every extension-backed property goes through KonditionErweiterung, so reading
				// any of them may create or convert the extension first.
				return KonditionErweiterung.Ausloeser;
			}
			set
			{
				KonditionErweiterung.Ausloeser = value;
			}
		}

		/// <summary>
		/// BIPRO Tarifierung 430 V1.7.0 S. 100 
		/// </summary>
		[XmlIgnore]
		[G.Serialisierung.BT_ValidAttribute( Pattern = @"\d{4}\-[0-1][0-9]-[0-3][0-9]" )]
		public string AbspracheDatum
		{
			get
			{
				return KonditionErweiterung.AbspracheDatum;
			}
			set
			{
				KonditionErweiterung.AbspracheDatum = value;
			}
		}

		/// <summary>
		/// BIPRO Tarifierung 430 V1.7.0 S. 100 
		/// </summary>
		[XmlIgnore]
		public DateTime? AbspracheDatum_DateTime
		{
			get
			{
				return KonditionErweiterung.AbspracheDatum_DateTime;
			}
			set
			{
				KonditionErweiterung.AbspracheDatum_DateTime = value;
			}
		}

		/// <summary>
		/// BIPRO Tarifierung 430 V1.7.0 S. 100 
		/// </summary>
		[XmlIgnore]
		public string AbspracheDatum_Datum
		{
			get
			{
				return KonditionErweiterung.AbspracheDatum_Datum;
			}
			set
			{
				KonditionErweiterung.AbspracheDatum_Datum = value;
			}
		}

		/// <summary>
		/// BIPRO Tarifierung 430 V1.7.0 S. 100 
		/// </summary>
		[XmlIgnore]
		[G.Serialisierung.BT_ValidAttribute( MaxLaenge="100", MinLaenge="0")]
		public string KlauselTextKurz 
		{
			get
			{
				return KonditionErweiterung.KlauselTextKurz;
			}
			set
			{
				KonditionErweiterung.KlauselTextKurz = value;
			}
		}

		/// <summary>
		/// BIPRO Tarifierung 430 V1.7.0 S. 100 
		/// </summary>
		[XmlIgnore]
		public string KlauselTextLang
		{
			get
			{
				return KonditionErweiterung.KlauselTextLang;
			}
			set
			{
				KonditionErweiterung.KlauselTextLang = value;
			}
		}

		/// <summary>
		/// BIPRO Tarifierung 430 V1.7.0 S. 100
		/// </summary>
		[XmlIgnore]
		public M.BT_EnumFragenkomplexArtBasis ArtIDGrund
		{
			get
			{
				return KonditionErweiterung.ArtIDGrund;
			}
			set
			{
				KonditionErweiterung.ArtIDGrund = value;
			}
		}

		/// <summary>
		/// BIPRO Tarifierung 430 V1.7.0 S. 100 
		/// </summary>
		[XmlIgnore]
		public bool? ManuelleErfassung
		{
			get
			{
				return KonditionErweiterung.ManuelleErfassung;
			}
			set
			{
				KonditionErweiterung.ManuelleErfassung = value;
			}
		}

		/// <summary>
		/// BIPRO Tarifierung 430 V1.7.0 S. 100 
		/// </summary>
		[XmlIgnore]
		public string Vorabanfrage
		{
			get
			{
				return KonditionErweiterung.Vorabanfrage;
			}
			set
			{
				KonditionErweiterung.Vorabanfrage = value;
			}
		}

		/// <summary>
		/// BIPRO Tarifierung 430 V1.7.0 S. 101 
		/// </summary>
		[XmlIgnore]
		[G.Serialisierung.BT_ValidAttribute( MaxLaenge = "100", MinLaenge = "0" )]
		public string KlassifizierungGrund
		{
			get
			{
				return KonditionErweiterung.KlassifizierungGrund;
			}
			set
			{
				KonditionErweiterung.KlassifizierungGrund = value;
			}
		}

		/// <summary>
		/// BIPRO ZENDELIO430
		/// </summary>
		[XmlIgnore]
		public SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_MehrVertragsNachlassDeckelID? MehrVertragsNachlassDeckelID
		{
			get
			{
				return KonditionErweiterung.MehrVertragsNachlassDeckelID;
			}
			set
			{
				KonditionErweiterung.MehrVertragsNachlassDeckelID = value;
			}
		}

		/// <summary>
		/// BIPRO ZENDELIO430
		/// </summary>
		[XmlIgnore]
		public SYRIVO.Net.DM.Zendelio.Tarifierung.BT_EntsprechendePerson EntsprechendePerson
		{
			get
			{
				return KonditionErweiterung.EntsprechendePerson;
			}
			set
			{
				KonditionErweiterung.EntsprechendePerson = value;
			}
		}

		/// <summary>
		/// BIPRO ZENDELIO430
		/// </summary>
		[XmlIgnore]
		public SYRIVO.Net.DM.Zendelio.Tarifierung.BT_AbspracheMit AbspracheMit
		{
			get
			{
				return KonditionErweiterung.AbspracheMit;
			}
			set
			{
				KonditionErweiterung.AbspracheMit = value;
			}
		}
		#endregion Erweiterungen

		/// <summary>
		/// Die Eigeschaften dieses Objektes werden mit Werten vorbelegt,
		/// die gültige Daten für die Produktion enthalten können.
		/// </summary>
		public override void Initialize()
		{
			// The fixed sample values are set through the property setters, so Grund still goes
			// through the Text1000 check.
			Wert = (decimal) 1.99;
			Grund = "Test";
			Gueltigkeit = new BT_Zeitraum( true );
		}

		/// <summary>
		/// Setzt einen manuellen Berufszuschlag im Antrag
		/// </summary>
		/// <param name="_promillewert">Promillewert (ggf. negativ für Abschlag)</param>
		/// <param name="_PartnerID">Die BiPRO-Partner ID, der der Berufszuschlag entspricht.</param>
		public void SetzeBerufszuschlag( decimal? _promillewert, string _PartnerID )
		{
			// The ArtID is taken from the extended ZENDELIO enumeration instead of the base one,
			// and the category is always Zuschlag, even when the per-mille value is negative.
			ArtID = Zendelio.Tarifierung.BT_EnumKonditionErweitert.BerufsZuschlagAbschlag;
			KategorieID = M.BT_EnumKategorieIDBasis.Zuschlag;
			Grund = "Berufszuschlag";
			Werteinheit = M.BT_ST_Werteinheit.Promille_11;
			// The value is stored in per mille, for example 2.5 means 2.5 ‰. A null value is
			// stored unchanged.
			Wert = _promillewert;
			// A blank or whitespace PartnerID leaves any existing EntsprechendePerson untouched
			// instead of clearing it.
			if (!string.IsNullOrWhiteSpace( _PartnerID ) )
			{
				EntsprechendePerson = new SYRIVO.Net.DM.Zendelio.Tarifierung.BT_EntsprechendePerson() { PartnerID = _PartnerID };
			}
		}
	}
}
