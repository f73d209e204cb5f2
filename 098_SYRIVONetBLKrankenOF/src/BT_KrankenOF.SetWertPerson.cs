#pragma warning disable 105
using System;
using System.Linq;
using System.Collections.Generic;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.Suche;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.Global.Suche;
using SYRIVO.Net.BL.Kranken.Plausibilitäten;
using SYRIVO.Net.BL.KrankenOF;
using SYRIVO.Net.BL.KrankenOF.Rechner.Pflege;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using System.Collections;
using static SYRIVO.Net.BL.AnalyseOF.BT_AnalyseOF;
using SYRIVO.Net.BL.BasisOF;

namespace SYRIVO.Net.BL.KrankenOF
{
    /// <summary>
    /// Auftretende Aktualisierungsereignisse und Datenübertragungen aus dem Oberflächenframework
    /// </summary>
    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Erfassung
        /// <summary>
        /// Setzen des Wertes bei Aktualisierungen und Datenübertragung für eine Person
        /// </summary>
        /// <param name="_erfassungInfo"></param>
        /// <param name="_person"></param>
        protected virtual void SetWertPerson(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
        {
            // With no field info or no person the call does nothing, so every case below can
            // dereference both without further checks.
            if (_erfassungInfo == null) return;
            if (_person == null) return;
            // Berufstaetigkeit is created here for every key, not only for the occupation keys, so
            // cases such as EinkommenBundesland, SelbststaendigSeit and AnzahlMitarbeiter can
            // write into it with no null check. Because of this step, any call with a person
            // leaves that person with a Berufstaetigkeit object.
            if (_person.Berufstaetigkeit == null)
            {
                _person.Berufstaetigkeit = new BT_Berufstaetigkeit();
            }
            // Keys are compared exactly and case-sensitively. A key with no matching case goes to
            // the default branch, which tries prefix matches and otherwise ignores the value.
            switch (_erfassungInfo.Schluessel)
            {
                case "VersicherungGewuenscht":
                    // Eigene Absicherung im Regelfall gewünscht
                    bool? _VersicherungGewuenscht = _erfassungInfo.WertBool();
                    // A null answer means the question is still open, so the coverage wish and the
                    // product stay as they are. Only an explicit true or false changes anything.
                    if (_VersicherungGewuenscht != null)
                    {
                        _person.SetAbsicherungGewuenscht(BT_ST_Versorgungsart.Krankenversicherung_03, _VersicherungGewuenscht);
                        // Each branch looks up the product first, so the product's presence
                        // follows the answer: false removes an existing product and true creates a
                        // missing one. Repeating the same answer causes no second delete or second
                        // creation.
                        if ((_VersicherungGewuenscht == false) && (HoleKrankenProdukt(_person) != null))
                        {
                            // wenn es ein KrankenProdukt gibt dann wird dies gelöscht
                            LoescheKrankenProduktFuerPerson(_person);
                        }
                        if ((_VersicherungGewuenscht == true) && (HoleKrankenProdukt(_person) == null))
                        {
                            ErzeugeKrankenProduktFuerPerson(_person);
                        }
                    }
                    break;
                case "KindVersichern":
                    // Kind ohne eigene Person < 18 Jahre möchte versichert werden
                    if (_erfassungInfo.WertBool() == false)
                    {
                        // RemoveAll takes every partner with this PartnerID, not just the first
                        // one.
                        PartnerListe.RemoveAll(_partner => _partner.PartnerID == _person.PartnerID);
                        // A product is removed only if it is a BT_KrankenProdukt whose first
                        // insured person has this PartnerID. Other product types, products with no
                        // insured persons, and products that list the child only after another
                        // insured person are kept.
                        Verkaufsprodukt.Produkt.RemoveAll(_Produkt =>
                        {
                            BT_KrankenProdukt _krankenProduktNaechste = _Produkt as BT_KrankenProdukt;
                            if (_krankenProduktNaechste == null) return false;
                            BT_VersichertePerson _versichertePersonNaechste = _krankenProduktNaechste.VersichertePerson.FirstOrDefault();
                            if (_versichertePersonNaechste == null) return false;
                            return (_krankenProduktNaechste.VersichertePerson != null
                            && _krankenProduktNaechste.VersichertePerson.Count > 0
                            && _versichertePersonNaechste.PartnerID == _person.PartnerID);
                        }
                    );
                        // The child is no longer in PartnerListe at this point, so nothing more is
                        // done for this person.
                        return;
                    }

                    break;
                case "KundeVersichern":
                    // Der Kunde soll versichert werden — KundenProdukt erzeugen wenn noch nicht vorhanden oder
                    // vorhandenes Produkt löschen
                    bool? _KundeJN = _erfassungInfo.WertBool();
                    // SetPersonVersichernJN receives the raw nullable answer, including null. The
                    // product steps below react only to an explicit true or false.
                    SetPersonVersichernJN(_KundeJN, _person);
                    // Example: if the answer is false and a product exists, the product is
                    // deleted. If the answer is true and there is no product, one is created. With
                    // null, or with a product state that already matches, nothing happens to the
                    // product.
                    if ((_KundeJN == false) && (HoleKrankenProdukt(_person) != null))
                    {
                        // wenn es für die Person ein KrankenProdukt gibt dann löschen
                        LoescheKrankenProduktFuerPerson(_person);
                    }
                    else if ((_KundeJN == true) && (HoleKrankenProdukt(_person) == null))
                    {
                        ErzeugeKrankenProduktFuerPerson(_person);
                    }

                    // Only when this field was updated in the current pass does a "no" with no
                    // spouse and no children leave the partner question open. When the field is
                    // not updated, the flag keeps its earlier value.
                    if (_erfassungInfo.IstAktualisiert() == true)
                    {
                        if ((_KundeJN == false) && (getPartner() == null) && AnzahlKinder == 0)
                            PartnerVersichernOffenlassen = true;
                    }

                    // This runs after the block above, so a yes or any children win over it.
                    // Example: KundeJN false on an update, no partner, AnzahlKinder 2: the first
                    // block is skipped because of the children, and this block sets the flag to
                    // false.
                    if ((_KundeJN == true) || AnzahlKinder > 0)
                    {
                        PartnerVersichernOffenlassen = false;
                    }

                    break;
                case "BeruecksichtigungsfaehigeKinder":
                    // Anzahl berücksichtigte Kinder unter dem Kunden und eventueller Partner im Sinne der wettb. Krankenversicherung
                    SetBeruecksichtigungsfaehigeKinder(_person, _erfassungInfo.WertZahl());
                    break;
                case "VerheiratetJN":
                    // Familienstand verheiratet
                    if (_erfassungInfo.WertBool() != null)
                    {
                        if (_erfassungInfo.WertBool() == true)
                        {
                            _person.Familienstand = BT_ST_Familienstand.Verheiratet_2;
                        }
                        else
                        {
                            _person.Familienstand = null;
                        }
                    }
                    break;
                case "PartnerVersichernJN":
                    // Soll der Ehepartner versichert werden
                    BT_Person _Partner = getPartner();
                    // Any updated answer closes the open partner question, whatever the value,
                    // including false.
                    if (_erfassungInfo.IstAktualisiert()) PartnerVersichernOffenlassen = false;
                    bool? _PartnerVersichern = _erfassungInfo.WertBool();
                    // A yes with no spouse yet creates one. The result is read again through
                    // getPartner so that the following lines work on the partner object that was
                    // just created.
                    if ((_PartnerVersichern == true) && (_Partner == null))
                    {
                        // wenn keine Partnerdaten
                        // Partner erzeugen
                        ErzeugePartner();
                        _Partner = getPartner();

                        // Setzen, das der Partner im RVersVertrag enthalten ist
                        if (_Partner.Gruppenvertragspartner == null)
                        {
                            // The new spouse takes the group contract partner of the first
                            // BT_Person in PartnerListe that has one. This happens only if the new
                            // spouse has none of its own and such a person exists, so
                            // FirstOrDefault cannot return null at this point.
                            if (PartnerListe.OfType<BT_Person>().Any(_pers => _pers.Gruppenvertragspartner != null))
                            {
                                _Partner.Gruppenvertragspartner = PartnerListe
                                    .OfType<BT_Person>()
                                    .FirstOrDefault(_pers => _pers.Gruppenvertragspartner != null)
                                    .Gruppenvertragspartner;
                            }
                        }
                    }
                    else if ((_PartnerVersichern == false) && (_Partner != null))
                    {
                        LoescheKrankenProduktFuerPerson(_Partner);
                        LoeschePartner();
                        return;
                    }
                    // This is reached with no spouse when the answer is null, or false without any
                    // spouse. In both cases there is nobody to update.
                    if (_Partner == null)
                        return;
                    // From here on the spouse exists and the answer was true or null. The nullable
                    // answer is stored as given.
                    SetPersonVersichernJN(_PartnerVersichern, _Partner);

                    if (_PartnerVersichern == false)
                    {
                        LoescheKrankenProduktFuerPerson(_Partner);
                    }
                    else
                    {
                        // Both a yes and an open answer on an existing spouse mark that spouse
                        // through WarSchonAufProduktFuerPerson with true.
                        WarSchonAufProduktFuerPerson(_Partner.PartnerID, true);
                    }
                    break;
                case "minderjaehrigenAnwaerterVersichernJN":
                    // weiterer Vertragspartner, insbesondere Kind
                    BT_Person _MinderjAnwaerter = getMinderjAnwaerter();
                    if (_erfassungInfo.IstAktualisiert()) PartnerVersichernOffenlassen = false;
                    bool? _MinderjAnwaerterVersichern = _erfassungInfo.WertBool();
                    // A yes with no such person yet creates one and reads it back, the same way as
                    // for the spouse.
                    if ((_MinderjAnwaerterVersichern == true) && (_MinderjAnwaerter == null))
                    {
                        // wenn keine Partnerdaten
                        // Partner erzeugen
                        ErzeugeMinderjAnwaerter();
                        _MinderjAnwaerter = getMinderjAnwaerter();

                        // Setzen, das der Partner im RVersVertrag enthalten ist                          
                        if (_MinderjAnwaerter.Gruppenvertragspartner == null)
                        {
                            // Takes over the group contract partner from the first person in
                            // PartnerListe that has one. This is done only when such a person
                            // exists and the new entry has none.
                            if (PartnerListe.OfType<BT_Person>().Any(_pers => _pers.Gruppenvertragspartner != null))
                            {
                                _MinderjAnwaerter.Gruppenvertragspartner = PartnerListe
                                    .OfType<BT_Person>()
                                    .FirstOrDefault(_pers => _pers.Gruppenvertragspartner != null)
                                    .Gruppenvertragspartner;
                            }
                        }
                    }
                    else if ((_MinderjAnwaerterVersichern == false) && (_MinderjAnwaerter != null))
                    {
                        LoescheKrankenProduktFuerPerson(_MinderjAnwaerter);
                        LoescheMinderjAnwaerter();
                        return;
                    }
                    // There is no person to update when the answer is null, or false without an
                    // existing entry.
                    if (_MinderjAnwaerter == null)
                        return;
                    SetPersonVersichernJN(_MinderjAnwaerterVersichern, _MinderjAnwaerter);

                    if (_MinderjAnwaerterVersichern == false)
                    {
                        LoescheKrankenProduktFuerPerson(_MinderjAnwaerter);
                    }
                    else
                    {
                        // An existing entry with a true or open answer is marked through
                        // WarSchonAufProduktFuerPerson.
                        WarSchonAufProduktFuerPerson(_MinderjAnwaerter.PartnerID, true);
                    }
                    break;
                case "AnzahlKinder":
                    // Anzahl der nicht berücksichtigungsfähigen Kinder ohne Kinder die als weitere Vertrags-partner erfasst wurden
                    int? _AnzahlKinder = _erfassungInfo.WertZahl();
                    // SetAnzahlKinder gets the value even when it is null. In the check below, a
                    // null count compared with > 0 is false, so only a positive count marks the
                    // person.
                    SetAnzahlKinder(_AnzahlKinder);
                    if (_AnzahlKinder > 0)
                    {
                        WarSchonAufProduktFuerPerson(_person.PartnerID, true);
                    }
                    break;
                case "AnzahlBereuchsichtigungsfaehigerKinder":
                    // Anzahl der berücksichtigungsfähigen Kinder ohne Kinder die als weitere Vertragspartner erfasst wurden
                    // Setzen am Kunden und am Partner (Beihilfe etc.)
                    int? _AnzahlBerueksichtigteKinder = _erfassungInfo.WertZahl();
                    // A null or negative count is ignored completely. Zero is stored like any
                    // other count.
                    if (_AnzahlBerueksichtigteKinder != null && _AnzahlBerueksichtigteKinder >= 0)
                    {
                        // The list and a BT_Partnerdaten entry are created if missing. The count
                        // is written only to the first BT_Partnerdaten, and any other entries keep
                        // their values.
                        if (_person.ZusaetzlichePartnerdaten == null) _person.ZusaetzlichePartnerdaten = new BT_List<BT_ZusaetzlichePartnerdaten>();
                        if (_person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault() == null)
                        {
                            _person.ZusaetzlichePartnerdaten.Add(new BT_Partnerdaten());
                        }
                        _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault()
                            .AnzahlBeruecksichtigungsfaehigerKinder = _AnzahlBerueksichtigteKinder;
                        // The count is copied to the spouse only if the spouse is a different
                        // person and its Berufsstand string equals the Wert of Angestellter_01.
                        // Example: the count is entered on the customer and the spouse is
                        // employed, so both get it; if the spouse is self-employed, only the
                        // customer does.
                        BT_Person _EhePartner = getPartner();
                        if (_EhePartner != null
                            && _EhePartner.PartnerID != _person.PartnerID
                            && _EhePartner.GetBerufsstand() != null
                            && _EhePartner.GetBerufsstand() == BT_EnumStellungImBerufBasis.Angestellter_01.Wert.ToString())
                        {
                            if (_EhePartner.ZusaetzlichePartnerdaten == null) _EhePartner.ZusaetzlichePartnerdaten = new BT_List<BT_ZusaetzlichePartnerdaten>();
                            if (_EhePartner.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault() == null)
                            {
                                _EhePartner.ZusaetzlichePartnerdaten.Add(new BT_Partnerdaten());
                            }
                            _EhePartner.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault()
                                .AnzahlBeruecksichtigungsfaehigerKinder = _AnzahlBerueksichtigteKinder;
                        }

                        // Mirrors the step above for the customer. When the count is entered on
                        // the spouse and the customer is employed, the customer also gets it. For
                        // a person who is neither, both copies can happen.
                        BT_Person _KundenPerson = getKunde();
                        if (_KundenPerson != null
                            && _person.PartnerID != _KundenPerson.PartnerID
                            && _KundenPerson.GetBerufsstand() != null
                            && _KundenPerson.GetBerufsstand() == BT_EnumStellungImBerufBasis.Angestellter_01.Wert.ToString())
                        {
                            if (_KundenPerson.ZusaetzlichePartnerdaten == null) _KundenPerson.ZusaetzlichePartnerdaten = new BT_List<BT_ZusaetzlichePartnerdaten>();
                            if (_KundenPerson.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault() == null)
                            {
                                _KundenPerson.ZusaetzlichePartnerdaten.Add(new BT_Partnerdaten());
                            }
                            _KundenPerson.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault()
                                .AnzahlBeruecksichtigungsfaehigerKinder = _AnzahlBerueksichtigteKinder;
                        }
                    }
                    break;
                case "AngabenEinkommen":
                case "AngabenEinkommenA":
                    // The PartnerID is the key for BedarfsgerechteAngaben. The flag passed is true
                    // for a no and also for an unanswered field.
                    string _bgtKey = _person.PartnerID;
                    BedarfsgerechteAngaben(_bgtKey, _erfassungInfo.WertBool() != true);
                    // On a yes with an existing product, each daily-allowance tariff TA6, TA13,
                    // TA26 and TA52 that is present is passed to SetzeOderLoescheTagegeld with the
                    // minimum rate and 1. Each HoleKrankenProdukt call looks the product up again.
                    if (_erfassungInfo.WertBool() == true && HoleKrankenProdukt(_person) != null)
                    {
                        if (HoleKrankenProdukt(_person).HatTA6())
                        {
                            HoleKrankenProdukt(_person).SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.TAGEGELD_NACH_KH_TA_6,
                                BT_KrankenBegrenzungen.MinTagessatzTA, 1);
                        }
                        if (HoleKrankenProdukt(_person).HatTA13())
                        {
                            HoleKrankenProdukt(_person).SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.TAGEGELD_NACH_KH_TA_13,
                                BT_KrankenBegrenzungen.MinTagessatzTA, 1);
                        }
                        if (HoleKrankenProdukt(_person).HatTA26())
                        {
                            HoleKrankenProdukt(_person).SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.TAGEGELD_NACH_KH_TA_26,
                                BT_KrankenBegrenzungen.MinTagessatzTA, 1);
                        }
                        if (HoleKrankenProdukt(_person).HatTA52())
                        {
                            HoleKrankenProdukt(_person).SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.TAGEGELD_NACH_KH_TA_52,
                                BT_KrankenBegrenzungen.MinTagessatzTA, 1);
                        }
                    }
                    else
                    {
                        // Reached on a no, on a null answer, and also on a yes when the person has
                        // no product. In all three cases the annual gross income is reset to 0.
                        _person.SetEinkommenBruttoJahr(0m);
                    }

                    break;

                // ------------------------------------
                // Sonstiges
                // ------------------------------------
                case "Geschlecht":
                    // Geschlecht der Person Frau-Mann +++
                    string _Geschlecht = _erfassungInfo.WertText();
                    // The text value goes unchanged to SetGeschlechtFuerPerson.
                    SetGeschlechtFuerPerson(_Geschlecht, _person);
                    break;
                case "GeschlechtVN":
                    // Geschlecht der Versicherungsnehmerin
                    if (!string.IsNullOrEmpty(_erfassungInfo.WertText()))
                    {
                        _person.Geschlecht =
                            (BT_ST_Geschlecht)Enum.Parse(typeof(BT_ST_Geschlecht), _erfassungInfo.WertText());

                    }
                    // The salutation is set again from whatever gender is now stored. Any value
                    // other than Weiblich_2, including no gender at all, gives "Herr".
                    _person.SetAnrede(_person.Geschlecht == BT_ST_Geschlecht.Weiblich_2 ? "Frau" : "Herr");
                    break;
                case "Geburtsdatum":
                case "GebDatPartner":
                    // Geburtsdatum der Person
                    DateTime? _GebDat = _erfassungInfo.WertDatum();
                    // The nullable date is turned into a string with the current culture's format
                    // before it is handed to SetGeburtsdatum.
                    _person.SetGeburtsdatum(_GebDat.ToString());

                    // The dictionary is created on first use. On an empty dictionary, All is true,
                    // so the first valid birth date for a PartnerID adds the entry true. Later
                    // changes for the same PartnerID find the key and add nothing.
                    if (m_vorgabeGeaendert == null) m_vorgabeGeaendert = new Dictionary<string, bool>();
                    // Wenn zum ersten mal die Vorgabe aufgrund des geaenderten Geburtsdatums geaendert wird
                    // muss es im Dokument vermerkt werden
                    if (m_vorgabeGeaendert.All(_vorgabe => _vorgabe.Key != _person.PartnerID) == true)
                    {
                        if (_person.Geburtsdatum_DateTime != null)
                            m_vorgabeGeaendert.Add(_person.PartnerID, true);
                    }

                    // The rate is pushed to the minimum daily rate only when the field was
                    // actually updated in this pass, not when stored values are just reapplied.
                    if (_erfassungInfo.IstAktualisiert())
                        SetNPVAufMinTagessatz(_person);

                    BT_Person _Kunde = getKunde();
                    // The minor-customer handling below applies only to the customer, and only
                    // when the entered date could be turned into a DateTime.
                    if (_person.PartnerID == _Kunde.PartnerID && _person.Geburtsdatum_DateTime != null)
                    {
                        // The age is measured at the date that NaechsterMonatsErster returns, not
                        // at today. Example: a customer who is 17 at that date takes the branch
                        // below, while one who is 18 there does not.
                        DateTime _NaechsterLaufzeitStart = BT_AllgemeineFunktionen.NaechsterMonatsErster();
                        int _lebensalter = _person.Geburtsdatum_DateTime.Value.Lebensalter(_NaechsterLaufzeitStart);
                        // For a minor customer, the calculation switches to the family tariff
                        // mode, the customer's own product is removed and the customer is marked
                        // as not insured. If a children count is already set, the break skips the
                        // setup of a first child.
                        if (_lebensalter >= 0 && _lebensalter < 18)
                        {
                            TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Familientarif_2;
                            LoescheKrankenProduktFuerPerson(_person);
                            SetPersonVersichernJN(false, _person);
                            if (AnzahlKinder != 0) break;
                            // Setting the count to 1 stands for the minor customer as the one
                            // child, and the existing child partners found below then mirror the
                            // customer's data.
                            SetAnzahlKinder(1);
                            List<BT_Partner> _partnerKinder = new List<BT_Partner>();
                            if (PartnerListe != null)
                            {
                                // Collects every partner that has a relation to the VN_ID partner
                                // of type Kind, Stiefkind or Pflegekind. A relation with no Art is
                                // skipped.
                                _partnerKinder.AddRange(PartnerListe.Where(_x => _x.Partnerbeziehung.Any(
                                (_y =>
                                {
                                    return _y.PartnerID.Equals(VN_ID) && _y.Art != null && (_y.Art == BT_EnumPartnerbeziehungBasis.Kind_03 ||
                                    _y.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05 ||
                                    _y.Art == BT_EnumPartnerbeziehungBasis.Stiefkind_04);
                                }))));
                            }
                            if (_partnerKinder != null && _partnerKinder.Count > 0)
                            {
                                foreach (var _kind in _partnerKinder)
                                {
                                    BT_Person _kindPerson = _kind as BT_Person;
                                    // Each child found gets the customer's birth date and gender,
                                    // so the child entries match the minor customer.
                                    _kindPerson.SetGeburtsdatum(_person.Geburtsdatum_Datum);
                                    _kindPerson.Geschlecht = _person.Geschlecht;
                                }
                            }
                        }
                    }
                    break;
                case "BerufVNA":
                case "BerufVN":
                    // Beruf der Versicherungsnehmerin
                    string _BerufText = _erfassungInfo.WertText(); 
                    // Without a text there is no search. The profession is accepted only if the KV
                    // profession search without an index returns at least one hit.
                    IEnumerable<BT_Suchergebniselement>_SucheErgebnis= _BerufText != null ?
                        BT_BerufeSucheKV.GetKrankenBerufOhneIndex(_BerufText) : null;
                    if (_SucheErgebnis != null && _SucheErgebnis.Any())
                    {
                        // Only a recognised text is stored as the KV profession, and only then is
                        // the profession key derived from it with SetKVBerufsschluessel.
                        _person.SetKVBeruf(_erfassungInfo.WertText());
                        SetKVBerufsschluessel(_person);
                        if (m_personAllgemeinVersicherbar == null)
                        {
                            m_personAllgemeinVersicherbar = new List<Tuple<string, bool, bool>>();
                        }

                        // Each PartnerID is entered only once, with the start values true and
                        // false. Later entries for the same person leave the tuple to
                        // SetPersonAllgemeinVersicherbar.
                        if (m_personAllgemeinVersicherbar.All(_tuple => _tuple.Item1 != _person.PartnerID))
                        {
                            m_personAllgemeinVersicherbar.Add(new Tuple<string, bool, bool>(_person.PartnerID, true, false));
                        }

                        bool _isChanged;
                        // C# evaluates arguments from left to right, so
                        // PersonAllgemeinVersicherbar assigns _isChanged through its out parameter
                        // before the third argument reads it. If the order were swapped, the code
                        // would not compile, because the variable would be unassigned.
                        SetPersonAllgemeinVersicherbar(_person.PartnerID, PersonAllgemeinVersicherbar(_person, out _isChanged), _isChanged);
                    }
                    else
                    {
                        // An unknown profession text clears both the KV profession and the
                        // profession key, so no key from an earlier profession remains.
                        _person.SetKVBeruf(null);
                        _person.SetBerufsschluessel(null);
                    }
                    // The general profession field is cleared in both branches, so only the
                    // KV-specific profession stays set.
                    _person.SetBeruf(null);
                    break;
                case "BerufKind":
                    bool? _BerufKind = _erfassungInfo.WertBool();
                    // Only an explicit yes makes the child an employee and derives the key and
                    // insurability. A no or a null answer counts as not employed and clears the
                    // key.
                    if (_BerufKind == true)
                    {
                        _person.SetStellungImBeruf(BT_EnumStellungImBerufBasis.Angestellter_01);
                        SetKVBerufsschluessel(_person);
                        bool _istChange;
                        SetPersonAllgemeinVersicherbar(_person.PartnerID, PersonAllgemeinVersicherbar(_person, out _istChange), _istChange);
                    }
                    else
                    {
                        _person.SetStellungImBeruf(BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14);
                        _person.SetBerufsschluessel(null);
                    }
                    break;
                case "StellungBeruf":
                    // Stellung im Beruf bzw Status
                    _person.SetStellungImBeruf(_erfassungInfo.WertText());
                    // An unemployed status makes the same BedarfsgerechteAngaben call with true as
                    // an income answer of no.
                    if (_person.GetBerufsstand() == BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14.Wert.ToString())
                    {
                        // ist unbeschäftigt
                        BedarfsgerechteAngaben(_person.PartnerID, true);
                    }
                    if (HoleKrankenProdukt(_person) != null)
                    {
                        // Changes to the daily-allowance defaults are made only when a product
                        // exists. Self-employed and freelancer fill the Arbeiter info with "Kein"
                        // and set the Ts flag. Employee fills the Selbstst info with "Kein" for 1
                        // and 2 and sets the Ta flag. Any other status leaves the product as it
                        // is.
                        if (_erfassungInfo.WertText() == BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString()
                            || _erfassungInfo.WertText() == BT_EnumStellungImBerufBasis.Freiberufler_05.Wert.ToString())
                        {
                            const string _Vorbelegung = "Kein";
                            BT_TagegeldArbeiterInfo.FuelleBipro(_Vorbelegung, HoleKrankenProdukt(_person),
                                BT_TagegeldArbeiterInfo.Alle(), null, false);
                            HoleKrankenProdukt(_person).TagegeldTsAusVoreinstellungen = true;
                        }
                        if (_erfassungInfo.WertText() == BT_EnumStellungImBerufBasis.Angestellter_01.Wert.ToString())
                        {
                            const string _Vorbelegung = "Kein";
                            BT_TagegeldSelbststInfo.FuelleBipro(_Vorbelegung, HoleKrankenProdukt(_person),
                                BT_TagegeldSelbststInfo.Alle(), 1, true);
                            BT_TagegeldSelbststInfo.FuelleBipro(_Vorbelegung, HoleKrankenProdukt(_person),
                                BT_TagegeldSelbststInfo.Alle(), 2, true);
                            HoleKrankenProdukt(_person).TagegeldTaAusVoreinstellungen = true;
                        }
                    }
                    // The flag is reset after every entry of this field, whatever the status was.
                    StellungBerufAktualisiert = false;
                    break;
                case "EinkommenBeihilfe":
                    // Einkommen für Beihilfe beim Beamten -> Familienzuschlag
                    BT_EinkommenInfo.FuelleBipro(_person, _erfassungInfo.WertText(),
                        GetEinkommensgrenzeBundeslandBeihilfe(getKunde()?.GetBundesland(), GetVerbeamtungVorStichtagFuerBeihilfe(_person)));
                    break;
                case "PolizistInAusbildungJN":
                    bool? _polizeianwaerter = _erfassungInfo.WertBool();
                    // A null answer keeps the current job status. True marks the person as in
                    // training, and false marks them as a civil servant.
                    if (_polizeianwaerter != null)
                    {
                        if (_erfassungInfo.WertBool() == true)
                        {
                            _person.SetBerufsstatus(BT_ST_Berufsstatus.Auszubildender);
                        }
                        else if (_erfassungInfo.WertBool() == false)
                        {
                            _person.SetBerufsstatus(BT_ST_Berufsstatus.Verbeamtet_3);
                        }
                    }

                    // Without a product the method ends here. Otherwise the AnwartschaftID on
                    // every BT_Tarif of the product is cleared, and this also happens when the
                    // answer was null.
                    BT_KrankenProdukt _vrprodukt = KrankenProdukt(_person);
                    if (_vrprodukt == null)
                        return;

                    foreach (BT_Tarif _tarif in _vrprodukt.Elementarprodukt.OfType<BT_Tarif>())
                    {
                        _tarif.AnwartschaftID = null;
                    }
                    break;
                case "Restdienstzeit":
                    // Beihilfe hat Soldat auf Zeit: Restdienstzeit mind. 2,5 Jahre
                    bool? _Restdienstzeit = _erfassungInfo.WertBool();
                    // Berufstaetigkeit always exists at this point because it is created at the
                    // start. A null answer is ignored, and a missing Besoldungsdaten object is
                    // created with the value in it.
                    if (_Restdienstzeit != null && _person.Berufstaetigkeit != null)
                    {
                        if (_person.Berufstaetigkeit.Besoldungsdaten == null)
                        {
                            _person.Berufstaetigkeit.Besoldungsdaten = new BT_Besoldungsdaten()
                            {
                                RestdienstzeitKleinerZweiEinhalbJahre = _erfassungInfo.WertBool()
                            };
                        }
                        else
                        {
                            _person.Berufstaetigkeit.Besoldungsdaten.RestdienstzeitKleinerZweiEinhalbJahre =
                                _erfassungInfo.WertBool();

                        }
                    }
                    break;
                case "EinkommenBundesland":
                    // This relies on the Berufstaetigkeit created at the start of the method.
                    _person.Berufstaetigkeit.SetBundesland(_erfassungInfo.WertText());
                    break;
                case "EinkommenMonatNetto":
                    // After the new net income is stored, gross and net are compared. Example:
                    // gross 3000 and net 3200 per month gives the gross-below-net warning in
                    // m_fehler. A check that passes does not clear an earlier warning.
                    _person.SetEinkommenNettoMonat(_erfassungInfo.WertDezimal());
                    if (_person.GetEinkommenBruttoMonat() < _person.GetNettoMtl())
                    {
                        m_fehler = BT_ErfassungsfeldFabrik.InfoWarnung(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.WarnungBruttoKleinerNetto);
                    }
                    break;
                case "EinkommenMonatBruttoEingabe":
                    // This is the same check as for the net value, made after the monthly gross
                    // value is stored.
                    _person.SetEinkommenBruttoMonat(_erfassungInfo.WertDezimal());
                    if (_person.GetEinkommenBruttoMonat() < _person.GetNettoMtl())
                    {
                        m_fehler = BT_ErfassungsfeldFabrik.InfoWarnung(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.WarnungBruttoKleinerNetto);
                    }
                    break;
                case "EinkommenJahrBruttoAusgabe":
                    // The annual gross income is stored as entered, with no check against the
                    // monthly values.
                    _person.SetEinkommenBruttoJahr(_erfassungInfo.WertDezimal());
                    break;
                case "SelbststaendigSeit":
                    // Selbstständig seit
                    _person.Berufstaetigkeit.SelbststaendigSeit_DateTime = _erfassungInfo.WertDatum();
                    break;
                case "AnzahlMitarbeiter":
                    // Anzahl der Mitarbeiter
                    _person.Berufstaetigkeit.Mitarbeiteranzahl = _erfassungInfo.WertZahl();
                    break;
                case "ZuzahlungImBundesland":
                    // Ergänzungstarif Zuzahlung im Bundesland
                    if (!_person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any())
                    {
                        _person.ZusaetzlichePartnerdaten.Add(
                            new BT_Partnerdaten() { ErgaenzungWahlleistungen = _erfassungInfo.WertBool() });
                    }
                    else
                    {
                        _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().ErgaenzungWahlleistungen = _erfassungInfo.WertBool();
                    }
                    break;
                case "Verbeamtung":
                    // Verbeamtung
                    if (!_person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any())
                    {
                        // Only the exact text "vor2013" gives true. Any other text, and no text at
                        // all, gives false.
                        _person.ZusaetzlichePartnerdaten.Add(
                            new BT_Partnerdaten()
                            {
                                VerbeamtungVorStichtag = _erfassungInfo.WertText() == "vor2013"
                            });
                    }
                    else
                    {
                        _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().VerbeamtungVorStichtag = _erfassungInfo.WertText() == "vor2013";
                    }
                    break;
                // ------------------------------------
                // Sonstiges 
                // ------------------------------------
                case "GesetzlicheKVJN":
                    bool? _GesetzlicheKVJN = _erfassungInfo.WertBool();
                    // A null answer leaves everything unchanged. Otherwise the statutory insurance
                    // object is created if missing and the answer is stored.
                    if (_GesetzlicheKVJN != null)
                    {
                        if (_person.GesetzlicheKrankenversicherung == null)
                            _person.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung();
                        _person.GesetzlicheKrankenversicherung.GesetzlichVersichert = _GesetzlicheKVJN;
                    }
                    break;
                case "BestehenderTagegeldSatz":
                    int? _BestehenderTagegeldSatz = _erfassungInfo.WertZahl();
                    // Only a positive rate is stored, and a null compared with > 0 is false. The
                    // three steps make sure the private insurance, its list and a daily-allowance
                    // entry exist. Example: rate 50 with no private insurance creates one with an
                    // entry of 50, and the else branch below then writes 50 again.
                    if (_BestehenderTagegeldSatz > 0)
                    {
                        if (_person.PrivateKrankenversicherung == null)
                        {
                            _person.PrivateKrankenversicherung = new BT_PrivateKrankenversicherung
                            {
                                VersicherungssummeOderLeistung = new BT_List<BT_VersicherungssummeOderLeistung>()
                                {
                                    new BT_VersicherungssummeOderLeistung()
                                    {
                                        ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld,
                                        Wert = _BestehenderTagegeldSatz
                                    }
                                }
                            };
                        }
                        if (_person.PrivateKrankenversicherung.VersicherungssummeOderLeistung == null)
                        {
                            _person.PrivateKrankenversicherung.VersicherungssummeOderLeistung = new BT_List<BT_VersicherungssummeOderLeistung>()
                            {
                                new BT_VersicherungssummeOderLeistung()
                                {
                                    ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld,
                                    Wert = _BestehenderTagegeldSatz
                                }
                            };
                        }
                        // If there is no daily-allowance entry, one is added. Otherwise the first
                        // matching entry gets the new rate.
                        if (_person.PrivateKrankenversicherung.VersicherungssummeOderLeistung.All(_vs => _vs.ArtID != BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld))
                        {
                            _person.PrivateKrankenversicherung.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung()
                            {
                                ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld,
                                Wert = _BestehenderTagegeldSatz
                            });
                        }
                        else
                        {
                            _person.PrivateKrankenversicherung.VersicherungssummeOderLeistung
                                .FirstOrDefault(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld)
                                .Wert = _BestehenderTagegeldSatz;
                        }
                    }
                    break;
                case "FamilienversicherungJN":
                    // Familienversicherung über Krankenkasse 
                    bool? _FamilienversicherungJN = _erfassungInfo.WertBool();
                    // This works like the statutory-insurance answer above, but the value is
                    // stored in the family insurance flag.
                    if (_FamilienversicherungJN != null)
                    {
                        if (_person.GesetzlicheKrankenversicherung == null)
                            _person.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung();
                        _person.GesetzlicheKrankenversicherung.Familienversichert = _FamilienversicherungJN;
                    }
                    break;
                case "PrivatVersichertJN":
                    // Ist die Person bereits privat krankenversichert
                    bool? _PrivatVersichertJN = _erfassungInfo.WertBool();
                    // Null is ignored. Otherwise the private insurance object is created if needed
                    // and its insured flag is set.
                    if (_PrivatVersichertJN != null)
                    {
                        if (_person.PrivateKrankenversicherung == null)
                        {
                            _person.PrivateKrankenversicherung = new BT_PrivateKrankenversicherung();
                        }
                        _person.PrivateKrankenversicherung.Versichert = _PrivatVersichertJN;
                    }
                    break;
                case "BeginnBestehendeKrankenVersicherung":
                    // Bei einem Neuzugang - Datum des Beginn der 
                    //aktuellen privaten Krankheitskostenversicherung 
                    DateTime? _VersSeitPKV = _erfassungInfo.WertDatum();
                    // A date marks the transfer value as not estimated. An existing start date is
                    // not overwritten, so the date is stored only when none is set yet.
                    if (_VersSeitPKV != null)
                    {
                        UebertagungswertGeschaezt(_person.PartnerID, false);
                        if (_person.PrivateKrankenversicherung == null)
                        {
                            _person.PrivateKrankenversicherung = new BT_PrivateKrankenversicherung()
                            {
                                VersichertSeit_DateTime = _erfassungInfo.WertDatum()
                            };
                        }
                        if (_person.PrivateKrankenversicherung.VersichertSeit_DateTime == null)
                        {
                            _person.PrivateKrankenversicherung.VersichertSeit_DateTime = _erfassungInfo.WertDatum();
                        }
                    }
                    else
                    {
                        // Clearing the field removes the stored start date if there is one.
                        if (_person.PrivateKrankenversicherung != null && _person.PrivateKrankenversicherung.VersichertSeit_DateTime != null)
                            _person.PrivateKrankenversicherung.VersichertSeit_DateTime = null;
                    }
                    break;
                case "BeitragVorversichererPkv":
                    decimal? _BeitragVorversichererPkv = _erfassungInfo.WertDezimal();
                    // Entering an amount marks the transfer value as not estimated. Clearing the
                    // amount removes the whole private long-term care object, including its start
                    // date and flags.
                    if (_BeitragVorversichererPkv != null)
                    {
                        UebertagungswertGeschaezt(_person.PartnerID, false);
                        if (_person.PrivatePflegepflichtversicherung == null)
                            _person.PrivatePflegepflichtversicherung = new BT_PrivatePflegepflichtversicherung();
                        BT_PrivatePflegepflichtversicherung ppv = _person.PrivatePflegepflichtversicherung;
                        if (ppv.Beitrag == null)
                        {
                            // A new contribution is created with monthly payment. An existing one
                            // keeps its payment mode, and only the amount changes.
                            ppv.Beitrag = new BT_Beitrag()
                            {
                                Betrag = _erfassungInfo.WertDezimal(),
                                Zahlungsweise = BT_ST_Zahlungsweise.Monatlich_8
                            };
                        }
                        else
                        {
                            ppv.Beitrag.Betrag = _erfassungInfo.WertDezimal();
                        }
                    }
                    else
                    {
                        _person.PrivatePflegepflichtversicherung = null;
                    }
                    break;
                case "PKVUnternehmen":
                    // Krankenkasse Private KV
                    string _PKVUnternehmen = _erfassungInfo.WertText();
                    if (_PKVUnternehmen != null)
                    {
                        // A null text is skipped, and any other text goes to
                        // BT_PkvInfo.FuelleBipro for the person.
                        BT_PkvInfo.FuelleBipro(_person, _PKVUnternehmen);
                    }
                    break;
                case "PKVTarife":
                    string _PKVTarife = _erfassungInfo.WertText();
                    // The tariffs are stored only if the private insurance object already exists.
                    // This case does not create one.
                    if (_PKVTarife != null)
                        if (_person.PrivateKrankenversicherung != null)
                            _person.PrivateKrankenversicherung.Tarife = _PKVTarife;
                    break;
                case "Krankenversicherung":
                case "KrankenversicherungBei":
                    // GesetzlicheKasse
                    string _GesetzlicheKrankenversicherung = _erfassungInfo.WertText();
                    if (_GesetzlicheKrankenversicherung != null)
                    {
                        // Both keys send the statutory insurer text to
                        // BT_ZalrorixInfo.FuelleBipro, but only when the text is not null.
                        BT_ZalrorixInfo.FuelleBipro(_person, _GesetzlicheKrankenversicherung);
                    }
                    break;
                case "KrankenkassenWechselJN":
                    // Anteiliger Kasssenwechsel wurde angesprochen
                    bool? _KrankenkassenWechselJN = _erfassungInfo.WertBool();
                    if (_KrankenkassenWechselJN != null)
                    {
                        // The answer is stored only if the statutory insurance object exists. This
                        // case does not create it.
                        if (_person.GesetzlicheKrankenversicherung != null)
                            _person.GesetzlicheKrankenversicherung.KrankenkassenwechselAngesprochen
                                = _KrankenkassenWechselJN;
                    }
                    break;
                case "KrankenkassenBeitrag":
                    // Beitragssatz der Krankenkasse
                    decimal? _KrankenkassenBeitrag = _erfassungInfo.WertDezimal();
                    if (_KrankenkassenBeitrag != null)
                    {
                        // A rate creates the statutory insurance object if needed. Null leaves the
                        // stored rate as it is.
                        if (_person.GesetzlicheKrankenversicherung == null)
                            _person.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung();
                        _person.GesetzlicheKrankenversicherung.Beitragssatz = _KrankenkassenBeitrag;
                    }
                    break;
                case "VersichertSeitFam":
                case "VersichertSeit":
                    // Auskunft Kasse: VersicherungSeit
                    DateTime? _VersichertSeitKasse = _erfassungInfo.WertDatum();
                    if (_VersichertSeitKasse != null)
                    {
                        // A date creates the statutory object if needed. An empty field clears the
                        // date only if the object exists, and the break in that branch leaves the
                        // switch.
                        if (_person.GesetzlicheKrankenversicherung == null)
                            _person.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung();
                        _person.GesetzlicheKrankenversicherung.VersichertSeit_DateTime = _VersichertSeitKasse;
                    }
                    else
                    {
                        if (_person.GesetzlicheKrankenversicherung == null)
                            break;
                        _person.GesetzlicheKrankenversicherung.VersichertSeit_DateTime = null;

                    }
                    break;
                case "VersichertSeitPKV":
                    // Auskunft Private Kasse: VersicherungSeit
                    DateTime? _VersichertSeitPKV = _erfassungInfo.WertDatum();
                    if (_VersichertSeitPKV != null)
                    {
                        // This case never creates the private insurance object. Without it, both a
                        // date and an empty field are dropped.
                        if (_person.PrivateKrankenversicherung == null)
                        {
                            break;
                        }
                        _person.PrivateKrankenversicherung.VersichertSeit_DateTime = _VersichertSeitPKV;
                    }
                    else
                    {
                        if (_person.PrivateKrankenversicherung == null)
                        {
                            break;
                        }
                        _person.PrivateKrankenversicherung.VersichertSeit_DateTime = null;
                    }
                    break;
                case "VersichertSeitPPV":
                    // Private Pflegeversicherung "Ist versichert seit"
                    DateTime? _VersichertSeitPPV = _erfassungInfo.WertDatum();
                    if (_VersichertSeitPPV != null)
                    {
                        // This case never creates the long-term care object, so a value for a
                        // missing object is dropped.
                        if (_person.PrivatePflegepflichtversicherung == null) { break; }
                        _person.PrivatePflegepflichtversicherung.VersichertSeit_DateTime = _VersichertSeitPPV;
                    }
                    else
                    {
                        if (_person.PrivatePflegepflichtversicherung == null) { break; }
                        _person.PrivatePflegepflichtversicherung.VersichertSeit_DateTime = null;
                    }
                    break;
                case "VollversicherungJN":
                    // Auskunft private Kasse
                    string _Vollversicherung = _erfassungInfo.WertText();
                    if (_Vollversicherung != null)
                    {
                        // A null text is skipped, and any other text goes to
                        // BT_VorversicherungsArtInfo.FuelleBipro.
                        BT_VorversicherungsArtInfo.FuelleBipro(_Vollversicherung, _person);
                    }
                    break;
                case "HatPrivatePflegepflichtversicherung":
                    // Besteht eine private Pflegeversicherung?
                    bool? _HatPrivatePflegepflichtversicherung = _erfassungInfo.WertBool();
                    if (_HatPrivatePflegepflichtversicherung != null)
                    {
                        if (_HatPrivatePflegepflichtversicherung == true)
                        {
                            // The PKV name is taken over as the insurer only when the object is
                            // newly created and the person has full private health cover. An
                            // existing object keeps its insurer.
                            if (_person.PrivatePflegepflichtversicherung == null)
                            {
                                _person.PrivatePflegepflichtversicherung = new BT_PrivatePflegepflichtversicherung()
                                {
                                    Versichert = _HatPrivatePflegepflichtversicherung,
                                    IstPrivate = _HatPrivatePflegepflichtversicherung,
                                };
                                if (_person.PrivateKrankenversicherung != null)
                                {
                                    if (_person.PrivateKrankenversicherung.Vollversicherung == true)
                                    {
                                        _person.PrivatePflegepflichtversicherung.VersichertBei = _person.PrivateKrankenversicherung.PkvName;
                                    }
                                }
                            }
                            // Both flags are set again every time, so an object that existed
                            // before also ends up insured and private.
                            _person.PrivatePflegepflichtversicherung.IstPrivate = _HatPrivatePflegepflichtversicherung;
                            _person.PrivatePflegepflichtversicherung.Versichert = _HatPrivatePflegepflichtversicherung;
                        }
                        else
                        {
                            // A no creates a missing object with IstPrivate false. The Versichert
                            // flag of an existing object is left as it is.
                            if (_person.PrivatePflegepflichtversicherung == null)
                            {
                                _person.PrivatePflegepflichtversicherung =
                                        new BT_PrivatePflegepflichtversicherung() { IstPrivate = false };

                            }
                            _person.PrivatePflegepflichtversicherung.IstPrivate = false;
                        }
                    }
                    break;
                case "HatFreieHeilfuersorge":
                    bool? _HatFreieHeilfuersorge = _erfassungInfo.WertBool();
                    if (_HatFreieHeilfuersorge != null)
                    {
                        if (_HatFreieHeilfuersorge == true)
                        {
                            // A yes makes sure the object exists and sets the insured flag before
                            // the police-specific handling below.
                            if (_person.FreieHeilfuersorge == null)
                                _person.FreieHeilfuersorge = new BT_FreieHeilfuersorge();
                            _person.FreieHeilfuersorge.Versichert = true;
                            // Only for police officers in Baden-Württemberg: if the product's
                            // Kurzbeschreibung equals the text of the no-Anwartschaft option, the
                            // small Anwartschaft is filled in. In every such case the tariff
                            // KV_NUR_STATIONAER_88 is switched on.
                            if (_person.IstPolizist())
                            {
                                if (_person.GetBundesland() == BT_ST_Bundesland.BadenWuerttemberg_BW)
                                {
                                    if (KrankenProdukt(_person).Kurzbeschreibung ==
                                            BT_AnwartschaftInfo.KeineAnwartschaft.Anwartschaft.ToString())
                                        BT_AnwartschaftInfo.FuelleBipro(
                                            KrankenProdukt(_person),
                                            BT_AnwartschaftInfo.KleineAnwartschaft.Text);
                                    KrankenProdukt(_person).SetzeOderLoescheTarif(
                                        BT_Tarif.KV_TARIFE.KV_NUR_STATIONAER_88, true);
                                }
                            }
                        }
                        else
                        if (_HatFreieHeilfuersorge == false)
                        {
                            // A no makes sure the object exists and sets the insured flag to
                            // false. A null answer changes nothing.
                            if (_person.FreieHeilfuersorge == null)
                                _person.FreieHeilfuersorge = new BT_FreieHeilfuersorge();
                            _person.FreieHeilfuersorge.Versichert = false;
                        }
                    }
                    break;
                case "VersichertSeitHeilfuersorge":
                    DateTime? _VersichertSeitHeilfuersorge = _erfassungInfo.WertDatum();
                    if (_VersichertSeitHeilfuersorge != null)
                    {
                        // The date is written only if the Heilfürsorge object exists. Both a date
                        // and an empty field are dropped when it does not.
                        if (_person.FreieHeilfuersorge == null)
                            break;
                        _person.FreieHeilfuersorge.VersichertSeit_DateTime = _VersichertSeitHeilfuersorge;
                    }
                    else
                    {
                        if (_person.FreieHeilfuersorge == null)
                            break;
                        _person.FreieHeilfuersorge.VersichertSeit_DateTime = null;
                    }
                    break;
                case "HeilfuersorgeUnternehmen":
                    string _HeilfuersorgeUnternehmen = _erfassungInfo.WertText();
                    // An empty or null name is ignored. Otherwise the name goes into the existing
                    // object, or into a new one that holds only the name.
                    if (!string.IsNullOrEmpty(_HeilfuersorgeUnternehmen))
                    {
                        if (_person.FreieHeilfuersorge != null)
                            _person.FreieHeilfuersorge.HeilfuersorgeName = _HeilfuersorgeUnternehmen;
                        else _person.FreieHeilfuersorge = new BT_FreieHeilfuersorge()
                        {
                            HeilfuersorgeName = _HeilfuersorgeUnternehmen
                        };
                    }
                    break;
                case "BescheinigungJN":
                    // Auskunft private Kasse, hat die Bescheinigung
                    List<BT_Partnerdaten> _PartnerdatenPV = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().ToList();
                    if (_erfassungInfo.WertBool() == true)
                    {
                        // A yes marks the transfer value as estimated and removes any stored
                        // contribution for private long-term care.
                        UebertagungswertGeschaezt(_person.PartnerID, true);

                        if (_person.PrivatePflegepflichtversicherung != null && _person.PrivatePflegepflichtversicherung.Beitrag != null)
                        {
                            _person.PrivatePflegepflichtversicherung.Beitrag = null;
                        }

                        // With no entry at all, one is added with health and care transfer values,
                        // both dated at the sales product's start. The checks after this then find
                        // nothing on the empty snapshot.
                        if (_PartnerdatenPV.Any() == false)
                        {
                            _person.ZusaetzlichePartnerdaten.Add(
                                new BT_Partnerdaten()
                                {
                                    Uebertragungswerte = new BT_Uebertragungswerte()
                                    {
                                        Kranken = new BT_UebertragungswertKranken()
                                        {
                                            Datum_DateTime = Verkaufsprodukt.Beginn_DateTime,
                                        },
                                        Pflege = new BT_UebertragungswertPflege()
                                        {
                                            Datum_DateTime = Verkaufsprodukt.Beginn_DateTime,
                                        }
                                    }
                                });
                        }
                        // The following steps fill in a missing block, or a missing health or care
                        // part, on the first BT_Partnerdaten. Each part is dated at the sales
                        // product's start.
                        if (_PartnerdatenPV.Any(_daten => _daten.Uebertragungswerte == null) == true)
                        {
                            _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().Uebertragungswerte =
                                new BT_Uebertragungswerte()
                                {
                                    Kranken = new BT_UebertragungswertKranken()
                                    {
                                        Datum_DateTime = Verkaufsprodukt.Beginn_DateTime,
                                    },
                                    Pflege = new BT_UebertragungswertPflege()
                                    {
                                        Datum_DateTime = Verkaufsprodukt.Beginn_DateTime,
                                    }
                                };
                        }
                        if (_PartnerdatenPV.Any(_daten => _daten.Uebertragungswerte != null && _daten.Uebertragungswerte.Kranken == null) == true)
                        {
                            _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().Uebertragungswerte
                                    .Kranken = new BT_UebertragungswertKranken()
                                    {
                                        Datum_DateTime = Verkaufsprodukt.Beginn_DateTime,
                                    };
                        }
                        if (_PartnerdatenPV.Any(_daten => _daten.Uebertragungswerte != null && _daten.Uebertragungswerte.Pflege == null) == true)
                        {
                            _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().Uebertragungswerte
                                   .Pflege = new BT_UebertragungswertPflege()
                                   {
                                       Datum_DateTime = Verkaufsprodukt.Beginn_DateTime,
                                   };
                        }
                    }
                    else
                    {
                        //gibt es nicht mehr, also sollte man hier auch löschen
                        foreach (BT_Partnerdaten _daten in _PartnerdatenPV)
                        {
                            // A no or an empty answer removes the transfer values from every
                            // BT_Partnerdaten. All the transfer-value fields below then drop their
                            // input until the certificate is answered yes again.
                            _daten.Uebertragungswerte = null;
                        }
                    }
                    break;
                case "VersicherungsendeKv":
                    BT_Partnerdaten _PartnerdatenKranken =
                        _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    DateTime? _VersicherungsendeKv = _erfassungInfo.WertDatum();
                    // The date is stored only when the health part of the first entry's transfer
                    // values exists. This case never creates it.
                    if (_VersicherungsendeKv != null &&
                        _PartnerdatenKranken != null &&
                        _PartnerdatenKranken.Uebertragungswerte != null &&
                        _PartnerdatenKranken.Uebertragungswerte.Kranken != null)
                    {
                        _PartnerdatenKranken.Uebertragungswerte.Kranken.Datum_DateTime =
                            _erfassungInfo.WertDatum();
                    }
                    break;
                case "VersicherungsendePv":
                    BT_Partnerdaten _PartnerdatenPflege=
                        _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    DateTime? _VersicherungsendePv = _erfassungInfo.WertDatum();
                    // This works like the health end date, but the care part must already exist.
                    if (_VersicherungsendePv != null &&
                        _PartnerdatenPflege != null &&
                        _PartnerdatenPflege.Uebertragungswerte != null &&
                        _PartnerdatenPflege.Uebertragungswerte.Pflege != null)
                    {
                        _PartnerdatenPflege.Uebertragungswerte.Pflege.Datum_DateTime =
                            _erfassungInfo.WertDatum();
                    }
                    break;
                case "HoeheUebertragungswerteKV":
                    BT_Partnerdaten _PartnerdatenHoeheUebertragungswerteKV=
                        _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    decimal? _HoeheUebertragungswerteKV = _erfassungInfo.WertDezimal();
                    // The amount is stored only if the health part exists, which depends on the
                    // certificate answer being yes.
                    if (_HoeheUebertragungswerteKV != null &&
                        _PartnerdatenHoeheUebertragungswerteKV != null &&
                        _PartnerdatenHoeheUebertragungswerteKV.Uebertragungswerte != null &&
                        _PartnerdatenHoeheUebertragungswerteKV.Uebertragungswerte.Kranken != null)
                    {
                        _PartnerdatenHoeheUebertragungswerteKV.Uebertragungswerte.Kranken.Hoehe =
                            _erfassungInfo.WertDezimal();
                    }
                    break;
                case "HoeheUebertragungswertePV":
                    BT_Partnerdaten _PartnerdatenHoeheUebertragungswertePV =
                        _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    decimal? _HoeheUebertragungswertePV = _erfassungInfo.WertDezimal();
                    // Unlike the health amounts, a care amount creates the missing transfer values
                    // and care part on the first entry. An entry must already exist, though.
                    if (_HoeheUebertragungswertePV != null &&
                        _PartnerdatenHoeheUebertragungswertePV != null)
                    {
                        if (_PartnerdatenHoeheUebertragungswertePV.Uebertragungswerte == null)
                        {
                            _PartnerdatenHoeheUebertragungswertePV.Uebertragungswerte = new BT_Uebertragungswerte();
                        }

                        if (_PartnerdatenHoeheUebertragungswertePV.Uebertragungswerte.Pflege == null)
                        {
                            _PartnerdatenHoeheUebertragungswertePV.Uebertragungswerte.Pflege = new BT_UebertragungswertPflege();
                        }

                    }
                    // After the step above, this check holds whenever an amount and an entry
                    // exist, so the amount is stored.
                    if (_HoeheUebertragungswertePV != null &&
                        _PartnerdatenHoeheUebertragungswertePV != null &&
                        _PartnerdatenHoeheUebertragungswertePV.Uebertragungswerte != null &&
                        _PartnerdatenHoeheUebertragungswertePV.Uebertragungswerte.Pflege != null)
                    {
                        _PartnerdatenHoeheUebertragungswertePV.Uebertragungswerte.Pflege.Hoehe =
                            _erfassungInfo.WertDezimal();
                    }
                    break;
                case "ReferenzwertPflege":
                    BT_Partnerdaten _PartnerdatenReferenzwertPflege =
                        _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    decimal? _ReferenzwertPflege = _erfassungInfo.WertDezimal();
                    // The reference value fills in missing transfer values and a missing care part
                    // in the same way as the care amount, before it stores the value.
                    if (_ReferenzwertPflege != null &&
                        _PartnerdatenReferenzwertPflege != null)
                    {
                        if (_PartnerdatenReferenzwertPflege.Uebertragungswerte == null)
                        {
                            _PartnerdatenReferenzwertPflege.Uebertragungswerte = new BT_Uebertragungswerte();
                        }

                        if (_PartnerdatenReferenzwertPflege.Uebertragungswerte.Pflege == null)
                        {
                            _PartnerdatenReferenzwertPflege.Uebertragungswerte.Pflege = new BT_UebertragungswertPflege();
                        }

                    }
                    if (_ReferenzwertPflege != null &&
                        _PartnerdatenReferenzwertPflege != null &&
                        _PartnerdatenReferenzwertPflege.Uebertragungswerte != null &&
                        _PartnerdatenReferenzwertPflege.Uebertragungswerte.Pflege != null)
                    {
                        _PartnerdatenReferenzwertPflege.Uebertragungswerte.Pflege.Referenzwert =
                            _erfassungInfo.WertDezimal();
                    }
                    break;
                case "SubstitutiveKrankenversicherungNeubestand":
                    BT_Partnerdaten _PartnerdatenSubstKrankenversicherungNeubestand =
                        _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    decimal? _SubstitutiveKrankenversicherungNeubestand = _erfassungInfo.WertDezimal();
                    // New-business amounts are stored only if the health part exists. Null or a
                    // missing part drops the input.
                    if (_SubstitutiveKrankenversicherungNeubestand != null &&
                        _PartnerdatenSubstKrankenversicherungNeubestand != null &&
                        _PartnerdatenSubstKrankenversicherungNeubestand.Uebertragungswerte != null &&
                        _PartnerdatenSubstKrankenversicherungNeubestand.Uebertragungswerte.Kranken != null)
                    {
                        _PartnerdatenSubstKrankenversicherungNeubestand.Uebertragungswerte.Kranken.SubstitutiveKVAusNeubestand =
                            _erfassungInfo.WertDezimal();
                    }
                    break;
                case "ZuschlagGesetzlicherNeubestand":
                    BT_Partnerdaten _PartnerdatenGesetzlicherNeubestand =
                        _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    decimal? _GesetzlicherNeubestand = _erfassungInfo.WertDezimal();
                    // This has the same condition as the other health amounts, and the value goes
                    // into MittelAusGZNeubestand.
                    if (_GesetzlicherNeubestand != null &&
                        _PartnerdatenGesetzlicherNeubestand != null &&
                        _PartnerdatenGesetzlicherNeubestand.Uebertragungswerte != null &&
                        _PartnerdatenGesetzlicherNeubestand.Uebertragungswerte.Kranken != null)
                    {
                        _PartnerdatenGesetzlicherNeubestand.Uebertragungswerte.Kranken.MittelAusGZNeubestand = _erfassungInfo.WertDezimal();
                    }
                    break;
                case "BeitragsstabilisierendNeubestand":
                    BT_Partnerdaten _PartnerdatenBeitragsstabilisierendNeubestand =
                        _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    decimal? _BeitragsstabilisierendNeubestand = _erfassungInfo.WertDezimal();
                    // The health part must exist, and the value goes into
                    // BeitragsstabilisierendEingesetztNeubestand.
                    if (_BeitragsstabilisierendNeubestand != null &&
                        _PartnerdatenBeitragsstabilisierendNeubestand != null &&
                        _PartnerdatenBeitragsstabilisierendNeubestand.Uebertragungswerte != null &&
                        _PartnerdatenBeitragsstabilisierendNeubestand.Uebertragungswerte.Kranken != null)
                    {
                        _PartnerdatenBeitragsstabilisierendNeubestand.Uebertragungswerte.Kranken.BeitragsstabilisierendEingesetztNeubestand =
                            _erfassungInfo.WertDezimal();
                    }
                    break;
                case "SubstitutiveKrankenversicherungAltbestand":
                    BT_Partnerdaten _PartnerdatenSubstKrankenversicherungAltbestand =
                        _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    decimal? _SubstitutiveKrankenversicherungAltbestand = _erfassungInfo.WertDezimal();
                    // This works like the new-business amount, but the value goes into the
                    // old-business field.
                    if (_SubstitutiveKrankenversicherungAltbestand != null &&
                        _PartnerdatenSubstKrankenversicherungAltbestand != null &&
                        _PartnerdatenSubstKrankenversicherungAltbestand.Uebertragungswerte != null &&
                        _PartnerdatenSubstKrankenversicherungAltbestand.Uebertragungswerte.Kranken != null)
                    {
                        _PartnerdatenSubstKrankenversicherungAltbestand.Uebertragungswerte.Kranken.SubstitutiveKVAusAltbestand =
                            _erfassungInfo.WertDezimal();
                    }
                    break;
                case "ZuschlagGesetzlicherAltbestand":
                    BT_Partnerdaten _PartnerdatenGesetzlicherAltbestand =
                        _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    decimal? _GesetzlicherAltbestand = _erfassungInfo.WertDezimal();
                    // The health part must exist, and the value goes into MittelAusGZAltbestand.
                    if (_GesetzlicherAltbestand != null &&
                        _PartnerdatenGesetzlicherAltbestand != null &&
                        _PartnerdatenGesetzlicherAltbestand.Uebertragungswerte != null &&
                        _PartnerdatenGesetzlicherAltbestand.Uebertragungswerte.Kranken != null)
                    {
                        _PartnerdatenGesetzlicherAltbestand.Uebertragungswerte.Kranken.MittelAusGZAltbestand =
                            _erfassungInfo.WertDezimal();
                    }
                    break;
                case "BeitragsstabilisierendAltbestand":
                    BT_Partnerdaten _PartnerdatenBeitragsstabilisierendAltbestand =
                        _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    decimal? _BeitragsstabilisierendAltbestand = _erfassungInfo.WertDezimal();
                    // The health part must exist, and the value goes into
                    // BeitragsstabilisierendEingesetztAltbestand.
                    if (_BeitragsstabilisierendAltbestand != null &&
                        _PartnerdatenBeitragsstabilisierendAltbestand != null &&
                        _PartnerdatenBeitragsstabilisierendAltbestand.Uebertragungswerte != null &&
                        _PartnerdatenBeitragsstabilisierendAltbestand.Uebertragungswerte.Kranken != null)
                    {
                        _PartnerdatenBeitragsstabilisierendAltbestand.Uebertragungswerte.Kranken.BeitragsstabilisierendEingesetztAltbestand =
                            _erfassungInfo.WertDezimal();
                    }
                    break;
                case "HistorischerVerlauf":
                    // A null text is skipped. Otherwise the text and the person go to
                    // BT_UebertragungswertHistorischerVerlaufInfo.FuelleBipro.
                    if (_erfassungInfo.WertText() == null)
                        break;
                    BT_UebertragungswertHistorischerVerlaufInfo.FuelleBipro(_person, _erfassungInfo.WertText());
                    break;
                case "SonstigerAbzugKranken":
                    BT_Partnerdaten _PartnerdatenSonstigerAbzugKranken =
                        _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    decimal? _SonstigerAbzugKranken = _erfassungInfo.WertDezimal();
                    // The health deduction is stored only if the health part exists. It is never
                    // created here.
                    if (_SonstigerAbzugKranken != null &&
                        _PartnerdatenSonstigerAbzugKranken != null &&
                        _PartnerdatenSonstigerAbzugKranken.Uebertragungswerte != null &&
                        _PartnerdatenSonstigerAbzugKranken.Uebertragungswerte.Kranken != null)
                    {
                        _PartnerdatenSonstigerAbzugKranken.Uebertragungswerte.Kranken.SonstigerAbzug =
                            _erfassungInfo.WertDezimal();
                    }
                    break;
                case "SonstigerAbzugPflege":
                    BT_Partnerdaten _PartnerdatenSonstigerAbzugPflege =
                        _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    decimal? _SonstigerAbzugPflege = _erfassungInfo.WertDezimal();
                    // The care deduction creates missing transfer values and a missing care part,
                    // as the other care amounts do.
                    if (_SonstigerAbzugPflege != null &&
                        _PartnerdatenSonstigerAbzugPflege != null)
                    {
                        if (_PartnerdatenSonstigerAbzugPflege.Uebertragungswerte == null)
                        {
                            _PartnerdatenSonstigerAbzugPflege.Uebertragungswerte = new BT_Uebertragungswerte();
                        }

                        if (_PartnerdatenSonstigerAbzugPflege.Uebertragungswerte.Pflege == null)
                        {
                            _PartnerdatenSonstigerAbzugPflege.Uebertragungswerte.Pflege = new BT_UebertragungswertPflege();
                        }

                    }
                    if (_SonstigerAbzugPflege != null &&
                        _PartnerdatenSonstigerAbzugPflege != null &&
                        _PartnerdatenSonstigerAbzugPflege.Uebertragungswerte != null &&
                        _PartnerdatenSonstigerAbzugPflege.Uebertragungswerte.Pflege != null)
                    {
                        _PartnerdatenSonstigerAbzugPflege.Uebertragungswerte.Pflege.SonstigerAbzug =
                            _erfassungInfo.WertDezimal();
                    }
                    break;
                case "BeginnSbStufe":
                    BT_Partnerdaten _PartnerdatenBeginnSbStufe = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    DateTime? _BeginnSbStufe = _erfassungInfo.WertDatum();
                    // The start date of the deductible step is stored only if the health part
                    // exists.
                    if (_BeginnSbStufe != null &&
                        _PartnerdatenBeginnSbStufe != null &&
                        _PartnerdatenBeginnSbStufe.Uebertragungswerte != null &&
                        _PartnerdatenBeginnSbStufe.Uebertragungswerte.Kranken != null)
                    {
                        _PartnerdatenBeginnSbStufe.Uebertragungswerte.Kranken.BeginndatumSBStufe_DateTime =
                            _erfassungInfo.WertDatum();
                    }
                    break;
                case "HoeheSbStufe":
                    BT_Partnerdaten _PartnerdatenHoeheSbStufe =
                        _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    decimal? _HoeheSbStufe = _erfassungInfo.WertDezimal();
                    // The amount of the deductible step has the same condition as its start date.
                    if (_HoeheSbStufe != null &&
                        _PartnerdatenHoeheSbStufe != null &&
                        _PartnerdatenHoeheSbStufe.Uebertragungswerte != null &&
                        _PartnerdatenHoeheSbStufe.Uebertragungswerte.Kranken != null)
                    {
                        _PartnerdatenHoeheSbStufe.Uebertragungswerte.Kranken.HoeheSBStufe =
                            _erfassungInfo.WertDezimal();
                    }
                    break;
                case "BeginnPflegePflichtV":
                    BT_Partnerdaten _PartnerdatenBeginnPflegePflichtV =
                        _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    DateTime? _BeginnPflegePflichtV = _erfassungInfo.WertDatum();
                    // The start of compulsory long-term care is stored only if the care part
                    // already exists. Unlike the care amounts, this case does not create it.
                    if (_BeginnPflegePflichtV != null &&
                        _PartnerdatenBeginnPflegePflichtV != null &&
                        _PartnerdatenBeginnPflegePflichtV.Uebertragungswerte != null &&
                        _PartnerdatenBeginnPflegePflichtV.Uebertragungswerte.Pflege != null)
                    {
                        _PartnerdatenBeginnPflegePflichtV.Uebertragungswerte.Pflege.Beginn_DateTime =
                            _erfassungInfo.WertDatum();
                    }
                    break;
                case "VersicherungsUnternehmenNr":
                    BT_Partnerdaten _PartnerdatenVersicherungsUnternehmenNr =
                        _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    // The block of transfer values must exist. A missing insurer object inside it
                    // is created before the number is stored.
                    if (_erfassungInfo.WertText() != null &&
                        _PartnerdatenVersicherungsUnternehmenNr != null &&
                        _PartnerdatenVersicherungsUnternehmenNr.Uebertragungswerte != null)
                    {
                        if (_PartnerdatenVersicherungsUnternehmenNr.Uebertragungswerte.Versicherungsunternehmen == null)
                        {
                            _PartnerdatenVersicherungsUnternehmenNr.Uebertragungswerte.Versicherungsunternehmen =
                                new BT_Versicherungsunternehmen();
                        }
                        _PartnerdatenVersicherungsUnternehmenNr.Uebertragungswerte.Versicherungsunternehmen.Nummer =
                            _erfassungInfo.WertText();
                    }
                    break;
                case "VersicherungsNr":
                    BT_Partnerdaten _PartnerdatenVersicherungsNr =
                        _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    if (_erfassungInfo.WertText() != null &&
                        _PartnerdatenVersicherungsNr != null &&
                        _PartnerdatenVersicherungsNr.Uebertragungswerte != null)
                    {
                        // A missing contract number object is created inside the existing transfer
                        // values before the policy number is stored.
                        if (_PartnerdatenVersicherungsNr.Uebertragungswerte.Versicherungsscheinnummer == null)
                        {
                            _PartnerdatenVersicherungsNr.Uebertragungswerte.Versicherungsscheinnummer =
                                new BT_Vertragsnummer();
                        }
                        _PartnerdatenVersicherungsNr.Uebertragungswerte.Versicherungsscheinnummer.Versicherungsscheinnummer =
                            _erfassungInfo.WertText();
                    }
                    break;
                case "PersonNr":
                    BT_Partnerdaten _PartnerdatenPersonNr =
                        _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    if (_erfassungInfo.WertText() != null &&
                        _PartnerdatenPersonNr != null &&
                        _PartnerdatenPersonNr.Uebertragungswerte != null)
                    {
                        // The person number is stored only when transfer values exist on the first
                        // entry.
                        _PartnerdatenPersonNr.Uebertragungswerte.PersonNummer = _erfassungInfo.WertText();
                    }
                    break;
                case "KrankenversicherungsNr":
                    BT_Partnerdaten _PartnerdatenKrankenversicherungsNr =
                        _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    if (_erfassungInfo.WertText() != null &&
                        _PartnerdatenKrankenversicherungsNr != null &&
                        _PartnerdatenKrankenversicherungsNr.Uebertragungswerte != null)
                    {
                        // The KV number is stored under the same condition as the person number.
                        _PartnerdatenKrankenversicherungsNr.Uebertragungswerte.KVNr = _erfassungInfo.WertText();
                    }
                    break;
                // Pflege Tagegeld
                case "PflegeTagegeldPTFWert1":
                case "PflegeTagegeldPTFWert2":
                case "PflegeTagegeldPTFWert3":
                case "PflegeTagegeldPTSWert":
                    int? _PflegeTagegeldPTWert = _erfassungInfo.WertZahl();
                    // A zero for any of these rates fixes the daily rates, except in
                    // BT_PflegeRechnerOF and classes derived from it. A nonzero value never resets
                    // the flag.
                    if (_PflegeTagegeldPTWert == 0 && PflegeDaten != null && !(this is BT_PflegeRechnerOF))
                    {
                        PflegeDaten.TagessaetzeFestJN = true;
                    }
                    break;

                // Bedarfskalkulationsoberfläche

                // Tabelle
                case "BedarfKostenOber":
                    // Each child field of the table is handled by this same method for the same
                    // person, so child keys go through the same switch.
                    foreach (var _kindInfo in _erfassungInfo.KindInfos)
                    {
                        SetWertPerson(_kindInfo, _person);
                    }
                    break;
                // Ein Wert
                case "BedarfKosten1":
                    // The number passed with the cost value picks the stored cost level, here
                    // level 1.
                    SetWertPflegekosten(_person, 1, _erfassungInfo.WertDezimal());
                    break;
                case "BedarfKosten2":
                    // Only on an update is the entered value compared with the stored level 1, and
                    // this happens before it is stored. Example: level 1 is 1200 and 900 is
                    // entered, so m_wert2ZuNiedrig is set. A null on either side fails the
                    // comparison. The flag is never reset here.
                    if (_erfassungInfo.IstAktualisiert() == true)
                    {
                        var kosten1 = _erfassungInfo.WertDezimal();
                        var kosten2 = GetPflegekostenAusVersorgung(_person, 1);
                        if (kosten1 < kosten2)
                        {
                            m_wert2ZuNiedrig = true;
                        }
                    }
                    SetWertPflegekosten(_person, 2, _erfassungInfo.WertDezimal());
                    break;
                case "BedarfKosten3":
                    // Level 3 is stored with no comparison against the other levels.
                    SetWertPflegekosten(_person, 3, _erfassungInfo.WertDezimal());
                    break;
                case "BedarfDauer":
                    // The duration is passed on as a whole number, and it may be null.
                    SetWertPflegeBedarfDauer(_person, _erfassungInfo.WertZahl());
                    break;
                case "UebertragungswerteAllgemein":
                case "UebertragungswerteAllgemein2":
                case "GruppePflegepflichtversicherung":
                case "GruppeSubstitutiveKrankenversicherung":
                    // These group keys have no value of their own. Each child field is handled
                    // through this method for the same person.
                    foreach (var _kindInfo in _erfassungInfo.KindInfos)
                    {
                        SetWertPerson(_kindInfo, _person);
                    }
                    break;
                default:
                    // The exact keys Geschlecht and Geburtsdatum are already handled by their
                    // cases, so only keys with a suffix arrive here. The first prefix that matches
                    // wins, and a key that matches none is ignored.
                    if (_erfassungInfo.Schluessel.StartsWith("Geschlecht") == true)
                    {
                        // Geschlecht der Person Frau-Mann +++
                        string _Geschlechti = _erfassungInfo.WertText();
                        SetGeschlechtFuerPerson(_Geschlechti, _person);
                    }
                    else if (_erfassungInfo.Schluessel.StartsWith("Geburtsdatum") == true)
                    {
                        // Geburtsdatum der Person
                        DateTime? _GebDati = _erfassungInfo.WertDatum();
                        // The suffixed birth date keys skip the minor-customer handling and the
                        // m_vorgabeGeaendert entry. They only store the date, and on an update
                        // they set the minimum daily rate.
                        _person.SetGeburtsdatum(_GebDati.ToString());

                        if (_erfassungInfo.IstAktualisiert())
                            SetNPVAufMinTagessatz(_person);
                    }
                    else if (_erfassungInfo.Schluessel.StartsWith("Name") == true)
                    {
                        // Any key starting with Name sets the last name. A Vorname key does not
                        // start with Name, so it reaches its own branch.
                        string _NameVP = _erfassungInfo.WertText();
                        _person.Name = _NameVP;
                    }
                    else if (_erfassungInfo.Schluessel.StartsWith("Vorname") == true)
                    {
                        string _VornameVP = _erfassungInfo.WertText();
                        _person.Vorname = _VornameVP;
                    }
                    else if (_erfassungInfo.Schluessel.StartsWith("BedarfBundesland") == true)
                    {
                        // The whole field info is passed on, so SetWertBedarfBundesland can read
                        // the key and the value itself.
                        SetWertBedarfBundesland(_erfassungInfo, _person);
                    }
                    break;
            }
        }

        #endregion
    }
}
