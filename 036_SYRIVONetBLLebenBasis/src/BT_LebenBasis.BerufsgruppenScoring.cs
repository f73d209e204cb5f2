/*
 * Builds display text for a life-product risk surcharge, removes manually entered risk surcharge
 * conditions, keeps the per-person occupation-entry flags in Voreinstellungsdaten, and
 * recalculates a product's occupation group. For the recalculation,
 * SetBerufsgruppenScoringAnpassung reads the cluster and the product's current group, turns the
 * person's occupation, education, office, leadership, status and smoker data into small integer
 * codes, passes them to the scoring cache and writes the returned group back onto the product.
 * Each GetZugeordnete helper returns 0 when its input is missing or not listed.
 * SetzeFlagFuerAngebotMitBerufseingabe calls SetAngebotMitBerufseingabe for the insured and the
 * co-insured person, which stores the flags and, on false, clears occupation fields and the cached
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Basis;
using XmlWebTarifierung = SYRIVO.Net.DM.Bipro.Tarifierung;
using PukXml = SYRIVO.Net.DM.Bipro;
using PartnerXml = SYRIVO.Net.DM.Bipro.Partner;
using DatentypenXml = SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.LebenBasis
{
	public partial class BT_LebenBasis : BT_Basis
	{
		#region Statische Methoden

		/// <summary>
		/// Liefert bei den Lebenbasis Produkten zu den vorhanden KonditionsIDs (als String) den entsprechenden
		/// als aufbereiteten Text für die Dokumentation zurück.
		/// </summary>
		/// <param name="_detailpruefergebnis">Das Detailpruefergebnis, dass aufbereitet werden soll.</param>
		/// <param name="_voranfrageRisikoKapital">True, wenn es sich um das VoranfrageRisikoKapital Produkt handelt.</param>
		/// <returns>Die Texthilfe zurück.</returns>
		public static String GetRisikoZuschlagText(SYRIVO.Net.DM.Zendelio.Leben.BT_DetailPruefergebnis _detailpruefergebnis,	bool _voranfrageRisikoKapital = false)
		{
			// The text always starts with "Zuschlag"; for example a condition with value 50, unit
			// Prozent_10 and reason "Sport" becomes "Zuschlag 50% wegen Sport". Kondition is read
			// without a null check, so callers must pass a detail result that has a condition.
			String zuschlagstext = "Zuschlag";

			// In the Voranfrage case no amount or unit is added, so that text reads "Zuschlag
			// wegen ..." or just "Zuschlag", followed by the hint appended below.
			if (!_voranfrageRisikoKapital)
			{
				// => Text für die normalen Produkte
				zuschlagstext += " "+Convert.ToDouble(_detailpruefergebnis.Kondition.Wert);// _detailpruefergebnis.Kondition.Wert werden auch Nachkommastellen angezeigt
				// Any unit other than percent or per mille adds no sign, so only the number
				// follows "Zuschlag".
				if (_detailpruefergebnis.Kondition.Werteinheit == DatentypenXml.BT_ST_Werteinheit.Prozent_10)
				{
					zuschlagstext += "%";
				}
				else if (_detailpruefergebnis.Kondition.Werteinheit == DatentypenXml.BT_ST_Werteinheit.Promille_11)
				{
					zuschlagstext += "‰";
				}
			}

			// A null or empty reason leaves out the " wegen ..." part entirely.
			if (!string.IsNullOrEmpty(_detailpruefergebnis.Kondition.Grund))
			{
				zuschlagstext += " wegen " + _detailpruefergebnis.Kondition.Grund;
			}

			// The hint begins with ". ", so it closes the sentence whether or not a reason was
			// appended before it.
			if (_voranfrageRisikoKapital)
			{
				// => Text für das Produkt ARis Risikokapital
				zuschlagstext += ". Die genaue Zuschlagshöhe kann nur mit konkreten Tarifdaten ermittelt werden. Wechseln Sie hierzu bitte in das entsprechende Angebotsprogramm.";
			}

			return zuschlagstext;
		}

		#endregion
		/// <summary> Löscht manuell erfasste risikozuschläge </summary>
		/// <remarks> 
		/// die manuellen zuschläge werden nur aus der kondition gelöscht, die ausgaben/zuschlag/prozenzt eingaben bleiben als eingaben bestehen
		/// </remarks>
		/// <param name="_produkt">enthält die konditionen</param>
		/// <param name="_person">versicherte or mit versicherte person</param>
		public void LoescheManuellerRisikozuschlag(PukXml.Leben.BT_Produkt _produkt, PartnerXml.BT_Person _person)
		{
			// If either argument is null, nothing is removed and the method returns.
			if (_produkt != null && _person != null)
			{
				// The main insurance is handled for every person, and the supplementary insurances
				// follow. The elementary-product overload does nothing when it gets null.
				PukXml.Leben.BT_Elementarprodukt hauptep = _produkt.GetHauptVersicherung();
				LoescheManuellerRisikozuschlag(hauptep, _person);

				// Alle Zusatzversicherungen holen
				List<PukXml.Leben.BT_Elementarprodukt> listeZusatzEP = _produkt.GetZusatzVersicherungen(_person);

				// The list is read via Count without a null check, so GetZusatzVersicherungen is
				// expected to return a list, possibly empty, rather than null.
				if (listeZusatzEP.Count > 0)
				{
					foreach (PukXml.Leben.BT_Elementarprodukt zusatz in listeZusatzEP)
					{
						LoescheManuellerRisikozuschlag(zusatz, _person);
					}
				}
			}
		}

		/// <summary> Löscht manuell erfasste risikozuschläge </summary>
		/// <remarks> 
		/// die manuellen zuschläge werden nur aus der kondition gelöscht, die ausgaben/zuschlag/prozenzt eingaben bleiben als eingaben bestehen
		/// </remarks>
		/// <param name="_ep">enthält die konditionen</param>
		/// <param name="_person">versicherte or mit versicherte person</param>
		public void LoescheManuellerRisikozuschlag(PukXml.Leben.BT_Elementarprodukt _ep, PartnerXml.BT_Person _person)
		{
			if (_ep != null && _person != null)
			{
				// A condition matches only if all of these hold: its kind is RisikoZuAbschlag, it
				// belongs to a person with the same PartnerID, and it is flagged as manually
				// entered. Automatically created surcharges and other people's surcharges stay
				// untouched.
				XmlWebTarifierung.BT_Kondition cond = _ep.Kondition.FirstOrDefault(
					x =>
					x.ArtID == DatentypenXml.BT_EnumKonditionBasis.RisikoZuAbschlag
					&& x.EntsprechendePerson != null
					&& x.EntsprechendePerson.PartnerID == _person.PartnerID
					&& x.ManuelleErfassung != null
					&& x.ManuelleErfassung == true);

				// Only the first matching condition is removed per call. If the same person has
				// several manual surcharges on this product, the others remain.
				if (cond != null)
					_ep.Kondition.Remove(cond);
			}
		}
		
		/// <summary>
		/// Only acts when IstAngebotMitBerufseingabeVpErlaubt allows it for the product. For the
		/// insured and the co-insured person found in PartnerListe, it sets the flag to true when
		/// that person already has a non-blank occupation. It never sets the flag to false.
		/// </summary>
		public void SetzeFlagFuerAngebotMitBerufseingabe(PukXml.Leben.BT_Elementarprodukt _elementarProdukt)
		{
			if (IstAngebotMitBerufseingabeVpErlaubt(_elementarProdukt))
			{
				PartnerXml.BT_Person entsprechendeVersichert = _elementarProdukt.GetVersichertePerson(PartnerListe);
				if (entsprechendeVersichert != null && !String.IsNullOrWhiteSpace(entsprechendeVersichert.GetBeruf()))
				{
					// Passing true keeps the person's occupation data. Only a false or null value
					// would make SetAngebotMitBerufseingabe clear it.
					SetAngebotMitBerufseingabe(true, entsprechendeVersichert, _elementarProdukt);
				}

				PartnerXml.BT_Person entsprechendeMitVersichert = _elementarProdukt.GetMitVersichertePerson(PartnerListe);
				if (entsprechendeMitVersichert != null && !String.IsNullOrWhiteSpace(entsprechendeMitVersichert.GetBeruf()))
				{
					SetAngebotMitBerufseingabe(true, entsprechendeMitVersichert, _elementarProdukt);
				}
			}
		}

		/// <summary> setzt i voreinstellungsdaten die berufseigenschaft des angebotsteilnehmers</summary>
		/// <param name="_wertBool"> Zu setzender Wert.</param>
		/// <param name="_person"> Person des Angebotsteilnehmers.</param>
		/// <param name="_elementarprodukt"> Leben Elementarprodukt des Angebotsteilnehmers.</param>
		public void SetAngebotMitBerufseingabe(bool? _wertBool, SYRIVO.Net.DM.Bipro.Partner.BT_Person _person,
			SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt _elementarprodukt)
		{
			// A null person or a null product returns without changing any flag.
			if (_person == null)
			{
				return;
			}
			else if (_elementarprodukt == null)
			{
				return;
			}
			else
			{
				// The insured and co-insured checks are independent ifs, so a person matching both
				// roles updates both flags.
				if (_elementarprodukt.IstVersichertePerson(_person))
				{
					// Only true keeps the occupation data. Both false and null clear occupation,
					// clause and occupation key, and the given value, false or null, is stored as
					// the flag.
					if (_wertBool == true)
					{
						Voreinstellungsdaten.AngebotMitBerufseingabe = true;
					}
					else
					{
						_person.SetBeruf(null);
						_person.SetBerufeklausel(null);
						_person.SetBerufsschluessel(null);
						Voreinstellungsdaten.AngebotMitBerufseingabe = _wertBool;

					}
				}
				if (_elementarprodukt.IstMitVersichertePerson(_person))
				{
					if (_wertBool == true)
					{
						Voreinstellungsdaten.AngebotMitBerufseingabeMVP = true;
					}
					else
					{
						_person.SetBeruf(null);
						_person.SetBerufeklausel(null);
						_person.SetBerufsschluessel(null);
						Voreinstellungsdaten.AngebotMitBerufseingabeMVP = _wertBool;
					}
				}

				//löschen im box cache, sonst gibt den wert für das vorbefüllen vor
				if (_wertBool == false)
                {
                    // Only an explicit false removes the cache entry, not null. The key is the
                    // partner ID followed by "Beruf", so partner "P1" removes "P1Beruf".
                    TechnischeDaten.LoescheEintrag(_person.PartnerID + "Beruf");
				}
			}
		}

		/// <summary> setzt i voreinstellungsdaten die weitere berufseigenschaft des angebotsteilnehmers</summary>
		/// <param name="_wertBool"> Zu setzender Wert.</param>
		/// <param name="_person"> Person des Angebotsteilnehmers.</param>
		/// <param name="_elementarprodukt"> Leben Elementarprodukt des Angebotsteilnehmers.</param>
		public void SetWeitereBerufsangaben(bool? _wertBool, SYRIVO.Net.DM.Bipro.Partner.BT_Person _person,
			SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt _elementarprodukt)
		{
			// A null person or a null product returns without changing any flag.
			if (_person == null)
			{
				return;
			}
			else if (_elementarprodukt == null)
			{
				return;
			}
			else
			{
				if (_elementarprodukt.IstVersichertePerson(_person))
				{
					// Unlike SetAngebotMitBerufseingabe, this stores the value as given, including
					// null, and never clears any occupation fields.
					Voreinstellungsdaten.AngebotMitWeiterenBerufsangaben = _wertBool;
				}
				if (_elementarprodukt.IstMitVersichertePerson(_person))
				{
					Voreinstellungsdaten.AngebotMitWeitereBerufseingabeMPV = _wertBool;
				}
			}
		}

		/// <summary> Verarbeiten des Berufskriterien-Objektes </summary>
		/// <param name="_berufkriterien">Das Objekt Berufskriterien</param>
		/// <param name="_arbeitskraftabsicherung">Das Elementarprodukt Arbeitskraftabsicherung</param>
		/// <param name="_lebenProdukt">Das Elementarprodukt </param>
		/// <param name="_person">Die BT_Person </param>
		protected static void SetBerufsgruppenScoringAnpassung(BT_Berufkriterien _berufkriterien, PukXml.Leben.BT_ArbeitskraftAbsicherung _arbeitskraftabsicherung, PukXml.Leben.BT_Elementarprodukt _lebenProdukt, SYRIVO.Net.DM.Bipro.Partner.BT_Person _person)
		{
			string meldung = MeldungsText("M81104");

			// The adjustment runs only when occupation criteria with a cluster ID are present.
			// Otherwise the product's occupation group stays as it is.
			if (_berufkriterien != null && _berufkriterien.ClusterID.HasValue)
			{
				// The current group is read as an int, and a missing group becomes 0. A value of 0
				// skips the lookup further down, so a product without a group is never assigned
				// one here.
				int bgSummenCash = _lebenProdukt.GetBerufsgruppeInt().GetValueOrDefault(0);
				int cluster = _berufkriterien.ClusterID.Value;
				// Berufsausbildung
				int berufAusbID = 0;
				// Bildungsabschluss
				int bildungsabschlusID = 0;
				// Büro
				int bueroID = 0;
				// Leitungsfunktion
				int leitungsfunktionID = 0;
				// Without any occupation activity the status is null, and the status code below
				// becomes 0.
				SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis stellungImBeruf = _person.Berufstaetigkeit != null ? _person.Berufstaetigkeit.StellungImBeruf : null;
				// The training, education, office and leadership codes are only computed when both
				// occupation activity and education are present. For example, a person with
				// activity but no education data sends 0 for all four.
				if ((_person.Berufstaetigkeit != null) && (_person.Ausbildung != null))
				{
					berufAusbID = GetZugeordneteBerufsausbildungSl(_person.Berufstaetigkeit.BeruflicheAusbildung);
					bildungsabschlusID = GetZugeordneteBildungsabschlussSl(_person.Ausbildung.HoechsterAbschluss);
                    bueroID = GetZugeordneteBueroTaetigkeitSl(_person.Berufstaetigkeit.Buerotaetigkeit);
                    leitungsfunktionID = GetZugeordneteLeistungsfunktionSl(_person.Berufstaetigkeit.Leitungsfunktion);
                }

				// The status code depends only on the occupation activity, not on the education
				// data, so it can be non-zero even when the four codes above stay 0.
				int beruflicheStatusID = stellungImBeruf != null ? GetZugeordneteBeruflicheStatusSl(stellungImBeruf) : 0;
				// Raucher
				bool? raucher = _person.IstNichtraucher();
				// IstNichtraucher true gives 1, false gives 2, and null, meaning unknown, gives 0.
				int raucherID = 0;
				if (raucher != null)
				{
					raucherID = (raucher == true ? 1 : 2);
				}

				if (bgSummenCash != 0)
				{
					// The lookup receives the cluster, the current group and the seven codes, with
					// 0 standing for any value that is not given. Its message is returned through
					// the out parameter into meldung.
					SYRIVO.Net.BL.BerufsgruppenScoring.BT_RueckgabeBG bRueckgabeBG = new BL.BerufsgruppenScoring.BT_BerufsgruppenScoringCache().TryGetBerufsgruppenScoring(cluster, bgSummenCash, berufAusbID, bildungsabschlusID, bueroID, leitungsfunktionID, beruflicheStatusID, raucherID, out meldung);

					SYRIVO.Net.DM.Zendelio.Leben.BT_EnumBerufsgruppeErweitert berufsgruppe = null;
					// Groups 1 to 11 map to the matching enum member. Any other result, for
					// example 0 or 12, leaves berufsgruppe null.
					switch (bRueckgabeBG.BG)
					{
						case 1:
							berufsgruppe = SYRIVO.Net.DM.Zendelio.Leben.BT_EnumBerufsgruppeErweitert._1;
							break;
						case 2:
							berufsgruppe = SYRIVO.Net.DM.Zendelio.Leben.BT_EnumBerufsgruppeErweitert._2;
							break;
						case 3:
							berufsgruppe = SYRIVO.Net.DM.Zendelio.Leben.BT_EnumBerufsgruppeErweitert._3;
							break;
						case 4:
							berufsgruppe = SYRIVO.Net.DM.Zendelio.Leben.BT_EnumBerufsgruppeErweitert._4;
							break;
						case 5:
							berufsgruppe = SYRIVO.Net.DM.Zendelio.Leben.BT_EnumBerufsgruppeErweitert._5;
							break;
						case 6:
							berufsgruppe = SYRIVO.Net.DM.Zendelio.Leben.BT_EnumBerufsgruppeErweitert._6;
							break;
						case 7:
							berufsgruppe = SYRIVO.Net.DM.Zendelio.Leben.BT_EnumBerufsgruppeErweitert._7;
							break;
						case 8:
							berufsgruppe = SYRIVO.Net.DM.Zendelio.Leben.BT_EnumBerufsgruppeErweitert._8;
							break;
						case 9:
							berufsgruppe = SYRIVO.Net.DM.Zendelio.Leben.BT_EnumBerufsgruppeErweitert._9;
							break;
						case 10:
							berufsgruppe = SYRIVO.Net.DM.Zendelio.Leben.BT_EnumBerufsgruppeErweitert._10;
							break;
						case 11:
							berufsgruppe = SYRIVO.Net.DM.Zendelio.Leben.BT_EnumBerufsgruppeErweitert._11;
							break;
					}

					if (berufsgruppe != null)
					{
						// Only a recognised group overwrites ArtID, and Berufsgruppe on the
						// product must already exist here.
						_lebenProdukt.Berufsgruppe.ArtID = berufsgruppe;
					}
				}
			}
		}

		/// <summary>
		/// Maps the employment status to a code from 1 to 15. Several statuses share a code: police
		/// and all soldier kinds give 6, civil-servant trainees and probation or revocable civil
		/// servants give 5, all self-employed kinds give 9, and most non-working states give 15.
		/// Basic and extended status constants are both compared through Equals, so the parameter
		/// may carry extended values. Because each status equals a single constant, the mix of
		/// separate ifs and the else-if chain further down does not change the result.
		/// </summary>
		private static int GetZugeordneteBeruflicheStatusSl(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis beruflicheStatus)
		{
			// A status that matches no constant listed here keeps the code 0.
			int sl = 0;
			// Beschäftigung: Angestellter
			if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.Angestellter_01))
			{
				sl = 1;
			}
			// Beschäftigung: Angestellte(r) im öffentlichen Dienst
			if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.AngestellteRImOeffentlichen_23))
			{
				sl = 2;
			}
			// Beschäftigung: Arbeiter
			if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.Arbeiter_02))
			{
				sl = 3;
			}
			// Beschäftigung: Beamter
			if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.Beamter_03))
			{
				sl = 4;
			}
			// Beschäftigung: Polizist
			if (beruflicheStatus.Equals(SYRIVO.Net.DM.Zendelio.Partner.BT_EnumStellungImBerufErweitert.Polizist_51))
			{
				sl = 6;
			}
			// Beschäftigung: Soldat (BGS/Bundespolizist)
			if (beruflicheStatus.Equals(SYRIVO.Net.DM.Zendelio.Partner.BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52))
			{
				sl = 6;
			}
			// Beschäftigung: in der Ausbildung
			if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.Praktikant_22))
			{
				sl = 7;
			}
			// Beschäftigung: freiwilliger Wehrdienstleistender
			if (beruflicheStatus.Equals(SYRIVO.Net.DM.Zendelio.Partner.BT_EnumStellungImBerufErweitert.FreiwilligWehrdienstleistende_62))
			{
				sl = 8;
			}
			// Beschäftigung: Beamtenanwärter
			if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.Beamtenanwaerter_20))
			{
				sl = 5;
			}
			// Beschäftigung: Selbstständig
			if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.Selbststaendiger_04))
			{
				sl = 9;
			}
			// Beschäftigung: Selbstständig GRV-pflichtig
			if (beruflicheStatus.Equals(SYRIVO.Net.DM.Zendelio.Partner.BT_EnumStellungImBerufErweitert.SelbststaendigGRVPflichtig_53))
			{
				sl = 9;
			}
			// Beschäftigung: Selbstständig Versorgungswerktätigkeit
			if (beruflicheStatus.Equals(SYRIVO.Net.DM.Zendelio.Partner.BT_EnumStellungImBerufErweitert.SelbststaendigVersorgungswerk_54))
			{
				sl = 9;
			}
			// Beschäftigung: Freiberuflich
			if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.Freiberufler_05))
			{
				sl = 10;
			}
			// Beschäftigung: Freier Mitarbeiter
			if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.FreierMitarbeiter_12))
			{
				sl = 11;
			}
			// Beschäftigung: Student
			if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.Student_16))
			{
				sl = 12;
			}
			// Beschäftigung: Lehramtsstudent
			if (beruflicheStatus.Equals(SYRIVO.Net.DM.Zendelio.Partner.BT_EnumStellungImBerufErweitert.Lehramtsstudent_55))
			{
				sl = 12;
			}
			// Beschäftigung: Auszubildender
			if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.Auszubildender_17))
			{
				sl = 13;
			}
			// Beschäftigung: Arbeitsloser
			if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.Arbeitsloser_09))
			{
				sl = 14;
			}
			// Beschäftigung: Hausfrau/-mann
			if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.HausfrauMann_08))
			{
				sl = 15;
			}
			// Beschäftigung: unbeschäftigt/nicht erwerbstätig
			if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14))
			{
				sl = 15;
			}
			// Beschäftigung: Nicht erfragt
			if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.Unbekannt_00))
			{
				sl = 15;
			}
			// Beschäftigung: In Rente
			else if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.RentnerPensionaer_06))
			{
				sl = 15;
			}
			// Beschäftigung: Schüler
			else if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.Schueler_07))
			{
				sl = 15;
			}
			// Beschäftigung: Bundeswehrbeschäftigter
			else if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.Bundeswehrbeschaeftigter_10))
			{
				// Armed-forces employees share code 1 with ordinary employees.
				sl = 1;
			}
			// Beschäftigung: Trainee
			else if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.Trainee_11))
			{
				// Trainees share code 7 with interns.
				sl = 7;
			}
			// Beschäftigung: in Weiterbildung 
			else if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.InWeiterbildung_13))
			{
				sl = 15;
			}
			// Beschäftigung: erwerbsunfähig
			else if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.Erwerbsunfaehiger_15))
			{
				sl = 15;
			}
			// Beschäftigung: Wehrpflichtiger
			else if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.Wehrpflichtiger_18))
			{
				sl = 8;
			}
			// Beschäftigung: Zivildienstleistender
			else if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.Zivildienstleistender_19))
			{
				sl = 8;
			}
			// Beschäftigung: Mediziner im Praktikum
			else if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.MedizinerImPraktischen_21))
			{
				// Medical interns share code 12 with students.
				sl = 12;
			}
			// Beschäftigung: Sonstiges
			else if (beruflicheStatus.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.Sonstiges_99))
			{
				sl = 15;
			}
			// Beschäftigung: Selbsständig (Neugründung)
			else if (beruflicheStatus.Equals(SYRIVO.Net.DM.Zendelio.Partner.BT_EnumStellungImBerufErweitert.SelbstaendigNeugruendung_56))
			{
				sl = 9;
			}
			// Beschäftigung: Berufssoldat
			else if (beruflicheStatus.Equals(SYRIVO.Net.DM.Zendelio.Partner.BT_EnumStellungImBerufErweitert.Berufssoldat_57))
			{
				sl = 6;
			}
			// Beschäftigung: Zeitsoldat
			else if (beruflicheStatus.Equals(SYRIVO.Net.DM.Zendelio.Partner.BT_EnumStellungImBerufErweitert.Zeitsoldat_58))
			{
				sl = 6;
			}
			// Beschäftigung: Akademiker in (Trainee-)Ausbildung
			else if (beruflicheStatus.Equals(SYRIVO.Net.DM.Zendelio.Partner.BT_EnumStellungImBerufErweitert.Akademiker_59))
			{
				sl = 15;
			}
			// Beschäftigung: Beamter auf Probe
			else if (beruflicheStatus.Equals(SYRIVO.Net.DM.Zendelio.Partner.BT_EnumStellungImBerufErweitert.BeamterAufProbe_60))
			{
				sl = 5;
			}
			// Beschäftigung: Beamter auf Widerruf
			else if (beruflicheStatus.Equals(SYRIVO.Net.DM.Zendelio.Partner.BT_EnumStellungImBerufErweitert.BeamterAufWiderruf_61))
			{
				sl = 5;
			}
			return sl;
		}

		/// <summary>
		/// KeineLeitungsfunktion maps to 1, not 0. That keeps "no leadership role" apart from a
		/// missing or unlisted value, which returns 0; higher positions count up to 6 for the
		/// board.
		/// </summary>
		private static int GetZugeordneteLeistungsfunktionSl(SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Leitungsfunktion? leitungsfunktion)
		{
			if (leitungsfunktion != null)
			{
				switch (leitungsfunktion)
				{
					case SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Leitungsfunktion.KeineLeitungsfunktion_00:
						return 1;
					case SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Leitungsfunktion.Bereichsleiter_01:
						return 2;
					case SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Leitungsfunktion.Hauptabteilungsl_02:
						return 3;
					case SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Leitungsfunktion.Direktor_03:
						return 4;
					case SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Leitungsfunktion.Geschaeftsstellenl_04:
						return 5;
					case SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Leitungsfunktion.Vorstand_05:
						return 6;
					default:
						break;
				}
			}
			return 0;
		}

		/// <summary>
		/// No office work gives 1, partial gives 2 and predominant gives 3. Null or an unlisted
		/// value gives 0.
		/// </summary>
		private static int GetZugeordneteBueroTaetigkeitSl(SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Buerotaetigkeit? bueroTaetigkeit)
		{
			if (bueroTaetigkeit != null)
			{
				switch (bueroTaetigkeit)
				{
					case SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Buerotaetigkeit.Ueberwiegend_02:
						return 3;
					case SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Buerotaetigkeit.Teilweise_01:
						return 2;
					case SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Buerotaetigkeit.Keine_00:
						return 1;
					default:
						break;
				}
			}
			return 0;
		}

		/// <summary>
		/// Higher degrees get lower codes: master, diploma and state examination give 1, and no
		/// degree gives 7. A null or unlisted degree returns 0.
		/// </summary>
		private static int GetZugeordneteBildungsabschlussSl(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBildungsabschlussBasis bildungsabschluss)
		{
			if (bildungsabschluss != null)
			{
				if (bildungsabschluss.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBildungsabschlussBasis.MasterUniversitaet_10) ||
					bildungsabschluss.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBildungsabschlussBasis.MasterFachhochschule_09) ||
					bildungsabschluss.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBildungsabschlussBasis.DiplomMagister_12) ||
					bildungsabschluss.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBildungsabschlussBasis.DiplomFachhochschule_11) ||
					bildungsabschluss.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBildungsabschlussBasis.StaatsexamenUniversitaet_13)
				   )
				{
					return 1;
				}
				if (bildungsabschluss.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBildungsabschlussBasis.BachelorFachhochschule_07) ||
					bildungsabschluss.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBildungsabschlussBasis.BachelorUniversitaet_08)
					)
				{
					return 2;
				}
				if (bildungsabschluss.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBildungsabschlussBasis.Abitur_06))
				{
					return 3;
				}
				if (bildungsabschluss.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBildungsabschlussBasis.Fachabitur_05))
				{
					return 4;
				}
				if (bildungsabschluss.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBildungsabschlussBasis.MittlereReife_04) ||
					bildungsabschluss.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBildungsabschlussBasis.QualifizierterHauptschulabschluss_03))
				{
					return 5;
				}
				if (bildungsabschluss.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBildungsabschlussBasis.Hauptschulabschluss_02))
				{
					return 6;
				}
				if (bildungsabschluss.Equals(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBildungsabschlussBasis.KeinAbschluss_01))
				{
					return 7;
				}
			}
			return 0;
		}

		/// <summary>
		/// Higher vocational training gives 1, and each step down raises the code to 7 for none.
		/// Unbekannt_99 still gives 8, unlike null or an unlisted value, which give 0.
		/// </summary>
		private static int GetZugeordneteBerufsausbildungSl(SYRIVO.Net.DM.Zendelio.Partner.BT_ST_BeruflicheAusbildung? berufsausbildung)
		{
			if (berufsausbildung != null)
			{
				switch (berufsausbildung)
				{
					case SYRIVO.Net.DM.Zendelio.Partner.BT_ST_BeruflicheAusbildung.Hoehere_06:
						return 1;
					case SYRIVO.Net.DM.Zendelio.Partner.BT_ST_BeruflicheAusbildung.Meister_05:
						return 2;
					case SYRIVO.Net.DM.Zendelio.Partner.BT_ST_BeruflicheAusbildung.Fachschulen_04:
						return 3;
					case SYRIVO.Net.DM.Zendelio.Partner.BT_ST_BeruflicheAusbildung.Anlernausbildung_03:
						return 4;
					case SYRIVO.Net.DM.Zendelio.Partner.BT_ST_BeruflicheAusbildung.Lehr_02:
						return 5;
					case SYRIVO.Net.DM.Zendelio.Partner.BT_ST_BeruflicheAusbildung.Schulisch_01:
						return 6;
					case SYRIVO.Net.DM.Zendelio.Partner.BT_ST_BeruflicheAusbildung.Keine_00:
						return 7;
					case SYRIVO.Net.DM.Zendelio.Partner.BT_ST_BeruflicheAusbildung.Unbekannt_99:
						return 8;
					default:
						break;
				}
			}
			return 0;
		}

	}
}
