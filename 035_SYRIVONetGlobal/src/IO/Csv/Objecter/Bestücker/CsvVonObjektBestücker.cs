/*
 * Turns a list of objects into CSV bytes by reflection. BestückeCsvVonObjekt first settles the
 * separator and the optional-column flag, taking each from the type's attributes when unset. It
 * then has bestückeZeilen build the row structure and hands that to CsvSchreiber. bestückeZeilen
 * gets the column metadata once from erzeugeSpaltenMetaDaten and sorts it by position. It writes
 * an optional header row, then one row per object with each property value converted to text.
 * Values resolved from attributes stay in the properties, so later calls on the same instance
 * reuse them.
 */
namespace SYRIVO.Net.Global.IO.Csv.Objecter.Bestücker
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using global::SYRIVO.Net.Global.IO.Csv.Objecter.Attributes;
    using global::SYRIVO.Net.Global.IO.Csv.Objecter.Converter;

    public class CsvVonObjektBestücker<ZuVerarbeitenderTyp> : ICsvVonObjektBestücker<ZuVerarbeitenderTyp> where ZuVerarbeitenderTyp : class, new()
    {
        /// <summary>
        /// Null means the separator comes from the type's CsvStandardTrennzeichen attribute on the
        /// first conversion; without it, conversion throws.
        /// </summary>
        public char? Trennzeichen { get; set; }

        public bool? OptionaleSpaltenSchreiben { get; set; }

        /// <summary>
        /// When false, the output has no header row and starts directly with the first object's
        /// values.
        /// </summary>
        public bool KopfzeileSchreiben { get; set; }

        public CsvVonObjektBestücker()
        {
            // Because this starts at false rather than null, the attribute lookup for optional
            // columns runs only if a caller resets the property to null.
            OptionaleSpaltenSchreiben = false;
            KopfzeileSchreiben = true;
        }

        public byte[] BestückeCsvVonObjekt(IList<ZuVerarbeitenderTyp> objektListe)
        {
            if (objektListe == null) throw new ArgumentNullException("objektListe");

            if (!Trennzeichen.HasValue)
            {
                // Passing false means only attributes declared on the type itself count, not ones
                // from base classes; only the first match is used.
                var customAttributes = typeof(ZuVerarbeitenderTyp).GetCustomAttributes(typeof(CsvStandardTrennzeichenAttribute), false);
                if (customAttributes.Length > 0)
                {
                    Trennzeichen = ((CsvStandardTrennzeichenAttribute)customAttributes[0]).Trennzeichen;
                }
                else
                {
                    // With neither an explicit separator nor the attribute, the call fails before
                    // any row is built.
                    throw new CsvException("Csv-Trennzeichen nicht gesetzt.");
                }
            }

            if (!OptionaleSpaltenSchreiben.HasValue)
            {
                var customAttributes = typeof(ZuVerarbeitenderTyp).GetCustomAttributes(typeof(CsvOptionaleSpaltenSchreibenAttribute), false);
                if (customAttributes.Length > 0)
                {
                    OptionaleSpaltenSchreiben = ((CsvOptionaleSpaltenSchreibenAttribute)customAttributes[0]).OptionaleSpaltenSchreiben;
                }
                else
                {
                    // A type without the attribute gets no optional columns written.
                    OptionaleSpaltenSchreiben = false;
                }
            }

            // Die Ausgabedatenstruktur
            IZeilen zeilen = bestückeZeilen(objektListe);

            // Den konkreten Schreiber erzeugen
            ICsvSchreiber schreiber = new CsvSchreiber(Trennzeichen.Value);

            return schreiber.CsvSchreiben(zeilen);
        }

        /// <summary>
        /// Bestücken der Csv-Struktur
        /// </summary>
        /// <returns>Csv-Objektstruktur</returns>
        private IZeilen bestückeZeilen(IList<ZuVerarbeitenderTyp> objektListe)
        {
            if (objektListe == null) throw new ArgumentNullException("objektListe");

            // Bestimme Metadaten der Spalten. Per Konvention sind die Datenstrukturen bereits aufsteigend nach Position sortiert.
            SortedSet<CsvSpalteMetaDaten> spaltenMetaDaten = new SortedSet<CsvSpalteMetaDaten>(erzeugeSpaltenMetaDaten(),
                                                                                               CsvSpalteMetaDaten.SortiereSpaltenMetaDatenAufsteigend());

            // The SortedSet uses the position comparer, so columns come out in position order.
            // Positions 3, 1, 2 give columns 1, 2, 3. A position comparing equal to an existing
            // one would be dropped by the set, which is why erzeugeSpaltenMetaDaten rejects
            // duplicate positions.
            var zeilen = new Zeilen();
            // The header cells take SpaltenName from the same sorted set as the data cells, so
            // each header lines up with its values.
            if (KopfzeileSchreiben)
            {
                var kopfzeile = new Zeile();
                var spalten = new Spalten();
                foreach (var metaSpalte in spaltenMetaDaten)
                {
                    Spalte spalte = new Spalte(metaSpalte.SpaltenName);
                    spalten.Add(spalte);
                }
                kopfzeile.Spalten = spalten;
                zeilen.Add(kopfzeile);
            }

            foreach (var item in objektListe)
            {
                var zeile = new Zeile();
                var spalten = new Spalten();
                // Each object row gets exactly one cell per metadata entry, in the same order as
                // the header.
                foreach (var metaSpalte in spaltenMetaDaten)
                {
                    // Write-only properties keep this empty string, so their column is still
                    // present and the cells stay aligned.
                    string spaltenInhalt = string.Empty;

                    if (metaSpalte.EigenschaftenInfo.CanRead)
                    {
                        // Erzeugen der zugehörigen Spalte
                        try
                        {
                            IKonvertierer konvertierer = metaSpalte.Konvertierer;

                            var feldWert = metaSpalte.EigenschaftenInfo.GetValue(item, null);
                            // FeldZuText is looked up by name on the converter's runtime type and
                            // invoked with the property value; a result that is not a string
                            // becomes null through the as cast.
                            spaltenInhalt = konvertierer.GetType().GetMethod("FeldZuText").Invoke(konvertierer, new[] { feldWert }) as string;
                        }
                        catch (Exception ex)
                        {
                            // Any failure while reading the property or converting it aborts the
                            // whole output. The caught exception is kept as the inner one;
                            // converter errors arrive as a TargetInvocationException from Invoke.
                            throw new ApplicationException("Schwerwiegender Fehler in der Bestückung.", ex);
                        }
                    }
                    // else Ausgabe des leeren Strings

                    Spalte spalte = new Spalte(spaltenInhalt);
                    spalten.Add(spalte);
                }
                zeile.Spalten = spalten;
                zeilen.Add(zeile);
            }

            return zeilen;
        }

        /// <summary>
        /// Metadaten der Spalten erzeugen
        /// </summary>
        /// <returns>Generisches Aufzählbares mit Metadaten der Csv-Spalten</returns>
        private IEnumerable<CsvSpalteMetaDaten> erzeugeSpaltenMetaDaten()
        {
            // Every public property of the type is examined; any one without CsvSpalte fails the
            // whole conversion.
            PropertyInfo[] properties = typeof(ZuVerarbeitenderTyp).GetProperties();

            IList<CsvSpalteMetaDaten> metaDaten = new List<CsvSpalteMetaDaten>();
            // These sets reject duplicate positions and headers, since the position-sorted set
            // would otherwise drop columns silently.
            HashSet<int> eigenschaftsPositionen = new HashSet<int>();
            HashSet<string> spaltenÜberschriften = new HashSet<string>();

            foreach (PropertyInfo propinfo in properties)
            {
                var customAttributes = propinfo.GetCustomAttributes(typeof(CsvSpalteAttribute), false);
                if (customAttributes.Length == 0)
                {
                    throw new CsvException(string.Format("Das CsvSpalte-Attribute ist nicht optional, wurde aber bei der Eigenschaft {0} nicht gefunden", propinfo.Name));
                }
                // Optional columns are skipped unless writing them is switched on. The skip
                // happens before the duplicate checks, so a skipped column may share a position or
                // name with another.
                if (((CsvSpalteAttribute)customAttributes[0]).Optional == true && (OptionaleSpaltenSchreiben == false || OptionaleSpaltenSchreiben == null))
                {
                    // Überspringe optionale Spalte
                    continue;
                }

                CsvSpalteMetaDaten metaDate = new CsvSpalteMetaDaten();

                // Versuche Spaltenposition als neues Element hinzuzufügen, um Doppelte zu erkennen
                var spaltenPosition = ((CsvSpalteAttribute)customAttributes[0]).RelativeSpaltenPosition;
                // HashSet.Add returns false when the position is already taken by an earlier
                // property.
                if (!eigenschaftsPositionen.Add(spaltenPosition))
                {
                    throw new CsvException(string.Format("Die Spaltenposition {0} der Eigenschaft {1} ist bereits vorhanden.", spaltenPosition, propinfo.Name));
                }
                metaDate.SpaltenPosition = spaltenPosition;

                // Die Spaltenüberschrift entweder neu setzen oder als individuelle Überschrift verwenden
                var spaltenÜberschrift = ((CsvSpalteAttribute)customAttributes[0]).IndividuelleSpaltenÜberschrift ?? propinfo.Name;
                // The header defaults to the property name. The check is case-sensitive, so "Name"
                // and "name" both pass here.
                if (!spaltenÜberschriften.Add(spaltenÜberschrift))
                {
                    throw new CsvException(string.Format("Der Spaltenname {0} der Eigenschaft {1} ist bereits vorhanden.", spaltenÜberschrift, propinfo.Name));
                }
                metaDate.SpaltenName = spaltenÜberschrift;

                metaDate.EigenschaftenInfo = propinfo;

                // Default-Konvertierer

                IKonvertierer konvertierer = null;
                var typFürAttributKonvertiererÜberschreibung = ((CsvSpalteAttribute)customAttributes[0]).KonvertiererTyp;
                if (typFürAttributKonvertiererÜberschreibung != null)
                {
                    // The override must implement IKonvertierer closed over exactly the property
                    // type. For an int property, a converter for another type throws here, once,
                    // instead of failing on each row.
                    var generischerÜberschreibungsKonvertiererTyp = typeof(IKonvertierer<>).MakeGenericType(new Type[] { propinfo.PropertyType });
                    if (!generischerÜberschreibungsKonvertiererTyp.IsAssignableFrom(typFürAttributKonvertiererÜberschreibung))
                    {
                        throw new ApplicationException(string.Format("Attributisierter Konverter für die Bestückung von {0} muss {1} implementieren.",
                                                                     propinfo.Name,
                                                                     generischerÜberschreibungsKonvertiererTyp));
                    }
                    // Created through its parameterless constructor. If the instance is not an
                    // IKonvertierer, the as cast yields null and the factory default below takes
                    // over.
                    konvertierer = Activator.CreateInstance(typFürAttributKonvertiererÜberschreibung) as IKonvertierer;
                }
                if (konvertierer == null)
                {
                    // The factory's generic CreateKonverter is closed over the property type and
                    // called statically with no arguments.
                    konvertierer = typeof(KonvertiererFactory).GetMethod("CreateKonverter")
                                                              .MakeGenericMethod(new Type[] { propinfo.PropertyType }).Invoke(null, null) as IKonvertierer;
                }
                metaDate.Konvertierer = konvertierer;

                metaDaten.Add(metaDate);
            }

            // Returned in property order; sorting by position happens in bestückeZeilen.
            return metaDaten;
        }
    }
}
