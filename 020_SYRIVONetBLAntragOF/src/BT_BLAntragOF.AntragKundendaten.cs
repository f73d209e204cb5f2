/*
 * Builds the tree of entry-field descriptions that a form uses to capture customer and partner
 * data for an application, and changes the application's partner data along the way. The one
 * method takes one of two routes. If any life product is a bAV product, it builds employer and
 * employee groups, may create a policyholder and a contribution payer, and returns early.
 * Otherwise it builds one customer-data container, nests a group per partner from
 * GetPartnerFuerAntrag, may add a beneficial-owner group, and for health or BieneMaja cases adds
 * address conditions between partner groups. Both routes set the class fields istbav, istkrank and
 * istleben, which other members of the class can read afterwards.
 */
namespace SYRIVO.Net.BL.AntragOF
{
    using SYRIVO.Net.BL.Antrag;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.KrankenBasis;
    using SYRIVO.Net.BL.LebenBasis;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Global;
    using DM;
    using DM.Basis;
    using DM.Bipro.Allgemein;
    using DM.Bipro.Datentypen;
    using DM.Bipro.Kranken;
    using DM.Bipro.Leben;
    using DM.Bipro.Partner;
    using DM.Bipro.Tarifierung;
    using DM.Schnittstelle;
    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
    using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

    #region SYRIVO Anwendungslogik

