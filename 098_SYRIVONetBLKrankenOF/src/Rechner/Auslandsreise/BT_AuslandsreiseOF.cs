/*
 * Runs the travel health insurance module. It creates the customer, partner and child persons,
 * each of which gets a travel health product when it has none. It writes the browser's entry
 * fields onto those persons and products, builds the entry fields for the offer, application and
 * closing pages, and renders the on-screen premium summary. Input comes in through SetWert, which
 * routes each tab's field tree to the SetWertTab methods and then to the basic offer logic; field
 * trees go out through GetAngebotErfassungsfelder and GetAntragErfassungsfelder.
 * IstFamilienversicherungErlaubt decides whether family cover is possible, and both the selection
 * lists and the defaults in SetStandartWerteProdukt consult it. All methods share the inherited
 * application data, its person list and the products under the sales products.
 */
namespace SYRIVO.Net.BL.KrankenOF.Rechner.Auslandsreise
{
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.AntragKrankenOF;
    using SYRIVO.Net.BL.AntragOF;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
    using SYRIVO.Net.BL.KrankenBasis;
    using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Kranken;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Kranken;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Logging;
    using SYRIVO.Net.Global.Meldung;
    using System;

    public class BT_AuslandsreiseOF : BT_KrankenOF
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BT_AuslandsreiseOF"/>-Klasse
        /// </summary>
        public BT_AuslandsreiseOF()
        {
            // Daten is built first because the log application name in the next step is read from
            // its Modulname. The sales product gets a fresh GUID as ID but no start date;
            // ErzeugeKrankenProduktFuerPerson gives a dateless sales product the first of next
            // month.
            this.Daten = new BT_Antrag
            {
                Verkaufsprodukt = new BT_List<BT_Verkaufsprodukt> { new BT_Verkaufsprodukt { ID = Guid.NewGuid().ToString() } },
                Modulname = SYRIVO.Net.Global.Version.Modul.Auslandsreise.ToString()
            };

            Log4BT.Applikation = this.Daten.Modulname;

            this.SetzeInfoVersionKundenrechner(false);
            // A single person with a fresh GUID as PartnerID becomes the customer; the
            // policyholder role only holds that ID, which is how role and person are linked.
            BT_Person person = new BT_Person { PartnerID = Guid.NewGuid().ToString() };

            // Versicherungsnehmer mit entsprechender Rolle wird erzeugt
            this.TAA.Versicherungsnehmer = new BT_Versicherungsnehmer { PartnerID = person.PartnerID };
            this.TAA.Partner.Add(person);
            this.Erfassungsversion = SYRIVO.Net.Global.Version.BT_Version.GetModulVersion(SYRIVO.Net.Global.Version.Modul.Auslandsreise);
            this.SetBeratungsbogenJN(true);

            // This is the last step, so the person is already in the partner list and holds the
            // policyholder role when its travel product is created.
            this.ErzeugeKrankenProduktFuerPerson(person);
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BT_AuslandsreiseOF"/>-Klasse
        /// </summary>
        /// <param name="_taa"></param>
        public BT_AuslandsreiseOF(BT_TAA _taa)
            : base(_taa)
        {
            // Overwrites whatever module name the passed data carried. Unlike the default
            // constructor, this one creates no person and no product; the data is used as given.
            _taa.Modulname = SYRIVO.Net.Global.Version.Modul.Auslandsreise.ToString();

            Log4BT.Applikation = _taa.Modulname;

            this.SetzeInfoVersionKundenrechner(false);
            this.Erfassungsversion = SYRIVO.Net.Global.Version.BT_Version.GetModulVersion(SYRIVO.Net.Global.Version.Modul.Auslandsreise);
            this.SetBeratungsbogenJN(true);
        }

        /// <summary>
        /// Only after the base has loaded the stream successfully is the module name forced to this
        /// module, so an opened offer is handled as travel insurance whatever name it was stored
        /// with; on failure false is returned and the module name is not touched.
        /// </summary>
        public override bool AngebotOeffnen(System.IO.Stream _fs)
        {
            if (!base.AngebotOeffnen(_fs))
            {
                return false;
            }

            this.Daten.Modulname = SYRIVO.Net.Global.Version.Modul.Auslandsreise.ToString();
            return true;
        }

        /// <summary>
        /// Dafür reserviert, wenn für die Person noch kein Krankenprodukt vorhanden ist.
        /// </summary>
        /// <param name="_person">Person, für die ein Krankenprodukt erzeugt werden soll.</param>
        public sealed override void ErzeugeKrankenProduktFuerPerson(BT_Person _person)
        {
            // Returns unchanged when the person already has a health product, so the repeated
            // calls from GetGruppeGesamtvertrag and GetKinderErfassungsfelder do not add a second
            // product for that person.
            if (_person.HatKrankenProdukt(TAA))
            {
                return;
            }

            // The new product insures exactly this person, referenced by PartnerID, and carries a
            // fresh GUID as its own ID.
            var produkt = new BT_KrankenProdukt
            {
                VersichertePerson = { new BT_VersichertePerson { PartnerID = _person.PartnerID } },
            };

            produkt.Elementarprodukt.Add(new BT_Tarif());
            // Each product is created as travel health insurance (the attribute IstAuslandsreise reads)
            // with one empty tariff, which the later cover choice fills in.
            produkt.ZusatzProduktattribut.Add(BT_ST_KVZusatzProduktattribut.Auslandsreisekrankenversicherung);
            produkt.Versicherungsart = BT_ST_KVVersicherungart.PKV;
            produkt.ID = Guid.NewGuid().ToString(); // Produktbaustein hat keine Methode vom Typ GetUN,... wie bei Produkt; also hier direkt die ProduktID erzeugen.
            produkt.Sparte = BT_ST_Sparte.Kranken;
            produkt.Versicherungsunternehmen = new BT_Versicherungsunternehmen { Konzerngesellschaft = BT_ST_Konzerngesellschaft.b80_BT_BALVI };
            produkt.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.normal;

            // Verkaufsprodukt_1 erzeugen, wenn noch nicht vorhanden.
            var verkaufsprodukt = TAA.Verkaufsprodukt.FirstOrDefault();
            // Start date rule: if there is no sales product yet, one is created and only the
            // product gets the first of next month. If a sales product exists, its start date
            // defaults to the first of next month when empty and is then copied to the product, so
            // products under it share its date.
            if (verkaufsprodukt == null)
            {
                verkaufsprodukt = new BT_Verkaufsprodukt { ID = Guid.NewGuid().ToString() };
                TAA.Verkaufsprodukt.Add(verkaufsprodukt);
                produkt.SetBeginn(BT_AllgemeineFunktionen.NaechsterMonatsErster());
            }
            else
            {
                if (!verkaufsprodukt.Beginn_DateTime.HasValue)
                {
                    verkaufsprodukt.Beginn_DateTime = BT_AllgemeineFunktionen.NaechsterMonatsErster();
                }

                produkt.SetBeginn(verkaufsprodukt.Beginn_DateTime);
            }

            // The product is attached to the first sales product last, after its start date has
            // been set.
            verkaufsprodukt.Produkt.Add(produkt);
        }

        /// <summary>
        /// The start date for the age is the sales product's date, else the customer's product
        /// start, else the partner's product start. When none of these is set, a BT_Exception is
        /// thrown, so callers need at least one dated product. The child counts as adult when its
        /// age at that date is 18 or more: an age of 17 gives false, 18 gives true.
        /// </summary>
        private bool IstKindVolljaehrig(BT_Person kind)
        {
            var kunde = getKunde();

            var beginn = Verkaufsprodukt.Beginn_DateTime;

            if (!beginn.HasValue)
            {
                var krankenProdukt1 = KrankenProdukt(kunde);
                if (krankenProdukt1 != null)
                {
                    beginn = krankenProdukt1.Beginn_DateTime;
                }
            }

            if (!beginn.HasValue)
            {
                var krankenProdukt = KrankenProdukt(getPartner());
                if (krankenProdukt != null)
                {
                    beginn = krankenProdukt.Beginn_DateTime;
                }
            }

            if (!beginn.HasValue)
            {
                throw new BT_Exception(
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein,
                        "Fehler in IstFamilienversicherungErlaubt: Beginn-Datum konnte nicht ermittelt werden."));
            }
            var kindLebensalter = kind.Lebensalter(beginn.Value);
            const int maxEintrittsalter = 18;
            return kindLebensalter >= maxEintrittsalter;
        }

