/*
 * Builds the print elements for the opening chapter of an analysis report: a banner, the personal
 * data of the customer and the partner, the children, monthly income and expenses with the
 * trailing blocks Grund3a to Grund3d, the living situation, and property and leisure. The single
 * method appends each element to m_variantenListe, with a matching table-of-contents entry in
 * m_inhaltsverzeichnis, in report order, so the order of the steps is the order of the printed
 * blocks. Values reach the templates as named BT_DruckVarWert pairs, and template rows without
 * data are removed through AddDeleteZeile. grundIndex carries the running sub-number 1.x from one
 * section to the next. Four counters computed at the start decide which trailing blocks appear and
 * which numbers they print.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;

namespace SYRIVO.Net.BL.AnalyseDruck
{
	public partial class BT_AnalyseDruck : BT_VersorgungBasis
	{

		/// <summary>
		/// Fügt die DruckInfos zu den Punkten 1-5 in der Grunddaten-Analyse hinzu.
		/// </summary>
		private void btAnalyseGrunddaten()
		{
			// Kunde is dereferenced here before any null test, so it must be set when this method
			// runs. The child list drives the children section, whether Kindergeld is printed, and
			// the insurance contributions summed further down.
			List<BT_Partner> alleKinderKundePartner = Analyse.GetKinder(Kunde.PartnerID);
			// This is the sub-number under chapter 1. It is 1 for the personal data, and each
			// later section with a visible TOC entry pre-increments it. For example, the income
			// section becomes 1.3 when there are children and 1.2 when there are none.
			int grundIndex = 1;
			// This variable is reused for the banner and for the blocks Grund3a to Grund3d. Each
			// use assigns a fresh instance, so nothing carries over between them.
			BT_DruckInfo druckInfo;
			//************************************************************************
			//Grunddaten Kunde / Partner

			druckInfo = new BT_DruckInfoErweitert("Banner")
			{
				VariantenNrInReport = 20,
				BausteinAufNeuerSeite = true,
				VariablenListe = new List<BT_DruckVarWert>
					{
						new BT_DruckVarWert("Nummer", "1."),
						new BT_DruckVarWert("Text", "Persönliche Grunddaten")
					},
				Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
				{
					Nummer1 = 1,
					Inhalt = "Persönliche Grunddaten",
					EintragAnzeigen = true
				}
			};
			// Each element this method appends to m_variantenListe is paired with exactly one
			// entry appended to m_inhaltsverzeichnis in the same step, hidden entries included.
			// That keeps the two lists growing in step.
			m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
			m_variantenListe.Add(druckInfo);

			//****************************
			BT_DruckInfoErweitert druckInfoErweitert;

			// The customer's partner data are used without a null test when the expense rows are
			// summed further down.
			BT_AnalysePartnerDaten analysePartnerDatenKunde = AnalysePartnerDatenKunde;
			// A missing partner falls back to an empty BT_AnalysePartnerDaten. Every expense kind
			// can then add a customer and a partner value without branching.
			BT_AnalysePartnerDaten analysePartnerDatenEhepartner = AnalysePartnerDatenLebensEhepartner ?? new BT_AnalysePartnerDaten();

			// The four counters below only feed the numbers placed in the income and expense
			// tables. They also gate the blocks Grund3a to Grund3d: a counter of zero suppresses
			// its block.
			int kundeEinnahmenCount = 0;
			int ehepartnerEinnahmenCount = 0;

			int ausgabenCount = 0;
			int ausgabenVersorgungDirekteingabeCount = 0; 

			// Worked example: customer and partner both use approximation 816 with a net income,
			// and the customer has other monthly income and HatVersorgungDirekteingabe true. This
			// gives customer 1, partner 2, expenses 3 and direct entry 4, because several blocks
			// below test the same conditions again.
			if (analysePartnerDatenKunde.HatVersorgungDirekteingabe())
				ausgabenVersorgungDirekteingabeCount++;

			// Counts a customer who has other monthly income in the first income record, whatever
			// approximation mode is set.
			if (KundeAlsPerson != null && KundeAlsPerson.Einkommen.Count > 0 && KundeAlsPerson.Einkommen[0].SonstEinkommenMtl.HasValue)
			{
				ausgabenCount++;

				if (analysePartnerDatenKunde.HatVersorgungDirekteingabe())
					ausgabenVersorgungDirekteingabeCount++;
			}

			// Covers a partner whose first income record uses NaeherungErfassung816 and holds a
			// net monthly amount. This block also adds to the expense and direct-entry counters.
			if (EhegatteBzwLebenspartner != null && EhegatteBzwLebenspartner.Einkommen.Count > 0 &&
				EhegatteBzwLebenspartner.Einkommen[0].NettoBerechnungsArt.HasValue && 
				EhegatteBzwLebenspartner.Einkommen[0].NettoBerechnungsArt.Value == SYRIVO.Net.DM.Zendelio.Partner.BT_ST_NaeherungErfassung.NaeherungErfassung816 &&
				EhegatteBzwLebenspartner.Einkommen[0].Nettomonatseinkommen.HasValue)
			{
				ehepartnerEinnahmenCount++;
				if (Kunde != null && KundeAlsPerson.Einkommen.Count > 0 && KundeAlsPerson.Einkommen[0].SonstEinkommenMtl.HasValue)
				{
					ausgabenCount++;
				}

				if (analysePartnerDatenKunde.HatVersorgungDirekteingabe())
					ausgabenVersorgungDirekteingabeCount++;
			}
			// Covers a customer with NaeherungErfassung816 and a net amount. Inside, the partner
			// condition and the other-income condition are tested again. A partner who qualifies
			// therefore raises ehepartnerEinnahmenCount once more, after the block above.
			if (KundeAlsPerson != null && KundeAlsPerson.Einkommen.Count > 0 &&
				KundeAlsPerson.Einkommen[0].NettoBerechnungsArt.HasValue && 
				KundeAlsPerson.Einkommen[0].NettoBerechnungsArt.Value == SYRIVO.Net.DM.Zendelio.Partner.BT_ST_NaeherungErfassung.NaeherungErfassung816 &&
				KundeAlsPerson.Einkommen[0].Nettomonatseinkommen.HasValue)
			{
				kundeEinnahmenCount++;
				if (EhegatteBzwLebenspartner != null && EhegatteBzwLebenspartner.Einkommen.Count > 0 &&
					  EhegatteBzwLebenspartner.Einkommen[0].NettoBerechnungsArt.HasValue && 
					  EhegatteBzwLebenspartner.Einkommen[0].NettoBerechnungsArt.Value == SYRIVO.Net.DM.Zendelio.Partner.BT_ST_NaeherungErfassung.NaeherungErfassung816 &&
					  EhegatteBzwLebenspartner.Einkommen[0].Nettomonatseinkommen.HasValue)
				{
					ehepartnerEinnahmenCount++;
				}
				if (KundeAlsPerson != null && KundeAlsPerson.Einkommen.Count > 0 && KundeAlsPerson.Einkommen[0].SonstEinkommenMtl.HasValue)
				{
					ausgabenCount++;
				}

				if (analysePartnerDatenKunde.HatVersorgungDirekteingabe())
					ausgabenVersorgungDirekteingabeCount++;
			}

			//****************************
			BT_DruckInfoGruppen grund1;
			// varListe is reassigned to a new list for each section. The previous list stays
			// attached to the element it was given to.
			List<BT_DruckVarWert> varListe;
			BT_DruckInfoErweitert grund11;

			// When both persons are present, the two-column variant Grund1.1 (report variant 10)
			// is built. Otherwise the single-person variant Grund1.2 (variant 11) is used.
			if (KundeAlsPerson != null && EhegatteBzwLebenspartner != null)
			{
				grund1 = new BT_DruckInfoGruppen("Grund1.1")
				{
					VariantenNrInReport = 10,
					Abstand = BT_BausteinAbstand.EineZeile
				};
				// The variable values sit on the group element. The table element grund11 only
				// collects the rows to be removed.
				varListe = new List<BT_DruckVarWert>() {
					new BT_DruckVarWert("Vorname1",(KundeAlsPerson.Vorname))
				};
				// KundeAnzeigen is set on every inner table element in this method.
				grund11 = new BT_DruckInfoErweitert("TabKunde_4")
				{
					ZusatzInfo = BT_BausteinZusatzInfo.KundeAnzeigen
				};

				// The display name is the title, a space and the name. Title "Dr." with name "X"
				// gives "Dr. X"; an empty or null title gives just "X".
				StringBuilder nameKunde = new StringBuilder();
				if (!string.IsNullOrEmpty(KundeAlsPerson.Titel))
				{
					nameKunde.Append(KundeAlsPerson.Titel);
					nameKunde.Append(" ");
				}
				nameKunde.Append(Kunde.Name);
				varListe.Add(new BT_DruckVarWert("Name1", (nameKunde.ToString())));
				varListe.Add(new BT_DruckVarWert("Geschlecht1", (BT_EnumToString.Geschlecht(KundeAlsPerson.Geschlecht))));
				// A missing birth date prints as an empty string. Otherwise it is day.month.year
				// with a four-digit year, for example 03.07.1975.
				varListe.Add(new BT_DruckVarWert("Gebdat1", (KundeAlsPerson.Geburtsdatum_DateTime == null) ? "" : KundeAlsPerson.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
				varListe.Add(new BT_DruckVarWert("Anschrift1", (Kunde.StrasseMitHausnummer())));
				varListe.Add(new BT_DruckVarWert("Anschrift1b", (Kunde.PLZMitOrt())));
				varListe.Add(new BT_DruckVarWert("Bundesland1", (BT_EnumToString.Bundesland(KundeAlsPerson.GetBundesland()))));

				varListe.Add(new BT_DruckVarWert("Vorname2", (EhegatteBzwLebenspartner.Vorname)));
				StringBuilder namePartner = new StringBuilder();
				if (!string.IsNullOrEmpty(EhegatteBzwLebenspartner.Titel))
				{
					namePartner.Append(EhegatteBzwLebenspartner.Titel);
					namePartner.Append(" ");

				}
				namePartner.Append(EhegatteBzwLebenspartner.Name);
				varListe.Add(new BT_DruckVarWert("Name2", (namePartner.ToString())));
				varListe.Add(new BT_DruckVarWert("Geschlecht2", (BT_EnumToString.Geschlecht(EhegatteBzwLebenspartner.Geschlecht))));
				varListe.Add(new BT_DruckVarWert("Gebdat2", (EhegatteBzwLebenspartner.Geburtsdatum_DateTime == null) ? "" : EhegatteBzwLebenspartner.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
				varListe.Add(new BT_DruckVarWert("Anschrift2", (EhegatteBzwLebenspartner.StrasseMitHausnummer())));
				varListe.Add(new BT_DruckVarWert("Anschrift2b", (EhegatteBzwLebenspartner.PLZMitOrt())));
				varListe.Add(new BT_DruckVarWert("Bundesland2", (BT_EnumToString.Bundesland(EhegatteBzwLebenspartner.GetBundesland()))));

				// The false argument is passed to BT_EnumToString.Familienstand the same way for
				// both persons.
				varListe.Add(new BT_DruckVarWert("Famstand1", (BT_EnumToString.Familienstand(KundeAlsPerson.Familienstand, false))));
				varListe.Add(new BT_DruckVarWert("Famstand2", (BT_EnumToString.Familienstand(EhegatteBzwLebenspartner.Familienstand, false))));


				// Without an occupation record, Beruf1 and Stellung1 still get empty values, so
				// the placeholders never stay unset. The job position text is chosen together with
				// the gender.
				if (KundeAlsPerson.Berufstaetigkeit != null)
				{
					varListe.Add(new BT_DruckVarWert("Beruf1", (KundeAlsPerson.Berufstaetigkeit.Beruf)));
					varListe.Add(new BT_DruckVarWert("Stellung1", (BT_EnumToString.StellungImBerufMitGeschlecht(KundeAlsPerson.Berufstaetigkeit.StellungImBeruf, KundeAlsPerson.Geschlecht))));
				}
				else
				{
					varListe.Add(new BT_DruckVarWert("Beruf1", ("")));
					varListe.Add(new BT_DruckVarWert("Stellung1", ("")));
				}
				// In the two-person variant Freizeit2 is set to empty and Freizeit1 is not set at
				// all. The leisure list is built only in the single-person branch.
				varListe.Add(new BT_DruckVarWert("Freizeit2", ("")));

				if (EhegatteBzwLebenspartner.Berufstaetigkeit != null)
				{
					varListe.Add(new BT_DruckVarWert("Beruf2", (EhegatteBzwLebenspartner.Berufstaetigkeit.Beruf)));
					varListe.Add(new BT_DruckVarWert("Stellung2", (BT_EnumToString.StellungImBerufMitGeschlecht(EhegatteBzwLebenspartner.Berufstaetigkeit.StellungImBeruf, EhegatteBzwLebenspartner.Geschlecht))));
				}
				else
				{
					varListe.Add(new BT_DruckVarWert("Beruf2", ("")));
					varListe.Add(new BT_DruckVarWert("Stellung2", ("")));
				}

				// Employer names are looked up by PartnerID through Analyse for each of the two
				// persons.
				varListe.Add(new BT_DruckVarWert("Arbeitgeber1", (Analyse.GetArbeitgeberName(Kunde.PartnerID))));
				varListe.Add(new BT_DruckVarWert("Arbeitgeber2", (Analyse.GetArbeitgeberName(EhegatteBzwLebenspartner.PartnerID))));

				// A contact row stays when at least one of the two persons has a value. It is
				// dropped only when both are empty, so one person's value can print next to an
				// empty cell.
				if (!(string.IsNullOrEmpty(Kunde.EMail())) || !(string.IsNullOrEmpty(EhegatteBzwLebenspartner.EMail())))
				{
					varListe.Add(new BT_DruckVarWert("EMail1", (Kunde.EMail())));
					varListe.Add(new BT_DruckVarWert("EMail2", (EhegatteBzwLebenspartner.EMail())));
				}
				else
				{
					// The pairs 29, 27, 25 and 23, each with count 2, are used in both branches
					// for e-mail, fax, mobile and phone of the TabKunde_4 element.
					grund11.AddDeleteZeile(29, 2);
				}

				if (!(string.IsNullOrEmpty(Kunde.Fax())) || !(string.IsNullOrEmpty(EhegatteBzwLebenspartner.Fax())))
				{
					varListe.Add(new BT_DruckVarWert("Fax1", (Kunde.Fax())));
					varListe.Add(new BT_DruckVarWert("Fax2", (EhegatteBzwLebenspartner.Fax())));
				}
				else
				{
					grund11.AddDeleteZeile(27, 2);
				}

				if (!(string.IsNullOrEmpty(Kunde.Mobil())) || !(string.IsNullOrEmpty(EhegatteBzwLebenspartner.Mobil())))
				{
					varListe.Add(new BT_DruckVarWert("Mobilnummer1", (Kunde.Mobil())));
					varListe.Add(new BT_DruckVarWert("Mobilnummer2", (EhegatteBzwLebenspartner.Mobil())));
				}
				else
				{
					grund11.AddDeleteZeile(25, 2);
				}

				if (!(string.IsNullOrEmpty(Kunde.Telefon())) || !(string.IsNullOrEmpty(EhegatteBzwLebenspartner.Telefon())))
				{
					varListe.Add(new BT_DruckVarWert("Telefon1", (Kunde.Telefon())));
					varListe.Add(new BT_DruckVarWert("Telefon2", (EhegatteBzwLebenspartner.Telefon())));
				}
				else
				{
					grund11.AddDeleteZeile(23, 2);
				}


				// The table element is attached to the group, and the variables and the visible
				// TOC entry 1.1 follow on the group itself.
				grund1.AddGruppeelemente(grund11);
				grund1.VariablenListe = varListe;
				grund1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
				{
					Nummer1 = 1,
					Nummer2 = grundIndex,
					Inhalt = "Allgemeine Personendaten",
					EintragAnzeigen = true
				};
				// The personal data always get sub-number 1 here, because grundIndex has not been
				// incremented yet.
				m_inhaltsverzeichnis.Add(grund1.Inhaltsverzeichnis);
				m_variantenListe.Add(grund1);
			}
			else
			{
				//********************
				grund1 = new BT_DruckInfoGruppen("Grund1.2")
				{
					VariantenNrInReport = 11,
					Abstand = BT_BausteinAbstand.EineZeile
				};
				varListe = new List<BT_DruckVarWert>{
					};

				grund11 = new BT_DruckInfoErweitert("TabKunde_4")
				{
					ZusatzInfo = BT_BausteinZusatzInfo.KundeAnzeigen
				};

				// The body reads both Kunde and KundeAlsPerson. Both must be set for this
				// branch to run.
				if (Kunde != null && KundeAlsPerson != null)
				{
					// Unlike the two-person branch, this one fills a single column. Contact rows
					// depend on the customer's values alone.
					varListe.Add(new BT_DruckVarWert("Vorname1", (KundeAlsPerson.Vorname)));
					StringBuilder nameKunde = new StringBuilder();
					if (!string.IsNullOrEmpty(KundeAlsPerson.Titel))
					{
						nameKunde.Append(KundeAlsPerson.Titel);
						nameKunde.Append(" ");
					}
					nameKunde.Append(Kunde.Name);
					varListe.Add(new BT_DruckVarWert("Name1", (nameKunde.ToString())));
					varListe.Add(new BT_DruckVarWert("Geschlecht1", (BT_EnumToString.Geschlecht(KundeAlsPerson.Geschlecht))));
					varListe.Add(new BT_DruckVarWert("Gebdat1", (KundeAlsPerson.Geburtsdatum_DateTime == null) ? "" : KundeAlsPerson.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
					varListe.Add(new BT_DruckVarWert("Anschrift1", (Kunde.StrasseMitHausnummer())));
					varListe.Add(new BT_DruckVarWert("Anschrift1b", (Kunde.PLZMitOrt())));

					// Each contact placeholder is set only when the value is non-empty. If it is
					// empty, its rows are removed instead, and the placeholder stays unset.
					if (!(string.IsNullOrEmpty(Kunde.EMail())))
					{
						varListe.Add(new BT_DruckVarWert("EMail1", (Kunde.EMail())));
					}
					else
					{
						grund11.AddDeleteZeile(29, 2);
					}

					if (!(string.IsNullOrEmpty(Kunde.Fax())))
					{
						varListe.Add(new BT_DruckVarWert("Fax1", (Kunde.Fax())));
					}
					else
					{
						grund11.AddDeleteZeile(27, 2);
					}

					if (!(string.IsNullOrEmpty(Kunde.Mobil())))
					{
						varListe.Add(new BT_DruckVarWert("Mobilnummer1", (Kunde.Mobil())));
					}
					else
					{
						grund11.AddDeleteZeile(25, 2);
					}

					if (!(string.IsNullOrEmpty(Kunde.Telefon())))
					{
						varListe.Add(new BT_DruckVarWert("Telefon1", (Kunde.Telefon())));
					}
					else
					{
						grund11.AddDeleteZeile(23, 2);
					}

					varListe.Add(new BT_DruckVarWert("Bundesland1", (BT_EnumToString.Bundesland(KundeAlsPerson.GetBundesland()))));

					varListe.Add(new BT_DruckVarWert("Famstand1", (BT_EnumToString.Familienstand(KundeAlsPerson.Familienstand, false))));

					// Builds a comma-joined list of leisure items in fixed order: horse, sailing
					// boat, classic car, dog, motorboat, hunting, then each entered hobby. Horse
					// and dog set plus a hobby "Tennis" gives "Pferd, Hund, Tennis".
					StringBuilder sbHob = new StringBuilder();
					// When Eigentum or Freizeit is null, that whole part is skipped. A null flag
					// counts as false.
					if (AnalyseDaten.Eigentum != null)
					{
						if (AnalyseDaten.Eigentum.PferdeVorhanden != null && AnalyseDaten.Eigentum.PferdeVorhanden == true)
						{
							sbHob.Append("Pferd");
						}
						if (AnalyseDaten.Eigentum.SegelbooteVorhanden != null && AnalyseDaten.Eigentum.SegelbooteVorhanden == true)
						{
							// A separator is added only when the builder already holds text, so
							// the list never starts with ", ".
							if (!string.IsNullOrEmpty(sbHob.ToString()))
							{
								sbHob.Append(", ");
							}
							sbHob.Append("Segelboot");
						}
						if (AnalyseDaten.Eigentum.OldtimerVorhanden != null && AnalyseDaten.Eigentum.OldtimerVorhanden == true)
						{
							if (!string.IsNullOrEmpty(sbHob.ToString()))
							{
								sbHob.Append(", ");
							}
							sbHob.Append("Oldtimer");
						}
						if (AnalyseDaten.Eigentum.HundeVorhanden != null && AnalyseDaten.Eigentum.HundeVorhanden == true)
						{
							if (!string.IsNullOrEmpty(sbHob.ToString()))
							{
								sbHob.Append(", ");
							}
							sbHob.Append("Hund");
						}
						if (AnalyseDaten.Eigentum.MotorbooteVorhanden != null && AnalyseDaten.Eigentum.MotorbooteVorhanden == true)
						{
							if (!string.IsNullOrEmpty(sbHob.ToString()))
							{
								sbHob.Append(", ");
							}
							sbHob.Append("Motorboot");
						}
					}
					if (AnalyseDaten.Freizeit != null)
					{
						if (AnalyseDaten.Freizeit.Jagd != null && AnalyseDaten.Freizeit.Jagd == true)
						{
							if (!string.IsNullOrEmpty(sbHob.ToString()))
							{
								sbHob.Append(", ");
							}
							sbHob.Append("Jagd");
						}
						// Count is read directly, so Freizeit.Hobby has to be a list here. An
						// empty list adds nothing.
						if (AnalyseDaten.Freizeit.Hobby.Count > 0)
						{
							foreach (BT_Hobby hob in AnalyseDaten.Freizeit.Hobby)
							{
								if (!string.IsNullOrEmpty(sbHob.ToString()))
								{
									sbHob.Append(", ");
								}
								// Every hobby's Bezeichnung is appended as it is, including an
								// empty one, which would still be preceded by ", ".
								sbHob.Append(hob.Bezeichnung);
							}
						}
					}
					// Freizeit1 is set even when the list is empty.
					varListe.Add(new BT_DruckVarWert("Freizeit1", (sbHob.ToString())));

					if (KundeAlsPerson.Berufstaetigkeit != null)
					{
						varListe.Add(new BT_DruckVarWert("Beruf1", (KundeAlsPerson.Berufstaetigkeit.Beruf)));
						varListe.Add(new BT_DruckVarWert("Stellung1", (BT_EnumToString.StellungImBerufMitGeschlecht(KundeAlsPerson.Berufstaetigkeit.StellungImBeruf, KundeAlsPerson.Geschlecht))));
					}
					else
					{
						varListe.Add(new BT_DruckVarWert("Beruf1", ("")));
						varListe.Add(new BT_DruckVarWert("Stellung1", ("")));
					}
					varListe.Add(new BT_DruckVarWert("Arbeitgeber1", (Analyse.GetArbeitgeberName(Kunde.PartnerID))));
				}
				else
				{
					// Without customer data the listed placeholders get empty values and no rows
					// are removed. Geschlecht1 and Bundesland1 are not in this list.
					varListe.Add(new BT_DruckVarWert("Vorname1", (""))); 
					varListe.Add(new BT_DruckVarWert("Name1", (""))); 
					varListe.Add(new BT_DruckVarWert("Gebdat1", (""))); 
					varListe.Add(new BT_DruckVarWert("Anschrift1", ("")));
					varListe.Add(new BT_DruckVarWert("Anschrift1b", (""))); 
					varListe.Add(new BT_DruckVarWert("Telefon1", (""))); 
					varListe.Add(new BT_DruckVarWert("Fax1", (""))); 
					varListe.Add(new BT_DruckVarWert("EMail1", (""))); 
					varListe.Add(new BT_DruckVarWert("Freizeit1", (""))); 
					varListe.Add(new BT_DruckVarWert("Beruf1", (""))); 
					varListe.Add(new BT_DruckVarWert("Stellung1", (""))); 
					varListe.Add(new BT_DruckVarWert("Famstand1", (""))); 
					varListe.Add(new BT_DruckVarWert("Arbeitgeber1", (""))); 
				}


				// This mirrors the two-person branch: the element is attached, the variables are
				// set and the visible TOC entry 1.1 is added.
				grund1.AddGruppeelemente(grund11);
				grund1.VariablenListe = varListe;
				grund1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
				{
					Nummer1 = 1,
					Nummer2 = grundIndex,
					Inhalt = "Allgemeine Personendaten",
					EintragAnzeigen = true
				};
				m_inhaltsverzeichnis.Add(grund1.Inhaltsverzeichnis);
				m_variantenListe.Add(grund1);
			}

			//****************************
			//Grunddaten Kinder
			//****************************
			if (alleKinderKundePartner.Count > 0)
			{

				// The children are split into up to three blocks. Each value is the number of
				// children in a block: 3 maps to Grund2b, 2 to Grund2c, 1 to Grund2d and 0 to no
				// block.
				int bausteinInReport1;
				int bausteinInReport2;
				int bausteinInReport3;
				// Examples: 4 children give 2+2, 5 give 3+2, 7 give 3+2+2 and 9 give 3+3+3. The
				// block sizes always add up to the child count for 1 to 9.
				switch (alleKinderKundePartner.Count)
				{
					case 1:
						bausteinInReport1 = 1;
						bausteinInReport2 = 0;
						bausteinInReport3 = 0;
						break;
					case 2:
						bausteinInReport1 = 2;
						bausteinInReport2 = 0;
						bausteinInReport3 = 0;
						break;
					case 3:
						bausteinInReport1 = 3;
						bausteinInReport2 = 0;
						bausteinInReport3 = 0;
						break;
					case 4:
						bausteinInReport1 = 2;
						bausteinInReport2 = 2;
						bausteinInReport3 = 0;
						break;
					case 5:
						bausteinInReport1 = 3;
						bausteinInReport2 = 2;
						bausteinInReport3 = 0;
						break;
					case 6:
						bausteinInReport1 = 3;
						bausteinInReport2 = 3;
						bausteinInReport3 = 0;
						break;
					case 7:
						bausteinInReport1 = 3;
						bausteinInReport2 = 2;
						bausteinInReport3 = 2;
						break;
					case 8:
						bausteinInReport1 = 3;
						bausteinInReport2 = 3;
						bausteinInReport3 = 2;
						break;
					case 9:
						bausteinInReport1 = 3;
						bausteinInReport2 = 3;
						bausteinInReport3 = 3;
						break;
					// With more than nine children all three sizes stay 0. Only the Grund2 heading
					// is emitted and no child is printed.
					default:
						{
							bausteinInReport1 = 0;
							bausteinInReport2 = 0;
							bausteinInReport3 = 0;
							break;
						}
				}

				// This is the children heading. ++grundIndex gives it the next sub-number, 1.2.
				druckInfoErweitert = new BT_DruckInfoErweitert("Grund2")
				{
					VariantenNrInReport = 21,
					Abstand = BT_BausteinAbstand.EineZeile,
					Inhaltsverzeichnis =
						new BT_Inhaltsverzeichnis { Nummer1 = 1, Nummer2 = ++grundIndex, Inhalt = "Daten der Kinder", EintragAnzeigen = true }
				};
				m_inhaltsverzeichnis.Add(druckInfoErweitert.Inhaltsverzeichnis);
				m_variantenListe.Add(druckInfoErweitert);

				// InhaltLeer counts the children already printed. It is the offset into the child
				// list and the base of the running number.
				int InhaltLeer = 0;

				// The outer loop visits the three block sizes in order. Sizes are never followed
				// by a non-zero size after a zero, so the printed blocks are contiguous.
				for (int i= 0; i < 3; i++)
				{
					int val = 0;
					switch (i)
					{
						case 0:
							val = bausteinInReport1;
							break;
						case 1:
							val = bausteinInReport2;
							break;
						case 2:
							val = bausteinInReport3;
							break;
					}
					switch (val)
					{
						case 3:
							// All three block kinds start with three lines of spacing. That is
							// changed to two for every block after the first.
							druckInfoErweitert = new BT_DruckInfoErweitert("Grund2b")
							{
								VariantenNrInReport = 22,
								Abstand = BT_BausteinAbstand.DreiZeilen
							};
							break;
						case 2:
							druckInfoErweitert = new BT_DruckInfoErweitert("Grund2c")
							{
								VariantenNrInReport = 23,
								Abstand = BT_BausteinAbstand.DreiZeilen
							};
							break;
						case 1:
							druckInfoErweitert = new BT_DruckInfoErweitert("Grund2d")
							{
								VariantenNrInReport = 24,
								Abstand = BT_BausteinAbstand.DreiZeilen
							};
							break;
						default:
							druckInfoErweitert = null;
							break;
					}
					// A size of 0 yields null, and that iteration emits nothing.
					if (druckInfoErweitert != null)
					{
						druckInfoErweitert.ZusatzInfo = BT_BausteinZusatzInfo.KundeAnzeigen;
						varListe = new List<BT_DruckVarWert>{
						};
						// These counters collect, within one block, how many children have no
						// occupation and how many have no note.
						int emptyTaetigCount = 0;
						int emptyNotizCount = 0;

						for (int j = 0; j < val; j++)
						{
							// Each entry must be a BT_Person, because the explicit cast throws
							// InvalidCastException for anything else. The index InhaltLeer + j
							// walks the list continuously across blocks.
							var kind = (BT_Person)alleKinderKundePartner[InhaltLeer + j];
							// Placeholders are numbered within the block (Nr1 to Nr3), while the
							// printed number runs on. With 5 children, the second block prints
							// "4." and "5." into Nr1 and Nr2.
							varListe.Add(new BT_DruckVarWert(("Nr" + (j + 1)), ((j + InhaltLeer + 1).ToString() + ".")));
							varListe.Add(new BT_DruckVarWert(("Name" + (j + 1)), (kind.Name)));
							varListe.Add(new BT_DruckVarWert(("Vorname" + (j + 1)), (kind.Vorname)));
							varListe.Add(new BT_DruckVarWert(("Geschlecht" + (j + 1)), (BT_EnumToString.Geschlecht(kind.Geschlecht))));
							// The birth date goes out as Geburtsdatum_Datum, without the
							// dd.MM.yyyy formatting used for the adults.
							varListe.Add(new BT_DruckVarWert(("Gebdat" + (j + 1)), (kind.Geburtsdatum_Datum)));
							if (kind.Berufstaetigkeit != null && !string.IsNullOrEmpty(kind.Berufstaetigkeit.Beruf))
							{
								varListe.Add(new BT_DruckVarWert(("Taetig" + (j + 1)), (kind.Berufstaetigkeit.Beruf)));
							}
							else
							{
								varListe.Add(new BT_DruckVarWert(("Taetig" + (j + 1)), ("")));
								emptyTaetigCount++;
							}
							// The customer is checked first, so a child that qualifies for both
							// shows "Kunde". A child that qualifies for neither shows "entfällt".
							varListe.Add(new BT_DruckVarWert(("Zuordnung" + (j + 1)), (GehoertKindSteuerlichZuKunde(kind, true) ? "Kunde" : GehoertKindSteuerlichZuPartner(kind, true) ? "Partner" : "entfällt")));

							BT_AnalysePartnerDaten analysePartnerDaten = kind.GetAnalysePartnerDaten();
							// A note made only of whitespace counts as empty.
							if (analysePartnerDaten != null && !string.IsNullOrWhiteSpace(analysePartnerDaten.Notiz))
							{
								varListe.Add(new BT_DruckVarWert(("Notiz" + (j + 1)), (analysePartnerDaten.Notiz)));
							}
							else
							{
								varListe.Add(new BT_DruckVarWert(("Notiz" + (j + 1)), ("")));
								emptyNotizCount++;
							}
						}
						// Rows are removed only when every child of this block lacks the value. A
						// single filled note keeps the rows, and the others print empty.
						if (emptyNotizCount == val)
						{
							druckInfoErweitert.AddDeleteZeile(13, 2);
						}
						if (emptyTaetigCount == val)
						{
							druckInfoErweitert.AddDeleteZeile(09, 02);
						}
						// Blocks after the first use two lines of spacing instead of three.
						if (InhaltLeer > 0)
						{
							druckInfoErweitert.Abstand = BT_BausteinAbstand.ZweiZeilen;
						}
						druckInfoErweitert.VariablenListe = varListe;
						druckInfoErweitert.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
						{
							EintragAnzeigen = false
						};
						// Child blocks get a hidden TOC entry, which keeps the two lists paired.
						m_inhaltsverzeichnis.Add(druckInfoErweitert.Inhaltsverzeichnis);
						m_variantenListe.Add(druckInfoErweitert);

						// This advances the offset, so the next block starts after the children
						// printed so far.
						InhaltLeer += val;
					}
				}
			}

			//****************************************************
			//Einnahmen Ausgaben
			//****************************************************
			grund1 = new BT_DruckInfoGruppen("Grund3.1")
			{
				VariantenNrInReport = 25,
				Abstand = BT_BausteinAbstand.EineZeile
			};

			// Nummer is grundIndex + 1, computed before the increment in the TOC entry below, so
			// both show the same sub-number. That is 1.3 with children and 1.2 without.
			varListe = new List<BT_DruckVarWert>() {
					new BT_DruckVarWert("Nummer", ((1).ToString() + "." + ((grundIndex + 1).ToString())))};
			// decSumSozAng totals every income part of both persons: net, Kindergeld and other
			// income. decSumKG holds the Kindergeld, decSumSonstEinkommen the customer's other
			// income and decSumSonstEinnahmen the partner's.
			decimal decSumSozAng = 0;
			decimal decSumKG = 0;
			decimal decSumSonstEinkommen = 0;
			decimal decSumSonstEinnahmen = 0;
			// grund31 only collects row removals for the income table. Row 2 belongs to the
			// partner and row 1 to the customer.
			BT_DruckInfoErweitert grund31 = new BT_DruckInfoErweitert("TabEinnahmen" )
			{
				ZusatzInfo = BT_BausteinZusatzInfo.KundeAnzeigen
			};

			// Only the first income record of each person is read. Without a partner income
			// record, row 2 is removed and Netto2 and EinkommenTxtP stay unset.
			if (EhegatteBzwLebenspartner != null && EhegatteBzwLebenspartner.Einkommen.Count > 0)
			{
				if (EhegatteBzwLebenspartner.Einkommen[0].Nettomonatseinkommen.HasValue)
				{
					varListe.Add(new BT_DruckVarWert("Netto2", (EhegatteBzwLebenspartner.Einkommen[0].Nettomonatseinkommen.Value.ToString("N2") + " EUR")));
					decSumSozAng += EhegatteBzwLebenspartner.Einkommen[0].Nettomonatseinkommen.Value;
				}
				else
				{
					varListe.Add(new BT_DruckVarWert("Netto2", ("")));
				}

				if (EhegatteBzwLebenspartner.Einkommen[0].KindergeldProMonat.HasValue)
				{
					decSumSozAng += EhegatteBzwLebenspartner.Einkommen[0].KindergeldProMonat.Value;
					decSumKG += EhegatteBzwLebenspartner.Einkommen[0].KindergeldProMonat.Value;

				}

				if (EhegatteBzwLebenspartner.Einkommen[0].SonstEinkommenMtl.HasValue)
				{
					decSumSozAng += EhegatteBzwLebenspartner.Einkommen[0].SonstEinkommenMtl.Value;
					decSumSonstEinnahmen += EhegatteBzwLebenspartner.Einkommen[0].SonstEinkommenMtl.Value;
				}
				
				// Self-employed persons get the label "Verfügbares Einkommen", everyone else
				// "Nettoeinkommen".
				if (EhegatteBzwLebenspartner.IstSelbststaendig())
				{
					varListe.Add(new BT_DruckVarWert("EinkommenTxtP", ("Verfügbares Einkommen")));
				}
				else
				{
					varListe.Add(new BT_DruckVarWert("EinkommenTxtP", ("Nettoeinkommen")));
				}
			}
			else
			{
				// This removes the partner's income row when there is no partner or the partner
				// has no income record.
				grund31.AddDeleteZeile(2,1);
			}

			if (KundeAlsPerson != null && KundeAlsPerson.Einkommen.Count > 0)
			{
				if (KundeAlsPerson.Einkommen[0].Nettomonatseinkommen.HasValue)
				{
					varListe.Add(new BT_DruckVarWert("Netto1", (KundeAlsPerson.Einkommen[0].Nettomonatseinkommen.Value.ToString("N2") + " EUR")));
					decSumSozAng += KundeAlsPerson.Einkommen[0].Nettomonatseinkommen.Value;
				}
				else
				{
					varListe.Add(new BT_DruckVarWert("Netto1", (""))); 
				}
				if (KundeAlsPerson.Einkommen[0].KindergeldProMonat.HasValue)
				{
					decSumSozAng += KundeAlsPerson.Einkommen[0].KindergeldProMonat.Value;
					decSumKG += KundeAlsPerson.Einkommen[0].KindergeldProMonat.Value;
				}
				if (KundeAlsPerson.Einkommen[0].SonstEinkommenMtl.HasValue)
				{
					decSumSozAng += KundeAlsPerson.Einkommen[0].SonstEinkommenMtl.Value;
					decSumSonstEinkommen += KundeAlsPerson.Einkommen[0].SonstEinkommenMtl.Value;
				}
				if (KundeAlsPerson.IstSelbststaendig())
				{
					varListe.Add(new BT_DruckVarWert("EinkommenTxtK", ("Verfügbares Einkommen")));
				}
				else
				{
					varListe.Add(new BT_DruckVarWert("EinkommenTxtK", ("Nettoeinkommen")));
				}

			}
			else
			{
				// The customer row 1 is removed under the same conditions for the customer.
				grund31.AddDeleteZeile(1,1);
			}
			grund1.AddGruppeelemente(grund31);


			// Kindergeld prints only when there are children. It is still part of Einnahmen when
			// there are none.
			varListe.Add((alleKinderKundePartner.Count > 0) ? new BT_DruckVarWert("KiGeld1", (decSumKG.ToString("N2") + " EUR")) : new BT_DruckVarWert("KiGeld1", ("")));

			varListe.Add(new BT_DruckVarWert("SonstEin1", (decSumSonstEinkommen.ToString("N2") + " EUR")));
			varListe.Add(new BT_DruckVarWert("SonstEin2", (decSumSonstEinnahmen.ToString("N2") + " EUR")));
			// Example: customer net 2500, Kindergeld 250 and other income 100, plus partner net
			// 1500, give Einnahmen 4350.00, KiGeld1 250.00, SonstEin1 100.00 and SonstEin2 0.00
			// EUR. N2 uses the current culture's separators.
			varListe.Add(new BT_DruckVarWert("Einnahmen", (decSumSozAng.ToString("N2") + " EUR")));

			// A counter becomes text only when it is positive, so an empty string stands for zero.
			// The block checks further down test exactly that.
			StringBuilder strSbAnlageFF = new StringBuilder();
			StringBuilder strSbAnlageFFVG2 = new StringBuilder();
			StringBuilder strSbAnlageFFWG = new StringBuilder();
			StringBuilder strSbAnlageFFKapital = new StringBuilder();
			if (kundeEinnahmenCount > 0)
			{
				strSbAnlageFF.Append(kundeEinnahmenCount);
			}
			if (ehepartnerEinnahmenCount > 0)
			{
				strSbAnlageFFVG2.Append(ehepartnerEinnahmenCount);
			}
			if (ausgabenCount > 0)
			{
				strSbAnlageFFWG.Append(ausgabenCount);

			}
			if (ausgabenVersorgungDirekteingabeCount > 0)
			{
				strSbAnlageFFKapital.Append(ausgabenVersorgungDirekteingabeCount);

			}

			// The income table receives the customer, partner and expense counters as eins, zwei
			// and drei. The direct-entry counter is added to the expense table later, as vier.
			varListe.Add(new BT_DruckVarWert("eins", (strSbAnlageFF.ToString())));
			varListe.Add(new BT_DruckVarWert("zwei", (strSbAnlageFFVG2.ToString())));
			varListe.Add(new BT_DruckVarWert("drei", (strSbAnlageFFWG.ToString())));

			grund1.VariablenListe = varListe;
			grund1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
			{
				Nummer1 = 1,
				Nummer2 = ++grundIndex,
				Inhalt = "Ihre monatliche Einnahmen-Ausgaben-Situation",
				EintragAnzeigen = true
			};
			m_inhaltsverzeichnis.Add(grund1.Inhaltsverzeichnis);
			m_variantenListe.Add(grund1);

			/********************/
			var grund2 = new BT_DruckInfoGruppen("Grund3.2")
			{
				VariantenNrInReport = 26
			};

			varListe = new List<BT_DruckVarWert>{
			};

			// grund32 collects the removals for the expense table. Each expense kind owns one row,
			// from 21 down to 2, and row 1 is kept for insurance contributions.
			BT_DruckInfoErweitert grund32 = new BT_DruckInfoErweitert("TabAusgaben" )
			{
				ZusatzInfo = BT_BausteinZusatzInfo.KundeAnzeigen
			};

			// Each expense kind adds the customer and partner amounts. A positive total prints its
			// row, and a total of zero or less removes the row while still being added to
			// sumAusgaben.
			decimal sumAusgaben = 0;
			// Example: 200 for the customer and 150 for the partner under SonstigerKredit print
			// KSonstKredit as 350.00 EUR and add 350 to sumAusgaben.
			decimal sum = analysePartnerDatenKunde.GetMonatlicheAusgabe(BT_ST_Ausgabe.SonstigerKredit) +
						  analysePartnerDatenEhepartner.GetMonatlicheAusgabe(BT_ST_Ausgabe.SonstigerKredit);
			sumAusgaben += sum;
			if (sum > 0)
			{
				varListe.Add(new BT_DruckVarWert("KSonstKredit", (sum.ToString("N2") + " EUR")));
			}
			else
			{
				grund32.AddDeleteZeile(21, 1);
			}

			sum = analysePartnerDatenKunde.GetMonatlicheAusgabe(BT_ST_Ausgabe.Konsumentenkredit) +
				  analysePartnerDatenEhepartner.GetMonatlicheAusgabe(BT_ST_Ausgabe.Konsumentenkredit);
			sumAusgaben += sum;
			if (sum > 0)
			{
				varListe.Add(new BT_DruckVarWert("KKredit", (sum.ToString("N2") + " EUR")));
			}
			else
			{
				grund32.AddDeleteZeile(20, 1);
			}

			sum = analysePartnerDatenKunde.GetMonatlicheAusgabe(BT_ST_Ausgabe.KfzLeasing) +
				  analysePartnerDatenEhepartner.GetMonatlicheAusgabe(BT_ST_Ausgabe.KfzLeasing);
			sumAusgaben += sum;
			if (sum > 0)
			{
				varListe.Add(new BT_DruckVarWert("KFZleasing", (sum.ToString("N2") + " EUR")));
			}
			else
			{
				grund32.AddDeleteZeile(19, 1);
			}

			sum = analysePartnerDatenKunde.GetMonatlicheAusgabe(BT_ST_Ausgabe.KfzFinanzierung) +
				  analysePartnerDatenEhepartner.GetMonatlicheAusgabe(BT_ST_Ausgabe.KfzFinanzierung);
			sumAusgaben += sum;
			if (sum > 0)
			{
				varListe.Add(new BT_DruckVarWert("KFZfinanzierung", (sum.ToString("N2") + " EUR")));
			}
			else
			{
				grund32.AddDeleteZeile(18, 1);
			}

			sum = analysePartnerDatenKunde.GetMonatlicheAusgabe(BT_ST_Ausgabe.Baufinanzierung) +
				  analysePartnerDatenEhepartner.GetMonatlicheAusgabe(BT_ST_Ausgabe.Baufinanzierung);
			sumAusgaben += sum;
			if (sum > 0)
			{
				varListe.Add(new BT_DruckVarWert("Baufinanzierung", (sum.ToString("N2") + " EUR")));
			}
			else
			{
				grund32.AddDeleteZeile(17, 1);
			}

			sum = analysePartnerDatenKunde.GetMonatlicheAusgabe(BT_ST_Ausgabe.Darlehensrate) +
				  analysePartnerDatenEhepartner.GetMonatlicheAusgabe(BT_ST_Ausgabe.Darlehensrate);
			sumAusgaben += sum;
			if (sum > 0)
			{
				varListe.Add(new BT_DruckVarWert("Darlehen", (sum.ToString("N2") + " EUR")));
			}
			else
			{
				grund32.AddDeleteZeile(16, 1);
			}

			sum = analysePartnerDatenKunde.GetMonatlicheAusgabe(BT_ST_Ausgabe.Urlaub) +
				  analysePartnerDatenEhepartner.GetMonatlicheAusgabe(BT_ST_Ausgabe.Urlaub);
			sumAusgaben += sum;
			if (sum > 0)
			{
				varListe.Add(new BT_DruckVarWert("Urlaub", (sum.ToString("N2") + " EUR")));
			}
			else
			{
				grund32.AddDeleteZeile(15, 1);
			}

			sum = analysePartnerDatenKunde.GetMonatlicheAusgabe(BT_ST_Ausgabe.Mobilitaet) +
				  analysePartnerDatenEhepartner.GetMonatlicheAusgabe(BT_ST_Ausgabe.Mobilitaet);
			sumAusgaben += sum;
			if (sum > 0)
			{
				varListe.Add(new BT_DruckVarWert("Mobilitaet", (sum.ToString("N2") + " EUR")));
			}
			else
			{
				grund32.AddDeleteZeile(14, 1);
			}

			sum = analysePartnerDatenKunde.GetMonatlicheAusgabe(BT_ST_Ausgabe.Freizeit) +
				  analysePartnerDatenEhepartner.GetMonatlicheAusgabe(BT_ST_Ausgabe.Freizeit);
			sumAusgaben += sum;
			if (sum > 0)
			{
				varListe.Add(new BT_DruckVarWert("Freizeit", (sum.ToString("N2") + " EUR")));
			}
			else
			{
				grund32.AddDeleteZeile(13, 1);
			}

			sum = analysePartnerDatenKunde.GetMonatlicheAusgabe(BT_ST_Ausgabe.Rundfunkgebuehr) +
				  analysePartnerDatenEhepartner.GetMonatlicheAusgabe(BT_ST_Ausgabe.Rundfunkgebuehr);
			sumAusgaben += sum;
			if (sum > 0)
			{
				varListe.Add(new BT_DruckVarWert("GEZ", (sum.ToString("N2") + " EUR")));
			}
			else
			{
				grund32.AddDeleteZeile(12, 1);
			}

			sum = analysePartnerDatenKunde.GetMonatlicheAusgabe(BT_ST_Ausgabe.TelefonInternetHandy) +
				  analysePartnerDatenEhepartner.GetMonatlicheAusgabe(BT_ST_Ausgabe.TelefonInternetHandy);
			sumAusgaben += sum;
			if (sum > 0)
			{
				varListe.Add(new BT_DruckVarWert("Telefon", (sum.ToString("N2") + " EUR")));
			}
			else
			{
				grund32.AddDeleteZeile(11, 1);
			}

			sum = analysePartnerDatenKunde.GetMonatlicheAusgabe(BT_ST_Ausgabe.Grundsteuer) +
				  analysePartnerDatenEhepartner.GetMonatlicheAusgabe(BT_ST_Ausgabe.Grundsteuer);
			sumAusgaben += sum;
			if (sum > 0)
			{
				varListe.Add(new BT_DruckVarWert("Grundsteuer", (sum.ToString("N2") + " EUR")));
			}
			else
			{
				grund32.AddDeleteZeile(10, 1);
			}

			sum = analysePartnerDatenKunde.GetMonatlicheAusgabe(BT_ST_Ausgabe.Abfallgebuehr) +
				  analysePartnerDatenEhepartner.GetMonatlicheAusgabe(BT_ST_Ausgabe.Abfallgebuehr);
			sumAusgaben += sum;
			if (sum > 0)
			{
				varListe.Add(new BT_DruckVarWert("Abfall", (sum.ToString("N2") + " EUR")));
			}
			else
			{
				grund32.AddDeleteZeile(9, 1);
			}

			sum = analysePartnerDatenKunde.GetMonatlicheAusgabe(BT_ST_Ausgabe.Heizkosten) +
				  analysePartnerDatenEhepartner.GetMonatlicheAusgabe(BT_ST_Ausgabe.Heizkosten);
			sumAusgaben += sum;
			if (sum > 0)
			{
				varListe.Add(new BT_DruckVarWert("Heizung", (sum.ToString("N2") + " EUR")));
			}
			else
			{
				grund32.AddDeleteZeile(8, 1);
			}

			sum = analysePartnerDatenKunde.GetMonatlicheAusgabe(BT_ST_Ausgabe.Wasser) +
				  analysePartnerDatenEhepartner.GetMonatlicheAusgabe(BT_ST_Ausgabe.Wasser);
			sumAusgaben += sum;
			if (sum > 0)
			{
				varListe.Add(new BT_DruckVarWert("Wasser", (sum.ToString("N2") + " EUR")));
			}
			else
			{
				grund32.AddDeleteZeile(7, 1);
			}

			sum = analysePartnerDatenKunde.GetMonatlicheAusgabe(BT_ST_Ausgabe.Strom) +
				  analysePartnerDatenEhepartner.GetMonatlicheAusgabe(BT_ST_Ausgabe.Strom);
			sumAusgaben += sum;
			if (sum > 0)
			{
				varListe.Add(new BT_DruckVarWert("Strom", (sum.ToString("N2") + " EUR")));
			}
			else
			{
				grund32.AddDeleteZeile(6, 1);
			}

			sum = analysePartnerDatenKunde.GetMonatlicheAusgabe(BT_ST_Ausgabe.Hausgeld) +
				  analysePartnerDatenEhepartner.GetMonatlicheAusgabe(BT_ST_Ausgabe.Hausgeld);
			sumAusgaben += sum;
			if (sum > 0)
			{
				varListe.Add(new BT_DruckVarWert("Hausgeld", (sum.ToString("N2") + " EUR")));
			}
			else
			{
				grund32.AddDeleteZeile(5, 1);
			}

			sum = analysePartnerDatenKunde.GetMonatlicheAusgabe(BT_ST_Ausgabe.Sonstiges) +
				  analysePartnerDatenEhepartner.GetMonatlicheAusgabe(BT_ST_Ausgabe.Sonstiges);
			sumAusgaben += sum;
			if (sum > 0)
			{
				varListe.Add(new BT_DruckVarWert("SonstigeAusgaben", (sum.ToString("N2") + " EUR")));
			}
			else
			{
				grund32.AddDeleteZeile(4, 1);
			}

			sum = analysePartnerDatenKunde.GetMonatlicheAusgabe(BT_ST_Ausgabe.Lebenserhaltung) +
				  analysePartnerDatenEhepartner.GetMonatlicheAusgabe(BT_ST_Ausgabe.Lebenserhaltung);
			sumAusgaben += sum;
			if (sum > 0)
			{
				varListe.Add(new BT_DruckVarWert("LUnterhalt", (sum.ToString("N2") + " EUR")));
			}
			else
			{
				grund32.AddDeleteZeile(3, 1);
			}

			sum = analysePartnerDatenKunde.GetMonatlicheAusgabe(BT_ST_Ausgabe.MieteNebenkosten) +
				  analysePartnerDatenEhepartner.GetMonatlicheAusgabe(BT_ST_Ausgabe.MieteNebenkosten);
			sumAusgaben += sum;
			if (sum > 0)
			{
				varListe.Add(new BT_DruckVarWert("Miete", (sum.ToString("N2") + " EUR")));
			}
			else
			{
				grund32.AddDeleteZeile(2, 1);
			}

			// Insurance contributions are summed for the customer, the partner and each child
			// below.
			decimal decSumVersBeitraeagePers =
				BT_DMErweiterungenAnalysePartnerDaten.SummeMonatlicheVersicherungsbeitraege(KundeAlsPerson) +
				BT_DMErweiterungenAnalysePartnerDaten.SummeMonatlicheVersicherungsbeitraege(EhegatteBzwLebenspartner);

			// OfType skips entries that are not BT_Person, so no cast can fail here.
			foreach (BT_Person kind in alleKinderKundePartner.OfType<BT_Person>())
			{
				decSumVersBeitraeagePers += BT_DMErweiterungenAnalysePartnerDaten.SummeMonatlicheVersicherungsbeitraege(kind);
			}


			// VBeitrag prints only for a positive total. Otherwise row 1 is removed.
			if (decSumVersBeitraeagePers > 0)
			{
				varListe.Add(new BT_DruckVarWert("VBeitrag", (decSumVersBeitraeagePers.ToString("N2") + " EUR")));
			}
			else
			{
				grund32.AddDeleteZeile(1, 1);
			}

			// The printed Ausgaben total is the sum of the expense kinds plus the insurance
			// contributions.
			decimal sumA = sumAusgaben + decSumVersBeitraeagePers;

			varListe.Add(new BT_DruckVarWert("Ausgaben", sumA.ToString("N2") + " EUR"));
			// Verfuegbar is not derived from sumA. It subtracts SummeMonatlicheAusgaben of the
			// customer and the partner from decSumSozAng, and the children are not passed to that
			// helper. Income 4350 with helper totals 1200 and 800 gives 2350.00 EUR.
			varListe.Add(new BT_DruckVarWert("Verfuegbar",
				(decSumSozAng - BT_DMErweiterungenAnalysePartnerDaten.SummeMonatlicheAusgaben(KundeAlsPerson) - BT_DMErweiterungenAnalysePartnerDaten.SummeMonatlicheAusgaben(EhegatteBzwLebenspartner)).ToString("N2") + " EUR"));

			grund2.AddGruppeelemente(grund32);
			// vier carries the direct-entry counter. It is empty when that counter is zero.
			varListe.Add(new BT_DruckVarWert("vier", (strSbAnlageFFKapital.ToString())));

			grund2.VariablenListe = varListe;
			// The expense table continues the income section, so its TOC entry is hidden and
			// grundIndex is not incremented.
			grund2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
			{
				EintragAnzeigen = false
			};
			m_inhaltsverzeichnis.Add(grund2.Inhaltsverzeichnis);
			m_variantenListe.Add(grund2);


			// The social-insurance sentence puts SozVersText in brackets when that text is
			// non-empty. The result reads "Beiträge zur Sozialversicherung (…) wurden dabei
			// berücksichtigt …".
			StringBuilder sbTextSoz = new StringBuilder();
			sbTextSoz.Append("Beiträge zur Sozialversicherung");
			if (!string.IsNullOrEmpty(SozVersText(KundeAlsPerson)))
			{
				sbTextSoz.Append(" (");
				sbTextSoz.Append(SozVersText(KundeAlsPerson));
				sbTextSoz.Append(")");
			}
			// Without SozVersText, the sentence goes straight from "Sozialversicherung" to "
			// wurden dabei".
			sbTextSoz.Append(" wurden dabei berücksichtigt und deswegen nicht mehr bei den Ausgaben aufgeführt.");

			StringBuilder sbTextSozPartner = new StringBuilder();
			sbTextSozPartner.Append("Beiträge zur Sozialversicherung");
			if (!string.IsNullOrEmpty(SozVersText(EhegatteBzwLebenspartner)))
			{
				sbTextSozPartner.Append(" (");
				sbTextSozPartner.Append(SozVersText(EhegatteBzwLebenspartner));
				sbTextSozPartner.Append(")");
			}
			sbTextSozPartner.Append(" wurden dabei berücksichtigt und deswegen nicht mehr bei den Ausgaben aufgeführt.");


			// For civil servants the builder is replaced with an empty one, so TextSoz prints
			// empty. The partner's sentence is handled the same way below.
			if (KundeAlsPerson != null && KundeAlsPerson.IstBeamter())
			{
				sbTextSoz = new StringBuilder();
			}
			if (EhegatteBzwLebenspartner != null && EhegatteBzwLebenspartner.IstBeamter())
			{
				sbTextSozPartner = new StringBuilder();
			}

			// Grund3a appears for a positive customer counter and carries the customer's sentence
			// together with that counter as eins.
			if (!string.IsNullOrEmpty(strSbAnlageFF.ToString()))
			{
				druckInfo = new BT_DruckInfo("Grund3a")
				{
					VariantenNrInReport = 27,
					Abstand = BT_BausteinAbstand.EineZeile,
				};
				varListe = new List<BT_DruckVarWert>(){
							new BT_DruckVarWert("TextSoz",(sbTextSoz.ToString())),
							new BT_DruckVarWert("eins", (strSbAnlageFF.ToString()))
				};
				druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
				{
					EintragAnzeigen = false
				};
				m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
				// The variables are set after the hidden TOC entry is added. Only the order within
				// this block changes, and both lists stay paired.
				druckInfo.VariablenListe = varListe;
				m_variantenListe.Add(druckInfo);
			}

			if (!string.IsNullOrEmpty(strSbAnlageFFVG2.ToString()))
			{
				druckInfo = new BT_DruckInfo("Grund3b")
				{
					VariantenNrInReport = 28,
					Abstand = (strSbAnlageFFVG2.ToString().Contains("1")) ? BT_BausteinAbstand.EineZeile : BT_BausteinAbstand.FuenfZeilen
				};
				// This block puts the partner counter under eins, together with the partner's
				// sentence.
				varListe = new List<BT_DruckVarWert>{
						new BT_DruckVarWert("TextSoz",(sbTextSozPartner.ToString())),
						new BT_DruckVarWert("eins", (strSbAnlageFFVG2.ToString()))
				};
				druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
				{
					EintragAnzeigen = false
				};
				m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
				druckInfo.VariablenListe = varListe;
				m_variantenListe.Add(druckInfo);
			}

			if (!string.IsNullOrEmpty(strSbAnlageFFWG.ToString()))
			{
				druckInfo = new BT_DruckInfo("Grund3c")
				{
					VariantenNrInReport = 29,
					Abstand = (strSbAnlageFFWG.ToString().Contains("1")) ? BT_BausteinAbstand.EineZeile : BT_BausteinAbstand.FuenfZeilen
				};
				// Grund3c receives the expense counter under zwei, with no sentence.
				varListe = new List<BT_DruckVarWert>{
				new BT_DruckVarWert("zwei", (strSbAnlageFFWG.ToString()))
				};
				druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
				{
					EintragAnzeigen = false
				};
				m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
				druckInfo.VariablenListe = varListe;
				m_variantenListe.Add(druckInfo);
			}

			if (!string.IsNullOrEmpty(strSbAnlageFFKapital.ToString()))
			{
				druckInfo = new BT_DruckInfo("Grund3d")
				{
					VariantenNrInReport = 30,
					Abstand = (strSbAnlageFFKapital.ToString().Contains("1")) ? BT_BausteinAbstand.EineZeile : BT_BausteinAbstand.FuenfZeilen
				};
				// Grund3d receives the direct-entry counter under drei.
				varListe = new List<BT_DruckVarWert>{
				new BT_DruckVarWert("drei", (strSbAnlageFFKapital.ToString()))
				};
				// TextPKV always gets a value. The sentence appears only when HatPkvOhneBeitrag is
				// true for the customer.
				if (KundeAlsPerson != null && KundeAlsPerson.HatPkvOhneBeitrag())
				{
					varListe.Add(new BT_DruckVarWert("TextPKV", "Beiträge zur privaten Kranken- und Pflegeversicherung sind nicht berücksichtigt."));
				}
				else
				{
					varListe.Add( new BT_DruckVarWert("TextPKV", ""));
				}
					druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
				{
					EintragAnzeigen = false
				};
				m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
				druckInfo.VariablenListe = varListe;
				m_variantenListe.Add(druckInfo);
			}

			// The living-situation section appears only when GetTeilanalyseErfassung returns true
			// for HabUndGut. Only then does grundIndex advance for it.
			if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.HabUndGut) == true)
			{
				grund1 = new BT_DruckInfoGruppen("Grund4")
				{
					VariantenNrInReport = 31,
					Abstand = BT_BausteinAbstand.EineZeile
				};

				// Nummer again previews grundIndex + 1, which matches the pre-increment in this
				// section's TOC entry.
				varListe = new List<BT_DruckVarWert>() {
					new BT_DruckVarWert("Nummer", ((1).ToString() + "." + ((grundIndex + 1).ToString())))};

				BT_DruckInfoErweitert druckInfoErweitertTabelle = new BT_DruckInfoErweitert("Tabelle" )
				{
					ZusatzInfo = BT_BausteinZusatzInfo.KundeAnzeigen
				};

				// When there is no dwelling, each table placeholder gets an empty value and no
				// rows are removed.
				BT_Immobilie immo = Analyse.GetWohnsituation();

				if (immo != null)
				{
					// Each set value fills its placeholder, and a null value removes its single
					// table row. Rows 7 down to 2 cover the build sum, year, new build, tank size,
					// oil tank and area.
					if (immo.Bausumme != null)
					{
						varListe.Add(new BT_DruckVarWert("Bausumme", ((immo.Bausumme ?? 0).ToString("N2") + " EUR")));
					}
					else
					{
						druckInfoErweitertTabelle.AddDeleteZeile(07, 01);
					}

					if (immo.Baujahr != null)
					{
						varListe.Add(new BT_DruckVarWert("ImJahr", ((immo.Baujahr ?? 0).ToString())));
					}
					else
					{
						druckInfoErweitertTabelle.AddDeleteZeile(06, 01);
					}

					// NeubauGeplant reads "ja" for any Baujahr above 0. A year of 0 still prints
					// ImJahr as "0" but removes row 5.
					if (immo.Baujahr != null && immo.Baujahr.Value > 0)
					{
						varListe.Add(new BT_DruckVarWert("NeubauGeplant", ("ja")));
					}
					else
					{
						druckInfoErweitertTabelle.AddDeleteZeile(05, 01);
					}

					if (immo.FassungsvermoegenOeltank != null)
					{
						varListe.Add(new BT_DruckVarWert("Liter", ((immo.FassungsvermoegenOeltank ?? 0).ToString())));
					}
					else
					{
						druckInfoErweitertTabelle.AddDeleteZeile(04, 01);
					}

					// Row 3 stays only when OeltankVorhanden is true. The tank size row 4 depends
					// only on FassungsvermoegenOeltank being set.
					if (immo.OeltankVorhanden != null && immo.OeltankVorhanden.Value)
					{
						varListe.Add(new BT_DruckVarWert("Oeltank", ("vorhanden")));
					}
					else
					{
						druckInfoErweitertTabelle.AddDeleteZeile(03, 01);
					}

					if (immo.Wohnflaeche != null)
					{
						// The area uses default number formatting followed by " m²", for example
						// "120 m²".
						varListe.Add(new BT_DruckVarWert("Flaeche", (immo.Wohnflaeche.Value + " m²")));
					}
					else
					{
						druckInfoErweitertTabelle.AddDeleteZeile(02, 01);
					}

					// Only four ownership values have a text. Any other value, like a null, prints
					// Wohnung as empty, and no row is removed for it.
					if (immo.Eigentum != null)
					{
						switch (immo.Eigentum)
						{
							case BT_ST_Gebaeudeeigentum.Miete_04:
								{
									varListe.Add(new BT_DruckVarWert("Wohnung", ("Miete")));
									break;
								}
							case BT_ST_Gebaeudeeigentum.Niessbrauch_05:
								{
									varListe.Add(new BT_DruckVarWert("Wohnung", ("mietfrei")));
									break;
								}
							case BT_ST_Gebaeudeeigentum.Eigentumsgemeinschaft_03:
								{
									varListe.Add(new BT_DruckVarWert("Wohnung", ("Eigentumsgemeinschaft")));
									break;
								}
							case BT_ST_Gebaeudeeigentum.AlleinEigentum_01:
								{
									varListe.Add(new BT_DruckVarWert("Wohnung", ("Eigentum")));
									break;
								}
							default:
								{
									varListe.Add(new BT_DruckVarWert("Wohnung", ("")));
									break;
								}
						}
					}
					else
					{
						varListe.Add(new BT_DruckVarWert("Wohnung", ("")));
					}
					// The property type works the same way: six types have a text, and everything
					// else prints empty.
					if (immo.Immobilientyp != null)
					{
						switch (immo.Immobilientyp)
						{
							case BT_ST_Immobilientyp.GewerblichesObjekt:
								{
									varListe.Add(new BT_DruckVarWert("Typ", ("gewerbliches Objekt")));
									break;
								}
							case BT_ST_Immobilientyp.Einfamilienhaus:
								{
									varListe.Add(new BT_DruckVarWert("Typ", ("Einfamilienhaus")));
									break;
								}
							case BT_ST_Immobilientyp.Grundstueck:
								{
									varListe.Add(new BT_DruckVarWert("Typ", ("Grundstück")));
									break;
								}
							case BT_ST_Immobilientyp.Mehrfamilienhaus:
								{
									varListe.Add(new BT_DruckVarWert("Typ", ("Mehrfamilienhaus")));
									break;
								}
							case BT_ST_Immobilientyp.Wohnung:
								{
									varListe.Add(new BT_DruckVarWert("Typ", ("Wohnung")));
									break;
								}
							case BT_ST_Immobilientyp.Zweifamilienhaus:
								{
									varListe.Add(new BT_DruckVarWert("Typ", ("Zweifamilienhaus")));
									break;
								}
							default:
								{
									varListe.Add(new BT_DruckVarWert("Typ", ("")));
									break;
								}
						}
					}
					else
					{
						varListe.Add(new BT_DruckVarWert("Typ", ("")));
					}

				}
				else
				{
					varListe.Add(new BT_DruckVarWert("Wohnung", ("")));
					varListe.Add(new BT_DruckVarWert("Typ", ("")));
					varListe.Add(new BT_DruckVarWert("Flaeche", ("")));
					varListe.Add(new BT_DruckVarWert("Oeltank", ("")));
					varListe.Add(new BT_DruckVarWert("Liter", ("")));
					varListe.Add(new BT_DruckVarWert("NeubauGeplant", ("")));
					varListe.Add(new BT_DruckVarWert("ImJahr", ("")));
					varListe.Add(new BT_DruckVarWert("Bausumme", ("")));
				}

				grund1.AddGruppeelemente(druckInfoErweitertTabelle);
				grund1.VariablenListe = varListe;
				// The section gets the next sub-number, for example 1.4 with children.
				grund1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
				{
					Nummer1 = 1,
					Nummer2 = ++grundIndex,
					Inhalt = "Ihre Wohnsituation",
					EintragAnzeigen = true
				};
				m_inhaltsverzeichnis.Add(grund1.Inhaltsverzeichnis);
				m_variantenListe.Add(grund1);

			}

			//****************************************************
			//Teilanalyse: Eigentum / Freizeit
			//****************************************************
			grund1 = new BT_DruckInfoGruppen("Grund5")
			{
				VariantenNrInReport = 32,
				Abstand = BT_BausteinAbstand.EineZeile
			};

			varListe = new List<BT_DruckVarWert>{
				};

			// The analysis data are read through Daten.GetAnalyseDaten. When they are null, or
			// Eigentum is null, the four lists below stay empty.
			BT_AnalyseDaten analyse = Daten.GetAnalyseDaten();

			StringBuilder sbIm = new StringBuilder();
			StringBuilder sbAuto = new StringBuilder();
			StringBuilder sbTier = new StringBuilder();
			StringBuilder sbBoot = new StringBuilder();

			if (analyse != null && analyse.Eigentum != null)
			{
				// Rented properties are listed only when the Eigentum list has entries and Daten
				// is a BT_Analyse. Otherwise sbIm stays empty.
				if (analyse.Eigentum.VermieteteImmobilie.Any())
				{
					var analyseObjekt = (Daten as BT_Analyse);
					List<BT_Immobilie> alleVermieteten = (analyseObjekt != null ? analyseObjekt.GetVermieteteImmobilien() : null);
					if (alleVermieteten != null)
					{
						// OfType drops null entries, and properties whose GetEigentumTypText is
						// blank are skipped, so no ", " appears for them.
						foreach (BT_Immobilie i in alleVermieteten.OfType<BT_Immobilie>().Where(i => string.IsNullOrWhiteSpace(i.GetEigentumTypText()) == false))
						{
							if (sbIm.Length > 0)
							{
								sbIm.Append(", ");
							}
							sbIm.Append(i.GetEigentumTypText());
						}
					}
				}

				// Vehicles, animals and boats each get their own comma-joined list. Car and
				// motorbike give "Auto, Motorrad".
				if (analyse.Eigentum.KfzVorhanden != null && analyse.Eigentum.KfzVorhanden.Value)
				{
						sbAuto.Append("Auto");
				}
				if (analyse.Eigentum.OldtimerVorhanden != null && analyse.Eigentum.OldtimerVorhanden.Value)
				{
					if (sbAuto.Length > 0)
					{
						sbAuto.Append(", ");
					}
					sbAuto.Append("Oldtimer");
				}
				if (analyse.Eigentum.MotorradVorhanden != null && analyse.Eigentum.MotorradVorhanden.Value)
				{
					if (sbAuto.Length > 0)
					{
						sbAuto.Append(", ");
					}
					sbAuto.Append("Motorrad");
				}
				if (analyse.Eigentum.MopedVorhanden != null && analyse.Eigentum.MopedVorhanden.Value)
				{
					if (sbAuto.Length > 0)
					{
						sbAuto.Append(", ");
					}
					sbAuto.Append("Moped");
				}
				if (analyse.Eigentum.PferdeVorhanden != null && analyse.Eigentum.PferdeVorhanden.Value)
				{
					sbTier.Append("Pferd");
				}
				if (analyse.Eigentum.HundeVorhanden != null && analyse.Eigentum.HundeVorhanden.Value)
				{
					if (sbTier.Length > 0)
					{
						sbTier.Append(", ");
					}
					sbTier.Append("Hund");
				}
				if (analyse.Eigentum.SegelbooteVorhanden != null && analyse.Eigentum.SegelbooteVorhanden.Value)
				{
						sbBoot.Append("Segelboot");
				}
				if (analyse.Eigentum.MotorbooteVorhanden != null && analyse.Eigentum.MotorbooteVorhanden.Value)
				{
					if (sbBoot.Length > 0)
					{
						sbBoot.Append(", ");
					}
					sbBoot.Append("Motorboot");
				}
			}

			// Nummer uses grundIndex + 1 before it is known whether this section is emitted. The
			// matching increment happens only in the final check.
			varListe.Add(new BT_DruckVarWert("Nummer", ((1).ToString() + "." + ((grundIndex + 1).ToString()))));
			varListe.Add(new BT_DruckVarWert("Immobilie", (sbIm.ToString())));
			varListe.Add(new BT_DruckVarWert("Fahrzeug", (sbAuto.ToString())));
			varListe.Add(new BT_DruckVarWert("Tier", (sbTier.ToString())));
			varListe.Add(new BT_DruckVarWert("Boot", (sbBoot.ToString())));

			StringBuilder sbJagd = new StringBuilder();
			// hbKunde stays null when there are no analysis data or no leisure data.
			string hbKunde = null;

			if (analyse != null && analyse.Freizeit != null)
			{
				if (analyse.Freizeit.Jagd != null && analyse.Freizeit.Jagd.Value)
				{
						sbJagd.Append("ja");
				}

				// hbKunde holds the text GetHobbyText returns with _istHobbyDesPartners true, and
				// it is printed as HobbyPartner. hobbyKunde below uses false and is printed as
				// HobbyKunde.
				hbKunde = analyse.GetHobbyText(_istHobbyDesPartners: true);
			}

			varListe.Add(new BT_DruckVarWert("Jagd", sbJagd.ToString()));
			// Falls back to an empty string when there are no analysis data or the call returns
			// null.
			string hobbyKunde = analyse != null ? analyse.GetHobbyText(_istHobbyDesPartners: false) ?? string.Empty : string.Empty;

			// Without customer data the Kunde placeholder reads the literal "Kunde". The partner
			// name falls back to "Partner" the same way.
			varListe.Add(new BT_DruckVarWert("Kunde", (KundeAlsPerson != null) ? KundeAlsPerson.NamensString(false) : "Kunde"));
			varListe.Add(new BT_DruckVarWert("HobbyKunde", (hobbyKunde)));
			// Whitespace-only partner hobby text counts as absent.
			if (!string.IsNullOrWhiteSpace(hbKunde))
			{
				varListe.Add(new BT_DruckVarWert("Partner", (EhegatteBzwLebenspartner != null ? EhegatteBzwLebenspartner.NamensString(false) : "Partner")));
				varListe.Add(new BT_DruckVarWert("HobbyPartner", (hbKunde)));
			}
			else 
			{
				// When there is no partner hobby text, a TabUnten element calling
				// AddDeleteZeile(11, 02) is attached. When there is text, no such element is
				// added.
				druckInfoErweitert = new BT_DruckInfoErweitert("TabUnten")
				{
					ZusatzInfo = BT_BausteinZusatzInfo.KundeAnzeigen
				};
				druckInfoErweitert.AddDeleteZeile(11, 02);
				grund1.AddGruppeelemente(druckInfoErweitert);
			}

			// The section, with its TOC entry and sub-number, is emitted only when at least one
			// list or hobby text is non-blank. Otherwise grund1 and its variables are discarded
			// and grundIndex stays unchanged.
			if (!string.IsNullOrWhiteSpace(sbIm.ToString()) || !string.IsNullOrWhiteSpace(sbAuto.ToString()) || !string.IsNullOrWhiteSpace(sbTier.ToString()) ||
				!string.IsNullOrWhiteSpace(sbBoot.ToString()) || !string.IsNullOrWhiteSpace(sbJagd.ToString()) || !string.IsNullOrWhiteSpace(hobbyKunde) ||
				!string.IsNullOrWhiteSpace(hbKunde))
			{
				// Only here are the variables attached, because the section may be dropped by the
				// check above.
				grund1.VariablenListe = varListe;
				grund1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
				{
					Nummer1 = 1,
					Nummer2 = ++grundIndex,
					Inhalt = "Wohnen / Eigentum / Freizeit",
					EintragAnzeigen = true
				};
				m_inhaltsverzeichnis.Add(grund1.Inhaltsverzeichnis);
				m_variantenListe.Add(grund1);

			}
		}
	}
}
