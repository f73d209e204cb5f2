/*
 * Checks German bank data and builds the choice list of possible account holders for an
 * application. The account-number, German IBAN and bank-name lookups each find the folder of the
 * running assembly and read its "Data\banken.txt" through CryptIO. Each line of that text starts
 * with an 8-character BLZ, then a 2-character check code, then the institute text. PrueftIBAN ties
 * the checks together and turns their integer codes into messages on an entry-field info. Those
 * codes match the values of the private enum Pruefergebnis_IBAN, which counts up from
 * PrueferzifferFalsch = 0, through richtig = 1, BLZFalsch = 2 and EvradorIBAN = 3, to
 * StellenFalsch = 4.
 */
namespace SYRIVO.Net.BL.BasisOF
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.Basis.Properties;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Partner;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

    /// <summary>Methoden zur Prüfung von Bankverbindungen, IBAN.</summary>
    public class BT_Bankverbindungsmethoden
    {
        /// <summary>Prüft ob die Kontonummer gültig ist</summary>
        /// <param name="kontonr">der zu prüfender Konto</param>
        /// <param name="blz">die Bankleitzahl</param>
        /// <returns>Wert 1: Prüfung ist ok, Wert 0: Prüfung fehlgeschlagen, Wert 2 oder 3: Prüfung nicht durchgeführt.</returns>
        public static int CheckKontonummerGueltigkeit(string kontonr, string blz)
        {
            string datname = Assembly.GetExecutingAssembly().CodeBase;
            datname = datname.Replace("file:///", string.Empty);
            datname = Path.GetDirectoryName(datname) + "\\Data\\banken.txt";
            // Any empty input or a missing list gives 3, so the caller cannot tell these cases
            // apart from each other, but can tell them from 2, where the list was read and the BLZ
            // was not in it.
            if (!string.IsNullOrEmpty(kontonr) && !string.IsNullOrEmpty(blz) && File.Exists(datname))
            {
                // Starts empty, so the 2-character check code of the first matching line always
                // differs from it and always triggers a check.
                string altPruefung = string.Empty;
                int gueltig = -1;
                var cryproIO = new CryptIO(datname, Encoding.UTF8);

                // Splitting on CRLF only, with empty entries removed, means the list must use
                // Windows line ends. With bare LF the whole text becomes one line and only its
                // first BLZ could match.
                string[] bankzeilen = cryproIO.ReadToEnd().Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
                foreach (string zeile in bankzeilen)
                {
                    // Lines shorter than 10 characters cannot hold the BLZ and the check code, so
                    // they are skipped rather than making Substring throw.
                    if (zeile != null && zeile.Length >= 10)
                    {
                        string zeilenblz = zeile.Substring(0, 8);
                        string pruef = zeile.Substring(8, 2);

                        // A plain string comparison, so the BLZ passed in must be exactly the 8
                        // characters as stored, with no spaces and no padding.
                        if (zeilenblz == blz)
                        {
                            if (pruef != altPruefung)
                            {
                                altPruefung = pruef;
                                var pr = new BT_PruefKontonummer();
                                // The account number is checked with the check code from the list
                                // line, and the method returns on this first matching line
                                // whatever the outcome.
                                gueltig = pr.PruefKontonummer(kontonr, blz, pruef);
                                // Both result codes 0 and 9 from PruefKontonummer count as a pass
                                // and map to 1. Any other result maps to 0, which PrueftIBAN reads
                                // as PrueferzifferFalsch and shows as a hint.
                                if (gueltig == 0 || gueltig == 9)
                                {
                                    return 1;
                                }

                                return 0; // Fehlgeschlagen
                            }
                        }
                        else
                        {
                            if (gueltig != -1)
                            {
                                break;
                            }
                        }
                    }
                }
                // Reached when the list was read but no line carried the BLZ.
                return 2; // Test nicht durchführbar
            }

            return 3; // Test nicht durchführbar
        }

        /// <summary>Prüft die Korrektheit des BIC.</summary>
        /// <param name="_bic">Der zu prüfende BIC.</param>
        /// <returns>Meldung, wenn BIC nicht korrekt ist.</returns>
        public static string pruefeBIC(string _bic)
        {
            // An empty BIC yields no message, so a missing BIC counts as acceptable here.
            if (string.IsNullOrEmpty(_bic))
            {
                return null;
            }

            // Count() is the LINQ count of characters, the same as Length. Only the two BIC
            // lengths 8 and 11 pass.
            if (_bic.Count() != 8 && _bic.Count() != 11)
            {
                return Resource.FehlerBICStellen;
            }
            else
            {
                char[] chararray = _bic.ToCharArray();
                foreach (char s in chararray)
                {
                    // Lets through only digits and ASCII letters, lower case included. For
                    // example, "ABCDEFGH" and "abcd1234" pass, while "ÄBCDEFGH" or a space yields
                    // FehlerBICUmlaute.
                    if ((s < '0') || (s > '9' && s < 'A') || (s > 'Z' && s < 'a') || s > 'z')
                    {
                        return Resource.FehlerBICUmlaute;
                    }
                }
            }

            //// Weitere Überprüfung erfolgt noch nicht
            return null;
        }

        /// <summary>Prüft ob die deutsche IBAN syntaktisch korrekt ist.</summary>
        /// <param name="_iban">Die zu prüfende IBAN.</param>
        /// <returns>Wert 1: korrekt, Wert 0: IBAN inkorrekt,  Wert 2: IBAN unbekannt, Wert 3: Evrador IBAN, Wert 4: IBAN Stellenzahl inkorrekt.</returns>
        public static int pruefeIBAN_DE(string _iban)
        {
            // An empty IBAN returns 1, the value of richtig, so an empty field is not an error at
            // this level.
            if (string.IsNullOrEmpty(_iban))
            {
                return 1;
            }

            // Only 22 characters take the checksum path. The layout is "DE", 2 check digits, the
            // 8-digit BLZ and a 10-digit account number.
            if (_iban.Count() == 22)
            {
                // ToUpper makes the prefix test case-insensitive, so "de" is accepted here.
                // SetKontonummerBLZVonIban compares "DE" case-sensitively.
                if (_iban.Substring(0, 2).ToUpper() == "DE")
                {
                    //// Prüfziffer ermitteln
                    string pruefziffer = _iban.Substring(2, 2);

                    //// Kontonummer/BLZ ermitteln
                    string ibantest = _iban.Substring(4);

                    //// Landeskennzeichen ergänzen
                    ibantest = ibantest + "1314" + pruefziffer;

                    // This check runs before the checksum, so a listed IBAN is reported as
                    // EvradorIBAN (3) even when its checksum is correct.
                    if (Resource.EVRADOR_Bankverbindungen.Contains(_iban))
                    {
                        return (int)Pruefergebnis_IBAN.EvradorIBAN;
                    }

                    // A 24-digit number fits exactly in decimal, while long would overflow. Any
                    // letter in the account part makes TryParse fail, and the method then falls
                    // through to return PrueferzifferFalsch (0).
                    decimal neueIban = 0;
                    if (decimal.TryParse(ibantest, out neueIban))
                    {
                        // A remainder of 1 means the check digits fit. Any other remainder also
                        // ends at PrueferzifferFalsch.
                        if (neueIban % 97 == 1)
                        {
                            //// Prüfung der Institutsinformation
                            if (!BT_Basis.pruefeBlzvonIBAN(_iban))
                            {
                                // When BT_Basis.pruefeBlzvonIBAN rejects the BLZ, the bank list is
                                // used as a second source. A BLZ found there still gives richtig.
                                var datname = Assembly.GetExecutingAssembly().CodeBase;
                                datname = datname.Replace("file:///", string.Empty);
                                datname = Path.GetDirectoryName(datname) + "\\Data\\banken.txt";
                                if (File.Exists(datname))
                                {
                                    // Characters 4 to 11 of the IBAN are the BLZ, matched against
                                    // the first 8 characters of each list line.
                                    string blz = _iban.Substring(4, 8);
                                    var cryproIO = new CryptIO(datname, Encoding.UTF8);

                                    string[] bankzeilen = cryproIO.ReadToEnd().Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
                                    foreach (string zeile in bankzeilen)
                                    {
                                        if (zeile != null && zeile.Length >= 10)
                                        {
                                            string zeilenblz = zeile.Substring(0, 8);

                                            if (zeilenblz == blz)
                                            {
                                                return (int)Pruefergebnis_IBAN.richtig;
                                            }
                                        }
                                    }
                                }

                                // Also returned when the list file does not exist, so a missing
                                // list turns every BLZ not accepted by pruefeBlzvonIBAN into
                                // BLZFalsch.
                                return (int)Pruefergebnis_IBAN.BLZFalsch;
                            }

                            return 1;
                        }
                    }
                }
            }
            else if (_iban.Count() == 24)
            {
                //// Fehlerhafte IBAN der Sparda Bank
                if (_iban.Substring(0, 4) == "DEDE")
                {
                    return 4;
                }
            }

            // Covers every length other than 22 or 24, a 22-character value without "DE", a
            // 24-character value without "DEDE", a failed parse and a wrong remainder.
            return (int)Pruefergebnis_IBAN.PrueferzifferFalsch;
        }

        /// <summary>Bestimmt das Geldinstitut von der deutschen IBAN.</summary>
        /// <param name="_iban">Die IBAN deren Geldinstitut gefunden werden sollte.</param>
        /// <returns>Das Geldinstitut.</returns>
        public static string getGeldinstitutvonIBAN(string _iban)
        {
            // Only the 22-character German length is looked up, but the "DE" prefix itself is not
            // checked.
            if (!string.IsNullOrEmpty(_iban) && _iban.Count() == 22)
            {
                string datname = Assembly.GetExecutingAssembly().CodeBase;
                datname = datname.Replace("file:///", string.Empty);
                datname = Path.GetDirectoryName(datname) + "\\Data\\banken.txt";
                if (!string.IsNullOrEmpty(_iban) && File.Exists(datname))
                {
                    // The BLZ is taken from the same place as in pruefeIBAN_DE.
                    string blz = _iban.Substring(4, 8);
                    var cryproIO = new CryptIO(datname, Encoding.UTF8);

                    string[] bankzeilen = cryproIO.ReadToEnd().Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
                    foreach (string zeile in bankzeilen)
                    {
                        if (zeile != null && zeile.Length >= 10)
                        {
                            string zeilenblz = zeile.Substring(0, 8);

                            if (zeilenblz == blz)
                            {
                                // Everything after the BLZ and the 2-character check code is
                                // returned, from the first line with that BLZ.
                                return zeile.Substring(10);
                            }
                        }
                    }
                }
            }

            return null; // Test nicht durchführbar
        }

        /// <summary>Baut die AuswahlEintrags Bankverbindung auf.</summary>
        /// <param name="_antrag">Das Geschäftsvorgang.</param>
        /// <returns>Mögliche Kontoinhaber.</returns>
        public static List<BT_AuswahlEintrag<string>> GetAuswahllisteKontoinhaber(BT_Antrag _antrag)
        {
            // Each entry is built from a fixed key or a PartnerID as its first argument and a
            // German text as its second. The branches below decide which of these head the list.
            var auswahlliste = new List<BT_AuswahlEintrag<string>>();

            // Only the first main insurance product is looked at. A capitalisation tariff leaves
            // just the applicant entry at the top and skips the employer logic.
            BT_Elementarprodukt hauptversicherung = _antrag.GetLebenElementarProdukte().FirstOrDefault(ep => ep.IstHauptversicherung == true);
            if (hauptversicherung != null && hauptversicherung.IstKapitalisierungstarif())
            {
                auswahlliste.Add(new BT_AuswahlEintrag<string>("Versicherungsnehmer", "Antragsteller"));
            }
            else
            {
                // For products with a support fund or direct insurance the employer is the only
                // head entry, keyed by its PartnerID. If no partner is an employer, this branch
                // adds nothing.
                if (_antrag.GetLebenProdukte().Any(lp => lp.IstUnterstuetzungskasse() || lp.IstDirektversicherung()))
                {
                    BT_Partner arbeitgeber = _antrag.Partner.FirstOrDefault(p => p.IstArbeitgeber());
                    if (arbeitgeber != null)
                    {
                        auswahlliste.Add(new BT_AuswahlEintrag<string>(arbeitgeber.PartnerID, "Arbeitgeber"));
                    }
                }
                else
                {
                    if (_antrag.IstKvAktion())
                    {
                        BT_Partner arbeitgeber = _antrag.Partner.FirstOrDefault(p => p.IstArbeitgeber());
                        if (arbeitgeber != null)
                        {
                            // The key stays "Firma", but the text becomes "Versicherungsnehmer"
                            // when the employer is also the policyholder.
                            auswahlliste.Add(new BT_AuswahlEintrag<string>("Firma", arbeitgeber.PartnerID == _antrag.Versicherungsnehmer.PartnerID ? "Versicherungsnehmer" : "Firma"));
                        }

                        // A new BT_Basis over the application supplies the insured persons. Only
                        // whether at least one exists matters here.
                        if (new BT_Basis(_antrag).GetVersichertePersonen().FirstOrDefault() != null)
                        {
                            // The employee entry is labelled as policyholder when an employer
                            // exists and is a different partner from the policyholder.
                            auswahlliste.Add(new BT_AuswahlEintrag<string>("Arbeitnehmer", (arbeitgeber != null && arbeitgeber.PartnerID != _antrag.Versicherungsnehmer.PartnerID) ? "Versicherungsnehmer" : "Arbeitnehmer"));
                        }

                        // Returns early, so in this case the list has no insured-person entries
                        // and no "andere Person" entry.
                        return auswahlliste;
                    }
                    else
                    {
                        auswahlliste.Add(new BT_AuswahlEintrag<string>("Versicherungsnehmer", "Versicherungsnehmer"));
                    }
                }
            }

            // Insured persons are offered only when the application has no Riester or basic
            // pension product.
            if (!_antrag.HatRiesterOderBasis())
            {
                int nr = 1;
                // The policyholder and children are excluded from the entries.
                List<BT_Person> vpListe = new BT_Basis(_antrag).GetVersichertePersonen();
                foreach (BT_Person vp in vpListe)
                {
                    if (vp.PartnerID != _antrag.Versicherungsnehmer.PartnerID && !vp.IstKind(_antrag))
                    {
                        // The count is taken over the whole list, including the people skipped
                        // above. A single insured person gets the label without a number.
                        if (vpListe.Count == 1)
                        {
                            auswahlliste.Add(new BT_AuswahlEintrag<string>(vp.PartnerID, "versicherte Person"));
                        }
                        else
                        {
                            auswahlliste.Add(new BT_AuswahlEintrag<string>(vp.PartnerID, nr + ". versicherte Person"));
                        }
                    }

                    // The counter goes up for every person, skipped or not, so numbers keep the
                    // position in the full list. With [policyholder, child, X], X is labelled "3.
                    // versicherte Person".
                    nr++;
                }
            }

            // Every path through here ends with the free-choice entry "anderePerson".
            auswahlliste.Add(new BT_AuswahlEintrag<string>("anderePerson", "andere Person"));
            return auswahlliste;
        }

        /// <summary>Setzt die Kontonummer, BLZ zu einer IBAN.</summary>
        /// <param name="_bankverbindung">Das Bankverbindung, dess Werte besetzt werden sollten.</param>
        public static void SetKontonummerBLZVonIban(BT_Bankverbindung _bankverbindung)
        {
            // Fills all four fields only for an IBAN starting with upper-case "DE". Any other
            // value, an empty one included, clears all four.
            if (!string.IsNullOrEmpty(_bankverbindung.IBAN) && _bankverbindung.IBAN.Substring(0, 2) == "DE")
            {
                // The institute comes from the bank list and is null unless the IBAN has exactly
                // 22 characters and its BLZ is in the list.
                _bankverbindung.Institut = getGeldinstitutvonIBAN(_bankverbindung.IBAN);
                _bankverbindung.Bankleitzahl = _bankverbindung.IBAN.Substring(4, 8);
                // The account number takes at most 12 characters from index 12. A 22-character
                // IBAN gives 10 characters, and a 24-character value gives 12.
                _bankverbindung.Kontonummer = _bankverbindung.IBAN.Substring(12, _bankverbindung.IBAN.Count() - 12 > 12 ? 12 : _bankverbindung.IBAN.Count() - 12);
                _bankverbindung.BIC = BT_Basis.GetBICvonIBAN(_bankverbindung.IBAN);
            }
            else
            {
                _bankverbindung.Institut = null;
                _bankverbindung.Bankleitzahl = null;
                _bankverbindung.Kontonummer = null;
                _bankverbindung.BIC = null;
            }
        }

        /// <summary>Prüft die Gültigkeit der IBAN.</summary>
        /// <param name="_bankverbindung">Die Bankverbindung.</param>
        /// <param name="_ibanefi">Das ErfassungsFeldInfo für Meldungen.</param>
        /// <param name="_pruefen">Ob die IBAN selbst geprüft werden soll.</param>
        /// <returns>Wahr, wenn gültig</returns>
        public static bool PrueftIBAN(BT_Bankverbindung _bankverbindung, BT_ErfassungsfeldInfo _ibanefi, bool _pruefen)
        {
            // Each failed check adds its own message and sets the result to false. The checks are
            // not stopped early, so several messages can pile up for one field.
            bool istOk = true;

            // Checks the stored account number and BLZ. Only code 0, the same number as
            // PrueferzifferFalsch, adds a hint. Codes 2 and 3, where no check was done, add
            // nothing.
            if (CheckKontonummerGueltigkeit(_bankverbindung.Kontonummer, _bankverbindung.Bankleitzahl) == (int)Pruefergebnis_IBAN.PrueferzifferFalsch)
            {
                _ibanefi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung._0, "Die in der IBAN enthaltene Kontonummer ist möglicherweise nicht korrekt."));
                istOk = false;
            }

            // With _pruefen false, only the account-number hint above is applied.
            if (!_pruefen)
            {
                return istOk;
            }

            // Runs once, and its integer code is compared against the enum values in the branches
            // below.
            int pruefergebnis = pruefeIBAN_DE(_bankverbindung.IBAN);

            if (!string.IsNullOrEmpty(_bankverbindung.IBAN) && pruefergebnis == (int)Pruefergebnis_IBAN.PrueferzifferFalsch)
            {
                _ibanefi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung._0, "Die eingegebene IBAN ist nicht korrekt!"));
                istOk = false;
            }

            if (!string.IsNullOrEmpty(_bankverbindung.IBAN) && pruefergebnis == (int)Pruefergebnis_IBAN.BLZFalsch)
            {
                _ibanefi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung._0, "Die eingegebene IBAN ist nicht korrekt, Geldinstitut kann nicht gefunden werden!"));
                istOk = false;
            }

            if (!string.IsNullOrEmpty(_bankverbindung.IBAN) && pruefergebnis == (int)Pruefergebnis_IBAN.EvradorIBAN)
            {
                _ibanefi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung._0, "Die NÜRNBERGER Bankverbindungen sind nicht erlaubt!"));
                istOk = false;
            }

            if (!string.IsNullOrEmpty(_bankverbindung.IBAN) && pruefergebnis == (int)Pruefergebnis_IBAN.StellenFalsch)
            {
                _ibanefi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung._0, "Bitte erfassen Sie das Landkennzeichen nicht im Textfeld."));
                istOk = false;
            }

            if (!string.IsNullOrEmpty(_bankverbindung.IBAN))
            {
                // Derives BLZ and account number from the IBAN the same way as
                // SetKontonummerBLZVonIban, to compare them with the fields as entered.
                string blz = _bankverbindung.IBAN.Substring(4, 8);
                string ktnr = _bankverbindung.IBAN.Substring(12, _bankverbindung.IBAN.Count() - 12 > 12 ? 12 : _bankverbindung.IBAN.Count() - 12);
                if (!string.IsNullOrEmpty(_bankverbindung.Bankleitzahl) && !string.IsNullOrEmpty(_bankverbindung.Kontonummer))
                {
                    // Pads the entered account number to 10 digits with leading zeros, so "12345"
                    // is compared as "0000012345". Longer numbers stay unchanged.
                    string test = _bankverbindung.Kontonummer;
                    if (_bankverbindung.Kontonummer.Count() < 10)
                    {
                        for (int i = test.Count(); i < 10; i++)
                        {
                            test = "0" + test;
                        }
                    }

                    if (blz != _bankverbindung.Bankleitzahl || ktnr != test)
                    {
                        _ibanefi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung._0, "Die Kontonummer/BLZ passt nicht zur eingegebenen IBAN. Bitte die IBAN prüfen/erzeugen!"));
                    }

                    istOk = false;
                }
            }
            else
            {
                // With no domestic IBAN, a foreign IBAN kept in the extension object is checked
                // instead. Without that extension, nothing more is checked.
                var ab = _bankverbindung.Erweiterung as BT_BankverbindungErweiterung;

                if (ab != null)
                {
                    // A null foreign IBAN fails PrueftAuslandsIBAN, so a present extension without
                    // one still gets the length message.
                    if (!PrueftAuslandsIBAN(ab.InternationaleIBAN))
                    {
                        _ibanefi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung._0, "Die Länge der IBAN passt nicht zum Landkennzeichen."));
                        istOk = false;
                    }
                }
            }

            return istOk;
        }

        /// <summary>Prüft die Gültigkeit von internationalen IBAN.</summary>
        /// <param name="_iban">Die IBAN, deren Gültigkeit, geprüft werden sollte.</param>
        /// <returns>Wahr, wenn gültig, anderenfalls falsch.</returns>
        public static bool PrueftAuslandsIBAN(string _iban)
        {
            // Anything shorter than 2 characters cannot carry a country code and is rejected.
            if (_iban == null || _iban.Length < 2)
            {
                return false;
            }

            // The switch is case-sensitive, so "at…" matches no case and returns false.
            string laenderkennzeichen = _iban.Substring(0, 2);
            int stellen = _iban.Length;

            // Only the total length for each listed country is checked. There is no checksum and
            // no character test. For example, "AT" plus 18 more characters (20 in all) passes, and
            // 21 characters fails.
            switch (laenderkennzeichen)
            {
                case "BE":
                    if (stellen == 16)
                    {
                        return true;
                    }

                    break;
                case "BG":
                    if (stellen == 22)
                    {
                        return true;
                    }

                    break;
                case "DK":
                    if (stellen == 18)
                    {
                        return true;
                    }

                    break;
                case "EE":
                    if (stellen == 20)
                    {
                        return true;
                    }

                    break;
                case "FI":
                    if (stellen == 18)
                    {
                        return true;
                    }

                    break;
                case "FR":
                    if (stellen == 27)
                    {
                        return true;
                    }

                    break;
                case "GR":
                    if (stellen == 27)
                    {
                        return true;
                    }

                    break;
                case "GI":
                    if (stellen == 23)
                    {
                        return true;
                    }

                    break;
                case "IE":
                    if (stellen == 22)
                    {
                        return true;
                    }

                    break;
                case "IS":
                    if (stellen == 26)
                    {
                        return true;
                    }

                    break;
                case "IT":
                    if (stellen == 27)
                    {
                        return true;
                    }

                    break;
                case "HR":
                    if (stellen == 21)
                    {
                        return true;
                    }

                    break;
                case "LV":
                    if (stellen == 21)
                    {
                        return true;
                    }

                    break;
                case "LI":
                    if (stellen == 21)
                    {
                        return true;
                    }

                    break;
                case "LT":
                    if (stellen == 20)
                    {
                        return true;
                    }

                    break;
                case "LU":
                    if (stellen == 20)
                    {
                        return true;
                    }

                    break;
                case "MT":
                    if (stellen == 31)
                    {
                        return true;
                    }

                    break;
                case "MC":
                    if (stellen == 27)
                    {
                        return true;
                    }

                    break;
                case "NL":
                    if (stellen == 18)
                    {
                        return true;
                    }

                    break;
                case "NO":
                    if (stellen == 15)
                    {
                        return true;
                    }

                    break;
                case "AT":
                    if (stellen == 20)
                    {
                        return true;
                    }

                    break;
                case "PL":
                    if (stellen == 28)
                    {
                        return true;
                    }

                    break;
                case "PT":
                    if (stellen == 25)
                    {
                        return true;
                    }

                    break;
                case "RO":
                    if (stellen == 24)
                    {
                        return true;
                    }

                    break;
                case "SE":
                    if (stellen == 24)
                    {
                        return true;
                    }

                    break;
                case "CH":
                    if (stellen == 21)
                    {
                        return true;
                    }

                    break;
                case "SK":
                    if (stellen == 24)
                    {
                        return true;
                    }

                    break;
                case "SI":
                    if (stellen == 19)
                    {
                        return true;
                    }

                    break;
                case "ES":
                    if (stellen == 24)
                    {
                        return true;
                    }

                    break;
                case "CZ":
                    if (stellen == 24)
                    {
                        return true;
                    }

                    break;
                case "HU":
                    if (stellen == 28)
                    {
                        return true;
                    }

                    break;
                case "CY":
                    if (stellen == 28)
                    {
                        return true;
                    }

                    break;
            }

            // Unlisted codes, "DE" included, reach this point and are rejected.
            return false;
        }

        /// <summary>Prüft ob die IBAN ein Ländercode eingeben hat.</summary>
        /// <param name="_iban">Die IBAN, deren Ländercode, geprüft werden sollte.</param>
        /// <returns>Wahr, wenn Ländercode vorhanden, anderenfalls falsch.</returns>
        public static bool HatLandKennzeichen(string _iban)
        {
            // Only the first two characters are tested, against BT_Auswahllisten.IBANLaender. The
            // rest of the value is not looked at.
            if (!string.IsNullOrEmpty(_iban) && _iban.Count() >= 2)
            {
                string laenderKennzeichen = _iban.Substring(0, 2);

                if (BT_Auswahllisten.IBANLaender.Contains(laenderKennzeichen))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>Prüfergebnisse einer IBAN.</summary>
        private enum Pruefergebnis_IBAN
        {
            /// <summary>IBAN nicht korrekt.</summary>
            PrueferzifferFalsch,

            /// <summary>IBAN korrekt.</summary>
            richtig,

            /// <summary>Bankleitzahl nicht gefunden.</summary>
            BLZFalsch,

            /// <summary>IBAN der Nürnberger.</summary>
            EvradorIBAN,

            /// <summary>IBAN falsche Stellenanzahl.</summary>
            StellenFalsch
        }
    }

}
