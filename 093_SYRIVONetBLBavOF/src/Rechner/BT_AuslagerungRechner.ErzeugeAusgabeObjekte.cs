/*
 * Builds the on-screen result of the outsourcing calculator as five collapsible sections
 * (Versorgungszusage, Versorgungsvorschlag, Rechnungsgrundlagen, Leistungshöhe, Beitragshöhe),
 * each filled with label/value rows from BT_BildschirmausgabeFabrik. ErzeugeAusgabeObjekte reads
 * the product, the RALDATOR product, the commitment, the outsourcing data and the persons once,
 * then hands them to static helpers that each append rows to one section. The product's two
 * TALDAZA form flags and its RALDATOR flag decide which helpers run. When the commitment or the
 * outsourcing data is missing, LeereBildschirmausgabe is returned instead. Debug sections for
 * developer rights or an attached debugger are appended last.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.LebenTOP;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
	public partial class BT_AuslagerungRechner : BT_PensionszusageBasisOF
	{
		/// <summary>
		/// The order of the Add calls fixes the display order, both of the five sections and of the
		/// rows inside each one.
		/// </summary>
		private List<BT_AusgabeObjekt> ErzeugeAusgabeObjekte(string tabSchluessel)
		{
			BT_Produkt objProdukt = BavProdukt();
			BT_Produkt raldatorProdukt = GetRaldatorProdukt();
			BT_Zusage zusage = GetZusage(false);
			BT_Auslagerung auslagerung = GetAuslagerung(false);
			BT_Person versichertePerson = VersichertePerson;
			BT_Person mitVersichertePerson = MitVersichertePerson;
			// Both objects are used further down (benefit lookups on the commitment, financing
			// data on the outsourcing), so without either of them no sections are built at all.
			if (zusage == null || auslagerung == null)
			{
				return LeereBildschirmausgabe;
			}

			// The flags are read once and reused in two sections. In both places the balance-sheet
			// check comes first, so if both TALDAZA flags were true, only the bilanzförmig rows
			// would appear.
			bool raldatorAuslagerung = objProdukt.IstRaldatorAuslagerungGewuenscht();
			bool taldazaBilanzfoermig = objProdukt.IstTaldazaBilanzfoermig();
			bool taldazaVersicherungsFoermig = objProdukt.IstTaldazaVersicherungsfoermig();

			var ausgabeObjekte = new List<BT_AusgabeObjekt>();

			// Without past service the three benefit variables stay null and are passed to the
			// benefit helpers as null, and the earned-entitlement present value below is null as
			// well.
			var pastService = GetPastService(false);
			BT_AltersVersorgung altersVersorgung = null;
			BT_InvalidenVersorgung invalidenVersorgung = null;
			BT_WitwenVersorgung witwenversorgung = null;
			if (pastService != null)
			{
				altersVersorgung = pastService.GetVersorgung<BT_AltersVersorgung>(false);
				invalidenVersorgung = pastService.GetVersorgung<BT_InvalidenVersorgung>(false);
				witwenversorgung = pastService.GetVersorgung<BT_WitwenVersorgung>(false);
			}

			var versorgungszusage = new BT_ExpanderObjekt { AnzeigeText = "Versorgungszusage" };
			{
				ausgabeObjekte.Add(versorgungszusage);
				BildschirmausgabeAltersleistungsbeginn(versorgungszusage);
				BildschirmausgabeGehaltsabhaengigkeit(versorgungszusage);
				BildschirmausgabeSteigerungLfdLeistungen(versorgungszusage);
				// The bold subheading separates the general settings rows above it from the
				// per-component rows that follow.
				versorgungszusage.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Zusagenkomponenten"));
				BildschirmausgabeAltersleistung(versorgungszusage, altersVersorgung);
				BildschirmausgabeInvalidenleistung(versorgungszusage, invalidenVersorgung);
				BildschirmausgabeHinterbliebenenleistung(versorgungszusage, witwenversorgung);
			}
			// The commitment's present value is computed for top type EStB and shown with two
			// decimals; the second row uses the past service value, which stays null when there is
			// no past service.
			decimal altersrentenbarwertZusage = GetAltersrentenbarwert(BT_ST_TopArt.EStB);
			decimal? altersrentenbarwert = pastService?.Altersrentenbarwert;

			versorgungszusage.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit("Altersrentenbarwert nach den Heubeck-Richttafeln 2005G, Zins 6,0 %", altersrentenbarwertZusage, "EUR", 2));
			versorgungszusage.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit("Altersrentenbarwert der erdienten Anwartschaft", altersrentenbarwert, "EUR", 2));

			var versorgungsvorschlag = new BT_ExpanderObjekt { AnzeigeText = "Versorgungsvorschlag" };
			{
				ausgabeObjekte.Add(versorgungsvorschlag);

				// The start-date row appears only when past service exists and carries an
				// AnwartschaftPer date.
				if (pastService != null && pastService.AnwartschaftPer_DateTime.HasValue)
					versorgungsvorschlag.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Vertragsbeginn",
						pastService.AnwartschaftPer_DateTime.Value.ToShortDateString()));
				if (versichertePerson.Geburtsdatum_DateTime.HasValue)
					versorgungsvorschlag.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Geburtsdatum der VP",
						versichertePerson.Geburtsdatum_DateTime.Value.ToShortDateString()));
				// The retirement-start rows sit between the first and the second insured person's
				// birth date rows.
				AddVersorgungsvorschlagRentenbeginn(versorgungsvorschlag, versichertePerson, zusage, objProdukt, raldatorProdukt);
				if (mitVersichertePerson != null)
				{
					if (mitVersichertePerson.Geburtsdatum_DateTime.HasValue)
						versorgungsvorschlag.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Geburtsdatum der 2. VP",
							mitVersichertePerson.Geburtsdatum_DateTime.Value.ToShortDateString()));
				}
			}
			var rechnungsgrundlagen = new BT_ExpanderObjekt { AnzeigeText = "Rechnungsgrundlagen" };
			{
				ausgabeObjekte.Add(rechnungsgrundlagen);

				// The else-if means the versicherungsförmig row is shown only when the product is
				// not bilanzförmig.
				if (taldazaBilanzfoermig)
				{
					// No row is added when Create returns null. Here the strategy's own Text is
					// shown, whereas the versicherungsförmig helper maps the key to a fixed label.
					var anlagestrategie = BT_AnlagestrategieInfo.Create(auslagerung.FinanzierungTaldaza);
					if (anlagestrategie != null)
						rechnungsgrundlagen.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("TALDAZA (Einmalbeitrag) mit Kapitalanlagestrategie", anlagestrategie.Text));
				}
				else if (taldazaVersicherungsFoermig)
				{
					AddRechnungsgrundlageTaldazaVersicherungsfoermig(rechnungsgrundlagen, auslagerung.FinanzierungTaldaza);
				}
				// This check is independent of the TALDAZA branch, so a TALDAZA row and a RALDATOR
				// row can both appear.
				if (raldatorAuslagerung)
				{
					AddRechnungsgrundlageRaldator(rechnungsgrundlagen, raldatorProdukt, auslagerung.FinanzierungRaldator);
				}
			}
			var leistungshoehe = new BT_ExpanderObjekt { AnzeigeText = "Leistungshöhe" };
			{
				ausgabeObjekte.Add(leistungshoehe);

				// Each benefit type present in the commitment gets its monthly total from pension
				// fund plus RALDATOR, followed by the breakdown by financing and a blank line.
				if (zusage.GetVersorgung<BT_AltersVersorgung>(false) != null)
				{
					// For example, a TALDAZA share of 300.00 and a RALDATOR share of 150.00 give a
					// row of 450.00 EUR, followed by the two share rows from AddBeitragshoehe.
					decimal rentenTaldaza = GetMtlAltersrenteTaldaza(objProdukt);
					decimal rentenRaldator = 0;
					// Only the retirement pension checks the RALDATOR product for null; the other
					// benefit types pass it on as it is.
					if (raldatorProdukt != null)
						rentenRaldator = GetMtlAltersrenteRaldator(raldatorProdukt);
					decimal gesamtRente = rentenTaldaza + rentenRaldator;
					leistungshoehe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit("monatliche Altersrente",
						BT_AllgemeineFunktionen.KonvertToString(gesamtRente, 2), "EUR"));

					// The outsourcing's AuslagerungRaldator flag decides which share a pensioner
					// sees.
					AddBeitragshoehe(leistungshoehe, versichertePerson, rentenTaldaza, rentenRaldator, auslagerung.AuslagerungRaldator);
					leistungshoehe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
				}
				if (zusage.GetVersorgung<BT_InvalidenVersorgung>(false) != null)
				{
					decimal rentenTaldaza = GetMtlBuRenteTaldaza(objProdukt);
					decimal rentenRaldator = GetMtlBuRenteRaldator(raldatorProdukt);
					decimal gesamtRente = rentenTaldaza + rentenRaldator;
					leistungshoehe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit("Beitragsfreiheit und monatliche Invalidenrente",
						BT_AllgemeineFunktionen.KonvertToString(gesamtRente, 2), "EUR"));

					AddBeitragshoehe(leistungshoehe, versichertePerson, rentenTaldaza, rentenRaldator, auslagerung.AuslagerungRaldator);
					leistungshoehe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
				}
				if (zusage.GetVersorgung<BT_WitwenVersorgung>(false) != null)
				{
					decimal rentenTaldaza = GetMtlHinterbliebenenrenteTaldaza(objProdukt);
					decimal rentenRaldator = GetMtlHinterbliebenenrenteRaldator(raldatorProdukt);
					decimal gesamtRente = rentenTaldaza + rentenRaldator;
					leistungshoehe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit("monatliche Hinterbliebenenrente",
						BT_AllgemeineFunktionen.KonvertToString(gesamtRente, 2), "EUR"));

					AddBeitragshoehe(leistungshoehe, versichertePerson, rentenTaldaza, rentenRaldator, auslagerung.AuslagerungRaldator);
					leistungshoehe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
				}
			}
			var beitragshoehe = new BT_ExpanderObjekt { AnzeigeText = "Beitragshöhe" };
			{
				ausgabeObjekte.Add(beitragshoehe);

				// Uses the same precedence as Rechnungsgrundlagen: bilanzförmig before
				// versicherungsförmig.
				if (taldazaBilanzfoermig)
				{
					AddBeitragshoeheTaldazaBilanzfoermig(beitragshoehe, objProdukt);
				}
				else if (taldazaVersicherungsFoermig)
				{
					AddBeitragshoeheTaldazaVersicherungsfoermig(beitragshoehe, objProdukt);
				}

				// "sowie" joins the pension fund block and the RALDATOR block only when both are
				// present.
				if ((taldazaBilanzfoermig || taldazaVersicherungsFoermig) && raldatorAuslagerung)
				{
					beitragshoehe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("sowie", null));
				}
				if (raldatorAuslagerung)
				{
					AddBeitragshoeheRaldator(beitragshoehe, raldatorProdukt, versichertePerson);
				}
			}
			// The debug sections come after all regular sections, so they never change the order
			// of the regular ones.
			AddDebugAusgabe(ausgabeObjekte, tabSchluessel);

			return ausgabeObjekte;
		}

		/// <summary>
		/// Writes up to two retirement-start rows. A bilanzförmig product whose commitment has a
		/// Termin adds the first row, with the age taken from the commitment. When neither the
		/// versicherungsförmig nor the RALDATOR branch replaces endDatum, the second row repeats
		/// that same date, with the age recalculated from the birth date.
		/// </summary>
		private static void AddVersorgungsvorschlagRentenbeginn(BT_ExpanderObjekt versorgungsvorschlag, BT_Person vp, BT_Zusage zusage, BT_Produkt produkt, BT_Produkt raldatorProdukt)
		{
			// Later assignments overwrite earlier ones: the insurance-type pension fund expiry
			// wins over the RALDATOR expiry, and either one replaces the balance-sheet start date for
			// the second line.
			DateTime? endDatum = null;

			if (produkt.IstTaldazaBilanzfoermig() && zusage != null && zusage.AltersleistungsBeginn != null)
			{
				if (zusage.AltersleistungsBeginn.Termin_DateTime.HasValue)
				{
					endDatum = zusage.AltersleistungsBeginn.Termin_DateTime;
					// A missing LaufzeitJahre shows as age 0 in the label.
					int alter = zusage.AltersleistungsBeginn.Alter.LaufzeitJahre ?? 0;
					versorgungsvorschlag.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Rentenbeginn der VP im Alter " + alter + " TALDAZA-bilanzförmig", endDatum.Value.ToShortDateString()));
				}
			}

			// Because of the else-if, the RALDATOR expiry is only looked at when the product is
			// not versicherungsförmig; a versicherungsförmig product without an Ablauf date leaves
			// endDatum unchanged.
			if (produkt.IstTaldazaVersicherungsfoermig())
			{
				if (produkt != null)
					if (produkt.Ablauf_DateTime.HasValue)
						endDatum = produkt.Ablauf_DateTime.Value;
			}
			else if (produkt.IstRaldatorAuslagerungGewuenscht())
			{
				if (raldatorProdukt != null)
					if (raldatorProdukt.Ablauf_DateTime.HasValue)
						endDatum = raldatorProdukt.Ablauf_DateTime.Value;
			}

			// The age is recalculated from the VP's birth date up to the end date; the line is
			// only added when the birth date is set.
			if (endDatum.HasValue && vp.Geburtsdatum_DateTime.HasValue)
			{
				// The age comes from Lebensalter between the birth date and the chosen end date,
				// so it can differ from the age in the first row.
				int alter = BT_AllgemeineFunktionen.Lebensalter(vp.Geburtsdatum_DateTime.Value, endDatum.Value);
				versorgungsvorschlag.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Rentenbeginn der VP im Alter " + alter + " TALDAZA-versicherungsförmig und/oder RALDATOR", endDatum.Value.ToShortDateString()));
			}
		}
		/// <summary>
		/// Shows either a single premium or instalments for the bilanzförmig financing, and nothing
		/// when the financing data or its TaldazaErgebnis is missing. If the first two gross
		/// contributions are equal, a single "n Raten je" row appears. Otherwise, or when fewer
		/// than two exist, the first rate is listed separately; for example Anzahl 5 gives "1.
		/// Rate" plus "4 Folgeraten".
		/// </summary>
		private static void AddBeitragshoeheTaldazaBilanzfoermig(BT_ExpanderObjekt beitragshoehe, BT_Produkt produkt)
		{
			var auslagerung = produkt.GetAuslagerung();
			if (auslagerung.FinanzierungTaldaza != null && auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig != null)
			{
				var taldazaBilanzFoermig = auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig;
				if (taldazaBilanzFoermig.TaldazaErgebnis != null)
				{
					// No Ratenzahlung object means a single premium; its amount comes from
					// GetEinmalbeitragTaldaza, not from the instalment list.
					if (taldazaBilanzFoermig.Ratenzahlung == null)
					{
						beitragshoehe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit("Einmalbeitrag in Höhe von",
							BT_AllgemeineFunktionen.KonvertToString(BT_BavBasis.GetEinmalbeitragTaldaza(produkt), 2), "EUR"));
					}
					else
					{
						var taldazaBruttobeitrag = BT_BavBasis.GetTaldazaBruttobeitrag(produkt);
						// An unset Anzahl counts as 0 in the labels.
						int anzahl = taldazaBilanzFoermig.Ratenzahlung.Anzahl ?? 0;
						if (taldazaBruttobeitrag.Count >= 2)
						{
							if (taldazaBruttobeitrag.ElementAt(0) == taldazaBruttobeitrag.ElementAt(1))
							{
								beitragshoehe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit(anzahl + " Raten in Höhe von je",
									BT_AllgemeineFunktionen.KonvertToString(BT_BavBasis.GetErsteRateTaldazaBilanzfoermig(produkt), 2), "EUR"));
							}
							else
							{
								beitragshoehe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit("1. Rate in Höhe von",
									BT_AllgemeineFunktionen.KonvertToString(BT_BavBasis.GetErsteRateTaldazaBilanzfoermig(produkt), 2), "EUR"));
								beitragshoehe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit((anzahl - 1) + " Folgeraten in Höhe von je",
									BT_AllgemeineFunktionen.KonvertToString(BT_BavBasis.GetFolgerateTaldazaBilanzfoermig(produkt), 2), "EUR"));
							}
						}
						else
						{
							beitragshoehe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit("1. Rate in Höhe von",
								BT_AllgemeineFunktionen.KonvertToString(BT_BavBasis.GetErsteRateTaldazaBilanzfoermig(produkt), 2), "EUR"));
							beitragshoehe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit((anzahl - 1) + " Folgeraten in Höhe von je",
								BT_AllgemeineFunktionen.KonvertToString(BT_BavBasis.GetFolgerateTaldazaBilanzfoermig(produkt), 2), "EUR"));
						}
					}
				}
			}
		}

		/// <summary>
		/// Takes the first contribution of type Nettobeitrag_ZuZahlender_02, and adds no row when
		/// there is none. Payment mode Einmalig_6 is labelled as a single premium; any other mode
		/// is labelled as an ongoing contribution with the mode's text appended.
		/// </summary>
		private static void AddBeitragshoeheTaldazaVersicherungsfoermig(BT_ExpanderObjekt beitragshoehe, BT_Produkt produkt)
		{
			if (produkt == null)
				return;
			var beitrag = produkt.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);
			if (beitrag != null)
			{
				if (beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
				{
					beitragshoehe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit("Einmalbeitrag in Höhe von",
						BT_AllgemeineFunktionen.KonvertToString(beitrag.Betrag, 2), "EUR"));
				}
				else
				{
					string beitragText = "Laufende Zuwendung " + BT_EnumToString.Zahlweise(beitrag.Zahlungsweise);
					beitragshoehe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit(beitragText,
						BT_AllgemeineFunktionen.KonvertToString(beitrag.Betrag, 2), "EUR"));
				}
			}
		}

		/// <summary>
		/// Shows the first contribution of type GesamtbeitragGemaessInkl_01 from the RALDATOR
		/// product. If there is no such contribution, or no RALDATOR product, no row is added.
		/// </summary>
		private static void AddBeitragshoeheRaldator(BT_ExpanderObjekt beitragshoehe, BT_Produkt raldatorProdukt, BT_Person vp)
		{
			if (raldatorProdukt == null)
				return;

			string beitragAnzeigeText = "";
			var beitrag = raldatorProdukt.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);

			if (beitrag != null)
			{
				// Pensioners pay the RALDATOR contribution as a single premium; everyone else pays
				// ongoing contributions up to start date plus contribution term.
				if (vp.HatStatusRentner())
				{
					beitragAnzeigeText = "Einmalbeitrag in Höhe von ";
				}
				else
				{
					string zahlungsweise = "";
					if (raldatorProdukt.Beginn_DateTime.HasValue && beitrag.Dauer != null)
					{
						// The end of payment is the product start plus LaufzeitJahre, for example
						// start plus 20 years. An unset LaufzeitJahre adds 0 years. With no start
						// date or no Dauer, the label reads "(bis )".
						zahlungsweise = (raldatorProdukt.Beginn_DateTime.Value.AddYears(beitrag.Dauer.LaufzeitJahre ?? 0)).ToShortDateString();
					}
					beitragAnzeigeText = "Laufende Zuwendung (bis " + zahlungsweise + ") " + BT_EnumToString.Zahlweise(beitrag.Zahlungsweise);
				}
				beitragshoehe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit(beitragAnzeigeText,
					BT_AllgemeineFunktionen.KonvertToString(beitrag.Betrag, 2), "EUR"));
			}
		}

		/// <summary>
		/// Maps the strategy key to one of three fixed labels; when Create returns null, nothing is
		/// added.
		/// </summary>
		private static void AddRechnungsgrundlageTaldazaVersicherungsfoermig(BT_ExpanderObjekt rechnungsgrundlagen, BT_FinanzierungTaldaza finanzierungTaldaza)
		{
			var anlagestrategie = BT_AnlagestrategieInfo.Create(finanzierungTaldaza);
			if (anlagestrategie == null)
				return;
			// A strategy other than these three leaves the text empty, but the line is still added.
			string na = "";
			if (anlagestrategie.Schluessel == BT_AnlagestrategieInfo.Sicherheit.Schluessel)
			{
				na = "KS - sicherheitsorientiert";
			}
			else if (anlagestrategie.Schluessel == BT_AnlagestrategieInfo.Rendite.Schluessel)
			{
				na = "KR - renditeorientiert";
			}
			else if (anlagestrategie.Schluessel == BT_AnlagestrategieInfo.RenditeInvest.Schluessel)
			{
				na = "KRI - renditeorientiert mit Investmentanlage";
			}

			rechnungsgrundlagen.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("TALDAZA (Einmalbeitrag) mit Kapitalanlagestrategie", na));
		}

		/// <summary>
		/// The label says "(Einmalzuwendung)" when the main insurance's desired payment mode is
		/// Einmalig_6, otherwise "(laufende Zuwendungen)". The value is "beitragsorientierte
		/// Leistungszusage" when HatBolz holds, otherwise the strategy text.
		/// </summary>
		private static void AddRechnungsgrundlageRaldator(BT_ExpanderObjekt rechnungsgrundlagen, BT_Produkt raldatorProdukt, BT_FinanzierungRaldator finanzierungRaldator)
		{
			if (raldatorProdukt == null)
				return;
			string nv = "(laufende Zuwendungen)";
			string finanzierungAnzeige;
			if (raldatorProdukt.GetHauptVersicherung().GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
			{
				nv = ("(Einmalzuwendung)");
			}
			finanzierungAnzeige = "";
			if (raldatorProdukt.HatBolz())
			{
				finanzierungAnzeige = "beitragsorientierte Leistungszusage";
			}
			else
			{
				// Wie bei TALDAZA: ohne gewählte Rückdeckungsvariante bleibt die Anzeige leer.
				var anlagestrategie = finanzierungRaldator == null ? null : BT_AnlagestrategieInfo.Create(finanzierungRaldator);
				if (anlagestrategie != null)
					finanzierungAnzeige = anlagestrategie.Text;
			}
			rechnungsgrundlagen.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("RALDATOR " + nv + " Rückdeckungsvariante", finanzierungAnzeige));
		}

		/// <summary>
		/// For a pensioner the benefit is financed entirely by a single premium, so only one share
		/// is shown: the RALDATOR share when RALDATOR outsourcing is set, otherwise the pension fund share.
		/// Active members get the pension fund share as single premium and the RALDATOR share as ongoing
		/// contributions.
		/// </summary>
		private static void AddBeitragshoehe(BT_ExpanderObjekt leistungshoehe, BT_Person vp, decimal mtlRenteTaldaza, decimal mtlRenteRaldator,
			bool? auslagerungRaldator)
		{
			// Example: a pensioner with a TALDAZA share of 300.00 and a RALDATOR share of 150.00
			// sees 150.00 when auslagerungRaldator is true. Since the test is == true, both null
			// and false show 300.00.
			if (vp.HatStatusRentner())
			{
				decimal durch = mtlRenteTaldaza;
				if (auslagerungRaldator == true)
				{
					durch = mtlRenteRaldator;
				}
				leistungshoehe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit("davon durch Einmalbeitrag",
					BT_AllgemeineFunktionen.KonvertToString(durch, 2), "EUR"));
			}
			else
			{
				// Active members always get both rows, even when one of the shares is 0.
				leistungshoehe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit("davon durch Einmalbeitrag",
					BT_AllgemeineFunktionen.KonvertToString(mtlRenteTaldaza, 2), "EUR"));
				leistungshoehe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit("und durch laufende Beiträge",
					BT_AllgemeineFunktionen.KonvertToString(mtlRenteRaldator, 2), "EUR"));
			}
		}

		/// <summary>
		/// Fügt nur dann die Ausgabeobjekten für den Debug hinzu, wenn
		/// der angemeldete Benutzer den Rechtezugriff "Entwicklersicht" hat.
		/// </summary>
		private void AddDebugAusgabe(List<BT_AusgabeObjekt> ausgabeObjekte, string tabSchluessel)
		{
			// Either the right or an attached debugger is enough to add the debug sections.
			if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht) || Debugger.IsAttached)
			{
				// An exception inside this block is swallowed. Rows already added before it, such
				// as the blank line, stay in the list, and the regular sections are still
				// returned.
				try
				{
					ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
					var produkt = LebenProdukt;
					if (produkt.IstTaldazaAuslagerungGewuenscht())
					{
						// The nested calculator's output is wrapped in an expander that starts
						// closed (ExpanderZu = true), and graphic objects are filtered out of it.
						var akitv = new BT_ExpanderObjekt { AnzeigeText = produkt.Bezeichnung, ExpanderZu = true };
						var rechnerAusgabeObjekte = BLLebenOF.ErzeugeBildschirmausgabe();
						akitv.KindAusgabeObjekte.AddRange(rechnerAusgabeObjekte.Where(x => !(x is BT_GraphikObjekt)));
						ausgabeObjekte.Add(akitv);
					}
					// Only the first of the further TAAs is wrapped in a new BT_LebenOF and shown;
					// any others are ignored.
					if (TAA.WeitereTAAs.Count > 0)
					{
						var cl = new BT_LebenOF(TAA.WeitereTAAs.FirstOrDefault());
						var lebenProdukt = cl.LebenProdukt;
						var akitv = new BT_ExpanderObjekt { AnzeigeText = lebenProdukt.Bezeichnung, ExpanderZu = true };
						var rechnerAusgabeObjekte = cl.ErzeugeBildschirmausgabe();
						akitv.KindAusgabeObjekte.AddRange(rechnerAusgabeObjekte.Where(x => !(x is BT_GraphikObjekt)));
						ausgabeObjekte.Add(akitv);
					}
				}
				catch
				{
				}
			}
		}
	}
}
