/*
 * Builds a company health-insurance application from one customer record and writes prices and
 * file names back into that record. It validates the customer data, fills the first insured
 * person, and sets the agent numbers. It switches tariffs on from a free-text tariff list, runs
 * the calculation and copies the premiums back. It then prints a PDF and passes the application on
 * for sending. The insured person is stored in a field by SetVersichertePersonen or
 * AddVersichertePerson, so those must run before SetTarifdaten and SetErgebnisse, and SetRechnung
 * must run before the results are read. SetDruck returns the PDF path that SetZentaTor expects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using SYRIVO.Net.BL.KrankenBestandsaktion.Daten;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Builder
{
    /// <summary>
    /// Implements the builder steps on one health-insurance model (KrankenDaten) and one customer
    /// record (KundenDaten). The customer record is both input, through its helper, and output.
    /// </summary>
    internal sealed class KrankenZentatorBkvSyvizoBuilder : IKrankenDatenBuilder
    {
        #region Eigenschaften
        /// <summary>
        /// The insurance model that every step changes; it is set once in the constructor.
        /// </summary>
        private BT_Kranken KrankenDaten { get; set; }

        /// <summary>
        /// Stays null until SetVersichertePersonen finds a person or AddVersichertePerson creates
        /// one; while it is null, SetTarifdaten and SetErgebnisse do nothing.
        /// </summary>
        private BT_Person VersichertePerson { get; set; }

        /// <summary>
        /// Supplies names, address, tariff text and start date, and receives the premiums, the info
        /// text and the PDF file name.
        /// </summary>
        private DatenBetrieblicheKrankenSyvizo KundenDaten { get; set; }

        /// <summary>
        /// Reads the customer fields in the form the model needs; it is built over the same
        /// customer object in the constructor.
        /// </summary>
        private DatenBetrieblicheKrankenSyvizoHelper KundenDatenHelper { get; set; }

        /// <summary>
        /// Maps the upper-case tariff codes in the customer's tariff text to tariff enum values.
        /// SetTarifdaten and SetErgebnisse both walk this table, so a code missing here is neither
        /// set nor reported. The text code "TA6" maps to the enum value TA1.
        /// </summary>
        private readonly Dictionary<string, BT_Tarif.KV_TARIFE> _tarifDictionary = new Dictionary<string, BT_Tarif.KV_TARIFE>
        {
            { "ZAHNF", BT_Tarif.KV_TARIFE.ZAHNF },
            { "AMEDF", BT_Tarif.KV_TARIFE.AMEDF },
            { "AUGEF", BT_Tarif.KV_TARIFE.AUGEF },
            { "VORSF", BT_Tarif.KV_TARIFE.VORSF },
            { "FTBKV", BT_Tarif.KV_TARIFE.FTBKV },
            { "KOMP", BT_Tarif.KV_TARIFE.KOMP },
            { "KOMPZ", BT_Tarif.KV_TARIFE.KOMPZ },
            { "CARE", BT_Tarif.KV_TARIFE.CARE },
            { "AMED", BT_Tarif.KV_TARIFE.AMED },
            { "VORS", BT_Tarif.KV_TARIFE.VORS },
            { "SUH", BT_Tarif.KV_TARIFE.SUH },
            { "ZEP80", BT_Tarif.KV_TARIFE.ZEP80 },
            { "ZE30", BT_Tarif.KV_TARIFE.ZE30 },
            { "ZE40", BT_Tarif.KV_TARIFE.ZE40 },
            { "ZE50", BT_Tarif.KV_TARIFE.ZE50 },
            { "ZV", BT_Tarif.KV_TARIFE.ZV },
            { "ZR", BT_Tarif.KV_TARIFE.ZR },
            { "SG2A", BT_Tarif.KV_TARIFE.SG2A },
            { "SZU", BT_Tarif.KV_TARIFE.SZU },
            { "PTS", BT_Tarif.KV_TARIFE.PTS },
            { "TA6", BT_Tarif.KV_TARIFE.TA1 }
        };
        #endregion

        #region Konstruktor
        /// <summary>
        /// Both arguments are required; a null raises ArgumentNullException before any state is
        /// stored.
        /// </summary>
        public KrankenZentatorBkvSyvizoBuilder(
            BT_Kranken krankenDaten,
            DatenBetrieblicheKrankenSyvizo kundenDaten)
        {
            if (krankenDaten == null)
                throw new ArgumentNullException("krankenDaten");

            if (kundenDaten == null)
                throw new ArgumentNullException("kundenDaten");

            this.KrankenDaten = krankenDaten;
            this.KundenDaten = kundenDaten;
            this.KundenDatenHelper = new DatenBetrieblicheKrankenSyvizoHelper(this.KundenDaten);
        }

        #endregion

        #region IKrankenDatenBuilder Members

        /// <summary>
        /// Collects every validation error first and then throws one BT_Exception holding all the
        /// messages, so the user sees every problem at once. Null fields are treated as empty
        /// strings, so an empty name passes the digit checks but an empty postal code fails.
        /// </summary>
        public void SetPrüfungDatenAllgemein()
        {
            StringBuilder fehlerMeldungen = new StringBuilder();

            if (!KundenDatenHelper.GetFirmeneintritt().HasValue)
            {
                fehlerMeldungen.AppendLine("Bitte den Firmeneintritt ausfüllen.");
            }

            // Matches any digit anywhere, so "Haupt 5" is rejected as a street, while "Mustermann"
            // passes as a name.
            var regexFormular = new Regex("\\d");

            if (regexFormular.IsMatch(KundenDatenHelper.GetName() ?? String.Empty))
            {
                fehlerMeldungen.AppendLine("Der Name darf keine Zahlen enthalten.");
            }

            if (regexFormular.IsMatch(KundenDatenHelper.GetVorname() ?? String.Empty))
            {
                fehlerMeldungen.AppendLine("Der Vorname darf keine Zahlen enthalten.");
            }

            if (regexFormular.IsMatch(KundenDatenHelper.GetStraße() ?? String.Empty))
            {
                fehlerMeldungen.AppendLine("Die Straße darf keine Zahlen enthalten.");
            }

            // Requires exactly five digits: "12345" passes, while "1234" and "12345a" fail.
            var rxPlz = new Regex("^\\d{5}$");

            if (!rxPlz.IsMatch(KundenDatenHelper.GetPostleitzahl() ?? String.Empty))
            {
                fehlerMeldungen.AppendLine("Die Postleitzahl ist ungültig.");
            }

            // Requires exactly nine digits for both agency numbers; both checks add the same
            // message, so two bad numbers give that line twice.
            var rxAgentur = new Regex(@"^\d{9}$");

            if (!rxAgentur.IsMatch(KundenDatenHelper.GetAbschlussagentur() ?? String.Empty))
            {
                fehlerMeldungen.AppendLine("Ungültiges Agenturnummernformat.");
            }

            if (!rxAgentur.IsMatch(KundenDatenHelper.GetBetreuungsagentur() ?? String.Empty))
            {
                fehlerMeldungen.AppendLine("Ungültiges Agenturnummernformat.");
            }

            if (fehlerMeldungen.Length > 0)
            {
                throw new BT_Exception(
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler,
                        BT_ST_Meldung.Pfad, fehlerMeldungen.ToString()));
            }

            // The start date is copied to all products only after validation has passed, because
            // the throw above ends the method first.
            if (KundenDatenHelper.GetVersicherungsbeginn().HasValue)
            {
                KrankenDaten.SetVersicherungsbeginnAlleKrankenProdukte(KundenDatenHelper.GetVersicherungsbeginn());
            }
        }

        /// <summary>
        /// Overwrites the customer record with fixed sample values: name, address, dates, staff
        /// number and agency number.
        /// </summary>
        public void SetMusterKundenDaten()
        {
            KundenDaten.Pos = 1;
            KundenDaten.Anrede = BT_ST_Anredeschluessel.Herr_1;
            KundenDaten.Titel = "Doktor";
            KundenDaten.Nachname = "Mustermann";
            KundenDaten.Vorname = "Max";
            KundenDaten.Straße = "Musterstrasse";
            KundenDaten.Hausnummer = "1";
            KundenDaten.Plz = "12345";
            KundenDaten.Wohnort = "Musterhausen";
            KundenDaten.Geburtsdatum = new DateTime(1970,1,1);
            KundenDaten.Firmeneintritt = new DateTime(2015,10,1);
            KundenDaten.Personalnummer = "123456";
            KundenDaten.Versicherungsbeginn =new DateTime(2015,10,1);
            KundenDaten.Agentur = "123456789";
        }

        /// <summary>
        /// Same sample values as SetMusterKundenDaten, except for an empty title and different
        /// first and last names.
        /// </summary>
        public void SetMusterKundenDatenMeltenex()
        {
            KundenDaten.Pos = 1;
            KundenDaten.Anrede = BT_ST_Anredeschluessel.Herr_1;
            KundenDaten.Titel = "";
            KundenDaten.Nachname = "_Allgemeine";
            KundenDaten.Vorname = "Versicherungsbedingungen";
            KundenDaten.Straße = "Musterstrasse";
            KundenDaten.Hausnummer = "1";
            KundenDaten.Plz = "12345";
            KundenDaten.Wohnort = "Musterhausen";
            KundenDaten.Geburtsdatum = new DateTime(1970,1,1);
            KundenDaten.Firmeneintritt = new DateTime(2015,10,1);
            KundenDaten.Personalnummer = "123456";
            KundenDaten.Versicherungsbeginn = new DateTime(2015,10,1);
            KundenDaten.Agentur = "123456789";
        }

        public void SetDokumentanforderungenMeltenex()
        {
            KrankenDatenUtil.SetDokumentanforderungenMeltenex(KrankenDaten);
        }

        /// <summary>
        /// Takes only the first insured person of the model; with no person, or a null list, the
        /// field stays unchanged and later tariff steps are skipped.
        /// </summary>
        public void SetVersichertePersonen()
        {
            BT_Person person = (KrankenDaten.GetVersichertePersonen() ?? new List<BT_Person>()).FirstOrDefault();

            if (person == null) return;

            SetVersichertePerson(person);
        }

        /// <summary>
        /// Does nothing without an application or without a first intermediary. The closing agency
        /// goes into the intermediary number and the servicing agency into the service office.
        /// </summary>
        public void SetVermittler()
        {
            if (KrankenDaten.Antrag == null) return;

            BT_Vermittler vermittler = KrankenDaten.Antrag.Vermittler.FirstOrDefault();

            if (vermittler == null) return;

            vermittler.VermittlernummerVU = KundenDatenHelper.GetAbschlussagentur();
            vermittler.SetBetreuungsstelle(KundenDatenHelper.GetBetreuungsagentur());
        }

        /// <summary>
        /// Needs the insured person set earlier and a product found for that person; otherwise no
        /// tariff is changed.
        /// </summary>
        public void SetTarifdaten()
        {
            if (VersichertePerson != null)
            {
                BT_KrankenProdukt krankenProduktDaten = KrankenDaten.HoleKrankenProdukt(VersichertePerson);

                if (krankenProduktDaten != null)
                {
                    SetTarifdaten(krankenProduktDaten);
                }
            }
        }

        /// <summary>
        /// Runs the premium calculation and treats any returned message as an error, throwing only
        /// the first one.
        /// </summary>
        public void SetRechnung()
        {
            IList<IBT_Meldung> rechnungsMeldungen = KrankenDaten.Berechne(false, true).ToList();

            if (rechnungsMeldungen != null && rechnungsMeldungen.Any())
            {
                throw new BT_Exception(rechnungsMeldungen.FirstOrDefault());
            }
        }

        /// <summary>
        /// Copies premiums from the product of the current insured person into the customer record;
        /// it is skipped when no person or product is found.
        /// </summary>
        public void SetErgebnisse()
        {
            if (VersichertePerson == null) return;

            BT_KrankenProdukt krankenProduktDaten = KrankenDaten.HoleKrankenProdukt(VersichertePerson);

            if (krankenProduktDaten != null)
            {
                SetErgebnisse(krankenProduktDaten);
            }
        }

        /// <summary>
        /// Builds a unique file name from the last name, the first name and a new GUID, strips
        /// characters not allowed in paths, and places the file in the temporary folder, creating
        /// the folder if needed. The path is passed by ref, so the printer may change it; the
        /// possibly changed full path is returned, while the record keeps only the short name.
        /// </summary>
        public string SetDruck(bool zentatorAktiviert)
        {
            
            var pfad = KundenDaten.Nachname + "_" + KundenDaten.Vorname + "_betrieblicheKV_" + Guid.NewGuid() + ".pdf";

            pfad = KrankenDatenUtil.GetPfadOhneIllegaleZeichen(pfad);

            string zielPdfPfad = Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_NUERNBERGER, pfad);

            if (!Directory.Exists(DirectoryUtil.TEMP_VERZEICHNIS_NUERNBERGER))
            {
                Directory.CreateDirectory(DirectoryUtil.TEMP_VERZEICHNIS_NUERNBERGER);
            }

            if (zentatorAktiviert)
            {
                KrankenDaten.SetUnterschriftsverfahrenZentatorOhneUnterschrift();
            }

            KrankenDaten.Drucke(ref zielPdfPfad);

            KundenDaten.PdfDateiName = pfad;

            return zielPdfPfad;

        }

        /// <summary>
        /// Derives the send file path by replacing ".pdf" with ".sss.xml" in the given PDF path and
        /// passes it to AntragSenden. On BT_Exception it stores the message and a new GUID in the
        /// record, logs a warning, and returns the derived path.
        /// </summary>
        public string SetZentaTor(string zielPdfPfad)
        {
            if (zielPdfPfad == null)
                throw new ArgumentNullException("zielPdfPfad");

            String zielSssPfad = string.Empty;
            var antragErfolg = false;

            try
            {
                var basis = new BT_Basis();

                zielSssPfad = zielPdfPfad.Replace(".pdf", ".sss.xml");

                basis.AntragSenden(zielSssPfad, false);

                KundenDaten.Info = "Antrag wurde erfolgreich versandt.";

                // With the flag still false, both files are deleted, each in its own try so that a
                // failed delete does not stop the other, and null is returned.
                if (!antragErfolg)
                {
                    try { File.Delete(zielPdfPfad); }
                    catch (Exception) { }

                    try { File.Delete(zielSssPfad); }
                    catch (Exception) { }

                    return null;
                }
            }
            catch (BT_Exception ex)
            {
                // A new GUID is added to the info text so that the message shown to the user is
                // unique.
                var fehlerId = "(ID: " + Guid.NewGuid();

                KundenDaten.SetInfo(ex.Message + " " + fehlerId);

                Log4BT.Warnung(
                    BT_LogBereich.KrankenBestandsaktionZentator,
                    "Fehler beim Senden des Antrags. fehlerId\ne");
            }

            return zielSssPfad;
        }

        /// <summary>
        /// Creates a person with a new GUID as PartnerID and adds it to the partner list before
        /// filling it. The product copy made later points to this PartnerID.
        /// </summary>
        public void AddVersichertePerson()
        {
            BT_Person person = new BT_Person
            {
                PartnerID = Guid.NewGuid().ToString()
            };

            KrankenDaten.PartnerListe.Add(person);

            AddVersichertePerson(person);
        }

        /// <summary>
        /// Passes the age-surcharge calculation for the SG2A tariff on to the model.
        /// </summary>
        public void SetAlterszuschlag()
        {
            KrankenDaten.ErmittlungAlterszuschlagSG2A();
        }

        public BT_Kranken GetKrankenDaten()
        {
            return this.KrankenDaten;
        }

        public IDatenBestandsAktion GetKundenDaten()
        {
            return this.KundenDaten;
        }

        #endregion

        #region Private Methoden

        /// <summary>
        /// Parses the tariff text, for example "zahnf, pts 30", into ["ZAHNF","PTS","30"] by
        /// splitting on semicolons, commas and spaces. Every known tariff is first switched off and
        /// then switched on again if its code appears. A number right after a code sets that
        /// tariff's daily rate: here PTS gets 30, while ZAHNF gets none because "PTS" does not
        /// parse as a number. Array.IndexOf uses only the first occurrence of a repeated code.
        /// </summary>
        private void SetTarifdaten(BT_KrankenProdukt krankenProdukt)
        {
            var tarife = KundenDaten.Tarife.Split(new[] { ';', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);

            for (var i = 0; i < tarife.Length; i++)
            {
                tarife[i] = tarife[i].ToUpper().Trim();
            }

            // The calculation basis is net by default and becomes gross when the technical data
            // holds the key checked by IsNuernbergerBkv.
            krankenProdukt.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.Netto;

            if (IsNuernbergerBkv())
            {
                krankenProdukt.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.Brutto;
            }

            foreach (var item in this._tarifDictionary)
            {
                // Clearing first removes tariffs that are no longer in the text, so repeated runs
                // don't keep old tariffs.
                krankenProdukt.SetzeOderLoescheTarif(item.Value, false);

                var itemId = Array.IndexOf(tarife, item.Key.ToUpper());

                if (itemId >= 0)
                {
                    krankenProdukt.SetzeOderLoescheTarif(item.Value, true);

                    // This bound check keeps a code at the end of the list from reading past the
                    // array.
                    if (itemId < tarife.Length - 1)
                    {
                        int tagegeldhoehe;

                        if (int.TryParse(tarife[itemId + 1], out tagegeldhoehe))
                        {
                            krankenProdukt.SetzeOderLoescheTagegeld(tagegeldhoehe, item.Key);
                        }
                    }
                }
            }

            // These application flags and the start date are set after the tariffs, for every
            // call, whatever the tariff text held.
            this.KrankenDaten.Antrag.BeratungsbogenJN = false;
            this.KrankenDaten.Antrag.EntbindungSchweigepflicht = true;
            krankenProdukt.SetBeginn(KundenDaten.Versicherungsbeginn);
        }

        /// <summary>
        /// The total comes from the whole product; each single field is filled only for tariffs the
        /// product holds, so fields of missing tariffs keep their old values.
        /// </summary>
        private void SetErgebnisse(BT_KrankenProdukt krankenProdukt)
        {
            if (krankenProdukt == null)
                throw new ArgumentNullException("krankenProdukt");

            KundenDaten.Gesamtbeitrag = krankenProdukt.Get_BruttobeitragGemaessZahlweise();

            foreach (var item in this._tarifDictionary)
            {
                BT_Tarif tarifBeitrag = krankenProdukt.HoleTarif(item.Value);

                if (tarifBeitrag == null) continue;

                decimal bruttoBeitrag = tarifBeitrag.Get_BruttobeitragGemaessZahlweise();

                switch (item.Value)
                {
                    case BT_Tarif.KV_TARIFE.ZAHNF:
                        KundenDaten.ZahnF = bruttoBeitrag;
                        break;

                    case BT_Tarif.KV_TARIFE.AMEDF:
                        KundenDaten.AMedF = bruttoBeitrag;
                        break;

                    case BT_Tarif.KV_TARIFE.AUGEF:
                        KundenDaten.AugeF = bruttoBeitrag;
                        break;

                    case BT_Tarif.KV_TARIFE.VORSF:
                        KundenDaten.VorsF = bruttoBeitrag;
                        break;

                    case BT_Tarif.KV_TARIFE.FTBKV:
                        KundenDaten.FTBKV = bruttoBeitrag;
                        break;

                    case BT_Tarif.KV_TARIFE.KOMP:
                        KundenDaten.Komp = bruttoBeitrag;
                        break;

                    case BT_Tarif.KV_TARIFE.KOMPZ:
                        KundenDaten.KompZ = bruttoBeitrag;
                        break;

                    case BT_Tarif.KV_TARIFE.CARE:
                        KundenDaten.Care = bruttoBeitrag;
                        break;

                    case BT_Tarif.KV_TARIFE.AMED:
                        KundenDaten.AMED = bruttoBeitrag;
                        break;

                    case BT_Tarif.KV_TARIFE.VORS:
                        KundenDaten.VORS = bruttoBeitrag;
                        break;

                    case BT_Tarif.KV_TARIFE.SUH:
                        KundenDaten.SUH = bruttoBeitrag;
                        break;

                    case BT_Tarif.KV_TARIFE.ZEP80:
                        KundenDaten.ZEP80 = bruttoBeitrag;
                        break;

                    case BT_Tarif.KV_TARIFE.ZE30:
                        KundenDaten.ZE30 = bruttoBeitrag;
                        break;

                    case BT_Tarif.KV_TARIFE.ZE40:
                        KundenDaten.ZE40 = bruttoBeitrag;
                        break;

                    case BT_Tarif.KV_TARIFE.ZE50:
                        KundenDaten.ZE50 = bruttoBeitrag;
                        break;

                    case BT_Tarif.KV_TARIFE.ZR:
                        KundenDaten.ZR = bruttoBeitrag;
                        break;

                    case BT_Tarif.KV_TARIFE.ZV:
                        KundenDaten.ZV = bruttoBeitrag;
                        break;

                    // SG2A also stores its statutory surcharge and the reason text for it.
                    case BT_Tarif.KV_TARIFE.SG2A:
                        KundenDaten.SG2A = bruttoBeitrag;
                        KundenDaten.AlterszuschlagSG2A = tarifBeitrag.GesetzlZuschlag();
                        KundenDaten.AlterszuschlagSG2ABezeichnung = tarifBeitrag.GesetzlZuschlagGrund();
                        break;

                    case BT_Tarif.KV_TARIFE.SZU:
                        KundenDaten.SZU = bruttoBeitrag;
                        break;

                    // PTS also stores its daily rate.
                    case BT_Tarif.KV_TARIFE.PTS:
                        KundenDaten.PTS = bruttoBeitrag;
                        KundenDaten.TagessatzPTS = tarifBeitrag.HoleTagegeld();
                        break;

                    // The enum value TA1, matched from the text code "TA6", fills the TA6 fields,
                    // including the daily rate.
                    case BT_Tarif.KV_TARIFE.TA1:
                        KundenDaten.TA6 = bruttoBeitrag;
                        KundenDaten.TagessatzTA6 = tarifBeitrag.HoleTagegeld();
                        break;
                }
            }        
        }

        /// <summary>
        /// Makes the given person the current insured person, then copies name, birth date, sex,
        /// position and nationality from the customer data.
        /// </summary>
        private void SetVersichertePerson(BT_Person person)
        {
            if (person == null)
                throw new ArgumentNullException("person");

            VersichertePerson = person;

            person.Anrede = KundenDatenHelper.GetAnrede();
            person.Geschlecht = KundenDatenHelper.GetGeschlecht();
            person.Titel = KundenDatenHelper.GetTitel();
            person.Geburtsdatum_DateTime = KundenDatenHelper.GetGeburtsdatum();
            person.Name = KundenDatenHelper.GetName();
            person.Ordnungsnummer = KundenDatenHelper.GetPosition();
            person.Vorname = KundenDatenHelper.GetVorname();

            // The address is appended, not replaced, so calling this twice on one person leaves
            // two addresses.
            person.Anschrift.Add(KundenDatenHelper.GetPartneranschrift());
            person.Staatsangehoerigkeit = KundenDatenHelper.GetStaatsangehoerigkeit();

            // An existing occupation object is kept, but its staff number and company entry date
            // are always overwritten.
            if (person.Berufstaetigkeit == null)
            {
                person.Berufstaetigkeit = KundenDatenHelper.GetBeruf();
            }

            person.Berufstaetigkeit.Personalnummer = KundenDatenHelper.GetPersonalnummer();
            person.Berufstaetigkeit.Betriebseintritt_DateTime = KundenDatenHelper.GetFirmeneintritt();
        }

        /// <summary>
        /// Fills the new person, then clones the first health product as a template for them. The
        /// clone's insured list is reduced to this person, and the product and each elementary
        /// product get new GUIDs so they do not clash with the template's IDs. With no product, or
        /// with a clone that is not a health product, the person stays without a product.
        /// </summary>
        private void AddVersichertePerson(BT_Person person)
        {
            if (person == null)
                throw new ArgumentNullException("person");

            SetVersichertePerson(person);

            if (!KrankenDaten.KrankenProdukte.Any() ||
                KrankenDaten.KrankenProdukte.First() == null)
            {
                return;
            }

            var neuesKrankenProdukt = KrankenDaten.KrankenProdukte.First().Clone() as BT_KrankenProdukt;

            if (neuesKrankenProdukt == null)
            {
                return;
            }

            neuesKrankenProdukt.VersichertePerson.Clear();

            neuesKrankenProdukt.VersichertePerson.Add(new BT_VersichertePerson { PartnerID = person.PartnerID });

            neuesKrankenProdukt.ID = Guid.NewGuid().ToString();

            neuesKrankenProdukt.Elementarprodukt.ForEach(e => e.ID = Guid.NewGuid().ToString());

            // The copy is added to the first sales product, which must exist at this point.
            KrankenDaten.Verkaufsproduktlist.First().Produkt.Add(neuesKrankenProdukt);
        }

        /// <summary>
        /// Reports whether the contract's technical data has an entry with this key; SetTarifdaten
        /// uses the result to choose gross pricing.
        /// </summary>
        private Boolean IsNuernbergerBkv()
        {
            var technischeDaten = KrankenDaten.TAA.GetTechnischeDaten();

            return technischeDaten.HatEintragMitSchluessel("EvridexBKV");
        }
        #endregion
    }
}
