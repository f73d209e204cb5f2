/*
 * Builds objects from CSV bytes by reflection, the reverse of the writing mapper.
 * BestückeObjektVonCsv settles the separator and the optional-column flag, taking each from the
 * type's attributes when unset. It then parses the bytes with CsvLeser and passes the rows to
 * bestückeObjekt. That method treats the first row as the header and matches each attributed
 * property to the header cell of the same name, ignoring case. It then creates one instance per
 * remaining row, converting each cell through the column's converter. Column positions come from
 * the file's header, not from the attribute, so the file's column order does not matter.
 */
namespace SYRIVO.Net.Global.IO.Csv.Objecter.Bestücker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using global::SYRIVO.Net.Global.IO.Csv.Objecter.Attributes;
    using global::SYRIVO.Net.Global.IO.Csv.Objecter.Converter;

    public class ObjektVonCsvBestücker<ZuErzeugenderTyp> : IObjektVonCsvBestücker<ZuErzeugenderTyp> where ZuErzeugenderTyp : class, new()
    {
        /// <summary>
        /// Trennzeichen des einzulesenden Formates.
        /// </summary>
        public char? Trennzeichen { get; set; }

        /// <summary>
        /// Format besitzt eine Kopfzeile (Vorbedingung für einige Funktionen)
        /// </summary>
        public bool HatEineKopfzeile { get; protected set; }

        /// <summary>
        /// Lese optionale Spalten in die Objekte (default: false, da nicht unbedingt in allen Dateiformaten vorhanden)
        /// </summary>
        public bool? OptionaleSpaltenLesen { get; set; }

        public ObjektVonCsvBestücker()
        {
            HatEineKopfzeile = true;
        }

        public IList<ZuErzeugenderTyp> BestückeObjektVonCsv(byte[] ba)
        {
            if (ba == null) throw new ArgumentNullException("ba");

            // Once resolved from the attribute, the separator is stored, so later calls on this
            // instance skip the lookup.
            if (!Trennzeichen.HasValue)
            {
                // Only the first attribute declared on the type itself is considered; the false
                // argument excludes base classes.
                var customAttributes = typeof(ZuErzeugenderTyp).GetCustomAttributes(typeof(CsvStandardTrennzeichenAttribute), false);
                if (customAttributes.Length > 0)
                {
                    Trennzeichen = ((CsvStandardTrennzeichenAttribute)customAttributes[0]).Trennzeichen;
                }
                else
                {
                    // Without a separator, the call fails before the bytes are parsed.
                    throw new CsvException("Csv-Trennzeichen nicht gesetzt.");
                }
            }

            // Unlike the writer, this property starts as null, so the class attribute is consulted
            // on the first call and the result is kept.
            if (!OptionaleSpaltenLesen.HasValue)
            {
                var customAttributes = typeof(ZuErzeugenderTyp).GetCustomAttributes(typeof(CsvOptionaleSpaltenLesenAttribute), false);
                if (customAttributes.Length > 0)
                {
                    OptionaleSpaltenLesen = ((CsvOptionaleSpaltenLesenAttribute)customAttributes[0]).OptionaleSpaltenLesen;
                }
                else
                {
                    // A type without the attribute ignores optional columns.
                    OptionaleSpaltenLesen = false;
                }
            }

            // Den konkreten Leser erzeugen
            ICsvLeser leser = new CsvLeser(Trennzeichen.Value);
            // The parsed rows still include the header row, which bestückeObjekt separates out.
            IZeilen zeilen = leser.CsvLesen(ba);

            return bestückeObjekt(zeilen);
        }

        /// <summary>
        /// Bestücken der Objektliste
        /// </summary>
        /// <returns>Liste mit Objekten, die die Csv-Spalten als Eigenschaften referieren</returns>
        private IList<ZuErzeugenderTyp> bestückeObjekt(IZeilen zeilen)
        {
            if (zeilen == null) throw new ArgumentNullException("zeilen");

            // The first row is always taken as the header. First throws on an empty row set, and
            // the cast requires the reader to return Zeile instances.
            Zeile kopfzeile = (Zeile)zeilen.First();

            // Bestimme Metadaten der Spalten
            var spaltenMetaDaten = erzeugeSpaltenMetaDaten(kopfzeile);

            // Lese die tatsächlichen Datenzeilen
            var datenZeilen = zeilen.Skip(1); // Kopfzeile überspringen

            // Rows after the header are converted in file order; a file with only a header yields
            // an empty list.
            IList<ZuErzeugenderTyp> liste = new List<ZuErzeugenderTyp>();
            foreach (var zeile in datenZeilen)
            {
                // Each data row is mapped with the same metadata, so every row is read at the
                // header's positions.
                liste.Add(bestückeInstanzDurchCsvDaten(zeile, spaltenMetaDaten));
            }

            return liste;
        }

        /// <summary>
        /// Metadaten der Spalten erzeugen
        /// </summary>
        /// <param name="kopfzeile">Die zugehörige Kopfzeile der Csv-Datei</param>
        /// <returns>Generisches Aufzählbares mit Metadaten der Csv-Spalten</returns>
        private IEnumerable<CsvSpalteMetaDaten> erzeugeSpaltenMetaDaten(IZeile kopfzeile)
        {
            if (kopfzeile == null) throw new ArgumentNullException("kopfzeile");

            // Every public property of the type is examined; any one without CsvSpalte fails the
            // whole read.
            PropertyInfo[] properties = typeof(ZuErzeugenderTyp).GetProperties();

            IList<CsvSpalteMetaDaten> metaDaten = new List<CsvSpalteMetaDaten>(properties.Length);
            HashSet<string> spaltenÜberschriften = new HashSet<string>();

            foreach (PropertyInfo propinfo in properties)
            {
                var customAttributes = propinfo.GetCustomAttributes(typeof(CsvSpalteAttribute), true);
                if (customAttributes.Length == 0)
                {
                    throw new CsvException(string.Format("Das CsvSpalte-Attribute ist nicht optional, wurde aber bei der Eigenschaft {0} nicht gefunden", propinfo.Name));
                }

                bool optional = ((CsvSpalteAttribute)customAttributes[0]).Optional;

                // Optional columns are dropped before the header lookup when reading them is off,
                // so the file need not contain them.
                if (optional == true)
                {
                    if (OptionaleSpaltenLesen == null || OptionaleSpaltenLesen == false)
                    {
                        continue;
                    }
                }

                // Spaltenüberschrift bestimmen
                string spaltenÜberschrift = ((CsvSpalteAttribute)customAttributes[0]).IndividuelleSpaltenÜberschrift ?? propinfo.Name;

                // Versuch aufgrund duplizierter Namen
                if (!spaltenÜberschriften.Add(spaltenÜberschrift))
                {
                    // Two properties resolving to the same header name, compared case-sensitively,
                    // abort the read.
                    throw new CsvException(string.Format("Der Spaltenname {0} der Eigenschaft {1} ist bereits vorhanden.", spaltenÜberschrift, propinfo.Name));
                }

                // Bestimme die Position in der Kopfzeile
                int spaltenPosition = ermittleSpaltenPosition(kopfzeile, spaltenÜberschrift);
                // A required column missing from the header aborts the read. A missing optional
                // column is only reached with optional reading on; it gets no metadata, so the
                // property keeps the value the new instance starts with.
                if (spaltenPosition == -1)
                {
                    if (optional == false)
                    {
                        throw new CsvFileException(string.Format("{0} ist nicht optional, wurde aber in der Kopfzeile der CSV-Datei nicht gefunden. " +
                                                                 "Bitte überprüfen Sie das Format und den Inhalt der Datei.", spaltenÜberschrift));
                    }
                    else
                    {
                        // Überspringe optionale Spalte
                    }
                }
                else
                {
                    CsvSpalteMetaDaten metaDate = new CsvSpalteMetaDaten();
                    metaDate.SpaltenName = spaltenÜberschrift;
                    // This is the index in the file's header. With header "B;A" and separator ';',
                    // property A gets position 1.
                    metaDate.SpaltenPosition = spaltenPosition;
                    metaDate.EigenschaftenInfo = propinfo;

                    // Konvertierer-Typisierung

                    IKonvertierer konvertierer = null;
                    var typFürAttributKonvertiererÜberschreibung = ((CsvSpalteAttribute)customAttributes[0]).KonvertiererTyp;
                    if (typFürAttributKonvertiererÜberschreibung != null)
                    {
                        // The override must implement IKonvertierer closed over exactly the
                        // property type, so a mismatch is caught once here, not on each row.
                        var generischerÜberschreibungsKonvertiererTyp = typeof(IKonvertierer<>).MakeGenericType(new Type[] { propinfo.PropertyType });
                        if (!generischerÜberschreibungsKonvertiererTyp.IsAssignableFrom(typFürAttributKonvertiererÜberschreibung))
                        {
                            throw new ApplicationException(string.Format("Attributisierter Konverter für die Bestückung von {0} muss {1} implementieren.",
                                                                         propinfo.Name,
                                                                         generischerÜberschreibungsKonvertiererTyp));
                        }
                        // If the created instance is not an IKonvertierer, the as cast yields null
                        // and the factory default below is used.
                        konvertierer = Activator.CreateInstance(typFürAttributKonvertiererÜberschreibung) as IKonvertierer;
                    }
                    if (konvertierer == null)
                    {
                        // Default-Konvertierer
                        konvertierer = typeof(KonvertiererFactory).GetMethod("CreateKonverter")
                                                                  .MakeGenericMethod(new Type[] { propinfo.PropertyType }).Invoke(null, null) as IKonvertierer;
                    }
                    metaDate.Konvertierer = konvertierer;

                    // Hinzufügen
                    metaDaten.Add(metaDate);
                }
            }

            // Metadata follows property order; each entry carries its own header index, so no
            // sorting is needed for reading.
            return metaDaten;
        }

        /// <summary>
        /// Bestimmt die Spaltenposition in der Kopfzeile anhand der Spaltenüberschrift. Der Vergleich ist Case-Insensitive
        /// </summary>
        /// <param name="kopfzeile">Die Kopfzeile</param>
        /// <param name="name">Name der Spaltenüberschrift</param>
        /// <returns>-1 wenn nicht gefunden</returns>
        private static int ermittleSpaltenPosition(IZeile kopfzeile, string name)
        {
            // This stays -1 when no header cell matches.
            int position = -1;
            for (int i = 0; i < kopfzeile.Spalten.Count; i++)
            {
                // The match uses the current culture and ignores case, so "name" matches "Name".
                // If two header cells match, the first one wins because of the break.
                if (string.Equals(name, kopfzeile.Spalten[i].Wert, StringComparison.CurrentCultureIgnoreCase))
                {
                    position = i;
                    break;
                }
            }
            return position;
        }

        #region Yield-Funktionen

        /// <summary>
        /// Bestückt eine Instanz vom angegebenen Typ durch die Csv-Daten und ihre Spaltenmetadaten
        /// </summary>
        /// <param name="zeile">Eine Zeile als Datensatz</param>
        /// <param name="spaltenMetaDaten">Metadaten der Spalten, basierend auf der Kopfzeile</param>
        /// <returns>Die bestückte Instanz</returns>
        static private ZuErzeugenderTyp bestückeInstanzDurchCsvDaten(IZeile zeile, IEnumerable<CsvSpalteMetaDaten> spaltenMetaDaten)
        {
            if (zeile == null) throw new ArgumentNullException("zeile");
            if (spaltenMetaDaten == null) throw new ArgumentNullException("spaltenMetaDaten");

            // Erzeuge ohne Kenntnis
            ZuErzeugenderTyp objekt = (ZuErzeugenderTyp)Activator.CreateInstance(typeof(ZuErzeugenderTyp));

            foreach (var spaltenMetaDatum in spaltenMetaDaten)
            {
                // Read-only properties are left untouched even though their column was found in
                // the header.
                if (spaltenMetaDatum.EigenschaftenInfo.CanWrite)
                {
                    try
                    {
                        // The row length is not checked against the header; any exception from the
                        // indexer is wrapped below.
                        string wert = zeile.Spalten[spaltenMetaDatum.SpaltenPosition].Wert;

                        // Hinweis: Die Konvertierung von speziellen Datentypen, die bereits ein fest zugeordnetes Parse haben, kann per Attribut
                        //          überschrieben werden. Für bestimmte Werte kann auch das Konvertierungsverhalten überschrieben werden.
                        IKonvertierer konvertierer = spaltenMetaDatum.Konvertierer;

                        // TextZuFeld is looked up by name and invoked with the cell text; its
                        // result must fit the property type for SetValue to succeed.
                        object feldWert = konvertierer.GetType().GetMethod("TextZuFeld").Invoke(konvertierer, new object[] { wert });

                        spaltenMetaDatum.EigenschaftenInfo.SetValue(objekt, feldWert, null);
                    }
                    catch (Exception ex)
                    {
                        // Any failure in one cell aborts the whole read. The caught exception is
                        // kept as the inner one; converter errors arrive as a
                        // TargetInvocationException from Invoke.
                        throw new ApplicationException("Schwerwiegender Fehler in der Bestückung.", ex);
                    }
                }
            }

            return objekt;
        }

        #endregion
    }
}
