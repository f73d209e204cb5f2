using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BT_LebenToHost
{
    public partial class BT_Hostdatenfuellen
    {
		/// <summary>
		/// Setzt den Wert eines Arrays im XPzus-Segment. 
		/// Die Liste der Objekte im Array ist immer ein Element kürzer als die Daten-Liste der Einfachfragen, 
		/// da ein neues Objekt immer durch die Annahmeerklärung angelegt wird.
		/// Erst wenn diese gespeichert wird, ist das Listenelement vorhanden.
        /// Wir starten die Iteration deshalb bei Element Null.
		/// </summary>
		/// <param name="_fieldinfo"></param>
		/// <param name="_membername"></param>
		/// <param name="_einfachfrageliste"></param>
		/// <param name="xPzusSegment"></param>
		/// <param name="xpzusTyp"></param>
		private static void SetArrayWert(PropertyInfo _fieldinfo, string _membername, List<BT_EinfacheFrage> _einfachfrageliste, BT_XPzus_Segment xPzusSegment, Type xpzusTyp)
		{
			int factorMonatJahr = 12;
			int factorTagJahr = 360;
			// Null entries are dropped first, so index i below counts only real questions; the
			// counter written at 51 and 278 is this filtered count.
			List<BT_EinfacheFrage> liste = _einfachfrageliste.Where(e => e != null).ToList();
			if (!string.IsNullOrEmpty(_membername))
			{
				// Anzahl in nachfolge-Feld schreiben. Anzugeben ist immer der String 'Zahl_' + Feldname.
				string counterMembername = "Zahl_" + _fieldinfo.Name;
				PropertyInfo counterPropertyInfo = xpzusTyp.GetProperty(counterMembername);
				// z. B. Zahl_KrankheitenOderUnfaelle => Name_KrankheitenOderUnfaelle
				if (counterPropertyInfo != null && counterPropertyInfo.PropertyType == typeof(double))
				{
                    // 14.11.2016: Vorversicherungs-Anzahl darf nur von Einfrage gesetzt werden (bei Rente gibt es evtl. beliebig viele Felder)
                    if (_fieldinfo.Name != "Vorversicherungen" || xPzusSegment.Zahl_Vorversicherungen == 0)
                    {
                        // The Vorversicherungen counter is written only while it is still 0, so a
                        // count already set elsewhere is never overwritten here; every other
                        // counter is always replaced by the question count.
                        counterPropertyInfo.SetValue(xPzusSegment, liste.Count(), null);
                    }
				}
				// Array ansprechen
				var array = _fieldinfo.GetValue(xPzusSegment, null) as Array;
				int i = 0;
				if (array != null)
				{
					// Array slots and questions are paired by position; slots beyond the question
					// count stay untouched, and surplus questions are ignored when the array is
					// shorter.
					foreach (var item in array)
					{
						if (i < liste.Count)
						{
							BT_EinfacheFrage frage = liste[i];
							var type = item.GetType();
							// Hier ist eine besondere Verarbeitung für Vorversicherungen erklärt:
							// In den gelieferten XML-Daten des Menschen stehen nämlich Vorversicherungen in richtiger Reihenfolge, die Ausgabefelder
							// werden aber erstmal nur intern angelegt, wenn auf den Antwortbutton geklickt wurde. 
							// Dies passiert i. d. R. erstmal nicht wenn der Endkunde die Vorversicherung im Fragenkatalog mit "N" beantwortet.
							// Es gäbe dann also im XPzus-Bereich weniger Vorversicherungs-Ergebnisse als Fragen dazu in den Risikopruefungen - 
							// deshalb wird hier gesucht, welche Annahmeerklärung 
							if (_fieldinfo.Name == "Vorversicherungen")
							{
								var fieldObjektID = type.GetProperty("ObjektID");
								string objektid = fieldObjektID.GetValue(item, null) as string;
								// For Vorversicherungen the slot is matched by ObjektID rather
								// than position: if the positional question does not carry this
								// slot's ObjektID, the first question whose FachlicheID contains
								// it is used instead.
								if (objektid != null && !frage.FachlicheID.Contains(objektid))
								{
									frage = liste.FirstOrDefault(e => e.FachlicheID.Contains(objektid));
									if (frage == null)
									{
										// A slot with no matching question is left unchanged;
										// because continue jumps past i++, the following slots are
										// then compared against a question list that lags one
										// position behind.
										continue;
									}
								}
							}
							var props = type.GetProperty(_membername);
							// The member-name checks are case-insensitive substring matches, so
							// any member containing "Schluessel", "Annahmeergebnis" or
							// "Gesellschaftsname" takes that branch regardless of its type.
							if (_membername.ToUpper().Contains("Schluessel".ToUpper()))
							{
								if (frage != null)
								{
									if (frage is BT_FrageText)
									{
										BT_WertMitID dbkey = frage.LiefereTechnischeInfo("dbKey");
										if (dbkey != null)
										{
											// A dbKey technical info on a text question takes
											// priority; only without it is one of the fixed
											// default keys for sport, ICD-10 or foreign-stay
											// members written, and other key members stay empty.
											props.SetValue(item, dbkey.Wert, null);
										}
										else
										{
											// bei non-db key fragen (und Annahme Fragen) wird ein Standardschlüssel gesetzt, falls dieser gebraucht wird
											if (_membername == "Sportschluessel")
											{
												props.SetValue(item, "9999", null);
											}
											else if (_membername == "Icd10KrankheitsSchluessel")
											{
												props.SetValue(item, "R69-044", null);
											}
											else if (_membername == "Auslandsschluessel")
											{
												props.SetValue(item, "*ST-1", null);
											}
										}
									}
									BT_FrageWertelisteMitID wahl = frage as BT_FrageWertelisteMitID;
									// Auto Optionen
									if (wahl != null)
									{
										if (wahl.AntwortWertelisteMitID != null && wahl.AntwortWertelisteMitID.WertMitID.Count > 0)
										{
											// For a value-list answer only the first chosen value
											// is used, passed through setPrefix with 2 and "0"; it
											// is written after the text-question branch, so it
											// wins when both apply.
											props.SetValue(item, setPrefix(wahl.AntwortWertelisteMitID.WertMitID.FirstOrDefault().Wert, 2, "0"), null);
										}
									}
								}
							}
							else if (_membername.ToUpper().Contains("Annahmeergebnis".ToUpper()))
							{
								if (frage is BT_FrageWertelisteMitID)
								{
									// The result is "J" as soon as any value of the list contains
									// "Erschwerung" in any case; every other non-null question
									// yields "N".
									if (((frage as BT_FrageWertelisteMitID).WertMitID).Any(w => w.Wert.ToUpper().Contains("Erschwerung".ToUpper())))
									{
										props.SetValue(item, "J", null);
									}
									else
									{
										if (frage != null)
										{
											props.SetValue(item, "N", null);
										}
									}
								}
								else
								{
									if (frage != null)
									{
										props.SetValue(item, "N", null);
									}
								}
							}
							else if (_membername.ToUpper().Contains("Gesellschaftsname".ToUpper()))
							{
								// ggf. alten untersuchungsarzt einsetzen
								BT_FrageText text = frage as BT_FrageText;
								if (text != null && text.AntwortText != null)
								{
									// An "alterBegriff" technical info replaces the free text with
									// a fixed placeholder company name.
									if (text.LiefereTechnischeInfo("alterBegriff") != null)
									{
										props.SetValue(item, "Gesellschaft unbekannt", null);
									}
									else
									{
										props.SetValue(item, text.AntwortText.Freitext, null);
									}
									// ObjektID is the part of FachlicheID after the last ';';
									// without a ';' LastIndexOf gives -1 and the whole FachlicheID
									// is taken, e.g. "A;B;7" gives "7".
									var id = text.FachlicheID.Substring(text.FachlicheID.LastIndexOf(";") + 1);
									var propObjektID = type.GetProperty("ObjektID");
									if (propObjektID != null)
									{
										propObjektID.SetValue(item, id, null);
									}
								}
							}
							else
							{
								// 21.10.2016
								if (frage is BT_FrageText && props.PropertyType == typeof(string))
								{
									BT_FrageText f = frage as BT_FrageText;
									if (f.AntwortText != null)
									{
										props.SetValue(item, f.AntwortText.Freitext, null);
									}
								}
								else if (frage is BT_FrageJaNein && props.PropertyType == typeof(string))
								{
									BT_FrageJaNein jn = frage as BT_FrageJaNein;
									if (jn.AntwortJaNein != null)
									{
										// A null decision is written as a single blank rather than
										// "J" or "N".
										props.SetValue(item, jn.AntwortJaNein.Entscheidung == true ? "J" : (jn.AntwortJaNein.Entscheidung == false ? "N" : " "), null);
									}
								}
								else if (frage is BT_FrageZahlMitEinheit && props.PropertyType == typeof(double))
								{
									BT_FrageZahlMitEinheit f = frage as BT_FrageZahlMitEinheit;
									if (f.AntwortZahlMitEinheit != null)
									{
										if (f.AntwortZahlMitEinheit.Zahl != null)
										{
											// hier deshalb eine Wertumrechnung von Monat in Jahr und von Tag in Jahr für das Feld BU_Rente
											if (_membername == "BU_Rente")
											{
												// Without a unit, or with a unit containing none of
												// "Jahr", "Monat" or "Tag", BU_Rente is left unset.
												// The factors multiply: 2 months gives 24, 3 days
												// gives 1080, using a 360-day year.
												if (f.AntwortZahlMitEinheit.WertMitID != null && f.AntwortZahlMitEinheit.WertMitID.Wert != null)
												{
													if (f.AntwortZahlMitEinheit.WertMitID.Wert.Contains("Jahr"))
													{
														props.SetValue(item, Convert.ToDouble(f.AntwortZahlMitEinheit.Zahl), null);
													}
													else if (f.AntwortZahlMitEinheit.WertMitID.Wert.Contains("Monat"))
													{
														props.SetValue(item, Convert.ToDouble(f.AntwortZahlMitEinheit.Zahl * factorMonatJahr), null);
													}
													else if (f.AntwortZahlMitEinheit.WertMitID.Wert.Contains("Tag"))
													{
														props.SetValue(item, Convert.ToDouble(f.AntwortZahlMitEinheit.Zahl * factorTagJahr), null);
													}
												}
											}
											else
											{
												props.SetValue(item, Convert.ToDouble(f.AntwortZahlMitEinheit.Zahl), null);
											}
										}
									}
								}
								else if (frage is BT_FrageZahl && props.PropertyType == typeof(double))
								{
									BT_FrageZahl f = frage as BT_FrageZahl;
									if (f.AntwortZahl != null && f.AntwortZahl.Zahl != null)
									{
										props.SetValue(item, Convert.ToDouble(f.AntwortZahl.Zahl), null);
									}
								}
								else if (frage is BT_FrageDatum && props.PropertyType == typeof(string))
								{
									BT_FrageDatum f = frage as BT_FrageDatum;
									if (f.AntwortDatum != null && f.AntwortDatum.Datum_DateTime != null)
									{
										string wert = string.Empty;
										// The date format is chosen from the width of the BT_Valid
										// range: max minus min of 3 gives "yyyy", 5 gives
										// "MMyyyy", e.g. 2016-11-14 becomes "2016" or "112016".
										object[] attributes = props.GetCustomAttributes(typeof(BT_ValidAttribute), false);
										int maxInt = 0, minInt = 0;
										if (attributes.Count() > 0)
										{
											BT_ValidAttribute bt_valid_attr = attributes[0] as BT_ValidAttribute;
											if (bt_valid_attr != null)
											{
												if (! string.IsNullOrEmpty(bt_valid_attr.MaxWert))
												{
													maxInt = Convert.ToInt32(bt_valid_attr.MaxWert);
												}
												if (!string.IsNullOrEmpty(bt_valid_attr.MinWert))
												{
													minInt = Convert.ToInt32(bt_valid_attr.MinWert);
												}
												if (maxInt - minInt == 3)
												{
													wert = ((DateTime)f.AntwortDatum.Datum_DateTime).ToString("yyyy");
												}
												else if (maxInt - minInt == 5)
												{
													wert = ((DateTime)f.AntwortDatum.Datum_DateTime).ToString("MMyyyy");
												}
												// Any other range width, or a missing bound, writes
												// an empty string; a property without
												// BT_ValidAttribute is not written at all.
												props.SetValue(item, wert, null);
											}
										}
									}
								}
							}
						}
						i++;
					}
				}
			}
			else
			{
				// ggf. Counter
				if (_fieldinfo.Name.ToUpper().Contains("icd10".ToUpper()))
				{
					PropertyInfo counterPropertyInfo = xpzusTyp.GetProperty("Zahl_Krankheiten");
					if (counterPropertyInfo != null && counterPropertyInfo.PropertyType == typeof(double))
					{
						counterPropertyInfo.SetValue(xPzusSegment, liste.Count(), null);
					}
				}
				var array = _fieldinfo.GetValue(xPzusSegment, null) as Array;
				int i = 0;
				if (array != null)
				{
					foreach (var item in array)
					{
						var type = item.GetType();
						if (i < liste.Count)
						{
							BT_EinfacheFrage frage = liste[i];
							if (_fieldinfo.Name.ToUpper().Contains("Schluessel".ToUpper()))
							{
								if (frage != null)
								{
									BT_WertMitID dbkey = frage.LiefereTechnischeInfo("dbKey");
									if (dbkey != null)
									{
										array.SetValue(dbkey.Wert, i);
									}
									else
									{
										// Unlike the member branch, a key without dbKey here
										// always falls back to the ICD-10 default, whatever the
										// array holds.
										array.SetValue("R69-044", i);
									}
								}
							}
							else if (frage is BT_FrageText && _fieldinfo.PropertyType == typeof(string))
							{
								BT_FrageText f = frage as BT_FrageText;
								if (f.AntwortText != null)
								{
									// These setters apply _fieldinfo, the segment's property, to
									// the array element, so they only take effect when the element
									// type itself declares that property.
									_fieldinfo.SetValue(item, f.AntwortText.Freitext, null);
								}
							}
							else if (frage is BT_FrageJaNein && _fieldinfo.PropertyType == typeof(string))
							{
								BT_FrageJaNein jn = frage as BT_FrageJaNein;
								if (jn.AntwortJaNein != null)
								{
									_fieldinfo.SetValue(item, jn.AntwortJaNein.Entscheidung == true ? "J" : (jn.AntwortJaNein.Entscheidung == false ? "N" : " "), null);
								}
							}
							else if (frage is BT_FrageZahlMitEinheit && _fieldinfo.PropertyType == typeof(double))
							{
								BT_FrageZahlMitEinheit f = frage as BT_FrageZahlMitEinheit;
								if (f.AntwortZahlMitEinheit != null)
								{
									if (f.AntwortZahlMitEinheit.Zahl != null)
									{
										_fieldinfo.SetValue(item, Convert.ToDouble(f.AntwortZahlMitEinheit.Zahl), null);
									}
								}
							}
							else if (frage is BT_FrageZahl && _fieldinfo.PropertyType == typeof(double))
							{
								BT_FrageZahl f = frage as BT_FrageZahl;
								if (f.AntwortZahl != null && f.AntwortZahl.Zahl != null)
								{
									_fieldinfo.SetValue(item, Convert.ToDouble(f.AntwortZahl.Zahl), null);
								}
							}
						}
						i++;
					}
				}
			}
		}

		/// <summary>
		/// Hat der Kunde Taggeld sechs Monate
		/// </summary>
		/// <returns></returns>
		private bool HatTATS6()
		{
			return m_kombiproduktKennzeichen == "T";
		}

		/// <summary>
		/// Hat der Kunde Taggeld ab der sechsten Woche
		/// </summary>
		/// <returns></returns>
		private bool HatTG6()
		{
			return m_kombiproduktKennzeichen == "A";
		}

		/// <summary>
		/// Hat der Kunde eine Kran KD
		/// </summary>
		/// <returns></returns>
		private bool BieneMajaHatKranken()
		{
			return m_kombiproduktKennzeichen == "M";
		}

		/// <summary>
		/// Hat der Kunde eine Kran KD mit Unfall
		/// </summary>
		/// <returns></returns>
		private bool BieneMajaHatKrankenUndUnfall()
		{
			return m_kombiproduktKennzeichen == "Y";
		}

		/// <summary>
		/// Hat der Kunde eine Krankenversicherung? 
		/// Ggf. ist diese Methode nicht geeignet, weil jeder arme Mensch heutzutage eine Grundkrankenversicherung haben muss. 
		/// </summary>
		/// <returns></returns>
		private bool HatKranken()
		{
			return HatTG6() || HatTATS6() || BieneMajaHatKranken() || BieneMajaHatKrankenUndUnfall();
		}

		/// <summary>
		/// Ist die Person Nichtraucher oder Nichtnikotinkonsument im BiPro.
		/// </summary>
		/// <param name="_person"></param>
		/// <returns></returns>
		private bool? IstKeinerRaucherNikotinKonsumer(BT_Person _person)
		{
			// The smoker flag is read from versicherteperson, not from _person; only the nicotine
			// question uses _person.
			bool? raucher = versicherteperson.IstNichtraucher();
			if (raucher == false)
			{
				return false;
			}
			string nikotinKonsum = GetNikotinkonsumeJn(_person);
			// "J" to nicotine use means not free of nicotine and overrides a true or null flag;
			// "N" makes the result true; any other answer keeps the flag, which may be null.
			if (nikotinKonsum == "J")
			{
				raucher = false;
			}
			if (nikotinKonsum == "N")
			{
				raucher = true;
			}
			return raucher;
		}

		/// <summary>
		/// Liefert das Nettoeinkommen des aktuellen Antragsjahres, außer das ist nicht gefüllt, dann wird das letzte Einkommen geliefert.
		/// </summary>
		/// <returns></returns>
		private decimal? GetNettoEinkommenLaufendesJahr()
		{
			// Without an application date no year can be derived, so all income getters return
			// null.
			if (antrag.Antragsdatum_DateTime == null)
			{
				return null;
			}
			int jahr = ((DateTime)antrag.Antragsdatum_DateTime).Year;
			decimal? result = null;
			// laufendes Jahr
			result = versicherteperson.GetEinkommenNettoJahrOhneDefault(jahr);
			// aus den AEs
			if (result == null || result == 0)
			{
				result = GetEinkommenVonGesundheitsfragen(versicherteperson, "27", "1700_135", true);
			}
			// Aufs gesamte BiPro-Objekt schauen ob noch irgendwas akzeptables an Einkommen da ist
			if (result == null || result == 0)
			{
				// As a last resort the first income entry without a year is used, even if it is 0
				// or null.
				BT_Einkommen laufendesEinkommen = versicherteperson.Einkommen.Where(eink => (eink.Jahr == null)).FirstOrDefault();
				if (laufendesEinkommen != null)
				{
					result = laufendesEinkommen.Nettojahreseinkommen;
				}
			}
			return result;
		}

		/// <summary>
		/// Liefert das Nettoeinkommen des Vorjahres des aktuellen Jahres
		/// </summary>
		/// <returns></returns>
		private decimal? GetNettoEinkommenVorjahr()
		{
			if (antrag.Antragsdatum_DateTime == null)
			{
				return null;
			}
			int jahr = ((DateTime)antrag.Antragsdatum_DateTime).Year - 1;
			decimal? result = null;
			// Vorjahr
			result = versicherteperson.GetEinkommenNettoJahrOhneDefault(jahr);
			// aus den AEs
			if (result == null || result == 0)
			{
				result = GetEinkommenVonGesundheitsfragen(versicherteperson, "27", "1700_160", true);
			}
			return result;
		}

		/// <summary>
		/// Liefert das Nettoeinkommen von vor zwei Jahren vom aktuellen Jahr
		/// </summary>
		/// <returns></returns>
		private decimal? GetNettoEinkommenVorvorjahr()
		{
			if (antrag.Antragsdatum_DateTime == null)
			{
				return null;
			}
			int jahr = ((DateTime)antrag.Antragsdatum_DateTime).Year - 2;
			decimal? result = null;
			// Vorvorjahr
			result = versicherteperson.GetEinkommenNettoJahrOhneDefault(jahr);
			// aus den AEs
			if (result == null || result == 0)
			{
				result = GetEinkommenVonGesundheitsfragen(versicherteperson, "27", "1700_171", true);
			}
			return result;
		}

		/// <summary>
		/// Liefert das Bruttoeinkommen des aktuellen Antragsjahres, außer das ist nicht gefüllt, dann wird das letzte Einkommen geliefert.
		/// </summary>
		/// <returns></returns>
		private decimal? GetBruttoEinkommenLaufendesJahr()
		{
			if (antrag.Antragsdatum_DateTime == null)
			{
				return null;
			}
			int jahr = ((DateTime)antrag.Antragsdatum_DateTime).Year;
			decimal? result = null;
			// laufendes Jahr
			result = versicherteperson.GetEinkommenBruttoJahrOhneDefault(jahr);
			// aus den AEs
			if (result == null || result == 0)
			{
				// The gross fallbacks try question "1700_…" first and "2175_…" only when the first
				// yields null; a returned 0 is kept and no further source is asked.
				result = GetEinkommenVonGesundheitsfragen(versicherteperson, "27", "1700_135", false);
				if (result == null)
				{
					result = GetEinkommenVonGesundheitsfragen(versicherteperson, "27", "2175_135", false);
				}
			}
			return result;
		}

		/// <summary>
		/// Liefert das Bruttoeinkommen des Vorjahres des aktuellen Jahres
		/// </summary>
		/// <returns></returns>
		private decimal? GetBruttoEinkommenVorjahr()
		{
			if (antrag.Antragsdatum_DateTime == null)
			{
				return null;
			}
			int jahr = ((DateTime)antrag.Antragsdatum_DateTime).Year - 1;
			decimal? result = null;
			// Vorjahr
			result = versicherteperson.GetEinkommenBruttoJahrOhneDefault(jahr);
			// aus den AEs
			if (result == null || result == 0)
			{
				result = GetEinkommenVonGesundheitsfragen(versicherteperson, "27", "1700_160", false);
				if (result == null)
				{
					result = GetEinkommenVonGesundheitsfragen(versicherteperson, "27", "2175_160", false);
				}
			}
			return result;
		}

		/// <summary>
		/// Liefert das Bruttoeinkommen von vor zwei Jahren vom aktuellen Jahr
		/// </summary>
		/// <returns></returns>
		private decimal? GetBruttoEinkommenVorvorjahr()
		{
			if (antrag.Antragsdatum_DateTime == null)
			{
				return null;
			}
			int jahr = ((DateTime)antrag.Antragsdatum_DateTime).Year - 2;
			decimal? result = null;
			// Vorvorjahr
			result = versicherteperson.GetEinkommenBruttoJahrOhneDefault(jahr);
			// aus den AEs
			if (result == null || result == 0)
			{
				result = GetEinkommenVonGesundheitsfragen(versicherteperson, "27", "1700_171", false);
				if (result == null)
				{
					result = GetEinkommenVonGesundheitsfragen(versicherteperson, "27", "2175_171", false);
				}
			}
			return result;
		}

		/// <summary>
		/// Liefert das Netto- bzw. Bruttojahreseinkommen der Einkommensfrage in den Annahmeerklärungen
		/// </summary>
		/// <param name="_person"></param>
		/// <param name="_caseobjId"></param>
		/// <param name="_typId"></param>
		/// <param name="_istNetto"></param>
		/// <returns></returns>
		private decimal? GetEinkommenVonGesundheitsfragen(BT_Person _person, string _caseobjId, string _typId, bool _istNetto)
		{
			// _person and _istNetto are not used here: the lookup always uses versicherteperson,
			// and net and gross read the same question's number.
			BT_FrageZahlMitEinheit frage = GetEinfachfrageVonPerson(versicherteperson, _caseobjId, _typId) as BT_FrageZahlMitEinheit;
			if (frage != null)
			{
				var antwort = frage.AntwortZahlMitEinheit;
				if (antwort != null && antwort.Zahl != null)
				{
					return (antwort.Zahl);
				}
			}
			return null;
		}

		/// <summary>
		/// Liefert eine Einfache Frage anhand des Frage-ID-Keywords
		/// </summary>
		/// <param name="_person"></param>
		/// <param name="_caseobjId"></param>
		/// <param name="_typId"></param>
		/// <returns></returns>
		private BT_EinfacheFrage GetEinfachfrageVonPerson(BT_Person _person, string _caseobjId, string _typId)
		{
			// Only the first risk check of the person is searched; with none, null or an empty
			// list is returned.
			BT_Risikopruefung risikopruefung = _person.GetRisikopruefung().FirstOrDefault();
			if (risikopruefung != null)
			{
				return BT_BLAntrag.SucheEinfacheFrageMitContains(risikopruefung.Fragenkomplex, _caseobjId, _typId, true);
			}
			return null;
		}

		/// <summary>
		/// Liefert eine Liste von den gewünschten Einfache-Fragen-Typen anhand des Frage-ID-Keywords
		/// </summary>
		/// <param name="_person"></param>
		/// <param name="_caseobjId"></param>
		/// <param name="_typId"></param>
		/// <returns></returns>
		private List<BT_EinfacheFrage> GetEinfachfragenListeVonPerson(BT_Person _person, string _caseobjId, string _typId)
		{
			var einfachfragenliste = new List<BT_EinfacheFrage>();
			BT_Risikopruefung risikopruefung = _person.GetRisikopruefung().FirstOrDefault();
			if (risikopruefung != null)
			{
				BT_EinfacheFrage einfach = null;
				var fragenkomplexe = risikopruefung.Fragenkomplex;
				// Each search receives the questions already found, so the loop collects further
				// matches until the search returns null.
				do
				{
					einfach = BT_BLAntrag.SucheWeitereEinfacheFrageMitContains(fragenkomplexe, _caseobjId, _typId, einfachfragenliste);
					if (einfach != null)
					{
						einfachfragenliste.Add(einfach);
					}
				} while (einfach != null);
			}
			return einfachfragenliste;
		}

		/// <summary>
		/// Prüft ob der Tarif NFCR16 mit Versicherter Person ist
		/// </summary>
		/// <returns></returns>
		private bool IstNFCR16()
		{
			return hauptversicherung.IstBieneMaja() && hauptversicherung.IstNFCR() && hauptversicherung.MitversichertePerson != null;
		}

		/// <summary>
		/// ersetzt Sonderzeichen in _wert
		/// </summary>
		/// <param name="_wert"></param>
		/// <param name="_sonderzeichen"></param>
		/// <returns>anderes Zeichen für Sonderzeichen</returns>
		private string ErsetztSonderzeichen(string _wert, string _sonderzeichen)
		{
			if (!string.IsNullOrEmpty(_wert))
			{
				foreach (char z in _sonderzeichen)
				{
					// Each listed character is replaced by a space, so the length stays the same;
					// null or empty values are returned as they are.
					_wert = _wert.Replace(z.ToString(), " ");
				}
			}
			return _wert;
		}

		/// <summary>
		/// Prüft ob es sich um 26er Tarif handelt
		/// </summary>
		/// <param name="_tarifkennzeichen"></param>
		/// <returns></returns>
		private static bool Ist26erTarif(string _tarifkennzeichen)
		{
			// The generation checks overlap: a value between 2601 and 2699 counts as both 26er and
			// 27er, and 2701 to 2799 as both 27er and 28er; 2900 to 2999 counts only as 29er.
			return getTarifAlsInteger(_tarifkennzeichen, 1) < 2700;
		}

		/// <summary>
		/// Prüft ob es sich um 27er Tarif handelt
		/// </summary>
		/// <param name="_tarifkennzeichen"></param>
		/// <returns></returns>
		private static bool Ist27erTarif(string _tarifkennzeichen)
		{
			var tkz = getTarifAlsInteger(_tarifkennzeichen, 1);
			return tkz < 2800 && tkz > 2600;
		}

		/// <summary>
		/// Prüft ob es sich um 28er Tarif handelt
		/// </summary>
		/// <param name="_tarifkennzeichen"></param>
		/// <returns></returns>
		private static bool Ist28erTarif(string _tarifkennzeichen)
		{
			var tkz = getTarifAlsInteger(_tarifkennzeichen, 1);
			return tkz < 2900 && tkz > 2700;
		}

		/// <summary>
		/// Prüft ob es sich um 29er Tarif handelt
		/// </summary>
		/// <param name="_tarifkennzeichen"></param>
		/// <returns></returns>
		private static bool Ist29erTarif(string _tarifkennzeichen)
		{
			var tkz = getTarifAlsInteger(_tarifkennzeichen, 1);
			return tkz < 3000 && tkz >= 2900;
		}
    }
}
