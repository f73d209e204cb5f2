/*
 * Applies one entered form value, picked by its key, to an offer or application object, and
 * changes partner roles, bank details and related contract data to match. The value passes through
 * two switch statements on the same key. The first handles the payer and account-holder choice,
 * the salutation and the provider change. The second handles payment frequency and method, prior
 * contract number, payout account holder, beneficiary, the insured-customer choice, PEP and asset
 * origin, and employer data. Many branches move the payer's bank details in the same order: detach
 * them from the current payer, repoint the payer reference, then attach them to the new payer.
 * Besides the argument, some branches use class members such as Antrag, TAA, Kunde,
 * VersicherungsNehmer and TechnischeDaten.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

using BT_MeldungException = SYRIVO.Net.Global.Meldung.BT_Exception;

namespace SYRIVO.Net.BL.BasisOF
{
    public partial class BT_BasisOF : BT_Basis, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Returns without any change when either argument is null or the field says its setter
        /// must not run. A key that matches no case in either switch also leaves the object
        /// untouched. No key appears in both switches, so at most one case acts per call.
        /// </summary>
        public void SetWertTAA(BT_ErfassungsfeldInfo _erfassungsfeldInfo, SYRIVO.Net.DM.Bipro.Tarifierung.BT_TAA _taa)
        {
            if (_erfassungsfeldInfo == null)
                return;

            if (_taa == null)
                return;

            if (_erfassungsfeldInfo.IstSetterNichtAufrufen())
                return;

            // A null text value leaves the payer as it is. Besides the three fixed choices
            // "Firma", "Versicherungsnehmer" and "anderePerson", any other text is taken as the
            // PartnerID of an existing partner.
            switch (_erfassungsfeldInfo.Schluessel)
            {
                case "VnIstKontoinhaber":
                    if (_erfassungsfeldInfo.WertText() == null)
                        break;

                            // Both bank details are read once, before any branch changes a list,
                            // so each branch moves these same objects from the old payer to the
                            // new one. Either of them may be null.
                            var qbTaa_Beitragszahler = _taa.GetBeitragszahler();
                            
                            var qbBankverbindung_Bankverbindung = qbTaa_Beitragszahler.GetBankverbindung(BT_ST_TypDerBankverbindung.Zahlung);
                            var qbBankverbindung_Kontoinhaber = qbTaa_Beitragszahler.GetBankverbindung(BT_ST_TypDerBankverbindung.Kontoverbindung);

                            // In this mode only the payment detail moves. The account-connection
                            // detail stays where it is. The new payer is the first employer
                            // partner for "Firma" and the first insured person for any other
                            // value, so that partner must exist.
                            if (_taa.IstKvAktion())
                            {
                                // (a) Wenn die Entscheidung Firma ist:
                                //  Der Beitragszahler und der Kontoinhaber ist der ArbeitgeberVN
                                //  Die Bankverbindung der Zahlung muss gelöscht werden
                                if (qbBankverbindung_Bankverbindung != null)
                                    _taa.GetBeitragszahler().Bankverbindung.Remove(qbBankverbindung_Bankverbindung);

                                var partner = _erfassungsfeldInfo.WertText() == "Firma"
                                    ? _taa.Partner.FirstOrDefault(p => p.IstArbeitgeber()).PartnerID
                                    : GetVersichertePersonen().FirstOrDefault().PartnerID;

                                // The payer reference is reassigned on whichever of the two
                                // concrete types _taa is. For any other subtype the payer stays
                                // unchanged, yet the payment detail was already removed above.
                                if (_taa is SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag)
                                    (_taa as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag).Beitragszahler.PartnerID = partner;
                                else if (_taa is SYRIVO.Net.DM.Bipro.Tarifierung.BT_Angebot)
                                    (_taa as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Angebot).Beitragszahler.PartnerID = partner;

                                // Kontoverbindung IBAN und BIC zum Arbeitgeber kopieren
                                if (qbBankverbindung_Bankverbindung != null)
                                    _taa.GetPartner(partner).Bankverbindung.Add(qbBankverbindung_Bankverbindung);
                            }
                            else if (_erfassungsfeldInfo.WertText() == "Versicherungsnehmer")
                            {
                                // (a) Wenn die Entscheidung VN ist:
                                //  Wenn der Beitragszahler bisher "anderePerson" war... die Personalie des Beitragszahlers aus dem GB entfernen
                                //  Bankverbindungen aus aktuellem Beitragszahler entfernen
                                //  Der Beitragszahler und der Kontoinhaber ist der VN
                                
                                // The bank details are always detached here and re-added below.
                                if (qbBankverbindung_Bankverbindung != null) 
                                    _taa.GetBeitragszahler().Bankverbindung.Remove(qbBankverbindung_Bankverbindung);
                                // The account-holder detail is detached as well, because both
                                // details follow the payer in this branch.
                                if (qbBankverbindung_Kontoinhaber != null) 
                                    _taa.GetBeitragszahler().Bankverbindung.Remove(qbBankverbindung_Kontoinhaber);

                                // This check must run before the payer reference is repointed
                                // below, because afterwards the policyholder would always appear
                                // to be the payer. The old payer's record is dropped only when it
                                // is not also an insured person.
                                if (_taa.IstVersicherungsnehmerBeitragszahler() == false)
                                {
                                    // Clean-up of the old payer's record happens only when the
                                    // policyholder was not already the payer.

                                    if (GetVersichertePersonen().All(p => p.PartnerID != _taa.GetBeitragszahler().PartnerID))
                                        _taa.Partnerliste().Remove(_taa.GetBeitragszahler());
                                }

                                // After this assignment GetBeitragszahler resolves to the
                                // policyholder, which is why the Add calls below put the details
                                // on the policyholder.
                                if (_taa is SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag) 
                                    (_taa as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag).Beitragszahler.PartnerID = 
                                        _taa.Versicherungsnehmer.PartnerID;
                                else if (_taa is SYRIVO.Net.DM.Bipro.Tarifierung.BT_Angebot)
                                    (_taa as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Angebot).Beitragszahler.PartnerID =
                                        _taa.Versicherungsnehmer.PartnerID;

                                if (qbBankverbindung_Bankverbindung != null)
                                    _taa.GetBeitragszahler().Bankverbindung.Add(qbBankverbindung_Bankverbindung);
                                if (qbBankverbindung_Kontoinhaber != null)
                                    _taa.GetBeitragszahler().Bankverbindung.Add(qbBankverbindung_Kontoinhaber);

                                // Called only after the payer has become the policyholder.
                                removeWirtschaftlichBerechtigter(_taa);

                                // Solange nur VN in Partnerliste sein KANN
                                if (_taa.HatLeben())
                                    _taa.Partner.FirstOrDefault(_p => _p.PartnerID == _taa.Versicherungsnehmer.PartnerID)
                                        .HandeltAufRechnungVon = null;
                            }
                            else if (_erfassungsfeldInfo.WertText() == "anderePerson")
                            {
                                // (a) Wenn die Entscheidung "anderePerson" ist:
                                //  Bankverbindungen aus aktuellem Beitragszahler entfernen

                                if (qbBankverbindung_Bankverbindung != null)
                                    _taa.GetBeitragszahler().Bankverbindung.Remove(qbBankverbindung_Bankverbindung);
                                // Both details are taken off the old payer here. The old payer's
                                // partner record itself is kept.
                                if (qbBankverbindung_Kontoinhaber != null)
                                    _taa.GetBeitragszahler().Bankverbindung.Remove(qbBankverbindung_Kontoinhaber);

                                // The new payer gets a fresh GUID string as its PartnerID and has
                                // no other data yet. It is added to the partner list before the
                                // payer reference points at it.
                                var beitragszahler = new BT_Person
                                    { PartnerID = Guid.NewGuid().ToString() };

                                _taa.Partner.Add(beitragszahler);

                                if (_taa is SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag)
                                    (_taa as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag).Beitragszahler.PartnerID =
                                        beitragszahler.PartnerID;
                                else if (_taa is SYRIVO.Net.DM.Bipro.Tarifierung.BT_Angebot)
                                    (_taa as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Angebot).Beitragszahler.PartnerID =
                                        beitragszahler.PartnerID;

                                // The details are added straight to the new object and not through
                                // GetBeitragszahler, which would look the payer up again by ID.
                                if (qbBankverbindung_Bankverbindung != null)
                                    beitragszahler.Bankverbindung.Add(qbBankverbindung_Bankverbindung);
                                if (qbBankverbindung_Kontoinhaber != null)
                                    beitragszahler.Bankverbindung.Add(qbBankverbindung_Kontoinhaber);

                                // Solange nur VN in Partnerliste sein KANN
                                if (_taa.HatLeben())
                                {
                                    // The policyholder must be in the partner list, because the
                                    // result is dereferenced without a null check.
                                    var _vn = _taa.Partner.FirstOrDefault(_p =>
                                        _p.PartnerID == _taa.Versicherungsnehmer.PartnerID);
                                    // This links the policyholder to the new payer by PartnerID,
                                    // the opposite of the policyholder branch, which clears the
                                    // link.
                                    _vn.HandeltAufRechnungVon = new BT_HandeltAufRechnungVon
                                        { PartnerID = beitragszahler.PartnerID };
                                }
                            }
                            else
                            {
                                // (a) Ansonsten (sofern der Beitragszahler gewählt wird):
                                //  Bankverbindungen aus aktuellem Beitragszahler entfernen
                                //  Wenn Beitragszahler nicht VN und nicht anderePerson... die Personalie des Beitragszahlers aus dem GB entfernen
                                if (qbBankverbindung_Bankverbindung != null)
                                    _taa.GetBeitragszahler().Bankverbindung.Remove(qbBankverbindung_Bankverbindung);
                                if (qbBankverbindung_Kontoinhaber != null)
                                    _taa.GetBeitragszahler().Bankverbindung.Remove(qbBankverbindung_Kontoinhaber);

                                // The old payer's record is removed only when all three checks
                                // pass. Example: the payer is a separate person who is neither the
                                // policyholder, nor insured, nor an employer, so it is removed. A
                                // payer who is also insured stays.
                                if (_taa.GetBeitragszahler().PartnerID != _taa.Versicherungsnehmer.PartnerID
                                    && GetVersichertePersonen().All(p => p.PartnerID != _taa.GetBeitragszahler().PartnerID)
                                    && !_taa.GetBeitragszahler().IstArbeitgeber())
                                    _taa.Partnerliste().Remove(_taa.GetBeitragszahler());

                                // The text value is stored as the payer's PartnerID, so it must be
                                // the ID of a partner that GetPartner can find below.
                                if (_taa is SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag)
                                    (_taa as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag).Beitragszahler.PartnerID =
                                        _erfassungsfeldInfo.WertText();
                                else if (_taa is SYRIVO.Net.DM.Bipro.Tarifierung.BT_Angebot)
                                    (_taa as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Angebot).Beitragszahler.PartnerID =
                                        _erfassungsfeldInfo.WertText();

                                // The ID lookup runs again for each detail. Both land on the
                                // chosen partner.
                                if (qbBankverbindung_Bankverbindung != null)
                                    _taa.GetPartner(_erfassungsfeldInfo.WertText()).Bankverbindung.Add(
                                        qbBankverbindung_Bankverbindung);
                                if (qbBankverbindung_Kontoinhaber != null)
                                    _taa.GetPartner(_erfassungsfeldInfo.WertText()).Bankverbindung.Add(
                                        qbBankverbindung_Kontoinhaber);
                            }

                    break;

                // The salutation applies to the payer when the field sits in the group
                // "GruppeBankdaten" as a child or grandchild. Otherwise it applies to the
                // policyholder.
                case "Anrede":
                    string auswahlTaa = _erfassungsfeldInfo.WertText();
                    if (_erfassungsfeldInfo.ElternInfo?.Schluessel == "GruppeBankdaten" || _erfassungsfeldInfo.ElternInfo?.ElternInfo?.Schluessel == "GruppeBankdaten")
                    {
                        BT_Partner beitragszahler = _taa.GetBeitragszahler();
                        // Choosing "Firma" replaces the payer with a new legal entity and carries
                        // the payment detail over to it.
                        if (auswahlTaa == BT_ST_Anredeschluessel.Firma_3.ToString())
                        {
                            // The detail is read before the old payer is removed, so it can be
                            // moved to the new partner.
                            BT_Bankverbindung qbUnterschriftsberrLoeschung = beitragszahler.GetBankverbindung(BT_ST_TypDerBankverbindung.Zahlung);
                            if (beitragszahler is BT_Person) _taa.Partner.Remove(beitragszahler);
                            BT_JuristischePerson newUnterschriftsBer = new BT_JuristischePerson()
                            { PartnerID = Guid.NewGuid().ToString() };
                            newUnterschriftsBer.SetAnrede(auswahlTaa);
                            _taa.Partner.Add(newUnterschriftsBer);
                            if (_taa is SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag) (_taa as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag).Beitragszahler.PartnerID = newUnterschriftsBer.PartnerID;
                            else if (_taa is SYRIVO.Net.DM.Bipro.Tarifierung.BT_Angebot) (_taa as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Angebot).Beitragszahler.PartnerID = newUnterschriftsBer.PartnerID;
                            // The carried-over payment detail may be null when the payer had none,
                            // and nothing is then added to the list.
                            if (qbUnterschriftsberrLoeschung != null)
                                newUnterschriftsBer.Bankverbindung.Add(qbUnterschriftsberrLoeschung);
                        }
                        else if (!(beitragszahler is BT_Person))
                        {
                            // A non-person payer given a personal salutation is swapped for a new
                            // person. Its contact persons are looked up by the old payer's ID and
                            // deleted first, while that ID is still known.
                            BT_Bankverbindung qbUnterschriftsberrLoeschung = _taa.GetBeitragszahler().GetBankverbindung(BT_ST_TypDerBankverbindung.Zahlung);

                            // neu in JP - LÖSCHE = rollen + alles was ans Angebot parktnerID hängt (AP)
                            var ListeMitAPs = _taa.GetAnsprechpartner(beitragszahler.PartnerID);
                            if (ListeMitAPs != null)
                            {
                                foreach (BT_Person person in ListeMitAPs)
                                    _taa.LoeschePartner(person.PartnerID);
                            }

                            // Removed only after its contact persons, so the lookup above still
                            // sees it.
                            _taa.Partner.Remove(beitragszahler);

                            BT_Person newUnterschriftsBer = new BT_Person()
                            { PartnerID = Guid.NewGuid().ToString() };
                            newUnterschriftsBer.SetAnrede(auswahlTaa);
                            _taa.Partner.Add(newUnterschriftsBer);
                            // The new person takes over as payer before the carried-over payment
                            // detail is attached.
                            if (_taa is SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag) (_taa as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag).Beitragszahler.PartnerID = newUnterschriftsBer.PartnerID;
                            else if (_taa is SYRIVO.Net.DM.Bipro.Tarifierung.BT_Angebot) (_taa as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Angebot).Beitragszahler.PartnerID = newUnterschriftsBer.PartnerID;
                            if (qbUnterschriftsberrLoeschung != null)
                                newUnterschriftsBer.Bankverbindung.Add(qbUnterschriftsberrLoeschung);
                            // Only Herr_1 maps to male. Any other salutation maps to Weiblich_2.
                            // Example: Frau_2 gives Weiblich_2, and so would any other value that
                            // reaches this line.
                            newUnterschriftsBer.Geschlecht = auswahlTaa == BT_ST_Anredeschluessel.Herr_1.ToString() ? BT_ST_Geschlecht.Maennlich_1 : BT_ST_Geschlecht.Weiblich_2;
                        }
                        else
                        {
                            (beitragszahler as BT_Person).SetAnrede(auswahlTaa);
                            (beitragszahler as BT_Person).Geschlecht = auswahlTaa == BT_ST_Anredeschluessel.Herr_1.ToString() ? BT_ST_Geschlecht.Maennlich_1 : BT_ST_Geschlecht.Weiblich_2;
                        }
                    }
                    else
                    {
                        // For a person policyholder with Herr or Frau, the salutation and gender
                        // are updated in place and no partner is replaced.
                        BT_Partner versicherungsnehmer = _taa.GetVersicherungsnehmer();
                        if ((auswahlTaa == BT_ST_Anredeschluessel.Herr_1.ToString() || auswahlTaa == BT_ST_Anredeschluessel.Frau_2.ToString())
                            && versicherungsnehmer is BT_Person)
                        {
                                (versicherungsnehmer).SetAnrede(auswahlTaa);
                                (versicherungsnehmer as BT_Person).Geschlecht = auswahlTaa == BT_ST_Anredeschluessel.Herr_1.ToString() ? BT_ST_Geschlecht.Maennlich_1 : BT_ST_Geschlecht.Weiblich_2;
                        }
                        else if ((auswahlTaa == BT_ST_Anredeschluessel.Herr_1.ToString() || auswahlTaa == BT_ST_Anredeschluessel.Frau_2.ToString())
                            && versicherungsnehmer is BT_JuristischePerson)
                        {
                                // A legal-entity policyholder given Herr or Frau is replaced by a
                                // new person with that salutation and the matching gender.
                                BT_Person newAnsprech = new BT_Person() { PartnerID = Guid.NewGuid().ToString() };
                                _taa.Partner.Add(newAnsprech);

                                newAnsprech.SetAnrede(auswahlTaa);
                                newAnsprech.Geschlecht = auswahlTaa == BT_ST_Anredeschluessel.Herr_1.ToString() ? BT_ST_Geschlecht.Maennlich_1 : BT_ST_Geschlecht.Weiblich_2;
                                // Only for an application, and only if the policyholder is the
                                // payer. The check runs before the policyholder reference changes
                                // on the next line, so it compares against the old policyholder.
                                if (_taa is SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag) { if (_taa.IstVersicherungsnehmerBeitragszahler()) (_taa as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag).Beitragszahler.PartnerID = newAnsprech.PartnerID; }
                                _taa.Versicherungsnehmer.PartnerID = newAnsprech.PartnerID;
                                _taa.Partner.Remove(versicherungsnehmer);
                                // Contact persons are looked up by the replaced policyholder's ID
                                // after it has left the partner list, and each is deleted through
                                // LoeschePartner.
                                var ListeMitAPs = _taa.GetAnsprechpartner(versicherungsnehmer.PartnerID);
                                if (ListeMitAPs != null)
                                {
                                    foreach (BT_Person person in ListeMitAPs)
                                        _taa.LoeschePartner(person.PartnerID);
                                }
                        }
                        else if (auswahlTaa == BT_ST_Anredeschluessel.Firma_3.ToString())
                        {
                            // "Firma" replaces only a person policyholder. A policyholder that is
                            // already a legal entity stays as it is.
                            if (versicherungsnehmer is BT_Person)
                            {
                                BT_JuristischePerson newUnterschriftsBer = new BT_JuristischePerson()
                                { PartnerID = Guid.NewGuid().ToString() };
                                _taa.Partner.Add(newUnterschriftsBer);
                                newUnterschriftsBer.SetAnrede(auswahlTaa);
                                // As above, the payer follows the policyholder only on an
                                // application where the two were the same partner.
                                if (_taa is SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag && _taa.IstVersicherungsnehmerBeitragszahler()) (_taa as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag).Beitragszahler.PartnerID = newUnterschriftsBer.PartnerID;
                                _taa.Versicherungsnehmer.PartnerID = newUnterschriftsBer.PartnerID;
                                _taa.Partner.Remove(versicherungsnehmer);
                            }
                        }
                    }

                    break;

                case "Anbieterwechsel":
                {
                    // The value is a nullable bool. True adds a provider-change entry with an
                    // empty prior-insurance object. False removes every such entry. Null matches
                    // no case and changes nothing. This case works on the class's Antrag member,
                    // not on _taa.
                    var anbieterWechsel = _erfassungsfeldInfo.WertBool();
                    switch (anbieterWechsel)
                    {
                        case true:
                            Antrag.ZusaetzlicheAntragsdaten.Add(new BT_AnbieterWechsel {VorNebenVersicherung = new BT_VorNebenVersicherung()});
                            break;

                        case false when anbieterWechsel != null:
                            Antrag.ZusaetzlicheAntragsdaten.RemoveAll(za => za is BT_AnbieterWechsel);
                            break;
                    }
                }
                    break;
            }

            // Runs after the first switch for every call that got past the null and setter checks.
            switch (_erfassungsfeldInfo.Schluessel)
            {
                case "Zahlweise":
                    // Only for health products and a non-blank value. The frequency is written to
                    // the first health product of the first sales product that contains one.
                    // Without such a product nothing changes.
                    if (_taa.HatKranken() && !string.IsNullOrWhiteSpace(_erfassungsfeldInfo.WertText()))
                    {
                        var zahlweise = BT_DatenAllgemein.GetEnumAusText<BT_ST_Zahlungsweise>(_erfassungsfeldInfo.WertText());
                        var produktKranken = _taa.Verkaufsprodukt.FirstOrDefault(_vp => _vp.Produkt.OfType<BT_KrankenProdukt>().Any())?.Produkt?.OfType<BT_KrankenProdukt>()?.FirstOrDefault();
                        if (produktKranken != null)
                            produktKranken.GewuenschteZahlungsweise = zahlweise;
                    }
                    break;

                // A null value, or a text that GetEnumAusText turns into null, leaves the payment
                // method unchanged. Otherwise the method is stored and the branch is chosen by the
                // enum member's name.
                case "Zahlweg":
                {
                    var zahlweg = _erfassungsfeldInfo.WertText();

                    if (zahlweg == null) break;

                    var zahlungsart = BT_DatenAllgemein.GetEnumAusText<BT_ST_Zahlungsart>(zahlweg);
                    if (zahlungsart == null) break;

                    _taa.Zahlungsart = zahlungsart;
                    switch (zahlungsart.ToString())
                    {
                        case nameof(BT_ST_Zahlungsart.einmalPNA):
                        {
                            // With an immediately starting annuity only account-connection entries
                            // survive, which keeps the payout account. Otherwise every bank detail
                            // of the payer is cleared.
                            if (_taa.HatSofortbeginnendeRente())
                                _taa.GetBeitragszahler().Bankverbindung
                                    .RemoveAll(b => b.Bankverbindung != BT_ST_TypDerBankverbindung.Kontoverbindung);
                            else
                                _taa.GetBeitragszahler().Bankverbindung.Clear();

                            // For this method the policyholder becomes the payer on Antrag, and
                            // the payout account is marked as not identical.
                            if (!_taa.IstVersicherungsnehmerBeitragszahler())
                                Antrag.Beitragszahler.PartnerID = VersicherungsNehmer.PartnerID;
                            SetWertAuszahlungskontoIdentisch(false, _taa);

                            // The EEV flag is removed only for a life product without riders whose
                            // allowance data has AVWL set to true.
                            var produktLeben = _taa.GetErstesLebenProdultVonTAA();
                            // EEV kann nur gewünscht werden, wenn der VN auch der Beitragszahler ist. Bei PNA wird EEV nicht angezeigt!
                            if (produktLeben != null
                                && !produktLeben.GetZusatzVersicherungen().Any()
                                && produktLeben.GetZulagenRenteHV()?.ZulagenDaten != null
                                && produktLeben.GetZulagenRenteHV().ZulagenDaten.AVWL == true)
                                TechnischeDaten.LoescheEintrag("EEVGewuescht");
                            break;
                        }


                        case nameof(BT_ST_Zahlungsart.durch_Versicherungsnehmer):
                        {

                            // Paying by the policyholder marks the payout account as identical and
                            // sets the EEV flag to "true" under the same product condition as
                            // above.
                            SetWertAuszahlungskontoIdentisch(true, _taa);

                            var produktLeben = _taa.GetErstesLebenProdultVonTAA();
                            if (produktLeben != null
                                && !produktLeben.GetZusatzVersicherungen().Any()
                                && produktLeben.GetZulagenRenteHV()?.ZulagenDaten != null
                                && produktLeben.GetZulagenRenteHV().ZulagenDaten.AVWL == true)
                                TechnischeDaten.SetzeWertZuSchluessel("EEVGewuescht", "true");

                            // Makes sure the payer has exactly one way to pay. An empty
                            // payment-type detail is added only when none exists, so repeated
                            // calls add no second one.
                            if (!_taa.GetBeitragszahler().Bankverbindung.Any(b =>
                                b.Bankverbindung == BT_ST_TypDerBankverbindung.Zahlung))
                                _taa.GetBeitragszahler().Bankverbindung.Add(new BT_Bankverbindung() { Bankverbindung = BT_ST_TypDerBankverbindung.Zahlung });

                            break;
                        }

                        // Every other payment method cleans the bank details like einmalPNA, marks
                        // the payout account as not identical and leaves the EEV flag alone.
                        default:
                            if (_taa.HatSofortbeginnendeRente())
                                _taa.GetBeitragszahler().Bankverbindung
                                    .RemoveAll(b => b.Bankverbindung != BT_ST_TypDerBankverbindung.Kontoverbindung);
                            else
                                _taa.GetBeitragszahler().Bankverbindung.Clear();
                            SetWertAuszahlungskontoIdentisch(false, _taa);
                            break;
                    }

                    // After any of the three branches, the policyholder becomes the payer on
                    // Antrag if it is not already.
                    if (!_taa.IstVersicherungsnehmerBeitragszahler()) Antrag.Beitragszahler.PartnerID = VersicherungsNehmer.PartnerID;
                    break;
                }


                // The number goes to the prior life insurance whose leaving reason is
                // Vertragsdaten_andere. A null value changes nothing.
                case "Versicherungsnummer":
                    {
                        var vertragsnummer = _erfassungsfeldInfo.WertText();

                        if (vertragsnummer == null) break;

                        var vorNebenVers = _taa.VorNebenVersicherung.Where(vv => vv.ArtID == BT_ST_Fremdversicherungsart.Lebensversicherung
                                                                                 && vv.Abgangsgrund == BT_ST_Abgangsgrund.Vertragsdaten_andere).FirstOrDefault();
                        if (vorNebenVers != null)
                        {
                            // The first contract number on an existing entry is overwritten. Only
                            // an entry without numbers gets a new one, so the entry keeps a single
                            // number.
                            var versNr = vorNebenVers.Vertragsnummer.FirstOrDefault();
                            if (versNr != null) versNr.Versicherungsscheinnummer = vertragsnummer;
                            else vorNebenVers.Vertragsnummer.Add(new BT_Vertragsnummer { Versicherungsscheinnummer = vertragsnummer });
                        }
                        else
                        {
                            // With no matching entry, a new life-insurance entry with this leaving
                            // reason and the number is created and appended.
                            vorNebenVers = new BT_VorNebenVersicherung
                            {
                                ArtID = BT_ST_Fremdversicherungsart.Lebensversicherung,
                                Abgangsgrund = BT_ST_Abgangsgrund.Vertragsdaten_andere
                            };

                            vorNebenVers.Vertragsnummer.Add(new BT_Vertragsnummer
                            { Versicherungsscheinnummer = vertragsnummer });

                            _taa.VorNebenVersicherung.Add(vorNebenVers);
                        }

                        break;
                    }

                case "VNistKontoinhaberAuszahlung":
                    {
                        var wertVNistKontoinhaberAuszahlung = _erfassungsfeldInfo.WertText();
                        // Null means the policyholder holds the payout account. An empty string
                        // marks a different account holder whose name is entered separately. If the
                        // account-connection detail is missing, nothing is set.
                        var bankverbindung = _taa.GetVersicherungsnehmer().GetBankverbindung(BT_ST_TypDerBankverbindung.Kontoverbindung);
                        if (bankverbindung == null)
                            break;
                        // Only the exact text "Versicherungsnehmer" clears the holder. Any other
                        // value, a null input included, takes the else path and writes an empty
                        // string.
                        if (wertVNistKontoinhaberAuszahlung == "Versicherungsnehmer")
                            bankverbindung.Kontoinhaber = null;
                        else
                            bankverbindung.Kontoinhaber = string.Empty;
                        break;
                    }

                case "AuszahlungskontoIdentischJN":
                    // Delegates to SetWertPerson on the payer, or on the policyholder when there
                    // is no payer.
                    SetWertPerson(_erfassungsfeldInfo, _taa.GetBeitragszahler() ?? _taa.GetVersicherungsnehmer(), null);

                    break;

                case "Berechtigter":
                {
                    // Runs first for every value, so each choice starts from a cleared state. A
                    // value other than "PP", "JP" or "VN" only does this step.
                    removeWirtschaftlichBerechtigter(_taa);
                    // "PP" creates a new person, links it from the policyholder for life products,
                    // and makes it the payer together with the payment detail.
                    if (_erfassungsfeldInfo.WertText() == "PP")
                    {
                        var berechtigter = new BT_Person { PartnerID = Guid.NewGuid().ToString()};
                        _taa.Partner.Add(berechtigter);

                        if (_taa.HatLeben())
                            _taa.Partner.FirstOrDefault(_p => _p.PartnerID == _taa.Versicherungsnehmer.PartnerID)
                                .HandeltAufRechnungVon = new BT_HandeltAufRechnungVon
                                { PartnerID = berechtigter.PartnerID };

                        // The detail is taken from the old payer before the payer reference
                        // changes, then added to the new person.
                        var bankverbindung = _taa.GetBeitragszahler().GetBankverbindung(BT_ST_TypDerBankverbindung.Zahlung);
                        if (bankverbindung != null) _taa.GetBeitragszahler().Bankverbindung.Remove(bankverbindung);
                        if (_taa is SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag) 
                            (_taa as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag).Beitragszahler.PartnerID = berechtigter.PartnerID;
                        else if (_taa is SYRIVO.Net.DM.Bipro.Tarifierung.BT_Angebot) 
                            (_taa as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Angebot).Beitragszahler.PartnerID = berechtigter.PartnerID;
                        if (bankverbindung != null) berechtigter.Bankverbindung.Add(bankverbindung);
                    }
                    else if (_erfassungsfeldInfo.WertText() == "JP")
                    {
                        // "JP" creates a legal entity with the salutation Firma_3 and links it
                        // from the policyholder for life products. Unlike "PP" it does not become
                        // the payer.
                        var berechtigter = new BT_JuristischePerson { PartnerID = Guid.NewGuid().ToString() };
                        berechtigter.Anrede = BT_ST_Anredeschluessel.Firma_3;

                        _taa.Partner.Add(berechtigter);

                        if (_taa.HatLeben())
                            _taa.Partner.FirstOrDefault(_p => _p.PartnerID == _taa.Versicherungsnehmer.PartnerID)
                                .HandeltAufRechnungVon = new BT_HandeltAufRechnungVon
                                { PartnerID = berechtigter.PartnerID };
                    }
                    else if (_erfassungsfeldInfo.WertText() == "VN" && _taa.HatLeben())
                        _taa.Partner.FirstOrDefault(_p => _p.PartnerID == _taa.Versicherungsnehmer.PartnerID)
                            .HandeltAufRechnungVon = null;
                    break;
                }


                // Uses the class's TAA, Antrag and Kunde members rather than _taa. The contract
                // partner is the first insured person of the health product, or else that of the
                // first life elementary product.
                case "KundeVersichern":
                    var versichern = _erfassungsfeldInfo.WertBool();

                    string neueVP = null;
                    string vertragsPartner;

                    if (TAA.HatKranken())
                    {
                        var produkt = TAA.GetKrankenProdukt();
                        // A missing health product or insured person ends the call with a message
                        // exception that carries default kind and code values.
                        if (produkt == null)
                            throw new BT_MeldungException(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                default(BT_ST_Meldungsart), default(BT_ST_Meldung), "Fehler in AntragOF.SetWertTAA: produkt==null"));

                        var versichertePerson = produkt.VersichertePerson.FirstOrDefault();
                        if (versichertePerson == null)
                            throw new BT_MeldungException(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                default(BT_ST_Meldungsart), default(BT_ST_Meldung), "Fehler in AntragOF.SetWertTAA: vp==null"));

                        vertragsPartner = versichertePerson.PartnerID;
                    }
                    else
                        vertragsPartner = TAA.GetLebenElementarProdukte().FirstOrDefault().VersichertePerson.PartnerID;

                    // A null value matches neither branch and changes nothing.
                    if (versichern == true)
                    {
                        // Versicherter muss der Kunde sein

                        // zunächst: prüfen ob die versicherte Person schon als Kunde vorhanden ist
                        if (vertragsPartner == Kunde.PartnerID)
                            return;

                        // Example: the insured person is X and the customer is K. The policyholder
                        // and payer become X, then partner K is deleted from the application. If X
                        // already equals K, the method returns early.
                        neueVP = Kunde.PartnerID;
                        Antrag.Versicherungsnehmer.PartnerID = vertragsPartner;
                        if (Antrag.Beitragszahler != null && Antrag.Beitragszahler.PartnerID != vertragsPartner)
                            Antrag.Beitragszahler.PartnerID = vertragsPartner;
                        Antrag.LoeschePartner(neueVP);
                    }
                    else if (versichern == false)
                    {
                        // Versicherter darf nicht Kunde sein

                        if (vertragsPartner != Kunde.PartnerID)
                            return;

                        // Runs only when the insured person is the customer. A newly created
                        // person becomes both policyholder and, where a payer exists, payer.
                        var neueVersicherte = TAA.NeuePersonErstellenUndHinzufuegen();
                        TAA.Versicherungsnehmer.PartnerID = neueVersicherte.PartnerID;
                        if (Antrag.Beitragszahler != null)
                            Antrag.Beitragszahler.PartnerID = neueVersicherte.PartnerID;
                    }
            break;

                // Applies only to applications. A null value leaves PersonMitPEP unchanged, but
                // the asset-origin fields are still cleared. Example: null or false clears both
                // fields, and only true keeps them.
                case "EinePersionHatPep":
                    var besteAntrag = _taa as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag;
                    if (besteAntrag == null) break;

                    var pep = _erfassungsfeldInfo.WertBool();
                    if (pep != null)
                        besteAntrag.PersonMitPEP = pep;

                    if (pep != true)
                    {
                        besteAntrag.HerkunftVermoegenswerte = null;
                        besteAntrag.SonstigeHerkunftVermoegenswerte = null;
                    }
                    break;

                case "VermoegensHerkunft":
                    if (_taa is SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag antrag)
                    {
                        var herkunft = _erfassungsfeldInfo.WertText();
                        // A null or empty value keeps the stored origin.
                        if (!string.IsNullOrEmpty(herkunft))
                        {
                            antrag.HerkunftVermoegenswerte = BT_DatenAllgemein.GetEnumAusText<BT_ST_HerkunftVermoegenswerte>(herkunft);
                        }

                        // The free-text origin survives only while the origin is "sonstige".
                        // Example: switching from "sonstige" to any other origin wipes that text.
                        if (antrag.HerkunftVermoegenswerte != BT_ST_HerkunftVermoegenswerte.sonstige)
                        {
                            antrag.SonstigeHerkunftVermoegenswerte = null;
                        }
                    }
                    break;

                case "SonsitgeVermoegensHerkunft":
                    var antragSonstige = _taa as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag;
                    // The text is stored as given, null included, and only on an application.
                    if (antragSonstige != null) antragSonstige.SonstigeHerkunftVermoegenswerte = _erfassungsfeldInfo.WertText();
                    break;

                // A null name changes nothing. The first employer of the policyholder is used.
                // Without one, a legal entity is created whose Arbeitgeber_19 relation points to
                // the policyholder, so later lookups find it.
                case "MittelherkuftArbeitgeber":
                    var arbeitgeberName = _erfassungsfeldInfo.WertText();
                    if (arbeitgeberName == null) break;

                    var abg = _taa.GetArbeitgeber(VersicherungsNehmer.PartnerID).FirstOrDefault();
                    if (abg == null)
                    {
                        abg = new BT_JuristischePerson
                        {
                            PartnerID = Guid.NewGuid().ToString(),
                            Partnerbeziehung = new BT_List<BT_Partnerbeziehung>
                                {
                                    new BT_Partnerbeziehung
                                    {
                                        PartnerID = VersicherungsNehmer.PartnerID,
                                        Art = BT_EnumPartnerbeziehungBasis
                                            .Arbeitgeber_19,
                                    }
                                }
                        };
                        _taa.Partner.Add(abg);
                    }

                    abg.Name = arbeitgeberName;
                    break;


                case "MittelherkuftEintrittsdatum":
                    var datReg = _erfassungsfeldInfo.WertDatum();
                    // A null date returns at once. Nothing follows this switch, so the effect is
                    // the same as a break.
                    if (datReg == null) return;

                    // Finds or creates the employer in the same way as the employer-name case, so
                    // either field can be filled first.
                    var abgDat = _taa.GetArbeitgeber(VersicherungsNehmer.PartnerID).FirstOrDefault();
                    if (abgDat == null)
                    {
                        abgDat = new BT_JuristischePerson
                        {
                            PartnerID = Guid.NewGuid().ToString(),
                            Partnerbeziehung = new BT_List<BT_Partnerbeziehung>
                        {
                            new BT_Partnerbeziehung
                            {
                                PartnerID = VersicherungsNehmer.PartnerID,
                                Art = BT_EnumPartnerbeziehungBasis.Arbeitgeber_19,
                            }
                        }
                        };
                        _taa.Partner.Add(abgDat);
                    }

                    // The date goes only on the Arbeitgeber_19 relation to the current
                    // policyholder. An employer created above always has one.
                    var rel = abgDat.Partnerbeziehung.FirstOrDefault(
                        pb => pb.Art == BT_EnumPartnerbeziehungBasis.Arbeitgeber_19
                        && pb.PartnerID == VersicherungsNehmer.PartnerID);

                    if (rel != null)
                    {
                        rel.BeziehungBestehtSeit_DateTime = datReg;
                    }
                    break;
            }
        }
    }
}
