/*
 * Converts text values from CSV rows into typed values and BiPRO codes. Konverter parses
 * fixed-position dates and J/N flags, and its exceptions name the field. Tools maps keys to BiPRO
 * tokens through an in-memory dictionary or the table LebenbestandsaktionenZuordnung. It also
 * resolves '+'-separated Versart and tariff lists to Elementarprodukt strings via
 * LebenbestandsaktionenVersart2Elementarprodukt, derives a risk profile from three keys parsed
 * into the enums at the end, and wraps a weighted profession search. The database methods open a
 * fresh SqlConnection per lookup and report failures through an out meldung with an empty result
 * instead of throwing.
 */
namespace BestandsaktionLebenCsv
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Data.SqlClient;
    using System.Text.RegularExpressions;

    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.Global.Suche;

    /// <summary>
    /// Parses CSV text values and wraps any failure in an Exception whose message names the field
    /// given as the second argument.
    /// </summary>
    internal class Konverter
    {
        public DateTime Konvertiere2DateTime(string datum, string welchesDatum)
        {
            try
            {
                // Reads fixed positions without checking the separators: day from 0-1, month from
                // 3-4, year from 6-9, so "24.12.1980" gives 24 December 1980. A shorter string,
                // non-digits or an invalid date throws, and the catch below rewraps it.
                return new DateTime(Convert.ToInt32(datum.Substring(6, 4)),       // Jahr
                                    Convert.ToInt32(datum.Substring(3, 2)),       // Monat
                                    Convert.ToInt32(datum.Substring(0, 2)));      // Tag
            }
            catch (Exception ausnahme)
            { 
                throw new Exception(string.Format("Bei der Konvertierung auf das Datum '{0}' mit dem Wert '{1}' ist ein Fehler aufgetreten => \n{2}", 
                                                  welchesDatum, datum, ausnahme.ToString()));
            }
        }

        public bool? Konvertiere2Boolean(string wert, string welcherBool)
        {
            try
            {
                // Only the first letter counts after upper-casing: "ja" gives true and "Nein"
                // gives false. Anything else, including empty, throws and is rewrapped, so this
                // code never returns null. The message shows the upper-cased value.
                wert = wert.ToUpper();
                if (wert.StartsWith("J"))
                    return true;
                else
                if (wert.StartsWith("N"))
                    return false;
                
                throw new Exception(string.Format("In '{0}' steht ein nicht definierter Wert", welcherBool));
            }
            catch (Exception ausnahme)
            {
                throw new Exception(string.Format("Bei der Konvertierung auf Boolean '{0}' mit dem Wert '{1}' ist ein Fehler aufgetreten => \n{2}",
                                                  welcherBool, wert, ausnahme.ToString()));
            }
        }
    }

    #region NIPO2BiPRO
    /// <summary>
    /// BIPRO Tools
    /// </summary>
    internal class Tools
    {
        /// <summary>
        /// Keys are kennzeichnung and the value concatenated: "Geschlecht" + "w" gives
        /// "Geschlechtw", which maps to "Weiblich_2", and "Anrede" with an empty value gives
        /// "OhneAnrede_0". The default comparer is case-sensitive, hence the separate m/M and w/W
        /// entries.
        /// </summary>
        private Dictionary<string, string> my_dic;

        public Tools()
        {
           my_dic = new Dictionary<string, string>
           {
              { "Anrede", "OhneAnrede_0" },
              { "AnredeHerr", "Herr_1" },
              { "AnredeFrau", "Frau_2" },
              { "AnredeHerr und Frau", "HerrUndFrau_4" },
              { "AnredeFraeulein", "Fraeulein_5" },
              { "Geschlechtm", "Maennlich_1" },
              { "GeschlechtM", "Maennlich_1" },
              { "Geschlechtw", "Weiblich_2" },
              { "GeschlechtW", "Weiblich_2" },
           };
         }

        /// <summary>
        /// Prüft die Übersetzungstabelle 
        /// </summary>
        public string HoleZuweisung(string kennzeichnung, string fromNIPO, out string meldung)
        {
            // Looks the concatenated key up in my_dic. A hit returns the token with an empty
            // meldung; a miss returns an empty string and sets meldung to a wrong-assignment text.
            meldung = string.Empty;
            string archivnametoken = "";

            try
            {
               if (my_dic.TryGetValue(string.Format("{0}{1}", kennzeichnung, fromNIPO), out archivnametoken) == true)
                  return archivnametoken;
            }
            catch (Exception e)
            {
               meldung = string.Format("Exeption {0} bei {1}", e.ToString(), kennzeichnung);
               return string.Empty;
            }

            meldung = string.Format("Falsche Zuweisung bei {0}", kennzeichnung);
            return string.Empty;
        }

        /// <summary>
        /// Prüft die Übersetzungstabelle 
        /// </summary>
        public string HoleZuweisung(string connectDB, string kennzeichnung, string fromNIPO, out string meldung)
        {
            // Same contract as the dictionary overload, except that the token is read from the
            // ToBiPRO column of LebenbestandsaktionenZuordnung for the matching Kennzeichnung and
            // FromNIPO.
            meldung = string.Empty;

            try
            {
                using (var dbConn = new SqlConnection(connectDB))
                {
                    dbConn.Open();
                    // The values go in as SQL parameters instead of being spliced into the query
                    // text.
                    var reader = new SqlCommand
                    {
                        CommandText = "select * from LebenbestandsaktionenZuordnung where Kennzeichnung = @kennzeichnung and FromNIPO = @fromNIPO",
                        Connection = dbConn,
                        Parameters = 
                        {   
                            new SqlParameter("kennzeichnung", kennzeichnung),
                            new SqlParameter("fromNIPO", fromNIPO)
                        }
                    }.ExecuteReader();

                    // Only the first matching row is used, and no row falls through to the
                    // wrong-assignment message below. A NULL ToBiPRO makes GetString throw, which
                    // the general catch reports.
                    if (reader != null && reader.Read())
                    {
                        return reader.GetString(reader.GetOrdinal("ToBiPRO"));
                    }
                }
            }
            catch (SqlException  sqlException)
            {
                meldung = string.Format("SqlException {0} bei {1}", sqlException.ToString(), kennzeichnung);
                return string.Empty;
            }
            catch (Exception e)
            {
                meldung = string.Format("Exeption {0} bei {1}", e.ToString(), kennzeichnung);
                return string.Empty;
            }

            meldung = string.Format("Falsche Zuweisung bei {0}", kennzeichnung);
            return string.Empty;
        }


        /// <summary>
        /// Versardungstring aus NIPO-String holen
        /// </summary>
       public List<string> HoleElementarproduktArt(string connectDB, string versart_Schluessel, string tarifstring, out string meldung)
        {

            List<string> elementarArten = new List<string>();

            meldung = string.Empty;
            try
            {
                // Both '+'-separated lists are aligned by index, and the shorter one is padded:
                // extra tariffs get the Versart "0", extra Versarten get an empty tariff. E.g.
                // Versart "K" with tariffs "T1(a)+T2(b)" becomes ["K","0"] and ["T1(a)","T2(b)"].
                var versartSchl = versart_Schluessel.Split('+');
                var tarifStrg   = tarifstring.Split('+');
                
                int versartSchlCnt = versartSchl.Length;
                int tarifStrgCnt = tarifStrg.Length;

                if (tarifStrgCnt > versartSchlCnt)
                {
                    Array.Resize(ref versartSchl, tarifStrgCnt);

                    for(int i = versartSchlCnt; i < tarifStrgCnt; i++)
                        versartSchl[i] = "0";
                }
                else if (versartSchlCnt > tarifStrgCnt)
                {
                    Array.Resize(ref tarifStrg, versartSchlCnt);

                    for(int i = tarifStrgCnt; i < versartSchlCnt; i++)
                        tarifStrg[i] = string.Empty;
                }

                int j = 0;
                foreach (string x in versartSchl)
                {
                    // A fresh connection is opened for each element.
                    using (var dbConn = new SqlConnection(connectDB))
                    {
                        string helper = x;
                        // A Versart of "0" is replaced by the tariff text before its first '(', so
                        // "T2(b)" gives "T2". A tariff without '(' makes Substring throw, which
                        // ends in an empty list.
                        if (helper == "0")
                        {
                            helper = tarifStrg[j].Substring(0,tarifStrg[j].IndexOf("("));
                        }

                        dbConn.Open();
                        var reader = new SqlCommand
                        {
                            CommandText = "select * from LebenbestandsaktionenVersart2Elementarprodukt where Versart = @versart",
                            Connection = dbConn,
                            Parameters = 
                        {   
                            new SqlParameter("versart", helper)
                        }
                        }.ExecuteReader();

                        // A Versart with no row in the table is skipped silently, so the result
                        // can be shorter than the input lists.
                        if (reader != null && reader.Read())
                        {
                            // Each hit is refined by HoleElementarproduktSonderverarbeitung. A
                            // single empty result discards everything collected so far and returns
                            // an empty list with that call's meldung.
                            var result = HoleElementarproduktSonderverarbeitung(connectDB, reader.GetString(reader.GetOrdinal("Elementarprodukt")), tarifStrg[j], out meldung);
                            if(string.IsNullOrEmpty(result))
                                return new List<string>();
                            else
                                elementarArten.Add(result);
                        }
                    }
                    // j keeps tarifStrg aligned with the current Versart.
                    j += 1;
                }
            }
            catch (SqlException sqlException)
            {
                meldung = string.Format("SqlException {0}", sqlException.ToString());
                return new List<string>();
            }
            catch (Exception e)
            {
                meldung = string.Format("Exeption {0}", e.ToString());
                return new List<string>();
            }

            return elementarArten;
        }
            
        /// <summary>
        /// Elementarprodukt Spezialfälle
        /// </summary>
        public string HoleElementarproduktSonderverarbeitung(string connectDB, string elementarprodukt, string tarif, out string meldung)
        {
            meldung = string.Empty;
            try
            {
                //Tarif steckt in der Spalte Elementarprodukt
                if (elementarprodukt.Equals("Zusatzversicherung"))
                {
                    // For "Zusatzversicherung" the tariff itself is looked up as a Versart in the
                    // same table. A hit replaces the product name; a miss keeps
                    // "Zusatzversicherung".
                    using (var dbConn = new SqlConnection(connectDB))
                    {
                        dbConn.Open();
                        var reader = new SqlCommand
                        {
                            CommandText = "select * from LebenbestandsaktionenVersart2Elementarprodukt where Versart = @versart",
                            Connection = dbConn,
                            Parameters = 
                        {   
                            new SqlParameter("versart", tarif)
                        }
                        }.ExecuteReader();

                        if (reader != null && reader.Read())
                        {
                            elementarprodukt = reader.GetString(reader.GetOrdinal("Elementarprodukt"));
                        }
                   }
                } else    
                // bei einer Versart = Rente muss überprüft werden ob es sich um eine Zusatzrendenversicherung handelt
                if (elementarprodukt.Equals("Rente"))
                {
                    // Each pattern needs a leading N (or F in the second one), then later an R,
                    // then later 07, 37, 47 or 77, followed only by non-space characters to the
                    // end. So "NAR07X" matches and "NAR08" does not. A match turns "Rente" into
                    // "ZulagenRente".
                    Regex REZulagenRenteKapitalbildungP = new Regex(@"^N\w*R\w*07\S*$|^N\w*R\w*37\S*$|^N\w*R\w*47\S*$|^N\w*R\w*77\S*$");
                    Regex REZulagenRenteKapitalbildungF = new Regex(@"^F\w*R\w*07\S*$|^F\w*R\w*37\S*$|^F\w*R\w*47\S*$|^F\w*R\w*77\S*$");

                    if  (REZulagenRenteKapitalbildungP.IsMatch(tarif) || REZulagenRenteKapitalbildungF.IsMatch(tarif))
                    {
                        elementarprodukt = "ZulagenRente";
                    }
                }
            }
            catch (SqlException sqlException)
            {
                meldung = string.Format("SqlException {0}", sqlException.ToString());
                return string.Empty;
            }
            catch (Exception e)
            {
                meldung = string.Format("Exeption {0}", e.ToString());
                return string.Empty;
            }

            // The result has the form "Elementarprodukt - tarif", e.g. "ZulagenRente - NAR07X".
            // Other product names pass through unchanged.
            return string.Format("{0} - {1}", elementarprodukt, tarif);
        }

        public BT_ST_Risikoprofil? HoleRisikoprofil(string deckstockSchluessel, string fondsgarSchluessel, string ueberschussSchluessel)
        {

            UeberschussschluesselInvestBonus ueberschussEnumObj;
            // Enum.TryParse accepts member names or numbers, including numbers no member defines,
            // such as "10". This key is parsed first and throws on failure; 6, 7 and 9 mark
            // schlechterTarif.
            bool rcUeberschussEnumObj = Enum.TryParse<UeberschussschluesselInvestBonus>(ueberschussSchluessel, out ueberschussEnumObj);

            if (rcUeberschussEnumObj == false)
                throw new ArgumentException("Falscher Übergabewert bei Überschlussschlüssel Invest Bonus");

            bool schlechterTarif = (ueberschussEnumObj == UeberschussschluesselInvestBonus.Modus6 || ueberschussEnumObj == UeberschussschluesselInvestBonus.Modus7 || ueberschussEnumObj == UeberschussschluesselInvestBonus.Modus9);

            bool isFondsgarOk = true;
            FondsGarantieSchluessel fondsGarSchl = FondsGarantieSchluessel.Modus0;
            // An empty or unparsable guarantee key only clears isFondsgarOk. A failed TryParse
            // leaves fondsGarSchl at its default, Modus0.
            if(!string.IsNullOrEmpty(fondsgarSchluessel))
            {
              if (Enum.TryParse<FondsGarantieSchluessel>(fondsgarSchluessel, out fondsGarSchl) == false)
               isFondsgarOk = false;
            }
            else
            {
                isFondsgarOk = false;
            }

            DeckstockSchluessel deckstOcksSchluesselObj;
            // A bad Deckstock key throws, but only after the Ueberschuss check has passed.
            if (Enum.TryParse<DeckstockSchluessel>(deckstockSchluessel, out deckstOcksSchluesselObj) == false)
                throw new ArgumentException("Falscher Übergabewert bei DeckstockSchluessel");

            if(isFondsgarOk)
            {
                // Konzept, Konventionell with schlechterTarif, or guarantee 22 or 52 give
                // Ausgewogen. E.g. Deckstock "2", guarantee "22" and Ueberschuss "1" give
                // Ausgewogen.
                if (deckstOcksSchluesselObj == DeckstockSchluessel.Konventionell && schlechterTarif ||
                    deckstOcksSchluesselObj == DeckstockSchluessel.Konzept ||
                    fondsGarSchl == FondsGarantieSchluessel.Modus22 || fondsGarSchl == FondsGarantieSchluessel.Modus52)
                    return BT_ST_Risikoprofil.Ausgewogen;

                // Any other Konventionell case is sicherheitsorientiert, and Fonds with guarantee
                // 0 is Renditeorientiert.
                if (deckstOcksSchluesselObj == DeckstockSchluessel.Konventionell && schlechterTarif == false)
                    return BT_ST_Risikoprofil.sicherheitsorientiert;

                if (deckstOcksSchluesselObj == DeckstockSchluessel.Fonds && fondsGarSchl == FondsGarantieSchluessel.Modus0)
                    return BT_ST_Risikoprofil.Renditeorientiert;
            }
            else
            {
                // Without a usable guarantee key fondsGarSchl is Modus0, so every Fonds case here
                // reaches Renditeorientiert.
                if (deckstOcksSchluesselObj == DeckstockSchluessel.Konventionell && schlechterTarif ||
                    deckstOcksSchluesselObj == DeckstockSchluessel.Konzept)
                    return BT_ST_Risikoprofil.Ausgewogen;

                if (deckstOcksSchluesselObj == DeckstockSchluessel.Konventionell && schlechterTarif == false)
                    return BT_ST_Risikoprofil.sicherheitsorientiert;

                if (deckstOcksSchluesselObj == DeckstockSchluessel.Fonds && fondsGarSchl == FondsGarantieSchluessel.Modus0)
                    return BT_ST_Risikoprofil.Renditeorientiert;
            }
            // Reached by Fonds with a parsed guarantee other than 0, 22 or 52, or by a Deckstock
            // number outside 1-3 (e.g. "4") without guarantee 22 or 52.
            return null;
        }

        public string ReplaceTarifstring(string tarifstring)
        {
            // Removes every comma, dot and space, so "AB 1.2,3" becomes "AB123".
            var zuErsetzen = new string[] { ",", ".", " " };
            for (int i = 0; i < 3; i++)
             tarifstring = tarifstring.Replace(zuErsetzen[i], string.Empty);

            return tarifstring;
        }

        /// <summary>
        /// interne Suche nach Berufen, falls es zu keinem Treffer kam
        /// </summary>
        /// <param name="suche">Suchbegriff</param>
        public IEnumerable<BT_Suchergebniselement> InternGewichteteSuche(string suche)
        {
            // Matches the term against the full profession list from BT_LebenBerufe, using the
            // fixed options noted inline, and returns the hits unchanged.
            IEnumerable<BT_Suchergebniselement> helper = BT_StringlistenSuche.GewichteteSuche(suche, 
                                                                                               BT_LebenBerufe.LebenBerufsbezeichnungenAlsArray(),
                                                                                               Suchmodi.AufgeteiltUngenau,
                                                                                               50,
                                                                                               true, // Gewichtung anhand der Ähnlichkeit - Netto erforderlich
                                                                                               true, // Teilstrings werden für die Bewertung berücksichtigt
                                                                                               true, // Ignoriere Teilstrings
                                                                                               true, // Streiche alle Sonderzeichen (für den Vergleich, nicht den Wert
                                                                                               false, // Streiche alles auf der rechten Seite der eingegebenen Suche
                                                                                               false // Streiche alles auf der linken Seite der eingegebenen Suche
                                                                                              );
            return helper;
        }

    }
    #endregion

    #region Enumerations
    /// <summary>
    /// The numeric values matter because HoleRisikoprofil parses CSV keys such as "3" directly into
    /// these members; "3" gives Konzept.
    /// </summary>
    public enum DeckstockSchluessel { Konventionell = 1, Fonds = 2, Konzept = 3 };
    /// <summary>
    /// HoleRisikoprofil tests only Modus0, Modus22 and Modus52. Any other parsed value leads a
    /// Fonds key to a null profile.
    /// </summary>
    public enum FondsGarantieSchluessel { Modus0 = 0,
                                          Modus1 = 1,
                                          Modus2 = 2,
                                          Modus3 = 3,
                                          Modus21 = 21,
                                          Modus22 = 22,
                                          Modus32 = 32,
                                          Modus42 = 42,
                                          Modus52 = 52
                                        };
    /// <summary>
    /// Modus6, Modus7 and Modus9 set schlechterTarif. A string parses into this enum if it is a
    /// member name or any integer.
    /// </summary>
    public enum UeberschussschluesselInvestBonus {  Modus1 = 1,  Modus2 = 2,  Modus3 = 3,  Modus4  = 4,  Modus5  = 5,  Modus6 = 6,  Modus7 = 7, Modus8 = 8,  Modus9 = 9,
                                                   Modus11 = 11, Modus12 = 12, Modus13 = 13, Modus14 = 14, Modus15 = 15,
                                                   Modus20 = 20, Modus21 = 21,
                                                   Modus30 = 30, Modus35 = 35, Modus40 = 40, Modus41 = 41, Modus44 = 44, Modus48 = 48,
                                                   Modus50 = 50,
                                                   Modus60 = 60,
                                                   Modus99 = 99
                                                 };
    #endregion
}
