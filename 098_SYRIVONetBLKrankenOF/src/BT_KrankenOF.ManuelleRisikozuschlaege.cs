/*
 * Builds the entry fields for manual risk surcharges on a health product, writes the entered
 * values back into the tarifs' conditions, and assembles the consultation field tree.
 * AddManuelleRisikozuschlaegeEfis adds a table with one row per tarif that is not on the exclusion
 * list, and binds each percent field to GetWertManuelleRisikozuschlageObj and
 * SetWertManuelleRisikozuschlaegeObj. The setters find or create the tarif's first condition with
 * category Zuschlag and kind RisikoZuAbschlag, then fill in its unit, value and manual flag. The
 * product-level setter walks the same tree by field key, so the keys used when building and when
 * reading back must match. GetAnalyseErfassungsfelder prepares Daten and AnalyseDaten, then adds
 * the per-person consultation groups under one top-level node.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.KrankenOF
{
	#region OF-Klasse

	public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
	{
		#region Zuschläge

		/// <summary>
		/// Adds nothing when the product is null, when TAA.ManuellerRisikozuschlag is explicitly
		/// false, or when the product's tarifs rule the group out.
		/// </summary>
		public void AddManuelleRisikozuschlaegeEfis(BT_ErfassungsfeldInfo _gruppe, BT_KrankenProdukt _produkt)
		{
			if (_produkt == null)
			{
				return;
			}

			SortiereTarife();

			// A null flag does not block the group; only an explicit false does.
			if (TAA.ManuellerRisikozuschlag != null && !(bool)TAA.ManuellerRisikozuschlag)
			{
				return;
			}


			// The group is skipped if any tarif has an Anwartschaft or if every tarif is on the
			// exclusion list. A product with no tarifs also counts as "every tarif excluded",
			// because All is true on an empty sequence. Exclusion entries are compared with the
			// tarif ID by their string form.
			if (!_produkt.HatTarifMitAnwartschaft() && !_produkt.Elementarprodukt.OfType<BT_Tarif>().All(_tarif => BT_KrankenBegrenzungen.AusschlussListeManuelleRisikozuschlaege.Any(_eintrag => _eintrag.ToString() == _tarif.TarifID)))
			{
				BT_ErfassungsfeldInfo gruppe = BT_KrankenEfiFactory.GruppeManuelleRisikozuschlaege;
				_gruppe.Add(gruppe);
				BT_ErfassungsfeldInfo tabelle = BT_KrankenEfiFactory.RisikozuschlaegeTabelleEfi;
				BT_ErfassungsfeldInfo zeileUeberschrift = BT_KrankenEfiFactory.RisikozuschlaegeTabelleUeberschriftEfi;
				zeileUeberschrift.Add(BT_KrankenEfiFactory.RisikozuschlaegeTabelleLabel1Efi);
				zeileUeberschrift.Add(BT_KrankenEfiFactory.RisikozuschlaegeTabelleLabel2Efi);
				tabelle.Add(zeileUeberschrift);

				// Row indexes start at 0 and count only the non-excluded tarifs, so with tarifs A,
				// X (excluded) and B the rows get 0 and 1.
				int index = 0;
				foreach (BT_Tarif tarif in _produkt.Elementarprodukt.OfType<BT_Tarif>().Where(_tarif => BT_KrankenBegrenzungen.AusschlussListeManuelleRisikozuschlaege.All(_eintrag => _eintrag.ToString() != _tarif.TarifID)))
				{
					BT_ErfassungsfeldInfo zeile = BT_KrankenEfiFactory.RisikozuschlaegeTabelleZeileTarifEfi(index);

					BT_ErfassungsfeldInfo<string> efiTarifText = BT_KrankenEfiFactory.RisikozuschlaegeTarifTextEfi;
					efiTarifText.AnzeigeText = GetAnzeigeTextRisikozuschlage(tarif);
					efiTarifText.Wert = GetAnzeigeTextRisikozuschlage(tarif);
					zeile.Add(efiTarifText);

					BT_ErfassungsfeldInfo<decimal?> efiTarifProzent = BT_KrankenEfiFactory.RisikozuschlaegeTarifProzentEfi(tarif.TarifID);
					efiTarifProzent.Wert = tarif.GetRisikozuschlagProzent();
					// The setter callback later receives the tarif passed here as its object
					// argument.
					efiTarifProzent.AddTo(zeile, tarif, GetWertManuelleRisikozuschlageObj, efiTarifProzent.StandardWert, SetWertManuelleRisikozuschlaegeObj);

					tabelle.Add(zeile);
					index++;
				}

				// Excluded tarifs lose every Zuschlag/RisikoZuAbschlag condition, so no surcharge
				// remains on a tarif that has no input row.
				foreach (BT_Tarif tarif in _produkt.Elementarprodukt.OfType<BT_Tarif>().Where(_tarif => BT_KrankenBegrenzungen.AusschlussListeManuelleRisikozuschlaege.Any(_eintrag => _eintrag.ToString() == _tarif.TarifID)))
				{
					if (tarif.Kondition != null)
					{
						tarif.Kondition.RemoveAll(_kondition => _kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag && _kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag);
					}
				}


				gruppe.Add(tabelle);

				BT_ErfassungsfeldInfo<string> grundEfi = BT_KrankenEfiFactory.RisikozuschlaegeGrundEfi;
				// The reason field is mandatory only when the product reports a tarif with a risk
				// surcharge, evaluated after the removal above.
				grundEfi.PflichtFeld = _produkt.HatTarifMitRiskozuschlag();
				grundEfi.AddTo(gruppe, _produkt, GetWertProduktObj, SetWertProduktObj);
			}
		}

		/// <summary>
		/// The checks run in a fixed order and the first match wins. For example, a dental tarif
		/// with ID "ZPLUS" yields "Zahnzusatztarif (Z+)".
		/// </summary>
		private static string GetAnzeigeTextRisikozuschlage(BT_Tarif _tarif)
		{
			string tarifID = _tarif.TarifID;
			// Replacing "PLUS" with "+" happens before every branch, so the final fallback
			// returns the adjusted ID as well.
			if (tarifID.Contains("PLUS"))
			{
				tarifID = tarifID.Replace("PLUS", "+");
			}

			if (_tarif.IstVollversicherungsTarif())
			{
				return "Vollversicherungstarif (" + tarifID + ")";
			}
			if (_tarif.IstStationaererTarif())
			{
				return "Stationärer Tarif (" + tarifID + ")";
			}
			if (_tarif.IstZahnTarif())
			{
				return "Zahnzusatztarif (" + tarifID + ")";
			}
			if (_tarif.IstKHT())
			{
				return "Krankenhaustagegeld (" + tarifID + ")";
			}
			// The AMed, SuH and inForm cases return only the recased ID, with no descriptive
			// prefix.
			if (_tarif.IstAMed())
			{
				return tarifID.Replace("AMED", "AMed");
			}
			if (_tarif.IstSUH())
			{
				return tarifID.Replace("SUH", "SuH");
			}
			// Unlike the other cases, this one tests the ID text rather than a tarif predicate.
			if (tarifID.Contains("INFORM"))
			{
				return tarifID.Replace("INFORM", "inForm");
			}
			if (_tarif.IstTA() || _tarif.IstTS() || _tarif.IstTF())
			{
				return "Krankentagegeld (" + tarifID + ")";
			}
			if (_tarif.IstNPV())
			{
				return "Geförderter Pflegetarif (" + tarifID + ")";
			}
			if (_tarif.IstPTF())
			{
				return "Pflegetagegeld (" + tarifID + ")";
			}
			if (_tarif.IstPTS())
			{
				return "Stationäre Pflegeabsicherung (" + tarifID + ")";
			}

			return tarifID;
		}

		/// <summary>
		/// Returns string.Empty when the field, its DatenPaare, or a "TarifID" pair is missing.
		/// Callers treat empty as "no tarif".
		/// </summary>
		private static string GetTarifIDAusDatenPaar(BT_ErfassungsfeldInfo _efi)
		{
			if (_efi == null || _efi.DatenPaare == null)
			{
				return string.Empty;
			}

			BT_AuswahlEintrag<string> eintrag = _efi.DatenPaare.FirstOrDefault(_eintrag => _eintrag.Schluessel == "TarifID");
			if (eintrag == null)
			{
				return string.Empty;
			}

			return eintrag.Wert;
		}

		/// <summary>
		/// Getter bound to the percent field. It returns the Wert of the first matching surcharge
		/// condition, and null when the tarif has none.
		/// </summary>
		public object GetWertManuelleRisikozuschlageObj(BT_ErfassungsfeldInfo _efi, object _tarifObj)
		{
			if (_efi == null || _tarifObj == null)
			{
				return null;
			}

			BT_Tarif tarif = _tarifObj as BT_Tarif;
			if (tarif == null || tarif.Kondition == null)
			{
				// A non-tarif object or a tarif without a condition list yields a boxed false
				// rather than null.
				return false;
			}

			BT_Kondition kondition = tarif.Kondition.FirstOrDefault(
																	_kondition => _kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag
																				&& _kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag);
			if (kondition == null)
			{
				return null;
			}

			return kondition.Wert;
		}

		public void SetWertManuelleRisikozuschlaegeObj(BT_ErfassungsfeldInfo _efi, object _tarifObj)
		{
			if (_efi == null || _tarifObj == null) { return; }

			BT_Tarif tarif = _tarifObj as BT_Tarif;
			if (tarif == null) { return; }

			SetWertManuelleRisikozuschlaege(_efi, tarif);
		}

		/// <summary>
		/// Only the first matching condition is updated; any further matches stay untouched.
		/// </summary>
		public static void SetWertManuelleRisikozuschlaege(BT_ErfassungsfeldInfo _efi, BT_Tarif _tarif)
		{
			if (_tarif.Kondition == null)
			{
				_tarif.Kondition = new BT_List<BT_Kondition>();
			}

			// A surcharge condition is created first if missing, so the lookup below normally
			// finds one.
			if (!_tarif.Kondition.Any(_kondition => _kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag
																		&& _kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag))
			{
				_tarif.Kondition.Add(new BT_Kondition
										{
											KategorieID = BT_EnumKategorieIDBasis.Zuschlag,
											ArtID = BT_EnumKonditionBasis.RisikoZuAbschlag
										});
			}

			BT_Kondition kondition = _tarif.Kondition.FirstOrDefault(
																		_kondition => _kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag
																					&& _kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag);

			if (kondition == null)
			{
				throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
																								default(BT_ST_Meldung),
																								"Fehler in SetWertManuelleRisikozuschlaege: Kondition konnte nicht angelegt werden."));
			}

			// The field key decides the unit: percent clears the currency, while the Eur key sets
			// euro. Any other key keeps the unit the condition already had.
			if (_efi.Schluessel == "RisikozuschlaegeTarifProzent")
			{
				kondition.Werteinheit = BT_ST_Werteinheit.Prozent_10;
				kondition.Waehrung = null;
			}
			else if (_efi.Schluessel == "RisikozuschlaegeTarifEur")
			{
				kondition.Werteinheit = BT_ST_Werteinheit.Waehrung;
				kondition.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
			}

			kondition.ManuelleErfassung = true;
			// ManuelleErfassung is set on every write, including when the entered value is null.
			kondition.Wert = _efi.WertDezimal();
		}

		/// <summary>
		/// Reads a whole group tree back into the product, dispatching on each top-level child's
		/// Schluessel. Keys not handled by the switch are ignored.
		/// </summary>
		public static void SetWertManuelleRisikozuschlaege(BT_ErfassungsfeldInfo _efi, BT_KrankenProdukt _produkt)
		{
			foreach (BT_ErfassungsfeldInfo efiRoot in _efi.KindInfos)
			{
				switch (efiRoot.Schluessel)
				{
					case "RisikozuschlaegeTabelle":
						{
							// Rows are matched with Contains rather than equality, so any row key
							// that includes this text is processed.
							foreach (BT_ErfassungsfeldInfo zeileEfi in efiRoot.KindInfos.Where(_zeileEfi => _zeileEfi.Schluessel.Contains("RisikozuschlaegeTabelleZeileTarif")))
							{
								foreach (BT_ErfassungsfeldInfo efiErfassungsfeld in zeileEfi.KindInfos)
								{
									switch (efiErfassungsfeld.Schluessel)
									{
										case "RisikozuschlaegeTarifProzent":
										case "RisikozuschlaegeTarifEur":
											{
												// Each input field maps back to its tarif through
												// the "TarifID" data pair. Fields without one are
												// skipped.
												string tarifID = GetTarifIDAusDatenPaar(efiErfassungsfeld);

												if (!string.IsNullOrEmpty(tarifID))
												{
													// SingleOrDefault throws if two tarifs share the
													// same ID.
													BT_Tarif tarif = _produkt.Elementarprodukt.OfType<BT_Tarif>().SingleOrDefault(_tarif => _tarif.TarifID == tarifID);

													if (tarif != null)
													{
														SetWertManuelleRisikozuschlaege(efiErfassungsfeld, tarif);
													}
												}
											}

											break;
									}
								}
							}
							break;
						}

					// The reason text is written to every non-excluded tarif, not only to tarifs
					// that carry a surcharge value.
					case "RisikozuschlaegeGrund":
						{
							SetzeRisikozuschlageGrundAlleTarife(_produkt, efiRoot.WertText());
							break;
						}
				}
			}

		}

		/// <summary>
		/// Creates a surcharge condition on tarifs that lack one, so a tarif with no entered
		/// percentage still receives a condition holding only the reason.
		/// </summary>
		private static void SetzeRisikozuschlageGrundAlleTarife(BT_KrankenProdukt _produkt, string _text)
		{
			foreach (BT_Tarif tarif in _produkt.Elementarprodukt.OfType<BT_Tarif>().Where(
																							_tarif =>
																							BT_KrankenBegrenzungen.AusschlussListeManuelleRisikozuschlaege
																									.All(
																											_eintrag => _eintrag.ToString() != _tarif.TarifID)))
			{
				BT_Kondition kondition = tarif.Kondition.FirstOrDefault(
																			_kondition => _kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag
																						&& _kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag);

				if (kondition == null)
				{
					tarif.Kondition.Add(new BT_Kondition
											{
												KategorieID = BT_EnumKategorieIDBasis.Zuschlag,
												ArtID = BT_EnumKonditionBasis.RisikoZuAbschlag
											});

					kondition = tarif.Kondition.FirstOrDefault(
																_kondition => _kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag
																			&& _kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag);
				}


				// This returns from the whole method, so tarifs later in the sequence would keep
				// their previous reason.
				if (kondition == null)
				{
					return;
				}

				kondition.Grund = _text;
			}
		}
		#endregion

		/// <summary>
		/// Builds a single-element list whose top-level node holds the consultation groups. Missing
		/// Daten, extension and customer objects are created on the way.
		/// </summary>
		public virtual List<BT_ErfassungsfeldInfo> GetAnalyseErfassungsfelder(bool? _istantrag = false)

		{
			var liste = new List<BT_ErfassungsfeldInfo>();

			if (Daten == null)
			{
				Daten = new BT_Antrag();
			}

			// Captured before Erweiterung is replaced and written back afterwards. An empty list
			// is written back as null.
			var alteztgd = Daten.ZusaetzlicheGeschaeftsvorgangDaten != null && Daten.ZusaetzlicheGeschaeftsvorgangDaten.Count > 0 ? Daten.ZusaetzlicheGeschaeftsvorgangDaten : null;

			if (!(Daten.Erweiterung is BT_TAAErweiterung))
			{
				Daten.Erweiterung = new BT_TAAErweiterung();
				Daten.ZusaetzlicheGeschaeftsvorgangDaten = alteztgd;
			}

			// The customer is seeded with the policyholder's ID when no analysis customer exists.
			if (AnalyseDaten.Kunde == null)
			{
				AnalyseDaten.Kunde = new BT_Kunde{PartnerID = VN_ID };
			}

			BT_ErfassungsfeldInfo oberpunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnalyse", "Beratung");
			BT_Person k = getKunde();
			oberpunkt.Add(GetGruppeBedarfsanalyse(k, _istantrag));

			// The counter advances only after a child of the policyholder. For the sequence
			// policyholder, child A, child B, the passed ranks are 1, 1, 2. In this loop the
			// counter also advances only when a group was returned, so children without an
			// existing-insurance group use no number.
			int rangZaehler = 1;
			foreach (BT_Person p in GetSortiertePersonenListe(true))
			{
				BT_ErfassungsfeldInfo efi = GetGruppeBestehendeKV(p,
																																	false,
																																	false,
																																	rangZaehler
																																	);
				if (efi != null)
				{
					efi.RemoveKennzeichen(BT_Kennzeichen.Enabled);
					oberpunkt.Add(efi);

					// Children are identified relative to VN.PartnerID, while the customer was
					// created from VN_ID.
					if (Daten.GetKinderZuPerson(VN.PartnerID).Contains(p))
					{
						rangZaehler++;
					}
				}
			}

			oberpunkt.Add(GetGruppeSachkunde(k));


			rangZaehler = 1;
			foreach (BT_Person p in GetSortiertePersonenListe(true))
			{
				oberpunkt.Add(GetBeratungErfassungsfelder(p, rangZaehler));
				if (Daten.GetKinderZuPerson(VN.PartnerID).Contains(p))
				{
					rangZaehler++;
				}
			}

			rangZaehler = 1;
			// Termination groups for existing insurance appear only when some product is full,
			// supplementary, Beihilfe or care insurance. The counter reset above still applies
			// when they are skipped.
			if (KrankenProdukte.Any(_produkt => _produkt.IstVollversicherung() || _produkt.IstZusatzversicherung() || _produkt.IstBeihilfe() || _produkt.IstPflegeversicherung()))
			{
				foreach (BT_Person p in GetSortiertePersonenListe(true))
				{
					oberpunkt.Add(GetGruppeBeendigungBestehenderVers(p, rangZaehler));
					if (Daten.GetKinderZuPerson(VN.PartnerID).Contains(p))
					{
						rangZaehler++;
					}
				}
			}

			liste.Add(oberpunkt);

			// Without a partner matching VN_ID, the list is returned without the additional topic
			// areas.
			var vn = PartnerListe.OfType<BT_Person>().FirstOrDefault(_pers => _pers.PartnerID == VN_ID);
			if (vn == null)
			{
				return liste;
			}

			oberpunkt.KindInfos.Add(AddWeitereThemenbereiche(vn,_istantrag));

			return liste;
		}
	}

	#endregion OF-Klasse
}
