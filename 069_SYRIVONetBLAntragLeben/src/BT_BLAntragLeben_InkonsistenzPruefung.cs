/*
 * Carries answers from a pre-inquiry into the life application's health questions, and syncs
 * supplementary forms from a Compass session. ErkrankungenAusVorabanfrageBehandeln reads the
 * diseases entered in the first insured person's "Gesundheit und Risiko" complex. It pins each
 * disease to a matching diagnosis selection in the health complex, copies its follow-up questions
 * there and locks the preceding yes/no question. FuelleAnlagen walks the inconsistent form items
 * of a Compass navigation, renames matching outline points and opens each form through the socket.
 * It turns each returned screen into BiPRO questions, then prunes surplus forms. Both methods
 * change the application's question tree in place.
 */
#region Using-Direktiven
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.Compass;
using System.Collections;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;

#endregion
namespace SYRIVO.Net.BL.AntragLeben
{
	#region Klassendeklaration des BT_BLAntragLeben
		/// <summary>
		/// Diese Klasse ist die Rahmenlogik der BiPRO-Leben-Antragströmung. 
		/// </summary>
	public partial class BT_BLAntragLeben :BT_BLAntrag, IDisposable
	{   
		#region Methoden

		/// <summary>
		/// Returns whether the pre-inquiry complex exists, not whether any disease was transferred.
		/// The out list gets one free-text entry per processed disease, in the order found. First()
		/// throws on an empty person list, so at least one insured person is required, and only the
		/// first one is used.
		/// </summary>
		private bool ErkrankungenAusVorabanfrageBehandeln (List<BT_Person> _versichertePersonen, out List<string> _erkrankungenAusVorabanfrage)
		{
			BT_Person versichertePerson = _versichertePersonen.First();
			_erkrankungenAusVorabanfrage = new List<string>();
			List<BT_Fragenkomplex> fragenkomplexeVP = SucheErstelleRisikopruefungFuerVP (versichertePerson);
			bool vorabanfrageVorhanden = fragenkomplexeVP.Any (_r => _r.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _r.Bezeichnung == "Gesundheit und Risiko");
			if (vorabanfrageVorhanden)
			{
				BT_Fragenkomplex fragenkomplex = fragenkomplexeVP.FirstOrDefault (_r => _r.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _r.Bezeichnung == "Gesundheit und Risiko");
				BT_List<BT_Element> fk = fragenkomplex.Element;
				LoescheAktualisiertKennzeichen (ref fk);
				// Only outline points that mention "Erkrankung" and have more than one child count
				// as disease entries. Their first child must be a free-text question holding the
				// disease name, or the entry is skipped.
				IEnumerable<BT_Element> elementeGliederungspunkteMitErkrankung = fragenkomplex.Element.Where (_e => _e is BT_Gliederungspunkt && (_e as BT_Gliederungspunkt).Text.Contains ("Erkrankung") && (_e as BT_Gliederungspunkt).Element.Count > 1);
				// anzahlErkrankungen counts processed diseases and offsets the order number of new
				// outline points. maxNummerAusgefuellterGliederungspunkte holds the highest suffix
				// number: it is read once from a nested outline point, then raised for each point
				// added.
				int anzahlErkrankungen = 0;
				int maxNummerAusgefuellterGliederungspunkte = 0;
				foreach (BT_Element elementBasis in elementeGliederungspunkteMitErkrankung)
				{
					BT_Gliederungspunkt element = elementBasis as BT_Gliederungspunkt;
					if (element != null)
					{
						BT_FrageText frageText = element.Element[0] as BT_FrageText;
						if (frageText != null)
						{
							string erkrankungstext = frageText.AntwortText.Freitext;
							_erkrankungenAusVorabanfrage.Add (erkrankungstext);
							anzahlErkrankungen++;
							BT_Fragenkomplex fragenkomplexRisiko = fragenkomplexeVP.FirstOrDefault (_r => _r.ArtID == BT_EnumFragenkomplexArtBasis.Gesundheit);
							if (fragenkomplexRisiko != null && fragenkomplexRisiko.Element != null)
							{
								string gesuchterText;
								BT_Gliederungspunkt gefundenerInteressierenderGliederungspunkt = null;
								bool gefunden = false;
								gesuchterText = "";
								// The health complex is searched two levels deep: first its
								// top-level outline points, then their nested outline points,
								// which carry the diagnosis selection.
								foreach (BT_Gliederungspunkt gliederungspunktEbene in fragenkomplexRisiko.Element.OfType<BT_Gliederungspunkt>())
								{
									BT_Gliederungspunkt neuerGliederungspunkt = null;
									foreach (BT_Gliederungspunkt gliederungspunkt in gliederungspunktEbene.Element.OfType<BT_Gliederungspunkt>())
									{
										gefundenerInteressierenderGliederungspunkt = gliederungspunkt;
										gesuchterText = gefundenerInteressierenderGliederungspunkt.Text;
										// This is read only while the value is still zero and
										// takes the trailing number of the text, e.g. "Erkrankung
										// 2" gives 2. If the tail is not a number, the value stays
										// zero and the exception is ignored.
										if (maxNummerAusgefuellterGliederungspunkte == 0)
										{
											try
											{
												maxNummerAusgefuellterGliederungspunkte = Convert.ToInt32 (gesuchterText.Substring (gesuchterText.LastIndexOf (" ") + 1));
											}
											catch(Exception)
											{
											}
										}
										// Strips the suffix, so "Erkrankung 2" becomes
										// "Erkrankung". This base text names new points and later
										// finds where to insert them.
										gesuchterText = gesuchterText.Substring (0, gesuchterText.LastIndexOf (" "));
										// Only the selection question tagged "auswahlDiagnose"
										// with a filled value list can hold the disease.
										BT_FrageWertelisteMitID frageWerteListeMitID = gefundenerInteressierenderGliederungspunkt.Element.OfType <BT_FrageWertelisteMitID>()
											.FirstOrDefault (_e => _e.TechnischeInfo.Any (_t => _t.ID == "auswahlDiagnose") && _e.AntwortWertelisteMitID != null && _e.AntwortWertelisteMitID.WertMitID != null);
										if (frageWerteListeMitID != null)
										{
											BT_AntwortWertelisteMitID antwortWerteListeMitID = frageWerteListeMitID.AntwortWertelisteMitID;
											BT_WertMitID treffer = antwortWerteListeMitID.WertMitID.FirstOrDefault (_w => _w.Wert == erkrankungstext);
											if (treffer != null)
											{
												// When several diagnoses are offered, the point is
												// split. A clone numbered one higher keeps the other
												// options, and the original is narrowed to the
												// matched one. Example: with options A, B and C and
												// disease B, the original keeps B and the clone
												// keeps A and C.
												if (antwortWerteListeMitID.WertMitID.Count > 1)
												{
													BT_Gliederungspunkt kopieGliederungspunkt = gefundenerInteressierenderGliederungspunkt.Clone() as BT_Gliederungspunkt;
													if (kopieGliederungspunkt != null)
													{
														kopieGliederungspunkt.Ordnungsnummer = gefundenerInteressierenderGliederungspunkt.Ordnungsnummer+1;
														kopieGliederungspunkt.Element.OfType<BT_FrageWertelisteMitID>().FirstOrDefault (_e => _e.TechnischeInfo.Any (_t => _t.ID == "auswahlDiagnose") && _e.AntwortWertelisteMitID != null && _e.AntwortWertelisteMitID.WertMitID != null).AntwortWertelisteMitID.WertMitID.RemoveAll (_w => _w.Wert == treffer.Wert);
														// Replaces the text suffix with the new order
														// number, e.g. "Erkrankung 2" with order number 3
														// becomes "Erkrankung 3".
														kopieGliederungspunkt.Text = kopieGliederungspunkt.Text.Substring (0, kopieGliederungspunkt.Text.LastIndexOf (" ")+1) + kopieGliederungspunkt.Ordnungsnummer;
														// After this insert, the loop over the level is
														// always left by one of the breaks further down, so
														// it never advances over the changed collection.
														gliederungspunktEbene.Element.Insert (gliederungspunktEbene.Element.IndexOf (gefundenerInteressierenderGliederungspunkt)+1, kopieGliederungspunkt);
													}
													// The narrowed original loses its update marker and
													// its OK and button-row controls.
													antwortWerteListeMitID.WertMitID.RemoveAll(w => w.Wert != treffer.Wert);
													frageWerteListeMitID.RemoveTechnischeInfo("letzteAktualisierung");
													gefundenerInteressierenderGliederungspunkt.RemoveTechnischeInfo ("OKButton");
													gefundenerInteressierenderGliederungspunkt.RemoveTechnischeInfo ("ButtonZeile");
												}
												bool frageEingefuegt = false;
												// Copies each follow-up question of the pre-inquiry
												// entry into the matched point. It skips the disease
												// question itself and any question already there
												// with the same text and technical ID, so a repeated
												// run does not duplicate questions.
												foreach (BT_Element frage in element.Element)
												{
													BT_EinfacheFrage einfacheFrage = frage as BT_EinfacheFrage;
													if (einfacheFrage != null)
													{
														if(einfacheFrage.Text != "Welche Erkrankung liegt vor? ")
														{
															BT_EinfacheFrage kopieRisiko =  frage.Clone() as BT_EinfacheFrage;
															if (kopieRisiko != null && !gefundenerInteressierenderGliederungspunkt.Element.Any (_e => _e is BT_EinfacheFrage && ((_e as BT_EinfacheFrage).Text == (frage as BT_EinfacheFrage).Text) && ((_e as BT_EinfacheFrage).TechnischeID == (frage as BT_EinfacheFrage).TechnischeID)))
															{
																// A prompt for a further disease that reaches a
																// point already filled from the pre-inquiry starts a
																// new outline point. That point gets the base text
																// with the next suffix and an order number offset by
																// the disease count. It also gets the original's
																// technical infos and its invisible elements, and
																// the prompt becomes its question.
																if(einfacheFrage.Text.Contains("Bitte erfassen Sie") && einfacheFrage.Text.Contains("weitere") && einfacheFrage.Text.Contains("Erkrankung"))
																{
																	if(gefundenerInteressierenderGliederungspunkt.TechnischeInfo.Any (_e => _e.ID == "ausVorabEingefuegt"))
																	{
																		maxNummerAusgefuellterGliederungspunkte ++;
																		gefundenerInteressierenderGliederungspunkt.RemoveTechnischeInfo ("OKButton");
																		gefundenerInteressierenderGliederungspunkt.RemoveTechnischeInfo ("ButtonZeile");
																		neuerGliederungspunkt = new BT_Gliederungspunkt{Text = gesuchterText + " " +  maxNummerAusgefuellterGliederungspunkte.ToString(), Ordnungsnummer = gefundenerInteressierenderGliederungspunkt.Ordnungsnummer + anzahlErkrankungen};
																		neuerGliederungspunkt.TechnischeInfo = new BT_List<BT_WertMitID>();
																		neuerGliederungspunkt.TechnischeInfo.AddRange (gefundenerInteressierenderGliederungspunkt.TechnischeInfo.ToArray());
																		IEnumerable<BT_Element> nichtsichtbareElemente = gefundenerInteressierenderGliederungspunkt.Element.Where (_e => _e.LiefereTechnischeInfo ("Unsichtbar") != null);
																		if (nichtsichtbareElemente.Any())
																		{
																			foreach (BT_Element nichtsichtbaresElement in nichtsichtbareElemente)
																			{
																				neuerGliederungspunkt.Element.Add (nichtsichtbaresElement);
																			}
																		}
																		kopieRisiko.AddTechnischeInfo ("Gliederungspunkt", "true");
																		neuerGliederungspunkt.Element.Add (kopieRisiko);
																		frageEingefuegt = true;
																		// Skips the generic insertion below, because the
																		// prompt is already placed in the new point.
																		continue;
																	}
																}
																kopieRisiko.AddTechnischeInfo ("Gliederungspunkt", "true");
																// Once a new point exists, later questions follow
																// it. Otherwise they go into the matched point,
																// which is then tagged as filled from the
																// pre-inquiry and as never to be deleted.
																if (neuerGliederungspunkt != null)
																{
																	neuerGliederungspunkt.Element.Add (kopieRisiko);
																}
																else
																{
																	gefundenerInteressierenderGliederungspunkt.Element.Add (kopieRisiko);
																	gefundenerInteressierenderGliederungspunkt.AddTechnischeInfo ("ausVorabEingefuegt", "true");
																	gefundenerInteressierenderGliederungspunkt.AddTechnischeInfo ("nieLoeschen", "");
																}
																frageEingefuegt = true;
															}
														}
														else
														{
															// For the disease question, its PosRequest infos are
															// passed to the matched point's last element, unless
															// that element already has one.
															List<BT_WertMitID> posPruefergebnis = frage.LiefereAlleTechnischeInfos ("PosRequest");
															if (posPruefergebnis != null && gefundenerInteressierenderGliederungspunkt.Element.Last().LiefereTechnischeInfo ("PosRequest") == null)
															{
																gefundenerInteressierenderGliederungspunkt.Element.Last().TechnischeInfo.AddRange (posPruefergebnis);
															}
														}
													}
												}
												// If nothing was copied, this level is abandoned
												// without marking success, and the search goes on in
												// the next level.
												if (!frageEingefuegt)
												{
													break;
												}
												gefunden = true;
												break;
											}
										}
									}
									if (gefunden)
									{
										// A new point goes after the first point of the level
										// whose text contains the base text. Every yes/no question
										// from that position back to the start is locked, with a
										// note that transferred data can't be deleted. If no such
										// point exists, the index is -1: nothing is locked and the
										// new point goes to the front.
										if (neuerGliederungspunkt != null)
										{
											int index = 0;
											BT_Gliederungspunkt gliederungspunkt = gliederungspunktEbene;
											index = gliederungspunkt.Element.IndexOf (gliederungspunkt.Element.OfType<BT_Gliederungspunkt>().FirstOrDefault (_g => _g.Text.Contains (gesuchterText)));
											for (int i = index; i >= 0; i--)
											{
												BT_FrageJaNein frageJaNein = gliederungspunkt.Element[i] as BT_FrageJaNein;
												if (frageJaNein != null)
												{
													frageJaNein.AddTechnischeInfo ("Sperren", "immer");
													frageJaNein.AddTechnischeInfo ("Hinweis", "Es wurden Daten aus der vorhandenen Vorabanfrage übernommen. Diese können nicht gelöscht werden");
												}
											}
											if (index + 1 < gliederungspunkt.Element.Count())
											{
												gliederungspunkt.Element.Insert (index + 1, neuerGliederungspunkt);
											}
											else
											{
												gliederungspunkt.Element.Add (neuerGliederungspunkt);
											}
											break;
										}
										// Without a new point, the code finds the level holding
										// the matched point and locks only the nearest yes/no
										// question before it.
										bool antworten = false;
										bool gesperrt = false;
										foreach (BT_Gliederungspunkt ebene in fragenkomplexRisiko.Element.OfType<BT_Gliederungspunkt>())
										{
											int index = -1;
											foreach (BT_Element frage in ebene.Element)
											{
												index++;
												if (frage == gefundenerInteressierenderGliederungspunkt)
												{
													antworten = true;
													break;
												}
											}
											if (antworten)
											{
												for (int i = index - 1; i >= 0; i--)
												{
													if (ebene.Element[i] is BT_FrageJaNein)
													{
														ebene.Element[i].AddTechnischeInfo ("Sperren", "immer");
														ebene.Element[i].AddTechnischeInfo ("Hinweis", "Es wurden Daten aus der vorhandenen Vorabanfrage übernommen. Diese können nicht gelöscht werden");
														gesperrt = true;
														break;
													}
												}
												if (gesperrt)
												{
													break;
												}
											}
										}
										// Leaves the level loop after the first level where the
										// disease was placed, so each disease is placed at most
										// once.
										break;
									}
								}
							}
						}
					}
				}
			}
			return vorabanfrageVorhanden;
		}

