/*
 * Builds the field tree for the consultation tab and returns it, with one employer form and one
 * employee form under a root node named "Beratung". Fields come from the employer pool (POOL), the
 * employee pool (POOL_AN), the calculator factory (BAV/BAV_F) or the generic factory F. Each field
 * is attached with AddTo together with a value getter, usually GetWertBeratungsbogen. The employer
 * form is built only when the submitted-protocol field does not read "vorhanden". Several groups
 * add their follow-up fields only when a current value is set, so a field's value has to be read
 * after StandardwertSetzen has run for it.
 */
namespace SYRIVO.Net.BL.BavOF.Rechner
{
	using System;
	using System.Collections.Generic;
	using SYRIVO.Net.BL.Basis;
	using SYRIVO.Net.BL.BasisOF;
	using SYRIVO.Net.DM.Zendelio.Tarifierung;
	using SYRIVO.Net.DM.Schnittstelle;
	using SYRIVO.Net.BL.BAV;
	using SYRIVO.Net.BL.LebenBasis;
	using SYRIVO.Net.BL.BavBasis;

	using BAV = BT_WertkontoRechner.BT_WertkontoEfiFabrik;
	using POOL = BT_WertkontoRechner.BT_BeratungsbogenArbeitgeberEfiPool;
	using POOL_AN = BT_WertkontoRechner.BT_BeratungsbogenArbeitnehmerEfiPool;
	using F = SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldFabrik;
	using BAV_F = BT_WertkontoRechner.BT_WertkontoEfiFabrik;

