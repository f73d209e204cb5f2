/*
 * Takes one value the user entered in the life-insurance form and writes it into the product and
 * insured person passed as a tuple. It picks the branch by the field info's key. Before any branch
 * runs, the method checks its inputs and the result of GetHauptVersicherung, and it stops early
 * when the info is flagged not to call setters. Most branches hand the typed value (WertBool,
 * WertZahl, WertDezimal or WertText) to the static BT_ZVS_*, *Info and
 * BT_DMSchnittstelleErweiterungen helpers, which add, remove or fill elementary products of the
 * product. Keys with no case go to the default branch, which tries the generic scoring,
 * insurance-cover and person setters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenOF
{

	/// <summary>
	/// SYRIVO.Net.BL.LebenOF.BT_LebenOF
	/// </summary>
	/// <remarks>
	///     Diese Klasse ist die Oberflächen-Steuerung für Lebens-Versicherungen
	/// </remarks>
	/// <circle><depend file="Net/SYRIVO.Net.BL/Leben/BT_Leben.cs" /></circle>
	/// <circle><depend file="Net/SYRIVO.Net.BL/BasisOF/BT_BasisOF.cs" /></circle>
	/// <circle><depend file="Net/SYRIVO.Net.BL/BasisOF/BT_DMSchnittstelleErweiterungen.cs" /></circle>
	public partial class BT_LebenOF : SYRIVO.Net.BL.Leben.BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
	{
		/// <summary>
		/// BIPRO-Informationen zu vom Benutzer erfassten Feldern speichern
		/// </summary>
		/// <param name="_erfassungInfo">
		/// BIPRO Schnittstelle Informationen zum Feld<!-- _erfassungInfo Type: BT_ErfassungsfeldInfo--></param>
		/// <param name="_produktUndPerson">Produkt und zugehörige Person
		/// </param>
		/// <remarks>
		/// Schnittstelle zwischen Erfassungsobjekt in der Oberfläche und dem Produkt oder der Person.
		/// Die Werte werden der <b>Erfassungsinfo</b> über deren Schlüssel entnommen und an die entsprechenen BIPRO-Strukturen verteilt.
		/// </remarks>
		public void SetWertFuerPersonInZVS(BT_ErfassungsfeldInfo _erfassungInfo, Tuple<BT_Produkt, BT_Person> _produktUndPerson)
		{
			// Prüfung: Info vom Schlüssel her vorhanden?
			if (_erfassungInfo == null) return;

			// Produkt und Person ermitteln
			if (_produktUndPerson == null)
			{
				// A null tuple is treated as a caller error: the message is wrapped in a
				// BT_Exception, logged under the UI log area, and then thrown. A null field info,
				// by contrast, returns silently.
				BT_Exception exception = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, null, "SetWertFuerPersonInZVS benötigt Tuple(BT_LebenProdukt, BT_Person)"));

				Log4BT.Fehler(BT_LogBereich.BuNet_Oberflaeche, exception,
                    "SetWertFuerPersonInZVS benötigt Tuple(BT_LebenProdukt, BT_Person)");
				throw (exception);
			}

			// Item1 is the product and Item2 the person; each is checked on its own below, so a
			// tuple holding nulls fails with a named argument exception.
			BT_Produkt _LebenProdukt = _produktUndPerson.Item1;
			BT_Person _person = _produktUndPerson.Item2;

			if (_person == null)
				throw ExceptionArgumentNullLeben("_person", "SetWertFuerPersonInZVS benötigt eine gültige VersichertePerson");

			// The product must be checked before GetHauptVersicherung is called on it; hv is
			// needed later by the income, sick-pay, fund and co-insured branches.
			if (_LebenProdukt == null)
				throw ExceptionArgumentNullLeben("LebenProdukt", "SetWertFuerPersonInZVS benötigt ein gültiges BiPRO-Leben-Produkt");

			BT_Elementarprodukt hv = _LebenProdukt.GetHauptVersicherung();

			if (hv == null)
				throw ExceptionArgumentNullLeben("hv", "SetWertFuerPersonInZVS benötigt eine gültige Hauptversicherung");

			//SBU-28722
			if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungInfo)) return;

			// Matching is by exact string; keys no case lists fall through to default.
			switch (_erfassungInfo.Schluessel)
			{
                    #region BT_LebenOF

				// Switch sections share one declaration space, so this val is also reused by the
				// "UBuzEingeschlossen" case, which assigns it before reading it.
				case "BuzEingeschlossen":
					// WertBool may give null; null neither adds nor removes the BUZ unless the
					// BU-Rente override below forces true.
					bool? val = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo);

					// 29.09.2010 wenn BU-Rente, dann BUZ
					if (BT_VorgabeArtInfo.VorgabeArtSchluessel(this.LebenProdukt) == SYRIVO.Net.BL.LebenBasis.BT_VorgabeArtInfo.BURente.Schluessel)
						val = true;

					// Because of the override, a product whose default type is BURente always ends
					// up with a BUZ, even when the user unticked the box.
					if (val == true)
					{
						// BUZ hinzufügen
						BT_ZVS_Buz.ErzeugeBuz(_LebenProdukt, _person);
					}
					else if (val == false)
					{
						// BUZ entfernen
						BT_ZVS_Buz.LoescheBuz(_LebenProdukt, _person);
					}

					// Only an actual change to false triggers this, and the call is made on the
					// parent info rather than on this one.
					if (BT_DMSchnittstelleErweiterungen.IstAktualisiert(_erfassungInfo) &&
						    val == false)
					{
						BT_DMSchnittstelleErweiterungen.SetKindInfoSetterNichtAufrufen(_erfassungInfo.ElternInfo);
					}

					break;
				
                case "EinfacheGesundheitsfragenMitWartezeit":
					// Unlike the default branch, this key only reaches the insurance-cover setter,
					// not the scoring or person setters.
					setWertInVersicherungsschutz(_erfassungInfo, ref _LebenProdukt);					
					break;

				// The stored default calculations are cleared before the new value is written so
				// that FuelleBipro does not work against results computed for the old value.
				case "BuzVersicherungsschutzZulagenRente":
                    // Info vorhanden und entsprechenden Wert übertragen
                    if (BT_DMSchnittstelleErweiterungen.IstAktualisiert(_erfassungInfo))
                    {
                        // bei Änderung muss die gesamte Berechnung gelöscht werden,
                        // da ansonsten die Produktinformationen (TIC_VK1004101) zu falschen Ergebnissen führen
                        _LebenProdukt.LoescheVorgabeberechnungenZvs();
                    }

                    BT_VorgabeArtZvsInfo.FuelleBipro(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), _LebenProdukt);

                    // Jahresrente verändert -> Monatsrente löschen
                    if (BT_DMSchnittstelleErweiterungen.IstAktualisiert(_erfassungInfo))
                    {
                        // Passing null here hands SetBuzRenteVorgabewert no amount, and only on a
                        // real change; an unchanged info keeps the existing rent default.
                        decimal? _wert = null;

                        BT_BuzRenteEurVorgabe.SetBuzRenteVorgabewert(_wert, _LebenProdukt, _person, this.AlleBuzAuspraegungen);
                    }

					break;

				// When the payment mode equals F, the entered end age is ignored entirely.
				case "BuzEndalterBeitragsbefreiungJahre":
					// Info vorhanden und entsprechenden Wert übertragen
					if (_LebenProdukt.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.F)
					{
						int? _wert = BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo);

						// The same end age goes to both the BUZ and the SHB premium-waiver
						// setters, so the two stay aligned.
						SetBuzEndalterBeitragsbefreiung(_wert, _LebenProdukt, _person, this.AlleBuzAuspraegungen);
						SetSHBEndalterBeitragsbefreiung(_wert, _LebenProdukt, _person);
					}
					break;
				
                case "BuzEndalterRenteJahre":
					// Info vorhanden und entsprechenden Wert übertragen

					int? wert = BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo);

					// A null WertZahl is passed through unchanged to the setter.
					SetBuzEndalterRente(wert, _LebenProdukt, _person, this.AlleBuzAuspraegungen);
					break;

				case "BuzVersicherungsschutz":
					// Info vorhanden und entsprechenden Wert übertragen
					BT_BUVersicherungsSchutzInfo.FuelleBipro(BT_DMSchnittstelleErweiterungen.WertText(
                        _erfassungInfo), _LebenProdukt, _person, this.AlleBuzAuspraegungen);

				    // After the cover level changes, the scoring questions are reset for the
				    // KomfortBU variant.
				    SetScoringFragen(_LebenProdukt, _person, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU);

					break;

				case "BuzVorgabeBuRente":
					// Info vorhanden und entsprechenden Wert übertragen
					decimal? _Wert = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);

					BT_BuzRenteEurVorgabe.SetBuzRenteVorgabewert(_Wert, _LebenProdukt, _person, this.AlleBuzAuspraegungen);

                    // The entered amount is also copied into the SH default when the person has an
                    // SH rent.
                    if (_LebenProdukt.HatSchnellHilfeRente(_person))
                    {
                        decimal? _value = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);
                        // FirstOrDefault may give null when no DreadDisease_DD element exists for
                        // the person; the null is passed on as is.
                        BT_ArbeitskraftAbsicherung _dd = _LebenProdukt.GetArbeitskraftAbsicherungen(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD, _person).FirstOrDefault();
                        BT_ZVS_SH.SetVorgabewertSH(_value, _dd, _LebenProdukt, _LebenProdukt.GetArbeitskraftAbsicherungen(this.AlleBuzAuspraegungen, _person));
                    }
					break;

				case "BuzVerlaengerteLeistungsdauerJN":
					// "Leistungsdauer bei Arbeitsunfähigkeit aus psychischen Gründen verlängern" -Häkchen setzen/löschen
					bool? gewollteInvDa = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo);

					// The flag is written first; only a true value goes on to clear the rent
					// increase rate.
					BT_ZVS_BuzRa.SetBuzVerlaengerteLeistungsdauerJN(gewollteInvDa, _LebenProdukt, _person, this.AlleBuzAuspraegungen, this.PartnerListe);

					// This and the "RentensteigerungBeiBuz" case keep the two options exclusive:
					// turning the extended duration on nulls the rate, and a positive rate turns
					// the extended duration off.
					if (gewollteInvDa == true)
					{
						// in der BUZ den RentensteigerungsSatz nullen
						BT_ArbeitskraftAbsicherung _buz = _LebenProdukt.GetArbeitskraftAbsicherungen(this.AlleBuzAuspraegungen, _person).FirstOrDefault(_buzAusp => _buzAusp.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);

						// Without a Rente-type element the method returns; nothing follows the
						// switch, so this behaves like break.
						if (_buz == null) return;

						// Rentensteigerungssatz soll NULL werden
						decimal? rs = null;

						BT_RentensteigerungInfo.FuelleBiPro(rs, _buz);
					}
					break;

				// Writes the surplus choice for the person, runs the product-line handling on a
				// real change, and then repeats the write for a co-insured person if hv has one.
				case "BuzAnlageUeberschuesse":
					BT_ZVS_Buz.SetBuzAnlageUeberschuesse(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), _LebenProdukt, _person);

					if (BT_DMSchnittstelleErweiterungen.IstAktualisiert(_erfassungInfo))
					{
						SonderbehandlungBeiAenderungProduktlinie(_erfassungInfo, _LebenProdukt);
					}

					// SBU-24387
					// Versorgungstaet auch beim Mitversicherten
					BT_Person _personMitversichert = hv.GetMitVersichertePerson(PartnerListe);
					// GetMitVersichertePerson can return null when there is no co-insured person;
					// then only the main person is updated.
					if (_personMitversichert != null)
					{
						BT_ZVS_Buz.SetBuzAnlageUeberschuesse(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), _LebenProdukt, _personMitversichert);
					}
					break;

				case "Berufsstand":

					// A null text leaves the person's occupational status unchanged rather than
					// clearing it.
					string stellungImBeruf = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);

					// Info vorhanden und entsprechenden Wert übertragen
					if (stellungImBeruf != null)
						_person.SetStellungImBeruf(stellungImBeruf);
					break;

				// An unchanged info does not overwrite a share that is already set; a changed info
				// or an empty share always writes.
				case "AnteilKoerperlichTaetig":
					if ((!BT_DMSchnittstelleErweiterungen.IstAktualisiert(_erfassungInfo)) &&
							(_person.GetKoerperlichTaetig() != null))
					{ 
						// nichts zu setzen, da bereits vorhanden
					}
					else
					{
						// The two shares are kept summing to 100: entering 30 stores 30 here and
						// 100 − 30 = 70 as the non-physical share; a null entry clears both.
						int? wohnsitz = BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo);
						_person.SetKoerperlichTaetig(wohnsitz.HasValue ? (decimal)wohnsitz : (decimal?)null);
						_person.SetNichtKoerperlichTaetig(wohnsitz.HasValue ? 100 - wohnsitz.Value : (decimal?)null);
					}
					break;
					
				case "AnteilKaufmaennischTaetig":
					if ((!BT_DMSchnittstelleErweiterungen.IstAktualisiert(_erfassungInfo)) &&
							(_person.GetNichtKoerperlichTaetig() != null))
					{ 
						// nichts zu setzen, da bereits vorhanden
					}
					else
					{
						// Mirror of the previous case: entering 80 stores 80 as the commercial
						// share and 20 as the physical share.
						int? wohnsitz = BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo);

						_person.SetNichtKoerperlichTaetig(wohnsitz.HasValue ? (decimal)wohnsitz : (decimal?)null); 
						_person.SetKoerperlichTaetig(wohnsitz.HasValue ? 100 - wohnsitz.Value : (decimal?)null); 
					}
					break;

				// The text value picks the benefit level of the BU rent; how it maps is left to
				// BT_BULeistungsstufeRenteInfo.
				case "BuzLeistungsstufeRente":

					// Info vorhanden und entsprechenden Wert übertragen
					BT_BULeistungsstufeRenteInfo.FuelleBiPro(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), _LebenProdukt, _person, this.AlleBuzAuspraegungen);
					break;

				// The rate is written to the first Rente-type element only; other elements are
				// untouched.
				case "RentensteigerungBeiBuz":
					// Info vorhanden und entsprechenden Wert übertragen
					BT_ArbeitskraftAbsicherung buz = _LebenProdukt.GetArbeitskraftAbsicherungen(this.AlleBuzAuspraegungen, _person).FirstOrDefault(_buzAusp => _buzAusp.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
					if (buz == null)
					{
						return;
					}

                    decimal? _rentensteigerungWert = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);
                    BT_RentensteigerungInfo.FuelleBiPro(BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo), buz);

					// A null rate compares as false here, so only a value above zero, for example
					// 2, turns the extended duration off.
					if (_rentensteigerungWert > 0)
						BT_ZVS_BuzRa.SetBuzVerlaengerteLeistungsdauerJN(false, _LebenProdukt, _person, this.AlleBuzAuspraegungen, this.PartnerListe);
					break;

				// The percentage is written only when the level reads "garantiert" or the product
				// is a basis pension; otherwise the entry is ignored.
				case "BuzVorgabewertProzent":
                    BT_ArbeitskraftAbsicherung _buzRel = null;

					if ((BT_BULeistungsstufeRenteInfo.Create(_LebenProdukt, _person, this.AlleBuzAuspraegungen) == "garantiert")
                        || (_LebenProdukt.IstBasisRente() == true))
                    {
						// FirstOrDefault can give null if no Rente-type element exists; _buzRel is
						// then passed on as null.
						_buzRel = _LebenProdukt.GetArbeitskraftAbsicherungen(this.AlleBuzAuspraegungen, _person).FirstOrDefault(_buzAus=> _buzAus.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
                        BT_RentensteigerungInfo.FuelleBiPro(BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo), _buzRel);
					}
					break;

				// The end age of the benefit level is used only for the "abgekuerzt" level; for
				// any other level it is ignored.
				case "BuzEndalterLeistungsstufe":
					if (BT_BULeistungsstufeRenteInfo.Create(_LebenProdukt, _person, this.AlleBuzAuspraegungen) == "abgekuerzt")
						BT_BULeistungsstufeRenteInfo.SetBuzEndalterLeistungsstufe(BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo), _LebenProdukt, _person, this.AlleBuzAuspraegungen);
					break;



				// The text selects the unit of the BU rent and is written to the person's BUZ
				// elements.
				case "BuzHoeheDerRente":
					// Info vorhanden und entsprechenden Wert übertragen
					BT_BUEinheitRenteInfo.FuelleBiPro(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), _LebenProdukt, _person, this.AlleBuzAuspraegungen);
					break;

				// Both keys share the same handling below.
				case "BuzLeistungsumfang":

				case "BuzLeistungsumfangZweitesProdukt":
					string BuzLeistungsumfang = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);

					// In the Versorgungsanalyse module a RisikoMitUBUZ product line is switched
					// before the scope is written: Premium goes to risk with BU and then to SBU,
					// while Komfort or Basis goes only to risk with BU.
					if (TAA.Modulname == Modul.Versorgungsanalyse.ToString())
					{
						if (BT_BUProduktlinieInfo.Create(_LebenProdukt,  false) == BT_BUProduktlinieInfo.RisikoMitUBUZ.Schluessel)
						{
							if (BuzLeistungsumfang == BT_BULeistungsumfangInfo.Premium.Schluessel)
							{
								// The product is passed by ref, so the following steps work on
								// whatever product the switch leaves in _LebenProdukt.
								BT_BUProduktlinieInfo.WechselInRisikoMitBU(ref _LebenProdukt, _person, this.TAA, this.AktuellerBenutzer, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU);
								BT_BUProduktlinieInfo.WechselInSBU(ref _LebenProdukt, _person, this.TAA, BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08);
							}
							else if ((BuzLeistungsumfang == BT_BULeistungsumfangInfo.Komfort.Schluessel)
									   || (BuzLeistungsumfang == BT_BULeistungsumfangInfo.Basis.Schluessel))
							{
								BT_BUProduktlinieInfo.WechselInRisikoMitBU(ref _LebenProdukt, _person, this.TAA, this.AktuellerBenutzer, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU);
							}
						}
					}

					// The scope is written after any product-line switch, so it lands on the
					// switched product.
					BT_BULeistungsumfangInfo.FuelleBipro(BuzLeistungsumfang, _LebenProdukt, _person);

					// wenn z.B. die Leistungsstufe "Komfort" ausgewählt wurde, dann standardmäßig im Komfort-Pool "monatliche Rente im Leistungsfall" auswählen
					// nur für die Basis BU
					if (_LebenProdukt.HatBasisBuz())
					{
						// Passing null to the level setter lets it pick its default level for a
						// basis BUZ.
						BT_BULeistungsstufeRenteInfo.FuelleBiPro(null, _LebenProdukt, _person, this.AlleBuzAuspraegungen);
					}

					// 18.12.2012 sgbt-521
					if (TAA.Modulname == Modul.Versorgungsanalyse.ToString())
					{
						// This second switch runs for Premium in Versorgungsanalyse whatever the
						// product line was, this time with the PremiumBU variant.
						if (BuzLeistungsumfang == BT_BULeistungsumfangInfo.Premium.Schluessel)
						{
							BT_BUProduktlinieInfo.WechselInSBU(ref _LebenProdukt, _person, this.TAA, BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08, BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU);
						}
					}
					break;

				// A null entry is skipped; otherwise a BT_Karenzzeit is built from the tariff
				// limits, user, partners, module and BUZ variants for this single call.
				case "BuzKarenzzeit":
					int? _karenzzeit = BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo);

					if (_karenzzeit != null)
					{
						new BT_Karenzzeit(_LebenProdukt,this.TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA),this.AlleBuzAuspraegungen).SetBuzKarenzzeit(BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo), _person, _LebenProdukt);
					}

					break;


				case "OptimierungBuzBasisRente":
					string buzOptimierung = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);

					// A null choice leaves the optimisation as it was; the basis-pension BUZ
					// fitting is corrected only on a real change.
					if (buzOptimierung != null)
					{
						BT_OptimierungBuzInfoBasisRente.SetBuzOptimierung(buzOptimierung, _LebenProdukt);

						// wenn es sich um eine Änderung handelt, dann muss ggf. auch noch die Bestückung der Basisrente BUZ korrigiert werden
						if (BT_DMSchnittstelleErweiterungen.IstAktualisiert(_erfassungInfo))
						{
							BT_OptimierungBuzInfoBasisRente.KorrigiereBestueckungBasisRenteBuzOptimierung(_LebenProdukt);
						}
					}
					break;

				// Without any BUZ element for the person the selection is dropped.
				case "UeberschussAusBuz":
					List<BT_ArbeitskraftAbsicherung> buzList = _LebenProdukt.GetArbeitskraftAbsicherungen(this.AlleBuzAuspraegungen, _person);

					if (buzList != null && buzList.Count > 0 )
					{
						// For BonusrenteBeitragsabzug the value is split by element name: R, Ra
						// and Rd get that choice, B and Bp get Beitragsabzug, and other names are
						// left unchanged.
						if (BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo) == BT_UeberschussInfo.BonusrenteBeitragsabzug.Text)
						{
							foreach (BT_ArbeitskraftAbsicherung bu in buzList)
							{
								if (bu.Bezeichnung == "R" || bu.Bezeichnung == "Ra" || bu.Bezeichnung == "Rd")
								{
									BT_UeberschussInfo.FuelleBipro(BT_UeberschussInfo.BonusrenteBeitragsabzug.Text, bu, null);
								}
								else if (bu.Bezeichnung == "B" || bu.Bezeichnung == "Bp")
								{
									BT_UeberschussInfo.FuelleBipro(BT_UeberschussInfo.Beitragsabzug.Text, bu, null);
								}
							}
						}
						else
						{
							// Any other choice is written to every element in the list.
							BT_UeberschussInfo.FuelleBiproAlleBuz(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), buzList);
						}
						
						// After the choice is stored, each element is tagged: main-insurance
						// elements get attribute 901 for Investmentanlage_12 and 904 otherwise,
						// while other elements using Investmentanlage_12 take hv's FondsPortfolio.
						foreach (BT_ArbeitskraftAbsicherung absicherung in buzList)
						{
							if (absicherung.IstHauptversicherung == true)
							{
								if (absicherung.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
								{
									absicherung.ProduktAttributHinzufuegen(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Produktattribut.LebenVertragsmerkmal_SUAnlagenInUeberschuesse_901);
								}
								else
								{
									absicherung.ProduktAttributHinzufuegen(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Produktattribut.LebenVertragsmerkmal_SUVerrechnungMitBeitrag_904);
								}
							}
							else
							{
								if (absicherung.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
								{
									absicherung.FondsPortfolio = hv.FondsPortfolio;
								}
							}
						}
					}

					break;

				case "BUKombiMitSchnellHilfeVoreinstellung":
					// Voreinstellung: "ja"
					bool? ja = BT_DMSchnittstelleErweiterungen.WertBool(
						_erfassungInfo);
					// Only a true value acts; false or null ends the method without removing
					// anything.
					if ((ja == false) || (ja == null))
					{
						return;
					}
					// The BUZ is created first when missing, then the SH when no DreadDisease_DD
					// element exists, so neither is added twice.
					if (!_LebenProdukt.HatArbeitskraftAbsicherung(AlleBuzAuspraegungen, _person))
					{
						BT_ZVS_Buz.ErzeugeBuz(_LebenProdukt, _person);
					}
                        
					if (!_LebenProdukt.HatArbeitskraftAbsicherung(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD, _person))
					{
						BT_ZVS_SH.ErzeugeSH(_LebenProdukt, _person,
						                    this.AlleBuzAuspraegungen);
					}
					break;

					// Both keys share one handler; null counts as no.
					case "BUKombiMitSchnellHilfe":
				case "SchnellHilfeVersichertJN":
					// Voreinstellung: "ja"
					bool? jaNein = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo);
					// Removing the SH also removes the premium waiver for BU-Selbstaendig or Sgu
					// products, if one exists.
					if ((jaNein == false) || (jaNein == null))
					{
						// SH zu entfernen!
						//
						BT_ZVS_SH.LoescheSH(_LebenProdukt, _person);
						//
						// SBU-30305
                        if (_LebenProdukt.IstBUSelbstaendig() || _LebenProdukt.IstSgu())
						{
							BT_ArbeitskraftAbsicherung beitragsbefreiung = _LebenProdukt.GetBeitragsbefreiung(_person);
							if (beitragsbefreiung != null)
							{
								_LebenProdukt.Elementarprodukt.Remove(beitragsbefreiung);
							}
						}
					}
					else // (jaNein == true)
					{
						// An SH is created only when the person has neither an SH nor an SH rent;
						// for SBU products the UBUZ is then removed.
						if (!_LebenProdukt.HatZvsSchnellHilfe(_person) && !_LebenProdukt.HatSchnellHilfeRente(_person))
						{
							BT_ZVS_SH.ErzeugeSH(_LebenProdukt, _person,
							                    this.AlleBuzAuspraegungen);
						}

						if (_LebenProdukt.IstSbu())
						{
							BT_ZVS_Ubuz.LoescheUBuz(_LebenProdukt, _person);
						}
					}

					break;

#region SBU-16735
				// All four keys are handled together by SetWertInHandwerkerSchutz, which is given
				// only the info.
				case "Handwerkerschutz":
				case "Dauer":
				case "InvaliditaetGrundsumme":
				case "DynamikHandwerkerschutz":
					SetWertInHandwerkerSchutz(_erfassungInfo);
					break;
#endregion				

					case "SchnellHilfeLeistung":
					var value = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);
					// Only the Sofortleistung value is acted on; any other text leaves the benefit
					// unchanged.
					if (value ==
					    BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung.
					    	Wert.ToString())
					{
						// For BU-Selbstaendig, non-Sgu products with an SH rent, payment mode
						// other than F and no premium waiver, the SHR is replaced by a new SH
						// before the benefit is set.
						if (_LebenProdukt.IstBUSelbstaendig() && !_LebenProdukt.IstSgu() && _LebenProdukt.HatSchnellHilfeRente(_person))
						{
							if ((_LebenProdukt.GewuenschteZahlungsweise !=  BT_ST_Zahlungsweise.F) && _LebenProdukt.BeitragsbefreiungElementarProdukt(AlleBuzAuspraegungen, _person) == null )
							{
								BT_ZVS_SHR.LoescheSHR(_LebenProdukt, _person);
								BT_ZVS_SH.ErzeugeSH(_LebenProdukt, _person, this.AlleBuzAuspraegungen);
							}
								
						}
						// GetSchnellHilfeSHOderSHR picks whichever of SH or SHR now exists.
						BT_ZVS_SH.SetLeistung(value, _LebenProdukt.GetSchnellHilfeSHOderSHR(_person), _LebenProdukt, _person);
					}

					break;

				// The amount goes to the existing SH or SHR; nothing is created here, unlike the
				// list variant below.
				case "SchnellHilfeVorgabewert":
					decimal? _shWert = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);
					BT_ArbeitskraftAbsicherung _sh = _LebenProdukt.GetSchnellHilfeSHOderSHR(_person);
					BT_ZVS_SH.SetVorgabewertSH(_shWert, _sh, _LebenProdukt, _LebenProdukt.GetArbeitskraftAbsicherungen(this.AlleBuzAuspraegungen, _person));
					break;

					case "SchnellHilfeVorgabewertListe":
					decimal? _shVorgabe = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);
					// Zero and null both mean no SH: it is removed together with any premium
					// waiver.
					if (_shVorgabe == 0 || _shVorgabe == null)
					{	
						BT_ZVS_SH.LoescheSH(_LebenProdukt, _person);
						
						// falls SHB vorhanden brauchen wir diese jetzt nicht mehr
						BT_ArbeitskraftAbsicherung _beitragsbefreiung = _LebenProdukt.GetBeitragsbefreiung(_person);
						
						if (_beitragsbefreiung != null)
						{
						_LebenProdukt.Elementarprodukt.Remove(_beitragsbefreiung);	
						}
					}
                    else
                    {
                        // A newly created SH first gets Sofortleistung as its benefit, so the
                        // default amount then lands on an SH with a set benefit.
                        if (_LebenProdukt.HatZvsSchnellHilfe(_person) == false) // ggf. erzeugen (damit dran gedacht wird auch SH und nicht nur SHR)
                        {
                            BT_ZVS_SH.ErzeugeSH(_LebenProdukt, _person, this.AlleBuzAuspraegungen);
                            BT_ZVS_SH.SetLeistung(BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung.Wert.ToString(), _LebenProdukt.GetSchnellHilfeSHOderSHR(_person), _LebenProdukt, _person);
                        }

                        BT_ZVS_SH.SetVorgabewertSH(_shVorgabe, _LebenProdukt.GetSchnellHilfeSHOderSHR(_person), _LebenProdukt, _LebenProdukt.GetArbeitskraftAbsicherungen(this.AlleBuzAuspraegungen, _person));
                    }
					break;

				case "SchnellHilfeEndalter":
					int? _shEndalter = BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo);
					// SHEndalterAktualisierung is given the end age, which may be null.
					SHEndalterAktualisierung(_person, _LebenProdukt,_shEndalter);
					break;

				case "BUKombiMitKrankentagegeldVoreinstellung":
					// Voreinstellung: "ja"
					bool? jaNeinKombiMitKrankentagegeld = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo);
					// As with the SH preset, only true acts; a missing BUZ is created, then sick
					// pay is added only if TAA has no health insurance yet.
					if ((jaNeinKombiMitKrankentagegeld == false) || (jaNeinKombiMitKrankentagegeld == null))
					{
						return;
					}
					
					if (!_LebenProdukt.HatArbeitskraftAbsicherung(AlleBuzAuspraegungen, _person))
					{
						BT_ZVS_Buz.ErzeugeBuz(_LebenProdukt, _person);
					}
					
					if (!TAA.HatKrankenVersicherung())
					{
						BT_ZVS_TG6.ErzeugeKrankenTagegeld(TAA, BT_ZVS_TG6.GetTG6TarifID(), _person, hv.Beginn_DateTime);
					}
					break;

				case "KrankentagegeldJN":
					bool? jaNeinKrankentagegeld = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo);
					if ((jaNeinKrankentagegeld == false) || (jaNeinKrankentagegeld == null))
					{
						// For a BU product all sick pay in TAA is removed; otherwise only the
						// person's.
						if (_LebenProdukt.IstBerufsunfaehigkeit())
						{
							BT_ZVS_TG6.LoescheKrankenTagegeld(TAA);
            }
						else
						{
							BT_ZVS_TG6.LoescheKrankenTagegeld(TAA, _person);
						}
					}
					else
					{
						// On yes, a BU product drops its existing sick pay first, so the check
						// below then finds none and creates a fresh one.
						if (_LebenProdukt.IstBerufsunfaehigkeit())
						{
							BT_ZVS_TG6.LoescheKrankenTagegeld(TAA);
						}

						if (!TAA.HatKrankenVersicherung())
						{
							BT_ZVS_TG6.ErzeugeKrankenTagegeld(TAA, BT_ZVS_TG6.GetTG6TarifID(), _person, hv.Beginn_DateTime);
						}
					}

					break;
					
				case "KrankentagegeldVorgabewert":	
					// The amount is written to TAA's health product for the person.
					BT_ZVS_TG6.SetKrankentagegeldVorgabewert(BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo), TAA.GetKrankenProdukt(), _person);
					break;

				case "AnlageDerUeberschuesse":
					// The same surplus text goes to both the BUZ and the further-ZVS setters.
					BT_ZVS_Buz.SetBuzAnlageUeberschuesse(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), _LebenProdukt, _person);

				    BT_WeitereZvsBasis.SetAnlageUeberschuesse(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), _LebenProdukt, _person);
					break;

				case "UBuzEingeschlossen":
					val = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo);
					// On yes the UR is added, then SBU products lose their SH while others gain
					// the UB, the UBU scoring questions are set, and the craftsman cover is
					// removed from VerkaufsProdukt.
					if (val == true)
					{
						//
						// UBUZ & UR-Ballon hinzufügen
						//
						BT_ZVS_Ubuz_UR.ErzeugeUR(_LebenProdukt, _person);
						//
						// bei SBU die SH entfernen, sonst die UBUZ-UB hinzufügen
						//
						if (_LebenProdukt.IstSbu())
						{
							//
							// UBUZ-DD muss weg!
							//
							BT_ZVS_SH.LoescheSH(_LebenProdukt, _person);
						}
						else
						{
							BT_ZVS_Ubuz_UB.ErzeugeUB(_LebenProdukt, _person);
						}
                        SetScoringFragen(_LebenProdukt, _person, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU);

                        Unfall.BT_Unfall.handwerkerschutzEntfernen(VerkaufsProdukt);
					}
					else if (val == false)
					{
						//
						// UBUZ & UR-Ballon entfernen
						//
						BT_ZVS_Ubuz.LoescheUBuz(_LebenProdukt, _person);
					}

					// As with BuzEingeschlossen, only a real change to false marks the parent
					// info's children.
					if (BT_DMSchnittstelleErweiterungen.IstAktualisiert(_erfassungInfo) &&
						    val == false)
					{
						BT_DMSchnittstelleErweiterungen.SetKindInfoSetterNichtAufrufen(_erfassungInfo.ElternInfo);
					}
					break;

				case "UBuzHoeheDerRente":
					// UR-Ballon nachträglich noch hinzufügen...
					if (BT_DMSchnittstelleErweiterungen.IstAktualisiert(_erfassungInfo))
					{
						// On a real change, any unit other than Beitragsbefreiung adds the UR when
						// the person has none.
						if ((BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo) !=
						        BT_BUEinheitRenteInfo.Beitragsbefreiung.Schluessel) && !_LebenProdukt.HatUR(_person))
						{
							BT_ZVS_Ubuz_UR.ErzeugeUBuzUR(_LebenProdukt, _person, this.AlleBuzUBuzAuspraegungen);
						}
					}

                    // Sonderfall UBUZ in private-LV mit ZVS für U-BUZ ("Klassik")
					BT_BUEinheitRenteInfo.FuelleBiProUbuz(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), _LebenProdukt, _person,
									    new List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis>(){BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU});
					break;

				// This branch hands LebenProdukt, not _LebenProdukt, to the setter.
				case "UBuzVorgabewert":
					BT_ZVS_Ubuz.SetUBuzVorgabeBuRente(BT_DMSchnittstelleErweiterungen.WertDezimal(
					                                      	_erfassungInfo), _person, LebenProdukt);
					break;
					
				case "UBuzEndalter":
					// The same end age is written for both the UBUZ rent and its premium waiver.
					SetUBuzEndalterRente(BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo), _LebenProdukt, _person);
					SetUBuzEndalterBeitragsbefreiung(BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo), _LebenProdukt, _person);
					break;

				case "Beruf":
					setWertPerson(_erfassungInfo, _person);
					break;

				case "AnzahlVollzeitMitarbeiter":
					int? _anzahlMitarbeiterInt = BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo);

					// A null count leaves the occupation record as it is; a missing record is
					// created first.
					if (_anzahlMitarbeiterInt != null)
					{
						if (_person.Berufstaetigkeit == null)
						{
							_person.Berufstaetigkeit = new BT_Berufstaetigkeit();
						}

						_person.Berufstaetigkeit.Mitarbeiteranzahl = BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo);
					}
					break;

				case "ArbeitsEinkommenGewinnBruttoJahr":
					decimal? _bruttojahreseinkommen = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);

					if (_bruttojahreseinkommen != null)
					{
						// Income entries are created only when the list is empty; both gross and
						// net always go into the first entry.
						if (_person.Einkommen.Count < 1)
						{
							_person.Einkommen.Add(new BT_Einkommen());
						}
						_person.Einkommen.FirstOrDefault().Bruttojahreseinkommen = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);
					}
					break;

				case "ArbeitsEinkommenGewinnNettoJahr":
					decimal? _nettojahreseinkommen = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);

					if (_nettojahreseinkommen != null)
					{
						if (_person.Einkommen.Count < 1)
						{
							_person.Einkommen.Add(new BT_Einkommen());
						}
						_person.Einkommen.FirstOrDefault().Nettojahreseinkommen = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);
					}
					break;

				case "JahresbruttoAktuell":
					// hv's start date is the reference date from which the current, prior and
					// second-prior year are taken in these three cases.
					_person.SetAktuellesEinkommenBruttoJahr(hv.Beginn_DateTime, BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo));
					break;

				case "JahresbruttoVorjahr":
					_person.SetVorjahresEinkommenBruttoJahr(hv.Beginn_DateTime, BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo));
					break;

				case "JahresbruttoVorvorjahr":
					_person.SetVorvorjahresEinkommenBruttoJahr(hv.Beginn_DateTime, BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo));
					break;

                    #endregion

				#region Default

				// Unknown keys try scoring for the person's BUZ list, then insurance cover, then
				// the generic person setter for this info and its direct children, one level deep.
				default:
					List<BT_ArbeitskraftAbsicherung> buzList2 = _LebenProdukt.GetArbeitskraftAbsicherungen(this.AlleBuzAuspraegungen, _person);

					SetWertFuerPersonBGScoring(_erfassungInfo, buzList2);

					setWertInVersicherungsschutz(_erfassungInfo, ref _LebenProdukt);

					// Prüfung: Info vorhanden und entsprechenden Wert übertragen
					BT_BasisOF.SetWertPerson(_erfassungInfo, _person, _LebenProdukt);

					// jetzt noch die Kindinformationen durchsuchen
					if (_erfassungInfo.KindInfos.Count > 0)
					{
						foreach (BT_ErfassungsfeldInfo kindErfInfo in _erfassungInfo.KindInfos)
						{
							BT_BasisOF.SetWertPerson(kindErfInfo, _person, _LebenProdukt);
						}
					}
					break;
					#endregion Default
			}
		}
	}
}
