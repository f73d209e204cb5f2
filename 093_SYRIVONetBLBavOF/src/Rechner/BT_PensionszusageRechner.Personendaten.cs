/*
 * Builds the input field definitions for a pension commitment calculation and writes the entered
 * values back into the data model. The GetEfisVoreinstellungen* methods fill a given group with
 * tariff-optimisation preset fields. When IstProduktBl is true, their defaults come from
 * VoreinstellungsBl; otherwise fixed defaults apply or the fields are made optional.
 * GetPersonendatenErfassungsfelder assembles the "Personendaten" groups, and SetWertPersonendaten
 * routes each group to a SetWert* method that switches on the field key. Both directions share the
 * insured person, TAA, Daten and GetZusage, so a field's key must match in its getter, its setter
 * and the group dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BavOF.Auswahllisten;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
	/// <summary>
	/// In der Pensionszusage ist diese Klasse für die Berechnung zuständig.
	/// </summary>
	public partial class BT_PensionszusageRechner : BT_PensionszusageBasisOF
	{
		/// <summary>
		/// Adds the guarantee fund field to the group. In product BL mode the preset value is used,
		/// and if there is none the first entry of the selection list is used, which needs that
		/// list to be non-empty.
		/// </summary>
		private void GetEfisVoreinstellungenGarantiefonds (BT_ErfassungsfeldInfo gruppe, BT_TarifOptimierung top, BT_TarifOptimierung topVoreinstellungen)
		{
			BT_ErfassungsfeldInfo<int?> efiGarantiefonds = BT_BavEFIs.EinstellungenTopGarantiefonds();
			if (IstProduktBl)
			{
				efiGarantiefonds.StandardWert = (int?)VoreinstellungsBl.GetWertEfiTarifoptimierungEinstellung(efiGarantiefonds, topVoreinstellungen);
				if (!efiGarantiefonds.StandardWert.HasValue)
				{
					efiGarantiefonds.StandardWert = efiGarantiefonds.AuswahlListe.First().Schluessel;
				}
				// The field is mandatory only when the tariff optimisation carries the index
				// product attribute; otherwise PflichtFeld keeps whatever the factory set.
				if (top.Produktattribut.Contains (BT_ST_Produktattribut.index))
				{
					efiGarantiefonds.PflichtFeld = true;
				}
			}
			else
			{
				efiGarantiefonds.PflichtFeld = false;
				// Outside product BL mode the field is optional and defaults to the fund number of
				// Dax80Garant.
				efiGarantiefonds.StandardWert = BT_GarantiefondsInfo.Dax80Garant.Fondsnummer;
			}
			// AddTo binds the field to top through the getter and setter delegates, so reading and
			// writing go through the tariff optimisation settings.
			efiGarantiefonds.AddTo (gruppe, top, GetWertEfiTarifoptimierungEinstellung, SetWertEfiTarifoptimierungEinstellung);
		}

		/// <summary>
		/// Adds a bold heading followed by two int? fields, in this order: value protection and
		/// contribution guarantee level. Each uses the preset as its default in product BL mode and
		/// is optional otherwise.
		/// </summary>
		private void GetEfisVoreinstellungenWertsicherung (BT_ErfassungsfeldInfo gruppe, BT_TarifOptimierung top, BT_TarifOptimierung topVoreinstellungen)
		{
			BT_ErfassungsfeldFabrik.InfoUeberschriftFett ("WertsicherungInvestGarantUeberschrift", "Wertsicherung").AddTo(gruppe);
			
			BT_ErfassungsfeldInfo<int?> efiWertsicherungInvestGarant = BT_BavEFIs.WertsicherungInvestGarant();
			if (IstProduktBl)
			{
				efiWertsicherungInvestGarant.StandardWert = (int?)VoreinstellungsBl.GetWertEfiTarifoptimierungEinstellung(efiWertsicherungInvestGarant, topVoreinstellungen);
			}
			else
			{
				efiWertsicherungInvestGarant.PflichtFeld = false;
			}
			efiWertsicherungInvestGarant.AddTo(gruppe, top, GetWertEfiTarifoptimierungEinstellung, SetWertEfiTarifoptimierungEinstellung);

			BT_ErfassungsfeldInfo<int?> beitragsgarantiestufeTop = BT_BavEFIs.BeitragsgarantiestufeTop();
			if (IstProduktBl)
			{
				beitragsgarantiestufeTop.StandardWert = (int?)VoreinstellungsBl.GetWertEfiTarifoptimierungEinstellung(beitragsgarantiestufeTop, topVoreinstellungen);
			}
			else
			{
				beitragsgarantiestufeTop.PflichtFeld = false;
			}
			beitragsgarantiestufeTop.AddTo (gruppe, top, GetWertEfiTarifoptimierungEinstellung, SetWertEfiTarifoptimierungEinstellung);
		}

		private void GetEfisVoreinstellungenAblaufmanagement (BT_ErfassungsfeldInfo gruppe, BT_TarifOptimierung top, BT_TarifOptimierung topVoreinstellungen)
		{
			// In product BL mode the string default comes from the presets. Otherwise it is the
			// numeric Wert of NichtErwuenscht converted to text.
			BT_ErfassungsfeldInfo<string> efiAblauf = BT_LebenEfiFactory.AblaufmanagementEfi(true, false);
			if (IstProduktBl)
			{
				efiAblauf.StandardWert = (string)VoreinstellungsBl.GetWertEfiTarifoptimierungEinstellung(efiAblauf, topVoreinstellungen);
			}
			else
			{
				efiAblauf.StandardWert = BT_EnumPortfoliomanagementErweitert.NichtErwuenscht.Wert.ToString();
			}
			efiAblauf.AddTo(gruppe, top, GetWertEfiTarifoptimierungEinstellung, SetWertEfiTarifoptimierungEinstellung);		
		}

		/// <summary>
		/// Builds the disability (BU) block: the conditions field, the max-end-age yes/no switch,
		/// an optional end-age field and the contribution waiver switch.
		/// </summary>
		private void GetEfisVoreinstellungenBerufsunfaehigkeit (BT_ErfassungsfeldInfo gruppe, BT_TarifOptimierung top, BT_TarifOptimierung topVoreinstellungen, BT_Produkt produkt)
		{
			BT_Person person = VersichertePerson;
			
			gruppe.Add (BT_ErfassungsfeldFabrik.InfoUeberschriftFett ("BU", "BU-Absicherung"));
			// Creating top.Bu here keeps the later reads of top.Bu.MaxEndalter free of a null
			// check. Auspraegung is then always forced to KomfortBU, whatever was stored before.
			if (top.Bu == null)
			{
				top.Bu = new BT_TopBu();
			}
			top.Bu.Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU;

			BT_ErfassungsfeldInfo<string> efiAuspraegung = BT_BavEFIs.BuBedingungenTop();
			
			if (IstProduktBl)
			{
				efiAuspraegung.StandardWert = (string)VoreinstellungsBl.GetWertEfiTarifoptimierungEinstellung(efiAuspraegung, topVoreinstellungen);
			}
			efiAuspraegung.AddTo (gruppe, top, GetWertEfiTarifoptimierungEinstellung, SetWertEfiTarifoptimierungEinstellung);

			BT_ErfassungsfeldInfo<bool?> efiMaxEndalterJaNein = BT_BavEFIs.MaxEndalterBuJaNein();
			if (IstProduktBl)
			{
				efiMaxEndalterJaNein.StandardWert = (bool?)VoreinstellungsBl.GetWertEfiTarifoptimierungEinstellung(efiMaxEndalterJaNein, topVoreinstellungen);
			}
			efiMaxEndalterJaNein.AddTo(gruppe, top, GetWertEfiTarifoptimierungEinstellung, SetWertEfiTarifoptimierungEinstellung);
			
			// The end-age field appears only when MaxEndalter is not true; a null flag counts as
			// false, so the field is shown then too.
			if (top != null && top.Bu != null && !top.Bu.MaxEndalter.GetValueOrDefault(false))
			{
				// 70 is both the default upper bound and the fallback when no product limit or
				// retirement age is known.
				const int maxBuzEndalter = 70;
				BT_ErfassungsfeldInfo<int?> efiMaxEndalterBu = BT_BavEFIs.MaxEndalterBu();
				efiMaxEndalterBu.Max = maxBuzEndalter;
				
				if (IstProduktBl)
				{
					efiMaxEndalterBu.StandardWert = (int?)VoreinstellungsBl.GetWertEfiTarifoptimierungEinstellung(efiMaxEndalterBu, topVoreinstellungen);
					
					// Outside product BL mode Max stays at 70. In BL mode the product-specific
					// maximum replaces 70 when MaxBuzEndalter returns a value.
					int maxEndalter = new BT_VersichertBisAlterBuz(produkt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA)).MaxBuzEndalter(person) ?? maxBuzEndalter;
					BT_Zusage zusage = GetZusage(false);
					if (zusage.AltersleistungsBeginn != null && zusage.AltersleistungsBeginn.Alter != null)
					{
						// Max becomes the smaller of the product maximum and the retirement start
						// age. For example, a maximum of 67 and LaufzeitJahre 65 give Max 65. If
						// the Zusage has no retirement age, Max stays at 70.
						efiMaxEndalterBu.Max = Math.Min (maxEndalter, zusage.AltersleistungsBeginn.Alter.LaufzeitJahre ?? maxBuzEndalter);
					}
				}
				
				efiMaxEndalterBu.AddTo(gruppe, top, GetWertEfiTarifoptimierungEinstellung, SetWertEfiTarifoptimierungEinstellung);
			}
			
			BT_ErfassungsfeldInfo<bool?> efiBeitragsbefreiungJaNein = BT_BavEFIs.BeitragsbefreiungJaNein();
			
			if (IstProduktBl)
			{
				// Waiver is possible only if the date on which the person reaches the highest BUZ
				// entry age lies after the tariff begin date. For example, with an entry limit of
				// 55, a person who turns 55 after Beginn is still eligible. The birth date must be
				// set because .Value is read.
				if (VersichertePerson.Geburtsdatum_DateTime.Value.AddYears(BT_ZVS_Buz.HoechsteintrittsalterBuz(produkt, AktuellerBenutzer)) > top.Beginn_DateTime)
				{
					efiBeitragsbefreiungJaNein.StandardWert = (bool?) VoreinstellungsBl.GetWertEfiTarifoptimierungEinstellung (efiBeitragsbefreiungJaNein, topVoreinstellungen);
					// A field update is requested only for persons who are not pensioners and have
					// no invalidity cover.
					if (!person.HatStatusRentner() && !HatInvalidenversorgung())
					{
						efiBeitragsbefreiungJaNein.UpdateNoetig = true;
					}
				}
				else
				{
					// When the entry age is exceeded, false is written into top at once, and the
					// field is hidden with an explanatory hint.
					efiBeitragsbefreiungJaNein.Wert = false;
					SetWertEfiTarifoptimierungEinstellung(efiBeitragsbefreiungJaNein, top);
					efiBeitragsbefreiungJaNein.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
					efiBeitragsbefreiungJaNein.AddHinweis ("Bei diesem Eintrittsalter ist die Beitragsbefreiung nicht möglich.");
				}
			}

			// The field is added in every case, including the hidden one, so the group always
			// contains it.
			efiBeitragsbefreiungJaNein.AddTo(gruppe, top, GetWertEfiTarifoptimierungEinstellung, SetWertEfiTarifoptimierungEinstellung);
		}

		/// <summary>
		/// Adds a heading and the single partially dynamic bonus-pension field for capitalising the
		/// previous reinsurance.
		/// </summary>
		private void GetEfisVoreinstellungenVerrentung (BT_ErfassungsfeldInfo gruppe, BT_TarifOptimierung top)
		{
			gruppe.Add (BT_ErfassungsfeldFabrik.InfoUeberschriftFett ("Kapitalisierung", "Kapitalisierung bisheriger Rückdeckungsversicherung"));
			BT_BavEFIs.VerrentungTeildynamischeBonusrente().AddTo (gruppe, top, GetWertEfiTarifoptimierungEinstellung, SetWertEfiTarifoptimierungEinstellung);
		}

		/// <summary>
		/// Erstellt und liefert die Erfassungsfelder für den Gruppenabschnitt "Personendaten" in der Versorgungskonzeption der BAV Anwendung (Pensionszusage ist keine BAV).
		/// </summary>
		/// <returns>Erfassungsfelder</returns>
		private List<BT_ErfassungsfeldInfo> GetPersonendatenErfassungsfelder(bool pruefen)
		{
			// Groups are added in a fixed order: company data, person, survivors (only if widow
			// cover is allowed), HGB parameters, then debug buttons when BLLebenOF returns any.
			List<BT_ErfassungsfeldInfo> testWieInfo = new List<BT_ErfassungsfeldInfo>();
			
			{
				BT_ErfassungsfeldInfo efi = GetGruppeUnternehmensdaten();
				testWieInfo.Add(efi);
			}
			
			{
				BT_ErfassungsfeldInfo efiVP = GetGruppePerson(pruefen);
				testWieInfo.Add(efiVP);
				
				if (VersichertePerson.IstInvalidenversorgungErlaubt())
				{
					// Invalidity fields are appended to the person group rather than added as a
					// group of their own.
					GetGruppeInvaliditaet(efiVP);
				}
			}
			
			if (VersichertePerson.IstWitwenversorgungErlaubt())
			{
				BT_ErfassungsfeldInfo efi = GetGruppeHinterbliebene();
				testWieInfo.Add(efi);
			}

			{
				BT_ErfassungsfeldInfo efi = GetGruppeHgbParameter();
				testWieInfo.Add (efi);
			}

			{
				BT_ErfassungsfeldInfo efi = BLLebenOF.GetDebugButtonsFuerEinstellungenAngebotPlus();
				if (efi != null)
				{
					testWieInfo.Add(efi);
				}
			}

			return testWieInfo;
		}


		/// <summary>
		/// Methode Gruppe Unternehmensdaten der Pensionszusage
		/// </summary>
		/// <returns></returns>
		private BT_ErfassungsfeldInfo GetGruppeUnternehmensdaten()
		{
			// The tax rate is bounded to 0–100 % and defaults to 30 % via the AddTo overload that
			// takes a default value.
			uint maxSteuersatz = 100;
			uint voreinstellungSteuersatz = 30;

			BT_ErfassungsfeldInfo info = new BT_ErfassungsfeldInfo("GruppeUnternehmensdaten", "Unternehmensdaten");

			BT_ErfassungsfeldInfo<decimal?> effSteuersatz = new BT_ErfassungsfeldInfo<decimal?>() {Schluessel = "Steuersatz", AnzeigeText = "Steuersatz", Min = 0M, 	Max = maxSteuersatz, Einheit = "%"};
			effSteuersatz.AddTo (info, GetWertEfiUnternehmensdaten, voreinstellungSteuersatz, SetWertEfiUnternehmensdaten, true);

			BT_BavEFIs.Bilanzstichtag().AddTo (info, GetWertEfiUnternehmensdaten, SetWertEfiUnternehmensdaten, true);


			return info;
		}

		/// <summary>
		/// Methode Gruppe Hinterbliebene der BAV
		/// </summary>
		/// <returns></returns>
		private BT_ErfassungsfeldInfo GetGruppeHinterbliebene()
		{
			BT_ErfassungsfeldInfo info = new BT_ErfassungsfeldInfo("GruppeHinterbliebenenleistung", "Hinterbliebene");

			// The checkbox value is checked after AddTo, which is given GetWertEfiHinterbliebenen
			// as its getter. The partner and child fields are built only when that value is true.
			BT_ErfassungsfeldInfo<bool?> efiHinterbliebenenschutz = new BT_ErfassungsfeldInfo<bool?>("Hinterbliebenenschutz", "Berücksichtigung Hinterbliebenenleistung") {UpdateNoetig = true};
			efiHinterbliebenenschutz.AddTo(info, null, GetWertEfiHinterbliebenen);
			if (efiHinterbliebenenschutz.Wert == true)
			{
				BT_Person versicherterPartner = VersichertePerson;
				BT_Person ehepartner = EhegatteBzwLebenspartner;
				
				BT_Produkt produkt = LebenProdukt;
				BT_Elementarprodukt produktHauptversicherung = produkt == null ? null : produkt.GetHauptVersicherung();

				new BT_ErfassungsfeldInfo<string>("Vorname", "Vorname").AddTo(info, ehepartner, BLLebenOF.getWertPersonObj);

				new BT_ErfassungsfeldInfo<string>("Nachname", "Nachname").AddTo(info, ehepartner, BLLebenOF.getWertPersonObj);

				BT_ErfassungsfeldInfo<DateTime?> efiGeburtsdatumPartner = BT_LebenEfiFactory.GeburtsdatumPartnerEFI;
				efiGeburtsdatumPartner.UpdateNoetig = false;
				efiGeburtsdatumPartner.AddTo (info, ehepartner, BLLebenOF.getWertPersonObj);

				if (produkt != null && produkt.IstPensionszusage())
				{
					// For a pension commitment, the latest allowed partner birth date is 16 years
					// before today.
					efiGeburtsdatumPartner.Max = DateTime.Today.AddYears(-16);
					efiGeburtsdatumPartner.MaxFehlerText = "Der Ehepartner muss mindestens 16 Jahre alt sein.";
				}

				BT_ErfassungsfeldInfo<string> efiGeschlechtPartner = BT_LebenEfiFactory.GeschlechtEFI;
				efiGeschlechtPartner.AnzeigeText = "Geschlecht Ehegatte";
				efiGeschlechtPartner.Uid = "geschlechtPartner";
				efiGeschlechtPartner.AddTo(info, ehepartner, BLLebenOF.getWertPersonObj);

				if (produkt != null && produkt.BAV != null && produkt.BAV.Zusageform == BT_ST_Zusageform.leistungsorientierteGehaltsumwandlung && produktHauptversicherung != null && produktHauptversicherung.MitversichertePerson == null)
				{
					//In einem bAV-Vertrag mit leistungsorientierter Gehaltsumwandlung sind Ehegatten nicht versicherbar, daher sind die Eingabefelder auch nicht als Pflichtfelder anzusehen.
					efiGeburtsdatumPartner.PflichtFeld = false;
					efiGeschlechtPartner.PflichtFeld = false;
				}

				// The child count is read from the insured person, while the name, birth date and
				// gender fields are bound to the spouse object.
				BT_LebenEfiFactory.AnzahlKinderEFI.AddTo (info, versicherterPartner, BLLebenOF.getWertPersonObj);

				for (int i = 0; i < AnzahlKinder; i++)
				{
					// ElementAt(i) expects Daten to hold at least AnzahlKinder children for the
					// insured person.
					BT_Person kind = Daten.GetKinder(versicherterPartner.PartnerID).ElementAt (i) as BT_Person;
					// Keys are "Waise0", "Waise1" and so on, which is the prefix
					// SetWertEfiHinterbliebenen parses back into an index. Allowed birth dates run
					// from 27 years ago to 3 years ahead.
					BT_ErfassungsfeldInfo<DateTime?> efiGeburtsdatumKind = new BT_ErfassungsfeldInfo<DateTime?> {Schluessel = "Waise" + i, AnzeigeText = (i + 1) + ". Kind - Geburtsdatum", Min = DateTime.Today.AddYears(-27), Max = DateTime.Today.AddYears(3)};
					efiGeburtsdatumKind.MinFehlerText = "Das Geburtsdatum darf nicht vor dem " + efiGeburtsdatumKind.Min.Value.ToShortDateString() + " liegen";
					efiGeburtsdatumKind.MaxFehlerText = "Das Geburtsdatum darf nicht nach dem " + efiGeburtsdatumKind.Max.Value.ToShortDateString() + " liegen";
					// The child object is the context, so the getter can return that child's birth
					// date.
					efiGeburtsdatumKind.AddTo (info, kind, GetWertEfiHinterbliebenen);
				}
			}

			return info;
		}

		/// <summary>
		/// Dispatches each expander of the tab by its key. Keys not listed, such as the debug
		/// group, are skipped without writing anything.
		/// </summary>
		private void SetWertPersonendaten (BT_ErfassungsfeldInfo efiTab)
		{
			foreach (BT_ErfassungsfeldInfo efiExpander in efiTab.KindInfos)
			{
				switch (efiExpander.Schluessel)
				{
					case "GruppeVP1":
						SetWertGruppePerson(efiExpander);
						break;
					case "GruppeHinterbliebenenleistung":
						SetWertGruppeHinterbliebenen(efiExpander);
						break;
					case "GruppeUnternehmensdaten":
						SetWertGruppeUnternehmensdaten(efiExpander);
						break;
					case "GruppeHgbParameter":
						SetWertGruppeHgbParameter(efiExpander);
						break;
				}
			}
		}

		private void SetWertGruppeUnternehmensdaten(BT_ErfassungsfeldInfo efiExpander)
		{
			foreach (BT_ErfassungsfeldInfo efi in efiExpander.KindInfos)
			{
				SetWertEfiUnternehmensdaten(efi);
			}
		}

		private void SetWertEfiUnternehmensdaten(BT_ErfassungsfeldInfo efi)
		{
			switch (efi.Schluessel)
			{
				case "Steuersatz":
				{
					BT_Person person = VersichertePerson;
					if (person != null)
					{

						// The tax rate is stored on the insured person's first employer. If there
						// is none, a new legal person with a fresh GUID is registered as employer
						// first. Without an insured person nothing is stored.
						BT_JuristischePerson arbeitgeber = TAA.GetArbeitgeber(person.PartnerID).FirstOrDefault() as BT_JuristischePerson;
						if (arbeitgeber == null)
						{
							arbeitgeber = new BT_JuristischePerson {PartnerID = Guid.NewGuid().ToString()};
							TAA.SetArbeitgeber(person, arbeitgeber);
						}
						arbeitgeber.Steuersatz = efi.WertDezimal();
					}
				}
				break;
				case "Bilanzstichtag":
				{
					// The balance sheet date text is written into the Zusage obtained with
					// argument true.
					BT_Zusage zusage = GetZusage(true);
					BT_BilanzstichtagInfo.FuelleBipro (efi.WertText(), zusage);
				}
				break;
			}
		}

		private void SetWertGruppeHinterbliebenen(BT_ErfassungsfeldInfo efiExpander)
		{
			foreach (BT_ErfassungsfeldInfo efi in efiExpander.KindInfos)
			{
				SetWertEfiHinterbliebenen(efi);
			}
		}

		private void SetWertEfiHinterbliebenen(BT_ErfassungsfeldInfo efi)
		{
			switch (efi.Schluessel)
			{
				case "Hinterbliebenenschutz":
					BT_Person ehepartner = EhegatteBzwLebenspartner;
					// Compares existing widow cover with the new checkbox state. Turning it off
					// removes the cover and turning it on adds one BT_WitwenVersorgung, so
					// repeated saves with the same state change nothing.
					bool hinterbliebenenschutz = HatWitwenversorgung();
					bool neuerHinterbliebenenschuttz = efi.WertBool() ?? false;
					if (hinterbliebenenschutz && !neuerHinterbliebenenschuttz)
					{
						LoescheWitwenversorgung ();
					}
					else if (!hinterbliebenenschutz && neuerHinterbliebenenschuttz)
					{
						GetZusage(true).Versorgung.Add(new BT_WitwenVersorgung());
					}
					if (neuerHinterbliebenenschuttz && ehepartner == null)
					{
						// Enabling survivor protection with no partner sets the insured person as
						// married via SetVerheiratet.
						VersichertePerson.SetVerheiratet (ref ehepartner, PartnerListe);
					}
					break;
				case "GebDatPartner":
				case "Geschlecht":
				case "Vorname":
				case "Nachname":
				{
					// Partner fields go to the spouse or, failing that, the co-insured person. If
					// neither exists, a new person with a fresh GUID is married to the insured
					// person before the value is set.
					BT_Person lebenspartner = EhegatteBzwLebenspartner ?? MitVersichertePerson;
					if (lebenspartner == null)
					{
						BT_Partner kunde = Kunde;
						Daten.GetLebenspartnerEhepartner(kunde.PartnerID);
						lebenspartner = new BT_Person() {PartnerID = Guid.NewGuid().ToString()};
						VersichertePerson.SetVerheiratet(ref lebenspartner, PartnerListe);
					}
					BLLebenOF.setWertPersonObj(efi, lebenspartner);
				}
				break;

				case "AnzahlKinder":
					BLLebenOF.setWertPersonObj(efi, VersichertePerson);
					break;

				default:
				{
					if (efi.Schluessel.StartsWith("Waise"))
					{
						// "Waise2", for example, yields index 2, which is accepted only if
						// AnzahlKinder is at least 3. Non-numeric suffixes are ignored.
						string kindIndex = efi.Schluessel.Substring("Waise".Length);
						int kindID = 0;
						if (int.TryParse (kindIndex, out kindID) && kindID <= AnzahlKinder - 1)
						{
							if (Daten.GetKinder(VersichertePerson.PartnerID).Count == 0)
							{
								// If the insured person has no children yet, SetKinder(1, …) runs
								// before the child at the parsed index is looked up.
								SetKinder(1, VersichertePerson);
							}
							BT_Person kind = Daten.GetKinder(VersichertePerson.PartnerID).ElementAtOrDefault(kindID) as BT_Person;
							kind.Geburtsdatum_DateTime = efi.WertDatum();
						}
					}
					break;
				}
			}
		}

		/// <summary>
		/// Supplies values for the survivor fields: a child's birth date for "Waise" keys when the
		/// context is a person, and the checkbox state for "Hinterbliebenenschutz". Any other key
		/// yields null.
		/// </summary>
		private object GetWertEfiHinterbliebenen(BT_ErfassungsfeldInfo efi, object person)
		{
			if (efi.Schluessel.StartsWith("Waise"))
			{
				BT_Person kind = person as BT_Person;
				if (kind != null)
				{
					return kind.Geburtsdatum_DateTime;
				}
			}

			if (efi.Schluessel == "Hinterbliebenenschutz")
			{
				BT_Produkt produkt = LebenProdukt;
				// For products with Bolz the checkbox reflects whether a spouse or partner exists;
				// otherwise it reflects whether widow cover exists.
				return produkt != null && produkt.HatBolz() ? EhegatteBzwLebenspartner != null : HatWitwenversorgung();
			}

			return null;
		}
	}
}
