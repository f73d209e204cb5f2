/*
 * Represents statutory health insurance data for a partner in a form that both the data contract
 * serializer and the XML serializer can read and write, under the partner namespace. Three values
 * are kept in fields of this class: GesetzlichVersichert, Pflichtig and Beitragssatz. Every other
 * property is stored in a typed extension object held in the inherited Erweiterung. That object is
 * reached through one private accessor, which creates it or converts it on first use. The
 * true-flag constructor fills in sample defaults through Initialize. SetBeitrag and
 * SetZusatzBeitrag turn strings into decimals and then pass them through the normal property
 * setters.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Partner
{
	/// <summary>
	/// Beschreibung von BT_GesetzlicheKrankenversicherung
	/// </summary>
	//*****************************************************************
	[Serializable]
	[DataContract]
	[XmlType("GesetzlicheKrankenversicherung", Namespace = "http://www.bipro.net/namespace/partner")]
	public class BT_GesetzlicheKrankenversicherung : BT_Objekt
	{
		#region Membervariablen *******************************************
		/// <summary>
		/// Backing field for GesetzlichVersichert. Null means the value is not set, and because the
		/// property has IsNullable = true, the XML serializer writes null as a nil element rather
		/// than leaving the element out.
		/// </summary>
		[XmlIgnore()]
		private bool? m_GesetzlichVersichert;
		#endregion

		#region Membervariablen *******************************************
		[XmlIgnore()]
		private bool? m_Pflichtig;
		#endregion
		#region Membervariablen *******************************************
		/// <summary>
		/// Backing field for Beitragssatz. Code in this class writes it only from the property
		/// setter, so every non-null value stored here has passed the percentage check.
		/// </summary>
		[XmlIgnore()]
		private decimal? m_Beitragssatz;
		#endregion

		#region Konstruktoren *********************************************
		/// <summary>
		/// The XML serializer needs this public parameterless constructor. It leaves every field
		/// null and does not call Initialize.
		/// </summary>
		public BT_GesetzlicheKrankenversicherung()
		{
		}

		/// <summary>
		/// Konstruktor für die Klasse BT_GesetzlicheKrankenversicherung
		/// </summary>
		/// <param name="_initFlag">Initialisierungsflag</param>
		public BT_GesetzlicheKrankenversicherung(bool _initFlag)
			: base(_initFlag)
		{
			// The base constructor has already run with the same flag. The defaults of this class
			// are applied only when the flag is true.
			if (_initFlag)
			{
				Initialize();
			}
		}
		#endregion //--- Ende der Regions für Konstruktoren

		#region Propertys *************************************************
		/// <summary>
		/// Surrogat für die Eigenschaft GesetzlichVersichert
		/// </summary>
		//*****************************************************************
		[DataMember()]
		[XmlElement(ElementName = "GesetzlichVersichert", IsNullable = true, Namespace = "http://www.bipro.net/namespace/partner")]
		public bool? GesetzlichVersichert
		{
			get { return m_GesetzlichVersichert; }
			set { m_GesetzlichVersichert = value; }
		}

		/// <summary>
		/// Surrogat für die Eigenschaft Pflichtig
		/// </summary>
		//*****************************************************************
		[DataMember()]
		[XmlElement(ElementName = "Pflichtig", IsNullable = true, Namespace = "http://www.bipro.net/namespace/partner")]
		public bool? Pflichtig
		{
			get { return m_Pflichtig; }
			set { m_Pflichtig = value; }
		}

		/// <summary>
		/// Surrogat für die Eigenschaft Beitragssatz
		/// </summary>
		//*****************************************************************
		[DataMember()]
		[XmlElement(ElementName = "Beitragssatz", IsNullable = true, Namespace = "http://www.bipro.net/namespace/partner")]
		[BT_Valid(MinWert = "0")]
		public decimal? Beitragssatz
		{
			get { return m_Beitragssatz; }
			set
			{
				// The setter returns early when the new value equals the stored one, so assigning
				// the same value again skips validation. Assigning null is always accepted and
				// clears the rate.
				if (m_Beitragssatz != value)
				{
					if (value != null)
					{
						BT_Exception loException = null;
						// When BT_ST_Prozent rejects the value, the exception it produced is
						// thrown and m_Beitragssatz keeps its previous value.
						if (!BT_ST_Prozent.IsValid(value, out loException))
						{
							throw loException;
						}
					}
					m_Beitragssatz = value;
				}
			}
		}

		#region Erweiterung
		/// <summary>
		/// Every extension-backed property goes through this accessor. If Erweiterung is null, a
		/// new extension is created. If it holds another type, ErweiterungUmwandeln is asked to
		/// convert it. If the type still does not match, a BT_Exception naming the actual type is
		/// thrown. Even a plain getter can therefore create or replace the extension object as a
		/// side effect.
		/// </summary>
		[XmlIgnore()]
		private BT_GesetzlicheKrankenversicherungErweiterung GesetzlicheKrankenversicherungErweiterung
		{
			get
			{
				if (this.Erweiterung == null)
					this.Erweiterung = new BT_GesetzlicheKrankenversicherungErweiterung();
				if ((Erweiterung as BT_GesetzlicheKrankenversicherungErweiterung) == null)
				{
					ErweiterungUmwandeln<BT_GesetzlicheKrankenversicherungErweiterung>();
				}
				if ((Erweiterung as BT_GesetzlicheKrankenversicherungErweiterung) == null)
				{
					throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Resources.FalscheErweiterung, Erweiterung.GetType().Name)));
				}
				return (Erweiterung as BT_GesetzlicheKrankenversicherungErweiterung);
			}
		}

		/// <summary>
		/// The value lives in the extension object, not in this class. XmlIgnore keeps it from
		/// being written as an element of this type.
		/// </summary>
		[XmlIgnore()]
		public decimal? BeitragssatzPflege
		{
			get { return GesetzlicheKrankenversicherungErweiterung.BeitragssatzPflege; }
			set { GesetzlicheKrankenversicherungErweiterung.BeitragssatzPflege = value; }
		}

		[XmlIgnore()]
		[BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
		public string ZalrorixName
		{
			get { return GesetzlicheKrankenversicherungErweiterung.ZalrorixName; }
			set { GesetzlicheKrankenversicherungErweiterung.ZalrorixName = value; }
		}

		[XmlIgnore()]
		[BT_Valid(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
		public decimal? MonatlicherZusatzBeitrag
		{
			get { return GesetzlicheKrankenversicherungErweiterung.MonatlicherZusatzBeitrag; }
			set { GesetzlicheKrankenversicherungErweiterung.MonatlicherZusatzBeitrag = value; }
		}

		[XmlIgnore()]
		public BT_ST_Berechnungseinheit? ZusatzBeitragEinheit
		{
			get { return GesetzlicheKrankenversicherungErweiterung.ZusatzBeitragEinheit; }
			set { GesetzlicheKrankenversicherungErweiterung.ZusatzBeitragEinheit = value; }
		}

		/// <summary>
		/// VersichertSeit, VersichertSeit_DateTime and VersichertSeit_Datum all pass straight
		/// through to the extension, which stores them. The declared pattern accepts an ISO date
		/// such as 2008-02-08.
		/// </summary>
		[XmlIgnore()]
		[BT_Valid(Pattern = @"\d{4}\-[0-1][0-9]-[0-3][0-9]")]
		public string VersichertSeit
		{
			get { return GesetzlicheKrankenversicherungErweiterung.VersichertSeit; }
			set { GesetzlicheKrankenversicherungErweiterung.VersichertSeit = value; }
		}

		[XmlIgnore()]
		public DateTime? VersichertSeit_DateTime
		{
			get { return GesetzlicheKrankenversicherungErweiterung.VersichertSeit_DateTime; }
			set { GesetzlicheKrankenversicherungErweiterung.VersichertSeit_DateTime = value; }
		}

		[XmlIgnore()]
		public string VersichertSeit_Datum
		{
			get { return GesetzlicheKrankenversicherungErweiterung.VersichertSeit_Datum; }
			set { GesetzlicheKrankenversicherungErweiterung.VersichertSeit_Datum = value; }
		}

		[XmlIgnore()]
		public bool? Familienversichert
		{
			get { return GesetzlicheKrankenversicherungErweiterung.Familienversichert; }
			set { GesetzlicheKrankenversicherungErweiterung.Familienversichert = value; }
		}

		[XmlIgnore()]
		[BT_Valid(Pattern = @"\d{4}\-[0-1][0-9]-[0-3][0-9]")]
		public string VersichertBis
		{
			get { return GesetzlicheKrankenversicherungErweiterung.VersichertBis; }
			set { GesetzlicheKrankenversicherungErweiterung.VersichertBis = value; }
		}

		[XmlIgnore()]
		public DateTime? VersichertBis_DateTime
		{
			get { return GesetzlicheKrankenversicherungErweiterung.VersichertBis_DateTime; }
			set { GesetzlicheKrankenversicherungErweiterung.VersichertBis_DateTime = value; }
		}

		[XmlIgnore()]
		public string VersichertBis_Datum
		{
			get { return GesetzlicheKrankenversicherungErweiterung.VersichertBis_Datum; }
			set { GesetzlicheKrankenversicherungErweiterung.VersichertBis_Datum = value; }
		}

		[XmlIgnore()]
		public bool? Beitragsrueckstand
		{
			get { return GesetzlicheKrankenversicherungErweiterung.Beitragsrueckstand; }
			set { GesetzlicheKrankenversicherungErweiterung.Beitragsrueckstand = value; }
		}

		[XmlIgnore()]
		[BT_Valid(Pattern = @"\d{4}\-[0-1][0-9]-[0-3][0-9]")]
		public string BeitragsrueckstandSeit
		{
			get { return GesetzlicheKrankenversicherungErweiterung.BeitragsrueckstandSeit; }
			set { GesetzlicheKrankenversicherungErweiterung.BeitragsrueckstandSeit = value; }
		}

		[XmlIgnore()]
		public DateTime? BeitragsrueckstandSeit_DateTime
		{
			get { return GesetzlicheKrankenversicherungErweiterung.BeitragsrueckstandSeit_DateTime; }
			set { GesetzlicheKrankenversicherungErweiterung.BeitragsrueckstandSeit_DateTime = value; }
		}

		[XmlIgnore()]
		public string BeitragsrueckstandSeit_Datum
		{
			get { return GesetzlicheKrankenversicherungErweiterung.BeitragsrueckstandSeit_Datum; }
			set { GesetzlicheKrankenversicherungErweiterung.BeitragsrueckstandSeit_Datum = value; }
		}

		[XmlIgnore()]
		public bool? KrankenkassenwechselAngesprochen
		{
			get { return GesetzlicheKrankenversicherungErweiterung.KrankenkassenwechselAngesprochen; }
			set { GesetzlicheKrankenversicherungErweiterung.KrankenkassenwechselAngesprochen = value; }
		}

		[XmlIgnore()]
		public BT_Mitglied Mitglied
		{
			get { return GesetzlicheKrankenversicherungErweiterung.Mitglied; }
			set { GesetzlicheKrankenversicherungErweiterung.Mitglied = value; }
		}
		#endregion Erweiterung
		#endregion //--- Ende der Regions für Propertys

		#region Methoden **************************************************
		/// <summary>
		/// Initialisierung der Membervariablen
		/// </summary>
		//*****************************************************************
		public override void Initialize()
		{
			// Initialize assigns through the property setters, so the 1.99 default for
			// Beitragssatz must pass the BT_ST_Prozent check, or constructing with true throws.
			GesetzlichVersichert = false;
			Pflichtig = false;
			Beitragssatz = 1.99m;
		}
		#endregion //--- Ende der Regions für Methoden
		/// <summary>
		/// Setzt den Beitrag
		/// </summary>
		/// <param name="_s">Beitrag</param>
		//*****************************************************************
		public void SetBeitrag(string _s)
		{
			decimal? ldBeitrag;
			try
			{
				// Convert.ToDecimal parses with the current culture, so "12,5" gives 12.5 under
				// de-DE. A null string gives 0, not null, and an OverflowException is not caught
				// here.
				ldBeitrag = Convert.ToDecimal(_s);
			}
			catch (System.FormatException)
			{
				// Text that cannot be parsed, including an empty string, turns into null, which
				// clears the rate instead of raising an error.
				ldBeitrag = null;
			}
			// The assignment goes through the Beitragssatz setter, so a parsed number that
			// BT_ST_Prozent rejects still throws from here.
			Beitragssatz = ldBeitrag;
		}
		/// <summary>
		/// Setzt den Zusatzbeitrag
		/// </summary>
		/// <param name="_s">Beitrag</param>
		//*****************************************************************
		public void SetZusatzBeitrag(string _s)
		{
			decimal? ldBeitrag;
			try
			{
				ldBeitrag = Convert.ToDecimal(_s);
			}
			catch (System.FormatException)
			{
				ldBeitrag = null;
			}
			// The same parsing rules as SetBeitrag apply, but the result is stored in the
			// extension through MonatlicherZusatzBeitrag, and no percentage check runs in this
			// class.
			MonatlicherZusatzBeitrag = ldBeitrag;
		}
	}
}
