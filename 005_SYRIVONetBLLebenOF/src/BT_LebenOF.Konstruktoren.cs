/*
 * Builds the screen output blocks of a life-insurance front-end calculator and drives its input
 * workflow. The Baustein methods append headings and table rows from BT_BildschirmausgabeFabrik to
 * a list the caller passes in, and each one adds rows only when its product, TAA or user-right
 * condition holds, so the caller's call order sets the order of the output. GetWorkFlow builds the
 * list of workflow steps from user rights, and its EfiName values match the tab keys that
 * GetTabErfassungsfeld resolves into input-field trees. Both methods also change state: they can
 * set the calculation mode, the Beratungsbogen flag or the risk and fund finder.
 * AdresseUebernehmen copies a name and address between persons. The boolean flags at the end are
 * stored as keys in TechnischeDaten.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Sach;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using Unfall;
using SYRIVO.Net.BL.CytaVio;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

namespace SYRIVO.Net.BL.LebenOF
{
	/// <summary>
	/// Oberflächenspezifische Funktionalität von BL.Leben
	/// </summary>
	public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
	{
		#region METHODEN

		#region protected METHODEN

		/// <summary>
		/// Baustein Beitragsfreie Erhöhungen für HV
		/// </summary>
		/// <param name="_ausgabeListe">Ausgabeobjekte für die Ausgabe der mit .Weglassen gekennzeichneten Bausteine</param>
		/// <param name="hv">Hauptversicherung</param>
		private static void BausteinBpBeitragsfreieErhoehungenFuerHv(List<BT_AusgabeObjekt> _ausgabeListe, BT_Elementarprodukt hv)
		{
			// The dynamic percentage may be empty, so it is read before the check that decides
			// whether a heading is written.
			var dynamik = hv.DynamikProzentWert();
			// The heading needs both a dynamic type on the main insurance and a percentage; if
			// either is missing, nothing is added.
			if (BT_DynamikHV.DynamikArt(hv) != null && dynamik != null)
			{
				// The shown percentage is capped at 10, so 12 is shown as 10 and 3 stays 3.
				dynamik = Math.Min(dynamik.Value, 10);
				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("beitragsfreie Erhöhungen (" + dynamik + " %) für HV"));
			}
		}

		/// <summary>
		/// Builds the exemption heading text. If the person has both UR and UB, the result is just
		/// "Beitragsfreiheit". Otherwise " bis Alter N" is added with the BUZ end age, for example
		/// "Beitragsfreiheit bis Alter 67".
		/// </summary>
		private string GetBeitragsfreiheitBisAlterX(BT_Produkt _lebenProdukt, BT_Person _person, bool _ur, bool _ub)
		{
			var beitragsBefreiung = "Beitragsfreiheit";
			if (!(_ur && _ub))
			{
				// Outside BUkompass the end age is always added, even when it is 0.
				if (!IstBUkompass)
				{
					beitragsBefreiung += " bis Alter " + BT_ZVS_BuzB.GetBuzEndalterBeitragsbefreiung(_lebenProdukt, _person, AlleBuzAuspraegungen);
				}
				else
				{
					// For BUkompass the end age is added only when it is above 0, so an end age of
					// 0 leaves the bare "Beitragsfreiheit".
					var beitragsbefreiungBisAlter = BT_ZVS_BuzB.GetBuzEndalterBeitragsbefreiung(_lebenProdukt, _person, AlleBuzAuspraegungen);
					if (beitragsbefreiungBisAlter > 0)
					{
						beitragsBefreiung += " bis Alter " + BT_ZVS_BuzB.GetBuzEndalterBeitragsbefreiung(_lebenProdukt, _person, AlleBuzAuspraegungen);
					}
				}
			}
			return beitragsBefreiung;
		}

		/// <summary>
		/// Der Baustein fasst die Bausteinssicht
		///    Beitragsbefreiung wegen Unfall und  BU
		///    Ausgabesicht: werden volle Unfall- und Bu-Rente mitgeteilt, dann den Unfallteil nicht ausgeben
		/// </summary>
		/// <param name="_kurzAusgabe">Kurzausgabe, z.b. für Kundensprechblatt</param>
		/// <param name="_produkt">Lebenversicherung ("Versicherungsprodukt" würde nicht reichen, da auch Kranken-VV ein "Versicherungsprodukt" ist)</param>
		/// <param name="_person">Person für die der Baustein ausgewertet werden soll.</param>
		public void BausteinKrankenUnfallBuInfolgeUnfall(List<BT_AusgabeObjekt> _kurzAusgabe, BT_Produkt _produkt, BT_Person _person)
		{
			// The accident-caused BU block appears only when the product has both UR and UB for
			// this person; otherwise the list is left unchanged.
			if (_produkt.HatUR(_person) && _produkt.HatUB(_person))
			{
				_kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
				_kurzAusgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Berufsunfähigkeit infolge eines Unfalls"));
				_kurzAusgabe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Beitragsfreiheit"));
				var brLeistungUR = _produkt.GetUnfallrenteUR(_person);
				// The guaranteed pension is read as a monthly amount, which matches the
				// "monatliche Rente" label.
				var ausgabewert = brLeistungUR.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);
				_kurzAusgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1("monatliche Rente", ausgabewert, true));
				// The bonus row is added only when the UR benefit carries a bonus pension, so the
				// list can end with or without it.
				if (brLeistungUR.HatBonusRente())
				{
					_kurzAusgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1("+ Bonusrente", Bonusrente(brLeistungUR), true));
				}
				// The coverage-value block is built from the same UR benefit, so it describes the
				// pension shown above it.
				BausteinWertIhrerAbsicherungBeiBeginn(_kurzAusgabe, brLeistungUR);
			}
		}

		/// <summary>
		/// Baustein Krankenhause Unfall Zusatztarif Handwerkerschutz:
		/// </summary>
		/// <param name="_kurzAusgabe">Kurzausgabe, z.b. für Kundensprechblatt</param>
		public void BausteinKrankenUnfallHandwerkerSchutz(List<BT_AusgabeObjekt> _kurzAusgabe)
		{
			// The whole block, including the blank lines, is skipped when the sales product holds
			// no Handwerkerschutz.
			if (BT_Unfall.enthaeltHandwerkerschutz(VerkaufsProdukt))
			{
				_kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
				// Only the label depends on the dynamic; both branches show the same GetBeitrag
				// amount.
				if (BT_Unfall.HatDynamik(VerkaufsProdukt))
				{
					_kurzAusgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Beitrag für UnfallSchutz mtl. zusätzlich mit Dynamik", BT_Unfall.GetBeitrag(VerkaufsProdukt), true));
				}
				else
				{
					_kurzAusgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Beitrag für UnfallSchutz mtl. zusätzlich", BT_Unfall.GetBeitrag(VerkaufsProdukt), true));
				}

				_kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
				// The heading and the sums below come after the contribution row and the blank
				// line, so they form a separate block under it.
				_kurzAusgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Grundfähigkeit-UnfallSchutz"));
				_kurzAusgabe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- InvaliditätSchutz bei Unfall"));
				_kurzAusgabe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("mit progressiver Invaliditätsstaffel bis"));
				_kurzAusgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Grundsumme", BT_Unfall.GetGrundsumme(VerkaufsProdukt), 0, true));
				_kurzAusgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Höchstsumme", BT_Unfall.GetHoechstsumme(VerkaufsProdukt), 0, true));
				_kurzAusgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Aktiv-SchadenHilfe bis", BT_Unfall.GetAktivschadenHilfe(), 0, true));
			}
		}

		/// <summary>
		/// Baustein Beitrag für einen KrankentagegeldTarif
		/// </summary>
		/// <param name="_ausgabeListe">Kurzausgabe, z.b. für Kundensprechblatt</param>
		/// <param name="_krankenprodukt">BT_KrankenProdukt</param>
		public void BausteinKrankenTagegeldBeitrag(List<BT_AusgabeObjekt> _ausgabeListe, BT_KrankenProdukt _krankenprodukt)
		{
			// With no health product nothing is written.
			if (_krankenprodukt != null)
			{
				// The TG6 tariff ID is used twice: to find the tariff in the product and to check
				// that it is included in the TAA.
				var suchTarifTag = BT_ZVS_TG6.GetTG6TarifID();
				// Only the health tariffs of the elementary products are searched, and the first
				// one whose TarifID matches is taken.
				var krankenTarifTg = _krankenprodukt.Elementarprodukt.OfType<BT_Tarif>().Where(_p => _p.TarifID == suchTarifTag).FirstOrDefault();

				if (krankenTarifTg != null)
				{
					// The block needs the tariff to be in the product and also marked as included
					// in the TAA.
					if (TAA.KrankenZusatzEingeschlossen(suchTarifTag))
					{
						_ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
						_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Krankentagegeld-Versicherung für ZALRORIX-Versicherte (Arbeitnehmer und Selbstständige)"));
						// A missing supplementary contribution is shown as 0 instead of leaving
						// the row out.
						_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Beitrag für " + suchTarifTag + " " + "zusätzlich", KrankenZusatzBeitrag(krankenTarifTg.TarifID) ?? 0, true));
					}
				}
			}
		}

		/// <summary>
		/// Baustein, um die Beitragskosten für Zusatztarifsituation einer Unfallversicherung bzw. ner Krankentagegeldversicherung aufzulisten
		/// </summary>
		/// <param name="_ausgabeListe">Objekt zur Ausgabe des Zusatztarifs</param>
		public void BausteinZVSBeitrag(List<BT_AusgabeObjekt> _ausgabeListe)
		{
			// An empty name means that no supplementary tariff is included, and then the
			// contribution row at the end is skipped.
			var tarifBezeichnung = "";

			// TG6 and TA6 exclude each other here: TA6 is checked only when TG6 is not included.
			if (TAA.KrankenZusatzEingeschlossen(BT_Tarif.KV_TARIFE.TG6.ToString()))
			{
				tarifBezeichnung = BT_Tarif.KV_TARIFE.TG6.ToString();
				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Tagegeld TG6 für Arbeitnehmer und Selbstständige die in der ZALRORIX versichert sind"));
			}
			else if (TAA.KrankenZusatzEingeschlossen(BT_Tarif.KV_TARIFE.TA6.ToString()))
			{
				tarifBezeichnung = BT_Tarif.KV_TARIFE.TA6.ToString();
				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("TA6 nur für ZALRORIX-versicherten Arbeitnehmer"));
			}

			// TS6 is checked on its own and overwrites the name. If TG6 and TS6 are both included,
			// both headings appear, but the single contribution row is for TS6.
			if (TAA.KrankenZusatzEingeschlossen(BT_Tarif.KV_TARIFE.TS6.ToString()))
			{
				tarifBezeichnung = BT_Tarif.KV_TARIFE.TS6.ToString();
				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("TS6 nur für ZALRORIX-versicherten Selbstständigen"));
			}

			if (!String.IsNullOrEmpty(tarifBezeichnung))
			{
				// If the health product has no requested payment mode, the label uses monthly.
				var zahlweise = BT_EnumToString.Zahlweise(TAA.GetKrankenProdukt().GewuenschteZahlungsweise ?? BT_ST_Zahlungsweise.Monatlich_8);
				var tabelle1Bezeichnung = String.Format("Beitrag für {0} {1} zusätzlich", tarifBezeichnung, zahlweise);
				// The contribution is looked up by the chosen tariff name and shown as 0 when none
				// is returned.
				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(tabelle1Bezeichnung, KrankenZusatzBeitrag(tarifBezeichnung) ?? 0, true));
				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
			}
		}

		/// <summary>
		/// Baustein, um die Beitragskosten eines Tagegeldtarifs aufzulisten
		/// </summary>
		/// <param name="_ausgabeListe">Ausgabeobjekt, um den Teilbereich des Tagegeldtarifs für eine Person auszugeben</param>
		/// <param name="_person">Die Person, zu der die Ausgabe angezeigt werden soll</param>
		///  <param name="_personenZusatz">Personenzusatz (z. B. AN, SE), der bei der Überschrift ausgegeben werden soll</param>
		public void BausteinTagegeldTG6(List<BT_AusgabeObjekt> _ausgabeListe, BT_Person _person, string _personenZusatz = "")
		{
			// Unlike BausteinKrankenTagegeldBeitrag, this check is made per person, so a TG6 that
			// is included for another person writes nothing here.
			var tarifTg6ID = BT_ZVS_TG6.GetTG6TarifID();

			if (TAA.KrankenZusatzEingeschlossen(tarifTg6ID, _person))
			{
				Leerzeile(_ausgabeListe);
				// The person suffix is always prefixed with a space, so an empty suffix leaves one
				// trailing space in the heading.
				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Arbeitsunfähigkeit nach 6 Wochen", " " + _personenZusatz));
				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Krankentagegeld-Versicherung für ZALRORIX-Versicherte (Arbeitnehmer und Selbstständige)"));
				// The daily allowance is read from the TAA's health product as a whole, not from
				// the person passed in.
				var tagegeld = BT_ZVS_TG6.GetKrankentagegeldTG6Wert(TAA.GetKrankenProdukt());
				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("täglich", tagegeld, true));
			}
		}

		/// <summary>
		/// Gibt den Text für den Berufsunfähigkeitszusatz zurück.
		/// </summary>
		/// <param name="_lebenProdukt">Lebenversicherung</param>
		/// <param name="_person">Person, für die der Zusatz gebildet werden soll</param>
		/// <param name="_personenZusatz">Personenzusatz (z. B. AN, SE), der bei der Überschrift ausgegeben werden soll</param>
		/// <returns>Text für den Berufsunfähigkeitszusatz</returns>
		private string GetBerufsunfaehigkeitZusatz(BT_Produkt _lebenProdukt, BT_Person _person, string _personenZusatz)
		{
			// The text starts with a space so that it can be appended straight after a heading.
			var berufsunfaehigkeitZusatz = " ";
			// If any person in PersonenListe has school or student BU, the bracket part is left
			// out and only the suffix follows the leading space.
			if (!(_lebenProdukt.HatSchuelerBU(PersonenListe) || _lebenProdukt.HatStudentBU(PersonenListe)))
			{
				var buLeistungsumfangInfo = BT_BULeistungsumfangInfo.Create(_lebenProdukt, _person);
				var bezeichnung = buLeistungsumfangInfo.Text + "-Schutz";
				// With this right the name reads "GesundBU" plus the BU text instead of the text
				// plus "-Schutz".
				if (IstRechtVorhanden(BT_Rechtezugriff.L_WerbenameBUGesundXXX))
					bezeichnung = "GesundBU " + buLeistungsumfangInfo.Text;
				var zahlungsBefreiungDurchBU =
					new BT_Karenzzeit(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA), AlleBuzAuspraegungen).GetBuzKarenzzeit(_lebenProdukt, _person);
				// A waiting period that is empty or 0 gives only the bracketed name, for example "
				// (BU-Schutz)".
				if (zahlungsBefreiungDurchBU != null && zahlungsBefreiungDurchBU > 0)
				{
					// With a waiting period of 6 and text "BU" the result is " (6 Monate Karenz
					// BU-Schutz)".
					berufsunfaehigkeitZusatz += "(" + zahlungsBefreiungDurchBU.Value + " Monate Karenz ";
					berufsunfaehigkeitZusatz += bezeichnung;
					berufsunfaehigkeitZusatz += ")";
				}
				else
				{
					berufsunfaehigkeitZusatz += "(" + bezeichnung + ")";
				}
			}
			if (!String.IsNullOrEmpty(_personenZusatz))
			{
				// The suffix is appended without a separator, so "AN" gives " (BU-Schutz)AN".
				berufsunfaehigkeitZusatz += _personenZusatz;
			}

			return berufsunfaehigkeitZusatz;
		}

		#endregion protected METHODEN

		#endregion METHODEN

		#region EIGENSCHAFTEN

		/// <summary>
		/// Bool dass aussagt ob diese Instanz als Voreinstellung erstellt wurde oder nicht
		/// </summary>
		public bool IstVoreinstellungBl { get; set; }

		/// <summary>
		/// Fachlicher Rechner für die Voreinstellungen
		/// </summary>
		public virtual BT_LebenOF RechnerFuerVoreinstellungen { get; set; }

		/// <summary>
		/// Voreingestellte Version der Erfassungsfeld-Liste
		/// </summary>
		public List<BT_ErfassungsfeldInfo> VoreinstellungenEfiListe
		{
			get
			{
				// The list is created on first read. A null set through the setter makes the next
				// read return a new empty list.
				if (m_voreinstellungenEfiListe == null)
				{
					m_voreinstellungenEfiListe = new BT_List<BT_ErfassungsfeldInfo>();
				}
				return m_voreinstellungenEfiListe;
			}

			set
			{
				m_voreinstellungenEfiListe = value;
			}
		}

		#endregion EIGENSCHAFTEN

		#region KONSTRUKTOREN

		/// <summary>Standardkonstruktor</summary>
		public BT_LebenOF()
		{
		}

		/// <summary>
		/// Konstruktor mit Parametern
		/// </summary>
		/// <param name="_taa">TAA der Geschäftsvorgang</param>
		public BT_LebenOF(SYRIVO.Net.DM.Bipro.Tarifierung.BT_TAA _taa) : base(_taa)
		{
		}

		/// <summary>
		/// Konstruktor mit Parametern
		/// </summary>
		/// <param name="_daten">Gechäftsvorgang in dem die Service-Schnittstellen-Versicherung liegt und auch an andere weitergegeben wird</param>
		public BT_LebenOF(BT_Geschaeftsvorgang _daten) : base(_daten)
		{
		}

		#endregion KONSTRUKTOREN

		//---------------------------------------------------------------------------------------------------------------
#pragma warning restore 1591

		/// <summary>
		///  Methode um die allgemeinen Ausgaben, die nicht tarifabhängig im Rechner angezeigt werden.
		/// </summary>
		/// <returns>RahmenKundenrechner</returns>
		public virtual RahmenKundenrechner GetRahmenKundenrechner()
		{
			// A new frame is built on each call. Because it calls GetWorkFlow, every call also
			// repeats that method's state changes.
			var rahmenKundenRechner = new RahmenKundenrechner();
			rahmenKundenRechner.Workflow = GetWorkFlow();
			rahmenKundenRechner.Anleitung = new Anleitung();
			// The step list starts empty, so callers can add steps without a null check.
			rahmenKundenRechner.Anleitung.Arbeitsschritte = new List<string>();
			return rahmenKundenRechner;
		}

		/// <summary>
		///  Liefert ein Erfassungsfeld je nach TabSchluessel zurück
		/// </summary>
		/// <param name="_tabSchluessel">Schlüssel des Tabs</param>
		/// <param name="_pruefen">flag, ob die Kennzeichen an den ErfassungsFeldern geprüft werden sollen</param>
		/// <returns>BT_Erfassungsfelder</returns>
		public virtual BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
		{
			BT_ErfassungsfeldInfo tab = null;

			// This right forces the full calculation mode before any tab is built, whatever the
			// key, including keys that match no case.
			if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_KeinKompaktRechnerErlaubt))
			{
				TAA.Berechnungsmodus = SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Berechnungsmodus.Vollstaendig;
			}
			// Keys outside these cases fall through and return null.
			switch (_tabSchluessel)
			{
				// "Angebot" and "AngebotAngebotPlus" share one branch. "AngebotAngebotPlus" is the
				// EfiName that GetWorkFlow gives the offer step.
				case "Angebot":
				case "AngebotAngebotPlus":
					// Whether the offer is AngebotPlus picks both the display text and the set of
					// child fields; the key stays the one passed in.
					if (TAA.IstAngebotPlus())
					{
						tab = new BT_ErfassungsfeldInfo
						{
							Schluessel = _tabSchluessel,
							AnzeigeText = "AngebotPlus",
							KindInfos = GetAngebotPlusErfassungsfelder(_pruefen),
							Kennzeichen = BT_Kennzeichen.Aktualisiert | BT_Kennzeichen.Pflichtfeld,
						};
                        // The labels are set only after the child fields have been built by the
                        // initializer above.
                        SetzeAlleBezeichnungen();
					}
					else
					{
						tab = new BT_ErfassungsfeldInfo
						{
							Schluessel = _tabSchluessel,
							AnzeigeText = "Angebot",
							KindInfos = GetAngebotErfassungsfelder(_pruefen),
							Kennzeichen = BT_Kennzeichen.Aktualisiert | BT_Kennzeichen.Pflichtfeld,
						};
                        SetzeAlleBezeichnungen();
                    }
					break;

				case "Gesundheit":
					// When health questions are needed the tab is flagged as enabled, updated and
					// required. Otherwise it carries the same child fields but none of these
					// flags.
					if (GesundheitsfragenNoetig())
						return new BT_ErfassungsfeldInfo
						{
							Schluessel = _tabSchluessel,
							AnzeigeText = _tabSchluessel,
							KindInfos = GetGesundheitErfassungsfelder(_pruefen),
							Kennzeichen = BT_Kennzeichen.Enabled | BT_Kennzeichen.Aktualisiert | BT_Kennzeichen.Pflichtfeld,
						};

					return new BT_ErfassungsfeldInfo
					{
						Schluessel = _tabSchluessel,
						AnzeigeText = _tabSchluessel,
						KindInfos = GetGesundheitErfassungsfelder(_pruefen),
					};
			}

			// Only the offer case reaches this line with a value; the health case returns earlier.
			return tab;
		}

		/// <summary>
		/// Definiert die einzelnen Schritte, die der Benutzer ausführen soll.
		/// </summary>
		/// <returns>WorkFlowSchrittDaten</returns>
		public virtual List<WorkFlowSchrittDaten> GetWorkFlow()
		{
			// The list order is the order of the steps: Einstellungen, an optional Kundenprofil,
			// Angebot, Ausgabe, Prüfung, Antrag, Abschluss. Every step uses the same
			// WorkFlowSchritt value and differs only in its name and EfiName.
			var workFlowListe = new List<WorkFlowSchrittDaten>();
			var einstellungenWorkFlow = new WorkFlowSchrittDaten
			{
				WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Einstellungen,
				DisplayName = "Einstellungen",
				IstVoreinstellungsSeite = true,
				EfiName = "Allgemein",
			};
			workFlowListe.Add(einstellungenWorkFlow);
			// Either of these two rights removes the settings step. Because it was added first,
			// the rest of the list keeps its order.
			if (AktuellerBenutzer
				.IstRechtVorhanden(BT_Rechtezugriff.WorkflowschrittEinstellungenAusblenden)
				||
				AktuellerBenutzer
				.IstRechtVorhanden(BT_Rechtezugriff.FA_SonderbehandlungenFamilienschutz))
			{
				workFlowListe.Remove(einstellungenWorkFlow);
			}

			// As a side effect, the Beratungsbogen flag is set to true whenever the Beratungsbogen
			// is compulsory for the current broker and user.
			if (BT_Basis.IstBeratungsbogenVerpflichtend(AktuellerVermittler, AktuellerBenutzer))
			{
				SetBeratungsbogenJN(true);
			}

			// The finder is switched on only for users with this right who are in the private
			// pension module.
			if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_PrivatRenteVerpflichtendMitRisikoUndFondsfinder) &&
				TAA.Modulname == SYRIVO.Net.Global.Version.Modul.LebenOFPrivatRenten.ToString())
			{
				// This runs before the check below, so the Kundenprofil step's condition is tested
				// after this activation.
				RisikoUndFondsfinderAktivieren();
			}

			// The customer profile step is added only when the preset flag for the risk and fund
			// finder is true.
			if (Voreinstellungsdaten.RisikoUndFondsfinder == true)
			{
				var kundenProfilWorkflow = new WorkFlowSchrittDaten
				{
					WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Einstellungen,
					DisplayName = "Kundenprofil",
					IstVoreinstellungsSeite = false,
					EfiName = "Kundenprofil",
				};
				workFlowListe.Add(kundenProfilWorkflow);
			}

			var angebotWorkFlow = new WorkFlowSchrittDaten
			{
				WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Einstellungen,
				DisplayName = (TAA.IstAngebotPlus()) ? "AngebotPlus" : "Angebot",
				IstVoreinstellungsSeite = false,
				EfiName = "AngebotAngebotPlus",
			};
			workFlowListe.Add(angebotWorkFlow);

			var ausgabeWorkFlow = new WorkFlowSchrittDaten
			{
				WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Einstellungen,
				DisplayName = "Ausgabe",
				IstVoreinstellungsSeite = false,
				EfiName = "Ausgabe",
			};
			workFlowListe.Add(ausgabeWorkFlow);
			// Each later step is added first and removed again if a hiding right is present, so
			// removing it leaves the others in place.
			if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.WorkflowschrittAusgabeAusblenden))
			{
				workFlowListe.Remove(ausgabeWorkFlow);
			}

			var gesundheitWorkFlow = new WorkFlowSchrittDaten
			{
				WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Einstellungen,
				DisplayName = "Prüfung",
				IstVoreinstellungsSeite = false,
				EfiName = "Gesundheit",
			};
			workFlowListe.Add(gesundheitWorkFlow);
			if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.WorkflowschrittGesundheitAusblenden))
			{
				workFlowListe.Remove(gesundheitWorkFlow);
			}

			var antragWorkFlow = new WorkFlowSchrittDaten
			{
				WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Einstellungen,
				DisplayName = "Antrag",
				IstVoreinstellungsSeite = false,
				EfiName = "Antrag",
			};
			workFlowListe.Add(antragWorkFlow);
			if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.WorkflowschrittAntragAusblenden))
			{
				workFlowListe.Remove(antragWorkFlow);
			}

			var abschlussWorkFlow = new WorkFlowSchrittDaten
			{
				WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Einstellungen,
				DisplayName = "Abschluss",
				IstVoreinstellungsSeite = false,
				EfiName = "Abschluss",
			};
			workFlowListe.Add(abschlussWorkFlow);
			if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.WorkflowschrittAbschlussAusblenden))
			{
				workFlowListe.Remove(abschlussWorkFlow);
			}

			return workFlowListe;
		}

		/// <summary>
		/// Übernahme von Adresseigenschaften von einer BT_Person zu einer anderen BT_Person. Das sind:
		/// -Name, bei Adresse: ->Strasse, ->Hausnummer, ->Land, ->Postleitzahl, ->Ort
		/// </summary>
		/// <param name="_vonPerson">Person von der Adressdaten übernommen werden.</param>
		/// <param name="_nachPerson">Person die Daten übernimmt</param>
		public void AdresseUebernehmen(BT_Person _vonPerson, BT_Person _nachPerson)
		{
			// If either person is null, nothing is copied.
			if (_vonPerson != null && _nachPerson != null)
			{
				// The name is copied only when the source has one and the target's name is empty
				// or whitespace.
				if (!string.IsNullOrWhiteSpace(_vonPerson.Name) && string.IsNullOrWhiteSpace(_nachPerson.Name))
				{
					_nachPerson.Name = _vonPerson.Name;
				}

				// Only the first address of the source is used; any further addresses are ignored.
				var anschrift = _vonPerson.Anschrift.FirstOrDefault();
				if (anschrift != null)
				{
					if (_nachPerson.Anschrift.Count == 0)  //wenn keine Anschrift beim Zielobjekt ist
					{
						// The same address object is added, not a copy, so both persons then share
						// it and a change made through one shows up in the other.
						_nachPerson.Anschrift.Add(anschrift);
					}
					else
					{
						// Every existing target address is overwritten with the street, house
						// number, country, postcode and town of the source; its other fields are
						// kept.
						foreach (var adresse in _nachPerson.Anschrift)
						{
							adresse.Strasse = anschrift.Strasse;
							adresse.Hausnummer = anschrift.Hausnummer;
							adresse.Land = anschrift.Land;
							adresse.Postleitzahl = anschrift.Postleitzahl;
							adresse.Ort = anschrift.Ort;
						}
					}
				}
			}
		}

		//--------------------------------------------------Kundensprechblatt--------------------------------------

		/// <summary>
		/// Flag ob das Angebot bereits einmal aufbereitet wurde.
		/// </summary>
		public bool WarSchonAufProdukt
		{
			get
			{
				// The flag is true while the key exists; the stored value is always an empty
				// string and is never read.
				return TechnischeDaten.HatEintragMitSchluessel("WarSchonAufProdukt");
			}
			set
			{
				// Setting true stores the key with an empty value, and setting false deletes it,
				// so a false flag leaves no entry behind.
				if (value)
				{
					TechnischeDaten.SetzeWertZuSchluessel("WarSchonAufProdukt", "");
				}
				else
				{
					TechnischeDaten.LoescheEintrag("WarSchonAufProdukt");
				}
			}
		}

		/// <summary>
		/// Flag ob Kontakt via Email gewünscht wird
		/// </summary>
		public bool KontaktUeberEmail
		{
			get
			{
				// Same key-presence scheme as above, using the key "KontaktUeberEmail".
				return TechnischeDaten.HatEintragMitSchluessel("KontaktUeberEmail");
			}
			set
			{
				if (value)
				{
					TechnischeDaten.SetzeWertZuSchluessel("KontaktUeberEmail", "");
				}
				else
				{
					TechnischeDaten.LoescheEintrag("KontaktUeberEmail");
				}
			}
		}

		/// <summary>
		/// Flag ob Kontakt via Telefon gewünscht wird
		/// </summary>
		public bool KontaktUeberTelefon
		{
			get
			{
				// Same key-presence scheme, using the key "KontaktUeberTelefon".
				return TechnischeDaten.HatEintragMitSchluessel("KontaktUeberTelefon");
			}
			set
			{
				if (value)
				{
					TechnischeDaten.SetzeWertZuSchluessel("KontaktUeberTelefon", "");
				}
				else
				{
					TechnischeDaten.LoescheEintrag("KontaktUeberTelefon");
				}
			}
		}

		/// <summary>
		/// Flag ob Angebot ausgegeben werden soll?
		/// </summary>
		public bool AusgabeAngebot
		{
			get
			{
				// Same key-presence scheme, using the key "AusgabeAngebot".
				return TechnischeDaten.HatEintragMitSchluessel("AusgabeAngebot");
			}
			set
			{
				if (value)
				{
					TechnischeDaten.SetzeWertZuSchluessel("AusgabeAngebot", "");
				}
				else
				{
					TechnischeDaten.LoescheEintrag("AusgabeAngebot");
				}
			}
		}

		/// <summary>
		/// Flag ob Kontakt gewünscht wird
		/// </summary>
		public bool KontaktGewuenscht
		{
			get
			{
				// Same key-presence scheme, using the key "KontaktGewuenscht"; it is stored apart
				// from the e-mail and phone flags.
				return TechnischeDaten.HatEintragMitSchluessel("KontaktGewuenscht");
			}
			set
			{
				if (value)
				{
					TechnischeDaten.SetzeWertZuSchluessel("KontaktGewuenscht", "");
				}
				else
				{
					TechnischeDaten.LoescheEintrag("KontaktGewuenscht");
				}
			}
		}
	}
}
