using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
	[Serializable()]
	[DataContract()]
	[XmlType(TypeName = "Geschaeftsvorgang", Namespace = "http://www.bipro.net/namespace/allgemein")]
	public abstract class BT_Geschaeftsvorgang : BT_Objekt
	{
		#region Variablen
		
		/// <summary>
		/// Die Vorgangsnummer im Verantwortungsbereich des Versicherers 
		/// vergibt die VU-Vorgangsnummer
		/// </summary>
		[XmlIgnore]		private string m_VorgangsnummerVU;
		/// <summary>
		/// Die Vorgangsnummer im Verantwortungsbereich des Vermittlers 
		/// vergibt die Vermittler-Vorgangsnummer
		/// </summary>
		[XmlIgnore]		private string m_VorgangsnummerVM;
		/// <summary>
		/// Zeitstempel in Meta-Schema &apos;dateTime&apos;-Format &lt;CCYY&gt;-&lt;MM&gt;-&lt;DD&gt;T&lt;hh&gt;:&lt;mm&gt;:&lt;ss&gt;
		/// Bsp. 2007-04-05T14:30:05
		/// </summary>
		[XmlIgnore]		private DateTime? m_Erstelldatum_DateTime;
		/// <summary>
		/// Freitext zur Vermittlung von Informationen außerhalb der 
		/// strukturierten Informationen
		/// </summary>
		[XmlIgnore]		private string m_Freitext;
		/// <summary>
		/// Spezifizierung des Geschäftsvorgangs nach der Art. 
		/// Dieses ist das erste Element des &apos;Produktspezifikation&apos;-Abschnitts.
		/// </summary>
		[XmlIgnore]		private BT_ST_GeVoArt? m_ArtID;
		/// <summary>
		/// Der für den Geschäftsvorgang zuständige Vermittler
		/// </summary>
		[XmlIgnore]		private BT_List<Bipro.Allgemein.BT_Vermittler> m_Vermittler;
		/// <summary>
		/// Die vom Versicherer zur Abwicklung des Geschäftsvorgangs 
		/// benötigten Dokumente
		/// </summary>
		[XmlIgnore]		private BT_List<Bipro.Allgemein.BT_Dokumentanforderung> m_Dokumentanforderung;
		/// <summary>
		/// Die Dateien, die zum Geschäftsvorgang gehören
		/// </summary>
		[XmlIgnore]		private BT_List<Bipro.Allgemein.BT_Datei> m_Datei;
		/// <summary>
		/// Die Dokumentinformationen, die zum Geschäftsvorgang 
		/// hinzugefügt wurden
		/// </summary>
		[XmlIgnore]		private BT_List<Bipro.Allgemein.BT_Dokumentinformation> m_Dokumentinformation;
		#endregion

		/// <summary>
		/// Standardkonstruktor auf Basis des XSD Typs
		/// </summary>
		/// <param name="_initFlag">Gibt an, ob für die in der XSD enthaltenen Rahmenbedingungen der Initialisierungswert gesetzt werden soll</param>
		public BT_Geschaeftsvorgang([System.ComponentModel.DefaultValueAttribute(true)] bool _initFlag)
			:
			base(_initFlag)
		{
			if(_initFlag == true)
			{
				// Initial Flag = true -> die Rahmenbedingungen der Typdefinition validieren
				Initialize();
			}
		}

		/// <summary>
		/// Die Vorgangsnummer im Verantwortungsbereich des Versicherers 
		/// vergibt die VU-Vorgangsnummer
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "VorgangsnummerVU", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		[BT_ValidAttribute(MaxLaenge = "17", MinLaenge = "0")]
		public string VorgangsnummerVU
		{
			get
			{
				return m_VorgangsnummerVU;
			}
			set
			{
				BT_Exception exceptionValid;
				if (m_VorgangsnummerVU != value
					&& value != null
					&& BT_ST_Text017.IsValid(value, out exceptionValid) == false)
				{
					throw exceptionValid;
				}

				m_VorgangsnummerVU = value;
			}
		}

		/// <summary>
		/// Die Vorgangsnummer im Verantwortungsbereich des Vermittlers 
		/// vergibt die Vermittler-Vorgangsnummer
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "VorgangsnummerVM", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		[BT_ValidAttribute(MaxLaenge = "17", MinLaenge = "0")]
		public string VorgangsnummerVM
		{
			get
			{
				return m_VorgangsnummerVM;
			}
			set
			{
				BT_Exception exceptionValid;
				if (m_VorgangsnummerVM != value
					&& value != null
					&& BT_ST_Text017.IsValid(value, out exceptionValid) == false)
				{
					throw exceptionValid;
				}

				m_VorgangsnummerVM = value;
			}
		}

		/// <summary>
		/// Zeitstempel in Meta-Schema &apos;dateTime&apos;-Format &lt;CCYY&gt;-&lt;MM&gt;-&lt;DD&gt;T&lt;hh&gt;:&lt;mm&gt;:&lt;ss&gt;
		/// Bsp. 2007-04-05T14:30:05
		/// </summary>
		[XmlIgnore()]
		public DateTime? Erstelldatum_DateTime
		{
			get
			{
				return m_Erstelldatum_DateTime;
			}
			set
			{
				m_Erstelldatum_DateTime = value;
			}
		}

		/// <summary>
		/// Zeitstempel in Meta-Schema &apos;dateTime&apos;-Format &lt;CCYY&gt;-&lt;MM&gt;-&lt;DD&gt;T&lt;hh&gt;:&lt;mm&gt;:&lt;ss&gt;
		/// Bsp. 2007-04-05T14:30:05
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "Erstelldatum", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		public string Erstelldatum
		{
			get
			{
				// Internen Wert aufbereiten
				if (Erstelldatum_DateTime != null)
				{
					DateTime? interneDaten = Erstelldatum_DateTime;
					if (interneDaten != null)
					{
						return interneDaten.Value.ToString("yyyy-MM-ddTHH:mm:ss");
					}
					else
					{
						return null;
					}
				}
				else
				{
					return null;
				}
			}
			set
			{
				// Wertesetzung außerhalb der Klasse
				if (value != null)
				{
					BT_Exception exceptionValid;
					if (BT_ST_Zeitstempel.IsValid(value, out exceptionValid) != true)
					{
						throw exceptionValid;
					}

					// Wert durch Konvertierung setzen, wenn dieses nicht möglich ist --> Fehler
					DateTime erstelldatum_DateTime_Tmp = new DateTime();
					if (DateTime.TryParse(value, out erstelldatum_DateTime_Tmp))
					{
						// Konvertierung möglich
						Erstelldatum_DateTime = erstelldatum_DateTime_Tmp;
					}
					else
					{
						// Konvertierung nicht möglich
						throw new BT_Exception(
							BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
								BT_ST_Meldungsart.Fehler
								, null
								, Resources.FalschesDatumZeitFormat));
					}
				}
			}
		}

		/// <summary>
		/// Erstelldatum im Format dd.MM.yyyyTHH:mm:ss
		/// </summary>
		[XmlIgnore()]
		public string Erstelldatum_Datum
		{
			get
			{
				// Internen Wert aufbereiten
				if (Erstelldatum_DateTime != null)
				{
					DateTime? interneDaten = Erstelldatum_DateTime;
					if (interneDaten != null)
					{
						return  interneDaten.Value.ToString("dd.MM.yyyyTHH:mm:ss");
					}
					else
					{
						return null;
					}
				}
				else
				{
					return null;
				}
			}
			set
			{
				// Wertesetzung außerhalb der Klasse
				Regex regExValid = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				if (value != null && regExValid.IsMatch(value))
				{
					// Wert durch Konvertierung setzen, wenn dieses nicht möglich ist --> Fehler
					DateTime erstelldatum_DateTime_Tmp = new DateTime();
					if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out erstelldatum_DateTime_Tmp))
					{
						// Konvertierung möglich
						Erstelldatum_DateTime = erstelldatum_DateTime_Tmp;
					}
					else
					{
						// Konvertierung nicht möglich
						throw new BT_Exception(
							BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
								BT_ST_Meldungsart.Fehler
								, null
								, Resources.FalschesDatumZeitFormat));
					}
				}
			}
		}
		
		/// <summary>
		/// Freitext zur Vermittlung von Informationen außerhalb der 
		/// strukturierten Informationen
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "Freitext", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		[BT_ValidAttribute(MaxLaenge = "1000", MinLaenge = "0")]
		public string Freitext
		{
			get
			{
				return m_Freitext;
			}
			set
			{
				BT_Exception exceptionValid;
				if (m_Freitext != value
					&& value != null
					&& BT_ST_Text1000.IsValid(value, out exceptionValid) == false)
				{
					throw exceptionValid;
				}

				m_Freitext = value;
			}
		}

		/// <summary>
		/// Spezifizierung des Geschäftsvorgangs nach der Art. 
		/// Dieses ist das erste Element des &apos;Produktspezifikation&apos;-Abschnitts.
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "ArtID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/allgemein")]
		public BT_ST_GeVoArt? ArtID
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
		/// Der für den Geschäftsvorgang zuständige Vermittler
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "Vermittler", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		public BT_List<Bipro.Allgemein.BT_Vermittler> Vermittler
		{
			get
			{
				if (m_Vermittler == null)
				{
					m_Vermittler = new BT_List<Bipro.Allgemein.BT_Vermittler>();
				}

				return m_Vermittler;
			}
			set
			{
				m_Vermittler = value;
			}
		}

		/// <summary>
		/// Die vom Versicherer zur Abwicklung des Geschäftsvorgangs 
		/// benötigten Dokumente
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "Dokumentanforderung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		public BT_List<Bipro.Allgemein.BT_Dokumentanforderung> Dokumentanforderung
		{
			get
			{
				if (m_Dokumentanforderung == null)
				{
					m_Dokumentanforderung = new BT_List<Bipro.Allgemein.BT_Dokumentanforderung>();
				}

				return m_Dokumentanforderung;
			}
			set
			{
				m_Dokumentanforderung = value;
			}
		}

		/// <summary>
		/// Die Dateien, die zum Geschäftsvorgang gehören
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "Datei", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		public BT_List<Bipro.Allgemein.BT_Datei> Datei
		{
			get
			{
				if (m_Datei == null)
				{
					m_Datei = new BT_List<Bipro.Allgemein.BT_Datei>();
				}

				return m_Datei;
			}
			set
			{
				m_Datei = value;
			}
		}

		/// <summary>
		/// Die Dokumentinformationen, die zum Geschäftsvorgang 
		/// hinzugefügt wurden
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "Dokumentinformation", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		public BT_List<Bipro.Allgemein.BT_Dokumentinformation> Dokumentinformation
		{
			get
			{
				if (m_Dokumentinformation == null)
				{
					m_Dokumentinformation = new BT_List<Bipro.Allgemein.BT_Dokumentinformation>();
				}

				return m_Dokumentinformation;
			}
			set
			{
				m_Dokumentinformation = value;
			}
		}

		[XmlIgnore]
		private BT_GeschaeftsvorgangErweiterung GeschaeftsvorgangErweiterung
		{
			get
			{
				if (Erweiterung == null)
				{
					Erweiterung = new BT_GeschaeftsvorgangErweiterung();
				}

				BT_GeschaeftsvorgangErweiterung tmp = Erweiterung as BT_GeschaeftsvorgangErweiterung;
				if (tmp == null)
				{
					//versuche zu clonen
					tmp = ErweiterungUmwandeln<BT_GeschaeftsvorgangErweiterung>();
				}

				if (tmp == null)
				{
					string text = string.Format(Resources.FalscheErweiterung, Erweiterung.GetType().Name);
					throw new BT_Exception(
						BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, text));
				}

				return tmp;
			}
		}

		/// <summary>
		/// Test
		/// </summary>
		[XmlIgnore()]
		public bool? Test
		{
			get
			{
				return GeschaeftsvorgangErweiterung.Test;
			}
			set
			{
				GeschaeftsvorgangErweiterung.Test = value;
			}
		}

		/// <summary>
		/// Dokumentenauswahl
		/// </summary>
		[XmlIgnore()]
		[BT_ValidAttribute(MaxLaenge = "50", MinLaenge = "0")]
		public string Dokumentenauswahl
		{
			get
			{
				return GeschaeftsvorgangErweiterung.Dokumentenauswahl;
			}
			set
			{
				GeschaeftsvorgangErweiterung.Dokumentenauswahl = value;
			}
		}

		/// <summary>
		/// Beratungsbogen erstellen
		/// </summary>
		[XmlIgnore()]
		public bool? BeratungsbogenJN
		{
			get
			{
				return GeschaeftsvorgangErweiterung.BeratungsbogenJN;
			}
			set
			{
				GeschaeftsvorgangErweiterung.BeratungsbogenJN = value;
			}
		}

		/// <summary>
		/// Modul
		/// </summary>
		[XmlIgnore()]
		[BT_ValidAttribute(MaxLaenge = "30", MinLaenge = "0")]
		public string Modulname
		{
			get
			{
				return GeschaeftsvorgangErweiterung.Modulname;
			}
			set
			{
				GeschaeftsvorgangErweiterung.Modulname = value;
			}
		}

		/// <summary>
		/// Revision (Release) Stand
		/// </summary>
		[XmlIgnore()]
		public string Revision
		{
			get
			{
				return GeschaeftsvorgangErweiterung.Revision;
			}
			set
			{
				GeschaeftsvorgangErweiterung.Revision = value;
			}
		}

		/// <summary>
		/// Dokumentenauswahl
		/// </summary>
		[XmlIgnore()]
		[BT_ValidAttribute(MaxLaenge = "50", MinLaenge = "0")]
		public string DokumentenauswahlAbschluss
		{
			get
			{
				return GeschaeftsvorgangErweiterung.DokumentenauswahlAbschluss;
			}
			set
			{
				GeschaeftsvorgangErweiterung.DokumentenauswahlAbschluss = value;
			}
		}

		/// <summary>
		/// PDF-Schlüssel 1
		/// </summary>
		[XmlIgnore()]
		[BT_ValidAttribute(MaxLaenge = "30", MinLaenge = "0")]
		public string PdfSchluessel1
		{
			get
			{
				return GeschaeftsvorgangErweiterung.PdfSchluessel1;
			}
			set
			{
				GeschaeftsvorgangErweiterung.PdfSchluessel1 = value;
			}
		}

		/// <summary>
		/// PDF-Schlüssel 2
		/// </summary>
		[XmlIgnore()]
		[BT_ValidAttribute(MaxLaenge = "30", MinLaenge = "0")]
		public string PdfSchluessel2
		{
			get
			{
				return GeschaeftsvorgangErweiterung.PdfSchluessel2;
			}
			set
			{
				GeschaeftsvorgangErweiterung.PdfSchluessel2 = value;
			}
		}

		/// <summary>
		/// Gibt an, ob ein Recherchebericht erstellt und dem Angebot bzw. Antrag beigefügt werden soll.
		/// </summary>
		[XmlIgnore()]
		public bool? RechercheberichtJN
		{
			get
			{
				return GeschaeftsvorgangErweiterung.RechercheberichtJN;
			}
			set
			{
				GeschaeftsvorgangErweiterung.RechercheberichtJN = value;
			}
		}

		/// <summary>
		/// Angebotsupgrade - gewünschter Umfang
		/// </summary>
		[XmlIgnore()]
		public string Upgrade
		{
			get
			{
				return GeschaeftsvorgangErweiterung.Upgrade;
			}
			set
			{
				GeschaeftsvorgangErweiterung.Upgrade = value;
			}
		}

		/// <summary>
		/// Standardtext verwenden - muss für den Tarif dieses Angebots 
		/// verwendet werden?
		/// </summary>
		[XmlIgnore()]
		public bool? StandardtextVerwenden
		{
			get
			{
				return GeschaeftsvorgangErweiterung.StandardtextVerwenden;
			}
			set
			{
				GeschaeftsvorgangErweiterung.StandardtextVerwenden = value;
			}
		}

		/// <summary>
		/// Vorabanfrage
		/// </summary>
		[XmlIgnore()]
		[BT_ValidAttribute(MinLaenge = "1")]
		public string Vorabanfrage
		{
			get
			{
				return GeschaeftsvorgangErweiterung.Vorabanfrage;
			}
			set
			{
				GeschaeftsvorgangErweiterung.Vorabanfrage = value;
			}
		}

		/// <summary>
		/// Dokumentenauswahl
		/// </summary>
		[XmlIgnore()]
		[BT_ValidAttribute(MaxLaenge = "50", MinLaenge = "0")]
		public string DokumentenauswahlBeratung
		{
			get
			{
				return GeschaeftsvorgangErweiterung.DokumentenauswahlBeratung;
			}
			set
			{
				GeschaeftsvorgangErweiterung.DokumentenauswahlBeratung = value;
			}
		}

		/// <summary>
		/// Dokumentenauswahl
		/// </summary>
		[XmlIgnore()]
		[BT_ValidAttribute(MaxLaenge = "50", MinLaenge = "0")]
		public string DokumentenauswahlAntrag
		{
			get
			{
				return GeschaeftsvorgangErweiterung.DokumentenauswahlAntrag;
			}
			set
			{
				GeschaeftsvorgangErweiterung.DokumentenauswahlAntrag = value;
			}
		}

		/// <summary>
		/// AngebotVerschluesseln
		/// </summary>
		[XmlIgnore()]
		public bool? AngebotVerschluesseln
		{
			get
			{
				return GeschaeftsvorgangErweiterung.AngebotVerschluesseln;
			}
			set
			{
				GeschaeftsvorgangErweiterung.AngebotVerschluesseln = value;
			}
		}

		/// <summary>
		/// Antragsdaten senden
		/// </summary>
		[XmlIgnore()]
		public bool? AntragsdatenSendenJN
		{
			get
			{
				return GeschaeftsvorgangErweiterung.AntragsdatenSendenJN;
			}
			set
			{
				GeschaeftsvorgangErweiterung.AntragsdatenSendenJN = value;
			}
		}

		/// <summary>
		/// ZusatzFormulareVerschluesseln
		/// </summary>
		[XmlIgnore()]
		public bool? ZusatzFormulareVerschluesseln
		{
			get
			{
				return GeschaeftsvorgangErweiterung.ZusatzFormulareVerschluesseln;
			}
			set
			{
				GeschaeftsvorgangErweiterung.ZusatzFormulareVerschluesseln = value;
			}
		}

		/// <summary>
		/// SeltenoUser
		/// </summary>
		[XmlIgnore()]
		public string SeltenoUser
		{
			get
			{
				return GeschaeftsvorgangErweiterung.SeltenoUser;
			}
			set
			{
				GeschaeftsvorgangErweiterung.SeltenoUser = value;
			}
		}

		/// <summary>
		/// SeltenoSessionId
		/// </summary>
		[XmlIgnore()]
		public string SeltenoSessionId
		{
			get
			{
				return GeschaeftsvorgangErweiterung.SeltenoSessionId;
			}
			set
			{
				GeschaeftsvorgangErweiterung.SeltenoSessionId = value;
			}
		}

		/// <summary>
		/// SeltenoDocId
		/// </summary>
		[XmlIgnore()]
		public string SeltenoDocId
		{
			get
			{
				return GeschaeftsvorgangErweiterung.SeltenoDocId;
			}
			set
			{
				GeschaeftsvorgangErweiterung.SeltenoDocId = value;
			}
		}

		/// <summary>
		/// UnterschriftenIDs
		/// </summary>
		[XmlIgnore()]
		[BT_ValidAttribute(MaxLaenge = "255", MinLaenge = "0")]
		public BT_List<string> UnterschriftenIDs
		{
			get
			{
				return GeschaeftsvorgangErweiterung.UnterschriftenIDs;
			}
			set
			{
				GeschaeftsvorgangErweiterung.UnterschriftenIDs = value;
			}
		}

		/// <summary>
		/// WeitereGeVoArt
		/// </summary>
		[XmlIgnore()]
		public BT_ST_WeitereGeVoArt? WeitereGeVoArt
		{
			get
			{
				return GeschaeftsvorgangErweiterung.WeitereGeVoArt;
			}
			set
			{
				GeschaeftsvorgangErweiterung.WeitereGeVoArt = value;
			}
		}

		/// <summary>
		/// ZusaetzlicheGeschaeftsvorgangDaten
		/// </summary>
		[XmlIgnore()]
		public BT_List<BT_ZusaetzlicheGeschaeftsvorgangDaten> ZusaetzlicheGeschaeftsvorgangDaten
		{
			get
			{
				return GeschaeftsvorgangErweiterung.ZusaetzlicheGeschaeftsvorgangDaten;
			}
			set
			{
				GeschaeftsvorgangErweiterung.ZusaetzlicheGeschaeftsvorgangDaten = value;
			}
		}

		/// <summary>
		/// BTVersion
		/// </summary>
		[XmlIgnore()]
		public BT_InfoVersion BTVersion
		{
			get
			{
				return GeschaeftsvorgangErweiterung.BTVersion;
			}
			set
			{
				GeschaeftsvorgangErweiterung.BTVersion = value;
			}
		}

		/// <summary>
		/// Initialisierung aller Werte eines Objektes auf Default-Werte - ggf. stehen in den verschiedenen XSD&apos;s Defaults zur Verfügung.
		/// </summary>
		public override void Initialize()
		{
			VorgangsnummerVU = "Test";
			VorgangsnummerVM = "Test";
			Erstelldatum_DateTime = DateTime.Now;
			Freitext = "Test";
			Datei = new BT_List<Bipro.Allgemein.BT_Datei>();
			Datei.Add(new Bipro.Allgemein.BT_Datei(true));
			Dokumentinformation = new BT_List<Bipro.Allgemein.BT_Dokumentinformation>();
			Dokumentinformation.Add(new BT_Dokumentinformation(true));
			Vermittler = new BT_List<Bipro.Allgemein.BT_Vermittler>();
			Vermittler.Add(new Bipro.Allgemein.BT_Vermittler(true));
			Dokumentanforderung = new BT_List<Bipro.Allgemein.BT_Dokumentanforderung>();
			Dokumentanforderung.Add(new BT_Dokumentanforderung(true));
		}

		/// <summary>
		/// Standardkonstruktor.
		/// </summary>
		protected BT_Geschaeftsvorgang()
		{
			Erweiterung = new BT_GeschaeftsvorgangErweiterung();
		}

		/// <summary>
		/// Statische Suchfunktion nach einem Partner mit der übergebenen ID. Kann der Partner nicht gefunden werden, so ist die Rückgabe ein Nullptr.
		/// </summary>
		/// <param name="_partnerListe">Von dieser Partnerlisten wird nach Partner gesucht.</param>
		/// <param name="_id">ID des zu suchenden Partners</param>
		/// <returns>Der Partner</returns>
		public static BT_Partner GetPartner(IEnumerable<BT_Partner> _partnerListe, string _id)
		{
			if (_partnerListe == null)
			{
				throw new ArgumentNullException("_partnerListe", "GetPartner benötigt gültige PartnerListe");
			}

			lock (_partnerListe)
			{
				IEnumerable<BT_Partner> partnerListe = _partnerListe.Where(_partner => _partner.PartnerID == _id);
				if (partnerListe.Count() > 1)
				{
					throw new InvalidOperationException("GetPartner findet mehrere Partner zur ID " + _id);
				}

				return partnerListe.FirstOrDefault();
			}
		}

		/// <summary>
		/// Funktion nach einem Partner mit der übergebenen ID. Kann der Partner nicht gefunden werden, so ist die Rückgabe ein Nullptr.
		/// </summary>
		/// <param name="_id">ID des zu suchenden Partners</param>
		/// <returns>Der Partner</returns>
		public BT_Partner GetPartner(string _id)
		{
			List<BT_Partner> partnerListe = Partnerliste();
			if (partnerListe != null)
			{
				return GetPartner(partnerListe, _id);
			}

			return null;
		}
		
		/// <summary>
		/// Funktion nach einem Partner mit der übergebenen ID. Kann der Partner nicht gefunden werden, so ist die Rückgabe ein Nullptr.
		/// </summary>
		/// <param name="_rolle">PartnerID des zu suchenden Partners</param>
		/// <returns>Der Partner</returns>
		public BT_Partner GetPartner(BT_Partnerrolle _rolle)
		{
			if (_rolle != null)
			{
				return GetPartner(_rolle.PartnerID);
			}

			return null;
		}
		
		/// <summary>
		/// Der Partner zur Rolle als T; null, wenn er fehlt oder kein T ist.
		/// </summary>
		public T GetPartner<T>(BT_Partnerrolle _rolle) where T : BT_Partner
		{
			return GetPartner(_rolle) as T;
		}

		/// <summary>
		/// Funktion nach einem Partner mit dem übergebenen Name. Kann der Partner nicht gefunden werden, so ist die Rückgabe ein Nullptr.
		/// </summary>
		/// <param name="_name">Der Name des Partners</param>
		/// <returns>Der Partner</returns>
		public BT_Partner GetPartnerMitName(string _name)
		{
			if (Partnerliste() != null)
			{
				IEnumerable<BT_Partner> partner = Partnerliste().Where(_partner => _partner.Name != null && _name != null && (_name.Contains(_partner.Name) || _partner.Name.Contains(_name)));
				if (partner.Count() == 1)
				{
					return partner.Single();
				}
			}

			return null;
		}

		/// <summary>
		/// Funktion zur Ermittlung aller Partner mit der angegebenen Partnerbeziehung
		/// </summary>
		/// <param name="_partnerListe">Die zu durchsuchende Partnerliste</param>
		/// <param name="_partnerBeziehung">Die gesuchte Partnerbeziehung</param>
		public static List<BT_Partner> GetPartnerListe(IList<BT_Partner> _partnerListe, 
			BT_Partnerbeziehung _partnerBeziehung)
		{
			if (_partnerListe != null && _partnerBeziehung != null)
			{
				return _partnerListe.Where(_partner => _partner.HatPartnerbeziehung(_partnerBeziehung)).ToList();
			}

			return new List<BT_Partner>();
		}
		

		/// <summary>
		/// Funktion zur Ermittlung aller Partner mit der angegebenen Partnerbeziehung
		/// </summary>
		/// <param name="_partnerBeziehung">Die gesuchte Partnerbeziehung</param>
		public List<BT_Partner> GetPartnerListe(
			 BT_Partnerbeziehung _partnerBeziehung)
		{
			return GetPartnerListe(Partnerliste(), _partnerBeziehung);
		}

		/// <summary>
		/// Funktion zur Ermittlung des Ehegatten zu der angegebenen Person
		/// </summary>
		/// <param name="_entsprechendePerson">Die Person, zu der der andere Part gesucht ist</param>
		public BT_Person GetEhegatte(BT_Person _entsprechendePerson)
		{
			if (_entsprechendePerson != null
				&& _entsprechendePerson.IstVerheiratet())
			{
				List<BT_Partner> partnerListe = Partnerliste();
				if (partnerListe != null && partnerListe.Count > 0)
				{
					BT_Partner partner = partnerListe.FirstOrDefault(_person
							=> _person is BT_Person && _person.Partnerbeziehung.Any(
							_pb =>
							_pb.Art == BT_EnumPartnerbeziehungBasis.Ehepartner_01
							&& _pb.PartnerID == _entsprechendePerson.PartnerID));

					if (partner != null)
					{
						return partner as BT_Person;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Funktion zur Ermittlung des Lebenspartners oder des Ehegatten eines anderen Partners
		/// </summary>
		/// <param name="_partnerID">partnerID des anderen Partners</param>
		/// <param name="_loeschen">Schalter, ob doppelte Partnerbeziehungen gelöscht werden sollen</param>
		/// <returns>Der Ehegatte bzw. Lebenspartner</returns>
		public BT_Person GetLebenspartnerEhepartner(string _partnerID, bool _loeschen = false)
		{
			if (string.IsNullOrWhiteSpace(_partnerID))
			{
				throw new ArgumentNullException("_partnerID", "interner Fehler: Geschäftsvorgang.GetLebenspartnerEhepartner benötigt gültige Partner-ID");
			}

			// Ist die Person verheiratet, wird zuerst nach dem Ehepartner gesucht,
			// danach nach dem Lebenspartner und zuletzt erneut nach dem Ehepartner.
			BT_Partner partner = GetPartner(_partnerID);

			if (partner != null)
			{
				BT_Person person2 = partner as BT_Person;
				BT_Partnerbeziehung beziehung = new BT_Partnerbeziehung();
				bool treffer = false;
				List<BT_Partner> partnerListe = null;
				beziehung.PartnerID = _partnerID;
				if (person2 != null
					&& person2.IstVerheiratet())
				{
					beziehung.Art = BT_EnumPartnerbeziehungBasis.Ehepartner_01;
					partnerListe = GetPartnerListe(beziehung);
					treffer = true;
				}

				if (partnerListe == null
					|| (partnerListe.Count == 0))
				{
					beziehung.Art = BT_EnumPartnerbeziehungBasis.Lebenspartner_02;
					partnerListe = GetPartnerListe(beziehung);
				}

				if (partnerListe == null
					|| (partnerListe.Count == 0
					&& treffer == false))
				{
					beziehung.Art = BT_EnumPartnerbeziehungBasis.Ehepartner_01;
					partnerListe = GetPartnerListe(beziehung);
				}

				if (partnerListe.Count == 1)
				{
					return partnerListe[0] as BT_Person;
				}

				if ((_loeschen == true)
					&& (partnerListe.Count > 1))
				{
					// doppeltes Auftreten der Beziehung löschen...
					List<BT_Partner> partnerListe2 = Partnerliste();
					foreach (BT_Partner partner3 in partnerListe)
					{
						partnerListe2.Remove(partner3);
					}
				}
			}

			return null;
		}
		
		/// <summary>
		/// Funktion zur Ermittlung des sonstigen Verwandten
		/// </summary>
		/// <param name="_partnerID">partnerID des Partners, zu dem der Verwandte gesucht wird</param>
		/// <returns>Der sonstige Verwandte</returns>
		public BT_Person GetSonstigenVerwandten(string _partnerID)
		{
			if (string.IsNullOrWhiteSpace(_partnerID))
			{
				return null;
			}

			BT_Partner partnerErgebnis = GetPartner(_partnerID);

			if (partnerErgebnis != null)
			{
				BT_Partnerbeziehung beziehungErgebnis = new BT_Partnerbeziehung();
				List<BT_Partner> partnerListeErgebnis = null;
				beziehungErgebnis.PartnerID = _partnerID;
				beziehungErgebnis.Art = BT_EnumPartnerbeziehungBasis.SonstigerVerwandter_12;
				partnerListeErgebnis = GetPartnerListe(beziehungErgebnis);

				if (partnerListeErgebnis.Count == 1)
				{
					return partnerListeErgebnis[0] as BT_Person;
				}
			}

			return null;
		}

		/// <summary>
		/// Funktion zur Ermittlung aller Kinder eines Partners.
		/// </summary>
		/// <param name="_partnerListe">Die Partnerliste, in der gesucht wird</param>
		/// <param name="_partnerID">Die ID des Partners zu dem die Kinder gefunden werden sollen</param>
		public static List<BT_Partner> GetKinder(IList<BT_Partner> _partnerListe, string _partnerID)
		{
			if (GetPartner(_partnerListe, _partnerID) != null)
			{
				
				BT_Partnerbeziehung pb = new BT_Partnerbeziehung
										{
											Art = BT_EnumPartnerbeziehungBasis.Kind_03,
											PartnerID = _partnerID
										};

				return GetPartnerListe(_partnerListe, pb);
			}

			return new List<BT_Partner>();
		}

		/// <summary>
		/// Funktion zur Ermittlung aller Kinder eines Partners.
		/// </summary>
		/// <param name="_partnerID">Die ID des Partners zu dem die Kinder gefunden werden sollen</param>
		public List<BT_Partner> GetKinder(string _partnerID)
		{
			return GetKinder(Partnerliste(), _partnerID);
		}

		/// <summary>
		/// Funktion zur Ermittlung aller Kinder zu einem Partner - als Person
		/// </summary>
		/// <param name="_partnerID">Die ID des zugrundeliegenden Partners</param>
		/// <returns>Die Kinder</returns>
		public List<BT_Person> GetKinderZuPerson(string _partnerID)
		{
			return this.GetKinder(_partnerID).OfType<BT_Person>().ToList();
		}

		/// <summary>
		/// Fügt die Kinder mit der Partnerbeziehung &apos;Kind&apos; zum angegebenen Elternteil in die Partnerliste ein.
		/// </summary>
		/// <param name="_vaterMutter">Das Elternteil</param>
		/// <param name="_kinder">Die Kinder</param>
		public void SetKinder(BT_Partner _vaterMutter, IEnumerable<BT_Person> _kinder)
		{
			List<BT_Partner> partnerliste = Partnerliste();
			if (partnerliste == null)
			{
				BT_Exception exc = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
					BT_ST_Meldungsart.Fehler, BT_ST_Meldung.DatenUnvollstaendigOderFehlerhaft, "Datenklasse enthält keine Partner-Liste"));
				SYRIVO.Net.Global.Logging.Log4BT.Fehler(BT_LogBereich.Allgemein, exc, "Datenklasse enthält keine Partner-Liste");
				throw exc;
			}


			foreach (BT_Person kind in _kinder)
			{
				SetzeGueltigeID(kind);
				LoeschePartner(kind.PartnerID);
				BT_Partnerbeziehung partnerbeziehung = new BT_Partnerbeziehung { Art = BT_EnumPartnerbeziehungBasis.Kind_03, PartnerID = _vaterMutter.PartnerID };
				if (kind.Partnerbeziehung.Count == 0 || kind.Partnerbeziehung.Any(_bez => _bez.Art == BT_EnumPartnerbeziehungBasis.Kind_03) == false)
				{
					kind.Partnerbeziehung.Add(partnerbeziehung);
				}

				partnerliste.Add(kind);
			}
		}

		#region Sachversicherung extra

		/// <summary>
		/// Bereich 36: Arbeitgeber
		/// </summary>
		/// <param name="_partnerID"></param>
		public List<BT_Partner> GetArbeitgeber(string _partnerID)
		{
			BT_Partner partnerGefunden = GetPartner(_partnerID);   // ist der übergebende Partner vorhanden?
			if (partnerGefunden == null)
				throw new NullReferenceException("zur PartnerID <" + _partnerID + "> kann kein Partner gefunden werden" +
												 " -> kein Arbeitgeber vorhanden");

			BT_Partnerbeziehung partnerBezArbeitgeber = new BT_Partnerbeziehung
			{
				Art = BT_EnumPartnerbeziehungBasis.Arbeitgeber_19,
				PartnerID = _partnerID
			};

			BT_Partnerbeziehung partnerBezDienststelle = new BT_Partnerbeziehung
			{
				Art = BT_EnumPartnerbeziehungErweitert.Dienststelle_90,
				PartnerID = _partnerID
			};

            List<BT_Partner> liste1 = GetPartnerListe(partnerBezArbeitgeber);
            List<BT_Partner> liste2 = GetPartnerListe(partnerBezDienststelle);

            if (liste1 == null || liste1.Any() == false)
                return liste2;

            if (liste2 == null || liste2.Any() == false)
                return liste1;

            liste1.AddRange(liste2);
            return liste1;
		}

		/// <summary>
		/// Bereich 38: Ansprechparner
		/// </summary>
		/// <param name="_agId"></param>
		public List<BT_Person> GetAnsprechpartner(string _agId)
		{
			if (this.GetPartner(_agId) == null)
				return null;

			BT_Partnerbeziehung partnerBez = new BT_Partnerbeziehung
			{
				Art = BT_EnumPartnerbeziehungBasis.Ansprechpartner_15,
				PartnerID = _agId
			};

			List<BT_Partner> partnerListe = GetPartnerListe(partnerBez);
			return partnerListe.OfType<BT_Person>().ToList();
		}

		/// <summary>
		/// Bereich 36.3: Name
		/// </summary>
		/// <param name="_partnerID"></param>
		public string GetArbeitgeberName(string _partnerID)
		{
            List<BT_Partner> partnerListe = GetArbeitgeber(_partnerID);

			return partnerListe == null || partnerListe.Any() == false 
				? null 
				: partnerListe[0].Name;
		}

		/// <summary>
		/// Bereich 38.3: Name
		/// </summary>
		/// <param name="_agId"></param>
		public string GetAnsprechpartnerName(string _agId)
		{
            List<BT_Person> partnerListe = GetAnsprechpartner(_agId);

			return partnerListe == null || partnerListe.Any() == false
				? null
				: partnerListe[0].Name; 
		}

		/// <summary>
		/// Bereich 38.18: Funktion
		/// </summary>
		/// <param name="_agId"></param>
		public string GetAnsprechpartnerFunktion(string _agId)
		{
			List<BT_Person> partnerListe = GetAnsprechpartner(_agId);
			BT_Person jurPers = partnerListe == null ? null : partnerListe.FirstOrDefault();
			return jurPers == null 
				? null 
				: jurPers.Funktion;
		}

        /// <summary>
        /// Bereich 36: Arbeitgeber
        /// Es wird auch geprüft, ob es ein Beamter oder eine Öffentlich-Rechtliche Funktion ist - 
        /// dann eben eine Partnerbeziehung des Typs Dienststelle
        /// </summary>
        /// <param name="_arbeitnehmer"></param>
        /// <param name="_arbeitgeber"></param>
        public void SetArbeitgeber(BT_Partner _arbeitnehmer, BT_Partner _arbeitgeber)
        {
            if (_arbeitnehmer == null || _arbeitgeber == null)
                return;

            List<BT_Partner> partnerliste = Partnerliste();
            if (partnerliste == null)
            {
                BT_Exception exc = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, BT_ST_Meldung.DatenUnvollstaendigOderFehlerhaft, "Datenklasse enthält keine Partner-Liste"));
                SYRIVO.Net.Global.Logging.Log4BT.Fehler(BT_LogBereich.Allgemein, exc, "Datenklasse enthält keine Partner-Liste");
                throw exc;
            }

            SetzeGueltigeID(_arbeitgeber);
            LoeschePartner(_arbeitgeber.PartnerID);

            BT_Partnerbeziehung partnerbeziehung = new BT_Partnerbeziehung { PartnerID = _arbeitnehmer.PartnerID };
            BT_Person isPerson = _arbeitnehmer as BT_Person;
            if (isPerson != null)
            {
                if (isPerson.IstOeffentlicherDienst() || isPerson.IstBeamter())
                    partnerbeziehung.Art = BT_EnumPartnerbeziehungErweitert.Dienststelle_90;
                else
                    partnerbeziehung.Art = BT_EnumPartnerbeziehungBasis.Arbeitgeber_19;
            }
            else
                partnerbeziehung.Art = BT_EnumPartnerbeziehungBasis.Arbeitgeber_19;

            _arbeitgeber.Partnerbeziehung.Add(partnerbeziehung);
            partnerliste.Add(_arbeitgeber);
        }

        /// <summary>
        /// Bereich 38: Ansprechpartner
        /// </summary>
        /// <param name="_arbeitgeber"></param>
        /// <param name="_ansprechpartner"></param>
        public void SetAnsprechpartner(BT_JuristischePerson _arbeitgeber, BT_Person _ansprechpartner)
        {
            if (_ansprechpartner == null || _arbeitgeber == null)
                return;

            List<BT_Partner> partnerliste = Partnerliste();
            if (partnerliste == null)
            {
                BT_Exception exc = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, BT_ST_Meldung.DatenUnvollstaendigOderFehlerhaft, "Datenklasse enthält keine Partner-Liste"));
                SYRIVO.Net.Global.Logging.Log4BT.Fehler(BT_LogBereich.Allgemein, exc, "Datenklasse enthält keine Partner-Liste");
                throw exc;
            }

            SetzeGueltigeID(_ansprechpartner);
            LoeschePartner(_ansprechpartner.PartnerID);

            BT_Partnerbeziehung partnerbeziehung = new BT_Partnerbeziehung
            {
                Art = BT_EnumPartnerbeziehungBasis.Ansprechpartner_15,
                PartnerID = _arbeitgeber.PartnerID
            };

            _ansprechpartner.Partnerbeziehung.Add(partnerbeziehung);
            partnerliste.Add(_ansprechpartner);
        }

		/// <summary>
		/// Bereich 36.Arbeitgeber mit dem Element 36.3 Name.
		/// Ist noch kein Arbeitgeber vorhanden und ein Name angegeben, wird ein neuer Arbeitgeber angelegt.
		/// </summary>
		/// <param name="_arbeitnehmer"></param>
		/// <param name="_agName"></param>
		public void SetArbeitgeberName(BT_Partner _arbeitnehmer, string _agName)
		{
			if (_arbeitnehmer == null)
				return;

			List<BT_Partner> liste = GetArbeitgeber(_arbeitnehmer.PartnerID);
			BT_Partner partnerSetzen = null;

			if (!string.IsNullOrWhiteSpace(_agName) && (liste == null || liste.Any() == false))
			{
				partnerSetzen = new BT_JuristischePerson();
				SetArbeitgeber(_arbeitnehmer, partnerSetzen);
			}
			else
			{
				if (liste  != null)
					partnerSetzen = liste.FirstOrDefault();
			}

			if (partnerSetzen != null)
				partnerSetzen.Name = _agName;
		}

		/// <summary>
		/// Bereich 38.Ansprechpartner mit dem Element 38.3 Name
		/// </summary>
		/// <param name="_arbeitgeber"></param>
		/// <param name="_name"></param>
		public void SetAnsprechpartnerName(BT_JuristischePerson _arbeitgeber, string _name)
		{
			if (_arbeitgeber == null)
				return;

			List<BT_Person> liste = GetAnsprechpartner(_arbeitgeber.PartnerID);
			BT_Person partnerSetzen = null;

			if (!string.IsNullOrWhiteSpace(_name) && (liste == null || liste.Any() == false))
			{
				partnerSetzen = new BT_Person();
				SetAnsprechpartner(_arbeitgeber, partnerSetzen);
			}
			else
			{
				if (liste != null)
					partnerSetzen = liste.OfType<BT_Person>().FirstOrDefault();
			}

			if (partnerSetzen != null)
				partnerSetzen.Name = _name;
		}

		/// <summary>
		/// Bereich 38.Ansprechpartner mit dem Element 38.18 Funktion
		/// </summary>
		/// <param name="_arbeitgeber"></param>
		/// <param name="_funktion"></param>
		public void SetAnsprechpartnerFunktion(BT_JuristischePerson _arbeitgeber, string _funktion)
		{
			if (_arbeitgeber == null)
				return;

			List<BT_Person> listeAgs = GetAnsprechpartner(_arbeitgeber.PartnerID);
			BT_Person jurPerson = null;

			if (!string.IsNullOrWhiteSpace(_funktion) && (listeAgs == null || listeAgs.Any() == false))
			{
				jurPerson = new BT_Person();
				SetAnsprechpartner(_arbeitgeber, jurPerson);
			}
			else
			{
				if (listeAgs != null)
					jurPerson = listeAgs.OfType<BT_Person>().FirstOrDefault();
			}

			if (jurPerson != null)
				jurPerson.Funktion = _funktion;
		}
		#endregion


		/// <summary>
		/// Prüfung, ob der erste Vermittler die besondere Entwicklerkennung als Vermittlernummer trägt.
		/// </summary>
		public bool HatVermittlerBesonderesPasswortFuerEntwickler()
		{
			BT_Vermittler vm = Vermittler.FirstOrDefault();
			if (vm != null && vm.VermittlernummerVM == "<DEVELOPER_PASSCODE>")
				return true;
			return false;
		}

		/// <summary>
		/// Ermittlung der Partner zu den Vermittlern
		/// </summary>
		public List<BT_Partner> GetVermittler()
		{
			List<BT_Partner> liste = new List<BT_Partner>();

			if (Vermittler.Count > 0)
			{
				foreach (BT_Vermittler vermittler in Vermittler.Where(_vermittler => !string.IsNullOrEmpty(_vermittler.PartnerID)))
				{
					BT_Partner partner = GetPartner(vermittler.PartnerID);
					if (partner != null)
					{
						liste.Add(partner);
					}
				}
			}

			return liste;
		}

		/// <summary>
		/// Vergibt dem Partner eine neue ID, falls er noch keine hat.
		/// </summary>
		/// <param name="_partner"></param>
		public void SetzeGueltigeID(BT_Partner _partner)
		{
			if (_partner != null && string.IsNullOrEmpty(_partner.PartnerID))
			{
				_partner.PartnerID = GetGueltigePartnerID();
			}
		}

		/// <summary>
		/// Methode zum Löschen eines Partners bzw. doppelt enthaltener Partner
		/// </summary>
		/// <param name="_partnerID">Die ID des zu löschenden Partners</param>
		/// <returns>true, falls der Partner gelöscht wird</returns>
		public bool LoeschePartner(string _partnerID)
		{
			return Partnerliste().RemoveAll(_p => _p.PartnerID == _partnerID) > 0;
		}

		/// <summary>
		/// Einige Datenspeicher haben keine Partnerliste - überladene Methode z.B.nutzen, wenn notwendig
		/// </summary>
		public virtual List<BT_Partner> Partnerliste()
		{
			return null;
		}

		/// <summary>
		/// Ermittlung einer freien, nicht verwendeten GUID.
		/// </summary>
		/// <returns>Freie GUID</returns>
		public string GetGueltigePartnerID()
		{
			return Guid.NewGuid().ToString();
		}

		/// <summary>
		/// Erzeuge eine neue juristische Person mit einer neuen ID
		/// </summary>
		/// <returns>Die juristische Person</returns>
		public BT_JuristischePerson ErstelleNeueJuristischePerson()
		{
			BT_JuristischePerson juristischePersonNeu = new BT_JuristischePerson();
			juristischePersonNeu.PartnerID = Guid.NewGuid().ToString();
			Partnerliste().Add(juristischePersonNeu);

			return juristischePersonNeu;
		}

		/// <summary>
		/// Erzeuge einen neuen Vermittler (JuristischePerson)
		/// Damit dieser Vermittler an den Geschäftsvorgang angefügt wird, muss man der zurückgegebenen Datenklasse noch einen Vermittlernamen geben: ID/Name.
		/// </summary>
		/// <returns>Der Vermittler</returns>
		public BT_Vermittler ErstelleNeuenVermittlerAlsJuristischePerson()
		{
			BT_JuristischePerson jursitischePersonNeu = ErstelleNeueJuristischePerson();

			BT_Vermittler neuV = new BT_Vermittler();
			neuV.PartnerID = jursitischePersonNeu.PartnerID;

			return neuV;
		}

		/// <summary>
		/// Erzeuge einen neuen Vermittler (Person) mit einer neuen ID
		/// </summary>
		/// <returns>Der Vermittler</returns>
		public BT_Vermittler ErstelleNeuenVermittlerAlsNatuerlichePerson()
		{
			BT_Person personNeu = new BT_Person();
			personNeu.PartnerID = Guid.NewGuid().ToString();
			Partnerliste().Add(personNeu);

			BT_Vermittler neuV = new BT_Vermittler();
			neuV.PartnerID = personNeu.PartnerID;

			return neuV;
		}

		#region SET - Methoden

		/// <summary>
		/// Alle Personen müssen hier mitgegeben und abgespeichert werden.
		/// Der Partner erhält die Beziehung &apos;01 Ehepartner&apos;, wenn der Kunde verheiratet ist, sonst &apos;02 Lebenspartner&apos;.
		/// Für die Kinder werden die Beziehungen auf &apos;03 Kind&apos; aufgebaut.
		/// Jeder schon vorhandene Partner mit gleicher ID wird zuvor als Duplikat gelöscht
		/// </summary>
		/// <param name="_kunde">Der Versicherungsnehmer</param>
		/// <param name="_partner">Ehepartner/ Lebenspartner</param>
		/// <param name="_kinder">Die Kinder</param>
		public void SetPersonen(BT_Person _kunde, BT_Person _partner, IList<BT_Person> _kinder = null)  
		{
			BT_AnalyseDaten analyse = GetAnalyseDaten();
			if (analyse == null)
			{
				analyse = new BT_AnalyseDaten();	// erstelle Analysedaten, wenn keine vorhanden
				SetAnalyseDaten(analyse);
			}
			#region Kunde setzen
			BT_Person kunde;
			if (_kunde != null)
			{
				SetzeGueltigeID(_kunde);
				kunde = _kunde;
				LoeschePartner(kunde.PartnerID);

				Partnerliste().Add(_kunde);
				analyse.Kunde = new BT_Kunde {PartnerID = kunde.PartnerID};

				if (_kunde.GetAnalysePartnerDaten() == null)
				{
					kunde.SetAnalysePartnerDaten( new BT_AnalysePartnerDaten());
				}
			}
			else
			{
				kunde = GetKunde();
			}
			#endregion
			if (kunde == null) return;

			#region Lebenspartner/ Ehepartner setzen
			if (_partner != null)
			{
				SetzeGueltigeID(_partner);
				LoeschePartner(_partner.PartnerID);
				BT_Partnerbeziehung beziehung = new BT_Partnerbeziehung();
				_partner.Partnerbeziehung.Add(beziehung);
				if (kunde.IstVerheiratet())
				{
					beziehung.Art = BT_EnumPartnerbeziehungBasis.Ehepartner_01;
				}
				else
				{
					beziehung.Art = BT_EnumPartnerbeziehungBasis.Lebenspartner_02;
				}
				beziehung.PartnerID = kunde.PartnerID;
				Partnerliste().Add(_partner);
			}
			#endregion
			if (_kinder == null) return;

			#region Kinder setzen
			SetKinder(kunde, _kinder);
			#endregion
		}

		/// <summary>
		/// Setzt den minderjährigen Anwärter.
		/// </summary>
		/// <param name="_partner"></param>
		public void SetMinderjAnwaerter(BT_Person _partner)
		{
			BT_Person kunde = GetKunde();
			if (kunde == null) return;

			#region Anwärter setzen

			if (_partner != null)
			{
				SetzeGueltigeID(_partner);
				LoeschePartner(_partner.PartnerID);
				BT_Partnerbeziehung beziehung = new BT_Partnerbeziehung();
				_partner.Partnerbeziehung.Add(beziehung);
				beziehung.Art = BT_EnumPartnerbeziehungBasis.SonstigerVerwandter_12;
				beziehung.PartnerID = kunde.PartnerID;
				Partnerliste().Add(_partner);
			}
			#endregion
		}

		/// <summary>
		/// Ermittlung des Kunden aus den Analysedaten.
		/// </summary>
		public BT_Person GetKunde()
		{
			BT_AnalyseDaten analyse = GetAnalyseDaten();
			if (analyse != null)
			{
				return GetPartner(analyse.Kunde) as BT_Person;
			}
			
			return null;
		}

		/// <summary>
		/// Prüfung, ob die Bestandsaktion auftritt.
		/// Dabei muss die Anzahl der Stellen gleich sein.
		/// </summary>
		/// <param name="_bestandsaktionsNummer">Die Bestandsaktionsnummer</param>
		public bool HatBestandsaktion(int? _bestandsaktionsNummer)
		{
			BT_BestandsaktionDaten bestandsaktionsDaten = (BT_BestandsaktionDaten)
				ZusaetzlicheGeschaeftsvorgangDaten.FirstOrDefault(_item => _item is BT_BestandsaktionDaten);

			return bestandsaktionsDaten != null && _bestandsaktionsNummer != null
					&& !string.IsNullOrEmpty(bestandsaktionsDaten.FachlicheNummer)
					&& bestandsaktionsDaten.FachlicheNummer.Equals(_bestandsaktionsNummer.ToString());
		}

		/// <summary>
		/// Gibt an, ob die Bestandsaktionsdaten vorhanden sind
		/// </summary>
		public bool HatBestandsaktionsdaten()
		{
			return ZusaetzlicheGeschaeftsvorgangDaten.FirstOrDefault(_item => _item is BT_BestandsaktionDaten) != null ? true : false;
		}

		/// <summary>
		/// Prüfung, ob die Bestandsaktion auftritt.
		/// Diese Prüfung stellt auf exakte Gleichheit ab, somit ist die Nutzung nicht sehr zu empfehlen.
		/// In der Praxis muss man die Flags jedoch anders setzen, wobei 125 zu 000125 wird.
		/// </summary>
		/// <param name="_bestandsaktionsNummer">Die Bestandsaktionsnummer</param>
		public bool HatBestandsaktion(string _bestandsaktionsNummer)
		{
			BT_BestandsaktionDaten bestandsaktionsDaten = (BT_BestandsaktionDaten)
				ZusaetzlicheGeschaeftsvorgangDaten.FirstOrDefault(_item => _item is BT_BestandsaktionDaten);

			return bestandsaktionsDaten != null && _bestandsaktionsNummer != null
					&& !string.IsNullOrEmpty(bestandsaktionsDaten.FachlicheNummer)
					&& bestandsaktionsDaten.FachlicheNummer.Equals(_bestandsaktionsNummer);
		}

		/// <summary>
		/// Abfrage der fachlichen Bestandsnummer der Bestandsaktion.
		/// </summary>
		/// <param name="_fachlicheNummer">Die fachliche Bestandsnummer</param>
		public bool HatBestandsaktionFachlicheNummer(int _fachlicheNummer)
		{
			BT_BestandsaktionDaten bestandsaktionsDaten = (BT_BestandsaktionDaten)
				ZusaetzlicheGeschaeftsvorgangDaten.FirstOrDefault(_item => _item is BT_BestandsaktionDaten);

			return bestandsaktionsDaten != null
					&& !string.IsNullOrEmpty(bestandsaktionsDaten.FachlicheNummer)
					&& bestandsaktionsDaten.FachlicheNummer == _fachlicheNummer.ToString();
		}

		/// <summary>
		/// Mitgeben der Beratungsdaten im Geschäftsvorgang.
		/// </summary>
		/// <param name="_analyseDaten"></param>
		public void SetAnalyseDaten(BT_AnalyseDaten _analyseDaten)
		{
			if (_analyseDaten == null) return;
			BT_AnalyseDaten analyseDaten = GetAnalyseDaten();
			if (analyseDaten != null)
			{
				ZusaetzlicheGeschaeftsvorgangDaten.Remove(analyseDaten);
			}
			ZusaetzlicheGeschaeftsvorgangDaten.Add(_analyseDaten);
		}

		/// <summary>
		/// Ermittlung eines Gegenstands mittels seiner ID
		/// </summary>
		/// <param name="_id"></param>
		public BT_Gegenstand GetGegenstand(string _id)
		{
			if (Gegenstandsliste() != null)
			{
				IEnumerable<BT_Gegenstand> gegenstand = Gegenstandsliste().Where(_gegenstand => _gegenstand.GegenstandID == _id);
				if (gegenstand.Count() == 1)
				{
					return gegenstand.Single();
				}
			}

			return null;
		}

		/// <summary>
		/// Löschen der Dokumentanforderungen und aller eventuell zugehörigen Dateien.
		/// </summary>
		public void LoescheDokumentanforderungenUndDateien()
		{
			Dokumentanforderung.Clear();
			// lösche alle Dateien außer den hochgeladenen Unterlagen
			Datei.RemoveAll(d => !d.DateiID.Contains("HochgelandeUnterlagen"));			
		}

		/// <summary>
		/// Löschen eines Gegenstands mit der angegebenen ID
		/// </summary>
		/// <param name="_gegenstandID"></param>
		public bool LoescheGegenstand(string _gegenstandID)
		{
			bool bRueckgabe = false;

			for (BT_Gegenstand gegenstand = GetGegenstand(_gegenstandID); gegenstand != null; gegenstand = GetGegenstand(_gegenstandID))
			{
				bRueckgabe = Gegenstandsliste().Remove(gegenstand);
			}

			return bRueckgabe;
		}

		/// <summary>
		/// Ermittlung der (ersten) Dokumenten-ID.
		/// </summary>
		/// <returns>ID des Dokuments, falls vorhanden, sonst null</returns>
		public string GetDokumentID()
		{
			if (Dokumentanforderung.Count > 0)
				return GetDokumentID(Dokumentanforderung[0]);
			else
				return null;
		}

		/// <summary>
		/// Ermittlung der (ersten) Dokumenten-ID für die angegebenen Dokumentanforderung.
		/// </summary>
		/// <returns>ID des Dokuments, falls vorhanden, sonst null</returns>
		public string GetDokumentID(BT_Dokumentanforderung _dokAnforderung)
		{
			if (_dokAnforderung != null)
			{
				BT_DokumentanforderungErweiterung erweiterung = _dokAnforderung.Erweiterung as BT_DokumentanforderungErweiterung;
				if (erweiterung != null && erweiterung.DokumentID.Count > 0)
					return erweiterung.DokumentID[0];
			}

			return null;
		}
		
		/// <summary>
		/// Abfrage der vorhanden Dokumentanforderungen, ob die Dokumentanforderung vorhanden ist
		/// </summary>
		/// <param name="_artID">Die DokumentartID</param>
		/// <returns>True, falls die Dokumentanforderung vorhanden ist</returns>
		public bool HatDokumentanforderung(BT_ST_DokumentartID _artID)
		{
			return Dokumentanforderung.Any(_da => _da.ArtID.Contains(_artID));
		}

		/// <summary>
		/// Abfrage der vorhanden Dokumentanforderungen, ob die Dokumentanforderung vorhanden ist
		/// </summary>
		/// <param name="_quelle">Die Dokumentquelle</param>
		/// <returns>True, falls die Dokumentanforderung vorhanden ist</returns>
		public bool HatDokumentanforderung(BT_ST_Dokumentquelle _quelle)
		{
			return Dokumentanforderung.Any(_da => _da.Dokumentquelle == _quelle);
		}

		/// <summary>
		/// Abfrage der vorhanden Dokumentanforderungen, ob die Dokumentanforderung vorhanden ist
		/// </summary>
		/// <param name="_dokAnf">Die Dokumentanforderung</param>
		/// <returns>True, falls die Dokumentanforderung vorhanden ist</returns>
		public bool HatDokumentanforderung(BT_Dokumentanforderung _dokAnf)
		{
			return HatDokumentanforderung(_dokAnf.DokumentID.FirstOrDefault(), _dokAnf.ProduktID);
		}

		/// <summary>
		/// Abfrage der vorhanden Dokumentanforderungen, ob die Dokumentanforderung vorhanden ist
		/// </summary>
		/// <param name="_dokumentID">Die DokumentID</param>
		/// <returns>True, falls die Dokumentanforderung vorhanden ist</returns>
		public bool HatDokumentanforderung(string _dokumentID)
		{
			return AbfrageDokumentanforderung(_dokumentID).Any();
		}

        /// <summary>
        /// Abfrage der vorhanden Dokumentanforderungen, ob die Dokumentanforderung vorhanden ist und gibt diese auch zurück
        /// </summary>
        /// <param name="_dokumentID">Die DokumentID</param>
        /// <returns>Enumerable der gefundenen Dokumentanforderungen</returns>
        public IEnumerable<BT_Dokumentanforderung> AbfrageDokumentanforderung(string _dokumentID)
        {
            return Dokumentanforderung.Where(_docanf => _docanf.DokumentID.Any(_str => _str == _dokumentID));
        }

		/// <summary>
		/// Abfrage der vorhanden Dokumentanforderungen, ob die Dokumentanforderung vorhanden ist
		/// </summary>
		/// <param name="_dokumentID">Die DokumentID</param>
		/// <param name="_produktID">Die ProduktID</param>
		/// <returns>True, falls die Dokumentanforderung vorhanden ist</returns>
		public bool HatDokumentanforderung(string _dokumentID, string _produktID)
		{
			return Dokumentanforderung.Any(_docanf => _docanf.DokumentID.Any(_str => _str == _dokumentID) && _docanf.ProduktID == _produktID);
		}

		/// <summary>
		/// Abfrage der zum Produkt und Dokumentid vorhanden Dokumentanforderung
		/// </summary>
		/// <param name="_dokumentID">Die DokumentID</param>
		/// <param name="_produktID">Die ProduktID</param>
		/// <returns>Die gefundene Dokumentanforderung</returns>
		public IEnumerable<BT_Dokumentanforderung> Dokumentanforderungen(string _dokumentID, string _produktID)
		{
			return Dokumentanforderung.Where(_docanf => _docanf.DokumentID.Contains(_dokumentID) && _docanf.ProduktID == _produktID);
		}

		/// <summary>
		/// Prüfung, ob im Geschäftsvorgang Dokumentanforderungen vorhanden sind
		/// </summary>
		/// <returns>True, falls Dok.Anf. vorhanden</returns>
		public bool HatDokumentanforderungen()
		{
			return Dokumentanforderung.Count > 0;
		}

		/// <summary>
		/// Ermittlung der Liste mit allen Druckstücken des aktuellen Geschäftsvorgangs
		/// </summary>
		public BT_List<BT_Druckstueck> GetDruckstuecke()
		{
			if (Datei.Count > 0)
			{
				BT_DateiErweiterung dsErw = Datei[0].Erweiterung as BT_DateiErweiterung;
				if (dsErw != null && dsErw.DokumentInfo != null 
					&& dsErw.DokumentInfo.Druckstueck != null && dsErw.DokumentInfo.Druckstueck.Count > 0)
				{
					return dsErw.DokumentInfo.Druckstueck;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Ermittlung der Liste mit allen Druckstücken zur angegebenen Datei.
		/// </summary>
		/// <param name="_datei">Die Datei, zu der die Druckstücke gefunden werden sollen.</param>
		public BT_List<BT_Druckstueck> GetDruckstueckeZurDatei(BT_Datei _datei)
		{
			if (_datei != null)
			{
				BT_DateiErweiterung dsErw = _datei.Erweiterung as BT_DateiErweiterung;
				if (dsErw != null && dsErw.DokumentInfo != null
					&& dsErw.DokumentInfo.Druckstueck != null && dsErw.DokumentInfo.Druckstueck.Count > 0)
				{
					return dsErw.DokumentInfo.Druckstueck;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Diese Funktion dient dazu eine Dokumentanforderung mit einer Datei zu verknüpfen.
		/// </summary>
		/// <param name="_dateiPfad">Der vollständige qualifizierte Name der Datei</param>
		/// <param name="_dokAnforderung">Die Dokumentanforderung, der die Datei zugeordnet werden soll</param>
		public void SetDateiPfad(string _dateiPfad, BT_Dokumentanforderung _dokAnforderung)
		{
			if (_dokAnforderung != null
				&& string.IsNullOrEmpty(_dateiPfad) == false
				&& Dokumentanforderung.Contains(_dokAnforderung))
			{
				BT_Datei datei = GetDatei(_dokAnforderung);
				if (datei != null)
				{
					datei.Dateiname = _dateiPfad;
					datei.DokumentartID = _dokAnforderung.ArtID;
					datei.Komprimierungstyp = BT_ST_Komprimierungstyp.KeineKomprimierung_KEINE;
					datei.Erstelldatum_DateTime = DateTime.Now;
					datei.Dateityp = BT_ST_Dateityp.Dokument;
				}
				else
				{
					_dokAnforderung.DateiID = Guid.NewGuid().ToString();
					BT_Datei dateiNeu = new BT_Datei();
					dateiNeu.DateiID = _dokAnforderung.DateiID;
					dateiNeu.Dateiname = _dateiPfad;
					dateiNeu.Dateityp = BT_ST_Dateityp.Dokument;
					dateiNeu.DokumentartID = _dokAnforderung.ArtID;
					dateiNeu.Komprimierungstyp = BT_ST_Komprimierungstyp.KeineKomprimierung_KEINE;
					dateiNeu.Erstelldatum_DateTime = DateTime.Now;
					Datei.Add(dateiNeu);
				}
			}
		}

		/// <summary>
		/// Für Web-Schnittstellen Sachversicherung, wenn nur eine Dokumentanforderung im Vorgang eingebunden ist.
		/// Diese Funktion dient dazu eine Dokumentanforderung mit einer Datei zu verknüpfen.
		/// </summary>
		/// <param name="_pfad">Der vollständige qualifizierte Name der Datei</param>
		public void SetDateiPfad(string _pfad)
		{
			if (!Dokumentanforderung.Any())
				return;

			Dokumentanforderung[0].DateiID = Guid.NewGuid().ToString();
			BT_Datei dateiNeu = new BT_Datei();
			dateiNeu.DateiID = Dokumentanforderung[0].DateiID;
			dateiNeu.Dateiname = _pfad;
			dateiNeu.Dateityp = BT_ST_Dateityp.Dokument;
			dateiNeu.DokumentartID = Dokumentanforderung[0].ArtID;
			dateiNeu.Komprimierungstyp = BT_ST_Komprimierungstyp.KeineKomprimierung_KEINE;
			dateiNeu.Erstelldatum_DateTime = DateTime.Now;
			Datei.Add(dateiNeu);
		}

		/// <summary>
		/// Ermittlung des Dateipfads zur ersten Dokumentanforderung.
		/// </summary>
		/// <returns>Der Pfad zur Datei</returns>
		public string GetDateiPfad()
		{
			if (Dokumentanforderung.Count > 0)
				return GetDateiPfad(Dokumentanforderung[0]);

			return null;
		}
		
		/// <summary>
		/// Ermittlung des Dateipfads zur angegebenen Dokumentanforderung.
		/// </summary>
		/// <param name="_dokAnforderung">Die Dokumentanforderung, der die Datei zugeordnet ist</param>
		/// <returns>Der Pfad zur Datei</returns>
		public string GetDateiPfad(BT_Dokumentanforderung _dokAnforderung)
		{
			if (_dokAnforderung != null
				&& string.IsNullOrEmpty(_dokAnforderung.DateiID) == false)
			{
				IEnumerable<BT_Datei> dateien = Datei.Where(_dat => _dat.DateiID == _dokAnforderung.DateiID);
				if (dateien.Count() == 1)
				{
					return dateien.Single().Dateiname;
				}
			}

			return null;
		}

		/// <summary>
		/// Ermittlung der Datei zur angegebenen Dokumentanforderung.
		/// </summary>
		/// <param name="_dokAnforderung">Die Dokumentanforderung, der die Datei zugeordnet ist</param>
		/// <returns>Die Datei</returns>
		public BT_Datei GetDatei(BT_Dokumentanforderung _dokAnforderung)
		{
			if (_dokAnforderung != null
				&& string.IsNullOrEmpty(_dokAnforderung.DateiID) == false)
			{
				IEnumerable<BT_Datei> dateien = Datei.Where(_dat => _dat.DateiID == _dokAnforderung.DateiID);
				if (dateien.Count() == 1)
				{
					return dateien.Single();
				}
			}

			return null;
		}

		#endregion

		#region Daten-Funktionen

		/// <summary>
		/// Laden vorhandener Daten aus einer Datei
		/// </summary>
		/// <param name="_pfad">Der vollständige Pfad zur gesuchten Datei</param>
		public static object LadeDaten<T>(string _pfad)
		{
			MemoryStream stream = null;
			// lädt Serialisat in den stream
			try
			{
				using (WebClient webClient = new WebClient())
				{
					webClient.Credentials = CredentialCache.DefaultCredentials;
					using (stream = new MemoryStream(webClient.DownloadData(_pfad)))
					{
						object bTGeschaeftsvorgangNeu = LadeDaten<T>(stream);
						return bTGeschaeftsvorgangNeu;
					}
				}
			}
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}
			}
		}

		/// <summary>
		/// Laden vorhandener Daten aus einem Stream
		/// </summary>
		/// <param name="_stream">Der Stream mit den serialisierten Daten</param>
		public static object LadeDaten<T>(Stream _stream)
		{
			BT_Serialisierer serial = new BT_Serialisierer(typeof(T));
			return serial.Deserialisiere(_stream);
		}


		/// <summary>
		/// Methode zum Laden eines Geschäftsvorgangs auf Basis der Schnittstellen-Datei
		/// </summary>
		public static BT_Geschaeftsvorgang LadeGeschaeftsvorgang(Stream _stream)
		{
			Stream stream;
			if (_stream.CanSeek == true)
			{
				stream = _stream;
			}
			else
			{
				// Wenn der Stream nicht geseekt werden kann (zwischenablage), diesen in einen MemoryStream und damit in seekbaren Stream kopieren.
				stream = new MemoryStream();
				_stream.CopyTo(stream);
				stream.Position = 0;
			}

			// Dokument laden, um den Typ anhand des Wurzelelements zu bestimmen
			XDocument doc;
			XmlReaderSettings leseEinstellungen = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
			using (XmlReader reader = XmlReader.Create(stream, leseEinstellungen))
			{
				doc = XDocument.Load(reader);
			}
			stream.Position = 0; // setze Position wieder auf 0, damit sie die schon im XDoc verbrauchten Bytes nicht nochmals laden will...

			XNamespace ns2 = "http://www.bipro.net/namespace/tarifierung";
			if (doc.Element(ns2 + "getOrder") != null)
			{
				BT_getOrder getOrder = (BT_getOrder)LadeDaten<BT_getOrder>(stream);
				if (getOrder != null && getOrder.Request != null)
				{
					return getOrder.Request.Antrag;
				}

				return null;
			}
			if (doc.Element(ns2 + "getOffer") != null)
			{
				BT_getOffer offer = (BT_getOffer)LadeDaten<BT_getOffer>(stream);
				if (offer != null && offer.Request != null)
				{
					return offer.Request.Angebot;
				}

				return null;
			}
			if (doc.Element(ns2 + "getQuote") != null)
			{
				BT_getQuote quote = (BT_getQuote)LadeDaten<BT_getQuote>(stream);
				if (quote != null && quote.Request != null)
				{
					return quote.Request.Tarifierung;
				}

				return null;
			}
			if (doc.Element(ns2 + "setOrderResponse") != null)
			{
				BT_setOrderResponse setOrderResponse = (BT_setOrderResponse)LadeDaten<BT_setOrderResponse>(stream);
				if (setOrderResponse != null && setOrderResponse.Response != null)
				{
					return setOrderResponse.Response.Antrag;
				}

				return null;
			}
			if (doc.Element(ns2 + "getOrderResponse") != null)
			{
				BT_getOrderResponse setGetOrderResponse = (BT_getOrderResponse)LadeDaten<BT_getOrderResponse>(stream);
				// Meldungen der Response in die technischen Daten des Antrags übernehmen...
				if (setGetOrderResponse != null && setGetOrderResponse.Response != null
					&& setGetOrderResponse.Response.Status != null
					&& setGetOrderResponse.Response.Status.Meldung != null
					&& setGetOrderResponse.Response.Status.Meldung.Count > 0)
				{
					if (setGetOrderResponse.Response.Antrag.ZusaetzlicheAntragsdaten == null)
					{
						setGetOrderResponse.Response.Antrag.ZusaetzlicheAntragsdaten = new BT_List<BT_ZusaetzlicheAntragsdaten>();
					}
					BT_TechnischeDaten technischeDaten = setGetOrderResponse.Response.Antrag.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
					if (technischeDaten == null)
					{
						technischeDaten = new BT_TechnischeDaten();
						setGetOrderResponse.Response.Antrag.ZusaetzlicheGeschaeftsvorgangDaten.Add(technischeDaten);
					}

					foreach (IBT_Meldung meldung in setGetOrderResponse.Response.Status.Meldung)
					{
						technischeDaten.SetzeWertZuSchluessel("Request_" + meldung.MeldungID, meldung.ArtID + "_" + meldung.Text);
					}
				}

				if (setGetOrderResponse != null && setGetOrderResponse.Response != null)
				{
					return setGetOrderResponse.Response.Antrag;
				}

				return null;
			}

			// Name des Wurzelelements ...
			string pos = doc.Elements().First().Name.LocalName;

			if (pos == "Angebot")
			{
				return (BT_Angebot)LadeDaten<BT_Angebot>(stream);
			}
			if (pos == "Antrag")
			{
				return (BT_Antrag)LadeDaten<BT_Antrag>(stream);
            }
			if (pos == "Analyse")
			{
				return (BT_Analyse)LadeDaten<BT_Analyse>(stream);

			}
			// prüfung auf Angebot, Antrag und Response
			string firstNode = doc.FirstNode.ToString();
			if (firstNode.Contains("taa:Angebot") || firstNode.StartsWith("<Angebot"))
			{
				return (BT_Angebot)LadeDaten<BT_Angebot>(stream);
			}
			if (firstNode.Contains("Antrag"))
			{
				return (BT_Antrag)LadeDaten<BT_Antrag>(stream);
			}
			if (firstNode.Contains("Analyse"))
			{
				return (BT_Analyse)LadeDaten<BT_Analyse>(stream);
			}
			if (firstNode.Contains("Response"))
			{
				return (BT_Geschaeftsvorgang)LadeDaten<BT_Response>(stream);
			}
			return (BT_Geschaeftsvorgang)LadeDaten<BT_Geschaeftsvorgang>(stream);
		}

		/// <summary>
		/// Initialisiert den XmlNamespaceManager mit den für den Geschäftsvorgang benötigten Namespaces
		/// </summary>
		/// <returns>Der initialisierte XmlNamespaceManager</returns>
		protected virtual XmlNamespaceManager GetXmlNamespaces()
		{
			XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(new NameTable());
			xmlNamespaceManager.AddNamespace("daten", "http://www.bipro.net/namespace/datentypen");
			xmlNamespaceManager.AddNamespace("allgemein", "http://www.bipro.net/namespace/allgemein");
			xmlNamespaceManager.AddNamespace("partner", "http://www.bipro.net/namespace/partner");
			xmlNamespaceManager.AddNamespace("zendelio-allgemein", "http://services.evrador.de/bipro/zendelio-allgemein");
			xmlNamespaceManager.AddNamespace("zendelio-partner", "http://services.evrador.de/bipro/zendelio-partner");
			xmlNamespaceManager.AddNamespace("zendelio-tarifierung", "http://services.evrador.de/bipro/zendelio-tarifierung");
			if (ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_AnalyseDaten>().Any())
				xmlNamespaceManager.AddNamespace("analyse", "http://www.bipro.net/namespace/analyse");
			return xmlNamespaceManager;
		}
		/// <summary>
		/// Speichert den aktuellen Geschäftsvorgang in einer Schnittstellen-XML-Datei ab
		/// </summary>
		/// <param name="_pfad">Der Pfad zur Schnittstellen-XML-Datei</param>
		public void Speichern(string _pfad)
		{
			FileStream datei = null;
			try
			{
				datei = new FileStream(_pfad, FileMode.Create);
				Speichern(datei);
			}
			finally
			{
				if (datei != null)
				{
					datei.Close();
				}
			}
		}

		/// <summary>
		/// Speichert den aktuellen Geschäftsvorgang in ein angegebenen Stream im XML-Format
		/// </summary>
		/// <param name="_stream">Der Stream, in den der Geschäftsvorgang gespeichert werden soll</param>
		public void Speichern(Stream _stream)
		{
			BT_Serialisierer serialisierer = new BT_Serialisierer(GetType());

			XmlNamespaceManager xmlNamespaceManager = GetXmlNamespaces();
			serialisierer.XmlPraefixNamensraumMapping = xmlNamespaceManager;
			serialisierer.XmlEncoding = Encoding.UTF8;
			serialisierer.Serialisiere(_stream, this);
		}

		#endregion

		#region Beratungsdaten fuer vvg

		/// <summary>
		/// Abfrage der Analysedaten des Geschäftsvorgangs
		/// </summary>
		/// <returns>BT_AnalyseDaten, falls vorhanden, sonst null</returns>
		public BT_AnalyseDaten GetAnalyseDaten()
		{
			return ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_AnalyseDaten>().FirstOrDefault();
		}

		/// <summary>
		/// Abfrage der AnalyseDaten der Person im Geschäftsvorgang.
		/// </summary>
		/// <param name="_person"></param>
		/// <returns>AnalyseDaten, falls vorhanden, sonst null</returns>
		public BT_AnalyseDaten GetAnalyseDatenDerPerson(BT_Person _person)
		{
			return ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_AnalyseDaten>().FirstOrDefault(
				_daten => _daten.Kunde != null && _person != null && _daten.Kunde.PartnerID== _person.PartnerID);
		}

		/// <summary>
		/// Abfrage der Analysedaten des Geschäftsvorgangs
		/// </summary>
		/// <returns>BT_AnalyseDaten, falls vorhanden, sonst wird auf Wunsch ein Neues erstellt</returns>
		public BT_AnalyseDaten GetAnalyseDaten(bool _neuBeiNull)
		{
			BT_AnalyseDaten rueckgabe = GetAnalyseDaten();
			if (rueckgabe == null && _neuBeiNull)
			{
				rueckgabe = new BT_AnalyseDaten();
				ZusaetzlicheGeschaeftsvorgangDaten.Add(rueckgabe);
			}
			return rueckgabe;
		}
		#endregion

		#region Leben, Kranken, Sach
		/// <summary>
		/// Prüfung, ob das enthaltene Produkt aus Leben-BIPRO XSD kommt
		/// </summary>
		/// <returns>True, falls das Produkt original aus der Leben BIPRO XSD stammt</returns>
		public virtual bool HatLeben()
		{
			return false;
		}

		/// <summary>
		/// Prüfung, ob das enthaltene Produkt aus Kranken-BIPRO XSD kommt
		/// </summary>
		/// <returns>True, falls das Produkt original aus der Kranken BIPRO XSD stammt</returns>
		public virtual bool HatKranken()
		{
			return false;
		}

		/// <summary>
		/// Prüfung, ob das enthaltene Produkt aus Sach-BIPRO XSD kommt
		/// </summary>
		/// <returns>True, falls das Produkt original aus der Sach BIPRO XSD stammt</returns>
		public virtual bool HatKomposit()
		{
			return false;
		}


		/// <summary>
		/// Prüfung, ob ein Elementarprodukt eine Riester- oder Basisrente ist
		/// </summary>
		public bool HatRiesterOderBasis()
		{
			BT_TAA taa = this as BT_TAA;
			if (taa == null)
			{
				return false;
			}

			return taa.GetLebenElementarProdukte().Any(
				_ep => _ep.Produktattribut.Contains(BT_ST_Produktattribut.Riesterrente_20)
						|| _ep.Produktattribut.Contains(BT_ST_Produktattribut.Basisrente_21));
		}

		/// <summary>
		/// Prüfung auf betriebliche Altersversorgung
		/// </summary>
		public virtual bool HatBav()
		{
			return false;
		}

		/// <summary>
		/// Prüfung, ob ein Elementarprodukt eine sofortbeginnende Rente ist
		/// </summary>
		public bool HatSofortbeginnendeRente()
		{
			BT_TAA taa = this as BT_TAA;
			if (taa == null)
			{
				return false;
			}

			return taa.GetLebenElementarProdukte().Any(
				_ep => _ep.Produktattribut.Contains(BT_ST_Produktattribut.Sofortbeginnend_18)
						&& _ep.Produktattribut.Contains(BT_ST_Produktattribut.LeistungsartRente_37));
		}

		/// <summary>
		/// Prüfung, ob ein Elementarprodukt eine Arbeitskraftabsicherung ist
		/// </summary>
		public bool HatArbeitskraftAbsicherung()
		{
			BT_TAA taa = this as BT_TAA;
			if (taa == null)
			{
				return false;
			}

			return taa.GetLebenElementarProdukte().Any(_ep => _ep is BT_ArbeitskraftAbsicherung);
		}

		/// <summary>
		/// Prüfung, ob ein Elementarprodukt vermögenswirksame Leistungen enthält
		/// </summary>
		public bool HatVwl()
		{
			BT_TAA taa = this as BT_TAA;
			if (taa == null)
			{
				return false;
			}

			return taa.GetLebenElementarProdukte().Any(
				_ep => _ep.Produktattribut.Contains(BT_ST_Produktattribut.VermoegenswirksameLeistung_10));
		}

		/// <summary>
		/// Setzt die im Krankenprodukt zu verwendende Zahlungsweise
		/// </summary>
		/// <param name="_zw">Die Zahlungsweise</param>
		public void SetZahlweise(BT_ST_Zahlungsweise _zw)
		{
			if (HatKranken() == false)
			{
				return;
			}

			// Zahlungsweise zuweisen
			(
				this as BT_TAA).Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault().GewuenschteZahlungsweise
				 = _zw;
		}
		#endregion

		/// <summary>
		/// Liste mit allen Gegenständen
		/// </summary>
		public virtual List<BT_Gegenstand> Gegenstandsliste() 
		{
			return null;	
		}

		/// <summary>
		/// Liefert die für die Voreinstellung notwendigen Informationen zurück.
		/// Dabei wird automatisch der nötige Eintrag in den zusätzlichen Geschäfts-
		/// vorgangsdaten vorallokiert.
		/// </summary>
		public BT_Voreinstellung GetVoreinstellungsdaten()
		{
			if (ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Voreinstellung>().Any() == false)
			{
				ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_Voreinstellung());
			}
			return ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Voreinstellung>().FirstOrDefault();
		}

		/// <summary>
		/// Gibt an, ob es sich um eine Touch-Version für Android bzw. iPad&apos;s handelt.
		/// </summary>
		public bool IstTouch()
		{
			if (BTVersion != null
				&& BTVersion.Herkunft != null
				&& ((BTVersion.Herkunft == BT_ST_Herkunft.CalneDexTouch_2)
				 || (BTVersion.Herkunft == BT_ST_Herkunft.CalneDexTouch_Android_3)
				 || (BTVersion.Herkunft == BT_ST_Herkunft.CalneDexTouch_IOS_4)
				 || (BTVersion.Herkunft == BT_ST_Herkunft.FATouch_5)))
			{
				return true;
			}
			return false;
		}

		public bool IstBrilleVersicherung()
		{
			return Modulname == Modul.KV_Brillenversicherung.ToString() || Modulname == "Modul_KV_Brille";
		}

		public bool IstAuslandsreiseVersicherung()
		{
			return
				Modulname == Modul.KV_Auslandsreise.ToString() ||
				Modulname == Modul.KV_AuslandsreiseKundenrechner.ToString();
		}

		/// <summary>
		/// Gibt an, ob der Geschäftsvorgang vom Vertriebsinformationssystem der Nürnberger stammt.
		/// </summary>
		public bool IstKundenrechner()
		{
			if (BTVersion == null || BTVersion.Kundenrechner == null)
			{
				return false;
			}

			return BTVersion.Kundenrechner.Value;
		}

		public bool IstKvAktion()
		{
			return Modulname == Modul.KV_Aktion.ToString();
		}

		/// <summary>
		/// Gibt an, ob es sich bei der Baustein-Kombination um NV-Betriebsunfall handelt.
		/// </summary>
		public bool IstBKv()
		{
			return Modulname == Modul.KV_Betriebliche.ToString();
		}

		/// <summary>
		/// Gibt an, ob die Berechnung mit Tarifangebot erfolgt.
		/// </summary>
		/// <returns>null, falls keine technischen Daten vorhanden sind</returns>
		public bool? IsBerechnungMitTarifangebot()
		{
			BT_TechnischeDaten techDat = ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
			if (techDat == null)
				return null;

			return techDat.GetWertZuSchluessel("BerechnungMitTarifangebot") == "True" ? true : false;
		}

		/// <summary>
		/// Setzt, ob die Berechnung mit Tarifangebot erfolgt.
		/// </summary>
		/// <param name="_mitAngebot"></param>
		public void SetBerechnungMitTarifangebot(bool _mitAngebot)
		{
			BT_TechnischeDaten techDat = ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
			if (techDat == null)
				ZusaetzlicheGeschaeftsvorgangDaten.Add(techDat = new BT_TechnischeDaten());

			techDat.SetzeWertZuSchluessel("BerechnungMitTarifangebot", _mitAngebot.ToString());
		}

		/// <summary>
		/// Liefert die technischen Daten, legt sie bei Bedarf neu an.
		/// </summary>
		public BT_TechnischeDaten GetTechnischeDaten()
		{
			if ( ZusaetzlicheGeschaeftsvorgangDaten == null)
			{
				ZusaetzlicheGeschaeftsvorgangDaten = new BT_List<BT_ZusaetzlicheGeschaeftsvorgangDaten>();
			}

			if ( ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault() == null)
			{
				ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_TechnischeDaten());
			}

			return ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
		}
	}
}
