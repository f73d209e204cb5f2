/*
 * Builds the person records (BT_Personendaten) for the host interface for one health-insurance
 * application and adds them to a list the caller supplies. It collects the persons with a health
 * product, the first other person who holds a bank account, and the policyholder. When the
 * technical data still carry the firmaKundennrNoch key, it can also build a record for a
 * policyholder company. Each record's ID comes from the shared m_partnerIDListe, which the company
 * branch also writes to. After every field is mapped, the list is sorted by ID, an account-holder
 * record "B" is moved to second place, and cloned K, R and L records are appended at the end.
 */
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global.Suche;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.KrankenToHost
{
    public partial class BT_KVHostdatenfuellen : BT_Basis
    {
        #region Personendaten
        /// <summary>
        /// Adds records to _personendatenListe without clearing it first, so entries the caller
        /// already put there take part in the final sort and reordering. _hostGesundheitspruefung
        /// changes several fields. The customer number becomes a placeholder text, and a missing
        /// salutation is derived from gender. Normal-risk acceptance is forced to "J". Birth name,
        /// birthplace and social security number are left out.
        /// </summary>
        private void FuellePersonendaten(List<BT_Personendaten> _personendatenListe, bool _hostGesundheitspruefung = false)
        {
            // Nothing is added when either the target list or the application is missing, and
            // m_partnerIDListe is then left untouched as well.
            if (_personendatenListe == null || this.Antrag == null)
            {
                return;
            }

            // Flag zum pruefen, ob in den Techdaten der Kundennummer zur Person noch fehlt. Da die Kundennummer in den Techdaten zur Person nur reingeschrieben wird, wenn es die Firma ist.
            bool firmaNeedsKunde = TechnischeDaten.HatEintragMitSchluessel(SYRIVO.Net.BL.KrankenBasis.BT_KrankenBasis.BT_TechnischeDatenEnum.firmaKundennrNoch.ToString());

            // Persons insured under this application, kept in partner-list order. The account
            // holder and the policyholder are added below, so the processing order is insured
            // persons, then the account holder, then the policyholder, unless the policyholder is
            // inserted at the front instead.
            List<SYRIVO.Net.DM.Bipro.Partner.BT_Person> personen = this.Antrag.Partnerliste().OfType<SYRIVO.Net.DM.Bipro.Partner.BT_Person>().Where(_pers => _pers.HatKrankenProdukt(this.Antrag)).ToList();

            // Person mit Konto suchen
            SYRIVO.Net.DM.Bipro.Partner.BT_Person pers_konto = this.Antrag.Partnerliste().OfType<SYRIVO.Net.DM.Bipro.Partner.BT_Person>().FirstOrDefault(_pers => _pers.HatKrankenProdukt(this.Antrag) == false
                && _pers.Bankverbindung.Count > 0);
            // pers_konto is the first person without a health product who has at least one bank
            // connection. Only that one is added, and the loop gives it the ID "B" unless
            // m_partnerIDListe already maps it.
            if (pers_konto != null)
            {
                personen.Add(pers_konto);
            }

            // The policyholder is looked up only among the collected persons. partei is therefore
            // null when the policyholder has no health product and is not the account holder, or
            // when it is not a person at all.
            SYRIVO.Net.DM.Bipro.Partner.BT_Person partei = personen.FirstOrDefault(_person => _person.PartnerID == this.Antrag.Versicherungsnehmer.PartnerID);
            string berufsstand = "";
            if (partei != null)
            {
                // A policyholder with a health product is already in the list from the filter
                // above, so adding it again yields a second record. The ID lookup inside the loop
                // can give the two occurrences different entries when m_partnerIDListe holds more
                // than one for this partner.
                if (partei.HatKrankenProdukt(this.Antrag))
                {
                    personen.Add(partei);
                }

                // berufsstand holds the policyholder's occupational status and stays empty when no
                // policyholder person is found. Several Stellung_Beruf branches below test it
                // instead of the current person's own status.
                berufsstand = partei.GetBerufsstand();
            }
            else
            {
                // The policyholder is not among the collected persons, so it is fetched separately
                // and put first only when it is a person. partei stays null even then, and the
                // company branch below relies on that.
                SYRIVO.Net.DM.Bipro.Partner.BT_Partner part = GetPartner(this.Antrag.Versicherungsnehmer.PartnerID);
                if (part is SYRIVO.Net.DM.Bipro.Partner.BT_Person)
                {
                    personen.Insert(0, part as SYRIVO.Net.DM.Bipro.Partner.BT_Person);
                    berufsstand = (part as SYRIVO.Net.DM.Bipro.Partner.BT_Person).GetBerufsstand();
                }
            }

            // Set once a record with ID "0" exists. From then on the loop's lookup takes the last
            // matching m_partnerIDListe entry instead of the first.
            bool versicherungReingeschrieben = false;
            // These three hold the derived records: death-benefit beneficiary ("L"), different
            // mail recipient ("K") and premium-refund recipient ("R"). They are only assigned when
            // firmaNeedsKunde is set, and they are appended after sorting so they end up last.
            BT_Personendaten personDatenBezugsrecht = null;
            BT_Personendaten personDatenAbwPostEmp = null;
            BT_Personendaten personDatenBeitragsRueckerstattungEmpfaenger = null;
            // The company branch runs only when the technical data carry the firmaKundennrNoch key
            // and the policyholder was not found among the collected persons. The company is
            // searched in this.PartnerListe, not in the application's partner list, and without a
            // match no company record is built.
            if (firmaNeedsKunde && partei == null)
            {
                // Firma suchen, um Stammdaten aus der Firma als Personendaten zu uebernehmen.
                SYRIVO.Net.DM.Bipro.Partner.BT_Partner firma = this.PartnerListe.Where(_p => _p.PartnerID == Antrag.Versicherungsnehmer.PartnerID).FirstOrDefault();
                if (firma != null)
                {
                    BT_Personendaten personendaten = new BT_Personendaten("P", _hostGesundheitspruefung);
                    // The company takes ID "0" and is registered under that ID in the shared
                    // m_partnerIDListe. Setting versicherungReingeschrieben makes later lookups
                    // for persons prefer their last mapping.
                    personendaten.PersonID = "0";
                    m_partnerIDListe.Add(new Tuple<string, string>(Antrag.Versicherungsnehmer.PartnerID, "0"));
                    versicherungReingeschrieben = true;
                    personendaten.Kundennummer = "0";

                    if (_hostGesundheitspruefung)
                    {
                        // In the health-check run the customer number carries a placeholder text
                        // instead of "0"; the person loop does the same.
                        personendaten.Kundennummer = "Kundennummer noch";
                    }

                    // Salutation "3" with gender "0" matches the codes the person loop uses for
                    // the Firma_3 salutation.
                    personendaten.Anrede = "3";
                    personendaten.Geschlecht = "0";
                    personendaten.Nachname = firma.Name;
                    SYRIVO.Net.DM.Bipro.Partner.BT_Partneranschrift anschrift = firma.Anschrift.FirstOrDefault();
                    if (anschrift != null)
                    {
                        if (anschrift.Land != null)
                        {
                            // The country code is the part of the enum name after its first
                            // underscore, so a value named "Abc_XY" gives "XY". Without an
                            // underscore, or with one at the very start, Land stays unset.
                            string land_string = anschrift.Land.Value.ToString();
                            int pos_tren = land_string.IndexOf("_");
                            if (pos_tren > 0)
                            {
                                personendaten.Land = land_string.Remove(0, pos_tren + 1);
                            }
                        }

                        // Street and house number are joined with one space, so an address lacking
                        // both still yields a single blank.
                        personendaten.Strasse = (anschrift.Strasse ?? string.Empty) + " " + (anschrift.Hausnummer ?? string.Empty);
                        personendaten.Postleitzahl = anschrift.Postleitzahl;
                        personendaten.Wohnort = anschrift.Ort;
                    }

                    personendaten.Tel_privat = firma.Telefon_privat();
                    // The business phone field receives the mobile number, as it does in the
                    // person loop.
                    personendaten.Tel_gesch = firma.Telefon_mobil();
                    personendaten.Fax_privat = firma.Fax_privat();
                    personendaten.Fax_gesch = firma.Fax_geschaeftlich();
                    personendaten.E_Mail = firma.EMail();

                    // The company record goes into the list before any person record; its final
                    // position is settled by the sort after the loop.
                    _personendatenListe.Add(personendaten);

                    // Personendaten fuer Bezugsrecht, abweichender Postempfaenger und Beitragsrueckerstattungsempfaenger zusammensuchen.
                    if (this.Antrag.EmpfaengerBeitragsrueckerstattung == null || this.Antrag.EmpfaengerBeitragsrueckerstattung.PartnerID == firma.PartnerID)
                    {
                        // With no separate premium-refund recipient, or with the company itself as
                        // recipient, the company data are copied as the "R" record. A matching
                        // person in the loop overwrites this copy.
                        personDatenBeitragsRueckerstattungEmpfaenger = personendaten.Clone();
                        personDatenBeitragsRueckerstattungEmpfaenger.PersonID = "R";
                    }

                    if (this.Antrag.AbweichenderPostempfaenger == null || this.Antrag.AbweichenderPostempfaenger.PartnerID == firma.PartnerID)
                    {
                        // Same rule for the different mail recipient, copied as the "K" record.
                        personDatenAbwPostEmp = personendaten.Clone();
                        personDatenAbwPostEmp.PersonID = "K";
                    }

                    if (Verkaufsproduktlist.Count > 0 && Verkaufsproduktlist[0].Bezugsrecht.Any(_b =>
                        _b.Bezugsberechtigter != null &&
                        _b.Bezugsberechtigter.PartnerID == firma.PartnerID &&
                        _b.Leistungsfall == BT_ST_Leistungsfall.Todesfall))
                    {
                        // Copied as "L" only when the first sales product names the company as
                        // beneficiary for the death-benefit case; other benefit cases and later
                        // sales products are not looked at.
                        personDatenBezugsrecht = personendaten.Clone();
                        personDatenBezugsrecht.PersonID = "L";
                    }
                }
            }

            // One record per collected person. A policyholder with a health product appears twice
            // in the list and so yields two records.
            foreach (SYRIVO.Net.DM.Bipro.Partner.BT_Person person in personen)
            {
                BT_Personendaten personendaten = new BT_Personendaten("P", _hostGesundheitspruefung);
                // ID lookup. Say the entries are (P1,"0") and (P1,"1"). The first pass for P1
                // takes "0" and sets the flag, so the second pass takes the last entry, "1".
                // Before any "0" has been written, the first matching entry wins.
                Tuple<string, string> eintragPartnerIDListe = versicherungReingeschrieben
                    ? m_partnerIDListe.LastOrDefault(_eintrag => _eintrag.Item1 == person.PartnerID)
                    : m_partnerIDListe.FirstOrDefault(_eintrag => _eintrag.Item1 == person.PartnerID);
                string personID = string.Empty;
                // A person without a mapping gets "B" if it is the account holder, otherwise an
                // empty ID, which sorts before every other ID.
                if (eintragPartnerIDListe != null)
                {
                    personID = eintragPartnerIDListe.Item2;
                }
                else if (person == pers_konto)
                {
                    personID = "B";
                }

                // A person mapped to "0" counts as the policyholder record, and every later lookup
                // in this loop switches to the last entry.
                if (personID == "0")
                {
                    versicherungReingeschrieben = true;
                }

                personendaten.PersonID = personID;
                // The customer number is "0", or a placeholder text in the health-check run, for
                // every person record.
                personendaten.Kundennummer = "0";
                if (_hostGesundheitspruefung)
                {
                    personendaten.Kundennummer = "Kundennummer noch";
                }

                // Without a salutation the code is "0". In the health-check run it is derived from
                // gender instead, where every gender other than Maennlich_1, including an unknown
                // one, gives "2".
                if (person.Anrede == null)
                {
                    personendaten.Anrede = "0";
                    if (_hostGesundheitspruefung)
                    {
                        if (person.Geschlecht == BT_ST_Geschlecht.Maennlich_1)
                        {
                            personendaten.Anrede = "1";
                        }
                        else
                        {
                            personendaten.Anrede = "2";
                        }
                    }
                }
                else
                {
                    // Firma_3 also sets gender "0", but the gender switch below overwrites that
                    // when the person is male or female. Unknown salutation values give "0".
                    switch (person.Anrede)
                    {
                        case BT_ST_Anredeschluessel.Herr_1:
                            personendaten.Anrede = "1";
                            break;
                        case BT_ST_Anredeschluessel.Frau_2:
                            personendaten.Anrede = "2";
                            break;
                        case BT_ST_Anredeschluessel.Firma_3:
                            personendaten.Anrede = "3";
                            personendaten.Geschlecht = "0";
                            break;
                        case BT_ST_Anredeschluessel.Familie:
                            personendaten.Anrede = "4";
                            break;
                        default:
                            personendaten.Anrede = "0";
                            break;
                    }
                }

                personendaten.Titel = person.Titel;
                personendaten.Vorname = person.Vorname;
                personendaten.Nachname = person.Name;
                if (person.Geburtsdatum_DateTime != null)
                {
                    // The birth date is written as eight digits, day, month, four-digit year, with
                    // no separators; without a birth date the field is left as the constructor set
                    // it.
                    personendaten.Geburtsdatum = person.Geburtsdatum_DateTime.Value.ToString("ddMMyyyy");
                }

                // Only male and female are mapped. Any other gender leaves the field as it is,
                // which keeps a "0" set by the Firma_3 salutation.
                switch (person.Geschlecht)
                {
                    case BT_ST_Geschlecht.Maennlich_1:
                        personendaten.Geschlecht = "1";
                        break;
                    case BT_ST_Geschlecht.Weiblich_2:
                        personendaten.Geschlecht = "2";
                        break;
                }

                if (person.Staatsangehoerigkeit != null)
                {
                    // Nationality follows the same underscore rule as the country code.
                    string staat_string = person.Staatsangehoerigkeit.Value.ToString();
                    int pos_tren = staat_string.IndexOf("_");
                    if (pos_tren > 0)
                    {
                        personendaten.Nationalitaet = staat_string.Remove(0, pos_tren + 1);
                    }
                }

                // Only the first address is used. A person without an address gets no street,
                // postcode, town or country.
                SYRIVO.Net.DM.Bipro.Partner.BT_Partneranschrift partnerAnschrift = person.Anschrift.FirstOrDefault();
                if (partnerAnschrift != null)
                {
                    if (partnerAnschrift.Land != null)
                    {
                        string land_string = partnerAnschrift.Land.Value.ToString();
                        int pos_tren = land_string.IndexOf("_");
                        if (pos_tren > 0)
                        {
                            personendaten.Land = land_string.Remove(0, pos_tren + 1);
                        }
                    }

                    personendaten.Strasse = (partnerAnschrift.Strasse ?? string.Empty) + " " +
                                            (partnerAnschrift.Hausnummer ?? string.Empty);
                    personendaten.Postleitzahl = partnerAnschrift.Postleitzahl;
                    personendaten.Wohnort = partnerAnschrift.Ort;
                }

                // The business phone again takes the mobile number, not a business number.
                personendaten.Tel_privat = person.Telefon_privat();
                personendaten.Tel_gesch = person.Telefon_mobil();
                personendaten.Fax_privat = person.Fax_privat();
                personendaten.Fax_gesch = person.Fax_geschaeftlich();
                personendaten.E_Mail = person.EMail();

                if (person.Familienstand != null)
                {
                    // Marital status is mapped to codes 1 to 5. Any other value leaves
                    // Familienstand unset.
                    switch (person.Familienstand)
                    {
                        case BT_ST_Familienstand.Verheiratet_2:
                            personendaten.Familienstand = "1";
                            break;
                        case BT_ST_Familienstand.Verwitwet_4:
                            personendaten.Familienstand = "2";
                            break;
                        case BT_ST_Familienstand.LP_verwandt:
                            personendaten.Familienstand = "3";
                            break;
                        case BT_ST_Familienstand.Ledig_1:
                            personendaten.Familienstand = "4";
                            break;
                        case BT_ST_Familienstand.Geschieden_3:
                            personendaten.Familienstand = "5";
                            break;
                    }
                }

                // If any health product in TAA is a Beihilfe product, only the children eligible
                // for subsidy are counted; otherwise the general child count is used. The test
                // looks at TAA's products, not at this person's own.
                if (TAA.GetKrankenProdukte().Any(_p => _p.IstBeihilfe()))
                {
                    personendaten.Anzahl_Kinder = person.GetAnzahlBeruecksichtigungsfaehigeKinder().ToString();
                }
                else
                {
                    personendaten.Anzahl_Kinder = BT_Basis.GetAnzahlKinder(person, this.TAA).ToString();
                }

                // Stellung_Beruf is chosen by the first matching branch, so order matters. Glasses
                // insurance or the customer calculator always gives "S", before any occupation is
                // looked at. Statuses are compared as enum-name strings from two enums. A person
                // matching no branch keeps Stellung_Beruf unset.
                string berufId = person.GetBerufsstand();
                if (Antrag.IstBrilleVersicherung() || Antrag.IstKundenrechner())
                {
                    personendaten.Stellung_Beruf = "S";
                }
                else if (berufId == BT_STE_StellungImBerufBasis.Schwerarbeiter_01.ToString() || berufId == BT_STE_StellungImBerufBasis.Arbeiter_02.ToString() || berufId == BT_STE_StellungImBerufBasis.Bergmann_24.ToString() || berufId == BT_STE_StellungImBerufBasis.Landwirt_18.ToString())
                {
                    personendaten.Stellung_Beruf = "A"; //Arbeiter (inkl. Schwerstarbeiter, Landwirt)
                }
                else if (berufId == BT_STE_StellungImBerufBasis.Angestellter_01.ToString() || berufId == BT_STE_StellungImBerufErweitert.LeitenderAngestellter_03.ToString() || berufId == BT_STE_StellungImBerufErweitert.Angestellter_04.ToString())
                {
                    // For employees the policy start is the first sales product's start, or the
                    // first of next month when there is no sales product. It decides whether the
                    // employment counts as newly founded.
                    BT_Verkaufsprodukt verkaufsprodukt = this.Antrag.Verkaufsprodukt.FirstOrDefault();
                    DateTime? laufzeitbeginn = verkaufsprodukt != null
                        ? verkaufsprodukt.Beginn_DateTime
                        : BT_AllgemeineFunktionen.NaechsterMonatsErster();
                    // Here the policyholder's status, not the employee's own, turns the record
                    // into "B" or "W". Otherwise a newly founded employment gives "E" and anything
                    // else "S".
                    if (berufsstand == BT_STE_StellungImBerufBasis.Wehrpflichtiger_18.ToString())
                    {
                        personendaten.Stellung_Beruf = "B";
                    }
                    else if (berufsstand == BT_STE_StellungImBerufBasis.Arbeitsloser_09.ToString())
                    {
                        personendaten.Stellung_Beruf = "W";
                    }
                    else if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.IstNeugruendung(laufzeitbeginn))
                    {
                        personendaten.Stellung_Beruf = "E";
                    }
                    else
                    {
                        personendaten.Stellung_Beruf = "S";
                    }
                }
                else if (berufId == BT_STE_StellungImBerufBasis.KommandoTruppe_05.ToString() || berufId == BT_STE_StellungImBerufBasis.Berufssoldat_12.ToString())
                {
                    // Soldier statuses use the same start date. A newly founded employment gives
                    // "R", otherwise "F".
                    BT_Verkaufsprodukt verkaufsprodukt = this.Antrag.Verkaufsprodukt.FirstOrDefault();
                    DateTime? laufzeitbeginn = verkaufsprodukt != null
                        ? verkaufsprodukt.Beginn_DateTime
                        : BT_AllgemeineFunktionen.NaechsterMonatsErster();
                    if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.IstNeugruendung(laufzeitbeginn))
                    {
                        personendaten.Stellung_Beruf = "R";
                    }
                    else
                    {
                        personendaten.Stellung_Beruf = "F";
                    }
                }
                else if (berufId == BT_STE_StellungImBerufBasis.Wehrpflichtiger_18.ToString())
                {
                    // A person's own conscript or unemployed status gives "B" or "W" only when
                    // none of the branches above matched.
                    personendaten.Stellung_Beruf = "B";
                }
                else if (berufId == BT_STE_StellungImBerufBasis.Arbeitsloser_09.ToString())
                {
                    personendaten.Stellung_Beruf = "W";
                }
                else if (person.IstPolizist())
                {
                    personendaten.Stellung_Beruf = "P"; //Polizist
                }
                else if (person.IstSoldat() || person.IstSoldatBgsBundespolizist())
                {
                    personendaten.Stellung_Beruf = "O"; //Soldat oder Soldat/BGS(/Bundespolizist)
                }
                else if (person.Partnerbeziehung.Any(_partnerBez => _partnerBez.Art == BT_EnumPartnerbeziehungBasis.Kind_03))
                {
                    // For a person with a child relationship, the policyholder's status again
                    // takes precedence. Only when that yields neither "B" nor "W" does the record
                    // get "K".
                    if (berufsstand == BT_STE_StellungImBerufBasis.Wehrpflichtiger_18.ToString())
                    {
                        personendaten.Stellung_Beruf = "B";
                    }
                    else if (berufsstand == BT_STE_StellungImBerufBasis.Arbeitsloser_09.ToString())
                    {
                        personendaten.Stellung_Beruf = "W";
                    }
                    else
                    {
                        personendaten.Stellung_Beruf = "K"; //Kind
                    }
                }
                else if (berufId == BT_STE_StellungImBerufBasis.RentnerPensionaer_06.ToString())
                {
                    // Retirees follow the same precedence and otherwise get "N".
                    if (berufsstand == BT_STE_StellungImBerufBasis.Wehrpflichtiger_18.ToString())
                    {
                        personendaten.Stellung_Beruf = "B";
                    }
                    else if (berufsstand == BT_STE_StellungImBerufBasis.Arbeitsloser_09.ToString())
                    {
                        personendaten.Stellung_Beruf = "W";
                    }
                    else
                    {
                        personendaten.Stellung_Beruf = "N"; //Rentner(innen)
                    }
                }

                // The default "Unbekannt" with key "9991001" applies for glasses insurance or when
                // no usable health-insurance occupation is stored. A hit from the occupation
                // search on the free-text occupation then replaces both values.
                string berufID = person.GetKVBeruf();
                if (Antrag.IstBrilleVersicherung() || string.IsNullOrEmpty(berufID) || berufID == "Unbekannt")
                {
                    personendaten.Beruf = "Unbekannt";
                    personendaten.Berufsschluessel = "9991001";

                    string beruf = person.GetBeruf();
                    if (!string.IsNullOrEmpty(beruf))
                    {
                        IEnumerable<BT_Suchergebniselement> tmpBerufe = BT_BerufeSucheKV.GetKrankenBerufOhneIndex(beruf);
                        if (tmpBerufe != null && tmpBerufe.Count() != 0)
                        {
                            // Only the first search hit is used, and its key is looked up by the
                            // hit's name.
                            string neuberuf = tmpBerufe.FirstOrDefault().Treffer;
                            personendaten.Beruf = neuberuf;
                            personendaten.Berufsschluessel = BT_Berufkriterien.GetBerufsschluessel(neuberuf);
                        }
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(person.GetKVBeruf()) && person.Partnerbeziehung != null
                        && person.Partnerbeziehung.Any(_bez => _bez.Art == BT_EnumPartnerbeziehungBasis.Kind_03))
                    {
                        personendaten.Beruf = "Kind";
                        personendaten.Berufsschluessel = "8888001";
                    }
                    else
                    {
                        // A stored health-insurance occupation and its key are taken first. A
                        // search hit on the free-text occupation then overrides them, so the
                        // search result takes precedence.
                        string berufIDFromPerson = person.GetKVBeruf();
                        if (!string.IsNullOrEmpty(berufIDFromPerson))
                        {
                            personendaten.Beruf = person.GetKVBeruf();
                            personendaten.Berufsschluessel = person.GetKVBerufsschluessel();
                        }

                        string beruf = person.GetBeruf();
                        if (!string.IsNullOrEmpty(beruf))
                        {
                            IEnumerable<BT_Suchergebniselement> tmpBerufe = BT_BerufeSucheKV.GetKrankenBerufOhneIndex(beruf);
                            if (tmpBerufe != null && tmpBerufe.Count() != 0)
                            {
                                string kvBeruf = tmpBerufe.FirstOrDefault().Treffer;
                                personendaten.Beruf = kvBeruf;
                                personendaten.Berufsschluessel = BT_Berufkriterien.GetBerufsschluessel(kvBeruf);
                            }
                        }
                    }
                }

                // For glasses insurance, dioptres from the health data are reformatted for the
                // host. Take 2.5 with a field length of 5. "2.5" becomes "02.5", because values
                // strictly between 0 and 10 get a leading zero. Removing separators gives "025",
                // and right-padding with zeros gives "02500". Negative values and values of 10 or
                // more get no leading zero, and longer strings are not cut.
                if (Antrag.IstBrilleVersicherung())
                {
                    BT_Gesundheitsdaten gesundheitsdaten = person.Gesundheitsdaten;
                    if (gesundheitsdaten != null)
                    {
                        if (gesundheitsdaten.DioptrienRechts != null)
                        {
                            personendaten.Dioptrien_rechts = gesundheitsdaten.DioptrienRechts.ToString();
                            string dioptriRechts = gesundheitsdaten.DioptrienRechts.ToString();
                            const int abstand = 10;

                            if (gesundheitsdaten.DioptrienRechts > 0 && gesundheitsdaten.DioptrienRechts < abstand)
                            {
                                dioptriRechts = "0" + dioptriRechts;
                            }

                            // Both separator characters are removed, so the result has the same
                            // digits whichever decimal separator the current culture produces.
                            dioptriRechts = dioptriRechts.Replace(".", "");
                            dioptriRechts = dioptriRechts.Replace(",", "");
                            personendaten.Dioptrien_rechts = dioptriRechts;

                            // Padding is on the right, so the digits stay left-aligned. The target
                            // length comes from the interface description for the Person record
                            // and is read again on every pass.
                            while (personendaten.Dioptrien_rechts.Length < GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Person, "Dioptrien_rechts"))
                            {
                                personendaten.Dioptrien_rechts = personendaten.Dioptrien_rechts + "0";
                            }
                        }

                        // The left eye uses the same formatting as the right eye.
                        if (gesundheitsdaten.DioptrienLinks != null)
                        {
                            personendaten.Dioptrien_links = gesundheitsdaten.DioptrienLinks.ToString();
                            string dioptriLinks = gesundheitsdaten.DioptrienLinks.ToString();
                            const int abstand = 10;

                            if (gesundheitsdaten.DioptrienLinks > 0 && gesundheitsdaten.DioptrienLinks < abstand)
                            {
                                dioptriLinks = "0" + dioptriLinks;
                            }

                            dioptriLinks = dioptriLinks.Replace(".", "");
                            dioptriLinks = dioptriLinks.Replace(",", "");
                            personendaten.Dioptrien_links = dioptriLinks;

                            while (personendaten.Dioptrien_links.Length < GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Person, "Dioptrien_links"))
                            {
                                personendaten.Dioptrien_links = personendaten.Dioptrien_links + "0";
                            }
                        }
                    }
                }

                // Questionnaire answers come from the first BT_Risikopruefung in the additional
                // partner data. Values found here overwrite the dioptres taken from the health
                // data above.
                if (person.ZusaetzlichePartnerdaten != null)
                {
                    BT_Risikopruefung risiko = person.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault();
                    if (risiko != null)
                    {
                        // Only the first question complex of type health is searched.
                        BT_Fragenkomplex gesundheitFragen = risiko.Fragenkomplex.FirstOrDefault(_frage => _frage.ArtID == BT_EnumFragenkomplexArtBasis.Gesundheit);
                        if (gesundheitFragen != null)
                        {
                            // Height comes from the first numeric question carrying either
                            // accepted technical ID. An answer without a number leaves Groesse
                            // unset, and the zero default below applies.
                            BT_FrageZahl elementDaten = gesundheitFragen.Element.OfType<BT_FrageZahl>()
                                .FirstOrDefault(_element => _element.TechnischeID == "frage_00a"
                                                            || _element.TechnischeID == "koerpergroesse");
                            if (elementDaten != null && elementDaten.AntwortZahl != null)
                            {
                                if (elementDaten.AntwortZahl.Zahl != null)
                                {
                                    personendaten.Groesse = elementDaten.AntwortZahl.Zahl.Value.ToString();
                                }
                            }

                            // Weight follows the same rule with its own pair of IDs.
                            BT_FrageZahl elementGewicht = gesundheitFragen.Element.OfType<BT_FrageZahl>()
                                .FirstOrDefault(_element => _element.TechnischeID == "frage_00b"
                                                            || _element.TechnischeID == "gewicht");
                            if (elementGewicht != null && elementGewicht.AntwortZahl != null)
                            {
                                if (elementGewicht.AntwortZahl.Zahl != null)
                                {
                                    personendaten.Gewicht = elementGewicht.AntwortZahl.Zahl.Value.ToString();
                                }
                            }

                            // Dioptres accept three IDs per eye and are formatted like the glasses
                            // block above, with the leading-zero bound 10 written inline.
                            BT_FrageZahl elementDioptrienLinks = gesundheitFragen.Element.OfType<BT_FrageZahl>()
                                .FirstOrDefault(_element => _element.TechnischeID == "frage_04a"
                                                            || _element.TechnischeID == "frage_05a" ||
                                                            _element.TechnischeID == "dioptrien_links");
                            if (elementDioptrienLinks != null && elementDioptrienLinks.AntwortZahl != null)
                            {
                                if (elementDioptrienLinks.AntwortZahl.Zahl != null)
                                {
                                    string dioptristring = elementDioptrienLinks.AntwortZahl.Zahl.Value.ToString();

                                    if (elementDioptrienLinks.AntwortZahl.Zahl.Value > 0
                                        && elementDioptrienLinks.AntwortZahl.Zahl.Value < 10)
                                    {
                                        dioptristring = "0" + dioptristring;
                                    }

                                    dioptristring = dioptristring.Replace(".", "");
                                    dioptristring = dioptristring.Replace(",", "");
                                    personendaten.Dioptrien_links = dioptristring;

                                    while (personendaten.Dioptrien_links.Length < GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Person, "Dioptrien_links"))
                                    {
                                        personendaten.Dioptrien_links = personendaten.Dioptrien_links + "0";
                                    }
                                }
                            }

                            BT_FrageZahl elementDioptrienRechts = gesundheitFragen.Element.OfType<BT_FrageZahl>()
                                .FirstOrDefault(_element => _element.TechnischeID == "frage_04b"
                                                            || _element.TechnischeID == "frage_05b" ||
                                                            _element.TechnischeID == "dioptrien_rechts");
                            if (elementDioptrienRechts != null && elementDioptrienRechts.AntwortZahl != null)
                            {
                                if (elementDioptrienRechts.AntwortZahl.Zahl != null)
                                {
                                    string dioptristring = elementDioptrienRechts.AntwortZahl.Zahl.Value.ToString();

                                    if (elementDioptrienRechts.AntwortZahl.Zahl.Value > 0
                                        && elementDioptrienRechts.AntwortZahl.Zahl.Value < 10)
                                    {
                                        dioptristring = "0" + dioptristring;
                                    }

                                    dioptristring = dioptristring.Replace(".", "");
                                    dioptristring = dioptristring.Replace(",", "");
                                    personendaten.Dioptrien_rechts = dioptristring;

                                    while (personendaten.Dioptrien_rechts.Length < GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Person, "Dioptrien_rechts"))
                                    {
                                        personendaten.Dioptrien_rechts = personendaten.Dioptrien_rechts + "0";
                                    }
                                }
                            }

                            BT_FrageZahl elementZahnfehlend = gesundheitFragen.Element.OfType<BT_FrageZahl>()
                                .FirstOrDefault(_element =>
                                {
                                    // Missing teeth. Complexes whose name contains "Kurz",
                                    // "Pflege", "Inform" or "Amed" accept the 01a or 21a IDs, and
                                    // those named "Normal" accept the 02a or 22a IDs. In every
                                    // complex, an ID containing "fehlende_zaehne" also matches.
                                    // All of these are substring tests, so longer IDs containing
                                    // these parts match too.
                                    if (gesundheitFragen.Bezeichnung.Contains("Kurz") && (_element.TechnischeID.Contains("zfrage_01a") || _element.TechnischeID.Contains("frage_21a")))
                                    {
                                        return true;
                                    }
                                    if (gesundheitFragen.Bezeichnung.Contains("Pflege") && (_element.TechnischeID.Contains("zfrage_01a") || _element.TechnischeID.Contains("frage_21a")))
                                    {
                                        return true;
                                    }
                                    if (gesundheitFragen.Bezeichnung.Contains("Inform") && (_element.TechnischeID.Contains("zfrage_01a") || _element.TechnischeID.Contains("frage_21a")))
                                    {
                                        return true;
                                    }
                                    if (gesundheitFragen.Bezeichnung.Contains("Amed") && (_element.TechnischeID.Contains("zfrage_01a") || _element.TechnischeID.Contains("frage_21a")))
                                    {
                                        return true;
                                    }

                                    if (gesundheitFragen.Bezeichnung.Contains("Normal") && (_element.TechnischeID.Contains("zfrage_02a") || _element.TechnischeID.Contains("frage_22a")))
                                    {
                                        return true;
                                    }

                                    return _element.TechnischeID.Contains("fehlende_zaehne");
                                });

                            if (elementZahnfehlend != null && elementZahnfehlend.AntwortZahl != null)
                            {
                                if (elementZahnfehlend.AntwortZahl.Zahl != null)
                                {
                                    personendaten.Zahn_fehlend = elementZahnfehlend.AntwortZahl.Zahl.Value.ToString();
                                }
                            }
                        }
                    }
                }

                // For combined application "A", height and weight come from the life risk check's
                // question complex. When found, they overwrite the questionnaire values above. The
                // search arguments are passed as they stand.
                if (KennzeichenKombiAntrag == "A")
                {
                    SYRIVO.Net.DM.Bipro.Leben.BT_Risikopruefung risikopruefung = person.GetRisikopruefung().FirstOrDefault();
                    BT_List<BT_Fragenkomplex> fragenkomplex = risikopruefung != null
                        ? risikopruefung.Fragenkomplex
                        : null;
                    if (fragenkomplex != null)
                    {
                        BT_FrageZahlMitEinheit elementGroesse = BT_BLAntrag.SucheEinfacheFrageMitContains(fragenkomplex, "27", "158", false) as BT_FrageZahlMitEinheit;
                        if (elementGroesse != null && elementGroesse.AntwortZahlMitEinheit != null)
                        {
                            if (elementGroesse.AntwortZahlMitEinheit.Zahl != null)
                            {
                                personendaten.Groesse = elementGroesse.AntwortZahlMitEinheit.Zahl.Value.ToString();
                            }
                        }

                        BT_FrageZahlMitEinheit elementGewicht = BT_BLAntrag.SucheEinfacheFrageMitContains(fragenkomplex, "27", "36", false) as BT_FrageZahlMitEinheit;
                        if (elementGewicht != null && elementGewicht.AntwortZahlMitEinheit != null)
                        {
                            if (elementGewicht.AntwortZahlMitEinheit.Zahl != null)
                            {
                                personendaten.Gewicht = elementGewicht.AntwortZahlMitEinheit.Zahl.Value.ToString();
                            }
                        }
                    }
                }

                // The acceptance check is preferred, with the rejection check as fallback. The
                // result is reused further down for the normal-risk flag.
                BT_Antragspruefung antragsPruefung = BT_BLAntragKranken.SucheAntragspruefung(this.Antrag, BT_ST_ArtAntragspruefung.Annahme);
                if (antragsPruefung == null)
                {
                    antragsPruefung = BT_BLAntragKranken.SucheAntragspruefung(this.Antrag, BT_ST_ArtAntragspruefung.Ablehnung);
                }

                if (antragsPruefung != null && antragsPruefung != null && antragsPruefung != null)
                {
                    const string zahnersatz_klic_id = "KV_157";
                    // Only the first check result is read, and within it the per-person entry for
                    // this partner. Zahn_Formular becomes "1" when that entry lists a document
                    // whose number equals zahnersatz_klic_id.
                    BT_PruefergebnisJeVP pruefungErgebnisJeVP = antragsPruefung.Pruefergebnis != null && antragsPruefung.Pruefergebnis.Count > 0 && antragsPruefung.Pruefergebnis[0].PruefergebnisJeVP.Count > 0
                        ? antragsPruefung.Pruefergebnis[0].PruefergebnisJeVP.FirstOrDefault(_erg => _erg.BetroffenePerson.PartnerID == person.PartnerID)
                        : null;
                    if (pruefungErgebnisJeVP != null)
                    {
                        if (pruefungErgebnisJeVP.Unterlage.Any(_unterlage => _unterlage.Druckstuecknummer == zahnersatz_klic_id))
                        {
                            personendaten.Zahn_Formular = "1";
                        }
                    }
                }

                // Fields still empty are filled with zeros to their configured length, so a length
                // of 3 gives "000". Fields that already hold a value keep their own length.
                if (string.IsNullOrEmpty(personendaten.Groesse))
                {
                    personendaten.Groesse = string.Empty.PadLeft(GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Person, "Groesse"), '0');
                }

                if (string.IsNullOrEmpty(personendaten.Gewicht))
                {
                    personendaten.Gewicht = string.Empty.PadLeft(GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Person, "Gewicht"), '0');
                }

                if (string.IsNullOrEmpty(personendaten.Dioptrien_rechts))
                {
                    personendaten.Dioptrien_rechts = string.Empty.PadLeft(GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Person, "Dioptrien_rechts"), '0');
                }

                if (string.IsNullOrEmpty(personendaten.Dioptrien_links))
                {
                    personendaten.Dioptrien_links = string.Empty.PadLeft(GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Person, "Dioptrien_links"), '0');
                }

                if (string.IsNullOrEmpty(personendaten.Zahn_fehlend))
                {
                    personendaten.Zahn_fehlend = string.Empty.PadLeft(GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Person, "Zahn_fehlend"), '0');
                }

                if (string.IsNullOrEmpty(personendaten.Zahn_sanierung))
                {
                    personendaten.Zahn_sanierung = string.Empty.PadLeft(GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Person, "Zahn_sanierung"), '0');
                }

                if (string.IsNullOrEmpty(personendaten.Zahn_Formular))
                {
                    personendaten.Zahn_Formular = string.Empty.PadLeft(GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Person, "Zahn_Formular"), '0');
                }

                // The waiting time is "1" when any tariff of any sales product waives the waiting
                // period after a medical examination. This is not limited to the person's own
                // products. The record "0" never gets a waiting time and keeps it empty.
                if (personendaten.PersonID != "0")
                {
                    if (Antrag.Verkaufsprodukt.Any(_vkp => _vkp.Produkt.OfType<BT_KrankenProdukt>().Any(_prod => _prod.Elementarprodukt.OfType<BT_Tarif>().Any(_tarif => _tarif.Wartezeiterlass == BT_ST_Wartezeiterlass.AerztlicheUntersuchung_2))))
                    {
                        personendaten.Wartezeit = "1";
                    }
                }

                if (string.IsNullOrEmpty(personendaten.Wartezeit) && personendaten.PersonID != "0")
                {
                    // The zero padding is applied only to records other than "0", so the "0"
                    // record keeps an empty waiting time.
                    personendaten.Wartezeit = string.Empty.PadLeft(GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Person, "Wartezeit"), '0');
                }

                // A "2" replaces both "1" and the zero padding. It is set when one of the person's
                // products has NPV together with PTF or PTS, or when the technical data store
                // "true" under "HatPT".
                IEnumerable<BT_KrankenProdukt> krankenProdukte = KrankenProdukteZuPerson(person);
                if (personendaten.PersonID != "0")
                {
                    if (krankenProdukte.Any(_k => _k.HatNPV() && (_k.HatPTF() || _k.HatPTS())))
                    {
                        personendaten.Wartezeit = "2";
                    }
                    else if (!string.IsNullOrEmpty(this.TechnischeDaten.GetWertZuSchluessel("HatPT")) && this.TechnischeDaten.GetWertZuSchluessel("HatPT") == bool.TrueString.ToLower())
                    {
                        personendaten.Wartezeit = "2";
                    }
                }

                // Beihilfetraeger nur ausgeben, wenn, es ein Beihilfeantrag ist.
                if (TAA.GetKrankenProdukte().Any(_p => _p.IstBeihilfe()))
                {
                    // Beihilfetraeger is set only for applications with a Beihilfe product and for
                    // persons with occupation data. The federal state is the person's own, falling
                    // back to the policyholder's only when partei was found among the collected
                    // persons.
                    if (person.Berufstaetigkeit != null)
                    {
                        BT_ST_Bundesland? bundesland = person.Berufstaetigkeit.Bundesland != null
                            ? person.Berufstaetigkeit.Bundesland
                            : (partei != null && partei.Berufstaetigkeit != null ? partei.Berufstaetigkeit.Bundesland : null);
                        if (bundesland != null)
                        {
                            switch (bundesland)
                            {
                                // Each state maps to a short code. Both Berlin values share "Ber",
                                // and any unmapped value leaves the field unset.
                                case BT_ST_Bundesland.BadenWuerttemberg_BW:
                                    personendaten.Beihilfetraeger = "Bad";
                                    break;
                                case BT_ST_Bundesland.Bayern_BY:
                                    personendaten.Beihilfetraeger = "Bay";
                                    break;
                                case BT_ST_Bundesland.BerlinWest_BLW:
                                case BT_ST_Bundesland.BerlinOst_BLO:
                                    personendaten.Beihilfetraeger = "Ber";
                                    break;
                                case BT_ST_Bundesland.Brandenburg_BB:
                                    personendaten.Beihilfetraeger = "Bra";
                                    break;
                                case BT_ST_Bundesland.Bremen_BR:
                                    personendaten.Beihilfetraeger = "Bre";
                                    break;
                                case BT_ST_Bundesland.Bund_BUN:
                                    personendaten.Beihilfetraeger = "Bun";
                                    break;
                                case BT_ST_Bundesland.Hamburg_HBG:
                                    personendaten.Beihilfetraeger = "Ham";
                                    break;
                                case BT_ST_Bundesland.Hessen_HES:
                                    personendaten.Beihilfetraeger = "Hes";
                                    break;
                                case BT_ST_Bundesland.MecklenburgVorpommern_MV:
                                    personendaten.Beihilfetraeger = "Mec";
                                    break;
                                case BT_ST_Bundesland.Niedersachsen_NDS:
                                    personendaten.Beihilfetraeger = "Nie";
                                    break;
                                case BT_ST_Bundesland.NordrheinWestfalen_NW:
                                    personendaten.Beihilfetraeger = "Nor";
                                    break;
                                case BT_ST_Bundesland.RheinlandPfalz_RP:
                                    personendaten.Beihilfetraeger = "Rhe";
                                    break;
                                case BT_ST_Bundesland.Saarland_SL:
                                    personendaten.Beihilfetraeger = "Sar";
                                    break;
                                case BT_ST_Bundesland.Sachsen_SC:
                                    personendaten.Beihilfetraeger = "Sac";
                                    break;
                                case BT_ST_Bundesland.SachsenAnhalt_SA:
                                    personendaten.Beihilfetraeger = "SaA";
                                    break;
                                case BT_ST_Bundesland.SchleswigHolstein_SH:
                                    personendaten.Beihilfetraeger = "Sch";
                                    break;
                                case BT_ST_Bundesland.Thueringen_TH:
                                    personendaten.Beihilfetraeger = "Thü";
                                    break;
                            }
                        }
                    }
                }

                if (string.IsNullOrEmpty(personendaten.BeihilfeAmbulant))
                {
                    // The subsidy percentages default to "0" when nothing was set.
                    personendaten.BeihilfeAmbulant = "0";
                }

                if (string.IsNullOrEmpty(personendaten.BeihilfeStationaer))
                {
                    personendaten.BeihilfeStationaer = "0";
                }

                if (string.IsNullOrEmpty(personendaten.BeihilfeZahn))
                {
                    personendaten.BeihilfeZahn = "0";
                }

                if (person.Einkommen != null && person.Einkommen.Count > 0)
                {
                    // Gross and net income are each taken from the latest year that has that
                    // amount, so they may come from different entries. Entries without a year, or
                    // with a year of 0 or less, never win. Of two entries for the same year, the
                    // first one is kept, because the comparison is strict.
                    string bruttoeinkommen = string.Empty;
                    string netteinkommen = string.Empty;
                    int jahr_sort_brutto = 0;
                    int jahr_sort_netto = 0;

                    foreach (BT_Einkommen einkommen in person.Einkommen)
                    {
                        if (einkommen.Jahr > jahr_sort_brutto)
                        {
                            if (einkommen.Bruttojahreseinkommen != null)
                            {
                                bruttoeinkommen = einkommen.Bruttojahreseinkommen.Value.ToString();
                                jahr_sort_brutto = einkommen.Jahr.Value;
                            }
                        }

                        if (einkommen.Jahr > jahr_sort_netto)
                        {
                            if (einkommen.Nettojahreseinkommen != null)
                            {
                                netteinkommen = einkommen.Nettojahreseinkommen.Value.ToString();
                                jahr_sort_netto = einkommen.Jahr.Value;
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(bruttoeinkommen))
                    {
                        personendaten.Bruttoeinkommen = bruttoeinkommen;
                    }

                    if (!string.IsNullOrEmpty(netteinkommen))
                    {
                        personendaten.Nettoeinkommen = netteinkommen;
                    }
                }

                if (string.IsNullOrEmpty(personendaten.Bruttoeinkommen))
                {
                    // Without usable income data, both fields get whatever
                    // KonvertToStringOhneNachkommastellen returns for null.
                    personendaten.Bruttoeinkommen = KonvertToStringOhneNachkommastellen(null);
                }

                if (string.IsNullOrEmpty(personendaten.Nettoeinkommen))
                {
                    personendaten.Nettoeinkommen = KonvertToStringOhneNachkommastellen(null);
                }

                // Residence data come from the first BT_Risikopruefung in the additional partner
                // data. A work permit sets Aufenthalt to "1". An end date then gives
                // AufenthaltUnbegr "0" and the date in ddMMyyyy form; without an end date,
                // AufenthaltUnbegr is "1" and the date field is all zeros.
                BT_Risikopruefung person_risiko = person.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault();
                if (person_risiko != null && person_risiko.Arbeitsgenehmigung != null)
                {
                    personendaten.Aufenthalt = "1";
                    if (person_risiko.AufenthaltBis_DateTime != null)
                    {
                        personendaten.AufenthaltUnbegr = "0";
                    }
                    else
                    {
                        personendaten.AufenthaltUnbegr = "1";
                    }

                    personendaten.AufenthaltBis = person_risiko.AufenthaltBis_DateTime == null
                        ? personendaten.AufenthaltBis = string.Empty.PadLeft(GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Person, "AufenthaltBis"), '0')
                        : person_risiko.AufenthaltBis_DateTime.Value.ToString("ddMMyyyy");
                }
                else
                {
                    // Without a risk check or a work permit, all residence fields are zero.
                    personendaten.Aufenthalt = "0";
                    personendaten.AufenthaltUnbegr = "0";
                    personendaten.AufenthaltBis = string.Empty.PadLeft(GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Person, "AufenthaltBis"), '0');
                }

                // BleibtUnbegr and BleibtBis depend only on the residence end date, whether or not
                // a work permit exists.
                if (person_risiko != null && person_risiko.AufenthaltBis_DateTime != null)
                {
                    personendaten.BleibtUnbegr = "1";
                }
                else
                {
                    personendaten.BleibtUnbegr = "0";
                }

                personendaten.BleibtBis = person_risiko == null || person_risiko.AufenthaltBis_DateTime == null
                    ? string.Empty.PadLeft(GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Person, "BleibtBis"), '0')
                    : person_risiko.AufenthaltBis_DateTime.Value.ToString("ddMMyyyy");

                // The insurance type comes from the person's first health product, and the record
                // "0" gets none. The first matching branch wins. The combined-application codes
                // and glasses insurance come before the product's own kind, and a product matching
                // no branch leaves the field unset.
                BT_KrankenProdukt krankenProdukt = KrankenProdukteZuPerson(person).FirstOrDefault();
                if (krankenProdukt != null && personendaten.PersonID != "0")
                {
                    if (KennzeichenKombiAntrag == "I" || KennzeichenKombiAntrag == "M" || KennzeichenKombiAntrag == "L" || KennzeichenKombiAntrag == "U" ||
                        KennzeichenKombiAntrag == "T" || KennzeichenKombiAntrag == "A" || Antrag.IstBrilleVersicherung())
                    {
                        personendaten.Versicherungsart = "ZALRORIX";
                    }
                    else if (krankenProdukt.IstBeihilfe())
                    {
                        personendaten.Versicherungsart = "BEIH.";
                    }
                    else if (krankenProdukt.IstAuslandsreise())
                    {
                        personendaten.Versicherungsart = "AK";
                    }
                    else if (krankenProdukt.IstVollversicherung())
                    {
                        // Within full insurance, care elements come before a top tariff, which
                        // comes before HAT; anything else is plain "VOLL".
                        if (krankenProdukt.IstPflegeTagegeld() || krankenProdukt.IstPflegeversicherung() || krankenProdukt.HatNPV())
                        {
                            personendaten.Versicherungsart = "PFLEGE";
                        }
                        else if (krankenProdukt.HatTopTarif())
                        {
                            personendaten.Versicherungsart = "VOLL-K";
                        }
                        else if (krankenProdukt.HatHAT())
                        {
                            personendaten.Versicherungsart = "VOLL-E";
                        }
                        else
                        {
                            personendaten.Versicherungsart = "VOLL";
                        }
                    }
                    else if (krankenProdukt.IstZusatzversicherung())
                    {
                        // Supplementary insurance is "PFLEGE" only when HatNurPflegeTarife is
                        // true, otherwise "ZALRORIX".
                        personendaten.Versicherungsart = krankenProdukt.HatNurPflegeTarife() ? "PFLEGE" : "ZALRORIX";
                    }
                    else if (krankenProdukt.IstPflegeversicherung() || krankenProdukt.IstPflegeTagegeld())
                    {
                        personendaten.Versicherungsart = "PFLEGE";
                    }
                }

                // ArfMitversichert is "J" when one of the products insuring this person is a
                // travel product with family grouping that contains the
                // AKFW_AupZ_TagesfreistellungAMS tariff, and "N" otherwise.
                IEnumerable<BT_KrankenProdukt> krankenProdukt1 = this.Antrag.GetKrankenProdukte().Where(_prod => _prod.GetVersichertePerson(Antrag.Partnerliste()) != null && _prod.GetVersichertePerson(Antrag.Partnerliste()).PartnerID == person.PartnerID);
                bool mitversicherung = false;
                if (krankenProdukt1 != null && krankenProdukt1.Count() > 0)
                {
                    foreach (BT_KrankenProdukt kp in krankenProdukt1.Where(_prod => _prod.IstAuslandsreise()))
                    {
                        if (kp.Versichertengruppe == BT_ST_KVEinzelFamilie.Familienversicherung)
                        {
                            if (kp.Elementarprodukt.OfType<BT_Tarif>().Any(_tarif => _tarif.TarifID == BT_Tarif.KV_TARIFE.AKFW_AupZ_TagesfreistellungAMS.ToString()))
                            {
                                mitversicherung = true;
                                break;
                            }
                        }
                    }
                }

                if (mitversicherung)
                {
                    personendaten.ArfMitversichert = "J";
                }
                else
                {
                    personendaten.ArfMitversichert = "N";
                }

                // NormRiskAnnahme is "J" for combined application "U", for any of the listed
                // technical-data keys, or when any tariff in the application is AKE or AKF. Only
                // combined application "N" then consults the check result: "J" when this person's
                // entry in the first result is an acceptance, "N" in every other case.
                if (KennzeichenKombiAntrag == "U" || TechnischeDaten.HatEintragMitSchluessel("ZentatorBkv") || TechnischeDaten.HatEintragMitSchluessel("ZentatorBkvSyvizo") || TechnischeDaten.HatEintragMitSchluessel("Telefonverkauf") || this.Antrag.Verkaufsprodukt.Any(_vkp => _vkp.Produkt.Any(_prod => _prod.Elementarprodukt.OfType<BT_Tarif>().Any(tarif => tarif.IstAKE() || tarif.IstAKF()))))
                {
                    personendaten.NormRiskAnnahme = "J";
                }
                else
                {
                    if (KennzeichenKombiAntrag == "N")
                    {
                        if (antragsPruefung != null && antragsPruefung.Pruefergebnis != null && antragsPruefung.Pruefergebnis.Count > 0)
                        {
                            BT_Pruefergebnis bT_Pruefergebnis = antragsPruefung.Pruefergebnis[0];
                            BT_PruefergebnisJeVP pruefergebnis = null;
                            if (bT_Pruefergebnis.PruefergebnisJeVP != null)
                            {
                                pruefergebnis = bT_Pruefergebnis.PruefergebnisJeVP.FirstOrDefault(erg => erg.BetroffenePerson != null && erg.BetroffenePerson.PartnerID == person.PartnerID);
                            }

                            if (pruefergebnis != null)
                            {
                                if (pruefergebnis.ArtID == BT_ST_ArtPruefergebnis.Annahme)
                                {
                                    personendaten.NormRiskAnnahme = "J";
                                }
                                else
                                {
                                    personendaten.NormRiskAnnahme = "N";
                                }
                            }
                            else
                            {
                                personendaten.NormRiskAnnahme = "N";
                            }
                        }
                        else
                        {
                            personendaten.NormRiskAnnahme = "N";
                        }
                    }
                    else
                    {
                        personendaten.NormRiskAnnahme = "N";
                    }
                }

                // Gesundheitsfragenprogramm immer normal risikoannahme
                if (_hostGesundheitspruefung || Antrag.IstBrilleVersicherung())
                {
                    // This overrides every value the branches above produced.
                    personendaten.NormRiskAnnahme = "J";
                }

                // The tax ID is always copied. Birth name, birthplace and social security number
                // are copied only outside the health check, and the social security number is
                // upper-cased.
                personendaten.Steueridentifikationsnummer = person.Steueridentifikationsnummer;

                if (!_hostGesundheitspruefung)
                {
                    personendaten.AbweichenderGeburtsname = person.Geburtsname;
                    personendaten.Geburtsort = person.Geburtsort;
                    if (person.Sozialversicherungsnummer != null)
                    {
                        personendaten.Sozialversicherungsnummer = person.Sozialversicherungsnummer.ToUpper();
                    }
                }

                if (firmaNeedsKunde)
                {
                    // Personendaten fuer Bezugsrecht, abweichender Postempfaenger und Beitragsrueckerstattungsempfaenger zusammensuchen.
                    if ((this.Antrag.EmpfaengerBeitragsrueckerstattung == null && personendaten.PersonID == "0") || (this.Antrag.EmpfaengerBeitragsrueckerstattung != null &&
                        this.Antrag.EmpfaengerBeitragsrueckerstattung.PartnerID == person.PartnerID))
                    {
                        // The same rules as for the company apply. With no separate recipient, the
                        // "0" record is copied; otherwise the matching partner is copied. A later
                        // match overwrites an earlier copy, including one taken from the company
                        // record. The clone is taken once all fields of this record are set.
                        personDatenBeitragsRueckerstattungEmpfaenger = personendaten.Clone();
                        personDatenBeitragsRueckerstattungEmpfaenger.PersonID = "R";
                    }

                    if ((this.Antrag.AbweichenderPostempfaenger == null && personendaten.PersonID == "0") || (this.Antrag.AbweichenderPostempfaenger != null &&
                        this.Antrag.AbweichenderPostempfaenger.PartnerID == person.PartnerID))
                    {
                        // Different mail recipient, copied as "K" under the same rules.
                        personDatenAbwPostEmp = personendaten.Clone();
                        personDatenAbwPostEmp.PersonID = "K";
                    }

                    if (Verkaufsproduktlist.Count > 0 && Verkaufsproduktlist[0].Bezugsrecht.Any(_b =>
                        _b.Bezugsberechtigter != null &&
                        _b.Bezugsberechtigter.PartnerID == person.PartnerID &&
                        _b.Leistungsfall == BT_ST_Leistungsfall.Todesfall))
                    {
                        // Death-benefit beneficiary from the first sales product. When several
                        // persons match, the last one processed wins.
                        personDatenBezugsrecht = personendaten.Clone();
                        personDatenBezugsrecht.PersonID = "L";
                    }
                }

                // The person record is added after its clones were taken, so the derived records
                // do not depend on the list's order.
                _personendatenListe.Add(personendaten);
            }

            // The sort uses culture-sensitive string comparison, so empty IDs come first.
            // List.Sort is not stable, so records with equal IDs, such as two unmapped persons,
            // may change their relative order.
            _personendatenListe.Sort((erste, zweite) => erste.PersonID.CompareTo(zweite.PersonID));

            /// Pers ID 'B' muss eine bestimmte Reihenfolge kommen, anders wird das HOST nicht versorgen.
            if (pers_konto != null)
            {
                // Only the first "B" record is moved, and only when an account holder was found.
                // It lands at index 1, directly after whatever record sorted first.
                BT_Personendaten pers_Id_B_datensatz = _personendatenListe.FirstOrDefault(_pers => _pers.PersonID == "B");
                if (pers_Id_B_datensatz != null)
                {
                    _personendatenListe.Remove(pers_Id_B_datensatz);
                    _personendatenListe.Insert(1, pers_Id_B_datensatz);
                }
            }

            /// Personendaten für  abweichender Postempfaenger und Beitragsrueckerstattungsempfaenger rueckerstattungsempfaenger einschreiben
            if (personDatenAbwPostEmp != null)
            {
                // The derived records are appended after sorting, in the order K, R, L, so they
                // always follow every person record.
                _personendatenListe.Add(personDatenAbwPostEmp);
            }

            if (personDatenBeitragsRueckerstattungEmpfaenger != null)
            {
                _personendatenListe.Add(personDatenBeitragsRueckerstattungEmpfaenger);
            }

            if (personDatenBezugsrecht != null)
            {
                _personendatenListe.Add(personDatenBezugsrecht);
            }
        }

        #endregion
    }
}
