using System;
using System.Collections.Generic;
using System.Linq;
using OBRENIX.BusinesslogikOBRENIX.TALNETIX_BL_Datenbank.BusinesslogikEntität;

namespace BusinesslogikDAO
{
	/// <summary>
	/// Stellt die Verbindung zur Datenbank her und enthält die Klassen und Methoden,
	/// um die Daten in entsprechend formatierte Klassen umzuwandeln.
	/// </summary>
	class BusinesslogikDBZugriff : IDisposable
	{
		/// <summary>
		/// One context exists per instance and lives until Dispose, so this object is meant to be
		/// short-lived and wrapped in using.
		/// </summary>
		private readonly TALNETIX_BLEntität context = new TALNETIX_BLEntität();
		

		public void Dispose()
		{
			// GC.SuppressFinalize is not needed here because the class has no finalizer.
			Dispose(true);
		}
		

		/// <summary>
		/// Gibt den Datenbankkontext frei.
		/// </summary>
		/// <param name="isDisposing">Gibt an, ob verwaltete Ressourcen freigegeben werden. </param>
		protected void Dispose(bool isDisposing)
		{
			if (isDisposing)
			{
				//dispose out managed resource
				context.Dispose();
			}
		}
		
		
		/// <summary>
		/// Diese Methode bekommt von der IBusinesslogik alle für PKW und motorisierten Zweirad
		/// seperat zu prüfenden Daten (Datum, WKZ, Postleitzahl, Ort) übergeben.
		/// Sie bestimmt anhand der Eingangsparameter die Klassen zur Tarifierung.
		/// Die Daten werden in eine Objekt vom Typ BusinesslogikEntität (also einer Datenbank Klasse) als LINQ Abfrage gespeichert.
		/// Anschlieẞend wird das Objekt in einer vordefinierten Klasse zusaennengefasst. Objekte dieser
		/// Klassen koennen von der Businesslogik bearbeitet und von der Praesentationsschicht als Ausgabe angezeigt werden.
		/// </summary>
		/// <param name="datum">Zu übergebendes Datum, da zu speichernde Daten beliebig datiert sind. </param>
		/// <param name="wkz">Nummer des Wirtschaftsgebietes </param>
		/// <param name="plz">Von der Businesslogik almgemeinenm PLZ- und Ortabhaenigkeitsabgleich</param>
		/// <param name="ort">Eventuell verkuerzter Ort, bei extrem langen, aus Schoenheitsgruenden derart verkuerzter, Ortbezeichung</param>
		/// <returns></returns>
		public ITypOderRegionalKlassen BestimmeRegionalklassen(DateTime datum, int wkz, string plz, string ort)
		{
			// Ist der Ort eine Kurzform des in der Datei angegebenen Ortes?
			if (ort.Length < 30)
			{
				// When ort is shorter than 30 characters, the place name must match exactly. Of
				// all joined rows valid up to datum.Year, the one with the newest Ab_tarifjahr
				// wins, and null is returned when none match. A null ort throws here.
				return context.REGIONALKLASSE.Join(context.POSTLEITZAHL,
									Regionalklasse => Regionalklasse.Zbn,
									Postleitzahl => Postleitzahl.Zbn,
									(Regionalklasse, Postleitzahl) => new { Regionalklasse, Postleitzahl })
									.Where(h => h.Postleitzahl.Plz == plz
												&& h.Postleitzahl.Ortsname == ort
												&& h.Regionalklasse.Wkz == wkz
												&& h.Regionalklasse.Ab_tarifjahr <= datum.Year)
									.OrderByDescending(h => h.Regionalklasse.Ab_tarifjahr)
									.Select(h => new TypOderRegionalKlassen
									{
										KlasseKH = h.Regionalklasse.Regionalklasse_kh,   // zuzugeben ist die Klasse der Itartifierung
										KlasseKT = h.Regionalklasse.Regionalklasse_tk,   // zuzugeben ist die Klasse der teilkaskotarfierung
										KlasseKV = h.Regionalklasse.Regionalklasse_vk   // zuzugeben ist die Klasse der Kaskotarifierung
									})
									.FirstOrDefault();
			}
			// When ort has 30 or more characters, it is treated as a shortened name and matched as
			// a prefix. Several places sharing the same Plz and prefix could then match, and the
			// first row after sorting by year is taken.
			return context.REGIONALKLASSE.Join(context.POSTLEITZAHL,
											   Regionalklasse => Regionalklasse.Zbn,
											   Postleitzahl => Postleitzahl.Zbn,
											   (Regionalklasse, Postleitzahl) => new {Regionalklasse, Postleitzahl})
											   .Where(h => h.Postleitzahl.Plz == plz
															&& h.Postleitzahl.Ortsname.StartsWith(ort)
															&& h.Regionalklasse.Wkz == wkz
															&& h.Regionalklasse.Ab_tarifjahr <= datum.Year)
											   .OrderByDescending(h => h.Regionalklasse.Ab_tarifjahr)
											   .Select(h => new TypOderRegionalKlassen
											   {
												   KlasseKH = h.Regionalklasse.Regionalklasse_kh,   // zuzugeben ist die Klasse der Itartifierung
												   KlasseKT = h.Regionalklasse.Regionalklasse_tk,   // zuzugeben ist die Klasse der teilkaskotarfierung
												   KlasseKV = h.Regionalklasse.Regionalklasse_vk   // zuzugeben ist die Klasse der Kaskotarifierung
											   })
											   .FirstOrDefault();
		}
		/// <summary>
		/// Die Methode sucht nach den zur HSN TSN Kombination gehörenden Typklassen.
		/// </summary>
		/// <param name="datum"> Das Jahr des Datums begrenzt die zu berücksichtigenden Typklassen; das jüngste passende Jahr wird verwendet.</param>
		/// <param name="hsn">Von der Buisnesslogik geliefertes Code fuer Hersteller</param>
		/// <param name="tsn">Von der Businesslogik geliefertes Code fuer Typ</param>
		/// <returns></returns>
		public ITypOderRegionalKlassen BestimmeTypklassen(DateTime datum, string hsn, string tsn)
		{
			// Only type classes up to datum.Year are considered, and the newest year wins. Jahr is
			// copied into the result so callers can see which year was used. Null is returned when
			// no HSN/TSN row exists up to that year.
			return context.TYPKLASSE.Where(t => t.Hsn == hsn && t.Tsn == tsn && t.Jahr <= datum.Year)
									.Select(t => new TypOderRegionalKlassen
									{
										KlasseKH = t.Typklasse_kh,
										KlasseKT = t.Typklasse_tk,
										KlasseKV = t.Typklasse_vk,
										Jahr = t.Jahr
									})
									.OrderByDescending(t => t.Jahr)
									.FirstOrDefault();
		}
		/// <summary>
		/// Prüft, ob zur HSN TSN Kombination ein Fahrzeug vorhanden ist.
		/// </summary>
		/// <param name="hsn"></param>
		/// <param name="tsn"></param>
		/// <returns>Die Methode hat einen bool als rückgabewert. </returns>
		public bool IstFahrzeugVorhanden(string hsn, string tsn)
		{
			// This checks existence regardless of year, so it can return true even when
			// BestimmeTypklassen returns null for an earlier date.
			return context.TYPKLASSE.Where(t => t.Hsn == hsn && t.Tsn == tsn).Any();
		}
		/// <summary>
		/// Diese Methode prüft, ob der übergebene Herstellername vorhanden ist.
		/// </summary>
		/// <param name="herstellername"></param>
		/// <returns></returns>
		public bool IstHerstellernameGültig(string herstellername)
		{
			return context.HERSTELLER.Any(x => x.Bezeichnung == herstellername);
		}
		public IEnumerable<Hersteller> LadeMotorradHerstellerListe()
		{
			// The live DbSet is returned without a filter, so enumerating it queries all
			// manufacturers. This must happen before the context is disposed.
			return context.HERSTELLER;
		}
		/// <summary>
		/// Diese Methode prüft, ob der übergebene Verwaltungsbezirksschlüssel vorhanden ist.
		/// </summary>
		/// <param name="verwaltungsbezirk"></param>
		/// <returns></returns>
		public bool IstVerwaltungsbezirkGültig(string verwaltungsbezirk)
		{
			return context.VERWALTUNGSBEZIRK.Any(x => x.Verwaltungsbezirksschlüssel == verwaltungsbezirk);
		}

