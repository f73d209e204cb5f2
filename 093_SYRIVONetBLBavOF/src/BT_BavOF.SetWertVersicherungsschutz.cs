/*
 * Writes the value of one edited entry field into the pension product model: the main insurance,
 * the insured person, contributions, durations, dynamics and survivor or pension data. The method
 * does nothing when an analysis is present or the field is flagged not to run its setter. A field
 * that names its own setter method is handed to that method by reflection; otherwise a switch on
 * the field key picks the update, mostly through static helper classes. Product, main insurance
 * and insured person are read once up front and shared by every case. Some cases chain follow-up
 * updates, and the pension-start case flags sibling fields so that their setters are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BAV.Auswahllisten;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;
using BT_DMErweiterungen = SYRIVO.Net.BL.BAV.BT_DMErweiterungen;
using static SYRIVO.Net.BL.BavOF.BT_BavEfiSchluessel;
using static SYRIVO.Net.BL.BasisOF.BT_AllgemeineEfiSchluessel;
using static SYRIVO.Net.BL.LebenOF.BT_LebenErfassungsfeldSchluessel;

namespace SYRIVO.Net.BL.BavOF {
	/// <summary>
	/// Modul-Basisklasse für Oberflächen-Steuerung von Produkten in Aspekten Antrag und Analyse Neue BAV.
	/// </summary>
	public partial class BT_BavOF :
		/// <summary>
		/// Modul-Steuerung Neue BAV.
		/// </summary>
		BT_BAV, IBT_Oberflaechensteuerung,
		/// <summary>
		/// Druck.
		/// </summary>
		IBT_Druck {

		/// <summary>
		/// Setter für Element "Versicherungsschutz" samt Kind-Elementen.
		/// </summary>
		/// <param name="efi">Erfassungsfeld-Info bzw. dessen Ableitung.</param>
		internal void SetWertVersicherungsschutz(BT_ErfassungsfeldInfo efi) {
			// The skip flag is set on the Dauer and EndAlter sibling fields by the Rentenbeginn
			// case below, so they do not overwrite the values it has just derived.
			if (Analyse != null || efi.IstSetterNichtAufrufen())
				return;
			var produkt = BavProdukt();
			var hv = produkt.GetHauptVersicherung();
			var vtPerson = VersichertePerson;
			if (!string.IsNullOrWhiteSpace(efi.SetWertMethode)) {
				// GetMethod with only a name finds public methods alone, so a non-public setter
				// ends up in MissingMethodException. Overloads with that name make GetMethod throw
				// AmbiguousMatchException. The method found must take the field info as its single
				// argument, or Invoke throws.
				var mi = GetType().GetMethod(efi.SetWertMethode);
				if (mi == null)
					throw new MissingMethodException(GetType().Name, efi.SetWertMethode);
				mi.Invoke(this, new object[] { efi });
				// Returning here keeps the key switch from running a second time for the same
				// field.
				return;
			}
			// Wertzuweisung
			switch (efi.Schluessel) {
			case "Gesellschaft":
				BT_GesellschaftInfo.FuelleBipro(efi.WertText(), produkt);
				// Choosing the company with the NBL key also switches the care option off on the
				// main insurance.
				if (efi.WertText() == BT_GesellschaftInfo.NBL.Schluessel)
					BLLebenOF.SetPflegeOption(hv, false);
				break;
			case "MitarbeiterTarif":
				var mitarbeitertarif = efi.WertBool();
				SetMitarbeitertarifGewaehlt(produkt, mitarbeitertarif);
				break;
			case nameof(Pflegeoption):
				var pflegeOption = efi.WertBool();
				BLLebenOF.SetPflegeOption(hv, pflegeOption);
				break;
			case nameof(TarifArt):
				// The current tariff type is read before FuelleBipro overwrites it, so the check
				// below compares the old key with the new selection.
				var tarifArt = BT_TarifArtInfo.Create(produkt);
				var auswahl = efi.WertText();
				BT_TarifArtInfo.FuelleBipro(auswahl, produkt);
				// Only a change to a BU tariff type removes the extra labour-protection riders.
				// Entries whose IstHauptversicherung is null are kept, because only an explicit
				// false matches.
				if (tarifArt != null && tarifArt.Schluessel != auswahl && BT_TarifArtInfo.AlleBU().Any(x => x.Schluessel == auswahl))
					produkt.Elementarprodukt.RemoveAll(eintrag => (eintrag is BT_ArbeitskraftAbsicherung && ((BT_ArbeitskraftAbsicherung)eintrag).IstHauptversicherung == false));
				break;
			case nameof(TarifAuspraegung):
				if (!(efi is BT_ErfassungsfeldInfo<string> efiString))
					break;
				// A value missing from a non-empty selection list is cleared. The main insurance
				// then keeps only the attributes common to every listed option, e.g. options with
				// {x,y} and {y,z} leave {y}. If any option has no further-attribute list, the
				// further attributes end up empty.
				if (efiString.AuswahlListe != null && efiString.AuswahlListe.Any() && !efiString.AuswahlListe.Any(x => x.Schluessel == efiString.Wert)) {
					efiString.Wert = null;
					var vt = BT_TarifAuspraegungInfo.Create(efiString.AuswahlListe.First().Schluessel);
					if (vt != null) {
						IEnumerable<BT_ST_Produktattribut> produktAttr = vt.ProduktAttribute;
						IEnumerable<BT_ST_WeiteresProduktAttribut> weitereProduktAttr = vt.WeitereProduktAttribute;
						foreach (var vtNeu in efiString.AuswahlListe.Skip(1)) {
							var vtString = BT_TarifAuspraegungInfo.Create(vtNeu.Schluessel);
							produktAttr = produktAttr.Intersect(vtString.ProduktAttribute);
							if (vtString.WeitereProduktAttribute == null)
								weitereProduktAttr = new BT_ST_WeiteresProduktAttribut[0];
							else if (weitereProduktAttr != null)
								weitereProduktAttr = weitereProduktAttr.Intersect(vtString.WeitereProduktAttribute);
							else weitereProduktAttr = new BT_ST_WeiteresProduktAttribut[0];
						}
						// The Intersect chains are deferred and only run during AddRange, after
						// the lists have been cleared.
						hv.Produktattribut.Clear();
						hv.Produktattribut.AddRange(produktAttr);
						hv.WeiteresProduktAttribut.Clear();
						hv.WeiteresProduktAttribut.AddRange(weitereProduktAttr);
					}
				}
				// Wert may be null here when the selection was reset above.
				BT_TarifAuspraegungInfo.FuelleBipro(efiString.Wert, produkt, vtPerson);
				break;
			case "BeitragsgarantieStufe":
			case "VorgabeGarantierteErlebensfallleistung":
				BLLebenOF.setWertInVersicherungsschutz(efi, ref produkt);
				break;
			case nameof(Berufsstand):
				BT_BerufsstandInfo.FuelleBipro(efi.WertText(), vtPerson);
				break;
			case nameof(HoechsteBerufsausbildung):
			case nameof(HoechsterBildungsabschluss):
			case nameof(AnteilBuerotaetigkeit):
			case nameof(Leitungsfunktion):
			case nameof(Nikotinkonsum):
				BLLebenOF.setWertPersonObj(efi, vtPerson);
				break;
			case nameof(BuBedingungen):
				BLLebenOF.setWertInVersicherungsschutz(efi, ref produkt);
				break;
			case nameof(TarifStufe):
				BT_TarifstufeInfo.FuelleBipro(efi.WertText(), produkt);
				setVertragsPartnerFuerFGFinenz(produkt);
				break;
			case nameof(Beruf):
				BLLebenOF.setWertPersonObj(efi, vtPerson);
				break;
			case nameof(ErmittlungsartBerufsgruppe):
				BT_ErmittlungsartBerufsgruppeInfo.FuelleBipro(produkt, vtPerson, efi.WertText());
				break;
			case "EingabeBerufsgruppe":
				BT_BerufsgruppeInfo.FuelleBipro(produkt, vtPerson, efi.WertText());
				break;
			case "Versicherungsbeginn":
				// The new start date is set first, then the duration is recomputed from the end
				// age. After that, any contribution lasting longer than its element product gets a
				// copy of the element's duration, so that no two contributions share one BT_Dauer
				// instance.
				produkt.SetBeginn(efi.WertDatum());
				DauerAusEndalterSetzen(produkt);
				foreach (SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt elProd in produkt.Elementarprodukt)
					if (elProd.Beitrag.Any(beitrag => beitrag.Dauer > elProd.Dauer))
						elProd.Beitrag.ForEach(beitrag => beitrag.Dauer = (BT_Dauer)elProd.Dauer.Clone());
				BelegeZusageDatumKompaktRechner();
				break;
			case nameof(ZusageBeginn):
				if (produkt?.BAV == null)
					break;
				// The field's type picks the overload: date fields pass a date, all others pass
				// the raw text.
				if (efi is BT_ErfassungsfeldInfo<DateTime?>)
					BT_EntgeltumwandlungInfo.FuelleBipro(efi.WertDatum(), produkt);
				else
					BT_EntgeltumwandlungInfo.FuelleBipro(efi.WertText(), produkt);
				// The tax date is only moved when the person already has tax data with a year or
				// month set. It relies on the commitment date having been set by FuelleBipro.
				if (vtPerson?.Einkommenssteuer == null || (vtPerson.Einkommenssteuer.SteuerJahr == null && vtPerson.Einkommenssteuer.SteuerMonat == null))
					break;
				vtPerson.Einkommenssteuer.SetSteuerTermin(produkt.BAV.Zusagedatum_DateTime.Value);
				break;
			case "EndAlter":
				if (hv == null)
					break;
				var endalter = efi.WertZahl();
				hv.Endalter = endalter;
				// Only the main insurance passes its end age on. The pension start is recomputed
				// only when it is defined by a completed year of life.
				if (hv.IstHauptversicherung != true)
					break;
				AktualisiereEndalterDerHV(endalter, produkt);
				var rentenbeginnSchluessel = BT_RentenbeginnInfo.GetSchluessel(hv.VorgabeRentenbeginn);
				if (rentenbeginnSchluessel != BT_RentenbeginnInfo.VollendetesLebensjahr.Schluessel)
					break;
				SetzeRentenbeginn(rentenbeginnSchluessel, produkt, vtPerson);
				break;
			case nameof(Rentenbeginn):
				string s = efi.WertText();
				// The duration in years is read before and after the pension start is applied. The
				// insured person's birth date decides whether the start is derived or only stored.
				var ddd = hv.DauerInJahren();
				if (vtPerson?.Geburtsdatum_DateTime == null)
					BT_RentenbeginnInfo.FuelleBipro(s, hv);
				else
					SetzeRentenbeginn(s, produkt, vtPerson);
				var dauer = hv.DauerInJahren();
				// The payment duration shifts by the same amount as the duration, e.g. payment 30,
				// old 35, new 37 gives 30+37-35 = 32. A missing payment duration makes the start
				// null. With the whole-year option the months are passed as null.
				if (ddd != null && dauer != null && ddd != dauer) {
					var beitragsdauer = hv.GetBeitragszahlungsdauerInJahren() + dauer;
					var start = beitragsdauer - ddd;
					if (s == BT_RentenbeginnInfo.Ganzjaehrig.Schluessel)
						SetBeitragDauer(start, null, produkt);
					else
						SetBeitragDauer(start, hv.GetBeitragszahlungsdauerLaufzeitMonate(), produkt);
				}
				// The Dauer and EndAlter setters are suppressed because those values follow from
				// the pension start set here.
				if (IstProduktBl && (efi.IstAktualisiert() || s == BT_RentenbeginnInfo.GesetzlicherRentenbeginn.Schluessel)) {
					efi.SetGeschwisterInfoSetterNichtAufrufen(nameof(BT_BavEfiSchluessel.Dauer));
					efi.SetGeschwisterInfoSetterNichtAufrufen("EndAlter");
				}
				break;
			case nameof(VorgabeArt):
				string neueVorgabeArt = efi.WertText();
				// The old target value is read before the type changes and written back
				// afterwards, so the number carries over to the new target type.
				decimal? oldValue = BT_Vorgabewert.GetVorgabeWert(produkt, true);
				BT_VorgabeArtInfo.FuelleBipro(neueVorgabeArt, produkt);
				BT_Vorgabewert.SetVorgabeWert(oldValue, produkt);
				// Guaranteed-pension target types drop the employer, employee and total
				// contribution entries.
				if (neueVorgabeArt == BT_VorgabeArtInfo.RenteMonatlichGarantiert.Schluessel || neueVorgabeArt == BT_VorgabeArtInfo.JahresrenteGarantiertBezogenAufRente.Schluessel)
					produkt.Beitrag.RemoveAll(x => (x.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag) || (x.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag) || (x.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01));
				break;
			case nameof(BT_BavEfiSchluessel.VorgabeWert):
				SetWertVorgabeWert(efi);
				break;
			case nameof(HinterbliebenenRenteArt):
				if (hv is BT_Rente) {
					BT_HinterbliebenenVorgabeInfo.FuelleBipro(efi.WertText(), (hv as BT_Rente));
				}
				break;
			case nameof(HinterbliebenenRenteWert):
				if (hv is BT_Rente r && r.Hinterbliebenenversorgung != null) {
					var vorg = efi.WertDezimal();
					// An absolute target is entered monthly and stored per year, so it is
					// multiplied by 12; e.g. 5 entered becomes 60. A percentage stays as entered.
					if (r.Hinterbliebenenversorgung.VorgabeArt == BT_ST_VorgabeArt.Absolut)
						vorg *= 12;
					r.Hinterbliebenenversorgung.VorgabeWert = vorg;
				}
				break;
			case nameof(AnalyseNeuAGVorgabeArt):
				BT_AgBeitragInfo.FuelleBipro(efi.WertText(), produkt);
				break;
			case nameof(AnalyseNeuAGBeitragBavEur):
				string vorgabeArtEurant = VorgabeArt;
				BT_Beitrag AGBeitragGesamtEur = produkt.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
				decimal BetragAgAltEur = produkt.GetAgBeitragEur() ?? 0m;
				decimal? newBeitragAGEur = efi.WertDezimal();

				// With a gross-contribution target and a percent-based employer share, the total
				// moves by the euro difference, e.g. total 200, old 20, new 30 gives 210. A null
				// new value counts as 0.
				if (vorgabeArtEurant == BT_VorgabeArtInfo.BruttoBeitrag.Schluessel && produkt.BAV != null) {
					if (produkt.BAV.VorgabeAgBeitrag == BT_ST_AgBeitrag.i_Prozent && AGBeitragGesamtEur != null && AGBeitragGesamtEur.Betrag != null) {
						AGBeitragGesamtEur.Betrag = AGBeitragGesamtEur.Betrag + (newBeitragAGEur ?? 0) - BetragAgAltEur;
					}
				}
				BT_DMErweiterungen.SetAgBeitragEur(produkt, newBeitragAGEur);
				break;
			case nameof(AnalyseNeuAGBeitragProzent):
				decimal? newAGBeitragProzent = efi.WertDezimal();
				string vorgabeArtProz = VorgabeArt;
				BT_Beitrag AGBeitragGesamt = produkt.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
				decimal AGBeitragAltProz = produkt.GetAgBeitragProzent() ?? 0m;
				if (vorgabeArtProz == BT_VorgabeArtInfo.BruttoBeitrag.Schluessel && produkt.BAV != null) {
					if (produkt.BAV.VorgabeAgBeitrag == BT_ST_AgBeitrag.i_Prozent && AGBeitragGesamt != null && AGBeitragGesamt.Betrag != null) {
						BT_Beitrag AGBeitragArbeitnehmer = produkt.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
						BT_Beitrag VwlBeitragAGAnteil = produkt.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL);
						BT_Beitrag VwlBeitragAG = produkt.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.VwlAn);
						decimal AGBeitragArbeitnehmerBetrag = AGBeitragArbeitnehmer != null ? AGBeitragArbeitnehmer.Betrag ?? decimal.Zero : decimal.Zero;
						decimal VWLBeitragAGAnteilBetrag = VwlBeitragAGAnteil != null ? VwlBeitragAGAnteil.Betrag ?? decimal.Zero : decimal.Zero;
						decimal VwlBeitragAGBetrag = VwlBeitragAG != null ? VwlBeitragAG.Betrag ?? decimal.Zero : decimal.Zero;
						var ag = newAGBeitragProzent ?? decimal.Zero;
						// The percent difference is applied to the sum of the employee, VWL-share
						// and VWL amounts and rounded to cents, e.g. 15 to 20 percent on 300 adds
						// 15.00 to the total.
						decimal AGBeitragVwlAN = (ag - AGBeitragAltProz) * 0.01m; //Prozentdifferenz in Bruchteil wandeln
						AGBeitragGesamt.Betrag = AGBeitragGesamt.Betrag + Math.Round((AGBeitragVwlAN * (AGBeitragArbeitnehmerBetrag + VWLBeitragAGAnteilBetrag + VwlBeitragAGBetrag)), 2, MidpointRounding.AwayFromZero);
					}
				}
				BT_DMErweiterungen.SetAgBeitragProzent(produkt, newAGBeitragProzent);
				break;
			case "AnalyesNeuVwl":
				BT_VwlUmwandlungInfo.FuelleBipro(efi.WertText(), KundeAlsPerson, produkt);
				break;
			case nameof(VwlAnteil):
				var vwlFuerFG = efi.WertDezimal();
				SetVwlInProduktUndEinkommen(produkt, vwlFuerFG);
				break;
			case nameof(AvwlAnteil):
				var avwlFuerFG = efi.WertDezimal();
				produkt.SetAvwlBeitrag(avwlFuerFG, false);
				break;
			case "Zahlweise":
				BT_ST_Zahlungsweise? zahlungsweise = BT_DatenAllgemein.GetEnumAusText<BT_ST_Zahlungsweise>(efi.WertText());
				BT_ZahlweiseFinanzierungsartInfo.SetZahlweise(produkt, zahlungsweise);
				// A pension fund with annual payment forces a wanted payment duration of 10 years
				// and 0 months.
				if (IstPensionsfonds && zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1) {
					BeitragszahldauerGewuenscht = true;
					SetBeitragDauer(10, 0, produkt);
				}
				break;
			case nameof(BeitragDauerJaNein):
				// A null answer leaves the current flag unchanged.
				bool? briefause = efi.WertBool();
				if (briefause != null)
					BeitragszahldauerGewuenscht = (bool)briefause;
				// If no separate payment duration is wanted, it is set to the product duration.
				// Missing months are first set to 0.
				if (
					BeitragszahldauerGewuenscht || produkt.Dauer == null || produkt.Dauer.LaufzeitJahre == null)
					break;
				if (produkt.Dauer.LaufzeitMonate == null)
					produkt.Dauer.LaufzeitMonate = 0;
				SetBeitragDauer(produkt.Dauer.LaufzeitJahre, produkt.Dauer.LaufzeitMonate, produkt);
				break;
			case nameof(BeitragDauer):
				if (produkt.Dauer == null)
					break;
				// SetBeitragDauer is handed in as the callback that writes the payment duration.
				BT_DauerInfo.FuelleBiproBeitragsdauer(produkt, efi, SetBeitragDauer);
				break;
			case nameof(BT_BavEfiSchluessel.Dauer):
				if (produkt == null)
					break;
				BT_DauerInfo.FuelleBiproDauer(produkt, efi, hv.VorgabeRentenbeginn, vtPerson,
				AktualisiereDauer);
				break;
			case nameof(Rentengarantiezeit):
				var rente = hv as BT_Rente;
				var zeit = efi.WertZahl();
				if (rente == null)
					break;
				// A guarantee time is only created when a value is entered, and its months are
				// cleared. An annuity without a guarantee time option loses any stored one.
				if (rente.HatRentengarantiezeit()) {
					if (rente.Garantiezeit == null && zeit != null)
						rente.Garantiezeit = new BT_Dauer();
					if (rente.Garantiezeit == null)
						break;
					rente.Garantiezeit.LaufzeitJahre = zeit;
					rente.Garantiezeit.LaufzeitMonate = null;
				} else
					rente.Garantiezeit = null;
				break;
			case nameof(Rentensteigerung):
				BT_RentensteigerungInfo.FuelleBiPro(efi.WertDezimal(), produkt, KundeAlsPerson, AktuellerBenutzer);
				break;
			case nameof(Dynamik):
				var neueDynamik = efi.WertBool();
				if (neueDynamik == true) {
					// The first dynamic entry is reused, taken from the main insurance or, if
					// there is none, from the product. A new entry is added when none exists.
					var dynamik = hv == null ? produkt.Dynamik.FirstOrDefault() : hv.Dynamik.FirstOrDefault();
					if (dynamik == null) {
						dynamik = new BT_Dynamik();
						if (hv == null)
							produkt.Dynamik.Add(dynamik);
						else
							hv.Dynamik.Add(dynamik);
					}
					dynamik.ArtID = GetDynamikArt();
					dynamik.Beginn_DateTime = produkt.Beginn_DateTime;
					dynamik.Hochrechnung = true;
				} else {
					// Switching dynamics off clears the lists on both the product and the main
					// insurance.
					produkt.Dynamik.Clear();
					if (hv == null)
						break;
					hv.Dynamik.Clear();
				}
				break;
			case nameof(DynamikProzent):
				var dynamikProzent = efi.WertZahl();
				// Null values and values outside 3 to 20 are ignored, and the model keeps its
				// previous percentage.
				if (dynamikProzent == null || dynamikProzent < 3 || dynamikProzent > 20)
					break;
				BT_DynamikProzentwertHV.SetDynamikProzent(produkt, dynamikProzent);
				break;
			case nameof(DynamikEndAlter):
				var dynamikEndAlter = efi.WertZahl();
				if (dynamikEndAlter == null)
					break;
				BT_DynamikEndalterHV.SetDynamikEndalter(produkt, PartnerListe, efi.WertZahl());
				break;
			case nameof(Bruttobeitrag):
				// The commitment year is null when no commitment date exists. The person's stored
				// monthly gross without VWL is reset for that year.
				int? zusagejahr = null;
				if (produkt.BAV?.Zusagedatum_DateTime != null)
					zusagejahr = produkt.BAV.Zusagedatum_DateTime.Value.Year;
				BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag, produkt);
				BT_Vorgabewert.SetVorgabeWert(efi.WertDezimal(), produkt);
				if (vtPerson != null)
					vtPerson.SetBruttoMtlOhneVwl(null, zusagejahr);
				break;
			case nameof(Bruttomonatsgehalt):
				if (vtPerson != null) {
					int? jahr = null;
					if (produkt.BAV?.Zusagedatum_DateTime != null)
						jahr = produkt.BAV.Zusagedatum_DateTime.Value.Year;
					// Setting the salary also deletes the main insurance's earlier target
					// calculations, which depend on it.
					vtPerson.SetBruttoMtlOhneVwl(efi.WertDezimal(), jahr);
					produkt.LoescheVorgabeberechnungenHV();
				}
				break;
			case nameof(Umwandlungsprozentsatz):
				BT_UmwandlungsprozentsatzInfo.FuelleBipro(efi.WertText(), produkt);
				break;
			}
		}
	}
}