	/// <summary>
	/// Wertkonto-Rechner
	/// </summary>
	public partial class BT_WertkontoRechner : BT_BavOF
	{
		/// <summary>
		/// Knoten Beratungbogen Arbeitgeber
		/// </summary>
		public BT_ErfassungsfeldInfo GetTabBeratung()
		{
			// Root node for the tab. Child nodes appear in the order they are added here: the
			// protocol field group, then the employer form if it is built, then the employee form.
			var G_BAV = new BT_ErfassungsfeldInfo("Beratung");
			{
				// The protocol group is added on every call, because its value decides whether the
				// employer form below is built at all.
				var F_beratungsbogen = new BT_ErfassungsfeldInfo("beratungsbogen", "Beratungsbogen");
				POOL.EfiBeratungsprotokollEingereicht.AddTo(F_beratungsbogen, GetWertBeratungsbogen);
				// StandardwertSetzen runs before Wert is read on the next lines, so the branch
				// tests the value as it stands after that call.
				StandardwertSetzen(POOL.EfiBeratungsprotokollEingereicht);
				G_BAV.KindInfos.Add(F_beratungsbogen);
				// Any value other than the exact string "vorhanden", including an empty one,
				// builds the full employer form. With "vorhanden" the tab holds only the protocol
				// group and the employee form.
				if (POOL.EfiBeratungsprotokollEingereicht.Wert != "vorhanden")
				{
					// Container for every employer sub-group. It is added to the root only at the
					// end of this branch, after all its groups have been filled.
					var F_beratungsbogenAG = new BT_ErfassungsfeldInfo("beratungsbogenAG", "Beratungsbogen für das Arbeitgebergespräch");
					{
						var F_gespraechsteilnehmer = new BT_ErfassungsfeldInfo("gespraechsteilnehmer", "Gesprächsteilnehmer");
						POOL.EfiNameGespraechsteilnehmer.AddTo(F_gespraechsteilnehmer, GetWertBeratungsbogen);
						POOL.EfiVorname.AddTo(F_gespraechsteilnehmer, GetWertBeratungsbogen);
						POOL.EfiFunktion.AddTo(F_gespraechsteilnehmer, GetWertBeratungsbogen);
						POOL.EfiGespaechsteilnehmer1.AddTo(F_gespraechsteilnehmer, GetWertBeratungsbogen);
						POOL.EfiGespaechsteilnehmer2.AddTo(F_gespraechsteilnehmer, GetWertBeratungsbogen);
						F_beratungsbogenAG.KindInfos.Add(F_gespraechsteilnehmer);
					}

					{
						// Customer expertise group. Its follow-up fields cascade from the
						// detailed-consultation answer.
						var G_SachkundeKunden = new BT_ErfassungsfeldInfo("sachkundeKunden", "Sachkunde (Vorkenntnisse) des Kunden");
						POOL.EfiDetailierteBeratung.AddTo(G_SachkundeKunden, GetWertBeratungsbogen);
						// Same order as for the protocol field: set the default first, then branch
						// on the value.
						StandardwertSetzen(POOL.EfiDetailierteBeratung);
						// Only an explicit false adds the general-principles and options fields.
						// Any other value leaves them out.
						if (POOL.EfiDetailierteBeratung.Wert == false)
						{
							POOL.EfiAllgemeineGrundsaetze.AddTo(G_SachkundeKunden, GetWertBeratungsbogen);
							POOL.EfiMoeglichkeiten.AddTo(G_SachkundeKunden, GetWertBeratungsbogen);
							// Name and consultation date appear only when the options answer is
							// exactly true.
							if (POOL.EfiMoeglichkeiten.Wert == true)
							{
								POOL.EfiNameKunde.AddTo(G_SachkundeKunden, GetWertBeratungsbogen);
								POOL.EfiBeratungsdatum.AddTo(G_SachkundeKunden, GetWertBeratungsbogen);
								// Caps the date at today's date each time the tree is built, so a
								// consultation date in the future is rejected. The cap moves
								// forward day by day with the clock.
								POOL.EfiBeratungsdatum.Max = DateTime.Now.Date;
							}
						}
						// Added whether or not the cascade above ran, so this field is always in
						// the group.
						POOL.EfiEinbezInformationen.AddTo(G_SachkundeKunden, GetWertBeratungsbogen);
						F_beratungsbogenAG.KindInfos.Add(G_SachkundeKunden);
					}

					{
						// Company data group. Headings are mixed in between the fields to split it
						// into employee, VWL, fluctuation, bonus and existing BAV sections.
						var F_unternehmen = new BT_ErfassungsfeldInfo("unternehmen", "Unternehmen");

						// The telephone field comes from a factory method that receives the
						// getter, not from a pool member with the getter passed to AddTo. The
						// result is the same: the field is bound to GetWertBeratungsbogen.
						BT_BeratungsbogenArbeitgeberEfiFabrik.EfiTelefon(GetWertBeratungsbogen).AddTo(F_unternehmen);
						POOL.EfiEmail.AddTo(F_unternehmen, GetWertBeratungsbogen);
						POOL.EfiBranche.AddTo(F_unternehmen, GetWertBeratungsbogen);
						POOL.EfiGruendungsdatum.AddTo(F_unternehmen, GetWertBeratungsbogen);
						POOL.EfiAnsprechpartner.AddTo(F_unternehmen, GetWertBeratungsbogen);
						POOL.EfiFunktionAnsprechpartner.AddTo(F_unternehmen, GetWertBeratungsbogen);
						POOL.EfiBetriebsrat.AddTo(F_unternehmen, GetWertBeratungsbogen);
						POOL.EfiBestehendeTarifbindung.AddTo(F_unternehmen, GetWertBeratungsbogen);
						POOL.EfiMindestlohn.AddTo(F_unternehmen, GetWertBeratungsbogen);

						// Headings are added without a getter because they carry no value of their
						// own.
						POOL.EfiUeberschriftAngabenZuDenBeschaeftigten.AddTo(F_unternehmen);
						POOL.EfiAnzahlHaupterwerb.AddTo(F_unternehmen, GetWertBeratungsbogen);
						POOL.EfiAnzahlGehaltUeberBBGGRV.AddTo(F_unternehmen, GetWertBeratungsbogen);
						POOL.EfiAnzahlFamilienangehoerige.AddTo(F_unternehmen, GetWertBeratungsbogen);
						POOL.EfiAnzahlGeschaeftsfuehrer.AddTo(F_unternehmen, GetWertBeratungsbogen);
						POOL.EfiAnzahlSonstigeArbeitnehmer.AddTo(F_unternehmen, GetWertBeratungsbogen);

						POOL.EfiUeberschriftVWL.AddTo(F_unternehmen);
						POOL.EfiVWLArbeitgeberbeitrag.AddTo(F_unternehmen, GetWertBeratungsbogen);
						POOL.EfiVWLAGBeitragAzubis.AddTo(F_unternehmen, GetWertBeratungsbogen);

						POOL.EfiUeberschriftFluktuation.AddTo(F_unternehmen);
						POOL.EfiFluktuation.AddTo(F_unternehmen, GetWertBeratungsbogen);

						POOL.EfiUeberschriftSonderzahlungen.AddTo(F_unternehmen);
						POOL.EfiSonderzahlungenKeine.AddTo(F_unternehmen, GetWertBeratungsbogen);
						POOL.EfiSonderzahlungenUrlaubsgeld.AddTo(F_unternehmen, GetWertBeratungsbogen);
						POOL.EfiSonderzahlungenWeihnachtsgeld.AddTo(F_unternehmen, GetWertBeratungsbogen);
						POOL.EfiSonderzahlungenTantiemen.AddTo(F_unternehmen, GetWertBeratungsbogen);

						POOL.EfiUeberschriftBestehendeBAV.AddTo(F_unternehmen);
						POOL.EfiBestehendeBAV.AddTo(F_unternehmen, GetWertBeratungsbogen);

						{
							// The four rules below make "no special payments" exclusive. When
							// "sonderzahlungKeine" holds, the three payment types are set to
							// false. When any payment type holds, "sonderzahlungKeine" is set to
							// false. The rules find fields by string id, so these strings must
							// match the ids of the pool fields added above.
							var bedingungSonderzahlungKeine = new BT_BedingungGenerator();
							bedingungSonderzahlungKeine.Bedingung = new BT_EfiBedingung("sonderzahlungKeine");
							// AnweisungenTrue is given a fresh list before anything is added to
							// it.
							bedingungSonderzahlungKeine.AnweisungenTrue = new List<BT_Anweisung>();
							{
								bedingungSonderzahlungKeine.AnweisungenTrue.Add(new BT_Anweisung("sonderzahlungUrlaubsgeld", value: false));
								bedingungSonderzahlungKeine.AnweisungenTrue.Add(new BT_Anweisung("sonderzahlungWeihnachtsgeld", value: false));
								bedingungSonderzahlungKeine.AnweisungenTrue.Add(new BT_Anweisung("sonderzahlungTantiemen", value: false));
							}
							// ToEfi turns the generator into the form that is stored in the
							// group's Bedingungen list.
							F_unternehmen.Bedingungen.Add(bedingungSonderzahlungKeine.ToEfi());
						}
						{
							// Example: ticking Urlaubsgeld sets "sonderzahlungKeine" to false.
							// Weihnachtsgeld and Tantiemen are left as they were.
							var bedingungSonderzahlungUG = new BT_BedingungGenerator();
							bedingungSonderzahlungUG.Bedingung = new BT_EfiBedingung("sonderzahlungUrlaubsgeld");
							bedingungSonderzahlungUG.AnweisungenTrue = new List<BT_Anweisung>();
							{
								bedingungSonderzahlungUG.AnweisungenTrue.Add(new BT_Anweisung("sonderzahlungKeine", value: false));
							}
							F_unternehmen.Bedingungen.Add(bedingungSonderzahlungUG.ToEfi());
						}

						{
							// Same pattern as for Urlaubsgeld. Only the "keine" flag is cleared.
							var bedingungSonderzahlungWG = new BT_BedingungGenerator();
							bedingungSonderzahlungWG.Bedingung = new BT_EfiBedingung("sonderzahlungWeihnachtsgeld");
							bedingungSonderzahlungWG.AnweisungenTrue = new List<BT_Anweisung>();
							{
								bedingungSonderzahlungWG.AnweisungenTrue.Add(new BT_Anweisung("sonderzahlungKeine", value: false));
							}
							F_unternehmen.Bedingungen.Add(bedingungSonderzahlungWG.ToEfi());
						}

						{
							// Same pattern again for Tantiemen.
							var bedingungSonderzahlungTnt = new BT_BedingungGenerator();
							bedingungSonderzahlungTnt.Bedingung = new BT_EfiBedingung("sonderzahlungTantiemen");
							bedingungSonderzahlungTnt.AnweisungenTrue = new List<BT_Anweisung>();
							{
								bedingungSonderzahlungTnt.AnweisungenTrue.Add(new BT_Anweisung("sonderzahlungKeine", value: false));
							}
							F_unternehmen.Bedingungen.Add(bedingungSonderzahlungTnt.ToEfi());
						}

						// The company group joins the employer form after all of its fields and
						// rules are in place.
						F_beratungsbogenAG.KindInfos.Add(F_unternehmen);
					}

					{
						// Existing value account group. The entry field itself is always added;
						// its detail fields are not.
						var F_bisherigesWertkonto = new BT_ErfassungsfeldInfo("bisherigesWertkonto", "Bisheriges Wertkonto");
						POOL.EfiBestehendesWertkonto.AddTo(F_bisherigesWertkonto, GetWertBeratungsbogen);
						// The branch tests BeratungsbogenArbeitgeber.BestehendesWertkonto, not the
						// pool field's Wert. The five detail fields appear as soon as that
						// property holds any non-null value.
						if (BeratungsbogenArbeitgeber.BestehendesWertkonto != null)
						{
							POOL.EfiDatumVereinbarungBestehendeWertkonten.AddTo(F_bisherigesWertkonto, GetWertBeratungsbogen);
							POOL.EfiAnzahlMitarbeiterMitWertkonto.AddTo(F_bisherigesWertkonto, GetWertBeratungsbogen);
							POOL.EfiArtRueckdeckungBestehendeWertkonten.AddTo(F_bisherigesWertkonto, GetWertBeratungsbogen);
							POOL.EfiInformationMitarbeiterWertkonto.AddTo(F_bisherigesWertkonto, GetWertBeratungsbogen);
							POOL.EfiVereinbarungAltersteilzeit.AddTo(F_bisherigesWertkonto, GetWertBeratungsbogen);
						}
						F_beratungsbogenAG.KindInfos.Add(F_bisherigesWertkonto);
					}

					{
						// Employer wishes group. Some options are built inline through factory F
						// rather than taken from the pool.
						var F_wuensche = new BT_ErfassungsfeldInfo("wuenscheArbeitgeber", "Wünsche und Bedürfnisse des Arbeitgebers zur Einrichtung des Wertkontos");

						// The same null test as in the previous group decides whether the
						// existing-account wish is offered.
						if (BeratungsbogenArbeitgeber.BestehendesWertkonto != null)
						{
							// InfoBoolPflichtfeld creates a bool field from an id and a label
							// text. The long label holds both the option's title and its
							// explanation.
							F.InfoBoolPflichtfeld("bestehendesZeitwertkonto", "Bestehendes Zeitwertkonto - Im Unternehmen besteht bereits eine Regelung zum Zeitwertkonto. Da nur ein geringer Teil der Mitarbeiter daran teilnimmt, sollen individuelle Beratungsgespräche stattfinden.").AddTo(F_wuensche, GetWertBeratungsbogen);
						}
						// This is the only pool field in the wishes group. The other options are
						// created inline on each call.
						POOL.EfiWertkontoArbeitgeberleistung.AddTo(F_wuensche, GetWertBeratungsbogen);
						F.InfoBoolPflichtfeld("vorzeitigerRuhestand", "Vorzeitiger Ruhestand - Derzeit besteht im Unternehmen keine Regelung zur Altersteilzeit. Das Unternehmen möchte künftig den vorzeitigen Ruhestand bezuschussen.").AddTo(F_wuensche, GetWertBeratungsbogen);
						F.InfoBoolPflichtfeld("ueberpruefung", "Überprüfung - Das bestehende Wertkonto soll auf Verwaltungsaufwand, Nebenkosten, Haftungsrisiken und Finanzierungslücken überprüft werden.").AddTo(F_wuensche, GetWertBeratungsbogen);
						F.InfoBoolPflichtfeld("installationWertkonto", "Installation eines Wertkontos - Es soll ein Wertkonto nach dem zugrunde liegenden Tarifvertrag eingeführt werden.").AddTo(F_wuensche, GetWertBeratungsbogen);
						F.InfoBoolPflichtfeld("rueckdeckungAltersteilzeit", "Rückdeckung einer Altersteilzeit - Es soll ein Altersteilzeit-Modell integriert werden und die notwendige Insolvenzsicherung vorgenommen werden.").AddTo(F_wuensche, GetWertBeratungsbogen);

						F_beratungsbogenAG.KindInfos.Add(F_wuensche);
					}

					{
						// Installation group, split by headings into saving sources, payment modes
						// and uses of the credit.
						var F_installationWertkonto = new BT_ErfassungsfeldInfo("installationWertkontoUeberschrift", "Installation eines Wertkontos");
						POOL.EfiUeberschriftAnsparenAus.AddTo(F_installationWertkonto);
						POOL.EfiLaufendeGehaltsteile.AddTo(F_installationWertkonto, GetWertBeratungsbogen);
						POOL.EfiTantiemenBonifikationen.AddTo(F_installationWertkonto, GetWertBeratungsbogen);
						POOL.EfiSonderzahlungen.AddTo(F_installationWertkonto, GetWertBeratungsbogen);
						POOL.EfiUrlaubstage.AddTo(F_installationWertkonto, GetWertBeratungsbogen);
						POOL.EfiUeberstunden.AddTo(F_installationWertkonto, GetWertBeratungsbogen);
						POOL.EfiArbeitgeberzuschuss.AddTo(F_installationWertkonto, GetWertBeratungsbogen);
						POOL.EfiUeberschriftZahlweise.AddTo(F_installationWertkonto);
						POOL.EfiZahlweiseEinmalig.AddTo(F_installationWertkonto, GetWertBeratungsbogen);
						POOL.EfiZahlweiseJaehrlich.AddTo(F_installationWertkonto, GetWertBeratungsbogen);
						POOL.EfiZahlweiseVierteljaehrlich.AddTo(F_installationWertkonto, GetWertBeratungsbogen);
						POOL.EfiZahlweiseHalbjaehrlich.AddTo(F_installationWertkonto, GetWertBeratungsbogen);
						POOL.EfiZahlweiseMonatlich.AddTo(F_installationWertkonto, GetWertBeratungsbogen);
						POOL.EfiUeberschriftEntsparenMittelverwendung.AddTo(F_installationWertkonto);
						POOL.EfiEntsparenVorzRuhe.AddTo(F_installationWertkonto, GetWertBeratungsbogen);
						POOL.EfiSabbatical.AddTo(F_installationWertkonto, GetWertBeratungsbogen);
						POOL.EfiUebertragungBAV.AddTo(F_installationWertkonto, GetWertBeratungsbogen);
						// The subsidy field is added only when the installation wish reads exactly
						// true. Any other result from GetWertWunsch leaves it out.
						if (GetWertWunsch(BT_ST_Wunsch.InstallationWertkonto) == true)
						{
							POOL.EfiWertkontovereinbarungBezuschusst.AddTo(F_installationWertkonto, GetWertBeratungsbogen);
						}

						// Unlike most fields here, the investment field also receives SetWert and
						// improve: true, so it is bound to a setter as well as a getter.
						POOL.EfiAnlage.AddTo(F_installationWertkonto, GetWertBeratungsbogen, SetWert, improve: true);

						// The tariff level is built from the current BAV product and the current
						// user. It is bound to GetWert, not GetWertBeratungsbogen, so it reads the
						// calculator's values rather than the form's.
						var tarifstufe = BAV.Tarifstufe(BavProdukt(), AktuellerBenutzer);
						// The NachfrageErforderlich flag is added before AddTo attaches the field.
						tarifstufe.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
						tarifstufe.AddTo(F_installationWertkonto, GetWert);

						// The value account model is added after the tariff level so that it
						// follows it in the group.
						POOL.EfiWertkontenModell.AddTo(F_installationWertkonto, GetWertBeratungsbogen);
						F_beratungsbogenAG.KindInfos.Add(F_installationWertkonto);
					}

					{
						// Topics discussed with the employer. These checkboxes use InfoBool, while
						// the wishes group uses InfoBoolPflichtfeld.
						var F_besonderheiten = new BT_ErfassungsfeldInfo("besonderheiten", "Mit dem Arbeitgeber wurden folgende Besonderheiten besprochen:");
						{
							F.InfoBool("einzelheitenWertkonto", "Die Einzelheiten zum Wertkonto wurden in der  Einzel- bzw. Betriebsvereinbarung oder der Versorgungsordnung geregelt.").AddTo(F_besonderheiten, GetWertBeratungsbogen);
							F.InfoBool("insolvenzsicherung", "Wertkonten sind insolvenzsicherungspflichtig.").AddTo(F_besonderheiten, GetWertBeratungsbogen);
							F.InfoBool("svLuft", "Die SV-Luft muss für sozialversicherungspflichtige Arbeitnehmer geführt werden.").AddTo(F_besonderheiten, GetWertBeratungsbogen);
							F.InfoBool("insolvenzsicherungSVBeitrag", "Der Arbeitgeberbeitrag zur Sozialversicherung muss immer insolvenzgesichert werden, auch wenn der Mitarbeiter über der BBG verdient.").AddTo(F_besonderheiten, GetWertBeratungsbogen);
							F.InfoBool("insolvenzsicherungTreuhandmodell", "Die Insolvenzsicherung erfolgt über das Treuhandmodell mit der Muster Treuhand AG.").AddTo(F_besonderheiten, GetWertBeratungsbogen);
							F.InfoBool("gebuehrenordnung", "Die aktuelle Gebührenordnung ist bekannt.").AddTo(F_besonderheiten, GetWertBeratungsbogen);
							F.InfoBool("stoerfaelle", "Störfälle (z.\u00A0B. Kündigung) führen zur sofortigen Versteuerung und Verbeitragung").AddTo(F_besonderheiten, GetWertBeratungsbogen);
							F.InfoBool("bilanzielleAuswirkungen", "Die Einrichtung eines Wertkontos kann zu bilanziellen Auswirkungen führen.").AddTo(F_besonderheiten, GetWertBeratungsbogen);
							F.InfoBool("gesetzlicheVorgaben", "Gesetzliche Vorgaben (Arbeitszeitgesetz, Bundesurlaubsgesetz, etc. sind einzuhalten.").AddTo(F_besonderheiten, GetWertBeratungsbogen);
							F.InfoBool("werterhaltungsgarantie", "Die Werterhaltungsgarantie, die das Steuergesetz verlangt, wird laufzeitabhängig vom Produkt übernommen.").AddTo(F_besonderheiten, GetWertBeratungsbogen);
							F.InfoBool("kostenKapitalanlage", "Die Kosten der Kapitalanlage werden vom Arbeitnehmer getragen, da sie im Tarif enthalten sind.").AddTo(F_besonderheiten, GetWertBeratungsbogen);
							// A pool field for further topics closes the list after the fixed
							// checkboxes.
							POOL.EfiWeitereBesonderheiten.AddTo(F_besonderheiten, GetWertBeratungsbogen);
						}
						F_beratungsbogenAG.KindInfos.Add(F_besonderheiten);
					}
					{
						// Application group with the trust contract field and the field for a
						// decision against the recommendation.
						var F_BB_Antrag = new BT_ErfassungsfeldInfo("bbAntrag", "Antrag");
						POOL.EfiTreuhandvertrag.AddTo(F_BB_Antrag, GetWertBeratungsbogen);
						POOL.EfiEntgegenEmpfehlung.AddTo(F_BB_Antrag, GetWertBeratungsbogen);
						F_beratungsbogenAG.KindInfos.Add(F_BB_Antrag);
					}


					// The employer form is attached only inside the branch opened by the protocol
					// check.
					G_BAV.KindInfos.Add(F_beratungsbogenAG);
				}
			}
			{
				// The employee form is built on every call, whatever the protocol value.
				var F_beratungsbogenAN = new BT_ErfassungsfeldInfo("beratungsbogenAN", "Beratungsbogen für das Arbeitnehmergespräch");
				{
					{
						// Participant group. It mixes calculator fields bound to GetWert with form
						// fields bound to GetWertBeratungsbogen.
						var F_gespraechsteilnehmerAN = new BT_ErfassungsfeldInfo("gespraechsteilnehmerAN", "Gesprächsteilnehmer");
						// First and last name come from the calculator factory and read through
						// GetWert, so they show the same values as the calculator's person data.
						BAV_F.Vorname.AddTo(F_gespraechsteilnehmerAN, GetWert);
						BAV_F.Nachname.AddTo(F_gespraechsteilnehmerAN, GetWert);
						POOL_AN.EfiTitel.AddTo(F_gespraechsteilnehmerAN, GetWertBeratungsbogen);
						// The birth date field is created first so that NachfrageErforderlich can
						// be added before it is attached with GetWert.
						var gebDat = BAV_F.GebDat(false);
						gebDat.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
						gebDat.AddTo(F_gespraechsteilnehmerAN, GetWert);
						// As with the investment field, the occupation field is also bound to
						// SetWert with improve: true.
						POOL_AN.EfiBeruf.AddTo(F_gespraechsteilnehmerAN, GetWertBeratungsbogen, SetWert, improve: true);
						POOL_AN.EfiFamilienstand.AddTo(F_gespraechsteilnehmerAN, GetWertBeratungsbogen);
						POOL_AN.EfiLohnsteuerklasse.AddTo(F_gespraechsteilnehmerAN, GetWertBeratungsbogen);
						POOL_AN.EfiAnzahlKinder.AddTo(F_gespraechsteilnehmerAN, GetWertBeratungsbogen);
						F_beratungsbogenAN.KindInfos.Add(F_gespraechsteilnehmerAN);
					}
					{
						// Occasion group. A heading separates the main wishes from further topic
						// areas and the follow-up appointment.
						var F_anlassGespraechAN = new BT_ErfassungsfeldInfo("anlassGespraechAN", "Anlass des Gesprächs / Kundenwunsch");
						POOL_AN.EfiWertkonto.AddTo(F_anlassGespraechAN, GetWertBeratungsbogen);
						POOL_AN.EfiAbsicherungRente.AddTo(F_anlassGespraechAN, GetWertBeratungsbogen);
						POOL_AN.EfiAbsicherungArbeitskraft.AddTo(F_anlassGespraechAN, GetWertBeratungsbogen);

						POOL_AN.EfiUeberschriftWeitereThemenbereiche.AddTo(F_anlassGespraechAN);
						POOL_AN.EfiInteresseLebensversicherung.AddTo(F_anlassGespraechAN, GetWertBeratungsbogen);
						POOL_AN.EfiInteresseKrankenversicherung.AddTo(F_anlassGespraechAN, GetWertBeratungsbogen);
						POOL_AN.EfiInteresseSchadenversicherung.AddTo(F_anlassGespraechAN, GetWertBeratungsbogen);
						POOL_AN.EfiWeitererThemenbereich.AddTo(F_anlassGespraechAN, GetWertBeratungsbogen);
						POOL_AN.EfiFolgetermin.AddTo(F_anlassGespraechAN, GetWertBeratungsbogen);

						F_beratungsbogenAN.KindInfos.Add(F_anlassGespraechAN);
					}
					{
						// Consultation result group, made up of six pool fields in a fixed order.
						var F_beratungsergebnisAN = new BT_ErfassungsfeldInfo("beratungsergebnisAN", "Beratungsergebnis");
						POOL_AN.EfiRahmenbedingungen.AddTo(F_beratungsergebnisAN, GetWertBeratungsbogen);
						POOL_AN.EfiAbgabenfrei.AddTo(F_beratungsergebnisAN, GetWertBeratungsbogen);
						POOL_AN.EfiAuswirkungenSozversFrei.AddTo(F_beratungsergebnisAN, GetWertBeratungsbogen);
						POOL_AN.EfiBeendigungStoerfall.AddTo(F_beratungsergebnisAN, GetWertBeratungsbogen);
						POOL_AN.EfiStoerfallFolgearbeitgeber.AddTo(F_beratungsergebnisAN, GetWertBeratungsbogen);
						POOL_AN.EfiVererbbarkeitWertguthaben.AddTo(F_beratungsergebnisAN, GetWertBeratungsbogen);
						F_beratungsbogenAN.KindInfos.Add(F_beratungsergebnisAN);
					}
					{
						// Conversation group with the signature place and date fields.
						var F_gespraech = new BT_ErfassungsfeldInfo("gespraech", "Gespräch");
						POOL_AN.EfiEntgegenEmpfehlung.AddTo(F_gespraech, GetWertBeratungsbogen);
						POOL_AN.EfiZusaetzlicheHinweise.AddTo(F_gespraech, GetWertBeratungsbogen);
						// The duration field comes from a method that takes the getter, so it is
						// attached with AddTo without a getter argument.
						POOL_AN.EfiDauerGespraech(GetWertBeratungsbogen).AddTo(F_gespraech);
						POOL_AN.EfiOrtBeratung.AddTo(F_gespraech, GetWertBeratungsbogen);
						POOL_AN.EfiOrtUnterschriftsfeld.AddTo(F_gespraech, GetWertBeratungsbogen);
						POOL_AN.EfiDatumUnterschriftsfeld.AddTo(F_gespraech, GetWertBeratungsbogen);

						// This group is attached through Add on the node, while the other groups
						// go through KindInfos.Add.
						F_beratungsbogenAN.Add(F_gespraech);
					}

					// The employee form is always the last child of the root.
					G_BAV.KindInfos.Add(F_beratungsbogenAN);
				}
			}
			// A new tree is built and returned on each call. Conditional fields reflect the values
			// read during this call only.
			return G_BAV;
		}
	}
}