        /// <summary>
        /// Counts eligible members. Each adult with a product whose age at that product's start is
        /// at most the Tarif_1400 maximum entry age counts one, and each child IstKindVolljaehrig
        /// calls not adult counts one. Family cover needs at least one child, at least one eligible
        /// adult and a count of three or more. Example: an eligible customer plus two minor
        /// children gives 1+2=3, so true; an eligible customer plus one minor child gives 2, so
        /// false.
        /// </summary>
        public bool IstFamilienversicherungErlaubt()
        {
            //// 1. Ohne Kinder keine Familienversicherung
            if (AnzahlKinder == 0)
            {
                return false;
            }

            //// 2. Mindestens einer der Erwachsenen hat das max. Eintrittsalter

            var maxEintrittsalter = KrankenEintrittsalter.GetMaxEintrittsalter(AktuellerBenutzer, BT_Tarif.KV_TARIFE.Tarif_1400);

            var anzahlUnderMax = 0;
            var maxErwachsenenalter = 0;

            var kunde = getKunde();
            if (KrankenProdukt(kunde) != null)
            {
                // Age is taken at the product's start date, not today. A null age, from a missing
                // birth date or start, never counts, because the lifted comparison is false for
                // null.
                var altVN = KundeAlsPerson.Lebensalter(KrankenProdukt(kunde).Beginn_DateTime);
                if (altVN <= maxEintrittsalter && altVN.HasValue)
                {
                    anzahlUnderMax++;
                }

                maxErwachsenenalter = altVN ?? 0;
            }

            if (KrankenProdukt(getPartner()) != null)
            {
                var beginnPartner = KrankenProdukt(getPartner()).Beginn_DateTime;
                // Side effect: a partner product without a start date takes over the customer's
                // start date, so later age checks on the partner use the same date.
                if (!beginnPartner.HasValue && KrankenProdukt(kunde) != null)
                {
                    beginnPartner = KrankenProdukt(kunde).Beginn_DateTime;
                    KrankenProdukt(getPartner()).Beginn_DateTime = beginnPartner;
                }

                var altPartner = getPartner().Lebensalter(beginnPartner);
                if (altPartner <= maxEintrittsalter && altPartner.HasValue)
                {
                    anzahlUnderMax++;
                }

                if (maxErwachsenenalter < altPartner && altPartner.HasValue)
                {
                    maxErwachsenenalter = altPartner.Value;
                }
            }

            // Without one eligible adult the method returns before any child is checked, so
            // IstKindVolljaehrig is not reached and cannot throw.
            if (anzahlUnderMax == 0)
            {
                return false;
            }

            //// 3. Minderjährige Kinder zählen mit

            for (int i = 0; i < AnzahlKinder; i++)
            {
                // IstKindVolljaehrig may throw when no start date exists anywhere. Adult children
                // never raise the count, but an adult child's product without a start date is
                // given the customer's start, or else the partner's.
                var kind = GetKind(kunde, i);
                if (!IstKindVolljaehrig(kind))
                {
                    anzahlUnderMax++;
                }
                else
                {
                    var beginnKind = KrankenProdukt(kind).Beginn_DateTime;
                    if (!beginnKind.HasValue)
                    {
                        if (KrankenProdukt(kunde) != null)
                        {
                            beginnKind = KrankenProdukt(kunde).Beginn_DateTime;
                            KrankenProdukt(kind).Beginn_DateTime = beginnKind;
                        }
                        else if (KrankenProdukt(getPartner()) != null)
                        {
                            beginnKind = KrankenProdukt(getPartner()).Beginn_DateTime;
                            KrankenProdukt(kind).Beginn_DateTime = beginnKind;
                        }
                    }

                    var altKind = kind.Lebensalter(KrankenProdukt(kind).Beginn_DateTime);
                    if (maxErwachsenenalter < altKind && altKind.HasValue)
                    {
                        maxErwachsenenalter = altKind.Value;
                    }
                }
            }

            return anzahlUnderMax >= 3;
        }

        /// <summary>
        /// Prüft, ob die Person eine Einzelversicherung hat.
        /// </summary>
        /// <param name="person">Person auf eine Einzelversicherung prüfen soll.</param>
        /// <returns>True, wenn Einzelversicherung.</returns>
        public bool HatEinzelversicherung(BT_Person person)
        {
            if (person == null)
            {
                return false;
            }

            var produkt = KrankenProdukt(person);

            if (produkt == null)
            {
                return false;
            }

            // The insurance type is derived from the product through
            // BT_AuslandsreiseversicherungInfo.Create. A missing person or product gives false
            // rather than an exception.
            if (BT_AuslandsreiseversicherungInfo.Create(produkt) != BT_ST_KVEinzelFamilie.Einzelversicherung)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Prüft, ob die Person eine Familienversicherung hat.
        /// </summary>
        /// <param name="person">Person auf eine Familienversicherung prüfen soll.</param>
        /// <returns>True, wenn Familienversicherung.</returns>
        public bool HatFamilienversicherung(BT_Person person)
        {
            if (person == null)
            {
                return false;
            }

            var produkt = KrankenProdukt(person);

            if (produkt == null)
            {
                return false;
            }

            // Same checks as HatEinzelversicherung. The cover groups and GetKinderErfassungsfelder
            // use this to see whether an adult already holds the family policy.
            if (BT_AuslandsreiseversicherungInfo.Create(produkt) != BT_ST_KVEinzelFamilie.Familienversicherung)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hilfsmethode für den Benutzer-Rechner!
        /// 
        /// Setzt die BiPRO-Daten aller Erfassungsfelder, in dem sie die passende "Set"-Methode aufruft.
        /// </summary>
        /// <param name="_erfassungInfos">Liste aller Erfassungsfelder.</param>
        public override void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            // Null or empty input returns at once, so the basic offer step at the end is skipped
            // too.
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
            {
                return;
            }

            foreach (var efi in _erfassungInfos)
            {
                // Parent links are set on each top-level field before its children are handed on.
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(efi);
                switch (efi.Schluessel)
                {
                    case "Personen":
                        {
                            // A tab may wrap its groups in an ExpanderModulUeberschrift; its
                            // children are used when it exists, the tab itself otherwise. Persons
                            // are applied before products, so the product groups already see
                            // partners and children created or removed in the same pass.
                            var gruppeKunde = efi.KindInfos.FirstOrDefault(ki => ki.Schluessel == "ExpanderModulUeberschrift") ?? efi;
                            SetWertTabPersonen(gruppeKunde.KindInfos);
                            SetWertTabProdukt(gruppeKunde.KindInfos);
                            break;
                        }
                    // The product tab and the AngebotAngebotPlus tab are processed exactly like
                    // the persons tab: both the person and the product groups are looked for among
                    // the same children.
                    case "Produkt":
                    case "AngebotAngebotPlus":
                        {
                            var gruppeKunde = efi.KindInfos.FirstOrDefault(ki => ki.Schluessel == "ExpanderModulUeberschrift") ?? efi;
                            SetWertTabPersonen(gruppeKunde.KindInfos);
                            SetWertTabProdukt(gruppeKunde.KindInfos);

                            break;
                        }
                    // The output tab handles only the address, analysis and offer output groups.
                    case "Ausgabe":
                        {
                            var gruppeKunde = efi.KindInfos.FirstOrDefault(ki => ki.Schluessel == "ExpanderModulUeberschrift") ?? efi;
                            SetWertTabAngebot(gruppeKunde.KindInfos);
                            break;
                        }
                    // The application and closing tabs pass their children on directly; those
                    // methods unwrap ExpanderModulUeberschrift themselves by recursion.
                    case "Antrag":
                        {
                            this.SetWertTabAntrag(efi.KindInfos);
                            break;
                        }
                    case "Abschluss":
                        {
                            this.SetWertTabAbschluss(efi.KindInfos);
                            break;
                        }
                }
            }

            // After the module-specific handling, the basic offer logic receives the full
            // unfiltered list so it can apply the fields it handles.
            new BT_BasisOF(Daten).SetWert(_erfassungInfos);
        }

        private void SetWertTabPersonen(IEnumerable<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || !_erfassungInfos.Any())
            {
                return;
            }

            // Customer and partner are read once before the loop. GruppeVN fields go to the
            // customer and GruppePartner fields to the partner read here. Child groups go to
            // SetWertFuerKind, which finds each child by the PartnerID stored on its group.
            var kunde = getKunde();
            var partner = getPartner();

            foreach (var efi in _erfassungInfos)
            {
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(efi);
                switch (efi.Schluessel)
                {
                    case "GruppeVN":
                    {
                        foreach (var efiks in efi.KindInfos)
                        {
                            SetWertPersonObj(efiks, kunde);
                        }

                        break;
                    }

                    case "GruppePartner":
                    {
                        foreach (var efiks in efi.KindInfos)
                        {
                            SetWertPersonObj(efiks, partner);
                        }

                        break;
                    }

                    case "GruppeKinder":
                    {
                        SetWertFuerKind(efi.KindInfos);
                        break;
                    }
                }
            }
        }

        private void SetWertTabProdukt(IEnumerable<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || !_erfassungInfos.Any())
            {
                return;
            }

            var kunde = getKunde();
            var partner = getPartner();

