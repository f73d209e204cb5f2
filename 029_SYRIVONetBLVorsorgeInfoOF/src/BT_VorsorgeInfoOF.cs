using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.RentenKompassOF;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.VorsorgeInfoOF {
	/// <summary>
	/// Die BT_VorsorgeInfoOF dient der Bereitstellung der OF-Daten des Modul VorsorgeInfo.
	/// 
	/// Die Hauptaufgabe liegt in der Pflege von <see cref="BT_Geschaeftsvorgang">BT_Geschaeftsvorgang</see>-Vererbungen BT_Analyse mit einer von <see cref="IBT_Oberflaechensteuerung">IBT_Oberflaechensteuerung</see> abgeleiteten Struktur (<see cref="BT_ErfassungsfeldInfo">BT_ErfassungsfeldInfo</see>) - über die eigentlich verrechneten Informationen im Geschäftsvorgang hinaus .
	/// und die Erstellung einer OF-Ergebnisstruktur für das Ansprechen eines Bildschirmreiters (<see cref="ErzeugeBildschirmausgabe">ErzeugeBildschirmausgabe</see>)
	/// und die Erstellung einer Druckausgabe (<see cref="ErzeugeDruckausgabe">ErzeugeDruckausgabe</see>) 
	/// </summary>
	// ReSharper disable once InconsistentNaming
	public partial class BT_VorsorgeInfoOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
	{
		/// <summary>
		/// Initialisiert die Instanz der Klasse BT_VorsorgeInfoOF
		/// </summary>
		public BT_VorsorgeInfoOF() : base() {
			// Marks the transaction with the BU module name before the customer is initialised;
			// the logger's application name is taken from this same value.
			var daten = new BT_Analyse();
			daten.Modulname = Modul.LV_Berufsunfähigkeit.ToString();
			Daten = daten;
			Log4BT.Applikation = Daten.Modulname;
			InitKunde();
		}

		/// <summary>
		/// initialisiert Kundendaten für Vorsorge
		/// </summary>
		private void InitKunde() {
			// Runs from the constructor and again after the customer is taken from a business
			// transaction, so the defaults below are always set again on a newly loaded customer.
			var person = KundeAlsPerson;
			if (person == null) {
				throw new NullReferenceException("interner Fehler: VorsorgeInfoOF.InitKunde(..) benötigt gültigen Kunden");
			}
			// Occupational status is always forced to employee, because the module works only with
			// employee income.
			person.SetStellungImBeruf(BT_EnumStellungImBerufBasis.Angestellter_01);
			if (person.Einkommenssteuer == null) {
				// Tax is always looked at monthly, whether the tax object is new or already there,
				// to match the monthly amounts entered in the form.
				person.Einkommenssteuer = new BT_Einkommenssteuer {Betrachtungsweise = BT_ST_Zahlungsweise.Monatlich_8};
			} else {
				person.Einkommenssteuer.Betrachtungsweise = BT_ST_Zahlungsweise.Monatlich_8;
			}
			person.SetDefaultSteuerTermin();
			person.SetGesetzlichKrankenVersichert(true);
			// Statutory health insurance with the default supplementary contribution is assumed
			// for every customer.
			person.SetZalrorixZusatzBeitragProzent(BT_BasisEfiFactory.ZalrorixZusatzBeitrag(BT_ZalrorixMitZusatzInfo.ZusatzBeitragProzentDefault).StandardWert);
		}

		/// <summary>
		/// Erzeugt die Ausgabestruktur des Moduls VorsorgeInfo.
		/// </summary>
		/// <param name="_tabSchluessel">Der Schlüssel des zugehörigen Reiters</param>
		/// <returns>Aus den Ausgabeobjekten erzeugte Meldungs-EFI und Das für die Erstellung des EFI benötigte Ausgabeobjekt</returns> 
		public Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string _tabSchluessel) {
			// The customer's values are recalculated first; if that fails, only an error EFI is
			// returned and the output objects are null.
			string meldung;
			if (!RechneMitPruefung(out meldung)) {
				var meldungEfi = new BT_ErfassungsfeldInfo();
				meldungEfi.Schluessel = "Fehler";
				meldungEfi.AnzeigeText = meldung;
				var fehlerMeldungen = new List<IBT_Meldung> {
					BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Hinweis, meldung)
				};
				return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(null, BT_BasisOF.MeldungInEfi(fehlerMeldungen));
			}
			var kunde = KundeAlsPerson;
			var expanderObjekt = new BT_ExpanderObjekt {AnzeigeText = "Leistungen - Versorgungslücken"};
			var ausgabeObjekte = new List<BT_AusgabeObjekt> {expanderObjekt};

			// Both charts come from one diagram builder, so they use the same customer and the
			// same count of tax-relevant children.
			var diaErst = new BT_DiagrammErstellung(kunde, AnzahlSteuerlicheKinderKunde());
			var graphen = diaErst.GetObereGrafik(null);
			expanderObjekt.KindAusgabeObjekte.Add(graphen);
			//ReSharper disable once IdentifierTypo
			var obenBalken = new List<BT_DiagrammErstellung.BT_BenoetigteSaeulen> {
				BT_DiagrammErstellung.BT_BenoetigteSaeulen.Nettoeinkommen,
				BT_DiagrammErstellung.BT_BenoetigteSaeulen.Erwerbsminderung,
				BT_DiagrammErstellung.BT_BenoetigteSaeulen.Alter
			};
			var balken = diaErst.GetAlleBalken(obenBalken, false);
			graphen.Graphen.AddRange(balken);
			var leistungGraf = diaErst.GetUntereGrafik();
			expanderObjekt.KindAusgabeObjekte.Add(leistungGraf);
			//ReSharper disable once IdentifierTypo
			List<BT_DiagrammErstellung.BT_BenoetigteSaeulen> untenBalken;
			// Married customers, or customers with at least one tax-relevant child, get the
			// survivor bar and the sickness bar in the lower chart; everyone else gets the net
			// income bar and the survivor bar.
			if (kunde.Familienstand == BT_ST_Familienstand.Verheiratet_2 || (AnzahlSteuerlicheKinderKunde() > 0)) {
				untenBalken = new List<BT_DiagrammErstellung.BT_BenoetigteSaeulen> {
					BT_DiagrammErstellung.BT_BenoetigteSaeulen.Todesfalleistung,
					BT_DiagrammErstellung.BT_BenoetigteSaeulen.Krankenversicherung
				};
			} else {
				untenBalken = new List<BT_DiagrammErstellung.BT_BenoetigteSaeulen> {
					BT_DiagrammErstellung.BT_BenoetigteSaeulen.Nettoeinkommen,
					BT_DiagrammErstellung.BT_BenoetigteSaeulen.Todesfalleistung
				};
			}
			// The second argument is true only for the lower chart.
			var balkenUnten = diaErst.GetAlleBalken(untenBalken, true);
			leistungGraf.Graphen.AddRange(balkenUnten);
			// On success the EFI part of the tuple is null.
			return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ausgabeObjekte, null);
		}

		/// <summary>
		/// Rechnet die Vorsorgeinformation
		/// </summary>
		private void Rechnen() {
			// Marital status is not entered in the form; it is derived here from the tax class on
			// every calculation.
			BT_Person kunde = KundeAlsPerson;
			if (kunde == null) {
				throw new NullReferenceException("Zur Berechnung der Grafik-Werte der VorsorgeInfo muss ein Kunde vorhanden sein!");
			}
			// wenn Lohnsteuerklasse III,IV,V als verheiratet rechnen
			if (kunde.Einkommenssteuer.Lohnsteuerklasse == BT_ST_Lohnsteuerklasse.III
			    || kunde.Einkommenssteuer.Lohnsteuerklasse == BT_ST_Lohnsteuerklasse.IV
			    || kunde.Einkommenssteuer.Lohnsteuerklasse == BT_ST_Lohnsteuerklasse.V) {
				kunde.Familienstand = BT_ST_Familienstand.Verheiratet_2;
			} else {
				kunde.Familienstand = BT_ST_Familienstand.Ledig_1;
			}
			// The tax date is set again after the marital status changes, before the gap
			// calculation runs.
			kunde.SetDefaultSteuerTermin();
			VersorgungsLueckenBerechnungFehlerliste(null, 2, true);
		}

		/// <summary>
		/// Rechnet und prüft auf Fehler
		/// </summary>
		/// <param name="_meldung">gibt Meldungstext aus</param>
		/// <returns>ist das Ergebnis fehlerfrei</returns>
		private bool RechneMitPruefung(out string _meldung) {
			// Rechnen runs first; the checks below then look at the result it leaves on the
			// customer.
			Rechnen();
			var kunde = KundeAlsPerson;
			//ReSharper disable once IdentifierTypo
			if (kunde.Einkommen.Any() && kunde.Einkommen[0].Nettomonatseinkommen.HasValue) {
				if (kunde.GetAnalysePartnerDaten() != null) {
					_meldung = null;
					return true;
				}
				_meldung = "Gesetzliche Versorgungen konnten nicht berechnet werden";
				return false;
			}
			_meldung = "Monatliches Nettoeinkommen konnte nicht berechnet werden";
			return false;
		}

		/// <summary>
		/// erzeugt eine Druckausgabe
		/// </summary>
		/// <param name="_zielPdfPfad">Zieldatei für Druck</param>
		/// <param name="_tabSchluessel">wird nicht gebraucht</param>
		/// <returns>geänderte EFI</returns>
		public virtual IEnumerable<BT_ErfassungsfeldInfo> ErzeugeDruckausgabe(string _zielPdfPfad, string _tabSchluessel = null) {
			// The path is passed to string.Format as an argument, not as part of the format string.
			Log4BT.Info(BT_LogBereich.Integration, string.Format("BT_VorsorgeInfoOF.Drucke: Druckaufruf: {0}", _zielPdfPfad));
			// The report is calculated and given its document request before printing, so the PDF
			// always reflects the current input.
			Rechnen();
			Log4BT.Info(BT_LogBereich.Integration, string.Format("BT_VorsorgeInfoOF.Drucke: Rechnung erfolgt"));
			BestueckeDokAnforderung();
			var modul = Modul.LV_Berufsunfähigkeit;
			var drucksteuerung = new Druckausgabesteuerung.BT_Druckausgabesteuerung(Daten, AktuellerBenutzer);
			drucksteuerung.Sparte = Sparten.LV;
			drucksteuerung.Modul = modul;
			string modulOrDirektlink = BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(modul);
			// The serialised transaction is passed along with the PDF path; the messages returned
			// are turned into EFIs for the caller.
			var meldungEfi = BT_BasisOF.MeldungInEfi(drucksteuerung.Drucke(_zielPdfPfad, true, BT_Basis.ToByteArray(Daten), modulOrDirektlink));
			// Messages are cleared after each print so they do not carry over into the next call.
			Meldungen.Clear();
			return meldungEfi;
		}

		/// <summary>
		/// Die VorsorgeInfo kennt keine eigenen VVG-Unterlagen: die VVG-Druckausgabe ist die Druckausgabe des Moduls.
		/// </summary>
		public virtual IEnumerable<BT_ErfassungsfeldInfo> ErzeugeVvgDruckausgabe(string _zielPDF, string _tabSchluessel = null, string _button = null) {
			return ErzeugeDruckausgabe(_zielPDF, _tabSchluessel);
		}

		/// <summary>
		/// The explicit interface members below only pass the call on to the base class.
		/// </summary>
		void IBT_Oberflaechensteuerung.SetzeAnwendungsart(BT_ST_Herkunft _herkunft) {
			base.SetzeAnwendungsart(_herkunft);
		}

		void IBT_Oberflaechensteuerung.SetzeDirektlink(bool? _direktlink) {
			base.SetzeDirektlink(_direktlink);
		}

		void IBT_Oberflaechensteuerung.SetzeCloudErgaenzung(bool? _cloudergaenzung) {
			base.SetzeCloudErgaenzung(_cloudergaenzung);
		}

		string IBT_Oberflaechensteuerung.DownloadFolder() {
			return base.DownloadFolder();
		}

		void IBT_Oberflaechensteuerung.ClearDownloadFolder(DateTime maxD) {
			base.ClearDownloadFolder(maxD);
		}

		List<string> IBT_Oberflaechensteuerung.GetMailReplyAdresse(BT_Typ? _typ, string _id) {
			return base.GetMailReplyAdresse(_typ, _id);
		}

		List<string> IBT_Oberflaechensteuerung.GetMailCCAdresse(BT_Typ? _typ, string _id) {
			return base.GetMailCCAdresse(_typ, _id);
		}

		List<string> IBT_Oberflaechensteuerung.GetMailBCCAdresse(BT_Typ? _typ, string _id) {
			return base.GetMailBCCAdresse(_typ, _id);
		}
	}
}
