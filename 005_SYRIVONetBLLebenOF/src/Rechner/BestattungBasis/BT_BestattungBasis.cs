/*
 * Works as the calculator for the Bestattungsvorsorge module, a life product, on top of
 * BT_LebenOF: the constructor tags the TAA and logging with that module name, and
 * AktionenVorRechnung prepares the product before each calculation. SetWert receives the
 * entry-field tree. It links parents and children in each group, then sends the group by its key
 * to a setter that writes values into LebenProdukt, its main insurance, KundeAlsPerson or
 * VersichertePerson. The Get methods build the person groups shown to the user. Setting a
 * customer, insured person or start date recomputes the payment term from the insured person's
 * entry age, so those setters depend on SetBeitragszahlungsDauer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Version;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF.Rechner.BestattungBasis
{
    public class BT_BestattungBasis : BT_LebenOF
    {
        /// <summary>
        ///     Aktionen, die vor einer Rechnung ausgefuehrt werden muessen.
        /// </summary>
        public override void AktionenVorRechnung()
        {
            // The main-insurance elementary product is captured first, but the variant is set from
            // LebenProdukt whether or not it exists.
            var lebenElementarprodukt = LebenElementarProduktHV;
            VarianteBestuecken(LebenProdukt);
            // Without a main elementary product the method stops here, skipping the base actions
            // and the dynamic and contribution adjustments below.
            if (lebenElementarprodukt == null) return;

            base.AktionenVorRechnung();

            //Dynamik darf nicht vom Produktvorschlag berücksichtigt werden.
            foreach (var dynamik in lebenElementarprodukt.Dynamik)
            {
                // Only the end date of each dynamic entry is cleared; the entries, their kind and
                // their percentage stay in place.
                dynamik.Ablauf_DateTime = null;
            }
            // Union merges the product-level and main-insurance contribution lists and drops
            // duplicates by equality, so a contribution object found in both lists is visited
            // once.
            var allBeitraege = LebenProdukt.Beitrag.Union(lebenElementarprodukt.Beitrag);
            foreach (var beitrag in allBeitraege)
            {
                if (beitrag.ArtID == null)
                {
                    // A contribution with no kind is treated as a total contribution; for example,
                    // a main-insurance contribution with ArtID null leaves this loop as
                    // GesamtbeitragGemaessInkl_01.
                    beitrag.ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01;
                }
            }
        }

        /// <summary>
        /// Clears the variant on both levels; unlike VarianteBestuecken, the product variant is
        /// cleared even when the product has no main insurance.
        /// </summary>
        public static void VarianteZuruecksetzen(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return;

            var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (hauptVersicherung != null)
                hauptVersicherung.Variante = null;
            _lebenProdukt.Variante = null;
        }

        public static void VarianteBestuecken(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (hauptVersicherung == null)
                return;
            // The main insurance and the product get the same single-tariff variant; with no main
            // insurance neither is changed.
            hauptVersicherung.Variante = BT_TarifstufeInfo.Einzeltarif.Variante;
            _lebenProdukt.Variante = BT_TarifstufeInfo.Einzeltarif.Variante;
        }

        public bool IstProduktBl { get; set; }

        /// <summary>
        ///     default Konstruktor.
        /// </summary>
        /// <param name="_taa">TAA mit Daten.</param>
        public BT_BestattungBasis(BT_TAA _taa) : base(_taa)
        {
            // The module name is written into the TAA after the base constructor has run with it,
            // and the logging application is then taken from that name.
            _taa.Modulname = Modul.LV_Bestattungsvorsorge.ToString();
            SYRIVO.Net.Global.Logging.Log4BT.Applikation = _taa.Modulname;
        }

        /// <summary>
        ///     Uebergibt den Versicherungsschutz an das Erfassungsfeld.
        ///     Dies darf nur der Erfassungsmaske aufgerufen werden.
        ///     Ansonsten wird der Kunde in die falsche Kategorie gelegt.
        /// </summary>
        public override object GetWertVersicherungsschutz(BT_ErfassungsfeldInfo _efi,
                                                           BT_Produkt _produkt)
        {
            // The field key alone decides the handling; only the Kuratorium membership field is
            // answered here.
            string prophash = _efi.Schluessel;

            if (prophash == "MitgliedschaftImKuratorium")
            {
                var hv = _produkt.GetHauptVersicherung();

                // Membership is stored as the absence of NichtMitgliedsKuratorium: a list holding
                // that attribute gives false, while an empty list, a null list or no main
                // insurance give true.
                if (hv != null
                    && hv.WeiteresProduktAttribut != null)
                    return
                        !hv.WeiteresProduktAttribut.Any(
                            pa => BT_ST_WeiteresProduktAttribut.NichtMitgliedsKuratorium.Equals(pa));
                return true;
            }

            return base.GetWertVersicherungsschutz(_efi, _produkt);
        }

        /// <summary>
        /// Uebergibt den Wert ans Erfassungsfeld.
        /// </summary>
        protected override object GetWertPerson(BT_ErfassungsfeldInfo _erfassungInfo,
                                                 BT_Person _person)
        {
            if (_erfassungInfo == null || _person == null)
                return null;
            _ = LebenElementarProduktHV;
            string prophash = _erfassungInfo.Schluessel;
            // BetreuungVP maps straight to the nullable GesetzlichBetreut flag, the same property
            // setWertPerson writes for this key.
            if (prophash == "BetreuungVP")
                return _person.GesetzlichBetreut;

            return base.GetWertPerson(_erfassungInfo, _person);
        }

        /// <summary>
        /// Die Erfassungsfelder beeinhalten die Werte.
        /// Diese muessen in die BiPRO Klassen gelesen werden und die Berechnung neu angestossen werden.
        /// </summary>        
        public override void SetWert(List<BT_ErfassungsfeldInfo> _tabInfos)
        {
            // Each top-level group is linked to its children before dispatch, and its key decides
            // which setter reads those children.
            foreach (BT_ErfassungsfeldInfo expander in _tabInfos)
            {
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(expander);
                switch (expander.Schluessel)
                {
                    case "Allgemein":
                        SetWertAllgemein(expander.KindInfos);
                        break;

                    case "Personen":
                        SetWertPersonen(expander.KindInfos);
                        break;

                    case "AngebotAngebotPlus":
                        SetWertProdukt(expander.KindInfos);
                        break;

                    case "Ausgabe":
                        SetWertAngebot(expander.KindInfos);
                        break;

                    case "Antrag":
                        SetWertAntrag(expander.KindInfos);
                        break;
                    
                    case "Abschluss":
                        // For Abschluss the base class receives the children, whereas the default
                        // branch hands over the group itself.
                        base.SetWert(expander.KindInfos);
                        break;

                    default:
                        // An unknown group is passed to the base class on its own.
                        base.SetWert(new List<BT_ErfassungsfeldInfo> { expander });
                        break;
                }
            }
        }

        /// <summary>
        /// Allgemeine Informationen werden gesetzt.
        /// </summary>
        public virtual void SetWertAllgemein(List<BT_ErfassungsfeldInfo> _expanderInfos)
        {
            foreach (BT_ErfassungsfeldInfo efi in _expanderInfos)
            {
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(efi);

                switch (efi.Schluessel)
                {
                    // Only two child keys are acted on here, both through
                    // SetWertProgrammeinstellungen; any other child of this group is ignored.
                    case "GruppeProgrammeinstellungen":
                        foreach (var finalInfo in efi.KindInfos)
                        {
                            if (finalInfo.Schluessel == "BeratungsbogenVoreinstellungTabAllgemein")
                            {
                                SetWertProgrammeinstellungen(finalInfo);
                            }
                            else if (finalInfo.Schluessel == "ScanAntraegeVoreinstellung")
                            {
                                SetWertProgrammeinstellungen(finalInfo);
                            }
                        }
                        break;
                    // These three group keys hand every child to setWertVoreinstellungen; other
                    // keys under Allgemein are not read.
                    case "nld_varx1":
                    case "GruppeBenutzer":
                    case "GruppeVoreinstellungen":
                        foreach (BT_ErfassungsfeldInfo finalInfo in efi.KindInfos)
                        {
                            setWertVoreinstellungen(finalInfo);
                        }
                        break;
                }// switch
            }// foreach
        }

        /// <summary>
        /// Personen werden eingelesen.
        /// </summary>
        public void SetWertPersonen(List<BT_ErfassungsfeldInfo> _expanderInfos)
        {
            foreach (BT_ErfassungsfeldInfo efi in _expanderInfos)
            {
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(efi);
                switch (efi.Schluessel)
                {
                    // The payment term is recomputed after the customer too, because the
                    // customer's data can be the insured person's and so change the entry age.
                    case "GruppeKunde":
                        SetWertFuerPerson(efi, KundeAlsPerson);
                        SetBeitragszahlungsDauer(VersichertePerson, LebenProdukt);
                        break;

                    case "GruppeVersichertePerson":
                        SetWertFuerPerson(efi, VersichertePerson);
                        SetBeitragszahlungsDauer(VersichertePerson, LebenProdukt);
                        break;
                }// switch
            }// foreach
        }


        /// <summary>
        /// Produktspezifischen Daten werden gelesen.
        /// </summary>
        public virtual void SetWertProdukt(List<BT_ErfassungsfeldInfo> _expanderInfos)
        {
            foreach (BT_ErfassungsfeldInfo efi in _expanderInfos)
            {
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(efi);
                // The product is read again for each group and passed by ref, so a product
                // replaced by a setter is used for the following fields of that group; it is not
                // written back to LebenProdukt here.
                BT_Produkt lebenProdukt = LebenProdukt;
                switch (efi.Schluessel)
                {
                    case "GruppeVersicherungsschutz":
                        foreach (BT_ErfassungsfeldInfo finalInfo in efi.KindInfos)
                        {
                            setWertInVersicherungsschutz(finalInfo,
                                                         ref lebenProdukt);
                        }
                        break;
                }// switch
            }// foreach
        }

        /// <summary>
        /// Setzt die biPro Objekte.
        /// </summary>
        public override void setWertInVersicherungsschutz(BT_ErfassungsfeldInfo _efi,
                                                           ref BT_Produkt _lebenProdukt)
        {
            // Fields marked as not calling their setter are skipped before any key is looked at.
            if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_efi))
                return;

            string prophash = _efi.Schluessel;
            switch (prophash)
            {
                // Without a main insurance or attribute list there is nothing to store.
                case "MitgliedschaftImKuratorium":
                    // Without a main insurance or attribute list there is nothing to store.
                    var hv = _lebenProdukt.GetHauptVersicherung();
                    if (hv == null || hv.WeiteresProduktAttribut == null)
                        break;
                    // A checked box removes NichtMitgliedsKuratorium; unchecked or null adds it,
                    // which is the inverse of GetWertVersicherungsschutz.
                    var b = _efi.WertBool();
                    if (b != null &&
                        b.Value)
                        hv.WeiteresProduktAttribut.Remove(
                            BT_ST_WeiteresProduktAttribut.NichtMitgliedsKuratorium);
                    else
                        hv.WeiteresProduktAttribut.Add(
                            BT_ST_WeiteresProduktAttribut.NichtMitgliedsKuratorium);
                    break;

                case "Versicherungsbeginn":
                    // The base stores the start date first, because the entry age used for the
                    // payment term is taken from it.
                    base.setWertInVersicherungsschutz(_efi, ref _lebenProdukt);
                    SetBeitragszahlungsDauer(VersichertePerson, _lebenProdukt);
                    break;

                default:
                    base.setWertInVersicherungsschutz(_efi, ref _lebenProdukt);
                    break;
                    
            }// switch
        }

        /// <summary>
        /// Beitragszahlungsdauer in Abhaengigkeit vom Eintrittsalter wird gesetzt.
        /// </summary>
        protected void SetBeitragszahlungsDauer(BT_Person _vp,
                                                     BT_Produkt _produkt)
        {
            // Without a start date no entry age can be taken, so the payment term is left
            // unchanged.
            if (!_produkt.Beginn_DateTime.HasValue)
                return;

            int vpAlter = EintrittsalterVp(_produkt);
            // An entry age of 0 counts as unknown and sets nothing.
            if (vpAlter == 0)
                return;

            // Up to age 60 the term is 25 years; above that it runs to age 85, for example age 61
            // gives 24 years and age 70 gives 15 years.
            if (vpAlter <= 60)
                BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(_produkt,
                                                                    25,
                                                                    0);
            else
            {
                int dauer = 85 - vpAlter;
                BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(_produkt,
                                                                    dauer,
                                                                    0);
            }
        }

        /// <summary>
        /// Dynamik wird gesetzt.
        /// </summary>
        /// <param name="_produkt">Lebenprodukt, bei dem die Dynamik eingestellt werden soll.</param>
        /// <param name="_dynamikProzent">Dynamik in %.</param>
        protected void SetDynamik(BT_Produkt _produkt,
                                   int? _dynamikProzent)
        {
            // The product must have a main insurance; its Dynamik list is used without a null
            // check.
            BT_Elementarprodukt hauptVersicherung = _produkt.GetHauptVersicherung();

            //Nullable int check.
            if ((_dynamikProzent ?? (0)) == 0)
            {
                hauptVersicherung.Dynamik.Clear();
                _produkt.DynamikAusVoreinstellungen = null;
                return;
            }
            else
            {
                // Only a progressive dynamic is reused. When none exists, a new entry with
                // Hochrechnung is added and FuelleBipro runs with the percent key, only in that
                // case.
                BT_Dynamik dynamik = hauptVersicherung.Dynamik
                    .FirstOrDefault(x => x.ArtID == BT_EnumDynamikBasis.ProgressiveDynamik_01);

                if (dynamik == null)
                {
                    dynamik = new BT_Dynamik() { Hochrechnung = true };
                    hauptVersicherung.Dynamik.Add(dynamik);
                    BT_DynamikAuswahl.FuelleBipro(BT_DynamikAuswahl.Prozent.Schluessel, _produkt);
                }

                // Here the percentage is known to be non-null and non-zero, so for example 3 is
                // stored as 3m.
                dynamik.Wert = _dynamikProzent.HasValue ? (decimal?)_dynamikProzent.Value : null;
                // The category is reset to the enum default on every call.
                dynamik.KategorieID = default(BT_ST_DynamikKategorieID);
            }
        }

        /// <summary>
        /// Angebot wird gesetzt.
        /// </summary>
        public virtual void SetWertAngebot(List<BT_ErfassungsfeldInfo> _expanderInfos)
        {
            foreach (BT_ErfassungsfeldInfo efi in _expanderInfos)
            {
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(efi);
                switch (efi.Schluessel)
                {
                    case "GruppeAnschriftKunde":
                        // This group key has no case in SetWert, so it reaches its default branch
                        // and is handed to base.SetWert alone.
                        SetWert(new List<BT_ErfassungsfeldInfo>
                                                     {
                                                         efi
                                                     });
                        break;
                        
                    case "GruppeAngebotMitBeratungsbogen":
                        foreach (BT_ErfassungsfeldInfo finalInfo in efi.KindInfos)
                        {
                            // The switch has only a default branch, so every child goes to
                            // SetWertBeratung with the customer.
                            switch (finalInfo.Schluessel)
                            {
                                default:
                                    SetWertBeratung(finalInfo,
                                                     KundeAlsPerson);
                                    break;
                            }// switch
                        }// foreach
                        break;

                    case "GruppeAngebotsausgabe":
                        foreach (BT_ErfassungsfeldInfo finalInfo in efi.KindInfos)
                        {
                            // Each output field is applied to the current product together with
                            // the TAA.
                            SetWertFuerAngebotsausgabe(finalInfo, LebenProdukt, TAA);
                        }
                        break;

                    default:
                        // Groups not named above go to the base offer setter one at a time with
                        // the TAA.
                        base.SetWertAngebot(efi, TAA);
                        break;
                }
            } // foreach
        }

        /// <summary>
        /// Angebot wird gesetzt.
        /// </summary>
        protected void SetWertAngebot(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            // Single-field form that forwards to the base with this calculator's TAA.
            base.SetWertAngebot(_erfassungInfo, TAA);
        }

        /// <summary>
        /// Stores an existing death benefit as a one-off Todesfallleistung building block in the
        /// insured person's analysis data; for example 5000 creates or updates the block with Wert
        /// 5000, and a later 0 removes the block but keeps the analysis data.
        /// </summary>
        protected void SetHoeheVorhandenesSterbegeld(decimal? _betragSterbegeld)
        {
            BT_Person vp = VersichertePerson;
            BT_AnalysePartnerDaten analysePartnerDaten = vp.GetAnalysePartnerDaten();

            if (analysePartnerDaten == null)
            {
                // With no analysis data, null, zero or a negative amount creates nothing; only a
                // positive amount creates and attaches new analysis data.
                if ((_betragSterbegeld ?? 0) == 0)
                    return;
                else if (_betragSterbegeld > 0)
                {
                    analysePartnerDaten = new BT_AnalysePartnerDaten();
                    vp.ZusaetzlichePartnerdaten.Add(analysePartnerDaten);
                }
            }

            if (analysePartnerDaten != null)
            {
                // The block is matched by kind Todesfallleistung and one-off payment, so other
                // existing provisions are left alone.
                BT_VorhandenerVersorgungsbaustein vsBS =
                    analysePartnerDaten.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>()
                    .FirstOrDefault(x => x.ArtID == BT_ST_Versorgungsart.Todesfallleistung && x.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6);

                // A null amount compares as not greater than 0, so it takes the removal branch
                // like zero.
                if (_betragSterbegeld > 0)
                {
                    if (vsBS == null)
                    {
                        vsBS = new BT_VorhandenerVersorgungsbaustein()
                        {
                            ArtID = BT_ST_Versorgungsart.Todesfallleistung,
                            Auszahlungsweise = BT_ST_Zahlungsweise.Einmalig_6
                        };
                        analysePartnerDaten.VorhandeneVersorgung.Add(vsBS);
                    }
                    vsBS.Wert = _betragSterbegeld;
                }
                else
                {
                    if (vsBS != null)
                        analysePartnerDaten.VorhandeneVersorgung.Remove(vsBS);
                }
            }
        }

        /// <summary>
        /// Werte aus bisherigen Berechnungen sollen als Voreinstellung uebernommen werden.
        /// </summary>
        protected void SetWertVoreinstellung(BT_ErfassungsfeldInfo _expander,
                                              BT_LebenOF _voreinstellungsRechner)
        {
            if (_expander == null)
                return;

            //Produktspezifische Felder Setzen vorbereiten. Oft benutzt.
            BT_Produkt lebenProdukt = _voreinstellungsRechner.LebenProdukt;
            if (lebenProdukt != null)
            {
                foreach (BT_ErfassungsfeldInfo efi in
                    _expander.KindInfos)
                {
                    _voreinstellungsRechner.setWertInVersicherungsschutz(efi, ref lebenProdukt);
                }
            }

            // Entries are merged by key: a field whose key is already listed replaces that entry
            // in place, and a new key is appended at the end.
            foreach (var efi in _expander.KindInfos)
            {
                int index = VoreinstellungenEfiListe.FindIndex(x => x.Schluessel == efi.Schluessel);
                if (index > -1)
                    VoreinstellungenEfiListe[index] = efi;
                else
                {
                    VoreinstellungenEfiListe.Add(efi);
                }
            }

            // The other calculator receives this same list instance, so later changes through
            // either calculator are seen by both.
            _voreinstellungsRechner.VoreinstellungenEfiListe = VoreinstellungenEfiListe;
        }


        /// <summary>
        /// Uebergibt den Wert an die Person.
        /// </summary>
        protected override void setWertPerson(BT_ErfassungsfeldInfo _erfassungInfo,
                                               BT_Person _person)
        {
            if (_erfassungInfo == null)
                return;
            if (_person == null)
                return;

            BT_Produkt lebenProdukt = LebenProdukt;
            if (lebenProdukt != null)
                lebenProdukt.GetHauptVersicherung();

            // The setter check comes after the null checks, so null input returns before the field
            // is inspected.
            if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungInfo))
                return;
            string prophash = _erfassungInfo.Schluessel;
            if (prophash == "BetreuungVP")
            {
                // The nullable value is stored as it is, so a null answer clears the flag instead
                // of leaving the old value.
                bool? testbool = _erfassungInfo.WertBool();
                _person.GesetzlichBetreut = testbool;
                return;
            }

            base.setWertPerson(_erfassungInfo, _person);
        }

        /// <summary>
        /// Erfassungsfelder fuer die Person.
        /// </summary>
        /// <param name="_pruefen">Einige Erfassungsfelder koennen pruefen, muessen aber nicht (Angebot).</param>
        public override List<BT_ErfassungsfeldInfo> GetPersonenErfassungsfelder(bool _pruefen)
        {
            BT_Elementarprodukt lebenElementarprodukt = LebenElementarProduktHV;
            var result = new List<BT_ErfassungsfeldInfo>();
            // The customer group always comes first in the result.
            result.Add(GetGruppeKunde(_pruefen));
            // The insured person group is shown only when the customer is not the insured person;
            // without a main insurance there is no insured person and no group.
            if (lebenElementarprodukt != null && !lebenElementarprodukt.IstVersichertePerson(KundeAlsPerson))
                result.Add(GetGruppeVersichertePerson(_pruefen));

            // A debug group is appended only when the factory returns one.
            var debugEfi = GetDebugButtonsFuerEinstellungenAngebotPlus();
            if (debugEfi != null)
                result.Add(debugEfi);

            return result;
        }

        /// <summary>
        /// Achtung: hat eine Kurzschreibweise.
        /// </summary>
        protected override BT_ErfassungsfeldInfo GetGruppeKunde(bool _pruefen)
        {
            BT_ErfassungsfeldInfo result = BT_LebenEfiFactory.GruppeKundeEFI;
            BT_Person person = KundeAlsPerson;

            BT_Elementarprodukt lebenElementarprodukt = LebenElementarProduktHV;

            // The customer-insured field reads and writes through the general person value
            // delegates, which lead to GetWertPerson and setWertPerson for keys such as
            // BetreuungVP.
            BT_BasisEfiFactory.KundeVersichernEFI.AddTo(result, person,
                getWertPersonObj,
                setWertPersonObj,
                false);

            GeburtsdatumEfiHinzufuegen(result, person);

            // The occupational status field is offered only when the customer is the insured
            // person. Otherwise building this group deletes the customer's professional data, so
            // calling it changes the person.
            if (lebenElementarprodukt != null &&
                lebenElementarprodukt.IstVersichertePerson(person))
            {
                BerufsstandEfiHinzufuegen(result, person, null, null, false);
            }
            else
            {
                person.LoescheBeruflicheDaten();
            }

            return result;
        }

        /// <summary>
        /// Versicherte Person aendern.
        /// </summary>
        protected override BT_ErfassungsfeldInfo GetGruppeVersichertePerson(bool _pruefen)
        {
            BT_Person person = VersichertePerson;

            BT_ErfassungsfeldInfo result = BT_LebenEfiFactory.GetGruppeVersichertePersonEFI(person, null);

            // The insured person group is marked to stay on one line and as information.
            result.AddKennzeichen(BT_Kennzeichen.KeinZeilenUmbruch);
            result.AddKennzeichen(BT_Kennzeichen.Information);

            GeburtsdatumEfiHinzufuegen(result, person);

            // The activity field is tied to the sales product and the current user, and it
            // receives the caller's check flag so offer entry can skip its checks.
            AusgebuebteTaetigkeitEfiHinzufuegen(result, person, 
                                                VerkaufsProdukt, 
                                                AktuellerBenutzer, null, 
                                                false, 
                                                _pruefen, false,
                                                null, false, false);
            // Occupational status is always added for the insured person, whereas for the customer
            // it depends on being insured.
            BerufsstandEfiHinzufuegen(result, person, null, null, false);

            return result;
        }
    }
}
