/*
 * Turns one insurance application into the parts of a tabular variation calculation: header lines,
 * column headers, cell values, bold formatting for the header row, and footnote lines. The
 * constructor resolves the first life product, its main insurance, the insured person and, if
 * there is one, the co-insured person; the other methods read these fields without changing them.
 * Each product family has a CSV variant, which returns one semicolon-separated string per row, and
 * an XLSX variant, which returns a grid of cells preset to empty. The header grids put labels in
 * column 0 and values in column 2. Column header methods map an index to a fixed text and return
 * null past the last column, and that text is the key the matching GetWert method switches on to
 * fetch the value through BT_Sammlung. Footnotes are numbered after the entries of a
 * semicolon-separated rate list in the application's technical data, matching the (1) to (4)
 * suffixes of the scenario columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.BavSerienangebotBasis
{
    /// <summary>
    /// Klasse zur Ermittlung der Werte aus dem Antrag für die Variationsrechnung
    /// </summary>
    public class BT_Vertragswerte
    {
        /// <summary>
        /// Antrag
        /// </summary>
        private BT_Antrag antrag;

        /// <summary>
        /// Produkt des Antrags
        /// </summary>
        private SYRIVO.Net.DM.Bipro.Leben.BT_Produkt produkt;

        /// <summary>
        /// Hauptversicherung
        /// </summary>
        private SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt hv;

        /// <summary>
        /// versicherte Person
        /// </summary>
        private BT_Person vp;

        /// <summary>
        /// mitversicherte Person
        /// </summary>
        private BT_Person mvp;

        /// <summary>
        /// Instanziiert ein <see cref="BT_Vertragswerte"/>.
        /// </summary>
        /// <param name="antrag">Antrag.</param>
        public BT_Vertragswerte(BT_Antrag antrag)
        {
            // The application itself is kept, not just the product. The "Lfd. Nr." and
            // "Personal-Nr." columns read it through BT_CSVReaderWriter, Zinssaetze reads its
            // technical data, and several BT_Sammlung calls for surplus values take the whole
            // application rather than produkt.
            this.antrag = antrag;
            // Takes the first Verkaufsprodukt and, inside it, the first product of the Leben
            // BT_Produkt type. First() throws InvalidOperationException when Verkaufsprodukt is
            // empty or holds no such product, so an application without a life product cannot be
            // wrapped. Every header method and most value lookups depend on produkt being set
            // here.
            produkt = antrag.Verkaufsprodukt.First().Produkt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_Produkt>().First();
            // The main insurance supplies Beginn_Datum for every header, plus pay mode, annuity
            // start and end age. The next line dereferences hv.VersichertePerson straight away, so
            // hv and its VersichertePerson must both be set for construction to succeed.
            hv = produkt.GetHauptVersicherung();
            // Finds the insured person by PartnerID among the partners that are BT_Person
            // instances. With duplicate IDs the first match wins. With no match, vp stays null and
            // is passed unchanged to every person-related BT_Sammlung getter (name, birth date,
            // sex, company entry, occupation, entry age).
            vp = antrag.Partner.OfType<BT_Person>().FirstOrDefault(x => x.PartnerID == hv.VersichertePerson.PartnerID);
            // Only some main insurances carry a co-insured person. When MitversichertePerson is
            // null, mvp keeps its default null, and the "Geburtsdatum 2.VP" and "Geschlecht 2.VP"
            // columns hand that null to BT_Sammlung.
            if (hv.MitversichertePerson != null)
            {
                // Same PartnerID lookup as for vp, keyed on the co-insured person. The first
                // matching BT_Person wins, and mvp becomes null if no partner matches even though
                // the reference exists.
                mvp = antrag.Partner.OfType<BT_Person>().FirstOrDefault(x => x.PartnerID == hv.MitversichertePerson.PartnerID);
            }
        }

        /// <summary>
        /// Liefert die Zinssätze aus den technischen Daten des Antrags
        /// </summary>
        private string[] Zinssaetze
        {
            // Computed fresh on every read; nothing is cached. Each footer method reads it once
            // into a local so that the length checks and the indexing refer to the same array.
            get
            {
                // null is the result whenever there is no technical data or no "Zinssaetze" entry.
                // The footer methods test for it and then leave every footnote slot as it was
                // created: null in the CSV arrays, empty in the XLSX grids.
                string[] zinssaetze = null;
                // Only the first BT_TechnischeDaten among the additional business-process data is
                // consulted; any further ones are ignored.
                BT_TechnischeDaten technischeDaten = antrag.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
                if (technischeDaten != null)
                {
                    string wert = technischeDaten.GetWertZuSchluessel("Zinssaetze");
                    if (wert != null)
                    {
                        // The entries are neither trimmed nor parsed. They go into the footnote
                        // text exactly as stored. Example: "3,0;4,5;6,0" gives three entries at
                        // indexes 0 to 2, which become footnotes (1) to (3). An empty stored value
                        // gives one empty entry, so footnote (1) would still be written with
                        // nothing before the unit.
                        zinssaetze = wert.Split(';');
                    }
                }
                return zinssaetze;
            }
        }

        #region CSV.Aufgeschobene Fondsrente (ohne BUZ)

        ///<summary>
        ///Liefert die Kopfzeilen für Variationsrechnung.
		///csv-Code: 1sg
        ///</summary>
        ///<returns> Kopfzeilen.</returns>
        internal string[] CSVKopfAufgeschobeneFondsRenteOhneBuz()
        {
            // Each string becomes one CSV row. "Label:;;Wert" yields three fields: label, an empty
            // field, value. This lines up with columns 0 and 2 of the XLSX variant. The closing
            // empty string is a blank row between header block and table. Substring(0,10) keeps
            // only the first ten characters of Beginn_Datum and throws ArgumentOutOfRangeException
            // if the value is shorter.
            return new string[]{
                "Variationsrechnung",
                "Tarif:;;" + BT_Sammlung.Tarifbezeichnung(produkt),
                "Vertragsbeginn:;;" + hv.Beginn_Datum.Substring(0,10),
                "Rentenbeginnalter:;;" + BT_Sammlung.GetEndalter(hv),
				"Anlage in / Überschussverwendung:;;" + BT_Sammlung.GetUeberschussverwendungVorLeistung(produkt),
                string.Empty
            };
        }

		/// <summary>
		/// Liefert die Kopfzeilen für Variationsrechnung im XLSX-Format
		/// </summary>
		/// <returns>Kopfzeilen</returns>
		internal string[][] CSVKopfAufgeschobeneFondsRenteOhneBuz_XLSX()
		{
			// A 6 by 3 grid whose rows match the six CSV lines one to one. Every cell is preset to
			// string.Empty first, so cells that are never assigned, such as column 1 of every row,
			// come back empty rather than null.
			string[][] kopfzeilen = new string[6][];
			for (int i = 0; i < 6; i++) {
					kopfzeilen[i] = new string[3];
					for (int j = 0; j < 3; j++) {
						kopfzeilen[i][j] = string.Empty;
					}
			}
			// Labels go to column 0 and values to column 2. Column 1 stays empty, mirroring the
			// empty field between the two semicolons of the CSV lines.
			kopfzeilen[0][0] = "Variationsrechnung";
			kopfzeilen[1][0] = "Tarif:";
			kopfzeilen[1][2] = BT_Sammlung.Tarifbezeichnung(produkt);
			kopfzeilen[2][0] = "Vertragsbeginn:";
			// Same ten-character cut of Beginn_Datum as in the CSV variant, with the same
			// requirement that the value has at least ten characters.
			kopfzeilen[2][2] = hv.Beginn_Datum.Substring(0,10);
			kopfzeilen[3][0] = "Rentenbeginnalter:";
			kopfzeilen[3][2] = BT_Sammlung.GetEndalter(hv);
			kopfzeilen[4][0] = "Anlage in / Überschussverwendung:";
			kopfzeilen[4][2] = BT_Sammlung.GetUeberschussverwendungVorLeistung(produkt);
			// Row 5 is the blank separator row. The assignment repeats the empty value set during
			// initialisation.
			kopfzeilen[5][0] = string.Empty;
			return kopfzeilen;
		}

        ///<summary>
        ///Liefert die Kopfzeilen für Variationsrechnung.
		///csv-Code: 1sb
        ///</summary>
        ///<returns> Kopfzeilen.</returns>
        internal string[] CSVKopfAufgeschobeneFondsRenteMitBuz()
        {
            // Seven lines instead of six: the BU annuity line sits before the surplus line, so the
            // surplus line moves from index 4 to 5. Unlike the variant without BUZ, its label
            // reads only "Überschussverwendung:" and the BU value carries no unit suffix.
            return new string[]{
                "Variationsrechnung",
                "Tarif:;;" + BT_Sammlung.Tarifbezeichnung(produkt),
                "Vertragsbeginn:;;" + hv.Beginn_Datum.Substring(0,10),
                "Rentenbeginnalter:;;" + BT_Sammlung.GetEndalter(hv),
				"Rente bei Berufsunfähigkeit:;;" + BT_Sammlung.GetGarBUZRente(produkt),
                "Überschussverwendung:;;" + BT_Sammlung.GetUeberschussverwendungVorLeistung(produkt),
                string.Empty
            };
        }

		/// <summary>
		/// Liefert die Kopfzeilen für Variationsrechnung im XLSX-Format
		/// </summary>
		/// <returns>Kopfzeilen</returns>
		internal string[][] CSVKopfAufgeschobeneFondsRenteMitBuz_XLSX()
		{
			// A 7 by 3 grid matching the seven CSV lines. The BU row is index 4, which pushes the
			// surplus row to 5 and the blank separator to 6.
			string[][] kopfzeilen = new string[7][];
			for (int i = 0; i < 7; i++) {
					kopfzeilen[i] = new string[3];
					for (int j = 0; j < 3; j++) {
						kopfzeilen[i][j] = string.Empty;
					}
			}
			kopfzeilen[0][0] = "Variationsrechnung";
			kopfzeilen[1][0] = "Tarif:";
			kopfzeilen[1][2] = BT_Sammlung.Tarifbezeichnung(produkt);
			kopfzeilen[2][0] = "Vertragsbeginn:";
			kopfzeilen[2][2] = hv.Beginn_Datum.Substring(0,10);
			kopfzeilen[3][0] = "Rentenbeginnalter:";
			kopfzeilen[3][2] = BT_Sammlung.GetEndalter(hv);
			// The guaranteed BU annuity comes from produkt, the same getter the "garantierte
			// BU-Rente" column uses in GetWertAufgeschobeneFondsRente.
			kopfzeilen[4][0] = "Rente bei Berufsunfähigkeit:";
			kopfzeilen[4][2] = BT_Sammlung.GetGarBUZRente(produkt);
			kopfzeilen[5][0] = "Überschussverwendung:";
			kopfzeilen[5][2] = BT_Sammlung.GetUeberschussverwendungVorLeistung(produkt);
			kopfzeilen[6][0] = string.Empty;
			return kopfzeilen;
		}

        /// <summary>
        /// Liefert die Fußzeilen
        /// </summary>
        /// <returns>Fußzeilen</returns>
        internal string[] CSVFussAufgeschobeneFondsRente()
        {
            // Five slots: slot 0 is a blank separator and slots 1 to 4 hold one footnote per rate.
            // If Zinssaetze is null, all five stay null, slot 0 included. With fewer than four
            // rates the tail stays null. Example: two rates leave slots 3 and 4 null. A fifth rate
            // or later is ignored.
            string[] fußzeilen = new string[5];
            string[] zinssaetze = Zinssaetze;
            if (zinssaetze != null)
            {
                fußzeilen[0] = string.Empty;
                // Rate n-1 goes to footnote n, which explains the "(n)" suffix of the "gesamte
                // Kapitalabfindung (n)" and "mtl. Gesamtrente (n)" columns. Example: zinssaetze[0]
                // = "6" gives "'(1);angenommene Wertsteigerung der Investmentanlage 6 %".
                if (zinssaetze.Length > 0)
                {
                    // The semicolon after the marker splits marker and text into two CSV fields.
                    // The XLSX variant writes the marker without the leading apostrophe and puts
                    // the text into its own cell.
                    fußzeilen[1] = "'(1);angenommene Wertsteigerung der Investmentanlage " + zinssaetze[0] + " %";
                }
                if (zinssaetze.Length > 1)
                {
                    fußzeilen[2] = "'(2);angenommene Wertsteigerung der Investmentanlage " + zinssaetze[1] + " %";
                }
                if (zinssaetze.Length > 2)
                {
                    fußzeilen[3] = "'(3);angenommene Wertsteigerung der Investmentanlage " + zinssaetze[2] + " %";
                }
                if (zinssaetze.Length > 3)
                {
                    fußzeilen[4] = "'(4);angenommene Wertsteigerung der Investmentanlage " + zinssaetze[3] + " %";
                }
            }
            return fußzeilen;
        }

        /// <summary>
        /// Liefert die Fußzeilen im XLSX-Format
        /// </summary>
        /// <returns>Fußzeilen</returns>
        internal string[][] CSVFussAufgeschobeneFondsRente_XLSX()
        {
            // A 5 by 2 grid preset to empty cells, so missing footnotes are blank rather than
            // null, unlike the CSV variant. Column 0 holds the marker "(n)" and column 1 the text.
            // Row n again takes rate n-1.
            string[][] fußzeilen = new string[5][];
            for (int i = 0; i < 5; i++) {
                fußzeilen[i] = new string[2];
                for (int j = 0; j < 2; j++) {
                    fußzeilen[i][j] = string.Empty;
                }
            }
            string[] zinssaetze = Zinssaetze;
            if (zinssaetze != null)
            {
                // Row 0 is already empty from the initialisation; the assignment only repeats
                // that.
                fußzeilen[0][0] = string.Empty;
                if (zinssaetze.Length > 0)
                {
                    fußzeilen[1][0] = "(1)";
                    fußzeilen[1][1] = "angenommene Wertsteigerung der Investmentanlage " + zinssaetze[0] + " %";
                }
                if (zinssaetze.Length > 1)
                {
                    fußzeilen[2][0] = "(2)";
                    fußzeilen[2][1] = "angenommene Wertsteigerung der Investmentanlage " + zinssaetze[1] + " %";
                }
                if (zinssaetze.Length > 2)
                {
                    fußzeilen[3][0] = "(3)";
                    fußzeilen[3][1] = "angenommene Wertsteigerung der Investmentanlage " + zinssaetze[2] + " %";
                }
                if (zinssaetze.Length > 3)
                {
                    fußzeilen[4][0] = "(4)";
                    fußzeilen[4][1] = "angenommene Wertsteigerung der Investmentanlage " + zinssaetze[3] + " %";
                }
            }
            return fußzeilen;
        }

        /// <summary>
        /// Erstellt Formatierungsinfo-Objekte für Zeilen mit Überschriften.
        /// </summary>
        /// <param name="startzeile">Startzeile der Formatierung.</param>
        /// <returns>Liste mit Formatierungsinfo-Objekten.</returns>
        internal List<BT_ZellInfo> FormatInfos_UeberschriftAufgeschobeneFondsRenteOhneBuz(int startzeile)
        {
            // Registers cells 0 to 29 of row startzeile in one group. FettDruck is set on the
            // group after all cells are added, and the group's ListeZellInfos is returned. The
            // count 30 is a fixed literal and is not derived from
            // UeberschriftAufgeschobeneFondsRenteOhneBuz, so adding or removing columns there
            // needs a matching edit here.
            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            for (int i = 0; i < 30; i++)
            {
                gruppe.ZelleHinzufuegen(startzeile, i); // alle Zellen fett drucken
            }
            gruppe.FettDruck = true;
            List<BT_ZellInfo> formatierung = gruppe.ListeZellInfos;
            return formatierung;
        }

        /// <summary>
        /// Erstellt Formatierungsinfo-Objekte für Zeilen mit Überschriften.
        /// </summary>
        /// <param name="startzeile">Startzeile der Formatierung.</param>
        /// <returns>Liste mit Formatierungsinfo-Objekten.</returns>
        internal List<BT_ZellInfo> FormatInfos_UeberschriftAufgeschobeneFondsRenteMitBuz(int startzeile)
        {
            // Same pattern with the literal 37, registering cells 0 to 36 of row startzeile. It
            // has to be kept in step with UeberschriftAufgeschobeneFondsRenteMitBuz by hand.
            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            for (int i = 0; i < 37; i++)
            {
                gruppe.ZelleHinzufuegen(startzeile, i); // alle Zellen fett drucken
            }
            gruppe.FettDruck = true;
            List<BT_ZellInfo> formatierung = gruppe.ListeZellInfos;
            return formatierung;
        }

        /// <summary>
        /// Spaltenüberschrift zurückgeben
        /// </summary>
        /// <param name="index">Index der Spalte [0 .. n]</param>
        /// <returns>Spaltenüberschrift</returns>
        internal string UeberschriftAufgeschobeneFondsRenteOhneBuz(int index)
        {
            // Maps an index to a fixed header for the fund annuity without BUZ: 25 headers at
            // indexes 0 to 24. Any other index, negatives included, returns null, which marks the
            // end of the column list. Each text is also the key GetWertAufgeschobeneFondsRente
            // switches on, so renaming a header here without changing it there turns that column
            // into empty values.
            switch (index)
            {
                case 0:
                    return "Lfd. Nr.";
                case 1:
                    return "Personal-Nr.";
                case 2:
                    return "Name, Vorname, Titel";
                case 3:
                    return "Geburtsdatum";
                case 4:
                    return "Geschlecht";
                case 5:
                    return "Betriebseintritt";
                case 6:
                    return "Eintrittsalter";
                case 7:
                    return "LV-Dauer";
                case 8:
                    return "Zahlweise";
                case 9:
                    return "Beitragszahlungsdauer";
                case 10:
                    return "Rentenbeginn";
                case 11:
                    return "Bruttobeitrag";
                case 12:
                    return "Nettobeitrag";
                case 13:
                    return "Jahresrente";
                case 14:
                    return "garantierte Todesfalleistung (1. Jahr)";
                case 15:
                    return "garantierte Kapitalabfindung";
                case 16:
                    // The four "(n)" scenario columns match footnotes (1) to (4) from
                    // CSVFussAufgeschobeneFondsRente. In GetWertAufgeschobeneFondsRente they map
                    // to BT_ST_Szenario.Szenario1_1 through Szenario4_4.
                    return "gesamte Kapitalabfindung (1)";
                case 17:
                    return "gesamte Kapitalabfindung (2)";
                case 18:
                    return "gesamte Kapitalabfindung (3)";
                case 19:
                    return "gesamte Kapitalabfindung (4)";
                case 20:
                    return "mtl. garantierte Rente";
                case 21:
                    return "mtl. Gesamtrente (1)";
                case 22:
                    return "mtl. Gesamtrente (2)";
                case 23:
                    return "mtl. Gesamtrente (3)";
                case 24:
                    return "mtl. Gesamtrente (4)";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Spaltenüberschrift zurückgeben
        /// </summary>
        /// <param name="index">Index der Spalte [0 .. n]</param>
        /// <returns>Spaltenüberschrift</returns>
        internal string UeberschriftAufgeschobeneFondsRenteMitBuz(int index)
        {
            // The variant with BUZ inserts "Bruttobeitrag (Hauptversicherung)" at 12 and the BU
            // block from 14 to 19. All later headers shift, giving 32 headers at indexes 0 to 31;
            // anything else returns null.
            switch (index)
            {
                case 0:
                    return "Lfd. Nr.";
                case 1:
                    return "Personal-Nr.";
                case 2:
                    return "Name, Vorname, Titel";
                case 3:
                    return "Geburtsdatum";
                case 4:
                    return "Geschlecht";
                case 5:
                    return "Betriebseintritt";
                case 6:
                    return "Eintrittsalter";
                case 7:
                    return "LV-Dauer";
                case 8:
                    return "Zahlweise";
                case 9:
                    return "Beitragszahlungsdauer";
                case 10:
                    return "Rentenbeginn";
                case 11:
                    return "Bruttobeitrag";
                case 12:
                    // From here on the order differs from the variant without BUZ: the
                    // main-insurance gross premium comes before the net premium, and the BU
                    // columns follow it. Cell positions depend only on this index order.
                    return "Bruttobeitrag (Hauptversicherung)";
                case 13:
                    return "Nettobeitrag";
                case 14:
                    return "Bruttobeitrag (B)";
                case 15:
                    return "Endalter B/R(0)";
                case 16:
                    return "garantierte BU-Rente";
                case 17:
                    return "BU-Rente aus Überschüssen";
                case 18:
                    return "Beruf";
                case 19:
                    return "Berufsgruppe";
                case 20:
                    return "Jahresrente";
                case 21:
                    return "garantierte Todesfalleistung (1. Jahr)";
                case 22:
                    return "garantierte Kapitalabfindung";
                case 23:
                    return "gesamte Kapitalabfindung (1)";
                case 24:
                    return "gesamte Kapitalabfindung (2)";
                case 25:
                    return "gesamte Kapitalabfindung (3)";
                case 26:
                    return "gesamte Kapitalabfindung (4)";
                case 27:
                    return "mtl. garantierte Rente";
                case 28:
                    return "mtl. Gesamtrente (1)";
                case 29:
                    return "mtl. Gesamtrente (2)";
                case 30:
                    return "mtl. Gesamtrente (3)";
                case 31:
                    return "mtl. Gesamtrente (4)";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Liefert die Werte zu Spaltennamen
        /// </summary>
        /// <param name="spaltenname">Spaltenname</param>
        /// <returns>Wert, leerer String bei unbekannter Spalte</returns>
        internal string GetWertAufgeschobeneFondsRente(string spaltenname)
        {
            // Exact, case-sensitive match on the header text. Any text not listed returns
            // string.Empty, so a misspelt header shows up as an empty column rather than an error.
            // Person columns read vp, contract data such as pay mode and annuity start read hv,
            // and amounts read produkt.
            switch (spaltenname) {
                case "Lfd. Nr.": case "Personal-Nr.":
                    // These two columns do not come from the product. They are read from the
                    // application through BT_CSVReaderWriter, using the header text itself as the
                    // lookup key, so the case label and the key must stay identical.
                    return BT_CSVReaderWriter.zusaetzlicheDatenLesen(antrag, spaltenname); //Spezialdaten!
                case "Name, Vorname, Titel":
                    return BT_Sammlung.GetNameVornameTitel(vp);
                case "Geburtsdatum":
                    return BT_Sammlung.GetGeburtsdatum(vp);
                case "Geschlecht":
                    return BT_Sammlung.GetGeschlecht(vp);
                case "Betriebseintritt":
                    return BT_Sammlung.GetBetriebseintritt(vp);
                case "Eintrittsalter":
                    // Entry age is the only value here that needs both the insured person and the
                    // main insurance.
                    return BT_Sammlung.GetEintrittsalter(vp, hv);
                case "LV-Dauer":
                    return BT_Sammlung.GetVertragslaufzeit(produkt);
                case "Zahlweise":
                    return BT_Sammlung.GetZahlweise(hv);
                case "Beitragszahlungsdauer":
                    return BT_Sammlung.GetZahldauer(produkt);
                case "Rentenbeginn":
                    return BT_Sammlung.GetRentenbeginn(hv);
                case "Bruttobeitrag":
                    return BT_Sammlung.GetBruttoBeitrag(produkt);
                case "Nettobeitrag":
                    return BT_Sammlung.GetNettobeitrag(produkt);
                case "Jahresrente":
                    return BT_Sammlung.GetGarantierteJaehrlicheLeistung(produkt);
                case "garantierte Todesfalleistung (1. Jahr)":
                    return BT_Sammlung.GetGarantierteTodesfallleistung(produkt);
                case "garantierte Kapitalabfindung":
                    return BT_Sammlung.GetGarantierteKapitalabfindung(produkt);
                case "gesamte Kapitalabfindung (1)":
                    // The digit in the column name selects the scenario: (1) Szenario1_1, (2)
                    // Szenario2_2, (3) Szenario3_3, (4) Szenario4_4. This keeps column suffix,
                    // footnote number and scenario aligned.
                    return BT_Sammlung.GetGesamteKapitalabfindung(produkt, BT_ST_Szenario.Szenario1_1);
                case "gesamte Kapitalabfindung (2)":
                    return BT_Sammlung.GetGesamteKapitalabfindung(produkt, BT_ST_Szenario.Szenario2_2);
                case "gesamte Kapitalabfindung (3)":
                    return BT_Sammlung.GetGesamteKapitalabfindung(produkt, BT_ST_Szenario.Szenario3_3);
                case "gesamte Kapitalabfindung (4)":
                    return BT_Sammlung.GetGesamteKapitalabfindung(produkt, BT_ST_Szenario.Szenario4_4);
                case "mtl. garantierte Rente":
                    return BT_Sammlung.GetGarantierteRenteMonatlich(produkt);
                case "mtl. Rente aus Fonds (1)":
                    // Fund-only monthly annuity per scenario. It sits next to the total monthly
                    // annuity of the same scenario, with the same (n)-to-scenario mapping.
                    return BT_Sammlung.GetRenteMtlAusFonds(produkt, BT_ST_Szenario.Szenario1_1);
                case "mtl. Gesamtrente (1)":
                    return BT_Sammlung.GetGesamteRenteMonatlich(produkt, BT_ST_Szenario.Szenario1_1);
                case "mtl. Rente aus Fonds (2)":
                    return BT_Sammlung.GetRenteMtlAusFonds(produkt, BT_ST_Szenario.Szenario2_2);
                case "mtl. Gesamtrente (2)":
                    return BT_Sammlung.GetGesamteRenteMonatlich(produkt, BT_ST_Szenario.Szenario2_2);
                case "mtl. Rente aus Fonds (3)":
                    return BT_Sammlung.GetRenteMtlAusFonds(produkt, BT_ST_Szenario.Szenario3_3);
                case "mtl. Gesamtrente (3)":
                    return BT_Sammlung.GetGesamteRenteMonatlich(produkt, BT_ST_Szenario.Szenario3_3);
                case "mtl. Rente aus Fonds (4)":
                    return BT_Sammlung.GetRenteMtlAusFonds(produkt, BT_ST_Szenario.Szenario4_4);
                case "mtl. Gesamtrente (4)":
                    return BT_Sammlung.GetGesamteRenteMonatlich(produkt, BT_ST_Szenario.Szenario4_4);
                // The BUZ-specific columns follow. They are reached only through
                // UeberschriftAufgeschobeneFondsRenteMitBuz, whose extra headers match these case
                // labels.
                case "Bruttobeitrag (Hauptversicherung)":
                    return BT_Sammlung.GetBruttoBeitragHV(produkt);
                case "Bruttobeitrag (B)":
                    return BT_Sammlung.GetBruttoBeitragB(produkt);
                case "Endalter B/R(0)":
                    return BT_Sammlung.GetEndalter_B_R(produkt);
                case "garantierte BU-Rente":
                    return BT_Sammlung.GetGarBUZRente(produkt);
                case "BU-Rente aus Überschüssen":
                    return BT_Sammlung.GetBonusrente(produkt);
                case "Beruf":
                    return BT_Sammlung.GetBeruf(vp);
                case "Berufsgruppe":
                    return BT_Sammlung.GetBerufsgruppe(vp);
                // Survivor annuity per year, read from produkt; the same case exists in the other
                // GetWert methods that serve survivor columns.
                case "garantierte jährliche Hinterbliebenenrente":
                    return BT_Sammlung.GetHibliRenteJaehrlich(produkt);
                default:
                    return string.Empty;
            }
        }

        #endregion


        #region CSV.Aufgeschobene Rente (ohne Fondsanbindung)

        ///<summary>
        ///Liefert die Kopfzeilen für Variationsrechnung.
		///csv-Code: 1sg
        ///</summary>
        ///<returns> Kopfzeilen.</returns>
        internal string[] CSVKopfAufgeschobeneRenteOhneBuz()
        {
            string[] kopfzeilen = new string[6];
            kopfzeilen[0] = "Variationsrechnung";
            kopfzeilen[1] = "Tarif:;;" + BT_Sammlung.Tarifbezeichnung(produkt);
            // Same ten-character cut of Beginn_Datum as in the other headers; a shorter value
            // makes Substring throw.
            kopfzeilen[2] = "Vertragsbeginn:;;" + hv.Beginn_Datum.Substring(0,10);
			kopfzeilen[3] = "Rentenbeginnalter:;;" + BT_Sammlung.GetRentenbeginnAlter(vp, hv) + " Jahre;Rententengarantiezeit:;;" + BT_Sammlung.GetRentengarantiezeit(hv);
            kopfzeilen[4] = "Überschussverwendung:;;" + BT_Sammlung.GetUeberschussverwendungVorLeistung(produkt);
            // The after-start surplus use is appended only when the main insurance has
            // UeberschussverwendungNachLeistung set. The value itself is fetched through produkt.
            // It becomes one extra field, for example "Überschussverwendung:;;<vor>;<nach> (nach
            // Rentenbeginn)".
            if (hv.UeberschussverwendungNachLeistung != null)
            {
                kopfzeilen[4] += ";" + BT_Sammlung.GetUeberschussverwendungNachLeistung(produkt) + " (nach Rentenbeginn)";
            }
            kopfzeilen[5] = string.Empty;
            return kopfzeilen;
        }

		/// <summary>
		/// Liefert die Kopfzeilen für Variationsrechnung im XLSX-Format
		/// </summary>
		/// <returns>Kopfzeilen</returns>
		internal string[][] CSVKopfAufgeschobeneRenteOhneBuz_XLSX()
		{
			// A 6 by 6 grid, wider than the fund headers, because row 3 needs columns 3 and 4 for
			// the guarantee period and row 4 uses column 3. All cells start empty, so columns 1
			// and 5 stay blank.
			string[][] kopfzeilen = new string[6][];
			for (int i = 0; i < 6; i++) {
					kopfzeilen[i] = new string[6];
					for (int j = 0; j < 6; j++) {
						kopfzeilen[i][j] = string.Empty;
					}
			}
			kopfzeilen[0][0] = "Variationsrechnung";
			kopfzeilen[1][0] = "Tarif:";
			kopfzeilen[1][2] = BT_Sammlung.Tarifbezeichnung(produkt);
			kopfzeilen[2][0] = "Vertragsbeginn:";
			kopfzeilen[2][2] = hv.Beginn_Datum.Substring(0,10);
			kopfzeilen[3][0] = "Rentenbeginnalter:";
			kopfzeilen[3][2] = BT_Sammlung.GetRentenbeginnAlter(vp, hv) + " Jahre";
			// Unlike the CSV line, where an empty field separates the second label from its value,
			// the XLSX row puts the second label in column 3 and its value directly in column 4.
			kopfzeilen[3][3] = "Rententengarantiezeit:"; // XLSX Besonderheit
			kopfzeilen[3][4] = BT_Sammlung.GetRentengarantiezeit(hv);
			kopfzeilen[4][0] = "Überschussverwendung:";
			kopfzeilen[4][2] = BT_Sammlung.GetUeberschussverwendungVorLeistung(produkt);
			// Written only when hv.UeberschussverwendungNachLeistung is set, as in the CSV
			// variant.
			if (hv.UeberschussverwendungNachLeistung != null)
			{
				// The after-start surplus use lands in column 3 of the same row, right after the
				// before-start value in column 2, just as the CSV appends it as the next field.
				kopfzeilen[4][3] = BT_Sammlung.GetUeberschussverwendungNachLeistung(produkt) + " (nach Rentenbeginn)";
			}
			kopfzeilen[5][0] = string.Empty;
			return kopfzeilen;
		}

        ///<summary>
        ///Liefert die Kopfzeilen für Variationsrechnung.
		///csv-Code: 1sb
        ///</summary>
        ///<returns> Kopfzeilen.</returns>
        internal string[] CSVKopfAufgeschobeneRenteMitBuz()
        {
            // Seven rows. The BU row goes in at index 4 with the unit " EUR mtl." appended, so the
            // surplus row moves to 5 and the blank row to 6. Example: a BU value of "1000" reads
            // "Rente bei Berufsunfähigkeit:;;1000 EUR mtl.".
            string[] kopfzeilen = new string[7];
            kopfzeilen[0] = "Variationsrechnung";
            kopfzeilen[1] = "Tarif:;;" + BT_Sammlung.Tarifbezeichnung(produkt);
            kopfzeilen[2] = "Vertragsbeginn:;;" + hv.Beginn_Datum.Substring(0,10);
            kopfzeilen[3] = "Rentenbeginnalter:;;" + BT_Sammlung.GetRentenbeginnAlter(vp, hv) + " Jahre;Rententengarantiezeit:;;" + BT_Sammlung.GetRentengarantiezeit(hv);
            kopfzeilen[4] = "Rente bei Berufsunfähigkeit:;;" + BT_Sammlung.GetGarBUZRente(produkt) + " EUR mtl.";
            kopfzeilen[5] = "Überschussverwendung:;;" + BT_Sammlung.GetUeberschussverwendungVorLeistung(produkt);
            // Same condition as in the variant without BUZ, now applied to row 5 because the BU
            // row comes first.
            if (hv.UeberschussverwendungNachLeistung != null)
            {
                kopfzeilen[5] += ";" + BT_Sammlung.GetUeberschussverwendungNachLeistung(produkt) + " (nach Rentenbeginn)";
            }
            kopfzeilen[6] = string.Empty;
            return kopfzeilen;
        }

		/// <summary>
		/// Liefert die Kopfzeilen für Variationsrechnung im XLSX-Format
		/// </summary>
		/// <returns>Kopfzeilen</returns>
		internal string[][] CSVKopfAufgeschobeneRenteMitBuz_XLSX()
		{
			// A 7 by 6 grid: the same column layout as the variant without BUZ, with one more row
			// for the BU annuity.
			string[][] kopfzeilen = new string[7][];
			for (int i = 0; i < 7; i++) {
					kopfzeilen[i] = new string[6];
					for (int j = 0; j < 6; j++) {
						kopfzeilen[i][j] = string.Empty;
					}
			}
			kopfzeilen[0][0] = "Variationsrechnung";
			kopfzeilen[1][0] = "Tarif:";
			kopfzeilen[1][2] = BT_Sammlung.Tarifbezeichnung(produkt);
			kopfzeilen[2][0] = "Vertragsbeginn:";
			kopfzeilen[2][2] = hv.Beginn_Datum.Substring(0,10);
			kopfzeilen[3][0] = "Rentenbeginnalter:";
			kopfzeilen[3][2] = BT_Sammlung.GetRentenbeginnAlter(vp, hv) + " Jahre";
			kopfzeilen[3][3] = "Rententengarantiezeit:"; // XLSX Besonderheit
			kopfzeilen[3][4] = BT_Sammlung.GetRentengarantiezeit(hv);
			kopfzeilen[4][0] = "Rente bei Berufsunfähigkeit:";
			// Same " EUR mtl." suffix as the CSV line, so both outputs show the unit with the
			// number.
			kopfzeilen[4][2] = BT_Sammlung.GetGarBUZRente(produkt) + " EUR mtl.";
			kopfzeilen[5][0] = "Überschussverwendung:";
			kopfzeilen[5][2] = BT_Sammlung.GetUeberschussverwendungVorLeistung(produkt);
			// Written only when hv.UeberschussverwendungNachLeistung is set, as in the CSV
			// variant.
			if (hv.UeberschussverwendungNachLeistung != null)
			{
				// Column 3 of the surplus row takes the after-start use, as in the variant without
				// BUZ, only one row lower.
				kopfzeilen[5][3] = BT_Sammlung.GetUeberschussverwendungNachLeistung(produkt) + " (nach Rentenbeginn)";
			}
			kopfzeilen[6][0] = string.Empty;
			return kopfzeilen;
		}

        /// <summary>
        /// Liefert die Fußzeilen
        /// </summary>
        /// <returns>Fußzeilen</returns>
        internal string[] CSVFussAufgeschobeneRente()
        {
            // Four slots for at most three rates. Slot 0 is blank and slots 1 to 3 hold footnotes.
            // No unit is appended, so each rate appears exactly as stored: "4,5" gives
            // "'(2);angenommener Gesamtzinssatz 4,5" when it is the second entry. A fourth rate is
            // ignored, and all slots stay null without rates.
            string[] fußzeilen = new string[4];
            string[] zinssaetze = Zinssaetze;
            if (zinssaetze != null)
            {
                fußzeilen[0] = string.Empty;
                if (zinssaetze.Length > 0)
                {
                    fußzeilen[1] = "'(1);angenommener Gesamtzinssatz " + zinssaetze[0];
                }
                if (zinssaetze.Length > 1)
                {
                    fußzeilen[2] = "'(2);angenommener Gesamtzinssatz " + zinssaetze[1];
                }
                if (zinssaetze.Length > 2)
                {
                    fußzeilen[3] = "'(3);angenommener Gesamtzinssatz " + zinssaetze[2];
                }
            }
            return fußzeilen;
        }

        /// <summary>
        /// Liefert die Fußzeilen im XSLX-Styl
        /// </summary>
        /// <returns>Fußzeilen</returns>
        internal string[][] CSVFussAufgeschobeneRente_XLSX()
        {
            // A 4 by 2 grid preset to empty. Marker in column 0, text in column 1, no unit
            // appended. Rows for missing rates stay empty instead of null.
            string[][] fußzeilen = new string[4][];
			for (int i = 0; i < 4; i++) {
				fußzeilen[i] = new string[2];
				for (int j = 0; j < 2; j++) {
					fußzeilen[i][j] = string.Empty;
				}
			}
            string[] zinssaetze = Zinssaetze;
            if (zinssaetze != null)
            {
                fußzeilen[0][0] = string.Empty;
                if (zinssaetze.Length > 0)
                {
                    fußzeilen[1][0] = "(1)";
                    fußzeilen[1][1] = "angenommener Gesamtzinssatz " + zinssaetze[0];
                }
                if (zinssaetze.Length > 1)
                {
                    fußzeilen[2][0] = "(2)";
                    fußzeilen[2][1] = "angenommener Gesamtzinssatz " + zinssaetze[1];
                }
                if (zinssaetze.Length > 2)
                {
                    fußzeilen[3][0] = "(3)";
                    fußzeilen[3][1] = "angenommener Gesamtzinssatz " + zinssaetze[2];
                }
            }
            return fußzeilen;
        }

        /// <summary>
        /// Liefert die Fußzeilen
        /// </summary>
        /// <returns>Fußzeilen</returns>
        internal string[] CSVFussAufgeschobeneRenteKonzept()
        {
            // Same four-slot layout as CSVFussAufgeschobeneRente, but the text speaks of the
            // yearly growth of the special capital investment and appends " %". Example: "5" gives
            // "...Kapitalanlage von 5 %".
            string[] fußzeilen = new string[4];
            string[] zinssaetze = Zinssaetze;
            if (zinssaetze != null)
            {
                fußzeilen[0] = string.Empty;
                if (zinssaetze.Length > 0)
                {
                    fußzeilen[1] = "'(1);bei einer angenommenen, jährlichen Wertsteigerung der speziellen Kapitalanlage von " + zinssaetze[0] + " %";
                }
                if (zinssaetze.Length > 1)
                {
                    fußzeilen[2] = "'(2);bei einer angenommenen, jährlichen Wertsteigerung der speziellen Kapitalanlage von " + zinssaetze[1] + " %";
                }
                if (zinssaetze.Length > 2)
                {
                    fußzeilen[3] = "'(3);bei einer angenommenen, jährlichen Wertsteigerung der speziellen Kapitalanlage von " + zinssaetze[2] + " %";
                }
            }
            return fußzeilen;
        }

        /// <summary>
        /// Liefert die Fußzeilen im XSLX-Styl
        /// </summary>
        /// <returns>Fußzeilen</returns>
        internal string[][] CSVFussAufgeschobeneRenteKonzept_XLSX()
        {
            // Grid counterpart of CSVFussAufgeschobeneRenteKonzept: 4 by 2, preset empty, marker
            // in column 0 and text with " %" in column 1.
            string[][] fußzeilen = new string[4][];
			for (int i = 0; i < 4; i++) {
				fußzeilen[i] = new string[2];
				for (int j = 0; j < 2; j++) {
					fußzeilen[i][j] = string.Empty;
				}
			}
            string[] zinssaetze = Zinssaetze;
            if (zinssaetze != null)
            {
                fußzeilen[0][0] = string.Empty;
                if (zinssaetze.Length > 0)
                {
                    fußzeilen[1][0] = "(1)";
                    fußzeilen[1][1] = "bei einer angenommenen, jährlichen Wertsteigerung der speziellen Kapitalanlage von " + zinssaetze[0] + " %";
                }
                if (zinssaetze.Length > 1)
                {
                    fußzeilen[2][0] = "(2)";
                    fußzeilen[2][1] = "bei einer angenommenen, jährlichen Wertsteigerung der speziellen Kapitalanlage von " + zinssaetze[1] + " %";
                }
                if (zinssaetze.Length > 2)
                {
                    fußzeilen[3][0] = "(3)";
                    fußzeilen[3][1] = "bei einer angenommenen, jährlichen Wertsteigerung der speziellen Kapitalanlage von " + zinssaetze[2] + " %";
                }
            }
            return fußzeilen;
        }

        /// <summary>
        /// Spaltenüberschrift zurückgeben
        /// </summary>
        /// <param name="index">Index der Spalte [0 .. n]</param>
        /// <returns>Spaltenüberschrift</returns>
        internal string UeberschriftAufgeschobeneRente_OhneHibli_OhneBuz_MitTofa(int index)
        {
            // Deferred annuity without survivor or BUZ but with death benefit: 23 headers at
            // indexes 0 to 22, and only three scenarios, matching the three footnotes of
            // CSVFussAufgeschobeneRente. Texts are the keys for GetWertAufgeschobeneRente. Any
            // other index returns null.
            switch (index)
            {
                case 0:
                    return "Lfd. Nr.";
                case 1:
                    return "Personal-Nr.";
                case 2:
                    return "Name, Vorname, Titel";
                case 3:
                    return "Geburtsdatum";
                case 4:
                    return "Geschlecht";
                case 5:
                    return "Betriebseintritt";
                case 6:
                    return "Eintrittsalter";
                case 7:
                    return "LV-Dauer";
                case 8:
                    return "Zahlweise";
                case 9:
                    return "Beitragszahlungsdauer";
                case 10:
                    return "Rentenbeginn";
                case 11:
                    return "Bruttobeitrag";
                case 12:
                    return "Nettobeitrag";
                case 13:
                    return "Jahresrente";
                case 14:
                    return "garantierte Todesfalleistung (1. Jahr)";
                case 15:
                    return "garantierte Kapitalabfindung";
                case 16:
                    return "gesamte Kapitalabfindung (1)";
                case 17:
                    return "gesamte Kapitalabfindung (2)";
                case 18:
                    return "gesamte Kapitalabfindung (3)";
                case 19:
                    return "mtl. garantierte Rente";
                case 20:
                    return "mtl. Gesamtrente (1)";
                case 21:
                    return "mtl. Gesamtrente (2)";
                case 22:
                    return "mtl. Gesamtrente (3)";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Spaltenüberschrift zurückgeben
        /// </summary>
        /// <param name="index">Index der Spalte [0 .. n]</param>
        /// <returns>Spaltenüberschrift</returns>
        internal string UeberschriftAufgeschobeneRente_OhneHibli_OhneBuz_OhneTofa(int index)
        {
            // Same as the previous list minus "garantierte Todesfalleistung (1. Jahr)". Every
            // header after index 13 moves down by one, giving 22 headers at indexes 0 to 21.
            switch (index)
            {
                case 0:
                    return "Lfd. Nr.";
                case 1:
                    return "Personal-Nr.";
                case 2:
                    return "Name, Vorname, Titel";
                case 3:
                    return "Geburtsdatum";
                case 4:
                    return "Geschlecht";
                case 5:
                    return "Betriebseintritt";
                case 6:
                    return "Eintrittsalter";
                case 7:
                    return "LV-Dauer";
                case 8:
                    return "Zahlweise";
                case 9:
                    return "Beitragszahlungsdauer";
                case 10:
                    return "Rentenbeginn";
                case 11:
                    return "Bruttobeitrag";
                case 12:
                    return "Nettobeitrag";
                case 13:
                    return "Jahresrente";
                case 14:
                    return "garantierte Kapitalabfindung";
                case 15:
                    return "gesamte Kapitalabfindung (1)";
                case 16:
                    return "gesamte Kapitalabfindung (2)";
                case 17:
                    return "gesamte Kapitalabfindung (3)";
                case 18:
                    return "mtl. garantierte Rente";
                case 19:
                    return "mtl. Gesamtrente (1)";
                case 20:
                    return "mtl. Gesamtrente (2)";
                case 21:
                    return "mtl. Gesamtrente (3)";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Spaltenüberschrift zurückgeben
        /// </summary>
        /// <param name="index">Index der Spalte [0 .. n]</param>
        /// <returns>Spaltenüberschrift</returns>
        internal string UeberschriftAufgeschobeneRente_MitHibli_OhneBuz(int index)
        {
            // With survivor annuity: "Geburtsdatum 2.VP" and "Geschlecht 2.VP" come in at 6 and 7,
            // and the survivor annuity at 16. These read mvp and the survivor getter in
            // GetWertAufgeschobeneRente. 25 headers at indexes 0 to 24, with no death-benefit
            // column.
            switch (index)
            {
                case 0:
                    return "Lfd. Nr.";
                case 1:
                    return "Personal-Nr.";
                case 2:
                    return "Name, Vorname, Titel";
                case 3:
                    return "Geburtsdatum";
                case 4:
                    return "Geschlecht";
                case 5:
                    return "Betriebseintritt";
                case 6:
                    return "Geburtsdatum 2.VP";
                case 7:
                    return "Geschlecht 2.VP";
                case 8:
                    return "Eintrittsalter";
                case 9:
                    return "LV-Dauer";
                case 10:
                    return "Zahlweise";
                case 11:
                    return "Beitragszahlungsdauer";
                case 12:
                    return "Rentenbeginn";
                case 13:
                    return "Bruttobeitrag";
                case 14:
                    return "Nettobeitrag";
                case 15:
                    return "Jahresrente";
                case 16:
                    return "garantierte jährliche Hinterbliebenenrente";
                case 17:
                    return "garantierte Kapitalabfindung";
                case 18:
                    return "gesamte Kapitalabfindung (1)";
                case 19:
                    return "gesamte Kapitalabfindung (2)";
                case 20:
                    return "gesamte Kapitalabfindung (3)";
                case 21:
                    return "mtl. garantierte Rente";
                case 22:
                    return "mtl. Gesamtrente (1)";
                case 23:
                    return "mtl. Gesamtrente (2)";
                case 24:
                    return "mtl. Gesamtrente (3)";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Spaltenüberschrift zurückgeben
        /// </summary>
        /// <param name="index">Index der Spalte [0 .. n]</param>
        /// <returns>Spaltenüberschrift</returns>
        internal string UeberschriftAufgeschobeneRente_OhneHibli_MitBuz_MitTofa(int index)
        {
            // With BUZ and death benefit: the main-insurance gross premium and the BU gross
            // premium come before the net premium, and the BU block runs from 15 to 19. 30 headers
            // at indexes 0 to 29.
            switch (index)
            {
                case 0:
                    return "Lfd. Nr.";
                case 1:
                    return "Personal-Nr.";
                case 2:
                    return "Name, Vorname, Titel";
                case 3:
                    return "Geburtsdatum";
                case 4:
                    return "Geschlecht";
                case 5:
                    return "Betriebseintritt";
                case 6:
                    return "Eintrittsalter";
                case 7:
                    return "LV-Dauer";
                case 8:
                    return "Zahlweise";
                case 9:
                    return "Beitragszahlungsdauer";
                case 10:
                    return "Rentenbeginn";
                case 11:
                    return "Bruttobeitrag";
                case 12:
                    return "Bruttobeitrag (Hauptversicherung)";
                case 13:
                    return "Bruttobeitrag (B)";
                case 14:
                    return "Nettobeitrag";
                case 15:
                    return "Endalter B/R(0)";
                case 16:
                    return "garantierte BU-Rente";
                case 17:
                    return "BU-Rente aus Überschüssen";
                case 18:
                    return "Beruf";
                case 19:
                    return "Berufsgruppe";
                case 20:
                    return "Jahresrente";
                case 21:
                    return "garantierte Todesfalleistung (1. Jahr)";
                case 22:
                    return "garantierte Kapitalabfindung";
                case 23:
                    return "gesamte Kapitalabfindung (1)";
                case 24:
                    return "gesamte Kapitalabfindung (2)";
                case 25:
                    return "gesamte Kapitalabfindung (3)";
                case 26:
                    return "mtl. garantierte Rente";
                case 27:
                    return "mtl. Gesamtrente (1)";
                case 28:
                    return "mtl. Gesamtrente (2)";
                case 29:
                    return "mtl. Gesamtrente (3)";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Spaltenüberschrift zurückgeben
        /// </summary>
        /// <param name="index">Index der Spalte [0 .. n]</param>
        /// <returns>Spaltenüberschrift</returns>
        internal string UeberschriftAufgeschobeneRente_OhneHibli_MitBuz_OhneTofa(int index)
        {
            // Same as the previous list without the death-benefit column, so the capital and
            // annuity columns start one index earlier. 29 headers at indexes 0 to 28.
            switch (index)
            {
                case 0:
                    return "Lfd. Nr.";
                case 1:
                    return "Personal-Nr.";
                case 2:
                    return "Name, Vorname, Titel";
                case 3:
                    return "Geburtsdatum";
                case 4:
                    return "Geschlecht";
                case 5:
                    return "Betriebseintritt";
                case 6:
                    return "Eintrittsalter";
                case 7:
                    return "LV-Dauer";
                case 8:
                    return "Zahlweise";
                case 9:
                    return "Beitragszahlungsdauer";
                case 10:
                    return "Rentenbeginn";
                case 11:
                    return "Bruttobeitrag";
                case 12:
                    return "Bruttobeitrag (Hauptversicherung)";
                case 13:
                    return "Bruttobeitrag (B)";
                case 14:
                    return "Nettobeitrag";
                case 15:
                    return "Endalter B/R(0)";
                case 16:
                    return "garantierte BU-Rente";
                case 17:
                    return "BU-Rente aus Überschüssen";
                case 18:
                    return "Beruf";
                case 19:
                    return "Berufsgruppe";
                case 20:
                    return "Jahresrente";
                case 21:
                    return "garantierte Kapitalabfindung";
                case 22:
                    return "gesamte Kapitalabfindung (1)";
                case 23:
                    return "gesamte Kapitalabfindung (2)";
                case 24:
                    return "gesamte Kapitalabfindung (3)";
                case 25:
                    return "mtl. garantierte Rente";
                case 26:
                    return "mtl. Gesamtrente (1)";
                case 27:
                    return "mtl. Gesamtrente (2)";
                case 28:
                    return "mtl. Gesamtrente (3)";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Spaltenüberschrift zurückgeben
        /// </summary>
        /// <param name="index">Index der Spalte [0 .. n]</param>
        /// <returns>Spaltenüberschrift</returns>
        internal string UeberschriftAufgeschobeneRente_MitHibli_MitBuz(int index)
        {
            // Combines the co-insured columns at 6 and 7, the BU block and the survivor annuity at
            // 23. 32 headers at indexes 0 to 31, three scenarios.
            switch (index)
            {
                case 0:
                    return "Lfd. Nr.";
                case 1:
                    return "Personal-Nr.";
                case 2:
                    return "Name, Vorname, Titel";
                case 3:
                    return "Geburtsdatum";
                case 4:
                    return "Geschlecht";
                case 5:
                    return "Betriebseintritt";
                case 6:
                    return "Geburtsdatum 2.VP";
                case 7:
                    return "Geschlecht 2.VP";
                case 8:
                    return "Eintrittsalter";
                case 9:
                    return "LV-Dauer";
                case 10:
                    return "Zahlweise";
                case 11:
                    return "Beitragszahlungsdauer";
                case 12:
                    return "Rentenbeginn";
                case 13:
                    return "Bruttobeitrag";
                case 14:
                    return "Bruttobeitrag (Hauptversicherung)";
                case 15:
                    return "Bruttobeitrag (B)";
                case 16:
                    return "Nettobeitrag";
                case 17:
                    return "Endalter B/R(0)";
                case 18:
                    return "garantierte BU-Rente";
                case 19:
                    return "BU-Rente aus Überschüssen";
                case 20:
                    return "Beruf";
                case 21:
                    return "Berufsgruppe";
                case 22:
                    return "Jahresrente";
                case 23:
                    return "garantierte jährliche Hinterbliebenenrente";
                case 24:
                    return "garantierte Kapitalabfindung";
                case 25:
                    return "gesamte Kapitalabfindung (1)";
                case 26:
                    return "gesamte Kapitalabfindung (2)";
                case 27:
                    return "gesamte Kapitalabfindung (3)";
                case 28:
                    return "mtl. garantierte Rente";
                case 29:
                    return "mtl. Gesamtrente (1)";
                case 30:
                    return "mtl. Gesamtrente (2)";
                case 31:
                    return "mtl. Gesamtrente (3)";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Spaltenüberschrift zurückgeben
        /// </summary>
        /// <param name="index">Index der Spalte [0 .. n]</param>
        /// <returns>Spaltenüberschrift</returns>
        internal string UeberschriftAufgeschobeneRente_DAX_OhneBuz(int index)
        {
            // The DAX variant without BUZ has four scenarios instead of three, so "(4)" columns
            // appear for both capital and monthly annuity. The list matches the fund annuity
            // without BUZ: 25 headers at indexes 0 to 24.
            switch (index)
            {
                case 0:
                    return "Lfd. Nr.";
                case 1:
                    return "Personal-Nr.";
                case 2:
                    return "Name, Vorname, Titel";
                case 3:
                    return "Geburtsdatum";
                case 4:
                    return "Geschlecht";
                case 5:
                    return "Betriebseintritt";
                case 6:
                    return "Eintrittsalter";
                case 7:
                    return "LV-Dauer";
                case 8:
                    return "Zahlweise";
                case 9:
                    return "Beitragszahlungsdauer";
                case 10:
                    return "Rentenbeginn";
                case 11:
                    return "Bruttobeitrag";
                case 12:
                    return "Nettobeitrag";
                case 13:
                    return "Jahresrente";
                case 14:
                    return "garantierte Todesfalleistung (1. Jahr)";
                case 15:
                    return "garantierte Kapitalabfindung";
                case 16:
                    return "gesamte Kapitalabfindung (1)";
                case 17:
                    return "gesamte Kapitalabfindung (2)";
                case 18:
                    return "gesamte Kapitalabfindung (3)";
                case 19:
                    return "gesamte Kapitalabfindung (4)";
                case 20:
                    return "mtl. garantierte Rente";
                case 21:
                    return "mtl. Gesamtrente (1)";
                case 22:
                    return "mtl. Gesamtrente (2)";
                case 23:
                    return "mtl. Gesamtrente (3)";
                case 24:
                    return "mtl. Gesamtrente (4)";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Spaltenüberschrift zurückgeben
        /// </summary>
        /// <param name="index">Index der Spalte [0 .. n]</param>
        /// <returns>Spaltenüberschrift</returns>
        internal string UeberschriftAufgeschobeneRente_DAX_MitBuz(int index)
        {
            // DAX with BUZ: four scenarios and the BU block, but no death-benefit column. 31
            // headers at indexes 0 to 30.
            switch (index)
            {
                case 0:
                    return "Lfd. Nr.";
                case 1:
                    return "Personal-Nr.";
                case 2:
                    return "Name, Vorname, Titel";
                case 3:
                    return "Geburtsdatum";
                case 4:
                    return "Geschlecht";
                case 5:
                    return "Betriebseintritt";
                case 6:
                    return "Eintrittsalter";
                case 7:
                    return "LV-Dauer";
                case 8:
                    return "Zahlweise";
                case 9:
                    return "Beitragszahlungsdauer";
                case 10:
                    return "Rentenbeginn";
                case 11:
                    return "Bruttobeitrag";
                case 12:
                    return "Bruttobeitrag (Hauptversicherung)";
                case 13:
                    return "Bruttobeitrag (B)";
                case 14:
                    return "Nettobeitrag";
                case 15:
                    return "Endalter B/R(0)";
                case 16:
                    return "garantierte BU-Rente";
                case 17:
                    return "BU-Rente aus Überschüssen";
                case 18:
                    return "Beruf";
                case 19:
                    return "Berufsgruppe";
                case 20:
                    return "Jahresrente";
                case 21:
                    return "garantierte Kapitalabfindung";
                case 22:
                    return "gesamte Kapitalabfindung (1)";
                case 23:
                    return "gesamte Kapitalabfindung (2)";
                case 24:
                    return "gesamte Kapitalabfindung (3)";
                case 25:
                    return "gesamte Kapitalabfindung (4)";
                case 26:
                    return "mtl. garantierte Rente";
                case 27:
                    return "mtl. Gesamtrente (1)";
                case 28:
                    return "mtl. Gesamtrente (2)";
                case 29:
                    return "mtl. Gesamtrente (3)";
                case 30:
                    return "mtl. Gesamtrente (4)";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Erstellt Formatierungsinfo-Objekte für Zeilen mit Überschriften.
        /// </summary>
        /// <param name="startzeile">Startzeile der Formatierung.</param>
        /// <returns>Liste mit Formatierungsinfo-Objekten.</returns>
        internal List<BT_ZellInfo> FormatInfos_UeberschriftAufgeschobeneRente_OhneHibli_OhneBuz_MitTofa(int startzeile)
        {
            // Registers cells 0 to 22 of row startzeile for bold print, one per header of
            // UeberschriftAufgeschobeneRente_OhneHibli_OhneBuz_MitTofa (23 headers). The literal
            // has to follow that list by hand.
            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            for (int i = 0; i < 23; i++)
            {
                gruppe.ZelleHinzufuegen(startzeile, i); // alle Zellen fett drucken
            }
            gruppe.FettDruck = true;
            List<BT_ZellInfo> formatierung = gruppe.ListeZellInfos;
            return formatierung;
        }

        /// <summary>
        /// Erstellt Formatierungsinfo-Objekte für Zeilen mit Überschriften.
        /// </summary>
        /// <param name="startzeile">Startzeile der Formatierung.</param>
        /// <returns>Liste mit Formatierungsinfo-Objekten.</returns>
        internal List<BT_ZellInfo> FormatInfos_UeberschriftAufgeschobeneRente_DAX_OhneBuz(int startzeile)
        {
            // Registers cells 0 to 24, which is the 25 headers of
            // UeberschriftAufgeschobeneRente_DAX_OhneBuz. The count is a literal, not derived from
            // the header method.
            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            for (int i = 0; i < 25; i++)
            {
                gruppe.ZelleHinzufuegen(startzeile, i); // alle Zellen fett drucken
            }
            gruppe.FettDruck = true;
            List<BT_ZellInfo> formatierung = gruppe.ListeZellInfos;
            return formatierung;
        }

        /// <summary>
        /// Erstellt Formatierungsinfo-Objekte für Zeilen mit Überschriften.
        /// </summary>
        /// <param name="startzeile">Startzeile der Formatierung.</param>
        /// <returns>Liste mit Formatierungsinfo-Objekten.</returns>
        internal List<BT_ZellInfo> FormatInfos_UeberschriftAufgeschobeneRente_DAX_MitBuz(int startzeile)
        {
            // Registers cells 0 to 31 of row startzeile. The count 32 is fixed here and set
            // independently of UeberschriftAufgeschobeneRente_DAX_MitBuz, whose indexes run from 0
            // to 30.
            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            for (int i = 0; i < 32; i++)
            {
                gruppe.ZelleHinzufuegen(startzeile, i); // alle Zellen fett drucken
            }
            gruppe.FettDruck = true;
            List<BT_ZellInfo> formatierung = gruppe.ListeZellInfos;
            return formatierung;
        }

        /// <summary>
        /// Erstellt Formatierungsinfo-Objekte für Zeilen mit Überschriften.
        /// </summary>
        /// <param name="startzeile">Startzeile der Formatierung.</param>
        /// <returns>Liste mit Formatierungsinfo-Objekten.</returns>
        internal List<BT_ZellInfo> FormatInfos_UeberschriftAufgeschobeneRente_OhneHibli_OhneBuz_OhneTofa(int startzeile)
        {
            // Registers cells 0 to 21, one per header of the variant without survivor, BUZ or
            // death benefit (22 headers).
            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            for (int i = 0; i < 22; i++)
            {
                gruppe.ZelleHinzufuegen(startzeile, i); // alle Zellen fett drucken
            }
            gruppe.FettDruck = true;
            List<BT_ZellInfo> formatierung = gruppe.ListeZellInfos;
            return formatierung;
        }

        /// <summary>
        /// Erstellt Formatierungsinfo-Objekte für Zeilen mit Überschriften.
        /// </summary>
        /// <param name="startzeile">Startzeile der Formatierung.</param>
        /// <returns>Liste mit Formatierungsinfo-Objekten.</returns>
        internal List<BT_ZellInfo> FormatInfos_UeberschriftAufgeschobeneRente_MitHibli_OhneBuz(int startzeile)
        {
            // Registers cells 0 to 24 for the 25 headers of
            // UeberschriftAufgeschobeneRente_MitHibli_OhneBuz.
            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            for (int i = 0; i < 25; i++)
            {
                gruppe.ZelleHinzufuegen(startzeile, i); // alle Zellen fett drucken
            }
            gruppe.FettDruck = true;
            List<BT_ZellInfo> formatierung = gruppe.ListeZellInfos;
            return formatierung;
        }

        /// <summary>
        /// Erstellt Formatierungsinfo-Objekte für Zeilen mit Überschriften.
        /// </summary>
        /// <param name="startzeile">Startzeile der Formatierung.</param>
        /// <returns>Liste mit Formatierungsinfo-Objekten.</returns>
        internal List<BT_ZellInfo> FormatInfos_UeberschriftAufgeschobeneRente_OhneHibli_MitBuz_MitTofa(int startzeile)
        {
            // Registers cells 0 to 29 for the 30 headers of the variant with BUZ and death
            // benefit.
            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            for (int i = 0; i < 30; i++)
            {
                gruppe.ZelleHinzufuegen(startzeile, i); // alle Zellen fett drucken
            }
            gruppe.FettDruck = true;
            List<BT_ZellInfo> formatierung = gruppe.ListeZellInfos;
            return formatierung;
        }

        /// <summary>
        /// Erstellt Formatierungsinfo-Objekte für Zeilen mit Überschriften.
        /// </summary>
        /// <param name="startzeile">Startzeile der Formatierung.</param>
        /// <returns>Liste mit Formatierungsinfo-Objekten.</returns>
        internal List<BT_ZellInfo> FormatInfos_UeberschriftAufgeschobeneRente_OhneHibli_MitBuz_OhneTofa(int startzeile)
        {
            // Registers cells 0 to 28 for the 29 headers of the variant with BUZ but without death
            // benefit.
            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            for (int i = 0; i < 29; i++)
            {
                gruppe.ZelleHinzufuegen(startzeile, i); // alle Zellen fett drucken
            }
            gruppe.FettDruck = true;
            List<BT_ZellInfo> formatierung = gruppe.ListeZellInfos;
            return formatierung;
        }

        /// <summary>
        /// Erstellt Formatierungsinfo-Objekte für Zeilen mit Überschriften.
        /// </summary>
        /// <param name="startzeile">Startzeile der Formatierung.</param>
        /// <returns>Liste mit Formatierungsinfo-Objekten.</returns>
        internal List<BT_ZellInfo> FormatInfos_UeberschriftAufgeschobeneRente_MitHibli_MitBuz(int startzeile)
        {
            // Registers cells 0 to 31 for the 32 headers of
            // UeberschriftAufgeschobeneRente_MitHibli_MitBuz.
            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            for (int i = 0; i < 32; i++)
            {
                gruppe.ZelleHinzufuegen(startzeile, i); // alle Zellen fett drucken
            }
            gruppe.FettDruck = true;
            List<BT_ZellInfo> formatierung = gruppe.ListeZellInfos;
            return formatierung;
        }

        /// <summary>
        /// Liefert die Werte zu Spaltennamen
        /// </summary>
        /// <param name="spaltenname">Spaltenname</param>
        /// <returns>Wert, leerer String bei unbekannter Spalte</returns>
        internal string GetWertAufgeschobeneRente(string spaltenname)
        {
            // Serves all eight deferred-annuity header lists through one switch, matching on exact
            // header text. Unknown texts give string.Empty. Compared with
            // GetWertAufgeschobeneFondsRente, it adds the co-insured columns and drops the
            // fund-only monthly annuity.
            switch (spaltenname) {
                case "Lfd. Nr.":
                case "Personal-Nr.":
                    return BT_CSVReaderWriter.zusaetzlicheDatenLesen(antrag, spaltenname); //Spezialdaten!
                case "Name, Vorname, Titel":
                    return BT_Sammlung.GetNameVornameTitel(vp);
                case "Geburtsdatum":
                    return BT_Sammlung.GetGeburtsdatum(vp);
                case "Geschlecht":
                    return BT_Sammlung.GetGeschlecht(vp);
                case "Geburtsdatum 2.VP":
                    // The co-insured columns pass mvp, which is null when the main insurance names
                    // no co-insured person or when no partner matched in the constructor.
                    return BT_Sammlung.GetGeburtsdatum(mvp);
                case "Geschlecht 2.VP":
                    return BT_Sammlung.GetGeschlecht(mvp);
                case "Betriebseintritt":
                    return BT_Sammlung.GetBetriebseintritt(vp);
                case "Eintrittsalter":
                    return BT_Sammlung.GetEintrittsalter(vp, hv);
                case "LV-Dauer":
                    return BT_Sammlung.GetVertragslaufzeit(produkt);
                case "Zahlweise":
                    return BT_Sammlung.GetZahlweise(hv);
                case "Beitragszahlungsdauer":
                    return BT_Sammlung.GetZahldauer(produkt);
                case "Rentenbeginn":
                    return BT_Sammlung.GetRentenbeginn(hv);
                case "Bruttobeitrag":
                    return BT_Sammlung.GetBruttoBeitrag(produkt);
                case "Nettobeitrag":
                    return BT_Sammlung.GetNettobeitrag(produkt);
                case "Jahresrente":
                    return BT_Sammlung.GetGarantierteJaehrlicheLeistung(produkt);
                case "garantierte Todesfalleistung (1. Jahr)":
                    return BT_Sammlung.GetGarantierteTodesfallleistung(produkt);
                case "garantierte Kapitalabfindung":
                    return BT_Sammlung.GetGarantierteKapitalabfindung(produkt);
                case "gesamte Kapitalabfindung (1)":
                    // (n) maps to Szenario n_n as elsewhere. The "(4)" cases serve only the DAX
                    // header lists, which are the only deferred-annuity lists with a fourth
                    // scenario.
                    return BT_Sammlung.GetGesamteKapitalabfindung(produkt, BT_ST_Szenario.Szenario1_1);
                case "gesamte Kapitalabfindung (2)":
                    return BT_Sammlung.GetGesamteKapitalabfindung(produkt, BT_ST_Szenario.Szenario2_2);
                case "gesamte Kapitalabfindung (3)":
                    return BT_Sammlung.GetGesamteKapitalabfindung(produkt, BT_ST_Szenario.Szenario3_3);
                case "gesamte Kapitalabfindung (4)":
                    return BT_Sammlung.GetGesamteKapitalabfindung(produkt, BT_ST_Szenario.Szenario4_4);
                case "mtl. garantierte Rente":
                    return BT_Sammlung.GetGarantierteRenteMonatlich(produkt);
                case "mtl. Gesamtrente (1)":
                    return BT_Sammlung.GetGesamteRenteMonatlich(produkt, BT_ST_Szenario.Szenario1_1);
                case "mtl. Gesamtrente (2)":
                    return BT_Sammlung.GetGesamteRenteMonatlich(produkt, BT_ST_Szenario.Szenario2_2);
                case "mtl. Gesamtrente (3)":
                    return BT_Sammlung.GetGesamteRenteMonatlich(produkt, BT_ST_Szenario.Szenario3_3);
                case "mtl. Gesamtrente (4)":
                    return BT_Sammlung.GetGesamteRenteMonatlich(produkt, BT_ST_Szenario.Szenario4_4);
                case "Bruttobeitrag (Hauptversicherung)":
                    return BT_Sammlung.GetBruttoBeitragHV(produkt);
                case "Bruttobeitrag (B)":
                    return BT_Sammlung.GetBruttoBeitragB(produkt);
                case "Endalter B/R(0)":
                    return BT_Sammlung.GetEndalter_B_R(produkt);
                case "garantierte BU-Rente":
                    return BT_Sammlung.GetGarBUZRente(produkt);
                case "BU-Rente aus Überschüssen":
                    return BT_Sammlung.GetBonusrente(produkt);
                case "Beruf":
                    return BT_Sammlung.GetBeruf(vp);
                case "Berufsgruppe":
                    return BT_Sammlung.GetBerufsgruppe(vp);
                case "garantierte jährliche Hinterbliebenenrente":
                    return BT_Sammlung.GetHibliRenteJaehrlich(produkt);
                default:
                    return string.Empty;
            }
        }

        #endregion


        #region CSV.Sofortbeginnende Berufsunfähigkeitszusatzversicherung (IBU)

        ///<summary>
        ///Liefert die Kopfzeilen für Variationsrechnung.
		///csv-Code: 1sg
        ///</summary>
        ///<returns> Kopfzeilen.</returns>
        internal string[] CSVKopfIBU()
        {
            // Header for the immediately starting BU insurance: six lines. "Endalter" comes from
            // the main insurance, and "Anlage in:" shows the fund name from hv instead of a
            // surplus use.
            return new string[]{
                "Variationsrechnung",
                "Tarif:;;" + BT_Sammlung.Tarifbezeichnung(produkt),
				"Vertragsbeginn:;;" + hv.Beginn_Datum.Substring(0,10),
                "Endalter:;;" + BT_Sammlung.GetEndalter(hv),
                "Anlage in:;;" + BT_Sammlung.GetFondsBezeichnung(hv),
                string.Empty
            };
        }

		/// <summary>
		/// Liefert die Kopfzeilen für Variationsrechnung im XLSX-Format
		/// </summary>
		/// <returns>Kopfzeilen</returns>
		internal string[][] CSVKopfIBU_XLSX()
		{
			// A 6 by 3 grid with the same layout as the other short headers: label in column 0,
			// value in column 2, blank row 5.
			string[][] kopfzeilen = new string[6][];
			for (int i = 0; i < 6; i++) {
					kopfzeilen[i] = new string[3];
					for (int j = 0; j < 3; j++) {
						kopfzeilen[i][j] = string.Empty;
					}
			}
			kopfzeilen[0][0] = "Variationsrechnung";
			kopfzeilen[1][0] = "Tarif:";
			kopfzeilen[1][2] = BT_Sammlung.Tarifbezeichnung(produkt);
			kopfzeilen[2][0] = "Vertragsbeginn:";
			kopfzeilen[2][2] = hv.Beginn_Datum.Substring(0,10);
			kopfzeilen[3][0] = "Endalter:";
			kopfzeilen[3][2] = BT_Sammlung.GetEndalter(hv);
			kopfzeilen[4][0] = "Anlage in:";
			kopfzeilen[4][2] = BT_Sammlung.GetFondsBezeichnung(hv);
			kopfzeilen[5][0] = string.Empty;
			return kopfzeilen;
		}

		///<summary>
		///Liefert die Kopfzeilen für Variationsrechnung.
		///csv-Code: 1sc
		///</summary>
		///<returns> Kopfzeilen.</returns>
		internal string[] CSVKopfSBU()
		{
			return new string[]{
				"Variationsrechnung",
				"Tarif:;;" + BT_Sammlung.Tarifbezeichnung(produkt),
				"Vertragsbeginn:;;" + hv.Beginn_Datum.Substring(0,10),
				"Endalter:;;" + BT_Sammlung.GetEndalter(hv),
				"Überschussverwendung:;;" + BT_Sammlung.GetUeberschussverwendungVorLeistung(produkt),
				string.Empty
			};
		}

		/// <summary>
		/// Liefert die Kopfzeilen für Variationsrechnung im XLSX-Format
		/// </summary>
		/// <returns>Kopfzeilen</returns>
		internal string[][] CSVKopfSBU_XLSX()
		{
			// Grid counterpart of CSVKopfSBU: 6 by 3, preset empty, same label and value columns.
			string[][] kopfzeilen = new string[6][];
			for (int i = 0; i < 6; i++) {
					kopfzeilen[i] = new string[3];
					for (int j = 0; j < 3; j++) {
						kopfzeilen[i][j] = string.Empty;
					}
			}
			kopfzeilen[0][0] = "Variationsrechnung";
			kopfzeilen[1][0] = "Tarif:";
			kopfzeilen[1][2] = BT_Sammlung.Tarifbezeichnung(produkt);
			kopfzeilen[2][0] = "Vertragsbeginn:";
			kopfzeilen[2][2] = hv.Beginn_Datum.Substring(0,10);
			kopfzeilen[3][0] = "Endalter:";
			kopfzeilen[3][2] = BT_Sammlung.GetEndalter(hv);
			kopfzeilen[4][0] = "Überschussverwendung:";
			kopfzeilen[4][2] = BT_Sammlung.GetUeberschussverwendungVorLeistung(produkt);
			kopfzeilen[5][0] = string.Empty;
			return kopfzeilen;
		}

        /// <summary>
        /// Spaltenüberschrift zurückgeben
        /// </summary>
        /// <param name="index">Index der Spalte [0 .. n]</param>
        /// <returns>Spaltenüberschrift</returns>
        internal string UeberschriftIBU(int index)
        {
            // IBU columns: 19 headers at indexes 0 to 18. There is no net premium and no annuity
            // start, and the three "gesamte Erlebensfalleistung (n)" columns follow the three
            // footnotes of CSVFussIBU. Any other index returns null.
            switch (index)
            {
                case 0:
                    return "Lfd. Nr.";
                case 1:
                    return "Personal-Nr.";
                case 2:
                    return "Name, Vorname, Titel";
                case 3:
                    return "Geburtsdatum";
                case 4:
                    return "Geschlecht";
                case 5:
                    return "Betriebseintritt";
                case 6:
                    return "Eintrittsalter";
                case 7:
                    return "LV-Dauer";
                case 8:
                    return "Zahlweise";
                case 9:
                    return "Beitragszahlungsdauer";
                case 10:
                    return "Bruttobeitrag";
                case 11:
                    return "Endalter";
                case 12:
                    return "Beruf";
                case 13:
                    return "Berufsgruppe";
                case 14:
                    return "garantierte BU-Rente (monatlich)";
                case 15:
                    return "gesamte Erlebensfalleistung (1)";
                case 16:
                    return "gesamte Erlebensfalleistung (2)";
                case 17:
                    return "gesamte Erlebensfalleistung (3)";
                case 18:
                    return "Wert der Absicherung zu Beginn";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Spaltenüberschrift zurückgeben
        /// </summary>
        /// <param name="index">Index der Spalte [0 .. n]</param>
        /// <returns>Spaltenüberschrift</returns>
        internal string UeberschriftSBU(int index)
        {
            // SBU columns: 19 headers at indexes 0 to 18. The three scenario columns are replaced
            // by overschuss and total monthly annuity, and "Nettobeitrag" is added at 11.
            // GetWertIBUSBU handles both lists.
            switch (index)
            {
                case 0:
                    return "Lfd. Nr.";
                case 1:
                    return "Personal-Nr.";
                case 2:
                    return "Name, Vorname, Titel";
                case 3:
                    return "Geburtsdatum";
                case 4:
                    return "Geschlecht";
                case 5:
                    return "Betriebseintritt";
                case 6:
                    return "Eintrittsalter";
                case 7:
                    return "LV-Dauer";
                case 8:
                    return "Zahlweise";
                case 9:
                    return "Beitragszahlungsdauer";
                case 10:
                    return "Bruttobeitrag";
                case 11:
                    return "Nettobeitrag";
                case 12:
                    return "Endalter";
                case 13:
                    return "Beruf";
                case 14:
                    return "Berufsgruppe";
                case 15:
                    return "garantierte BU-Rente (monatlich)";
                case 16:
                    return "monatliche Rente aus Überschüssen";
                case 17:
                    return "gesamte monatliche Rente";
                case 18:
                    return "Wert der Absicherung zu Beginn";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Erstellt Formatierungsinfo-Objekte für Zeilen mit Überschriften.
        /// </summary>
        /// <param name="startzeile">Startzeile der Formatierung.</param>
        /// <returns>Liste mit Formatierungsinfo-Objekten.</returns>
        internal List<BT_ZellInfo> FormatInfos_UeberschriftIBU(int startzeile)
        {
            // Registers cells 0 to 18 of row startzeile, one per IBU header.
            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            for (int i = 0; i < 19; i++)
            {
                gruppe.ZelleHinzufuegen(startzeile, i); // alle Zellen fett drucken
            }
            gruppe.FettDruck = true;
            List<BT_ZellInfo> formatierung = gruppe.ListeZellInfos;
            return formatierung;
        }

        /// <summary>
        /// Erstellt Formatierungsinfo-Objekte für Zeilen mit Überschriften.
        /// </summary>
        /// <param name="startzeile">Startzeile der Formatierung.</param>
        /// <returns>Liste mit Formatierungsinfo-Objekten.</returns>
        internal List<BT_ZellInfo> FormatInfos_UeberschriftSBU(int startzeile)
        {
            // Registers cells 0 to 18 of row startzeile, one per SBU header.
            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            for (int i = 0; i < 19; i++)
            {
                gruppe.ZelleHinzufuegen(startzeile, i); // alle Zellen fett drucken
            }
            gruppe.FettDruck = true;
            List<BT_ZellInfo> formatierung = gruppe.ListeZellInfos;
            return formatierung;
        }

        /// <summary>
        /// Erstellt Formatierungsinfo-Objekte für Fußzeilen.
        /// </summary>
        /// <returns>Liste mit Formatierungsinfo-Objekten.</returns>
        internal List<BT_ZellInfo> FormatInfos_FussIBU()
        {
            // Registers column 1 of rows 1, 2 and 3. In CSVFussIBU_XLSX those are the text cells
            // of footnotes (1) to (3). The rows are absolute indexes, not offsets from a start
            // row. AusreichendeBreite = 10 is set on the group and no bold print is requested.
            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            for (int i = 1; i < 4; i++)
            {
                gruppe.ZelleHinzufuegen(i, 1);
            }
            gruppe.AusreichendeBreite = 10;
            List<BT_ZellInfo> formatierung = gruppe.ListeZellInfos;
            return formatierung;
        }


        /// <summary>
        /// Liefert die Werte zu Spaltennamen
        /// </summary>
        /// <param name="spaltenname">Spaltenname</param>
        /// <returns>Wert, leerer String bei unbekannter Spalte</returns>
        internal string GetWertIBUSBU(string spaltenname)
        {
            // Shared lookup for the IBU and SBU header lists, matching on exact header text.
            // Unknown texts give string.Empty.
            switch (spaltenname)
            {
                case "Lfd. Nr.":
                case "Personal-Nr.":
                    return BT_CSVReaderWriter.zusaetzlicheDatenLesen(antrag, spaltenname); //Spezialdaten!
                case "Name, Vorname, Titel":
                    return BT_Sammlung.GetNameVornameTitel(vp);
                case "Geburtsdatum":
                    return BT_Sammlung.GetGeburtsdatum(vp);
                case "Geschlecht":
                    return BT_Sammlung.GetGeschlecht(vp);
                case "Betriebseintritt":
                    return BT_Sammlung.GetBetriebseintritt(vp);
                case "Eintrittsalter":
                    return BT_Sammlung.GetEintrittsalter(vp, hv);
                case "LV-Dauer":
                    return BT_Sammlung.GetVertragslaufzeit(produkt);
                case "Zahlweise":
                    return BT_Sammlung.GetZahlweise(hv);
                case "Beitragszahlungsdauer":
                    return BT_Sammlung.GetZahldauer(produkt);
                case "Bruttobeitrag":
                    return BT_Sammlung.GetBruttoBeitrag(produkt);
                case "Nettobeitrag":
                    return BT_Sammlung.GetNettobeitrag(produkt);
                case "Endalter":
                    return BT_Sammlung.GetEndalter(hv);
                case "Beruf":
                    return BT_Sammlung.GetBeruf(vp);
                case "Berufsgruppe":
                    return BT_Sammlung.GetBerufsgruppe(vp);
                case "gesamte Erlebensfalleistung (1)":
                    // Survival benefit per scenario comes from the fund value at expiry, with (n)
                    // mapped to Szenario n_n.
                    return BT_Sammlung.GetFondsguthabenBeiAblaufIBU(produkt, BT_ST_Szenario.Szenario1_1);
                case "gesamte Erlebensfalleistung (2)":
                    return BT_Sammlung.GetFondsguthabenBeiAblaufIBU(produkt, BT_ST_Szenario.Szenario2_2);
                case "gesamte Erlebensfalleistung (3)":
                    return BT_Sammlung.GetFondsguthabenBeiAblaufIBU(produkt, BT_ST_Szenario.Szenario3_3);
                case "garantierte BU-Rente (monatlich)":
                    // Here "garantierte BU-Rente (monatlich)" maps to
                    // GetGarantierteRenteMonatlich(produkt), while GetWertLV maps the same header
                    // text to GetGarBUZRente(produkt).
                    return BT_Sammlung.GetGarantierteRenteMonatlich(produkt);
                case "monatliche Rente aus Überschüssen":
                    return BT_Sammlung.GetBURenteAusUeberschuessen(hv);
                case "gesamte monatliche Rente":
                    {
                        // The total is the parsed guaranteed monthly annuity plus the parsed
                        // overschuss annuity. decimal.TryParse and ToString both use the current
                        // culture. Example under a German culture: "500" and "120,50" give
                        // "620,50". If either value fails to parse, including an empty string, the
                        // cell is String.Empty rather than a partial sum.
                        decimal monatlicheGarRente, uebrerschussRente;
                        if (decimal.TryParse(BT_Sammlung.GetGarantierteRenteMonatlich(produkt), out monatlicheGarRente)
                            && decimal.TryParse(BT_Sammlung.GetBURenteAusUeberschuessen(hv), out uebrerschussRente)) {
                            return (monatlicheGarRente + uebrerschussRente).ToString();
                        }
                        return String.Empty;
                    }
                case "Wert der Absicherung zu Beginn":
                    // Value of the cover at start, read from the main insurance.
                    return BT_Sammlung.GetWertAbsicherungBeginn(hv);
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Liefert die Fußzeilen
        /// </summary>
        /// <returns>Fußzeilen</returns>
        internal string[] CSVFussIBU()
        {
            // IBU footer: four slots, three footnotes with " %" appended. All slots stay null
            // without rates, and a fourth rate is ignored.
            string[] fußzeilen = new string[4];
            string[] zinssaetze = Zinssaetze;
            if (zinssaetze != null)
            {
                fußzeilen[0] = string.Empty;
                if (zinssaetze.Length > 0)
                {
                    fußzeilen[1] = "'(1);angenommene Wertsteigerung der Investmentanlage " + zinssaetze[0] + " %";
                }
                if (zinssaetze.Length > 1)
                {
                    fußzeilen[2] = "'(2);angenommene Wertsteigerung der Investmentanlage " + zinssaetze[1] + " %";
                }
                if (zinssaetze.Length > 2)
                {
                    fußzeilen[3] = "'(3);angenommene Wertsteigerung der Investmentanlage " + zinssaetze[2] + " %";
                }
            }
            return fußzeilen;
        }

        /// <summary>
        /// Liefert die Fußzeilen im XLSX-Format
        /// </summary>
        /// <returns>Fußzeilen</returns>
        internal string[][] CSVFussIBU_XLSX()
        {
            // A 4 by 2 grid preset to empty. Row 0 is never assigned and stays blank. Footnote
            // text goes to column 1, which FormatInfos_FussIBU addresses as rows 1 to 3.
            string[][] fußzeilen = new string[4][];
			for (int i = 0; i < 4; i++) {
				fußzeilen[i] = new string[2];
				for (int j = 0; j < 2; j++) {
					fußzeilen[i][j] = string.Empty;
				}
			}
            string[] zinssaetze = Zinssaetze;
            if (zinssaetze != null)
            {
                if (zinssaetze.Length > 0)
                {
                    fußzeilen[1][0] = "(1)";
                    fußzeilen[1][1] = "angenommene Wertsteigerung der Investmentanlage " + zinssaetze[0] + " %";
                }
                if (zinssaetze.Length > 1)
                {
                    fußzeilen[2][0] = "(2)";
                    fußzeilen[2][1] = "angenommene Wertsteigerung der Investmentanlage " + zinssaetze[1] + " %";
                }
                if (zinssaetze.Length > 2)
                {
                    fußzeilen[3][0] = "(3)";
                    fußzeilen[3][1] = "angenommene Wertsteigerung der Investmentanlage " + zinssaetze[2] + " %";
                }
            }
            return fußzeilen;
        }


        #endregion


        #region CSV.Kapital-Lebensversicherung / CSV.Risiko-Lebensversicherung

        /// <summary>
        /// Spaltenüberschrift zurückgeben f.d. KapiLVOhneBuz
        /// </summary>
        /// <param name="index">Index der Spalte [0 .. n]</param>
        /// <returns>Spaltenüberschrift</returns>
        internal string UeberschriftKapiLVOhneBuz(int index)
        {
            // Endowment without BUZ: 24 headers at indexes 0 to 23. Each of the three scenarios
            // has running surplus, terminal surplus and total survival benefit. Any other index
            // returns null.
            switch (index)
            {
                case 0:
                    return "Lfd. Nr.";
                case 1:
                    return "Personal-Nr.";
                case 2:
                    return "Name, Vorname, Titel";
                case 3:
                    return "Geburtsdatum";
                case 4:
                    return "Geschlecht";
                case 5:
                    return "Betriebseintritt";
                case 6:
                    return "Eintrittsalter";
                case 7:
                    return "LV-Dauer";
                case 8:
                    return "Zahlweise";
                case 9:
                    return "Beitragszahlungsdauer";
                case 10:
                    return "Bruttobeitrag";
                case 11:
                    return "Nettobeitrag";
                case 12:
                    return "VersSumme";
                case 13:
                    return "garantierte Todesfalleistung (1. Jahr)";
                case 14:
                    return "garantierte Erlebensfalleistung";
                case 15:
                    return "laufende Überschüsse (1)";
                case 16:
                    return "Schlussüberschuss (1)";
                case 17:
                    return "gesamte Erlebensfalleistung (1)";
                case 18:
                    return "laufende Überschüsse (2)";
                case 19:
                    return "Schlussüberschuss (2)";
                case 20:
                    return "gesamte Erlebensfalleistung (2)";
                case 21:
                    return "laufende Überschüsse (3)";
                case 22:
                    return "Schlussüberschuss (3)";
                case 23:
                    return "gesamte Erlebensfalleistung (3)";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Spaltenüberschrift zurückgeben f.d. RiskLVOhneBuz
        /// </summary>
        /// <param name="index">Index der Spalte [0 .. n]</param>
        /// <returns>Spaltenüberschrift</returns>
        internal string UeberschriftRiskLVOhneBuz(int index)
        {
            // Term life without BUZ: 21 headers at indexes 0 to 20. Each scenario has survival
            // benefit from surplus and total survival benefit instead of the endowment surplus
            // split.
            switch (index)
            {
                case 0:
                    return "Lfd. Nr.";
                case 1:
                    return "Personal-Nr.";
                case 2:
                    return "Name, Vorname, Titel";
                case 3:
                    return "Geburtsdatum";
                case 4:
                    return "Geschlecht";
                case 5:
                    return "Betriebseintritt";
                case 6:
                    return "Eintrittsalter";
                case 7:
                    return "LV-Dauer";
                case 8:
                    return "Zahlweise";
                case 9:
                    return "Beitragszahlungsdauer";
                case 10:
                    return "Bruttobeitrag";
                case 11:
                    return "Nettobeitrag";
                case 12:
                    return "VersSumme";
                case 13:
                    return "garantierte Todesfalleistung (1. Jahr)";
                case 14:
                    return "garantierte Erlebensfalleistung";
                case 15:
                    return "Erlebensfalleistung aus Überschüssen (1)";
                case 16:
                    return "gesamte Erlebensfalleistung (1)";
                case 17:
                    return "Erlebensfalleistung aus Überschüssen (2)";
                case 18:
                    return "gesamte Erlebensfalleistung (2)";
                case 19:
                    return "Erlebensfalleistung aus Überschüssen (3)";
                case 20:
                    return "gesamte Erlebensfalleistung (3)";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Spaltenüberschrift zurückgeben f.d. KapiLVMitBuz
        /// </summary>
        /// <param name="index">Index der Spalte [0 .. n]</param>
        /// <returns>Spaltenüberschrift</returns>
        internal string UeberschriftKapiLVMitBuz(int index)
        {
            // Endowment with BUZ: the main-insurance gross premium, the BU gross premium and the
            // BU block fill indexes 11 to 18 before "VersSumme". 31 headers at indexes 0 to 30.
            switch (index)
            {
                case 0:
                    return "Lfd. Nr.";
                case 1:
                    return "Personal-Nr.";
                case 2:
                    return "Name, Vorname, Titel";
                case 3:
                    return "Geburtsdatum";
                case 4:
                    return "Geschlecht";
                case 5:
                    return "Betriebseintritt";
                case 6:
                    return "Eintrittsalter";
                case 7:
                    return "LV-Dauer";
                case 8:
                    return "Zahlweise";
                case 9:
                    return "Beitragszahlungsdauer";
                case 10:
                    return "Bruttobeitrag";
                case 11:
                    return "Bruttobeitrag (Hauptversicherung)";
                case 12:
                    return "Bruttobeitrag (B)";
                case 13:
                    return "Nettobeitrag";
                case 14:
                    return "Endalter B/R(0)";
                case 15:
                    return "garantierte BU-Rente (monatlich)";
                case 16:
                    return "BU-Rente aus Überschüssen";
                case 17:
                    return "Beruf";
                case 18:
                    return "Berufsgruppe";
                case 19:
                    return "VersSumme";
                case 20:
                    return "garantierte Todesfalleistung (1. Jahr)";
                case 21:
                    return "garantierte Erlebensfalleistung";
                case 22:
                    return "laufende Überschüsse (1)";
                case 23:
                    return "Schlussüberschuss (1)";
                case 24:
                    return "gesamte Erlebensfalleistung (1)";
                case 25:
                    return "laufende Überschüsse (2)";
                case 26:
                    return "Schlussüberschuss (2)";
                case 27:
                    return "gesamte Erlebensfalleistung (2)";
                case 28:
                    return "laufende Überschüsse (3)";
                case 29:
                    return "Schlussüberschuss (3)";
                case 30:
                    return "gesamte Erlebensfalleistung (3)";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Spaltenüberschrift zurückgeben f.d. RiskLVMitBuz
        /// </summary>
        /// <param name="index">Index der Spalte [0 .. n]</param>
        /// <returns>Spaltenüberschrift</returns>
        internal string UeberschriftRiskLVMitBuz(int index)
        {
            // Term life with BUZ: the same BU block at 11 to 18, then the term-life scenario
            // columns. 28 headers at indexes 0 to 27.
            switch (index)
            {
                case 0:
                    return "Lfd. Nr.";
                case 1:
                    return "Personal-Nr.";
                case 2:
                    return "Name, Vorname, Titel";
                case 3:
                    return "Geburtsdatum";
                case 4:
                    return "Geschlecht";
                case 5:
                    return "Betriebseintritt";
                case 6:
                    return "Eintrittsalter";
                case 7:
                    return "LV-Dauer";
                case 8:
                    return "Zahlweise";
                case 9:
                    return "Beitragszahlungsdauer";
                case 10:
                    return "Bruttobeitrag";
                case 11:
                    return "Bruttobeitrag (Hauptversicherung)";
                case 12:
                    return "Bruttobeitrag (B)";
                case 13:
                    return "Nettobeitrag";
                case 14:
                    return "Endalter B/R(0)";
                case 15:
                    return "garantierte BU-Rente (monatlich)";
                case 16:
                    return "BU-Rente aus Überschüssen";
                case 17:
                    return "Beruf";
                case 18:
                    return "Berufsgruppe";
                case 19:
                    return "VersSumme";
                case 20:
                    return "garantierte Todesfalleistung (1. Jahr)";
                case 21:
                    return "garantierte Erlebensfalleistung";
                case 22:
                    return "Erlebensfalleistung aus Überschüssen (1)";
                case 23:
                    return "gesamte Erlebensfalleistung (1)";
                case 24:
                    return "Erlebensfalleistung aus Überschüssen (2)";
                case 25:
                    return "gesamte Erlebensfalleistung (2)";
                case 26:
                    return "Erlebensfalleistung aus Überschüssen (3)";
                case 27:
                    return "gesamte Erlebensfalleistung (3)";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Erstellt Formatierungsinfo-Objekte für Zeilen mit Überschriften f.d. KapiLVOhneBuz.
        /// </summary>
        /// <param name="startzeile">Startzeile der Formatierung.</param>
        /// <returns>Liste mit Formatierungsinfo-Objekten.</returns>
        internal List<BT_ZellInfo> FormatInfos_UeberschriftKapiLVOhneBuz(int startzeile)
        {
            // Registers cells 0 to 23 of row startzeile for the 24 endowment headers without BUZ
            // and returns the group's list directly.
            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            for (int i = 0; i < 24; i++)
            {
                gruppe.ZelleHinzufuegen(startzeile, i); // alle Zellen fett drucken
            }
            gruppe.FettDruck = true;
            return gruppe.ListeZellInfos;
        }

        /// <summary>
        /// Erstellt Formatierungsinfo-Objekte für Zeilen mit Überschriften f.d. RiskLVOhneBuz.
        /// </summary>
        /// <param name="startzeile">Startzeile der Formatierung.</param>
        /// <returns>Liste mit Formatierungsinfo-Objekten.</returns>
        internal List<BT_ZellInfo> FormatInfos_UeberschriftRiskLVOhneBuz(int startzeile)
        {
            // Registers cells 0 to 20 for the 21 term-life headers without BUZ.
            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            for (int i = 0; i < 21; i++)
            {
                gruppe.ZelleHinzufuegen(startzeile, i); // alle Zellen fett drucken
            }
            gruppe.FettDruck = true;
            return gruppe.ListeZellInfos;
        }

        /// <summary>
        /// Erstellt Formatierungsinfo-Objekte für Zeilen mit Überschriften f.d. KapiLVMitBuz.
        /// </summary>
        /// <param name="startzeile">Startzeile der Formatierung.</param>
        /// <returns>Liste mit Formatierungsinfo-Objekten.</returns>
        internal List<BT_ZellInfo> FormatInfos_UeberschriftKapiLVMitBuz(int startzeile)
        {
            // Registers cells 0 to 30 for the 31 endowment headers with BUZ.
            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            for (int i = 0; i < 31; i++)
            {
                gruppe.ZelleHinzufuegen(startzeile, i); // alle Zellen fett drucken
            }
            gruppe.FettDruck = true;
            return gruppe.ListeZellInfos;
        }

        /// <summary>
        /// Erstellt Formatierungsinfo-Objekte für Zeilen mit Überschriften f.d. RiskLVMitBuz.
        /// </summary>
        /// <param name="startzeile">Startzeile der Formatierung.</param>
        /// <returns>Liste mit Formatierungsinfo-Objekten.</returns>
        internal List<BT_ZellInfo> FormatInfos_UeberschriftRiskLVMitBuz(int startzeile)
        {
            // Registers cells 0 to 27 for the 28 term-life headers with BUZ.
            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            for (int i = 0; i < 28; i++)
            {
                gruppe.ZelleHinzufuegen(startzeile, i); // alle Zellen fett drucken
            }
            gruppe.FettDruck = true;
            return gruppe.ListeZellInfos;
        }


        ///<summary>
        ///Liefert die Kopfzeilen für Variationsrechnung.
		///csv-Code: 1sc
        ///</summary>
        ///<returns> Kopfzeilen.</returns>
        internal string[] CSVKopfLVOhneBuz()
        {
            // Life insurance header without BUZ: six lines with end age and before-benefit surplus
            // use, the last one blank.
            return new string[]{
                "Variationsrechnung",
                "Tarif:;;" + BT_Sammlung.Tarifbezeichnung(produkt),
				"Vertragsbeginn:;;" + hv.Beginn_Datum.Substring(0,10),
                "Endalter:;;" + BT_Sammlung.GetEndalter(hv),
				"Überschussverwendung:;;" + BT_Sammlung.GetUeberschussverwendungVorLeistung(produkt),
                string.Empty
            };
        }

		/// <summary>
		/// Liefert die Kopfzeilen für Variationsrechnung im XLSX-Format
		/// </summary>
		/// <returns>Kopfzeilen</returns>
		internal string[][] CSVKopfLVOhneBuz_XLSX()
		{
			// A 6 by 3 grid. Row 5 is never assigned and keeps its preset empty value as the
			// separator row.
			string[][] kopfzeilen = new string[6][];
			for (int i = 0; i < 6; i++) {
					kopfzeilen[i] = new string[3];
					for (int j = 0; j < 3; j++) {
						kopfzeilen[i][j] = string.Empty;
					}
			}
			kopfzeilen[0][0] = "Variationsrechnung";
			kopfzeilen[1][0] = "Tarif:";
			kopfzeilen[1][2] = BT_Sammlung.Tarifbezeichnung(produkt);
			kopfzeilen[2][0] = "Vertragsbeginn:";
			kopfzeilen[2][2] = hv.Beginn_Datum.Substring(0,10);
			kopfzeilen[3][0] = "Endalter:";
			kopfzeilen[3][2] = BT_Sammlung.GetEndalter(hv);
			kopfzeilen[4][0] = "Überschussverwendung:";
			kopfzeilen[4][2] = BT_Sammlung.GetUeberschussverwendungVorLeistung(produkt);
			return kopfzeilen;
		}

        ///<summary>
        ///Liefert die Kopfzeilen für Variationsrechnung.
		///csv-Code: 1sd
        ///</summary>
        ///<returns> Kopfzeilen.</returns>
        internal string[] CSVKopfLVMitBuz()
        {
            string[] kopfzeilen = new string[6];
            kopfzeilen[0] = "Variationsrechnung";
            kopfzeilen[1] = "Tarif:;;" + BT_Sammlung.Tarifbezeichnung(produkt);
            kopfzeilen[2] = "Vertragsbeginn:;;" + hv.Beginn_Datum.Substring(0,10);
            kopfzeilen[3] = "Endalter:;;" + BT_Sammlung.GetEndalter(hv);
            kopfzeilen[4] = "Überschussverwendung:;;" + BT_Sammlung.GetUeberschussverwendungVorLeistung(produkt);
            // Searches the elementary products for a BT_ArbeitskraftAbsicherung that is not the
            // main insurance, first with Art Rente. Only if none exists does it try Art
            // Beitragsbefreiung. Whichever is found only switches the suffix on; its own data is
            // not read here.
            BT_ArbeitskraftAbsicherung zusatz = produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x=> x.IstHauptversicherung == false && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente ); //ist bereits elemntarprodukt
            if (zusatz == null)
            {
                zusatz = produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x.IstHauptversicherung == false && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung); //ist bereits elemntarprodukt
            }

            if (zusatz != null)
            {
                // The rider's surplus use becomes an extra field:
                // "Überschussverwendung:;;<HV>;Zusatzversicherung: <BUZ>". Without a matching
                // rider the line ends after the main value.
                kopfzeilen[4] += ";Zusatzversicherung: " + BT_Sammlung.GetUeberschussverwendungVorLeistungBUZ(produkt);
            }
            kopfzeilen[5] = string.Empty;
            return kopfzeilen;
        }

		/// <summary>
		/// Liefert die Kopfzeilen für Variationsrechnung im XLSX-Format
		/// </summary>
		/// <returns>Kopfzeilen</returns>
		internal string[][] CSVKopfLVMitBuz_XLSX()
		{
			// A 6 by 4 grid. The fourth column holds the rider text. Row 5 is never assigned and
			// stays empty.
			string[][] kopfzeilen = new string[6][];
			for (int i = 0; i < 6; i++) {
					kopfzeilen[i] = new string[4];
					for (int j = 0; j < 4; j++) {
						kopfzeilen[i][j] = string.Empty;
					}
			}
			kopfzeilen[0][0] = "Variationsrechnung";
			kopfzeilen[1][0] = "Tarif:";
			kopfzeilen[1][2] = BT_Sammlung.Tarifbezeichnung(produkt);
			kopfzeilen[2][0] = "Vertragsbeginn:";
			kopfzeilen[2][2] = hv.Beginn_Datum.Substring(0,10);
			kopfzeilen[3][0] = "Endalter:";
			kopfzeilen[3][2] = BT_Sammlung.GetEndalter(hv);
			kopfzeilen[4][0] = "Überschussverwendung:";
			kopfzeilen[4][2] = BT_Sammlung.GetUeberschussverwendungVorLeistung(produkt);
			// Same two-step rider search as in CSVKopfLVMitBuz: Rente first, then
			// Beitragsbefreiung.
			BT_ArbeitskraftAbsicherung zusatz = produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x.IstHauptversicherung == false && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente); //ist bereits elemntarprodukt
			if (zusatz == null)
			{
				zusatz = produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x.IstHauptversicherung == false && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung); //ist bereits elemntarprodukt
			}
			if (zusatz != null)
			{
				// Appends to the preset empty cell, so the stored text starts with a space: "
				// Zusatzversicherung: <BUZ>".
				kopfzeilen[4][3] += " Zusatzversicherung: " + BT_Sammlung.GetUeberschussverwendungVorLeistungBUZ(produkt);
			}
			return kopfzeilen;
		}

        /// <summary>
        /// Liefert die Fußzeilen
        /// </summary>
        /// <returns>Fußzeilen</returns>
        internal string[] CSVFussLV() // Kapitallebensversicherung / Risiko-Lebensversicherung
		{
			// Life insurance footer: four slots and three footnotes, with no unit appended. Slot 0
			// is blank only when rates exist. Without rates every slot is null.
			string[] fußzeilen = new string[4]; // Kapitallebensversicherung / Risiko-Lebensversicherung
            string[] zinssaetze = Zinssaetze;
            if (zinssaetze != null)
            {
                fußzeilen[0] = string.Empty;
                if (zinssaetze.Length > 0)
                {
                    fußzeilen[1] = "'(1);angenommener Gesamtzinssatz " + zinssaetze[0];
                }
                if (zinssaetze.Length > 1)
                {
                    fußzeilen[2] = "'(2);angenommener Gesamtzinssatz " + zinssaetze[1];
                }
                if (zinssaetze.Length > 2)
                {
                    fußzeilen[3] = "'(3);angenommener Gesamtzinssatz " + zinssaetze[2];
                }
            }
            return fußzeilen;
        }

        /// <summary>
        /// Liefert die Fußzeilen im XSLX-Styl
        /// </summary>
        /// <returns>Fußzeilen</returns>
        internal string[][] CSVFussLV_XLSX() // Kapitallebensversicherung / Risiko-Lebensversicherung
		{
			// A 4 by 2 grid preset to empty. Row 0 is never assigned and stays blank. Marker in
			// column 0, text in column 1.
			string[][] fußzeilen = new string[4][];
			for (int i = 0; i < 4; i++) {
				fußzeilen[i] = new string[2];
				for (int j = 0; j < 2; j++) {
					fußzeilen[i][j] = string.Empty;
				}
			}
            string[] zinssaetze = Zinssaetze;
            if (zinssaetze != null)
            {
                if (zinssaetze.Length > 0)
                {
                    fußzeilen[1][0] = "(1)";
                    fußzeilen[1][1] = "angenommener Gesamtzinssatz " + zinssaetze[0];
                }
                if (zinssaetze.Length > 1)
                {
                    fußzeilen[2][0] = "(2)";
                    fußzeilen[2][1] = "angenommener Gesamtzinssatz " + zinssaetze[1];
                }
                if (zinssaetze.Length > 2)
                {
                    fußzeilen[3][0] = "(3)";
                    fußzeilen[3][1] = "angenommener Gesamtzinssatz " + zinssaetze[2];
                }
            }
            return fußzeilen;
        }

        /// <summary>
        /// Liefert die Werte zu Spaltennamen
        /// </summary>
        /// <param name="spaltenname">Spaltenname</param>
        /// <returns>Wert, leerer String bei unbekannter Spalte</returns>
        internal string GetWertLV(string spaltenname)
        {
            // Shared lookup for the four endowment and term-life header lists, matching on exact
            // header text. Unknown texts give string.Empty.
            switch (spaltenname) {
                case "Lfd. Nr.":
                case "Personal-Nr.":
                    return BT_CSVReaderWriter.zusaetzlicheDatenLesen(antrag, spaltenname); //Spezialdaten!
                case "Name, Vorname, Titel":
                    return BT_Sammlung.GetNameVornameTitel(vp);
                case "Geburtsdatum":
                    return BT_Sammlung.GetGeburtsdatum(vp);
                case "Geschlecht":
                    return BT_Sammlung.GetGeschlecht(vp);
                case "Betriebseintritt":
                    return BT_Sammlung.GetBetriebseintritt(vp);
                case "Eintrittsalter":
                    return BT_Sammlung.GetEintrittsalter(vp, hv);
                case "LV-Dauer":
                    return BT_Sammlung.GetVertragslaufzeit(produkt);
                case "Zahlweise":
                    return BT_Sammlung.GetZahlweise(hv);
                case "Beitragszahlungsdauer":
                    return BT_Sammlung.GetZahldauer(produkt);
                case "Bruttobeitrag":
                    return BT_Sammlung.GetBruttoBeitrag(produkt);
                case "Nettobeitrag":
                    return BT_Sammlung.GetNettobeitrag(produkt);
                case "VersSumme":
                    return BT_Sammlung.GetVersicherungssumme(produkt);
                case "garantierte Todesfalleistung (1. Jahr)":
                    return BT_Sammlung.GetGarantierteTodesfallleistung(produkt);
                case "garantierte Erlebensfalleistung":
                    return BT_Sammlung.GetGarantierteErlebensfallleistung(produkt);
                case "laufende Überschüsse (1)":
                    // The endowment surplus columns pass the whole application to BT_Sammlung
                    // rather than produkt, with (n) mapped to Szenario n_n.
                    return BT_Sammlung.GetKapitalauszahlungAusLaufendenUeberschuessen(antrag, BT_ST_Szenario.Szenario1_1);
                case "Schlussüberschuss (1)":
                    return BT_Sammlung.GetKapitalauszahlungAusSchlussueberschuss(antrag, BT_ST_Szenario.Szenario1_1);
                case "gesamte Erlebensfalleistung (1)":
                    return BT_Sammlung.GetGesamteErlebensfallleistung(antrag, BT_ST_Szenario.Szenario1_1);
                case "laufende Überschüsse (2)":
                    return BT_Sammlung.GetKapitalauszahlungAusLaufendenUeberschuessen(antrag, BT_ST_Szenario.Szenario2_2);
                case "Schlussüberschuss (2)":
                    return BT_Sammlung.GetKapitalauszahlungAusSchlussueberschuss(antrag, BT_ST_Szenario.Szenario2_2);
                case "gesamte Erlebensfalleistung (2)":
                    return BT_Sammlung.GetGesamteErlebensfallleistung(antrag, BT_ST_Szenario.Szenario2_2);
                case "laufende Überschüsse (3)":
                    return BT_Sammlung.GetKapitalauszahlungAusLaufendenUeberschuessen(antrag, BT_ST_Szenario.Szenario3_3);
                case "Schlussüberschuss (3)":
                    return BT_Sammlung.GetKapitalauszahlungAusSchlussueberschuss(antrag, BT_ST_Szenario.Szenario3_3);
                case "gesamte Erlebensfalleistung (3)":
					return BT_Sammlung.GetGesamteErlebensfallleistung(antrag, BT_ST_Szenario.Szenario3_3);
				case "Erlebensfalleistung aus Überschüssen (1)":
					// The term-life surplus columns use produkt, not antrag, with the same
					// (n)-to-scenario mapping.
					return BT_Sammlung.GetErlebensfallleistungAusUeberschuss(produkt, BT_ST_Szenario.Szenario1_1);
				case "Erlebensfalleistung aus Überschüssen (2)":
					return BT_Sammlung.GetErlebensfallleistungAusUeberschuss(produkt, BT_ST_Szenario.Szenario2_2);
				case "Erlebensfalleistung aus Überschüssen (3)":
					return BT_Sammlung.GetErlebensfallleistungAusUeberschuss(produkt, BT_ST_Szenario.Szenario3_3);
                case "Bruttobeitrag (Hauptversicherung)":
                    return BT_Sammlung.GetBruttoBeitragHV(produkt);
                case "Bruttobeitrag (B)":
                    return BT_Sammlung.GetBruttoBeitragB(produkt);
                case "Endalter B/R(0)":
                    return BT_Sammlung.GetEndalter_B_R(produkt);
                case "garantierte BU-Rente (monatlich)":
                    // The monthly BU column reads GetGarBUZRente here, unlike GetWertIBUSBU for
                    // the same header text.
                    return BT_Sammlung.GetGarBUZRente(produkt);
                case "BU-Rente aus Überschüssen":
                    return BT_Sammlung.GetBonusrente(produkt);
                case "Beruf":
                    return BT_Sammlung.GetBeruf(vp);
                case "Berufsgruppe":
                    return BT_Sammlung.GetBerufsgruppe(vp);
                case "garantierte jährliche Hinterbliebenenrente":
                    return BT_Sammlung.GetHibliRenteJaehrlich(produkt);
                default:
                    return string.Empty;
            }
        }

        #endregion


        #region CSV.Sofortbeginnende Rente

        ///<summary>
        ///Liefert die Kopfzeilen für Variationsrechnung.
		///csv-Code: 2sc
        ///</summary>
        ///<returns> Kopfzeilen.</returns>
        internal string[] CSVKopfSofortbeginnendeRente()
        {
            // Row 3 starts as "Rentenbeginn:;;sofort;Rentengarantiezeit:;". The guarantee period
            // is appended only when the main insurance is a BT_Rente with a Garantiezeit whose
            // LaufzeitJahre has a value. Example: 10 gives "...;Rentengarantiezeit:;10 Jahre".
            // Otherwise the line ends with an empty field.
            string[] kopfzeilen = new string[6];
            kopfzeilen[0] = "Variationsrechnung";
            kopfzeilen[1] = "Tarif:;;" + BT_Sammlung.Tarifbezeichnung(produkt);
            kopfzeilen[2] = "Vertragsbeginn:;;" + hv.Beginn_Datum.Substring(0,10);
            kopfzeilen[3] = "Rentenbeginn:;;sofort;Rentengarantiezeit:;";
            // The as-cast yields null instead of throwing when the main insurance is not a
            // BT_Rente, and the guarantee period is then left out.
            BT_Rente renteHV = hv as BT_Rente;
            if (renteHV != null)
            {
                if (renteHV.Garantiezeit != null)
                {
                    if (renteHV.Garantiezeit.LaufzeitJahre.HasValue)
                    {
                        kopfzeilen[3] += renteHV.Garantiezeit.LaufzeitJahre.Value + " Jahre";
                    }
                }
            }
            // This surplus line is fixed text and is not read from the product.
            kopfzeilen[4] = "Überschussverwendung:;;dynamische Überschussrente (konventionelle Kapitalanlage) nach Rentenbeginn";
            kopfzeilen[5] = string.Empty;
            return kopfzeilen;
        }

		/// <summary>
		/// Liefert die Kopfzeilen für Variationsrechnung im XLSX-Format
		/// </summary>
		/// <returns>Kopfzeilen</returns>
		internal string[][] CSVKopfSofortbeginnendeRente_XLSX()
		{
			// A 6 by 5 grid. Row 3 uses columns 0, 2, 3 and 4. Row 5 is never assigned and keeps
			// its empty value.
			string[][] kopfzeilen = new string[6][];
			for (int i = 0; i < 6; i++) {
					kopfzeilen[i] = new string[5];
					for (int j = 0; j < 5; j++) {
						kopfzeilen[i][j] = string.Empty;
					}
			}
			kopfzeilen[0][0] = "Variationsrechnung";
			kopfzeilen[1][0] = "Tarif:";
			kopfzeilen[1][2] = BT_Sammlung.Tarifbezeichnung(produkt);
			kopfzeilen[2][0] = "Vertragsbeginn:";
			kopfzeilen[2][2] = hv.Beginn_Datum.Substring(0,10);
			kopfzeilen[3][0] = "Rentenbeginn:";
			kopfzeilen[3][2] = "sofort";
			kopfzeilen[3][3] = "Rentengarantiezeit:";
			BT_Rente renteHV = hv as BT_Rente;
			if (renteHV != null)
			{
				if (renteHV.Garantiezeit != null)
				{
					if (renteHV.Garantiezeit.LaufzeitJahre.HasValue)
					{
						// Same three checks as the CSV variant. If any fails, column 4 keeps its
						// preset empty value.
						kopfzeilen[3][4] = renteHV.Garantiezeit.LaufzeitJahre.Value + " Jahre";
					}
				}
			}
			kopfzeilen[4][0] = "Überschussverwendung:";
			kopfzeilen[4][2] = "dynamische Überschussrente (konventionelle Kapitalanlage) nach Rentenbeginn";
			return kopfzeilen;
		}

        /// <summary>
        /// Liefert die Fußzeilen für CSVSofortbeginnenenRente
        /// </summary>
        /// <returns>Fußzeilen</returns>
        internal string[] CSVFussSofortBeginnendeRente()
        {
            // Three footnotes with "%" appended without a space. Example: "2,5" gives
            // "'(1);angenommener Gesamtzinssatz 2,5%". Without rates all four slots stay null.
            string[] fußzeilen = new string[4]; 
            string[] zinssaetze = Zinssaetze;
            if (zinssaetze != null)
            {
                fußzeilen[0] = string.Empty;
                if (zinssaetze.Length > 0)
                {
                    fußzeilen[1] = "'(1);angenommener Gesamtzinssatz " + zinssaetze[0] + "%";
                }
                if (zinssaetze.Length > 1)
                {
                    fußzeilen[2] = "'(2);angenommener Gesamtzinssatz " + zinssaetze[1] + "%";
                }
                if (zinssaetze.Length > 2)
                {
                    fußzeilen[3] = "'(3);angenommener Gesamtzinssatz " + zinssaetze[2] + "%";
                }
            }
            return fußzeilen; 
        }

        /// <summary>
        /// Liefert die Fußzeilen im XLSX-Format für CSVSofortbeginnenenRente
        /// </summary>
        /// <returns>Fußzeilen</returns>
        internal string[][] CSVFussSofortBeginnendeRente_XLSX()
        {
			// A 4 by 2 grid preset to empty. Row 0 stays blank. The text cells carry the same unit
			// suffix as the CSV lines.
			string[][] fußzeilen = new string[4][];
			for (int i = 0; i < 4; i++) {
				fußzeilen[i] = new string[2];
				for (int j = 0; j < 2; j++) {
					fußzeilen[i][j] = string.Empty;
				}
			}
			string[] zinssaetze = Zinssaetze;
            if (zinssaetze != null)
            {
                if (zinssaetze.Length > 0)
                {
                    fußzeilen[1][0] = "(1)";
					fußzeilen[1][1] = "angenommener Gesamtzinssatz " + zinssaetze[0] + "%";
                }
                if (zinssaetze.Length > 1)
                {
                    fußzeilen[2][0] = "(2)";
					fußzeilen[2][1] = "angenommener Gesamtzinssatz " + zinssaetze[1] + "%";
                }
                if (zinssaetze.Length > 2)
                {
                    fußzeilen[3][0] = "(3)";
					fußzeilen[3][1] = "angenommener Gesamtzinssatz " + zinssaetze[2] + "%";
                }
            }
            return fußzeilen; 
        }

        /// <summary>
        /// Spaltenüberschrift zurückgeben f.d. SofortRentenOhneBuzHibli
        /// </summary>
        /// <param name="index">Index der Spalte [0 .. n]</param>
        /// <returns>Spaltenüberschrift</returns>
        internal string UeberschriftSofortRenteOhneHibli(int index)
        {
            // Immediate annuity without survivor: 20 headers at indexes 0 to 19, without
            // "Beitragszahlungsdauer". Each scenario has a monthly overschuss annuity and a
            // monthly total. Any other index returns null.
            switch (index)
            {
                case 0:
                    return "Lfd. Nr.";
                case 1:
                    return "Personal-Nr.";
                case 2:
                    return "Name, Vorname, Titel";
                case 3:
                    return "Geburtsdatum";
                case 4:
                    return "Geschlecht";
                case 5:
                    return "Betriebseintritt";
                case 6:
                    return "Eintrittsalter";
                case 7:
                    return "LV-Dauer";
                case 8:
                    return "Zahlweise";
                case 9:
                    return "Rentenbeginn";
                case 10:
                    return "Bruttobeitrag";
                case 11:
                    return "Nettobeitrag";
                case 12:
                    return "Jahresrente";
                case 13:
                    return "mtl. garantierte Rente";
                case 14:
                    return "mtl. Rente aus Überschüssen (1)";
                case 15:
                    return "mtl. Gesamtrente (1)";
                case 16:
                    return "mtl. Rente aus Überschüssen (2)";
                case 17:
                    return "mtl. Gesamtrente (2)";
                case 18:
                    return "mtl. Rente aus Überschüssen (3)";
                case 19:
                    return "mtl. Gesamtrente (3)";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Spaltenüberschrift zurückgeben f.d. SofortRentenMitHibli
        /// </summary>
        /// <param name="index">Index der Spalte [0 .. n]</param>
        /// <returns>Spaltenüberschrift</returns>
        internal string UeberschriftSofortRenteMitHibli(int index)
        {
            // With survivor: "Geburtsdatum 2.VP" at 6 and the survivor annuity at 14, but no
            // "Geschlecht 2.VP". 22 headers at indexes 0 to 21.
            switch (index)
            {
                case 0:
                    return "Lfd. Nr.";
                case 1:
                    return "Personal-Nr.";
                case 2:
                    return "Name, Vorname, Titel";
                case 3:
                    return "Geburtsdatum";
                case 4:
                    return "Geschlecht";
                case 5:
                    return "Betriebseintritt";
                case 6:
                    return "Geburtsdatum 2.VP";
                case 7:
                    return "Eintrittsalter";
                case 8:
                    return "LV-Dauer";
                case 9:
                    return "Zahlweise";
                case 10:
                    return "Rentenbeginn";
                case 11:
                    return "Bruttobeitrag";
                case 12:
                    return "Nettobeitrag";
                case 13:
                    return "Jahresrente";
                case 14:
                    return "garantierte jährliche Hinterbliebenenrente";
                case 15:
                    return "mtl. garantierte Rente";
                case 16:
                    return "mtl. Rente aus Überschüssen (1)";
                case 17:
                    return "mtl. Gesamtrente (1)";
                case 18:
                    return "mtl. Rente aus Überschüssen (2)";
                case 19:
                    return "mtl. Gesamtrente (2)";
                case 20:
                    return "mtl. Rente aus Überschüssen (3)";
                case 21:
                    return "mtl. Gesamtrente (3)";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Erstellt Formatierungsinfo-Objekte für Zeilen mit Überschriften f.d. SofortRentenOhneBuzHibli.
        /// </summary>
        /// <param name="startzeile">Startzeile der Formatierung.</param>
        /// <returns>Liste mit Formatierungsinfo-Objekten für XLSX.</returns>
        internal List<BT_ZellInfo> FormatInfos_UeberschriftSofortRenteOhneHibli(int startzeile)
        {
            // Registers cells 0 to 20 of row startzeile, 21 cells for the 20 headers of
            // UeberschriftSofortRenteOhneHibli.
            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            for (int i = 0; i < 21; i++)
            {
                gruppe.ZelleHinzufuegen(startzeile, i); // alle Zellen fett drucken
            }
            gruppe.FettDruck = true;
            return gruppe.ListeZellInfos;
        }

        /// <summary>
        /// Erstellt Formatierungsinfo-Objekte für Zeilen mit Überschriften f.d. SofortRentenMitHibli.
        /// </summary>
        /// <param name="startzeile">Startzeile der Formatierung.</param>
        /// <returns>Liste mit Formatierungsinfo-Objekten für XLSX.</returns>
        internal List<BT_ZellInfo> FormatInfos_UeberschriftSofortRenteMitHibli(int startzeile)
        {
            // Registers cells 0 to 22 of row startzeile, 23 cells for the 22 headers of
            // UeberschriftSofortRenteMitHibli.
            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            for (int i = 0; i < 23; i++)
            {
                gruppe.ZelleHinzufuegen(startzeile, i); // alle Zellen fett drucken
            }
            gruppe.FettDruck = true;
            return gruppe.ListeZellInfos;
        }

        /// <summary>
        /// Liefert die Werte zu Spaltennamen
        /// </summary>
        /// <param name="spaltenname">Spaltenname</param>
        /// <returns>Wert, null bei unbekannter Spalte</returns>
        internal string GetWertSofortRenten(string spaltenname)
        {
            // Same exact-text matching as the other lookups, but an unknown header returns null
            // rather than string.Empty, so callers must handle a null value for this product
            // family.
            switch (spaltenname) {
                case "Lfd. Nr.": case "Personal-Nr.":
                    return BT_CSVReaderWriter.zusaetzlicheDatenLesen(antrag, spaltenname); //Spezialdaten!
                case "Name, Vorname, Titel":
                    return BT_Sammlung.GetNameVornameTitel(vp);
                case "Geburtsdatum":
                    return BT_Sammlung.GetGeburtsdatum(vp);
                case "Geschlecht":
                    return BT_Sammlung.GetGeschlecht(vp);
                case "Betriebseintritt":
                    return BT_Sammlung.GetBetriebseintritt(vp);
                case "Geburtsdatum 2.VP":
                    // Passes mvp, which is null when no co-insured person exists or none matched.
                    return BT_Sammlung.GetGeburtsdatum(mvp);
                case "Eintrittsalter":
                    return BT_Sammlung.GetEintrittsalter(vp, hv);
                case "LV-Dauer":
                    return BT_Sammlung.GetVertragslaufzeit(produkt);
                case "Zahlweise":
                    return BT_Sammlung.GetZahlweise(hv);
                case "Beitragszahlungsdauer":
                    return BT_Sammlung.GetZahldauer(produkt);
                case "Rentenbeginn":
                    return BT_Sammlung.GetRentenbeginn(hv);
                case "Bruttobeitrag":
                    return BT_Sammlung.GetBruttoBeitrag(produkt);
                case "Nettobeitrag":
                    return BT_Sammlung.GetNettobeitrag(produkt);
                case "Jahresrente":
                    return BT_Sammlung.GetGarantierteJaehrlicheLeistung(produkt);
                case "garantierte jährliche Hinterbliebenenrente":
                    return BT_Sammlung.GetHibliRenteJaehrlich(produkt);
                case "mtl. garantierte Rente":
                    return BT_Sammlung.GetGarantierteRenteMonatlich(produkt);
                case "mtl. Rente aus Überschüssen (1)":
                    // The monthly overschuss annuity per scenario passes the whole application,
                    // while the matching total on the next case uses produkt. In both, (n) maps to
                    // Szenario n_n.
                    return BT_Sammlung.GetRenteMtlAusUeberschuessen(antrag, BT_ST_Szenario.Szenario1_1);
                case "mtl. Gesamtrente (1)":
                    return BT_Sammlung.GetGesamteRenteMonatlich(produkt, BT_ST_Szenario.Szenario1_1);
                case "mtl. Rente aus Überschüssen (2)":
                    return BT_Sammlung.GetRenteMtlAusUeberschuessen(antrag, BT_ST_Szenario.Szenario2_2);
                case "mtl. Gesamtrente (2)":
                    return BT_Sammlung.GetGesamteRenteMonatlich(produkt, BT_ST_Szenario.Szenario2_2);
                case "mtl. Rente aus Überschüssen (3)":
                    return BT_Sammlung.GetRenteMtlAusUeberschuessen(antrag, BT_ST_Szenario.Szenario3_3);
                case "mtl. Gesamtrente (3)":
                    return BT_Sammlung.GetGesamteRenteMonatlich(produkt, BT_ST_Szenario.Szenario3_3);
                default:
                    return null;
            }
        }

        #endregion
	}
}
