/*
 * Carries customer, bank and consultation data into the current calculation held by BT_Basis.
 * SetzeKundeAusGeschaeftsvorgang takes the customer from a TAA business transaction and clears
 * that person's supply and contract data. It then re-attaches existing private health contracts
 * and places the person, with partner and children, into either the Antrag or the Analyse.
 * ErzeugeIbanBic derives a German IBAN from bank code and account number and looks up BICs in the
 * ResourceBlzBic.blz2bic table; GetBICvonIBAN and pruefeBlzvonIBAN read the same table using the
 * bank code taken from a 22-character IBAN. The remaining methods pick the person, employer,
 * analysis data or children used for data takeover, and set the consultation-form flag and the
 * signature procedure.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using Leben = SYRIVO.Net.DM.Bipro.Leben;

namespace SYRIVO.Net.BL.Basis
{
    public partial class BT_Basis
    {
        /// <summary>
        /// Diese Methode übernimmt den Kunden aus dem Geschäftsvorgang in die aktuelle Berechnung.
        /// </summary>
        public void SetzeKundeAusGeschaeftsvorgang(BT_Geschaeftsvorgang _geschaeftsvorgang, bool _partnerUebernehmen, bool _pkvUebernehmen)
        {
            // Any business transaction that is not a BT_TAA leaves the calculation unchanged.
            BT_TAA taa = _geschaeftsvorgang as BT_TAA;
            if (taa != null)
            {
                BT_Person gesuchterKunde = GetUebergebenePerson(taa);
                BT_Person lebenspartner = null;
                // The partner is only looked up when the caller asks for it and the customer has a
                // non-blank PartnerID; otherwise lebenspartner stays null and no partner is added
                // below.
                if (_partnerUebernehmen && gesuchterKunde != null && !string.IsNullOrWhiteSpace(gesuchterKunde.PartnerID))
                {
                    lebenspartner = _geschaeftsvorgang.GetLebenspartnerEhepartner(gesuchterKunde.PartnerID, false);
                }
                if (gesuchterKunde != null)
                {
                    BT_AnalysePartnerDaten partnerDaten = gesuchterKunde.GetAnalysePartnerDaten();
                    List<BT_PkvVertrag> pkvVertrag = null;
                    if (partnerDaten != null && _pkvUebernehmen)
                    {
                        // The existing full private health contracts are read before the Loesche
                        // calls below and added to partnerDaten.BestehenderVertrag afterwards.
                        // pkvVertrag is non-null only when partnerDaten is non-null, which the
                        // loop below relies on.
                        pkvVertrag = partnerDaten.BestehendePrivateKrankenVollVertraege();
                    }

                    //Versorgung, Verträge und Risikoprüfung des Kunden löschen
                    gesuchterKunde.LoescheVorhandeneVersorgung();
                    gesuchterKunde.LoescheVersorgungNachAbschluss();
                    gesuchterKunde.LoescheGewuenschteVertraege();
                    gesuchterKunde.LoescheRisikopruefung();
                    gesuchterKunde.LoescheBestehendeVertraege();

                    //Bestehende Verträge zum gewünschten Kunde übernehmen
                    if (pkvVertrag != null)
                    {
                        foreach (BT_PkvVertrag vertrag in pkvVertrag)
                        {
                            if (!vertrag.MonatsbeitragKV.HasValue)
                            {
                                // A missing monthly KV premium is filled from the first
                                // contribution of type GesamtbeitragGemaessInkl_01 that is paid
                                // monthly and has a non-null amount. If none matches,
                                // MonatsbeitragKV stays empty and the contract is still added.
                                BT_Beitrag beitrag = vertrag.Beitrag.FirstOrDefault(b => b.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && b.Zahlungsweise == BT_ST_Zahlungsweise.Monatlich_8 && b.Betrag != null);
                                if (beitrag != null)
                                {
                                    vertrag.MonatsbeitragKV = beitrag.Betrag;
                                }
                            }

                            partnerDaten.BestehenderVertrag.Add(vertrag);
                        }
                    }


                    //Analysedaten übernehmen
                    BT_AnalyseDaten analysedaten = _geschaeftsvorgang.GetAnalyseDatenDerPerson(gesuchterKunde);
                    // The transaction's analysis data is only replaced when data exists for this
                    // person; otherwise the current analysis data is kept.
                    if (analysedaten != null)
                    {
                        _geschaeftsvorgang.SetAnalyseDaten(analysedaten);
                    }


                    if (Antrag != null)
                    {
                        // ErsetzeVersichertePerson reads the current policyholder from Antrag, so
                        // it has to run before the new customer is added and set as policyholder.
                        ErsetzeVersichertePerson(gesuchterKunde);
                        Antrag.Partner.Add(gesuchterKunde);
                        Antrag.SetVersicherungsNehmer(gesuchterKunde);
                        if (lebenspartner != null)
                        {
                            Antrag.Partner.Add(lebenspartner);
                        }
                    }
                    else if (Analyse != null)
                    {
                        //Bisherigen Eintrag des Kunden entfernen
                        Analyse.Partner.RemoveAll(x => x.PartnerID == gesuchterKunde.PartnerID);

                        // Removing by PartnerID first keeps a single entry per customer in
                        // Analyse.Partner. The analysis customer is then a new BT_Kunde that
                        // carries only the PartnerID.
                        Analyse.Partner.Add(gesuchterKunde);
                        BT_Kunde kunde = new BT_Kunde { PartnerID = gesuchterKunde.PartnerID };
                        AnalyseDaten.Kunde = kunde;
                        if (lebenspartner != null)
                        {
                            Analyse.Partner.Add(lebenspartner);
                        }
                    }

                    // Children are looked up in the TAA by the customer's PartnerID and handed to
                    // Daten only when at least one exists, so an empty result never calls
                    // SetKinder.
                    IEnumerable<BT_Person> kinder = taa.GetKinderZuPerson(gesuchterKunde.PartnerID);
                    if (kinder != null && kinder.Count() > 0)
                    {
                        Daten.SetKinder(gesuchterKunde, kinder);
                    }
                }
            }
        }

        /// <summary>
        /// Die Methode ErzeugeIbanBic erzeugt für die im TAA hinterlegte vorhandene
        /// Bankverbindung des Beitragszahlers eine IBAN und ggf. den BIC.
        /// Die Methode stellt eine vorhandene Bankverbindung ohne IBAN auf IBAN um. Für die
        /// Bankverbindung des Beitragseinzugs wird ggf. der BIC aus der IBAN ermittelt.
        /// </summary>
        public virtual void ErzeugeIbanBic()
        {
            //////Bestimmung des Beitragszahlers aus dem TAA
            BT_Partner beitragszahler = TAA.GetBeitragszahler();
            // Without a payer, or without an account of type vorhanden, the method returns before
            // touching any account, including the premium-collection account.
            BT_Bankverbindung bankverbindung = null;
            if (beitragszahler != null)
            {
                //Bestimmung der Bankverbindung des Beitragszahlers aus dem TAA
                bankverbindung = beitragszahler.GetBankverbindung(BT_ST_TypDerBankverbindung.vorhanden);
            }
            else
            {
                return;
            }
            if (bankverbindung == null)
            {
                return;
            }
            // Bank codes in this comma-joined list get neither a BIC lookup nor a generated IBAN.
            // Membership is tested with string.Contains on the whole list.
            const string BANKLEITZAHLZEROBIC = "39020000,33020000,50012800,66432700,52430000,50030000,62220000,"
                                                    + "50010900,72012300,30530000,55020100,44010200,29020400,50250200,"
                                                    + "73351840,50030600,50691300,62020100,30030400,60130100,70010500,"
                                                    + "73311600,70190200,60035810,70011900,50835800,20190800,57020500,"
                                                    + "76230000,52410300,73361592,73362421,30020300,73362500,77390500,"
                                                    + "55020700,54030011,37020400,70220800,73392400,73391600,51230800";
            if (bankverbindung != null && bankverbindung.Kontonummer != null && bankverbindung.Bankleitzahl != null)
            {
                if (!BANKLEITZAHLZEROBIC.Contains(bankverbindung.Bankleitzahl))
                {
                    // Each line of blz2bic is read as an 8-character bank code followed directly
                    // by the BIC. The first line whose first eight characters equal the bank code
                    // supplies the BIC; if none matches, the existing BIC stays.
                    string[] blzBicList = ResourceBlzBic.blz2bic.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    foreach (string b in blzBicList)
                    {
                        if (!String.IsNullOrEmpty(b) && b.Length >= 8 && b.Substring(0, 8) == bankverbindung.Bankleitzahl)
                        {
                            bankverbindung.BIC = b.Substring(8);
                            break;
                        }
                    }
                }
                //IBAN erzeugen 
                if (bankverbindung.Bankleitzahl.Count() == 8 && bankverbindung.Kontonummer.Count() <= 10 && !BANKLEITZAHLZEROBIC.Contains(bankverbindung.Bankleitzahl))
                {
                    Int32 i;
                    for (i = 0; i < 8; i++)
                    {
                        if (bankverbindung.Bankleitzahl[i] < '0' || bankverbindung.Bankleitzahl[i] > '9')
                        {
                            break;
                        }
                    }
                    // i reaches 8 only if no character broke the loop, so this test means every
                    // bank-code character is a digit.
                    if (i == 8)
                    {
                        for (i = 0; i < bankverbindung.Kontonummer.Count(); i++)
                        {
                            if (bankverbindung.Kontonummer[i] < '0' || bankverbindung.Kontonummer[i] > '9')
                            {
                                break;
                            }
                        }
                        // Same check for the account number. An empty account number passes and is
                        // padded to ten zeros.
                        if (i == bankverbindung.Kontonummer.Count())
                        {

                            string iban = bankverbindung.Bankleitzahl;
                            // The account number is left-padded with zeros to ten digits, e.g.
                            // bank code 12345678 and account 1234 give 123456780000001234.
                            if (bankverbindung.Kontonummer.Count() < 10)
                            {
                                for (i = 0; i < 10 - bankverbindung.Kontonummer.Count(); i++)
                                {
                                    iban += "0";
                                }
                            }
                            iban += bankverbindung.Kontonummer;
                            // The fixed suffix extends the 18-digit string to 24 digits for the
                            // mod-97 check-digit computation, and Substring(0, 18) cuts it off
                            // again afterwards.
                            iban += "131400";
                            Int32 checkStellen;
                            // The check digits are 98 minus the remainder modulo 97, so they lie
                            // between 2 and 98. A single-digit value such as 5 is written as 05,
                            // which would give DE05123456780000001234 in the example above.
                            checkStellen = 98 - Modulo(iban, 97);
                            iban = iban.Substring(0, 18);
                            iban = (checkStellen < 10) ? "0" + checkStellen.ToString() + iban : checkStellen.ToString() + iban;
                            iban = "DE" + iban;
                            bankverbindung.IBAN = iban;
                        }
                    }
                }

                // The flag is set whenever account number and bank code are both present, even if
                // the bank code is excluded or invalid and no IBAN or BIC was produced.
                TechnischeDaten.SetzeWertZuSchluessel("IBANErzeugen", "true");
            }

            //Bestimmung der Bankverbindung des Beitragseinzugs
            BT_Bankverbindung bankverbindungBeitragseinzug = beitragszahler.GetBankverbindung(BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01);
            //BIC aus IBAN ermitteln für ggf. bestehende Beitragsbankverbindung
            if (bankverbindungBeitragseinzug != null && !string.IsNullOrEmpty(bankverbindungBeitragseinzug.IBAN) && string.IsNullOrEmpty(bankverbindungBeitragseinzug.BIC))
            {
                bankverbindungBeitragseinzug.BIC = GetBICvonIBAN(bankverbindungBeitragseinzug.IBAN);
            }
        }

        /// <summary>
        /// Returns true when the bank code (characters 5 to 12) of a 22-character IBAN occurs
        /// anywhere in the blz2bic text; any other length, null or empty gives false. The
        /// excluded-code list is not consulted.
        /// </summary>
        public static bool pruefeBlzvonIBAN(string _iban)
        {
            if (!string.IsNullOrEmpty(_iban) && _iban.Count() == 22 && !string.IsNullOrEmpty(_iban))
            {
                string blz = _iban.Substring(4, 8);
                return ResourceBlzBic.blz2bic.Contains(blz);
            }

            return false;
        }

        /// <summary>
        /// Computes the remainder of a digit string of any length digit by digit, so no
        /// intermediate value exceeds 10 * _m and long IBAN strings need no big-integer type. Each
        /// character is taken as a digit via c - '0', and ErzeugeIbanBic only passes digit strings.
        /// Example: Modulo("1234", 97) runs 1, 12, 26, 70 and returns 70.
        /// </summary>
        private Int32 Modulo(string _z, Int32 _m)
        {
            Int32 result = 0;
            for (int i = 0; i < _z.Count(); i++)
            {
                result = (result * 10 + (_z[i] - '0')) % _m;
            }
            return result;
        }

        /// <summary>
        /// Liefert zur übergebenen IBAN den BIC zurück.
        /// </summary>
        public static string GetBICvonIBAN(string _iban)
        {
            // Only 22-character IBANs, the German length, are looked up. Their bank code sits at
            // index 4, after the country code and the check digits.
            if (!String.IsNullOrEmpty(_iban) && _iban.Count() == 22)
            {
                const string BANKLEITZAHLZEROBIC = "39020000,33020000,50012800,66432700,52430000,50030000,62220000,"
                                                    + "50010900,72012300,30530000,55020100,44010200,29020400,50250200,"
                                                    + "73351840,50030600,50691300,62020100,30030400,60130100,70010500,"
                                                    + "73311600,70190200,60035810,70011900,50835800,20190800,57020500,"
                                                    + "76230000,52410300,73361592,73362421,30020300,73362500,77390500,"
                                                    + "55020700,54030011,37020400,70220800,73392400,73391600,51230800";
                string blz = _iban.Substring(4, 8);
                if (!BANKLEITZAHLZEROBIC.Contains(blz))
                {
                    string[] blzBicList = ResourceBlzBic.blz2bic.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    // Returns null for an excluded bank code, for a bank code with no line in the
                    // table, and for a line with nothing after its eight-digit code.
                    string blzBic = blzBicList.FirstOrDefault(l => !string.IsNullOrEmpty(l) && l.Length >= 8 && l.Substring(0, 8) == blz);
                    if (blzBic != null && blzBic.Count() > 8)
                    {
                        return blzBic.Substring(8);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Zulässig für: Analyse, TAA
        /// Liefert bei einem TAA den Versicherungsnehmer als Person.
        /// Bei einer Analyse wird der Analysekunde zurückgegeben.
        /// </summary>
        public virtual BT_Person LieferePersonFuerDatenuebernahme()
        {
            // TAA takes precedence over Analyse; with neither set the result is null.
            if (TAA != null)
            {
                return TAA.GetVersicherungsnehmerAlsPerson();
            }
            else if (Analyse != null)
            {
                return Analyse.GetKunde();
            }
            return null;
        }

        /// <summary>
        /// Zulässig für: Analyse, TAA
        /// Liefert bei einem TAA die erste juristische Person der ArbeitgeberListe.
        /// Bei einer Analyse wird null zurückgegeben.
        /// </summary>
        public virtual BT_JuristischePerson LiefereArbeitgeberFuerDatenuebernahme()
        {
            if (TAA != null)
            {
                // Only the first entry of the employer list is considered. If it is not a
                // BT_JuristischePerson, the as-cast yields null rather than searching further.
                return TAA.GetArbeitgeberListe().FirstOrDefault() as BT_JuristischePerson;
            }
            return null;
        }

        /// <summary>
        /// Liefert die Analysedaten, wenn deren Kunde der übergebenen Person entspricht.
        /// </summary>
        private BT_AnalyseDaten LiefereAnalyseDatenDesKunden(BT_Person _kunde)
        {
            BT_AnalyseDaten p = AnalyseDaten;
            // Matching is by PartnerID only. A missing analysis, a missing analysis customer or a
            // null argument gives null.
            if (p != null
                && p.Kunde != null
                && _kunde != null
                && p.Kunde.PartnerID == _kunde.PartnerID)
            {
                return p;
            }

            return null;
        }

        /// <summary>
        /// Diese Methode wird für die Datenübernahme gebraucht. Es liefert den Bestehene Kinderbeziehungen des Versicherungsnehmers zurück.
        /// </summary>
        private IEnumerable<BT_Person> LiefereKinderZuPersonFuerDatenuebernahme()
        {
            // Sources are tried in the order TAA, Antrag, Analyse, and only the first non-null one
            // is used: a TAA without policyholder returns null without falling back to Antrag or
            // Analyse. Children are always read from Daten by the policyholder's or customer's
            // PartnerID.
            if (TAA != null)
            {
                BT_Person vn = TAA.GetVersicherungsnehmerAlsPerson();
                if (vn != null)
                {
                    return Daten.GetKinderZuPerson(vn.PartnerID);
                }
            }
            else if (Antrag != null)
            {
                BT_Person vn = Antrag.GetVersicherungsnehmerAlsPerson();
                if (vn != null)
                {
                    return Daten.GetKinderZuPerson(vn.PartnerID);
                }
            }
            else if (Analyse != null)
            {
                BT_Person vn = Analyse.GetKunde();
                if (vn != null)
                {
                    return Daten.GetKinderZuPerson(vn.PartnerID);
                }
            }

            return null;
        }

        public BT_Person GetUebergebenePerson(BT_TAA _antrag)
        {
            // When the transaction has no policyholder person, this falls back to the first
            // partner that is a BT_Person with a non-null PartnerID; if there is none, the result
            // is null.
            BT_Person gesuchterKunde = _antrag.GetVersicherungsnehmerAlsPerson();
            if (gesuchterKunde == null)
            {
                gesuchterKunde = _antrag.Partner.FirstOrDefault(partner => partner != null && partner is BT_Person && partner.PartnerID != null) as BT_Person;
            }
            return gesuchterKunde;
        }

        /// <summary>
        /// Entfernt den bisherigen Versicherungsnehmer aus dem Antrag und setzt die übergebene Person
        /// in den Produkten anstelle des bisherigen Versicherungsnehmers als versicherte Person ein.
        /// </summary>
        /// <param name="neueVp">Die neue versicherte Person.</param>
        private void ErsetzeVersichertePerson(BT_Person neueVp)
        {
            // Without a current policyholder nothing is removed or reassigned. The products are
            // walked on TAA.Verkaufsprodukt, while the partner is removed from Antrag.
            BT_Person alterVn = Antrag.GetVersicherungsnehmerAlsPerson();
            if (alterVn != null)
            {
                Antrag.Partner.Remove(alterVn);
                foreach (BT_Verkaufsprodukt verkaufsprodukt in TAA.Verkaufsprodukt)
                {
                    #region Leben und Unfall

                    foreach (var lebenProdukt in verkaufsprodukt.Produkt.OfType<Leben.BT_Produkt>())
                    {
                        foreach (var elementarProdukt in lebenProdukt.Elementarprodukt)
                        {
                            Leben.BT_Elementarprodukt elementar = elementarProdukt as Leben.BT_Elementarprodukt;
                            //Bei Leben-Elementarprodukten wird die versicherte Person geändert
                            if (elementar != null)
                            {
                                // Only the PartnerID of the existing insured-person entry is
                                // rewritten; the entry object itself stays in the elementary
                                // product.
                                if (elementar.VersichertePerson != null && elementar.VersichertePerson.PartnerID == alterVn.PartnerID)
                                {
                                    elementar.VersichertePerson.PartnerID = neueVp.PartnerID;
                                }
                            }
                        }
                    }

                    #endregion

                    #region Kranken

                    foreach (var krankenProdukt in verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>())
                    {
                        if (krankenProdukt.VersichertePerson != null)
                        {
                            // In each health product only the first insured person with the old
                            // PartnerID is switched to the new one.
                            BT_VersichertePerson krankenVp = krankenProdukt.VersichertePerson.FirstOrDefault(vp => vp.PartnerID == alterVn.PartnerID);
                            if (krankenVp != null)
                            {
                                krankenVp.PartnerID = neueVp.PartnerID;
                            }
                        }
                    }

                    #endregion
                }
            }
        }

        public void SetBeratungsbogenJN(bool? _wertBool)
        {
            // Without Daten the call has no effect, not even on Programmeinstellung.
            if (Daten == null)
            {
                return;
            }
            Daten.BeratungsbogenJN = _wertBool;

            if (Programmeinstellung != null)
            {
                // The program setting stores the value passed in, before any of the overrides
                // below.
                Programmeinstellung.BeratungsbogenJN_TabAllgemein = _wertBool;
            }

            // The overrides run in a fixed order. A mandatory form first forces true, then in an
            // Analyse the Rentador PKV module without a tariff offer forces false, and a form that
            // is not permitted forces false last, so "not permitted" wins over "mandatory".
            if (IstBeratungsbogenVerpflichtend(AktuellerVermittler, AktuellerBenutzer))
            {
                Daten.BeratungsbogenJN = true;
            }

            if (Analyse != null)
            {
                if (Daten.BeratungsbogenJN == true)
                {
                    if (Daten.Modulname == Global.Version.Modul.Analyse_Versorgung_PKV_Rentador.ToString())
                    {
                        if (Daten.IsBerechnungMitTarifangebot() == false)
                        {
                            Daten.BeratungsbogenJN = false;
                        }
                    }
                }
            }

            if (IstBeratungsbogenErlaubt(AktuellerVermittler, AktuellerBenutzer) == false)
            {
                Daten.BeratungsbogenJN = false;
            }
        }

        /// <summary>
        /// Es wird der Zahlungsmoduskennzeichen auf 1 für Unterschriftsverfahren zentator gesetzt.
        /// </summary>
        public void SetUnterschriftsverfahrenZentator()
        {
            if (Antrag == null)
            {
                // Calling this without an Antrag throws instead of doing nothing.
                throw new NullReferenceException("Interner Fehler in der SetUnterschriftsverfahrenZentator: Antrag ist Null");
            }
            Antrag.Unterschriftsverfahren = BT_ST_Unterschriftsverfahren.Elektronica;
        }

        /// <summary>
        /// Es wird der Zahlungsmoduskennzeichen auf 3 für Unterschriftsverfahren zentator ohne Unterschrift gesetzt.
        /// </summary>
        public void SetUnterschriftsverfahrenZentatorOhneUnterschrift()
        {
            if (Antrag == null)
            {
                // Same guard as in SetUnterschriftsverfahrenZentator.
                throw new NullReferenceException("Interner Fehler in der SetUnterschriftsverfahrenZentatorOhneUnterschrift: Antrag ist Null");
            }
            Antrag.Unterschriftsverfahren = BT_ST_Unterschriftsverfahren.ElektronicaOhneUnterschrift;
        }
    }
}
