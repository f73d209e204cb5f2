/*
 * Validation helpers for German identification and contact data, plus builders for form field
 * definitions, all in one part of a partial class. The tax ID check runs length, first-digit and
 * digit-frequency tests before it recomputes the final check digit. The social insurance number
 * check returns "OK" or a message text. It works through area number, birth date, name letter,
 * gender and a weighted digit-sum check digit in that order, and stops at the first failure. The
 * two instance methods register field infos on a parent info through AddTo with GetWertPersonObj
 * and set each field's initial visibility from the person's stored data. They then attach
 * conditions that refer to the fields by their string names.
 */
namespace SYRIVO.Net.BL.BasisOF {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Bipro;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Kranken;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Schnittstelle;

    /// <summary>
    /// Stellt die BiPRO-Erweiterung für die Oberflächensteuerung dar.
    /// </summary>
    public partial class BT_BasisOF : BT_Basis, IBT_Oberflaechensteuerung
    {
#region Methoden

        /// <summary>
        /// Prüft die die Steuer-ID. Erläuterung siehe: BiPRO-940411 Ergänzung Praefix Steuer.
        /// </summary>
        /// <param name="steueridnummer">Steuer-ID</param>
        /// <returns>Gibt true zurück, wenn die Id die Prüfung besteht</returns>
        public static bool PruefenSteueridnummer(string steueridnummer)
        {
            // The number must have exactly 11 characters: ten digits that are checked for
            // frequency, plus the check digit at index 10.
            if (steueridnummer.Length != 11)
            {
                return false;
            }

            // A leading zero or any non-digit first character fails at once.
            if (steueridnummer[0] < '1' || steueridnummer[0] > '9')
            {
                return false;
            }

            // Digit-frequency rule over the first ten characters, evaluated by
            // CheckDoubleTripleZiffer.
            if (!CheckDoubleTripleZiffer(steueridnummer))
            {
                return false;
            }

            // getpruefziffer returns null when one of the first ten characters is not a digit; the
            // comparison below then fails, so such input ends as false.
            string pruefziffer = getpruefziffer(steueridnummer);

            if (steueridnummer.Substring(10, 1) != pruefziffer)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Errechnet Prüfziffer für die Steueridentifikationsnummer.
        /// </summary>
        /// <param name="_steueridnummer">Steueridentifikationsnummer</param>
        /// <returns>Ermittelte Prüfziffer=SteuerIdNr.Substring(10, 1)</returns>
        private static string getpruefziffer(string _steueridnummer)        {
            // Iterative check-digit calculation over the first ten digits, where produkt carries
            // the running value and starts at 10. Example with leading digits 1 and 2: (1+10)%10=1
            // gives produkt 2, then (2+2)%10=4 gives produkt 8.
            int korrigiert = 0;
            int produkt = 10;
            try            {
                for (int i = 0; i < 10; i++)                {
                    korrigiert = (System.Convert.ToInt32(_steueridnummer.Substring(i, 1)) + produkt) % 10;
                    // A zero sum is replaced by 10 so that the doubling below never yields 0;
                    // produkt therefore stays between 1 and 10 in every round.
                    if (korrigiert == 0)
                    {
                        korrigiert = 10;
                    }

                    produkt = (korrigiert * 2) % 11;
                }
                // With produkt in 1..10 the difference lies in 1..10; 10 is mapped to 0 so the
                // result is always a single digit character.
                int pruef = 11 - produkt;
                if (pruef == 10)
                {
                    pruef = 0;
                }

                return pruef.ToString(); ;
            }
            catch (Exception)            {
                return null;
            }
        }

        /// <summary>
        /// Prüft die Sozialversicherungsnummer.
        /// Gem. http://www.sozialversicherungstraeger.de/SVRDE/inhalt.nsf/7a030031b64d41b8c12569e30053a88a/18bece704a274360c12573dd0066c6d6!OpenDocument&4
        /// </summary>
        /// <param name="_svnr">Zu prüfende Svnr.</param>
        /// <param name="_geburtsdatum">Geburtsdatum laut Vertrag</param>
        /// <param name="_geschlecht">Geschlecht laut Vertrag</param>
        /// <returns>"OK" wenn Prüfung in Ordnung, Meldung wenn was nicht passt.</returns>
        private static string pruefenSozialversicherungsnummer(string _svnr, DateTime? _geburtsdatum, BT_ST_Geschlecht? _geschlecht)
        {
            // A null or empty number is not validated at all and counts as OK.
            if (string.IsNullOrEmpty(_svnr))
            {
                return "OK";
            }

            // Count() on a string counts its characters, the same as Length.
            if (_svnr.Count() != 12)
            {
                return "Sozialversicherungsnummer muss 12 stellig sein.";
            }

            // The area number check signals success with "OK!", including the exclamation mark,
            // unlike the "OK" this method returns, so the comparison must use exactly that text.
            string merker = PrueftBereichsnummer(_svnr.Substring(0, 2));
            if (merker != "OK!")
            {
                return merker;
            }

            // Characters 3 to 8 hold the birth date as ddMMyy; they are only compared when a birth
            // date is passed in.
            string datum = _svnr.Substring(2, 6);

            if (_geburtsdatum.HasValue)
            {
                if (datum != _geburtsdatum.Value.ToString("ddMMyy"))
                {
                    return "Das Geburtsdatum in der Sozialversicherungsnummer ist möglicherweise nicht korrekt.";
                }
            }

            // Character 9 is the first letter of the birth name; umlauts get their own message
            // before the general A–Z range test.
            string anfangsbuchstabe = _svnr.Substring(8, 1).ToUpper();
            if ("ÖÄÜ".Contains(anfangsbuchstabe))
            {
                return "Umlaute am Namensbeginn des Geburtsnamens müssen aufgelöst werden.";
            }

            if (Convert.ToChar(anfangsbuchstabe) < 'A' || Convert.ToChar(anfangsbuchstabe) > 'Z')
            {
                return "Die Sozialversicherungsnummer muss den Anfangsbuchstaben des Geburtsnamens des Versicherten enthalten.";
            }

            // Prüfziffer errechnen, entspricht der 12. Stelle der Sozialversicherungsnummer
            List<int> zahlreihe = new List<int>();

            // Turns the first 11 characters into a digit list: a digit gives one entry, a letter
            // gives two via ConvertZeichenAufZiffern. With one letter and ten digits this yields
            // exactly 12 entries, one per weight below.
            for (int i = 0; i < 11; i++)
            {
                int ziffer;
                if (int.TryParse(_svnr.Substring(i, 1), out ziffer))
                {
                    zahlreihe.Add(ziffer);
                }
                else
                {
                    char zeichen = Convert.ToChar(_svnr.Substring(i, 1).ToUpper());
                    if (zeichen < 'A' || zeichen > 'Z')
                    {
                        return "Sozialversicherungsnummer ist möglicherweise falsch.";
                    }

                    zahlreihe.AddRange(ConvertZeichenAufZiffern(zeichen));
                }
            }

            /* 2. Multiplizieren Sie jeden Zahlenwert mit der Gewichtung:
            * PZ = Quersumme (Z1*2 + Z2*1 + Z3*2 + Z4*5 + Z5*7 + Z6*1 + Z7*2 + Z8*1 + Z9*2 + Z10*1 + Z11*2 + Z12*1)
            * Z1 * 2              Z5 * 7		    Z9 * 2
            * Z2 * 1              Z6 * 1		    Z10 * 1
            * Z3 * 2              Z7 * 2		    Z11 * 2
            * Z4 * 5              Z8 * 1		    Z12 * 1 */
            int iZahlreihe = 0;
            // Each weight is multiplied with the digit at the same position; gewichtung has 12
            // entries, so zahlreihe must hold at least 12 values. Example: a letter 'M' at
            // character 9 becomes entries 1 and 3, which receive weights 2 and 1 and give products
            // 2 and 3.
            List<int> produktZahlreihe = new List<int>();
            int[] gewichtung = new int[] { 2, 1, 2, 5, 7, 1, 2, 1, 2, 1, 2, 1 };
            foreach (int wert in gewichtung)
            {
                int vorlaeufig = zahlreihe[iZahlreihe];
                produktZahlreihe.Add(vorlaeufig*wert);
                iZahlreihe++;
            }
     
            // Prüfen mit Geschlecht
            if (_geschlecht != null)
            {
                int geschlecht;

                // Characters 10 and 11 form the serial number; if parsing fails, geschlecht stays
                // 0.
                int.TryParse(_svnr.Substring(9, 2), out geschlecht);

                // && binds tighter than ||, so this reads (female and serial ≤ 49) or (male and
                // serial ≥ 50); any other gender value passes this check.
                if (_geschlecht == BT_ST_Geschlecht.Weiblich_2 && geschlecht <= 49 || _geschlecht == BT_ST_Geschlecht.Maennlich_1 && geschlecht >= 50)
                {
                    return "Sozialversicherungsnummer stimmt nicht mit der Angabe des Geschlechts überein.";
                }
            }

            string pruefziffer = _svnr.Substring(11, 1);
            // The digit sum of all products modulo 10 must equal the 12th character. Example:
            // products 14 and 56 add 1+4+5+6=16 to the sum, and a total digit sum of 47 gives
            // check digit 7.
            int summe = QuerSumme(produktZahlreihe) % 10;

            if (pruefziffer == summe.ToString())
            {
                return "OK";
            }
            else
            {
                return "Sozialversicherungsnummer ist möglicherweise falsch.";
            }
        }

        private static List<int> ConvertZeichenAufZiffern(char c)
        {
            // Alphabet position from 'A'=1 to 'Z'=26, split into two decimal digits: 'C' gives 0
            // and 3, 'M' gives 1 and 3. The caller only passes characters between 'A' and 'Z'.
            int zahl = c - 'A' + 1;

            if (zahl < 10)
            {
                return new List<int> { 0, zahl };
            }
          
            return new List<int> { zahl / 10, zahl % 10 };
        }

        private static int QuerSumme(List<int> _zahlliste)
        {
            // Adds the decimal digits of every number in the list; for 14 and 6 the result is
            // 1+4+6=11.
            int erg = 0;
            foreach (int zahl in _zahlliste)
            {
                string zahlString = zahl.ToString();
                for (int i = 0; i < zahlString.Count(); i++)
                {
                    erg += int.Parse(zahlString.Substring(i, 1));
                }
            }

            return erg;
        }

        private static string PrueftBereichsnummer(string _bereichsnummer)
        {
            int x;
            // Input that does not parse falls through to the error message, as does any number
            // outside the accepted set.
            if (int.TryParse(_bereichsnummer, out x))
            {
                // Accepted values are 2–4, 8–29 except 22 and 27, 38, 39, 42–44, 48–61, 63–66, 68,
                // 69, 78–82 and 89.
                if ((2 <= x && x <= 4) || (8 <= x && x <= 29 && x != 22 && x != 27) || (x == 38) || (x == 39) || (42 <= x && x <= 44) || (48 <= x && x <= 61) || (63 <= x && x <= 66) || (68 <= x && x <= 69) || (78 <= x && x <= 82) || (x == 89))
                {
                    return "OK!";
                }
            }

            return "Ungültige Bereichsnummer \"" + _bereichsnummer + "\" in der Sozialversicherungsnummer.";
        }

        /// <summary>
        /// Prüft eine Telefonnummer.
        /// Erlaubte Zeichen: 
        /// - "+" am Anfang
        /// - Zahlen
        /// - Leerzeichen
        /// - "-"
        /// - "/"
        /// </summary>
        /// <param name="_telefon">Telefonnummer</param>
        /// <returns>Gibt true zurück, wenn die Telefonnummer in Ordnung ist.</returns>
        public static bool prueftTelefonnummer(string _telefon)
        {
            // Null or empty input is reported as valid.
            if (!string.IsNullOrEmpty(_telefon))
            {
                // A '+' is allowed only when the first one is at index 0; Replace then removes
                // every '+' before the remaining characters are checked.
                if (_telefon.Contains("+"))
                {
                    if (_telefon.IndexOf("+") == 0)
                    {
                        _telefon = _telefon.Replace("+", "");
                    }
                    else
                    {
                        return false;
                    }
                }

                // Every remaining character must be a digit, space, '-' or '/'; continue inside
                // the switch moves on to the next iteration of the for loop.
                for (int i = 0; i < _telefon.Count(); i++)
                {
                    char zeichen = _telefon[i];
                    if (zeichen < '0' || zeichen > '9')
                    {
                        switch (zeichen)
                        {
                            case ' ':
                                continue;
                            case '-':
                                continue;
                            case '/':
                                continue;

                            default:
                                return false;
                        }
                    }
                }
            }

            return true;
        }

        private static int[] ZaehleZiffern(string steueridnummer)
        {
            // Counts how often each digit 0–9 occurs among the first ten characters, leaving out
            // the check digit at index 10. A character that does not parse leaves z at 0 and is
            // counted as digit 0. The caller has already ensured a length of 11.
            int[] zaehler = new int[10];
            for (int i = 0; i < 10; i++)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(steueridnummer[i]);
                int z;
                int.TryParse(sb.ToString(), out z);
                zaehler[z]++;
            }

            return zaehler;
        }

