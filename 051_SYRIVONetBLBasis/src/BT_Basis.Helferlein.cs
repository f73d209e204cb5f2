/*
 * Manages one business-logic instance's accumulated messages, attachment document requests,
 * application dispatch and the tax-relevant children of the customer and spouse. Messages carried
 * as "Request_" key/value entries in TechnischeDaten are moved into the Meldungen list, which
 * drops duplicate texts. AntragSenden reads an XML file, adjusts the AdditionalInfos fragment and
 * submits it through a service client, deleting the file when asked. The child methods merge the
 * children of the customer and the spouse, filter them by tax assignment and an end-of-benefit
 * year, and fall back to a stored allowance count when none qualify.
 */
#region Usings
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Tarifierung.Partial;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using System.Xml;
using System.Threading;
using SYRIVO.Net.BL.Basis.ElaService;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt;
#endregion

namespace SYRIVO.Net.BL.Basis
{
	public partial class BT_Basis : IBT_BiproTaaService, IBT_BusinesslogikMethoden
	{
		/// <summary>
		/// Moves messages stored as technical key/value entries into Meldungen. A value such as
		/// "Fehler_Text" splits at its first underscore into the kind "Fehler" and the text "Text".
		/// Entries with an empty text or an unmatched kind are skipped. Afterwards every "Request_"
		/// entry is removed, whether or not it produced a message, so a second call adds nothing
		/// new.
		/// </summary>
		private void FuegeMeldungenHinzu()
		{
			foreach (BT_SchluesselWert item in from _s in TechnischeDaten.SchluesselWert
				where _s.Schluessel.Contains("Request_")
				select _s)
			{
				string wert = item.Wert;
				int trennIndex = wert.IndexOf("_");
				string artKennung = wert.Substring(0, trennIndex);
				string text = wert.Substring(trennIndex + 1);
				if (string.IsNullOrEmpty(text))
				{
					continue;
				}
				BT_ST_Meldungsart meldungsart;
				if (artKennung == BT_ST_Meldungsart.Fehler.ToString())
				{
					meldungsart = BT_ST_Meldungsart.Fehler;
				}
				else if (artKennung == BT_ST_Meldungsart.Hinweis.ToString())
				{
					meldungsart = BT_ST_Meldungsart.Hinweis;
				}
				else
				{
					if (!(artKennung == BT_ST_Meldungsart.Hinweis.ToString()))
					{
						continue;
					}
					meldungsart = BT_ST_Meldungsart.Hinweis;
				}
				text = text.Replace('�', 'ü');
				MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(meldungsart, null, text));
			}
			// The removal runs after the loop because removing entries while the query enumerates
			// the same list would break the enumeration.
			TechnischeDaten.SchluesselWert.RemoveAll((BT_SchluesselWert _s) => _s.Schluessel.Contains("Request_"));
		}

		#region Anlagen

		/// <summary> Ermittelt alle benötigten Anlagen / Druckstücke für ein Produkt und die auszugebenden Erledigungen </summary>
		public virtual List<BT_AnlagenZumAntragInfo> GetAlleBenoetigtenAnlagenZumAntrag(BT_Produkt _produkt, BT_TAA _taa)
		{
			return null;
		}

		public virtual List<BT_AnlagenZumAntragInfo> GetAlleBenoetigtenAnlagenZumAntrag(BT_Produkt _produkt, BT_TAA _taa, bool _inklFormulareAusRisikopruefungssystem, bool _bildschirmausgabe)
		{
			return null;
		}

		public virtual List<BT_AnlagenZumAntragInfo> GetAlleBenoetigtenAnlagenZumAntrag(BT_Produkt _produkt, BT_TAA _taa, bool _inklFormulareAusRisikopruefungssystem)
		{
			return null;
		}