		/// <summary>
		/// Returns false in every case.
		/// </summary>
		private bool UebernahmeDetailDaten()
		{
			return false;
		}
		
		
		/// <summary>
		/// Acts only when the response holds a screen with navigation; otherwise nothing changes
		/// and OK is returned. Each form's Compass reply overwrites _response, so the caller
		/// receives the last one.
		/// </summary>
		public AbbruchGruende FuelleAnlagen(ref BT_BLCompassSocket _socketLightMode, ref response _response, bool _vorabanfrage, string _vpName, Case _sourceCase)
		{
			screen screen = null;
			navigation navigation = null;
			// True when any life product of the application is NES. The value is passed on
			// whenever case data is resent.
			bool istNES = Antrag.GetLebenProdukte().Any(_p => _p.IstNES());
			if (_response.Item is screen)
			{
				screen = _response.Item as screen;
				if (screen != null)
				{
					navigation = screen.navigation;
					if (navigation != null)
					{
						List<item> praemienInfoItems = SucheAlleInkonsistentenFormularItems(navigation.item, true, _vpName);
						// A counter handed by reference to screen processing. It starts at 1000
						// and rises by one per processed form.
						int maxNummerAusgefuellterForms = 1000;
						
						PrueftUndLoeschtUeberfluessigTaetigkeitEinkommenFormular (praemienInfoItems, _vpName);
						
						int i2 = 0;
						BT_Person versichertePerson = null;
						BT_Fragenkomplex fragenkomplex = LiefereVPundFormulareFuerVP(_vpName, out versichertePerson);

						foreach (item itemPraemie in praemienInfoItems)
						{
							string formularNameAusCompass = itemPraemie.name;
							// Compass item names have the form "prefix - form name". The form name
							// finds the outline point, and the item's prefix replaces the point's
							// own prefix. Example: item "F3 - Einkommen" turns point "F1 -
							// Einkommen" into "F3 - Einkommen". Names with " - " at the very start
							// are not matched.
							int index = formularNameAusCompass.IndexOf (" - ");
							if (index > 0)
							{
								formularNameAusCompass = formularNameAusCompass.Substring (index + 3);
								BT_Gliederungspunkt gefundenerInteressierenderGliederungspunkt = fragenkomplex == null || fragenkomplex.Element == null ? null : fragenkomplex.Element.OfType<BT_Gliederungspunkt>().FirstOrDefault(_w => _w.Text.Contains(formularNameAusCompass));
								if (gefundenerInteressierenderGliederungspunkt != null)
								{
									string forms = itemPraemie.name.Substring (0, index);
									int index2 = gefundenerInteressierenderGliederungspunkt.Text.IndexOf (" - ");
									if (index2 > 0)
									{
										string text = gefundenerInteressierenderGliederungspunkt.Text.Substring (index2 + 3);
										gefundenerInteressierenderGliederungspunkt.Text = forms + " - " + text;
									}
								}
							}
							// The tranche is the group text after its last underscore, e.g.
							// "grp_2" gives "2". Without a group or an underscore, it stays empty.
							string tranche = "";
							if (itemPraemie.group != null && itemPraemie.group.Contains("_"))
							{
								tranche = itemPraemie.group.Substring (itemPraemie.group.LastIndexOf ("_") + 1);
							}
							
							// Case data is resent before every item except the first.
							if (i2 > 0)
							{
								SendeFalldaten (_socketLightMode, _sourceCase, istNES, _vorabanfrage, false, false);
							}


							RufeCompassUserAction (_socketLightMode, itemPraemie.id, "_100");

							// The Compass reply to opening the item replaces _response, and its
							// screen is converted to BiPRO questions under this item's tranche.
							CompassResponseDeserialisierenUndPruefen (_socketLightMode, out _response);
							bool screenVollstaendig = true;
							AbbruchGruende abbruchGrundNichtVollstaendig = AbbruchGruende.OK;
							VerarbeiteScreenUndErzeugeBiPROFragen (_socketLightMode,  _response.Item, "", null, ref abbruchGrundNichtVollstaendig, ref maxNummerAusgefuellterForms, ref screenVollstaendig, _vorabanfrage, new List<string>(), false, _vpName, true, tranche);
							i2++;
							maxNummerAusgefuellterForms++;
						}
						// The form list is read again from the original navigation, not from the
						// replies just received, and is used to remove surplus forms and the sum
						// form.
						praemienInfoItems = SucheAlleFormularItems(navigation.item, true, _vpName);

						PrueftUndLoeschtAlleUeberfluessigenFormulare (praemienInfoItems, _vpName);

						PrueftUndLoeschtUeberfluessigSummenFormular (praemienInfoItems, _vpName);
					}
				}
			}
			// Every path returns OK.
			return AbbruchGruende.OK;
		}

		#endregion
	}
	#endregion
}
