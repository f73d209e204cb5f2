/*
 * Provides a one-page pension calculator for pharmacy employees that is run as direct insurance.
 * Init fills the application data with fixed defaults and then lets a subclass adjust them.
 * GetTabErfassungsfeld builds the input page from the nested factory's field descriptions, and
 * SetWert writes user input back into the person, the employer, the product and the document
 * requests. ErzeugeBildschirmausgabe and ErzeugeDruckausgabe both call RechneAngebot before they
 * produce screen text or a PDF. The druckenOK flag links input and printing: data changes clear it
 * so the next print recalculates, and a calculation sets it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using System.Collections;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.LebenBasis;
using BT_Antrag = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag;
using BT_Dauer = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer;
using BT_Beitrag = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag;
using BT_Zeitraum = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Zeitraum;
using BT_BAV = SYRIVO.Net.DM.Bipro.Leben.BT_BAV;
using static SYRIVO.Net.BL.BasisOF.BT_BasisOF;

namespace SYRIVO.Net.BL.BavOF
{
    /// <summary>
    /// Abstract base for the concrete calculators. Subclasses must provide the monthly contribution
    /// field, the product detail lines, the footnote, the initial values and the rule for which
    /// print documents are needed.
    /// </summary>
    public abstract class BT_ApothekenOF : BT_BavOF
    {

        #region Properties
        /// <summary>
        /// True once an offer calculation has run since the last data change. ErzeugeDruckausgabe
        /// skips RechneAngebot while it is set. SetWert(List) clears it when any non-download field
        /// arrives, and the calculate button or a print sets it again.
        /// </summary>
        protected bool druckenOK = false;
        /// <summary>
        /// Lines inserted into the screen output after the start data and before the surplus usage
        /// block.
        /// </summary>
        protected abstract IEnumerable<BT_AusgabeObjekt> Produktdetails(BT_Produkt prod);
        /// <summary>
        /// Decides for a document key whether it is printed. It filters which contract documents
        /// are requested, and it decides whether document requests survive a checkbox change in
        /// SetWert.
        /// </summary>
        protected abstract bool DruckstueckNotwendig(string druckstueck);
        /// <summary>
        /// Called as the last step of Init, so a subclass can overwrite any of the defaults set
        /// there.
        /// </summary>
        protected abstract void InitKonkret();
        /// <summary>
        /// Receives only the field with key BeitragMonatlich, forwarded by SetWert.
        /// </summary>
        protected abstract void SetWertKonkret(BT_ErfassungsfeldInfo efi);
        /// <summary>
        /// Called by GetWert with the BeitragMonatlich key only.
        /// </summary>
        protected abstract object GetWertKonkret(string schluessel);
        /// <summary>
        /// Asked for BeitragMonatlich and Rentengarantiezeit. The runtime type of the result
        /// decides whether and how GetTabErfassungsfeld adds the field, and null means the field is
        /// left out.
        /// </summary>
        protected abstract BT_ErfassungsfeldInfo GetEfiKonkret(string schluessel);
        /// <summary>
        /// Appends footnote lines to the screen output directly after the surplus usage block.
        /// </summary>
        protected abstract void FussnoteKonkret(List<BT_AusgabeObjekt> ausgabeObjekte);
        /// <summary>
        /// Display text of the single expander that holds all input fields.
        /// </summary>
        protected string Ueberschrift { get; set; }
        /// <summary>
        /// Makes the first GetTabErfassungsfeld call pre-select the offer documents. It is reset to
        /// false after that first use, so later calls show the user's own choice.
        /// </summary>
        protected bool vorabDokumentauswahl = true;
        #endregion



        #region Konstruktor
        /// <summary>
        /// Passes null data to the base and relies on Init to create a fresh application when TAA
        /// is empty. Init calls the abstract InitKonkret, which runs before the derived constructor
        /// body, so InitKonkret must not depend on state that constructor sets.
        /// </summary>
        protected BT_ApothekenOF()
            : base(null)
        {
            Init();
        }

        /// <summary>
        /// Konstruktor zum Entgegennehmen von Daten (Debugging)
        /// </summary>
        protected BT_ApothekenOF(BT_Geschaeftsvorgang daten)
            : base(daten)
        {
            Init();
        }
        /// <summary>
        /// Order matters here. Product, BAV block and person must exist before their properties are
        /// set. The start date must be set before Endalter and the contribution default are
        /// applied. InitKonkret comes last so its values win.
        /// </summary>
        protected void Init()
        {
            // With no application loaded, a new empty one is created. Everything below reads it
            // through BavProdukt and VersichertePerson.
            if (TAA == null)
            {
                Daten = new BT_Antrag();
            }
            BT_Produkt prod = BavProdukt();
            if (prod.BAV == null)
            {
                prod.BAV = new BT_BAV();
            }
            prod.BAV.Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Direktversicherung;
            prod.Tarifgeneration = AktuelleTarifgeneration;
            // The main insurance is treated as a pension contract. Its payment mode, start date,
            // end age, guarantee period and surplus usage are set alongside the product.
            BT_Rente garantiepodukt = prod.GetHauptVersicherung() as BT_Rente;
            Daten.Modulname = Global.Version.Modul.bAVVersorgungsPlus.ToString();
            Log4BT.Applikation = Daten.Modulname;
            BT_Person person = VersichertePerson;
            if (person == null)
            {
                person = new BT_Person();
                VersichertePerson = person;
            }
            if (person.Berufstaetigkeit == null)
            {
                person.Berufstaetigkeit = new BT_Berufstaetigkeit();

            }
            prod.BAV.Zusageform = BT_ST_Zusageform.Beitragszusage;

            person.Berufstaetigkeit.StellungImBetrieb = DM.Zendelio.Partner.BT_ST_StellungImBetrieb.BeherrschenderGesellschafterGeschaeftsfuehrer;
            // Product and main insurance get the same monthly payment mode through a chained
            // assignment.
            prod.GewuenschteZahlungsweise
                = garantiepodukt.GewuenschteZahlungsweise
                = BT_ST_Zahlungsweise.Monatlich_8;

            prod.Versicherungsunternehmen = new BT_Versicherungsunternehmen() { Konzerngesellschaft = BT_ST_Konzerngesellschaft.AachenerMuenchener };
            // The commitment date, the product start and the main insurance start all take one
            // pre-filled start date, so later duration calculations share a single base.
            prod.BAV.Zusagedatum_DateTime
                = prod.Beginn_DateTime
                = garantiepodukt.Beginn_DateTime
                = GetVorbelegungVersicherungsbeginn(garantiepodukt);
            // Pension age 67. DauernSetzen later derives the term as 67 minus the entry age, and
            // VorgabeRentenbeginn is reset to 0.
            garantiepodukt.Endalter = 67;
            garantiepodukt.VorgabeRentenbeginn = 0;

            // Marks the product as calculated from a gross contribution.
            BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag, prod);

            // Default guarantee period of 10 years, the lower bound of the Rentengarantiezeit
            // field, which allows 10 to 20.
            garantiepodukt.Garantiezeit = new BT_Dauer() { LaufzeitJahre = 10 };
            garantiepodukt.UeberschussverwendungNachLeistung = BT_EnumUeberschussverwendungBasis.TeildynamischeBonusrente_15;


            InitKonkret();
        }
        #endregion

        #region Ausgabeerzeugung
        /// <summary>
        /// Calculates first. On any error message it returns no output objects, only the messages
        /// converted to input-field infos. Otherwise it builds the heading, product name, tariff
        /// line, product details, footnote and closing texts. The second tuple item is always an
        /// empty list on success.
        /// </summary>
        public virtual Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string _tabSchluessel)
        {

            List<BT_AusgabeObjekt> ausgabeObjekte = new List<BT_AusgabeObjekt>();
            List<BT_ErfassungsfeldInfo> efiListe = new List<BT_ErfassungsfeldInfo>();
            BT_Produkt produkt = null;
            // The offer must be recalculated on every screen request, because the product read
            // afterwards carries the calculated values shown below.
            IEnumerable<IBT_Meldung> meldungen = RechneAngebot();
            if (meldungen.Any(x => x.ArtID == BT_ST_Meldungsart.Fehler))
            {
                return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(null, BT_BasisOF.MeldungInEfi(meldungen));
            }

            produkt = BavProdukt();

            #region Ausgabe

            // Überschrift
            ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("ApothekenRente", null));
            ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Ein Angebot der Beispiel-Apothekenvereinigung e.V. in Zusammenarbeit mit der Musterfinanz KG.\n\nDie Berechnung der betrieblichen ApothekenRente ergibt folgende Leistungen in Detail."));
            ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // Angebot
            ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander(produkt.GetWerbename(), null));

            ausgabeObjekte.Add(BLLebenOF.BausteinZusatzZumWerbenamen(produkt));
            // BausteinTarifbezeichnung appends a word group last. The following statement prefixes
            // "Tarif: " to its first word, so the block must stay the last element added before
            // that statement.
            BLLebenOF.BausteinTarifbezeichnung(ausgabeObjekte, produkt);
            (((BT_Wortgruppe)ausgabeObjekte.Last()).WortListe.First()).Text = "Tarif: " + (((BT_Wortgruppe)ausgabeObjekte.Last()).WortListe.First()).Text;
            // Produktdetais
            ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Produktdetails", null));
            BLLebenOF.BausteinDatenBeginn(ausgabeObjekte, produkt);
            // Subclass details sit between the start data and the surplus usage block; the
            // footnote follows directly after.
            ausgabeObjekte.AddRange(Produktdetails(produkt));
            BLLebenOF.BausteinUeberschussverwendung(ausgabeObjekte, produkt, null);
            ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            FussnoteKonkret(ausgabeObjekte);

            ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Die betriebliche Altersversorgung (bAV) ist ein komplexes Themenfeld. Es gibt vieles bei der Einrichtung einer bAV zu beachten. So können Arbeitgeber und Arbeitnehmer pro Jahr aus einem Beitrag von bis zu 4.776 EUR Steuern und ggf. von bis zu 2.976 EUR Sozialabgaben sparen. (Stand Januar 2016)."));




            ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Bitte fordern Sie eine Beratung über die Homepage der Beispiel-Apothekenvereinigung e.V. an."));
            return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ausgabeObjekte, efiListe);
            #endregion
        }
        /// <summary>
        /// Clears old messages, moves empty-type document requests to the front, and calculates
        /// only when druckenOK is false. It prints the PDF only if that calculation gave no error
        /// or hint. Any error or hint, from the calculation or from PDF creation, clears Meldungen
        /// and is returned as field infos. Otherwise the calculated data replaces Daten.
        /// </summary>
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeDruckausgabe(string _zielPdfPfad, string _tabSchluessel = null)
        {
            Meldungen.Clear();
            BlLeben.Meldungen.Clear();
            SortiereDruckstuecke();
            #region Druck
            IEnumerable<IBT_Meldung> meldungen = null;
            // Copies the document requests before printing, because Daten is replaced by
            // BlLeben.Daten afterwards and the user's selection has to be put back onto the new
            // object.
            BT_List<BT_Dokumentanforderung> dokumentanforderungen = new BT_List<BT_Dokumentanforderung>();
            dokumentanforderungen.AddRange(Daten.Dokumentanforderung);
            if (!druckenOK)
            {
                meldungen = RechneAngebot();
                druckenOK = true;
            }
            // When the calculation was skipped, meldungen is still null and printing goes ahead.
            // Hints block printing here just like errors.
            if (meldungen == null || !meldungen.Any(x => x.ArtID == BT_ST_Meldungsart.Fehler || x.ArtID == BT_ST_Meldungsart.Hinweis))
            {
                meldungen = ErzeugeDruckAusgabeAlsPdf(_zielPdfPfad, false);
            }
            if (meldungen.Any(_meldung => _meldung != null && (_meldung.ArtID == BT_ST_Meldungsart.Fehler || _meldung.ArtID == BT_ST_Meldungsart.Hinweis)))
            {
                BT_List<BT_ErfassungsfeldInfo> efiListe = MeldungInEfi(meldungen);
                Meldungen.Clear();
                return efiListe;
            }
            // Takes over the calculated application data and restores the saved document selection
            // on it.
            Daten = BlLeben.Daten;
            Daten.Dokumentanforderung = dokumentanforderungen;
            return MeldungInEfi(meldungen);
            #endregion

        }
        /// <summary>
        /// Stable partition that moves every request whose ArtID contains the empty document type
        /// to the front, keeping the relative order within both groups. Example: A, L1, B, L2
        /// becomes L1, L2, A, B.
        /// </summary>
        private void SortiereDruckstuecke()
        {
            int i = 0;
            BT_Dokumentanforderung temp = null;
            // Skips the leading run of empty-type requests; i then marks where the next such
            // request is inserted.
            for (; i < Daten.Dokumentanforderung.Count && (Daten.Dokumentanforderung[i].ArtID.Any(x => x == BT_ST_DokumentartID.Leer_1_Dokumentenartleer)); i++) ;
            // Removing at j and inserting at i, with i ≤ j, shifts the entries between them right
            // by one. The element now at j+1 is the one that was next, so no entry is skipped or
            // visited twice.
            for (int j = i; j < Daten.Dokumentanforderung.Count; j++)
            {
                temp = Daten.Dokumentanforderung[j];
                if (temp.ArtID.Any(x => x == BT_ST_DokumentartID.Leer_1_Dokumentenartleer))
                {
                    Daten.Dokumentanforderung.RemoveAt(j);
                    Daten.Dokumentanforderung.Insert(i, temp);
                    i++;
                }
            }
        }
        /// <summary>
        /// True only for the three offer documents: offer, value progression, and explanations and
        /// notes. Comparison is by document key.
        /// </summary>
        protected bool DruckstueckeAllgemeinBenoetigt(string druckstueck)
        {
            return (druckstueck == BT_SeitenAuswahlInfo.Angebot(BavProdukt(), TAA).Schluessel)
                || druckstueck == BT_SeitenAuswahlInfo.Verlaufswerte(BavProdukt(), TAA).Schluessel
                || druckstueck == BT_SeitenAuswahlInfo.ErlaeuterungenHinweise(BavProdukt(), TAA).Schluessel;
        }
        #endregion

        #region Navigation
        /// <summary>
        /// One input page named "Produkt". That key is what SetWert(List) looks for to route the
        /// expander's children.
        /// </summary>
        public virtual List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            List<WorkFlowSchrittDaten> workFlowSchrittDaten = new List<WorkFlowSchrittDaten>() { new WorkFlowSchrittDaten() {WorkFlowSchritt = Basis.BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite, DisplayName = "VersorgungPlus", IstVoreinstellungsSeite = false, EfiName = "Produkt" }};
            return workFlowSchrittDaten;
        }

        /// <summary>
        /// Builds the tree tab, then Expander, then the field rows. Each field is bound to GetWert
        /// and SetWert, so displayed values are read live from the data. The contribution and
        /// guarantee fields come from the subclass, and a button row ends the page.
        /// </summary>
        public BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool pruefen)
        {
            BT_ErfassungsfeldInfo tabErfI = new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel };

            BT_ErfassungsfeldInfo expandererfI = new BT_ErfassungsfeldInfo() { Schluessel = "Expander", AnzeigeText = Ueberschrift };
            BT_Produkt produkt = BavProdukt();
            tabErfI.KindInfos.Add(expandererfI);

            #region Firma
            BT_ApothekenEfiFactory.Pflichtfeldzeile.AddTo(expandererfI, GetWert, SetWert, true);
            BT_ApothekenEfiFactory.UeberschriftArbeitgeber.AddTo(expandererfI);

            BT_ApothekenEfiFactory.NameApotheke.AddTo(expandererfI, GetWert, SetWert, true);
            #endregion

            #region Mitarbeiter
            BT_ApothekenEfiFactory.UeberschriftArbeitnehmer.AddTo(expandererfI);

            BT_ApothekenEfiFactory.Titel.AddTo(expandererfI, GetWert, SetWert, true);
            BT_ApothekenEfiFactory.Vorname.AddTo(expandererfI, GetWert, SetWert, true);

            BT_ApothekenEfiFactory.Nachname.AddTo(expandererfI, GetWert, SetWert, true);
            BT_ApothekenEfiFactory.Geburtsdatum.AddTo(expandererfI, GetWert, SetWert, true);

            BT_ApothekenEfiFactory.Geschlecht.AddTo(expandererfI, GetWert, SetWert, true);
            #endregion

            #region Vertrag
            BT_ApothekenEfiFactory.UeberschriftVertragsdaten.AddTo(expandererfI);

            // The subclass may describe the contribution as text or as a nullable decimal. Any
            // other type, or null, leaves the field off the page.
            BT_ErfassungsfeldInfo prozentErfI = GetEfiKonkret("BeitragMonatlich");
            if (prozentErfI is BT_ErfassungsfeldInfo<string>)
            {
                (prozentErfI as BT_ErfassungsfeldInfo<string>).AddTo(expandererfI, GetWert, SetWert, true);
            }
            else if (prozentErfI is BT_ErfassungsfeldInfo<decimal?>)
            {
                (prozentErfI as BT_ErfassungsfeldInfo<decimal?>).AddTo(expandererfI, GetWert, SetWert, true);
            }

            // Added only when the subclass returns an int? field; otherwise the guarantee period
            // cannot be edited.
            BT_ErfassungsfeldInfo<int?> garantieErfI = GetEfiKonkret("Rentengarantiezeit") as BT_ErfassungsfeldInfo<int?>;
            if (garantieErfI != null)
            {
                garantieErfI.AddTo(expandererfI, GetWert, SetWert, true);
            }
            #endregion

            #region Download
            BT_ApothekenEfiFactory.UeberschriftDruckausgabe.AddTo(expandererfI);

            BT_ErfassungsfeldInfo<bool?> ausgabeAngebotErfI = BT_ApothekenEfiFactory.AusgabeAngebot;
            // On first display the offer checkbox is set to true and pushed through SetWert, which
            // adds the three offer documents before the page is read back.
            if (vorabDokumentauswahl)
            {
                ausgabeAngebotErfI.Wert = true;
                SetWert(ausgabeAngebotErfI);
                vorabDokumentauswahl = false;
            }
            ausgabeAngebotErfI.AddTo(expandererfI, GetWert, SetWert, true);

            BT_ErfassungsfeldInfo<bool?> ausgabeVerbraucherinformationen = BT_ApothekenEfiFactory.AusgabeVerbraucherinformationen;
            ausgabeVerbraucherinformationen.AddTo(expandererfI, GetWert, SetWert, true);
            #endregion

            #region Buttons
            BT_ErfassungsfeldInfo buttonzeile = BT_BasisOF.GetButtonZeile();
            BT_ErfassungsfeldInfo<bool?> downLoadPDFbuttonErfI = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonDrucken", "PDF erstellen");
            downLoadPDFbuttonErfI.PflichtFeld = false;
            downLoadPDFbuttonErfI.Typ = BT_Typ.Button;
            downLoadPDFbuttonErfI.AddKennzeichen(BT_Kennzeichen.DBAutomatischErstellen);
            // With no document requested, a check message is attached to the offer checkbox and
            // the PDF button is shown in bold.
            if (!Daten.Dokumentanforderung.Any())
            {
                ausgabeAngebotErfI.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Pruefung, null, "Für die PDF-Erstellung bitte Dokumente auswählen."));
                downLoadPDFbuttonErfI.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);
            }
            ausgabeAngebotErfI.UpdateNoetig = true;
            ausgabeVerbraucherinformationen.UpdateNoetig = true;
            // The PDF button always starts unpressed. Its pressed state is not read in SetWert.
            downLoadPDFbuttonErfI.Wert = false;

            buttonzeile.Add(downLoadPDFbuttonErfI);
            BT_BasisOF.ButtonBerechnenHinzufügen(buttonzeile);
            expandererfI.Add(buttonzeile);
            #endregion

            return tabErfI;
        }

        #endregion

        #region EFI-Schnittstelle

        /// <summary>
        /// Applies every child of the expander in order. Heading and label rows carry keys that
        /// SetWert ignores.
        /// </summary>
        public void SetWertExpander(BT_ErfassungsfeldInfo expander)
        {
            foreach (BT_ErfassungsfeldInfo efi in expander.KindInfos)
            {
                SetWert(efi);
            }
        }
        /// <summary>
        /// Routes one field by its key into the data model. Unknown keys change nothing. The
        /// download checkboxes can return early, and the button row only sets druckenOK.
        /// </summary>
        public void SetWert(BT_ErfassungsfeldInfo efi)
        {
            BT_Produkt produkt = BavProdukt();
            BT_Rente garantieProdukt = LebenElementarProduktHV as BT_Rente;
            BT_Person person = VersichertePerson;

            switch (efi.Schluessel)
            {
                #region Firma
                // When the person has no employer yet, a legal entity with a new GUID is created
                // and linked before its name is set.
                case BT_ApothekenEfiFactory.NameApothekeSchluessel:
                    BT_Partner arbeitgeber = Daten.GetArbeitgeber(person.PartnerID).FirstOrDefault();
                    if (arbeitgeber == null)
                    {
                        arbeitgeber = new BT_JuristischePerson() { PartnerID = Guid.NewGuid().ToString() };
                        Daten.SetArbeitgeber(person, arbeitgeber);
                    }
                    arbeitgeber.Name = (efi as BT_ErfassungsfeldInfo<string>).Wert;
                    break;
                #endregion

                #region Person
                case BT_ApothekenEfiFactory.TitelSchluessel:
                    person.Titel = (efi as BT_ErfassungsfeldInfo<string>).Wert;
                    break;
                case BT_ApothekenEfiFactory.VornameSchluessel:
                    person.Vorname = (efi as BT_ErfassungsfeldInfo<string>).Wert;
                    break;
                case BT_ApothekenEfiFactory.NachnameSchluessel:
                    person.Name = (efi as BT_ErfassungsfeldInfo<string>).Wert;
                    break;
                // A new birth date changes the entry age, so term, expiry and contribution period
                // are recalculated at once.
                case BT_ApothekenEfiFactory.GeburtsdatumSchluessel:
                    person.Geburtsdatum_DateTime = (efi as BT_ErfassungsfeldInfo<DateTime?>).Wert;
                    DauernSetzen();
                    break;
                // The value is compared with the enum names. Any other text, including null,
                // leaves the stored gender unchanged.
                case BT_ApothekenEfiFactory.GeschlechtSchluessel:
                    string geschlecht = (efi as BT_ErfassungsfeldInfo<string>).Wert;
                    if (geschlecht == BT_ST_Geschlecht.Maennlich_1.ToString())
                    {
                        person.Geschlecht = BT_ST_Geschlecht.Maennlich_1;
                    }
                    else if (geschlecht == BT_ST_Geschlecht.Weiblich_2.ToString())
                    {
                        person.Geschlecht = BT_ST_Geschlecht.Weiblich_2;
                    }
                    break;
                #endregion

                #region Vertrag
                // The contribution is stored entirely by the subclass, for example through
                // beitragSetzen.
                case BT_ApothekenEfiFactory.BeitragMonatlichSchluessel:
                    SetWertKonkret(efi);
                    break;
                // Creates the duration object on first use. The value can be null and is stored as
                // given.
                case BT_ApothekenEfiFactory.RentengarantiezeitSchluessel:
                    if (garantieProdukt.Garantiezeit == null)
                    {
                        garantieProdukt.Garantiezeit = new BT_Dauer();
                    }
                    garantieProdukt.Garantiezeit.LaufzeitJahre = (efi as BT_ErfassungsfeldInfo<int?>).Wert;
                    break;
                #endregion

                #region Download
                // Checking adds the three offer documents and unchecking removes every request
                // carrying one of their keys. Afterwards, if no remaining request holds a document
                // that DruckstueckNotwendig accepts, all requests are cleared.
                case BT_ApothekenEfiFactory.AngebotAusgeben:
                    if ((efi as BT_ErfassungsfeldInfo<bool?>).Wert == true)
                    {
                        BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(produkt, TAA, BT_SeitenAuswahlInfo.Angebot(BavProdukt(), TAA).Schluessel, true);
                        BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(produkt, TAA, BT_SeitenAuswahlInfo.Verlaufswerte(BavProdukt(), TAA).Schluessel, true);
                        BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(produkt, TAA, BT_SeitenAuswahlInfo.ErlaeuterungenHinweise(BavProdukt(), TAA).Schluessel, true);
                    }
                    else if ((efi as BT_ErfassungsfeldInfo<bool?>).Wert == false)
                    {
                        Daten.Dokumentanforderung.RemoveAll(x => x.DokumentID.Any(y => y == BT_SeitenAuswahlInfo.Angebot(BavProdukt(), TAA).Schluessel
                                                                                    || y == BT_SeitenAuswahlInfo.Verlaufswerte(BavProdukt(), TAA).Schluessel
                                                                                    || y == BT_SeitenAuswahlInfo.ErlaeuterungenHinweise(BavProdukt(), TAA).Schluessel));
                    }
                    // The same keep-or-clear rule runs after both checking and unchecking, so a
                    // selection of only unneeded documents always ends up empty.
                    if (Daten.Dokumentanforderung.Any(x => x.DokumentID.Any(y => DruckstueckNotwendig(y))))
                    {
                        return;
                    }
                    Daten.Dokumentanforderung.Clear();
                    break;
                // Checking adds only those contract documents that the subclass marks as needed.
                // Unchecking removes all six keys whether or not they were added.
                case BT_ApothekenEfiFactory.VerbraucherinformationenAusgeben:
                    if ((efi as BT_ErfassungsfeldInfo<bool?>).Wert == true)
                    {
                        if (DruckstueckNotwendig(BT_SeitenAuswahlInfo.VvgInhaltsverzeichnis.Schluessel))
                        {
                            BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(produkt, TAA, BT_SeitenAuswahlInfo.VvgInhaltsverzeichnis.Schluessel, true);
                        }
                        if (DruckstueckNotwendig(BT_SeitenAuswahlInfo.Produktinformationsblatt.Schluessel))
                        {
                            BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(produkt, TAA, BT_SeitenAuswahlInfo.Produktinformationsblatt.Schluessel, true);
                        }
                        if (DruckstueckNotwendig(BT_SeitenAuswahlInfo.AllgemeineVertragsdaten.Schluessel))
                        {
                            BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(produkt, TAA, BT_SeitenAuswahlInfo.AllgemeineVertragsdaten.Schluessel, true);
                        }
                        if (DruckstueckNotwendig(BT_SeitenAuswahlInfo.Garantiewerte.Schluessel))
                        {
                            BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(produkt, TAA, BT_SeitenAuswahlInfo.Garantiewerte.Schluessel, true);
                        }
                        if (DruckstueckNotwendig(BT_SeitenAuswahlInfo.AllgemeineUndZusaetzlicheInformationenNLV(BavProdukt()).Schluessel))
                        {
                            BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(produkt, TAA, BT_SeitenAuswahlInfo.AllgemeineUndZusaetzlicheInformationenNLV(BavProdukt()).Schluessel, true);
                        }
                        if (DruckstueckNotwendig(BT_SeitenAuswahlInfo.Vertragsbedingungen.Schluessel))
                        {
                            BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(produkt, TAA, BT_SeitenAuswahlInfo.Vertragsbedingungen.Schluessel, true);
                        }
                    }
                    else if ((efi as BT_ErfassungsfeldInfo<bool?>).Wert == false)
                    {
                        Daten.Dokumentanforderung.RemoveAll(x => x.DokumentID.Any(y => y == BT_SeitenAuswahlInfo.VvgInhaltsverzeichnis.Schluessel
                                                                                     || y == BT_SeitenAuswahlInfo.Produktinformationsblatt.Schluessel
                                                                                     || y == BT_SeitenAuswahlInfo.AllgemeineVertragsdaten.Schluessel
                                                                                     || y == BT_SeitenAuswahlInfo.Garantiewerte.Schluessel
                                                                                     || y == BT_SeitenAuswahlInfo.AllgemeineUndZusaetzlicheInformationenNLV(BavProdukt()).Schluessel
                                                                                     || y == BT_SeitenAuswahlInfo.Vertragsbedingungen.Schluessel
                                                                                     ));

                    }
                    if (Daten.Dokumentanforderung.Any(x => x.DokumentID.Any(y => DruckstueckNotwendig(y))))
                    {
                        return;
                    }
                    Daten.Dokumentanforderung.Clear();
                    break;

                #endregion
                // A button row that contains the calculate button marks the offer as calculated,
                // so the next print does not recalculate.
                case "GruppeButtonZeile":
                    if (efi.KindInfos.Any(x => x.Schluessel == "ButtonBerechnen"))
                    {

                        druckenOK = true;

                    }
                    break;
            }


        }
        /// <summary>
        /// Does nothing without a birth date or entry age. Expiry equals start plus end age minus
        /// entry age in years, and the term is the difference of the calendar years. Example: end
        /// age 67 and entry age 40 give expiry 27 years after start and LaufzeitJahre 27.
        /// </summary>
        private void DauernSetzen()
        {
            BT_Produkt produkt = BavProdukt();
            BT_Rente garantieProdukt = LebenElementarProduktHV as BT_Rente;
            BT_Person person = VersichertePerson;
            DateTime? gebdatum = person.Geburtsdatum_DateTime;
            if (gebdatum != null)
            {


                // The entry age is read from the person relative to the main insurance, whose
                // start date was set in Init.
                int? gebdauer = person.GetEintrittsalterPerson(garantieProdukt).LaufzeitJahre;
                if (gebdauer != null)
                {
                    if (produkt.Dauer == null)
                    {
                        produkt.Dauer = new BT_Dauer();
                    }
                    if (garantieProdukt.Dauer == null)
                    {
                        garantieProdukt.Dauer = new BT_Dauer();
                    }
                    produkt.Ablauf_DateTime = garantieProdukt.Ablauf_DateTime = garantieProdukt.Beginn_DateTime.Value.AddYears((int)garantieProdukt.Endalter - (int)gebdauer);
                    // Product and main insurance share one new duration object. The contribution
                    // period then follows the same years and months.
                    produkt.Dauer = garantieProdukt.Dauer = new BT_Dauer() { LaufzeitJahre = ((DateTime)produkt.Ablauf_DateTime).Year - ((DateTime)produkt.Beginn_DateTime).Year };
                    SetBeitragDauer(produkt.Dauer.LaufzeitJahre, produkt.Dauer.LaufzeitMonate, produkt);
                }
            }

        }
        /// <summary>
        /// Input entry point for a whole page. The "Produkt" tab is unpacked into its expander, and
        /// other fields go straight to SetWert.
        /// </summary>
        public void SetWert(List<BT_ErfassungsfeldInfo> efis)
        {
            foreach (BT_ErfassungsfeldInfo efi in efis)
            {
                if (efi.Schluessel == "Produkt")
                {
                    BT_ErfassungsfeldInfo expander = efi.KindInfos.FirstOrDefault(x => x.Schluessel == "Expander");
                    if (expander != null)
                    {
                        // Any child besides the two download checkboxes and the button row counts
                        // as a data change and forces recalculation before the next print.
                        if (expander.KindInfos.Any(x => x.Schluessel != "AngebotAusgeben" && x.Schluessel != "VerbraucherinformationenAusgeben" && x.Schluessel != "GruppeButtonZeile"))
                        {
                            druckenOK = false;
                        }
                        SetWertExpander(expander);
                    }
                }
                else
                {
                    SetWert(efi);
                }


            }
        }


        /// <summary>
        /// Reads the value shown in a field by its key. A missing employer, an unset gender and
        /// unknown keys all give null.
        /// </summary>
        public object GetWert(BT_ErfassungsfeldInfo efi)
        {
            BT_Person person = VersichertePerson;
            BT_Rente garantieProdukt = LebenElementarProduktHV as BT_Rente;
            switch (efi.Schluessel)
            {
                case BT_ApothekenEfiFactory.NameApothekeSchluessel:
                    BT_Partner arbeitgeber = Daten.GetArbeitgeber(person.PartnerID).FirstOrDefault();
                    if (arbeitgeber != null)
                    {
                        return arbeitgeber.Name;
                    }
                    break;
                case BT_ApothekenEfiFactory.TitelSchluessel:
                    return person.Titel;
                case BT_ApothekenEfiFactory.VornameSchluessel:
                    return person.Vorname;
                case BT_ApothekenEfiFactory.NachnameSchluessel:
                    return person.Name;
                // Reading the birth date also recalculates durations as a side effect, which keeps
                // term and expiry consistent with the displayed date.
                case BT_ApothekenEfiFactory.GeburtsdatumSchluessel:
                    if (person.Geburtsdatum_DateTime != null)
                    {
                        DauernSetzen();
                    }
                    return person.Geburtsdatum_DateTime;
                case BT_ApothekenEfiFactory.GeschlechtSchluessel:
                    if (person.Geschlecht != null)
                    {
                        return person.Geschlecht.ToString();
                    }
                    break;
                case BT_ApothekenEfiFactory.BeitragMonatlichSchluessel:
                    return GetWertKonkret(BT_ApothekenEfiFactory.BeitragMonatlichSchluessel);
                case BT_ApothekenEfiFactory.RentengarantiezeitSchluessel:
                    if (garantieProdukt.Garantiezeit == null)
                    {
                        return null;
                    }
                    return garantieProdukt.Garantiezeit.LaufzeitJahre;
                // The offer checkbox is shown as checked when a request for the offer document
                // exists.
                case BT_ApothekenEfiFactory.AngebotAusgeben:
                    return Daten.Dokumentanforderung.Any(x => x.DokumentID.Any(y => y == BT_SeitenAuswahlInfo.Angebot(BavProdukt(), TAA).Schluessel));
                // The contract details checkbox reflects only the general contract data document,
                // not the other five keys it controls.
                case BT_ApothekenEfiFactory.VerbraucherinformationenAusgeben:
                    return Daten.Dokumentanforderung.Any(x => x.DokumentID.Any(y => y == BT_SeitenAuswahlInfo.AllgemeineVertragsdaten.Schluessel));
            }
            return null;
        }
        #endregion
        #region Hilfsmethoden
        /// <summary>
        /// Finds or creates two contribution entries, the total and the given type. Both get the
        /// same amount and the same collection period from the main insurance's start to its
        /// expiry. The main insurance's contribution list is then replaced by exactly these two
        /// entries.
        /// </summary>
        protected void beitragSetzen(decimal? beitrag, BT_EnumBeitragErweitert art)
        {
            BT_Produkt produkt = BavProdukt();
            BT_Rente garantieProdukt = LebenElementarProduktHV as BT_Rente;
            BT_Beitrag beitragsteuerfrei = produkt.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
            BT_Beitrag beitragsteuerpflichtig = produkt.Beitrag.FirstOrDefault(x => x.ArtID == art);
            if (beitragsteuerfrei == null)
            {
                produkt.Beitrag.Add(beitragsteuerfrei = new BT_Beitrag() { ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01, Waehrung = BT_ST_Waehrungsschluessel.Euro });
            }
            if (beitragsteuerpflichtig == null)
            {
                produkt.Beitrag.Add(beitragsteuerpflichtig = new BT_Beitrag() { ArtID = art, Waehrung = BT_ST_Waehrungsschluessel.Euro });
            }
            // Both entries get one shared period object. Expiry must already be set, for example
            // by DauernSetzen, or the period end stays empty.
            beitragsteuerfrei.Betrag = beitragsteuerpflichtig.Betrag
                = beitrag;
            beitragsteuerfrei.Erhebung = beitragsteuerpflichtig.Erhebung
                = new BT_Zeitraum()
                {
                    Von_DateTime = garantieProdukt.Beginn_DateTime,
                    Bis_DateTime = garantieProdukt.Ablauf_DateTime
                };
            // Clearing first avoids duplicate entries when the contribution is set again.
            garantieProdukt.Beitrag.Clear();
            garantieProdukt.Beitrag.Add(beitragsteuerfrei);
            garantieProdukt.Beitrag.Add(beitragsteuerpflichtig);
        }

        #endregion

        #region Efi-Schnittstelle

        #region Efi-Fabrik Apothken
        /// <summary>
        /// Field descriptions and keys for the input page. Each property builds a new object on
        /// every read, so changes made to a returned field do not affect later reads.
        /// </summary>
        internal static class BT_ApothekenEfiFactory
        {
            /// <summary>
            /// Plain label row with the required-field note.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<string> Pflichtfeldzeile
            {
                get
                {
                    return new BT_ErfassungsfeldInfo<string>() { Schluessel = "Pflichtfeldzeile", AnzeigeText = "Die mit * gekennzeichneten Angaben sind erforderlich.", Typ = BT_Typ.UeberschriftLabelKopf };
                }
            }

            internal const string NameApothekeSchluessel = "NameApotheke";
            internal static BT_ErfassungsfeldInfo<string> NameApotheke
            {
                get
                {
                    // The maximum length comes from the data model's Name field of the legal
                    // entity type.
                    return new BT_ErfassungsfeldInfo<string>() { Schluessel = NameApothekeSchluessel, AnzeigeText = "Name der Apotheke", Max = BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_JuristischePerson)) };
                }
            }
            internal const string TitelSchluessel = "Titel";
            internal static BT_ErfassungsfeldInfo<string> Titel
            {
                get
                {
                    return new BT_ErfassungsfeldInfo<string>() { Schluessel = TitelSchluessel, AnzeigeText = TitelSchluessel, Max = BT_Basis.GetMaxFeldlaenge(TitelSchluessel, typeof(BT_Person)) };
                }
            }

            internal const string VornameSchluessel = "Vorname";
            internal static BT_ErfassungsfeldInfo<string> Vorname
            {
                get
                {
                    return new BT_ErfassungsfeldInfo<string>() { Schluessel = VornameSchluessel, AnzeigeText = VornameSchluessel, Max = BT_Basis.GetMaxFeldlaenge(VornameSchluessel, typeof(BT_Person)) };
                }
            }
            internal const string NachnameSchluessel = "Nachname";
            internal static BT_ErfassungsfeldInfo<string> Nachname
            {
                get
                {
                    // The surname is stored in the person's Name property, so its length limit is
                    // taken from that property.
                    return new BT_ErfassungsfeldInfo<string>() { Schluessel = NachnameSchluessel, AnzeigeText = NachnameSchluessel, Max = BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_Person)) };
                }
            }

            internal const string GeburtsdatumSchluessel = "Geburtsdatum";
            internal static BT_ErfassungsfeldInfo<DateTime?> Geburtsdatum
            {
                get
                {

                    return new BT_ErfassungsfeldInfo<DateTime?>() { Schluessel = GeburtsdatumSchluessel, AnzeigeText = GeburtsdatumSchluessel, PflichtFeld = true };
                }
            }

            internal const string GeschlechtSchluessel = "Geschlecht";
            internal static BT_ErfassungsfeldInfo<string> Geschlecht
            {
                get
                {
                    // Starts from the shared gender field and makes male the default choice. First
                    // throws if that entry is missing from the selection list.
                    var geschlechtEFI = BT_BavEFIs.GetGeschlechtEfi(GeschlechtSchluessel);
                    geschlechtEFI.StandardWert = geschlechtEFI.AuswahlListe.First(x => x.Schluessel == BT_ST_Geschlecht.Maennlich_1.ToString()).Schluessel;
                    return geschlechtEFI;
                }
            }

            internal const string BeitragMonatlichSchluessel = "BeitragMonatlich";

            internal const string RentengarantiezeitSchluessel = "Rentengarantiezeit";
            internal static BT_ErfassungsfeldInfo<int?> Rentengarantiezeit
            {
                get
                {

                    // Allowed guarantee period is 10 to 20 years; Init's default of 10 is the
                    // lower bound.
                    return new BT_ErfassungsfeldInfo<int?>() { Schluessel = RentengarantiezeitSchluessel, AnzeigeText = RentengarantiezeitSchluessel, Min = 10, Max = 20, Einheit = "Jahren", PflichtFeld = true };
                }
            }



            #region Download
            internal const string AngebotAusgeben = "AngebotAusgeben";
            internal const string VerbraucherinformationenAusgeben = "VerbraucherinformationenAusgeben";
            /// <summary>
            /// Checkbox whose value GetWert derives from the document requests instead of storing
            /// it itself.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<bool?> AusgabeAngebot
            {
                get
                {
                    return new BT_ErfassungsfeldInfo<bool?>() { Schluessel = AngebotAusgeben, AnzeigeText = "Angebot" };
                }
            }
            internal static BT_ErfassungsfeldInfo<bool?> AusgabeVerbraucherinformationen
            {
                get
                {
                    return new BT_ErfassungsfeldInfo<bool?>() { Schluessel = VerbraucherinformationenAusgeben, AnzeigeText = "Vertragsdetails" };
                }
            }
            #endregion
            #region Überschriftszeugs
            /// <summary>
            /// Section headings that group the fields in the expander, all with the same heading,
            /// expander and label flags.
            /// </summary>
            internal static BT_ErfassungsfeldInfo UeberschriftArbeitgeber
            {
                get
                {
                    return new BT_ErfassungsfeldInfo()
                    {
                        Schluessel = "arbeitgeber",
                        AnzeigeText = "Arbeitgeber",
                        Kennzeichen = BT_Kennzeichen.Ueberschrift | BT_Kennzeichen.Expander | BT_Kennzeichen.MitLabels
                    };
                }
            }
            internal static BT_ErfassungsfeldInfo UeberschriftArbeitnehmer
            {
                get
                {
                    return new BT_ErfassungsfeldInfo()
                    {
                        Schluessel = "arbeitnehmer",
                        AnzeigeText = "Arbeitnehmer",
                        Kennzeichen = BT_Kennzeichen.Ueberschrift | BT_Kennzeichen.Expander | BT_Kennzeichen.MitLabels
                    };
                }
            }
            internal static BT_ErfassungsfeldInfo UeberschriftVertragsdaten
            {
                get
                {
                    return new BT_ErfassungsfeldInfo()
                    {
                        Schluessel = "vertragsdaten",
                        AnzeigeText = "Gewünschte Details",
                        Kennzeichen = BT_Kennzeichen.Ueberschrift | BT_Kennzeichen.Expander | BT_Kennzeichen.MitLabels
                    };
                }

            }
            internal static BT_ErfassungsfeldInfo UeberschriftDruckausgabe
            {
                get
                {
                    return new BT_ErfassungsfeldInfo()
                    {
                        Schluessel = "druckausgabe",
                        AnzeigeText = "Die Berechnung als PDF erstellen",
                        Kennzeichen = BT_Kennzeichen.Ueberschrift | BT_Kennzeichen.Expander | BT_Kennzeichen.MitLabels
                    };
                }
            }
            #endregion

            #region Konstanten
            internal const string Beitrag1 = "Beitrag1";
            internal const string Beitrag2 = "Beitrag2";
            internal const string Beitrag3 = "Beitrag3";
            internal const string Beitrag4 = "Beitrag4";
            internal readonly static decimal Betrag1 = 27.5M;

            internal readonly static decimal Betrag2 = 22.5M;

            internal readonly static decimal Betrag3 = 15M;

            internal readonly static decimal Betrag4 = 10M;
            #endregion
        }
        #endregion
        #endregion
    }
}