		/// <summary>
		/// Rebuilds the attachment requests for one product: existing attachments on the TAA are
		/// cleared first, then one Erledigung request per required printed form is created. All
		/// requests go to DokAnfListeDruckenOderLoeschen in a single call.
		/// </summary>
		public void SetzeAlleBenoetigteAnlagenZumAntrag(BT_Produktbaustein _produktbaustein, bool _unterschreibbar = false)
		{
			if (_produktbaustein == null)
			{
				return;
			}
			var _produkt = _produktbaustein as BT_Produkt;
			BT_AnlagenZumAntragInfo.AlleAnlagenZumAntragLoeschen(_produkt, TAA);
			var _liste = new List<BT_Dokumentanforderung>();
			List<BT_AnlagenZumAntragInfo> benoetigtenAnlagenZumAntrag = GetAlleBenoetigtenAnlagenZumAntrag(_produkt, TAA);
			if (benoetigtenAnlagenZumAntrag != null)
			{
				foreach (BT_AnlagenZumAntragInfo _anlagenzumantragInfo in benoetigtenAnlagenZumAntrag)
				{
					// The signing macro is set as the source only when the caller asks for
					// signable output and the form itself is signable; otherwise the source stays
					// null.
					if (_unterschreibbar && _anlagenzumantragInfo.Unterschreibbar)
					{
						_liste.Add(ErzeugeDokAnfFuerProdukt(BT_ST_DokumentartID.Erledigung, _anlagenzumantragInfo.DruckstueckNummer, _produkt, BT_ST_Dokumentquelle.MakroUnterschreiben));
					}
					else
					{
						_liste.Add(ErzeugeDokAnfFuerProdukt(BT_ST_DokumentartID.Erledigung, _anlagenzumantragInfo.DruckstueckNummer, _produkt, null));
					}
				}
			}
			DokAnfListeDruckenOderLoeschen(TAA, _liste, true);
		}

		#endregion

		#region Meldungen

		/// <summary>
		/// Created on first read, so callers never see null unless null is assigned explicitly
		/// through the setter.
		/// </summary>
		public BT_List<IBT_Meldung> Meldungen
		{
			get
			{
				if (m_meldungen == null)
				{
					m_meldungen = new BT_List<IBT_Meldung>();
				}
				return m_meldungen;
			}
			set
			{
				m_meldungen = value;
			}
		}

		/// <summary>
		/// Null messages and messages whose text already exists are ignored, so the same text
		/// appears at most once regardless of its kind.
		/// </summary>
		protected void MeldungHinzufuegen(IBT_Meldung _meldung)
		{
			if (_meldung != null && !Meldungen.Exists((IBT_Meldung _eintrag) => _eintrag.Text == _meldung.Text))
			{
				Meldungen.Add(_meldung);
			}
		}

		protected void MeldungHinzufuegen(IEnumerable<IBT_Meldung> _meldungen)
		{
			foreach (IBT_Meldung _meldung in _meldungen)
			{
				MeldungHinzufuegen(_meldung);
			}
		}

