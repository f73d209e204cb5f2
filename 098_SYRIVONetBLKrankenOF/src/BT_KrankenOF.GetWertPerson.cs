/*
 * Looks up the current value of one capture field for one person by matching the field's key
 * (Schluessel) and returns it boxed as object, so a caller may get a bool, string, date, number,
 * collection or null. The lookup runs in a fixed order: missing field info gives null, then two
 * keys that read the case's partner or minor candidate instead of the person, then null for a
 * missing person, then prefix rules, then an exact-key switch whose default adds more prefix
 * fallbacks. Most branches only read the person or its attached Partnerdaten, Berufstaetigkeit and
 * insurance objects. A few also write: they keep per-partner entries in TechnischeDaten in step
 * with whether a value exists, and the job lookup can store a derived KV job back on the person.
 * Because the method is virtual, a subclass can override any key.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Suche;


namespace SYRIVO.Net.BL.KrankenOF
{
    /// <summary>
    /// Klasse BT_KrankenOF.
    /// </summary>
    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck


    {

        /// <summary>
        /// GetWertPerson
        /// </summary>
        virtual protected object GetWertPerson(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
        {
            // Only the Verbeamtung case reads this flag, where it is compared with the stored
            // Verbeamtung value.
            bool bgb = true;
            // Without field info there is no key to dispatch on, so the method returns null before
            // it looks at _person at all.
            if (_erfassungInfo == null)
            {
                return null;
            }
            // This first switch handles keys that depend on the case's partner or minor candidate
            // rather than on _person. It therefore has to stay before the _person null check
            // below, so that these keys are answered even when no person is passed.
            switch (_erfassungInfo.Schluessel)
            {
               
               
                case "PartnerVersichernJN":
                {
                    #region PartnerVersichernJN                    
                    // With no partner yet, PartnerVersichernOffenlassen decides the answer: true
                    // leaves the field open (null) and false pre-answers it with false.
                    if (getPartner() == null)
                    { // leerer Datensatz
                        if (PartnerVersichernOffenlassen)
                        {
                            return null;
                        }
                        // im Bestand nein; im BFV zwar noch nicht als Partner angelegt, aber es ist ja absehbar, dass das noch passiert
                        return false;
                    }
                    // True only when the partner both has a Kranken product and wants Kranken
                    // cover. If either condition fails, the answer is false.
                    return KrankenProdukt(getPartner()) != null && getPartner().GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Kranken);                    
                    #endregion
                }

                case "minderjaehrigenAnwaerterVersichernJN":
                {
                    #region "minderjaehrigenAnwaerterVersichernJN"                  
                    // A missing minor candidate is answered with false rather than null. Otherwise
                    // only the existence of a Kranken product matters, and no wish flag is
                    // checked.
                    if (getMinderjAnwaerter() == null)
                    {
                        return false;
                    }
                    return KrankenProdukt(getMinderjAnwaerter()) != null;
                    #endregion
                }

            }

            // Every key handled from here on reads _person, so a null person yields null for all
            // of them.
            if (_person == null)
            {
                return null;
            }

            // Prefix rules run before the exact-key switch and override it. For example, the exact
            // key "BerufKind" is answered here and never reaches its case below. The order among
            // the rules matters only where one prefix is a start of another key.
            if (_erfassungInfo.Schluessel.StartsWith("BerufKind"))
            {
                // Compares the Berufsstand string with the string form of the entry's Wert. Any
                // other value, including a null Berufsstand (null != "..."), gives true.
                return _person.GetBerufsstand() != BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14.Wert.ToString();
            }

            if (_erfassungInfo.Schluessel.StartsWith("StellungBerufKind"))
            {
                // Returns the raw Berufsstand string unchanged, which can be null.
                return _person.GetBerufsstand();
            }

            if (_erfassungInfo.Schluessel.StartsWith("Versicherungsstatus"))
            {
                // Gives the key of the status info built from the person, or null when Create
                // returns null.
                return BT_VersicherungsstatusInfo.Create(_person)?.Schluessel;
            }

            // This rule returns only for persons that have a Kind relationship. For all other
            // persons control falls through: the exact key "BedarfBundesland" then reaches
            // GetWertBedarfBundesland in the switch, while longer keys with this prefix end in the
            // default branch and yield null.
            if (_erfassungInfo.Schluessel.StartsWith("BedarfBundesland"))
            {
                // nur für den Kindbedarf von Interesse
                if (_person.Partnerbeziehung.Any(_bez => _bez.Art == BT_EnumPartnerbeziehungBasis.Kind_03))
                {                            
                    // Gives null when either Berufstaetigkeit or its Bundesland is missing, and
                    // otherwise the string form of the stored value.
                    return _person.Berufstaetigkeit?.Bundesland == null ? null : _person.Berufstaetigkeit.Bundesland.Value.ToString();
                    
                }
            }

            // This switch matches exact keys. Cases that leave with break instead of return fall
            // through to the final return null at the end of the method.
            switch (_erfassungInfo.Schluessel)
            {
                
                                
                case "VersicherungGewuenscht":
                {
                    #region "VersicherungGewuenscht"
                    // Returns the person's raw wish flag for Kranken cover, with no product check.
                    return _person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Kranken);
                    #endregion
                }

                case "KindVersichern":
                {
                    #region "KindVersichern"
                    // Constant true, whatever data the person has.
                    return true;
                    #endregion
                }

                case "KundeVersichern":
                {
                    #region "KundeVersichern"
                    // Same rule as PartnerVersichernJN, but applied to _person: it needs both a
                    // Kranken product and the Kranken wish flag.
                    return KrankenProdukt(_person) != null && _person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Kranken);
                    #endregion
                }

                case "BeruecksichtigungsfaehigeKinder":
                {
                    #region "BeruecksichtigungsfaehigeKinder"
                    // Gives null when no BT_Partnerdaten entry is attached. Only the first such
                    // entry is ever read.
                    if (!_person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any()) return null;
                    BT_Partnerdaten tarifData = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();

                    return tarifData?.AnzahlBeruecksichtigungsfaehigerKinder;
                    #endregion
                }

                case "VerheiratetJN":
                {
                    #region "VerheiratetJN"                
                    return _person.Familienstand == BT_ST_Familienstand.Verheiratet_2;                    
                    #endregion
                }

                case "AnzahlKinder":
                {
                    #region "AnzahlKinder"                
                    // AnzahlKinder is a member of this class and not of _person, so every person
                    // gets the same value.
                    return AnzahlKinder;
                    #endregion
                }

                case "AnzahlBereuchsichtigungsfaehigerKinder":
                {
                    #region "AnzahlBereuchsichtigungsfaehigerKinder"
                    // Same result as BeruecksichtigungsfaehigeKinder above, but this case also
                    // returns null when ZusaetzlichePartnerdaten itself is null.
                    if (_person.ZusaetzlichePartnerdaten == null || !_person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any()) return null;

                    var tarifData = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();

                    return tarifData?.AnzahlBeruecksichtigungsfaehigerKinder;
                    #endregion
                }

                case "AngabenEinkommen":
                case "AngabenEinkommenA":
                {
                    #region "AngabenEinkommen"
                    // Passes the partner id and a null list flag, leaving the answer entirely to
                    // BedarfsgerechteAngaben.
                    var pID = _person.PartnerID;
                    bool? lebenPersonListe = null;
                    return BedarfsgerechteAngaben(pID, lebenPersonListe);                    
                    #endregion
                }

                case "Geschlecht":
                case "GeschlechtVN":
                {
                    #region "Geschlecht"
                    // Gives the string form of the gender, or null when none is set.
                    return _person.Geschlecht == null ? null : _person.Geschlecht.ToString();
                    #endregion
                }

                case "Geburtsdatum":
                case "GebDatVN":
                case "GebDatPartner":
                {
                    #region "Geburtsdatum"
                    // Keeps a TechnischeDaten entry keyed by PartnerID plus "Geburtsdatum" that
                    // exists exactly when a birth date is present. For PartnerID 7 the key is
                    // "7Geburtsdatum": it is set when a date exists and removed otherwise.
                    if (_person.Geburtsdatum_DateTime != null)
                    {
                        TechnischeDaten.SetzeWertZuSchluessel(_person.PartnerID + "Geburtsdatum", "");
                    }
                    else
                    {
                        TechnischeDaten.LoescheEintrag(_person.PartnerID + "Geburtsdatum");
                    }
                    return _person.Geburtsdatum_DateTime;
                    #endregion
                }

                case "BerufVNA":
                case "BerufVN":
                {
                    #region "Beruf"
                    // Resolution order: first a stored KV job; otherwise the general job mapped
                    // through the KV job search; otherwise null. Every exit keeps the PartnerID
                    // plus "Beruf" entry in TechnischeDaten matching whether a job is returned.
                    var beruf = _person.GetKVBeruf();

                    // A stored non-empty KV job wins immediately, and no search runs.
                    if (!string.IsNullOrEmpty(beruf))
                    {
                        TechnischeDaten.SetzeWertZuSchluessel(_person.PartnerID + "Beruf", "");
                        return beruf;
                    }

                    var allgemeinerBeruf = _person.GetBeruf();
                    // With no general job there is nothing to search for, so the entry is removed
                    // and the result is null.
                    if (string.IsNullOrEmpty(allgemeinerBeruf))
                    {
                        TechnischeDaten.LoescheEintrag(_person.PartnerID + "Beruf");
                        return null;
                    }
                    // The search is called once here for the null check and again on the next line
                    // to build the list.
                    if (BT_BerufeSucheKV.GetKrankenBerufOhneIndex(allgemeinerBeruf) == null)
                    {
                        TechnischeDaten.LoescheEintrag(_person.PartnerID + "Beruf");
                        return null;
                    }
                    List<BT_Suchergebniselement> sucherg = BT_BerufeSucheKV.GetKrankenBerufOhneIndex(allgemeinerBeruf).ToList();
                    if (!sucherg.Any())
                    {
                        TechnischeDaten.LoescheEintrag(_person.PartnerID + "Beruf");
                        return null;
                    }
                    // The first hit's Treffer becomes the KV job. If that hit is null, beruf keeps
                    // the null or empty value read above.
                    var x = sucherg.FirstOrDefault();
                    if (x != null)
                    {
                        beruf = x.Treffer;
                    }
                    // Stores the found job on the person and derives its key via
                    // SetKVBerufsschluessel, so reading this field changes the person. Once a
                    // non-empty job is stored, later calls take the early return at the top of
                    // this case.
                    _person.SetKVBeruf(beruf);
                    SetKVBerufsschluessel(_person);
                    if (!string.IsNullOrEmpty(beruf))
                    {
                        TechnischeDaten.SetzeWertZuSchluessel(_person.PartnerID + "Beruf", "");
                    }
                    else
                    {
                        TechnischeDaten.LoescheEintrag(_person.PartnerID + "Beruf");
                    }
                    return beruf;

                    #endregion
                }

                case "StellungBeruf":                
                    // Uses the same bookkeeping as Geburtsdatum, under PartnerID plus
                    // "StellungImBeruf": the entry exists only when a Berufsstand is set.
                    if (!string.IsNullOrEmpty(_person.GetBerufsstand()))
                    {
                        TechnischeDaten.SetzeWertZuSchluessel(_person.PartnerID + "StellungImBeruf", "");
                    }
                    else
                    {
                        TechnischeDaten.LoescheEintrag(_person.PartnerID + "StellungImBeruf");
                    }
                return _person.GetBerufsstand();

                case "EinkommenBeihilfe":
                {
                    #region "EinkommenBeihilfe"
                    // Takes the Bundesland from the customer returned by getKunde, not from
                    // _person, and passes null when there is no customer. The Verbeamtung date
                    // flag comes from _person, and three further flags are passed as false. The
                    // key of the resulting income info is returned, or null.
                    BT_EinkommenInfo e = BT_EinkommenInfo.Create(
                        GetEinkommensgrenzeBundeslandBeihilfe(getKunde()?.GetBundesland(),
                            GetVerbeamtungVorStichtagFuerBeihilfe(_person), false, false, false), _person);
                    return e?.Schluessel;
                    #endregion
                }

                case "PolizistInAusbildungJN":
                {
                    #region "PolizistInAusbildungJN"                    
                    // Gives null when no status is set, and otherwise true only for
                    // Auszubildender.
                    return _person.GetBerufsstatus() == null ? (bool?)null : _person.GetBerufsstatus() == BT_ST_Berufsstatus.Auszubildender;
                    #endregion
                }

                case "Restdienstzeit":
                {
                    #region "Restdienstzeit"
                    // Gives null when Berufstaetigkeit or its Besoldungsdaten are missing.
                    return _person.Berufstaetigkeit?.Besoldungsdaten?.RestdienstzeitKleinerZweiEinhalbJahre;
                    #endregion
                }

                
                case "BerufKind":
                {
                    #region "BerufKind"
                    return _person.GetBerufsstand() == BT_EnumStellungImBerufBasis.Angestellter_01.ToString();
                    #endregion
                }

                case "SelbststaendigSeit":
                {
                    #region "SelbststaendigSeit"
                    // Gives null when the person has no Berufstaetigkeit.
                    return _person.Berufstaetigkeit?.SelbststaendigSeit_DateTime;
                    #endregion
                }

                case "AnzahlMitarbeiter":
                {
                    #region "AnzahlMitarbeiter"
                    return _person.Berufstaetigkeit?.Mitarbeiteranzahl;
                    #endregion
                }

                case "EinkommenBundesland":
                {
                    #region "EinkommenBundesland"
                    // ToString on a Nullable with no value yields an empty string, so this key
                    // returns "" rather than null when no Bundesland is stored.
                    var bundesland = _person.Berufstaetigkeit?.Bundesland;
                    return bundesland.ToString();
                    #endregion
                }

              
                case "EinkommenMonatBruttoEingabe":
                {
                    #region "EinkommenMonatBruttoEingabe"
                    // Only the first Einkommen entry is read. With no entries, break leads to the
                    // final null. The two cases below follow the same pattern for the net monthly
                    // and gross yearly amounts.
                    if (_person.Einkommen.Any())
                    {
                        BT_Einkommen einkommen = _person.Einkommen.FirstOrDefault();
                        if (einkommen != null)
                        {
                            return einkommen.Bruttomonatseinkommen;
                        }
                    }                    
                    #endregion
                    break;
                }

                case "EinkommenMonatNetto":
                {
                    #region "EinkommenMonatNetto"
                    if (_person.Einkommen.Any())
                    {
                        BT_Einkommen einkommen = _person.Einkommen.FirstOrDefault();
                        if (einkommen != null)
                        {
                            return einkommen.Nettomonatseinkommen;
                        }
                    }
                    #endregion
                    break;
                }

                case "EinkommenJahrBruttoAusgabe":
                {
                    #region "EinkommenJahrBruttoAusgabe"
                    if (_person.Einkommen.Any())
                    {
                        BT_Einkommen einkommen = _person.Einkommen.FirstOrDefault();
                        if (einkommen != null)
                        {
                            return einkommen.Bruttojahreseinkommen;
                        }
                    }
                    #endregion
                    break;
                }

                case "GesetzlicheKVJN":
                {
                    #region "GesetzlicheKVJN"
                    // Gives null when the person has no statutory insurance data. The next case
                    // does the same for the family-insurance flag.
                    return _person.GesetzlicheKrankenversicherung?.GesetzlichVersichert;
                    #endregion
                }

                case "FamilienversicherungJN":
                {
                    #region "FamilienversicherungJN"
                    return _person.GesetzlicheKrankenversicherung?.Familienversichert;
                    #endregion
                }

                case "BestehenderTagegeldSatz":
                {
                    #region "BestehenderTagegeldSatz"
                    // Gives null when there is no PKV, no benefit list, or an empty list.
                    if (_person.PrivateKrankenversicherung == null || _person.PrivateKrankenversicherung.VersicherungssummeOderLeistung == null || _person.PrivateKrankenversicherung.VersicherungssummeOderLeistung.Count <= 0)
                    {
                        return null;
                    }
                    // Takes the first entry of kind Krankentagegeld, and gives null if no entry
                    // has that kind.
                    BT_VersicherungssummeOderLeistung tagegeld = _person.PrivateKrankenversicherung.VersicherungssummeOderLeistung.FirstOrDefault(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld);
                    if (tagegeld == null)
                    {
                        return null;
                    }
                    // Convert.ToInt32 makes the stored value a whole number. For a decimal or
                    // double it rounds half to even, so 42.5 gives 42 and 43.5 gives 44.
                    return Convert.ToInt32(tagegeld.Wert);
                    #endregion
                }

                case "PrivatVersichertJN":
                {
                    #region "PrivatVersichertJN"
                    return _person.PrivateKrankenversicherung?.Versichert;
                    #endregion
                }

                case "PKVUnternehmen":
                {
                    #region "PKVUnternehmen"
                    // Gives the text of the PKV info built from the person, or null.
                    return BT_PkvInfo.Create(_person)?.Text;
                    #endregion
                }

                case "VersichertSeitPKV":
                {
                    #region "VersichertSeitPKV"
                    // Gives the PKV start date, or a null DateTime? when either the PKV or its
                    // date is missing. The PPV and Heilfürsorge date cases below work the same
                    // way.
                    return _person.PrivateKrankenversicherung?.VersichertSeit_DateTime == null ? (DateTime?)null : _person.PrivateKrankenversicherung.VersichertSeit_DateTime.Value;
                    #endregion
                }

                case "VersichertSeitPPV":
                {
                    #region "VersichertSeitPPV"
                    return _person.PrivatePflegepflichtversicherung?.VersichertSeit_DateTime == null ? (DateTime?)null : _person.PrivatePflegepflichtversicherung.VersichertSeit_DateTime.Value;
                    #endregion
                }

                case "HatPrivatePflegepflichtversicherung":
                {
                    #region "HatPrivatePflegepflichtversicherung"
                    if (_person.PrivatePflegepflichtversicherung == null)
                    {
                        return null;
                    }
                    // Both flags must be exactly true. A null flag counts as not true, so any PPV
                    // data that lacks them gives false, not null.
                    return _person.PrivatePflegepflichtversicherung.Versichert == true && _person.PrivatePflegepflichtversicherung.IstPrivate == true;
                    #endregion
                }

                case "HatFreieHeilfuersorge":
                {
                    #region "HatFreieHeilfuersorge"
                    // Gives null when the person has no FreieHeilfuersorge data.
                    return _person.FreieHeilfuersorge?.Versichert;
                    #endregion
                }

                case "VersichertSeitHeilfuersorge":
                {
                    #region "VersichertSeitHeilfuersorge"
                    var heilfuersorge = _person.FreieHeilfuersorge;
                    return heilfuersorge?.VersichertSeit_DateTime == null ? (DateTime?)null : heilfuersorge.VersichertSeit_DateTime.Value;
                    #endregion
                }

                case "HeilfuersorgeUnternehmen":
                {
                    #region "HeilfuersorgeUnternehmen"
                    var heilfuerrsorge = _person.FreieHeilfuersorge;
                    // An empty name is treated like a missing one and gives null.
                    if (heilfuerrsorge == null || string.IsNullOrEmpty(heilfuerrsorge.HeilfuersorgeName)) return null;
                    return heilfuerrsorge.HeilfuersorgeName;
                    #endregion
                }

                case "VollversicherungJN":
                {
                    #region "VollversicherungJN"
                    // bereits bestehende private Krankenversicherung erforderlich
                    if (_person.PrivateKrankenversicherung == null)
                    {
                        return null;
                    }
                    if (BT_VorversicherungsArtInfo.Create(_person) == null)
                    {
                        return null;
                    }
                    return BT_VorversicherungsArtInfo.Create(_person).Schluessel;
                    #endregion
                }

                case "PKVTarife":
                {
                    #region "PKVTarife"
                    // Returns the PKV tariff collection as it is, without copying it, or null when
                    // there is no PKV.
                    return _person.PrivateKrankenversicherung?.Tarife;
                    #endregion
                }

                case "Krankenversicherung":
                case "KrankenversicherungBei":
                {
                    #region "Krankenversicherung"
                    // Both keys return the text of the same info object built from the person.
                    return BT_ZalrorixInfo.Create(_person)?.Text;
                    #endregion
                }

                case "KrankenkassenWechselJN":
                {
                    #region "Krankenkasse"
                    // This and the next two cases read the statutory insurance data and give null
                    // when it is missing.
                    return _person.GesetzlicheKrankenversicherung?.KrankenkassenwechselAngesprochen;
                    #endregion
                }
                
                case "KrankenkassenBeitrag":
                {
                    #region "KrankenkassenBeitrag"
                    return _person.GesetzlicheKrankenversicherung?.Beitragssatz;
                    #endregion
                }

                case "VersichertSeitFam":
                case "VersichertSeit":
                {
                    #region "VersichertSeitFam"
                    return _person.GesetzlicheKrankenversicherung?.VersichertSeit_DateTime;
                    #endregion
                }

                case "BescheinigungJN":
                {
                    #region "BescheinigungJN"
                    // The whole decision is made by BescheinigungUebertragungswerteVorhanden.
                    return BescheinigungUebertragungswerteVorhanden(_person);
                    #endregion
                }

                case "BeginnBestehendeKrankenVersicherung":
                {
                    #region "BeginnBestehendeKrankenVersicherung"
                    var pkv = _person.PrivateKrankenversicherung;
                    // Gives null when there is no PKV or it has no start date.
                    return pkv?.VersichertSeit_DateTime == null ? null : pkv.VersichertSeit_DateTime;
                    #endregion
                }

                case "BeitragVorversichererPkv":
                {
                    #region "BeitragVorversichererPkv"                    
                    var ppk = _person.PrivatePflegepflichtversicherung;
                    // Reads the amount from PrivatePflegepflichtversicherung.Beitrag and gives
                    // null when either object or the amount is missing.
                    return ppk?.Beitrag == null || ppk.Beitrag.Betrag == null ? null : ppk.Beitrag.Betrag;
                    #endregion
                }

                case "VersicherungsendeKv":
                {
                    #region "VersicherungsendeKv"
                    // This case and the transfer-value cases that follow all read the first
                    // BT_Partnerdaten entry. Each gives null when there is no entry, no
                    // Uebertragungswerte, or no Kranken or Pflege part, depending on which part
                    // the field needs.
                    var td = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    return td?.Uebertragungswerte == null || td.Uebertragungswerte.Kranken == null ? null : td.Uebertragungswerte.Kranken.Datum_DateTime; 
                    #endregion
                }

                case "VersicherungsendePv":
                {
                    #region "VersicherungsendePv"                    
                    var td = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    return td?.Uebertragungswerte == null || td.Uebertragungswerte.Pflege == null ? null : td.Uebertragungswerte.Pflege.Datum_DateTime;                    
                    #endregion
                }

                case "HoeheUebertragungswerteKV":
                {
                    #region "HoeheUebertragungswerteKV"                    
                    var td = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    return td?.Uebertragungswerte == null || td.Uebertragungswerte.Kranken == null ? null : td.Uebertragungswerte.Kranken.Hoehe;
                    #endregion
                }

                case "HoeheUebertragungswertePV":
                {
                    #region "HoeheUebertragungswertePV"                    
                    var td = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    return td?.Uebertragungswerte == null || td.Uebertragungswerte.Pflege == null ? null : td.Uebertragungswerte.Pflege.Hoehe;
                    #endregion
                }

                case "ReferenzwertPflege":
                {
                    #region "ReferenzwertPflege"
                    var td = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    return td?.Uebertragungswerte == null || td.Uebertragungswerte.Pflege == null ? null : td.Uebertragungswerte.Pflege.Referenzwert;                    
                    #endregion
                }

                case "SubstitutiveKrankenversicherungNeubestand":
                {
                    #region "SubstitutiveKrankenversicherungNeubestand"
                    var td = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    return td?.Uebertragungswerte == null || td.Uebertragungswerte.Kranken == null ? null : td.Uebertragungswerte.Kranken.SubstitutiveKVAusNeubestand;                    
                    #endregion
                }

                case "ZuschlagGesetzlicherNeubestand":
                {
                    #region "ZuschlagGesetzlicherNeubestand"
                    var td = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    return td?.Uebertragungswerte == null || td.Uebertragungswerte.Kranken == null ? null : td.Uebertragungswerte.Kranken.MittelAusGZNeubestand;
                    #endregion
                }

                case "BeitragsstabilisierendNeubestand":
                {
                    #region "BeitragsstabilisierendNeubestand"
                    var td = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    return td?.Uebertragungswerte == null || td.Uebertragungswerte.Kranken == null ? null : td.Uebertragungswerte.Kranken.BeitragsstabilisierendEingesetztNeubestand;
                    #endregion
                }

                case "SubstitutiveKrankenversicherungAltbestand":
                {
                    #region "SubstitutiveKrankenversicherungAltbestand"
                    var td = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    return td?.Uebertragungswerte == null || td.Uebertragungswerte.Kranken == null ? null : td.Uebertragungswerte.Kranken.SubstitutiveKVAusAltbestand;                    
                    #endregion
                }

                case "ZuschlagGesetzlicherAltbestand":
                {
                    #region "ZuschlagGesetzlicherAltbestand"
                    var td = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    return td?.Uebertragungswerte == null || td.Uebertragungswerte.Kranken == null ? null : td.Uebertragungswerte.Kranken.MittelAusGZAltbestand;
                    #endregion
                }

                case "BeitragsstabilisierendAltbestand":
                {
                    #region "BeitragsstabilisierendAltbestand"
                    var td = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    return td?.Uebertragungswerte == null || td.Uebertragungswerte.Kranken == null ? null : td.Uebertragungswerte.Kranken.BeitragsstabilisierendEingesetztAltbestand;                    
                    #endregion
                }

                case "HistorischerVerlauf":
                {
                    #region "HistorischerVerlauf"
                    // Gives the text of the history info built from the person, or null.
                    return BT_UebertragungswertHistorischerVerlaufInfo.Create(_person)?.Text;
                    #endregion
                }

                case "SonstigerAbzugKranken":
                {
                    #region "SonstigerAbzugKranken"
                    var td = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    return td?.Uebertragungswerte == null || td.Uebertragungswerte.Kranken == null ? null : td.Uebertragungswerte.Kranken.SonstigerAbzug;                    
                    #endregion
                }

                case "SonstigerAbzugPflege":
                {
                    #region "SonstigerAbzugPflege"
                    var td = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    return td?.Uebertragungswerte == null || td.Uebertragungswerte.Pflege == null ? null : td.Uebertragungswerte.Pflege.SonstigerAbzug;
                    #endregion
                }

                case "BeginnSbStufe":
                {
                    #region "BeginnSbStufe"
                    var td = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    return td?.Uebertragungswerte == null || td.Uebertragungswerte.Kranken == null ? null : td.Uebertragungswerte.Kranken.BeginndatumSBStufe_DateTime;
                    #endregion
                }

                case "HoeheSbStufe":
                {
                    #region "HoeheSbStufe"
                    var td = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    return td?.Uebertragungswerte == null || td.Uebertragungswerte.Kranken == null ? null : td.Uebertragungswerte.Kranken.HoeheSBStufe;
                    #endregion
                }

                case "BeginnPflegePflichtV":
                {
                    #region "BeginnPflegePflichtV"
                    var td = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    return td?.Uebertragungswerte == null || td.Uebertragungswerte.Pflege == null ? null : td.Uebertragungswerte.Pflege.Beginn_DateTime;
                    #endregion
                }

                case "VersicherungsUnternehmenNr":
                {
                    #region "VersicherungsUnternehmenNr"
                    var td = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    // Uses the same null rules, but through the Versicherungsunternehmen part
                    // instead of Kranken or Pflege. The next case works the same way through the
                    // Versicherungsscheinnummer part.
                    return td?.Uebertragungswerte == null || td.Uebertragungswerte.Versicherungsunternehmen == null ? null : td.Uebertragungswerte.Versicherungsunternehmen.Nummer;
                    #endregion
                }

                case "VersicherungsNr":
                {
                    #region "VersicherungsNr"
                    var td = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    return td?.Uebertragungswerte == null || td.Uebertragungswerte.Versicherungsscheinnummer == null ? null : td.Uebertragungswerte.Versicherungsscheinnummer.Versicherungsscheinnummer;
                    #endregion
                }

                case "PersonNr":
                {
                    #region "PersonNr"
                    var td = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    // Only Uebertragungswerte must exist here, because the number sits directly on
                    // it. The next case follows the same rule.
                    return td?.Uebertragungswerte == null ? null : td.Uebertragungswerte.PersonNummer;
                    #endregion
                }

                case "KrankenversicherungsNr":
                {
                    #region "KrankenversicherungsNr"
                    var td = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    return td?.Uebertragungswerte == null ? null : td.Uebertragungswerte.KVNr;                    
                    #endregion
                }
                                
                case "BedarfBundesland":
                {
                    #region "BedarfBundesland"
                    // Only persons without a Kind relationship reach this case, because the prefix
                    // rule above already answered everyone else.
                    return _person.GetWertBedarfBundesland();
                    #endregion
                }

                case "ZuzahlungImBundesland":
                {
                    #region "ZuzahlungImBundesland"
                    // With no Partnerdaten entry, break leads to the final null.
                    if (_person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any())
                    {
                        BT_Partnerdaten td = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                        if (td != null)
                        {
                            return td.ErgaenzungWahlleistungen;
                        }
                    }                    
                    #endregion
                    break;
                }

                case "Verbeamtung":
                {
                    #region "Verbeamtung"
                    if (!_person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any())
                    {
                        return null;
                    }
                    BT_Partnerdaten tarifData = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    if (tarifData == null)
                    {
                        return null;
                    }

                    // Since bgb is true, the guarded case matches whenever the stored value is
                    // true. True maps to "vor2013", false to "nach2013", and a missing value to
                    // null.
                    if (tarifData.VerbeamtungVorStichtag != null)
                    {
                        switch (tarifData.VerbeamtungVorStichtag.Value)
                        {
                            case true when tarifData.VerbeamtungVorStichtag.Value == bgb:
                                return "vor2013";
                            case false:
                                return "nach2013";
                        }
                    }
                    return null;                    
                    #endregion
                }

                case "BedarfKosten1":
                {
                    #region "BedarfKosten1" 
                    // The three cost keys differ only in the level 1 to 3 that they pass, together
                    // with the field info.
                    return GetWertPflegekosten(_person, _erfassungInfo, 1);
                    #endregion
                }

                case "BedarfKosten2":
                {
                    #region "BedarfKosten2" 
                    return GetWertPflegekosten(_person, _erfassungInfo, 2);
                    #endregion
                }

                case "BedarfKosten3":
                {
                    #region "BedarfKosten3"
                    return GetWertPflegekosten(_person, _erfassungInfo, 3);
                    #endregion
                }

                case "BedarfLeistung1":
                {
                    #region "BedarfLeistung1"
                    // PflegeLeistung is indexed directly with levels 1 to 3, so it must hold
                    // entries at those indexes.
                    return PflegeLeistung[1];
                    #endregion
                }

                case "BedarfLeistung2":
                {
                    #region "BedarfLeistung2"
                    return PflegeLeistung[2];
                    #endregion
                }

                case "BedarfLeistung3":
                {
                    #region "BedarfLeistung3"
                    return PflegeLeistung[3];
                    #endregion
                }

                case "BedarfLuecke1":
                {
                    #region "BedarfLuecke1" 
                    // Each gap key passes its own level 1 to 3 to BerechnePflegeLuecke.
                    return BerechnePflegeLuecke(_person, 1);
                    #endregion
                }

                case "BedarfLuecke2":
                {
                    #region "BedarfLuecke2" 
                    return BerechnePflegeLuecke(_person, 2);
                    #endregion
                }

                case "BedarfLuecke3":
                {
                    #region "BedarfLuecke3" 
                    return BerechnePflegeLuecke(_person, 3);
                    #endregion
                }

                case "BedarfDauer":
                {
                    #region "BedarfDauer"
                    // The duration does not depend on a level, so there is a single key for it.
                    return GetWertPflegeBedarfDauer(_person);
                    #endregion
                }

                case "BedarfKapital1":
                {
                    #region "BedarfKapital1"
                    // Each capital key passes its own level 1 to 3 to BerechneKapitalBedarf.
                    return BerechneKapitalBedarf(_person, 1);
                    #endregion
                }

                case "BedarfKapital2":
                {
                    #region "BedarfKapital2"
                    return BerechneKapitalBedarf(_person, 2);
                    #endregion
                }

                case "BedarfKapital3":
                {
                    #region "BedarfKapital3"
                    return BerechneKapitalBedarf(_person, 3);
                    #endregion
                }

                default:
                {
                    #region "default"

                    // Prefix fallbacks for keys with no exact case. They are checked in the order
                    // Geschlecht, Geburtsdatum, Name, Vorname, and the first match wins. Unlike
                    // the exact Geburtsdatum case, this path does no TechnischeDaten bookkeeping.
                    if (_erfassungInfo.Schluessel.StartsWith("Geschlecht"))
                    {
                        return _person.Geschlecht == null ? null : _person.Geschlecht.ToString();
                    }
                    
                    if (_erfassungInfo.Schluessel.StartsWith("Geburtsdatum"))
                    {
                        return _person.Geburtsdatum_DateTime;
                    }

                    if (_erfassungInfo.Schluessel.StartsWith("Name"))
                    {
                        return _person.Name;
                    }
                    
                    if (_erfassungInfo.Schluessel.StartsWith("Vorname"))
                    {
                        return _person.Vorname;
                    }                    

                    // Any key that no exact case or prefix matches gives null.
                    return null;
                    #endregion
                }         
            }

            // Reached only by cases that leave the switch with break after finding no data.
            return null;
        }
    }
}
