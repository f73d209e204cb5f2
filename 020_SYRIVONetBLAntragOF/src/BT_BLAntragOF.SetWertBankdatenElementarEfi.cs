/*
 * Copies the values of entry fields (each BT_ErfassungsfeldInfo, keyed by Schluessel) into the
 * application's objects: the TAA, the payer, the policyholder, the beneficial owner, the
 * application and its extra data. The bank-data method routes each key to a shared setter or to a
 * helper lower in this file, and opens group fields by walking their KindInfos. The premium
 * account is kept in the bankverbindung field once first found, and is written back to the payer
 * after each field. SetWertPersonendaten calls itself for a nested address group, and the
 * remaining helpers each fill one kind of object: contact person, account holder name, change of
 * provider, group-contract partner and AVWL choice.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.AntragOF
{
    /// <summary>
    /// Klasse erbt von allen BL-Antragsklassen (ohne FC!), dh kann überall da benutzt werden 
    /// ohne FC zu instanzieren (zB in Exports mit VN-Daten und ...)
    /// </summary>
    public partial class BT_BLAntragOF : BT_BLAntrag, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// ELEMENTAR: Objekte vom Typ DM.Bipro.Allgemein, Setzen der Object-Werte aus der EFI
        /// </summary>
        /// <param name="e">DM: BT_ErfassungsfeldInfo</param>
        private void SetWertBankdatenElementarEfi(BT_ErfassungsfeldInfo e)
        {
            // Dispatch works on the key of the field passed in; group keys walk their children,
            // and a key not listed falls through to default, which does nothing unless it starts
            // with GruppeIdentifizierung.
            switch (e.Schluessel)
            {
                // Payment and salutation keys go to the shared TAA setter, which gets this.TAA
                // without a null check here.
                case "Zahlweg":
                case "Zahlweise":
                case "VNistKontoinhaberAuszahlung":
                case "VnIstKontoinhaber":
                case "AuszahlungskontoIdentischJN":
                case "AVWLWuensche":
                case "Anrede":
                case "Versicherungsnummer":
                    AllgemeinOF.SetWertTAA(e, this.TAA);
                    break;
                case "Titel":
                case "Nachname":
                case "Vorname":
                case "Geburtsdatum":
                case "Strasse":
                case "Hausnummer":
                case "Laenderkuerzel":
                case "PLZ":
                case "Ort":
                case "ArbeitgeberAbteilung":
                case "ArbeitgeberName":
                case "ArbeitgeberRechtsform":
                case "ArbeitgeberGruendungsdatum":
                case "LandPlzOrt":
                case "StrasseHausnummer":
                    // Person keys always go to the payer; when TAA is null the field is dropped.
                    if (this.TAA != null) BT_BasisOF.SetWertPerson(e, TAA.GetBeitragszahler());
                    break;
                case "AnredeTitel":
                    // The combined salutation and title field is split: its Anrede child belongs
                    // to the TAA, every other child goes to the payer.
                    foreach (BT_ErfassungsfeldInfo efi in e.KindInfos)
                    {
                        if (efi.Schluessel == "Anrede")
                        {
                            AllgemeinOF.SetWertTAA(efi, this.TAA);
                        }
                        else if (this.TAA != null)
                        {
                            BT_BasisOF.SetWertPerson(efi, TAA.GetBeitragszahler());
                        }
                    }
                    break;
                case "ArbeitgeberAnsprechpartner":
                    // Names the contact person of the payer; SetWertAnsprechparnter below only
                    // writes when the payer can be read as a legal person.
                    if (this.TAA != null) SetWertAnsprechparnter(e, TAA.GetBeitragszahler(), TAA);
                    break;
                case "FunktionDesAnsprechpartners":
                    if (this.TAA != null)
                    {
                        // A payer who is not a BT_JuristischePerson has no contact person
                        // function, so the value is then dropped.
                        BT_JuristischePerson bj = TAA.GetBeitragszahler() as BT_JuristischePerson;
                        if (bj != null) TAA.SetAnsprechpartnerFunktion(bj, e.WertText());
                    }
                    break;
                case "Kontonummer":
                case "BLZ":
                case "Institut":
                case "IBAN":
                case "IBANLand":
                case "IBANNummer":
                case "BIC":
                case "SEPAGeldinstitut":
                case "SEPAistGewuenscht":
                case "SEPAGueltigkeitsdatum":
                case "ZeileBLZInstitut":
                case "ZeileIBAN":
                    // The premium account is looked up only once and kept in the bankverbindung
                    // field, so later bank fields write into that same object instead of fetching
                    // it again.
                    if (bankverbindung == null)
                    {
                        if (TAA != null && TAA.GetBeitragszahler() != null)
                        {
                            // Type Praemienzahlungskonto_01 picks the account from which premiums
                            // are paid, not the payout account used further down.
                            bankverbindung = TAA.GetBeitragszahler().GetBankverbindung(BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01);
                        }
                        else
                        {
                            // With no TAA or no payer a detached account is built, so the field
                            // values are still kept and can be written back once a payer exists.
                            bankverbindung = new BT_Bankverbindung() { Bankverbindung = BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01 };
                        }
                    }

                    // ZeileBLZInstitut and ZeileIBAN are display rows whose children hold the real
                    // bank fields, so each child is set on its own.
                    if (e.Schluessel == "ZeileBLZInstitut")
                    {
                        foreach (BT_ErfassungsfeldInfo e2 in e.KindInfos)
                        {
                            AllgemeinOF.SetWertBankverbindung(e2, bankverbindung);

                            if (TAA != null && TAA.GetBeitragszahler() != null)
                            {
                                // The account is written back to the payer after every child
                                // field, so the payer always holds the same object the fields were
                                // written into. Both TAA and the payer are checked before the
                                // write-back.
                                TAA.GetBeitragszahler().SetBankverbindung(bankverbindung);
                            }
                        }
                    }
                    else if (e.Schluessel == "ZeileIBAN")
                    {
                        foreach (BT_ErfassungsfeldInfo e2 in e.KindInfos)
                        {
                            AllgemeinOF.SetWertBankverbindung(e2, bankverbindung);

                            if (TAA != null && TAA.GetBeitragszahler() != null)
                            {
                                TAA.GetBeitragszahler().SetBankverbindung(bankverbindung);
                            }
                        }
                    }
                    else
                    {
                        // A single bank field goes straight to the account and is written back to
                        // the payer like the row children.
                        AllgemeinOF.SetWertBankverbindung(e, bankverbindung);

                        if (TAA != null && TAA.GetBeitragszahler() != null)
                        {
                            TAA.GetBeitragszahler().SetBankverbindung(bankverbindung);
                        }
                    }
                    break;
                case "GruppeButtonZeile":
                    // Only the first child of the button row is looked at; an empty or null
                    // KindInfos leaves the case with no effect.
                    if ((e.KindInfos != null) && e.KindInfos.Count > 0)
                    {
                        BT_ErfassungsfeldInfo ee = e.KindInfos[0];
                        if (ee.Schluessel == "ButtonZeigeKontonummerBLZ")
                        {
                            // When the show-account-number button carries the Aktualisiert flag,
                            // the technical value ZeigeKontonummerBLZ is set to an empty string
                            // and the flag removed, so this reset runs once per click and not on
                            // every later pass.
                            if (ee.Kennzeichen != null && ee.Kennzeichen.ToString().Contains("Aktualisiert"))
                            {
                                TechnischeDaten.SetzeWertZuSchluessel("ZeigeKontonummerBLZ", "");
                                ee.RemoveKennzeichen(BT_Kennzeichen.Aktualisiert);
                            }
                        }
                    }
                    break;
                case "KontonummerAuszahlung":
                case "KontoinhaberAuszahlung":
                case "BLZAuszahlung":
                case "InstitutAuszahlung":
                case "ZeileBLZInstitutAuszahlung":
                case "IBANAuszahlung":
                case "BICAuszahlung":
                case "SEPAGeldinstitutAuszahlung":
                case "ZeileIBANAuszahlung":
                    // Payout fields work on the policyholder's account of type
                    // AuszahlungskontoSchaden_02; it is fetched again on each call and, unlike the
                    // premium account, is neither cached nor written back.
                    if (this.TAA != null)
                    {
                        BT_Bankverbindung bg = TAA.GetVersicherungsnehmer().GetBankverbindung(BT_ST_TypDerBankverbindung.AuszahlungskontoSchaden_02);
                        // Payout rows are opened the same way as the premium rows: each child
                        // field is set on the account.
                        if (e.Schluessel == "ZeileBLZInstitutAuszahlung")
                        {
                            foreach (BT_ErfassungsfeldInfo e2 in e.KindInfos)
                            {
                                AllgemeinOF.SetWertBankverbindung(e2, bg);
                            }
                        }
                        else if (e.Schluessel == "ZeileIBANAuszahlung")
                        {
                            foreach (BT_ErfassungsfeldInfo e2 in e.KindInfos)
                            {
                                AllgemeinOF.SetWertBankverbindung(e2, bg);
                            }
                        }
                        else
                        {
                            AllgemeinOF.SetWertBankverbindung(e, bg);
                        }

                    }
                    break;
                // The account holder is set through SetWertKontoinhaberObj on the payer, not on
                // the policyholder.
                case "Kontoinhaber":
                    if (TAA != null)
                    {
                        SetWertKontoinhaberObj(e, TAA.GetBeitragszahler());
                    }
                    break;
                default:
                    // Identification groups are skipped when the field says its setter must not be
                    // called.
                    if (e.Schluessel.StartsWith("GruppeIdentifizierung") &&
                        !e.IstSetterNichtAufrufen()
                        )
                    {
                        foreach (BT_ErfassungsfeldInfo efi in e.KindInfos)
                        {
                            // Identity and anti-money-laundering fields belong to the
                            // policyholder, while Berechtigter goes to the TAA and all other
                            // children go to the beneficial owner.
                            if (efi.Schluessel == "Geburtsort"
                                || efi.Schluessel == "Staatsangehoerigkeit"
                                || efi.Schluessel == "Ausweistyp"
                                || efi.Schluessel == "Ausweisnummer"
                                || efi.Schluessel == "AusweisBehoerde"
                                || efi.Schluessel == "AusweisGueltigBis"
                                || efi.Schluessel == "L300_002"
                                || efi.Schluessel == "GeldwaescheRegister"
                                || efi.Schluessel == "GeldwaescheGruendungsdokumenten"
                                )
                            {
                                if (this.TAA != null)
                                {
                                    BT_BasisOF.SetWertPerson(efi, TAA.GetVersicherungsnehmer());
                                }
                            }
                            else if (efi.Schluessel == "Berechtigter")
                            {
                                AllgemeinOF.SetWertTAA(efi, this.TAA);
                            }
                            else if (efi.Schluessel == "ArbeitgeberAnsprechpartner")
                            {
                                // The contact person and its function are set on the beneficial
                                // owner here, unlike the top-level keys above, which use the
                                // payer.
                                if (this.TAA != null) SetWertAnsprechparnter(efi, TAA.GetWirtschaftlichBerechtigten(), TAA);
                            }
                            else if (efi.Schluessel == "FunktionDesAnsprechpartners")
                            {
                                if (this.TAA != null)
                                {
                                    BT_JuristischePerson bj = TAA.GetWirtschaftlichBerechtigten() as BT_JuristischePerson;
                                    if (bj != null) TAA.SetAnsprechpartnerFunktion(bj, efi.WertText());
                                }
                            }
                            else
                            {
                                // Any child not matched above is treated as a personal field of
                                // the beneficial owner.
                                if (this.TAA != null)
                                {
                                    BT_BasisOF.SetWertPerson(efi, TAA.GetWirtschaftlichBerechtigten());
                                }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// GLOBAL: Setzen der Object-Werte aus der EFI für Allgemeine "Oberflächenteile", die an der TAA (VS, etc) hängen.
        /// In dieser Klasse sind beispielsweise Werte des Antrags gesetzt, daher wird die BL Antrag setzen hier aufgerufen.
        /// </summary>
        /// <param name="_erfassungsfeldinfo">die EF-Info</param>
        /// <param name="_partner">das Objekt, auf das gesetzt werden soll: Beitragszahler, VN(También WL_Berechtigter, etc).</param>
        private void SetWertPersonendaten(BT_ErfassungsfeldInfo _erfassungsfeldinfo, BT_Partner _partner)
        {
            // Each child of the group is routed on its own key; the key of the group itself only
            // matters for AnredeTitel.
            foreach (BT_ErfassungsfeldInfo efi in _erfassungsfeldinfo.KindInfos)
            {
                // These keys are application-wide answers and go to the TAA no matter which
                // partner the group belongs to.
                if (efi.Schluessel == "VNisVP"
                    || efi.Schluessel == "Anbieterwechsel"
                    || efi.Schluessel == "Berechtigter"
                    || efi.Schluessel == "KundeVersichern"
                    || efi.Schluessel == "EinePersionHatPep"
                    || efi.Schluessel == "VermoegensHerkunft"
                    || efi.Schluessel == "SonsitgeVermoegensHerkunft"
                    || efi.Schluessel == "MittelherkuftArbeitgeber"
                    || efi.Schluessel == "MittelherkuftEintrittsdatum")
                {
                    AllgemeinOF.SetWertTAA(efi, this.TAA);
                }
                else if (efi.Schluessel == "MittelherkuftZweckDesVertragsabschlusses"
                    || efi.Schluessel == "MittelherkuftGrundDerVertragskonstellation"
                    || efi.Schluessel == "MittelherkuftWeitereVersicherungen")
                {
                    // These source-of-funds answers are stored on the application, not on a
                    // partner.
                    BT_BasisOF.SetWertAntrag(efi, this.Antrag);
                }
                else if (efi.Schluessel == "AnredeTitel")
                {
                    // Only the exact main address group keys put the salutation on the TAA; groups
                    // matched by Contains below put it on the partner, and any other group sets no
                    // salutation at all.
                    if (_erfassungsfeldinfo.Schluessel == "GruppeAnschrift"
                        || _erfassungsfeldinfo.Schluessel == "GruppeAnschriftKunde"
                        || _erfassungsfeldinfo.Schluessel == "GruppeAnschriftArbeitgeber")
                    {
                        AllgemeinOF.SetWertTAA(efi.KindInfos.FirstOrDefault(k => k.Schluessel == "Anrede"), this.TAA);
                    }
                    else if (_erfassungsfeldinfo.Schluessel.Contains("GruppeAnschriftVP") ||
                        _erfassungsfeldinfo.Schluessel.Contains("GruppeWirtschaftlichBerechtigter")
                        )
                    {
                        // VP-Anrede immer an den VP setzen
                        BT_BasisOF.SetWertPerson(efi.KindInfos.FirstOrDefault(k => k.Schluessel == "Anrede"), _partner);
                    }
                    // The title is always stored on the partner, whichever group it came from.
                    BT_BasisOF.SetWertPerson(efi.KindInfos.FirstOrDefault(k => k.Schluessel == "Titel"), _partner);
                }
                else if (efi.Schluessel == "NameDesAlterenAnbieters"
                    || efi.Schluessel == "AlteVertragsnummer"
                    || efi.Schluessel == "HatKuendigungsschreiben")
                {
                    // The first BT_AnbieterWechsel in the extra application data is used; if there
                    // is none, FirstOrDefault passes null and SetWertAnbieterWechsel returns
                    // without writing.
                    SetWertAnbieterWechsel(efi, Antrag.ZusaetzlicheAntragsdaten.OfType<BT_AnbieterWechsel>().FirstOrDefault());
                }
                else if (efi.Schluessel == "ArbeitgeberAnsprechpartner")
                {
                    SetWertAnsprechparnter(efi, _partner, TAA);
                }
                else if (efi.Schluessel == "FunktionDesAnsprechpartners")
                {
                    // A partner that is not a legal person is passed on as null.
                    TAA.SetAnsprechpartnerFunktion(_partner as BT_JuristischePerson, efi.WertText());
                }
                else if (efi.Schluessel == "Verwandtschaftsgrad"
                    || efi.Schluessel == "sonstigeBeziehung")
                {
                    // The relationship is stored between this partner and the policyholder of the
                    // application.
                    BT_BasisOF.SetWertPartnerBeziehungZuVn(efi, _partner, Antrag.GetVersicherungsnehmer());
                }
                else if (efi.Schluessel == "IstErziehungsberechtigt")
                {
                    // The custody flag is set once for each insured person who counts as a child
                    // of the application; with no children nothing is written.
                    foreach (var vp in base.GetVersichertePersonen().Where(vp => vp.IstKind(Antrag)))
                    {
                        AllgemeinOF.SetWertIstErziehungsberechtigt(efi, Antrag.GetVersicherungsnehmerAlsPerson(), vp);
                    }
                }
                else if (efi.Schluessel == "GruppeAnschriftWunschbestatter")
                {
                    // Funeral-wish address fields do not go to the partner passed in but to the
                    // person returned by getGewuenschterBestatter.
                    foreach (BT_ErfassungsfeldInfo efiWB in efi.KindInfos)
                    {
                        BT_BasisOF.SetWertPerson(efiWB, getGewuenschterBestatter());
                    }
                }
                else if (efi.Schluessel == "GruppeAnschrift")
                {
                    // A nested address group is handled by calling this method again with the same
                    // partner.
                    SetWertPersonendaten(efi, _partner);
                }
                else if (efi.Schluessel == "EMailWiederholen")
                {
                    // The repeated e-mail entry is found by type EMail_50 and the text
                    // Wiederholung in its address, so later calls update the same entry instead of
                    // adding new ones.
                    BT_Kommunikationsverbindung k = _partner.Kommunikationsverbindung.Where(_komm => (_komm.ArtID.HasValue ? _komm.ArtID.Value == BT_ST_Kommunikationstyp.EMail_50 : false) && _komm.Kommunikationsadresse.Contains("Wiederholung")).FirstOrDefault();
                    if (k == null)
                    {
                        k = new BT_Kommunikationsverbindung();
                        k.ArtID = BT_ST_Kommunikationstyp.EMail_50;
                        _partner.Kommunikationsverbindung.Add(k);
                    }

                    // The marker is written in front of the value, e.g. the value abc is stored as
                    // Wiederholungabc, which is what lets the search above find it next time.
                    k.Kommunikationsadresse = "Wiederholung" + efi.WertText();
                }
                else if (efi.Schluessel == "ExpanderTG6")
                {
                    foreach (BT_ErfassungsfeldInfo expander in efi.KindInfos)
                    {
                        // Inside the expander the member name has its own setter that also gets
                        // the TAA; every other child goes to the general person setter.
                        if (expander.Schluessel == "NamedesMitglieds")
                        {
                            SetWertNamedesMitglieds(expander, _partner as BT_Person, TAA);
                        }
                        else
                        {
                            SetWertPersonObj(expander, _partner);
                        }
                    }
                }
                else if (efi.Schluessel == "MittelherkuftAngabenZumUnternehmen"
                    || efi.Schluessel == "MittelherkuftFirmenumsatzLaufendesJahr"
                    || efi.Schluessel == "MittelherkuftFirmenumsatzLetztesJahr"
                    || efi.Schluessel == "MittelherkuftFirmenumsatzVorletztesJahr"
                    || efi.Schluessel == "MittelherkuftGruendungsdatum"
                    || efi.Schluessel == "MittelherkuftAnzahlDerMitarbeiter")
                {
                    // Company data is stored on the first employer listed for this partner's
                    // PartnerID.
                    SetWertPerson(efi, (TAA.GetArbeitgeber(_partner.PartnerID)).FirstOrDefault());
                }
                else if (efi.Schluessel.Contains("WeitererStaatderSteueransaessigkeit"))
                {
                    // Further tax residence countries are handled through the technical data as
                    // well as the person.
                    BT_BasisOF.SetWertWeitererStaatDerSteueransaessigkeit(efi, _partner as BT_Person, TechnischeDaten);
                }
                else
                {
                    // All remaining keys are plain person fields of the partner passed in.
                    SetWertPerson(efi, _partner);
                    // After a new occupation, the occupation clause and occupation key of the
                    // person are worked out again from it.
                    if (efi.Schluessel == "Beruf")
                    {
                        BT_LebenBerufe.SetBerufeklauselUndBerufsschluessel(_partner as BT_Person);
                    }
                }
            }
        }

        /// <summary>
        /// Methode zum Setzen des Ansprechpartners am Geschäftsvorgang bzw. GmbH/AG
        /// </summary>
        /// <param name="_erfassungsfeldInfo">Das zu übertragende Feld</param>
        /// <param name="_partner">Das Partner-Objekt, dessen Ansprechpartner entsprechend gesetzt wird</param>
        /// <param name="_geschaeftsvorgang">der '_partner' und sein Ansprechpartner steckt in diesem Geschaeftsvorgang</param>
        /// <seealso cref="SetWertPersonendaten(BT_ErfassungsfeldInfo, BT_Partner)"/>
        /// <seealso cref="BT_Partner"/>
        public static void SetWertAnsprechparnter(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Partner _partner, BT_Geschaeftsvorgang _geschaeftsvorgang)
        {
            // Any null argument or a field flagged not to call setters ends the method without
            // changes.
            if (_erfassungsfeldInfo == null) return;
            if (_partner == null) return;
            if (_erfassungsfeldInfo.IstSetterNichtAufrufen()) return;

            // überträgt das Feld
            if (_erfassungsfeldInfo.Schluessel == "ArbeitgeberAnsprechpartner"
                && _geschaeftsvorgang != null)
            {
                _geschaeftsvorgang.SetAnsprechpartnerName(_partner as BT_JuristischePerson, _erfassungsfeldInfo.WertText());
            }
        }

        /// <summary>
        /// ELEMENTAR: Setzen BT_Person (Feld: Kontoinhaber) für Elementarfunktionalitäten. Allgemeine Funktionsaufrufe zu Setzen von Processingswerten (zB Name zusammensetzen),
        /// die von mehreren BL's benützen werden. --> Bestandsklasse         
        /// </summary>
        /// <remarks>In diese Methode nur die relevanten Felder hinzufügen.</remarks>
        /// <param name="_erfassungsfeldInfo">das EF: Kontoinhaber</param>
        /// <param name="_person">die BT_Person für den Kontoinhaber</param>
        private static object SetWertKontoinhaber(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Person _person)
        {
            // Returns null on every path; the only effect is on the person passed in.
            if (_erfassungsfeldInfo == null) return null;
            if (_person == null) return null;

            switch (_erfassungsfeldInfo.Schluessel)
            {
                case "Kontoinhaber":
                    // The name text is split at the first space: Anna Maria Muster gives Vorname
                    // Anna and Name Maria Muster.
                    string s = _erfassungsfeldInfo.WertText();
                    if (!string.IsNullOrEmpty(s))
                    {
                        if (s.IndexOf(' ') != -1)
                        {
                            _person.Vorname = s.Substring(0, s.IndexOf(' '));
                            _person.Name = s.Substring(s.IndexOf(' ') + 1);
                        }
                        else
                        {
                            // Without a space the whole text becomes the surname and the first
                            // name is left as it was; an empty or null text changes nothing.
                            _person.Name = s;
                        }
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// KRANKEN: Setzen von 'Anbieterwechsel' (VVS-alt). Alle anderen Werte, haben das Ojekt: "Antrag". (SetWert..: zB Outputfelder von einem Bausteintyp, die von mehreren BL's
        /// benützt werden. --> Bestandsklasse        
        /// </summary>
        /// <param name="_erfassungsfeldInfo">eines der ER-Infos: NameDesAlterenAnbieters,AlteVertragsnummer oder HatKuendigungsschreiben </param>
        /// <param name="_anbieterwechsel">das Anbieterwechsel-Objekt, das entsprechend gesetzt werden soll</param>
        private void SetWertAnbieterWechsel(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_AnbieterWechsel _anbieterwechsel)
        {
            // Null inputs or a field flagged not to call setters leave the change of provider
            // untouched.
            if (_erfassungsfeldInfo == null) return;
            if (_anbieterwechsel == null) return;
            if (_erfassungsfeldInfo.IstSetterNichtAufrufen()) return;

            switch (_erfassungsfeldInfo.Schluessel)
            {
                case "NameDesAlterenAnbieters":
                    string sAltesUnternehmen = _erfassungsfeldInfo.WertText();
                    // A null value is skipped, so an unanswered field keeps an earlier stored
                    // value.
                    if (sAltesUnternehmen == null) break;
                    // The record of the former insurance is created on first use, so each of the
                    // two text fields can be set in any order.
                    if (_anbieterwechsel.VorNebenVersicherung == null) _anbieterwechsel.VorNebenVersicherung = new BT_VorNebenVersicherung();
                    _anbieterwechsel.VorNebenVersicherung.Versicherungsunternehmen = new BT_Versicherungsunternehmen(sAltesUnternehmen);
                    break;
                case "AlteVertragsnummer":
                    string sAlteVsNr = _erfassungsfeldInfo.WertText();
                    if (sAlteVsNr == null) break;
                    if (_anbieterwechsel.VorNebenVersicherung == null) _anbieterwechsel.VorNebenVersicherung = new BT_VorNebenVersicherung();
                    // The list is cleared before adding, so exactly one former contract number is
                    // kept however often the field is set.
                    _anbieterwechsel.VorNebenVersicherung.Vertragsnummer.Clear();
                    _anbieterwechsel.VorNebenVersicherung.Vertragsnummer.Add(new BT_Vertragsnummer() { Versicherungsscheinnummer = sAlteVsNr });
                    break;
                case "HatKuendigungsschreiben":
                    bool? bKopieVonKuendigung = _erfassungsfeldInfo.WertBool();
                    // A null answer keeps the earlier value of the flag.
                    if (bKopieVonKuendigung != null) _anbieterwechsel.KopieDesKuendigungsschreibens = bKopieVonKuendigung;
                    break;
            }
        }

        /// <summary>
        /// KRANKEN: Setzen der Gruppenvertragsdaten
        /// </summary>
        /// <param name="_erfassungsfeldInfo">das EF (Gruppenvertragsnummer etc.)</param>
        /// <param name="_gvPartner">der BT_PARTNER</param>
        public void SetWertGvPartner(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _gvPartner)
        {
            // The partner comes in as object; anything that is not a BT_Partner is ignored.
            if (_erfassungsfeldInfo == null) return;
            if (_gvPartner == null) return;
            if (!(_gvPartner is BT_Partner)) return;

            BT_Partner gvPart = _gvPartner as BT_Partner;

            // The group contract data is created before the key is checked, so even an unmatched
            // key leaves an empty BT_Gruppenvertragspartner on the partner.
            if (gvPart.Gruppenvertragspartner == null) gvPart.Gruppenvertragspartner = new BT_Gruppenvertragspartner();

            switch (_erfassungsfeldInfo.Schluessel)
            {
                case "Gruppenvertragspartner":
                    // The free-text group partner is only taken for health-only applications; with
                    // a life part the field is ignored.
                    if (TAA.HatKranken() && !TAA.HatLeben())
                    {
                        string sGP = _erfassungsfeldInfo.WertText();

                        //Setzen ID "Sonstige" 
                        gvPart.Gruppenvertragspartner.SetID(BT_STE_GruppenvertragspartnerErweitert.SonstigerGruppenvertragspartner.ToString());
                        gvPart.Gruppenvertragspartner.NameSonstigerGruppenvertragspartner = sGP;
                    }
                    break;
                case "VertragspartnerSonstige":
                    // For another contract partner the ID is cleared and the text becomes the
                    // partner's own name.
                    gvPart.Gruppenvertragspartner.ID = null;
                    gvPart.Name = _erfassungsfeldInfo.WertText();
                    break;
                case "Gruppenvertragsnummer":
                case "SonstigeGruppenvertragsnummer":
                    string s = _erfassungsfeldInfo.WertText();
                    // A seven-character number gets two dots: 1234567 becomes 123.4567 after the
                    // first insert and 123.456.7 after the second; any other length is stored as
                    // entered.
                    if (s != null && s.Count() == 7)
                    {
                        s = s.Insert(3, ".");
                        s = s.Insert(7, ".");
                    }
                    gvPart.Gruppenvertragspartner.Gruppenvertragsnummer = s;
                    break;
                case "GruppenvertragMitgliedsnummer":
                    gvPart.Gruppenvertragspartner.Mitgliedsnummer = _erfassungsfeldInfo.WertText();
                    break;
                case "GruppenvertragspartnerBeziehung":
                    // The application is linked to this partner by its PartnerID, creating the
                    // link object on first use.
                    if (Antrag.GruppenvertragspartnerId == null) Antrag.GruppenvertragspartnerId = new BT_GruppenvertragspartnerId();
                    Antrag.GruppenvertragspartnerId.PartnerID = gvPart.PartnerID;

                    // The membership status is taken from the field's text, converted to the enum
                    // by GetEnumAusText.
                    gvPart.Gruppenvertragspartner.Mitgliedsstatus = _erfassungsfeldInfo.WertText().GetEnumAusText<BT_ST_Mitgliedsstatus>();
                    break;
            }
        }

        /// <summary>
        /// Kranken: Setzen AVWL-Wünsche (Objekte)
        /// </summary>
        /// <param name="_AvwlWuensche">die Ef-Info vom Typ bool?</param>
        /// <param name="_taa">TAA auf die gesetzt werden soll</param>
        private static void SetWertAVWLWuensche(bool? _AvwlWuensche, BT_TAA _taa)
        {
            // The value goes to the allowance pension data of the first life product of the TAA;
            // with no life product or no such pension data nothing is written.
            BT_Produkt pr = _taa.GetErstesLebenProdultVonTAA();
            if (pr != null)
            {
                BT_ZulagenRente zz = pr.GetZulagenRenteHV();
                if (zz != null)
                {
                    // A null value is stored as it is, clearing an earlier choice.
                    zz.ZulagenDaten.AVWL = _AvwlWuensche;
                }
            }
        }
    }
}