    /// <summary>
    /// <para>Mit der BT_BLAntragOF-Klasse werden Methoden für Antragserfassung im .Net-Kran und –Leben Vertriebssystem von BiPRO-System bereitgestellt.</para>
    /// </summary>
    public partial class BT_BLAntragOF
        : BT_BLAntrag, IBT_Oberflaechensteuerung
    {
        #region Hilfsmethoden

        #region Ausgewählte AntragDaten eintragen

        /// <summary>
        /// Returns the top-level groups for the customer-data step: employer and employee groups on
        /// the bAV route, or a single container on the general route. _sparte sets the health and
        /// life flags and is passed on to the additional-field helpers. _pruefen is passed to each
        /// AllgemeinOF helper. _vnOhneExpander matters only in the single-partner case without a
        /// beneficial owner and without glasses insurance, where it gives a bold-heading group
        /// instead of an expandable one.
        /// </summary>
        public List<BT_ErfassungsfeldInfo> GetAllgAntragKundendatenErfassungsfeldInfo
            (BT_ST_Sparte _sparte
            , Boolean _pruefen
            , Boolean _vnOhneExpander = false)
        {
            // Result list; only top-level groups are added here, and every other group is nested
            // inside one of them.
            List<BT_ErfassungsfeldInfo> infos
                = new List<BT_ErfassungsfeldInfo>();

            // Lebensverischerung
            if (TAA.GetLebenProdukte().Any())
            {
                // One bAV life product is enough to take this route, and it ends with its own
                // return, so none of the general partner logic below runs for such applications.
                if (TAA.GetLebenProdukte().Any(lp => lp.IstBav()))
                {
                    // bAV is treated as life and not health; these fields are shared with other
                    // members of this partial class.
                    istbav = true;
                    istkrank = false;
                    istleben = true;
                    // The first bAV product supplies the main insurance hv, and hv supplies the
                    // insured person whose employer is needed next.
                    BT_Produkt produkt =
                        TAA.GetLebenProdukte()
                        .FirstOrDefault(x => x.IstBav());
                    BT_Elementarprodukt hv = null;
                    if (produkt != null)
                    {
                        hv = produkt.GetHauptVersicherung();
                    }
                    BT_ErfassungsfeldInfo personenOberpunkt =
                        BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeKundendaten", "Personen");
                    BT_ErfassungsfeldInfo arbeitgeberOberpunkt =
                        BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschriftArbeitgeber", "Arbeitgeber");

                    // The employer is looked up through Daten by the insured person's PartnerID;
                    // if none is registered, an empty legal person is created and registered so
                    // the employer group always has an object to bind its fields to.
                    BT_Person versichertePerson = TAA.GetPartner(hv.VersichertePerson) as BT_Person;
                    BT_Partner arbeitgeber = Daten.GetArbeitgeber(versichertePerson.PartnerID).FirstOrDefault();
                    if (arbeitgeber == null && versichertePerson != null)
                    {
                        arbeitgeber = new BT_JuristischePerson();
                        Daten.SetArbeitgeber(versichertePerson, arbeitgeber);
                    }

                    // A policyholder is created only when the TAA has none, so a policyholder that
                    // already exists is never replaced. For a support fund it comes from
                    // ErzeugeVersicherungsnehmerfuerUKasse; for other bAV products the employer's
                    // PartnerID is used.
                    if (TAA.Versicherungsnehmer == null || TAA.GetVersicherungsnehmer() == null)
                    {
                        // wenn es noch keine Versicherungsnehmer im TAA gibt -
                        // ob UKasse oder andere Produkte
                        //  dann mache jetzt einfache Form

                        string _vertragspartner;
                        if (produkt.IstUnterstuetzungskasse())
                        {
                            _vertragspartner = ErzeugeVersicherungsnehmerfuerUKasse();
                        }
                        else
                        {
                            if (arbeitgeber == null)
                            {
                                arbeitgeber = new BT_JuristischePerson();
                                Daten.SetArbeitgeber(versichertePerson, arbeitgeber);
                            }
                            _vertragspartner = arbeitgeber.PartnerID;
                        }
                        BT_Versicherungsnehmer vn = new BT_Versicherungsnehmer()
                        {
                            PartnerID = _vertragspartner
                        };
                        TAA.Versicherungsnehmer = vn;
                    }

                    // For a support fund the application's contribution payer is set to the
                    // employer on every call, replacing any payer set before.
                    if (produkt.IstUnterstuetzungskasse())
                    {
                        Antrag.Beitragszahler = new BT_Beitragszahler() { PartnerID = arbeitgeber.PartnerID };
                    }
                    // The employer group is flagged OhneWeitereEingaben and added before the
                    // employee group, so the result list holds employer first, then employee.
                    arbeitgeberOberpunkt.AddKennzeichen(BT_Kennzeichen.OhneWeitereEingaben);
                    infos.Add(arbeitgeberOberpunkt);
                    BT_ErfassungsfeldInfo arbeitnehmerOberpunkt =
                        BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschriftArbeitnehmer", "Arbeitnehmer");
                    infos.Add(arbeitnehmerOberpunkt);
                    // For a Pensionskasse employee product only the company name is offered, as a
                    // selection list bound to the (employer, product) pair, and the employer's
                    // PartnerID travels along as a data pair. Other bAV products get the full
                    // address and additional fields of the employer.
                    if (produkt.IstPensionskasseMitarbeiter())
                    {

                        BT_ErfassungsfeldInfo<String> arbeitgeberNameInfo
                            = new BT_ErfassungsfeldInfo<String>("ArbeitgeberName", "Firmenname") { AuswahlListe = Basis.Auswahllisten.BT_ArbeitgeberInfo.Liste() };
                        arbeitgeberNameInfo.AddTo(arbeitgeberOberpunkt
                            , new Tuple<BT_Partner, BT_Produktbaustein>(arbeitgeber, produkt)
                            , BT_BasisOF.GetWertPersonStaticObj);
                        arbeitgeberOberpunkt.DatenPaare.Add(new BT_AuswahlEintrag<String>("PartnerID", arbeitgeber.PartnerID));
                    }
                    else
                    {
                        AllgemeinOF.AddPartnerAnschriftErfassungsfeldInfo(arbeitgeber, arbeitgeberOberpunkt, true, false, _pruefen, false);
                        AllgemeinOF.AddPersonZusatzErfassungsfeldInfo(arbeitgeber, arbeitgeberOberpunkt, _sparte, false);
                    }
                    // This searches all life elementary products for the first one flagged as main
                    // insurance, independently of hv taken from the bAV product above.
                    BT_Elementarprodukt bavElementarHv = TAA.GetLebenElementarProdukte().FirstOrDefault(ep => ep.IstHauptversicherung == true);
                    if (bavElementarHv != null)
                    {
                        BT_Person vpBAV = TAA.GetPartner(bavElementarHv.VersichertePerson) as BT_Person;
                        BT_Person mvpBAV = TAA.GetPartner(bavElementarHv.MitversichertePerson) as BT_Person;
                        // With both an insured and a co-insured person, each gets its own
                        // sub-group under the employee group. With only the insured person, its
                        // fields go straight into the employee group. With neither, the employee
                        // group stays empty.
                        if (vpBAV != null && mvpBAV != null)
                        {
                            BT_ErfassungsfeldInfo vpInfoBav
                                = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschriftVPBav", "Versicherte Person");
                            BT_ErfassungsfeldInfo mvpInfoBav
                                = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschriftMVPBav", "Mitversicherte Person");
                            AllgemeinOF.AddPersonAnschriftErfassungsfeldInfo(vpBAV, vpInfoBav, true, _pruefen);
                            AllgemeinOF.AddPersonZusatzErfassungsfeldInfo(vpBAV, vpInfoBav, _sparte, _pruefen);
                            // KVPruefung runs after the address and additional fields exist in the
                            // group, so it works on the finished field set of that person.
                            KVPruefung(vpInfoBav, vpBAV);


                            AllgemeinOF.AddPersonAnschriftErfassungsfeldInfo(mvpBAV, mvpInfoBav, true, _pruefen);
                            AllgemeinOF.AddPersonZusatzErfassungsfeldInfo(mvpBAV, mvpInfoBav, _sparte, _pruefen);
                            KVPruefung(mvpInfoBav, mvpBAV);

                            arbeitnehmerOberpunkt.Add(vpInfoBav);

                            // Mandatory-field handling is applied only to the co-insured person's
                            // group, and before that group is attached.
                            SetPflichtfelderInKinderInfo(mvpInfoBav);
                            arbeitnehmerOberpunkt.Add(mvpInfoBav);
                        }
                        else if (vpBAV != null)
                        {
                            AllgemeinOF.AddPersonAnschriftErfassungsfeldInfo(vpBAV, arbeitnehmerOberpunkt, true, _pruefen);
                            AllgemeinOF.AddPersonZusatzErfassungsfeldInfo(vpBAV, arbeitnehmerOberpunkt, _sparte, _pruefen);
                            KVPruefung(arbeitnehmerOberpunkt, vpBAV);
                        }
                    }
                    // The bAV route ends here; the list holds exactly the employer and the
                    // employee group.
                    return infos;
                }
            }

            #region Partner
            // The number of partners and whether a beneficial owner exists decide the whole layout
            // below: one partner and no beneficial owner gives the single-person layout, anything
            // else the multi-person layout.
            List<BT_Partner> _partner = GetPartnerFuerAntrag();
            BT_Partner _wirtschaftlichBerechtiger = TAA.GetWirtschaftlichBerechtigten();

            #region Container für Kundendaten
            // On this route both flags follow _sparte, so any other Sparte leaves both false.
            istkrank = _sparte == BT_ST_Sparte.Krankenversicherung_020;
            istleben = _sparte == BT_ST_Sparte.Leben_010;

            BT_ErfassungsfeldInfo kundendaten
                = null;
            // Counter for partner groups. Non-policyholder groups get the keys GruppeAnschriftVP1,
            // VP2 and so on. In the multi-person layout the policyholder also takes up an index
            // when it is an insured person. Example: policyholder first and insured, then two
            // children gives the keys GruppeAnschrift, GruppeAnschriftVP2 and GruppeAnschriftVP3.
            Int32 partnerIndex = 1;
            if (_partner.Count == 1 && _wirtschaftlichBerechtiger == null)
            {
                String _vnTitleAdress = "Adressdaten";
                // Heading choice in order: glasses insurance gives "Persönliche Daten", health
                // without glasses or customer calculator gives "Antragsteller", customer
                // calculator gives "Versicherungsnehmer", and all other cases keep "Adressdaten".
                if (istkrank && !Antrag.IstBrilleVersicherung() && !Antrag.IstKundenrechner())
                { _vnTitleAdress = "Antragsteller"; }
                else if (Antrag.IstBrilleVersicherung())
                {
                    _vnTitleAdress = "Persönliche Daten";
                }
                else if (Antrag.IstKundenrechner())
                {
                    _vnTitleAdress = "Versicherungsnehmer";
                }
                // bei Briellenversicherung oder wenn im Kundenrechnerfall _vnOhneExpander
                if (Antrag.IstBrilleVersicherung())
                {
                    kundendaten = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("GruppeAnschriftKunde", _vnTitleAdress);
                }
                else if (_vnOhneExpander)
                {
                    kundendaten = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("GruppeAnschriftKunde", _vnTitleAdress);
                }
                else
                {
                    // Expandable group; the Uid gives it a fixed identifier, unlike the
                    // bold-heading variants above.
                    kundendaten = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschriftKunde", _vnTitleAdress);

                    kundendaten.Uid = "adressdatenExpander";
                }
            }
            else
            {
                // bei Briellenversicherung
                if (Antrag.IstBrilleVersicherung())
                {
                    // In the multi-person layout the container only holds the partner groups,
                    // which is why the customer-calculator variant gets an empty heading.
                    kundendaten
                        = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("GruppeKundendaten", "Persönliche Daten");
                }
                else if (Antrag.IstKundenrechner())
                {
                    kundendaten
                        = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeKundendaten", "");
                }
                else
                {
                    kundendaten
                        = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeKundendaten", "Personen");
                }
            }
            if (TAA.IstKundenrechner())
            {
                // kundedaten bei "Kundenrechner" werden als "Nur_Lese_Felder" 
                // dargestellt
                kundendaten.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            // Records whether the "insure customer" field was added; later the single
            // policyholder's address then goes into its own nested expandable group instead of
            // directly into the container.
            bool expanderExist = false;

            // Offered only for life business that is not bAV and has no Riester or Basis product,
            // when the first life product is not VWL and DarfVPKundeWerden allows the insured
            // person of the main insurance to become the customer. The field reads and writes
            // through the TAA.
            if (istleben && !istbav && !TAA.HatRiesterOderBasis())
            {
                BT_Produkt _produkt = TAA.GetErstesLebenProdukt();

                if (_produkt != null && !_produkt.IstVWL())
                {
                    if (BT_LebenBasis.DarfVPKundeWerden(_produkt, _produkt.GetVersichertePersonHV(_partner)))
                    {
                        BT_BasisEfiFactory.KundeVersichernEFI
                            .AddTo(kundendaten
                            , TAA
                            , GetWertTAAObj
                            , SetWertTAAObj
                            , false);
                        expanderExist = true;
                    }
                }

            }

            // The container is the only top-level entry of this route; every partner group and the
            // beneficial-owner group are nested inside it.
            kundendaten.AddKennzeichen(BT_Kennzeichen.OhneWeitereEingaben);
            infos.Add(kundendaten);


            if (istkrank && (_partner.Count > 1))
            {
                // in die Adressen in allen betriebsfremden Gruppen soll die
                // Adresse des Versicherungsnehmers eingetragen werden,
                // falls die Adressen leer sein sollten.
                // Falls die Adressen vorhanden sind, soll keine Überschreibung stattfinden
                BT_Person vn = TAA.GetVersicherungsnehmerAlsPerson();
                // Only the policyholder's first address is copied, as a clone so the copy can
                // change independently. It goes to each partner that is not a person and is
                // neither a potential nor an actual contribution payer nor a potential
                // policyholder, and it is appended to that partner's address list.
                if (vn.Anschrift.Count > 0)
                {
                    if (_partner.Any(part => !(part is BT_Person) &&
                        !part.IstPotBeitragszahler() && !part.IstPBeitragszahler() && !part.IstPotVn()))
                    {
                        foreach (BT_Partner part in _partner
                            .Where(part => !(part is BT_Person) &&
                        !part.IstPotBeitragszahler() && !part.IstPBeitragszahler() && !part.IstPotVn()))
                        {
                            part.Anschrift.Add(vn.Anschrift.FirstOrDefault().Clone() as BT_Partneranschrift);
                        }
                    }
                }
                // All communication entries of the policyholder are cloned to every non-person
                // partner, with no payer or policyholder filter, and appended to their existing
                // entries.
                if (vn.Kommunikationsverbindung.Count > 0)
                {
                    if (_partner.Any(part => !(part is BT_Person)))
                    {
                        foreach (BT_Partner part in _partner.Where(part => !(part is BT_Person)))
                        {
                            foreach (BT_Kommunikationsverbindung kom in vn.Kommunikationsverbindung)
                            {
                                part.Kommunikationsverbindung.Add(kom.Clone() as BT_Kommunikationsverbindung);
                            }
                        }
                    }
                }
            }
            #endregion

            // _adress starts as the container, so in the single-person layout the fields of the
            // one partner land directly in the container unless a nested group is created below.
            foreach (BT_Partner part in _partner)
            {
                BT_ErfassungsfeldInfo _adress = kundendaten;
                // The policyholder is recognised only by a PartnerID match with
                // TAA.Versicherungsnehmer; every other partner takes the else branch.
                if (part.PartnerID == TAA.Versicherungsnehmer.PartnerID)
                {
                    //Versicherungsnehmer
                    if ((_partner.Count != 1) || _wirtschaftlichBerechtiger != null)
                    {
                        // Multi-person layout: the policyholder gets its own group with key
                        // GruppeAnschrift. Glasses insurance and customer calculator use a bold
                        // heading; other cases use an expandable group flagged
                        // OhneWeitereEingaben.
                        if (Antrag.IstBrilleVersicherung() || Antrag.IstKundenrechner())
                        {
                            _adress = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("GruppeAnschrift", GetUeberschrift(TAA, part, partnerIndex, Antrag.IstKundenrechner()));
                        }
                        else
                        {
                            _adress = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschrift", GetUeberschrift(TAA, part, partnerIndex, false));
                            _adress.AddKennzeichen(BT_Kennzeichen.OhneWeitereEingaben);
                        }
                        if (Antrag.IstBrilleVersicherung())
                        {
                            BT_BasisEfiFactory.KundeVersichernEFI
                                .AddTo
                                (_adress
                                , KundeAlsPerson
                                , GetWertPersonObj
                                , SetWertPersonObj
                                , false);
                            // überschreiben, weil bei Brillenversicherung sowohl der Kunde als auch der Versicherungsnehmer in der Überschrift beim Anmietungsvorgang vorkommen
                        }
                        // The position in KindInfos matters: the equality conditions at the end
                        // use KindInfos[0] as their reference group.
                        kundendaten.KindInfos.Add(_adress);

                        // The group heading is built from fixed text pieces and field keys. For a
                        // person policyholder it shows partner type plus first and last name in
                        // brackets; otherwise it shows the employer name field.
                        if (TAA.GetVersicherungsnehmer() is BT_Person)
                        {
                            kundendaten.Bedingungen.Add(BT_BedingungFabrik.CreateAnzeigeText("GruppeAnschrift", new[]
                                {
                                    new Tuple<String, object>(null, GetPartnerArt(TAA, part, partnerIndex,
                                        TAA.IstKundenrechner()) + "("), new Tuple<String, object>("GruppeAnschrift.Vorname", null),
                                    new Tuple<String, object>(null, " "), new Tuple<String, object>("GruppeAnschrift.Nachname", null), new Tuple<String, object>(null, ")")
                                }));
                        }
                        else
                        {
                            kundendaten.Bedingungen.Add(BT_BedingungFabrik.CreateAnzeigeText("GruppeAnschrift", new[]
                                {
                                    new Tuple<String, object>(null, GetPartnerArt(TAA, part, partnerIndex,
                                        TAA.IstKundenrechner()) + "("), new Tuple<String, object>("GruppeAnschrift.ArbeitgeberName", null),
                                    new Tuple<String, object>(null, ")")
                                }));
                        }


                        // With any value-account elementary product the partner-address helper is
                        // used, which also handles non-person partners; otherwise the person
                        // helper receives the partner cast to BT_Person.
                        if (TAA.GetLebenElementarProdukte().Any(ep => ep.IstWertkonto()))
                        {
                            AllgemeinOF.AddPartnerAnschriftErfassungsfeldInfo(part, _adress, true, true, _pruefen, false);

                        }
                        else
                        {
                            AllgemeinOF.AddPersonAnschriftErfassungsfeldInfo(part as BT_Person, _adress, true, _pruefen);

                        }
                        // In life business the salutation is hidden when the policyholder is also
                        // an insured person. The counter then advances only for such a
                        // policyholder, so indices count the insured persons.
                        if (GetVersichertePersonen().Any(vp => vp != null && vp.PartnerID == part.PartnerID) && TAA.HatLeben())
                        {
                            BT_BasisOF.setKennzeichen("Anrede", BT_Kennzeichen.Unsichtbar, _adress);
                        }
                        if (GetVersichertePersonen().Any(vp => vp != null && vp.PartnerID == part.PartnerID))
                        {
                            partnerIndex++;
                        }
                    }
                    else
                    {
                        // Single-person layout: glasses insurance adds the customer field bound to
                        // KundeAlsPerson directly into the container.
                        if (Antrag.IstBrilleVersicherung())
                        {
                            BT_BasisEfiFactory.KundeVersichernEFI
                                .AddTo
                                (kundendaten
                                , KundeAlsPerson
                                , GetWertPersonObj
                                , SetWertPersonObj
                                , false);
                            // überschreiben, weil bei Brillenversicherung sowohl der Kunde als auch der Versicherungsnehmer in der Überschrift beim Anmietungsvorgang vorkommen
                        }
                        // If the "insure customer" field was added, the address goes into a nested
                        // expandable group with Uid kundeExpander so it stays apart from that
                        // field; otherwise it goes straight into the container.
                        if (expanderExist)
                        {
                            _adress = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschrift", GetUeberschrift(TAA, part, partnerIndex, false));
                            _adress.Uid = "kundeExpander";
                            kundendaten.Add(_adress);
                            _adress.AddKennzeichen(BT_Kennzeichen.OhneWeitereEingaben);
                            AllgemeinOF.AddPersonAnschriftErfassungsfeldInfo(part as BT_Person, _adress, true, _pruefen);

                        }
                        else
                        {
                            AllgemeinOF.AddPersonAnschriftErfassungsfeldInfo(part as BT_Person, kundendaten, true, _pruefen);

                        }
                    }

                    if (Antrag.IstKundenrechner())
                    {
                        // hier ist Versicherungsnehmer = Kunde und ist ein Kind
                        List<BT_Person> _vp = GetVersichertePersonen();
                        // The relabel applies only when there are several insured persons and the
                        // policyholder is one of them. In the single-person layout without a
                        // nested group, _adress is the container itself, so its heading is what
                        // changes.
                        if (_vp.Count > 1 && _vp.Contains(part))
                        {
                            _adress.AnzeigeText = "1. zu versichernde Person (Versicherungsnehmer)";
                        }
                    }
                }
                else
                {
                    // restlichen Kindinfos
                    // Person ist nicht der Versicherungsnehmer
                    String _kInfo = "GruppeAnschriftVP" + partnerIndex;
                    // Each non-policyholder group gets a key from the current counter, e.g.
                    // GruppeAnschriftVP2 when the counter is 2. Glasses insurance replaces the
                    // computed heading with the fixed text "Partner/Kind".
                    if (Antrag.IstBrilleVersicherung() || Antrag.IstKundenrechner())
                    {
                        _adress = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe(_kInfo, GetUeberschrift(TAA, part, partnerIndex, Antrag.IstKundenrechner()));
                        if (Antrag.IstBrilleVersicherung())
                        {
                            _adress.AnzeigeText = "Partner/Kind";
                        }
                    }
                    else
                    {
                        _adress = BT_ErfassungsfeldFabrik.InfoOberpunkt(_kInfo, GetUeberschrift(TAA, part, partnerIndex, false));
                    }
                    // Appended after the policyholder's group if the policyholder came earlier in
                    // the partner list; the order follows _partner.
                    kundendaten.KindInfos.Add(_adress);

                    // Vorname, Nachname ziehen 
                    kundendaten.Bedingungen.Add(BT_BedingungFabrik.CreateAnzeigeText(_kInfo, new[]
                        {
                            new Tuple<String, object>(null, BT_BasisOF.GetExpanderUeberschriftFuerAnschriftEfi(
                                TAA.GetLebenElementarProdukte().FirstOrDefault(ep => ep.IstHauptversicherung == true)
                                , part as BT_Person) + "("),
                            new Tuple<String, object>(_kInfo + ".Vorname", null),
                            new Tuple<String, object>(null, " "), new Tuple<String, object>(_kInfo + ".Nachname", null), new Tuple<String, object>(null, ")")
                        }));
                    // The counter advances only after key and heading condition were built, so
                    // both use the same index.
                    partnerIndex++;
                    AllgemeinOF.AddPersonAnschriftErfassungsfeldInfo(part as BT_Person, _adress, true, _pruefen);
                    // The salutation stays visible only in the customer calculator.
                    if (!Antrag.IstKundenrechner())
                    {
                        BT_BasisOF.setKennzeichen("Anrede", BT_Kennzeichen.Unsichtbar, _adress);
                    }
                }

                // Runs for every partner, on whichever group was chosen above: the container, the
                // kundeExpander group, or the partner's own group. For a non-person partner the
                // cast in the next call yields null.
                AllgemeinOF.AddPersonZusatzErfassungsfeldInfo(part, _adress, _sparte, _pruefen, false);

                KVPruefung(_adress, part as BT_Person);

                // alles ausser Versicherungsnehmer, wobei bei mehr als einem Partner
                // weitere Attribuierung notwendig ist
                if (part.PartnerID != TAA.Versicherungsnehmer.PartnerID && _partner.Count > 1)
                {
                    // Only in the multi-person layout, each group other than the policyholder's
                    // gets a button row to copy an address. Glasses insurance, customer calculator
                    // and BieneMaja products get no such row.
                    if (!TAA.IstBrilleVersicherung() && !TAA.IstKundenrechner())
                    {
                        if (!TAA.GetLebenProdukte().Any(lp => lp.IstBieneMaja()))
                        {
                            _adress
                                .Add(BT_BasisEfiFactory
                                    .GetButtonZeileAdresseUebernehmen);
                        }
                    }
                }
            }

            #region wirtschaflich Berechtigter
            // The beneficial-owner group is built only for life business and only when that
            // partner is a person; otherwise the partner is not shown at all.
            if (_wirtschaftlichBerechtiger != null &&
                _wirtschaftlichBerechtiger is BT_Person && istleben)
            {
                BT_ErfassungsfeldInfo wirtschftlBerechtInfo
                    = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeWirtschaftlichBerechtigter", "wirtschaftl. Berechtigter");
                kundendaten.Add(wirtschftlBerechtInfo);
                AllgemeinOF.AddPartnerAnschriftErfassungsfeldInfo(_wirtschaftlichBerechtiger, wirtschftlBerechtInfo, true, true, _pruefen, false);
                if (_wirtschaftlichBerechtiger is BT_Person)
                {
                    BT_Person wb = _wirtschaftlichBerechtiger as BT_Person;
                    // Empty name parts are tidied up. Example: first name "A" and empty last name
                    // give "Wirtschaftl. Berechtigter (A )", which becomes "(A)". If both are
                    // empty, "( )" is removed and a trailing space remains.
                    String name = "Wirtschaftl. Berechtigter" + " (" + wb.Vorname + " " + _wirtschaftlichBerechtiger.Name + ")";
                    name = name.Replace("( )", "").Replace("( ", "(").Replace(" )", ")");
                    wirtschftlBerechtInfo.AnzeigeText = name;
                    // The salutation list in this group is limited to the Herr/Frau selection, and
                    // UpdateNoetig is switched off for that field.
                    BT_ErfassungsfeldInfo bDaten = wirtschftlBerechtInfo.KindInfos.FirstOrDefault(kinder => kinder.Schluessel == "AnredeTitel");
                    if (bDaten != null)
                    {
                        BT_ErfassungsfeldInfo anInfo = bDaten.KindInfos.FirstOrDefault(kinder => kinder.Schluessel == "Anrede");
                        if (anInfo != null)
                        {
                            anInfo.SetAuswahlListe(BT_Auswahllisten.AnredeComboboxHerrFrau);
                            anInfo.UpdateNoetig = false;
                        }
                    }
                    // Mandatory birthplace; its maximum length is the one defined for Geburtsort
                    // on BT_Person.
                    BT_ErfassungsfeldInfo<String> berechtigterGebortsortInfo
                        = new BT_ErfassungsfeldInfo<String>()
                    {
                        Schluessel = "GeburtsortBerechtigter",
                        PflichtFeld = true,
                        AnzeigeText = "Geburtsort",
                        Max = BT_Basis.GetMaxFeldlaenge("Geburtsort", typeof(BT_Person)),
                    };
                    berechtigterGebortsortInfo.AddTo(wirtschftlBerechtInfo, _wirtschaftlichBerechtiger, GetWertPersonObj);
                    BT_ErfassungsfeldInfo<String> berechtigterGebortslandInfo
                        = new BT_ErfassungsfeldInfo<String>()
                        {
                            Schluessel = "GeburtslandBerechtigter",
                            PflichtFeld = true,
                            AuswahlListe = BT_LandInfo.GetLaenderKuerzelUndNamen(),
                            AnzeigeText = "Geburtsland"
                        };
                    // The birth country is bound through the enum name of GeburtsLand as key; the
                    // list offers country codes with names.
                    String schluessel = BT_ST_Laenderkennzeichen.GeburtsLand.ToString();
                    berechtigterGebortslandInfo
                        .AddTo(wirtschftlBerechtInfo
                        , _wirtschaftlichBerechtiger
                        , GetWertPersonObj
                        , schluessel
                        , SetWertPersonObj
                        , false);
                    BT_ErfassungsfeldInfo<String> berechtigterNatInfo
                        = new BT_ErfassungsfeldInfo<String>()
                        {
                            Schluessel = "StaatsangehoerigkeitdesBerechtigters",
                            AuswahlListe = BT_LandInfo.NationalitaetenListe,
                            AnzeigeText = "Staatsangehörigkeit",
                            PflichtFeld = true,
                        };
                    schluessel = BT_ST_Laenderkennzeichen.GeburtsLand.ToString();
                    berechtigterNatInfo
                        .AddTo(wirtschftlBerechtInfo
                        , _wirtschaftlichBerechtiger
                        , GetWertPersonObj
                        , schluessel
                        , SetWertPersonObj
                        , false);
                    // Stauerpflicht FATCA Kompatibel
                    if (BT_Basis.IstFatcaErforderlich(Antrag))
                    {
                        // Tax-liability fields are added only when IstFatcaErforderlich reports
                        // them as required for this application.
                        AllgemeinOF.AddSteuerpflichtErfassungsfeldInfo(_wirtschaftlichBerechtiger, wirtschftlBerechtInfo);
                    }
                    // The group heading shows first and last name of the beneficial owner in
                    // brackets, read from that group's own fields.
                    kundendaten.Bedingungen.Add(BT_BedingungFabrik.CreateAnzeigeText("GruppeWirtschaftlichBerechtigter", new[]
                        {
                            new Tuple<String, object>(null, "wirtschaftlich Berechtigter ("),
                            new Tuple<String, object>("GruppeWirtschaftlichBerechtigter.Vorname", null),
                            new Tuple<String, object>(null, " "), new Tuple<String, object>("GruppeWirtschaftlichBerechtigter.Nachname", null), new Tuple<String, object>(null, ")")
                        }));
                }
            }
            #endregion

            // Kunde - Berechtigter - Equals einsetzen
            if (istkrank || TAA.GetLebenProdukte().Any(lp => lp.IstBieneMaja()))
            {
                // wenn mehrere Partner vorhanden und Kranken BiPRO-konform / Biene Maja
                if (_partner.Count > 1)
                {
                    // The reference group is the first child of the container, i.e. the group of
                    // the first partner in _partner order. With more than one partner each partner
                    // group goes into KindInfos, so index 0 exists.
                    BT_ErfassungsfeldInfo kinder0 = kundendaten.KindInfos[0];
                    // For each later group, ten conditions are added on street, house number,
                    // country code, postcode, city, both phone type/number pairs and email. Each
                    // compares the reference field with the same field of that group and refers to
                    // the reference field. Example: keys GruppeAnschrift and GruppeAnschriftVP2
                    // pair "GruppeAnschrift.LandPlzOrt.PLZ" with
                    // "GruppeAnschriftVP2.LandPlzOrt.PLZ".
                    for (int i = 1; i < kundendaten.KindInfos.Count; i++)
                    {
                        BT_ErfassungsfeldInfo kinder1 = kundendaten.KindInfos[i];
                        String strasse0 = kinder0.Schluessel + ".StrasseHausnummer.Strasse";
                        String hausnummer0 = kinder0.Schluessel + ".StrasseHausnummer.Hausnummer";
                        String laenderKuerzel0 = kinder0.Schluessel + ".LandPlzOrt.Laenderkuerzel";
                        String plz0 = kinder0.Schluessel + ".LandPlzOrt.PLZ";
                        String ort0 = kinder0.Schluessel + ".LandPlzOrt.Ort";
                        String auswahl0 = kinder0.Schluessel + ".ZeileTelefontypnummer1.Auswahl";
                        String tel0 = kinder0.Schluessel + ".ZeileTelefontypnummer1.Telefon";
                        String auswahl0_2 = kinder0.Schluessel + ".ZeileTelefontypnummer2.Auswahl";
                        String tel0_2 = kinder0.Schluessel + ".ZeileTelefontypnummer2.Telefon";
                        String email0 = kinder0.Schluessel + ".EMail";
                        String strasse1 = kinder1.Schluessel + ".StrasseHausnummer.Strasse";
                        String hausnummer1 = kinder1.Schluessel + ".StrasseHausnummer.Hausnummer";
                        String laenderKuerzel1 = kinder1.Schluessel + ".LandPlzOrt.Laenderkuerzel";
                        String plz1 = kinder1.Schluessel + ".LandPlzOrt.PLZ";
                        String ort1 = kinder1.Schluessel + ".LandPlzOrt.Ort";
                        String auswahl1 = kinder1.Schluessel + ".ZeileTelefontypnummer1.Auswahl";
                        String tel1 = kinder1.Schluessel + ".ZeileTelefontypnummer1.Telefon";
                        String auswahl1_2 = kinder1.Schluessel + ".ZeileTelefontypnummer2.Auswahl";
                        String tel1_2 = kinder1.Schluessel + ".ZeileTelefontypnummer2.Telefon";
                        String email1 = kinder1.Schluessel + ".EMail";
                        kundendaten.AddBedingung(BT_BedingungFabrik.Wert(strasse0, BT_Vergleich.Ungleich, null, strasse1
                            , new[] { new Tuple<String, object>(strasse0, null) }));
                        kundendaten.AddBedingung(BT_BedingungFabrik.Wert(hausnummer0, BT_Vergleich.Ungleich, null, hausnummer1
                            , new[] { new Tuple<String, object>(hausnummer0, null) }));
                        kundendaten.AddBedingung(BT_BedingungFabrik.Wert(laenderKuerzel0, BT_Vergleich.Ungleich, null, laenderKuerzel1
                            , new[] { new Tuple<String, object>(laenderKuerzel0, null) }));
                        kundendaten.AddBedingung(BT_BedingungFabrik.Wert(plz0, BT_Vergleich.Ungleich, null, plz1
                            , new[] { new Tuple<String, object>(plz0, null) }));
                        kundendaten.AddBedingung(BT_BedingungFabrik.Wert(ort0, BT_Vergleich.Ungleich, null, ort1
                            , new[] { new Tuple<String, object>(ort0, null) }));
                        kundendaten.AddBedingung(BT_BedingungFabrik.Wert(auswahl0, BT_Vergleich.Ungleich, null, auswahl1
                            , new[] { new Tuple<String, object>(auswahl0, null) }));
                        kundendaten.AddBedingung(BT_BedingungFabrik.Wert(tel0, BT_Vergleich.Ungleich, null, tel1
                            , new[] { new Tuple<String, object>(tel0, null) }));
                        kundendaten.AddBedingung(BT_BedingungFabrik.Wert(auswahl0_2, BT_Vergleich.Ungleich, null, auswahl1_2
                            , new[] { new Tuple<String, object>(auswahl0_2, null) }));
                        kundendaten.AddBedingung(BT_BedingungFabrik.Wert(tel0_2, BT_Vergleich.Ungleich, null, tel1_2
                            , new[] { new Tuple<String, object>(tel0_2, null) }));
                        kundendaten.AddBedingung(BT_BedingungFabrik.Wert(email0, BT_Vergleich.Ungleich, null, email1
                            , new[] { new Tuple<String, object>(email0, null) }));
                    }
                }
            }
            #endregion Partner

            // General route result: exactly one entry, the container with all partner groups and
            // conditions nested inside.
            return infos;
        }
        #endregion Ausgewählte AntragDaten eintragen

        #endregion Hilfsmethoden
    }

    #endregion SYRIVO Anwendungslogik
}
