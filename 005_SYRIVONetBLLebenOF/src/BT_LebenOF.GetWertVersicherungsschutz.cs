/*
 * Supplies the preset value for one input field of a life insurance product, chosen by the field's
 * key. GetWertVersicherungsschutz first looks up the product's main elementary product and that
 * part's insured person from PartnerListe. A string switch then reads the matching value from the
 * product, the main part, its deposit or dynamics, or a helper info object, and returns a
 * selection key, text, flag, number, date or null. A product without a main part yields null for
 * every key, and so does an unknown key. GetWertSerienangebot handles only the surplus field for
 * serial offers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.SteuerRechner;
using Unfall;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Helper.Common;
using Unfall;
using System.Linq.Expressions;
using System.Collections.Concurrent;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF
{
	public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
	{
		/// <summary>
		/// ermittelt Vorgabe Werte zum Produkt
		/// </summary>
		public virtual object GetWertVersicherungsschutz(BT_ErfassungsfeldInfo _erfassungInfo, BT_Produkt _lebenProdukt)
		{

			// The key picks the case below. C# string switches compare ordinally and
			// case-sensitively, so a key that differs only in letter case matches no case and ends
			// in null.
			String schluessel = _erfassungInfo.Schluessel;


			// Every later case runs only after this early return, so a product without a main part
			// gives null for every key, even keys such as "Beitragsdepot" that read only the
			// product. Cases that dereference hv without their own check rely on this guard.
			BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
			if (hv == null)
			{
				return null;
			}
			BT_Person hvPerson = null;
			if (hv != null)
			{
				// The insured person is resolved against PartnerListe once and reused by the
				// person-related cases: Berufsstand, BuzEingeschlossen, UeberschussAusBuz and the
				// three gross income cases.
				hvPerson = hv.GetVersichertePerson(PartnerListe);
			}

			
			switch(schluessel){
				#region Handwerkerschutz
				case "Handwerkerschutz":
					// The answer comes from the TAA member, not from the product passed in.
					return this.TAA.HatUnfallZusatzVersicherung();
				#endregion
				#region Gesellschaft
				case "Gesellschaft":
					{
						// A set company value is returned as its ToString text. A product with no
						// company gives null, not an empty string.
						BT_ST_Konzerngesellschaft? g = _lebenProdukt.GetKonzernGesellschaft();
						if (g != null)
						{
							return g.ToString();
						}
			            return null;
					}
				#endregion
				#region Versicherungsbeginn
				case "Versicherungsbeginn":
				case "VersicherungsbeginnRentenkompassZulagenRente":
			   {
					// Both begin keys return the product's stored begin date as it is, with no
					// null check of their own.
					var da = _lebenProdukt.Beginn_DateTime;
					return da;
				}
				#endregion
				#region SBU Wechseloption
				case "SBUWechseloption":
			   {
					if (hv == null)
					{
						return null;
					}
					return hv.HatSBUWechseloption();
				}
				#endregion
				#region Pflegeoption
				case "Pflegeoption":
			   {
					Boolean? b = Voreinstellungsdaten.PflegeOption;
					// The care option is read once the preset data holds a choice; a null preset gives null.
					if (b != null && hv != null)
					{
						return hv.HatPflegeoption();
					}
					return null;
				}
				#endregion
				#region Produktlinie
				case "Produktlinie":
				case "ProduktliniePrivat":
				case "ProduktlinieZulage":
				case "ProduktlinieBasis":
			   {
					 // The four product line keys share one lookup. Like many cases below, it
					 // builds an info object with Create and returns its Schluessel, or null when
					 // Create returns nothing.
					 BT_ProduktlinieInfo pl = BT_ProduktlinieInfo.Create(_lebenProdukt);
					 if (pl != null)
					 {
						 return pl.Schluessel;
					 }
					 return null;
				}
				#endregion
				#region Produktlinie BU
				case "BUProduktlinie":
				     // Unlike the key-returning cases, this returns the created object itself.
				     // IstBUkompass is passed along with the product.
				     return BT_BUProduktlinieInfo.Create(_lebenProdukt, IstBUkompass);
				#endregion
				#region VWL Flag
				case "VwlJN":
					{
						if (hv == null)
						{
							return null;
						}
						return hv.IstVWL();
					}
				#endregion
				#region Kapitaltarife Produktlinie
				case "KapitaltarifeProduktlinie":
					{
						var info = BT_KapitaltarifeProduktlinieInfo.Create(_lebenProdukt);
						if (info == null)
						{
							return null;
						}
						return info.Schluessel;
					}
				#endregion
				#region Kapitaltarife Variante
				case "KapitaltarifeVariante":
			   {
					BT_KapitaltarifeVarianteInfo info = BT_KapitaltarifeVarianteInfo.Create(_lebenProdukt);
					if (info != null)
					{
						return info.Schluessel;
					}
					return null;
				}
				#endregion
				#region Risikotarife Versicherungssumme
				case "RisikotarifeGewuenschteLeistung":
				{
					BT_RisikotarifeGewuenschteLeistung info = BT_RisikotarifeGewuenschteLeistung.Create(_lebenProdukt);
					if (info != null)
					{
						return info.Schluessel;
					}
					return null;
				}
				#endregion
				#region Risikotarife Stufe
				case "RisikotarifeStufe":
			   {
					BT_RisikotarifeStufeInfo info = BT_RisikotarifeStufeInfo.Create(_lebenProdukt);
					if (info != null)
					{
						return info.Schluessel;
					}
					return null;
				}
				#endregion
				#region Optimierung
				case "Optimierung":
			   {
					BT_OptimierungZulagenRenteInfo info = BT_OptimierungZulagenRenteInfo.Create(_lebenProdukt);
					// The selected entry is fetched twice, once for the null check and once for
					// its key. A missing info object or no selected entry both give null.
					if (info == null || info.AuswahlEintrag() == null)
					{
						return null;
					}
					return info.AuswahlEintrag().Schluessel;
				}
				#endregion
				#region Tarifstufe
				case "TarifStufe":
				{
					BT_TarifstufeInfo info = BT_TarifstufeInfo.Create(_lebenProdukt);
					if (info == null || info.AuswahlEintrag() == null)
					{
						return null;
					}
					return info.AuswahlEintrag().Schluessel;
				}
				#endregion
				#region Beitragsdepot
				case "Beitragsdepot":
			   {
				   // This is a flag only: it is true whenever a deposit object exists, whatever
				   // its amount, so a deposit with a zero amount still counts as present.
				   return _lebenProdukt.Beitragsdepot != null;
				}
				#endregion
				#region Beitragsdepot Vorgabe
				case "VorgabeBeitragsdepot":
			   {
					BT_VorgabeBeitragsdepotInfo vorgabeInfo = BT_VorgabeBeitragsdepotInfo.Create(_lebenProdukt);
					if (vorgabeInfo == null)
					{
						return null;
					}
					return vorgabeInfo.Schluessel;
				}
				#endregion
				#region Beitragsdepot Betrag
				case "Beitragsdepoteinzahlung":
				{
					// The three deposit value cases share this guard. No deposit object means null
					// rather than 0, so the caller can tell an absent deposit from a zero amount
					// or rate.
					var beitragsdepot = _lebenProdukt.Beitragsdepot;
					if(beitragsdepot == null)
					{
						return null;
					}
					return beitragsdepot.Wert;
				}
				#endregion
				#region Beitragsdepot Zinssatz
				case "Beitragsdepotzins":
				{
					var beitragsdepot = _lebenProdukt.Beitragsdepot;
					if (beitragsdepot == null)
					{
						return null;
					}
					return beitragsdepot.Zinssatz;
				}
				#endregion
				#region Beitragsdepot Entnahmedauer
				case "Beitragsdepotentnahmedauer":
				{
					var beitragsdepot = _lebenProdukt.Beitragsdepot;
					// The value needs both the deposit and its withdrawal period. Only the year
					// count of that period is returned.
					if (beitragsdepot == null || beitragsdepot.Entnahmedauer == null)
					{
						return null;
					}
					return beitragsdepot.Entnahmedauer.LaufzeitJahre;
				}
				#endregion
				#region Zahlungsweise
				case "Zahlweise":
					if (hv == null)
					{
						return null;
					}
					// The payment mode goes out as its ToString text, not as the raw value. An
					// unset mode gives null.
					if (hv.GewuenschteZahlungsweise == null)
					{
						return null;
					}
					return hv.GewuenschteZahlungsweise.ToString();
				#endregion
				#region Optimierung Lücke Rente Beitrag
				case "OptimierungLueckeRenteBeitrag":
				{
					BT_OptimierungLueckeInfo info = BT_OptimierungLueckeInfo.Create(_lebenProdukt);
					if (info == null)
					{
						return null;
					}
					return info.Schluessel;
				}
				#endregion
				#region Vorgabe für "Art"
				case "VorgabeArt":
                    return BT_VorgabeArtInfo.VorgabeArtSchluessel(_lebenProdukt);
			    #endregion
				#region Vorgabe Wert
				case "VorgabeWert":
				case "VorgabeWertKonvVWL":
					// Both keys use the same default value lookup, with the second argument fixed
					// to false.
					return BT_Vorgabewert.GetVorgabeWert(_lebenProdukt, false);
				#endregion
				#region Rentenbeginn
				case "Rentenbeginn":
					// This lookup and several below take the main part itself rather than the
					// whole product.
					return BT_RentenbeginnInfo.CreateSchluessel(hv);
			   #endregion
				#region EndalterDauer
				case "EndalterDauer":
				{
				   BT_VorgabeEndalterDauerInfo info = BT_VorgabeEndalterDauerInfo.Create(_lebenProdukt);
				   if (info == null)
				   {
					  return null;
				   }
				   return info.Schluessel;
				}
				#endregion
				#region Endalter
				case "EndAlter":
					return BT_VersichertBisAlterHV.GetWert(_lebenProdukt);
				#endregion
				#region Dauer
				case "Dauer":
					if(hv == null || hv.Dauer == null || hv.Dauer.LaufzeitJahre == null){
						return null;
					}
					// Non-positive year counts are clamped to 0: a stored -2 gives 0, while 15
					// gives 15. A missing duration or missing year count gives null.
					return hv.Dauer.LaufzeitJahre>0?hv.Dauer.LaufzeitJahre.Value:0;
				#endregion
				#region Dauer Monate
				case "DauerMonate":
					// Unlike the year case, the month count is not clamped, so whatever is stored
					// is returned as is.
					if(hv.Dauer == null || hv.Dauer.LaufzeitMonate== null){
						return null;
					}
					return hv.Dauer.LaufzeitMonate.Value;
				#endregion
				#region Beitragszahlungsdauer
				case "Beitragszahlungsdauer":
					// Both payment term cases call helpers on the main part directly. What comes
					// back for an unset term is left to those helpers.
					return hv.GetBeitragszahlungsdauerInJahren();
				#endregion
				#region Beitragszahlungsdauer Monate
				case "ZahlDauerMonate":
					return hv.GetBeitragszahlungsdauerLaufzeitMonate();
				#endregion                
				#region BeitragsgarantieStufe
				case "BeitragsgarantieStufe":
					{
						BT_BeitragsgarantieStufeInfo info = BT_BeitragsgarantieStufeInfo.Create(hv);
						// The result is null both when there is no info object and when the info
						// has no key.
						if(info != null && info.Schluessel != null){
							return info.Schluessel;
						}
						return null;
					}
				#endregion
				#region BT_VorgabeGarantierteErlebensfallleistung
				case "VorgabeGarantierteErlebensfallleistung":
				case "VorgabeGarantierteErlebensfallleistungBasisrenteImKompass":
					{
						BT_VorgabeGarantierteErlebensfallleistung info = BT_VorgabeGarantierteErlebensfallleistung.Create(hv);
						if (info != null && info.Schluessel != null)
						{
							return info.Schluessel;
						}
						return null;
					}
				#endregion
				#region BuBedingungen
				case "BuBedingungen":
					// Conditions come from the main work-ability cover when there is one. A main
					// cover whose conditions lack a key gives null without consulting the
					// supplementary covers. Only when no main cover exists are the supplementary
					// covers searched in list order, and the first one with a key wins.
					BT_ArbeitskraftAbsicherung arbHV = _lebenProdukt.GetArbeitskraftAbsicherungHV();
					if(arbHV != null){
						BT_BUBedingungen info = BT_BUBedingungen.Create(arbHV);
						if (info != null && info.Schluessel != null)
						{
							return info.Schluessel;
						}
					}
					else
					{
						List<BT_ArbeitskraftAbsicherung> arbZvs = _lebenProdukt.GetZusatzVersicherungenArbeitskraftAbsicherung();
						if(arbZvs != null && arbZvs.Count > 0)
						{
							foreach(BT_ArbeitskraftAbsicherung a in arbZvs)
							{
								BT_BUBedingungen info = BT_BUBedingungen.Create(a);
								if (info != null && info.Schluessel != null)
								{
									return info.Schluessel;
								}
							}
						}
					}
					return null;
				#endregion

				#region RentenGarantiezeit
				case "Rentengarantiezeit":
					// Only a pension main part has a guarantee period. Any other kind gives null.
					BT_Rente rente = hv as BT_Rente;
					if(rente == null){
						return null;
					}
					return rente.GetRentengarantiezeitInJahren();
				#endregion

				#region Dynamik
				case "Dynamik":
					{
						BT_DynamikAuswahl info = BT_DynamikAuswahl.Create(_lebenProdukt);
						if (info != null && info.Schluessel != null)
						{
							return info.Schluessel;
						}
						return null;
					}
				#endregion
				#region Dynamik Max
				case "DynamikProzent":
					// The dynamics percentage is read straight from the main part, relying on the
					// early return for a non-null hv.
					return hv.DynamikProzentWert();
				#endregion
				#region Dynamik Endalter
				case "DynamikEndAlter":
				case "DynamikEndalterKompassPrivat":
				case "DynamikEndalterKompassBasis":
				case "DynamikEndalterKompassZulagen":
					if(hv == null){
						return null;
					}
					// All four dynamics end-age keys share this lookup, which receives
					// PartnerListe as well as the main part.
					return BT_DynamikEndalterHV.GetDynamikEndalter(hv, this.PartnerListe);
				#endregion
				#region Dynamik Dauer Jahre
				case "DynamikDauerJahre":
					{
						// Only the first dynamics entry counts. Its term is computed from that
						// entry's begin and end dates. An empty or missing list, or a null
						// computed duration, gives null.
						if(hv.Dynamik == null || hv.Dynamik.Count == 0){
							return null;
						}
						BT_Dynamik dyn = hv.Dynamik.FirstOrDefault();
						BT_Dauer d = BT_AllgemeineFunktionen.BerechneDauer(dyn.Beginn_DateTime, dyn.Ablauf_DateTime);
						if(d == null){
							return null;
						}
						return d.LaufzeitJahre;
					}
				#endregion
				#region Dynamik Dauer Monate
				case "DynamikDauerMonate":
					{
						if (hv.Dynamik == null || hv.Dynamik.Count == 0)
						{
							return null;
						}
						BT_Dynamik dyn = hv.Dynamik.FirstOrDefault();
						BT_Dauer d = BT_AllgemeineFunktionen.BerechneDauer(dyn.Beginn_DateTime, dyn.Ablauf_DateTime);
						if (d == null)
						{
							return null;
						}
						// This is the same computation as the year case, but only the month
						// component of the computed duration is returned.
						return d.LaufzeitMonate;
					}
				#endregion
				#region BerechnungMitDynamik
				case "BerechnungMitDynamik":
					{
						// The nullable flag from the helper is passed on unchanged, so a null
						// stays null.
						Boolean? b = BT_DynamikHV.GetDynamikBerechnungJN(_lebenProdukt);
						if (b == null)
						{
							return null;
						}
						return b;
					}
				#endregion
				#region Berufsstand
				case "Berufsstand":
					// The value comes from the main part's insured person through the person
					// lookup, not from the product.
					return GetWertPerson(_erfassungInfo, hvPerson);
				#endregion
				#region BuzEingeschlossen
				case "BuzEingeschlossen":
			   {
					//die HV ist eine BUZ/BUZEP - dann ist diese immer mit eingeschlossen
					if(BT_VorgabeArtInfo.VorgabeArtSchluessel(_lebenProdukt) == BT_VorgabeArtInfo.BURente.Schluessel)
					{
						return true;
					}
				   // The BU-pension default check above runs first and answers true before any
				   // person is consulted. For this product kind with a pension main part, cover is
				   // checked for VersichertePerson, or for MitVersichertePerson when
				   // IstJuniorSchutzBriefEinVersorger holds. In every other case it is checked for
				   // the main part's insured person.
				   if (_lebenProdukt.IstHauptversicherungBieneMaja() && hv is BT_Rente)
				   {
					   var person = VersichertePerson;
					   if (hv.IstJuniorSchutzBriefEinVersorger())
					   {
						   person = MitVersichertePerson;
					   }
					   return _lebenProdukt.HatZvsArbeitskraftAbsicherung(AlleBuzAuspraegungen, person);
				   }
				   return _lebenProdukt.HatZvsArbeitskraftAbsicherung(AlleBuzAuspraegungen, hvPerson);
				}
				#endregion
				#region BuzEingeschlossenMvp
				case "BuzEingeschlossenMvp":
			   {
				   // This is the same cover check as above, but always made for the co-insured
				   // person and without the default-type shortcut.
				   return _lebenProdukt.HatZvsArbeitskraftAbsicherung(AlleBuzAuspraegungen, MitVersichertePerson);
				}
				#endregion
				#region NESLeistungsumfang
				case "NESLeistungsumfang":
			   {
				   BT_NESLeistungsumfangInfo info = BT_NESLeistungsumfangInfo.Create(_lebenProdukt);
				   if (info == null)
				   {
					   return null;
				   }
				   return info.Schluessel;
				}
				#endregion
				#region KeymanAbsicherung
				case "KeymanAbsicherung":
			   {
				   // Both flags in this and the next case exist only when the main part is a
				   // BT_SchwereErkrankungAbsicherung. Any other kind gives null.
				   BT_SchwereErkrankungAbsicherung info = hv as BT_SchwereErkrankungAbsicherung;
				   if (info != null)
				   {
					   return info.KeymanAbsicherung;
				   }
				   return null;
				}
				#endregion
				#region ErweiterterSchutzKinder
				case "ErweiterterSchutzKinder":
			   {
				   BT_SchwereErkrankungAbsicherung info = hv as BT_SchwereErkrankungAbsicherung;
				   if (info != null)
				   {
					   return info.ErweiterteKinderkrankheiten;
				   }
				   return null;
				}
				#endregion
				#region NESTodesfallschutz
				case "NESTodesfallschutz":
					// The main part's tariff level is returned as stored, with no info lookup.
					return hv.Tarifstufe;
				#endregion

				#region Portfolio
				case "Portfolioart":
					{
						BT_PortfolioartInfo info = BT_PortfolioartInfo.Create(hv);
						if(info == null)
						{
							return null;
						}
						return info.Schluessel;
					}
				#endregion
				#region Überschuss
				case "Ueberschuss":
					{
						// The surplus cases return the info's Text rather than its Schluessel.
						BT_UeberschussInfo info = BT_UeberschussInfo.Create(hv);
						if (info == null)
						{
							return null;
						}
						return info.Text;
					}
				#endregion
				#region Überschuss aus Buz
				case "UeberschussAusBuz":
					{
						// Only the first work-ability cover found for the main insured person is
						// used. If there is none, or no surplus info exists for it, the result is
						// null.
						BT_ArbeitskraftAbsicherung hvBuz = _lebenProdukt.GetArbeitskraftAbsicherungen(AlleBuzAuspraegungen, hvPerson).FirstOrDefault();
						if(hvBuz == null){
							return null;
						}
						BT_UeberschussInfo info = BT_UeberschussInfo.Create(hvBuz);
						if (info == null)
						{
							return null;
						}
						return info.Text;
					}
			   #endregion
				#region Fondsanlage
				case "FondsAnlageIn":
					{
						// A stored depot number is returned only if it appears in the complete
						// depot list built for this product and the current user. A number missing
						// from that list gives null, as does no number at all.
						var depotNr = BT_LebenBasis.GetInvestmentanlage(hv);
						if (depotNr != null)
						{
							var depot = new BT_FondsInfo(_lebenProdukt, AktuellerBenutzer);
							if (depot.KompletteDepotliste.Any(e => e.Depotnummer == depotNr))
							{
								return depotNr;
							}
						}
						return null;
					}
				#endregion
				#region Rebalancing
				case "RebalancingJN":
					{
						// The rebalancing flag belongs to the main part's fund portfolio. Without
						// a portfolio the result is null.
						BT_FondsPortfolio portfolio = hv.GetInvestmentanlagePortfolio();
						if (portfolio == null)
						{
							return null;
						}
						return portfolio.Rebalancing;
					}
				#endregion
				#region Garantiefonds
				case "GarantieFonds":
				return BT_GarantiefondsInfo.GetGarantiefondsFondsnummer(hv);
				#endregion
				#region Wertsicherung
				case "Wertsicherung":
					{
						BT_WertsicherungInfo info = BT_WertsicherungInfo.Create(hv);
						if (info != null)
						{
							return info.Schluessel;
						}
						return null;
					}
				#endregion
				#region Wertsteigerung
				case "Wertsteigerung":
					{
						var info = BT_WertsteigerungInfo.Create(hv);
						if (info == null)
						{
							return null;
						}
						return info.Schluessel;
					}
				#endregion
				#region Ablaufmanagement
				case "Ablaufmanagement":
					{
						var ablaufmanagement = BT_AblaufmanagementInfo.Create(_lebenProdukt);
						if (ablaufmanagement == null)
						{
							return null;
						}
						// The stored choice is returned only if its key is among the options
						// allowed for this product, user and fund setup; otherwise the result is
						// null. The permission check reads the LebenElementarProduktHV member, not
						// the local hv.
						var fondsInfo = new BT_FondsInfo(_lebenProdukt, AktuellerBenutzer);
						//Die Besonderheit ist, dass der Bereich Rentnerschutz und Aktiv aktiv Management am gleichen Fonds vorgenommen werden kann.
						//In diesem Fall kann es aber nur einen Verträg geben, der von beiden Option Gebracht hat.
						//Aus diesem Grund wird um aktiv Aktiv Management eine Regel angehängt die nachsieht, ob am gleichen Fonds nicht nur bereits Rentnerschutz ausgewählt wurde.
						bool istAAAManagementErlaubt = BT_AblaufmanagementInfo.IstAAAManagementErlaubt(LebenElementarProduktHV, fondsInfo);
						if (BT_AblaufmanagementInfo.Liste(BT_AblaufmanagementInfo.LifeCycleErlaubt(_lebenProdukt, fondsInfo, AktuellerBenutzer),istAAAManagementErlaubt).Any(e => e.Schluessel == ablaufmanagement.Schluessel))
						{
							return ablaufmanagement.Schluessel;
						}
						return null;
					}
				#endregion
				#region UeberschussRente
				case "UeberschussRente":
				{
					// The surplus after pension start is returned only when the field is a string
					// field whose selection list contains the info's key. The match is made on
					// Schluessel, but Text is what is returned.
					BT_UeberschussInfo info = BT_UeberschussInfo.CreateNachRentenbeginn(hv);
					BT_ErfassungsfeldInfo<string> infoS = _erfassungInfo as BT_ErfassungsfeldInfo<string>;
					if (info != null && infoS != null && infoS.AuswahlListe != null && infoS.AuswahlListe.Any(e => e.Schluessel == info.Schluessel))
					{
						return info.Text;
					}
					return null;
				}
				#endregion
				#region Index
				case "Index":
				{
					var info = BT_IndexInfo.Create(hv);
					if (info == null)
					{
						 return null;
					}
					return info.Schluessel;
				}
				#endregion
				#region Indexbeteiligung
				case "Indexbeteiligung":
				{
					var info = BT_IndexbeteiligungInfo.Create(hv);
					if (info == null)
					{
						return null;
					}
					return info.Schluessel;
				}
				#endregion
				#region Indexstichtag
				case "Indexstichtag":
				{
					var info = BT_IndexstichtagInfo.Create(hv);
					if (info == null)
					{
						return null;
					}
					return info.Schluessel;
				}
				#endregion

				#region Rentensteigerung
				case "Rentensteigerung":
				{
					// Here the info object itself is returned, not its key, and the fallback is a
					// decimal 0 instead of null.
					var info = BT_RentensteigerungInfo.Create(hv);
					//wenn nichts gesetzt ist, doch 0 zurück geben
					if (info == null)
					{
						 return 0.0m;
					}
					 return info;
				}
				#endregion

				#region Todesfallschutz
				case "Todesfallschutz":
				case "TodesfallschutzPrivat":
				case "TodesfallschutzBasisRente":
				case "TodesfallschutzBasis":
				{
					// The four death cover keys share one lookup on the main part.
					BT_TodesfallschutzInfo info = BT_TodesfallschutzInfo.Create(hv);
					if (info == null)
					{
						return null;
					}
					return info.Schluessel;
				}
				#endregion
				#region TodesfallLeistung
				case "Todesfallleistung":
				{
					var info = BT_TodesfallLeistungInfo.Create(hv);
					if (info == null)
					{
						return null;
					}
					return info.Schluessel;
				}
				#endregion
				#region TodesfallLeistungProzent
				case "TodesfallLeistungProzent":
				{
					// Both death benefit height cases build their info from the product, each
					// through a different factory method of the same info type.
					var info = BT_HoeheTodesfallLeistungInfo.CreateTodesfallleistung(_lebenProdukt);
					if (info == null)
					{
						return null;
					}
					return info.Schluessel;
				}
				#endregion

				#region Stufe Todesfallsumme
				case "StufeTodesfallSumme":
				{
					var info = BT_HoeheTodesfallLeistungInfo.CreateStufeTodesfallsumme(_lebenProdukt);
					if (info == null)
					{
						return null;
					}
					return info.Schluessel;
				}
				#endregion


				#region Abrufphase
				case "Abrufphase":
				{
					// Only a BT_Rente main part is passed on to the helper. Other kinds give null.
					var info = hv as BT_Rente;
					if (info == null)
					{
						return null;
					}
					return BT_FlexibleAbrufphase.GetFlexibleAbrufphase(info);
				}
				#endregion

				#region Auszahlphase
				case "FlexibleAuszahlphase":
				{
					// Here only a BT_KapitalbildendeVersicherung main part qualifies. Other kinds
					// give null.
					var info = hv as BT_KapitalbildendeVersicherung;
					if (info == null)
					{
						 return null;
					}
					return BT_FlexibleAuszahlphaseInfo.GetFlexibleAuszahlphase(info);
				}
				#endregion

				#region Hinterbliebenenrente
				case "HinterbliebenenRenteProzent":
				{
					// The percentage is read from the pension main part returned by GetRenteHV
					// rather than from hv. Without one the result is null.
					var info = _lebenProdukt.GetRenteHV();
					if (info == null)
					{
						return null;
					}
					return info.GetHinterbliebenenrentenProzentsatz();
				}
				#endregion

				#region Jahresbrutto
				case "JahresbruttoAktuell":
					// All three income values are requested with the main part's begin date as the
					// reference point.
					return hvPerson.GetAktuellesEinkommenBruttoJahr(hv.Beginn_DateTime);

				case "JahresbruttoVorjahr":
					return hvPerson.GetVorjahresEinkommenBruttoJahr(hv.Beginn_DateTime);

				case "JahresbruttoVorvorjahr":
					return hvPerson.GetVorvorjahresEinkommenBruttoJahr(hv.Beginn_DateTime);
				#endregion
                    
                #region weitere alte Berechnungen für Anlagevorschläge

                case "Ausgabeaufschlag":
                    // These two keys are listed only to return null explicitly, which is the same
                    // result an unknown key gets.
                    return null;

                case "Anteil_Zinsen_Dividenden":
                    return null;

                #endregion
			}
			// Any key without a case ends here with null.
			return null;

		}


		/// <summary>
		/// ermittelt Vorgabe Werte zum Produkt
		/// </summary>
		public object GetWertSerienangebot(BT_ErfassungsfeldInfo efi, object produkt)
		{
			// Only the surplus field is handled here. Any other key returns null without
			// consulting the general lookup.
			switch (efi.Schluessel)
			{
				case "Ueberschuss":
					// For products where IstAuslagerungPensionszusage holds, the surplus text is
					// built from the product and the field's current text. If that yields nothing,
					// the break leads to null. Other products go through
					// getWertVersicherungsschutzObj instead.
					if ((produkt as BT_Produkt).IstAuslagerungPensionszusage())
					{
						var info = BT_UeberschussInfo.CreateSerienAngebotBAV(produkt as BT_Produkt, efi.WertText());
						if (info != null)
						{
							return info.Text;
						}
					}
					else
					{
						return this.getWertVersicherungsschutzObj(efi, produkt);
					}
					break;
			}
			return null;
		}
	}
}
