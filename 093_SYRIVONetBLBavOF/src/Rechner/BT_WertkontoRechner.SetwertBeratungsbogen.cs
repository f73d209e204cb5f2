/*
 * Copies the fields of an entered advisory form onto the calculator's data model. Each
 * BT_ErfassungsfeldInfo is dispatched by its Schluessel to a case that reads the value through
 * WertText, WertBool, WertZahl, WertDezimal or WertDatum and writes it into
 * BeratungsbogenArbeitgeber, BeratungsbogenArbeitnehmer, Arbeitgeber, Unternehmensdaten,
 * VersichertePerson or PartnerListe. Keys without a case are treated as groups: their KindInfos go
 * back through the same method, so nested forms flatten onto one model. Most cases find or create
 * their target object first, so those fields can arrive in any order, while the details of an
 * existing value account need an object that an earlier field created. Some keys hand off to
 * SetWert, SetWertWunsch, SetWertErlaeuterung or BT_LebenOF helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.BavOF.Auswahllisten;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    public partial class BT_WertkontoRechner : BT_BavOF
    {
        /// <summary>
        /// Fields are applied in list order, so when two fields carry the same key, the later value
        /// wins for plain assignments. The list itself must not be null, because foreach on a null
        /// reference throws, and the default case passes KindInfos straight back into this method.
        /// </summary>
        private void SetwertBeratungsbogen(List<BT_ErfassungsfeldInfo> efis)
        {
            foreach (BT_ErfassungsfeldInfo efi in efis)
            {
                // Only the key decides the branch. The field's type or position in the form plays
                // no part, so two fields with equal keys in different groups land in the same
                // case.
                string schluessel = efi.Schluessel;
                // A C# switch on strings compares ordinally and is case-sensitive. So "name" and
                // "vorname" here fill the conversation partner, while "Vorname" and "Nachname"
                // further down fill the insured employee, and "funktion" differs from
                // "FunktionAnsprechpartner".
                switch (schluessel)
                {
                    // Maps a three-way choice to a nullable flag. "vorhanden" gives true,
                    // "nichtVorhanden" gives false, and any other text, including an empty one,
                    // resets the flag to null (not answered).
                    case "beratungsprotokollEingereicht":
                        {
                            // WertText is read again in the else-if instead of once, so both
                            // comparisons depend on it returning the same text on each call.
                            if (efi.WertText() == "vorhanden")
                            {
                                BeratungsbogenArbeitgeber.Vorhanden = true;
                            }
                            else if (efi.WertText() == "nichtVorhanden")
                            {
                                BeratungsbogenArbeitgeber.Vorhanden = false;
                            }
                            else
                            {
                                // The null branch also means an unrecognised option from the form
                                // clears a previously stored true or false.
                                BeratungsbogenArbeitgeber.Vorhanden = null;
                            }
                        }
                        break;

                    #region Gespraechspartner

                    // The conversation partner is kept in two places: a BT_GespraechsPartner on
                    // the advisory form that holds only a PartnerID, and a BT_Person in
                    // PartnerListe that holds the actual name data. This case and the next two
                    // link the two through that ID.
                    case "name":
                        {
                            BT_Person person = null;
                            BT_BeratungArbeitgeber beratungArbeitgeber = BeratungsbogenArbeitgeber;
                            // With no conversation partner yet, a fresh GUID string becomes the
                            // shared key. The same ID goes into the new person and into the new
                            // form entry, and the person is appended to PartnerListe so that later
                            // lookups find it.
                            if (beratungArbeitgeber.Gespraechspartner == null)
                            {
                                person = new BT_Person { PartnerID = Guid.NewGuid().ToString() };
                                beratungArbeitgeber.Gespraechspartner = new BT_GespraechsPartner { PartnerID = person.PartnerID };
                                PartnerListe.Add(person);
                            }
                            else
                            {
                                // An existing form entry is resolved by exact PartnerID match. If
                                // nothing matches, or the match is a partner that is not a
                                // BT_Person, the as-cast yields null and the fallback below runs.
                                person = (PartnerListe.FirstOrDefault(x => x.PartnerID == beratungArbeitgeber.Gespraechspartner.PartnerID) as BT_Person);
                                if (person == null)
                                {
                                    // The fallback reuses the form's existing PartnerID rather
                                    // than a new GUID, so the form entry stays valid and points at
                                    // the newly added person.
                                    person = new BT_Person { PartnerID = beratungArbeitgeber.Gespraechspartner.PartnerID };
                                    PartnerListe.Add(person);
                                }
                            }

                            // After the find-or-create above, person is never null here, so the
                            // name is always written, even when the field is empty.
                            person.Name = efi.WertText();
                        }
                        break;

                    // Same find-or-create as for "name", so whichever of name, vorname or funktion
                    // comes first creates the partner, and the others attach to it. Example:
                    // funktion arrives first, creates ID g1, and vorname then finds g1 in
                    // PartnerListe.
                    case "vorname":
                        {
                            BT_Person person = null;
                            BT_BeratungArbeitgeber beratungArbeitgeber = BeratungsbogenArbeitgeber;
                            if (beratungArbeitgeber.Gespraechspartner == null)
                            {
                                // First field for a partner that does not exist yet: a new GUID
                                // links the form entry and the person, exactly as in the "name"
                                // case.
                                person = new BT_Person { PartnerID = Guid.NewGuid().ToString() };
                                beratungArbeitgeber.Gespraechspartner = new BT_GespraechsPartner { PartnerID = person.PartnerID };
                                PartnerListe.Add(person);
                            }
                            else
                            {
                                // Lookup through the stored PartnerID. A missing or non-person
                                // match falls through to the fallback that reuses the ID.
                                person = (PartnerListe.FirstOrDefault(x => x.PartnerID == beratungArbeitgeber.Gespraechspartner.PartnerID) as BT_Person);
                                if (person == null)
                                {
                                    person = new BT_Person { PartnerID = beratungArbeitgeber.Gespraechspartner.PartnerID };
                                    PartnerListe.Add(person);
                                }
                            }

                            // Only the first name is written, so other person data set by the
                            // sibling cases is kept.
                            person.Vorname = efi.WertText();
                        }
                        break;

                    // Third copy of the conversation-partner find-or-create. It differs from
                    // "name" and "vorname" only in the property written at the end.
                    case "funktion":
                        {
                            BT_Person person = null;
                            BT_BeratungArbeitgeber beratungArbeitgeber = BeratungsbogenArbeitgeber;
                            if (beratungArbeitgeber.Gespraechspartner == null)
                            {
                                // New partner: the GUID string links the form entry and the
                                // BT_Person appended to PartnerListe.
                                person = new BT_Person { PartnerID = Guid.NewGuid().ToString() };
                                beratungArbeitgeber.Gespraechspartner = new BT_GespraechsPartner { PartnerID = person.PartnerID };
                                PartnerListe.Add(person);
                            }
                            else
                            {
                                // Existing partner: resolved by PartnerID. A null result triggers
                                // creation with the same ID.
                                person = (PartnerListe.FirstOrDefault(x => x.PartnerID == beratungArbeitgeber.Gespraechspartner.PartnerID) as BT_Person);
                                if (person == null)
                                {
                                    person = new BT_Person { PartnerID = beratungArbeitgeber.Gespraechspartner.PartnerID };
                                    PartnerListe.Add(person);
                                }
                            }

                            // Funktion is stored on the person, not on the form entry, so it
                            // travels with the partner in PartnerListe.
                            person.Funktion = efi.WertText();
                        }
                        break;

                    #endregion Gespraechspartner

                    #region Weitere Gespraechsteilnehmer

                    // Extra participants are positional: index 0 of WeitereGespraechsTeilnehmer
                    // belongs to this key and index 1 to "weitereGespraechsteilnehmer2". Each
                    // entry links to a BT_Person in PartnerListe through PartnerID.
                    case "weitereGespraechsteilnehmer1":
                        {
                            BT_Person person = null;
                            BT_BeratungArbeitgeber beratungArbeitgeber = BeratungsbogenArbeitgeber;
                            // Three states are handled: no entry yet, an entry with a PartnerID,
                            // and an entry whose PartnerID is null. The null case occurs when the
                            // second-participant case ran first and inserted a blank entry at
                            // index 0 to reach index 1.
                            if (beratungArbeitgeber.WeitereGespraechsTeilnehmer.Count == 0)
                            {
                                // Empty list: a new GUID is shared by the new person and the first
                                // list entry.
                                person = new BT_Person { PartnerID = Guid.NewGuid().ToString() };
                                beratungArbeitgeber.WeitereGespraechsTeilnehmer.Add(new BT_GespraechsPartner { PartnerID = person.PartnerID });
                                PartnerListe.Add(person);
                            }
                            else if (beratungArbeitgeber.WeitereGespraechsTeilnehmer[0].PartnerID != null)
                            {
                                // Entry with an ID: the person is looked up in PartnerListe. If it
                                // is absent or not a BT_Person, a person carrying the same ID is
                                // added below.
                                person = (PartnerListe.FirstOrDefault(x => x.PartnerID == beratungArbeitgeber.WeitereGespraechsTeilnehmer[0].PartnerID) as BT_Person);
                                if (person == null)
                                {
                                    person = new BT_Person { PartnerID = beratungArbeitgeber.WeitereGespraechsTeilnehmer[0].PartnerID };
                                    PartnerListe.Add(person);
                                }
                            }
                            else
                            {
                                // Placeholder entry without an ID: it is kept in place and only
                                // given a new GUID, so the position at index 0 and any existing
                                // entry at index 1 stay unchanged.
                                person = new BT_Person { PartnerID = Guid.NewGuid().ToString() };
                                beratungArbeitgeber.WeitereGespraechsTeilnehmer[0].PartnerID = person.PartnerID;
                                PartnerListe.Add(person);
                            }

                            // Only the name is captured for extra participants. No first name or
                            // function field exists for them in this switch.
                            person.Name = efi.WertText();
                        }
                        break;

                    // Targets index 1 of WeitereGespraechsTeilnehmer, so index 0 has to exist
                    // first.
                    case "weitereGespraechsteilnehmer2":
                        {
                            BT_Person person = null;
                            BT_BeratungArbeitgeber beratungArbeitgeber = BeratungsbogenArbeitgeber;
                            // If the first participant has not been set yet, a blank entry with a
                            // null PartnerID is inserted as a placeholder. Example: an empty list
                            // plus this field gives [blank, p2], and a later
                            // "weitereGespraechsteilnehmer1" fills the blank through its null-ID
                            // branch.
                            if (beratungArbeitgeber.WeitereGespraechsTeilnehmer.Count == 0)
                                beratungArbeitgeber.WeitereGespraechsTeilnehmer.Add(new BT_GespraechsPartner());

                            // Exactly one entry means index 1 is missing: a new GUID links a
                            // second form entry and a new person.
                            if (beratungArbeitgeber.WeitereGespraechsTeilnehmer.Count == 1)
                            {
                                person = new BT_Person { PartnerID = Guid.NewGuid().ToString() };
                                beratungArbeitgeber.WeitereGespraechsTeilnehmer.Add(new BT_GespraechsPartner { PartnerID = person.PartnerID });
                                PartnerListe.Add(person);
                            }
                            else if (beratungArbeitgeber.WeitereGespraechsTeilnehmer[1].PartnerID != null)
                            {
                                // Two or more entries with an ID at index 1: look the person up,
                                // and add one with that ID if none matches.
                                person = (PartnerListe.FirstOrDefault(x => x.PartnerID == beratungArbeitgeber.WeitereGespraechsTeilnehmer[1].PartnerID) as BT_Person);
                                if (person == null)
                                {
                                    person = new BT_Person { PartnerID = beratungArbeitgeber.WeitereGespraechsTeilnehmer[1].PartnerID };
                                    PartnerListe.Add(person);
                                }
                            }
                            else
                            {
                                // Index 1 exists but has no ID: give it a fresh GUID and a
                                // matching person, keeping its place in the list.
                                person = new BT_Person { PartnerID = Guid.NewGuid().ToString() };
                                beratungArbeitgeber.WeitereGespraechsTeilnehmer[1].PartnerID = person.PartnerID;
                                PartnerListe.Add(person);
                            }
                            // Like the first-participant case, person is non-null on every path,
                            // so the name is always written.
                            person.Name = efi.WertText();
                        }
                        break;

                    #endregion Weitere Gespraechsteilnehmer

                    #region Vorkenntnisse Kunde

                    // The three prior-knowledge flags share one helper that receives the raw key,
                    // so the helper, not this switch, decides which property of
                    // BeratungsbogenArbeitgeber each key sets.
                    case "KundeBenoetigtUmfassendeBeratung":
                    case "KundeVertrautAufgrundBerufserfahrung":
                    case "KundeBereitsDurchSpezialistenAufgeklaert":
                        {
                            BT_LebenOF.SetBeratungVorkenntisseKunde(efi.Schluessel, efi.WertBool(), BeratungsbogenArbeitgeber);
                        }
                        break;

                    // A text field on the optional BT_BeratungVorkenntnisKunde object, which is
                    // created on first non-blank input.
                    case "KundeAufgeklaertFallsJaDurch":
                        {
                            string aufgeklaertDurch = efi.WertText();

                            // A blank or whitespace value sets the whole BeratungVorkenntnisKunde
                            // to null, not just AufgeklaertDurch. Any VerwendeteInformation stored
                            // earlier goes with it, so the order of these two fields affects the
                            // result.
                            if (string.IsNullOrWhiteSpace(aufgeklaertDurch))
                            {
                                BeratungsbogenArbeitgeber.BeratungVorkenntnisKunde = null;
                            }
                            else
                            {
                                // Created lazily so that a non-blank value never hits a null
                                // object, whichever of the two text fields arrives first.
                                if (BeratungsbogenArbeitgeber.BeratungVorkenntnisKunde == null)
                                {
                                    BeratungsbogenArbeitgeber.BeratungVorkenntnisKunde = new BT_BeratungVorkenntnisKunde();
                                }

                                BeratungsbogenArbeitgeber.BeratungVorkenntnisKunde.AufgeklaertDurch = aufgeklaertDurch;
                            }
                        }
                        break;

                    // Mirrors "KundeAufgeklaertFallsJaDurch" for the second text property. A blank
                    // value likewise drops the whole object, including AufgeklaertDurch.
                    case "KundeBeratungVerwendeteInformationen":
                        {
                            string verwendeteInformationen = efi.WertText();

                            // Whitespace-only input counts as blank here, because
                            // string.IsNullOrWhiteSpace is used rather than an empty check.
                            if (string.IsNullOrWhiteSpace(verwendeteInformationen))
                            {
                                BeratungsbogenArbeitgeber.BeratungVorkenntnisKunde = null;
                            }
                            else
                            {
                                // Reuses an object created by the sibling field so that both texts
                                // can coexist when both are non-blank.
                                if (BeratungsbogenArbeitgeber.BeratungVorkenntnisKunde == null)
                                {
                                    BeratungsbogenArbeitgeber.BeratungVorkenntnisKunde = new BT_BeratungVorkenntnisKunde();
                                }

                                BeratungsbogenArbeitgeber.BeratungVorkenntnisKunde.VerwendeteInformation = verwendeteInformationen;
                            }
                        }
                        break;

                    // Passes the date through the same BT_LebenOF helper as the flags above, keyed
                    // by Schluessel, so the helper handles where the date is stored.
                    case "KundeAufgeklaertAm":
                        {
                            BT_LebenOF.SetBeratungVorkenntisseKunde(efi.Schluessel, efi.WertDatum(), BeratungsbogenArbeitgeber);
                        }
                        break;

                    #endregion Vorkenntnisse Kunde

                    #region Arbeitgeber

                    // Choice between business phone and fax for the employer's single phone-style
                    // connection. The connection is the first entry typed Telefon or Telefax_40,
                    // and this case changes only its type.
                    case "Auswahl":
                        {
                            // "Auswahl" and "Telefon" use the same search, so once an entry with
                            // either type exists, both fields edit that one entry instead of
                            // adding a second.
                            var kv = Arbeitgeber.Kommunikationsverbindung.FirstOrDefault(x => x.ArtID == BT_ST_Kommunikationstyp.Telefon || x.ArtID == BT_ST_Kommunikationstyp.Telefax_40);
                            if (kv == null)
                            {
                                // No matching entry: a blank connection is appended and then typed
                                // just below. The assignment inside Add keeps kv pointing at the
                                // new entry.
                                Arbeitgeber.Kommunikationsverbindung.Add(kv = new BT_Kommunikationsverbindung());
                            }

                            // Only the exact text "TelefonnummerGeschaeftlich_20" selects Telefon.
                            // Every other value, including an empty one, makes the entry a fax.
                            if (efi.WertText() == "TelefonnummerGeschaeftlich_20")
                            {
                                kv.ArtID = BT_ST_Kommunikationstyp.Telefon;
                            }
                            else
                            {
                                kv.ArtID = BT_ST_Kommunikationstyp.Telefax_40;
                            }
                        }
                        break;

                    // Writes the number into the phone-or-fax entry. The type is set by "Auswahl",
                    // so the same text can end up stored as phone or as fax.
                    case "Telefon":
                        {
                            var kv = Arbeitgeber.Kommunikationsverbindung.FirstOrDefault(x => x.ArtID == BT_ST_Kommunikationstyp.Telefon || x.ArtID == BT_ST_Kommunikationstyp.Telefax_40);
                            if (kv == null)
                            {
                                // A connection created here gets no type, only the address written
                                // next.
                                Arbeitgeber.Kommunikationsverbindung.Add(kv = new BT_Kommunikationsverbindung());
                            }

                            kv.Kommunikationsadresse = efi.WertText();
                        }
                        break;

                    // E-mail is kept apart from the phone/fax entry and is found by its own type
                    // EMail_50, so it never overwrites the phone number.
                    case "EMail":
                        {
                            var kv = Arbeitgeber.Kommunikationsverbindung.FirstOrDefault(x => x.ArtID == BT_ST_Kommunikationstyp.EMail_50);
                            if (kv == null)
                            {
                                // New e-mail entries are typed at creation, so the next lookup for
                                // EMail_50 finds them.
                                Arbeitgeber.Kommunikationsverbindung.Add(kv = new BT_Kommunikationsverbindung { ArtID = BT_ST_Kommunikationstyp.EMail_50 });
                            }

                            kv.Kommunikationsadresse = efi.WertText();
                        }
                        break;

                    // Plain copy of the sector text into the company data. Empty input stores
                    // empty text.
                    case "Branche":
                        {
                            Unternehmensdaten.Branche = efi.WertText();
                        }
                        break;

                    // The founding date goes on the employer partner itself, not on
                    // Unternehmensdaten.
                    case "Gruendungsdatum":
                        {
                            Arbeitgeber.Gruendungsdatum_DateTime = efi.WertDatum();
                        }
                        break;

                    #endregion Arbeitgeber

                    #region Ansprechpartner

                    // The contact person is not stored on the form. It is the first person in
                    // PartnerListe that has a Partnerbeziehung of type Ansprechpartner_15 pointing
                    // at Arbeitgeber.PartnerID.
                    case "Ansprechpartner":
                        {
                            // Partners that match but are not BT_Person turn into null through the
                            // as-cast and cause a new person to be added.
                            var ap = PartnerListe.FirstOrDefault(x => x.Partnerbeziehung.Any(y => y.Art == BT_EnumPartnerbeziehungBasis.Ansprechpartner_15 && y.PartnerID == Arbeitgeber.PartnerID)) as BT_Person;
                            if (ap == null)
                            {
                                // The new person is created with exactly the relationship the
                                // lookup searches for, so the matching "FunktionAnsprechpartner"
                                // field finds the same person afterwards.
                                PartnerListe.Add(ap = new BT_Person
                                {
                                    Partnerbeziehung = { new BT_Partnerbeziehung { Art = BT_EnumPartnerbeziehungBasis.Ansprechpartner_15, PartnerID = Arbeitgeber.PartnerID } }
                                });
                            }

                            // Name and function of the contact person come from two separate
                            // fields. Either one may create the person.
                            ap.Name = efi.WertText();
                        }
                        break;

                    // Same lookup as "Ansprechpartner": the relationship to the employer, not an
                    // ID, identifies the contact.
                    case "FunktionAnsprechpartner":
                        {
                            var ap = PartnerListe.FirstOrDefault(x => x.Partnerbeziehung.Any(y => y.Art == BT_EnumPartnerbeziehungBasis.Ansprechpartner_15 && y.PartnerID == Arbeitgeber.PartnerID)) as BT_Person;
                            if (ap == null)
                            {
                                // Created with the Ansprechpartner_15 link so that the name field,
                                // whenever it comes, attaches to this person.
                                PartnerListe.Add(ap = new BT_Person
                                {
                                    Partnerbeziehung = { new BT_Partnerbeziehung { Art = BT_EnumPartnerbeziehungBasis.Ansprechpartner_15, PartnerID = Arbeitgeber.PartnerID } }
                                });
                            }

                            // Only Funktion is written, so a name set earlier is kept.
                            ap.Funktion = efi.WertText();
                        }
                        break;

                    #endregion Ansprechpartner

                    #region Unternehmensdaten

                    // Yes/no answers for works council, collective agreement and minimum wage go
                    // straight into Unternehmensdaten as the value WertBool returns.
                    case "Betriebsrat":
                        {
                            Unternehmensdaten.Betriebsrat = efi.WertBool();
                        }
                        break;

                    // The form key speaks of an existing collective-agreement binding. The model
                    // property is named Tarifvertrag.
                    case "bestehendeTarifbindung":
                        {
                            Unternehmensdaten.Tarifvertrag = efi.WertBool();
                        }
                        break;

                    // Direct copy of the minimum-wage answer.
                    case "mindestlohn":
                        {
                            Unternehmensdaten.Mindestlohn = efi.WertBool();
                        }
                        break;

                    // Head counts use WertZahl, while the two contribution amounts below use
                    // WertDezimal.
                    case "anzahlHaupterwerb":
                        {
                            Unternehmensdaten.AnzahlHaupterwerb = efi.WertZahl();
                        }
                        break;

                    // Count of employees above the contribution ceiling, stored under
                    // AnzahlUeberBbgGrv.
                    case "anzahlUeberBBGGRV":
                        {
                            Unternehmensdaten.AnzahlUeberBbgGrv = efi.WertZahl();
                        }
                        break;

                    // Count of family members employed, copied as entered.
                    case "anzahlFamilienangehoerige":
                        {
                            Unternehmensdaten.AnzahlFamilienangehoerige = efi.WertZahl();
                        }
                        break;

                    // Count of managing directors, copied as entered.
                    case "anzahlGeschaeftsfuehrer":
                        {
                            Unternehmensdaten.AnzahlGeschaeftsfuehrer = efi.WertZahl();
                        }
                        break;

                    // Remaining employees. The form key is singular-plural mixed, and the property
                    // is AnzahlSonstigerArbeitnehmer.
                    case "anzahlSonstigeArbeitnehmer":
                        {
                            Unternehmensdaten.AnzahlSonstigerArbeitnehmer = efi.WertZahl();
                        }
                        break;

                    // The employer's capital-forming contribution as a decimal amount.
                    case "vwlAGBeitrag":
                        {
                            Unternehmensdaten.VwlArbeitgeberBeitrag = efi.WertDezimal();
                        }
                        break;

                    // The form key "arbeitgeberbetragAzubis" feeds the property VwlAzubis.
                    case "arbeitgeberbetragAzubis":
                        {
                            Unternehmensdaten.VwlAzubis = efi.WertDezimal();
                        }
                        break;

                    // Maps the three form options to an integer read from the key of the matching
                    // BT_FluktuationsrateInfo entry. An unknown option leaves the previous rate
                    // unchanged, because the inner switch has no default.
                    case "fluktuationsrate":
                        {
                            switch (efi.WertText())
                            {
                                case "AWEhoch":
                                    // Convert.ToInt32 parses the info's Schluessel string, so that
                                    // key must hold an integer in text form, or a FormatException
                                    // is raised.
                                    Unternehmensdaten.Fluktuationsrate = Convert.ToInt32(BT_FluktuationsrateInfo.GroesserFuenfundzwanzig.Schluessel);
                                    break;

                                case "AWEmittel":
                                    Unternehmensdaten.Fluktuationsrate = Convert.ToInt32(BT_FluktuationsrateInfo.KleinerFuenfundzwanzig.Schluessel);
                                    break;

                                case "AWEniedrig":
                                    Unternehmensdaten.Fluktuationsrate = Convert.ToInt32(BT_FluktuationsrateInfo.KleinerZehn.Schluessel);
                                    break;
                            }
                        }
                        break;

                    #endregion Unternehmensdaten

                    #region Sonderzahlung

                    // Each special-payment flag keeps Unternehmensdaten.Sonderzahlung in step with
                    // the checkbox. True ensures one entry of that type exists; anything else
                    // removes every entry of that type.
                    case "sonderzahlungKeine":
                        {
                            // The comparison with true sends every other result to the removal
                            // branch.
                            if (efi.WertBool() == true)
                            {
                                // Checked before adding so that repeated true values do not create
                                // duplicate entries of the same type.
                                var sonderzahlung = Unternehmensdaten.Sonderzahlung.FirstOrDefault(x => x.ArtId == BT_ST_Sonderzahlung.Keine);
                                if (sonderzahlung == null)
                                {
                                    Unternehmensdaten.Sonderzahlung.Add(sonderzahlung = new BT_Sonderzahlung { ArtId = BT_ST_Sonderzahlung.Keine });
                                }
                            }
                            else
                            {
                                // RemoveAll takes out every entry of this type, so earlier
                                // duplicates vanish too, and removing when none exists does
                                // nothing.
                                Unternehmensdaten.Sonderzahlung.RemoveAll(x => x.ArtId == BT_ST_Sonderzahlung.Keine);
                            }
                        }
                        break;

                    // Same add-once or remove-all toggle as "sonderzahlungKeine", for holiday pay.
                    case "sonderzahlungUrlaubsgeld":
                        {
                            if (efi.WertBool() == true)
                            {
                                // Existing holiday-pay entry found: nothing is added.
                                var sonderzahlung = Unternehmensdaten.Sonderzahlung.FirstOrDefault(x => x.ArtId == BT_ST_Sonderzahlung.Urlaubsgeld);
                                if (sonderzahlung == null)
                                {
                                    Unternehmensdaten.Sonderzahlung.Add(sonderzahlung = new BT_Sonderzahlung { ArtId = BT_ST_Sonderzahlung.Urlaubsgeld });
                                }
                            }
                            else
                            {
                                // Unchecked: all holiday-pay entries are dropped.
                                Unternehmensdaten.Sonderzahlung.RemoveAll(x => x.ArtId == BT_ST_Sonderzahlung.Urlaubsgeld);
                            }
                        }
                        break;

                    // Same toggle for Christmas bonus entries.
                    case "sonderzahlungWeihnachtsgeld":
                        {
                            if (efi.WertBool() == true)
                            {
                                // Lookup by type keeps at most one Christmas-bonus entry from this
                                // path.
                                var sonderzahlung = Unternehmensdaten.Sonderzahlung.FirstOrDefault(x => x.ArtId == BT_ST_Sonderzahlung.Weihnachtsgeld);
                                if (sonderzahlung == null)
                                {
                                    Unternehmensdaten.Sonderzahlung.Add(sonderzahlung = new BT_Sonderzahlung { ArtId = BT_ST_Sonderzahlung.Weihnachtsgeld });
                                }
                            }
                            else
                            {
                                // Unchecked: all Christmas-bonus entries are dropped.
                                Unternehmensdaten.Sonderzahlung.RemoveAll(x => x.ArtId == BT_ST_Sonderzahlung.Weihnachtsgeld);
                            }
                        }
                        break;

                    // Same toggle for bonus (Tantiemen) entries. This list is separate from the
                    // ArtDesAnsparens entry of the same name further down.
                    case "sonderzahlungTantiemen":
                        {
                            if (efi.WertBool() == true)
                            {
                                // Lookup by type keeps at most one Tantiemen entry from this path.
                                var sonderzahlung = Unternehmensdaten.Sonderzahlung.FirstOrDefault(x => x.ArtId == BT_ST_Sonderzahlung.Tantiemen);
                                if (sonderzahlung == null)
                                {
                                    Unternehmensdaten.Sonderzahlung.Add(sonderzahlung = new BT_Sonderzahlung { ArtId = BT_ST_Sonderzahlung.Tantiemen });
                                }
                            }
                            else
                            {
                                // Unchecked: all Tantiemen entries in Sonderzahlung are dropped.
                                Unternehmensdaten.Sonderzahlung.RemoveAll(x => x.ArtId == BT_ST_Sonderzahlung.Tantiemen);
                            }
                        }
                        break;

                    #endregion Sonderzahlung

                    #region Wertkonto/ Zeitwertkonto

                    // Records whether a company pension already exists, as a direct flag on
                    // Unternehmensdaten.
                    case "bestehendeBAV":
                        {
                            Unternehmensdaten.BavVorhanden = efi.WertBool();
                        }
                        break;

                    // Controls whether the form carries an existing value-account agreement at
                    // all. The following fields up to "vereinbarungAltersteilzeit" write into this
                    // object.
                    case "vereinbarungWertkonten":
                        {
                            // True always installs a new, empty BT_BestehendesWertkonto, even if
                            // one existed. So this field must come before its detail fields, or
                            // details set earlier in the same pass are replaced.
                            if (efi.WertBool() == true)
                                BeratungsbogenArbeitgeber.BestehendesWertkonto = new BT_BestehendesWertkonto();
                            else
                                BeratungsbogenArbeitgeber.BestehendesWertkonto = null;
                        }
                        break;

                    // Expects BestehendesWertkonto to have been created by
                    // "vereinbarungWertkonten" with a true value. If it is null, this member
                    // access throws a NullReferenceException.
                    case "vereinbarungBestehendeWertkonten":
                        {
                            BeratungsbogenArbeitgeber.BestehendesWertkonto.DatumVereinbarung_DateTime = efi.WertDatum();
                        }
                        break;

                    // Same requirement: writes into the existing value-account object without
                    // creating it.
                    case "anzahlMitarbeiterWertkonto":
                        {
                            BeratungsbogenArbeitgeber.BestehendesWertkonto.AnzahlMitarbeiter = efi.WertZahl();
                        }
                        break;

                    // Type of reinsurance is stored as free text on the existing value account.
                    case "rueckdeckungWertkonto":
                        {
                            BeratungsbogenArbeitgeber.BestehendesWertkonto.ArtRueckdeckung = efi.WertText();
                        }
                        break;

                    // The employee-information answer is wrapped in its own object only when there
                    // is text. Blank or whitespace input removes the object.
                    case "informationMitarbeiterWertkonto":
                        {
                            string informationArbeitnehmer = efi.WertText();
                            if (!string.IsNullOrWhiteSpace(informationArbeitnehmer))
                            {
                                // A new BT_InformationArbeitnehmer is built on each non-blank
                                // value, replacing the previous one rather than editing it.
                                BeratungsbogenArbeitgeber.BestehendesWertkonto.InformationArbeitnehmer =
                                    new BT_InformationArbeitnehmer
                                    {
                                        Form = informationArbeitnehmer
                                    };
                            }
                            else
                            {
                                BeratungsbogenArbeitgeber.BestehendesWertkonto.InformationArbeitnehmer = null;
                            }
                        }
                        break;

                    // Last of the detail fields that write into BestehendesWertkonto without a
                    // null check.
                    case "vereinbarungAltersteilzeit":
                        {
                            BeratungsbogenArbeitgeber.BestehendesWertkonto.VereinbarungAltersteilzeit = efi.WertBool();
                        }
                        break;

                    // This case and the next five record customer wishes. Each form key maps to
                    // one BT_ST_Wunsch value, and SetWertWunsch receives the whole field so it can
                    // read the value itself.
                    case "bestehendesZeitwertkonto":
                        {
                            SetWertWunsch(BT_ST_Wunsch.BehalteBestehendesWertkonto, efi);
                        }
                        break;

                    // The key speaks of employer benefit, and the wish passed is
                    // BeitragsbeteiligungAgVb.
                    case "wertkontoArbeitgeberleistung":
                        {
                            SetWertWunsch(BT_ST_Wunsch.BeitragsbeteiligungAgVb, efi);
                        }
                        break;

                    // Wish to have the arrangement reviewed.
                    case "ueberpruefung":
                        {
                            SetWertWunsch(BT_ST_Wunsch.Ueberpruefung, efi);
                        }
                        break;

                    // Wish to set up a value account.
                    case "installationWertkonto":
                        {
                            SetWertWunsch(BT_ST_Wunsch.InstallationWertkonto, efi);
                        }
                        break;

                    // Wish for reinsurance of partial retirement.
                    case "rueckdeckungAltersteilzeit":
                        {
                            SetWertWunsch(BT_ST_Wunsch.RueckdeckungAltersteilzeit, efi);
                        }
                        break;

                    // Wish for early retirement.
                    case "vorzeitigerRuhestand":
                        {
                            SetWertWunsch(BT_ST_Wunsch.VorzeitigerRuhestand, efi);
                        }
                        break;

                    // Each planned way of saving toggles one BT_ST_ArtDesAnsparens value in
                    // BeratungsbogenArbeitgeber.ArtDesAnsparens. Unlike the Sonderzahlung cases,
                    // Add is called directly, without first looking for an existing entry.
                    case "geplAnslaufendeGehaltsteile":
                        {
                            // Anything other than true goes to Remove.
                            if (efi.WertBool() == true)
                            {
                                BeratungsbogenArbeitgeber.ArtDesAnsparens.Add(BT_ST_ArtDesAnsparens.LaufendeGehaltsteile);
                            }
                            else
                            {
                                BeratungsbogenArbeitgeber.ArtDesAnsparens.Remove(BT_ST_ArtDesAnsparens.LaufendeGehaltsteile);
                            }
                        }
                        break;

                    // Same toggle for bonus-based saving.
                    case "geplAnsTantiemenBonifikation":
                        {
                            if (efi.WertBool() == true)
                            {
                                BeratungsbogenArbeitgeber.ArtDesAnsparens.Add(BT_ST_ArtDesAnsparens.Tantiemen);
                            }
                            else
                            {
                                BeratungsbogenArbeitgeber.ArtDesAnsparens.Remove(BT_ST_ArtDesAnsparens.Tantiemen);
                            }
                        }
                        break;

                    // Same toggle for saving from special payments.
                    case "geplAnsSonderzahlungen":
                        {
                            if (efi.WertBool() == true)
                            {
                                BeratungsbogenArbeitgeber.ArtDesAnsparens.Add(BT_ST_ArtDesAnsparens.Sonderzahlungen);
                            }
                            else
                            {
                                BeratungsbogenArbeitgeber.ArtDesAnsparens.Remove(BT_ST_ArtDesAnsparens.Sonderzahlungen);
                            }
                        }
                        break;

                    // Same toggle for saving holiday days.
                    case "geplAnsUrlaubstage":
                        {
                            if (efi.WertBool() == true)
                            {
                                BeratungsbogenArbeitgeber.ArtDesAnsparens.Add(BT_ST_ArtDesAnsparens.Urlaubstage);
                            }
                            else
                            {
                                BeratungsbogenArbeitgeber.ArtDesAnsparens.Remove(BT_ST_ArtDesAnsparens.Urlaubstage);
                            }
                        }
                        break;

                    // Same toggle for saving overtime.
                    case "geplAnsUeberstunden":
                        {
                            if (efi.WertBool() == true)
                            {
                                BeratungsbogenArbeitgeber.ArtDesAnsparens.Add(BT_ST_ArtDesAnsparens.Ueberstunden);
                            }
                            else
                            {
                                BeratungsbogenArbeitgeber.ArtDesAnsparens.Remove(BT_ST_ArtDesAnsparens.Ueberstunden);
                            }
                        }
                        break;

                    // Same toggle for an employer subsidy.
                    case "geplAnsArbeitgeberzuschuss":
                        {
                            if (efi.WertBool() == true)
                            {
                                BeratungsbogenArbeitgeber.ArtDesAnsparens.Add(BT_ST_ArtDesAnsparens.Arbeitgeberzuschuss);
                            }
                            else
                            {
                                BeratungsbogenArbeitgeber.ArtDesAnsparens.Remove(BT_ST_ArtDesAnsparens.Arbeitgeberzuschuss);
                            }
                        }
                        break;

                    // Payment frequencies use the same add-on-true, remove-otherwise pattern on
                    // BeratungsbogenArbeitgeber.Zahlweisen. Several frequencies can be selected
                    // together, because each has its own key.
                    case "zahlweiseMonatlich":
                        {
                            if (efi.WertBool() == true)
                            {
                                BeratungsbogenArbeitgeber.Zahlweisen.Add(BT_ST_Zahlungsweise.Monatlich_8);
                            }
                            else
                            {
                                BeratungsbogenArbeitgeber.Zahlweisen.Remove(BT_ST_Zahlungsweise.Monatlich_8);
                            }
                        }
                        break;

                    // Quarterly payment toggle.
                    case "zahlweiseVierteljaehrlich":
                        {
                            if (efi.WertBool() == true)
                            {
                                BeratungsbogenArbeitgeber.Zahlweisen.Add(BT_ST_Zahlungsweise.Vierteljaehrlich_4);
                            }
                            else
                            {
                                BeratungsbogenArbeitgeber.Zahlweisen.Remove(BT_ST_Zahlungsweise.Vierteljaehrlich_4);
                            }
                        }
                        break;

                    // Half-yearly payment toggle.
                    case "zahlweiseHalbjaehrlich":
                        {
                            if (efi.WertBool() == true)
                            {
                                BeratungsbogenArbeitgeber.Zahlweisen.Add(BT_ST_Zahlungsweise.Halbjaehrlich_2);
                            }
                            else
                            {
                                BeratungsbogenArbeitgeber.Zahlweisen.Remove(BT_ST_Zahlungsweise.Halbjaehrlich_2);
                            }
                        }
                        break;

                    // Yearly payment toggle.
                    case "zahlweiseJaehrlich":
                        {
                            if (efi.WertBool() == true)
                            {
                                BeratungsbogenArbeitgeber.Zahlweisen.Add(BT_ST_Zahlungsweise.Jaehrlich_1);
                            }
                            else
                            {
                                BeratungsbogenArbeitgeber.Zahlweisen.Remove(BT_ST_Zahlungsweise.Jaehrlich_1);
                            }
                        }
                        break;

                    // Single-payment toggle.
                    case "zahlweiseEinmalig":
                        {
                            if (efi.WertBool() == true)
                            {
                                BeratungsbogenArbeitgeber.Zahlweisen.Add(BT_ST_Zahlungsweise.Einmalig_6);
                            }
                            else
                            {
                                BeratungsbogenArbeitgeber.Zahlweisen.Remove(BT_ST_Zahlungsweise.Einmalig_6);
                            }
                        }
                        break;

                    // Withdrawal purposes are stored as plain flags, not in a list, so each answer
                    // simply overwrites its flag.
                    case "entsparenVorzRuhe":
                        {
                            BeratungsbogenArbeitgeber.EntsparenVorzeitigerRuhestand = efi.WertBool();
                        }
                        break;

                    case "entsparenSabbatical":
                        {
                            BeratungsbogenArbeitgeber.EntsparenSabbatical = efi.WertBool();
                        }
                        break;

                    // The key refers to transfer into a company pension, and the property is
                    // UebertragungBAV.
                    case "entsparenUebertragungBAV":
                        {
                            BeratungsbogenArbeitgeber.UebertragungBAV = efi.WertBool();
                        }
                        break;

                    // Flag for whether the existing value-account agreement is subsidised. It sits
                    // on BeratungsbogenArbeitgeber, not on BestehendesWertkonto.
                    case "wertkontoBezuschusst":
                        {
                            BeratungsbogenArbeitgeber.BestehendeVereinbarungBezuschussen = efi.WertBool();
                        }
                        break;

                    // The model choice is single-valued, although RegelungNeueBav is a collection.
                    // The collection is emptied first and then receives at most one entry.
                    case "wertkontenModell":
                        {
                            // Clearing before the switch means an unknown or empty option leaves
                            // RegelungNeueBav empty rather than keeping an older choice.
                            BeratungsbogenArbeitgeber.RegelungNeueBav.Clear();

                            switch (efi.WertText())
                            {
                                // Individual agreement.
                                case "AWEeinzelvereinbarung":
                                    BeratungsbogenArbeitgeber.RegelungNeueBav.Add(BT_ST_RegelungBav.Einzelzusage);
                                    break;

                                // Pension scheme rules.
                                case "AWEversorgungsordnung":
                                    BeratungsbogenArbeitgeber.RegelungNeueBav.Add(BT_ST_RegelungBav.Versorgungsordnung);
                                    break;

                                // Works agreement.
                                case "AWEbetriebsvereinbarung":
                                    BeratungsbogenArbeitgeber.RegelungNeueBav.Add(BT_ST_RegelungBav.Betriebsvereinbarung);
                                    break;
                            }
                        }
                        break;

                    #endregion Wertkonto/ Zeitwertkonto

                    #region Arbeitgeber - Erlaeuterungen

                    // Explanations given to the employer. Each form key maps to one
                    // BT_ST_Erlaeuterung value, and the last argument is true for every case in
                    // this group and false for every case in the employee group further down.
                    case "insolvenzsicherung":
                        {
                            // Insolvency protection explanation.
                            SetWertErlaeuterung(BT_ST_Erlaeuterung.dInsolvenz, efi, true);
                        }
                        break;

                    case "gesetzlicheVorgaben":
                        {
                            // Statutory requirements explanation.
                            SetWertErlaeuterung(BT_ST_Erlaeuterung.dGesetzlVorg, efi, true);
                        }
                        break;

                    case "bilanzielleAuswirkungen":
                        {
                            // Balance sheet effects explanation.
                            SetWertErlaeuterung(BT_ST_Erlaeuterung.dBilaAusw, efi, true);
                        }
                        break;

                    case "werterhaltungsgarantie":
                        {
                            // The key "werterhaltungsgarantie" maps to DesVerbleibens_43.
                            SetWertErlaeuterung(BT_ST_Erlaeuterung.DesVerbleibens_43, efi, true);
                        }
                        break;

                    case "stoerfaelle":
                        {
                            // dStoerfall is used here with true and again under
                            // "beendigungStoerfall" with false, so the flag is what separates the
                            // employer and employee entries for the same explanation type.
                            SetWertErlaeuterung(BT_ST_Erlaeuterung.dStoerfall, efi, true);
                        }
                        break;

                    case "gebuehrenordnung":
                        {
                            // Fee schedule explanation.
                            SetWertErlaeuterung(BT_ST_Erlaeuterung.dGebO, efi, true);
                        }
                        break;

                    case "einzelheitenWertkonto":
                        {
                            // The key "einzelheitenWertkonto" maps to ArtDerObjekte_45.
                            SetWertErlaeuterung(BT_ST_Erlaeuterung.ArtDerObjekte_45, efi, true);
                        }
                        break;

                    case "svLuft":
                        {
                            // Social security explanation, mapped to dSvLabsEr.
                            SetWertErlaeuterung(BT_ST_Erlaeuterung.dSvLabsEr, efi, true);
                        }
                        break;

                    // These two insolvency-protection answers are plain flags on the form, not
                    // explanation entries, so they bypass SetWertErlaeuterung.
                    case "insolvenzsicherungSVBeitrag":
                        {
                            BeratungsbogenArbeitgeber.InsolvenzsicherungSVBeitrag = efi.WertBool();
                        }
                        break;

                    case "insolvenzsicherungTreuhandmodell":
                        {
                            BeratungsbogenArbeitgeber.InsolvenzsicherungTreuhandmodell = efi.WertBool();
                        }
                        break;

                    // The key "kostenKapitalanlage" maps to Verwaltung_9.
                    case "kostenKapitalanlage":
                        {
                            SetWertErlaeuterung(BT_ST_Erlaeuterung.Verwaltung_9, efi, true);
                        }
                        break;

                    // Free text for further arrangements, copied as entered.
                    case "weitereBesonderheiten":
                        {
                            BeratungsbogenArbeitgeber.WeitereVereinbarungen = efi.WertText();
                        }
                        break;

                    // Date of the trust agreement, stored on the employer form.
                    case "treuhandvertragVon":
                        {
                            BeratungsbogenArbeitgeber.DatumTreuhandvertrag_DateTime = efi.WertDatum();
                        }
                        break;

                    // Stores the reason for acting against the advisor's recommendation on the
                    // employer form. Only the first BT_Empfehlung and its GrundMeinungAbweichung_0
                    // reason are used.
                    case "entgegenEmpfehlungVermittler":
                        {
                            string entgegenEmpfehlungText = efi.WertText();
                            BT_Empfehlung emfehlungVN = BeratungsbogenArbeitgeber.Empfehlung.FirstOrDefault();
                            // A recommendation is created only for non-blank text, so an empty
                            // field on a form without recommendations adds nothing.
                            if (!string.IsNullOrWhiteSpace(entgegenEmpfehlungText) && emfehlungVN == null)
                            {
                                emfehlungVN = new BT_Empfehlung();
                                BeratungsbogenArbeitgeber.Empfehlung.Add(emfehlungVN);
                            }

                            if (emfehlungVN != null)
                            {
                                // OfType filters the mixed Grund list to BT_GrundContra before
                                // matching the deviation type, so other kinds of reasons are
                                // ignored.
                                BT_GrundContra grundContra = emfehlungVN.Grund.OfType<BT_GrundContra>().FirstOrDefault(x => x.ArtID == BT_ST_GrundContra.GrundMeinungAbweichung_0);
                                // The deviation reason is likewise created only for non-blank
                                // text.
                                if (!string.IsNullOrWhiteSpace(entgegenEmpfehlungText) && grundContra == null)
                                {
                                    grundContra = new BT_GrundContra
                                    {
                                        ArtID = BT_ST_GrundContra.GrundMeinungAbweichung_0,
                                    };
                                    emfehlungVN.Grund.Add(grundContra);
                                }
                                // When the reason already existed, blank text is still written
                                // into Beschreibung. The reason object stays and only its text is
                                // emptied.
                                if (grundContra != null)
                                {
                                    grundContra.Beschreibung = efi.WertText();
                                }
                            }
                        }
                        break;

                    #endregion Arbeitgeber - Erlaeuterungen

                    #region Arbeitnehmer allgemein

                    // The employee's first and last name go through the general SetWert. The
                    // capitalised keys keep them apart from the lowercase conversation-partner
                    // keys above.
                    case "Vorname":
                    case "Nachname":
                        {
                            SetWert(efi);
                        }
                        break;

                    // The title goes straight onto the insured person.
                    case "titel":
                        {
                            VersichertePerson.Titel = efi.WertText();
                        }
                        break;

                    case "Beruf":
                        {
                            // Occupation data is lazily created so the job text can be stored on a
                            // person without it.
                            if(VersichertePerson.Berufstaetigkeit == null)
                                VersichertePerson.Berufstaetigkeit = new BT_Berufstaetigkeit();
                            VersichertePerson.Berufstaetigkeit.Beruf = efi.WertText();
                        }
                        break;


                    case "Familienstand":
                        {
                            // The marital-status text is first turned into a BT_FamilienstandInfo
                            // via Create, and FuelleBiPro then fills the insured person from it.
                            BT_FamilienstandInfo.FuelleBiPro(BT_FamilienstandInfo.Create(efi.WertText()), VersichertePerson);
                        }
                        break;

                    case "AnalyseNSteuerKinder":
                        {
                            // The child count arrives as a decimal and is passed on as its
                            // ToString text. Example: 2m gives "2", while 1.5m gives "1.5" or
                            // "1,5" depending on the current culture.
                            BT_AnzahlKinderInfo.FuelleBipro(efi.WertDezimal().ToString(), VersichertePerson);
                        }
                        break;

                    #endregion Arbeitnehmer allgemein

                    #region Arbeitnehmer - Anlass

                    // The reasons for the consultation share one lazily created BT_Anlass, so the
                    // three flags can arrive in any order without overwriting each other.
                    case "wertkontoAN":
                        {
                            // Created only when absent, so flags set by the sibling cases are
                            // kept.
                            if (BeratungsbogenArbeitnehmer.Anlass == null)
                            {
                                BeratungsbogenArbeitnehmer.Anlass = new BT_Anlass();
                            }

                            BeratungsbogenArbeitnehmer.Anlass.Wertkonto = efi.WertBool();
                        }
                        break;

                    // The key "absicherungRente" sets the Bav flag.
                    case "absicherungRente":
                        {
                            // Same lazy creation of the shared BT_Anlass.
                            if (BeratungsbogenArbeitnehmer.Anlass == null)
                            {
                                BeratungsbogenArbeitnehmer.Anlass = new BT_Anlass();
                            }

                            BeratungsbogenArbeitnehmer.Anlass.Bav = efi.WertBool();
                        }
                        break;

                    // The key "absicherungArbeitskraft" sets the BavBu flag.
                    case "absicherungArbeitskraft":
                        {
                            // Same lazy creation of the shared BT_Anlass.
                            if (BeratungsbogenArbeitnehmer.Anlass == null)
                            {
                                BeratungsbogenArbeitnehmer.Anlass = new BT_Anlass();
                            }

                            BeratungsbogenArbeitnehmer.Anlass.BavBu = efi.WertBool();
                        }
                        break;

                    // Interest in follow-up appointments per insurance branch, stored as separate
                    // flags on the employee form.
                    case "interesseLebensversicherung":
                        {
                            BeratungsbogenArbeitnehmer.InteresseTerminLeben = efi.WertBool();
                        }
                        break;

                    case "interesseKrankenversicherung":
                        {
                            BeratungsbogenArbeitnehmer.InteresseTerminKranken = efi.WertBool();
                        }
                        break;

                    case "interesseSchadenversicherung":
                        {
                            BeratungsbogenArbeitnehmer.InteresseTerminSchaden = efi.WertBool();
                        }
                        break;

                    // Free-text description of another topic for a follow-up appointment.
                    case "weitererThemenbereich":
                        {
                            BeratungsbogenArbeitnehmer.InteresseTerminBeschreibung = efi.WertText();
                        }
                        break;

                    #endregion Arbeitnehmer - Anlass

                    #region Arbeitnehmer - Folgetermin

                    // Date of the agreed follow-up appointment.
                    case "folgeterminAN":
                        {
                            BeratungsbogenArbeitnehmer.FolgeTermin_DateTime = efi.WertDatum();
                        }
                        break;

                    #endregion Arbeitnehmer - Folgetermin

                    #region Arbeitnehmer - Erlaeuterungen

                    // Employee explanations use the same helper with false as the last argument.
                    case "rahmenbedingungen":
                        {
                            SetWertErlaeuterung(BT_ST_Erlaeuterung.dRahmenbedWk, efi, false);
                        }
                        break;

                    // The key "wertkontoSTSVfrei" maps to WertguthabenBasiertAufBruttolohn_26.
                    case "wertkontoSTSVfrei":
                        {
                            SetWertErlaeuterung(BT_ST_Erlaeuterung.WertguthabenBasiertAufBruttolohn_26, efi, false);
                        }
                        break;

                    // Effects of social security exemption.
                    case "AuswirkungenSozVersFreiheit":
                        {
                            SetWertErlaeuterung(BT_ST_Erlaeuterung.dAuswirkungen, efi, false);
                        }
                        break;

                    // Same explanation type as the employer's "stoerfaelle", but filed with false
                    // for the employee.
                    case "beendigungStoerfall":
                        {
                            SetWertErlaeuterung(BT_ST_Erlaeuterung.dStoerfall, efi, false);
                        }
                        break;

                    // The key "stoerfallFolgearbeitgeber" maps to dKapitaluebert.
                    case "stoerfallFolgearbeitgeber":
                        {
                            SetWertErlaeuterung(BT_ST_Erlaeuterung.dKapitaluebert, efi, false);
                        }
                        break;

                    // Inheritability explanation.
                    case "vererbbarkeit":
                        {
                            SetWertErlaeuterung(BT_ST_Erlaeuterung.dKapVererb, efi, false);
                        }
                        break;

                    // Employee counterpart of "entgegenEmpfehlungVermittler". It also sets
                    // Zustimmung, which the employer case leaves untouched.
                    case "entgegenEmpfehlungVermitterAN":
                        {
                            string art = efi.WertText();
                            BT_Empfehlung emfehlungAN = BeratungsbogenArbeitnehmer.Empfehlung.FirstOrDefault();
                            // A recommendation entry is created only for non-blank text.
                            if (!string.IsNullOrWhiteSpace(art) && emfehlungAN == null)
                            {
                                emfehlungAN = new BT_Empfehlung();
                                BeratungsbogenArbeitnehmer.Empfehlung.Add(emfehlungAN);
                            }

                            if (emfehlungAN != null)
                            {
                                // Searches only BT_GrundContra reasons of the deviation type
                                // within the first recommendation.
                                BT_GrundContra grundContra = emfehlungAN.Grund.OfType<BT_GrundContra>().FirstOrDefault(x => x.ArtID == BT_ST_GrundContra.GrundMeinungAbweichung_0);
                                // Non-blank text with no existing reason creates one.
                                if (!string.IsNullOrWhiteSpace(art) && grundContra == null)
                                {
                                    grundContra = new BT_GrundContra
                                    {
                                        ArtID = BT_ST_GrundContra.GrundMeinungAbweichung_0,
                                    };
                                    emfehlungAN.Grund.Add(grundContra);
                                }
                                if (grundContra != null)
                                {
                                    grundContra.Beschreibung = efi.WertText();
                                    // Zustimmung follows the text: non-blank gives true and blank
                                    // gives null. Example: clearing the text of an existing reason
                                    // leaves an empty Beschreibung with Zustimmung null.
                                    if (string.IsNullOrWhiteSpace(art))
                                    {
                                        grundContra.Zustimmung = null;
                                    }
                                    else
                                    {
                                        grundContra.Zustimmung = true;
                                    }
                                }
                            }
                        }
                        break;

                    // Additional notes for the employee, copied as entered.
                    case "zusaetzlicheHinweisean":
                        {
                            BeratungsbogenArbeitnehmer.Hinweise = efi.WertText();
                        }
                        break;

                    #endregion Arbeitnehmer - Erlaeuterungen

                    #region Abschluß

                    // Start and end of the conversation are stored as separate dates, so nothing
                    // here checks their order.
                    case "GespraechBeginn":
                        {
                            BeratungsbogenArbeitnehmer.GespraechBeginn_DateTime = efi.WertDatum();
                        }
                        break;

                    case "GespraechEnde":
                        {
                            BeratungsbogenArbeitnehmer.GespraechEnde_DateTime = efi.WertDatum();
                        }
                        break;

                    // Place of the consultation, as text.
                    case "ortBeratungAN":
                        {
                            BeratungsbogenArbeitnehmer.OrtDerBeratung = efi.WertText();
                        }
                        break;

                    // Place of the customer's signature, as text.
                    case "ortUnterschriftsfeldAN":
                        {
                            BeratungsbogenArbeitnehmer.OrtUnterschriftKunde = efi.WertText();
                        }
                        break;

                    // Date of the customer's signature.
                    case "datumUnterschriftsfeldAN":
                        {
                            BeratungsbogenArbeitnehmer.DatumUnterschriftKunde_DateTime = efi.WertDatum();
                        }
                        break;

                    #endregion Abschluß

                    // Any key not listed above is treated as a group, and its child fields are run
                    // through this same switch. A child with a known key is therefore handled no
                    // matter how deeply it is nested.
                    default:
                        // Recursion ends at fields whose KindInfos list is empty. A null KindInfos
                        // would throw when the nested foreach starts.
                        SetwertBeratungsbogen(efi.KindInfos);
                        break;
                }
            }
        }
    }
}
