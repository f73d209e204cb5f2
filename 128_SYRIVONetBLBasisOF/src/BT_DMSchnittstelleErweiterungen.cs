using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.BL.BasisOF
{
	///<summary>
	/// Die Methoden sind dazu da, um den Umgang mit SYRIVO-Erfassungspunkt-Infos (EFI) zu erleichtern.
	///</summary>
	public static class BT_DMSchnittstelleErweiterungen
	{
		/// <summary>
		/// prueft, ob die EFI schon mal im Felde aufgebaut ist (also nur aktualisiert/gebunden werden muss)
		/// </summary>
		public static bool IstAktualisiert(this BT_ErfassungsfeldInfo _info)
		{
			if (_info == null)
				return false;

			if (_info.Kennzeichen.HasValue)
				return (_info.Kennzeichen.Value & BT_Kennzeichen.Aktualisiert) == BT_Kennzeichen.Aktualisiert;
			else
				return false;
		}

		/// <summary>
		/// prüft, zusätzlich zu IstAktualisiert(), ob das übergebene EFI oder eines seiner Kind-Infos
		/// schon mal im Felde geändert wurde.
		/// </summary>
		public static bool IstKindAktualisiert(this BT_ErfassungsfeldInfo _efi)
		{
			if (_efi == null)
				throw new ArgumentNullException("BT_ErfassungsfeldInfo.IstKindAktualisiert");

			if (_efi.IstAktualisiert()) return true;

			foreach (var kindEfi in _efi.KindInfos)
			{
				if (kindEfi.IstKindAktualisiert()) return true;
			}

			return false;
		}
		
		/// <summary>
		/// prüft, zusätzlich zu IstDatenLoeschen(), ob eines der Kind-Infos des übergebenen EFI zu löschen ist
		/// </summary>
		public static bool IstKindDatenLoeschen(this BT_ErfassungsfeldInfo _efi)
		{
			if (_efi == null)
				throw new ArgumentNullException("BT_ErfassungsfeldInfo.IstKindDatenLoeschen");

			if (_efi.IstDatenLoeschen()) return true;

			foreach (var kindEfi in _efi.KindInfos)
			{
				if (kindEfi.IstKindDatenLoeschen()) return true;
			}

			return false;
		}

		/// <summary>
		/// prueft, ob die Property in einen Getter/Setter-Delegate gesteckt werden soll
		/// </summary>
		public static bool IstSetterNichtAufrufen(this BT_ErfassungsfeldInfo _info)
		{
			if (_info == null)
				return false;

			if (_info.Kennzeichen.HasValue)
				return (_info.Kennzeichen.Value & BT_Kennzeichen.SetterNichtAufrufen) == BT_Kennzeichen.SetterNichtAufrufen;
			else
				return false;
		}

		/// <summary>
		/// prueft, ob die Property aufgrund eines Zuweisungsfehlers in der OF gesperrt wird
		/// </summary>
		public static bool IstOFSperren(this BT_ErfassungsfeldInfo _info)
		{
			if (_info == null)
				return false;

			if (_info.Kennzeichen.HasValue)
				return (_info.Kennzeichen.Value & BT_Kennzeichen.OFSperren) == BT_Kennzeichen.OFSperren;
			else
				return false;
		}

		/// <summary>
		/// Überprüft, ob es sich bei dem übergebenen Infoobjekt um einen PDF-Drucken-Button handelt.
		/// </summary>
		///<param name="_info">Das zu überprüfende Infoobjekt.</param>
		///<returns>true, falls es um einen PDF-Drucken-Button handelt, ansonsten false.</returns>
		public static bool IstPdfButton(this BT_ErfassungsfeldInfo _info)
		{
			return _info != null && _info.Kennzeichen.HasValue && (_info.Kennzeichen.Value & BT_Kennzeichen.PdfButton) == BT_Kennzeichen.PdfButton;
		}

		/// <summary>
		/// prueft, ob die Property im DatenzugriffsObjekt immer anzeigen aber nicht aendern 
		/// </summary>
		public static bool IstNurAnzeige(this BT_ErfassungsfeldInfo _info)
		{
			if (_info == null)
				return false;

			if (_info.Kennzeichen.HasValue)
				return (_info.Kennzeichen.Value & BT_Kennzeichen.NurAnzeige) == BT_Kennzeichen.NurAnzeige;
			else
				return false;
		}

		/// <summary>
		/// prueft ob ein EFI unsichtbar ist
		/// </summary>
		public static bool IstUnsichtbar(this BT_ErfassungsfeldInfo _info)
		{
			if (_info == null)
				return false;

			if (_info.Kennzeichen.HasValue)
				return (_info.Kennzeichen.Value & BT_Kennzeichen.Unsichtbar) == BT_Kennzeichen.Unsichtbar;
			else
				return false;
		}

		public static bool IstDatenLoeschen(this BT_ErfassungsfeldInfo _info)
		{
			if (_info == null)
				return false;

			if (_info.Kennzeichen.HasValue)
				return (_info.Kennzeichen.Value & BT_Kennzeichen.DatenLoeschen) == BT_Kennzeichen.DatenLoeschen;
			else
				return false;
		}

		/// <summary>
		/// erstellt eine EFI-Property, die immer Anzeigen, aber nicht geändert werden kann
		/// </summary>
		public static void AddNurAnzeigeUndKeinSetter(this BT_ErfassungsfeldInfo _info)
		{
			_info.AddKennzeichen(new[] { BT_Kennzeichen.NurAnzeige, BT_Kennzeichen.SetterNichtAufrufen });
		}

		/// <summary>
		/// dieses EFI wird nur zur Anzeige benutzt - Wert kommt aus der Berechnung, aber es kann immer aktualisiert werden
		/// </summary>
		public static void AddUnsichtbarUndKeinSetter(this BT_ErfassungsfeldInfo _info)
		{
			_info.AddKennzeichen(new[] { BT_Kennzeichen.Unsichtbar, BT_Kennzeichen.SetterNichtAufrufen });
		}

		public static void AddUnsichtbarUndKeinSetterUndKeinPflichtfeld(this BT_ErfassungsfeldInfo _info)
		{
			_info.AddKennzeichen(new[] { BT_Kennzeichen.Unsichtbar, BT_Kennzeichen.SetterNichtAufrufen });
			_info.PflichtFeld = false;
		}

		public static void AddUnsichtbarUndKeinPflichtfeld(this BT_ErfassungsfeldInfo _info)
		{
			_info.AddKennzeichen(new[] { BT_Kennzeichen.Unsichtbar });
			_info.PflichtFeld = false;
		}

		/// <summary>
		/// Hiermit werden ein EFI mit allen untergeordneten EFIs auf "SetterNichtAufrufen" gesetzt.
		/// </summary>
		public static void AddKeinSetterMitKindInfos(this BT_ErfassungsfeldInfo _efi)
		{
			if (_efi == null)
				throw new ArgumentNullException("_efi", "Kennzeichen SetterNichtAufrufen kann nur für gültige EFIs gesetzt werden");

			_efi.AddKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
			foreach (var efi in _efi.KindInfos)
			{
				efi.AddKeinSetterMitKindInfos();
			}
		}

		/// <summary>
		/// Überpruefung, ob das Info in einer bestimmten Gruppe zusammengefasst ist
		/// </summary>
		public static bool IstInGruppe(this BT_ErfassungsfeldInfo _info, string _schluessel)
		{
			if (_info == null)
				return false;

			// Überprüfung ob das Info in einer bestimmten Gruppe zusammengefasst ist
			if ((_info.Schluessel == null) || (_schluessel == null))
				return ((_info.Schluessel == null) && (_schluessel == null));

			// Wenn der der Schlüssel der gleiche ist wie die Gruppe
			if (_info.Schluessel == _schluessel)
				return true;

			// Wenn der der Schlüssel mit dem String anfängt wie die Gruppe
			if (_info.Schluessel.StartsWith(_schluessel))
				return true;

			return _info.ElternInfo.IstInGruppe(_schluessel);
		}

		/// <summary>
		/// Überpruefung, ob das Info in einer bestimmten Gruppe zusammengefasst ist
		/// </summary>
		public static bool IstInGruppeContains(this BT_ErfassungsfeldInfo _info, string _schluessel)
		{
			if (_info == null)
				return false;

			// Überprüfung ob das Info in einer bestimmten Gruppe zusammengefasst ist
			if ((_info.Schluessel == null) || (_schluessel == null))
				return ((_info.Schluessel == null) && (_schluessel == null));

			// Wenn der der Schlüssel den String mit beinhaltet wie die Gruppe
			if (_info.Schluessel.Contains(_schluessel))
				return true;

			return _info.ElternInfo.IstInGruppeContains(_schluessel);
		}

		/// <summary>
		/// gibt zurück, ob das Control, das für dies EFI angelegt wird, in einer Gruppe ist, von der mindestens einer der übergebenen Schlüssel
		/// der Bezeichner der Gruppe ist
		/// </summary>
		public static bool IstInGruppe(this BT_ErfassungsfeldInfo _info, IEnumerable<string> _schluessel)
		{
			if (_info == null || _schluessel == null || !_schluessel.Any())
				return false;

			// A key list that is null or empty gives false right away, so the private recursion
			// never sees an empty list. Unlike the single-key overload, keys must match exactly.
			return _info.istInGruppe(_schluessel);
		}

		/// <summary>
		/// hier rekursiv aufgerufen, um die ganze Tiefe zu durchsuchen
		/// </summary>
		private static bool istInGruppe(this BT_ErfassungsfeldInfo _info, IEnumerable<string> _controlEnumTexte)
		{
			if (_info == null)
				return false;

			if (_controlEnumTexte.Contains(_info.Schluessel))
				return true;

			return _info.ElternInfo.istInGruppe(_controlEnumTexte);
		}

		/// <summary>
		/// gibt den Wert des EFI als string zurueck - falls der nicht string ist, dann null
		/// </summary>
		public static string WertText(this BT_ErfassungsfeldInfo _info)
		{
			var erfassungsfeldInfo = _info as BT_ErfassungsfeldInfo<string>;
            return erfassungsfeldInfo == null ? null : erfassungsfeldInfo.Wert;
		}

		/// <summary>
		/// gibt den Wert des EFI als DateTime zurueck - falls der nicht DateTime ist, dann null
		/// </summary>
		public static DateTime? WertDatum(this BT_ErfassungsfeldInfo _info)
		{
			var erfassungsfeldInfo = _info as BT_ErfassungsfeldInfo<DateTime?>;
            return erfassungsfeldInfo == null ? null : erfassungsfeldInfo.Wert;
		}

		/// <summary>
		/// gibt den Wert des EFI als int zurueck - falls der nicht int ist, dann null
		/// </summary>
		public static int? WertZahl(this BT_ErfassungsfeldInfo _info)
		{
			var erfassungsfeldInfo = _info as BT_ErfassungsfeldInfo<int?>;
            return erfassungsfeldInfo == null ? null : erfassungsfeldInfo.Wert;
		}

		/// <summary>
		/// gibt den Wert des EFI als decimal zurueck - falls der nicht decimal ist, dann null
		/// </summary>
		public static decimal? WertDezimal(this BT_ErfassungsfeldInfo _info)
		{
			var erfassungsfeldInfo = _info as BT_ErfassungsfeldInfo<decimal?>;
            return erfassungsfeldInfo == null ? null : erfassungsfeldInfo.Wert;
		}

		/// <summary>
		/// versucht, inhalt des EFI als Boolean zu deuten
		/// </summary>
		public static bool? WertBool(this BT_ErfassungsfeldInfo _info)
		{
			var erfassungsfeldInfo = _info as BT_ErfassungsfeldInfo<bool?>;
            if (erfassungsfeldInfo != null)
				return erfassungsfeldInfo.Wert;

			string wertText = WertText(_info);
			// Whitespace-only text gives null, so wertText[0] below is always valid.
			if (string.IsNullOrWhiteSpace(wertText))
				return null;

			bool tmpBool;
			if (bool.TryParse(wertText, out tmpBool))
				return tmpBool;

			// After TryParse, which accepts only "true" and "false" in any case, only the first
			// letter is looked at: "Ja", "jein" and "j" all give true, and "Nein" and "n" give
			// false.
			if (wertText[0] == 'j' || wertText[0] == 'J')
				return true;

			if (wertText[0] == 'n' || wertText[0] == 'N')
				return false;

			return null;
		}

		public static object GetWert(this BT_ErfassungsfeldInfo _info)
		{
			if (_info == null)
				return null;

			// The order of the checks matters: string comes first and bool last, so a string entry
			// whose text is "ja" is returned as a string, not as a bool.
			var str = WertText(_info);
			if (str != null)
				return str;

			decimal? dez = WertDezimal(_info);
			if (dez.HasValue)
				return dez;

			int? ganz = WertZahl(_info);
			if (ganz.HasValue)
				return ganz;

			DateTime? dt = WertDatum(_info);
			if (dt.HasValue)
				return dt;

			return WertBool(_info);
		}

		/// <summary>
		/// Initialisiert die Eltern-Kind-Beziehung
		/// Hinweis: Es muss der oberste Eintrag in der Hierarchie verwendet werden; keiner seiner Kinddatensaetze!
		/// </summary>
		public static void SetElternKindBeziehung(this BT_ErfassungsfeldInfo _info)
		{
			// Check for null-Reference
			if (_info == null)
				return;

			foreach (var kind in _info.KindInfos)
			{
				// The parent link has to be set before the recursive call, so that every level is
				// linked from the top down. Started on an inner entry, this leaves the links above
				// it unchanged.
				kind.ElternInfo = _info;
				kind.SetElternKindBeziehung();
			}
		}

		/// <summary>
		/// Sucht alle (tiefe!) Kind-Datensaetze nach einem Schluessel ab
		/// </summary>
		public static List<BT_ErfassungsfeldInfo> SucheNachkommen(this BT_ErfassungsfeldInfo _info, string _suchSchluessel)
		{
			// Returns null, not an empty list, when nothing is found; callers test for null. The
			// entry itself counts as a match, and matches are collected in preorder.
			List<BT_ErfassungsfeldInfo> gefunden = null;

			// Check for null-Reference
			if (_info == null)
				return gefunden;

			if (_info.Schluessel == _suchSchluessel)
				gefunden = new List<BT_ErfassungsfeldInfo> { _info };

			// Hierdurch haben wird quasi die Tiefensuche realisiert
			foreach (var kind in _info.KindInfos)
			{
				var gefundenListe = kind.SucheNachkommen(_suchSchluessel);
				if (gefundenListe != null)
				{
					if (gefunden == null)
						gefunden = new List<BT_ErfassungsfeldInfo>();
					gefunden.AddRange(gefundenListe);
				}
			}

			return gefunden; // Gibt null wenn nichts gefunden
		}

		/// <summary>
		/// Sucht alle Nachkommen (tiefe!) nach einem Besonderen Typ ab und gibt die Liste zurueck, falls mind. ein Element mit diesem Typ gefunden wurde
		/// </summary>
		public static List<BT_ErfassungsfeldInfo> SucheNachkommenMitBesonderemTyp(this BT_ErfassungsfeldInfo _info, BT_Typ _typ)
		{
			// Unlike SucheNachkommen, this always returns a list, which is empty when nothing is
			// found or when the entry is null.
			List<BT_ErfassungsfeldInfo> gefunden = new List<BT_ErfassungsfeldInfo>();

			// Check for null-Reference
			if (_info == null)
				return gefunden;

			if (_info.Typ == _typ)
				gefunden.Add(_info);

			// Hierdurch haben wird quasi die Tiefensuche realisiert
			foreach (var kind in _info.KindInfos)
			{
				var gefundenListe = kind.SucheNachkommenMitBesonderemTyp(_typ);
				if (gefundenListe.Count > 0)
				{
					gefunden.AddRange(gefundenListe);
				}
			}

			return gefunden;
		}

		/// <summary>
		/// Sucht alle (tiefe!) Nachkommen nach einem Schluessel mit dem angegebenen Kennzeichen ab
		/// </summary>
		public static List<BT_ErfassungsfeldInfo> SucheNachkommenMitKennzeichen(this BT_ErfassungsfeldInfo _info, string _suchSchluessel, BT_Kennzeichen _kennzeichen)
		{
			List<BT_ErfassungsfeldInfo> gefunden = null;

			// Check for null-Reference
			if (_info == null)
				return gefunden;

			// This compares the whole flag value for equality, not a single bit: an entry carrying
			// this flag together with any other flag does not match.
			if ((_info.Kennzeichen == _kennzeichen) && (_info.Schluessel == _suchSchluessel))
				gefunden = new List<BT_ErfassungsfeldInfo> { _info };

			// Hierdurch haben wird quasi die Tiefensuche realisiert
			foreach (var kind in _info.KindInfos)
			{
				var gefundenListe = kind.SucheNachkommenMitKennzeichen(_suchSchluessel, _kennzeichen);
				if (gefundenListe != null)
				{
					if (gefunden == null)
						gefunden = new List<BT_ErfassungsfeldInfo>();
					gefunden.AddRange(gefundenListe);
				}
			}

			return gefunden; // Gibt null wenn nichts gefunden
		}

		/// <summary>
		/// setzt das angegebene Kennzeichen fuer dieses EFI und ALLE seine KindInfos (rekursiv)
		/// </summary>
		public static void SetKennzeichenFuerAlle(this BT_ErfassungsfeldInfo _info, BT_Kennzeichen _kennzeichen)
		{
			_info.AddKennzeichen(_kennzeichen);

			// A null entry causes a NullReferenceException in AddKennzeichen. The null check on
			// KindInfos only protects the recursion.
			if ((_info.KindInfos != null) && (_info.KindInfos.Count() > 0))
			{
				foreach (var efi in _info.KindInfos)
				{
					SetKennzeichenFuerAlle(efi, _kennzeichen);
				}
			}
		}

		/// <summary>
		/// Setzt das Pflichtfeld fuer dieses EFI und ALLE seine KindInfos (rekursiv)
		/// </summary>
		public static void SetPflichtfeldFuerAlle(this BT_ErfassungsfeldInfo _info, bool _pflichtfeld)
		{
			_info.PflichtFeld = _pflichtfeld;

			if(_info.KindInfos != null && _info.KindInfos.Count() > 0)
			{
				foreach(BT_ErfassungsfeldInfo efi in _info.KindInfos)
				{
					SetPflichtfeldFuerAlle(efi, _pflichtfeld);
				}
			}
		}

		/// <summary>
		/// Setzt das Update fuer dieses EFI und ALLE seine KindInfos (rekursiv)
		/// </summary>
		public static void SetUpdateFuerAlle(this BT_ErfassungsfeldInfo _info, bool _updateNoetig)
		{
			_info.UpdateNoetig = _updateNoetig;

			if (_info.KindInfos != null && _info.KindInfos.Count() > 0)
			{
				foreach (BT_ErfassungsfeldInfo efi in _info.KindInfos)
				{
					SetUpdateFuerAlle(efi, _updateNoetig);
				}
			}
		}

		/// <summary>
		/// Gibt für ein Elternobjekt eine Liste aller DM-Propertynamen der untergeordneten Objekte zurück, z.B. wird die Methode bei der Übernahme
		/// des Excel-Zwischenreports verwendet, um zu kontrollieren, ob alle benötigten Spalten im Excel-Report auftachen, sowie bei der Ansage
		/// falscher Reportversionen oder unpassender Reports für den Generator/Vertriebsweg.
		/// </summary>
		public static List<string> GetAlleSchluessel(this BT_ErfassungsfeldInfo _info)
		{
			if (_info != null)
			{
				if (_info.KindInfos != null && _info.KindInfos.Count() > 0)
				{
					// Sinnigerweise kann die Methode nur einen Pfad abwickeln, daher geben wir die Tat der Eltern sofort wieder frei; bei Bedarf könnte
					// man das noch auf alle Pfade ausweiten, dann aber bitte getrennte Listen pro Pfad zurückgeben. Deshalb return innerhalb der Foreach-Schleife!
					foreach (var efi in _info.KindInfos)
						return GetAlleSchluessel(efi);
				}

				List<string> ergebnis = new List<string> {_info.Schluessel};

				return ergebnis;
			}

			return null;
		}

		/// <summary>
		/// gibt das einzige gefundene EFI zurueck - null wenn gar nichts oder mehr als ein EFI gefunden werden
		/// </summary>
		public static BT_ErfassungsfeldInfo SucheEindeutigenNachkommen(this BT_ErfassungsfeldInfo _info, params string[] _suchSchluessel)
		{
			BT_ErfassungsfeldInfo tmpInfo = _info;

			// Durchsucht die Kind-Datenobjekte in der Reihenfolge nach solange bis er den Letzten gefunden
			// oder null-Reference zurück liefert. Bricht das ab falls keines mehr gefunden wird.
			foreach (string schluessel in _suchSchluessel)
			{
                if (tmpInfo == null)
					return null;

				List<BT_ErfassungsfeldInfo> efis = tmpInfo.SucheNachkommen(schluessel);
                if (efis == null)
					return null;

				// SingleOrDefault throws InvalidOperationException when a step matches more than
				// one entry, so "ambiguous" raises an exception rather than returning null. Each
				// later key is searched below the entry found for the previous key.
				tmpInfo = efis.SingleOrDefault(); // Liefert genau ein Element und wenn mehr als ein Element die Exception
			}

			return tmpInfo;
		}

		/// <summary>
		/// sucht einen Schlüssel entlang der BT_Logik-Struktur unter den Infos mit dem angegebenen Kennzeichen
		/// </summary>
		public static BT_ErfassungsfeldInfo SucheEindeutigenNachkommenMitKennzeichen(this BT_ErfassungsfeldInfo _info, BT_Kennzeichen _kennzeichen, params string[] _suchSchluessel)
		{
			BT_ErfassungsfeldInfo tmpInfo = _info;

			// Durchsucht die Kind-Datenobjekte in der Reihenfolge nach solange bis er den letzten gefunden
			// oder null-Reference zurück liefert. Bricht das ab falls keines mehr gefunden wird.
			foreach (string schluessel in _suchSchluessel)
			{
				if (tmpInfo == null)
					return null;

				List<BT_ErfassungsfeldInfo> efis = tmpInfo.SucheNachkommenMitKennzeichen(schluessel, _kennzeichen);
                if (efis == null)
					return null;

				// As with the search without flags, more than one match at any step throws
				// InvalidOperationException instead of returning null.
				tmpInfo = efis.SingleOrDefault(); // Liefert genau ein Element und wenn mehr als ein Element die Exception
			}

			return tmpInfo;
		}

		/// <summary>
		/// Sucht "nach unten", unabhängig von Hierarchien
		/// </summary>
		public static List<BT_ErfassungsfeldInfo> SucheGeschwisterInfo(this BT_ErfassungsfeldInfo _efi, string _suchSchluessel)
		{
			var tmpList = new List<BT_ErfassungsfeldInfo>();

			if (_efi == null || _efi.ElternInfo == null) return tmpList;

			foreach (var efi in _efi.ElternInfo.KindInfos)
			{
				var gefundenListe = efi.SucheNachkommen(_suchSchluessel);
				if (gefundenListe != null)
				{
					tmpList.AddRange(gefundenListe);
				}
			}


			return tmpList;
		}

		public static BT_ErfassungsfeldInfo SucheEindeutigeGeschwisterInfo(this BT_ErfassungsfeldInfo _efi, string _suchSchluessel)
		{
			var geschwisterInfos = SucheGeschwisterInfo(_efi, _suchSchluessel);

			if (geschwisterInfos == null) return null;

			try
			{
				// SucheGeschwisterInfo searches the parent's whole subtree, not just direct
				// siblings, so a match at any depth below the parent counts towards the uniqueness
				// check, and the entry itself can be among the results.
				return geschwisterInfos.SingleOrDefault(); // Liefert genau ein Element und wenn mehr als ein Element die Exception
			}
			catch (InvalidOperationException ex)
			{
                // Fehler, wenn mehrere EFIs gefunden wurden

				string meldung = string.Format("\"{0}\" wurde in \"{1}\" mehrmals gefunden.\n{2}",
					_suchSchluessel, _efi.ElternInfo.Schluessel, ex.Message);

				Log4BT.Fehler(BT_LogBereich.Meldungen, ex, meldung);

				throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.EfiMehrfachgefunden, meldung));
			}
		}

		/// <summary>
		/// setzt das Kennzeichen "SetterNichtAufrufen" für alle info's, deren Schlüssel _suchSchluessel ist
		/// </summary>
		public static void SetGeschwisterInfoSetterNichtAufrufen(this BT_ErfassungsfeldInfo _efi, string _suchSchluessel)
		{
			var geschwisterInfos = SucheGeschwisterInfo(_efi, _suchSchluessel);

			if (geschwisterInfos == null)
				return;

			foreach (var info in geschwisterInfos)
			{
				info.AddKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
			}
		}

		/// <summary>
		/// setzt das Kennzeichen "SetterNichtAufrufen" für alle untergeordneten ErfassungsfeldInfos von _efi 
		/// mit dem Schlüssel _suchSchluessel.
		/// </summary>
		public static void SetKindInfoSetterNichtAufrufen(this BT_ErfassungsfeldInfo _efi, string _suchSchluessel)
		{
			var untergeordneteInfos = SucheNachkommen(_efi, _suchSchluessel);

			if (untergeordneteInfos == null)
				return;

			foreach (var info in untergeordneteInfos)
			{
				info.AddKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
			}
		}

		/// <summary>
		/// setzt das Kennzeichen "SetterNichtAufrufen" für alle KindInfos diese ErfassungsfeldInfo _efi 
		/// </summary>
		public static void SetKindInfoSetterNichtAufrufen(this BT_ErfassungsfeldInfo _efi)
		{
			if (_efi == null)
				return;

			foreach (var info in _efi.KindInfos)
			{
				info.AddKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
				info.SetKindInfoSetterNichtAufrufen();
			}
		}

		/// <summary>
		/// fuer EFIs mit string-Typ - die Max-Laenge vom Model-Objekt holen
		/// </summary>
		public static void SetMaxLaenge(this BT_ErfassungsfeldInfo<string> _efi, string _propertyName, Type _objektTyp)
		{
			Dictionary<BT_ValidAttributEnum, string> validAttributSet = BT_ValidAttributReader.HoleValidAttributInfos(_propertyName, _objektTyp);

			// The Max property of string entries is set from the attribute text; nothing changes
			// when the attribute is missing.
			if (validAttributSet != null && validAttributSet.ContainsKey(BT_ValidAttributEnum.MaxLaenge))
				_efi.Max = validAttributSet[BT_ValidAttributEnum.MaxLaenge];
		}

		/// <summary>
		/// Prüft ob in übergebenen EFI der Wert gesetzt wurde ({nicht null bzw. nicht empty bei string} und ob es in der Auswahl vorhanden ist falls der Wert gesetzt wurde
		/// { Falls das nicht der Fall ist, wird ein Meldungstext erzeugt }.
		/// </summary>
		public static string PruefObWertInAuswahl(this BT_ErfassungsfeldInfo _efi, bool _exceptionSchmeissen)
		{
			if (_efi == null)
				return null;

			StringBuilder meldungsBuilder = null;

			// Prüfe ob der Wert in der Auswahlliste vorkommt:

			// String?
		    var efiText = _efi as BT_ErfassungsfeldInfo<string>;
		    if (efiText != null)
            {
                // enthaelt Auswahlliste ueberhaupt Eintraege, hat der EFI einen Wert (nicht null und nicht empty) und steht dieser in der Auswahlliste?
                if (efiText.AuswahlListe.Any() && !string.IsNullOrWhiteSpace(efiText.Wert) && !efiText.AuswahlListe.Any(_eintrag => _eintrag.Schluessel == efiText.Wert))
				{
					meldungsBuilder = new StringBuilder("Auswahl-Liste von ");
					meldungsBuilder.Append(efiText.Schluessel).Append(" enthält NICHT den string-Eintrag ").Append(efiText.Wert).Append(".");
				}
			}
			else
			{
				// int?
			    var efiInt = _efi as BT_ErfassungsfeldInfo<int?>;
			    if (efiInt != null && efiInt.AuswahlListe.Any())
                {
                    if (efiInt.Wert.HasValue && !efiInt.AuswahlListe.Any(_eintrag => _eintrag.Schluessel == efiInt.Wert))
                    {
                        meldungsBuilder = new StringBuilder("Auswahl-Liste von ");
                        meldungsBuilder.Append(efiInt.Schluessel).Append(" enthält NICHT den int-Eintrag ").Append(efiInt.Wert.Value).Append(".");
                    }
                }
			}

			// rekursive Nachpruefung im noch vorhandenen Kinddaten-Objekt:
			string meldung = PruefObWertInAuswahl(_efi.KindInfos, false);
			if (!string.IsNullOrWhiteSpace(meldung))
			{
				if (meldungsBuilder == null)
					meldungsBuilder = new StringBuilder(meldung);
				else
					meldungsBuilder.Append("\n").Append(meldung);
			}

			// Fehlermeldung zusammensetzen:
			if (meldungsBuilder == null)
				return null;

			if (_exceptionSchmeissen)
				throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, meldungsBuilder.ToString()));
			else
				return meldungsBuilder.ToString();
		}

		/// <summary>
		/// Prüft ob in übergebenen EFI der Wert gesetzt wurde ({nicht null bzw. nicht empty bei string} und ob es in der Auswahl vorhanden ist falls der Wert gesetzt wurde
		/// { Falls das nicht der Fall ist, wird ein Meldungstext erzeugt }.
		/// </summary>
		public static string PruefObWertInAuswahl(IEnumerable<BT_ErfassungsfeldInfo> _efis, bool _exceptionSchmeissen)
		{
			if (_efis == null)
				return null;

			StringBuilder meldungsBuilder = null;

			foreach (BT_ErfassungsfeldInfo efi in _efis)
			{
				string meldungsText = efi.PruefObWertInAuswahl(false);
				if (!string.IsNullOrWhiteSpace(meldungsText))
				{
					if (meldungsBuilder == null)
						meldungsBuilder = new StringBuilder(meldungsText);
					else
						meldungsBuilder.Append("\n").Append(meldungsText);
				}
			}

			// Fehlermeldung zusammensetzen:
			if (meldungsBuilder == null)
				return null;

			if (_exceptionSchmeissen)
				throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, meldungsBuilder.ToString()));
			else
				return meldungsBuilder.ToString();
		}

		/// <summary>
		/// speichert die C#-Bedingung im EFI - Das Format wird hier nicht geprueft
		/// </summary>
		public static BT_ErfassungsfeldInfo AddBedingung(this BT_ErfassungsfeldInfo _efi, BT_BedingungGenerator _bedingung)
		{
			// Überprüfung ob übergebenes EFI und die Bedingungen nicht null sind
			if (_efi == null || _bedingung == null)
				return _efi;

			_efi.Bedingungen.Add(_bedingung.ToEfi());
			// Das EFI wird zurückgegeben, damit mehrere Bedingungen verkettet werden können.
			return _efi;
		}

		/// <summary>
		/// speichert den Text des EFI als Auswahl-Eintrag - falls er nocht nicht fest eingetragen ist
		/// </summary>
		public static void WertAlsAuswahlEintrag(this BT_ErfassungsfeldInfo<string> _efi)
		{
			// Überprüfung ob übergebenes EFI und der Wert nicht null und nicht empty ist und der Wert noch nicht in der Auswahlliste vorkommt
			if (_efi != null && !string.IsNullOrWhiteSpace(_efi.Wert) && !_efi.AuswahlListe.Any(_eintrag => _eintrag.Schluessel == _efi.Wert))
			{
				// Erstelle neuen Eintrag in Auswahlliste
				_efi.AuswahlListe.Add(new BT_AuswahlEintrag<String>(_efi.Wert, _efi.Wert));
			}
		}

		/// <summary>
		/// Der Text der Meldung wird zur Anzeige in einem Meldungsbereich unterhalb der Ueberschrift angezeigt.
		/// </summary>
		public static void AddMeldung(this BT_ErfassungsfeldInfo _efi, IBT_Meldung _meldung)
		{
			if (_efi == null)
				throw new ArgumentNullException("_efi", "AddMeldung benötigt Erfassungsfeld-Info");

			if (_meldung == null)
				return;

			// Errors and warnings are added as new child entries, while Important messages replace
			// the text of an existing note instead of adding another one.
			if (_meldung.ArtID == BT_ST_Meldungsart.Fehler)
				_efi.Add(BT_ErfassungsfeldFabrik.InfoFehler(_meldung.Text));
			else if (_meldung.ArtID == BT_ST_Meldungsart.Warnung)
				_efi.AddHinweis(_meldung.Text, true);
			else
				_efi.Add(BT_ErfassungsfeldFabrik.InfoWarnung(_meldung.Text));
		}

		/// <summary>
		/// Der Text der Meldung wird zur Anzeige in einem Meldungsbereich unterhalb der Ueberschrift angezeigt.
		/// </summary>
		public static void AddMeldungNurAlsWarnung(this BT_ErfassungsfeldInfo _efi, IBT_Meldung _meldung)
		{
			if (_efi == null)
				throw new ArgumentNullException("_efi", "AddMeldungNurAlsWarnung benötigt Erfassungsfeld-Info");

			if (_meldung == null)
				return;

			_efi.Add(BT_ErfassungsfeldFabrik.InfoWarnung(_meldung.Text));
		}

		/// <summary>
		/// Der Text der Meldung wird zur Anzeige in einem Meldungsbereich unterhalb der Ueberschrift angezeigt.
		/// </summary>
		public static void AddMeldungNurAlsHinweis(this BT_ErfassungsfeldInfo _efi, IBT_Meldung _meldung)
		{
			if (_efi == null)
				throw new ArgumentNullException("_efi", "AddMeldungNurAlsHinweis benötigt Erfassungsfeld-Info");

			if (_meldung == null)
				return;

			_efi.Add(BT_ErfassungsfeldFabrik.InfoHinweis(_meldung.Text));
		}

		/// <summary>
		/// Der Text wird zur Anzeige in einem Meldungsbereich unterhalb der Ueberschrift angezeigt.
		/// </summary>
		public static void AddHinweis(this BT_ErfassungsfeldInfo _efi, string _hinweistext)
		{
			if (_efi == null)
				throw new ArgumentNullException("_efi", "AddHinweis benötigt Erfassungsfeld-Info");

			if (string.IsNullOrEmpty(_hinweistext))
				return;

			// All existing "Hinweis" children are merged into one. Each piece is prefixed with a
			// newline, so the combined text starts with a newline. Example: existing "A" and new
			// "B" give NewLine + "A" + NewLine + "B". The merged entry is appended at the end of
			// the children, so its position changes.
			if (_efi.KindInfos.Any(x => x.Schluessel == "Hinweis"))
			{
                // es gibt schon Hinweise, daher müssen diese aufbewahrt werden
				// Diese gab es leider früher noch nicht
				string hinweise = null;
				foreach (var info in _efi.KindInfos.Where(x => x.Schluessel == "Hinweis"))
				{
					hinweise = hinweise + Environment.NewLine + info.AnzeigeText;
				}

				_efi.KindInfos.RemoveAll(x => x.Schluessel == "Hinweis");

				hinweise = hinweise + Environment.NewLine + _hinweistext;

				_efi.Add(new BT_ErfassungsfeldInfo("Hinweis", hinweise));
			}
			else
			{
				_efi.Add(new BT_ErfassungsfeldInfo("Hinweis", _hinweistext));
			}
		}

		/// <summary>
		/// Der Text wird zur Anzeige in einem Meldungsbereich unterhalb der Ueberschrift angezeigt.
		/// </summary>
		public static void AddHinweis(this BT_ErfassungsfeldInfo _efi, string _hinweistext, bool _sollVorhandenenHinweistextUeberschreiben)
		{
			// When not overwriting, this hands off to the appending overload before the null
			// check, which then throws for a null entry. When overwriting, only the first
			// "Hinweis" child gets the new text; any further ones stay unchanged.
			if (!_sollVorhandenenHinweistextUeberschreiben)
			{
				_efi.AddHinweis(_hinweistext);
				return;
			}

			if (_efi == null)
				throw new ArgumentNullException("_efi", "AddHinweis benötigt Erfassungsfeld-Info");

			if (string.IsNullOrEmpty(_hinweistext))
				return;

			var hinweis = _efi.KindInfos.FirstOrDefault(x => x.Schluessel == "Hinweis");
			if (hinweis != null)
			{
				// es gibt schon Hinweise, daher ueberschreiben wir diese mit dem neuen
				hinweis.AnzeigeText = _hinweistext;
			}
			else
			{
				_efi.Add(new BT_ErfassungsfeldInfo("Hinweis", _hinweistext));
			}
		}

		/// <summary>
		/// löscht rekursiv rückwärts alle CHildEFIs, falls kein Info noch aktualisiert wurde
		/// </summary>
		public static void LoescheKindEfiWennNichtAktualisiert(this BT_ErfassungsfeldInfo _efi)
		{
			if (_efi == null)
				throw new ArgumentNullException("_efi", "Löschen eines EFIs benötigt gültiges EFI");

			// Walks backwards so RemoveAt(i) does not shift the indices of entries not yet
			// visited.
			for (int i = _efi.KindInfos.Count - 1; i >= 0; i--)
			{
				BT_ErfassungsfeldInfo kind = _efi.KindInfos[i];

				// Falls das EIF einen Gruppenknoten darstellt, rufe die Methode rekursiv auf - vielleicht wird darin einer der Knoten geloescht
				if (kind.KindInfos.Any())
				{
					// A child that has children of its own is never removed itself, even if it
					// ends up with no children left; only leaf entries without the IstAktualisiert
					// flag are deleted.
					kind.LoescheKindEfiWennNichtAktualisiert();
				}
				else if (!kind.IstAktualisiert())
				{
					// lösche das EFI aus der Liste
					_efi.KindInfos.RemoveAt(i);
				}
			}
		}

		/// <summary>
		/// Text aus der Auswaehlliste holen, die durch Doppelpunkt:String zusammengesetzt ist
		/// </summary>
		public static string GetAuswahlEintragText(this BT_ErfassungsfeldInfo<string> _efi)
		{
			// Check for null-Reference
			if (_efi == null)
				throw new ArgumentNullException("_efi", "interner Fehler: GetAuswahlEintragText benötigt gültiges EFI");

			// Returns the display text of the first entry whose key equals the value, or null when
			// the value is not in the list.
			BT_AuswahlEintrag<string> gewaehlt = _efi.AuswahlListe.FirstOrDefault(_eintrag => _eintrag.Schluessel == _efi.Wert);
			if (gewaehlt != null)
				return gewaehlt.Wert;
			else
				return null;
		}

		/// <summary>
		/// Erzeugt XML-Repräsentation für diesen EFI und alle Kinder-Infos
		/// </summary>
		public static XElement ToXml(this BT_ErfassungsfeldInfo _efi)
		{
			if (_efi == null)
				throw new ArgumentNullException("_efi", "XML-EFI-Generation benötigt gültiges EFI");

			// XML-Sicherheit des Schluessels herstellen (Leer- oder Sonderzeichen ersetzen, Evtl. Vorabstellen eine nummerischen Werts)
			// http://msdn.microsoft.com/en-us/library/aa305204.aspx "XML Naming Conventions"
			string schluessel = _efi.Schluessel;
			// Blank keys get a fixed name. Spaces and colons are removed, and a leading digit gets
			// a prefix, because XML element names may not start with a digit. Other characters are
			// passed on unchanged, so the XElement constructor can still throw for them.
			if (string.IsNullOrWhiteSpace(schluessel))
				schluessel = "EFIohneSchlüssel";
			if (schluessel.Contains(" "))
				schluessel = schluessel.Replace(" ", "");
			if (schluessel.Contains(":"))
				schluessel = schluessel.Replace(":", "");
			if (char.IsDigit(schluessel.First()))
				schluessel = "Schluessel_" + schluessel;

			// Damit der Name unten nicht von schluessel abhängt, erzeugen wir hier schon mal den root-node
			XElement erg = new XElement(schluessel);

			// String
			if (_efi is BT_ErfassungsfeldInfo<string>)
			{
				erg.Add(new XElement("T", "string"));
			}


			// Decimal
			else if (_efi is BT_ErfassungsfeldInfo<decimal?>)
			{
				erg.Add(new XElement("T", "decimal?"));
				string format = ((_efi as BT_ErfassungsfeldInfo<decimal?>).AnzeigeFormat); // z.B. 'P2%
				if (!string.IsNullOrWhiteSpace(format))
					erg.Add(new XElement("Anzeigeformat", format));
			}

			// Int
			else if (_efi is BT_ErfassungsfeldInfo<int?>)
			{
				erg.Add(new XElement("T", "int?"));
			}

			// DateTime
			else if (_efi is BT_ErfassungsfeldInfo<DateTime?>)
			{
				erg.Add(new XElement("T", "DateTime?"));
			}

			// Bool
			else if (_efi is BT_ErfassungsfeldInfo<bool?>)
			{
				erg.Add(new XElement("T", "bool?"));
			}

			// Ohne Typ
			else
			{
				erg.Add(new XElement("T", "ohne Typ"));
			}


			// AnzeigeText
			if (!string.IsNullOrWhiteSpace(_efi.AnzeigeText))
			{
				try
				{
					// Some display texts cannot be written to XML. Such a text is then left out
					// instead of aborting the whole export; the debugger only stops when one is
					// attached.
					erg.Add(new XElement("AnzeigeText", _efi.AnzeigeText));
				}
				catch (Exception)
				{
					if (Debugger.IsAttached)
						Debugger.Break();
				}
			}

			// Wert
			var wert = _efi.GetWert();
			if (wert != null)
				erg.Add(new XElement("Wert", wert));

			// Min, Max, Liste - alle drei gehoeren zusammen. Daher pruefen wir sie als ganzes!
			var decEfi = _efi as BT_ErfassungsfeldInfo<decimal?>;
			var datEfi = _efi as BT_ErfassungsfeldInfo<DateTime?>;
			var strEfi = _efi as BT_ErfassungsfeldInfo<string>;
			if (decEfi != null)
			{
				// Min
				if (decEfi.Min != null)
					erg.Add(new XElement("Min", decEfi.Min));

				// Max
				if (decEfi.Max != null)
					erg.Add(new XElement("Max", decEfi.Max));
			}
			else if (datEfi != null)
			{
				// Min
				if (datEfi.Min != null)
					erg.Add(new XElement("Min", datEfi.Min));

				// Max
				if (datEfi.Max != null)
					erg.Add(new XElement("Max", datEfi.Max));
			}
			else if (strEfi != null && strEfi.AuswahlListe != null && strEfi.AuswahlListe.Any())
			{
				string liste = "";
				// The result always ends with a trailing space; entries are written by their
				// display value (Wert), not by their key.
				foreach (var eintrag in strEfi.AuswahlListe)
					liste += "[" + eintrag.Wert + "] ";
				erg.Add(new XElement("Liste", liste));
			}

			// Kennzeichen
			string kennzeichen = _efi.Kennzeichen.ToString();
			if (!string.IsNullOrWhiteSpace(kennzeichen))
				erg.Add(new XElement("Kennzeichen", kennzeichen));

			// Pflichtfeld
			erg.Add(new XElement("Pflichtfeld", _efi.PflichtFeld.ToString()));

			// UpdateNoetig
			erg.Add(new XElement("Update", _efi.UpdateNoetig.ToString()));

			// Typ
			if (_efi.Typ != null)
				erg.Add(new XElement("Typ", _efi.Typ.Value.ToString()));

			// DatenPaare
			if (_efi.DatenPaare.Any())
			{
				string datenPaare = null;
				foreach (var datenPaar in _efi.DatenPaare)
				{
					if (!string.IsNullOrWhiteSpace(datenPaare))
						datenPaare += "; ";
					// Example: the pairs (a, 1) and (b, 2) give "a: 1; b: 2".
					datenPaare = datenPaare + datenPaar.Schluessel + ": " + datenPaar.Wert;
				}
				erg.Add(new XElement("DatenPaar", datenPaare));
			}

			// Bedingungen
			foreach (Tuple<String, String, String> bedingung in _efi.Bedingungen)
			{
				XElement bedingungsKnoten = new XElement("Bedingung");
				bedingungsKnoten.Add(new XElement("Abfrage", bedingung.Item1));
				bedingungsKnoten.Add(new XElement("TRUE", bedingung.Item2));
				bedingungsKnoten.Add(new XElement("FALSE", bedingung.Item3));
				erg.Add(bedingungsKnoten);
			}

			// Kinder
			foreach (BT_ErfassungsfeldInfo kind in _efi.KindInfos)
				erg.Add(kind.ToXml());

			return erg;
		}

		/// <summary>
		/// sucht im gesamten Infobaum nach dem EFI mit dem gewünschten Schlüssel.
		/// Falls true als Parameter übergeben wird, wird nach gefundenen EFIs mit dem gewünschten Schlüssel gesucht, die auch NEUE Inhalte enthalten
		/// und zurückgegeben. Wenn nichts gefunden wird, wird null zurückgegeben
		/// </summary>
		public static BT_ErfassungsfeldInfo SucheEfiMitAktualisiertenKindInfos(this List<BT_ErfassungsfeldInfo> _efiListe, String _suchSchluessel, bool _suchenMitBesitzt = false)
		{
			// Überprüfung der Liste auf Einträge
			if (_efiListe.Count == 0)
				return null;

			BT_ErfassungsfeldInfo gesuchtesEfi = null;

			// The two modes differ only in whether BesitztKennzeichen or HatKennzeichen is used to
			// test the IstAktualisiert flag. The search is breadth-first per level: every entry in
			// the list is checked before any child lists are searched.
			if (_suchenMitBesitzt)
				gesuchtesEfi = _efiListe.Find(_efi => _efi.Schluessel == _suchSchluessel && _efi.BesitztKennzeichen(BT_Kennzeichen.Aktualisiert));
			else
				gesuchtesEfi = _efiListe.Find(_efi => _efi.Schluessel == _suchSchluessel && _efi.HatKennzeichen(BT_Kennzeichen.Aktualisiert));

			if (gesuchtesEfi == null)
			{
				// durchsuche die SubListen
				foreach (BT_ErfassungsfeldInfo efi in _efiListe)
				{
					// The first match found in the child lists wins, in list order.
					if (efi.KindInfos != null && efi.KindInfos.Count > 0)
					{
						BT_ErfassungsfeldInfo gesuchtes = SucheEfiMitAktualisiertenKindInfos(efi.KindInfos, _suchSchluessel, _suchenMitBesitzt);
						if (gesuchtes != null)
							return gesuchtes;
					}
				}
			}
			else
			{
				return gesuchtesEfi;
			}

			return null;
		}

		/// <summary>
		/// übernimmt Efi aus einem Lebenprodukt - über den Getter der Property, die dem EFI-Schlüssel entsprcht
		///	hier Standardwert extra belegen
		/// </summary>
		public static void AddToMitRefLebenProdukt(this BT_ErfassungsfeldInfo _efi, BT_ErfassungsfeldInfo _elternInfo, ref BT_Produkt _biproLebenProdukt, BT_ErfassungsfeldInfo.GetWertDelegateMitBiproObjekt _getWert, object _standardWert, SetWertDelegateMitRefLebenProdukt _setMethode, bool _setStdwertWennNichtGueltig = false)
		{
			if (_elternInfo == null)
				return;

			// The entry is added to the parent before any value is set, so it stays in the tree
			// even if a delegate throws afterwards.
			_elternInfo.Add(_efi);

			_efi.SetStandardWert(_standardWert);

			object wert = _getWert(_efi, _biproLebenProdukt);
			// The second argument decides whether the default value is used when the fetched value
			// fails validation.
			_efi.SetWert(wert, _setStdwertWennNichtGueltig); // falls der Wert von außerhalb der Gültigkeitsprüfung nicht entspricht, wird der StandardWert gesetzt

			if (!_efi.HatWert())
			{
				// default aus den BT_Annahmen holen
				object wertDefault = _efi.GetStandardWert();
				_efi.SetWert(wertDefault);

				// Only when no value could be taken over is the default value written back through
				// the setter. It is then read again, because the setter may change it.
				_setMethode(_efi, ref _biproLebenProdukt);
				// nach dem Schreiben muessen wir den Wert zurueckholen (evtl. hat die Property-Seite (Logik) ihn ueberschrieben
				object wertNeu = _getWert(_efi, _biproLebenProdukt);
				_efi.SetWert(wertNeu);
			}
		}

		/// <summary>
		/// übernimmt Efi aus einem Lebenprodukt - über den Getter der Property, die dem EFI-Schlüssel entsprcht
		/// als übergebenen StandardWert wird entsprechenden Wert aus den BT_Annahmen verwendet
		/// siehe BT_ErfassungsfeldInfo.cs
		/// </summary>
		public static void AddToMitRefLebenProdukt(this BT_ErfassungsfeldInfo _efi, BT_ErfassungsfeldInfo _elternInfo, ref BT_Produkt _refLebenProdukt, BT_ErfassungsfeldInfo.GetWertDelegateMitBiproObjekt _getWert, SetWertDelegateMitRefLebenProdukt _setMethode)
		{
			// The default value is read before the called overload sets it again, so the default
			// value the entry already has is simply passed back in.
			_efi.AddToMitRefLebenProdukt(_elternInfo, ref _refLebenProdukt, _getWert, _efi.GetStandardWert(), _setMethode);
		}

		/// <summary>
		/// übernimmt Efi aus einem Lebenprodukt - über den Getter der Property, die dem EFI-Schlüssel entsprcht
		///	diese Methode übernimmt nur Werte aus DM, ohne sie ggfs. zu setzen
		/// </summary>
		public static void AddToMitRefLebenProdukt(this BT_ErfassungsfeldInfo _efi, BT_ErfassungsfeldInfo _elternInfo, ref BT_Produkt _refLebenProdukt, BT_ErfassungsfeldInfo.GetWertDelegateMitBiproObjekt _getWert)
		{
			if (_elternInfo == null)
				return;

			_elternInfo.Add(_efi);
			object wert = _getWert(_efi, _refLebenProdukt);
			_efi.SetWert(wert);
		}

		/// <summary>
		/// Name Delegate mit bt-Lebenprodukt + generischer wert read/write - wird in AddToMitRefLebenProdukt verwendet
		/// z.B. _produkt.VersicherungsnehmerAntrag.Raucher
		/// </summary>
		public delegate void SetWertDelegateMitRefLebenProdukt(BT_ErfassungsfeldInfo _efi, ref BT_Produkt _refLebenProdukt);

		/// <summary>
		/// Übernimmt aus einer Telefonzeile ("ZeileTelefontypnummer…") die Telefonart (Kind
		/// "Auswahl", Name einer BT_ST_Kommunikationstyp) und die Nummer (Kind "Telefon") in die
		/// Kommunikationsverbindung; ein Kind ohne gültigen Wert lässt den bisherigen Wert stehen.
		/// </summary>
		public static void SetTelefontypnummerausZeile(this SYRIVO.Net.DM.Bipro.Partner.BT_Kommunikationsverbindung _verbindung, BT_ErfassungsfeldInfo _zeile)
		{
			if (_verbindung == null || _zeile == null)
				return;
			foreach (BT_ErfassungsfeldInfo kind in _zeile.KindInfos)
			{
				if (kind.Schluessel == "Auswahl")
				{
					SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Kommunikationstyp typ;
					if (Enum.TryParse(kind.WertText(), out typ))
						_verbindung.ArtID = typ;
				}
				else if (kind.Schluessel == "Telefon" && kind.WertText() != null)
				{
					_verbindung.Kommunikationsadresse = kind.WertText();
				}
			}
		}
	}
}
