/*
 * Builds the screen summary for the company health insurance calculation and reads telephone
 * values for input fields. The parameterless ErzeugeBildschirmausgabe clears Meldungen and checks
 * the input. It then calculates, removes and sorts product data, and appends a header block and
 * two expanders, one for contributions and one for benefits. The overload with an id wraps that
 * list in a tuple, turns any messages left from that run into field infos, and empties Meldungen
 * afterwards. GetWertTelefonnummerObj accepts the connection as object and hands it to
 * GetWertTelefonnummer only when it is null or a BT_Kommunikationsverbindung.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.BetrieblicheKv;
using SYRIVO.Net.BL.KrankenBestandsaktion;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.BetrieblicheKrankenversicherung {
	public sealed partial class BT_BetrieblicheOF : BT_KrankenOF {
		#region EntnehmeWert... -> GetWert... Abstraktion siehe BP-611
		/// <summary>
		/// Wir trennen die Abhängigkeit von BT_Kommunikationsverbindung zur BT_ErfassungsfeldInfo durch das Übergeben als object
		/// </summary>
		private dynamic GetWertTelefonnummerObj(BT_ErfassungsfeldInfo erfassungsfeldInfo,
			object kommunikationsverbindung) {
			var kv = kommunikationsverbindung as BT_Kommunikationsverbindung;
			// A null argument is let through on purpose, so the typed method returns null for it;
			// only a non-null object of another type is rejected.
			if(kommunikationsverbindung == null || kv != null) {
				return GetWertTelefonnummer(erfassungsfeldInfo, kv);
			}
			// The failure is logged as a technical error and then thrown, so callers never receive
			// a value for a wrong argument type.
			var ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
				BT_ST_Meldungsart.Info, null, "GetWertTelefonnummer benötigt BT_Kommunikationsverbindung"));
			Log4BT.Fehler(BT_LogBereich.TechnischerFehler, ex, "GetWertTelefonnummer benötigt BT_Kommunikationsverbindung");
			throw ex;
		}

		/// <summary>
		/// Gibt den Wert einer Eigenschaft des Objekts abhängig des Fachlichen Schlüssels zurück
		/// </summary>
		private dynamic GetWertTelefonnummer(BT_ErfassungsfeldInfo erfassungsfeldinfo, BT_Kommunikationsverbindung telefon) {
			if(telefon == null) {
				return null;
			}

			switch(erfassungsfeldinfo.Schluessel) {
				case "Auswahl":
					// Concatenating with an empty string turns ArtID into text, so a null ArtID
					// yields an empty string rather than null.
					return "" + telefon.ArtID;
				case "Telefon":
					return telefon.Kommunikationsadresse;
				default: // alle anderen
					return null;
			}
		}
		#endregion

		#region ErzeugeBildschirmausgabe
		public override Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(
			string id) {
			// Meldungen filled while this list is built, for example by the input check, are still
			// present for the next step, because the parameterless method clears them only at its
			// start.
			var kurzAusgabe = ErzeugeBildschirmausgabe();
			var errcolEfi = new List<BT_ErfassungsfeldInfo>();

			// Meldungen auch generell pruefen
			if((Meldungen != null) && Meldungen.Any()) {
				errcolEfi.AddRange(BT_BasisOF.MeldungInEfi(Meldungen));
			}

			var retVal = new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(kurzAusgabe,
				errcolEfi);

			// Ausgabe gemacht, Meldungen leeren
			if(Meldungen != null) {
				// Clearing is safe here because AddRange has already copied the messages into
				// errcolEfi, so the returned tuple keeps them.
				Meldungen.Clear();
			}

			return retVal;
		}

		public override List<BT_AusgabeObjekt> ErzeugeBildschirmausgabe() {
			var kurzAusgabe = new List<BT_AusgabeObjekt>();
			if(Meldungen == null) {
				Meldungen = new BT_List<IBT_Meldung>();
			}
			// Messages from an earlier run are dropped so that only those from this check and
			// calculation reach the caller.
			Meldungen.Clear();
			// Produkterfassung hat nur wenig Pflichtfelder und die muessen schon mal da sein
			if(PruefeErfassung(false) == false) {
				// Achtung wir haben die Berechnung noch nicht gemacht
				kurzAusgabe.AddRange(BT_KrankenOF.BausteinFehlerBerechnung(Meldungen));
				// The message block alone is returned, and no calculation runs while required
				// input is missing.
				return kurzAusgabe;
			}

			// Tarifwechsel aus Analyse
			BerechneBetrieblicheDaten();

			// This runs after BerechneBetrieblicheDaten and before SortiereTarife, so the sort and
			// every later output see the reduced product.
			BetrieblicheErweiterungen.LoescheFinanzierungenOhneTarife(Verkaufsprodukt, TAA);

			// TarifeBilden (ob sinnvoll steht dann noch ein anderes Feld)
			SortiereTarife();

			// Nothing has been added to kurzAusgabe yet, so an empty list is returned in this
			// case.
			if(Verkaufsproduktlist == null || !Verkaufsproduktlist.Any()) {
				// sonst waeren wir eh im aktivierungsmodus
				return kurzAusgabe;
			}

			AusgabeKopf(kurzAusgabe);
			kurzAusgabe.Add(GetBeitraegeExpander());
			kurzAusgabe.Add(GetLeistungenExpander());

			return kurzAusgabe;
		}

		#region Teil-Ausgabe-Methoden
		private void AusgabeKopf(ICollection<BT_AusgabeObjekt> kurzAusgabe) {
			UeberschriftRechteSeite(kurzAusgabe, Standardberatungsbedarf.Zusammenfassung.ToString());

			// When no health product is found, only the heading is written and the closing blank
			// line is skipped too.
			var ehsample = HoleEinKrankenProdukt();
			if(ehsample == null) {
				// der krampf muss nicht laufen oder vorzeitig brechen
				return;
			}

			if(ehsample.Beginn_DateTime.HasValue) {
				kurzAusgabe.Add(
					BT_BildschirmausgabeFabrik.Tabelle1Normal("Versicherungsbeginn",
						String.Format("{0:dd.MM.yyyy}", ehsample.Beginn_DateTime)));
			}

			if(ehsample.GewuenschteZahlungsweise != null) {
				var zw = ehsample.GewuenschteZahlungsweise.Value;
				kurzAusgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Zahlweise", BT_EnumToString.Zahlweise(zw)));
			}

			kurzAusgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Anzahl der zu versichernden Personen",
				AnzahlVp.ToString()));
			kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
		}

		private BT_ExpanderObjekt GetBeitraegeExpander() {
			var expBeitraege = new BT_ExpanderObjekt {
				AnzeigeText = "Beiträge"
			};
			expBeitraege.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
			decimal gesamt = 0.0m;
			var zw = Verkaufsprodukt.GewuenschteZahlungsweise;
			// When no gross contribution exists for the chosen payment mode, the total stays at
			// 0.00 EUR.
			var monbeitr = Verkaufsprodukt.GetBruttobeitragWert(zw);
			if(monbeitr != null) {
				gesamt = monbeitr.Value;
			}

			expBeitraege.KindAusgabeObjekte.Add(
				BT_BildschirmausgabeFabrik.Tabelle1Fett("Gesamtbeitrag nach Zahlweise", gesamt.ToString("N2") + " EUR"));
			expBeitraege.KindAusgabeObjekte.Add(
				BT_BildschirmausgabeFabrik.Tabelle1Normal("Arbeitgeber-Anteil Gesamt",
					BetrieblicheErweiterungen.GetAgAnteil(Verkaufsprodukt, TAA).ToString("N2") + " EUR"));
			expBeitraege.KindAusgabeObjekte.Add(
				BT_BildschirmausgabeFabrik.Tabelle1Normal("Arbeitnehmer-Anteil Gesamt",
					BetrieblicheErweiterungen.GetAnAnteil(Verkaufsprodukt, TAA).ToString("N2") + " EUR"));
			expBeitraege.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
			var krankenProdukt = HoleEinKrankenProdukt();
			// The extra notes need all three conditions: a health product, a tariff reported by
			// HatSG2A, and the value "EAG" in Beitragsberechnung.
			if(krankenProdukt != null && krankenProdukt.HatSG2A() && this.Beitragsberechnung == "EAG") {
				//wegen SG2a und Altersstrukturzuschlag zusätzliche Texte anzeigen
				expBeitraege.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Bitte beachten Sie: "));
				expBeitraege.KindAusgabeObjekte.Add(
					BT_BildschirmausgabeFabrik.Ueberschrift(
						"Beim Tarif SG2A muss unter Umständen ein Altersstrukturzuschlag berechnet werden. "));
				expBeitraege.KindAusgabeObjekte.Add(
					BT_BildschirmausgabeFabrik.Ueberschrift(
						"Ein verbindlicher Beitrag kann daher nur nach Bekanntgabe der genauen Geburtsdaten genannt werden"));
				expBeitraege.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
			}

			// Beitrag pro Gruppe nur bei Tarifen möglich, die von der Bestandsanalyse kommen
			if(HatSonstigeTarife()) {
				// The section per age group is left out when HatSonstigeTarife is true, and the
				// expander then ends after the totals.
				return expBeitraege;
			}

			expBeitraege.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Beitrag pro Altersgruppe und Person",
				""));
			expBeitraege.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

			// Example with groups 0–29, 30–39 and 40–(last): the titles become "Altersgruppe unter
			// 30 Jahren", "Altersgruppe 30-39 Jahre" and "Altersgruppe über 40 Jahre". The upper
			// bound is shown only for groups that are not last.
			for(var i = 0; i < TAA.Personengruppen.Count; ++i) {
				var pg = TAA.Personengruppen[i];
				var sbTitel = new StringBuilder();
				sbTitel.Append("Altersgruppe ");
				if(pg.AlterAb == 0) {
					sbTitel.Append("unter " + (pg.AlterBis + 1) + " Jahren");
				} else {
					sbTitel.Append((i == TAA.Personengruppen.Count - 1) ? "über " : "");
					sbTitel.Append(pg.AlterAb);
					sbTitel.Append((i == TAA.Personengruppen.Count - 1) ? " Jahre" : "");
					if(i < TAA.Personengruppen.Count - 1) {
						sbTitel.Append("-" + pg.AlterBis + " Jahre");
					}
				}

				expBeitraege.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett(sbTitel.ToString(), ""));

				decimal gesBeitrag = 0.0m;
				decimal agBeitrag = 0.0m;
				// When AlterAb is null, both amounts stay 0, so the group shows 0.00 EUR for the
				// total, the employer share and the employee share.
				if(pg.AlterAb != null) {
					// pg hat immer AlterVon
					CalcAgAnteil4Alter(pg.AlterAb.Value, out gesBeitrag, out agBeitrag);
				}

				int vpAnzahl = pg.AnzahlPersonen ?? 0;

				expBeitraege.KindAusgabeObjekte.Add(
					BT_BildschirmausgabeFabrik.Tabelle1Normal("Beitrag nach Zahlweise", gesBeitrag.ToString("N2") + " EUR"));
				expBeitraege.KindAusgabeObjekte.Add(
					BT_BildschirmausgabeFabrik.Tabelle1Normal("Arbeitgeber-Anteil", agBeitrag.ToString("N2") + " EUR"));
				// The employee share is not read separately; it is the total minus the employer
				// share, e.g. 120.00 − 80.00 = 40.00 EUR.
				expBeitraege.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Arbeitnehmer-Anteil",
					(gesBeitrag - agBeitrag).ToString("N2") + " EUR"));
				expBeitraege.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Anzahl der zu versichernden Personen",
					vpAnzahl.ToString("N0")));
				expBeitraege.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
			}

			return expBeitraege;
		}

		private BT_ExpanderObjekt GetLeistungenExpander() {
			var expLeistungen = new BT_ExpanderObjekt {
				AnzeigeText = "Leistungen"
			};
			var krankenProdukt = HoleEinKrankenProdukt();
			if(krankenProdukt == null) {
				expLeistungen.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
				return expLeistungen;
			}
			foreach(BT_Tarif tarif in krankenProdukt.Elementarprodukt) {
				// A blank line is added for every tariff, including those skipped below because
				// their TarifID is null.
				expLeistungen.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
				if(tarif.TarifID == null) {
					continue;
				}

				var tid = BT_KrankenBasis.TarifIdFuerAusgabe(BT_KrankenBasis.KV_TarifID(tarif.TarifID));
				String titelTarif = "Tarif " + tid;
				int? tagegeld = tarif.HoleTagegeld();
				expLeistungen.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftFett(titelTarif));

				// On a null tagegeld the lifted comparison is false, so the line is left out.
				if(tagegeld > 0) {
					expLeistungen.KindAusgabeObjekte.Add(
						BT_BildschirmausgabeFabrik.Ueberschrift("Tagessatz: " + tarif.HoleTagegeld() + " EUR"));
				}

				// The tariff description is used as a format string, and 600 is put into its {0}
				// placeholder.
				expLeistungen.KindAusgabeObjekte.Add(
					BT_BildschirmausgabeFabrik.Ueberschrift(
						String.Format(BT_KrankenBasis.Tarifbeschreibung(BT_KrankenBasis.KV_TarifID(tarif.TarifID)), 600)));
				// 3.5.3 Ausgabe des Krankenhaustagegeldes berechnet
				if(tarif.IstPTF() || tarif.IstPTS()) {
					// The amount is 30 times the daily allowance, e.g. 50 becomes "1500 EUR".
					expLeistungen.KindAusgabeObjekte.Add(
						BT_BildschirmausgabeFabrik.Ueberschrift(30 * tarif.HoleTagegeld() + " EUR"));
				}
			}

			expLeistungen.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

			return expLeistungen;
		}
		#endregion
		#endregion
	}
}
