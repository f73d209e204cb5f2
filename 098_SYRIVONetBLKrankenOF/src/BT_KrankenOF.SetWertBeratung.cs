/*
 * SetWertBeratung takes one captured input field, made of a key and a value, and writes its value
 * into the consultation model. The key decides where the value goes. Most keys become a pro or
 * contra reason in the person's recommendation. Others go to the appointment-interest fields of
 * Beratungsdaten or to the customer's prior-knowledge record inside
 * Daten.ZusaetzlicheGeschaeftsvorgangDaten. Group keys call the method again for each child field.
 * Meeting fields, needs-analysis fields and termination fields are handed on to BT_BasisOF,
 * BT_BedarfsanalyseAuswahlInfo and SetWertBeendigungBestehendeVersicherung. A key that matches no
 * case leaves all data unchanged.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.AnalyseOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.DM.Zendelio;

namespace SYRIVO.Net.BL.KrankenOF
{
	public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
	{
		/// <summary>
		/// Dispatches on _erfassungInfo.Schluessel; _person picks whose recommendation or partner
		/// ID is written, while the Beratungsdaten and Daten cases write shared process data
		/// regardless of the person.
		/// </summary>
		protected internal virtual void SetWertBeratung(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
		{
			if (_erfassungInfo == null)
			{
				return;
			}
			// When IstSetterNichtAufrufen reports true for this field, the method returns before
			// reading the key, so no case runs; this also holds for child fields reached through
			// the group recursion below.
			if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungInfo))
			{
				return;
			}
			string schluessel = _erfassungInfo.Schluessel;
			switch (schluessel)
			{

				// The general pro reason is looked up, created if absent, then looked up again so
				// grund refers to the stored entry. Both branches set Zustimmung to true, so a
				// null text does not remove the reason; it keeps the entry and blanks its
				// description to an empty string.
				case "EmpfohleneAbsicherungBegruendung":
					string empfohleneAbsicherungBegruendung = _erfassungInfo.WertText();
					if (GetGrundProAusEmpfehlung(BT_ST_GrundPro.Allgemein, _person) == null)
						EmpfehlungFuerPerson(_person).Grund.Add(new BT_GrundPro { ArtID = BT_ST_GrundPro.Allgemein });
					BT_Grund grund = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Allgemein, _person);
					if (empfohleneAbsicherungBegruendung != null)
					{
						grund.Zustimmung = true;
						grund.Beschreibung = empfohleneAbsicherungBegruendung;
					}
					else
					{
						grund.Beschreibung = string.Empty;
						grund.Zustimmung = true;
					}
					break;

				// Same handling as the case above and the same BT_ST_GrundPro.Allgemein entry, so
				// when both keys are captured, the one processed last decides the stored
				// description.
				case "BeratungEmpfohleneAbsicherungBegruendung":
					string beratungEmpfohleneAbsicherungBegruendung = _erfassungInfo.WertText();
					if (GetGrundProAusEmpfehlung(BT_ST_GrundPro.Allgemein, _person) == null)
						EmpfehlungFuerPerson(_person).Grund.Add(new BT_GrundPro { ArtID = BT_ST_GrundPro.Allgemein });
					BT_Grund grund2 = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Allgemein, _person);
					if (beratungEmpfohleneAbsicherungBegruendung != null)
					{
						grund2.Beschreibung = beratungEmpfohleneAbsicherungBegruendung;
						grund2.Zustimmung = true;
					}
					else
					{
						grund2.Beschreibung = string.Empty;
						grund2.Zustimmung = true;
					}
					break;
				// From here each key passes one BT_ST_GrundPro kind to SetGrundProEmpfehlung. Some
				// kinds are reached from two keys: Unanbhaengigkeit, Pflegetagegeld,
				// Foerderpflege, Krankenhaustagegeld, Zahnarztkosten, Unfallabsicherung and
				// AuslandsabsicherungEinzelversicherung. Those key pairs therefore address the
				// same reason kind.
				case "BeratungBegruendungAusland":
					SetGrundProEmpfehlung(BT_ST_GrundPro.Auslandsabsicherung, _erfassungInfo, _person);
					break;
				case "BeratungBegruendungAuslandEinzel":
					SetGrundProEmpfehlung(BT_ST_GrundPro.AuslandsabsicherungEinzelversicherung, _erfassungInfo, _person);
					break;
				case "BeratungBegruendungAuslandFamilie":
					SetGrundProEmpfehlung(BT_ST_GrundPro.AuslandsabsicherungFamilienversicherung, _erfassungInfo, _person);
					break;
				case "BeratungZusatzBegruendungTagegeldPro":
					SetGrundProEmpfehlung(BT_ST_GrundPro.Krankentagegeld, _erfassungInfo, _person);
					break;
				case "BeratungZusatzBegruendungZahnarztPro":
					SetGrundProEmpfehlung(BT_ST_GrundPro.Zahnarztkosten, _erfassungInfo, _person);
					break;
				case "BeratungZusatzBegruendungAmalgamPro":
					SetGrundProEmpfehlung(BT_ST_GrundPro.Zuzahlungsabsicherung, _erfassungInfo, _person);
					break;
				case "BeratungZusatzBegruendungZahnProphylaxePro":
					SetGrundProEmpfehlung(BT_ST_GrundPro.ZahnprophylaxeLeistung, _erfassungInfo, _person);
					break;
				case "BeratungZusatzBegruendungZuzahlungBrillePro":
					SetGrundProEmpfehlung(BT_ST_GrundPro.ZuzahlungBrille, _erfassungInfo, _person);
					break;
				case "BeratungZusatzBegruendungZuzahlungLaserAugePro":
					SetGrundProEmpfehlung(BT_ST_GrundPro.ZuzahlungLaserAuge, _erfassungInfo, _person);
					break;
				case "BeratungZusatzBegruendungZuzahlungHoergeraetePro":
					SetGrundProEmpfehlung(BT_ST_GrundPro.ZuzahlungHoergeraete, _erfassungInfo, _person);
					break;
				case "BeratungZusatzBegruendungIndividuelljalveNexPro":
					SetGrundProEmpfehlung(BT_ST_GrundPro.IndividuelljalveNex, _erfassungInfo, _person);
					break;
				case "BeratungZusatzBegruendungAlternativeMethodenPro":
					SetGrundProEmpfehlung(BT_ST_GrundPro.Unanbhaengigkeit, _erfassungInfo, _person);
					break;
				case "BeratungZusatzBegruendungPflegetagegeldPro":
					SetGrundProEmpfehlung(BT_ST_GrundPro.Pflegetagegeld, _erfassungInfo, _person);
					break;
				case "BeratungZusatzBegruendungKHTPro":
					SetGrundProEmpfehlung(BT_ST_GrundPro.Krankenhaustagegeld, _erfassungInfo, _person);
					break;
				case "BeratungZusatzBegruendungAmbulanteOpPro":
					SetGrundProEmpfehlung(BT_ST_GrundPro.LeistungenInZahnArzt, _erfassungInfo, _person);
					break;
				case "BeratungZusatzBegruendung1Oder2BettZimmerPro":
					SetGrundProEmpfehlung(BT_ST_GrundPro.LeistungenUeberStationaereVersorgung, _erfassungInfo, _person);
					break;
				case "BeratungZusatzBegruendung2BettZimmerPro":
					SetGrundProEmpfehlung(BT_ST_GrundPro.Zweibettzimmer, _erfassungInfo, _person);
					break;
				case "BeratungZusatzBegruendungChefarztPro":
					SetGrundProEmpfehlung(BT_ST_GrundPro.Chefarztbehandlung, _erfassungInfo, _person);
					break;
				case "BeratungZusatzBegruendungRoomingInPro":
					SetGrundProEmpfehlung(BT_ST_GrundPro.RoomingIn, _erfassungInfo, _person);
					break;
				case "BeratungZusatzBegruendung2BettZimmerUnfallPro":
					SetGrundProEmpfehlung(BT_ST_GrundPro.Unfallabsicherung, _erfassungInfo, _person);
					break;
				case "BeratungZusatzBegruendungOptionsrechtAufVollPro":
					SetGrundProEmpfehlung(BT_ST_GrundPro.OptionsrechtAufVollversicherung, _erfassungInfo, _person);
					break;
				case "BeratungZusatzBegruendungFoerderpflegePro":
					SetGrundProEmpfehlung(BT_ST_GrundPro.Foerderpflege, _erfassungInfo, _person);
					break;
				case "BeratungZusatzBegruendungOsteopathiePhysikalischeLeistungen":
					SetGrundProEmpfehlung(BT_ST_GrundPro.OsteopathiePhysikalischeLeistungen, _erfassungInfo, _person);
					break;
				case "SportmedizinischeUntersuchungenFitnessCheck":
					SetGrundProEmpfehlung(BT_ST_GrundPro.SportmedizinischeUntersuchungen, _erfassungInfo, _person);
					break;
				case "AbsicherungKrankheitAusland":
					SetGrundProEmpfehlung(BT_ST_GrundPro.AuslandsabsicherungEinzelversicherung, _erfassungInfo, _person);
					break;
				case "BeratungBegruendungKrankenhausPro":
					SetGrundProEmpfehlung(BT_ST_GrundPro.AbsicherungKrankenhauskosten, _erfassungInfo, _person);
					break;
				case "BeratungBegruendungLuecke":
					SetGrundProEmpfehlung(BT_ST_GrundPro.AusfuellungVersorgungsluecke, _erfassungInfo, _person);
					break;
				case "BeratungBegruendungHoerenUndSehen":
					SetGrundProEmpfehlung(BT_ST_GrundPro.AbsicherungBrilleHoergeraet, _erfassungInfo, _person);
					break;
				case "BeratungBegruendungAlternativeMedizin":
					SetGrundProEmpfehlung(BT_ST_GrundPro.Unanbhaengigkeit, _erfassungInfo, _person);
					break;
				case "BeratungBegruendungBeihilfeLuecke":
					SetGrundProEmpfehlung(BT_ST_GrundPro.BeihilfeLueckenschluss, _erfassungInfo, _person);
					break;
				// The only contra reason set among the pro keys; it uses the BT_ST_GrundContra
				// kind with the same name as the pro kind of the previous case, so pro and contra
				// for the Beihilfe gap are kept as separate entries.
				case "BeratungBegruendungBeihilfeLueckeContra":
					SetGrundContraEmpfehlung(BT_ST_GrundContra.BeihilfeLueckenschluss, _erfassungInfo, _person);
					break;
				case "BeratungBegruendungAbsicherungRestkosten":
					SetGrundProEmpfehlung(BT_ST_GrundPro.AbsicherungRestkosten, _erfassungInfo, _person);
					break;
				case "BeratungBegruendungOptionsrecht":
					SetGrundProEmpfehlung(BT_ST_GrundPro.Optionsrecht, _erfassungInfo, _person);
					break;
				case "BeratungBegruendungPflege":
					SetGrundProEmpfehlung(BT_ST_GrundPro.Pflegetagegeld, _erfassungInfo, _person);
					break;
				case "BeratungBegruendungPflegeNpv":
					SetGrundProEmpfehlung(BT_ST_GrundPro.Foerderpflege, _erfassungInfo, _person);
					break;
				case "BeratungBegruendungBeitragsbefreiung":
					SetGrundProEmpfehlung(BT_ST_GrundPro.Beitragsbefreiung, _erfassungInfo, _person);
					break;
				case "BeratungBegruendungFreieArztwahl":
					SetGrundProEmpfehlung(BT_ST_GrundPro.FreieArztwahl, _erfassungInfo, _person);
					break;
				case "BeratungBegruendungHausarztfunktion":
					SetGrundProEmpfehlung(BT_ST_GrundPro.Hausarztfunktion, _erfassungInfo, _person);
					break;
				case "BeratungBegruendungRisikoPro":
					SetGrundProEmpfehlung(BT_ST_GrundPro.AuslandsabsicherungGesundheit, _erfassungInfo, _person);
					break;
				case "BeratungBegruendungKrankenhaustagegeld":
					SetGrundProEmpfehlung(BT_ST_GrundPro.Krankenhaustagegeld, _erfassungInfo, _person);
					break;
				case "BeratungBegruendungUnfall":
					SetGrundProEmpfehlung(BT_ST_GrundPro.Unfallabsicherung, _erfassungInfo, _person);
					break;
				case "BeratungBegruendungZahnarztPro":
					SetGrundProEmpfehlung(BT_ST_GrundPro.Zahnarztkosten, _erfassungInfo, _person);
					break;
				// The group field carries no value of its own; each child field runs through this
				// whole switch again with the same person, including the null and
				// IstSetterNichtAufrufen checks.
				case "GruppeVerzicht":
					foreach (var erfassungInfo in _erfassungInfo.KindInfos)
						SetWertBeratung(erfassungInfo, _person);
					break;
				// Unlike the general pro reason, a null text here removes the general contra
				// reason entirely. A non-null text, an empty string included, creates or updates
				// that reason and marks it as agreed.
				case "BeratungAbweichendeAbsicherungBegruendung":
					string begruendung = _erfassungInfo.WertText();
					if (begruendung == null)
					{
						// The removal is reached only when both the recommendation and its Grund
						// list exist; otherwise a null text changes nothing.
						if (EmpfehlungFuerPerson(_person) != null)
						{
							if (EmpfehlungFuerPerson(_person).Grund != null)
							{
								// The predicate matches only BT_GrundContra entries of kind
								// Allgemein, so pro reasons and contra reasons of other kinds stay
								// in the list.
								EmpfehlungFuerPerson(_person).Grund.RemoveAll(delegate (BT_Grund _grund)
									{
										if (_grund is BT_GrundContra && (_grund as BT_GrundContra).ArtID == BT_ST_GrundContra.Allgemein)
										{
											return true;
										}
										return false;
									}
								);
							}
						}
					}
					else
					{
						// Same lookup, create and lookup-again pattern as the pro case, so grund3
						// is the stored contra entry whether it existed before or was just added.
						if (GetGrundContraAusEmpfehlung(BT_ST_GrundContra.Allgemein, _person) == null)
							EmpfehlungFuerPerson(_person).Grund.Add(new BT_GrundContra { ArtID = BT_ST_GrundContra.Allgemein });
						BT_Grund grund3 = GetGrundContraAusEmpfehlung(BT_ST_GrundContra.Allgemein, _person);
						grund3.Beschreibung = begruendung;
						grund3.Zustimmung = true;
					}
					break;
				// This key writes a contra reason, not a pro reason, for the supply-gap kind.
				case "BerechnungVersorgungsluecke":
					SetGrundContraEmpfehlung(BT_ST_GrundContra.AusfuellungVersorgungsluecke, _erfassungInfo, _person);
					break;
				case "BeratungBegruendungRisikoContra":
					SetGrundContraEmpfehlung(BT_ST_GrundContra.AuslandsabsicherungGesundheit, _erfassungInfo, _person);
					break;
				case "BeratungBegruendungKrankenhausContra":
					SetGrundContraEmpfehlung(BT_ST_GrundContra.AbsicherungKrankenhauskosten, _erfassungInfo, _person);
					break;
				case "BeratungBegruendungZahnarztContra":
					SetGrundContraEmpfehlung(BT_ST_GrundContra.Zahnarztkosten, _erfassungInfo, _person);
					break;
				case "BeratungBegruendungPflegeContra":
					SetGrundContraEmpfehlung(BT_ST_GrundContra.Foerderpflege, _erfassungInfo, _person);
					break;
				// A null answer leaves the stored flag untouched, so only an explicit true or
				// false overwrites it; clearing the field does not reset InteresseTerminLeben. The
				// two interest cases that follow use the same rule.
				case "InteresseLv":
					bool? intLv = _erfassungInfo.WertBool();
					if (intLv == null)
						break;
					this.Beratungsdaten.InteresseTerminLeben = intLv;
					break;
				case "InteresseKv":
					bool? intKv = _erfassungInfo.WertBool();
					if (intKv == null)
						break;
					this.Beratungsdaten.InteresseTerminKranken = intKv;
					break;
				case "InteresseSchaden":

					bool? intSch = _erfassungInfo.WertBool();
					if (intSch == null)
						break;
					this.Beratungsdaten.InteresseTerminSchaden = intSch;
					break;
				// A null text leaves both fields as they were. Otherwise the description is stored
				// and InteresseTermin is derived from it: a text of only blanks stores the blanks
				// but sets InteresseTermin to false, while any visible character sets it to true.
				case "InteresseSonstigeText":
					string intSon = _erfassungInfo.WertText();
					if (intSon == null)
						break;
					Beratungsdaten.InteresseTerminBeschreibung = intSon;

					this.Beratungsdaten.InteresseTermin =
						string.IsNullOrWhiteSpace(intSon) == false;

					break;
				// A missing date keeps the previously stored follow-up date.
				case "DatumFolgetermin":
					var folgeDate = _erfassungInfo.WertDatum();
					if (folgeDate == null)
						break;

					this.Beratungsdaten.FolgeTermin_DateTime = folgeDate;
					break;

				// These attendee, time and location fields belong to the business process as a
				// whole. They are forwarded to BT_BasisOF.SetWertGeschaeftsvorgang together with
				// Daten, and _person is not used.
				case "WeitereGespraechsteilnehmer1":
				case "WeitereGespraechsteilnehmer2":
				case "WeitereGespraechsteilnehmer3":
				case "WeitereGespraechsteilnehmer4":
				case "GruppeGespraechVonBis":
				case "GespraechBeginn":
				case "GespraechEnde":
				case "OrtDerBeratungAuswahl":
				case "OrtDerBeratungFreieEingabe":
					BT_BasisOF.SetWertGeschaeftsvorgang(_erfassungInfo, Daten);
					break;

				// The raw text, which may be null, goes to BT_BedarfsanalyseAuswahlInfo along with
				// the person; this switch adds no null check for it.
				case "BedarfsanalyseGewuenscht":
					BT_BedarfsanalyseAuswahlInfo.FuelleBiPro(_erfassungInfo.WertText(), _person);
					break;
				case "BedarfsanalyseErgaenzendeHinweise":
					BT_BedarfsanalyseAuswahlInfo.FuelleBiProBedarfsanalyseFreieEingabe(_erfassungInfo.WertText(), _person);
					break;
				// Each Sachkunde case follows the same steps. It first makes sure a BT_Beratung
				// exists in ZusaetzlicheGeschaeftsvorgangDaten, then takes the first one and
				// creates its BeratungVorkenntnisKunde if missing, and finally assigns a single
				// property. Null values are written through, so clearing the field clears the
				// stored value, unlike the Interesse cases.
				case "SachkundeBenoetigtBeratung":
					if (Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().Count() == 0)
						Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_Beratung());

					// Because one was added when none existed, FirstOrDefault finds either the
					// existing or the new instance; with several BT_Beratung entries, only the
					// first is ever written.
					var beratungSachkunde = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();

					if (beratungSachkunde.BeratungVorkenntnisKunde == null)
						beratungSachkunde.BeratungVorkenntnisKunde = new BT_BeratungVorkenntnisKunde();

					beratungSachkunde.BeratungVorkenntnisKunde.BenoetigtUmfassendeBeratung = _erfassungInfo.WertBool();

					break;
				// Same steps as the case above; only the target property VertrautAufgrundBeruf
				// differs.
				case "SachkundeBeruflichVertraut":
					if (Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().Count() == 0)
						Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_Beratung());

					var beratungVertraut = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();

					if (beratungVertraut.BeratungVorkenntnisKunde == null)
						beratungVertraut.BeratungVorkenntnisKunde = new BT_BeratungVorkenntnisKunde();

					beratungVertraut.BeratungVorkenntnisKunde.VertrautAufgrundBeruf = _erfassungInfo.WertBool();

					break;
				case "SachkundeAufklaerungDurchSpezi":
					if (Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().Count() == 0)
						Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_Beratung());

					var beratungAufgeklaertSpezi = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();

					if (beratungAufgeklaertSpezi.BeratungVorkenntnisKunde == null)
						beratungAufgeklaertSpezi.BeratungVorkenntnisKunde = new BT_BeratungVorkenntnisKunde();

					beratungAufgeklaertSpezi.BeratungVorkenntnisKunde.DurchSpezialistenAufgeklaert = _erfassungInfo.WertBool();

					break;
				// The text variant of the Sachkunde pattern; WertText is stored as returned, null
				// included.
				case "SachkundeAufgeklaertDurch":
					if (Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().Count() == 0)
						Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_Beratung());

					var beratungAufgeklaertDurch = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();

					if (beratungAufgeklaertDurch.BeratungVorkenntnisKunde == null)
						beratungAufgeklaertDurch.BeratungVorkenntnisKunde = new BT_BeratungVorkenntnisKunde();

					beratungAufgeklaertDurch.BeratungVorkenntnisKunde.AufgeklaertDurch = _erfassungInfo.WertText();

					break;
				// The date variant; a null WertDatum overwrites any previously stored date.
				case "SachkundeAufgeklaertAm":
					if (Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().Count() == 0)
						Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_Beratung());

					var beratungAufgeklaertAm = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();

					if (beratungAufgeklaertAm.BeratungVorkenntnisKunde == null)
						beratungAufgeklaertAm.BeratungVorkenntnisKunde = new BT_BeratungVorkenntnisKunde();

					beratungAufgeklaertAm.BeratungVorkenntnisKunde.AufgeklaertAm_DateTime = _erfassungInfo.WertDatum();

					break;
				case "SachkundeVerwendeteInfos":
					if (Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().Count() == 0)
						Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_Beratung());

					var beratungVerwendeteInfos = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();

					if (beratungVerwendeteInfos.BeratungVorkenntnisKunde == null)
						beratungVerwendeteInfos.BeratungVorkenntnisKunde = new BT_BeratungVorkenntnisKunde();

					beratungVerwendeteInfos.BeratungVorkenntnisKunde.VerwendeteInformation = _erfassungInfo.WertText();

					break;
				// Like GruppeVerzicht, this heading only recurses into its child fields, which are
				// normally the Beendigung keys handled below.
				case "BeendigungNachteileUeberschrift":
					foreach (var erfassungInfo in _erfassungInfo.KindInfos)
						SetWertBeratung(erfassungInfo, _person);

					break;
				// All ten keys share one call: the key itself is passed as schluessel, so
				// SetWertBeendigungBestehendeVersicherung tells the disadvantages apart by that
				// string. The nullable answer is passed unfiltered, and the person's PartnerID is
				// passed with it.
				case "BeendigungBestehendeVersJN":
				case "BeendigungAbschlusskosten":
				case "BeendigungProvision":
				case "BeendigungStorno":
				case "BeendigungVerlustAltersRueckstellung":
				case "VerlustAnspruchBeitragsrueckerstattung":
				case "BeendigungWegfallRisiken":
				case "BeendigungGesundheitspruefung":
				case "BeendigungHoehererBeitrag":
				case "BeendigungSteuer":
					bool? empNachteile = _erfassungInfo.WertBool();
					SetWertBeendigungBestehendeVersicherung(_person.PartnerID, schluessel, empNachteile);
					break;
				// The free-text disadvantage uses the string overload, with the same
				// key-and-partner scheme as the yes/no cases above.
				case "BeendigungFreieEingabe":
					string empNachteileFreieEingabe = _erfassungInfo.WertText();
					SetWertBeendigungBestehendeVersicherung(_person.PartnerID, schluessel, empNachteileFreieEingabe);
					break;
			}
		}

	}

}
