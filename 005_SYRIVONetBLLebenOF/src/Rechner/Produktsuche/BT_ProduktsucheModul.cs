/*
 * Drives the product-search entry step of the life-insurance front end: the user enters a search
 * term or tariff designation and, on pressing the module-switch button, the chosen tariff is
 * turned into a fresh application for the matching product module and returned as generated file
 * bytes. SetWert reads the submitted input fields, replaces the search term with the tariff found
 * when the search has exactly one hit, and records in ModulWechselButtonGedrueckt whether the
 * switch button was pressed. GetTabProduktsucheErfassungsfeld then rebuilds the input tree, adds
 * error messages for an unresolved term and, only when that flag is set, calls BiproBestuecken and
 * attaches its bytes to the button. SetWert therefore has to run before the field tree is built
 * for a button press to take effect.
 */
namespace SYRIVO.Net.BL.LebenOF.Rechner.Produktsuche
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SYRIVO.Net.BL.AntragLebenOF;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.Basis.Auswahllisten;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Logging;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Version;

    /// <summary>
    /// Apart from the private button flag, the module's state is the inherited application (Antrag,
    /// TAA, VerkaufsProdukt, LebenProdukt), which all three entry points read or replace.
    /// </summary>
    public class BT_ProduktsucheModul : BT_LebenOF
    {
        #region Public Methods and Operators

        /// <summary>
        /// Returns the generated file bytes for the tariff named by the list entry, or null when
        /// the entry is blank, is not an exact tariff designation, has no product attributes, or
        /// file generation fails.
        /// </summary>
        public byte[] BiproBestuecken(string _ausgewaehlterListeneintrag)
        {
            if (string.IsNullOrWhiteSpace(_ausgewaehlterListeneintrag))
            {
                return null;
            }

            // Only exact designations pass, so a partial search term that would still need the
            // search button yields null and no file.
            if (!BT_LebenBasis.Tarifbezeichnungen().Contains(_ausgewaehlterListeneintrag))
            {
                return null;
            }

            // The old application is kept so that its policyholder and customer data can still be
            // read after this.Antrag is replaced by the new calculator's application on the next
            // lines.
            var oldTAA = this.Antrag;

            var rechner = BT_LebenFactory.CreateProduktsucheRechner();
            this.Antrag = rechner.Antrag;

            // The takeover dialog is asked with the old policyholder, but its answer matters only
            // when that person exists; only then are the customer data copied from the old
            // business process.
            var person = oldTAA.GetVersicherungsnehmerAlsPerson();
            var personenDatenUebernommen = this.KundenDatenUebernahmeDialogAnzeigenMitPersonparameter(person);
            if (person != null)
            {
                if (personenDatenUebernommen)
                {
                    this.SetzeKundeAusGeschaeftsvorgang(oldTAA);
                }
            }

            // The chosen designation is stored as the sales product's short description, which the
            // search field later displays.
            this.VerkaufsProdukt.Kurzbeschreibung = _ausgewaehlterListeneintrag;

            // Berufsunfähigkeit is the fallback: an unknown module name in the attributes, e.g.
            // 'Foo', still leads to LV_Berufsunfähigkeit.
            var neuesModul = Modul.LV_Berufsunfähigkeit;

            var attibute = BT_LebenBasis.GetProduktattribute(_ausgewaehlterListeneintrag);

            // Without product attributes nothing is built and control falls through to the final
            // return null.
            if (attibute != null)
            {
                // The module name text is mapped to the Modul enum; for some texts the enum name
                // differs, e.g. Grundfähigkeit maps to KombiMitGrund and ZulagenRente to
                // RiesterRente.
                var modulName = attibute.Modulname;
                if (modulName == "Berufsunfähigkeit")
                {
                    neuesModul = Modul.LV_Berufsunfähigkeit;
                }
                else if (modulName == "Grundfähigkeit")
                {
                    neuesModul = Modul.KombiMitGrund;
                }
                else if (modulName == "DreadDisease")
                {
                    neuesModul = Modul.LV_DreadDisease;
                }
                else if (modulName == "PrivatRente")
                {
                    neuesModul = Modul.LV_PrivatRente;
                }
                else if (modulName == "ZulagenRente")
                {
                    neuesModul = Modul.RiesterRente;
                }
                else if (modulName == "BasisRente")
                {
                    neuesModul = Modul.LV_BasisRente;
                }
                else if (modulName == "Kindervorsorge")
                {
                    neuesModul = Modul.LV_BieneMaja;
                }
                else if (modulName == "Risikotarife")
                {
                    neuesModul = Modul.LV_Risikotarife;
                }
                else if (modulName == "Kapitaltarife")
                {
                    neuesModul = Modul.LV_Kapitaltarife;
                }
                else if (modulName == "PflegeRente")
                {
                    neuesModul = Modul.LV_PflegeRente;
                }
                else if (modulName == "Bestattungsvorsorge")
                {
                    neuesModul = Modul.LV_Bestattungsvorsorge;
                }
                else if (modulName == "Kapitalisierungstarife")
                {
                    neuesModul = Modul.LV_Kapitalisierung;
                }

                // The enum name is stored, not the attribute text, so 'ZulagenRente' is stored as
                // 'RiesterRente'.
                this.Antrag.Modulname = neuesModul.ToString();

                var gesellschaftName = attibute.Gesellschaft;
                if (gesellschaftName != null)
                {
                    // Company data are filled only when the attributes name a company; otherwise
                    // the product's company data are left as they are.
                    BT_GesellschaftInfo.FuelleBipro(gesellschaftName, this.LebenProdukt);
                }

                // The elementary product type name selects which main insurance object is created;
                // an unknown or null type leaves bipro null, which skips all product set-up below,
                // yet the file is still generated with the module name already set.
                var produkttyp = attibute.Elementarprodukttyp;

                SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt bipro = null;
                if (produkttyp != null)
                {
                    switch (produkttyp)
                    {
                        case "BT_ArbeitskraftAbsicherung":
                            // Besides being the main insurance, the workforce cover is created
                            // with the annuity kind Rente.
                            var hauptversicherung = new BT_ArbeitskraftAbsicherung
                                                        {
                                                            IstHauptversicherung = true, 
                                                            Art =
                                                                BT_EnumUnfaehigkeitsZusatzArtBasis
                                                                .Rente
                                                        };
                            bipro = hauptversicherung;
                            break;
                        case "BT_SchwereErkrankungAbsicherung":
                            var hauptversicherung1 = new BT_SchwereErkrankungAbsicherung()
                                                        {
                                                            IstHauptversicherung = true
                                                        };
                            bipro = hauptversicherung1;
                            break;
                        case "BT_Rente":
                            var hauptversicherung2 = new BT_Rente()
                                                        {
                                                            IstHauptversicherung = true
                                                        };
                            bipro = hauptversicherung2;
                            break;
                        case "BT_ZulagenRente":
                            // This type is created through the factory call instead of an object
                            // initialiser.
                            bipro = BT_LebenFactory.StandardZulagenRente(true);
                            break;
                        case "BT_TodesfallAbsicherung":
                            var hauptversicherung3 = new BT_TodesfallAbsicherung()
                                                        {
                                                            IstHauptversicherung =
                                                                true
                                                        };
                            bipro = hauptversicherung3;
                            break;
                        case "BT_KapitalbildendeVersicherung":
                            var hauptversicherung4 = new BT_KapitalbildendeVersicherung()
                                                        {
                                                            IstHauptversicherung = true
                                                        };
                            bipro = hauptversicherung4;
                            break;
                        case "BT_PflegeAbsicherung":
                            var hauptversicherung5 = new BT_PflegeAbsicherung()
                                                        {
                                                            IstHauptversicherung = true
                                                        };
                            bipro = hauptversicherung5;
                            break;
                    }
                }

                if (bipro != null)
                {
                     // The new object is appended to the elementary products of the last product
                     // of the last sales product.
                     this.TAA.Verkaufsprodukt.Last().Produkt.Last().Elementarprodukt.Add(bipro);

                    var produktgruppe = attibute.Produktgruppe;
                    if (produktgruppe != null)
                    {
                        bipro.SetProduktgruppe(produktgruppe);
                    }

                    // Both attribute lists from the search result are appended to whatever the new
                    // object already holds, not put in its place.
                    bipro.Produktattribut.AddRange(attibute.ListeProduktattribute);
                    bipro.WeiteresProduktAttribut.AddRange(attibute.ListeWeitereProduktattribute);

                    // The customer may be null; both branches below then create a new person, so
                    // the created object always gets an insured person.
                    var kunde = this.KundeAlsPerson;

                    // For this product kind the customer becomes only the policyholder and a
                    // separate new person is the insured one; without a customer only that new
                    // person is created and no policyholder is set here. For all other kinds one
                    // person, the customer or a newly created one, is both insured and
                    // policyholder.
                    if (bipro.IstBieneMaja())
                    {
                        if (kunde != null)
                        {
                            this.TAA.SetVersicherungsNehmer(kunde);
                            var versichertePerson = this.TAA.NeuePersonErstellenUndHinzufuegen();
                            bipro.SetVersichertePerson(versichertePerson);
                        }
                        else
                        {
                            var neuePerson
                                        = this.TAA.NeuePersonErstellenUndHinzufuegen();
                            bipro.SetVersichertePerson(neuePerson);
                        }
                    }
                    else
                    {
                        if (kunde == null)
                        {
                            kunde = this.TAA.NeuePersonErstellenUndHinzufuegen();
                        }

                        bipro.SetVersichertePerson(kunde);
                        this.TAA.SetVersicherungsNehmer(kunde);
                    }

                    // The survivor's pension setting is passed on only when the flag is true;
                    // false leaves the existing setting untouched.
                    if (attibute.HinterbliebenenRente)
                    {
                        this.SetHinterbliebenschutz(
                            bipro, attibute.HinterbliebenenRente, false);
                    }

                    // Product-level settings from here on go through the first life product; it is
                    // passed by ref to some fill helpers, which may therefore replace the
                    // reference.
                    var lebenProdukt = this.TAA.GetErstesLebenProdukt();

                    // The payment mode is first converted to an enum; a value that cannot be
                    // converted yields no value and the payment mode stays as it was.
                    var hZahlweise = BT_EnumToString.Zahlweise(attibute.Zahlweise);
                    if (hZahlweise.HasValue)
                    {
                        BT_ZahlweiseInfo.FuelleBipro(
                            hZahlweise.ToString(), 
                            ref lebenProdukt, 
                            this.TAA.Verkaufsprodukt.Last());
                    }

                    // The tariff level goes to the annuity main insurance whenever one exists,
                    // and, only in the risk and capital modules, also to the death-benefit or
                    // endowment main insurance.
                    var renteVN = lebenProdukt.GetRenteHV();
                    if (renteVN != null)
                    {
                        if (attibute.Stufe.HasValue)
                        {
                            renteVN.Tarifstufe = attibute.Stufe;
                        }
                    }

                    if (neuesModul == Modul.LV_Risikotarife)
                    {
                        var todesfall = lebenProdukt.GetTodesfallAbsicherungHV();
                        if (todesfall != null)
                        {
                            if (attibute.Stufe.HasValue)
                            {
                                todesfall.Tarifstufe = attibute.Stufe;
                            }
                        }
                    }

                    if (neuesModul == Modul.LV_Kapitaltarife)
                    {
                        var kapital
                            = lebenProdukt.GetKaptialbildendeVersicherungHV();
                        if (kapital != null)
                        {
                            if (attibute.Stufe.HasValue)
                            {
                                kapital.Tarifstufe = attibute.Stufe;
                            }
                        }
                    }

                    // bu is non-null only when the created object is workforce cover, which
                    // restricts the occupation, variant and benefit-scope steps below.
                    var bu = bipro as BT_ArbeitskraftAbsicherung;

                    if (neuesModul == Modul.LV_Berufsunfähigkeit
                        || neuesModul == Modul.LV_BieneMaja)
                    {
                        if (bu != null)
                        {
                            var versnehmer = bipro.GetVersichertePerson(
                                this.TAA.Partnerliste());
                            // Pupil tariffs are recognised only by the text 'Schüler' in the
                            // selected designation; the insured person then gets the pupil/student
                            // school-incapacity occupational status and the pupil occupation.
                            if (versnehmer != null
                                && _ausgewaehlterListeneintrag.Contains(
                                    "Schüler"))
                            {
                                BT_BerufsstandInfo.FuelleBipro(
                                    BT_BerufsstandInfo.SchuelerStudentSchulunfaehigkeit, 
                                    versnehmer);
                                versnehmer.SetBeruf(
                                    BT_PersonBeruf.BerufSchueler);
                            }
                        }
                    }

                    // For this module the workforce cover is set to the KomfortBU variant.
                    if (neuesModul == Modul.LV_BieneMaja)
                    {
                        if (bu != null)
                        {
                            bu.Auspraegung
                                = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis
                                    .KomfortBU;
                        }
                    }

                    var nes = bipro as BT_SchwereErkrankungAbsicherung;

                    // The benefit scope is applied by the helper matching the created object:
                    // workforce cover also uses the customer, severe-illness cover does not, and
                    // other kinds ignore the value.
                    var leistungsumfang = attibute.Leistungsumfang;
                    if (leistungsumfang != null)
                    {
                        if (bu != null)
                        {
                            BT_BULeistungsumfangInfo.FuelleBipro(
                                leistungsumfang, lebenProdukt, kunde);
                        }

                        if (nes != null)
                        {
                            BT_NESLeistungsumfangInfo.FuelleBipro(
                                leistungsumfang, lebenProdukt);
                        }
                    }

                    if (neuesModul == Modul.LV_Berufsunfähigkeit)
                    {
                        if (!string.IsNullOrWhiteSpace(
                            attibute.Produktlinie))
                        {
                            // The flag records whether the created object carried the Basispolice
                            // Entgeltumwandlung attribute before the product-line fill; if so, the
                            // attribute is added to the main insurance read after that call, which
                            // can be another object because lebenProdukt is passed by ref.
                            var enthieltNurPlus = false;
                            if (bipro.Produktattribut.Contains(
                                BT_ST_Produktattribut.BasispoliceEntgeltumwandlung))
                            {
                                enthieltNurPlus = true;
                            }

                            BT_BUProduktlinieInfo.FuelleBiPro(
                                attibute.Produktlinie, 
                                ref lebenProdukt, 
                                kunde, 
                                this.TAA, 
                                this.AktuellerBenutzer, 
                                false);

                            if (enthieltNurPlus)
                            {
                                var add = lebenProdukt.GetHauptVersicherung();
                                if (add != null)
                                {
                                    add.ProduktAttributHinzufuegen(
                                        BT_ST_Produktattribut
                                            .BasispoliceEntgeltumwandlung);
                                }
                            }
                        }

                        // This check also runs when no product line was applied, so the attribute
                        // coming straight from the search result triggers the matching pension
                        // increase as well.
                        var vn = lebenProdukt.GetHauptVersicherung();
                        if (vn.Produktattribut.Contains(
                            BT_ST_Produktattribut
                                .BasispoliceEntgeltumwandlung))
                        {
                            // The pension increase entry comes from a fixed helper; when it
                            // returns null nothing is set.
                            var rentenSteigerungPassendZurBasispoliceEGU
                                    = BT_RentensteigerungInfo
                                        .getRentensteigerung10();
                            if (rentenSteigerungPassendZurBasispoliceEGU
                                != null)
                            {
                                BT_RentensteigerungInfo.FuelleBiPro(
                                    rentenSteigerungPassendZurBasispoliceEGU
                                        .Schluessel, 
                                    vn);
                            }
                        }
                    }

                    // Extended childhood illnesses are on exactly when the special-features text
                    // is non-blank; a null, empty or whitespace text gives false.
                    if (nes != null)
                    {
                        if (!string.IsNullOrWhiteSpace(attibute.Besonderheiten))
                        {
                            nes.ErweiterteKinderkrankheiten = true;
                        }
                        else
                        {
                            nes.ErweiterteKinderkrankheiten = false;
                        }
                    }

                    if (attibute.MitVersichertePerson)
                    {
                        if (neuesModul == Modul.LV_BieneMaja)
                        {
                            // hier denn versichertmitversichern, da sonst das Feld in der leeren Antrags- und Ausgabe
                            // Maske erscheinen wuerde
                            var gebInfo = BT_GesellschaftInfo.Create(
                                lebenProdukt);
                            // virtuellen hilfsrechner erstellen.
                            var tempRechner
                                = BT_LebenFactory.CreateBieneMajaRechnerRente(
                                    this.Antrag);

                            // The attribute list and, through gebInfo, the company data are
                            // captured before the helper calculator call and written back
                            // afterwards, so the main insurance ends up with the search result's
                            // attributes and the earlier company data.
                            var tempList = bipro.Produktattribut;
                            tempRechner.SetzeVersorgerMitversichernJn(
                                true, ref lebenProdukt);
                            BT_GesellschaftInfo.FuelleBipro(
                                gebInfo, lebenProdukt);
                            var hauptVersicherung
                                = lebenProdukt.GetHauptVersicherung();

                            if (hauptVersicherung != null)
                            {
                                hauptVersicherung.Produktattribut = tempList;

                                if (lebenProdukt != null
                                    && lebenProdukt.BieneMajaDaten != null)
                                {
                                    // The partner used here is the policyholder read from the old
                                    // application; without one, no partner is assigned.
                                    var partnerTemp = person;
                                    if (partnerTemp != null)
                                    {
                                        hauptVersicherung.SetVersichertePerson(
                                            partnerTemp.PartnerID);

                                        this.TAA
                                            .SetVersicherungsNehmerUeberPartnerID
                                            (partnerTemp.PartnerID);
                                            
                                            // setze hier VN auf Eltern.
                                    }
                                }
                            }
                        }
                        else if (neuesModul == Modul.LV_Risikotarife
                                 || neuesModul == Modul.LV_Kapitaltarife)
                        {
                            // For risk and capital tariffs a further insured person is added
                            // through the common helper instead.
                            this.SetWeiterePersonMitversichern(
                                lebenProdukt, attibute.MitVersichertePerson);
                        }
                    }

                    // From here the first life main insurance of the application is examined,
                    // independently of the created bipro object.
                    var lebenHauptversicherung = this.TAA.GetErsteLebenHauptversicherung();
                    if (lebenHauptversicherung.IstBieneMaja())
                    {
                        // For this product kind the contribution refund and contribution guarantee
                        // defaults are cleared, its extra data are created if missing, and carer
                        // co-insurance is switched off unless IstJuniorSchutzBriefEinVersorger
                        // holds.
                        var berufsunfaehigkeit = lebenHauptversicherung
                             as BT_ArbeitskraftAbsicherung;
                        if (berufsunfaehigkeit != null)
                        {
                            berufsunfaehigkeit
                                .BeitragsrueckgewaehrAusVoreinstellungen = null;
                        }

                        if (lebenProdukt.BieneMajaDaten == null)
                        {
                            lebenProdukt.BieneMajaDaten
                                = new BT_BieneMajaDaten();
                        }

                        if (!lebenHauptversicherung.IstJuniorSchutzBriefEinVersorger())
                        {
                            lebenProdukt.BieneMajaDaten
                                        .VersorgerMitversichern = false;
                        }

                        lebenHauptversicherung
                            .BeitragserhaltungsgarantieAusVoreinstellungen
                            = null;
                    }

                    if (lebenHauptversicherung.IstBestattungsvorsorge())
                    {
                        // Setze für die Bestattungsvorsorge die Voreinstellung der Eingabeart des Versicherungsbetrages auf Kapital.
                        BT_VorgabeArtInfo.FuelleBipro(
                            BT_VorgabeArtInfo.VersicherungssummeKapital, 
                            this.LebenProdukt);
                    }

                    // The current tariff generation and the entry-offer-plus program setting are
                    // applied last, after all product changes.
                    this.TAA.Verkaufsprodukt.Last()
                        .SetTarifgeneration(
                            BT_LebenBasis.AktuelleTarifgeneration);

                    SetProgrammeinstellungEinstiegAngebotPlusJN(
                        true, this.Programmeinstellung, this.TAA);
                }

                // Als Datei
                var nameFuerModule = BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(neuesModul);
                string path;

                byte[] barray;

                // The serialised application and the module name derived from neuesModul go to the
                // file generator, together with the fixed identifier string as given; on failure
                // the out array is discarded and null is returned.
                var gSucces = new CalneDexDateiGenerator().TryGeneriereCalneDexDatei(
                    ToByteArray(this.Antrag),
                    "00000000-0000-0000-0000-000000000000",
                    nameFuerModule,
                    null, 
                    out barray,
                    out path);

                return gSucces ? barray : null;
            }

            // Reached only when no product attributes were found for the designation.
            return null;
        }

        /// <summary>
        /// Reads the submitted fields. A null list is thrown inside the try block and therefore
        /// reaches the caller wrapped in a BT_Exception like any other error.
        /// </summary>
        public override void SetWert(List<BT_ErfassungsfeldInfo> _efis)
        {
            try
            {
                if (_efis == null)
                {
                    throw new ArgumentNullException(
                        "_efis", 
                        "interner Fehler in BT_ProduktsucheModul: SetWert muss eine gültige EFI-Liste erhalten!");
                }

                var wechselButtonEfi = _efis.SucheEfiMitAktualisiertenKindInfos("ButtonModulWechsel");
                // The flag is reset first and set only when an EFI with key ButtonModulWechsel is
                // found, so it reflects only the latest submission.
                this.ModulWechselButtonGedrueckt = false;
                if (wechselButtonEfi != null)
                {
                    this.ModulWechselButtonGedrueckt = true;
                }

                // An updated search field overwrites the short description with the typed text;
                // when the search on it has exactly one hit, that hit replaces it, while zero or
                // two hits keep the typed text, which the field builder then flags.
                var efiTarifsuche= _efis.SucheEfiMitAktualisiertenKindInfos("Tarifsuche");
                if (efiTarifsuche != null && efiTarifsuche.IstAktualisiert())
                {
                    var wert = efiTarifsuche.WertText();
                    this.VerkaufsProdukt.Kurzbeschreibung = wert;
                    if (this.VerkaufsProdukt.Kurzbeschreibung != null)
                    {
                        var liste = BT_LebenBasis.Tarifsuche(
                            this.VerkaufsProdukt.Kurzbeschreibung);
                        if (liste.Count == 1)
                        {
                            this.VerkaufsProdukt.Kurzbeschreibung = liste.FirstOrDefault();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new BT_Exception(
                    this.FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.ModulOFUndHauptZuordnung, e), e);
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The module name is set only when an application was passed, and it also becomes the
        /// logging application name.
        /// </summary>
        public BT_ProduktsucheModul(BT_TAA _taa)
            : base(_taa)
        {
            // Ich muss hier taa prüfen, ansonsten saut es bei fehlerhaften files ab
            if (this.TAA != null)
            {
                this.TAA.Modulname = Modul.LV_Produktsuche.ToString();
                Log4BT.Applikation = this.TAA.Modulname;
                this.ModulWechselButtonGedrueckt = false;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set by SetWert from the latest input and read when the field tree is built to decide
        /// whether the target application is generated; false after construction.
        /// </summary>
        private bool ModulWechselButtonGedrueckt { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// The tab key is not consulted: every tab request returns the single product-search field
        /// tree, and any error is wrapped as incomplete or faulty data.
        /// </summary>
        public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(
            string _tabSchluessel, 
            bool _pruefen)
        {
            try
            {
                return this.GetTabProduktsucheErfassungsfeld(_pruefen);
            }
            catch (Exception e)
            {
                throw new BT_Exception(
                    this.FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.ModulOFUndHauptZuordnung, e), e);
            }
        }

        /// <summary>
        /// The only workflow step is the start step, and its EfiName 'Beratung' matches the key of
        /// the root field built in GetTabProduktsucheErfassungsfeld.
        /// </summary>
        public override List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            var liste = new List<WorkFlowSchrittDaten>();

            // Startschritt
            var wakMS = new WorkFlowSchrittDaten
                            {
                                WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Start, 
                                DisplayName = "Tarifeingabe", 
                                IstVoreinstellungsSeite = false, 
                                EfiName = "Beratung"
                            };
            liste.Add(wakMS);

            return liste;
        }

        /// <summary>
        /// Builds the tree from the Beratung root through the module heading to the search label
        /// and field, followed by a button row holding the module-switch button.
        /// </summary>
        public BT_ErfassungsfeldInfo GetTabProduktsucheErfassungsfeld(bool _pruefen)
        {
            // Element Beratung  ---  
            var infoOben = BT_ErfassungsfeldFabrik.InfoOberpunkt("Beratung", "Tarifeingabe");

            var zeilenUeberschriftInfo
                = BT_BasisOF.GetExpanderModulUeberschrift(
                    GetModul(this.Daten), false, null);

            zeilenUeberschriftInfo.AddTo(infoOben);

            // --------------------------------------------------------  Zeile - Tarifsuche
            var labelInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt(
                "Suchbegriff", 
                "Suchbegriff oder Tarifbezeichnung");
            labelInfo.AddTo(zeilenUeberschriftInfo);

            var tarifsuche =
                new BT_ErfassungsfeldInfo<string>
                    {
                        AnzeigeText = labelInfo.AnzeigeText,
                        Schluessel = "Tarifsuche", 
                        PflichtFeld = true, 
                        UpdateNoetig = false, 
                    };

            // Messages are added only for a non-blank description that is not an exact
            // designation: more than one search hit asks for the search button, while zero or one
            // hit reports that the tariff was not found.
            if (!string.IsNullOrWhiteSpace(
                this.VerkaufsProdukt.Kurzbeschreibung)
                && !BT_LebenBasis.Tarifbezeichnungen().Contains(
                    this.VerkaufsProdukt.Kurzbeschreibung))
            {
                if (BT_LebenBasis.Tarifsuche(
                    this.VerkaufsProdukt.Kurzbeschreibung).Count > 1)
                {
                    tarifsuche.AddMeldung(
                        BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Fehler, 
                            BT_ST_Meldung.tarSucheMehrereTreffer, 
                            "Bitte starten Sie die Tarifsuche über den Suchbutton. Für diesen Suchbegriff gibt es mehrere Treffer."));
                }
                else
                {
                    tarifsuche.AddMeldung(
                        BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Fehler, 
                            BT_ST_Meldung.tarSucheMehrereTreffer, 
                            "Der Tarif bzw. Werbename konnte nicht gefunden werden. Bitte neu erfassen."));
                }
            }

            // The field shows the current short description, which SetWert may already have
            // replaced by the single search hit.
            tarifsuche.Typ = BT_Typ.Tarifsuche;
            tarifsuche.Wert = this.VerkaufsProdukt.Kurzbeschreibung;
            tarifsuche.AddTo(zeilenUeberschriftInfo);

            // Button weiter
            var buttonZeileInfo = new BT_ErfassungsfeldInfo
                                      { Schluessel = "GruppeButtonZeile", AnzeigeText = "ButtonZeile", Typ = BT_Typ.Ueberschrift };
            buttonZeileInfo.AddTo(zeilenUeberschriftInfo);

            // The key ButtonModulWechsel is the one SetWert looks for to set the switch flag; the
            // button starts with value false and an empty NaviButton data pair.
            var btnNavigation = new BT_ErfassungsfeldInfo<bool?> { Schluessel = "ButtonModulWechsel", AnzeigeText = "zum Programm", Wert = false, PflichtFeld = false, UpdateNoetig = false, };
            btnNavigation.AddDatenPaar("NaviButton", string.Empty);
            
            // wenn der Button gedrückt wurde, setze wert und die Datenpaare
            if (ModulWechselButtonGedrueckt)
            {
                // Hier jetzt das biPro in die Efi-Liste reinpacken.
                var fuelleEFI = this.BiproBestuecken(this.VerkaufsProdukt.Kurzbeschreibung);

                // The generated bytes, null when BiproBestuecken returns null, are stored as
                // file-loading data pairs on the button.
                BT_BasisOF.DatenpaareFuerDateiLadenBestuecken(btnNavigation, fuelleEFI);
            }

            buttonZeileInfo.Add(btnNavigation);

            return infoOben;
        }

        #endregion
    }
}
