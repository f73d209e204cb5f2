/*
 * Builds a life-insurance application object (BT_Antrag) from one parsed CSV row, then can enrich
 * it with prior-contract rows read from a SQL Server table. BestueckeAntrag runs first and fills
 * the persons, a sales product, an intermediary and a BT_BestandsaktionDaten entry.
 * ErgaenzeMitVorVertragsDaten later looks that entry up again, so it needs BestueckeAntrag to have
 * run on the same antrag. It adds one prior insurance (BT_VorNebenVersicherung) per database row
 * through a chain of Bestuecke…4VorNebenVersicherung helpers: contract, sales product, product,
 * then elementary products. Every helper reports failure the same way: it returns false and puts
 * the text in its out meldung, and most also catch any exception and return its full ToString().
 * The only instance state is the two test-automat settings, which change the FachlicheNummer
 * written in BestueckeAntrag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global.Suche;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace BestandsaktionLebenCsv
{
    /// <summary>
    /// Holds no data between calls except the test-automat flag and its replacement number. Every
    /// public call builds its own Konverter and Tools helpers and writes only into the objects
    /// passed in, so one instance can be reused for many CSV rows as long as those two settings are
    /// right for each row.
    /// </summary>
    internal class BestueckeBiPROKlassen
    {
        /// <summary>
        /// Read only in BestueckeAntrag. When true, together with a non-empty
        /// FachlicheIdAufrufTestautomat, it swaps the FachlicheNummer taken from the CSV row for
        /// the test-automat value.
        /// </summary>
        private Boolean aufrufAusTestautomat = false;  // Flag, um zu wissen, ob der Aufruf aus dem Testautomat erfolgte.'

        /// <summary>
        /// Starts empty, and while it is empty no replacement happens even when
        /// AufrufAusTestautomat is true. Example: flag true and value "999" means FachlicheNummer
        /// becomes "999" whatever the CSV row says.
        /// </summary>
        private string fachlicheIdAufrufTestautomat = string.Empty;

        public string FachlicheIdAufrufTestautomat
        {
            get { return fachlicheIdAufrufTestautomat; }
            set { fachlicheIdAufrufTestautomat = value; }
        }
        public bool AufrufAusTestautomat
        {
            get { return this.aufrufAusTestautomat; }
            set { this.aufrufAusTestautomat = value; }
        }
        /// <summary>
        /// Fills antrag from one CSV row in a fixed order: Bestandsaktion data, first person,
        /// optional second person, sales product, then intermediary. Each step can end the method
        /// with false and a meldung. aAntrag is passed through to the person and product helpers,
        /// which read its Modulname and build a BT_Leben from it, so it must not be null. On
        /// success meldung is reset to empty, because helper calls such as HoleZuweisung can leave
        /// text in it even when they succeed. Any exception, for example an Endalter or
        /// Geburtsdatum array that is too short, ends in the catch, which returns false.
        /// </summary>
        public Boolean BestueckeAntrag(ref BT_Antrag antrag, BT_CsvZeile csvZeile, out string meldung, BT_Antrag aAntrag)
        {
            meldung = string.Empty;
            try
            {
                Konverter konv = new Konverter();

                // The consent flag is set only when the column has text. An empty column leaves
                // the property at its default instead of forcing it to false.
                if (!string.IsNullOrEmpty(csvZeile.EinwilligungSteuerlicheDatenuebermittlung))
                {
                    antrag.EinwilligungSteuerlicheDatenuebermittlung = konv.Konvertiere2Boolean(csvZeile.EinwilligungSteuerlicheDatenuebermittlung, "Einwilligung steuerliche Datenuebermittlung");
                }

                // Only a value that parses and is above zero becomes SummeUndBeitragsVorgabeWert.
                // For example, "2500" gives 2500, while "0", "-10" or "abc" leave it null.
                // decimal.TryParse uses the current culture, so the decimal separator depends on
                // where the process runs.
                decimal? summeUndBeitragsVO = null;
                if (!string.IsNullOrEmpty(csvZeile.Vorgabewert))
                {
                    decimal decVorgabeWert = 0;
                    if (decimal.TryParse(csvZeile.Vorgabewert, out decVorgabeWert) && decVorgabeWert > 0)
                    {
                        summeUndBeitragsVO = decVorgabeWert;
                    }
                }

                // EvradorBestandsaktion is always false here, so the two Evrador branches below
                // never run from this method.
                BT_BestandsaktionDaten bestandsaktionDaten = new BT_BestandsaktionDaten() {
                    EvradorBestandsaktion = false
                    , Aktionsnummer = csvZeile.Aktionsnummer
                    , FachlicheNummer = csvZeile.FachlicheAktionsnummer
                    , Kundensatznummer = csvZeile.Kundennummer
                    , SummeUndBeitragsVorgabeWert = summeUndBeitragsVO
                };

                // The first Endalter entry has priority. Example: ["65", "67"] gives 65. An empty
                // list gives null here, and nothing is set.
                string endalterAktionsuebergabestring = csvZeile.Endalter.FirstOrDefault();
                int endalterAktionsuebergabe;
                if (!string.IsNullOrEmpty(endalterAktionsuebergabestring) && Int32.TryParse(endalterAktionsuebergabestring, out endalterAktionsuebergabe))
                {
                    bestandsaktionDaten.EndalterAusDerUebergabedatei = endalterAktionsuebergabe;
                }

                // The last entry is used only when the first one is null or whitespace. ["", "67"]
                // gives 67. When the first entry is non-blank but does not parse, for example
                // ["x", "67"], neither value is taken. With a one-element list First and Last are
                // the same string, so the second check cannot overwrite the first.
                string endalterMBUBestandsdatei = csvZeile.Endalter.LastOrDefault();
                int endalterMBUBestand;
                if (!string.IsNullOrEmpty(endalterMBUBestandsdatei) && string.IsNullOrWhiteSpace(endalterAktionsuebergabestring) && Int32.TryParse(endalterMBUBestandsdatei, out endalterMBUBestand))
                {
                    bestandsaktionDaten.EndalterAusDerUebergabedatei = endalterMBUBestand;
                }

                // Runs after the CSV values are copied in, so the test-automat number wins over
                // csvZeile.FachlicheAktionsnummer. Every later check on FachlicheNummer ("110",
                // "206", "999", "Leben", "Stapelverarbeitung") therefore sees the replaced value.
                if (this.AufrufAusTestautomat)
                {
                    //Im Falle des Aufrufs aus dem TA wird die FachlicheAktionsnummer ueberschrieben, da sonst unter Umstaenden falsche
                    //Counter verwendet werden (etwa wie im Fall AS19263)
                    if (!string.IsNullOrEmpty(FachlicheIdAufrufTestautomat))
                    {
                        bestandsaktionDaten.FachlicheNummer = FachlicheIdAufrufTestautomat;
                    }
                }

                if (bestandsaktionDaten.EvradorBestandsaktion.HasValue)
                {
                    if (bestandsaktionDaten.EvradorBestandsaktion.Value)
                    {
                        if (!string.IsNullOrEmpty(csvZeile.AusgangsVorvertragVersicherungsscheinnummer))
                        {
                            string vsNummer = csvZeile.AusgangsVorvertragVersicherungsscheinnummer.Trim();
                            if (vsNummer.Length < 12)
                            {
                                vsNummer = vsNummer.PadLeft(12, '0');
                            }
                            BT_Vertragsnummer vertragsnummer = new BT_Vertragsnummer();
                            vertragsnummer.Versicherungsscheinnummer = vsNummer;

                            BT_VorNebenVersicherung vorNebenVersicherung = new BT_VorNebenVersicherung();
                            vorNebenVersicherung.Vertragsnummer.Add(vertragsnummer);

                            if (bestandsaktionDaten != null)
                            {
                                bestandsaktionDaten.AusgangsVorNebenVersicherung = vorNebenVersicherung;
                            }
                        }
                    }
                }
                // The entry is added before any person is built. BestueckePerson writes into this
                // same object (BerufAngepasst, the Berufstaetigkeit from the
                // Uebergabeschnittstelle), and ErgaenzeMitVorVertragsDaten later finds it by type
                // in this list.
                antrag.ZusaetzlicheGeschaeftsvorgangDaten.Add(bestandsaktionDaten);

                BT_Person person = new BT_Person();
                bool rueckgabeWertSimpleInit = true;
                // Index 0 picks the first person's entries in each per-person CSV array.
                if (!this.BestueckePerson(0, ref person, csvZeile, bestandsaktionDaten, out meldung, aAntrag))
                {
                    rueckgabeWertSimpleInit = false;
                }
                // The person is added and made Versicherungsnehmer even when BestueckePerson
                // failed. Only afterwards does the method return false, so the caller gets a
                // partly filled antrag together with the meldung.
                antrag.Partner.Add(person);

                antrag.Versicherungsnehmer = new BT_Versicherungsnehmer();
                antrag.Versicherungsnehmer.PartnerID = person.PartnerID;

                if (!rueckgabeWertSimpleInit)
                {
                    return false;
                }

                // A second person is built only when its Geburtsdatum entry is non-blank. The
                // partner list then has two entries, and that count decides whether
                // BestueckeProdukt adds an elementary product. A Geburtsdatum array with fewer
                // than two entries throws here and ends in the catch.
                if (!string.IsNullOrWhiteSpace(csvZeile.Geburtsdatum[1]))
                {
                    person = new BT_Person();
                    if (!BestueckePerson(1, ref person, csvZeile, bestandsaktionDaten, out meldung, aAntrag))
                    {
                        return false;
                    }
                    antrag.Partner.Add(person);
                }

                BT_Verkaufsprodukt verkaufsprodukt = new BT_Verkaufsprodukt();
                // Receives the partner list as it stands now, so the order of the two persons is
                // fixed: index 0 is the first CSV person and index 1 the second.
                if (!this.BestueckeVerkaufsprodukt(ref verkaufsprodukt, antrag.Partner, out meldung, aAntrag))
                {
                    return false;
                }
                antrag.Verkaufsprodukt.Add(verkaufsprodukt);

                BT_Vermittler vermittler = new BT_Vermittler();
                // Fills the intermediary from the CSV Betreuungsstelle only. It stays empty when
                // that column is empty, and ErgaenzeMitVorVertragsDaten later expects exactly one
                // Vermittler in antrag.Vermittler.
                if (!this.BestueckeLeerenVermittler(ref vermittler, csvZeile, bestandsaktionDaten, out meldung))
                {
                    return false;
                }

                if (bestandsaktionDaten.EvradorBestandsaktion.HasValue)
                {
                    if (bestandsaktionDaten.EvradorBestandsaktion.Value)
                    {
                        if (!string.IsNullOrEmpty(vermittler.GetBetreuungsstelle()))
                        {
                            bestandsaktionDaten.AusgangsVermittler = vermittler;
                        }
                    }
                }

                // Exactly one Vermittler is added per call. This is what
                // antrag.Vermittler.Single() in ErgaenzeMitVorVertragsDaten relies on.
                antrag.Vermittler.Add(vermittler);
            }
            catch (Exception ex)
            {
                // The message carries the full exception text including the stack trace. The
                // success path further down clears meldung, so it is never left over after a true
                // result.
                meldung = ex.ToString();
                return false;
            }

            //In Case of Succes:
            meldung = string.Empty;

            return true;
        }

        /// <summary>
        /// Adds prior-contract data for one customer record to an antrag already filled by
        /// BestueckeAntrag. A null antrag throws ArgumentNullException, and a missing
        /// BT_BestandsaktionDaten entry returns false. The first matching row supplies the
        /// intermediary step, the child count and the total gross premium. Each row becomes one
        /// BT_VorNebenVersicherung, but only when the first row's Anzahl_Riestervertraege is
        /// non-empty. Columns are read with GetString and GetDateTime, so a NULL value in any
        /// column that is touched throws and ends in a catch with false.
        /// </summary>
        public Boolean ErgaenzeMitVorVertragsDaten(string connectDB, BT_Antrag antrag, string kundensatzID, string kbmavNummer, out string meldung)
        {
            if (antrag == null)
            {
                throw new ArgumentNullException("antrag");
            }
            meldung = string.Empty;

            // Takes the first entry of type BT_BestandsaktionDaten. BestueckeAntrag adds one of
            // these, so on an antrag not filled by it this returns false with a short message.
            BT_ZusaetzlicheGeschaeftsvorgangDaten zusaetzlicheGeschaeftsvorgangDaten = antrag.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault();
            if(zusaetzlicheGeschaeftsvorgangDaten == null)
            {
                meldung = string.Format("keine Bestandaktionsdaten vorhanden");
                return false;
            }

            try
            {
                // The outer try covers opening the connection, for example an invalid connection
                // string or an unreachable server, and its messages are prefixed "Out". The inner
                // try covers the query and the reading of rows.
                using (SqlConnection con = new SqlConnection(connectDB))
                {
                    con.Open();

                    // Rows come ordered by ID, so the lowest ID is the row that drives the
                    // Vermittler and Bestandsaktion values below, and the list of prior insurances
                    // keeps the table order.
                    SqlCommand cmd = new SqlCommand("select * from LebenbestandsaktionenVorvertragsdaten where KundensatzID = @KundensatzID AND Aktionsnummer like @Aktionsnummer order by ID", con);
                    cmd.Parameters.Add(new SqlParameter("@KundensatzID", kundensatzID));
                    // Wrapping the number in % makes this a substring match. kbmavNummer "123"
                    // also matches an Aktionsnummer such as "A1234", and an empty kbmavNummer
                    // matches every Aktionsnummer of the customer record.
                    cmd.Parameters.Add(new SqlParameter("@Aktionsnummer", "%" + kbmavNummer + "%"));
                    try
                    {
                        SqlDataReader sqlDataReader = cmd.ExecuteReader();
                        if (sqlDataReader != null)
                        {
                            // With no matching rows the method stops with a multi-line user
                            // message and leaves the antrag unchanged.
                            if (!sqlDataReader.HasRows)
                            {
                                meldung = Environment.NewLine + "Für die KundensatzId " + kundensatzID + " konnten keine Vorvertragsdaten ermittelt werden."
                                                              + Environment.NewLine + "Womöglich sind diese Vorvertragsdaten nicht für diese Aktion zulässig."
                                                              + Environment.NewLine + "Sollte dies nicht der Fall sein, fordern Sie bitte eine neue Potentialdatei im .csv - Format an."
                                                              + Environment.NewLine + "Sollte der Fehler weiterhin bestehen, wenden Sie sich bitte an den zuständigen Systemberater.";
                                return false;
                            }

                            // Moves to the first row. HasRows was checked above, so this read has
                            // data.
                            sqlDataReader.Read();

                            // Single() throws unless there is exactly one Vermittler. The inner
                            // catch turns that into an "Exeption …" message with false.
                            BT_Vermittler vermittler = antrag.Vermittler.Single();
                            if (!this.BestueckeVermittler(ref vermittler, connectDB, sqlDataReader, out meldung))
                            {
                                return false;
                            }

                            BT_BestandsaktionDaten bTBestandsaktionDaten = zusaetzlicheGeschaeftsvorgangDaten as BT_BestandsaktionDaten;

                            if (bTBestandsaktionDaten != null)
                            {
                                int anzahlKinder = 0;
                                // A value that does not parse as an integer is ignored, and
                                // VorvertragsdatenAnzahlKinder keeps its previous value. A NULL
                                // column throws in GetString before TryParse is reached.
                                if (Int32.TryParse(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Anzahl_Kinder")), out anzahlKinder))
                                {
                                    bTBestandsaktionDaten.VorvertragsdatenAnzahlKinder = anzahlKinder;
                                }
                                // The column is read up to three times. An empty value is skipped,
                                // and a non-numeric value is ignored quietly by TryParse. Only a
                                // parsed value creates the BT_Beitrag stored as the total annual
                                // premium of all prior contracts.
                                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("GesamtJahresBruttoBeitrag"))))
                                {
                                    decimal bruttobeitragAusVorvertragsdatenInvalid = 0;
                                    if (decimal.TryParse(sqlDataReader.GetString(sqlDataReader.GetOrdinal("GesamtJahresBruttoBeitrag")), out bruttobeitragAusVorvertragsdatenInvalid))
                                    {
                                        BT_Beitrag beitragAusVorvertragsdaten = new BT_Beitrag();
                                        beitragAusVorvertragsdaten.Betrag = bruttobeitragAusVorvertragsdatenInvalid;

                                        // ArtID 01: Gesamtbeitrag gemäß Inkasso inkl. Bearbeitungskosten
                                        beitragAusVorvertragsdaten.ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01;

                                        bTBestandsaktionDaten.GesamtJahresBeitragAllerVorvertraege = beitragAusVorvertragsdaten;
                                    }
                                }
                            }

                            // The whole prior-insurance list depends on this column in the first
                            // row. When it is empty, no BT_VorNebenVersicherung is added for any
                            // row. A non-numeric value makes Convert.ToInt32 throw, which ends in
                            // the inner catch.
                            if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Anzahl_Riestervertraege"))))
                            {
                                int anzahlRiestervertraegeAusVorvertragsdaten = Convert.ToInt32(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Anzahl_Riestervertraege")));
                                if (bTBestandsaktionDaten != null)
                                {
                                    bTBestandsaktionDaten.AnzahlRelevanterRiestervertraege = anzahlRiestervertraegeAusVorvertragsdaten;
                                }


                                // The first row was already read, so it is turned into the first
                                // prior insurance here, before the loop moves to the next rows.
                                BT_VorNebenVersicherung vorNebenVersicherung = new BT_VorNebenVersicherung();
                                if (!this.BestueckeVorNebenVersicherung(ref vorNebenVersicherung, connectDB, sqlDataReader, out meldung))
                                {
                                    return false;
                                }
                                antrag.VorNebenVersicherung.Add(vorNebenVersicherung);

                                int zaehlerWiederholungen = 0;
                                // Each further row gives one more BT_VorNebenVersicherung, in ID
                                // order. Example: three matching rows give three entries. The
                                // first failure stops the loop with false, and the entries added
                                // so far stay in antrag.VorNebenVersicherung.
                                while (sqlDataReader.Read())
                                {
                                    vorNebenVersicherung = new BT_VorNebenVersicherung();
                                    if (!this.BestueckeVorNebenVersicherung(ref vorNebenVersicherung, connectDB, sqlDataReader, out meldung))
                                    {
                                        return false;
                                    }
                                    antrag.VorNebenVersicherung.Add(vorNebenVersicherung);

                                    zaehlerWiederholungen++;
                                }
                            }
                        }
                    }
                    catch (SqlException sqlEx)
                    {
                        // SqlException is caught before the general Exception so that the message
                        // names the kind of failure. Both return false, and the using block still
                        // closes the connection.
                        meldung = string.Format("SqlException {0}", sqlEx.ToString());
                        return false;
                    }
                    catch (Exception ex)
                    {
                        meldung = string.Format("Exeption {0}", ex.ToString());
                        return false;

                    }
                }
            }
            catch (SqlException sqlEx)
            {
                // Failures outside the inner try, such as con.Open(), land here.
                meldung = string.Format("Out SqlException {0}", sqlEx.ToString());
                return false;
            }
            catch (Exception ox)
            {
                meldung = string.Format("Out Exeption {0}", ox.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the CSV Betreuungsstelle into the Vermittler as Betreuungsstelle, Inkassostelle
        /// and VermittlernummerVU. An empty column leaves the Vermittler untouched and still
        /// returns true. Exceptions, for example from a null FachlicheNummer in the Equals call,
        /// are caught and return false.
        /// </summary>
        private Boolean BestueckeLeerenVermittler(ref BT_Vermittler vermittler, BT_CsvZeile csvZeile, BT_BestandsaktionDaten bestandsaktionDaten, out string meldung)
        {
            meldung = string.Empty;

            try
            {
                if (vermittler != null)
                {
                    if (!string.IsNullOrEmpty(csvZeile.AusgangsVorvertragBetreuungsstelle))
                    {
                        string inkasostelle = string.Empty;
                        inkasostelle = csvZeile.AusgangsVorvertragBetreuungsstelle;

                        // For FachlicheNummer "110" only the Inkassostelle gets a fixed value.
                        // Betreuungsstelle and VermittlernummerVU still take the CSV value.
                        if (bestandsaktionDaten != null && bestandsaktionDaten.FachlicheNummer.Equals("110"))
                        {
                            inkasostelle = "610010174";
                        }

                        // The Inkassostelle is set before the Betreuungsstelle. BestueckeAntrag
                        // later reads the Betreuungsstelle back through GetBetreuungsstelle.
                        vermittler.SetInkassostelle(inkasostelle);
                        vermittler.SetBetreuungsstelle(csvZeile.AusgangsVorvertragBetreuungsstelle);
                        vermittler.VermittlernummerVU = csvZeile.AusgangsVorvertragBetreuungsstelle;
                    }
                }
            }
            catch (Exception ex)
            {
                meldung = ex.ToString();
                return false;
            }

            return true;
        }
        
        private Boolean BestueckeVermittler(ref BT_Vermittler vermittler, string connectDB, SqlDataReader sqlDataReader, out string meldung)
        {
            Konverter konv = new Konverter();
            meldung = string.Empty;

            try
            {
            }
            catch (Exception ex)
            {
                meldung = ex.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the standard missing-field text. An empty feldName gives an empty string.
        /// Example: kundenNummer "4711", feldName "Name" gives " Kundennummer aus der .csv - Datei:
        /// 4711", a line break, then "Das Feld &lt;Name&gt; ist ein Pflichtfeld. …". An empty
        /// kundenNummer drops the first line.
        /// </summary>
        private string ErzeugeFehlendesPflichtfeldMeldung(string kundenNummer, string feldName)
        {
            string fehlermeldung = string.Empty;

            if (!string.IsNullOrEmpty(feldName))
            {
                fehlermeldung = "Das Feld <" + feldName
                    + "> ist ein Pflichtfeld. Ohne diesen Wert ist keine Verarbeitung möglich. Bitte korrigieren Sie dies.";

                if (!string.IsNullOrEmpty(kundenNummer))
                {
                    fehlermeldung = " Kundennummer aus der .csv - Datei: " + kundenNummer + Environment.NewLine + fehlermeldung;
                }
            }

            return fehlermeldung;
        }

        /// <summary>
        /// Fills one person from the CSV arrays at index art (0 = first person, 1 = second).
        /// Required fields are checked in a fixed order: Geburtsdatum, Name, Vorname, Beruf,
        /// Geschlecht, Strasse, Ort, Postleitzahl. The first missing one ends the method with that
        /// field's message, so later fields are never checked. In the Modulname-"Maja" case the
        /// second person is reduced to birth date, name and Beruf, and the method returns early.
        /// Exceptions from the converters or Enum.Parse end in the catch with false.
        /// </summary>
        private Boolean BestueckePerson(int art, ref BT_Person person, BT_CsvZeile csvZeile,
             BT_BestandsaktionDaten bestandsaktionDaten, out string meldung, BT_Antrag aAntrag)
        {
            Tools tools = new Tools();
            Konverter konv = new Konverter();
            Boolean evradorBestandsaktion = false;
            meldung = string.Empty;

            try
            {
                // A case-sensitive substring test on the module name. "Maja" must appear with
                // exactly this casing, and a null Modulname throws into the catch.
                if (aAntrag.Modulname.Contains("Maja"))
                {
                    evradorBestandsaktion = true;
                }

                bool hautfGeschaeftsvorgang = false;
                // True only for the second person in the "Maja" case. Non-short-circuit &
                // evaluates both sides, which makes no difference here because both are plain
                // bools.
                if ((art > 0) & evradorBestandsaktion)
                {
                    hautfGeschaeftsvorgang = true;
                }

                if (person != null)
                {
                    // Every call makes a new GUID, so each person gets a distinct PartnerID. The
                    // Versicherungsnehmer and the elementary-product roles refer to persons only
                    // through this ID.
                    person.PartnerID = Guid.NewGuid().ToString();

                    // Both persons get the same PartnernummerVM, because it comes from the single
                    // Kundennummer of the row.
                    if (!string.IsNullOrEmpty(csvZeile.Kundennummer))
                    {
                        person.PartnernummerVM = csvZeile.Kundennummer;
                    }


                    // The birth date is required for every person, the reduced second person
                    // included. An empty entry returns false with the standard missing-field
                    // message.
                    if (!string.IsNullOrEmpty(csvZeile.Geburtsdatum[art]))
                    {
                        person.Geburtsdatum_DateTime = konv.Konvertiere2DateTime(csvZeile.Geburtsdatum[art], "Geburtsdatum");
                    }
                    else
                    {
                        meldung = this.ErzeugeFehlendesPflichtfeldMeldung(csvZeile.Kundennummer, "Geburtsdatum");
                        return false;
                    }

                    // Name and Vorname are required unless this is the reduced second person. In
                    // that case empty values are skipped and the properties stay unset.
                    if (!string.IsNullOrEmpty(csvZeile.Name[art]))
                    {
                        person.Name = csvZeile.Name[art];
                    }
                    else
                    {
                        if (!hautfGeschaeftsvorgang)
                        {
                            meldung = this.ErzeugeFehlendesPflichtfeldMeldung(csvZeile.Kundennummer, "Name");
                            return false;
                        }
                    }

                    if (!string.IsNullOrEmpty(csvZeile.Vorname[art]))
                    {
                        person.Vorname = csvZeile.Vorname[art];
                    }
                    else
                    {
                        if (!hautfGeschaeftsvorgang)
                        {
                            meldung = this.ErzeugeFehlendesPflichtfeldMeldung(csvZeile.Kundennummer, "Vorname");
                            return false;
                        }
                    }

                    // Decides whether Beruf is handled at all. Cases: art 0 without "Maja" does
                    // it, art 0 with "Maja" skips it, and art 1 always does it. When handled, an
                    // empty Beruf entry is a missing required field.
                    if ((art == 0 && !evradorBestandsaktion) || art > 0)
                    {
                        if (!string.IsNullOrEmpty(csvZeile.Beruf[art]))
                        {
                            BT_Berufstaetigkeit berufstaetigkeit = new BT_Berufstaetigkeit();
                            //
                            // Spezialabfrage fuer Evrador Bestandsaktionen
                            //
                            bool evradorBeruf = false;
                            // This per-row CSV flag, not the Modulname check above, chooses
                            // between the key lookup and the free-text search. When the converter
                            // yields null, .Value throws and the catch returns false.
                            if (!string.IsNullOrEmpty(csvZeile.EvradorBestandsaktion))
                            {
                                Boolean? haupt = konv.Konvertiere2Boolean(csvZeile.EvradorBestandsaktion, "EvradorBestandsaktion");
                                evradorBeruf = haupt.Value;
                            }

                            if (evradorBeruf)
                            {
                                // Short keys are padded on the left with zeros to six characters
                                // before the lookup. Example: "1234" becomes "001234". Longer
                                // values are used unchanged.
                                var bsBerufRef = csvZeile.Beruf[art];
                                if (bsBerufRef.Length < 6)
                                {
                                    bsBerufRef = bsBerufRef.PadLeft(6, '0');
                                }
                                // When the padded key is found, both the key and its label come
                                // from the key table. Otherwise the unpadded CSV value is looked
                                // up in the delta-list cache.
                                var berufKriterien = BT_Berufkriterien.CreateBySchluessel(bsBerufRef);
                                if (berufKriterien != null)
                                {
                                    berufstaetigkeit.Berufsschluessel = berufKriterien.Berufsschluessel;
                                    berufstaetigkeit.Beruf = berufKriterien.Berufsbezeichnung;
                                }
                                else
                                {
                                    string aktionenBerufBezeichnungAusGemeinsamerDeltaListe = string.Empty;
                                    string fehlermeldung = string.Empty;
                                    // A failed cache lookup returns false with the cache's own
                                    // message. A successful lookup with an empty label is reported
                                    // as a Beruf that cannot be determined.
                                    if (!BT_BestandsaktionLebenBerufsbezeichnungAusDeltaListeCache.TryGetBerufsbezeichnungAktionen(csvZeile.Beruf[art], out aktionenBerufBezeichnungAusGemeinsamerDeltaListe, out fehlermeldung))
                                    {
                                        meldung = fehlermeldung;
                                        return false;
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(aktionenBerufBezeichnungAusGemeinsamerDeltaListe))
                                        {
                                            BT_Berufstaetigkeit berufstaetigkeitAusgangsvertrag = new BT_Berufstaetigkeit();
                                            berufstaetigkeitAusgangsvertrag.Beruf = aktionenBerufBezeichnungAusGemeinsamerDeltaListe;

                                            // The label found in the cache is kept on the shared
                                            // Bestandsaktion data as the occupation from the
                                            // transfer interface, separate from the person's own
                                            // Berufstaetigkeit.
                                            bestandsaktionDaten.BerufstaetigkeitVersichertePersonAusUebergabeschnittstelle = berufstaetigkeitAusgangsvertrag;

                                            // Only FachlicheNummer "206" and "110" give the person
                                            // a fixed key and label. For any other number the
                                            // person's Berufstaetigkeit stays empty but is still
                                            // assigned, and the method goes on.
                                            if (bestandsaktionDaten.FachlicheNummer.Equals("206"))
                                            {
                                                berufstaetigkeit.Berufsschluessel = "670003";
                                                berufstaetigkeit.Beruf = "Kaufmann/Kauffrau, allgemein";
                                            }
                                            else if (bestandsaktionDaten.FachlicheNummer.Equals("110"))
                                            {
                                                berufstaetigkeit.Berufsschluessel = "780401";
                                                berufstaetigkeit.Beruf = "Kaufmännische(r) Angestellte/r, allgemein";
                                            }
                                        }
                                        else
                                        {
                                            meldung = "Der angegebene Beruf konnte nicht bestimmt werden.";
                                            return false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A free-text Beruf goes through the weighted search.
                                // doAngeboteApi records whether a hit list is available to take
                                // the occupation from.
                                bool doAngeboteApi = true;
                                IEnumerable<BT_Suchergebniselement> suchergebnis = tools.InternGewichteteSuche(csvZeile.Beruf[art]);
                                if (suchergebnis.Count() == 0)
                                {
                                    // With no hits, the text before the first "/" is tried.
                                    // Example: "Maurer/Fliesenleger" is searched again as
                                    // "Maurer". Without any "/" the failed match has Index 0, so
                                    // Remove(0) gives an empty string, and that counts as no hit.
                                    Regex trenner = new Regex(@"/");

                                    Match trennerMatch = trenner.Match(csvZeile.Beruf[art]);
                                    string teilstring = csvZeile.Beruf[art].Remove(trennerMatch.Index);

                                    // A null result stands for "nothing searched", and the next
                                    // check treats it like an empty hit list.
                                    suchergebnis = 0 < teilstring.Length ? tools.InternGewichteteSuche(teilstring) : null;

                                    if (suchergebnis == null || suchergebnis.Count() == 0)
                                    {
                                        doAngeboteApi = false;

                                        // Unresolved occupations get a generic label without a
                                        // Berufsschluessel. The exceptions are FachlicheNummer
                                        // values containing "Stapelverarbeitung" or equal to
                                        // "Leben" or "999", where the row fails with a correction
                                        // message instead.
                                        if (!bestandsaktionDaten.FachlicheNummer.Contains("Stapelverarbeitung") && !bestandsaktionDaten.FachlicheNummer.Equals("Leben") && !bestandsaktionDaten.FachlicheNummer.Equals("999"))
                                        {
                                            berufstaetigkeit.Beruf = "Kaufmann/Kauffrau, allgemein";
                                        }
                                        else
                                        {
                                            meldung = "Der Beruf konnte nicht aufgelöst werden. Bitte korrigieren.";
                                            return false;
                                        }

                                    }
                                }

                                if (doAngeboteApi)
                                {
                                    // More than one hit marks the occupation as adjusted on the
                                    // shared Bestandsaktion data. The label of the first hit is
                                    // taken either way, so the search's result order decides which
                                    // occupation is used.
                                    if (suchergebnis.Count() > 1)
                                    {
                                        bestandsaktionDaten.BerufAngepasst = true;
                                    }
                                    berufstaetigkeit.Beruf = suchergebnis.FirstOrDefault().Treffer;
                                }
                            }

                            // Assigned after every branch, including the ones that leave
                            // Berufsschluessel and Beruf empty.
                            person.Berufstaetigkeit = berufstaetigkeit;
                        }
                        else
                        {
                            // Reached only when Beruf is handled for this person and its CSV entry
                            // is empty.
                            meldung = this.ErzeugeFehlendesPflichtfeldMeldung(csvZeile.Kundennummer, "Beruf");
                            return false;
                        }
                    }

                    // The reduced second person ends here. Geschlecht, Anrede, Titel, tax number,
                    // address and contact data are not read for it at all.
                    if (hautfGeschaeftsvorgang)
                    {
                        return true;
                    }


                    if (!string.IsNullOrEmpty(csvZeile.Geschlecht[art]))
                    {
                        // Maps the CSV code to an enum member name through a lookup table. An
                        // empty result returns false with the meldung set by HoleZuweisung. A name
                        // that is not a BT_ST_Geschlecht member makes Enum.Parse throw into the
                        // catch.
                        string zuweisung = tools.HoleZuweisung("Geschlecht", csvZeile.Geschlecht[art], out meldung);

                        if (string.IsNullOrEmpty(zuweisung))
                        {
                            return false;
                        }

                        person.Geschlecht = (BT_ST_Geschlecht)Enum.Parse(typeof(BT_ST_Geschlecht), zuweisung);
                    }
                    else
                    {
                        meldung = this.ErzeugeFehlendesPflichtfeldMeldung(csvZeile.Kundennummer, "Geschlecht");
                        return false;
                    }

                    // Anrede follows from Geschlecht. Maennlich_1 gives Herr_1 and Weiblich_2
                    // gives Frau_2, while any other value leaves Anrede unset.
                    if (person.Geschlecht != null)
                    {
                        if (person.Geschlecht == BT_ST_Geschlecht.Maennlich_1)
                        {
                            person.Anrede = BT_ST_Anredeschluessel.Herr_1;
                        }
                        else if (person.Geschlecht == BT_ST_Geschlecht.Weiblich_2)
                        {
                            person.Anrede = BT_ST_Anredeschluessel.Frau_2;
                        }
                    }

                    // Titel and Steueridentifikationsnummer are optional and copied unchanged when
                    // present.
                    if (!string.IsNullOrEmpty(csvZeile.Titel[art]))
                    {
                        person.Titel = csvZeile.Titel[art];
                    }

                    if (!string.IsNullOrEmpty(csvZeile.Steuernummer[art]))
                    {
                        person.Steueridentifikationsnummer = csvZeile.Steuernummer[art];
                    }

                    //Ist bei Evridex Bestandsaktion kein Pflichtfeld
                    if (!string.IsNullOrEmpty(csvZeile.BereitsKunde[art]))
                    {
                        // An optional flag, converted to a boolean only when the entry has text.
                        person.BereitsKunde = konv.Konvertiere2Boolean(csvZeile.BereitsKunde[art], "BereitsKunde");
                    }

                    // The address is built first and added to the person only after Strasse, Ort
                    // and a valid Postleitzahl have passed. A failure therefore leaves the person
                    // without an Anschrift.
                    BT_Partneranschrift partneranschrift = new BT_Partneranschrift();

                    // Strasse is required, Hausnummer is optional, and Ort is required.
                    if (!string.IsNullOrEmpty(csvZeile.Strasse[art]))
                    {
                        partneranschrift.Strasse = csvZeile.Strasse[art];
                    }
                    else
                    {
                        meldung = this.ErzeugeFehlendesPflichtfeldMeldung(csvZeile.Kundennummer, "Strasse");
                        return false;
                    }

                    if (!string.IsNullOrEmpty(csvZeile.Hausnummer[art]))
                    {
                        partneranschrift.Hausnummer = csvZeile.Hausnummer[art];
                    }

                    if (!string.IsNullOrEmpty(csvZeile.Ort[art]))
                    {
                        partneranschrift.Ort = csvZeile.Ort[art];
                    }
                    else
                    {
                        meldung = this.ErzeugeFehlendesPflichtfeldMeldung(csvZeile.Kundennummer, "Ort");
                        return false;
                    }

                    // A Postleitzahl that is present but invalid gets its own message, different
                    // from the missing-field message. It is stored as given, not trimmed, even
                    // though the check trims it.
                    if (!string.IsNullOrEmpty(csvZeile.Postleitzahl[art]))
                    {
                        if (!this.IstDeutschePostleitzahl(csvZeile.Postleitzahl[art]))
                        {
                            meldung = "Die gewünschte Postleitzahl ist nicht gültig.";
                            return false;
                        }
                        partneranschrift.Postleitzahl = csvZeile.Postleitzahl[art];
                    }
                    else
                    {
                        meldung = this.ErzeugeFehlendesPflichtfeldMeldung(csvZeile.Kundennummer, "Postleitzahl");
                        return false;
                    }

                    person.Anschrift.Add(partneranschrift);

                    // Telephone and e-mail are optional. Each one present adds one private contact
                    // entry of its type.
                    if (!string.IsNullOrEmpty(csvZeile.Telefonnummer[art]))
                    {
                        BT_Kommunikationsverbindung kommunikationsverbindungTelefonnummer = new BT_Kommunikationsverbindung();

                        kommunikationsverbindungTelefonnummer.ArtID = BT_ST_Kommunikationstyp.TelefonnummerPrivat_10;
                        kommunikationsverbindungTelefonnummer.Kommunikationsadresse = csvZeile.Telefonnummer[art];

                        person.Kommunikationsverbindung.Add(kommunikationsverbindungTelefonnummer);
                    }

                    if (!string.IsNullOrEmpty(csvZeile.Email[art]))
                    {
                        BT_Kommunikationsverbindung kommunikationsverbindungEmail = new BT_Kommunikationsverbindung();

                        kommunikationsverbindungEmail.ArtID = BT_ST_Kommunikationstyp.EMailPrivat_51;
                        kommunikationsverbindungEmail.Kommunikationsadresse = csvZeile.Email[art];

                        person.Kommunikationsverbindung.Add(kommunikationsverbindungEmail);
                    }
                }
            }
            catch (Exception ex)
            {
                meldung = ex.ToString();
                return false;
            }

            //In Case of Succes:
            return true;
        }

        /// <summary>
        /// Accepts exactly five digits after trimming. The integer pre-check also rejects values
        /// that parse to zero or less. Examples: "12345" and " 12345 " are accepted, "00000" is
        /// rejected because it parses to 0, and "1234", "123456" and "12a45" fail the pattern.
        /// </summary>
        private Boolean IstDeutschePostleitzahl(string postleitzahl)
        {
            int postLeitzahlNummer = 0;
            // A value that does not parse skips this check and is judged by the pattern alone.
            if (Int32.TryParse(postleitzahl, out postLeitzahlNummer))
            {
                if (postLeitzahlNummer <= 0)
                {
                    return false;
                }
            }
            Regex regex = new Regex(@"^\d{5}$");
            return regex.IsMatch(postleitzahl.Trim());
        }


        /// <summary>
        /// Wraps one product built by BestueckeProdukt into the sales product. The partner list and
        /// aAntrag are passed through unchanged, and the sales product is added to antrag by the
        /// caller only on success.
        /// </summary>
        private Boolean BestueckeVerkaufsprodukt(ref BT_Verkaufsprodukt verkaufsprodukt, List<BT_Partner> partner, out string meldung, BT_Antrag aAntrag)
        {
            Konverter konv = new Konverter();
            meldung = string.Empty;

            try
            {
                if (verkaufsprodukt != null)
                {
                    BT_Produkt produkt = new BT_Produkt();
                    if (!this.BestueckeProdukt(ref produkt, partner, out meldung, aAntrag))
                    {
                        return false;
                    }
                    verkaufsprodukt.Produkt.Add(produkt);
                }
            }
            catch (Exception ex)
            {
                meldung = ex.ToString();
                return false;
            }

            //In Case of Succes:
            return true;
        }

        /// <summary>
        /// A product is always added to the sales product, but it gets an elementary product only
        /// when there are at least two partners. With one person the product stays without
        /// Elementarprodukt.
        /// </summary>
        private Boolean BestueckeProdukt(ref BT_Produkt produkt, List<BT_Partner> partner,  out string meldung, BT_Antrag aAntrag)
        {
            Konverter konv = new Konverter();
            meldung = string.Empty;

            try
            {
                // The elementary product created here is a death-benefit type. Which partner it
                // covers is decided in BestueckeElementarprodukt.
                if (partner.Count > 1 && produkt != null)
                {
                    BT_Elementarprodukt elementarprodukt = new BT_TodesfallAbsicherung();
                    if (!BestueckeElementarprodukt(ref elementarprodukt, partner, out meldung, aAntrag))
                    {
                        return false;
                    }
                    produkt.Elementarprodukt.Add(elementarprodukt);
                }
            }
            catch (Exception ex)
            {
                meldung = ex.ToString();
                return false;
            }

            //In Case of Succes:
            return true;
        }

        /// <summary>
        /// Assigns partners to roles by list position: partner[0] is the first CSV person and
        /// partner[1] the second. The roles depend on whether the product built from aAntrag is the
        /// IstBieneMaja kind, and on its VersorgerMitversichern flag. The caller makes sure there
        /// are at least two partners, so both indices exist.
        /// </summary>
        private Boolean BestueckeElementarprodukt(ref BT_Elementarprodukt elementarprodukt, List<BT_Partner> partner, out string meldung,  BT_Antrag aAntrag)
        {
            Konverter konv = new Konverter();
            meldung = string.Empty;

            try
            {
                if (partner.Count > 1 && elementarprodukt != null)
                {
                    // The product settings are read from a BT_Leben built from aAntrag, not from
                    // the CSV row.
                    BT_Leben leben = new BT_Leben(aAntrag);

                    if (leben.LebenProdukt.IstBieneMaja())
                    {
                        // When VersorgerMitversichern is true, the second person is co-insured and
                        // the first is the insured person. When the flag is null or false, control
                        // falls through to the next branch.
                        if (leben.LebenProdukt.BieneMajaDaten.VersorgerMitversichern != null) 
                        {
                            if (leben.LebenProdukt.BieneMajaDaten.VersorgerMitversichern.Value)
                            {
                                elementarprodukt.MitversichertePerson = new BT_MitversichertePerson();
                                elementarprodukt.MitversichertePerson.PartnerID = partner[1].PartnerID;

                                elementarprodukt.VersichertePerson = new BT_VersichertePerson();
                                elementarprodukt.VersichertePerson.PartnerID = partner[0].PartnerID;
                                return true;
                            }
                        }

                        // IstBieneMaja without a co-insured provider: only the second person is
                        // insured, and the first stays Versicherungsnehmer only.
                        elementarprodukt.VersichertePerson = new BT_VersichertePerson();
                        elementarprodukt.VersichertePerson.PartnerID = partner[1].PartnerID;
                    }
                    else
                    {
                      // Any other product insures the first person.
                      elementarprodukt.VersichertePerson = new BT_VersichertePerson();
                      elementarprodukt.VersichertePerson.PartnerID = partner[0].PartnerID;
                    }
                }
            }
            catch (Exception ex)
            {
                meldung = ex.ToString();
                return false;
            }

            //In Case of Succes:
            return true;
        }

        /// <summary>
        /// Turns the current reader row into one prior life insurance with a fixed kind and line of
        /// business. It sets the contract number, the statement date from LetzteAenderung, the
        /// mapped status, and a sales product with its product and elementary products.
        /// LetzteAenderung is read with GetDateTime, so it must be a non-NULL date column. Failures
        /// return false with the meldung of the step that failed.
        /// </summary>
        private Boolean BestueckeVorNebenVersicherung(ref BT_VorNebenVersicherung vorNebenVersicherung, string connectDB, SqlDataReader sqlDataReader, out string meldung)
        {
            Konverter konv = new Konverter();
            Tools tools = new Tools();
            meldung = string.Empty;

            try
            {
                if (vorNebenVersicherung != null)
                {
                    vorNebenVersicherung.ArtID = BT_ST_Fremdversicherungsart.Vorversicherung_1;
                    vorNebenVersicherung.Sparte = BT_ST_Sparte.LV_Einzel;

                    // The contract number is trimmed and left-padded with zeros to twelve
                    // characters. Example: "12345" becomes "000000012345". Longer numbers are kept
                    // as they are, and an empty value adds no Vertragsnummer.
                    string ausgangsVsNummer = sqlDataReader.GetString(sqlDataReader.GetOrdinal("Vorvertragsnummer"));
                    if (!string.IsNullOrEmpty(ausgangsVsNummer))
                    {
                        BT_Vertragsnummer vertragsnummer = new BT_Vertragsnummer();
                        ausgangsVsNummer = ausgangsVsNummer.Trim();
                        if (ausgangsVsNummer.Length < 12)
                        {
                            ausgangsVsNummer = ausgangsVsNummer.PadLeft(12, '0');
                        }

                        vertragsnummer.Versicherungsscheinnummer = ausgangsVsNummer;

                        vorNebenVersicherung.Vertragsnummer.Add(vertragsnummer);
                    }

                    // BestandsauszugDatum = Letzte Aenderung (LebenBestandsaktionenVorvertragsdaten.LetzteAenderung)
                    DateTime? bestandsauszugDatum = sqlDataReader.GetDateTime(sqlDataReader.GetOrdinal("LetzteAenderung"));

                    vorNebenVersicherung.BestandsauszugDatum_DateTime = bestandsauszugDatum;

                    // Vorvertragsstatus
                    if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Vorvertragsstatus"))))
                    {
                        // Uses the database-backed HoleZuweisung overload to turn the status code
                        // into an enum member name. An empty mapping returns false.
                        string zuweisungVorvertragsstatus = tools.HoleZuweisung(connectDB, "Vorvertragsstatus", sqlDataReader.GetString(sqlDataReader.GetOrdinal("Vorvertragsstatus")), out meldung);

                        if (string.IsNullOrEmpty(zuweisungVorvertragsstatus))
                        {
                            return false;
                        }

                        BT_ST_Vertragsstatus vertragsstatus;
                        // A mapping that is not a BT_ST_Vertragsstatus name falls back to Lebend_1
                        // instead of failing. An empty Vorvertragsstatus column leaves the status
                        // unset.
                        if (Enum.TryParse<BT_ST_Vertragsstatus>(zuweisungVorvertragsstatus, out vertragsstatus))
                        {
                            vorNebenVersicherung.Vorvertragsstatus = vertragsstatus;
                        }
                        else
                        {
                            vorNebenVersicherung.Vorvertragsstatus = BT_ST_Vertragsstatus.Lebend_1;
                        }
                    }

                    // Built after the status, so a failed status lookup stops before any product
                    // lookups run.
                    BT_Verkaufsprodukt verkaufsprodukt = new BT_Verkaufsprodukt();
                    if (!this.BestueckeVerkaufsprodukt4VorNebenVersicherung(ref verkaufsprodukt, connectDB, sqlDataReader, out meldung))
                    {
                        return false;
                    }
                    vorNebenVersicherung.Verkaufsprodukt.Add(verkaufsprodukt);
                }
            }
            catch (Exception ex)
            {
                meldung = ex.ToString();
                return false;
            }

            //In Case of Succes:
            return true;
        }

        private Boolean BestueckeLeereVorNebenVersicherung(ref BT_VorNebenVersicherung vorNebenVersicherung, out string meldung)
        {
            meldung = string.Empty;

            try
            {
                if (vorNebenVersicherung != null)
                {
                    vorNebenVersicherung.ArtID = BT_ST_Fremdversicherungsart.Vorversicherung_1;
                    vorNebenVersicherung.Sparte = BT_ST_Sparte.LV_Einzel;

                    BT_Verkaufsprodukt verkaufsprodukt = new BT_Verkaufsprodukt();
                    BT_Produkt produkt = new BT_Produkt();
                    BT_ZulagenRente elementarprodukt = new BT_ZulagenRente();

                    produkt.Elementarprodukt.Add(elementarprodukt);
                    verkaufsprodukt.Produkt.Add(produkt);
                    vorNebenVersicherung.Verkaufsprodukt.Add(verkaufsprodukt);
                }
            }
            catch (Exception ex)
            {
                meldung = ex.ToString();
                return false;
            }

            //In Case of Succes:
            return true;
        }

        /// <summary>
        /// Sets the requested payment frequency on the sales product and adds the single product
        /// built from the same row. The Zahlweise mapping is looked up again here and at each lower
        /// level, so one row triggers several lookups for the same code.
        /// </summary>
        private Boolean BestueckeVerkaufsprodukt4VorNebenVersicherung(ref BT_Verkaufsprodukt verkaufsprodukt, string connectDB, SqlDataReader sqlDataReader, out string meldung)
        {
            Konverter konv = new Konverter();
            Tools tools = new Tools();
            meldung = string.Empty;

            try
            {
                if (verkaufsprodukt != null)
                {
                    // GewuenschteZahlungsweise
                    if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Zahlweise"))))
                    {
                        // An empty mapping returns false with HoleZuweisung's meldung. A mapping
                        // that is not a BT_ST_Zahlungsweise name makes Enum.Parse throw into the
                        // catch.
                        string zuweisungZahlungsweise = tools.HoleZuweisung(connectDB, "Zahlweise", sqlDataReader.GetString(sqlDataReader.GetOrdinal("Zahlweise")), out meldung);
                        if (string.IsNullOrEmpty(zuweisungZahlungsweise))
                        {
                            return false;
                        }
                        verkaufsprodukt.GewuenschteZahlungsweise = (BT_ST_Zahlungsweise)Enum.Parse(typeof(BT_ST_Zahlungsweise), zuweisungZahlungsweise);
                    }

                    BT_Produkt produkt = new BT_Produkt();
                    if (!this.BestueckeProdukt4VorNebenVersicherung(ref produkt, connectDB, sqlDataReader, out meldung))
                    {
                        return false;
                    }
                    verkaufsprodukt.Produkt.Add(produkt);
                }
            }
            catch (Exception ex)
            {
                meldung = ex.ToString();
                return false;
            }

            //In Case of Succes:
            return true;
        }

        /// <summary>
        /// Maps the row's dates, payment frequency, sum, dynamics, premiums, conditions and risk
        /// profile onto the product. It then adds one elementary product per entry of the list that
        /// HoleElementarproduktArt returns. Numeric columns go through Convert.ToDecimal, which
        /// follows the current culture and throws on text that is not a number; that throw ends in
        /// the catch. Unlike its callers, it does not check produkt for null.
        /// </summary>
        private Boolean BestueckeProdukt4VorNebenVersicherung(ref BT_Produkt produkt, string connectDB, SqlDataReader sqlDataReader, out string meldung)
        {
            Konverter konv = new Konverter();
            Tools tools = new Tools();
            meldung = string.Empty;

            try
            {
                // The line of business is fixed to single life for every prior product.
                produkt.Sparte = BT_ST_Sparte.LV_Einzel;

                // Ablauf
                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Ablauf_Datum"))))
                {
                    // Ablauf and Beginn are optional. When present they go through
                    // Konvertiere2DateTime, with a label that names the field in its messages.
                    produkt.Ablauf_DateTime = konv.Konvertiere2DateTime(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Ablauf_Datum")), "AblaufDatum der VorVersicherung");
                }

                // Beginn
                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Beginn_Datum"))))
                {
                    produkt.Beginn_DateTime = konv.Konvertiere2DateTime(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Beginn_Datum")), "BeginnDatum der VorVersicherung");
                }



                // Zahlungsweise UND Bruttobeitrag2 referenzieren!!
                List<string> elementarArt = new List<string>();
                // GewuenschteZahlungsweise
                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Zahlweise"))))
                {

                    // The payment frequency must be set here before the gross premium below, which
                    // copies produkt.GewuenschteZahlungsweise. Moving the premium block above this
                    // one would leave the premium's Zahlungsweise unset.
                    string zuweisungZahlungsweise = tools.HoleZuweisung(connectDB, "Zahlweise", sqlDataReader.GetString(sqlDataReader.GetOrdinal("Zahlweise")), out meldung);
                    
                    if (string.IsNullOrEmpty(zuweisungZahlungsweise))
                    {
                        return false;
                    }
                    produkt.GewuenschteZahlungsweise = (BT_ST_Zahlungsweise)Enum.Parse(typeof(BT_ST_Zahlungsweise), zuweisungZahlungsweise);
                }


                // Versicherungssumme
                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Versicherungssumme"))))
                {
                    // The sum is stored as a Versicherungssumme-type entry. Under a German
                    // culture, "10.000,00" reads as 10000.
                    BT_VersicherungssummeOderLeistung versicherungssummeOderLeistung = new BT_VersicherungssummeOderLeistung();
                    versicherungssummeOderLeistung.ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme;
                    versicherungssummeOderLeistung.Wert = Convert.ToDecimal(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Versicherungssumme")));
                    produkt.VersicherungssummeOderLeistung.Add(versicherungssummeOderLeistung);
                }

                // DynamikProzentwert
                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Dynamik_Prozentwert"))))
                {
                    // Only the percentage is stored for the dynamics. The ADG text below is added
                    // as a separate entry on the product, not onto this BT_Dynamik.
                    BT_Dynamik dynamik = new BT_Dynamik();
                    dynamik.Wert = Convert.ToDecimal(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Dynamik_Prozentwert")));
                    produkt.Dynamik.Add(dynamik);
                }

                // DynamikAdgText
                // Bei Vorvertraegen gibt es auch eine Dynamik, wo ein ADG-Text mitgeliefert wird, deshalb brauchen wir dies grds. auch hier
                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Dynamik_ADG_Text"))))
                {
                    BT_ADG adgText = new BT_ADG();
                    adgText.ADG = sqlDataReader.GetString(sqlDataReader.GetOrdinal("Dynamik_ADG_Text"));
                    produkt.ADG.Add(adgText);
                }

                // NettoBeitrag
                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Nettobeitrag"))))
                {
                    // The net premium is marked as the amount to be paid, in euro, without a
                    // payment frequency.
                    BT_Beitrag nettobeitrag = new BT_Beitrag();
                    nettobeitrag.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
                    nettobeitrag.ArtID = BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02;
                    nettobeitrag.Betrag = Convert.ToDecimal(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Nettobeitrag")));
                    produkt.Beitrag.Add(nettobeitrag);
                }

                // BruttoBeitrag
                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Bruttobeitrag"))))
                {
                    // The gross premium uses the same ArtID as the total-premium value written in
                    // ErgaenzeMitVorVertragsDaten, and takes the frequency set above.
                    BT_Beitrag bruttobeitrag = new BT_Beitrag();
                    bruttobeitrag.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
                    bruttobeitrag.ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01;
                    bruttobeitrag.Betrag = Convert.ToDecimal(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Bruttobeitrag")));

                    bruttobeitrag.Zahlungsweise = produkt.GewuenschteZahlungsweise;

                    produkt.Beitrag.Add(bruttobeitrag);
                }


                // MedZuschlag
                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("MedZuschlag"))))
                {
                    // Only the presence of a MedZuschlag value matters: any text adds a
                    // risk-surcharge condition, and the value itself is not stored.
                    BT_Kondition kondition = new BT_Kondition();
                    kondition.ArtID = BT_EnumKonditionBasis.RisikoZuAbschlag;
                    kondition.KategorieID = BT_EnumKategorieIDBasis.Zuschlag;
                    produkt.Kondition.Add(kondition);
                }

                // Klausel
                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Klausel"))))
                {
                    // Likewise, any Klausel text adds a clause condition without its content.
                    BT_Kondition kondition = new BT_Kondition();
                    kondition.ArtID = BT_EnumKonditionErweitert.Klausel;
                    produkt.Kondition.Add(kondition);
                }

                // Elementarprodukt Zulage
                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Versart_Schluessel"))))
                {
                    // Tarifstring is read here too, so it must not be NULL whenever
                    // Versart_Schluessel is filled. An empty result list returns false with the
                    // meldung from HoleElementarproduktArt. An empty Versart_Schluessel leaves the
                    // list empty, and the product then gets no elementary products.
                    elementarArt = tools.HoleElementarproduktArt(connectDB, sqlDataReader.GetString(sqlDataReader.GetOrdinal("Versart_Schluessel")), tools.ReplaceTarifstring(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Tarifstring"))), out meldung);
                    if (!(elementarArt.Count > 0))
                    {
                        return false;
                    }
                }

                // Risikoprofil
                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Deckstock_Schluessel"))) && !string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Ueberschuss_Schluessel"))))
                {
                    // Needs Deckstock and Ueberschuss to be filled. Fondsgar is read as well, so
                    // it must not be NULL, though it may be empty.
                    produkt.Risikoprofil = tools.HoleRisikoprofil(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Deckstock_Schluessel")), sqlDataReader.GetString(sqlDataReader.GetOrdinal("Fondsgar_Schluessel")), sqlDataReader.GetString(sqlDataReader.GetOrdinal("Ueberschuss_Schluessel")));
                }


                // Only the first entry of the list is flagged as the main insurance. Every later
                // entry is a rider. Example: ["Rente", "ArbeitskraftAbsicherung"] gives a BT_Rente
                // with IstHauptversicherung true and a BT_ArbeitskraftAbsicherung with false.
                bool elementarproduktIstHauptversicherung = true;
                foreach (string s in elementarArt)
                {
                    // Each entry is matched by its prefix, so text after a known type name, such
                    // as a suffix in the returned string, does not change the chosen type.
                    if (s.StartsWith("KapitalbildendeVersicherung"))
                    {
                        BT_KapitalbildendeVersicherung elementarprodukt = new BT_KapitalbildendeVersicherung();
                        if (!BestueckeElementarprodukt4VorNebenVersicherungKapitalbildendeVersicherung(ref elementarprodukt, connectDB, sqlDataReader, elementarproduktIstHauptversicherung, konv, tools, out meldung))
                        {
                            return false;
                        }
                        produkt.Elementarprodukt.Add(elementarprodukt);
                    }
                    else if (s.StartsWith("ZulagenRente"))
                    {
                        BT_ZulagenRente elementarprodukt = new BT_ZulagenRente();
                        if (!BestueckeElementarprodukt4VorNebenVersicherungZulagenRente(ref elementarprodukt, connectDB, sqlDataReader, elementarproduktIstHauptversicherung, konv, tools, out meldung))
                        {
                            return false;
                        }
                        produkt.Elementarprodukt.Add(elementarprodukt);
                    }
                    else if (s.StartsWith("PflegeAbsicherung"))
                    {
                        BT_PflegeAbsicherung elementarprodukt = new BT_PflegeAbsicherung();
                        if (!BestueckeElementarprodukt4VorNebenVersicherungPflegeAbsicherung(ref elementarprodukt, connectDB, sqlDataReader, elementarproduktIstHauptversicherung, konv, tools, out meldung))
                        {
                            return false;
                        }
                        produkt.Elementarprodukt.Add(elementarprodukt);
                    }
                    else if (s.StartsWith("ArbeitskraftAbsicherung"))
                    {
                        BT_ArbeitskraftAbsicherung elementarprodukt = new BT_ArbeitskraftAbsicherung();
                        if (!BestueckeElementarprodukt4VorNebenVersicherungArbeitskraftAbsicherung(ref elementarprodukt, connectDB, sqlDataReader, elementarproduktIstHauptversicherung, konv, tools, out meldung))
                        {
                            return false;
                        }
                        produkt.Elementarprodukt.Add(elementarprodukt);
                    }
                    else if (s.StartsWith("Rente"))
                    {
                        BT_Rente elementarprodukt = new BT_Rente();
                        if (!BestueckeElementarprodukt4VorNebenVersicherungRente(ref elementarprodukt, connectDB, sqlDataReader, elementarproduktIstHauptversicherung, konv, tools, out meldung))
                        {
                            return false;
                        }
                        produkt.Elementarprodukt.Add(elementarprodukt);
                    }
                    else if (s.StartsWith("UnfallAbsicherung"))
                    {
                        BT_UnfallAbsicherung elementarprodukt = new BT_UnfallAbsicherung();
                        if (!BestueckeElementarprodukt4VorNebenVersicherungUnfallAbsicherung(ref elementarprodukt, connectDB, sqlDataReader, elementarproduktIstHauptversicherung, konv, tools, out meldung))
                        {
                            return false;
                        }
                        produkt.Elementarprodukt.Add(elementarprodukt);
                    }
                    else if (s.StartsWith("TodesfallAbsicherung"))
                    {
                        BT_TodesfallAbsicherung elementarprodukt = new BT_TodesfallAbsicherung();
                        if (!BestueckeElementarprodukt4VorNebenVersicherungTodesfallAbsicherung(ref elementarprodukt, connectDB, sqlDataReader, elementarproduktIstHauptversicherung, konv, tools, out meldung))
                        {
                            return false;
                        }
                        produkt.Elementarprodukt.Add(elementarprodukt);
                    }
                    else
                    {
                        // An entry with no known prefix throws. The catch below turns that into
                        // meldung text and false, and the elementary products already added remain
                        // on the product.
                        throw new NotImplementedException("Falsche Interpretation des Tarifstrings");
                    }

                    // Cleared after each entry, whichever branch ran.
                    elementarproduktIstHauptversicherung = false;
                }
            }
            catch (Exception ex)
            {
                meldung = ex.ToString();
                return false;
            }

            //In Case of Succes:
            return true;
        }

        /// <summary>
        /// Fills an occupational-disability elementary product from the same row as its product. It
        /// sets dates, frequency, Bezeichnung from the converted Tarifstring, Endalter, a partial
        /// premium and a guaranteed annuity. It is the only elementary-product helper whose
        /// Endalter depends on the main-insurance flag.
        /// </summary>
        private Boolean BestueckeElementarprodukt4VorNebenVersicherungArbeitskraftAbsicherung(ref BT_ArbeitskraftAbsicherung arbeitskraftAbsicherung, string connectDB, SqlDataReader sqlDataReader, bool isHauptversicherung, Konverter konverter, Tools tools, out string meldung)
        {
            meldung = string.Empty;

            try
            {
                arbeitskraftAbsicherung.IstHauptversicherung = isHauptversicherung;

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Ablauf_Datum"))))
                {
                    arbeitskraftAbsicherung.Ablauf_DateTime = konverter.Konvertiere2DateTime(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Ablauf_Datum")), "AblaufDatum der VorVersicherung");
                }


                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Beginn_Datum"))))
                {
                    arbeitskraftAbsicherung.Beginn_DateTime = konverter.Konvertiere2DateTime(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Beginn_Datum")), "BeginnDatum der VorVersicherung");
                }


                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Zahlweise"))))
                {
                    string zuweisungZahlungsweise = tools.HoleZuweisung(connectDB, "Zahlweise", sqlDataReader.GetString(sqlDataReader.GetOrdinal("Zahlweise")), out meldung);
                    if (string.IsNullOrEmpty(zuweisungZahlungsweise))
                    {
                        return false;
                    }
                    arbeitskraftAbsicherung.GewuenschteZahlungsweise = (BT_ST_Zahlungsweise)Enum.Parse(typeof(BT_ST_Zahlungsweise), zuweisungZahlungsweise);
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Tarifstring"))))
                {
                    arbeitskraftAbsicherung.Bezeichnung = tools.ReplaceTarifstring(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Tarifstring")));
                }

                // HV_Endalter is used only for the main insurance. Otherwise BU_Endalter is used
                // when filled. Example with HV "65" and BU "60": as the first entry 65, as a rider
                // 60; with HV empty, 60 in both cases. Non-short-circuit & still reads HV_Endalter
                // for riders, so that column must not be NULL.
                if ((!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("HV_Endalter")))) & isHauptversicherung)
                {
                    arbeitskraftAbsicherung.Endalter = Convert.ToInt32(sqlDataReader.GetString(sqlDataReader.GetOrdinal("HV_Endalter")));
                }
                else if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("BU_Endalter"))))
                {
                    arbeitskraftAbsicherung.Endalter = Convert.ToInt32(sqlDataReader.GetString(sqlDataReader.GetOrdinal("BU_Endalter")));
                }


                // The disability part premium is stored with the same total-premium ArtID and in
                // euro.
                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Teilbetrag_BUZ"))))
                {
                    BT_Beitrag beitrag = new BT_Beitrag();
                    beitrag.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
                    beitrag.ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01;
                    beitrag.Betrag = Convert.ToDecimal(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Teilbetrag_BUZ")));
                    arbeitskraftAbsicherung.Beitrag.Add(beitrag);
                }


                // The annual disability benefit is stored as a guaranteed annuity with payout
                // frequency Einmalig_6.
                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("BU_Jahresrente"))))
                {
                    BT_VersicherungssummeOderLeistung versicherungssummeOderLeistung = new BT_VersicherungssummeOderLeistung();
                    versicherungssummeOderLeistung.ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente;
                    versicherungssummeOderLeistung.Wert = Convert.ToDecimal(sqlDataReader.GetString(sqlDataReader.GetOrdinal("BU_Jahresrente")));
                    versicherungssummeOderLeistung.Auszahlungsweise = BT_ST_Zahlungsweise.Einmalig_6;
                    arbeitskraftAbsicherung.VersicherungssummeOderLeistung.Add(versicherungssummeOderLeistung);
                }
            }
            catch (Exception ex)
            {
                meldung = ex.ToString();
                return false;
            }

            //In Case of Succes:
            return true;
        }

        /// <summary>
        /// Fills a subsidised-pension elementary product with the common fields plus
        /// BT_ZulagenDaten: AVWL and its financing form, placeholder children, the
        /// permanent-application and reduced-subsidy flags, two granted-subsidy years and the
        /// derived ZulagenAktionKinderdatenVorhanden flag. Endalter always comes from HV_Endalter
        /// here, whatever isHauptversicherung says.
        /// </summary>
        private Boolean BestueckeElementarprodukt4VorNebenVersicherungZulagenRente(ref BT_ZulagenRente zulagenRente, string connectDB, SqlDataReader sqlDataReader, bool isHauptversicherung, Konverter konverter, Tools tools, out string meldung)
        {
            meldung = string.Empty;

            try
            {
                zulagenRente.IstHauptversicherung = isHauptversicherung;

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Ablauf_Datum"))))
                {
                    zulagenRente.Ablauf_DateTime = konverter.Konvertiere2DateTime(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Ablauf_Datum")), "AblaufDatum der VorVersicherung");
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Beginn_Datum"))))
                {
                    zulagenRente.Beginn_DateTime = konverter.Konvertiere2DateTime(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Beginn_Datum")), "BeginnDatum der VorVersicherung");
                }


                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Zahlweise"))))
                {
                    string zuweisungZahlungsweise = tools.HoleZuweisung(connectDB, "Zahlweise", sqlDataReader.GetString(sqlDataReader.GetOrdinal("Zahlweise")), out meldung);
                    if (string.IsNullOrEmpty(zuweisungZahlungsweise))
                    {
                        return false;
                    }
                    zulagenRente.GewuenschteZahlungsweise = (BT_ST_Zahlungsweise)Enum.Parse(typeof(BT_ST_Zahlungsweise), zuweisungZahlungsweise);
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Tarifstring"))))
                {
                    zulagenRente.Bezeichnung = tools.ReplaceTarifstring(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Tarifstring")));
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("HV_Endalter"))))
                {
                    zulagenRente.Endalter = Convert.ToInt32(sqlDataReader.GetString(sqlDataReader.GetOrdinal("HV_Endalter")));
                }

                BT_ZulagenDaten zulagenDaten = new BT_ZulagenDaten();

                // Any non-empty Avwl sets AVWL to true. "1" maps to Bausparen and "2" to
                // BeteiligungsfondsBeim, and any other code leaves Finanzierungsform unset.
                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Avwl"))))
                {
                    zulagenDaten.AVWL = true;
                    if (sqlDataReader.GetString(sqlDataReader.GetOrdinal("Avwl")).Equals("1"))
                    {
                        zulagenDaten.Finanzierungsform = BT_ST_Finanzierungsform.Bausparen;
                    }
                    else if (sqlDataReader.GetString(sqlDataReader.GetOrdinal("Avwl")).Equals("2"))
                    {
                        zulagenDaten.Finanzierungsform = BT_ST_Finanzierungsform.BeteiligungsfondsBeim;
                    }
                }
                else
                {
                    zulagenDaten.AVWL = false;
                }


                // Records only whether the column has text. "0" also counts as child data being
                // present, even though it creates no children.
                bool kinderdatenVorhanden = false;
                // ====> Kinder
                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Anzahl_Kinder"))))
                {
                    kinderdatenVorhanden = true;
                    // A non-numeric value throws into the catch.
                    int anzahlKinder = Convert.ToInt32(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Anzahl_Kinder")));
                    if (anzahlKinder > 0)
                    {
                        // Adds that many empty BT_Kind placeholders, so only the count is carried.
                        // Example: "3" gives three entries, while "0" or a negative number leaves
                        // Kinder unset.
                        BT_List<BT_Kind> kinder = new BT_List<BT_Kind>();
                        for (int zaehler = 0; zaehler < anzahlKinder; zaehler++)
                        {
                            kinder.Add(new BT_Kind());
                        }
                        zulagenDaten.Kinder = kinder;
                    }
                }

                // DauerantragLiegtVor stays null when the column is empty. The flag logic below
                // treats null differently from false.
                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Dauerzulageantrag_liegt_vor"))))
                {
                    zulagenDaten.DauerantragLiegtVor = konverter.Konvertiere2Boolean(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Dauerzulageantrag_liegt_vor")), "Dauerzulageantrag liegt vor");
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Zulage_Anteilig"))))
                {
                    zulagenDaten.ZulagenGekuerzt = konverter.Konvertiere2Boolean(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Zulage_Anteilig")), "Zulage Anteilig");
                }

                // ====> ZulagenGewaehrt
                BT_ZulagenGewaehrt zulagenGewaehrt = new BT_ZulagenGewaehrt();

                // Each call adds exactly two granted-subsidy entries, for columns _1 and _2, even
                // when all their columns are empty. Empty columns leave Jahr, Grundzulage and
                // Kinderzulage unset on the entry.
                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Jahr_Zulagenbeantragung_1"))))
                {
                    zulagenGewaehrt.Jahr = Convert.ToInt32(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Jahr_Zulagenbeantragung_1")));
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Grundzulage_gewaehrt_1"))))
                {
                    zulagenGewaehrt.Grundzulage = Convert.ToDecimal(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Grundzulage_gewaehrt_1")));
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Kinderzulage_gewaehrt_1"))))
                {
                    zulagenGewaehrt.Kinderzulage = Convert.ToDecimal(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Kinderzulage_gewaehrt_1")));
                }

                zulagenDaten.ZulagenGewaehrt.Add(zulagenGewaehrt);

                // ====> ZulagenGewaehrt2
                zulagenGewaehrt = new BT_ZulagenGewaehrt();

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Jahr_Zulagenbeantragung_2"))))
                {
                    zulagenGewaehrt.Jahr = Convert.ToInt32(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Jahr_Zulagenbeantragung_2")));
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Grundzulage_gewaehrt_2"))))
                {
                    zulagenGewaehrt.Grundzulage = Convert.ToDecimal(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Grundzulage_gewaehrt_2")));
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Kinderzulage_gewaehrt_2"))))
                {
                    zulagenGewaehrt.Kinderzulage = Convert.ToDecimal(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Kinderzulage_gewaehrt_2")));
                }

                zulagenDaten.ZulagenGewaehrt.Add(zulagenGewaehrt);


                // Starts true. Without child data it drops to false when DauerantragLiegtVor is
                // null or false. Traces: no children and null gives false; no children and true
                // stays true; no children, false and Grundzulage_gewaehrt_1 "154" gives false
                // here, then true in the next block.
                zulagenDaten.ZulagenAktionKinderdatenVorhanden = true;
                if (!kinderdatenVorhanden)
                {
                    if (zulagenDaten.DauerantragLiegtVor.HasValue)
                    {
                        if (!zulagenDaten.DauerantragLiegtVor.Value)
                        {
                            zulagenDaten.ZulagenAktionKinderdatenVorhanden = false;
                        }
                    }
                    else
                    {
                        zulagenDaten.ZulagenAktionKinderdatenVorhanden = false;
                    }
                }

                // Only a Dauerantrag that is present and false can raise the flag back to true,
                // and only when there is child data or any granted entry has a Grundzulage value.
                // With a null Dauerantrag and no children, the false from above stands.
                if (zulagenDaten.DauerantragLiegtVor.HasValue)
                {
                    if (!zulagenDaten.DauerantragLiegtVor.Value)
                    {
                        bool grunzulageVorhanden = false;
                        if (zulagenDaten.ZulagenGewaehrt != null)
                        {
                            foreach (BT_ZulagenGewaehrt zG in zulagenDaten.ZulagenGewaehrt)
                            {
                                if (zG.Grundzulage.HasValue )
                                {
                                    grunzulageVorhanden = true;
                                    break;
                                }
                            }
                        }
                            
                        if (kinderdatenVorhanden || grunzulageVorhanden)
                        {
                            zulagenDaten.ZulagenAktionKinderdatenVorhanden = true;
                        }
                    }
                }
                zulagenRente.ZulagenDaten = zulagenDaten;
            }
            catch (Exception ex)
            {
                meldung = ex.ToString();
                return false;
            }

            //In Case of Succes:
            return true;
        }

        /// <summary>
        /// Fills a long-term-care elementary product with dates, mapped frequency, Bezeichnung from
        /// the converted Tarifstring, and Endalter from HV_Endalter. isHauptversicherung only sets
        /// the flag, and riders also take HV_Endalter. Failures return false with the meldung.
        /// </summary>
        private Boolean BestueckeElementarprodukt4VorNebenVersicherungPflegeAbsicherung(ref BT_PflegeAbsicherung pflegeAbsicherung, string connectDB, SqlDataReader sqlDataReader, bool isHauptversicherung, Konverter konverter, Tools tools, out string meldung)
        {
            meldung = string.Empty;

            try
            {
                pflegeAbsicherung.IstHauptversicherung = isHauptversicherung;

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Ablauf_Datum"))))
                {
                    pflegeAbsicherung.Ablauf_DateTime = konverter.Konvertiere2DateTime(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Ablauf_Datum")), "AblaufDatum der VorVersicherung");
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Beginn_Datum"))))
                {
                    pflegeAbsicherung.Beginn_DateTime = konverter.Konvertiere2DateTime(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Beginn_Datum")), "BeginnDatum der VorVersicherung");
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Zahlweise"))))
                {
                    string zuweisungZahlungsweise = tools.HoleZuweisung(connectDB, "Zahlweise", sqlDataReader.GetString(sqlDataReader.GetOrdinal("Zahlweise")), out meldung);
                    if (string.IsNullOrEmpty(zuweisungZahlungsweise))
                    {
                        return false;
                    }
                    pflegeAbsicherung.GewuenschteZahlungsweise = (BT_ST_Zahlungsweise)Enum.Parse(typeof(BT_ST_Zahlungsweise), zuweisungZahlungsweise);
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Tarifstring"))))
                {
                    pflegeAbsicherung.Bezeichnung = tools.ReplaceTarifstring(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Tarifstring")));
                }

                // Non-numeric text makes Convert.ToInt32 throw. The catch turns that into meldung
                // text and false.
                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("HV_Endalter"))))
                {
                    pflegeAbsicherung.Endalter = Convert.ToInt32(sqlDataReader.GetString(sqlDataReader.GetOrdinal("HV_Endalter")));
                }
            }
            catch (Exception ex)
            {
                meldung = ex.ToString();
                return false;
            }
            return true;
        }



        /// <summary>
        /// Fills a capital-forming elementary product the same way: dates, frequency via
        /// HoleZuweisung and Enum.Parse, Bezeichnung from ReplaceTarifstring, and Endalter from
        /// HV_Endalter whether or not it is the main insurance.
        /// </summary>
        private Boolean BestueckeElementarprodukt4VorNebenVersicherungKapitalbildendeVersicherung(ref BT_KapitalbildendeVersicherung kapitalbildendeVersicherung, string connectDB, SqlDataReader sqlDataReader, bool isHauptversicherung, Konverter konverter, Tools tools, out string meldung)
        {
            meldung = string.Empty;

            try
            {
                kapitalbildendeVersicherung.IstHauptversicherung = isHauptversicherung;

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Ablauf_Datum"))))
                {
                    kapitalbildendeVersicherung.Ablauf_DateTime = konverter.Konvertiere2DateTime(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Ablauf_Datum")), "AblaufDatum der VorVersicherung");
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Beginn_Datum"))))
                {
                    kapitalbildendeVersicherung.Beginn_DateTime = konverter.Konvertiere2DateTime(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Beginn_Datum")), "BeginnDatum der VorVersicherung");
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Zahlweise"))))
                {
                    string zuweisungZahlungsweise = tools.HoleZuweisung(connectDB, "Zahlweise", sqlDataReader.GetString(sqlDataReader.GetOrdinal("Zahlweise")), out meldung);
                    if (string.IsNullOrEmpty(zuweisungZahlungsweise))
                    {
                        return false;
                    }
                    kapitalbildendeVersicherung.GewuenschteZahlungsweise = (BT_ST_Zahlungsweise)Enum.Parse(typeof(BT_ST_Zahlungsweise), zuweisungZahlungsweise);
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Tarifstring"))))
                {
                    kapitalbildendeVersicherung.Bezeichnung = tools.ReplaceTarifstring(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Tarifstring")));
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("HV_Endalter"))))
                {
                    kapitalbildendeVersicherung.Endalter = Convert.ToInt32(sqlDataReader.GetString(sqlDataReader.GetOrdinal("HV_Endalter")));
                }
            }
            catch (Exception ex)
            {
                meldung = ex.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills a pension elementary product with the same field set. An empty frequency mapping
        /// returns false before Bezeichnung and Endalter are set, so the object may be partly
        /// filled when the caller gets false.
        /// </summary>
        private Boolean BestueckeElementarprodukt4VorNebenVersicherungRente(ref BT_Rente rente, string connectDB, SqlDataReader sqlDataReader, bool isHauptversicherung, Konverter konverter, Tools tools, out string meldung)
        {
            meldung = string.Empty;

            try
            {
                rente.IstHauptversicherung = isHauptversicherung;

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Ablauf_Datum"))))
                {
                    rente.Ablauf_DateTime = konverter.Konvertiere2DateTime(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Ablauf_Datum")), "AblaufDatum der VorVersicherung");
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Beginn_Datum"))))
                {
                    rente.Beginn_DateTime = konverter.Konvertiere2DateTime(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Beginn_Datum")), "BeginnDatum der VorVersicherung");
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Zahlweise"))))
                {
                    string zuweisungZahlungsweise = tools.HoleZuweisung(connectDB, "Zahlweise", sqlDataReader.GetString(sqlDataReader.GetOrdinal("Zahlweise")), out meldung);
                    if (string.IsNullOrEmpty(zuweisungZahlungsweise))
                    {
                        return false;
                    }
                    rente.GewuenschteZahlungsweise = (BT_ST_Zahlungsweise)Enum.Parse(typeof(BT_ST_Zahlungsweise), zuweisungZahlungsweise);
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Tarifstring"))))
                {
                    rente.Bezeichnung = tools.ReplaceTarifstring(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Tarifstring")));
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("HV_Endalter"))))
                {
                    rente.Endalter = Convert.ToInt32(sqlDataReader.GetString(sqlDataReader.GetOrdinal("HV_Endalter")));
                }
            }
            catch (Exception ex)
            {
                meldung = ex.ToString();
                return false;
            }
            return true;

        }

        /// <summary>
        /// Fills an accident elementary product with the same common fields. Only the
        /// Hauptversicherung flag differs between the first entry and the riders.
        /// </summary>
        private Boolean BestueckeElementarprodukt4VorNebenVersicherungUnfallAbsicherung(ref BT_UnfallAbsicherung unfallAbsicherung, string connectDB, SqlDataReader sqlDataReader, bool isHauptversicherung, Konverter konverter, Tools tools, out string meldung)
        {
            meldung = string.Empty;

            try
            {
                unfallAbsicherung.IstHauptversicherung = isHauptversicherung;

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Ablauf_Datum"))))
                {
                    unfallAbsicherung.Ablauf_DateTime = konverter.Konvertiere2DateTime(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Ablauf_Datum")), "AblaufDatum der VorVersicherung");
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Beginn_Datum"))))
                {
                    unfallAbsicherung.Beginn_DateTime = konverter.Konvertiere2DateTime(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Beginn_Datum")), "BeginnDatum der VorVersicherung");
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Zahlweise"))))
                {
                    string zuweisungZahlungsweise = tools.HoleZuweisung(connectDB, "Zahlweise", sqlDataReader.GetString(sqlDataReader.GetOrdinal("Zahlweise")), out meldung);
                    if (string.IsNullOrEmpty(zuweisungZahlungsweise))
                    {
                        return false;
                    }
                    unfallAbsicherung.GewuenschteZahlungsweise = (BT_ST_Zahlungsweise)Enum.Parse(typeof(BT_ST_Zahlungsweise), zuweisungZahlungsweise);
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Tarifstring"))))
                {
                    unfallAbsicherung.Bezeichnung = tools.ReplaceTarifstring(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Tarifstring")));
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("HV_Endalter"))))
                {
                    unfallAbsicherung.Endalter = Convert.ToInt32(sqlDataReader.GetString(sqlDataReader.GetOrdinal("HV_Endalter")));
                }
            }
            catch (Exception ex)
            {
                meldung = ex.ToString();
                return false;
            }

            //In Case of Succes:
            return true;
        }

        /// <summary>
        /// Fills a death-benefit elementary product with the same common fields. The caller adds it
        /// to the product only after this returns true.
        /// </summary>
        private Boolean BestueckeElementarprodukt4VorNebenVersicherungTodesfallAbsicherung(ref BT_TodesfallAbsicherung todesfallAbsicherung, string connectDB, SqlDataReader sqlDataReader, bool isHauptversicherung, Konverter konverter, Tools tools, out string meldung)
        {
            meldung = string.Empty;

            try
            {
                todesfallAbsicherung.IstHauptversicherung = isHauptversicherung;

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Ablauf_Datum"))))
                {
                    todesfallAbsicherung.Ablauf_DateTime = konverter.Konvertiere2DateTime(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Ablauf_Datum")), "AblaufDatum der VorVersicherung");
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Beginn_Datum"))))
                {
                    todesfallAbsicherung.Beginn_DateTime = konverter.Konvertiere2DateTime(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Beginn_Datum")), "BeginnDatum der VorVersicherung");
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Zahlweise"))))
                {
                    string zuweisungZahlungsweise = tools.HoleZuweisung(connectDB, "Zahlweise", sqlDataReader.GetString(sqlDataReader.GetOrdinal("Zahlweise")), out meldung);
                    if (string.IsNullOrEmpty(zuweisungZahlungsweise))
                    {
                        return false;
                    }
                    todesfallAbsicherung.GewuenschteZahlungsweise = (BT_ST_Zahlungsweise)Enum.Parse(typeof(BT_ST_Zahlungsweise), zuweisungZahlungsweise);
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Tarifstring"))))
                {
                    todesfallAbsicherung.Bezeichnung = tools.ReplaceTarifstring(sqlDataReader.GetString(sqlDataReader.GetOrdinal("Tarifstring")));
                }

                if (!string.IsNullOrEmpty(sqlDataReader.GetString(sqlDataReader.GetOrdinal("HV_Endalter"))))
                {
                    todesfallAbsicherung.Endalter = Convert.ToInt32(sqlDataReader.GetString(sqlDataReader.GetOrdinal("HV_Endalter")));
                }
            }
            catch (Exception ex)
            {
                meldung = ex.ToString();
                return false;
            }

            //In Case of Succes:
            return true;
        }
    }
}
