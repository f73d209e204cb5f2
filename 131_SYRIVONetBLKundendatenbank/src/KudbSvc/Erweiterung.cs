/*
 * Converts between the Bipro model objects (person, partner, tariff calculation and analysis) and
 * the customer-database service types Kunde, Angebot and Arbeitgeber, and adds small helpers
 * around them. ToPerson relies on GetPlz and GetFamilienstand to normalise postcode and marital
 * status, while ToAngebot for a tariff calculation builds the product name with
 * ErstelleProduktname, whose two-letter prefixes IstBav later reads back. ToAngebot for an
 * analysis reads the offer id through GetWertTechnischeDaten. IstIdentisch compares customers
 * through TrimEquals. Each converter returns null for null input, and no state is shared, so the
 * methods can be called in any order.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using System.Text;
using System.Xml.Linq;

namespace SYRIVO.Net.BL.Kundendatenbank.KudbSvc
{
    /// <summary>
    /// Beinhaltet alle Erweiterungen der Proxy-Klassen
    /// </summary>
    public static class Erweiterung
    {
        #region Bipro <--> KuDb

        /// <summary>
        /// Erzeugt aus einem Partnerobjekt einen Kunden
        /// </summary>
        internal static Kunde ToKunde(this BT_Person person)
        {
            if (person == null)
            {
                return null;
            }

            // Marital status is stored as the enum name from ToString, and GetFamilienstand turns
            // such a name back into display text when converting the other way.
            var kunde = new Kunde
            {
                Vorname = person.Vorname,
                Name = person.Name,
                Geburtsdatum = person.Geburtsdatum_DateTime,
                Beruf = person.GetBeruf(),
                Familienstand = person.Familienstand.HasValue ? person.Familienstand.ToString() : null,
                Telefon = person.Telefon(),
                Email = person.EMail(),
                IstMitarbeiter = person.IstMitarbeiter()
            };


            if (person.Anrede.HasValue)
            {
                // The salutation enum value is matched by its name against the keys of the
                // salutation choice list, and the list's display value is stored; a value not
                // found in the list leaves Anrede null.
                var anrede = BT_Auswahllisten.Anrede.SingleOrDefault(a => a.Schluessel == person.Anrede.Value.ToString());
                kunde.Anrede = anrede == null ? null : anrede.Wert;
            }

            // Only the first address is read; a null or empty address list leaves all address
            // fields of the customer unset.
            var anschrift = person.Anschrift != null ? person.Anschrift.FirstOrDefault() : null;
            if (anschrift != null)
            {
                kunde.PLZ = anschrift.Postleitzahl;
                kunde.Ort = anschrift.Ort;
                kunde.Strasse = anschrift.Strasse;
                kunde.Hausnummer = anschrift.Hausnummer;
                // The country is kept as the enum name, which ToPerson turns back into the enum
                // through GetEnumAusText.
                kunde.Nationalitaet = anschrift.Land.HasValue ? anschrift.Land.ToString() : null;
            }

            return kunde;
        }


        internal static BT_Person ToPerson(this Kunde kunde)
        {
            if (kunde == null)
            {
                return null;
            }

            // Exactly one address is always created, even when every address field of the customer
            // is null.
            var person = new BT_Person
                             {
                                 Vorname = kunde.Vorname,
                                 Name = kunde.Name,
                                 Geburtsdatum_DateTime = kunde.Geburtsdatum,
                                 Anschrift = new BT_List<BT_Partneranschrift>
                                                            {
                                                                new BT_Partneranschrift
                                                                    {
                                                                        // Kunde is passed as a Partner here; GetPlz trims
                                                                        // the postcode and cuts it to six characters.
                                                                        Postleitzahl = GetPlz(kunde),
                                                                        Ort = kunde.Ort,
                                                                        Strasse = kunde.Strasse,
                                                                        Hausnummer = kunde.Hausnummer,
                                                                        Land = BT_DatenAllgemein.GetEnumAusText<BT_ST_Laenderkennzeichen>(kunde.Nationalitaet)
                                                                    }
                                                            },
                             };

            person.SetBeruf(kunde.Beruf);
            person.SetTelefonPrivat(kunde.Telefon);
            person.SetEMail(kunde.Email);
            person.SetAnrede(kunde.Anrede);
            // GetFamilienstand yields display text for a stored enum name and the trimmed raw text
            // for anything else.
            person.SetFamilienstand(GetFamilienstand(kunde));
            person.SetMitarbeiterStatus(kunde.IstMitarbeiter);

            // The gender is derived from the salutation set just above: Herr gives male, Frau or
            // Fraeulein give female, and any other or missing salutation leaves Geschlecht as it
            // was.
            if (person.Anrede != null && person.Anrede == BT_ST_Anredeschluessel.Herr_1)
            {
                person.Geschlecht = BT_ST_Geschlecht.Maennlich_1;
            }
            else if (person.Anrede != null && (person.Anrede == BT_ST_Anredeschluessel.Frau_2 ||
                                               person.Anrede == BT_ST_Anredeschluessel.Fraeulein_5))
            {
                person.Geschlecht = BT_ST_Geschlecht.Weiblich_2;
            }

            return person;
        }


        internal static Angebot ToAngebot(this BT_TAA taa)
        {
            if (taa == null)
            {
                return null;
            }

            // Without any sales product there is nothing to read a product from, so no offer is
            // returned.
            if (taa.Verkaufsprodukt == null || taa.Verkaufsprodukt.Count == 0)
            {
                return null;
            }

            string sparte = string.Empty;
            string produktName = null;
            // Only the first sales product is read, and within it the first product that has an
            // elementary product; if none has one, no offer is returned.
            var produkt = taa.Verkaufsprodukt.FirstOrDefault().Produkt.FirstOrDefault(p => p.Elementarprodukt != null);
            if (produkt == null)
            {
                return null;
            }
            // The name is the advertising name, possibly with a pension-type prefix, or the module
            // name when the advertising name is blank.
            produktName = ErstelleProduktname(produkt, taa.Modulname);

            // Only life and health map to a text; any other line of business keeps the empty
            // string, not null.
            if (produkt.Sparte == BT_ST_Sparte.Leben_010) sparte = "Leben";
            else if (produkt.Sparte == BT_ST_Sparte.Krankenversicherung_020) sparte = "Kranken";

            // Premium, payment mode and start date all come from the one product chosen above, and
            // the payment mode is turned into display text.
            var angebot = new Angebot
                              {
                                  Sparte = sparte,
                                  Beitrag = produkt.GetBruttoNettoBeitragWert(),
                                  Produkt = produktName,
                                  Zahlweise = BT_EnumToString.Zahlweise(produkt.GetZahlweise()),
                                  Versicherungsbeginn = produkt.Beginn_DateTime
                              };

            return angebot;
        }


        internal static Angebot ToAngebot(this BT_Analyse analyse)
        {
            if (analyse == null)
            {
                return null;
            }

            // The analysis module name becomes the product, so IstBav never reports such an offer
            // as a pension offer unless the module name itself starts with one of its prefixes.
            Angebot angebot = new Angebot();
            angebot.Produkt = analyse.Modulname;

            var analyseDaten = analyse.GetAnalyseDaten();

            // The contract date and the analysis flags are only set when analysis data exists;
            // otherwise they keep their defaults.
            if (analyseDaten != null)
            {
                angebot.Vertragsdatum = analyseDaten.AnalyseVertragDatum_DateTime;
                angebot.HatAnalysjalveNex = analyseDaten.Versorgungsanalyse;
                angebot.HatAnalyseRisiko = analyseDaten.Risikoanalyse;
                angebot.HatAnalyseGesundheit = analyseDaten.Gesundheitsanalyse;
                angebot.HatAnalyseVermoegen = analyseDaten.Vermoegensanalyse;

            }

            // The agency number needs both the intermediary analysis and its branch data to be
            // present.
            if (analyse.VermittlerAnalyse != null && analyse.VermittlerAnalyse.Niederlassungsdaten != null)
            {
                angebot.Agenturnummer = analyse.VermittlerAnalyse.Niederlassungsdaten.EigeneAgentur;
            }

            ulong id;
            // The id is only taken when the stored text parses as an unsigned 64-bit number, e.g.
            // "42" gives 42, while a missing, negative, non-numeric or too large value leaves
            // AngID at its default.
            if (ulong.TryParse(analyse.GetWertTechnischeDaten("AngebotId"), out id))
            {
                angebot.AngID = id;
            }

            return angebot;
        }


        internal static Arbeitgeber ToArbeitgeber(this BT_Partner partner)
        {
            if (partner == null)
            {
                return null;
            }

            var arbeitgeber = new Arbeitgeber()
                                  {
                                      Name = partner.Name, 
                                      Telefon = partner.Telefon(),
                                      Email = partner.EMail()
                                  };

            // Unlike ToKunde, missing address parts become empty strings here instead of null.
            var anschrift = partner.Anschrift != null ? partner.Anschrift.FirstOrDefault() : null;
            if (anschrift != null)
            {
                arbeitgeber.PLZ = anschrift.Postleitzahl ?? string.Empty;
                arbeitgeber.Ort = anschrift.Ort ?? string.Empty;
                arbeitgeber.Strasse = anschrift.Strasse ?? string.Empty;
                arbeitgeber.Hausnummer = anschrift.Hausnummer ?? string.Empty;
            }

            return arbeitgeber;
        }

        #endregion



        #region Extensions

        /// <summary>
        /// Prüft den Identität des übergebenen Kunden
        /// </summary>
        internal static bool IstIdentisch(this Kunde k1, Kunde k2)
        {
            // Same reference, including both null, counts as identical.
            if (k1 == k2) return true;
            // With exactly one side null the customers differ; after this line both are known to
            // be non-null.
            if (k1 != null && k2 == null || k1 == null && k2 != null) return false;

            // Most text fields ignore outer whitespace and treat null like empty, e.g. " Berlin"
            // equals "Berlin"; first name and surname must match exactly. For the employee flag
            // null and false count as equal, and only true must match true.
            if (k1.Anrede.TrimEquals(k2.Anrede) &&
                k1.Beruf.TrimEquals(k2.Beruf) &&
                k1.Email.TrimEquals(k2.Email) &&
                k1.Familienstand.TrimEquals(k2.Familienstand) &&
                k1.Hausnummer.TrimEquals(k2.Hausnummer) &&
                k1.Nationalitaet.TrimEquals(k2.Nationalitaet) &&
                k1.Ort.TrimEquals(k2.Ort) &&
                k1.PLZ.TrimEquals(k2.PLZ) &&
                k1.Strasse.TrimEquals(k2.Strasse) &&
                k1.Telefon.TrimEquals(k2.Telefon) &&
                k1.Name == k2.Name &&
                k1.Vorname == k2.Vorname &&
                k1.Geburtsdatum == k2.Geburtsdatum &&
                k1.ExterneTechnischeKundennummer.TrimEquals(k2.ExterneTechnischeKundennummer) &&
                k1.AgId == k2.AgId &&
                (k1.IstMitarbeiter == true && k2.IstMitarbeiter == true ||
                 k1.IstMitarbeiter != true && k2.IstMitarbeiter != true))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Prüft, ob die übergebenen Strings identisch sind. Trailing/leading Whitespace wird ignoriert.
        /// </summary>
        internal static bool TrimEquals(this string a, string b)
        {
            // Catches the same string and both null without trimming.
            if(a == b)
            {
                return true;
            }

            // Null is treated as empty, so null and "   " compare equal; the final comparison is
            // ordinal and case-sensitive.
            var c = a == null ? string.Empty : a.Trim();
            var d = b == null ? string.Empty : b.Trim();

            return c.Equals(d);
        }        
        
        /// <summary>
        /// Gibt den Inhalt von Partner.PLZ zurück. Wenn die Partner-Instanz null ist, null.
        /// Whitespaces am Anfang oder Ende werden entfernt. Wird die Länge der PLZ > 6, so wird nur der Teil von Anfang
        /// bis incl. dem 6. Zeichen zurückgegeben
        /// </summary>
        internal static string GetPlz(this Partner partner)
        {
            // A missing partner or postcode gives null, while a postcode of only spaces gives an
            // empty string.
            if (partner == null || partner.PLZ == null)
            {
                return null;
            }

            var plz = partner.PLZ.Trim();

            // Example: " 1234567 " is trimmed to "1234567" and cut to "123456".
            if (plz.Length > 6)
            {
                plz = plz.Substring(0, 6);
            }

            return plz;
        }


        /// <summary>
        /// Gibt aus KuDb Feld "Familienstand" den lokalisierten Familienstand (Aus Bipro Model Konvertiert) zurück.
        /// Wenn die Kunde-Instanz null ist, oder Familienstand null ist, wird ebenfalls null zurück geliefert. Es wird
        /// versucht, einen Enum-Wert aus der Familienstand-Eigenschaft zu parsen. Falls dies nicht möglich war, 
        /// wird einfach die Familienstand-Eigenschaft zurückgegeben.
        /// </summary>
        internal static string GetFamilienstand(this Kunde kunde)
        {
            if (kunde == null || kunde.Familienstand == null) return null;
            BT_ST_Familienstand fs;
            // Enum.TryParse also accepts a numeric string such as "3", so a stored number is
            // treated like an enum value here.
            if (Enum.TryParse(kunde.Familienstand, out fs))
            {
                return BT_EnumToString.Familienstand(fs);
            }
            // Text that is not an enum value, such as already localised text, is passed back
            // trimmed.
            return kunde.Familienstand.Trim();
        }


        /// <summary>
        /// Appends a button row to the given group and puts a yes and a no button into that row,
        /// each with its own control name, label and action key.
        /// </summary>
        internal static void AddButtonzeileAngebotUeberschreiben(this BT_ErfassungsfeldInfo gruppe)
        {
            BT_ErfassungsfeldInfo buttonzeile = BT_KundenDBEfiFactory.EfiButtonzeile("rBtn_Row_AngOverride");
            gruppe.Add(buttonzeile);
            var buttonAngJa = BT_KundenDBEfiFactory.EfiButton("rBtn_AngJa", "  Ja  ", "AngJa");
            buttonzeile.KindInfos.Add(buttonAngJa);
            var buttonAngNein = BT_KundenDBEfiFactory.EfiButton("rBtn_AngNein", " Nein ", "AngNein");
            buttonzeile.KindInfos.Add(buttonAngNein);
        }



        /// <summary>
        /// Gibt die Kodierung des übergebenen Dokumentes zurück. Ist im Dokument keine Kodierung angegeben, wird ISO-8859-1
        /// verwendet. Ist für den IANA-Namen kein Encoding vorhanden, wird Encoding.Default zurück gegeben
        /// </summary>
        internal static Encoding GetEncoding(this XDocument doc)
        {
            Encoding encoding;
            string encodingName = null;

            // A null document, a missing declaration or an empty encoding all fall back to
            // ISO-8859-1.
            if (doc != null && doc.Declaration != null && !string.IsNullOrEmpty(doc.Declaration.Encoding))
            {
                encodingName = doc.Declaration.Encoding;
            }
            else
            {
                encodingName = "ISO-8859-1";
            }

            try
            {
                // Encoding.GetEncoding throws ArgumentException for a name it does not know, which
                // is caught so that Encoding.Default is returned instead.
                encoding = Encoding.GetEncoding(encodingName);
            }
            catch (ArgumentException)
            {
                encoding = Encoding.Default;
            }

            return encoding;
        }

        
        /// <summary>
        /// Gibt den Wert für den schlüssel zurück, falls er existiert
        /// </summary>
		private static string GetWertTechnischeDaten(this BT_Geschaeftsvorgang _daten, string _schlüssel)
        {
			// Only the first technical-data entry of the additional business data is searched;
			// without one the method returns null.
			var td = _daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();

            if (td != null)
            {
                return td.GetWertZuSchluessel(_schlüssel);
            }

            return null;
        }



        /// <summary>
        /// Gibt den Produktnamen zurück, ergänzt um den Produkttyp (falls bav Leben), der im Modulname nicht enthalten ist. Falls der Werbename
        /// leer ist, wird der Modulname zurück gegeben
        /// </summary>
        private static string ErstelleProduktname(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt produkt, string modulname)
        {
            // A blank advertising name returns the module name unchanged, without any prefix.
            string produktName = produkt.GetWerbename();

            if (string.IsNullOrWhiteSpace(produktName))
            {
                return modulname;
            }

            // Only a life product that counts as bav gets a prefix; the checks run in order and
            // the first match wins, e.g. a direct insurance named "Tarif X" becomes "DV: Tarif X".
            var bavLeben = produkt as SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

            if (bavLeben != null && bavLeben.IstBav())
            {
                if (bavLeben.IstDirektversicherung()) produktName = "DV: " + produktName;
                else if (bavLeben.IstPensionskasse()) produktName = "PK: " + produktName;
                else if (bavLeben.IstPensionsfonds()) produktName = "PF: " + produktName;
                else if (bavLeben.IstUnterstuetzungskasse()) produktName = "UK: " + produktName;
                else if (bavLeben.IstPensionszusage()) produktName = "PZ: " + produktName;
            }

            return produktName;
        }



        /// <summary>
        /// Gibt zurück, ob ein Angebot für eine Direktversicherung, Pensionskasse, Unterstuetzungskasse,
        /// Pensionszusage angegeben ist
        /// </summary>
        internal static bool IstBav(this Angebot angebot)
        {
            // Only the exact prefixes written by ErstelleProduktname count as a pension offer; a
            // null Produkt does not.
            if (angebot.Produkt != null
                && (angebot.Produkt.StartsWith("DV: ", StringComparison.Ordinal)
                || angebot.Produkt.StartsWith("PK: ", StringComparison.Ordinal)
                || angebot.Produkt.StartsWith("PF: ", StringComparison.Ordinal)
                || angebot.Produkt.StartsWith("UK: ", StringComparison.Ordinal)
                || angebot.Produkt.StartsWith("PZ: ", StringComparison.Ordinal)))
            {

                // The match is case-sensitive, so "DV: Tarif" counts while "dv: Tarif" does not.
                return true;
            }

            return false;
        }

        #endregion
    }
}
