using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Basis
{
	/// <summary>
	/// Legt einen konkreten Umfang der Dokumenteausgabe im Reiter Ausgabe fest.
	/// </summary>
	public class BT_UmfangDerAusgabeReiterAusgabe:BT_InfoMitSchluessel
	{
		public BT_UmfangDerAusgabeReiterAusgabe(string _text,BT_Enumerationen.BT_UmfangAusgabe? _umfangAusgabe):base(_text)
		{
			// Schluessel is the enum name as text, for example "Kurzdarstellung", so it is what
			// Create(string) looks up. A null scope yields an empty key.
			Schluessel = _umfangAusgabe.ToString();
			UmfangAusgabe = _umfangAusgabe;
		}

		/// <summary>
		/// Gibt den Inhalt des Auswahleintrags zurück. Der Begriff "Antrag" wird durch "Anmeldung" ersetzt,
		/// wenn ein Unterstützungskassenprodukt übergeben wird. Ansonsten ist der Text gleich wie der Auswahleintrag.
		/// </summary>
		/// <param name="_produkt"></param>
		/// <returns></returns>
		public BT_AuswahlEintrag<string> GetAuswahlEintrag(BT_Produkt _produkt)
		{
			BT_AuswahlEintrag<string> ergebnis = this.AuswahlEintrag();
			if(_produkt != null && _produkt.IstUnterstuetzungskasse())
			{
				// Unterstützungskassen benutzen auch dieselbe Maske, nur eine Überschrift muss umbenannt werden.
				ergebnis.Wert = ergebnis.Wert.Replace("Antrag","Anmeldung");
			}
			return ergebnis;
		}

		/// <summary>
		/// Der Umfang, der mit dieser Information verknüpft ist
		/// </summary>
		public BT_Enumerationen.BT_UmfangAusgabe? UmfangAusgabe
		{
			get;
			set;
		}

		/// <summary>
		/// Erstellt eine neue Instanz für Kurzausgaben.
		/// </summary>
		public static BT_UmfangDerAusgabeReiterAusgabe Kurzausgabe
		{
			get
			{
				// Each access builds a new instance, so callers may change the result without
				// affecting other lists.
				return new BT_UmfangDerAusgabeReiterAusgabe("Kurzausgabe",BT_Enumerationen.BT_UmfangAusgabe.Kurzdarstellung);
			}
		}
        
		/// <summary>
		/// Erstellt eine neue Instanz für ausführliche Angebote.
		/// </summary>
		public static BT_UmfangDerAusgabeReiterAusgabe AusfuehrlichesAngebot
		{
			get
			{
				return new BT_UmfangDerAusgabeReiterAusgabe("Ausführliches Angebot",BT_Enumerationen.BT_UmfangAusgabe.AusfuehrlichesAngebot);
			}
		}

		/// <summary>
		/// Erstellt eine neue Instanz für Verbraucherinformationen.
		/// </summary>
		public static BT_UmfangDerAusgabeReiterAusgabe VerbraucherinformationenGemaessVVG
		{
			get
			{
				return new BT_UmfangDerAusgabeReiterAusgabe("Verbraucherinformationen gemäß VVG",BT_Enumerationen.BT_UmfangAusgabe.VerbraucherinformationenGemaessVVG);
			}
		}

		/// <summary>
		/// Erstellt eine neue Instanz für die Antragsausfertigung.
		/// </summary>
		public static BT_UmfangDerAusgabeReiterAusgabe AntragAusfertigungEVRADOR
		{
			get
			{
				return new BT_UmfangDerAusgabeReiterAusgabe("Antrag Ausfertigung NÜRNBERGER",BT_Enumerationen.BT_UmfangAusgabe.AntragAusfertigungFuerGD);
			}
		}

		/// <summary>
		/// Erstellt eine neue Instanz für Ausführliches Angebot inklusive Antrag.
		/// </summary>
		public static BT_UmfangDerAusgabeReiterAusgabe AusfuehrlichesAngebotInklusiveAntrag
		{
			get
			{
				return new BT_UmfangDerAusgabeReiterAusgabe("Ausführliches Angebot inklusive Antrag",BT_Enumerationen.BT_UmfangAusgabe.AusfuehrlichesAngebotInklusiveAntrag);
			}
		}

		/// <summary>
		/// Erstellt eine neue Instanz für Ausführliches Angebot inklusive Antrag, Kunden- und VVG-Informationen.
		/// </summary>
		public static BT_UmfangDerAusgabeReiterAusgabe AusfuehrlichesAngebotInklusiveAntragKundenUndVVGInformationen
		{
			get
			{
				return new BT_UmfangDerAusgabeReiterAusgabe("Ausführliches Angebot inklusive Antrag, Kunden- und VVG-Informationen",BT_Enumerationen.BT_UmfangAusgabe.AusfuehrlichesAngebotAntragKundenVVGInfo);
			}
		}

		/// <summary>
		/// Erstellt eine neue Instanz für eine individuelle Ausgabe.
		/// </summary>
		public static BT_UmfangDerAusgabeReiterAusgabe Individuell
		{
			get
			{
				return new BT_UmfangDerAusgabeReiterAusgabe("Individuelle Ausgabe",BT_Enumerationen.BT_UmfangAusgabe.Individuell);
			}
		}

		/// <summary>
		/// Erstellt eine neue Instanz für die Ausgabeseiten der Steuer- und SV-Analyse (bAV).
		/// </summary>
		public static BT_UmfangDerAusgabeReiterAusgabe AusgabeseitenSteuerUndSVAnalyse
		{
			get
			{
				return new BT_UmfangDerAusgabeReiterAusgabe("Ausgabeseiten Steuer- und SV-Analyse",BT_Enumerationen.BT_UmfangAusgabe.AusgabeseitenSteuerSVAnalyse);
			}
		}

		/// <summary>
		/// Erstellt eine neue Instanz für den gesamte Ausgabe (früher auch Verbraucherinformationen)
		/// </summary>
		public static BT_UmfangDerAusgabeReiterAusgabe AusgabeVollstaendigGemaessVVG
		{
			get
			{
				return new BT_UmfangDerAusgabeReiterAusgabe("Ausgabe vollständig gemäß VVG",BT_Enumerationen.BT_UmfangAusgabe.Vollstaendig);
			}
		}

		/// <summary>
		/// Gibt eine Liste aller bekannten Ausgabeumfänge mit deren Text zurück.
		/// </summary>
		/// <returns>Liste aller bekannten Ausgabeumfänge</returns>
		public static IEnumerable<BT_UmfangDerAusgabeReiterAusgabe> Alle()
		{
			// Every scope must appear here, or Create and the setters will not recognise its key.
			// The order decides the first match, so keys should stay distinct.
			yield return Kurzausgabe;
			yield return AusfuehrlichesAngebot;
			yield return VerbraucherinformationenGemaessVVG;
			yield return AusgabeVollstaendigGemaessVVG;
			yield return Individuell;
			yield return AntragAusfertigungEVRADOR;
			yield return AusfuehrlichesAngebotInklusiveAntrag;
			yield return AusfuehrlichesAngebotInklusiveAntragKundenUndVVGInformationen;
			yield return AusgabeseitenSteuerUndSVAnalyse;
		}

		/// <summary>
		/// Instanz erstellen.
		/// </summary>
		/// <param name="_umfangAusgabe">Umfang der Ausgabe</param>
		/// <returns>BT_UmfangDerAusgabeReiterAusgabe</returns>
		public static BT_UmfangDerAusgabeReiterAusgabe Create(string _umfangAusgabe)
		{
			if (_umfangAusgabe == null)
				return null;

			// Returns null for a key that matches no known scope, including an empty string.
			return Alle().FirstOrDefault(_info=>_info.Schluessel == _umfangAusgabe);
		}

		/// <summary>
		/// Instanz erstellen.
		/// </summary>
		/// <param name="_gevo">BT_Geschaeftsvorgang</param>
		/// <returns>BT_UmfangDerAusgabeReiterAusgabe</returns>
		public static BT_UmfangDerAusgabeReiterAusgabe Create(BT_Geschaeftsvorgang _gevo)
		{
			if (_gevo == null)
				return null;

			// Empty or whitespace values count as no selection and return null, without searching.
			if(String.IsNullOrWhiteSpace(_gevo.Dokumentenauswahl))
				return null;

			return BT_UmfangDerAusgabeReiterAusgabe.Create(_gevo.Dokumentenauswahl);
		}

		/// <summary>
		/// Instanz erstellen.
		/// </summary>
		/// <param name="_gevo">BT_Geschaeftsvorgang</param>
		/// <returns>BT_UmfangDerAusgabeReiterAusgabe</returns>
		public static BT_UmfangDerAusgabeReiterAusgabe CreateAbschluss(BT_Geschaeftsvorgang _gevo)
		{
			if (_gevo == null)
				return null;

			// Reads the completion selection, which is stored separately from Dokumentenauswahl.
			if(String.IsNullOrWhiteSpace(_gevo.DokumentenauswahlAbschluss))
				return null;

			return BT_UmfangDerAusgabeReiterAusgabe.Create(_gevo.DokumentenauswahlAbschluss);
		}

		/// <summary>
		/// Erstellt eine Liste zur Darstellung in der GUI
		/// </summary>
		/// <returns>IEnumerable</returns>
		public static IEnumerable<BT_AuswahlEintrag<string>> ListeFuerAusgabeReiterKV()
		{
			// The KV list has no plain detailed offer and no detailed offer with application
			// alone.
			yield return BT_UmfangDerAusgabeReiterAusgabe.Kurzausgabe.AuswahlEintrag();
            yield return BT_UmfangDerAusgabeReiterAusgabe.VerbraucherinformationenGemaessVVG.AuswahlEintrag();
			yield return BT_UmfangDerAusgabeReiterAusgabe.AntragAusfertigungEVRADOR.AuswahlEintrag();
            yield return BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebotInklusiveAntragKundenUndVVGInformationen.AuswahlEintrag();
			yield return BT_UmfangDerAusgabeReiterAusgabe.Individuell.AuswahlEintrag();
		}

		/// <summary>
		/// Erstellt eine Liste zur Darstellung in der GUI
		/// </summary>
		/// <returns>IEnumerable</returns>
		public static IEnumerable<BT_AuswahlEintrag<string>> ListeFuerAusgabeReiterBKV()
		{
			// The BKV list is the same as the KV list without the application copy.
			yield return BT_UmfangDerAusgabeReiterAusgabe.Kurzausgabe.AuswahlEintrag();
			yield return BT_UmfangDerAusgabeReiterAusgabe.VerbraucherinformationenGemaessVVG.AuswahlEintrag();
			yield return BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebotInklusiveAntragKundenUndVVGInformationen.AuswahlEintrag();
			yield return BT_UmfangDerAusgabeReiterAusgabe.Individuell.AuswahlEintrag();
		}

		/// <summary>
		/// Erstellt eine Liste zur Darstellung in der GUI
		/// </summary>
		/// <returns>IEnumerable</returns>
		public static IEnumerable<BT_AuswahlEintrag<string>> ListeFuerAufRufSerienangebot()
		{
			// Series offers offer only the short and the detailed offer.
			yield return BT_UmfangDerAusgabeReiterAusgabe.Kurzausgabe.AuswahlEintrag();
			yield return BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebot.AuswahlEintrag();
		}

		/// <summary>
		/// Erstellt eine Liste zur Darstellung in der GUI
		/// </summary>
		/// <returns>IEnumerable</returns>
		public static IEnumerable<BT_AuswahlEintrag<string>> ListeFuerAusgabeReiterLV(bool _inklIndividuell)
		{
			yield return BT_UmfangDerAusgabeReiterAusgabe.Kurzausgabe.AuswahlEintrag();
            yield return BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebot.AuswahlEintrag();
			yield return BT_UmfangDerAusgabeReiterAusgabe.VerbraucherinformationenGemaessVVG.AuswahlEintrag();
			yield return BT_UmfangDerAusgabeReiterAusgabe.AntragAusfertigungEVRADOR.AuswahlEintrag();
            yield return BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebotInklusiveAntrag.AuswahlEintrag();
            yield return BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebotInklusiveAntragKundenUndVVGInformationen.AuswahlEintrag();
            // The individual output is optional and, when included, always comes last.
            if (_inklIndividuell)
			    yield return BT_UmfangDerAusgabeReiterAusgabe.Individuell.AuswahlEintrag();
		}

		/// <summary>
		/// Erstellt eine Liste zur Darstellung in der GUI der Ausgabeseite im bAV-Angebotslauf
		/// </summary>
		/// <returns>IEnumerable</returns>
		public static IEnumerable<BT_AuswahlEintrag<string>> ListeFuerAngebotsseiteBav(bool _istSteuerSv,BT_Produkt _produkt, bool _inklIndividuell = true)
		{
			// A null product sets all flags to false. The list then holds every entry except those
			// that _istSteuerSv and _inklIndividuell switch off.
			var istUnterstuetzungskasse = _produkt != null && _produkt.IstUnterstuetzungskasse();
			var istPensionszusage = _produkt != null && _produkt.IstPensionszusage();
			var istAuslagerungPensionszusage = _produkt != null && _produkt.IstAuslagerungPensionszusage();
			// A product counts as a value account only if both BAV and BAV.Wertkonto are set.
			var istWertkonto = _produkt != null && _produkt.BAV != null && _produkt.BAV.Wertkonto != null;

            // Value accounts get no short output. The detailed offer is always offered.
            if (!istWertkonto)
                yield return BT_UmfangDerAusgabeReiterAusgabe.Kurzausgabe.AuswahlEintrag();
            
            yield return BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebot.AuswahlEintrag();
            // Outsourced pension commitments get no full VVG output.
            if (!istAuslagerungPensionszusage)
				yield return BT_UmfangDerAusgabeReiterAusgabe.AusgabeVollstaendigGemaessVVG.AuswahlEintrag();
			var antragAusfertigungEVRADOR = BT_UmfangDerAusgabeReiterAusgabe.AntragAusfertigungEVRADOR.AuswahlEintrag();
			// The whole label is overwritten here, not only the word "Antrag" as in
			// GetAuswahlEintrag. Each property access builds a new instance, so this does not
			// change later entries.
			if (istUnterstuetzungskasse)
				antragAusfertigungEVRADOR.Wert = "Anmeldung";
			yield return antragAusfertigungEVRADOR;
			// Individual output is included by default, because the parameter defaults to true.
			if (_inklIndividuell)
			    yield return BT_UmfangDerAusgabeReiterAusgabe.Individuell.AuswahlEintrag();
            // The tax and social-insurance pages appear only when _istSteuerSv is set and the
            // product is neither a pension commitment nor a value account. They always come last.
            if (!istPensionszusage && !istWertkonto && _istSteuerSv)
				yield return BT_UmfangDerAusgabeReiterAusgabe.AusgabeseitenSteuerUndSVAnalyse.AuswahlEintrag();
		}

		/// <summary>
		/// Erstellt eine Liste zur Darstellung in der GUI
		/// </summary>
		/// <returns>IEnumerable</returns>
		public static IEnumerable<BT_AuswahlEintrag<string>> ListeFuerAngebotsImpulsLV()
		{
			// Offer impulses offer only the short output and the full VVG output.
			yield return BT_UmfangDerAusgabeReiterAusgabe.Kurzausgabe.AuswahlEintrag();
			yield return BT_UmfangDerAusgabeReiterAusgabe.AusgabeVollstaendigGemaessVVG.AuswahlEintrag();
		}

		/// <summary>
		/// Gibt den aktuell im Gevo gespeicherten Umfang der Ausgabe zurück.
		/// </summary>
		/// <param name="_gevo">GeschaeftsvorgangObjekt</param>
		/// <returns>Schluessel</returns>
		public static string GetUmfangDerAusgabeReiterAusgabe(BT_Geschaeftsvorgang _gevo)
		{
			if (_gevo == null)
				return null;

			// Whitespace-only values are reported as null, so callers never see a blank key.
			if (String.IsNullOrWhiteSpace(_gevo.Dokumentenauswahl))
				return null;

			// Returns the raw stored text without checking it against the known scopes.
			return _gevo.Dokumentenauswahl;
		}

		/// <summary>
		/// Setzt den Schluessel auf den BT_UmfangDerAusgabeReiterAusgabe im Gevo
		/// </summary>
		/// <param name="_schluessel">Schluessel</param>
		/// <param name="_gevo">Geschaeftsvorgang</param>
		public static void SetUmfangDerAusgabeReiterAusgabe(string _schluessel, BT_Geschaeftsvorgang _gevo)
		{
			if (_gevo == null)
				return;

			// An empty or whitespace key clears the selection. This is the only way the setter
			// removes a stored value.
			if (String.IsNullOrWhiteSpace(_schluessel))
			{
				_gevo.Dokumentenauswahl = null;
				return;
			}

			// Keys are compared case-sensitively against every known scope. An unknown key returns
			// without writing, so the value stored before stays unchanged rather than being
			// cleared.
			BT_UmfangDerAusgabeReiterAusgabe info = BT_UmfangDerAusgabeReiterAusgabe.Alle().FirstOrDefault(_info=>_info.Schluessel == _schluessel);
			if (info == null)
				return;

			// The enum name is stored, which equals the entry's Schluessel, so Create(_gevo) finds
			// the same entry again.
			_gevo.Dokumentenauswahl = info.UmfangAusgabe.ToString();
		}

		/// <summary>
		/// Gibt den aktuell im Gevo gespeicherten Umfang der Ausgabe zurück.
		/// </summary>
		/// <param name="_gevo">GeschaeftsvorgangObjekt</param>
		/// <returns>Schluessel</returns>
		public static string GetUmfangDerAusgabeReiterAbschluss(BT_Geschaeftsvorgang _gevo)
		{
			if (_gevo == null)
				return null;

			if (String.IsNullOrWhiteSpace(_gevo.DokumentenauswahlAbschluss))
				return null;

			return _gevo.DokumentenauswahlAbschluss;
		}

		/// <summary>
		/// Setzt den Schluessel auf den BT_UmfangDerAusgabeReiterAusgabe im Gevo
		/// </summary>
		/// <param name="_schluessel">Schluessel</param>
		/// <param name="_gevo">Geschaeftsvorgang</param>
		public static void SetUmfangDerAusgabeReiterAbschluss(string _schluessel, BT_Geschaeftsvorgang _gevo)
		{
			if (_gevo == null)
				return;

			if (String.IsNullOrWhiteSpace(_schluessel))
			{
				_gevo.DokumentenauswahlAbschluss = null;
				return;
			}

			// An unknown key leaves the stored completion selection unchanged, as in
			// SetUmfangDerAusgabeReiterAusgabe.
			BT_UmfangDerAusgabeReiterAusgabe info = BT_UmfangDerAusgabeReiterAusgabe.Alle().FirstOrDefault(_info=>_info.Schluessel == _schluessel);
			if (info == null)
				return;

			_gevo.DokumentenauswahlAbschluss = info.UmfangAusgabe.ToString();
		}

		/// <summary>
		/// Löscht die Auswahl des bisher gespeicherten Umfangs der Ausgabe.
		/// </summary>
		/// <param name="_gevo">Geschaeftsvorgang</param>
		public static void Löschen(BT_Geschaeftsvorgang _gevo)
		{
			if (_gevo == null)
				return;

			// Clears only Dokumentenauswahl. DokumentenauswahlAbschluss is left as it is.
			_gevo.Dokumentenauswahl = null;
		}

        /// <summary>
        /// Löscht alle Dokumentanforderungen und alle Dateien außer den hochgeladenen Unterlagen.
        /// </summary>
        /// <param name="_gevo">Geschaeftsvorgang</param>
        public static void LöscheDokumentanforderungenUndDateien(BT_Geschaeftsvorgang _gevo)
        {
            if (_gevo == null)
                return;

            // Removes all document requests first. Files are filtered separately below.
            _gevo.Dokumentanforderung.Clear();
            // Keeps only files whose DateiID contains the marker text, compared case-sensitively.
            // All other files are removed.
            _gevo.Datei.RemoveAll(d=>!d.DateiID.Contains("HochgelandeUnterlagen"));
        }
	}
}
