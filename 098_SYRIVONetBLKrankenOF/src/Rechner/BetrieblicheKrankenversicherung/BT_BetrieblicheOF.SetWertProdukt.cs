/*
 * Applies values from the offer entry form to a company health insurance offer and builds that
 * form's top-level field groups. SetWert walks the incoming field infos, first descending into
 * group fields, and routes each key to one of four paths: company data, place data for the
 * company, product and financing settings (SetWertProdukt) or document and dispatch settings.
 * SetWertProdukt keeps the TAA.Finanzierung list and the tariff-to-financing assignments in step
 * as checkboxes and amounts change. SetWert and GetAngebotErfassungsfelder both first point _firma
 * at the policyholder when it is a different legal person.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using KV_TARIFE = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.BetrieblicheKrankenversicherung
{
    public sealed partial class BT_BetrieblicheOF : BT_KrankenOF
    {
        #region Properties

        /// <summary>
        /// Choice list for how contributions are calculated. Each read builds a new list, so
        /// callers never share or change a cached instance.
        /// </summary>
        List<BT_AuswahlEintrag<string>> BeitragsberechnungList
        {
            get
            {
                return new List<BT_AuswahlEintrag<string>>
                    {
                        new BT_AuswahlEintrag<string>("CSV","Geburtsdaten im CSV-Format"),
                        new BT_AuswahlEintrag<string>("EAG","Altersgruppen"),
                    };
            }
        }

        /// <summary>
        /// Builds the financing types still offered for financing number aktFinanzNum. A type is
        /// left out when HatBereits reports it as already taken. Only the employer-financed option
        /// ignores HatMiniJobber. So with mini-jobbers present and employer financing already
        /// taken, the result is an empty list.
        /// </summary>
        List<BT_AuswahlEintrag<string>> AktFinanzierungsList(int aktFinanzNum)
        {
            var result = new List<BT_AuswahlEintrag<string>>();
            if (!HatBereits(aktFinanzNum, BT_ST_Finanzierungsform.Arbeitgeberfinanziert))
                result.Add(new BT_AuswahlEintrag<string>("arbeitgeberfinanziert", "arbeitgeberfinanziert"));
            if (!HatBereits(aktFinanzNum, BT_ST_Finanzierungsform.BAV_arbeitnehmerfinanziert) && !HatMiniJobber)
                result.Add(new BT_AuswahlEintrag<string>("arbeitnehmerfinanziert", "arbeitnehmerfinanziert"));
            if (!HatMiniJobber)
                result.Add(new BT_AuswahlEintrag<string>("mischfinanziert", "mischfinanziert"));
            return result;
        }

        /// <summary>
        /// Choice list of the two units, euro or percent, again built fresh on every read.
        /// </summary>
        List<BT_AuswahlEintrag<string>> AgAnteilAuswahlList
        {
            get
            {
                return new List<BT_AuswahlEintrag<string>>
                    {
                        new BT_AuswahlEintrag<string>("Euro","Euro"),
                        new BT_AuswahlEintrag<string>("Prozent","Prozent"),
                    };
            }
        }

        #endregion

        #region SetWert 

        /// <summary>
        /// Handles the product and financing keys passed on by SetWert. Most cases read the
        /// financing number from the parent field's key, so the field must already be linked to its
        /// parent by SetElternKindBeziehung. Several tariffs are set or removed on all health
        /// products at once, not only on one product.
        /// </summary>
        private void SetWertProdukt(BT_ErfassungsfeldInfo efi)
        {
            switch (efi.Schluessel)
            {
                case "HatWeitereFinanzierung":
                {
                    var wert = efi.WertBool();
                    // The financing number comes from the parent key and is worked out before the
                    // null check; it is used only after that check.
                    var finanzNum=BetrieblicheEfiHelper.GetFinanzierungsNum(efi.ElternInfo.Schluessel);
                    if (wert == null)
                        return;
                    var bDazu = (wert == true);
                    // Position finanzNum must be within the list, since Insert accepts any index
                    // up to Count. With Count 1 and finanzNum 1 the new entry is appended, giving
                    // Count 2. With Count 0 and finanzNum 1 nothing happens.
                    if (TAA.Finanzierung == null || TAA.Finanzierung.Count < finanzNum)
                        return;
                    BT_ST_Finanzierungsform vorgabe;
                    BT_Finanzierung finanzNeu;
                    if (bDazu)
                    {
                        // The new financing gets a fresh GUID as its ID and a suggested financing
                        // type. A mixed financing also starts with a 50 percent default split.
                        vorgabe = GetFinanzierungsFormVorschlag();
                        finanzNeu = new BT_Finanzierung { FinanzierungID = Guid.NewGuid().ToString(), FinanzierungArt = vorgabe };
                        if (vorgabe == BT_ST_Finanzierungsform.Mischfinanziert)
                            finanzNeu.VorgabeMischfinanzierung = new BT_Beitrag() {Prozentsatz = 50.0m};
                        TAA.Finanzierung.Insert(finanzNum, finanzNeu);
                    }
                    else
                    {
                        // Tariffs bound to the financing after this one are removed before the
                        // entry itself. With Count 2 and finanzNum 1, tariffs above number 2 are
                        // cleared and index 1 is removed, leaving one financing.
                        LoescheTarifeUeberFinanzierungNum(finanzNum + 1);
                        if (TAA.Finanzierung.Count > finanzNum)
                            TAA.Finanzierung.RemoveAt(finanzNum);
                    }
                    break;
                }
                case "VersBeginn":
                {
                    var wert = efi.WertDatum();
                    // After the start date changes, the age group data is rebuilt from the stored
                    // CSV birth dates. Null is passed here, not a new CSV text.
                    SetVersicherungsbeginnAlleKrankenProdukte(wert);
                    InsertCsvDatenInPersonenAltergruppen(null);
                    break;
                }
                case "Zahlweise":
                {
                    var wert = efi.WertText();
                    SetZahlweiseAlleKrankenProdukte(wert);
                    break;
                }
                case "Finanzierung":
                {
                    string wert = efi.WertText();
                    var finanzNum = BetrieblicheEfiHelper.GetFinanzierungsNum(efi.ElternInfo.Schluessel);
                    SetFinanzierungArt(finanzNum, wert);
                    break;
                }
                case "AgAnteil":
                {
                    decimal? wert = efi.WertDezimal();
                    if (wert == null)
                        return;
                    var finanzNum = BetrieblicheEfiHelper.GetFinanzierungsNum(efi.ElternInfo.Schluessel);
                    SetAgAnteil(finanzNum, wert.Value);
                    break;
                }
                case "AnAnteil":
                {
                    decimal? wert = efi.WertDezimal();
                    if (wert == null)
                        return;
                    var finanzNum = BetrieblicheEfiHelper.GetFinanzierungsNum(efi.ElternInfo.Schluessel);
                    SetAnAnteil(finanzNum, wert.Value);
                    break;
                }
                case "AgAnteilArt":
                {
                    string wert = efi.WertText();
                    var finanzNum = BetrieblicheEfiHelper.GetFinanzierungsNum(efi.ElternInfo.Schluessel);
                    SetFinanzierungEinheit(finanzNum, wert);
                    break;
                }
                // Each of these keys maps to one tariff through Tarif4CheckboxSchluessel. Checking
                // the box binds that tariff to the financing of the enclosing group.
                case "KOMPCheckBox ":
                case "KOMPZCheckBox":
                case "CARECheckBox ":
                case "AMEDCheckBox":
                case "VORSCheckBox":
                case "SUHCheckBox":
                case "ZE30CheckBox":
                case "ZE40CheckBox":
                case "ZE50CheckBox":
                case "ZRCheckBox":
                case "ZVCheckBox":
                case "SG2ACheckBox":
                case "SZUCheckBox":
                case "ZEP80CheckBox":
                case "TA6CheckBox":
                case "KHTJNCheckBox":
                case "Ptf1JNCheckBox":
                case "Ptf2JNCheckBox":
                case "Ptf3JNCheckBox":
                case "PtsJNCheckBox":
                {
                    var wert = efi.WertBool();
                    var finanzNum = BetrieblicheEfiHelper.GetFinanzierungsNum(efi.ElternInfo.Schluessel);
                    KV_TARIFE kvTarif = BetrieblicheTarifCheckbox.Tarif4CheckboxSchluessel(efi.Schluessel);
                    int idAlteFinanzierung = GetFinanzierungNum4Tarif(kvTarif.ToString());
                    // A positive number from GetFinanzierungNum4Tarif means the tariff is already
                    // bound to a financing. It is then only moved to the current financing, not
                    // added to the products again.
                    if (idAlteFinanzierung > 0 && wert == true) // Finanzierungsart ist noch gültig
                    {
                        SetFinanzierungId4Tarif(kvTarif.ToString(), finanzNum);
                    }
                    else if (wert == true) // es soll ein Tarif neu gesetzt werden
                    {
                        SetzeOderLoescheTarifAlleKrankenProdukte(kvTarif.ToString(), true);
                        SetFinanzierungId4Tarif(kvTarif.ToString(), finanzNum);
                    }
                    else
                    {
                        SetzeOderLoescheTarifAlleKrankenProdukte(kvTarif.ToString(), false);
                        // Only the daily allowance tariffs listed here also have their rate reset
                        // to 0. The other checkbox tariffs are just removed.
                        switch (kvTarif)
                        {
                            case KV_TARIFE.TA724:
                            case KV_TARIFE.PTF1:
                            case KV_TARIFE.PTF2:
                            case KV_TARIFE.PTF3:
                            case KV_TARIFE.PTS:
                                SetzeOderLoescheTagegeldAlleKrankenProdukte(0, kvTarif.ToString());
                                break;
                        }
                    }
                    break;
                }
                case "BestehenderTagegeldWoche":
                {
                    // Both the amount and the financing binding are written for the PTSW tariff.
                    // This happens even when the value read is null, with whatever that null means
                    // to the called method.
                    var wert = efi.WertZahl();
                    var finanzNum = BetrieblicheEfiHelper.GetFinanzierungsNum(efi.ElternInfo.Schluessel);
                    SetzeOderLoescheTarifUndTagegeldAlleKrankenProdukte(KV_TARIFE.PTSW, wert);
                    var kvTarif = KV_TARIFE.PTSW;
                    SetFinanzierungId4Tarif(kvTarif.ToString(), finanzNum);
                    break;
                }
                case "KrankenhausTagesatz":
                {
                    // Same pattern as the weekly allowance case, applied to the hospital daily
                    // rate tariff TA724.
                    var wert = efi.WertZahl();
                    var finanzNum = BetrieblicheEfiHelper.GetFinanzierungsNum(efi.ElternInfo.Schluessel);
                    SetzeOderLoescheTarifUndTagegeldAlleKrankenProdukte(KV_TARIFE.TA724, wert);
                    var kvTarif = KV_TARIFE.TA724;
                    SetFinanzierungId4Tarif(kvTarif.ToString(), finanzNum);
                    break;
                }
                case "PflegeTagegeldPTSWert":
                {
                    // Same pattern again, applied to the PTS care daily allowance tariff.
                    var wert = efi.WertZahl();
                    var finanzNum = BetrieblicheEfiHelper.GetFinanzierungsNum(efi.ElternInfo.Schluessel);
                    SetzeOderLoescheTarifUndTagegeldAlleKrankenProdukte(KV_TARIFE.PTS, wert);
                    var kvTarif = KV_TARIFE.PTS;
                    SetFinanzierungId4Tarif(kvTarif.ToString(), finanzNum);
                    break;
                }
                // One checkbox controls the three tariffs PTF1 to PTF3 together. A null value is
                // ignored before anything changes.
                case "PtfJNCheckBox":
                {
                    var wert = efi.WertBool();
                    var finanzNum = BetrieblicheEfiHelper.GetFinanzierungsNum(efi.ElternInfo.Schluessel);
                    KV_TARIFE[] tarifeKV = { KV_TARIFE.PTF1, KV_TARIFE.PTF2, KV_TARIFE.PTF3 };
                    if (wert == null)
                        return;
                    if (wert.Value)
                    {
                        foreach (KV_TARIFE kvTarif in tarifeKV)
                        {
                            // Only tariffs not yet bound to any financing (number below 1) are
                            // added. All three tariffs are then bound to the current financing,
                            // including ones that were already present.
                            if (GetFinanzierungNum4Tarif(kvTarif.ToString()) < 1)
                            {
                                SetzeOderLoescheTarifAlleKrankenProdukte(kvTarif.ToString(), true);
                            }
                            SetFinanzierungId4Tarif(kvTarif.ToString(), finanzNum);
                        }
                    }
                    else
                    {
                        // When the box is unchecked, all three tariffs are removed, whichever
                        // financing held them.
                        foreach (KV_TARIFE kvTarif in tarifeKV)
                        {
                            SetzeOderLoescheTarifAlleKrankenProdukte(kvTarif.ToString(), false);
                        }
                    }
                    break;
                }
                case "PflegeGesamtTagessatzPTF":
                {
                    // The entered total daily rate is kept in the range 16 to 80, and the limited
                    // value is written back into the field. For example, 10 becomes 16, 95 becomes
                    // 80, and 40 stays 40.
                    var wert = efi.WertZahl();
                    if (wert.HasValue)
                    {
                        var vsl = new BT_VersicherungssummeOderLeistung();
                        if (efi.WertZahl() < 16)
                            efi.SetWert(16);
                        if (efi.WertZahl() > 80)
                            efi.SetWert(80);
                        // The limited total is stored on all products as a benefit with the unit
                        // daily rate, before the per-tariff split is computed.
                        vsl.Wert = efi.WertZahl();
                        vsl.Werteinheit = BT_ST_Werteinheit.Tagessatz;
                        SetzeVersicherungssummeOderLeistungAlleProdukte(vsl);
                        // All three PTF tariffs first get 20 on every product. Only after that
                        // does one product compute each tariff's rate through
                        // BerechneTagessatzPTF, and those results then replace the 20 everywhere.
                        // Changing this order changes what that computation sees.
                        SetzeOderLoescheTarifUndTagegeldAlleKrankenProdukte(KV_TARIFE.PTF1, 20);
                        SetzeOderLoescheTarifUndTagegeldAlleKrankenProdukte(KV_TARIFE.PTF2, 20);
                        SetzeOderLoescheTarifUndTagegeldAlleKrankenProdukte(KV_TARIFE.PTF3, 20);
                        BT_KrankenProdukt krankenProdukt = HoleEinKrankenProdukt();
                        var tsPtf1 = krankenProdukt.BerechneTagessatzPTF(KV_TARIFE.PTF1);
                        var tsPtf2 = krankenProdukt.BerechneTagessatzPTF(KV_TARIFE.PTF2);
                        var tsPtf3 = krankenProdukt.BerechneTagessatzPTF(KV_TARIFE.PTF3);
                        SetzeOderLoescheTarifUndTagegeldAlleKrankenProdukte(KV_TARIFE.PTF1, tsPtf1);
                        SetzeOderLoescheTarifUndTagegeldAlleKrankenProdukte(KV_TARIFE.PTF2, tsPtf2);
                        SetzeOderLoescheTarifUndTagegeldAlleKrankenProdukte(KV_TARIFE.PTF3, tsPtf3);
                    }
                    else
                    {
                        // When the field has no value, the three tariffs are passed without a
                        // rate.
                        SetzeOderLoescheTarifUndTagegeldAlleKrankenProdukte(KV_TARIFE.PTF1);
                        SetzeOderLoescheTarifUndTagegeldAlleKrankenProdukte(KV_TARIFE.PTF2);
                        SetzeOderLoescheTarifUndTagegeldAlleKrankenProdukte(KV_TARIFE.PTF3);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Entry point for a list of form fields. An empty or null list returns at once. Group
        /// fields are processed by recursing into their child fields first, and the group field
        /// itself then still goes through the switch.
        /// </summary>
        public override void SetWert(List<BT_ErfassungsfeldInfo> efis)
        {
            if (efis == null || efis.Count < 1)
                return;
            // Keeps _firma pointing at the policyholder when the policyholder is a legal person
            // with a different partner ID. Values for company keys are then written to that
            // object.
            if (_firma.PartnerID != VersicherungsNehmer.PartnerID && VersicherungsNehmer is BT_JuristischePerson)
                _firma = (BT_JuristischePerson)VersicherungsNehmer;
            foreach (BT_ErfassungsfeldInfo efi in efis)
            {
                efi.SetElternKindBeziehung();
                // Children of a group field are applied before the group's own key is handled, in
                // the same loop step.
                if (BetrieblicheEfiHelper.IsGruppenSchluesselEfi(efi))
                    SetWert(efi.KindInfos);
                // Keys with the age group prefix go to the company handler in addition to the
                // switch below.
                if (efi.Schluessel.StartsWith("EAG-"))
                    SetWertFirma(efi);
                switch (efi.Schluessel)
                {
                    case "NameFirma":
                    case "Strasse":
                    case "Hausnummer":
                    case "HatMiniJobber":
                    case "BrancheOberbegriff":
                    case "BrancheSpeziell":
                    case "BrancheSonstige":
                    case "Beitragsberechnung":
                    case "ArbeitgeberAnsprechpartner":
                    case "FunktionDesAnsprechpartners":
                    case "ZeileTelefontypnummer1":
                    case "Telefon":
                    case "EMail":
                    case "Homepage":
                        SetWertFirma(efi);
                        break;
                    case "Laenderkuerzel":
                    case "Ort":
                    case "PLZ":
                        // Country code, town and postcode are written straight to the company as a
                        // partner, not through SetWertFirma.
                        BT_BasisOF.SetWertFuerPerson(efi, _firma);
                        break;
                    case "HatWeitereFinanzierung":
                    case "VersBeginn":
                    case "Zahlweise":
                    case "Finanzierung":
                    case "AgAnteil":
                    case "AnAnteil":
                    case "AgAnteilArt":
                    case "KOMPCheckBox ":
                    case "KOMPZCheckBox":
                    case "CARECheckBox ":
                    case "AMEDCheckBox":
                    case "VORSCheckBox":
                    case "SUHCheckBox":
                    case "ZE30CheckBox":
                    case "ZE40CheckBox":
                    case "ZE50CheckBox":
                    case "ZRCheckBox":
                    case "ZVCheckBox":
                    case "SG2ACheckBox":
                    case "SZUCheckBox":
                    case "ZEP80CheckBox":
                    case "TA6CheckBox":
                    case "KHTJNCheckBox":
                    case "PtfJNCheckBox":
                    case "Ptf1JNCheckBox":
                    case "Ptf2JNCheckBox":
                    case "Ptf3JNCheckBox":
                    case "PtsJNCheckBox":
                    case "BestehenderTagegeldWoche":
                    case "KrankenhausTagesatz":
                    case "PflegeGesamtTagessatzPTF":
                    case "PflegeTagegeldPTSWert":
                        SetWertProdukt(efi);
                        break;
                    case "UmfangAusgabe":
                    {
                        string wert = efi.WertText();
                        // Here "continue" skips to the next field and not just out of the switch,
                        // so a null value leaves the output scope and every product unchanged.
                        if(wert==null)
                            continue;
                        // The output scope is set once on TAA and then passed on to each health
                        // product.
                        BT_UmfangDerAusgabeReiterAusgabe.SetUmfangDerAusgabeReiterAusgabe(wert, TAA);
                        foreach (BT_KrankenProdukt x in KrankenProdukte)
                        {
                            SetWertFuerAngebotsausgabe(efi, x);
                        }
                        break;
                    }
                    case "Angebot":
                    case "Antrag":
                    case "Anschreiben":
                    case "BkvErfassungsbogen":
                    case "SepaLastschriftmandat":
                    case "Datenschutzerklaerung":
                    case "VereinbarungGehaltsumwandlung":
                    case "AntragFamilienangehoerige":
                    case "DatenmeldeblattMitarbeiter":
                    case "PolicierungsCheckliste":
                    case "ProspektBKV":
                    case "KundeninfoBKV":
                    case "KV825":
                    case "KV826":
                    case "KV827":
                    case "Vertragsbedingungen":
                    case "Produktinformationsblatt":
                    case "VertragsspezifischeInformationen":
                    case "VVGINhaltsverzeichnis":
                    case "AllgemeineUndZusaetzlicheInformationen":
                        // These document keys all go to the page selection handler.
                        SetWertFuerSeitenauswahl(efi);
                        break;
                    case "AngebotVerschluesseln":
                    {
                        // A null value keeps the current encryption flag. Whenever the flag is not
                        // true afterwards, the standard text choice is cleared, because it only
                        // applies to encrypted sending.
                        var wert = BT_DMSchnittstelleErweiterungen.WertBool(efi);
                        if (wert != null)
                            Antrag.AngebotVerschluesseln = wert;
                        if (Antrag.AngebotVerschluesseln != true)
                            Antrag.StandardtextVerwenden = null;
                        break;
                    }
                    case "PasswortEmailVersandVollstaendigeUnterlagenVVG":
                    {
                        var wert = BT_DMSchnittstelleErweiterungen.WertText(efi);
                        // A blank or whitespace-only password is stored as null, not as an empty
                        // string.
                        Daten.PdfSchluessel1 = !string.IsNullOrWhiteSpace(wert) ? wert : null;
                        break;
                    }
                    case "VersandMitStandardtext":
                    {
                        var wert = BT_DMSchnittstelleErweiterungen.WertBool(efi);
                        // A null value leaves StandardtextVerwenden as it was and moves on to the
                        // next field.
                        if (wert == null)
                            continue;
                        Antrag.StandardtextVerwenden = wert;
                        break;
                    }
                    case "EmailAdresseEmpfaengerKundeAngebotVerschluesselnSenden":
                    {
                        string wert = efi.WertText();
                        // When there is no contact person yet, a new person is attached to the
                        // policyholder as a legal person. If the policyholder is not one, null is
                        // passed and the later check may still find no contact person.
                        if (Ansprechpartner == null)
                        {
                            var p = new BT_Person();
                            TAA.SetAnsprechpartner(VersicherungsNehmer as BT_JuristischePerson, p);
                        }

                        if (Ansprechpartner != null)
                            Ansprechpartner.SetEMail(wert);
                        // The address is written to the company as well as to the contact person,
                        // and the company write happens even when no contact person exists.
                        _firma.SetEMail(wert);
                        break;
                    }

                    case "EmailAdresseAbsenderVermittlerAngebotVerschluesselnSenden":
                    case "EmailAdresseCcAngebotVerschluesselnSenden":
                    {
                        // At least one broker entry is made to exist before the first broker
                        // person is fetched. Both the sender and the CC address keys are written
                        // to that same first person.
                        var vermittler = Daten.Vermittler.FirstOrDefault();
                        if (vermittler == null)
                        {
                            vermittler = new BT_Vermittler();
                            Daten.Vermittler.Add(vermittler);
                        }
                        var p = Daten.GetVermittler().FirstOrDefault();
                        BT_BasisOF.SetWertPerson(efi, p);
                        break;
                    }
                }
            }
        }

        #endregion

        #region GetAngebotErfassungsfelder

        /// <summary>
        /// Builds the form as a list. Its first entry is the start module group, filled with the
        /// company group, the coverage group and then the calculate button row, in that order.
        /// Debug buttons follow as a separate second entry only when the helper returns them.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool pruefen )
        {
            // Same step as at the start of SetWert, so the fields built here describe the current
            // policyholder.
            if (_firma.PartnerID != VersicherungsNehmer.PartnerID && VersicherungsNehmer is BT_JuristischePerson)
                _firma = (BT_JuristischePerson)VersicherungsNehmer;
            var result = new List<BT_ErfassungsfeldInfo>();
            var result1 = BT_BasisOF.GetStartModulGruppe();
            result.Add(result1);
            GruppeUnternehmen(result1);
            GruppeVersSchutz(result1);

            //////////////////////////////////////////////////////
            // Berechnen Button
            //////////////////////////////////////////////////////
            BT_ErfassungsfeldInfo result35 = GetButtonZeileBerechnen("Berechnen");
            result1.Add(result35);
            //////////////////////////////////////////////////////
            BT_ErfassungsfeldInfo debugFelder = GetDebugButtonsFuerProduktseite();
            // Without debug buttons the result holds exactly one entry, the start module group.
            if (debugFelder != null)
                result.Add(debugFelder);
            return result;
        }

        #endregion
    }
}
