/*
 * Builds a health insurance application in BT_Kranken from data a telephone salesperson entered,
 * step by step through the IKrankenDatenBuilder methods. The constructor keeps references to the
 * product data and the entered customer data and wraps the latter in a DatenTelefonverkaufHelper.
 * The later steps read the input through that helper or straight from KundenDaten and write into
 * KrankenDaten. SetPrüfungDatenAllgemein checks the input and throws one warning that lists every
 * problem. SetVersichertePersonen or AddVersichertePerson fills the partners and sets
 * VersichertePerson, which SetTarifdaten and SetErgebnisse need before they do anything. After
 * SetRechnung has computed the premiums, SetErgebnisse copies them back, SetDruck writes the PDF
 * and SetZentaTor sends it.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Properties;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBestandsaktion.Daten;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Builder
{
    /// <summary>
    /// Erstellung der Antragsdaten basierend auf von einem Telefonverkäufer gesammelten Daten
    /// </summary>
    internal sealed class KrankenTelefonverkaufBuilder : IKrankenDatenBuilder
    {
        /// <summary>
        /// Enthält die Kranken-Daten.
        /// </summary>
        private BT_Kranken KrankenDaten { get; set; }

        /// <summary>
        /// Die versicherte Person.
        /// </summary>
        private BT_Person VersichertePerson { get; set; }

        /// <summary>
        /// Enthält die Kundendaten, die von der Eingabemaske der BA erhoben wurden.
        /// </summary>
        private DatenTelefonverkaufKranken KundenDaten { get; set; }

        /// <summary>
        /// Hilfsklasse für den Zugriff auf die Kundendaten.
        /// </summary>
        public DatenTelefonverkaufHelper KundenDatenHelper { get; set; }

        /// <summary>
        /// Konstrukor.
        /// </summary>
        /// <param name="krankenDaten">Die Produktdaten.</param>
        /// <param name="kundenDaten">Die Kundendaten, die von der Eingabemaske der BA erhoben wurden.</param>
        /// <remarks>Die Daten aus <paramref name="kundenDaten"/>
        /// werden debei nicht geklont, d.h. durch Änderung an <paramref name="kundenDaten"/>
        /// kann sich <see cref="KundenDaten"/> ändern.</remarks>
        public KrankenTelefonverkaufBuilder(BT_Kranken krankenDaten, DatenTelefonverkaufKranken kundenDaten)
        {
            // Both arguments are checked before any field is assigned, so a failed construction
            // throws an ArgumentNullException naming the missing parameter.
            if (krankenDaten == null)
            {
                throw new ArgumentNullException("krankenDaten");
            }
            if (kundenDaten == null)
            {
                throw new ArgumentNullException("kundenDaten");
            }
            KrankenDaten = krankenDaten;
            KundenDaten = kundenDaten;
            // The helper is created once over the same KundenDaten reference, with Person.Vn.
            // Changes the caller makes to that object later are therefore visible through the
            // helper as well.
            KundenDatenHelper = new DatenTelefonverkaufHelper(KundenDaten, Person.Vn);
        }

        #region IKrankenDatenBuilder Members

        /// <summary>
        /// Prüft ob alle notwendigen Daten für einen VA-Abschluss gefüllt wurden und sonst ausgefüllt sind
        /// </summary>
        public void SetPrüfungDatenAllgemein()
        {
            //Produktebene füllen
            BT_Kranken krankendaten = GetKrankenDaten();

            //Antragspartner erzeugen - gehört nicht zur Kranken-Basis
            BT_Person versnehmer = new BT_Person();
            // A fresh partner with a new GUID is added as the policyholder, and the TAA
            // policyholder is linked to it. This happens before any check, so the partner is
            // already in PartnerListe even when validation throws. krankendaten is the same object
            // as KrankenDaten, because GetKrankenDaten returns the field.
            versnehmer.PartnerID = Guid.NewGuid().ToString();
            krankendaten.PartnerListe.Add(versnehmer);
            krankendaten.TAA.Versicherungsnehmer.PartnerID = versnehmer.PartnerID;
            // Each failed check appends its own line here instead of stopping, so the user sees
            // every problem at once; the collected text is thrown as one warning at the end.
            StringBuilder meldungsBuilder = new StringBuilder();
            // Salutations and dates are nullable and tested with HasValue, while text fields are
            // tested with IsNullOrEmpty, so text made only of spaces counts as filled.
            if (!KundenDatenHelper.GetAnredeVN().HasValue) meldungsBuilder.AppendLine("Bitte Anrede VN ausfüllen.");
            if (!KundenDatenHelper.GetAnredeVP().HasValue) meldungsBuilder.AppendLine("Bitte Anrede VP ausfüllen.");
            if (string.IsNullOrEmpty(KundenDatenHelper.GetNameVN())) meldungsBuilder.AppendLine("Bitte Name VN ausfüllen.");
            if (string.IsNullOrEmpty(KundenDatenHelper.GetNameVP())) meldungsBuilder.AppendLine("Bitte Name VP ausfüllen.");
            if (string.IsNullOrEmpty(KundenDatenHelper.GetVornameVN())) meldungsBuilder.AppendLine("Bitte Vorname VN ausfüllen.");
            if (string.IsNullOrEmpty(KundenDatenHelper.GetVornameVP())) meldungsBuilder.AppendLine("Bitte Vorname VP ausfüllen.");
            if (string.IsNullOrEmpty(KundenDatenHelper.GetStraßeVN())) meldungsBuilder.AppendLine("Bitte Straße VN ausfüllen.");
            if (string.IsNullOrEmpty(KundenDatenHelper.GetStraßeVP())) meldungsBuilder.AppendLine("Bitte Straße VP ausfüllen.");
            if (string.IsNullOrEmpty(KundenDatenHelper.GetHausnummerVN())) meldungsBuilder.AppendLine("Bitte Hausnummer VN ausfüllen.");
            if (string.IsNullOrEmpty(KundenDatenHelper.GetHausnummerVP())) meldungsBuilder.AppendLine("Bitte Hausnummer VP ausfüllen.");
            if (string.IsNullOrEmpty(KundenDatenHelper.GetPostleitzahlVN())) meldungsBuilder.AppendLine("Bitte Postleitzahl VN ausfüllen.");
            if (string.IsNullOrEmpty(KundenDatenHelper.GetPostleitzahlVP())) meldungsBuilder.AppendLine("Bitte Postleitzahl VP ausfüllen.");
            if (string.IsNullOrEmpty(KundenDatenHelper.GetOrtVN())) meldungsBuilder.AppendLine("Bitte Ort VN ausfüllen.");
            if (string.IsNullOrEmpty(KundenDatenHelper.GetOrtVP())) meldungsBuilder.AppendLine("Bitte Ort VP ausfüllen.");
            if (!KundenDatenHelper.GetGeburtsdatumVN().HasValue) meldungsBuilder.AppendLine("Bitte Geburtsdatum VN ausfüllen.");
            if (!KundenDatenHelper.GetGeburtsdatumVP().HasValue) meldungsBuilder.AppendLine("Bitte Geburtsdatum VP ausfüllen.");
            if (!KundenDatenHelper.GetVersicherungsbeginn().HasValue) meldungsBuilder.AppendLine("Bitte Versicherungsbeginn ausfüllen.");
            if (string.IsNullOrEmpty(KundenDatenHelper.GetZahlweise())) meldungsBuilder.AppendLine("Bitte Zahlweise ausfüllen.");
            // The tariff text must name at least one known tariff, matched as a case-insensitive
            // substring. "VORS, SUH" passes, while "xyz" produces the same message as an empty
            // field.
            if (string.IsNullOrEmpty(KundenDatenHelper.GetTarife()))
            {
                meldungsBuilder.AppendLine("Bitte Tarife ausfüllen.");
            }
            else if (!KundenDatenHelper.GetTarife().ToLower().Contains("vors") &&
                !KundenDatenHelper.GetTarife().ToLower().Contains("suh") &&
                !KundenDatenHelper.GetTarife().ToLower().Contains("szu"))
            {
                meldungsBuilder.AppendLine("Bitte Tarife ausfüllen.");
            }
            // Only the exact answer "ja", in any case, counts as confirmation. An empty field and
            // any other answer produce different messages.
            if (string.IsNullOrEmpty(KundenDatenHelper.GetZALRORIX())) meldungsBuilder.AppendLine("Bitte ZALRORIX ausfüllen.");
            else if (KundenDatenHelper.GetZALRORIX().ToLower() != "ja") meldungsBuilder.AppendLine("Bitte ZALRORIX bestätigen");
            // A missing Agenturnummer is reported here, and its nine-digit format is checked again
            // further down, so an empty value yields two messages.
            if (string.IsNullOrEmpty(KundenDatenHelper.GetAgenturnummer()))
                meldungsBuilder.AppendLine("Bitte Agenturnummer ausfüllen.");
            if (string.IsNullOrEmpty(KundenDatenHelper.GetAntragsnummer())) meldungsBuilder.AppendLine("Bitte Antragsnummer ausfüllen.");
            if (string.IsNullOrEmpty(KundenDatenHelper.GetTelefonverkaeufer()))
                meldungsBuilder.AppendLine("Bitte Telefonverkaeufer ausfüllen.");
            // The bank checks run only when a Zahlweg was entered. Without one, SetTarifdaten
            // later chooses invoice payment, and neither account holder nor bank is required.
            if (!string.IsNullOrEmpty(KundenDatenHelper.GetZahlweg()))
            {
                // Only exactly 22 characters are accepted; any other length is reported as an
                // unfilled Zahlweg. A 22-character value that does not start with "DE" passes
                // without any further check.
                if (KundenDatenHelper.GetZahlweg().Length != 22)
                {
                    meldungsBuilder.AppendLine("Bitte Zahlweg ausfüllen.");
                }
                else
                {
                    // For a 22-character value, characters 2 and 3 are the check digits and
                    // Substring(4) holds the remaining 18 characters. The fixed four-digit block
                    // and the check digits are appended to those, giving 24 digits, which fit in
                    // decimal. Letters in the account part make TryParse fail and lead to the
                    // correction message, as does any remainder other than 1 mod 97.
                    if (KundenDatenHelper.GetZahlweg().Substring(0, 2).ToUpper() == "DE")
                    {
                        string pruef = KundenDatenHelper.GetZahlweg().Substring(2, 2);
                        string bban = KundenDatenHelper.GetZahlweg().Substring(4) + "1314" + pruef;

                        // A value found in Resource.EVRADOR_Bankverbindungen is rejected first and
                        // never reaches the check-digit or bank code tests.
                        if (Resource.EVRADOR_Bankverbindungen.Contains(KundenDatenHelper.GetZahlweg()))
                        {
                            meldungsBuilder.AppendLine("Bitte keine IBAN der Nürnberger verwenden");
                        }
                        else if (!(Decimal.TryParse(bban, out decimal res) && (res % 97) == 1))
                        {
                            meldungsBuilder.AppendLine("Bitte IBAN korrigieren");
                        }
                        else if (!BT_Basis.pruefeBlzvonIBAN(KundenDatenHelper.GetZahlweg()))
                        {
                            // Prüfung der BLZ (auf Basis der Script-Erstellung mit einem Bankleitzahlenupdate)
                            var codeBase = Assembly.GetExecutingAssembly().CodeBase;
                            // The data file is expected in a Data folder next to the executing
                            // assembly. CodeBase is a file URI, so its scheme prefix is removed to
                            // get a path. If the file does not exist, no bank code message is
                            // produced at all.
                            codeBase = codeBase.Replace("file:///", "");
                            var fileName = System.IO.Path.GetDirectoryName(codeBase) + "\\Data\\banken.txt";
                            if (System.IO.File.Exists(fileName))
                            {
                                // Characters 4 to 11 of the value form the eight-character bank
                                // code, e.g. the eight B characters in DEppBBBBBBBBKKKKKKKKKK. A
                                // line matches when it has at least 10 characters and starts with
                                // exactly those eight.
                                string blz = KundenDatenHelper.GetZahlweg().Substring(4, 8);
                                CryptIO sr = new CryptIO(fileName, Encoding.UTF8);
                                bool blzOK = false;
                                // The decrypted content is split on CRLF only, and empty lines are
                                // dropped. The loop keeps going after a match, but the result does
                                // not change.
                                foreach (var item in sr.ReadToEnd().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                                {
                                    if (item != null && item.Length >= 10 && item.Substring(0, 8) == blz)
                                    {
                                        blzOK = true;
                                    }
                                }
                                if (!blzOK)
                                {
                                    meldungsBuilder.AppendLine("Bitte BLZ bei der IBAN korrigieren");
                                }
                            }
                        }
                    }
                }
                // Bank name and account holder are required whenever a Zahlweg is given, whatever
                // the IBAN checks above found.
                if (string.IsNullOrEmpty(KundenDatenHelper.GetBank()))
                    meldungsBuilder.AppendLine("Bitte Kreditinstitut ausfüllen.");
                if (string.IsNullOrEmpty(KundenDatenHelper.GetKontoinhaber()))
                {
                    meldungsBuilder.AppendLine("Bitte Kontoinhaber ausfüllen.");
                }
                else if (KundenDatenHelper.GetKontoinhaber() !=
                    KundenDatenHelper.GetNameVN() + ", " + KundenDatenHelper.GetVornameVN())
                {
                    meldungsBuilder.AppendLine("Versicherungsnehmer ist nicht Kontoinhaber. Achtung, bitte die Schreibweise beachten.");
                }

            }
            // The call date is required because SetTarifdaten uses it as the application date.
            if (!KundenDatenHelper.GetAnrufdatum().HasValue) meldungsBuilder.AppendLine("Bitte Anrufdatum ausfüllen.");
            // The pattern matches any single digit anywhere, so "Anna2", or "Hauptstr. 5" in a
            // street field, is rejected; house numbers have their own fields. Null values are
            // tested as empty strings and pass.
            Regex keineZahlenImNamen = new Regex(@"(\d)");
            if (keineZahlenImNamen.IsMatch(KundenDatenHelper.GetNameVN() ?? String.Empty))
            {
                meldungsBuilder.AppendLine("Der Name darf keine Zahlen enthalten.");
            }
            if (keineZahlenImNamen.IsMatch(KundenDatenHelper.GetVornameVN() ?? String.Empty))
            {
                meldungsBuilder.AppendLine("Der Vorname darf keine Zahlen enthalten.");
            }
            if (keineZahlenImNamen.IsMatch(KundenDatenHelper.GetNameVP() ?? String.Empty))
            {
                meldungsBuilder.AppendLine("Der Name VP darf keine Zahlen enthalten.");
            }
            if (keineZahlenImNamen.IsMatch(KundenDatenHelper.GetVornameVP() ?? String.Empty))
            {
                meldungsBuilder.AppendLine("Der Vorname VP darf keine Zahlen enthalten.");
            }
            if (keineZahlenImNamen.IsMatch(KundenDatenHelper.GetStraßeVP() ?? String.Empty))
            {
                meldungsBuilder.AppendLine("Die Straße VP darf keine Zahlen enthalten.");
            }
            if (keineZahlenImNamen.IsMatch(KundenDatenHelper.GetStraßeVN() ?? String.Empty))
            {
                meldungsBuilder.AppendLine("Die Straße VN darf keine Zahlen enthalten.");
            }
            // Postal codes must be exactly five digits. A null or empty value fails the match, so
            // a missing code is reported twice: once as missing above and once as invalid here.
            Regex plzRegex = new Regex(@"^\d{5}$");
            if (!plzRegex.IsMatch(KundenDatenHelper.GetPostleitzahlVN() ?? String.Empty))
            {
                meldungsBuilder.AppendLine("Die Postleitzahl VN ist ungültig.");
            }
            if (!plzRegex.IsMatch(KundenDatenHelper.GetPostleitzahlVP() ?? String.Empty))
            {
                meldungsBuilder.AppendLine("Die Postleitzahl VP ist ungültig.");
            }
            // The agency number must be exactly nine digits, e.g. "123456789"; "12345678" or
            // "12345678X" fail.
            Regex agenturnummerRegex = new Regex(@"^\d{9}$");
            if (!agenturnummerRegex.IsMatch(KundenDatenHelper.GetAgenturnummer() ?? String.Empty))
            {
                meldungsBuilder.AppendLine("Ungültiges Agenturnummernformat.");
            }
            // This reads KundenDaten directly rather than going through the helper. A start date
            // is valid only on the first day of a month.
            if (KundenDaten.Versicherungsbeginn.HasValue && KundenDaten.Versicherungsbeginn.Value.Day != 1)
            {
                meldungsBuilder.AppendLine("Ungültiges Beginndatum");
            }
            // Berechne Lebensalter
            int alter = KundenDatenHelper.GetGeburtsdatumVP().HasValue && KundenDatenHelper.GetVersicherungsbeginn().HasValue
                ? BT_AllgemeineFunktionen.Lebensalter(KundenDatenHelper.GetGeburtsdatumVP().Value,
                    KundenDatenHelper.GetVersicherungsbeginn().Value)
                : 0;

            // Prüfe, ob der Versicherungsnehmer gleich der versicherten Person ist
            if (KundenDatenHelper.GetGeburtsdatumVN() != KundenDatenHelper.GetGeburtsdatumVP() ||
                KundenDatenHelper.GetVornameVN() != KundenDatenHelper.GetVornameVP() ||
                KundenDatenHelper.GetNameVN() != KundenDatenHelper.GetNameVP())
            {
                // Es muss sich um ein Kind handeln
                if (alter >= 18)
                {
                    meldungsBuilder.AppendLine("Die versicherte Person darf nur minderjährig sein.");
                }
            }
            // This runs independently of the check above, even when both people are the same
            // person: an age of 70 passes and 71 fails.
            if (alter > 70)
            {
                meldungsBuilder.AppendLine("Die versicherte Person darf max. 70 Jahre alt sein.");
            }
            // All collected lines leave in one BT_Exception of kind warning with the
            // missing-attribute code. The steps below run only when every check passed.
            if (meldungsBuilder.Length > 0)
            {
                throw new BT_Exception(
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Warnung_fehlendesAttribut, meldungsBuilder.ToString()));

            }
            // Only after a successful check is the start date copied to all health products and
            // the application number stored as AktenzeichenVM.
            if (KundenDatenHelper.GetVersicherungsbeginn().HasValue)
            {
                KrankenDaten.SetVersicherungsbeginnAlleKrankenProdukte(KundenDatenHelper.GetVersicherungsbeginn());
            }
            krankendaten.Antrag.AktenzeichenVM = KundenDatenHelper.GetAntragsnummer();
        }

        /// <summary>
        /// Erzeugt Daten für den Versicherungsnehmer und legt sie in den Kundendaten ab.
        /// </summary>
        public void SetMusterKundenDaten()
        {
            // Overwrites KundenDaten with fixed sample values for both persons, the dates, the
            // agency number, the tariff and the payment fields. Because KundenDaten is the
            // caller's object, the caller's entries are replaced.
            KundenDaten.Pos = 1;
            KundenDaten.VN_Anrede = BT_ST_Anredeschluessel.Firma_3;
            KundenDaten.VN_Titel = "Doktor";
            KundenDaten.VN_Nachname = "Mustermann";
            KundenDaten.VN_Vorname = "Max";
            KundenDaten.VN_Straße = "Musterstrasse";
            KundenDaten.VN_Hausnummer = "1";
            KundenDaten.VN_PLZ = "54321";
            KundenDaten.VN_Wohnort = "Musterhausen";
            KundenDaten.VN_Geburtsdatum = new DateTime(1970, 1, 1);
            KundenDaten.VP_Anrede = BT_ST_Anredeschluessel.Firma_3;
            KundenDaten.VP_Nachname = "_Allgemeine";
            KundenDaten.VP_Vorname = "Versicherungsbedingungen";
            KundenDaten.VP_Straße = "Beispielstr.";
            KundenDaten.VP_Hausnummer = "1";
            KundenDaten.VP_PLZ = "16845";
            KundenDaten.VP_Wohnort = "Testbach";
            KundenDaten.VP_Geburtsdatum = new DateTime(2010, 1, 27);
            KundenDaten.Anrufdatum = new DateTime(2015, 10, 1);
            KundenDaten.Versicherungsbeginn = DateTime.Today;
            KundenDaten.Agenturnummer = "123456789";
            KundenDaten.ZALRORIX = "ja";
            KundenDaten.Tarife = "VORS";
            KundenDaten.Zahlweise = "mon";
            KundenDaten.Zahlweg = "IBAN";
        }

        /// <summary>
        /// Leaves all data unchanged.
        /// </summary>
        public void SetMusterKundenDatenMeltenex()
        {
        }

        /// <summary>
        /// Fügt die notwendigen Dokumentanforderungen im Fall Antragsbestandsaktion_Krankenteilversicherung_ZENDELIO ein.
        /// </summary>        
        public void SetDokumentanforderungenMeltenex()
        {
            // Delegates entirely to KrankenDatenUtil, passing the shared KrankenDaten.
            KrankenDatenUtil.SetDokumentanforderungenMeltenex(KrankenDaten);
        }

        /// <summary>
        /// Füllt die versicherten Personen.
        /// </summary>
        public void SetVersichertePersonen()
        {
            // The policyholder is filled first, then the first insured person, if any, as Vp2;
            // only that second call sets VersichertePerson. A null list of insured persons is
            // treated as empty, and any further insured persons are left untouched.
            BT_Person p = KrankenDaten.VersicherungsNehmerAlsPerson;
            if (p != null)
            {
                SetVersichertePerson(p, Person.Vn);
            }
            p = (KrankenDaten.GetVersichertePersonen() ?? new List<BT_Person>()).FirstOrDefault();
            if (p != null)
            {
                SetVersichertePerson(p, Person.Vp2);
            }

        }

        /// <summary>
        /// Legt den Vermittler fest.
        /// </summary>
        public void SetVermittler()
        {
            // The first existing intermediary is reused, and one is created only when the list is
            // empty. Missing branch data is created so that the setters below have a target.
            BT_Vermittler v = KrankenDaten.Antrag.Vermittler.FirstOrDefault();
            if (KrankenDaten.Antrag != null)
            {
                if (v == null)
                {
                    v = new BT_Vermittler();
                    KrankenDaten.Antrag.Vermittler.Add(v);
                }
                if (v.Niederlassungsdaten == null)
                {
                    v.Niederlassungsdaten = new BT_Niederlassungsdaten();

                }
                // The salesperson is recorded as the one who captured the application. The agency
                // number serves as intermediary number, collection office and support office
                // alike.
                v.SetErfasser(KundenDatenHelper.GetTelefonverkaeufer());
                v.VermittlernummerVU = KundenDatenHelper.GetAgenturnummer();
                v.SetInkassostelle(KundenDatenHelper.GetAgenturnummer());
                v.SetBetreuungsstelle(KundenDatenHelper.GetAgenturnummer());

            }
        }

        /// <summary>
        /// Legt die Tarifdaten fest.
        /// </summary>
        public void SetTarifdaten()
        {
            // Does nothing until VersichertePerson has been set by SetVersichertePersonen or
            // AddVersichertePerson, and also does nothing when no product exists for that person.
            if (VersichertePerson != null)
            {
                BT_KrankenProdukt krankenProdukt = KrankenDaten.HoleKrankenProdukt(VersichertePerson);
                if (krankenProdukt != null)
                {
                    SetTarifdaten(krankenProdukt);
                }
            }
        }

        /// <summary>
        /// Erzeugt die Rechnung.
        /// </summary>
        public void SetRechnung()
        {
            // Any message from the calculation aborts this step. Only the first message is thrown
            // and the rest are dropped; a null or empty result counts as success.
            IEnumerable<IBT_Meldung> meldungen = KrankenDaten.Berechne(false, true);
            if (meldungen != null && meldungen.Count() > 0)
            {
                throw new BT_Exception(meldungen.FirstOrDefault());
            }
        }

        /// <summary>
        /// Übernimmt die Berechnungsergebnisse in <see cref="KundenDaten"/>.
        /// </summary>
        public void SetErgebnisse()
        {
            // Same preconditions as SetTarifdaten: without VersichertePerson or its product,
            // KundenDaten keeps its previous values.
            if (VersichertePerson != null)
            {
                BT_KrankenProdukt krankenProdukt = KrankenDaten.HoleKrankenProdukt(VersichertePerson);
                if (krankenProdukt != null)
                {
                    SetErgebnisse(krankenProdukt);
                }
            }
        }


        /// <summary>
        /// Erstellt die Dokumente temporär.
        /// </summary>
        /// <param name="zentatorAktiviert">Ist der Zentator-Versand aktiviert.</param>
        /// <remarks>Die Dokumente haben den folgenden Dateinamen:
        /// NNN_VVV_TelefonverkaufKV_TTT.pdf
        /// NNN: steht für den Nachnamen des Kunden.
        /// VVV: steht für den Vornamen des Kunden.
        /// TTT: Steht für eine eindeutige ID.
        /// </remarks>
        /// <returns>Der Dateipfad der temporär erstellten PDF.</returns>
        public string SetDruck(bool zentatorAktiviert)
        {
            // Builds "Nachname_Vorname_TelefonverkaufKV_<guid>.pdf" from the policyholder's names,
            // using an empty part for a null name. With the sample data this gives
            // "Mustermann_Max_TelefonverkaufKV_<guid>.pdf", and the GUID keeps each file name
            // unique.
            string zielpfad = String.Format("{0}_{1}_{2}_{3}.pdf",
                KundenDaten.VN_Nachname ?? string.Empty,
                KundenDaten.VN_Vorname ?? string.Empty,
                "TelefonverkaufKV", Guid.NewGuid());
            // Illegal file name characters are removed before the name is joined to the temporary
            // directory, which is created on first use.
            zielpfad = KrankenDatenUtil.GetPfadOhneIllegaleZeichen(zielpfad);
            string pfad = System.IO.Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, zielpfad);
            if (!System.IO.Directory.Exists(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR))
            {
                System.IO.Directory.CreateDirectory(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR);
            }
            // bei zentator nennt sich die XML <pdfdateiname>.sss.xml und muß sich im
            // selben Ordner wie das PDF befinden
            if (zentatorAktiviert)
            {
                // This must happen before Drucke, so that the printed document uses the signature
                // procedure without a signature.
                KrankenDaten.SetUnterschriftsverfahrenZentatorOhneUnterschrift();
            }
            // Drucke takes the path by reference and may change it. The returned path is the value
            // after printing, while PdfDateiName keeps the bare file name built above.
            KrankenDaten.Drucke(ref pfad);
            KundenDaten.PdfDateiName = zielpfad;
            return pfad;
        }

        /// <summary>
        /// Sendet das Dokument mit ZentaTor
        /// </summary>
        /// <param name="zielPdfPfad">Der Pfad zum PDF-Dokument.</param>
        /// <returns>Den Pfad zur XML-Datei, falls das Senden fehlgeschlagen ist, sonst null.</returns>
        public string SetZentaTor(string zielPdfPfad)
        {
            if (zielPdfPfad == null)
            {
                throw new ArgumentNullException("zielPdfPfad");
            }
            string xmlPfad = string.Empty;
            bool exceptionAufgetreten = false;
            try
            {
                BT_Basis basis = new BT_Basis();
                // The XML file is found next to the PDF by replacing ".pdf" with ".sss.xml", the
                // naming described in SetDruck. Every occurrence of ".pdf" in the path is
                // replaced.
                xmlPfad = zielPdfPfad.Replace(".pdf", ".sss.xml");
                // If AntragSenden throws a BT_Exception, the success message and the file deletion
                // are skipped and the catch below takes over.
                basis.AntragSenden(xmlPfad, false);
                KundenDaten.Info = "Antrag wurde erfolgreich versandt.";
                if (!exceptionAufgetreten)
                {
                    try
                    {
                        // After sending succeeds, both files are deleted. Deletion errors are
                        // swallowed, so they cannot turn a sent application into a failure, and
                        // null is returned as the success signal.
                        System.IO.File.Delete(zielPdfPfad);
                    }
                    catch (Exception)
                    { }
                    try
                    {
                        System.IO.File.Delete(xmlPfad);
                    }
                    catch (Exception)
                    { }
                    return null;
                }
            }
            catch (BT_Exception e)
            {
                // The same random ID goes into the user message and into the log entry, so a
                // report can be matched to its log line. Only BT_Exception is caught here; any
                // other exception reaches the caller.
                string fehlerId = String.Format("(ID: {0})", Guid.NewGuid());
                KundenDaten.SetInfo(String.Format("{0} {1}",
                    e.Message, fehlerId));
                Log4BT.Warnung(BT_LogBereich.Zentator,
                  String.Format("Fehler beim Senden des Antrags. {0}\n{1}",
                  fehlerId, e.ToString()));
            }
            // On failure the XML path is returned, so the caller knows which files were left in
            // place.
            return xmlPfad;
        }

        /// <summary>
        /// Legt die 2. versicherte Person an.
        /// </summary>
        public void AddVersichertePerson()
        {
            // The new partner gets a fresh GUID and is registered in PartnerListe before the
            // private overload fills it and copies a product for it.
            BT_Person p = new BT_Person { PartnerID = Guid.NewGuid().ToString() };
            KrankenDaten.PartnerListe.Add(p);
            AddVersichertePerson(p, Person.Vp2);
        }

        /// <summary>
        /// Legt den Alterszuschlag fest.
        /// </summary>
        public void SetAlterszuschlag()
        {
            // fallen nicht an 
        }

        #endregion IKrankenDatenBuilder Members

        /// <summary>
        /// Gibt die Krankendaten zurück.
        /// </summary>
        /// <returns>Die krankendaten.</returns>
        public BT_Kranken GetKrankenDaten()
        {
            return KrankenDaten;
        }

        /// <summary>
        /// Gibt die Kundendaten zurück.
        /// </summary>
        /// <returns>Die Kundedaten.</returns>
        public IDatenBestandsAktion GetKundenDaten()
        {
            return KundenDaten;
        }

        /// <summary>
        /// Setzt die Tarifdaten
        /// </summary>
        /// <param name="krankenProdukt">Das Planungsobjekt.</param>
        private void SetTarifdaten(BT_KrankenProdukt krankenProdukt)
        {
            // SUH and VORS are removed first; then each tariff named in the text, matched as a
            // case-insensitive substring, is set. With the text "VORS", VORS ends up set and SUH
            // does not. Tarife must not be null here, because ToUpper is called on it.
            krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.SUH, false);
            krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.VORS, false);
            if (KundenDaten.Tarife.ToUpper().Contains("SUH"))
                krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.SUH, true);
            if (KundenDaten.Tarife.ToUpper().Contains("VORS"))
                krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.VORS, true);
            if (KundenDaten.Tarife.ToUpper().Contains("SZU"))
                krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.SZU, true);
            // setze Zahlungsart
            if (string.IsNullOrEmpty(KundenDatenHelper.GetZahlweg()))
            {
                KrankenDaten.Antrag.Zahlungsart = BT_ST_Zahlungsart.RechnungUeberweisung_2;
            }
            else
            {
                KrankenDaten.Antrag.Zahlungsart = BT_ST_Zahlungsart.Lastschrift_1;
            }
            // The call date becomes the application date, and the policyholder's town becomes the
            // place of application.
            KrankenDaten.Antrag.Antragsdatum_DateTime = KundenDatenHelper.GetAnrufdatum();
            KrankenDaten.Antrag.BeratungsbogenJN = false;
            KrankenDaten.Antrag.EntbindungSchweigepflicht = true;
            KrankenDaten.Antrag.Abschlussmodell = BT_ST_Abschlussmodell.unbekannt;
            KrankenDaten.Antrag.Antragsort = KundenDatenHelper.GetOrtVN();

            krankenProdukt.SetBeginn(KundenDaten.Versicherungsbeginn);
            // The payment frequency comes from FindeZahlweiseInfo; text it does not recognise
            // yields null.
            krankenProdukt.SetGewuenschteZahlungsweise(FindeZahlweiseInfo(KundenDaten.Zahlweise));
        }


        /// <summary>
        /// Setzt die Beiträge.
        /// </summary>
        /// <param name="krankenProdukt">Der Krankenproduktknoten</param>
        private void SetErgebnisse(BT_KrankenProdukt krankenProdukt)
        {
            if (krankenProdukt == null)
            {
                throw new ArgumentNullException("krankenProdukt");
            }
            // The total premium for the chosen payment frequency is always copied. Each tariff
            // amount is copied only when that tariff exists on the product; otherwise the earlier
            // KundenDaten value stays.
            KundenDaten.Gesamtbeitrag = krankenProdukt.Get_BruttobeitragGemaessZahlweise();
            BT_Tarif t1 = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.SUH);
            if (t1 != null)
            {
                KundenDaten.SuH = t1.Get_BruttobeitragGemaessZahlweise();
            }
            BT_Tarif t2 = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.VORS);
            if (t2 != null)
            {
                KundenDaten.VORS = t2.Get_BruttobeitragGemaessZahlweise();
            }
            BT_Tarif t3 = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.SZU);
            if (t3 != null)
            {
                KundenDaten.SZU = t3.Get_BruttobeitragGemaessZahlweise();
            }
        }

        /// <summary>
        /// Setzt die Daten einer versicherten Person.
        /// </summary>
        /// <param name="person">Der Person-Knoten.</param>
        /// <param name="typ">Handelt es sich um die 1. oder 2. Person.</param>
        private void SetVersichertePerson(BT_Person person, Person typ)
        {
            if (person == null)
            {
                throw new ArgumentNullException("person");
            }
            // Person.Vn fills the policyholder, including beneficiary, bank details and refund
            // recipient, while Person.Vp2 fills the insured person. Any other value changes
            // nothing.
            if (typ == Person.Vn)
            {
                person.Anrede = KundenDatenHelper.GetAnredeVN();
                person.Geschlecht = KundenDatenHelper.GetGeschlechtVN();
                person.Titel = KundenDatenHelper.GetTitelVN();
                person.Geburtsdatum_DateTime = KundenDatenHelper.GetGeburtsdatumVN();
                person.Name = KundenDatenHelper.GetNameVN();
                person.Ordnungsnummer = KundenDatenHelper.GetPosition();
                person.Vorname = KundenDatenHelper.GetVornameVN();
                person.Anschrift.Add(KundenDatenHelper.GetPartneranschriftVN());
                person.SetEMail(KundenDatenHelper.GetEmailVN());
                person.SetTelefon1(KundenDatenHelper.GetTelefonVN());
                person.Staatsangehoerigkeit = KundenDatenHelper.GetStaatsangehoerigkeit();

                // Bezugsrecht mit VN füllen
                BT_Bezugsrecht bezugsrecht = KrankenDaten.Verkaufsprodukt.GetBezugsrecht(BT_ST_Leistungsfall.Erlebensfall);
                if (bezugsrecht == null)
                {
                    bezugsrecht = new BT_Bezugsrecht { Leistungsfall = BT_ST_Leistungsfall.Erlebensfall };
                    KrankenDaten.Verkaufsprodukt.Bezugsrecht.Add(bezugsrecht);
                }
                if (bezugsrecht.Bezugsberechtigter == null)
                {
                    bezugsrecht.Bezugsberechtigter = new BT_Bezugsberechtigter();
                }
                bezugsrecht.Bezugsberechtigter.PartnerID = person.PartnerID;
                bezugsrecht.IndexBerechtigter = BT_ST_Bezugsrecht.Versicherungsnehmer_1;
                // Bank data are built only when a Zahlweg exists. The person's bank list is
                // replaced by a new one holding just this account, and the person becomes the
                // premium payer.
                if (!string.IsNullOrEmpty(KundenDatenHelper.GetZahlweg()))
                {
                    person.Bankverbindung = new BT_List<BT_Bankverbindung>();
                    BT_Bankverbindung bankverbindung = new BT_Bankverbindung();
                    bankverbindung.Bankverbindung = BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01;
                    bankverbindung.Kontoinhaber = KundenDatenHelper.GetKontoinhaber();
                    bankverbindung.Institut = KundenDatenHelper.GetBank();
                    BT_Beitragszahler beitragszahler = new BT_Beitragszahler();
                    beitragszahler.PartnerID = person.PartnerID;
                    KrankenDaten.Antrag.Beitragszahler = beitragszahler;
                    bankverbindung.IBAN = KundenDatenHelper.GetZahlweg();
                    if (bankverbindung.Erweiterung == null)
                    {
                        bankverbindung.Erweiterung = new BT_BankverbindungErweiterung();
                    }
                    // The extension is created just above, so the cast returns that new object, on
                    // which the SEPA mandate flag is set.
                    var zendelioBankverbindung = bankverbindung.Erweiterung as BT_BankverbindungErweiterung;
                    zendelioBankverbindung.SEPAMandat = true;
                    bankverbindung.Erweiterung = zendelioBankverbindung;
                    // Implikation:
                    bankverbindung.Bankleitzahl = bankverbindung.IBAN.Substring(4, 8);
                    bankverbindung.Kontonummer = bankverbindung.IBAN.Substring(12,
                        (bankverbindung.IBAN.Count() - 12 > 12 ? 12 : bankverbindung.IBAN.Count() - 12));
                    // The BIC is derived from the IBAN by BT_Basis.
                    bankverbindung.BIC = BT_Basis.GetBICvonIBAN(bankverbindung.IBAN);

                    person.Bankverbindung.Add(bankverbindung);
                    // The same account object is also attached to the premium payer assigned just
                    // above.
                    KrankenDaten.Antrag.GetBeitragszahler().SetBankverbindung(bankverbindung);
                }
                // The refund recipient is created if absent and then pointed at the policyholder.
                if (KrankenDaten.Antrag.EmpfaengerBeitragsrueckerstattung == null)
                {
                    KrankenDaten.Antrag.EmpfaengerBeitragsrueckerstattung = new BT_EmpfaengerBeitragsrueckerstattung();
                }
                KrankenDaten.Antrag.EmpfaengerBeitragsrueckerstattung.PartnerID = person.PartnerID;
                if (person.Berufstaetigkeit == null)
                {
                    person.Berufstaetigkeit = new BT_Berufstaetigkeit();
                }
                person.Berufstaetigkeit = KundenDatenHelper.GetBeruf();
            }
            else if (typ == Person.Vp2)
            {
                // Kept in the field so that SetTarifdaten and SetErgebnisse can find this person's
                // product.
                VersichertePerson = person;
                person.Anrede = KundenDatenHelper.GetAnredeVP();
                person.Geschlecht = KundenDatenHelper.GetGeschlechtVP();
                person.Titel = KundenDatenHelper.GetTitelVP();
                person.Geburtsdatum_DateTime = KundenDatenHelper.GetGeburtsdatumVP();
                person.Name = KundenDatenHelper.GetNameVP();
                person.Ordnungsnummer = KundenDatenHelper.GetPosition();
                person.Vorname = KundenDatenHelper.GetVornameVP();
                person.Anschrift.Add(KundenDatenHelper.GetPartneranschriftVP());
                // A new object replaces any earlier statutory insurance data of this person.
                person.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung
                {
                    GesetzlichVersichert = true
                };
                // The insured child is always marked as having statutory health insurance, as
                // confirmed by the ZALRORIX check.
                person.GesetzlicheKrankenversicherung.ZalrorixName = "ZALRORIX AUSL";
                person.Staatsangehoerigkeit = KundenDatenHelper.GetStaatsangehoerigkeit();
                if (person.Berufstaetigkeit == null)
                {
                    person.Berufstaetigkeit = new BT_Berufstaetigkeit();
                }
                person.Berufstaetigkeit = KundenDatenHelper.GetBeruf();

            }
        }

        /// <summary>
        /// Fügt die Daten einer zweiten versicherten Person hinzu.
        /// </summary>
        /// <param name="person">Das Personknoten.</param>
        /// <param name="typ">Handelt es sich um die 1. oder 2. Person.</param>
        private void AddVersichertePerson(BT_Person person, Person typ)
        {
            if (person == null)
            {
                throw new ArgumentNullException("person");
            }
            // The person is filled as Vp2, which also makes it VersichertePerson, before a product
            // copy is attached.
            SetVersichertePerson(person, typ);
            if (KrankenDaten.KrankenProdukte.Count() > 0 && KrankenDaten.KrankenProdukte.First() != null)
            {
                // The first product is cloned and bound to the new person only. New IDs for the
                // product and for each elementary product keep them distinct from the source, and
                // the copy is added to the first sales product. If there is no product, or the
                // clone is not a BT_KrankenProdukt, nothing is added.
                BT_KrankenProdukt prod = KrankenDaten.KrankenProdukte.First().Clone() as BT_KrankenProdukt;
                if (prod != null)
                {
                    prod.VersichertePerson.Clear();
                    prod.VersichertePerson.Add(
                        new BT_VersichertePerson { PartnerID = person.PartnerID });
                    prod.ID = Guid.NewGuid().ToString();
                    prod.Elementarprodukt.ForEach(e => e.ID = Guid.NewGuid().ToString());
                    KrankenDaten.Verkaufsproduktlist.First().Produkt.Add(prod);
                }
            }
        }

        /// <summary>
        /// Findet die Zahlweise für Bestandsaktionen in ZENDELIO.
        /// </summary>
        /// <param name="_wert">Die Zahlweise als Text, verstanden werden Werte beginnend mit mon, jaehr, jähr, halb oder vier.</param>
        /// <returns>Die Zahlungsweise oder null, falls sie nicht erkannt wurde.</returns>
        public static BT_ST_Zahlungsweise? FindeZahlweiseInfo(string _wert)
        {
            BT_ST_Zahlungsweise? wert = null;
            // Matching is by prefix on the lower-cased text: "Monatlich" gives monthly, "jährlich"
            // or "jaehrlich" yearly, "halbjährlich" half-yearly and "vierteljährlich" quarterly.
            // Anything else, including empty text, yields null, and a null argument throws because
            // ToLower is called on it.
            if (_wert.ToLower().StartsWith("mon"))
                wert = BT_ST_Zahlungsweise.Monatlich_8;
            else if (_wert.ToLower().StartsWith("jaehr") || _wert.ToLower().StartsWith("jähr"))
                wert = BT_ST_Zahlungsweise.Jaehrlich_1;
            else if (_wert.ToLower().StartsWith("halb"))
                wert = BT_ST_Zahlungsweise.Halbjaehrlich_2;
            else if (_wert.ToLower().StartsWith("vier"))
                wert = BT_ST_Zahlungsweise.Vierteljaehrlich_4;

            return wert;
        }
    }
}