		protected bool HatFehlerInMeldungen()
		{
			if (Meldungen.Any((IBT_Meldung x) => x.ArtID == BT_ST_Meldungsart.Fehler))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Deferred query: each enumeration re-filters the current list, so it also reflects
		/// messages added later. HinweisMeldungen works the same way for hints.
		/// </summary>
		public IEnumerable<IBT_Meldung> FehlerMeldungen
		{
			get
			{
				return Meldungen.Where((IBT_Meldung _fehler) => _fehler != null && _fehler.ArtID == BT_ST_Meldungsart.Fehler);
			}
		}

		public IEnumerable<IBT_Meldung> HinweisMeldungen
		{
			get
			{
				return Meldungen.Where((IBT_Meldung _fehler) => _fehler != null && _fehler.ArtID == BT_ST_Meldungsart.Hinweis);
			}
		}

		#endregion

		#region Antragsversand und Konvertierung

		public void AntragSenden(string _sssXmlPfad)
		{
			AntragSenden(_sssXmlPfad, true);
		}

		/// <summary>
		/// Submits the application XML at the given path. Nothing happens when the file does not
		/// exist. When the test flag in the request is "true", the whole send block is skipped, so
		/// nothing is submitted and the file is kept.
		/// </summary>
		public void AntragSenden(string _sssXmlPfad, bool _dateiLoschen)
		{
			if (File.Exists(_sssXmlPfad))
			{
				SubmitInsuranceApplicationServiceClient _proxy = null;
				try
				{
					_proxy = new SubmitInsuranceApplicationServiceClient();

					XmlDocument _doc = new XmlDocument();
					// With the resolver set to null, no external resources referenced by the
					// document are loaded.
					_doc.XmlResolver = null;
					_doc.Load(_sssXmlPfad);

					InsuranceApplicationDto _insuranceApplicationDto = new InsuranceApplicationDto();

					// Default version; for a real send it is replaced by the BiPROVersion node of
					// the request.
					_insuranceApplicationDto.BiproVersion = "2.1.0.1.0";

					XmlNode _zusatzInfos = _doc.SelectSingleNode("descendant::AdditionalInfos");
					XmlNamespaceManager _nsManager = new XmlNamespaceManager(_doc.NameTable);
					_nsManager.AddNamespace("allgemein", "http://www.bipro.net/namespace/allgemein");
					_nsManager.AddNamespace("taa", "http://www.bipro.net/namespace/tarifierung");
					_nsManager.AddNamespace("nvgallg", "http://services.evrador.de/bipro/zendelio-allgemein");

					XmlNode _testKennzeichen = _zusatzInfos.SelectSingleNode("descendant::taa:getOrder/taa:Request/taa:Antrag/allgemein:Erweiterung/nvgallg:Test", _nsManager);
					if (_testKennzeichen == null || !string.Equals("true", _testKennzeichen.InnerText))
					{
						XmlNode _versionKnoten = _zusatzInfos.SelectSingleNode("descendant::taa:getOrder/taa:Request/allgemein:BiPROVersion", _nsManager);
						_insuranceApplicationDto.BiproVersion = _versionKnoten.InnerText;

						// The transaction identifier is the file name after the last backslash,
						// for example "C:\out\a.xml" gives "a.xml"; a path without backslashes is
						// used unchanged.
						if (_sssXmlPfad.Contains("\\"))
						{
							_insuranceApplicationDto.TransactionIdentifier = _sssXmlPfad.Substring(_sssXmlPfad.LastIndexOf("\\") + 1);
						}
						else
						{
							_insuranceApplicationDto.TransactionIdentifier = _sssXmlPfad;
						}

						// For an attached application file, the PDF content from the document's
						// PDF node is inserted as a base64 Daten element directly after its
						// Dateityp element.
						XmlNode _antragsDatei = _zusatzInfos.SelectSingleNode("descendant::allgemein:Datei[allgemein:DokumentartID='Antrag']", _nsManager);
						if (_antragsDatei != null)
						{
							string _pdfInhalt = null;
							XmlNode _pdfKnoten = _doc.SelectSingleNode("descendant::PDF");
							if (_pdfKnoten != null)
							{
								_pdfInhalt = _pdfKnoten.InnerText;
							}

							XmlElement _datenElement = _doc.CreateElement("allgemein:Daten", "http://www.bipro.net/namespace/allgemein");
							XmlAttribute _attribut = _doc.CreateAttribute("xmlns:mime");
							_attribut.InnerText = "http://www.w3.org/2005/05/xmlmime";
							_datenElement.Attributes.Append(_attribut);
							_attribut = _doc.CreateAttribute("xsi:type", "http://www.w3.org/2001/XMLSchema-instance");
							_attribut.InnerText = "mime:base64Binary";
							_datenElement.Attributes.Append(_attribut);
							_datenElement.InnerText = _pdfInhalt;
							_antragsDatei.InsertAfter(_datenElement, _antragsDatei.SelectSingleNode("allgemein:Dateityp", _nsManager));
						}

						// The inner XML of AdditionalInfos is prefixed with an XML declaration and
						// parsed as one element, so that fragment has to have exactly one root
						// element.
						using (StringReader _reader = new StringReader("<?xml version=\"1.0\" encoding=\"iso-8859-1\"?>" + _zusatzInfos.InnerXml))
						{
							_insuranceApplicationDto.BiproXmlDataElement = XElement.Load(_reader);
						}

						_insuranceApplicationDto.InsuranceApplicationFiles = new InsuranceApplicationFileDto[] { };

						ServiceResultReply _res = _proxy.SubmitData(_insuranceApplicationDto);

						// The file is deleted as soon as the service has replied, before the
						// reply's success flag is checked.
						if (_dateiLoschen)
						{
							File.Delete(_sssXmlPfad);
						}

						if (!_res.WasSuccessful)
						{
							// This exception is caught by the catch below and wrapped again, so
							// callers see the technical-error text with this exception as its
							// inner exception.
							throw new BT_Exception(new BT_MeldungsFactory().GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.UNSPEZIFISCHER_FEHLER,
								"Antrag konnte nicht versendet werden (" + _res.ResultMessage + ")"));
						}
					}
				}
				catch (Exception e)
				{
					throw new BT_Exception(new BT_MeldungsFactory().GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.UNSPEZIFISCHER_FEHLER,
						"Technischer Fehler beim Antragsversand: " + e.Message), e);
				}
				finally
				{
					// Close can throw on a faulted channel; Abort then tears the proxy down
					// without raising.
					if (_proxy != null)
					{
						try
						{
							_proxy.Close();
						}
						catch
						{
							_proxy.Abort();
						}
					}
				}
			}
		}

		#endregion

		#region Verschiedene Helferlein

		/// <summary>
		/// Polls until the file can be opened for reading, every 50 ms, until the wait budget in
		/// milliseconds is used up. For example, 120 allows attempts at budgets 120, 70 and 20, so
		/// three tries. A budget of zero or less returns false without trying.
		/// </summary>
		public static bool WarteAufFreigabe(string _dateiPfad, int _wartezeit)
		{
			while (_wartezeit > 0)
			{
				FileStream _fileStream = null;
				try
				{
					_fileStream = File.Open(_dateiPfad, FileMode.Open, FileAccess.Read, FileShare.Read);
					return true;
				}
				catch (Exception)
				{
				}
				finally
				{
					if (_fileStream != null)
						_fileStream.Close();
				}
				_wartezeit -= 50;
				Thread.Sleep(50);
			}
			return false;
		}

		/// <summary>
		/// True only for a life product whose first matching pension-type disability cover for the
		/// given person has a guaranteed pension above 20000/12 and up to 2500 per month, or above
		/// 20000 and up to 30000 per year. For example, a monthly pension of 2000 gives true. A
		/// user who has the tariff access that hides the net-income block always gets false.
		/// </summary>
		public static bool JahresNettoNoetig(BT_Produktbaustein _produktBaustein, BT_Person _person, IBT_Benutzer _altuellerBenutzer)
		{
			if (IstTarifVorhanden(BT_Tarifezugriff.L_BUNettoEinkommenBlockAusblenden, _altuellerBenutzer))
			{
				return false;
			}
			SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt = _produktBaustein as SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
			if (_lebenProdukt == null)
			{
				return false;
			}
			BT_ArbeitskraftAbsicherung _arbeitskraftAbsicherung = (from _buz in _lebenProdukt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
				where _buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente && _buz.VersichertePerson.PartnerID.Equals(_person.PartnerID) && (_buz.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU || _buz.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU || _buz.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU || _buz.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM || _buz.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU)
				select _buz).FirstOrDefault();
			if (_arbeitskraftAbsicherung != null)
			{
				decimal monatlicheRente = _arbeitskraftAbsicherung.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);
				decimal jaehrlicheRente = _arbeitskraftAbsicherung.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Jaehrlich_1);
				if ((monatlicheRente > 1666.6666666666666666666666667m && monatlicheRente <= 2500m) || (jaehrlicheRente > 20000m && jaehrlicheRente <= 30000.0m))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The checks run in this order: no life product gives false; a pension commitment or
		/// Wertkonto as the first life product gives true even with company pension; any other
		/// company pension gives false; everything else gives true.
		/// </summary>
		public static bool IstFatcaErforderlich(BT_Antrag _taa)
		{
			if (!_taa.HatLeben())
			{
				return false;
			}
			if (_taa.GetErstesLebenProdukt() != null && (_taa.GetErstesLebenProdukt().IstPensionszusage() || _taa.GetErstesLebenProdukt().IstWertkonto()))
			{
				return true;
			}
			if (_taa.HatBav())
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The spouse's children are added only when the index lies beyond the customer's own
		/// children. Union drops duplicates, so shared children count once. For example, with two
		/// customer children, index 2 returns the first extra child of the spouse. An index out of
		/// range returns null.
		/// </summary>
		public BT_Person GetKind(int _kindIdx)
		{
			IEnumerable<BT_Person> enumerable = Daten.GetKinderZuPerson(Kunde.PartnerID);
			BT_Person eheGatteBzwLebenspartner = EhegatteBzwLebenspartner;
			if (eheGatteBzwLebenspartner != null && _kindIdx >= enumerable.Count())
			{
				IEnumerable<BT_Person> kinderZuPerson = Daten.GetKinderZuPerson(eheGatteBzwLebenspartner.PartnerID);
				if (kinderZuPerson.Any())
				{
					enumerable = enumerable.Union(kinderZuPerson);
				}
			}
			return enumerable.ElementAtOrDefault(_kindIdx);
		}

		public decimal GetAnzahlSteuerlicherKinderKunde(DateTime _termin, bool _riester, bool _sv)
		{
			BT_Partner kunde = Kunde;
			if (kunde == null)
			{
				return decimal.Zero;
			}
			return GetAnzahlSteuerlicherKinderZuPerson(_termin, kunde.PartnerID, _riester, _sv);
		}

		public decimal GetAnzahlSteuerlicherKinderPartner(DateTime _termin, bool _riester, bool _sv)
		{
			BT_Person eheGatteBzwLebenspartner = EhegatteBzwLebenspartner;
			if (eheGatteBzwLebenspartner == null)
			{
				return decimal.Zero;
			}
			return GetAnzahlSteuerlicherKinderZuPerson(_termin, eheGatteBzwLebenspartner.PartnerID, _riester, _sv);
		}

		/// <summary>
		/// Returns a decimal because, when no qualifying child is found, the person's stored
		/// AnzahlKinderfreibetrag is used instead of zero.
		/// </summary>
		public decimal GetAnzahlSteuerlicherKinderZuPerson(DateTime? _termin, string _partnerID, bool _riester, bool _sv)
		{
			List<BT_Person> steuerlicheKinderZuPerson = GetSteuerlicheKinderZuPerson(_termin, _partnerID, _riester, _sv);
			if (!steuerlicheKinderZuPerson.Any())
			{
				BT_Person person = GetPartner(_partnerID) as BT_Person;
				if (person != null && person.Einkommenssteuer != null && person.Einkommenssteuer.AnzahlKinderfreibetrag.HasValue)
				{
					return person.Einkommenssteuer.AnzahlKinderfreibetrag.Value;
				}
			}
			return steuerlicheKinderZuPerson.Count;
		}

		/// <summary>
		/// Collects the children of the given partner, plus the customer's children when the
		/// partner is someone else, and keeps those that are assigned to the partner and still
		/// within their benefit period at the termin year.
		/// </summary>
		public List<BT_Person> GetSteuerlicheKinderZuPerson(DateTime? _termin, string _partnerID, bool _riester = false, bool _sv = false)
		{
			List<BT_Person> ergebnis = new List<BT_Person>();
			if (Daten == null)
			{
				throw new NullReferenceException("interner Fehler: GetSteuerlicheKinderZuPerson benötigt einen gültigen BiPRO-Geschäftsvorgang");
			}
			BT_Person kundeAlsPerson = KundeAlsPerson;
			List<BT_Partner> kinder = Daten.GetKinder(_partnerID);
			if (kundeAlsPerson != null && kundeAlsPerson.PartnerID != _partnerID)
			{
				kinder = kinder.Union(Daten.GetKinder(kundeAlsPerson.PartnerID)).ToList();
			}
			foreach (BT_Person item in kinder.OfType<BT_Person>())
			{
				DateTime? dateTime = null;
				if (!_sv)
				{
					BT_SteuerlichesKind steuerlichesKind = item.GetSteuerlichesKind();
					BT_SteuerlicheZuordnungKind zuordnung = null;
					if (steuerlichesKind != null)
					{
						// Riester lookups prefer the Riester assignment and fall back to the
						// general one; other lookups take the general assignment first and the
						// Riester one second.
						if (_riester)
						{
							zuordnung = steuerlichesKind.ZuordnungRiester;
						}
						zuordnung = zuordnung ?? steuerlichesKind.Zuordnung;
						if (!_riester && zuordnung == null)
						{
							zuordnung = steuerlichesKind.ZuordnungRiester;
						}
					}
					// A child is kept if its assignment names this partner, or if it has no
					// assignment and this partner is the customer.
					if ((zuordnung == null || zuordnung.PartnerID != _partnerID) && (zuordnung != null || kundeAlsPerson == null || kundeAlsPerson.PartnerID != _partnerID))
					{
						continue;
					}
					if (steuerlichesKind != null)
					{
						dateTime = steuerlichesKind.KindergeldBis_DateTime;
					}
				}
				// Without a child-benefit end date, the end is 31 December of birth year plus the
				// maximum age. The default is 18, or the subsidy child's maximum age outside the
				// social-insurance case. A child born in year Y with age 18 counts up to termin
				// year Y+18 and drops out from Y+19.
				if (!dateTime.HasValue && item.Geburtsdatum_DateTime.HasValue)
				{
					int hoechstalter = 18;
					if (!_sv)
					{
						BT_Kind zulagenKind = GetZulagenKind(item.PartnerID);
						if (zulagenKind != null && zulagenKind.Foerderungshoechstalter.HasValue)
						{
							hoechstalter = zulagenKind.Foerderungshoechstalter.Value;
						}
					}
					dateTime = new DateTime(item.Geburtsdatum_DateTime.Value.Year + hoechstalter, 12, 31);
				}
				// Only years are compared. Without a termin or an end date, the child is always
				// kept.
				if (dateTime.HasValue && _termin.HasValue && _termin.Value.Year > dateTime.Value.Year)
				{
					continue;
				}
				ergebnis.Add(item);
			}
			return ergebnis;
		}

		/// <summary>
		/// Searches the subsidy data of every subsidy pension in all products of all sales products
		/// and returns the first child assigned to the partner, or null.
		/// </summary>
		public BT_Kind GetZulagenKind(string _partnerID)
		{
			if (string.IsNullOrWhiteSpace(_partnerID))
			{
				throw new ArgumentNullException("_partnerID", "interner Fehler: GetZulagenKind benötigt gültige Partner-ID");
			}
			BT_TAA taa = TAA;
			if (taa == null)
			{
				return null;
			}
			foreach (BT_ZulagenRente item in from _zulRente in taa.Verkaufsprodukt.SelectMany((BT_Verkaufsprodukt _vkProd) => _vkProd.Produkt).SelectMany((BT_Produkt _prod) => _prod.Elementarprodukt)
				.OfType<BT_ZulagenRente>()
				where _zulRente.ZulagenDaten != null
				select _zulRente)
			{
				BT_Kind kind = item.ZulagenDaten.Kinder.FirstOrDefault((BT_Kind _kind) => _kind.Zuordnung.PartnerID == _partnerID);
				if (kind != null)
				{
					return kind;
				}
			}
			return null;
		}

		public List<BT_Person> GetSteuerlicheKinderKunde(DateTime? _termin, bool _riester, bool _sv)
		{
			BT_Partner kunde = Kunde;
			if (kunde == null)
			{
				return new List<BT_Person>();
			}
			return GetSteuerlicheKinderZuPerson(_termin, kunde.PartnerID, _riester, _sv);
		}

		public int AnzahlSteuerlicheKinderKunde()
		{
			return GetSteuerlicheKinderKunde(null, false, false).Count;
		}

		public List<BT_Person> GetSteuerlicheKinderPartner(DateTime? _termin, bool _riester, bool _sv)
		{
			BT_Person eheGatteBzwLebenspartner = EhegatteBzwLebenspartner;
			if (eheGatteBzwLebenspartner == null)
			{
				return new List<BT_Person>();
			}
			return GetSteuerlicheKinderZuPerson(_termin, eheGatteBzwLebenspartner.PartnerID, _riester, _sv);
		}

		public int AnzahlSteuerlicheKinderPartner()
		{
			return GetSteuerlicheKinderPartner(null, false, false).Count;
		}

		#endregion
	}
}
