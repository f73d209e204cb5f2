using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.KrankenBestandsaktion.IO.Xlsx.Native;
using SYRIVO.Net.Global.IO.Csv;
using SYRIVO.Net.Global.IO.Csv.Objecter.Attributes;
using SYRIVO.Net.Global.IO.Csv.Objecter.Bestücker;
using SYRIVO.Net.Global.IO.Csv.Objecter.Converter;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.IO.Xlsx.Objecter {
	/// <summary>
	/// Dieser Bestücker kann ein oder mehrere Objekte aus einer XLSX-Datei erzeugen, indem es auf der ersten Zeile Überschriften und für jede Überschrift in der Zeile darunter einen Wert erwartet.
	/// Die Reihenfolge der Spalten ist nicht relevant; wohl aber die Namen der Spalten.
	/// </summary>
	/// <typeparam name="ZuErzeugenderTyp">die Klasse der zu erzeugenden Instanzen</typeparam>
	public class ObjektVonXlsxBestücker<ZuErzeugenderTyp> : IObjektVonCsvBestücker<ZuErzeugenderTyp>
		where ZuErzeugenderTyp : class, new() {
		private string _tabellenblatt;

		private int _positionDerKopfzeile = 1;

		/// <summary>
		/// Gibt an, ob die Datei eine Kopfzeile besitzt und ob dadurch die Spalten identifiziert werden können. Ist dem nicht so, muss auch die <see cref="CsvSpalteAttribute"/> nicht gesetzt sein.
		/// Dieses Property ist immer <c>true</c>
		/// </summary>
		public bool HatEineKopfzeile { get; protected set; }

		/// <summary>
		/// Position der Kopfzeile. Numerierung startet bei 1 für die erste Zeile.
		/// Ist dieser Wert nicht gesetzt, so wird davon ausgegangen, dass die erste Zeile die Kopfzeile ist und die Auswertung die darauffolgenden Zeilen verwendet.
		/// </summary>
		public int PositionDerKopfzeile {
			get { return _positionDerKopfzeile; }
			set {
				if (value <= 0) {
					throw new ArgumentException("value");
				}
				_positionDerKopfzeile = value;
			}
		}

		/// <summary>
		/// Gibt an, ob für Eigenschaften, die mit <see cref="CsvSpalteAttribute.Optional"/>=<c>true</c> ausgestattet sind, auch versucht werden soll, die Daten einzulesen oder nicht.
		/// Der Wert <c>false</c> unterdrückt generell die Bestückung optionaler Spalten.
		/// </summary>
		public bool? OptionaleSpaltenLesen { get; set; }

		/// <summary>
		/// Name des zulesenden Tabellenblatts.
		/// </summary>
		public string Tabellenblatt {
			get { return _tabellenblatt; }
			set {
				if (value == null) {
					throw new ArgumentNullException("value");
				}
				if (string.IsNullOrWhiteSpace(value)) {
					throw new ArgumentException("value");
				}
				_tabellenblatt = value;
			}
		}

		public ObjektVonXlsxBestücker(string tabellenblatt, int positionDerKopfzeile = 1) {
			Tabellenblatt = tabellenblatt;
			PositionDerKopfzeile = positionDerKopfzeile;
			HatEineKopfzeile = true;
		}

		#region Öffentliche Schnittstelle

		/// <summary>
		/// Erzeugt aus einer XLSX-Datei, die beschrieben in den Bytes in <paramref name="ba"/> steht, die gewünschte Instanz bzw. Instanzen und bestückt diese durch
		/// die enthaltenen Daten im xlsx-Format.
		/// </summary>
		/// <param name="ba">Csv-Daten</param>
		/// <returns>Liste der bestückten Instanzen.</returns>
		public IList<ZuErzeugenderTyp> BestückeObjektVonCsv(byte[] ba) {
			if (ba == null) {
				throw new ArgumentNullException("ba");
			}

			if (!OptionaleSpaltenLesen.HasValue) {
				var attr = typeof(ZuErzeugenderTyp).GetCustomAttributes(typeof(CsvOptionaleSpaltenLesenAttribute), false);
				OptionaleSpaltenLesen = attr.Length == 0 ? false : ((CsvOptionaleSpaltenLesenAttribute)attr[0]).OptionaleSpaltenLesen;
			}
			// CSV-Daten einlesen.
			var zeilen = new XlsxLeser(Tabellenblatt).CsvLesen(ba);
			return BestückeObjekt(zeilen);
		}
		#endregion

		#region Hilfsmethoden

		/// <summary>
		/// Eigentliche Routine zur Erzeugung und Bestückung der verschiedenen Objekte. Erzeugt zunächst für jede Eigenschaft an den Bestücker übergebenen Objektes
		/// die dazugehörigen MetaDaten, die dann für den eigentlichen Bestückungsprozess herangezogen werden.
		/// </summary>
		/// <param name="zeilen">Zeilen mit csv-Daten</param>
		/// <returns>Liste der bestückten Objekte.</returns>
		private IList<ZuErzeugenderTyp> BestückeObjekt(IZeilen zeilen) {
			if (zeilen == null) {
				throw new ArgumentNullException("zeilen");
			}

			// Kopfzeile an der angegebenen Position.
			var kopfzeile = (Zeile)zeilen.Skip(PositionDerKopfzeile - 1).First();


			// Queryable für MetaDaten, die alle benötigten Informationen zur Spaltenbestückung enthalten.
			var spaltenMetaDaten = ErzeugeSpaltenMetaDaten(kopfzeile);

			var result = new List<ZuErzeugenderTyp>();

			// Rest als Datensätze
			foreach (var zeile in zeilen.Skip(PositionDerKopfzeile)) {
				result.Add(BestückeInstanzDurchDaten(zeile, spaltenMetaDaten));
			}
			return result;
		}

		/// <summary>
		/// Erzeugt auf Basis des Objekttyps die benötigten Metadaten zur Spaltenbestückung aus allen anwendbaren Eigenschaften.
		/// </summary>
		/// <param name="kopfzeile">Kopfzeile, die die Namen für die Ermittlung der Platzierung enthält.</param>
		/// <returns>Queryable der MetaDaten-Instanzen mit allen benötigten Informationen.</returns>
		private IEnumerable<CsvSpalteMetaDaten> ErzeugeSpaltenMetaDaten(IZeile kopfzeile) {
			if (kopfzeile == null) {
				throw new ArgumentNullException("kopfzeile");
			}
			var csvObjWert = typeof(ZuErzeugenderTyp);
			var eigenschaften = csvObjWert.GetProperties();

			var result = new List<CsvSpalteMetaDaten>(eigenschaften.Length);

			var spaltenNamenStattfinden = new HashSet<string>();

			// Alle Eigenschaften durchlaufen
			foreach (var prop in eigenschaften) {
				// Gibt es ein CsvSpalte-Attribut in der Property?
				var att = prop.GetCustomAttributes(typeof(CsvSpalteAttribute), true);
				// Every public property must carry CsvSpalteAttribute, even ones that are meant to
				// be skipped.
				if (att.Length == 0) {
					throw new CsvException(string.Format("Das CsvSpalte-Attribute ist nicht optional, wurde aber bei der Eigenschaft {0} nicht gefunden", prop.Name));
				}
				var csvSpalteAttribute = (CsvSpalteAttribute)att[0];
				var optional = csvSpalteAttribute.Optional;

				// Soll das Feld ignoriert werden?
				if (optional && !OptionaleSpaltenLesen.HasValue) {
					continue;
				}
				if (optional && OptionaleSpaltenLesen.HasValue && !OptionaleSpaltenLesen.Value) {
					continue;
				}
				// Spaltennamen bestimmen.
				var spaltenName = csvSpalteAttribute.IndividuelleSpaltenÜberschrift ?? prop.Name;
				//Wurde der Spaltenname in den eigenen Properties schon gefunden?
				if (!spaltenNamenStattfinden.Add(spaltenName)) {
					throw new CsvException(string.Format("Der Spaltenname {0} der Eigenschaft {1} ist bereits vorhanden.", spaltenName,
						prop.Name));
				}
				// Spaltennummer ermitteln.
				var spaltenNummerInKopfzeile = ErmittleSpaltenPosition(kopfzeile, spaltenName);
				if (spaltenNummerInKopfzeile == -1) {
					// A missing optional column is dropped silently; a missing mandatory one
					// aborts the whole read.
					if (optional) {
						continue;
					}
					throw new XlsxFileException(string.Format("{0} ist nicht optional, wurde aber in der Kopfzeile der Excel-Datei nicht gefunden. Bitte überprüfen Sie das Format und den Inhalt der Datei.",
						spaltenName));
				}

				// Instanz der Metadaten erzeugen
				var metaData = new CsvSpalteMetaDaten {
					SpaltenName = spaltenName,
					SpaltenPosition = spaltenNummerInKopfzeile,
					EigenschaftenInfo = prop
				};

				IKonvertierer konvertierer = null;
				var csvTyp = csvSpalteAttribute.KonvertiererTyp;
				// Wenn mit Attribut ein Konvertierer-Typ übergeben worden ist
				if (csvTyp != null) {
					var konvertiererType = typeof(IKonvertierer<>).MakeGenericType(prop.PropertyType);
					// The converter must implement IKonvertierer for exactly the property's type,
					// e.g. IKonvertierer<DateTime> for a DateTime property.
					if (!konvertiererType.IsAssignableFrom(csvTyp)) {
						throw new ApplicationException(string.Format("Attributisierter Konverter für die Bestückung von {0} muss {1} implementieren.",
							prop.Name, konvertiererType.ToString()));
					}
					// If the attributed type does not implement the non-generic IKonvertierer,
					// this yields null and the factory converter is used instead.
					konvertierer = Activator.CreateInstance(csvTyp) as IKonvertierer;
				}
				// Wenn die Konvertiererinstanz weiterhin <c>null</c> ist, ist kein valider Typ übergeben worden.
				if (konvertierer == null) {
					konvertierer = typeof(KonvertiererFactory)
						.GetMethod("CreateKonverter")
						// skipcq: CS-W1059 Wird erstellt, wenn nötige Bedingung laut 1. Schleife vorhanden ist.
						.MakeGenericMethod(prop.PropertyType)
						.Invoke(null, null) as IKonvertierer;
				}

				// Konvertierer merken.
				metaData.Konvertierer = konvertierer;
				// Instanz zum MetaDatenliste hinzufügen
				result.Add(metaData);
			}
			return result;
		}

		private static int ErmittleSpaltenPosition(IZeile kopfzeile, string name) {
			// Spaltenposition ermitteln. Wenn die angegebene Spalte nicht gefunden wird, auf sie verzichten.
			var spaltenNummerInKopfzeile = -1;
			for (var i = 0; i < kopfzeile.Spalten.Count; i++) {
				// Header matching trims spaces and ignores case under the current culture; the
				// first match wins. A null header cell throws here.
				if (string.Equals(name, kopfzeile.Spalten[i].Wert.Trim(), StringComparison.CurrentCultureIgnoreCase)) {
					spaltenNummerInKopfzeile = i;
					break;
				}
			}
			return spaltenNummerInKopfzeile;
		}

		/// <summary>
		/// Nimmt eine Instanz des CSV-Objekt-Wertes her, ein Array mit den MetaDaten für den Wert und bestückt die Instanz nun mit den in der csv-Datei enthaltenen Daten.
		/// </summary>
		/// <param name="zeile">Zeile mit Daten.</param>
		/// <param name="spaltenMetaDaten">MetaDaten zur Beschreibung des Objektes als IQuerayble.</param>
		/// <returns></returns>
		private static ZuErzeugenderTyp BestückeInstanzDurchDaten(IZeile zeile, IEnumerable<CsvSpalteMetaDaten> spaltenMetaDaten) {
			if (zeile == null) {
				throw new ArgumentNullException("zeile");
			}
			if (spaltenMetaDaten == null) {
				throw new ArgumentNullException("spaltenMetaDaten");
			}
			// Objekt erzeugen
			var obj = (ZuErzeugenderTyp)Activator.CreateInstance(typeof(ZuErzeugenderTyp));

			foreach (var c in spaltenMetaDaten) {
				if (c.EigenschaftenInfo.CanWrite) {
					try {
						// Inhalt der Spalte holen
						if (zeile.Spalten.Count <= c.SpaltenPosition) { //Können bei optionalen Feldern der Fall sein z.B. Rein einbuchungs Datei
							continue;
						}
						var wert = zeile.Spalten[c.SpaltenPosition].Wert;
						var konvertierer = c.Konvertierer;
						// TextZuFeld is resolved by reflection on the runtime type, so it must be
						// a public method with a single string parameter.
						var befülltesFeld = konvertierer.GetType().GetMethod("TextZuFeld").Invoke(konvertierer, new object[] { wert });
						c.EigenschaftenInfo.SetValue(obj, befülltesFeld, null);
					}
					catch (Exception e) {
						// The cause is kept as the inner exception; the message does not name the
						// column.
						throw new ApplicationException("Schwerwiegender Fehler in der Bestückung.", e);
					}
				}
			}
			return obj;
		}
		#endregion
	}
}
