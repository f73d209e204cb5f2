/*
 * Builds input-field groups for an outsourcing calculator. One group covers the TALDAZA
 * insurance-form investment, one covers the RALDATOR reinsurance variant, and a helper adds
 * monthly pension fields for past service. Each field is created by a factory, configured, and
 * attached with AddTo, together with the getter and setter delegates that belong to its group.
 * Building a group also changes the model: it decides BeitragszahldauerGewuenscht, sets the
 * contribution duration, clears a guarantee period and pushes a default tariff level through the
 * setter. Display rules such as hiding fields or swapping bounds are applied after the fields are
 * attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BAV.Auslagerung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavOF.Rechner {

	public partial class BT_AuslagerungRechner : BT_PensionszusageBasisOF {
		/// <summary>
		/// Every field here reads and writes through the
		/// GetWert/SetWertEfiTaldazaVersicherungsfoermig pair, so values are stored wherever those
		/// two methods put them.
		/// </summary>
		private BT_ErfassungsfeldInfo GetGruppeTaldazaVersicherungsfoermig ()
		{
			BT_Person vp = VersichertePerson;
			BT_Produkt pn = BavProdukt();
			BT_Elementarprodukt hv = pn.GetHauptVersicherung();
			BT_Auslagerung a = GetAuslagerung(false);

			BT_ErfassungsfeldInfo gruppe;
			gruppe = new BT_ErfassungsfeldInfo("GruppeVersicherungsfoermig", "Kapitalanlagestrategie der TALDAZA (versicherungsförmig)");
			BT_BavEFIs.AnlagestrategieTaldazaVers(vp).AddTo(gruppe, GetWertEfiTaldazaVersicherungsfoermig, SetWertEfiTaldazaVersicherungsfoermig);
			BT_BavEFIs.TarifartAuslagerung(pn).AddTo(gruppe, GetWertEfiTaldazaVersicherungsfoermig, SetWertEfiTaldazaVersicherungsfoermig);
			BT_ErfassungsfeldInfo<string> efiTarif = BT_BavEFIs.Tarifauspraegung(BT_TarifAuspraegungInfo.ListeTaldazaVersicherungsfoermig(pn, vp));
			efiTarif.AddTo(gruppe, GetWertEfiTaldazaVersicherungsfoermig, SetWertEfiTaldazaVersicherungsfoermig);
			// The guarantee-period field is added only when the main insurance is a BT_Rente, and
			// it is given the key of the tariff field just added.
			if (hv is BT_Rente) {
				AddTaldazaRentengarantiezeitEfi(gruppe, pn, hv as BT_Rente, efiTarif.Schluessel);
			}
			BT_BavEFIs.TarifstufeAuslagerung(BT_TarifstufeInfo.AuswahlTaldazaVers()).AddTo(gruppe, GetWertEfiTaldazaVersicherungsfoermig, SetWertEfiTaldazaVersicherungsfoermig);

			BT_BeitragszahlungTaldaza zahlungTaldaza = new BT_BeitragszahlungTaldaza(pn, AktuellerBenutzer);
			BT_BavEFIs.Zahlweise(BT_ZahlweiseInfo.ListeAuslagerungTaldaza(IstZeroVersion, zahlungTaldaza.IstAbgekuerzteZahlweiseErlaubt())).AddTo(gruppe,
				GetWertEfiTaldazaVersicherungsfoermig,
				BT_ZahlweiseInfo.Einmalig.Schluessel,
				SetWertEfiTaldazaVersicherungsfoermig);
			// Contribution duration only applies to products that are not single-premium.
			if (!pn.IstEinmalbeitrag()) {
				// Case table: zero version with shortened payment allowed shows a yes/no field and
				// leaves the choice to the user; zero version alone forces false; shortened
				// payment alone forces true; neither leaves the current value unchanged.
				bool ersaetze = IstZeroVersion && zahlungTaldaza.IstAbgekuerzteZahlweiseErlaubt();
				var efiJaNein = BT_BavEFIs.BeitragszahlungsdauerJaNein();
				if (ersaetze) {
					efiJaNein.AddTo(gruppe, GetWertEfiTaldazaVersicherungsfoermig, SetWertEfiTaldazaVersicherungsfoermig);
				} else if(IstZeroVersion) {
					BeitragszahldauerGewuenscht = false;
				} else if (zahlungTaldaza.IstAbgekuerzteZahlweiseErlaubt()) {
					BeitragszahldauerGewuenscht = true;
				}
				// Example: zero version and shortened payment not allowed give false, so no
				// duration field is added and the product duration is set to DauerInJahren().
				if (BeitragszahldauerGewuenscht == true) {
					BT_BavEFIs.BeitragszahlungsdauerTaldazaVersicherungsfoermig(zahlungTaldaza).AddTo(gruppe, GetWertEfiTaldazaVersicherungsfoermig);
				} else {
					BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(pn, pn.DauerInJahren());
				}
			}

			// The Auslagerung may be null, as may its TALDAZA financing, so both are checked
			// before the strategy is compared with Optimiert.
			if (a != null && a.FinanzierungTaldaza != null && a.FinanzierungTaldaza.Kapitalanlagestrategie == BT_ST_Anlagestrategie.Optimiert) {
				AddTaldazaInvestmentEfis(gruppe, pn);
			}
			var efiScheme = BLLebenOF.GetRentenbezugEfi(pn, default(List<BT_ErfassungsfeldInfo>));
			if (efiScheme != null) {
				// Whatever choices the factory supplied are replaced by the single
				// DynamischeBonusrente entry.
				efiScheme.AuswahlListe = new List<BT_AuswahlEintrag<string>> {
					BT_UeberschussInfo.DynamischeBonusrente.AuswahlEintrag()
				};
				efiScheme.AddTo(gruppe, GetWertEfiTaldazaVersicherungsfoermig, SetWertEfiTaldazaVersicherungsfoermig);
			}
			return gruppe;
		}

		/// <summary>
		/// Returns null when there is no RALDATOR product, so callers must accept a missing group.
		/// The surplus, portfolio, fund, value-growth and annuity fields come from a second
		/// calculator built from the first further TAA, not from this instance.
		/// </summary>
		private BT_ErfassungsfeldInfo GetGruppeRueckdeckungRaldator ()
		{
			BT_Geschaeftsvorgang gv = TAA.WeitereTAAs.FirstOrDefault();
			BT_AuslagerungRechner rechnerRaldator = CreateRaldatorOf(gv);
			BT_Zusage zusage = GetZusage(false);
			BT_Auslagerung a = GetAuslagerung(false);
			BT_Produkt pn = BavProdukt();
			BT_Produkt pRaldator = GetRaldatorProdukt();
			if (pRaldator == null) {
				return null;
			}
			BT_Elementarprodukt hv = pRaldator.GetHauptVersicherung();
			BT_Person vp = VersichertePerson;
			bool istLeistungszusageoderorgan = BT_TarifAuspraegungInfo.IstLeistungszusageOderOrgan(pRaldator, vp);

			BT_ErfassungsfeldInfo gruppe;
			gruppe = new BT_ErfassungsfeldInfo("GruppeRueckdeckungRaldator", "Rückdeckungsvariante der RALDATOR");
			// The investment-strategy field is added only for products without Bolz; for insured
			// persons with pensioner status it is still added but marked invisible.
			if (!pRaldator.HatBolz()) {
				var efiAnlage = BT_BavEFIs.AnlagestrategieRaldator(pRaldator, vp, AktuellerBenutzer);
				efiAnlage.AddTo(gruppe, GetWertEfiRueckdeckungRaldator, SetWertEfiRueckdeckungRaldator);
				if (vp.HatStatusRentner ()) {
					efiAnlage.AddKennzeichen (BT_Kennzeichen.Unsichtbar);
				}
			}
			BT_BavEFIs.TarifartAuslagerung(pRaldator).AddTo(gruppe, GetWertEfiRueckdeckungRaldator, SetWertEfiRueckdeckungRaldator);
			var auspraegungRaldator = BT_BavEFIs.Tarifauspraegung(BT_TarifAuspraegungInfo.ListeRaldatorAuslagerung(AktuellerBenutzer, pRaldator, vp));
			auspraegungRaldator.StandardWert = BT_TarifAuspraegungInfo.NRxx01V.Schluessel;
			auspraegungRaldator.AddTo(gruppe, GetWertEfiRueckdeckungRaldator, SetWertEfiRueckdeckungRaldator);
			var tarifstufenListeJeRaldator = BT_TarifstufeInfo.AuswahlAuslagerungRaldator(pRaldator, TarifBegrenzungen, istLeistungszusageoderorgan);
			BT_ErfassungsfeldInfo<string> efiTarifstufe = BT_BavEFIs.TarifstufeAuslagerung(tarifstufenListeJeRaldator);
			// The tariff-level info is built from the BAV product pn, not from pRaldator, so its
			// Variante drives the default below.
			BT_TarifstufeInfo infoTarifstufenListeJeRaldator = BT_TarifstufeInfo.Create(pn);

			if (infoTarifstufenListeJeRaldator != null) 
			{
				// A null variant or K2 defaults to K2, K1 to K1 and K3 to K3; any other variant
				// keeps the default set by the factory.
				if(infoTarifstufenListeJeRaldator.Variante == null || infoTarifstufenListeJeRaldator.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K2) 
				{
					efiTarifstufe.StandardWert	= BT_TarifstufeInfo.K2.Schluessel;
				}
				else if(infoTarifstufenListeJeRaldator.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K1) 
				{
					efiTarifstufe.StandardWert = BT_TarifstufeInfo.K1.Schluessel;
				}
				else if(infoTarifstufenListeJeRaldator.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K3) 
				{
					efiTarifstufe.StandardWert = BT_TarifstufeInfo.K3.Schluessel;
				}	

				// When the list has more than one entry and lacks the default, the default falls
				// back to the last entry that is not Umwandlung, e.g. default K3 with list K1, K2,
				// Umwandlung gives K2. A single-entry list keeps the default unchanged.
				if (efiTarifstufe.AuswahlListe.Count > 1 && !efiTarifstufe.AuswahlListe.Any(x => x.Schluessel == efiTarifstufe.StandardWert)){
					efiTarifstufe.StandardWert = efiTarifstufe.AuswahlListe.Last(x => x.Schluessel != BT_TarifstufeInfo.Umwandlung.Schluessel).Schluessel;
				}
				
				// Without a product variant and without an Einzeltarif choice, the default is
				// written as the value and passed to the setter at once, so the model holds it
				// even if the user never touches the field.
				if(pRaldator.Variante == null) 
				{
					if (!efiTarifstufe.AuswahlListe.Any(x => x.Schluessel == BT_TarifstufeInfo.Einzeltarif.Schluessel)) 
					{
						efiTarifstufe.Wert = efiTarifstufe.StandardWert;
						SetWertEfiRueckdeckungRaldator(efiTarifstufe);
					}
				}
			}		

			efiTarifstufe.AddTo(gruppe, GetWertEfiRueckdeckungRaldator, SetWertEfiRueckdeckungRaldator);
			BT_ErfassungsfeldInfo<string> efiHArt = null;
			BT_ErfassungsfeldInfo<decimal?> efiHWert = null;
			// Survivor fields need both a co-insured person on the main insurance and a Zusage.
			// They are attached with a getter only and marked UpdateNoetig.
			if (hv.MitversichertePerson != null && zusage != null) {
				efiHArt = BT_BavEFIs.HinterbliebenenVorgabeArt(BT_HinterbliebenenVorgabeInfo.Liste(pRaldator));
				efiHArt.UpdateNoetig = true;
				efiHArt.AddTo(gruppe, GetWertEfiRueckdeckungRaldator);
				efiHWert = BT_ErfassungsfeldFabrik.InfoDecimalPflicht("HinterbliebenenRenteWert", "in Euro");
				efiHWert.UpdateNoetig = true;
				efiHWert.AddTo(gruppe, GetWertEfiRueckdeckungRaldator);
				int min = 1;
				int prozentmax = 100;
				// The condition is stored on the group for later evaluation: when the type equals
				// Prozent, the value field reads "in Prozent" with bounds 1 to 100; otherwise it
				// reads "in Euro" with no bounds.
				var generator = BT_BedingungFabrik.CreateAnzeigeText(efiHArt.Schluessel, BT_Vergleich.Gleich, BT_HinterbliebenenVorgabeInfo.Prozent.Schluessel, efiHWert.Schluessel, "in Prozent", "in Euro");
				generator.AnweisungenTrue.AddRange(BT_AnweisungFabrik.SetBegrenzungen(efiHWert.Schluessel, min, prozentmax));
				generator.AnweisungenFalse.AddRange(BT_AnweisungFabrik.SetBegrenzungen(efiHWert.Schluessel, null, null));
				BT_DMSchnittstelleErweiterungen.AddBedingung(gruppe, generator);
				// The same rule is applied now to the current type value, so the freshly built
				// field already matches what the condition would produce.
				if (efiHArt.Wert == BT_HinterbliebenenVorgabeInfo.Prozent.Schluessel) {
					efiHWert.AnzeigeText = "in Prozent";
					efiHWert.Min = min;
					efiHWert.Max = prozentmax;
				}
			}

			var hvr = hv as BT_Rente;

			if (hvr != null) {
				if (hv.HatRentengarantiezeit()) {
					GetEfiRentengarantiezeitAuslagerung(pRaldator, true).AddTo(gruppe, GetWertEfiRueckdeckungRaldator, SetWertEfiRueckdeckungRaldator, false);
				} else {
					// Without a guarantee period, any Garantiezeit left on the annuity is cleared
					// in the model.
					hvr.Garantiezeit = null;
				}
			}
			BT_ErfassungsfeldInfo<string> efiZahlweise = BT_BavEFIs.Zahlweise(BT_ZahlweiseInfo.ListeAuslagerungRaldator(zusage, vp));
			// Payment frequency defaults to yearly and is not marked UpdateNoetig.
			efiZahlweise.UpdateNoetig = false;
			efiZahlweise.StandardWert = BT_ZahlweiseInfo.Jaehrlich.Schluessel;
			efiZahlweise.AddTo(gruppe, GetWertEfiRueckdeckungRaldator, SetWertEfiRueckdeckungRaldator);
			BT_ErfassungsfeldInfo<string> ue = rechnerRaldator.BLLebenOF.GetAnlageDerUeberschuesseEfi(pRaldator, default(List<BT_ErfassungsfeldInfo>));
			if (ue != null) {
				// For products with a benefit commitment, Investbonus is removed from the surplus
				// choices. If a RALDATOR financing exists with a variant other than DirektZins,
				// the field is also flagged DatenLoeschenErwuenscht.
				if (pRaldator.HatLeistungszusage()) {
					ue.AuswahlListe.Remove(BT_UeberschussInfo.Investbonus.AuswahlEintrag());
					if (a != null && a.FinanzierungRaldator != null && a.FinanzierungRaldator.Rueckdeckungsvariante != BT_ST_Anlagestrategie.DirektZins) {
						ue.AddKennzeichen(BT_Kennzeichen.DatenLoeschenErwuenscht);
					}
				}
				ue.AddTo(gruppe, GetWertEfiRueckdeckungRaldator, SetWertEfiRueckdeckungRaldator);
			}
			BT_FondsInfo fonds = null;
			// fonds stays null unless investment is allowed; the portfolio, fund and filter calls
			// below receive that null.
			if (hv.IstInvestmentAnlageErlaubt()) {
				fonds = new BT_FondsInfo(pRaldator, AktuellerBenutzer);
			}
			BT_ErfassungsfeldInfo<string> efiPortfolio = rechnerRaldator.BLLebenOF.GetPortfolioartEfi(pRaldator, fonds, null);
			if (efiPortfolio != null) {
				efiPortfolio.AddTo(gruppe, GetWertEfiRueckdeckungRaldator, SetWertEfiRueckdeckungRaldator);
			}
			BT_ErfassungsfeldInfo<int?> efiFonds = rechnerRaldator.BLLebenOF.GetInvestmentanlageEfi(pRaldator, fonds);
			if (efiFonds != null) {
				efiFonds.AddTo(gruppe, GetWertEfiRueckdeckungRaldator, SetWertEfiRueckdeckungRaldator);
			}
			// This call attaches its filter fields to the group itself, so nothing is added here.
			rechnerRaldator.BLLebenOF.FuegeEinzelfondsdepotFilterOderPadFilterHinzu(pRaldator, default(List<BT_ErfassungsfeldInfo>), false, gruppe, fonds);
			BT_ErfassungsfeldInfo<decimal?> wertsteigerung = rechnerRaldator.BLLebenOF.GetWertsteigerungEfi(pRaldator);
			if (wertsteigerung != null) {
				wertsteigerung.AddTo(gruppe, GetWertEfiRueckdeckungRaldator, SetWertEfiRueckdeckungRaldator);
			}
			BT_ErfassungsfeldInfo<string> efiScheme = rechnerRaldator.BLLebenOF.GetRentenbezugEfi(pRaldator, default(List<BT_ErfassungsfeldInfo>));
			if (efiScheme != null) {
				efiScheme.AuswahlListe = new List<BT_AuswahlEintrag<string>> {
					BT_UeberschussInfo.DynamischeBonusrente.AuswahlEintrag()
				};

				// The partly dynamic bonus annuity is offered as a second choice only when
				// IstTeildynamischeBonusrenteErlaubt allows it.
				if (IstTeildynamischeBonusrenteErlaubt(pRaldator, vp, AktuellerBenutzer)) {
					efiScheme.AuswahlListe.Add(BT_UeberschussInfo.TeildynamischeBonsusrente.AuswahlEintrag());
				}

				if (efiScheme.AuswahlListe.Any(x => x.Schluessel == BT_UeberschussInfo.DynamischeBonusrente.Schluessel)) {
					efiScheme.StandardWert = BT_UeberschussInfo.DynamischeBonusrente.Schluessel;
				}

				// The field is marked UpdateNoetig only for Bolz products and only when the user
				// holds the survivor-inclusion right.
				if (pRaldator.HatBolz() && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.bav_RaldatorAuslagerungHinterbliebeneneinschlErfassbar)) {
					efiScheme.UpdateNoetig = true;
				}
				efiScheme.AddTo(gruppe, GetWertEfiRueckdeckungRaldator, SetWertEfiRueckdeckungRaldator);
			}
			// When survivor inclusion cannot be entered, the survivor fields stay in the group but
			// are hidden. The null checks cover the case where they were never created.
			if (!BT_BAV.IstHinterbliebeneneinschlussErfassbar(pRaldator, AktuellerBenutzer)) {
				if (efiHArt != null) {
					efiHArt.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				}
				if (efiHWert != null) {
					efiHWert.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
				}
			}
			return gruppe;
		}

		/// <summary>
		/// Maps Alter to BT_AltersVersorgung, Berufsunfaehigkeit to BT_InvalidenVersorgung and Tod
		/// to BT_WitwenVersorgung. Any other art, or a missing Versorgung, adds no field. zusage is
		/// dereferenced only for those three arts.
		/// </summary>
		private void AddEfiPastServiceIndividuell (BT_ErfassungsfeldInfo gruppe, BT_Zusage zusage, BT_ST_Versorgungsart art, bool istRentner)
		{
			BT_Versorgung vers = null;
			switch (art) {
			case BT_ST_Versorgungsart.Alter:
				vers = zusage.GetVersorgung<BT_AltersVersorgung> (false);
				break;
			case BT_ST_Versorgungsart.Berufsunfaehigkeit:
				vers = zusage.GetVersorgung<BT_InvalidenVersorgung> (false);
				break;
			case BT_ST_Versorgungsart.Tod:
				vers = zusage.GetVersorgung<BT_WitwenVersorgung> (false);
				break;
			}
			if (vers != null){
				var efi = BT_BavEFIs.MtlRente (art);
				// For pensioners the current amount becomes the default and its ceiling becomes
				// the maximum, e.g. 1234.56 gives Max 1235. A null amount gives Max 0.
				if (istRentner) {
					efi.StandardWert = vers.Betrag;
					efi.Max = Math.Ceiling (vers.Betrag ?? 0);
				}
				efi.AddTo (gruppe, GetWertEfiPastService, SetWertEfiPastService);
			}
		}
	}
}