            foreach (var efi in _erfassungInfos)
            {
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(efi);
                switch (efi.Schluessel)
                {
                    // Contract-level fields such as start date and payment mode are applied to the
                    // customer's product.
                    case "GruppeGesamtvertrag":
                    {
                        foreach (var efiks in efi.KindInfos)
                        {
                            SetWertProduktObj(efiks, KrankenProdukt(kunde));
                        }

                        // The number after GruppeVersicherungsschutzKind is parsed as the child
                        // index; for example GruppeVersicherungsschutzKind2 is passed on with
                        // index 2. int.Parse throws when that suffix is not a number.
                        var efkinder = efi.KindInfos.Where(_efi => _efi.Schluessel.StartsWith("GruppeVersicherungsschutzKind")).ToList();
                        if (efkinder.Count > 0)
                        {
                            foreach (var efkind in efkinder)
                            {
                                SetWertFuerKind(efkind, int.Parse(efkind.Schluessel.Substring("GruppeVersicherungsschutzKind".Length)));
                            }
                        }

                        // The group's children also go through the public SetWert, which routes
                        // any tab keys among them and then hands them all to the basic offer
                        // logic.
                        SetWert(efi.KindInfos);

                        break;
                    }

                    case "GruppeVersicherungsschutzKunde":
                    {
                        foreach (var efiks in efi.KindInfos)
                        {
                            SetWertProduktObj(efiks, KrankenProdukt(kunde));
                        }

                        break;
                    }

                    // Partner cover fields go to the partner's product, looked up with the partner
                    // read before the loop.
                    case "GruppeVersicherungsschutzPartner":
                    {
                        foreach (var efiks in efi.KindInfos)
                        {
                            SetWertProduktObj(efiks, KrankenProdukt(partner));
                        }

                        break;
                    }
                }
            }
        }

        private void SetWertTabAngebot(IEnumerable<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || !_erfassungInfos.Any())
            {
                return;
            }

            foreach (var efi in _erfassungInfos)
            {
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(efi);
                switch (efi.Schluessel)
                {
                    case "GruppeAnschrift":
                        {
                            // The basic offer logic sets the address fields first. After that, the
                            // name fields of the partner and the children are applied to those
                            // persons.
                            new BT_BasisOF(Daten).SetWert(efi.KindInfos);
                            foreach (var efiks in efi.KindInfos)
                            {
                                if (efiks.Schluessel == "GruppeNameVornamePartner")
                                {
                                    foreach (var efikv in efiks.KindInfos)
                                    {
                                        BT_Person person = getPartner();
                                        SetWertPersonObj(efikv, person);
                                    }
                                }

                                // Children are all persons with a Kind_03, Pflegekind_05 or
                                // Stiefkind_04 relationship, in list order. The list is rebuilt
                                // for every field of the address group. GruppeNameVornameKind1
                                // maps to the first of them, Kind2 to the second, and so on,
                                // counting from one.
                                var kinder = PersonenListe.Where(_pers => _pers.Partnerbeziehung != null && _pers.Partnerbeziehung.Any(_beziehung => _beziehung.Art == BT_EnumPartnerbeziehungBasis.Kind_03 || _beziehung.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05 || _beziehung.Art == BT_EnumPartnerbeziehungBasis.Stiefkind_04)).ToList();
                                var anzahlKinder = kinder.Count();
                                for (int i = 0; i < anzahlKinder; i++)
                                {
                                    if (efiks.Schluessel == "GruppeNameVornameKind" + (i + 1))
                                    {
                                        foreach (var efikk in efiks.KindInfos)
                                        {
                                            SetWertPersonObj(efikk, kinder[i]);
                                        }
                                    }
                                }
                            }

                            break;
                        }

                    case "GruppeAnalyse":
                        {
                            // The analysis group is handed to SetWertAnalyse as a whole.
                            SetWertAnalyse(efi);
                            break;
                        }

                    case "GruppeAngebotsausgabe":
                        {
                            foreach (var efiag in efi.KindInfos)
                            {
                                // Every offer output field is written onto Daten.
                                SetWertAngebotObj(efiag, Daten);
                            }

                            break;
                        }
                }
            }
        }

        private void SetWertTabAntrag(IEnumerable<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || !_erfassungInfos.Any())
            {
                return;
            }

            foreach (var efi in _erfassungInfos)
            {
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(efi);
                switch (efi.Schluessel)
                {
                    // Only the first GruppeAnalyse child is handled. Its GruppeDerzeitigeKV fields
                    // are written to the customer before SetWertAnalyse runs, and then the search
                    // loop stops.
                    case "GruppeAntragAllgemein":
                        {
                            foreach (var kinderItem in efi.KindInfos)
                            {
                                if (kinderItem.Schluessel == "GruppeAnalyse")
                                {
                                    foreach (var analyseItem in kinderItem.KindInfos)
                                    {
                                        if (analyseItem.Schluessel == "GruppeDerzeitigeKV")
                                        {
                                            foreach (var derzeitigeKV in analyseItem.KindInfos)
                                            {
                                                SetWertPerson(derzeitigeKV, KundeAlsPerson);
                                            }
                                        }
                                    }

                                    SetWertAnalyse(kinderItem);

                                    break;
                                }
                            }

                            // General application data are set on TAA by a new BT_BLAntragOF for
                            // every GruppeAntragAllgemein group, whether or not an analysis group
                            // was found.
                            new BT_BLAntragOF { Daten = TAA }.SetWertAllgAntragsdaten(efi);
                            break;
                        }
                    case "ExpanderModulUeberschrift":
                        {
                            // Nested expander groups are unwrapped by recursion, so
                            // GruppeAntragAllgemein is reached at any expander depth.
                            SetWertTabAntrag(efi.KindInfos);
                            break;
                        }
                }
            }
        }

        private void SetWertTabAbschluss(IEnumerable<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || !_erfassungInfos.Any())
            {
                return;
            }

            // Application values are applied from the whole list first, before the closing
            // selections below.
            this.SetWertAntrag(_erfassungInfos.ToList());

            foreach (var efi in _erfassungInfos)
            {
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(efi);
                switch (efi.Schluessel)
                {
                    case "GruppeAbschluss":
                        {
                            foreach (var efiag in efi.KindInfos)
                            {
                                // An entry is skipped when neither it nor any of its direct
                                // children is marked as updated, so an unchanged page selection
                                // keeps its document requests.
                                if (!BT_DMSchnittstelleErweiterungen.IstAktualisiert(efiag) && !efiag.KindInfos.Any(_ki => BT_DMSchnittstelleErweiterungen.IstAktualisiert(_ki)))
                                {
                                    continue;
                                }

                                // The requested documents are cleared and then rebuilt from this
                                // selection; they are not merged with earlier ones.
                                Daten.Dokumentanforderung.Clear();
                                this.SetWertFuerSeitenauswahl(efiag);
                            }

                            break;
                        }

                    case "ExpanderModulUeberschrift":
                        {
                            SetWertTabAbschluss(efi.KindInfos);
                            break;
                        }
                }
            }
        }

        public override IEnumerable<SYRIVO.Net.Global.Meldung.IBT_Meldung> DruckeMitMeldungen(string _zielPdfPfad, bool _mitFusszeile = true)
        {
            // Premiums are recalculated before printing so the PDF reflects the current input.
            // Only the base print's messages are returned; the messages from this calculation are
            // dropped.
            Berechne(false);
            return base.DruckeMitMeldungen(_zielPdfPfad, _mitFusszeile);
        }

        /// <summary>
        /// Mach die notwendingen Aktionen, bevor mit der Versicherungsrechnung begonnen wird.
        /// </summary>
        /// <param name="_zuschlaegeImmerUebernehmen">Die Zuschläge werden immer übernommen, bzw. zurückgesetzt.</param>
        public override void AktionenVorRechnung(bool _zuschlaegeImmerUebernehmen = false, bool _aufrufAusBerechnung = false)
        {
            // Runs over all health products before the base preparation, so the base sees a
            // payment mode and, where applicable, a calculation basis on each product.
            foreach (BT_KrankenProdukt produkt in KrankenProdukte)
            {
                // GewuenschteZahlungsweise ist beim ersten Mal noch nicht gesetzt
                if (!produkt.GewuenschteZahlungsweise.HasValue)
                {
                    produkt.GewuenschteZahlungsweise = Verkaufsprodukt.GewuenschteZahlungsweise;
                }

                // Die Berechnungsgrundlage wird ggf. vom letzten Mal 'OeffneAlsXml' nachgeladen. Ansonsten default "Normaltarif":
                if (!produkt.Berechnungsgrundlage.HasValue)
                {
                    // A product with an empty calculation basis keeps it empty when a further
                    // calculation basis is set; only when both are empty is it set to normal.
                    if (!produkt.WeitereBerechnungsgrundlage.HasValue)
                    {
                        // Berechnungsgrundlage wird auf Ausgangswert gesetzt.
                        produkt.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.normal;
                    }
                }
            }

            // Base preparation runs last, after these defaults are in place.
            base.AktionenVorRechnung(_zuschlaegeImmerUebernehmen, _aufrufAusBerechnung);
        }

        /// <summary>
        /// Setzt den Wert der übergebenen Person-Klasse, Methode wird in SetWert hauptsächlich aufgerufen.
        /// </summary>
        /// <param name="_erfassungInfo">Erfassungsfeld mit dem Personenbezogenen Wert</param>
        /// <param name="_person">Personenklasse der der Wert zugewiesen wird</param>
        protected override void SetWertPerson(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
        {
            // A null field or a null person makes the method do nothing, not even the base
            // handling.
            if (_erfassungInfo == null)
            {
                return;
            }

            if (_person == null)
            {
                return;
            }

            #region -> if(Berufstaetigkeit == null)

            // Attribut Berufstätigkeit wird sowohl für VN, Partner und Kinder gebraucht.
            //  --> bei Person-Instanzierung ist Berufstaetigkeit = null
            if (_person.Berufstaetigkeit == null)
            {
                _person.Berufstaetigkeit = new BT_Berufstaetigkeit();
            }

            #endregion

            // Birth-date keys create or delete persons and products here, and AnzahlKinder resets
            // the family defaults. Every other key goes to the base implementation.
            switch (_erfassungInfo.Schluessel)
            {
                // für den Partner
                case "GeburtsdatumPartner":
                    {
                        // For the partner, the person passed in is ignored and the partner is
                        // looked up. A date creates the partner if needed, sets its birth date and
                        // marks it to be insured. An empty date deletes the partner's product and
                        // then the partner itself.
                        var person = getPartner();
                        var gebDat = BT_DMSchnittstelleErweiterungen.WertDatum(_erfassungInfo);
                        if (gebDat != null)
                        {
                            // When a date is present, the single RechneMich entry replaces all
                            // earlier data pairs on the field. When the date is empty, only the
                            // RechneMich entry is removed below and other pairs stay.
                            _erfassungInfo.DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string> { Schluessel = "RechneMich", Wert = "RechneMich", } };
                            if (person == null)
                            {
                                ErzeugePartner();
                                person = getPartner();
                            }

                            person.SetGeburtsdatum(gebDat.ToString()); // ggf. anschließend die Sparte neu setzen!
                            SetPersonVersichernJN(true, person);
                        }
                        else
                        {
                            if (person != null)
                            {
                                LoescheKrankenProduktFuerPerson(person);
                                LoeschePartner();
                            }
                        }

                        if (gebDat == null)
                        {
                            _erfassungInfo.DatenPaare.RemoveAll(_eintrag => _eintrag.Schluessel == "RechneMich");
                        }
                    }

                    break;

                // für die Kinder
                case String _ when _erfassungInfo.Schluessel.StartsWith("GeburtsdatumKind"):
                    {
                        // The number after GeburtsdatumKind is the zero-based child index. If it
                        // does not parse, TryParse leaves 0 and the first child is used.
                        int kindIndex;
                        int.TryParse(_erfassungInfo.Schluessel.Replace("GeburtsdatumKind", ""), out kindIndex);
                        var person = GetKind(KundeAlsPerson, kindIndex);

                        var gebDat = BT_DMSchnittstelleErweiterungen.WertDatum(_erfassungInfo);
                        if (gebDat != null)
                        {
                            _erfassungInfo.DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string> { Schluessel = "RechneMich", Wert = "RechneMich", } };
                            if (person == null)
                            {
                                // A missing child is created with a fresh GUID and a Kind_03
                                // relationship pointing to the customer. It takes the
                                // Gruppenvertragspartner of the first person in the partner list
                                // that has one, and is then added to that list.
                                BT_Partnerbeziehung beziehung = new BT_Partnerbeziehung { Art = BT_EnumPartnerbeziehungBasis.Kind_03, PartnerID = getKunde().PartnerID };
                                person = new BT_Person { PartnerID = Guid.NewGuid().ToString() };
                                if (person.Gruppenvertragspartner == null)
                                {
                                    if (PartnerListe.OfType<BT_Person>().Any(_pers => _pers.Gruppenvertragspartner != null))
                                    {
                                        person.Gruppenvertragspartner = PartnerListe.OfType<BT_Person>().FirstOrDefault(_pers => _pers.Gruppenvertragspartner != null).Gruppenvertragspartner;
                                    }
                                }

                                person.Partnerbeziehung.Add(beziehung);
                                PartnerListe.Add(person);
                            }

                            person.SetGeburtsdatum(gebDat.ToString()); // ggf. anschließend die Sparte neu setzen!
                            SetPersonVersichernJN(true, person);
                        }
                        else
                        {
                            // Emptying a child's date removes both its product and the person from
                            // the partner list.
                            if (person != null)
                            {
                                LoescheKrankenProduktFuerPerson(person);
                                PartnerListe.Remove(person);
                            }
                        }

                        if (gebDat == null)
                        {
                            _erfassungInfo.DatenPaare.RemoveAll(_eintrag => _eintrag.Schluessel == "RechneMich");
                        }
                    }

                    break;

                // Plain Geburtsdatum applies to the person passed in. Emptying it deletes that
                // person's product, if there is one, and clears the date but keeps the person.
                case "Geburtsdatum":
                    {
                        var gebDat = BT_DMSchnittstelleErweiterungen.WertDatum(_erfassungInfo);
                        if (gebDat != null)
                        {
                            _erfassungInfo.DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string> { Schluessel = "RechneMich", Wert = "RechneMich", } };

                            _person.SetGeburtsdatum(gebDat.ToString());
                            SetPersonVersichernJN(true, _person);
                        }
                        else
                        {
                            if (HoleKrankenProdukt(_person) != null)
                            {
                                LoescheKrankenProduktFuerPerson(_person);
                            }

                            _person.Geburtsdatum_DateTime = null;
                        }

                        if (gebDat == null)
                        {
                            _erfassungInfo.DatenPaare.RemoveAll(_eintrag => _eintrag.Schluessel == "RechneMich");
                        }
                    }

                    break;
                // After a new child count the family defaults are re-applied, because the count
                // decides whether family cover is allowed.
                case "AnzahlKinder":
                    var anzKinder = BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo);

                    SetAnzahlKinder(anzKinder);

                    SetStandartWerteProdukt();

                    break;
                default:
                    base.SetWertPerson(_erfassungInfo, _person);
                    break;
            }
        }

        /// <summary>
        /// Acts only when family cover is allowed; otherwise no setting is changed or reset. The
        /// customer's product becomes the family policy, the partner's product becomes co-insured
        /// under it, and so does each minor child with a birth date. Children without a birth date,
        /// or aged 18 or more, keep their current setting. The date check comes first, so
        /// IstKindVolljaehrig is never asked about a child without a birth date.
        /// </summary>
        private void SetStandartWerteProdukt()
        {
            if (!IstFamilienversicherungErlaubt())
            {
                return;
            }

            BT_AuslandsreiseversicherungInfo.FuelleBiPro(BT_ST_KVEinzelFamilie.Familienversicherung.ToString(), KrankenProdukt(getKunde()));

            BT_AuslandsreiseversicherungInfo.FuelleBiPro(BT_ST_KVEinzelFamilie.MitversicherungInFamilienversicherung.ToString(), KrankenProdukt(getPartner()));

            for (int i = 0; i < AnzahlKinder; i++)
            {
                BT_Person kind = GetKind(getKunde(), i);

                // Ein volljähriges Kind kommt für die Mitversichertung nicht in Frage. -> default = Einzelversicherung
                if (!kind.Geburtsdatum_DateTime.HasValue || IstKindVolljaehrig(kind))
                {
                    continue;
                }

                BT_AuslandsreiseversicherungInfo.FuelleBiPro(BT_ST_KVEinzelFamilie.MitversicherungInFamilienversicherung.ToString(), KrankenProdukt(kind));
            }
        }

        /// <summary>
        /// Setzt die KindErfassungsfelder wieder ein.
        /// </summary>
        /// <param name="_erfassungInfo">Enthällt die Kindererfassungsfelder.</param>
        protected override void SetWertFuerKind(List<BT_ErfassungsfeldInfo> _erfassungInfo)
        {
            // Only groups whose key contains GruppeKind are handled. Each must carry a PartnerID
            // data pair, or a BT_Exception is thrown, and the child is looked up in the partner
            // list by that ID.
            foreach (var kind in _erfassungInfo.Where(_efi => _efi.Schluessel.Contains("GruppeKind")))
            {
                var datenPaar = kind.DatenPaare.FirstOrDefault(_datenPaar => _datenPaar.Schluessel == BT_KrankenOF.BT_DatenPaarEnum.PartnerID.ToString());
                if (datenPaar == null)
                {
                    throw new BT_Exception(
                        BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein,
                            "Fehler in SetWertFuerKind: PartnerID des Kindes fehlt."));
                }

                BT_Person kd = PartnerListe.OfType<BT_Person>().FirstOrDefault(_person => _person.PartnerID == datenPaar.Wert);
                // An ID that matches no person ends the whole method, so child groups after it in
                // the list are not applied.
                if (kd == null)
                {
                    return;
                }

                foreach (var efikg in kind.KindInfos)
                {
                    if (efikg.Schluessel.StartsWith("Geschlecht"))
                    {
                        kd.SetGeschlecht(BT_DMSchnittstelleErweiterungen.WertText(efikg));
                    }
                    else if (efikg.Schluessel.StartsWith("Geburtsdatum"))
                    {
                        // A new birth date can change who is a minor, so the family defaults are
                        // re-applied after every date.
                        kd.Geburtsdatum_DateTime = BT_DMSchnittstelleErweiterungen.WertDatum(efikg);
                        SetStandartWerteProdukt();
                    }
                }
            }
        }

        /// <summary>
        /// Liefert für die Browser-Version die Erfassungsfelder fürs Angebot aus.
        /// </summary>
        /// <returns>Angebots-Erfassungsfelder</returns>
        public override List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool pruefen)
        {
            // Builds the offer page as one module group, returned as the only element of the list.
            // It holds the persons group and the contract group with a Berechnen button row, then
            // the debug buttons if any. When GetGruppeGesamtvertrag returns null, the persons
            // group is left out as well.
            var efis = new List<BT_ErfassungsfeldInfo>();

            // Start-ModulGruppe wird von BasisOF geholt, da dort Navigation von außen nötig ist.
            var gruppeModul = BT_BasisOF.GetStartModulGruppe();
            efis.Add(gruppeModul);

            // Angaben zum Antragsteller
            var gruppeStart = new List<BT_ErfassungsfeldInfo> { GetGruppePersonen(pruefen) };

            // Beitragsrechnung
            var gruppeBeitragsrechnung = GetGruppeGesamtvertrag(true);
            if (gruppeBeitragsrechnung != null)
            {
                var ziBerechnen = GetButtonZeileBerechnen("Berechnen");
                if (ziBerechnen != null)
                {
                    gruppeBeitragsrechnung.Add(ziBerechnen);
                }

                gruppeStart.Add(gruppeBeitragsrechnung);

                foreach (var gruppeStartItem in gruppeStart)
                {
                    gruppeModul.Add(gruppeStartItem);
                }
            }

            var debugGruppe = GetDebugButtonsFuerProduktseite();
            if (debugGruppe != null)
            {
                gruppeModul.Add(debugGruppe);
            }

            // Die Hinweis-Zeilen müssen jetzt noch besonders benannt werden, da die UID bei allen Seiten gleich ist.
            int ii = 1;
            if (gruppeModul != null)
            {
                // UIDs are made unique per person. A suffix chosen from each second-level field's
                // display text is appended below it: Versicherungsnehmer or Kunde gives _Kunde,
                // Partner gives _Partner, 1. Kind or Kind0 gives _Kind1, 2. Kind or Kind1 gives
                // _Kind2. A later match overrides an earlier one, GruppeButtonZeile resets the
                // suffix, and a field that matches nothing keeps the suffix of the field before
                // it.
                foreach (var gruppeMIs in gruppeModul.KindInfos)
                {
                    if (gruppeMIs.Uid == "GruppeKunde")
                    {
                        gruppeMIs.Uid = "Personendaten";
                    }

                    var suffix = string.Empty;
                    foreach (var gruppeMI in gruppeMIs.KindInfos)
                    {
                        if (gruppeMI.Uid == "GruppeButtonZeile")
                        {
                            suffix = string.Empty;
                        }
                        if (gruppeMI.AnzeigeText.Contains("Versicherungsnehmer") || gruppeMI.AnzeigeText.Contains("Kunde"))
                        {
                            suffix = "_Kunde";
                        }

                        if (gruppeMI.AnzeigeText.Contains("Partner"))
                        {
                            suffix = "_Partner";
                        }

                        if (gruppeMI.AnzeigeText.Contains("1. Kind") || gruppeMI.AnzeigeText.Contains("Kind0"))
                        {
                            suffix = "_Kind1";
                        }

                        if (gruppeMI.AnzeigeText.Contains("2. Kind") || gruppeMI.AnzeigeText.Contains("Kind1"))
                        {
                            suffix = "_Kind2";
                        }

                        if (gruppeMI.Uid.Contains("Geburtsdatum"))
                        {
                            // Examples: a birth-date field whose text contains Partner gets the
                            // UID Geburtsdatum_Partner, and a cover group whose text contains 2.
                            // Kind becomes Versicherungsschutz_Kind2.
                            gruppeMI.Uid = "Geburtsdatum" + suffix;
                        }

                        if (gruppeMI.Uid.StartsWith("GruppeVersSchutz") || gruppeMI.Uid.StartsWith("GruppeVersicherungsschutz"))
                        {
                            gruppeMI.Uid = "Versicherungsschutz" + suffix;
                        }

                        foreach (var gruppeMISel in gruppeMI.KindInfos)
                        {
                            gruppeMISel.Uid = gruppeMISel.Uid + suffix;

                            foreach (var gruppeMITi in gruppeMISel.KindInfos)
                            {
                                // Hint rows share one counter across the whole page, and their
                                // number is appended before the person suffix. Under the partner,
                                // a hint with UID Hinweis becomes Hinweis_1_Partner and the next
                                // one Hinweis_2_Partner.
                                if (gruppeMITi.Uid.Contains("Hinweis"))
                                {
                                    gruppeMITi.Uid = gruppeMITi.Uid + "_" + ii;
                                    ii += 1;
                                }

                                gruppeMITi.Uid = gruppeMITi.Uid + suffix;
                            }
                        }
                    }
                }
            }

            return efis;
        }

        private BT_ErfassungsfeldInfo GetGruppeGesamtvertrag(bool ohneExpander)
        {
            // The contract fields are bound to one product: the customer's, else the partner's,
            // else the first child's. When none exists, a product is created for the customer, so
            // building the fields can change the data.
            var kunde = getKunde();

            // Den Produktbaustein suchen, für den es eingegeben wurde, z.B. Toolbox              
            BT_KrankenProdukt produkt = KrankenProdukt(kunde);

            if (produkt == null)
            {
                produkt = KrankenProdukt(getPartner());

                if (produkt == null && AnzahlKinder > 0)
                {
                    produkt = KrankenProdukt(GetKind(getKunde(), 0));
                }

                if (produkt == null)
                {
                    ErzeugeKrankenProduktFuerPerson(kunde);
                    produkt = KrankenProdukt(kunde);
                }
            }

            // <Gesamtvertrag>
            var efiGesamtvertrag = BT_KrankenEfiFactory.GruppeGesamtvertragEfi;

            if (ohneExpander)
            {
                efiGesamtvertrag.AddKennzeichen(SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen.GruppeOhneExpander);
            }

            efiGesamtvertrag.AddKennzeichen(SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen.BeratungAufZeileReduzieren);

            // The start-date field is marked as needing an update and carries the RechneMich pair,
            // like the birth-date fields that SetWertPerson marks.
            BT_ErfassungsfeldInfo<DateTime?> efiVersBeginn = GetVersicherungsbeginnEfi(produkt);
            efiVersBeginn.UpdateNoetig = true;
            efiVersBeginn.DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string> { Schluessel = "RechneMich", Wert = "RechneMich", } };

            efiVersBeginn.AddTo(efiGesamtvertrag, produkt, GetWertProduktObj, efiVersBeginn.StandardWert, SetWertProduktObj);


            BT_ErfassungsfeldInfo<string> efiZahlweise = BT_KrankenEfiFactory.ZahlweiseEfi;
            efiZahlweise.AddTo(efiGesamtvertrag, produkt, GetWertProduktObj, efiZahlweise.StandardWert, SetWertProduktObj);

            // <Gesamtvertrag>#1 bis #n
            if (KrankenProdukt(kunde) != null)
            {
                efiGesamtvertrag.Add(GetGruppeVersicherungsschutzKunde(ohneExpander));
            }
            if (KrankenProdukt(getPartner()) != null)
            {
                efiGesamtvertrag.Add(GetGruppeVersicherungsschutzPartner(ohneExpander));
            }

            efiGesamtvertrag.KindInfos.AddRange(GetKinderErfassungsfelder(ohneExpander));

            // The two-to-one page split is added only when the group is shown with an expander.
            if (!ohneExpander)
            {
                efiGesamtvertrag.AddKennzeichen(SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen.Seitenteilung2zu1);
            }

            return efiGesamtvertrag;
        }

        /// <summary>
        /// Holt die Pesonenerfassungsfelder
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppePersonen(bool pruefen)
        {
            var gruppeKunde = BT_KrankenEfiFactory.GruppeKundeEfi;
            gruppeKunde.AnzeigeText = "Personendaten";

            // Kunde
            var person = getKunde();
            var partner = getPartner();
            // Age limits on this page use the maximum entry age of Tarif_1100_SN_1200_NB, while
            // the family check and the cover lists use Tarif_1400.
            var eintrittsalter = KrankenEintrittsalter.GetMaxEintrittsalter(AktuellerBenutzer, BT_Tarif.KV_TARIFE.Tarif_1100_SN_1200_NB);

            // The customer's PartnerID is stored on the persons group as a data pair.
            gruppeKunde.DatenPaare.Add(new BT_AuswahlEintrag<string>
            {
                Schluessel = BT_KrankenOF.BT_DatenPaarEnum.PartnerID.ToString(),
                Wert = person.PartnerID,
            });

            var efiGebDatKun = BT_KrankenEfiFactory.GeburtsdatumEfi(person, AktuellerBenutzer);
            {
                efiGebDatKun.AnzeigeText = efiGebDatKun.AnzeigeText + " Kunde";
                if (person.Geburtsdatum_DateTime.HasValue)
                {
                    efiGebDatKun.DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string> { Schluessel = "RechneMich", Wert = "RechneMich", } };
                }

                // The customer's birth-date range is measured from today, not from the start date.
                // The latest allowed date makes the customer at least 18 today. The earliest is
                // today minus eintrittsalter years plus one day, so a customer who is exactly
                // eintrittsalter years old today falls outside it.
                efiGebDatKun.Max = DateTime.Today.AddYears(-18);
                efiGebDatKun.MaxFehlerText = string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerAlterVNZuNiedrig, 18);

                efiGebDatKun.Min = DateTime.Today.AddYears(-eintrittsalter).AddDays(1);
                efiGebDatKun.MinFehlerText = string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisAnfrageErforderlich, eintrittsalter, BT_Tarif.KV_TARIFE.Tarif_1100_SN_1200_NB);

                efiGebDatKun.UpdateNoetig = true;
                efiGebDatKun.PflichtFeld = false;

                efiGebDatKun.AddTo(gruppeKunde, person, GetWertPersonObj, SetWertPersonObj);
            }

            // Partner
            var efiGebDatPar = BT_KrankenEfiFactory.GeburtsdatumEfi(partner, AktuellerBenutzer);
            efiGebDatPar.Schluessel = efiGebDatPar.Schluessel + "Partner";
            if (partner != null)
            {
                if (partner.Geburtsdatum_DateTime.HasValue)
                {
                    efiGebDatPar.DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string> { Schluessel = "RechneMich", Wert = "RechneMich", } };
                }
            }

            efiGebDatPar.Min = DateTime.Today.AddYears(-eintrittsalter).AddDays(1);

            efiGebDatPar.MinFehlerText = string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisAnfrageErforderlich, eintrittsalter, BT_Tarif.KV_TARIFE.Tarif_1100_SN_1200_NB);

            efiGebDatPar.UpdateNoetig = true;
            efiGebDatPar.AnzeigeText = efiGebDatPar.AnzeigeText + " Partner";
            efiGebDatPar.PflichtFeld = false;

            efiGebDatPar.AddTo(gruppeKunde, partner, GetWertPersonObj, SetWertPersonObj);

            var anzKinder = AnzahlKinder;

            // Kinder
            for (int i = 0; i <= anzKinder; i++)
            {
                // The loop runs once more than there are children, with i from 0 to AnzahlKinder,
                // so two children give three fields. The last field is bound to whatever GetKind
                // returns for that index, which offers an entry for a further child.
                BT_Person kind = GetKind(person, i);

                var efiGebDatKind = BT_KrankenEfiFactory.GeburtsdatumEfi(kind, AktuellerBenutzer);
                if (kind != null)
                {
                    if (kind.Geburtsdatum_DateTime.HasValue)
                    {
                        efiGebDatKind.DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string> { Schluessel = "RechneMich", Wert = "RechneMich", } };
                    }
                }

                // The key gets Kind plus the zero-based index and the label gets the one-based
                // position, so index 0 gives the key suffix Kind0 and the label 1. Kind.
                // SetWertPerson's GeburtsdatumKind case reads the number after that prefix as the
                // child index.
                efiGebDatKind.Schluessel = efiGebDatKind.Schluessel + "Kind" + i;
                efiGebDatKind.UpdateNoetig = true;
                efiGebDatKind.AnzeigeText = efiGebDatKind.AnzeigeText + " " + (i + 1) + ". Kind";
                efiGebDatKind.PflichtFeld = false;

                efiGebDatKind.AddTo(gruppeKunde, kind, GetWertPersonObj, SetWertPersonObj);

                efiGebDatKind.Min = DateTime.Today.AddYears(-eintrittsalter).AddDays(1);
                efiGebDatKind.MinFehlerText = string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisAnfrageErforderlich, eintrittsalter, BT_Tarif.KV_TARIFE.Tarif_1100_SN_1200_NB);
            }

            return gruppeKunde;
        }

        /// <summary>
        /// Holt die Versicherungsschutzerfassungsfelder
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeVersicherungsschutzKunde(bool ohneExpander = false)
        {
            // Maximales Eintrittsalter des Tarifs.
            var maxEintrittsalter = KrankenEintrittsalter.GetMaxEintrittsalter(AktuellerBenutzer, BT_Tarif.KV_TARIFE.Tarif_1400);

            var kunde = getKunde();

            // Without a customer product the age is taken as 0, so the age limit below does not
            // block the family lists.
            var kundeLebensalter = KrankenProdukt(kunde) != null ? KundeAlsPerson.Lebensalter(KrankenProdukt(kunde).Beginn_DateTime) : 0;

            BT_ErfassungsfeldInfo gruppeVersicherungsschutz = BT_KrankenEfiFactory.GruppeVersSchutzKundeEfi;

            if (ohneExpander)
            {
                gruppeVersicherungsschutz.AddKennzeichen(SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen.GruppeOhneExpander);
            }
            gruppeVersicherungsschutz.AddKennzeichen(SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen.BeratungAufZeileReduzieren);

            var produkt = KrankenProdukt(getKunde());

            // Selection list: if family cover is allowed and the customer's age at start is within
            // the Tarif_1400 entry age, the co-insurance list is used when the partner already
            // holds the family policy, the family list otherwise. Else only the single-policy list
            // is offered. A null age fails the lifted comparison and falls to the single list.
            var efiAuslandsreiseversicherung = BT_KrankenEfiFactory.AuslandsreiseversicherungEfi(IstFamilienversicherungErlaubt());
            if (IstFamilienversicherungErlaubt() && (kundeLebensalter <= maxEintrittsalter))
            {
                if (HatFamilienversicherung(getPartner()))
                {
                    efiAuslandsreiseversicherung.AuswahlListe = BT_AuslandsreiseversicherungInfo.AuswahlListeMitversichern();
                }
                else
                {
                    efiAuslandsreiseversicherung.AuswahlListe = BT_AuslandsreiseversicherungInfo.AuswahlListeFamilienabsicherung();
                }
            }
            else
            {
                efiAuslandsreiseversicherung.AuswahlListe = BT_AuslandsreiseversicherungInfo.AuswahlListeEinzelversicherung();
            }

            efiAuslandsreiseversicherung.AddTo(gruppeVersicherungsschutz, produkt, GetWertProduktObj, SetWertProduktObj);

            return gruppeVersicherungsschutz;
        }

        /// <summary>
        /// Holt die Versicherungsschutzerfassungsfelder
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeVersicherungsschutzPartner(bool ohneExpander = false)
        {
            // Maximales Eintrittsalter des Tarifs.
            var maxEintrittsalter = KrankenEintrittsalter.GetMaxEintrittsalter(AktuellerBenutzer, BT_Tarif.KV_TARIFE.Tarif_1400);

            // Mirror of the customer group with the roles swapped: the partner gets the
            // co-insurance list when the customer already holds the family policy.
            var partnerLebensalter = KrankenProdukt(getPartner()) != null ? getPartner().Lebensalter(KrankenProdukt(getPartner()).Beginn_DateTime) : 0;

            BT_ErfassungsfeldInfo gruppeVersicherungsschutz = BT_KrankenEfiFactory.GruppeVersSchutzPartnerEfi;

            if (ohneExpander)
            {
                gruppeVersicherungsschutz.AddKennzeichen(SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen.GruppeOhneExpander);
            }
            gruppeVersicherungsschutz.AddKennzeichen(SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen.BeratungAufZeileReduzieren);
            
            var produkt = KrankenProdukt(getPartner());

            // IstFamilienversicherungErlaubt is evaluated twice here, and each call may write
            // start dates into partner and child products.
            var efiAuslandsreiseversicherung = BT_KrankenEfiFactory.AuslandsreiseversicherungEfi(IstFamilienversicherungErlaubt());
            if (IstFamilienversicherungErlaubt() && (partnerLebensalter <= maxEintrittsalter))
            {
                if (HatFamilienversicherung(getKunde()))
                {
                    efiAuslandsreiseversicherung.AuswahlListe = BT_AuslandsreiseversicherungInfo.AuswahlListeMitversichern();
                }
                else
                {
                    efiAuslandsreiseversicherung.AuswahlListe = BT_AuslandsreiseversicherungInfo.AuswahlListeFamilienabsicherung();
                }
            }
            else
            {
                efiAuslandsreiseversicherung.AuswahlListe = BT_AuslandsreiseversicherungInfo.AuswahlListeEinzelversicherung();
            }

            efiAuslandsreiseversicherung.AddTo(gruppeVersicherungsschutz, produkt, GetWertProduktObj, SetWertProduktObj);

            return gruppeVersicherungsschutz;
        }

        /// <summary>
        /// Holt die Gruppe Versicherungsschutz für alle Kinder.
        /// </summary>
        public List<BT_ErfassungsfeldInfo> GetKinderErfassungsfelder(bool ohneExpander = false)
        {
            var gruppeKinderVersSchutz = new List<BT_ErfassungsfeldInfo>();

            // Family cover counts as already offered when the customer or the partner holds a
            // family policy; in that case minor children get the co-insurance list.
            var istFamilienVersAngeboten = HatFamilienversicherung(getKunde()) || HatFamilienversicherung(getPartner());
            // Minor children are counted first, because a child can open a family policy only when
            // there are at least three minors. IstKindVolljaehrig may throw when no start date
            // exists.
            var anzUnterjaehrigeKinder = 0;
            for (var i = 0; i < AnzahlKinder; i++)
            {
                if (!IstKindVolljaehrig(GetKind(getKunde(), i)))
                {
                    anzUnterjaehrigeKinder++;
                }
            }

            for (var i = 0; i < AnzahlKinder; i++)
            {
                BT_KrankenProdukt produktKind = KrankenProdukt(GetKind(getKunde(), i));

                if (produktKind == null)
                {
                    // Missing child products are created here, so building these fields adds
                    // products to the data.
                    ErzeugeKrankenProduktFuerPerson(GetKind(getKunde(), i));
                    produktKind = KrankenProdukt(GetKind(getKunde(), i));
                }

                var efiVersSchutzKind = BT_KrankenEfiFactory.GruppeVersSchutzKindEfi(i);

                if (ohneExpander)
                {
                    efiVersSchutzKind.AddKennzeichen(SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen.GruppeOhneExpander);
                }

                efiVersSchutzKind.AnzeigeText = "Versicherungsschutz " + (i + 1) + ". Kind";

                // Kennzeichen für die Beratungsseite
                efiVersSchutzKind.AddKennzeichen(SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen.BeratungAufZeileReduzieren);

                // When a birth date is known, the label gets it in dd.MM.yyyy format.
                var gebDatKind = GetKindGebDat(i);
                if (gebDatKind != null)
                {
                    efiVersSchutzKind.AnzeigeText += "   Geb.: " + gebDatKind.Value.ToString("dd.MM.yyyy");
                }

                // Produktbaustein holen

                var efiProduktAAV = BT_KrankenEfiFactory.AuslandsreiseversicherungEfi(IstFamilienversicherungErlaubt());

                var istVolljährig = IstKindVolljaehrig(GetKind(getKunde(), i));
                // Per child, in order: if no family policy is offered yet, a minor child among at
                // least three minors, with family cover allowed, gets the family list and marks
                // family cover as offered, so later minors get the co-insurance list. Adults, or
                // cases with fewer than three minors, get the single list. Example: three minors
                // and no adult family policy give family, co-insurance, co-insurance.
                if (!istFamilienVersAngeboten)
                {
                    if (istVolljährig || anzUnterjaehrigeKinder < 3 || !IstFamilienversicherungErlaubt())
                    {
                        efiProduktAAV.AuswahlListe = BT_AuslandsreiseversicherungInfo.AuswahlListeEinzelversicherung();
                    }
                    else
                    {
                        efiProduktAAV.AuswahlListe = BT_AuslandsreiseversicherungInfo.AuswahlListeFamilienabsicherung();
                        istFamilienVersAngeboten = true;
                    }
                }
                else
                {
                    if (istVolljährig || !IstFamilienversicherungErlaubt())
                    {
                        efiProduktAAV.AuswahlListe = BT_AuslandsreiseversicherungInfo.AuswahlListeEinzelversicherung();
                    }
                    else
                    {
                        efiProduktAAV.AuswahlListe = BT_AuslandsreiseversicherungInfo.AuswahlListeMitversichern();
                    }
                }
                
                // The first entry of the chosen list becomes the default value.
                if ((efiProduktAAV.AuswahlListe != null) && (efiProduktAAV.AuswahlListe.Count > 0))
                {
                    var datenPaarAWL = efiProduktAAV.AuswahlListe.FirstOrDefault();
                    if (datenPaarAWL != null)
                    {
                        efiProduktAAV.StandardWert = datenPaarAWL.Schluessel;
                    }
                }

                // The field is bound to the child's product, and the default is passed along with
                // the getter and setter.
                efiProduktAAV.AddTo(efiVersSchutzKind, produktKind, GetWertProduktObj, efiProduktAAV.StandardWert, SetWertProduktObj);
                gruppeKinderVersSchutz.Add(efiVersSchutzKind);
            }

            return gruppeKinderVersSchutz;
        }

        public override void AddBeratungsbogenErfassungsfelder(BT_ErfassungsfeldInfo _gruppe, BT_Person _person)
        {
            // A null person throws ArgumentNullException; a person without a health product gets
            // no fields at all.
            if (_person == null)
            {
                throw new ArgumentNullException(nameof(_person));
            }

            var produkt = HoleKrankenProdukt(_person.PartnerID);

            if (produkt == null)
            {
                return;
            }

            // The recommended cover is added without a setter, so it is read-only; the
            // justification is added with a setter and can be edited.
            BT_KrankenEfiFactory.EmpfohleneAbsicherungEfi.AddTo(_gruppe, _person, GetWertBeratungObj);

            BT_KrankenEfiFactory.BegruendungDerAbsicherungEfi.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj, false);

            // Checkbox for the single travel justification. It is ticked by default when
            // produkt.HatAKE() is true. Otherwise it is unticked, flagged
            // GrundNormalAusgeschaltet_SzenarioTrivial, and the BP_AAV recommendation value is set
            // to false. The BP_AAV description is updated in both cases.
            var efiSelAAV = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungAuslandEinzel");
            efiSelAAV.AnzeigeText = this.GetAnzeigeDruckTextFuerBeratungsbogen(efiSelAAV.Schluessel);
            if (produkt.HatAKE())
            {
                efiSelAAV.StandardWert = true;
            }
            else
            {
                efiSelAAV.StandardWert = false;
                efiSelAAV.AddKennzeichen(SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen.GrundNormalAusgeschaltet_SzenarioTrivial);
                this.SetGrundProEmpfehlungWertAktualisierung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_GrundPro.BP_AAV, efiSelAAV.StandardWert, _person);
            }

            this.SetGrundProEmpfehlungBeschreibungAktualisierung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_GrundPro.BP_AAV, efiSelAAV.AnzeigeText, _person);
            efiSelAAV.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj, false);

            // Same pattern for the family justification, driven by produkt.HatAKF() and the MD_AAF
            // recommendation.
            var efiSelAAF = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungAuslandFamilie");
            efiSelAAF.AnzeigeText = this.GetAnzeigeDruckTextFuerBeratungsbogen(efiSelAAF.Schluessel);
            if (produkt.HatAKF())
            {
                efiSelAAF.StandardWert = true;
            }
            else
            {
                efiSelAAF.StandardWert = false;
                efiSelAAF.AddKennzeichen(SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen.GrundNormalAusgeschaltet_SzenarioTrivial);
                this.SetGrundProEmpfehlungWertAktualisierung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_GrundPro.MD_AAF, efiSelAAF.StandardWert, _person);
            }

            this.SetGrundProEmpfehlungBeschreibungAktualisierung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_GrundPro.MD_AAF, efiSelAAF.AnzeigeText, _person);
            efiSelAAF.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj, false);
        }

        public override List<BT_ErfassungsfeldInfo> GetAntragErfassungsfelder(bool _pruefen = false)
        {
            List<BT_ErfassungsfeldInfo> efis = new List<BT_ErfassungsfeldInfo>();
            efis.AddRange(GetGruppeAntrag(_pruefen));
            // When a consultation form is chosen or required for this agent and user, the analysis
            // fields are inserted right after GruppeBankdaten inside GruppeAntragAllgemein.
            // FindIndex gives -1 when there is no bank group, so -1+1 inserts them at position 0.
            // Without GruppeAntragAllgemein nothing is inserted.
            if (GetBeratungsbogenJn(Antrag) || BT_Basis.IstBeratungsbogenVerpflichtend(this.AktuellerVermittler, this.AktuellerBenutzer))
            {
                var group = efis.FirstOrDefault(e => e.Schluessel == "GruppeAntragAllgemein");
                group?.KindInfos.InsertRange(group.KindInfos.FindIndex(k => k.Schluessel == "GruppeBankdaten") + 1, GetAnalyseErfassungsfelder(true));
            }
            return efis;
        }

        private IEnumerable<BT_ErfassungsfeldInfo> GetGruppeAntrag(bool _pruefen = false)
        {
            List<BT_ErfassungsfeldInfo> efis = new List<BT_ErfassungsfeldInfo>();

            try
            {
                // The application fields come from the health application logic over Daten,
                // followed by the debug group when one exists.
                efis.AddRange(new BT_BLAntragKrankenOF(Daten, this.AktuellerBenutzer).GetAntragErfassungsfelder(_pruefen));
                var debugGruppe = GetDebugButtonsFuerAngebotsseite();
                if (debugGruppe != null)
                {
                    efis.Add(debugGruppe);
                }
            }
            catch (BT_Exception)
            {
                throw;
            }

            return efis;
        }

        public override List<BT_ErfassungsfeldInfo> GetAbschlussErfassungsfelder(bool _pruefen)
        {
            new BT_BLAntragOF { Daten = TAA };
            // The closing fields are entirely those of the base.
            return base.GetAbschlussErfassungsfelder(_pruefen);
        }

        // ReSharper disable once CyclomaticComplexity
        public override List<BT_AusgabeObjekt> ErzeugeBildschirmausgabe()
        {
            // Products are sorted before anything is read from them, so first product below means
            // first after sorting.
            this.SortiereProdukte();

            List<BT_AusgabeObjekt> ausgabe = new List<BT_AusgabeObjekt>
                {
                };

            #region Abfrage nach berechneten oder bereits freigegebenen Berechnungsresultaten.

            // A fresh calculation runs every time the screen output is built. Any error message
            // replaces the whole output with the error block.
            List<IBT_Meldung> berMeldungen = this.Berechne().Where(meldung => meldung.ArtID == BT_ST_Meldungsart.Fehler).ToList();

            if (berMeldungen.Any())
            {
                ausgabe.AddRange(BausteinFehlerBerechnung(berMeldungen));
                return ausgabe;
            }

            #endregion

            var produktListe = new List<BT_KrankenProdukt>();
            // Travel products are collected across all sales products, not only the first one.
            foreach (var vp in TAA.Verkaufsprodukt)
            {
                produktListe.AddRange(vp.Produkt.OfType<BT_KrankenProdukt>().Where(produkt => produkt.IstAuslandsreise()));
            }

            var gesBeitrag = 0M;
            // The total adds the yearly premium of each tariff of every product that is not
            // co-insured. Tariffs without premiums, or without a yearly amount, add nothing.
            // Example: a customer family policy of 300, a co-insured partner and an adult child's
            // single policy of 50 give 350.
            foreach (var krankenProdukt in produktListe.Where(produkt => produkt.Versichertengruppe != BT_ST_KVEinzelFamilie.MitversicherungInFamilienversicherung))
            {
                foreach (var tarif in krankenProdukt.Elementarprodukt.OfType<BT_Tarif>())
                {
                    if (tarif.Beitrag == null)
                    {
                        continue;
                    }

                    var beitrag = tarif.Beitrag.FirstOrDefault(bei => bei.Zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1);
                    if (beitrag != null && beitrag.Betrag.HasValue)
                    {
                        gesBeitrag += beitrag.Betrag.Value;
                    }
                }
            }

            // Versicherungsbeginn
            var standardProdukt = produktListe.FirstOrDefault(v => v != null);
            // The start date comes from the first collected product; without a date the line is
            // left out.
            if (standardProdukt != null)
            {
                if (standardProdukt.Beginn_DateTime.HasValue)
                {
                    ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Versicherungsbeginn", $"{standardProdukt.Beginn_DateTime:dd.MM.yyyy}"));
                }
            }

            // Gesamtbeitrag
            ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1FettBreit("Beitrag für alle versicherten Personen:", gesBeitrag));
            ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // Produkte der versicherten Personen anzeigen
            ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // The AKF block appears when any travel product has an AKF tariff, the AKE block when
            // any has an AKE tariff; both can appear.
            if (produktListe.Any(produkt => produkt.IstAuslandsreise() && produkt.Elementarprodukt.OfType<BT_Tarif>().Any(tarif => tarif.IstAKF())))
            {
                ausgabe.Add(ExpanderAKF(produktListe));
                ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            }

            if (produktListe.Any(produkt => produkt.IstAuslandsreise() && produkt.Elementarprodukt.OfType<BT_Tarif>().Any(tarif => tarif.IstAKE())))
            {
                ausgabe.Add(ExpanderAKE(produktListe));
            }

            // Agent information is appended at the end of the list.
            ExpanderVermittlerInfo(TAA, ausgabe);
            return ausgabe;
        }


        private BT_ExpanderObjekt ExpanderAKF(IList<BT_KrankenProdukt> produktListe)
        {
            var expanderAKF = new BT_ExpanderObjekt
            {
                AnzeigeText = "AKF-Tarife",
            };

            expanderAKF.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // Produkte der versicherten Personen
            var akfProdukt = produktListe.FirstOrDefault(produkt => produkt.IstAuslandsreise() && produkt.Versichertengruppe is BT_ST_KVEinzelFamilie.Familienversicherung && produkt.Elementarprodukt.OfType<BT_Tarif>().Any(tarif => tarif.IstAKF()));
            if (akfProdukt == null)
            {
                return expanderAKF;
            }

            var tarifAKF = akfProdukt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(tarif => tarif.IstAKF());
            if (tarifAKF == null)
            {
                return expanderAKF;
            }

            var person = akfProdukt.GetVersichertePerson(PartnerListe);

            var akfBeitrag = tarifAKF.Beitrag.FirstOrDefault(bei => bei.Zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1);
            if (akfBeitrag == null || !akfBeitrag.Betrag.HasValue)
            {
                return expanderAKF;
            }
            // A header naming the payment mode, a separator, then the holder's name with the
            // yearly AKF amount.
            expanderAKF.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Person", "Beitrag " + BT_KrankenOF.ZahlweiseString(akfProdukt), false, true));
            expanderAKF.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
            expanderAKF.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(GetNameVP(person), akfBeitrag.Betrag.Value));

            // Each co-insured product with an AKF tariff is then listed as mitversichert, without
            // an amount; products whose person cannot be found are skipped.
            foreach (var produkt in produktListe.Where(p => (p.IstAuslandsreise() && (p.Versichertengruppe is BT_ST_KVEinzelFamilie.MitversicherungInFamilienversicherung && p.Elementarprodukt.OfType<BT_Tarif>().Any(tarif => tarif.IstAKF())))))
            {
                var personMit = produkt.GetVersichertePerson(PartnerListe);
                if (personMit != null)
                {
                    expanderAKF.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(GetNameVP(personMit), "mitversichert", false, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig));
                }
            }

            return expanderAKF;
        }


        private BT_ExpanderObjekt ExpanderAKE(IEnumerable<BT_KrankenProdukt> produktListe)
        {
            var expanderAKE = new BT_ExpanderObjekt
            {
                AnzeigeText = "AKE-Tarife",
            };

            expanderAKE.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // The header row is written only before the first person shown; the flag turns off
            // after it.
            var erwachsene = true;
            foreach (var produkt in produktListe.Where(produkt => produkt.Elementarprodukt.OfType<BT_Tarif>().Any(tarif => tarif.IstAKE())))
            {
                var person = produkt.GetVersichertePerson(PartnerListe);
                // Products without a matching person are skipped and do not use up the header.
                if (person == null)
                {
                    continue;
                }

                var tarifeAKE = produkt.Elementarprodukt.OfType<BT_Tarif>().Where(tarif => tarif.IstAKE());

                // Each person's row shows the sum of yearly amounts over all AKE tariffs of the
                // product; two AKE tariffs of 20 and 15 give 35.
                decimal summeAKE = 0;
                foreach (var tarifAKE in tarifeAKE.Where(tarif => tarif.Beitrag != null))
                {
                    var beitrag = tarifAKE.Beitrag.FirstOrDefault(bei => bei.Zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1);
                    if (beitrag != null && beitrag.Betrag.HasValue)
                    {
                        summeAKE += beitrag.Betrag.Value;
                    }
                }

                if (erwachsene)
                {
                    expanderAKE.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Person", "Beitrag " + BT_KrankenOF.ZahlweiseString(produkt), false, true));
                    erwachsene = false;
                }

                expanderAKE.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
                expanderAKE.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(GetNameVP(person), summeAKE));
            }

            return expanderAKE;
        }


        /// <summary>
        /// Der Name der zu versichernden Person.
        /// </summary>
        /// <param name="person">Die Person, für die die Bildschirmanzeige erzeugt wird.</param>
        /// <returns>Der Name für die Bildschirmausgabe.</returns>
        private string GetNameVP(BT_Person person)
        {
            if (person == null)
            {
                return string.Empty;
            }

            var kd = getKunde();
            // Customer and partner are matched by PartnerID. Anyone else is labelled as a child
            // with the one-based index from GetKindIndex and, when known, the birth date in short
            // date format.
            if (person.PartnerID == kd.PartnerID)
            {
                return "Kunde";
            }

            var partner = getPartner();
            if (partner != null && person.PartnerID == partner.PartnerID)
            {
                return "Partner";
            }

            if (person.Geburtsdatum_DateTime.HasValue)
            {
                return $"{GetKindIndex(person)}. Kind  Geb.: {person.Geburtsdatum_DateTime.Value.ToShortDateString()}";
            }

            return GetKindIndex(person) + ". Kind";
        }

        /// <summary>
        /// Der Index des Kindes
        /// </summary>
        /// <param name="person">Die Person, für die der Name angezeigt werden soll.</param>
        /// <returns>Der Index für das Kind.</returns>
        private int GetKindIndex(BT_Person person)
        {
            BT_Person kd = getKunde();

            // Returns the one-based position among the customer's children, or 0 when the person
            // is not one of them, which gives a label like 0. Kind.
            for (var i = 0; i < AnzahlKinder; i++)
            {
                var kind = GetKind(kd, i);
                if (person.PartnerID == kind.PartnerID)
                {
                    return i + 1;
                }
            }

            return 0;
        }

        public List<BT_AusgabeObjekt> ErzeugeBildschirmausgabeAlt()
        {
            // Older layout: a heading and an image, then one section per person with its tariff
            // and premium, and a total at the end.
            List<BT_AusgabeObjekt> ausgabe = new List<BT_AusgabeObjekt>
                                             {
                                               BT_BildschirmausgabeFabrik.UeberschriftFett("Auslandsreiseversicherung"),
                                               new BT_GraphikObjekt("Res/Sonnenschutz.png", HorizontaleAusrichtung.Zentriert, 3)
                                             };

            #region Abfrage nach berechneten oder bereits freigegebenen Berechnungsresultaten.

            List<IBT_Meldung> berMeldungen = this.Berechne().Where(meldung => meldung.ArtID == BT_ST_Meldungsart.Fehler).ToList();

            if (berMeldungen.Any())
            {
                ausgabe.AddRange(BausteinFehlerBerechnung(berMeldungen));
                return ausgabe;
            }

            #endregion

            BT_Person kd = this.getKunde();
            BT_Person partner = this.getPartner();
            
            var produktListe = new List<BT_KrankenProdukt>();
            // Products are collected in a fixed order: customer, partner, then the children by
            // index.
            if (this.KrankenProdukt(kd) != null)
            {
                produktListe.Add(this.KrankenProdukt(kd));
            }

            if (this.KrankenProdukt(partner) != null)
            {
                produktListe.Add(this.KrankenProdukt(partner));
            }

            if (AnzahlKinder > 0)
            {
                for (var i = 0; i < AnzahlKinder; i++)
                {
                    if (this.KrankenProdukt(this.GetKind(kd, i)) != null)
                    {
                        produktListe.Add(this.KrankenProdukt(this.GetKind(kd, i)));
                    }

                }
            }

            // With no product the method returns null instead of a list.
            if (!produktListe.Any())
            {
                return null;
            }

            if (produktListe.Count == 0)
            {
                return ausgabe;
            }

            // Überschrift – Versicherungsbeginn

            decimal? gesBeitrag = 0;
            // The first product's start date heads the output; when there is none, the placeholder
            // text stays.
            var tarifBeginn = "<fehlt>";
            var shp1 = produktListe.FirstOrDefault();
            if (shp1 != null)
            {
                if (shp1.Beginn_DateTime.HasValue)
                {
                    tarifBeginn = shp1.Beginn_DateTime.Value.ToString("dd.MM.yyy");
                }
            }

            ausgabe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Versicherungsbeginn: " + tarifBeginn));
            ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // Produkte der versicherten Personen

            foreach (BT_KrankenProdukt shp in produktListe)
            {
                // The section heading is built by matching the insured PartnerID against the
                // customer, the partner and each child, and the labels are appended, so the second
                // child gives 2. Kind.
                var partnerID = shp.VersichertePerson.FirstOrDefault().PartnerID;
                var v = shp.Versichertengruppe;

                ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

                var ueberschriftZusatz = string.Empty;

                if (partnerID == kd.PartnerID)
                {
                    ueberschriftZusatz += "Kunde";
                }

                if (partner != null && partnerID == partner.PartnerID)
                {
                    ueberschriftZusatz += "Partner";
                }

                if (this.AnzahlKinder > 0)
                {
                    for (var i = 0; i < this.AnzahlKinder; i++)
                    {
                        if (this.GetKind(kd, i).PartnerID == partnerID)
                        {
                            ueberschriftZusatz = ueberschriftZusatz + (i + 1) + ". Kind";
                        }
                    }
                }

                ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Auslandsreise für " + ueberschriftZusatz));
                ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

                // The amount shown depends on the insured group. Single and family policies show
                // the first product-level premium entry and add it to the total. Co-insured
                // persons show only a note, and products without a group show nothing.
                if (v != null)
                {
                    switch (v.Value)
                    {
                        case BT_ST_KVEinzelFamilie.Einzelversicherung:
                            {
                                //AKE
                                decimal? beitrag = 0;
                                if (shp.Beitrag != null && shp.Beitrag.Any())
                                {
                                    beitrag = shp.Beitrag.FirstOrDefault().Betrag;
                                    // gesBeitrag is nullable: adding a null amount makes the total
                                    // null from then on, because lifted addition yields null.
                                    gesBeitrag += beitrag;
                                }

                                BausteinTarifBeitrag(ausgabe, shp, "AKE", beitrag);

                                break;
                            }

                        case BT_ST_KVEinzelFamilie.Familienversicherung:
                            {
                                //AKF
                                decimal? beitrag = 0;
                                if (shp.Beitrag != null && shp.Beitrag.Any())
                                {
                                    beitrag = shp.Beitrag.FirstOrDefault().Betrag;
                                    gesBeitrag += beitrag;
                                }

                                BausteinTarifBeitrag(ausgabe, shp, "AKF", beitrag);
                                break;
                            }

                        case BT_ST_KVEinzelFamilie.MitversicherungInFamilienversicherung:
                            {
                                //mitversicherte Person
                                ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("ist im AKF mitversichert"));
                                break;
                            }

                    }
                }
            }

            // The payment-mode label of the total comes from the first product.
            BausteinGesamtbeitrag(ausgabe, produktListe.FirstOrDefault(), gesBeitrag);

            return ausgabe;
        }

        /// <summary>
        /// Adds a bold header naming the product's payment mode, a separator, and the tariff label
        /// with its amount.
        /// </summary>
        private static void BausteinTarifBeitrag(List<BT_AusgabeObjekt> kurzAusgabe, BT_KrankenProdukt produkt, string tarifArt, decimal? beitrag)
        {
            kurzAusgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Tarif", "Beitrag " + BT_KrankenOF.ZahlweiseString(produkt), false, true));
            kurzAusgabe.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
            kurzAusgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett(tarifArt, beitrag, true));
        }

        /// <summary>
        /// Adds a blank line, the bold total with the payment-mode label, and two separators.
        /// </summary>
        private static void BausteinGesamtbeitrag(List<BT_AusgabeObjekt> kurzAusgabe, BT_KrankenProdukt produkt, decimal? gesBeitrag)
        {
            kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            kurzAusgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Gesamtbeitrag " + BT_KrankenOF.ZahlweiseString(produkt), gesBeitrag, true));
            kurzAusgabe.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
            kurzAusgabe.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
        }
    }
}
