/*
 * Sends a bAV print request to the matching page builders. The first DokumentID of the first
 * request is compared against the string form of BT_Enumerationen.SeitenID values, in a fixed
 * order where the first match wins. A match sets the template name in m_elmevexDateiName and calls
 * one or more builders, either on this class or on m_lebenDruck. Several branches then choose
 * among builders by product kind (from BavProdukt(), _hvProd or _elProdHv) or by a user right. IDs
 * matching none of the first chain fall through to a second chain split by the request's ArtID,
 * and unknown IDs there get the error page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenDruck;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

namespace SYRIVO.Net.BL.BavDruck {
	/// <summary>
	/// LeVcomp-Druckschnittstelle für bAV
	/// </summary>
	public partial class BT_BavDruck : BT_BavBasis {
		/// <summary>
		/// Picks the print template (m_elmevexDateiName) and fills the page list for the first document
		/// request only. Later entries in Daten.Dokumentanforderung are read only by the
		/// outsourcing-information branch. Nothing happens when the request list is null or empty,
		/// and a request without a DokumentID gets the error page.
		/// </summary>
		public void VariantenListeBelegen() {

			if (Daten.Dokumentanforderung != null && Daten.Dokumentanforderung.Count > 0) {
				if (Daten.Dokumentanforderung[0].DokumentID != null) {
					// Every comparison reads DokumentID[0], so a request is expected to carry at
					// least one ID. Matching is an exact, case-sensitive string comparison with
					// the SeitenID name produced by ToString(). Because this is an else-if chain,
					// an ID that matches an earlier branch never reaches a later one, so
					// reordering the branches can change which page is printed.
					if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.SeiteFinanzierungFoerderung.ToString())) {  // Seite Finanzierung und Förderung
						m_elmevexDateiName = "FG_Finanz.elmevex";
						m_lebenDruck.SonderseiteFGFinanz();
					} else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Sonderseiten.ToString())) {  // Sonderseiten
						m_elmevexDateiName = "SonderseitenNBL.elmevex";
						m_lebenDruck.SonderSeitenNBL();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Beratungsprotokoll_FBS.ToString())) {  // Beratungsprotokoll
						m_elmevexDateiName = "FG_Finanz.elmevex";
						m_lebenDruck.BeratungsprotokollFGFinanz();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.UebersichtVarianten.ToString())) {  // Analyse: Übersicht
						m_elmevexDateiName = "BT_BavAnalyse.elmevex";
						SeiteAnalyseUebersichtVarianten();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.ErgebnisseArbeitnehmer.ToString())) {  // Analyse: Gehaltsvergleich
						m_elmevexDateiName = "BT_BavAnalyse.elmevex";
						SeiteAnalyseGehaltsvergleich();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.AnalyseErgebnisseNachSteuer.ToString())) {  // Analyse: Ergebnisse nach Steuer
						m_elmevexDateiName = "BT_BavAnalyse.elmevex";
						SeiteAnalyseErgebnisseNachSteuer();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Gehaltsabrechnung.ToString())) {  // Analyse: Gehaltsabrechnung
						m_elmevexDateiName = "BT_BavAnalyse.elmevex";
						SeiteAnalyseGehaltsabrechnung();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.ErgebnisseArbeitgeber.ToString())) {  // //Analyse: Infoblatt für den Arbeitgeber
						m_elmevexDateiName = "BT_BavAnalyse.elmevex";
						SeiteAnalyseInfoArbeitgeber();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Inhaltsverzeichnis.ToString())) {  // Inhaltsverzeichnis
						// With no _hvProd, or a product that is not an outsourced pension promise,
						// the standard table of contents from m_lebenDruck and its template are
						// used.
						if (_hvProd != null && _hvProd.IstAuslagerungPensionszusage()) {													 // Beschreibung Auslagerung
							m_elmevexDateiName = "BT_BavAuslagerung.elmevex";
							SeiteAuslagerungInhaltsverzeichnis();
						} else {
							m_elmevexDateiName = "BT_Leben_A.elmevex";
							m_lebenDruck.inhaltsVerzeichnisBelegen();
						}
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.InfoZurPflegeoption.ToString())) {  // Info zur Pflegeoption
						m_elmevexDateiName = "BT_Leben_VVG.elmevex";
						m_lebenDruck.seiteInfoZurPflegeoption();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Mitarbeitergespraech.ToString())) {  // Mitarbeitergespräch
						m_elmevexDateiName = "BT_PW_BAVVerguetungsvereinbarung.elmevex";
						// Only a Pensionskasse product that is also a staff tariff gets the PK
						// application form. Every other product gets the general remuneration
						// agreements, and both use the same template set just above.
						if (BavProdukt().IstPensionskasse() && BavProdukt().IstMitarbeiterTarif()) {
							SeitePKAntragVerguetungsvereinbarung();
						} else {
							SeiteVerguetungsvereinbarungen();			  // Verguetungsvereinbarungen
						}
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.ZusatzvereinbarungVerzicht.ToString())) {  // Verzicht
						m_elmevexDateiName = "BT_PW_BAVZusatzvereinbarung.elmevex";
						SeiteZusatzvereinbarung();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.ZusatzvereinbarungAntragBAV645.ToString())) {	 // Gemeinsamer Antrag
						m_elmevexDateiName = "BT_PW_BAV001.elmevex";
						SeiteBAV645();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.ZusatzvereinbarungAntragBAV644.ToString())) {  // Antrag BAV-644
						m_elmevexDateiName = "BT_PW_BAV001.elmevex";
						SeiteBAV644();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.ZusatzvereinbarungAntragBAV642.ToString())) {  // Antrag BAV-642.
						m_elmevexDateiName = "BT_PW_BAV001.elmevex";
						SeiteBAV642();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.ZusatzvereinbarungAntragBAV874.ToString())) {  // Antrag BAV-874.
						m_elmevexDateiName = "BT_PW_BAV001.elmevex";
						SeiteBAV874();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.ZusatzvereinbarungAntragBAV462.ToString())) {  // Antrag BAV-462.
						m_elmevexDateiName = "BT_PW_BAV001.elmevex";
						SeiteBAV462();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.ZusatzvereinbarungAntragBAV818.ToString())) {  // Antrag BAV-818.
						m_elmevexDateiName = "BT_PW_BAV001.elmevex";
						SeiteBAV818();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.ZuzahlungIndividueller.ToString())) {  // Zuzahlungsformulare
						m_elmevexDateiName = "BT_PW_BAVZuzahlungsformulare.elmevex";
						SeiteZuzahlungsformulare();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.LVAngebotsseite.ToString())) {  // Angebotsseite
						m_elmevexDateiName = "BT_PW_LV.elmevex";
						m_lebenDruck.BuildSignaturePage800();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.LVVerlaufswerte.ToString())) {  // Verlaufswerte
						m_elmevexDateiName = "BT_PW_LV.elmevex";
						m_lebenDruck.BuildSignaturePage801();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.InfoObligatorischerHinweis.ToString())) {  // allgemeiner Hinweisparagraph
						m_elmevexDateiName = "BT_Leben_X.elmevex";
						m_lebenDruck.seiteZusatzInfoParagraph1Und2();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.GruppenangebotAngebotsseite.ToString())) {  // Gruppenversorung: Angebotsseite
						m_elmevexDateiName = "BT_BavGruppenangebot.elmevex";
						SeiteGruppenangebot();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.GruppenversorgungAnmeldung.ToString())) {  // Gruppenversorung: Anmeldung
						m_elmevexDateiName = "BT_BavGruppenangebot.elmevex";
						SeiteGruppenAnmeldung();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Auslagerung_Vorschlag.ToString())) {  // Auslagerung: Varianten-Vorschlag
						m_elmevexDateiName = "BT_BavAuslagerung.elmevex";
						SeiteAuslagerungVorschlag();
                    }
                    else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Auslagerung_HinweiseTALDAZA.ToString())) {  // Auslagerung: Hinweise TALDAZA
						m_elmevexDateiName = "BT_BavAuslagerung.elmevex";
						SeiteAuslagerungHinweiseTALDAZA();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Auslagerung_HinweiseRALDATOR.ToString())) {  // Auslagerung: Hinweise RALDATOR
						m_elmevexDateiName = "BT_BavAuslagerung.elmevex";
						SeiteAuslagerungHinweiseRALDATOR();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Auslagerung_AngebotTALDAZA.ToString())) {  // Auslagerung: Angebot TALDAZA
						m_elmevexDateiName = "BT_BavAuslagerung.elmevex";
						SeiteAuslagerungAngebotTALDAZA();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Auslagerung_AngebotRALDATOR.ToString())) {  // Auslagerung: Angebot RALDATOR
						m_elmevexDateiName = "BT_BavAuslagerung.elmevex";
						SeiteAuslagerungAngebotRALDATOR();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Auslagerung_Information.ToString()) ||
							 Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Auslagerung_InformationEntgeltumwandlung.ToString())) {
						// These flags are collected across all requests, not only the first, so
						// the information page can cover both kinds at once. For example, requests
						// [Auslagerung_Information, Auslagerung_InformationEntgeltumwandlung] give
						// (true, true), while a single Auslagerung_InformationEntgeltumwandlung
						// request gives (false, true).
						bool anleiheZusage = false, entgeltumwandlung = false;
						// This loop reads DokumentID[0] of every request, so each entry in the
						// list needs at least one ID, not just the first.
						foreach (BT_Dokumentanforderung doc in Daten.Dokumentanforderung) {
							if (doc.DokumentID[0].Equals(BT_Enumerationen.SeitenID.Auslagerung_Information.ToString()))
								anleiheZusage = true;
							if (doc.DokumentID[0].Equals(BT_Enumerationen.SeitenID.Auslagerung_InformationEntgeltumwandlung.ToString()))
								entgeltumwandlung = true;
						}
						m_elmevexDateiName = "BT_BavAuslagerung.elmevex";
						SeiteAuslagerungInformationen(anleiheZusage, entgeltumwandlung);
					} else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Wertkonto_Info.ToString())) {  // Wertkonto: Info
						m_elmevexDateiName = "BT_BavWertkonto.elmevex";
						SeiteWertkontoInfo();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Wertkonto_Grundlagen.ToString())) {  // Wertkonto: Grundlagen
						m_elmevexDateiName = "BT_BavWertkonto.elmevex";
						SeiteWertkontoGrundlagen();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Wertkonto_Ergebnisse.ToString())) {  // Wertkonto: Ergebnisse
						m_elmevexDateiName = "BT_BavWertkonto.elmevex";
						SeiteWertkontoErgebnisse();
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Annahmeerklaerung.ToString())) {  // Annahmeerklärung
						// BT_Leben_G is the default template for this branch. Only the one-page
						// Unterstützungskasse path replaces it.
						m_elmevexDateiName = "BT_Leben_G.elmevex";
						if (BavProdukt().IstUnterstuetzungskasse()) {
							// With the one-page registration right, a Unterstützungskasse gets the
							// same BAV645 form as a direct BAV645 request. Without that right, it
							// gets the registration of persons entitled to benefits from
							// m_lebenDruck.
							if (IstRechtVorhanden(BT_Rechtezugriff.Bav_UKasse_AnmeldungEineSeite)) {
								m_elmevexDateiName = "BT_PW_BAV001.elmevex";
								SeiteBAV645();
							} else {
								m_lebenDruck.AnmeldungVersorgungsberechtigte(false);
							}
						} else {
							// Not printed for a balance-sheet-type TALDAZA. An outsourcing TALDAZA also
							// gets the technical data sheet. Both may apply, and then both are
							// added in this order.
							if (!BavProdukt().IstTaldazaBilanzfoermig())
								m_lebenDruck.ComputerAntrag(false);
							// This check is independent of the one above, so a product can receive
							// the application, the data sheet, both, or neither.
							if (BavProdukt().HatAuslagerungTaldaza())
								m_lebenDruck.AuslagerungTechnischesDatenblatt();
						}
					}
					else if (Daten.Dokumentanforderung[0].DokumentID[0].Contains("Beratungsbogen")) {
						if(Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Beratungsbogen_Kombiniert.ToString()) ||
							Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Beratungsbogen.ToString())) {
							// A Wertkonto product gets its own consultation form for both the
							// combined and the plain form, so the extra pages below are never
							// added for it.
							if (BavProdukt().IstWertkonto()) {
								m_elmevexDateiName = "BT_Leben_H.elmevex";
								SeiteWertkontoBeratungsbogen();
							} else {
								m_elmevexDateiName = "BT_BavBeratungsbogenNeu.elmevex";
								SeiteBavBeratungsbogenNeu();
								// For the plain form, each check below is independent. The form
								// pages are appended in the order 001, 002, 003, 004, 005, 007,
								// and a product that passes several checks gets several pages.
								if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Beratungsbogen.ToString())) {
									// Page 001 depends on whether a needs analysis was requested
									// for _vp, not on the product kind.
									if (BT_BedarfsanalyseAuswahlInfo.IstBedarfanalyseGewuenscht(_vp)) {
										SeiteBeratungsBogenBA870_001();
									}
									if (BavProdukt().IstDirektversicherung()) {
										SeiteBeratungsBogenBA870_002();
									}
									if (BavProdukt().IstPensionskasse()) {
										SeiteBeratungsBogenBA870_003();
									}
									if (BavProdukt().IstUnterstuetzungskasse()) {
										SeiteBeratungsBogenBA870_004();
									}
									if (BavProdukt().IstPensionszusage()) {
										SeiteBeratungsBogenBA870_005();
									}
									// Takes the first consultation record that is not an employer
									// consultation. If there is none, beratung is null and page
									// 007 is skipped.
									BT_Beratung beratung = (from x in Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>() where x != null && !(x is BT_BeratungArbeitgeber) select x).FirstOrDefault();
                                    // Page 007 is added only when the termination section exists
                                    // and its continuation answer is anything other than true.
                                    if (beratung != null && beratung.BeratungBeendigungVersicherung != null &&
										beratung.BeratungBeendigungVersicherung.SollVersicherungWeiterbestehen != true) {
										SeiteBeratungsBogenBA870_007();
									}
								} else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Beratungsbogen_Kombiniert.ToString())) {
									// Uses the company data of the first employer found for the
									// insured person's PartnerID. With no employer, or no company
									// data, page 001 is skipped.
									BT_Unternehmensdaten unternehmensdaten = (from p in Daten.GetArbeitgeber(VersichertePerson.PartnerID) select p.GetUnternehmensdaten()).FirstOrDefault();
									if (unternehmensdaten != null && unternehmensdaten.BavVorhanden == true) {
										SeiteBeratungsBogenBA871_001();
									}
									// Page 002 is shared by mixed-financed and salary-conversion
									// products. The checks after it are independent product-kind
									// checks in the same style as the plain form.
									if (BavProdukt().IstMischfinanzierteBav() || BavProdukt().IstEntgeltumwandlungBav()) {
										SeiteBeratungsBogenBA871_002();
									}
									if (BavProdukt().IstDirektversicherung()) {
										SeiteBeratungsBogenBA871_003();
									}
									if (BavProdukt().IstPensionskasse()) {
										SeiteBeratungsBogenBA871_004();
									}
									if (BavProdukt().IstUnterstuetzungskasse()) {
										SeiteBeratungsBogenBA871_005();
									}
									if (BavProdukt().IstPensionszusage()) {
										SeiteBeratungsBogenBA871_006();
									}
									// Unlike the plain form, this takes the last employer
									// consultation record. It may be null, and AusgabeBA871_008
									// alone decides whether page 008 is printed.
									BT_BeratungArbeitgeber beratung = (from x in Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BeratungArbeitgeber>() select x).LastOrDefault();
									if (AusgabeBA871_008(beratung)) {
										SeiteBeratungsBogenBA871_008();
									}
								}
							} 
						} else {
							// Covers the remaining Beratungsbogen IDs. The flag passed below is
							// true exactly when the ID also contains "Ausfertigung".
							m_elmevexDateiName = "BT_Leben_H.elmevex";
							if (Daten.Dokumentanforderung[0].DokumentID[0].Contains("Ausfertigung")) {
								m_lebenDruck.BeratungsbogenNeu(true);
							} else {
								m_lebenDruck.BeratungsbogenNeu(false);
							}
						}
					} else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Inhaltsverzeichnis.ToString())) {  // Inhaltsverzeichnis
						m_elmevexDateiName = "BT_Leben_A.elmevex";
						m_lebenDruck.inhaltsVerzeichnisBelegen();
					} else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.InhaltsverzeichnisVVG.ToString())) { // VVG-Inhaltsverzeichnis
						m_elmevexDateiName = "BT_Leben_VVG.elmevex";
						m_lebenDruck.inhaltsVerzeichnisVVGBelegen();
					} else {
						// ArtID = 0: Bipro-Varianten
						if (Daten.Dokumentanforderung[0].ArtID[0] == BT_ST_DokumentartID.Allgemein) {
							if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Angebot.ToString())) {  // Angebotsseite
								m_elmevexDateiName = "BT_Leben_A.elmevex";
								// The product checks run in this order and the first true one
								// wins. For example, a product that is both a capitalisation
								// tariff and a pension tariff gets the capitalisation offer page.
								// The same order is repeated for the Verlaufswerte, Erläuterungen
								// and Hinweis pages.
								if (_elProdHv.IstKapitalisierungstarif()) {
									m_lebenDruck.angebotsSeiteKapitalisierungsatarif();
								} else if (_elProdHv.IstVWL()) {
									m_lebenDruck.angebotsSeiteVwlTarife();
								} else if (_elProdHv.IstRententarif()) {
									m_lebenDruck.angebotsSeitePrivateRente();
								} else if (_elProdHv.IstIbu() || _elProdHv.IstSbu() || _elProdHv.IstSgu()) {
									m_lebenDruck.angebotsSeiteIBU_SBU_IBA();
								} else {
									m_lebenDruck.angebotsSeitePrivatLeben();
								}
							} else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Verlaufswerte.ToString())) {  // Verlaufswerte
								// A fresh table-of-contents list is made here, so the entry added
								// by the fallback below starts a new list rather than extending an
								// earlier one.
								m_inhaltsverzeichnis = new List<BT_Inhaltsverzeichnis>();
								m_elmevexDateiName = "BT_Leben_B.elmevex";
								if (_elProdHv.IstKapitalisierungstarif()) {
									m_lebenDruck.verlaufsWerteSeiteKapitalisierungstarif();
								} else if (_elProdHv.IstVWL()) {
									m_lebenDruck.verlaufsWerteSeiteVwlTarife();
								} else if (_elProdHv.IstRententarif()) {
									m_lebenDruck.verlaufsWerteSeitePrivateRente();
								} else if (_elProdHv.IstIbu() || _elProdHv.IstSbu() || _elProdHv.IstSgu()) {
									m_lebenDruck.verlaufsWerteSeiteIBU_SBU_IBA();
								} else {
									m_lebenDruck.verlaufsWerteSeitePrivatLeben();
								}
								// This counts the whole page list, so the fallback runs only when
								// the list is still empty after the Verlaufswerte builder has run.
								if (m_variantenListe.Count == 0) {
									m_elmevexDateiName = "BT_Leben_A.elmevex";
									// The fallback page is built with the error template
									// BT_Leben_A, replacing BT_Leben_B chosen above. Report
									// variant number 99999 and BausteinAufNeuerSeite place it on a
									// page of its own.
									BT_DruckInfo neueVariante = new BT_DruckInfo("Fehler") { VariantenNrInReport = 99999, BausteinAufNeuerSeite = true };
									m_variantenListe.Add(neueVariante);
									// The same BT_Inhaltsverzeichnis object is stored on the page
									// and in the table of contents. A later change to one is
									// therefore seen through the other.
									m_inhaltsverzeichnis.Add(neueVariante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Verlaufswerte", EintragAnzeigen = true });
									return;
								}
							} else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.ErlaeuterungenHinweise.ToString())) {  // Erlaeuterungen
								m_inhaltsverzeichnis = new List<BT_Inhaltsverzeichnis>();
								m_elmevexDateiName = "BT_Leben_C.elmevex";
								// Erläuterungen requests get two pages per product: the
								// explanation page first, then the notes page. Both are chosen by
								// the same product order.
								if (_elProdHv.IstKapitalisierungstarif()) {
									m_lebenDruck.erlaeuterungSeiteKapitalisierungstarif();
								} else if (_elProdHv.IstVWL()) {
									m_lebenDruck.erlaeuterungSeiteVwlTarife();
								} else if (_elProdHv.IstRententarif()) {
									m_lebenDruck.erlaeuterungSeitePrivateRente();
								} else if (_elProdHv.IstIbu() || _elProdHv.IstSbu() || _elProdHv.IstSgu()) {
									m_lebenDruck.erlaeuterungSeiteIBU_SBU_IBA();
								} else {
									m_lebenDruck.erlaeuterungSeitePrivatLeben();
								}
								// Hinweisseite
								if (_elProdHv.IstKapitalisierungstarif()) {
									m_lebenDruck.hinweisSeiteKapitalisierungstarif();
								} else if (_elProdHv.IstVWL()) {
									m_lebenDruck.hinweisSeiteVwlTarife();
								} else if (_elProdHv.IstRententarif()) {
									m_lebenDruck.hinweisSeitePrivateRente();
								} else if (_elProdHv.IstIbu() || _elProdHv.IstSbu() || _elProdHv.IstSgu()) {
									m_lebenDruck.hinweisSeiteIBU_SBU_IBA();
								} else {
									m_lebenDruck.hinweisSeitePrivatLeben();
								}
							} else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Zusammenfassung.ToString())) {  // Zusammenfassung
								// A pension-promise main product gets its own summary template.
								// Any other product, or a missing _hvProd, gets the coverage
								// proposal.
								if (_hvProd != null && _hvProd.IstPensionszusage()) {
									m_elmevexDateiName = "BT_BavPensionszusage.elmevex";
									SeiteBavZusammenfassungPensionszusage();
								} else {
									m_elmevexDateiName = "BT_BavAbsicherung.elmevex";
									SeiteBavAbsicherungsvorschlag();
								}
							} else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Formulararchiv.ToString())) {									  // Formularacrhiv
								m_elmevexDateiName = "PW_XDokumente.elmevex";
								// The as-cast gives null when TAA is not a BT_Antrag, and that
								// null is passed on unchanged.
								BT_Antrag antrag = TAA as BT_Antrag;

								// The form archive pages come back from AllgemeinDruckFormulare
								// and are appended straight to the page list instead of through a
								// builder of this class.
								m_variantenListe.AddRange(AllgemeinDruckFormulare.FormularX130Seite(antrag));
							} else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Anschreiben.ToString())) {  // Anschreiben
								m_elmevexDateiName = "BT_Leben_A.elmevex";
								m_lebenDruck.anschreiben();
							} else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Versorgungsverpflichtung.ToString())) {  // Versorgungsverpflichtung
								m_elmevexDateiName = "BT_BavPensionszusage.elmevex";
								SeiteVersorgungsverpflichtung();
							} else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.BilanziellerAuswirkungen.ToString())) {  // bilanzielle Auswirkungen
								m_elmevexDateiName = "BT_BavPensionszusage.elmevex";
								SeiteBilanzielleAuswirklungen();
							} else {
								m_elmevexDateiName = "BT_Leben_A.elmevex";
								m_lebenDruck.Fehlerseite();
							}
						} else {
							// Non-Allgemein kinds also accept the form archive and the LV pages.
							// The first chain already catches LVAngebotsseite and LVVerlaufswerte
							// before any ArtID is read.
							if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Formulararchiv.ToString())) {									  // Formularacrhiv
								m_elmevexDateiName = "PW_XDokumente.elmevex";
								BT_Antrag antrag = TAA as BT_Antrag;

								m_variantenListe.AddRange(AllgemeinDruckFormulare.FormularX130Seite(antrag));
							} else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.LVAngebotsseite.ToString())) {  // Angebotsseite LV
								m_elmevexDateiName = "BT_PW_LV.elmevex";
								m_lebenDruck.BuildSignaturePage800();
							} else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.LVVerlaufswerte.ToString())) {  // Verlaufswerte LV
								m_elmevexDateiName = "BT_PW_LV.elmevex";
								m_lebenDruck.BuildSignaturePage801();
							} else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Produktinformationsblatt.ToString())) {  // Produktinformationsblatt
								m_elmevexDateiName = "BT_Leben_VVG.elmevex";
								m_lebenDruck.seiteProduktinformationsblatt();
							} else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.AllgemeineVertragsdaten.ToString())) {  // Allgemeine Vertragsdaten
								m_elmevexDateiName = "BT_Leben_VVG.elmevex";
								m_lebenDruck.seiteAllgemeineVertragsdaten();
							} else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Garantiewerte.ToString())) {  // Garantiewerte
								m_elmevexDateiName = "BT_Leben_VVG.elmevex";
								m_lebenDruck.seiteGarantiewerte();
							} else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Todesfallleistungen.ToString())) {  // Todesfallleistungen
								m_elmevexDateiName = "BT_Leben_VVG.elmevex";
								m_lebenDruck.seiteTodesfallleistungen();
							} else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Effektivkosten.ToString())) { // Effektivkosten
								m_elmevexDateiName = "BT_Leben_VVG.elmevex";
								m_lebenDruck.seiteEffektivkosten();
							} else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.ZusatzInfoInvestmentorientierteRente.ToString())) {  // Zusatzinfo investmentorientierte Rente
								m_elmevexDateiName = "BT_Leben_VVG.elmevex";
								m_lebenDruck.seiteZusatzInfoInvestmentorientierteRente();
							} else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Modellrechnung.ToString())) {  // Modellrechnung
								m_elmevexDateiName = "BT_Leben_VVG.elmevex";
								m_lebenDruck.seiteModellrechnung();
							} else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.InfoZurPflegeoption.ToString())) {  // Info zur Pflegeoption
								m_elmevexDateiName = "BT_Leben_VVG.elmevex";
								m_lebenDruck.seiteInfoZurPflegeoption();
							} else {
								// An ID unknown to both chains ends here with the error page and
								// its template.
								m_elmevexDateiName = "BT_Leben_A.elmevex";
								m_lebenDruck.Fehlerseite();
							}
						}
					}
				} else {
					m_elmevexDateiName = "BT_Leben_A.elmevex";
					m_lebenDruck.Fehlerseite();
				}
			}
		}
	}
}
