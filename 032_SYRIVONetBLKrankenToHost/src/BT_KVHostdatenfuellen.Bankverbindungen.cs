/*
 * Turns the partners and health questionnaire answers of the application in Antrag into flat
 * host-interface records: work incapacity entries ("U"), bank connection entries ("B") and
 * medication entries ("M"), each appended to a list the caller passes in. Each fill method first
 * returns without effect when its list or Antrag is null, then walks Antrag.Partnerliste(). The
 * questionnaire methods look only at persons, their BT_Risikopruefung data and the Gesundheit
 * question complexes, while the bank method looks at every partner. Person numbers come from
 * GetPartnerID and fixed field widths from GetLaengeEintrag. Nothing is removed from the lists, so
 * calling a method twice appends the records again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.BL.KrankenToHost
{
    public partial class BT_KVHostdatenfuellen : BT_Basis
    {
        /// <summary>
        /// setzt den Antrag
        /// </summary>
        public override BT_Antrag Antrag { get; set; }

        /// <summary>
        /// Adds one "U" record for each answered question text whose TechnischeID contains
        /// "frage_10" inside a Gliederungspunkt of any Gesundheit question complex, with the
        /// answer's free text as AU_Grund. Contains is a substring test, so an ID such as
        /// "frage_100" also matches.
        /// </summary>
        private void FuelleArbeitsunfaehigkeit(List<BT_Arbeitsunfaehigkeit> _arbeitsunfaehigkeitListe)
        {
            // preconditions
            if (_arbeitsunfaehigkeitListe == null || Antrag == null)
            {
                // Returns silently and leaves the list unchanged.
                return;
            }

            // alle Personen, um zu überprüfen, ob bei 
            // Fragenkomplex Gesundheit - ein Element der Art Gliederungspunkt mit
            // - ID = frage_10 - ein Unterelement Fragetext mit Antwort,
            // liegt
            foreach (var item in Antrag.Partnerliste().OfType<BT_Person>())
            {
                // Computed once per person, so every record from that person carries the same
                // PersonID.
                var personID =
                    GetPartnerID(item);

                var risikopruefungListe =
                    item.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>();

                // Persons without any risk check data produce no records.
                if (risikopruefungListe.Count() == 0)
                {
                    continue;
                }

                foreach (var risikopruefung in risikopruefungListe)
                {
                    if (risikopruefung.Fragenkomplex == null)
                    {
                        continue;
                    }

                    // Only complexes whose ArtID is Gesundheit are searched; other complexes are
                    // ignored.
                    foreach (var fragenkomplexgesundheit in
                        risikopruefung.Fragenkomplex.Where
                        (_fragenKomplex => _fragenKomplex.ArtID ==
                            BT_EnumFragenkomplexArtBasis.Gesundheit))
                    {
                        // ID == frage_10
                        foreach (var fragen in
                            fragenkomplexgesundheit.Element.OfType<BT_Gliederungspunkt>())
                            foreach (var f in fragen.Element.OfType<BT_FrageText>().Where
                                (_element => _element.TechnischeID.Contains("frage_10")))
                            {
                                // Unanswered or blank answers are skipped, so a person with an
                                // empty frage_10 contributes nothing.
                                if (f.AntwortText == null ||
                                    string.IsNullOrEmpty(f.AntwortText.Freitext) == true)
                                {
                                    continue;
                                }

                                var au =
                                    new BT_Arbeitsunfaehigkeit("U")
                                    {
                                        PersonID = personID,
                                        AU_Grund = f.AntwortText.Freitext
                                    };

                                // A person with several matching questions or several risk checks
                                // gets one record per non-empty answer; equal answers are not
                                // merged.
                                _arbeitsunfaehigkeitListe.Add(au);
                            }
                    }
                }
            }
        }

        /// <summary>
        /// prüft, ob die Person der Versicherungsnehmer ist
        /// </summary>
        /// <param name="_person">Person</param>
        /// <param name="_taa">TAA</param>
        /// <returns>Wahrheitswert</returns>
        private static Boolean PersonIstVN(BT_Person _person, BT_TAA _taa)
        {
            // Returns true only when both arguments and the policyholder are present and the
            // partner IDs match; any null gives false instead of an exception.
            if (_person == null || _taa == null)
            {
                return false;
            }

            var vn =
                _taa.Versicherungsnehmer;

            if (vn == null)
            {
                return false;
            }

            return _person.PartnerID == vn.PartnerID;
        }

        /// <summary>
        /// Writes at most three "B" records, taking accounts partner by partner in Partnerliste
        /// order and, within a partner, in the order of its Bankverbindung list. Example: if the
        /// first partner holds two accounts and the second holds two, the records are both accounts
        /// of the first partner and the first account of the second.
        /// </summary>
        private void FuelleBankverbindungen(List<BT_Bankverbindung> _bankverbindungListe)
        {
            // preconditions
            if (_bankverbindungListe == null || Antrag == null)
            {
                return;
            }

            var partnerListe =
                Antrag.Partnerliste();

            // Counts the records written by this call across all partners; it is what limits the
            // output to three.
            var anzahlBankverbindung =
                0;

            // Eine Bankverbindung befindet sich bei einem Partner
            foreach (var item in
                partnerListe.Where(_person => _person.Bankverbindung != null &&
                    _person.Bankverbindung.Count > 0))
            {
                foreach (var itembankverbindung in item.Bankverbindung)
                {
                    // Stops taking this partner's accounts once three records exist.
                    if (anzahlBankverbindung >= 3)
                    {
                        break;
                    }

                    var bankverbindung =
                        new BT_Bankverbindung("B");

                    // Finds the partner whose PartnerID equals the policyholder's, to decide who
                    // counts as account holder.
                    var itemPartner =
                        partnerListe.FirstOrDefault(_person => _person.PartnerID ==
                            Antrag.Versicherungsnehmer.PartnerID);

                    // Reference comparison: the policyholder's own accounts get account holder
                    // "0", and every other partner gets its number from GetPartnerID.
                    if (itemPartner != null && itemPartner == item)
                    {
                        bankverbindung.KontoinhaberID =
                            "0";
                    }
                    else
                    {
                        bankverbindung.KontoinhaberID =
                            GetPartnerID(item);
                    }

                    bankverbindung.Verwendung =
                        "0";

                    bankverbindung.Kontonummer =
                        itembankverbindung.Kontonummer;

                    // Left-pads the account number with zeros to at least ten characters, e.g.
                    // "12345" becomes "0000012345"; longer numbers are kept as they are and a null
                    // number stays null.
                    if (itembankverbindung.Kontonummer != null)
                    {
                        while (bankverbindung.Kontonummer.Length < 10)
                        {
                            bankverbindung.Kontonummer =
                                bankverbindung.Kontonummer.Insert(0, "0");
                        }
                    }

                    bankverbindung.Bankleitzahl =
                        itembankverbindung.Bankleitzahl;

                    bankverbindung.Institut_Ort =
                        itembankverbindung.Institut;

                    // BIC and IBAN are copied only when the extension is a
                    // BT_BankverbindungErweiterung with SEPAMandat true; the account's own IBAN
                    // wins, otherwise the extension's InternationaleIBAN is used.
                    if (itembankverbindung.Erweiterung != null && itembankverbindung.Erweiterung is
                        BT_BankverbindungErweiterung &&
                            (itembankverbindung.Erweiterung as BT_BankverbindungErweiterung).SEPAMandat == true)
                    {
                        bankverbindung.BIC =
                            itembankverbindung.BIC;

                        if (itembankverbindung.IBAN != null)
                        {
                            bankverbindung.IBAN =
                                itembankverbindung.IBAN;
                        }
                        else
                        {
                            bankverbindung.IBAN =
                                (itembankverbindung.Erweiterung as BT_BankverbindungErweiterung).InternationaleIBAN;
                        }
                    }

                    // Separate from the block above: the mandate flag is set whenever the
                    // extension has the right type, even without a SEPA mandate, in which case
                    // MandatVorhanden is "N". Without such an extension MandatVorhanden is not
                    // assigned here.
                    if (itembankverbindung.Erweiterung != null) 
                    {
                        var itemBankverbindungErweiterung =
                            itembankverbindung.Erweiterung as BT_BankverbindungErweiterung;
                        
                        if (itemBankverbindungErweiterung != null)
                        {
                            bankverbindung.MandatVorhanden =
                                itemBankverbindungErweiterung.SEPAMandat == true
                                    ? "J"
                                    : "N";

                            // The mandate start date is written as two-digit day, two-digit month
                            // and four-digit year with no separators.
                            if (itemBankverbindungErweiterung.SEPAMandatGueltigAb_DateTime.HasValue == true)
                            {
                                bankverbindung.MandatGueltigAb =
                                    itemBankverbindungErweiterung.SEPAMandatGueltigAb_DateTime.Value.ToString
                                    ("ddMMyyyy");
                            }
                        }
                    }

                    //
                    // Nach Prüfung, ob Feld, wenn leer mit Nullen füllen
                    //
                    if (string.IsNullOrEmpty(bankverbindung.MandatGueltigAb) == true)
                    {
                        // The width comes from GetLaengeEintrag for the Bank record's
                        // MandatGueltigAb field, so a width of 8 gives "00000000".
                        bankverbindung.MandatGueltigAb =
                            string.Empty.PadLeft
                            (GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Bank, "MandatGueltigAb"), '0');
                    }

                    //
                    // Spezielle Vorgabe zu Kombimandat, ist immer auf N zu setzen
                    //
                    bankverbindung.KombiMandatJN =
                        "N";

                    // Fixed value for every record, as are the creditor ID and the empty
                    // Mandatsreferenz that follow.
                    bankverbindung.MandatsArt =
                        "1";

                    // Spezielle Vorgabe, ist mit 0 (Null) Zeichen zu setzen/füllen
                    bankverbindung.MandatGueltigBis =
                        "00000000";

                    // Vorbesetzung
                    bankverbindung.GlaeubigerID =
                        "DE96ZZZ00000022103";

                    bankverbindung.Mandatsreferenz =
                        "";

                    //
                    // wenn der Antrag kein Antrag, sondern ein LeistungsfallAntrag ist, dann
                    // kann an dieser Stelle von der Struktur abgebogen werden
                    //
                    var antrag =
                        TAA as BT_Antrag;

                    // The signature date comes from the application date of TAA; when TAA is not a
                    // BT_Antrag or has no date, MandatUnterschriftsdatum is not assigned.
                    if (antrag != null)
                    {
                        // muss gesetzt werden
                        if (antrag.Antragsdatum_DateTime.HasValue == true)
                        {
                            bankverbindung.MandatUnterschriftsdatum =
                                antrag.Antragsdatum_DateTime.Value.ToString
                                ("ddMMyyyy");
                        }
                    }

                    _bankverbindungListe.Add(bankverbindung);
                    // Incremented only after a record is added, so the limit counts the records of
                    // this call, not the list's total length.
                    anzahlBankverbindung++;
                }

                // The limit of three is checked before each account is added and again after each
                // partner, so no more than three records are written in total.
                if (anzahlBankverbindung >= 3)
                {
                    break;
                }
            }
            
        }

        private void FuelleDiagnosedaten(List<BT_Diagnosedaten> _diagnosedatenListe)
        {
            // preconditions
            if (_diagnosedatenListe == null || Antrag == null)
            {
                return;
            }
        }

        /// <summary>
        /// Works like FuelleArbeitsunfaehigkeit but selects question texts by technical info
        /// instead of ID: a question matches when any of its TechnischeInfo entries has ID
        /// "SucheIn" and Wert "Medikament", and each non-empty answer becomes one "M" record.
        /// </summary>
        private void FuelleMedikamente(List<BT_Medikamente> _medikamenteListe)
        {
            // preconditions
            if (_medikamenteListe == null || Antrag == null)
            {
                return;
            }

            // alle Personen, um zu überprüfen, ob bei 
            // Fragenkomplex Gesundheit - ein Element der Art Gliederungspunkt mit
            // - TechnischeInfo
            //      ID == SucheIn, Wert == Medikament
            // - ein Unterelement Fragetext mit Antwort,
            // liegt
            foreach (var item in Antrag.Partnerliste().OfType<BT_Person>())
            {
                var personID =
                    GetPartnerID(item);

                var risikopruefungListe =
                    item.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>();

                // Persons without risk check data contribute no medication records.
                if (risikopruefungListe.Count() == 0)
                {
                    continue;
                }

                foreach (var risikopruefung in risikopruefungListe)
                {
                    // A risk check without question complexes is skipped before its complexes are
                    // filtered.
                    if (risikopruefung.Fragenkomplex == null)
                    {
                        continue;
                    }

                    foreach (var fragenkomplexgesundheit in
                        risikopruefung.Fragenkomplex.Where
                        (_fragenKomplex => _fragenKomplex.ArtID ==
                            BT_EnumFragenkomplexArtBasis.Gesundheit))
                    {
                        foreach (var fragen in fragenkomplexgesundheit.Element.OfType<BT_Gliederungspunkt>())
                        {
                            foreach (var f in fragen.Element.OfType<BT_FrageText>().Where
                                (_element => _element.TechnischeInfo.Any
                                (_technischeInfo => _technischeInfo.ID == "SucheIn" &&
                                _technischeInfo.Wert == "Medikament")))
                            {
                                // Blank answers are skipped; the free text is copied unchanged
                                // into Medikament.
                                if (f.AntwortText == null ||
                                    string.IsNullOrEmpty(f.AntwortText.Freitext) == true)
                                {
                                    continue;
                                }

                                var medikamente =
                                    new BT_Medikamente("M")
                                    {
                                        PersonID = personID,
                                        Medikament = f.AntwortText.Freitext
                                    };

                                // Several matching questions give several records for the same
                                // PersonID, in question order.
                                _medikamenteListe.Add(medikamente);
                            }
                        }
                    }
                }
            }
        }
    }
}
