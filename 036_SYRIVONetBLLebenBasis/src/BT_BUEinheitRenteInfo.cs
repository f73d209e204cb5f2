/*
 * Maps the unit of a rent-type work-capacity benefit between selection-list keys and the product
 * data. The list builders offer an EUR-monthly key and a percent key, and the Ubuz variant also
 * offers a Beitragsbefreiung key. FuelleBiPro and FuelleBiProUbuz take a chosen key and find the
 * product's first rent-type Arbeitskraft protection. They make its first sum/benefit entry a
 * GarantierteRente, link it to a VorgabeBerechnung entry through ObjektID and ReferenzAufObjektID,
 * and then set its unit, currency and payout mode. Create and CreateUbuz read the same entry back
 * and return the matching key, so a written EUR or percent key reads back as the same selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using BT_VersicherungssummeOderLeistung = SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung;

namespace SYRIVO.Net.BL.LebenBasis
{
	/// <summary>
	/// Pairs a key in Schluessel with a text passed to the base class; because the constructor is
	/// private, the only instances come from the Beitragsbefreiung property.
	/// </summary>
	public class BT_BUEinheitRenteInfo : BT_InfoBasis
	{
		#region Konstruktoren

		private BT_BUEinheitRenteInfo(string _schluessel, string _text)
			: base(_text)
		{
			Schluessel = _schluessel;
		}

		#endregion

		#region Eigenschaften

		/// <summary>
		/// FuelleBiProUbuz compares the selected text with this value, and CreateUbuz returns it;
		/// for Beitragsbefreiung the key and the text are the same string.
		/// </summary>
		public string Schluessel { get; set; }

		#endregion

		#region statische Eigenschaften

		public static BT_BUEinheitRenteInfo Beitragsbefreiung
		{
			// Each access builds a new instance, so callers compare Schluessel rather than
			// references.
			get { return new BT_BUEinheitRenteInfo("Beitragsbefreiung", "Beitragsbefreiung"); }
		}

		#endregion

		#region statische Methoden

		/// <summary>
		/// Erstelle Items für die Auswahlliste
		/// </summary>
		public static List<BT_AuswahlEintrag<string>> Auswahlliste(BT_Produkt _lebenProdukt)
		{
			// The EUR entry comes first and is the same for every product; only the label of the
			// percent entry varies below.
			var _list = new List<BT_AuswahlEintrag<string>>
			{
				new BT_AuswahlEintrag<string>(BT_ST_Waehrungsschluessel.Euro_EUR.ToString(), "EUR monatlich"),
			};
			// Without a product, or for a non-BAV product, only the generic percent label is
			// offered.
			if (_lebenProdukt != null && _lebenProdukt.IstBav())
			{
				BT_Elementarprodukt _hauptVers = _lebenProdukt.GetHauptVersicherung();
				// The Nennbetrag attribute or a DAX rent is checked before the type tests, so a
				// main insurance with that attribute gets the Beitragssumme label whatever its
				// type.
				if (_hauptVers != null
					&& (_hauptVers.Produktattribut.Contains(BT_ST_Produktattribut._Nennbetrag) || _hauptVers.IstDaxRente()))
				{
					// Every variant uses the same Prozent_10 key and differs only in the
					// label. The write and read methods therefore never need to know which label
					// was shown.
					_list.Add(new BT_AuswahlEintrag<string>(BT_ST_Werteinheit.Prozent_10.ToString(),
						"in Prozent der Beitragssumme"));
				}
				else if (_hauptVers is BT_KapitalbildendeVersicherung || _hauptVers is BT_TodesfallAbsicherung)
				{
					_list.Add(new BT_AuswahlEintrag<string>(BT_ST_Werteinheit.Prozent_10.ToString(),
						"in Prozent der Versicherungssumme"));
				}
				else if (_hauptVers is BT_Rente)
				{
					_list.Add(new BT_AuswahlEintrag<string>(BT_ST_Werteinheit.Prozent_10.ToString(),
						"in Prozent der gar. Altersrente"));
				}
				else
				{
					// Reached for a BAV product that has no main insurance, or whose main
					// insurance is of none of the types above.
					_list.Add(new BT_AuswahlEintrag<string>(BT_ST_Werteinheit.Prozent_10.ToString(), "in Prozent"));
				}
			}
			else
			{
				_list.Add(new BT_AuswahlEintrag<string>(BT_ST_Werteinheit.Prozent_10.ToString(), "in Prozent"));
			}
			// Example: for a BAV product whose main insurance is a BT_Rente without Nennbetrag and
			// not a DAX rent, the list holds the EUR entry and the Prozent_10 entry labelled "in
			// Prozent der gar. Altersrente".
			return _list;
		}

		/// <summary>
		/// Erstelle Items für die Auswahlliste (Uebernahme BUZ in UR BUEinheit) Speziallocke wegen Beitragsbefreiung
		/// </summary>
		public static List<BT_AuswahlEintrag<string>> AuswahllisteUbuz()
		{
			// The labels here don't depend on the product, and the third entry lets the user pick
			// Beitragsbefreiung, which FuelleBiProUbuz and CreateUbuz recognise by its Schluessel.
			return new List<BT_AuswahlEintrag<string>>
			{
				new BT_AuswahlEintrag<string>(BT_ST_Waehrungsschluessel.Euro_EUR.ToString(), "EUR monatlich"),
				new BT_AuswahlEintrag<string>(BT_ST_Werteinheit.Prozent_10.ToString(), "in Prozent"),
				Beitragsbefreiung.AuswahlEintrag()
			};
		}

		/// <see cref="Auswahlliste" />
		public static List<BT_AuswahlEintrag<string>> Liste(BT_Produkt _lebenProdukt)
		{
			return Auswahlliste(_lebenProdukt);
		}

		/// <see cref="AuswahllisteUbuz" />
		public static List<BT_AuswahlEintrag<string>> ListeUbuz()
		{
			return AuswahllisteUbuz();
		}

		/// <summary>
		/// Writes a key from Auswahlliste into the product. A null text clears the unit and
		/// currency, and any other string runs only the linking steps. Nothing happens without a
		/// product, a characteristic list or a rent-type protection.
		/// </summary>
		public static void FuelleBiPro(string _text, BT_Produkt _produkt, BT_Person _person,
			List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _auspraegung)
		{
			if (_produkt == null || _auspraegung == null)
				return;
			// Only the first protection whose Art is Rente is changed; any others are left
			// untouched.
			var buz = _produkt.GetArbeitskraftAbsicherungen(_auspraegung, _person)
				.FirstOrDefault(_buz => _buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
			if (buz == null)
				return;

			//bei Rente auf VersInfo verweisen
			BT_VorgabeBerechnung _verweis = null;
			if (_produkt.VorgabeBerechnung != null && _produkt.VorgabeBerechnung.Count > 0)
			{
				// This search uses the extended BURente kind, while the lookup further down and
				// FuelleBiProUbuz match on GarantierteRente.
				_verweis = _produkt.VorgabeBerechnung.Where(_e => _e.ArtID == BT_EnumVorgabeBerechnungErweitert.BURente)
					.FirstOrDefault(_e => buz.VersicherungssummeOderLeistung.Any(x => x.ObjektID == _e.ReferenzAufObjektID));
			}
			//es kann vorgekommen, dass VorgabeBerechnung objekt eine andere ID hat
			//Lösung: bestehende ID nehmen und in die erste versSummeOderLeistung eintragen!!
			if (buz.VersicherungssummeOderLeistung.Count == 0)
			{
				if (_verweis != null)
				{
					// An empty list gets one GarantierteRente entry, carrying the found reference
					// if there is one, so the lookup further down finds an entry.
					buz.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung
					{
						ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
						ObjektID = _verweis.ReferenzAufObjektID
					});
				}
				else
				{
					buz.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung
					{
						ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente
					});
				}
			}
			else
			{
				// The first entry is retyped whatever its former kind; its ObjektID is replaced
				// only when a link was found, otherwise it is kept for the check further down.
				buz.VersicherungssummeOderLeistung[0].ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente;
				if (_verweis != null)
					buz.VersicherungssummeOderLeistung[0].ObjektID = _verweis.ReferenzAufObjektID;
			}
			// Set only when a new VorgabeBerechnung is added for a BasisRente; it then overrides
			// the entry's ObjektID.
			string _verweisID = null;
			//bei einer BasisRente reicht der Verweis nicht aus um die Auszahlungsweise anzugeben, sonst springt der
			//Checker an
			if (_produkt.IstBasisRente())
			{
				if (buz.VersicherungssummeOderLeistung != null && buz.VersicherungssummeOderLeistung.Count > 0)
				{
					buz.VersicherungssummeOderLeistung[0].Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
				}
				bool _found = false;
				// Any existing entry in the ArbeitskraftAbsicherung context counts, whatever its
				// kind or reference, so a new entry is added only when none has this context.
				foreach (BT_VorgabeBerechnung vb in _produkt.VorgabeBerechnung)
				{
					if (vb.Kontext == BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung)
						_found = true;
				}
				//der Verweis muss auch im VorgabeBerechnung existieren!
				if (!_found)
				{
					_verweisID = Guid.NewGuid().ToString();
					_produkt.VorgabeBerechnung.Add(new BT_VorgabeBerechnung
					{
						ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteRente,
						Kontext = BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung,
						ReferenzAufObjektID = _verweisID
					});
				}
			}
			// The steps above made the first entry a GarantierteRente, so this normally returns
			// that entry.
			BT_VersicherungssummeOderLeistung verssummeOderLeistung =
				buz.VersicherungssummeOderLeistung.FirstOrDefault(
					_versSummeOderLeistung =>
						_versSummeOderLeistung.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
			if (verssummeOderLeistung == null)
				return;
			if (!string.IsNullOrWhiteSpace(_verweisID))
				verssummeOderLeistung.ObjektID = _verweisID;
			else
			{
				BT_VorgabeBerechnung _verweisObject = null;
				if (_produkt.VorgabeBerechnung != null)
				{
					// The current ObjektID is kept if some VorgabeBerechnung with this context and
					// kind already references it.
					_verweisObject =
						_produkt.VorgabeBerechnung.Where(
							_vorgabe =>
								_vorgabe.Kontext == BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung &&
								_vorgabe.ArtID == BT_EnumVorgabeBerechnungBasis.GarantierteRente &&
								_vorgabe.ReferenzAufObjektID == verssummeOderLeistung.ObjektID).FirstOrDefault();
				}
				if (_verweisObject == null)
				{
					// Otherwise a fresh GUID reference is created and written into the entry; it
					// is added to the product only if the product has a VorgabeBerechnung list.
					_verweisObject = new BT_VorgabeBerechnung
					{
						Kontext = BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung,
						ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteRente,
						ReferenzAufObjektID = Guid.NewGuid().ToString(),
					};
					if (_produkt.VorgabeBerechnung != null)
						_produkt.VorgabeBerechnung.Add(_verweisObject);
					verssummeOderLeistung.ObjektID = _verweisObject.ReferenzAufObjektID;
				}
			}
			if (_text != null)
			{
				// EUR key: the benefit becomes an absolute monthly amount in euro.
				if (_text == BT_ST_Waehrungsschluessel.Euro_EUR.ToString())
				{
					verssummeOderLeistung.Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
					verssummeOderLeistung.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
					verssummeOderLeistung.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
				}
				else if (_text == BT_ST_Werteinheit.Prozent_10.ToString())
				{
					// Percent key: the currency is cleared, and outside a BasisRente an unset Wert
					// defaults to 100, while a stored 50 stays 50.
					verssummeOderLeistung.Werteinheit = BT_ST_Werteinheit.Prozent_10;
					verssummeOderLeistung.Waehrung = null;
					if (!_produkt.IstBasisRente())
					{
						if (!verssummeOderLeistung.Wert.HasValue)
							verssummeOderLeistung.Wert = 100M;
					}
				}
			}
			else
			{
				// A null text removes unit and currency but keeps Wert and the link. A text
				// matching neither key leaves both unchanged.
				verssummeOderLeistung.Werteinheit = null;
				verssummeOderLeistung.Waehrung = null;
			}
		}

		/// <summary>
		/// Same steps as FuelleBiPro, but for keys from AuswahllisteUbuz. It handles the
		/// Beitragsbefreiung key first and looks for the existing link by GarantierteRente rather
		/// than BURente.
		/// </summary>
		public static void FuelleBiProUbuz(string _text, BT_Produkt _produkt, BT_Person _person,
			List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _auspraegung)
		{
			if (_produkt == null || _auspraegung == null)
				return;

			//es darf nur entweder ein UBUZ oder UR gleichzeitig existieren!
			if (_text == Beitragsbefreiung.Schluessel)
			{
				// Choosing Beitragsbefreiung calls LoescheUBuzUR before the rent protection is
				// looked up, so the steps below run on the product as that call leaves it.
				BT_ZVS_Ubuz_UR.LoescheUBuzUR(_produkt, _person, _auspraegung);
			}

			var ubuz = _produkt.GetArbeitskraftAbsicherungen(_auspraegung, _person)
				.FirstOrDefault(_ubuz => _ubuz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
			// If no rent-type protection is present at this point, the method stops without
			// linking or setting a unit.
			if (ubuz == null)
				return;

			//bei Rente auf VersInfo verweisen
			BT_VorgabeBerechnung _verweis = null;
			if (_produkt.VorgabeBerechnung != null && _produkt.VorgabeBerechnung.Count > 0)
			{
				_verweis =
					_produkt.VorgabeBerechnung.Where(_e => _e.ArtID == BT_EnumVorgabeBerechnungBasis.GarantierteRente)
						.FirstOrDefault(
							_e => ubuz.VersicherungssummeOderLeistung.Any(x => x.ObjektID == _e.ReferenzAufObjektID));
			}
			//es kann vorgekommen, dass VorgabeBerechnung objekt eine andere ID hat
			//Lösung: bestehende ID nehmen und in die erste versSummeOderLeistung eintragen!!
			if (ubuz.VersicherungssummeOderLeistung.Count == 0)
			{
				if (_verweis != null)
				{
					ubuz.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung
					{
						ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
						ObjektID = _verweis.ReferenzAufObjektID
					});
				}
				else
				{
					ubuz.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung
					{
						ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente
					});
				}
			}
			else
			{
				ubuz.VersicherungssummeOderLeistung[0].ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente;
				if (_verweis != null)
					ubuz.VersicherungssummeOderLeistung[0].ObjektID = _verweis.ReferenzAufObjektID;
			}
			string _verweisID = null;
			//bei einer BasisRente reicht der Verweis nicht aus um die Auszahlungsweise anzugeben, sonst springt der
			//Checker an
			if (_produkt.IstBasisRente())
			{
				if (ubuz.VersicherungssummeOderLeistung != null && ubuz.VersicherungssummeOderLeistung.Count > 0)
				{
					ubuz.VersicherungssummeOderLeistung[0].Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
				}
				bool _found = false;
				foreach (BT_VorgabeBerechnung vb in _produkt.VorgabeBerechnung)
				{
					if (vb.Kontext == BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung)
						_found = true;
				}
				//der Verweis muss auch im VorgabeBerechnung existieren!
				if (!_found)
				{
					_verweisID = Guid.NewGuid().ToString();
					_produkt.VorgabeBerechnung.Add(new BT_VorgabeBerechnung
					{
						ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteRente,
						Kontext = BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung,
						ReferenzAufObjektID = _verweisID
					});
				}
			}
			BT_VersicherungssummeOderLeistung verssummeOderLeistung =
				ubuz.VersicherungssummeOderLeistung.FirstOrDefault(
					_versSummeOderLeistung =>
						_versSummeOderLeistung.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
			if (verssummeOderLeistung == null)
				return;
			if (!string.IsNullOrWhiteSpace(_verweisID))
				verssummeOderLeistung.ObjektID = _verweisID;
			else
			{
				BT_VorgabeBerechnung _verweisObject = null;
				if (_produkt.VorgabeBerechnung != null)
				{
					_verweisObject =
						_produkt.VorgabeBerechnung.Where(
							_vorgabe =>
								_vorgabe.Kontext == BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung &&
								_vorgabe.ArtID == BT_EnumVorgabeBerechnungBasis.GarantierteRente &&
								_vorgabe.ReferenzAufObjektID == verssummeOderLeistung.ObjektID).FirstOrDefault();
				}
				if (_verweisObject == null)
				{
					_verweisObject = new BT_VorgabeBerechnung
					{
						Kontext = BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung,
						ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteRente,
						ReferenzAufObjektID = Guid.NewGuid().ToString(),
					};
					if (_produkt.VorgabeBerechnung != null)
						_produkt.VorgabeBerechnung.Add(_verweisObject);
					verssummeOderLeistung.ObjektID = _verweisObject.ReferenzAufObjektID;
				}
			}
			// The Beitragsbefreiung key matches neither branch, so after the linking steps unit
			// and currency keep their previous values.
			if (_text != null)
			{
				if (_text == BT_ST_Waehrungsschluessel.Euro_EUR.ToString())
				{
					verssummeOderLeistung.Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
					verssummeOderLeistung.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
					verssummeOderLeistung.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
				}
				else if (_text == BT_ST_Werteinheit.Prozent_10.ToString())
				{
					verssummeOderLeistung.Werteinheit = BT_ST_Werteinheit.Prozent_10;
					verssummeOderLeistung.Waehrung = null;
					if (!_produkt.IstBasisRente())
					{
						if (!verssummeOderLeistung.Wert.HasValue)
							verssummeOderLeistung.Wert = 100M;
					}
				}
			}
			else
			{
				verssummeOderLeistung.Werteinheit = null;
				verssummeOderLeistung.Waehrung = null;
			}
		}

		/// <summary>
		/// Erzeuge den Eintrag für die Auswahlliste. Diese Funktion wird beim Erstellen des Auswahllistenitems genutzt.
		/// Nur Tabelle statt Funktion bieten alle theoretischen Möglichkeiten
		/// </summary>
		public static string Create(BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _auspraegung)
		{
			// Reverses FuelleBiPro: it returns the list key for the stored unit, or null when the
			// product, the protection or the GarantierteRente entry is missing, or when the unit
			// is neither currency nor percent.
			if (_produkt == null || _auspraegung == null)
				return null;
			var buz = _produkt.GetArbeitskraftAbsicherungen(_auspraegung, _person)
				.FirstOrDefault(_buz => _buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
			if (buz == null || buz.VersicherungssummeOderLeistung == null)
				return null;
			BT_VersicherungssummeOderLeistung versssummeOderLeistung =
				buz.VersicherungssummeOderLeistung.FirstOrDefault(
					_versSummeOderLeistung =>
						_versSummeOderLeistung.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
			if (versssummeOderLeistung != null)
			{
				if (versssummeOderLeistung.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20)
				{
					if (!versssummeOderLeistung.Waehrung.HasValue)
						return null;
					// The currency's enum name is returned, so Euro_EUR gives the same string as
					// the EUR key written by FuelleBiPro.
					return versssummeOderLeistung.Waehrung.Value.ToString();
				}
				if (versssummeOderLeistung.Werteinheit == BT_ST_Werteinheit.Prozent_10)
				{
					if (!versssummeOderLeistung.Werteinheit.HasValue)
						return null;
					// ToString on the nullable unit yields the enum name, matching the Prozent_10
					// key in the list.
					return versssummeOderLeistung.Werteinheit.ToString();
				}
			}
			return null;
		}

		/// <summary>
		/// Erzeuge den Eintrag für die Auswahlliste. Diese Funktion wird beim Erstellen des Auswahllistenitems genutzt.
		/// Nur Tabelle statt Funktion bieten alle theoretischen Möglichkeiten
		/// </summary>
		public static string CreateUbuz(BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _auspraegung)
		{
			if (_produkt == null || _auspraegung == null)
				return null;

			//liefere Beitragsbefreiung so nur BUZ vorhanden
			if (_produkt.HatUB(_person) && !_produkt.HatUR(_person))
				return Beitragsbefreiung.Schluessel;

			var buz = _produkt.GetArbeitskraftAbsicherungen(_auspraegung, _person)
				.FirstOrDefault(_ubuz => _ubuz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
			if (buz == null || buz.VersicherungssummeOderLeistung == null)
				return null;
			BT_VersicherungssummeOderLeistung versssummeOderLeistung =
				buz.VersicherungssummeOderLeistung.FirstOrDefault(
					_versSummeOderLeistung =>
						_versSummeOderLeistung.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
			if (versssummeOderLeistung != null)
			{
				if (versssummeOderLeistung.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20)
				{
					if (!versssummeOderLeistung.Waehrung.HasValue)
						return null;
					return versssummeOderLeistung.Waehrung.Value.ToString();
				}
				if (versssummeOderLeistung.Werteinheit == BT_ST_Werteinheit.Prozent_10)
				{
					if (!versssummeOderLeistung.Werteinheit.HasValue)
						return null;
					return versssummeOderLeistung.Werteinheit.ToString();
				}
				// An entry with no unit and a Wert of exactly 0 is read as Beitragsbefreiung; an
				// unset Wert does not match, because a null decimal never equals 0.
				if (!versssummeOderLeistung.Werteinheit.HasValue && versssummeOderLeistung.Wert == 0M)
					return Beitragsbefreiung.Schluessel;
			}
			return null;
		}

		#endregion
	}
}