        private static bool CheckDoubleTripleZiffer(string steueridnummer)
        {
            // zaehler holds one count per digit; drei counts digits seen three times, null1 digits
            // never seen and zwei digits seen exactly once.
            int[] zaehler = ZaehleZiffern(steueridnummer);

            int drei = zaehler.Count(ctn => ctn == 3);
            int null1 = zaehler.Count(ctn => ctn == 0);
            int zwei = zaehler.Count(ctn => ctn == 1);

            // Passes when exactly one digit occurs twice, leaving one digit missing and eight seen
            // once, or when one digit occurs three times, leaving two missing and seven seen once.
            // Ten distinct digits give null1 = 0 and fail.
            if (drei == 0)
            {
                return null1 == 1 && zwei == 8;
            }

            return drei == 1 && null1 == 2 && zwei == 7;
        }

        private static bool istKindBeiKranken(BT_Person _person, DateTime? _versicherungsbeginn)
        {
            // Without a birth date or an insurance start date the person is never treated as a
            // child.
            if (_person.Geburtsdatum_DateTime != null && _versicherungsbeginn != null)
            {
                // True when the 15th birthday falls after the insurance start, so the person is
                // under 15 on that day; a start exactly on the birthday gives false.
                DateTime gebPlus15 = _person.Geburtsdatum_DateTime.Value.AddYears(15);
                return gebPlus15 > _versicherungsbeginn;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Legt die Fragen zum Aufenthaltstitel an.
        /// </summary>
        /// <param name="_person">die Person</param>
        /// <param name="_elternInfo">Elterninfo</param>
        private void AddAufenthaltserlaubnisErfassungsfeldInfo(BT_Person _person, BT_ErfassungsfeldInfo _elternInfo)
        {
            // Shared option list for two selection fields; the keys "unbegrenzt" and "begrenzt"
            // are the values the conditions below compare against, so both sides must stay in
            // step.
            List<BT_AuswahlEintrag<string>> auswahlJaNein = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string>("unbegrenzt", "unbegrenzt"), new BT_AuswahlEintrag<string>("begrenzt", "begrenzt bis") };

            // First risk assessment among the person's additional partner data, or null; it
            // decides which follow-up fields start out visible.
            BT_Risikopruefung risikopruefung = _person.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault();

            // EERFINC5834 eigene EFI für Aufenthaltserlaubnis
            BT_ErfassungsfeldInfo<bool?> Aufenthaltsgenehmigung = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("HatAufenthaltsgenehmigung", "Aufenthalts- und Arbeitsgenehmigung");

            // This only sets the initial state: German or unknown nationality hides the question,
            // and later changes are left to the conditions registered below.
            if (_person.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Deutschland_D || _person.Staatsangehoerigkeit == null)
            {
                Aufenthaltsgenehmigung.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }

            Aufenthaltsgenehmigung.AddTo(_elternInfo, _person, this.GetWertPersonObj);

            // EERFINC5834 Ist Aufenthaltserlaubnis da, muss die Gültigkeit der Erlaubnis erfragt werden.
            var bedingung1 = BT_BedingungFabrik.DelUnsichtbarPflichtfeld("HatAufenthaltsgenehmigung", BT_Vergleich.Gleich, true, "GueltigkeitDerArbeitsgenehmigung");
            // When the permit answer is true, the NurAnzeige flag is removed from the validity
            // field; otherwise it is added.
            bedingung1.AnweisungenTrue.Add(new BT_Anweisung("GueltigkeitDerArbeitsgenehmigung", BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.NurAnzeige));
            bedingung1.AnweisungenFalse.Add(new BT_Anweisung("GueltigkeitDerArbeitsgenehmigung", BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.NurAnzeige));
            _elternInfo.AddBedingung(bedingung1);

            // Ist die Genehmigung begrenzt, muss das Ablaufdatum erfragt werden.
            var bedingungen11 = new List<BT_EfiBedingung>
                                        {
                                             new BT_EfiBedingung("HatAufenthaltsgenehmigung", BT_Zugriff.Wert, BT_Vergleich.Gleich, true),
                                             new BT_EfiBedingung("GueltigkeitDerArbeitsgenehmigung", BT_Zugriff.Wert, BT_Vergleich.Gleich, "begrenzt")
                                        };

            // Both conditions are joined with Und: permit true and validity "begrenzt". Field
            // names are passed as strings and must match the names given to the factory methods.
            AddKombiBedingungenDelUnsichtPflictSetterNichtAufrufen(_elternInfo, bedingungen11.ToArray(), BT_Verknuepfung.Und, new string[] { "GueltigkeitDerArbeitsgenehmigung" }, new string[] { "ArbeitsgenehmigungGueltigBis" });

            // Gültigkeit der Arbeitsgenehmigung
            BT_ErfassungsfeldInfo<string> gueltigkeitArbeitsgenehmigung = BT_ErfassungsfeldFabrik.InfoStringPflicht("GueltigkeitDerArbeitsgenehmigung", "Gültigkeit der Genehmigung?");
            gueltigkeitArbeitsgenehmigung.AuswahlListe = auswahlJaNein;
            // The validity question starts visible only for a known, non-German nationality with a
            // stored risk assessment whose work permit is marked valid with true.
            if (_person.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Deutschland_D || _person.Staatsangehoerigkeit == null || risikopruefung == null || risikopruefung.Arbeitsgenehmigung == null || risikopruefung.Arbeitsgenehmigung.GueltigeArbeitsgenehmigung != true)
            {
                gueltigkeitArbeitsgenehmigung.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }

            gueltigkeitArbeitsgenehmigung.AddTo(_elternInfo, _person, this.GetWertPersonObj);

            // Arbeitsgemehmigung
            BT_ErfassungsfeldInfo<DateTime?> arbeitsgenehmigungGueltigBis = BT_ErfassungsfeldFabrik.InfoDatumPflicht("ArbeitsgenehmigungGueltigBis", "Gültig bis");
            // Same rule as for the validity question, plus a stored expiry date must exist.
            if (_person.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Deutschland_D || _person.Staatsangehoerigkeit == null || risikopruefung == null || risikopruefung.Arbeitsgenehmigung == null || risikopruefung.Arbeitsgenehmigung.GueltigeArbeitsgenehmigung != true || risikopruefung.Arbeitsgenehmigung.GueltigBis_DateTime == null)
            {
                arbeitsgenehmigungGueltigBis.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }

            // Min is taken from today's date when the fields are built, so the expiry date cannot
            // lie in the past.
            arbeitsgenehmigungGueltigBis.Min = DateTime.Today;
            arbeitsgenehmigungGueltigBis.AddTo(_elternInfo, _person, this.GetWertPersonObj);

            // Condition on the validity answer "unbegrenzt" that names the expiry date field as
            // its target.
            _elternInfo.AddBedingung(BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert("GueltigkeitDerArbeitsgenehmigung", BT_Vergleich.Gleich, "unbegrenzt", new string[] { "ArbeitsgenehmigungGueltigBis" }));

            // Aufenthaltsdauer           
            BT_ErfassungsfeldInfo<string> laengeDesAufenthaltsInDeutschland = BT_ErfassungsfeldFabrik.InfoStringPflicht("LangeDesAufenthalts", "Wie lange bleibt der Antragsteller noch in Deutschland?");
            laengeDesAufenthaltsInDeutschland.AuswahlListe = auswahlJaNein;
            if (_person.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Deutschland_D || _person.Staatsangehoerigkeit == null)
            {
                laengeDesAufenthaltsInDeutschland.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }

            laengeDesAufenthaltsInDeutschland.AddTo(_elternInfo, _person, this.GetWertPersonObj);

            // Starts visible only when a stay end date is stored and is not DateTime.MinValue.
            BT_ErfassungsfeldInfo<DateTime?> dauerDesAufenthalts = BT_ErfassungsfeldFabrik.InfoDatumPflicht("DauerDesAufenthalts", "Bis wann");
            if (_person.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Deutschland_D || _person.Staatsangehoerigkeit == null || risikopruefung == null || risikopruefung.AufenthaltBis_DateTime == null || risikopruefung.AufenthaltBis_DateTime.Value == DateTime.MinValue)
            {
                dauerDesAufenthalts.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }

            dauerDesAufenthalts.Min = DateTime.Today;
            dauerDesAufenthalts.AddTo(_elternInfo, _person, this.GetWertPersonObj);

            _elternInfo.AddBedingung(BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert("LangeDesAufenthalts", BT_Vergleich.Gleich, "unbegrenzt", new string[] { "DauerDesAufenthalts" }));

            // Nationality is compared against the text of the enum value's ToString, so the
            // condition depends on that member name.
            List<BT_EfiBedingung> bedingungen1 = new List<BT_EfiBedingung>
                                                               {
                                                                   new BT_EfiBedingung("Staatsangehoerigkeit", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_ST_Laenderkennzeichen.Deutschland_D.ToString()),
                                                                   new BT_EfiBedingung("LangeDesAufenthalts", BT_Zugriff.Wert, BT_Vergleich.Gleich, "begrenzt")
                                                               };

            AddKombiBedingungenDelUnsichtPflictSetterNichtAufrufen(_elternInfo, bedingungen1.ToArray(), BT_Verknuepfung.Und, new string[] { "HatAufenthaltsgenehmigung", "LangeDesAufenthalts" }, new string[] { "DauerDesAufenthalts" });

            // Non-German nationality combined with a positive permit answer targets the validity
            // question; null is passed for the first name array.
            List<BT_EfiBedingung> bedingungen2 = new List<BT_EfiBedingung>
                                                                {
                                                                             new BT_EfiBedingung("Staatsangehoerigkeit", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_ST_Laenderkennzeichen.Deutschland_D.ToString()), 
                                                                             new BT_EfiBedingung("HatAufenthaltsgenehmigung", BT_Zugriff.Wert, BT_Vergleich.Gleich, true)
                                                                }; AddKombiBedingungenDelUnsichtPflictSetterNichtAufrufen(_elternInfo, bedingungen2.ToArray(), BT_Verknuepfung.Und, null, new string[] { "GueltigkeitDerArbeitsgenehmigung" });

            // All three conditions must hold for the expiry date field to be targeted: non-German,
            // permit true and validity "begrenzt".
            List<BT_EfiBedingung> bedingungen3 = new List<BT_EfiBedingung>
                                                                {
                                                                             new BT_EfiBedingung("Staatsangehoerigkeit", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_ST_Laenderkennzeichen.Deutschland_D.ToString()), 
                                                                             new BT_EfiBedingung("HatAufenthaltsgenehmigung", BT_Zugriff.Wert, BT_Vergleich.Gleich, true), 
                                                                             new BT_EfiBedingung("GueltigkeitDerArbeitsgenehmigung", BT_Zugriff.Wert, BT_Vergleich.Gleich, "begrenzt")
                                                                };

            AddKombiBedingungenDelUnsichtPflictSetterNichtAufrufen(_elternInfo, bedingungen3.ToArray(), BT_Verknuepfung.Und, null, new string[] { "ArbeitsgenehmigungGueltigBis" });
        }

        /// <summary>
        /// Legt das Erfassungsfeld für die Anzahl der Mitarbeiter an.
        /// </summary>
        /// <param name="_person">Die Person zum berechneten Wert</param>
        /// <param name="_elternInfo">Das zugehörige ElternKnoten</param>
        /// <param name="_unsichtbar">Ob die ERFINC unsichtbar sein soll? False ist default</param>
        /// <param name="_nurAnzeige">Ob ein vorhandener Wert nur angezeigt werden soll</param>
        private void AddAnzahlMitarbeiterEfi(BT_Person _person, BT_ErfassungsfeldInfo _elternInfo, bool _unsichtbar = false, bool _nurAnzeige = true)
        {
            // Optional integer field for the number of employees, attached to the parent info like
            // the other fields.
            BT_ErfassungsfeldInfo<int?> AnzahlderMitarbeiter = BT_ErfassungsfeldFabrik.InfoInt("AnzahlderMitarbeiter", "Anzahl der Mitarbeiter");

            // _unsichtbar takes precedence; otherwise the field is disabled only when a stored
            // count exists and _nurAnzeige is true, which is the default.
            if (_unsichtbar)
            {
                AnzahlderMitarbeiter.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
            else if (_person.Berufstaetigkeit != null && _person.Berufstaetigkeit.Mitarbeiteranzahl != null && _nurAnzeige)
            {
                AnzahlderMitarbeiter.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
            }

            AnzahlderMitarbeiter.AddTo(_elternInfo, _person, this.GetWertPersonObj);
        }
        #endregion
    }
}
