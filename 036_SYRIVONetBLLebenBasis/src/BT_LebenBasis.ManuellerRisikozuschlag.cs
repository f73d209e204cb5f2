/*
 * Partial members of BT_LebenBasis that keep per-application extras in the life-insurance data
 * model consistent. One group creates and deletes the burial add-on entry together with its
 * preferred-undertaker partner. Another group writes and reads a per-person manual risk surcharge
 * condition on an elementary product, and removes that condition again once it holds nothing.
 * Static helpers answer questions about the application: whether a preliminary risk inquiry exists
 * or should be shown, which person role an elementary product belongs to, and whether occupation
 * details, scoring or annual gross income are needed. A chain of GesundheitsfragenNoetig overloads
 * decides across all life products and insured persons whether health questions are required.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SYRIVO.Net.DM.Zendelio.Leben;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using BT_PersonEnum = SYRIVO.Net.BL.LebenBasis.BT_TarifBegrenzungen.BT_PersonEnum;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.BL.SteuerRechner;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;

using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;


namespace SYRIVO.Net.BL.LebenBasis
{

	public partial class BT_LebenBasis : BT_Basis
	{
		/// <summary>
		/// Returns the preferred-undertaker legal person of the burial add-on, creating the add-on
		/// entry and a new partner if needed; a stored PartnerID is resolved through PartnerListe,
		/// and the `as` cast yields null when that partner is missing or not a
		/// BT_JuristischePerson.
		/// </summary>
		public BT_JuristischePerson LegeWunschbestatterAn ()
		{
			// OfType is lazily evaluated, so FirstOrDefault below enumerates again and finds the
			// entry added on the next line when none existed before.
			var antragBestattung = Antrag.ZusaetzlicheAntragsdaten.OfType<BT_AntragBestattung> ();

			if (antragBestattung == null || antragBestattung.Count () == 0) {
				Antrag.ZusaetzlicheAntragsdaten.Add (new BT_AntragBestattung ());
			}

			if (antragBestattung != null) {
				var antragBestattungItem = antragBestattung.FirstOrDefault ();
				if (antragBestattungItem != null) {
					if (antragBestattungItem.Wunschbestatter == null) {
						antragBestattungItem.Wunschbestatter = new BT_Wunschbestatter ();
					}

					if (String.IsNullOrEmpty (antragBestattungItem.Wunschbestatter.PartnerID)) {
						// The new partner's ID is stored on the undertaker record so that later
						// calls and LoescheAntragBestattung find the same partner by ID.
						var jp = TAA.ErstelleNeueJuristischePerson ();
						antragBestattungItem.Wunschbestatter.PartnerID = jp.PartnerID;
						return jp;
					} else {
						return PartnerListe.FirstOrDefault (x => x.PartnerID == antragBestattungItem.Wunschbestatter.PartnerID) as BT_JuristischePerson;
					}
				}

			}


			return null;
		}

		public void LoescheAntragBestattung ()
		{
			var antragBestattung = Antrag.ZusaetzlicheAntragsdaten.OfType<BT_AntragBestattung> ();

			if (antragBestattung == null || antragBestattung.Count () == 0) {
				return;
			}

			// Only the first burial entry's undertaker partner is removed from PartnerListe; all
			// burial entries are removed afterwards.
			var antragBestattungItem = antragBestattung.FirstOrDefault ();
			if (antragBestattungItem != null && antragBestattungItem.Wunschbestatter != null && !String.IsNullOrEmpty (antragBestattungItem.Wunschbestatter.PartnerID)) {
				PartnerListe.RemoveAll (partner => partner.PartnerID == antragBestattungItem.Wunschbestatter.PartnerID);
			}

			// The exact type comparison leaves entries of types derived from BT_AntragBestattung
			// in place.
			Antrag.ZusaetzlicheAntragsdaten.RemoveAll (x => x.GetType () == typeof(BT_AntragBestattung));
		}



		/// <summary>
		/// Sets the numeric value of the person's manual risk surcharge, matched by ArtID
		/// RisikoZuAbschlag and PartnerID, creating the condition when absent; the unit is applied
		/// only to a newly created condition, never to an existing one.
		/// </summary>
		public void SetzeWertManuellenRisikozuschlag (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt _ep, BT_Person _person, BT_ST_Werteinheit? _wertEinheit, decimal? _wert)
		{
			if (_ep == null) {
				return;
			}

			if (_person == null) {
				return;
			}

			bool add = false;
			BT_Kondition bt_Kondition = _ep.Kondition.FirstOrDefault (_x => 
			_x.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag && _x.EntsprechendePerson != null && _x.EntsprechendePerson.PartnerID == _person.PartnerID);
			if (bt_Kondition == null) {
				bt_Kondition = new BT_Kondition {
					KategorieID = BT_EnumKategorieIDBasis.Zuschlag,
					ArtID = BT_EnumKonditionBasis.RisikoZuAbschlag,
					Werteinheit = _wertEinheit
				};
				if (bt_Kondition.EntsprechendePerson == null) {
					bt_Kondition.EntsprechendePerson = new BT_EntsprechendePerson ();
				}
				bt_Kondition.EntsprechendePerson.PartnerID = _person.PartnerID;
				add = true;
			}

			// ManuelleErfassung is set on every write; LiefereWertManuellerRisikozuschlag only
			// returns values from conditions carrying this flag.
			bt_Kondition.ManuelleErfassung = true;
			bt_Kondition.Wert = _wert;

			if (add) {
				_ep.Kondition.Add (bt_Kondition);
			}

			// Cleanup rule: on a main insurance the condition survives while it holds a value or
			// an inquiry text; on any other product it survives only with a value. For example,
			// passing a null value for a rider removes the condition even if it still holds an
			// inquiry text.
			BT_Elementarprodukt lep = _ep as BT_Elementarprodukt;
			if (lep != null && lep.IstHauptversicherung == true) {
				if (bt_Kondition.Wert == null && bt_Kondition.Vorabanfrage == null) {
					_ep.Kondition.Remove (bt_Kondition);
				}
			} else if (bt_Kondition.Wert == null) {
				_ep.Kondition.Remove (bt_Kondition);
			}
		}


		/// <summary>
		/// Counterpart of SetzeWertManuellenRisikozuschlag for the inquiry text; a null text
		/// returns without change, so the text cannot be cleared through this method, while an
		/// empty string is stored.
		/// </summary>
		public void SetzeVorabanfrageManuellenRisikozuschlag (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt _ep, BT_Person _person, BT_ST_Werteinheit? _wertEinheit, string _wertText)
		{
			if (_ep == null) {
				return;
			}

			if (_person == null) {
				return;
			}

			if (_wertText == null) {
				return;
			}

			bool add = false;
			BT_Kondition bt_Kondition = _ep.Kondition.FirstOrDefault (x => 
			x.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag && x.EntsprechendePerson != null && x.EntsprechendePerson.PartnerID == _person.PartnerID);
			if (bt_Kondition == null) {
				bt_Kondition = new BT_Kondition {
					KategorieID = BT_EnumKategorieIDBasis.Zuschlag,
					ArtID = BT_EnumKonditionBasis.RisikoZuAbschlag,
					Werteinheit = _wertEinheit
				};
				if (bt_Kondition.EntsprechendePerson == null) {
					bt_Kondition.EntsprechendePerson = new BT_EntsprechendePerson ();
				}
				bt_Kondition.EntsprechendePerson.PartnerID = _person.PartnerID;
				add = true;
			}

			bt_Kondition.ManuelleErfassung = true;
			bt_Kondition.Vorabanfrage = _wertText;

			if (add) {
				_ep.Kondition.Add (bt_Kondition);
			}

			// Same cleanup as for the value: on a product that is not a main insurance, a
			// condition without a value is removed again right after the text is written.
			BT_Elementarprodukt lep = _ep as BT_Elementarprodukt;
			if (lep != null && lep.IstHauptversicherung == true) {
				if (bt_Kondition.Wert == null && bt_Kondition.Vorabanfrage == null) {
					_ep.Kondition.Remove (bt_Kondition);
				}
			} else if (bt_Kondition.Wert == null) {
				_ep.Kondition.Remove (bt_Kondition);
			}
		}


		/// <summary>
		/// Returns the value only from a condition flagged as manually entered; null when there is
		/// no such condition or an argument is null.
		/// </summary>
		public decimal? LiefereWertManuellerRisikozuschlag (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt _ep, BT_Person _person)
		{
			if (_ep == null) {
				return null;
			}

			if (_person == null) {
				return null;
			}

			var bT_Kondition = _ep.Kondition.FirstOrDefault (x => x.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag && x.EntsprechendePerson != null && x.EntsprechendePerson.PartnerID == _person.PartnerID && x.ManuelleErfassung == true);
			if (bT_Kondition != null) {
				return bT_Kondition.Wert;
			}
			return null;
		}
		/// <summary>
		/// Unlike the value getter, this lookup does not require ManuelleErfassung, so it also
		/// reads the text of conditions not set through the setters above.
		/// </summary>
		public string LiefereVorabanfrageManuellerRisikozuschlag (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt _ep, BT_Person _person)
		{
			if (_ep == null) {
				return null;
			}

			if (_person == null) {
				return null;
			}

			var bT_Kondition = _ep.Kondition.FirstOrDefault (x => x.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag && x.EntsprechendePerson != null && x.EntsprechendePerson.PartnerID == _person.PartnerID);
			if (bT_Kondition != null) {
				return bT_Kondition.Vorabanfrage;
			}
			return null;
		}

		/// <summary>
		/// True when any person partner has a risk check whose question complexes include one of
		/// ArtID Sonstige with exactly the given title; the string comparison is case-sensitive.
		/// </summary>
		public static bool VoranfrageVorhanden (BT_Antrag _antrag)
		{
			if (_antrag == null) {
				return false;
			}
				
			var personen = _antrag.Partner.OfType<BT_Person> ();
			bool voranfrage = false;
			foreach (var person in personen) {
				for (int counterErgebnis = 0; counterErgebnis < person.ZusaetzlichePartnerdaten.Count; counterErgebnis++) {
					var ergebnis = person.ZusaetzlichePartnerdaten [counterErgebnis] as BT_Risikopruefung;
					if (ergebnis != null) {
						// Once voranfrage is true, the short-circuit skips the Any call for the
						// remaining risk checks.
						voranfrage = voranfrage || ergebnis.Fragenkomplex.Any (_r => _r.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _r.Bezeichnung == "Gesundheit und Risiko");
					}	
				}
			}

			return voranfrage;
		}

		/// <summary>
		/// With an existing inquiry: true when there is no additional application data at all, or
		/// when the first Antragspruefung has Voranfrage true or null; false when Voranfrage is
		/// false or when data exist but none is an Antragspruefung.
		/// </summary>
		public static bool ErgebnisVoranfrageAnzeigen (BT_Antrag _antrag)
		{
			if (VoranfrageVorhanden (_antrag)) {
				if (_antrag.ZusaetzlicheAntragsdaten != null && _antrag.ZusaetzlicheAntragsdaten.Count > 0) {
					var antragspruefung = _antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung> ().FirstOrDefault ();
					if (antragspruefung != null) {
						if ((antragspruefung.Voranfrage != null && antragspruefung.Voranfrage == true) || antragspruefung.Voranfrage == null) {
							return true;
						}
					}
					return false;
				} 

				return true;

			} else {
				return false;
			}
		}

		/// <summary>
		/// Checks only the first Antragspruefung; its check result must be of kind Voranfrage.
		/// </summary>
		public static bool ErgebnisVoranfrageVorhanden (BT_Antrag _antrag)
		{
			if (_antrag.ZusaetzlicheAntragsdaten != null && _antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung> ().Count () > 0) {
				var antragspruefung = _antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung> ().FirstOrDefault ();
				if (antragspruefung != null && antragspruefung.Pruefergebnis != null && antragspruefung.Pruefergebnis.ArtRisikopruefung == BT_ST_ArtRisikopruefung.Voranfrage) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns a fixed date string for Basisrente products and an empty string for all others.
		/// </summary>
		public static string LiefereDatumStandAltZertPib (BT_Produkt _prod)
		{

			if (_prod.IstBasisRente ()) {
				return "01.03.2017";
			}

			return "";
		}

		// Diese Methode ermittelt zum Elementarprodukt die zugehörige Personenart.
		public static BT_PersonEnum? GetPersonEnumZuEp (BT_Produkt _lebenProdukt, BT_Elementarprodukt _ep)
		{
			if (_lebenProdukt == null) {
				return null;
			}
			if (_ep == null) {
				return null;
			}

			// Role is decided against the main insurance's insured person by PartnerID.
			var hauptVersicherung = _lebenProdukt.GetHauptVersicherung ();
			if (_lebenProdukt != null) {

				// For joint-life or survivor-pension main insurances, a matching insured person
				// yields VersichertePerson and any other yields Mitversicherter; a missing insured
				// person on either side yields null.
				if (hauptVersicherung.HatVerbundeneLeben () || hauptVersicherung.HatHinterbliebenenrente ()) {
					// Bei diesen Produkten ist eine versicherte Person die Hauptperson.
					if (hauptVersicherung.VersichertePerson == null || _ep.VersichertePerson == null) {
						return null;
					}

					if (hauptVersicherung.VersichertePerson.PartnerID == _ep.VersichertePerson.PartnerID) {
						return BT_PersonEnum.VersichertePerson;
					} else {
						return BT_PersonEnum.Mitversicherter;
					}
				} else if (hauptVersicherung.IstBieneMaja() && hauptVersicherung.VersichertePerson != null && _ep.VersichertePerson != null && hauptVersicherung.VersichertePerson.PartnerID == _ep.VersichertePerson.PartnerID) {
					return BT_PersonEnum.Versorger;
				}
			}

			return null;
		}

		/// <summary>
		/// For a main insurance of type BT_ArbeitskraftAbsicherung or any listed product kind, the
		/// result equals IstScoringNotwendig; all other products return false.
		/// </summary>
		public static bool SindWeitereBerufsangabenNoetig (BT_Elementarprodukt _lep, BT_Person _person)
		{
			if (_person == null) {
				return false;
			}
			if (_lep == null) {
				return false;
			}
			if ((_lep.IstHauptversicherung == true && 
				_lep as BT_ArbeitskraftAbsicherung != null) || 
				(_lep.IstPrivateRente () ||
			_lep.IstRisikoversicherung () ||
			_lep.IstNES () ||
			_lep.IstBestattungsversorgung () ||
			_lep.IstBieneMaja () ||
			_lep.IstZulagenRente () ||
			_lep.IstBasisRente () ||
			_lep.IstKapitallebensTarif () || 
			_lep.IstVWL ())) {
			
				if (!IstScoringNotwendig (_person, _lep)) {
					return false;
				}
			
				return true;
			
			}
			return false;
		}

		public static bool IstScoringNotwendig (BT_Person _person, BT_Elementarprodukt _lep)
		{
			// Bei diesen Produkten werden nur das Mindestataglohn erfasst. 
			// Damit ist in diesem Fall direkt die Berufsgruppe ermittelbar.
			// Deshalb ist ein Scoring nicht notwendig.
			if (BT_ErmittlungsartBerufsgruppeInfo.IstDirektErmittelt (_lep)) {
				return false;
			}
			// Pupils, students or people unable to attend school do not need scoring; non-employed
			// people count the same when their occupation is pupil, student or child.
			bool schulverweigerer = _person.GetBerufsstand () == BT_BerufsstandInfo.SchuelerStudentSchulunfaehigkeit.Schluessel;
			bool negativerBerufsstand = _person.GetBerufsstand () == BT_BerufsstandInfo.NichtErwerbstaetig.Schluessel && (
				_person.GetBeruf () == BT_PersonBeruf.BerufSchueler || 
			                                _person.GetBeruf () == BT_PersonBeruf.BerufStudentSchuelerBu ||
			                                _person.GetBeruf () == BT_PersonBeruf.BerufKind);
			if (_lep.IstSgu () || schulverweigerer || negativerBerufsstand) {
				return false;
			}

			return true;
		}



		/// <summary>
		/// Loops over every life product and insured person; at the first person needing health
		/// questions, a Basisrente first product additionally requires that this first product
		/// needs them for that person.
		/// </summary>
		public bool GesundheitsfragenNoetig ()
		{
			bool gesundheitsfragen = false;
			var versichertePersonen = GetVersichertePersonen ();
			var produkte = TAA.GetLebenProdukte ();
			foreach (var lebenProdukt in TAA.GetLebenProdukte ()) {
				foreach (var person in versichertePersonen) {
					if (GesundheitsfragenNoetig (lebenProdukt, person)) {
						// produkte[0] is reached only inside the loop, so the product list is
						// non-empty here; both calls to GetLebenProdukte are used as if they give
						// the same order.
						if (produkte [0].IstBasisRente ()) {
							if (GesundheitsfragenNoetig (produkte [0], person)) {
								gesundheitsfragen = true;
							}
							// The inner loop stops at the first hit even when the Basisrente check
							// fails, so later persons of that product are not tested. Example:
							// products [Basisrente A, B]; B needs questions for P but A does not,
							// so B's loop ends false and the outer loop moves on.
							break;
						} else {
							gesundheitsfragen = true;
							break;
						}
					}
				}
				if (gesundheitsfragen) {
					break;
				}
			}
			return gesundheitsfragen;
		}


		/// <summary>
		/// True when any life-typed elementary product of the product passes the elementary-product
		/// overload.
		/// </summary>
		protected bool GesundheitsfragenNoetig (BT_Produkt lebenProdukt)
		{
			bool gesundheitsfragen = false;
			foreach (var elementarprodukt in lebenProdukt.Elementarprodukt.OfType<BT_Elementarprodukt> ()) {
				if (GesundheitsfragenNoetig (elementarprodukt)) {
					gesundheitsfragen = true;
					break;
				}
			}
			return gesundheitsfragen;
		}

		protected bool GesundheitsfragenNoetig (BT_Elementarprodukt _elementarprodukt)
		{
			// The parameterless overload acts as a gate: without any product needing health
			// questions no elementary product does.
			if (!GesundheitsfragenNoetig ()) {
				return false;
			}
			bool gesundheitsfragen = false;
			var versichertePersonen = GetVersichertePersonen ();
			var produkte = TAA.GetLebenProdukte ();
			foreach (var lebenProdukt in TAA.GetLebenProdukte ()) {
				foreach (var person in versichertePersonen) {
					// Same loop as the parameterless overload, but the per-product test is
					// narrowed to the given elementary product while the Basisrente check still
					// uses the two-argument overload.
					if (GesundheitsfragenNoetig (lebenProdukt, person, _elementarprodukt)) {
						if (produkte [0].IstBasisRente ()) {
							if (GesundheitsfragenNoetig (produkte [0], person)) {
								gesundheitsfragen = true;
							}
							break;
						} else {
							gesundheitsfragen = true;
							break;
						}
					}
				}
				if (gesundheitsfragen) {
					break;
				}
			}
			return gesundheitsfragen;
		}

		/// <summary>
		/// Finds the person's first pension-type disability rider with one of the four listed
		/// forms; annual gross income is needed when its guaranteed pension exceeds the yearly
		/// limit.
		/// </summary>
		public bool JahresbruttoNoetig (BT_Produkt _produkt, BT_Person _person)
		{
			BT_ArbeitskraftAbsicherung buzZusatzUeberBasisprodukt = _produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung> ()
				.FirstOrDefault (_buz => _buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente
			                              && _buz.VersichertePerson.PartnerID.Equals (_person.PartnerID)
			                              && (_buz.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU
			                              || _buz.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU
			                              || _buz.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU
			                              || _buz.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM));
			if (buzZusatzUeberBasisprodukt != null) {
				// The monthly limit is 20000 / 12, about 1666.67; a monthly pension of 1700 or a
				// yearly pension of 20001 each return true.
				if (GarantierteRenteMonatlich (buzZusatzUeberBasisprodukt) > 1666.6666666666666666666666667m || GarantierteRenteJaehrlich (buzZusatzUeberBasisprodukt) > 20000) {
					return true;
				}
			}
			return false;
		}

		public bool GesundheitsfragenNoetig (BT_Produkt _lebenProdukt, BT_Person _person)
		{

			if (_lebenProdukt != null && _person != null) {
				// buz holds the main insurance, not necessarily a disability rider.
				BT_Elementarprodukt buz = _lebenProdukt.GetHauptVersicherung ();

				//Prüfung, ob neben einer NE oder N-Versicherung noch weitere ZVS vorhanden sind.
				//Ist dies der Fall, betrachten Sie alle ZVS...
				if (_lebenProdukt.HatZvs ()) {
					// With riders present, health questions are skipped only when there is exactly
					// one rider and the main insurance is IstN with a lifelong endowment or
					// Ist14Tarif; every other rider combination returns true.
					if (_lebenProdukt.GetZusatzVersicherungen ().Count == 1 && buz.IstN ()) {
						if (buz.IstLebenslangerKapitallebensTarif () || buz.Ist14Tarif ()) {
							return false;
						}
					}
					return true;
				}
				//...ansonsten wird analog zum reinen BU-Produkt unterschieden.
				return GesundheitsfragenNoetig (_lebenProdukt, _person, buz);
			}
			return false;
		}

	}

}