		/// <summary>
		///  Diese Methode wird von der Businesslogikschicht aufgerufen und sucht die zur Deckung passenden
		///  Schadenfreiheitsklassen, die bis zum übergebenen Datum gültig sind.
		///  Verwendet wird der Beitragssatz des jüngsten dieser Einträge.
		/// </summary>
		/// <param name="datum">Zu übergebendes Datum, da zu speichernde Daten beliebig datiert sind. </param>
		/// <param name="sfk"> Angabe über die Schadenfreiheitsklasse, die Auswirkung auf den Tarif haben kann.</param>
		/// <param name="sparte">Haftplicht/Vollkasko/Teilkasko</param>
		/// <param name="wkz">Nummer des Wirtschaftsgebietes</param>
		/// <returns></returns>
		public decimal? BestimmeBeitragssatz(DateTime datum, string sfk, int sparte, int wkz)
		{
			// The cut-off combines year and month as yyyymm, e.g. 15 March 2024 gives 2024 * 100 +
			// 3 = 202403. Ab_tarifjahr in SCHADENFREIHEITSKLASSE is compared against this value,
			// so it must use the same yyyymm form, unlike the plain year used for regional and
			// type classes.
			var jahr = datum.Year * 100 + datum.Month;

			var query = context.SCHADENFREIHEITSKLASSE.Where(x => x.Ab_tarifjahr <= jahr
																&& x.Klasse == sfk
																&& x.Deckung == sparte
																&& x.Wkz == wkz)
													  .OrderBy(x => x.Ab_tarifjahr); //nach Jahr aufsteigend sortieren
			// The whole matching history is loaded into memory before the last element is taken,
			// so the number of rows read grows with the number of tariff periods.
			var list = query.ToList();
			// Because the list is sorted ascending, the last element is the newest entry that is
			// still valid. When nothing matches, the result is null rather than zero, so callers
			// must handle a missing rate.
			return list.LastOrDefault()?.Beitragssatz; //Den Letzten Eintrag (das aktuellste Jahr) für Rückgabewert nutzen
		}
		/// <summary>
		/// Diese Methode sucht nach allen Fahrzeugdaten des übergebenen HSN TSN Paares.
		/// Sie gibt alle Ergebnisse in einer Liste zurück.
		/// </summary>
		/// <param name="hsn"></param>
		/// <param name="tsn"></param>
		/// <returns></returns>
		public List<IFahrzeugdaten> BestimmeAlleFahrzeugdaten(string hsn, string tsn)
		{
			// Every TYPKLASSE row for the pair becomes one entry, including one per year, so the
			// same vehicle can appear several times. The list is empty when there is no match.
			return context.TYPKLASSE.Where(x => x.Hsn == hsn && x.Tsn == tsn).Select(x => new TestdatenZugriff.FahrzeugdatenValue
				{
					Konzernnummer = x.KonzernnummerId,
					KonzernBezeichnung = x.Konzern.Bezeichnung,
					LeistungKW = x.Leistungsdaten_kW,
					LeistungPS = x.Leistungsdaten_PS,
					Hubraum = x.Leistungsdaten_Hubraum,
					Verkaufsbezeichnung = x.Verkaufsbezeichnung,
					Produktionsbeginn = x.Produktionsbeginn,
					Produktionsende = x.Produktionsende
				}).ToList<IFahrzeugdaten>();   
		}
		/// <summary>
		/// Diese Methode sucht nach einzelnen Fahrzeugdaten des übergebenen HSN TSN Paares.
		/// Sie gibt das erste Ergebnis der Abfrage zurück, oder null, wenn es keines gibt.
		/// </summary>
		/// <param name="hsn"></param>
		/// <param name="tsn"></param>
		/// <returns></returns>
		public IFahrzeugdaten BestimmeFahrzeugdaten(string hsn, string tsn)
		{
			// No ordering is applied, so which row comes first when there are several years is
			// left to the database.
			return context.TYPKLASSE.Where(x => x.Hsn == hsn && x.Tsn == tsn).Select(x => new TestdatenZugriff.FahrzeugdatenValue
			{
				Konzernnummer = x.KonzernnummerId,
				KonzernBezeichnung = x.Konzern.Bezeichnung,
				LeistungKW = x.Leistungsdaten_kW,
				LeistungPS = x.Leistungsdaten_PS,
				Hubraum = x.Leistungsdaten_Hubraum,
				Verkaufsbezeichnung = x.Verkaufsbezeichnung,
				Produktionsbeginn = x.Produktionsbeginn,
				Produktionsende = x.Produktionsende
			}).FirstOrDefault();
		}
		/// <summary>
		/// Methode sucht nach Eintrag in Tabelle REGIONALKLASSE
		/// </summary>
		/// <param name="tarifjahr"></param>
		/// <returns></returns>
		public bool SindRegionalklassenDesFolgejahresVorhanden(int? tarifjahr)
		{
			if (!tarifjahr.HasValue)
				return false;
			// Only an exact Ab_tarifjahr match counts. A null year always yields false without
			// querying.
			return context.REGIONALKLASSE.Any(x => x.Ab_tarifjahr == tarifjahr);
		}
		/// <summary>
		/// Methode sucht nach Eintrag in Tabelle Typklassen
		/// </summary>
		/// <param name="jahr"></param>
		/// <returns></returns>
		public bool SindTypklassenDesFolgejahresVorhanden(int? jahr)
		{
			if (!jahr.HasValue)
				return false;
			// Only an exact Jahr match counts. A null year always yields false without querying.
			return context.TYPKLASSE.Any(x => x.Jahr == jahr);
		}
	}
}
