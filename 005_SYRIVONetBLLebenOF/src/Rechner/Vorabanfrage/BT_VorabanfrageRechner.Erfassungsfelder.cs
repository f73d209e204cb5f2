/*
 * Builds the input-field tree for a risk pre-inquiry calculator module over the shared TAA object.
 * When the TAA arrives from another module, the constructor creates a sales product, makes sure
 * there is an insured person, and drops risk checks that lack one particular question complex. It
 * then marks the TAA as belonging to the calculator, sets a first-call flag in the technical data,
 * gives the inquiry an identifier and resets the per-view state. GetKompaktErfassungsfelder picks
 * one of two tree builders by user right. Both builders first consume the first-call flag and any
 * pending deletion of a check result, then nest all fields under a single module header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Logging;


namespace SYRIVO.Net.BL.LebenOF.Rechner.Vorabanfrage
{

    public partial class BT_VorabanfrageRechner : BT_LebenOF
    {

        public BT_VorabanfrageRechner(BT_TAA _taa)
            : base(_taa)
        {
            // Preparation runs when Modulname is null or names another module, so building the
            // calculator again for a TAA already marked as calculator does not create another
            // sales product.
            if (TAA.Modulname == null || TAA.Modulname != SYRIVO.Net.Global.Version.Modul.Rechner.ToString())
            {
                // The insured persons are read first, and any person created below is appended to
                // this same list, so the loop covers it too.
                List<BT_Person> vp = GetVersichertePersonen();
                TAA.NeuesVerkaufsproduktUndLebenProdukt();

                if (vp.Count == 0)
                {
                    // Without an insured person, a new person is created, made policyholder and
                    // counted as insured, so the tarif setup and risk-check loop have a person to
                    // work on.
                    BT_Person p = TAA.NeuePersonErstellenUndHinzufuegen();
                    TAA.SetVersicherungsNehmer(p);
                    vp.Add(p);
                }

                // Last() addresses the most recently appended sales product and gives it the
                // current tarif generation.
                TAA.Verkaufsprodukt.Last().SetTarifgeneration(BT_LebenBasis.AktuelleTarifgeneration);

                foreach (BT_Person p in vp)
                {
                    // A null result leaves the person's risk check untouched; deletion happens
                    // only when a result exists but contains no complex of kind Sonstige with that
                    // exact name.
                    var vorabFragenkomplexe = BT_BLAntragLeben.SucheErstelleRisikopruefungFuerVP(p);

                    if (vorabFragenkomplexe != null)
                    {
                        if (!vorabFragenkomplexe.Any(_f =>  _f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige
                                                                && _f.Bezeichnung == "Gesundheit und Risiko"))
                        {
                            p.LoescheRisikopruefung();
                        }
                    }

                }

            }

            // Runs on every construction; the module name it stores makes the next construction
            // skip the preparation block above.
            SetModulName();

            // An existing technical data entry is reused, otherwise a new one is created; in both
            // cases ErstAufruf is set to "true", and the object is added to the list only when
            // none of that type exists yet.
            BT_TechnischeDaten td = TAA.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();

            if (td == null)
            {
                td = new BT_TechnischeDaten();

            }
            td.SetzeWertZuSchluessel("ErstAufruf", "true");

            if (!TAA.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().Any())
            {
                TAA.ZusaetzlicheGeschaeftsvorgangDaten.Add(td);
            }

            if (TAA != null)
            {
                // A fresh GUID string is assigned only when no inquiry id exists;
                // GetErfassungsfelderNeueAnfrage later replaces any value that is not a decimal
                // number, so such a GUID is overwritten there.
                if (TAA.Vorabanfrage == null || TAA.Vorabanfrage.Length == 0)
                {
                    TAA.Vorabanfrage = Guid.NewGuid().ToString();
                }
            }

            RisikoPruefung();

            Produktauswahl = "";

            // Defaults to the value of the first option, so AuswahlArtBearbeitung must return at
            // least one entry or this throws.
            ArtDerBearbeitung = AuswahlArtBearbeitung()[0].Wert;

            ProduktauswahlGDAnfrage = "";

            CompassMeldungsText = "";

            LoeschenNichtMoeglich = false;

            setzeProduktzuordnung();


        }

        /// <summary>
        /// The four button and flow flags are reset only when TAA is present; the logging
        /// application name is set in every case.
        /// </summary>
        void SetModulName()
        {

            if (TAA != null)
            {
                TAA.Modulname = SYRIVO.Net.Global.Version.Modul.Rechner.ToString();
                ModulWechselButtonGedrueckt = false;
                SendeButtonGedrueckt = false;
                PruefenButtonGedrueckt = false;
                WeiteresVorgehenErlaubt = false;
            }
            
            Log4BT.Applikation = SYRIVO.Net.Global.Version.Modul.Rechner.ToString();
        }

        /// <summary>
        /// The dictionary is recreated on each call, so calling this again does not hit the
        /// duplicate-key exception that Add would throw on an existing map.
        /// </summary>
        void setzeProduktzuordnung()
        {
            produktzuordnung = new Dictionary<BT_LebenBasis.BT_EnumProdukteVorabanfrage, string>();

            produktzuordnung.Add(BT_LebenBasis.BT_EnumProdukteVorabanfrage.Berufsunfähigkeitsversicherung, "SBU2900C Selbstständige Berufsunfähigkeitsversicherung Comfort");
            produktzuordnung.Add(BT_LebenBasis.BT_EnumProdukteVorabanfrage.Krankentagegeldversicherung, "Krankentagegeldversicherung (TG6)");
            produktzuordnung.Add(BT_LebenBasis.BT_EnumProdukteVorabanfrage.Pflegeversicherung, "NP2910 PflegeRente");
            produktzuordnung.Add(BT_LebenBasis.BT_EnumProdukteVorabanfrage.Kapitalversicherung, "N2906 Kapitalversicherung konventionell, fester Auszahlungstermin");
            produktzuordnung.Add(BT_LebenBasis.BT_EnumProdukteVorabanfrage.Risikoversicherung, "N2901 Risiko-Leben, konstante Todesfallleistung");
            produktzuordnung.Add(BT_LebenBasis.BT_EnumProdukteVorabanfrage.Grundfähigkeitsversicherung, "SGU2900 Selbstständige Grundfähigkeitsversicherung");
            produktzuordnung.Add(BT_LebenBasis.BT_EnumProdukteVorabanfrage.KindervorsorgeVersicherung, "NF2910CR Biene Maja Junior Schutz Brief, ohne Versorger, Todesfallleistung, Rentengarantiezeit");
            produktzuordnung.Add(BT_LebenBasis.BT_EnumProdukteVorabanfrage.DreadDisease, "NES2900C Comfort-Risikoversicherung mit Absicherung von Tod und versicherten schweren Erkrankungen");
        }

        #region Propertys

        private bool WeiteresVorgehenErlaubt { get; set; }

        private bool PruefenButtonGedrueckt { get; set; }

        private bool ModulWechselButtonGedrueckt { get; set; }

        private bool SendeButtonGedrueckt { get; set; }

        /// <summary>
        /// When set, the next field build deletes the risk-check result on the Antrag and clears
        /// the flag, so the deletion happens once per request.
        /// </summary>
        private bool PruefergebnisLoeschen { get; set; }

        private bool LoeschenNichtMoeglich { get; set; }

        private bool FehlerBeimHochladen { get; set; }

        private string Produktauswahl { get; set; }

        private string ArtDerBearbeitung { get; set; }

        private string CompassMeldungsText { get; set; }

        private string ProduktauswahlGDAnfrage { get; set; }

        private bool AnlagenOffen { get; set; }

        private bool ProduktHinzugefuegt { get; set; }

        #endregion


        #region Workflow

        /// <summary>
        /// The module has a single workflow step, the price calculator step, shown under the
        /// pre-inquiry label and bound to the "Rechner" field set.
        /// </summary>
        public override List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            return new List<WorkFlowSchrittDaten>
            {
                new WorkFlowSchrittDaten
                {
                    WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Preisrechner,
                    DisplayName = "Risikovoranfrage",
                    IstVoreinstellungsSeite = false,
                    EfiName = "Rechner"
                }
            };
        }

        #endregion

        #region Erfassungsfelder

        /// <summary>
        /// Liefert ein Kompaktes Erfassungsfeld, enthält alle notwendigen Erfassungsfelder
        /// um einen goldenen Pfad durchlaufen zu könnnen.
        /// </summary>
        /// <param name="_pruefen">True bei Erfassungsfeldern der Kunden oder Antragsdaten zurückgeliefert werden sollen.</param>
        /// <returns></returns>
        public List<BT_ErfassungsfeldInfo> GetKompaktErfassungsfelder(bool _pruefen)
        {
            // Users holding the risk-check right get the in-house tree, everyone else the standard
            // tree; _pruefen is passed through unchanged.
            if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.LV_RisikopruefungErlaubt))
            {
                return GetTabVorabanfrageRechnerInhausErfassungsfeld(_pruefen);
            }
            else
            {
                return GetTabVorabanfrageRechnerErfassungsfeld(_pruefen);
            }

        }

        /// <summary>
        /// Erfassungsfeld erzeugen bei Auswahl "Neue Anfrage".
        /// </summary>
        /// <returns></returns>
        public List<BT_ErfassungsfeldInfo> GetErfassungsfelderNeueAnfrage()
        {
            List<BT_ErfassungsfeldInfo> efiList = new List<BT_ErfassungsfeldInfo>();

            // A missing id, or one that decimal.TryParse rejects under the current culture,
            // becomes "100000001"; for example, a GUID set by the constructor fails parsing and is
            // replaced, while "123" is kept.
            if (string.IsNullOrEmpty(TAA.Vorabanfrage))
            {
                TAA.Vorabanfrage = "100000001";
            }
            else
            {
                decimal wert;

                if (!decimal.TryParse(TAA.Vorabanfrage, out wert))
                {
                    TAA.Vorabanfrage = "100000001";
                }
            }

            BT_ErfassungsfeldInfo<string> voranfrageErfassungsfeld =
                BT_ErfassungsfeldFabrik.InfoString("VoranfrageNummer", "Voranfrage Nummer");

            voranfrageErfassungsfeld.Wert = TAA.Vorabanfrage;

            // The number is shown but cannot be edited.
            voranfrageErfassungsfeld.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

            efiList.Add(voranfrageErfassungsfeld);

            // Besides building the group, GetGruppeVermittler may add a new intermediary person to
            // the data.
            efiList.Add(GetGruppeVermittler());

            efiList.Add(GetErfassungsfeldKunde(true));

            efiList.Add(GetErfassungsfelderProdukt(true));

            // The first pre-check group's children are flattened into this list, but only when its
            // first child has children of its own; otherwise no pre-check fields appear here.
            if (GetErfassungsfelderVorabPruefung(true).Count > 0)
            {
                List<BT_ErfassungsfeldInfo> annehmenAblehnenListe = GetErfassungsfelderVorabPruefung(true)[0].KindInfos;

                if (annehmenAblehnenListe != null
                    && annehmenAblehnenListe.Count > 0
                    && annehmenAblehnenListe[0].KindInfos != null
                    && annehmenAblehnenListe[0].KindInfos.Count > 0)
                {
                    efiList.AddRange(GetErfassungsfelderVorabPruefung(true)[0].KindInfos);
                }
            }

            return efiList;
        }

        public BT_ErfassungsfeldInfo GetGruppeVermittler()
        {

            // The intermediary is linked to this inquiry through Funktion equal to the inquiry id;
            // a missing one is created with that Funktion and stored, so later calls find the same
            // person.
            BT_Partner v = Daten.GetVermittler().FirstOrDefault(_v => _v is BT_Person && (_v as BT_Person).Funktion == TAA.Vorabanfrage);

            BT_Person vermittler = null;

            if (v != null)
            {

                vermittler = v as BT_Person;
            }
            else
            {

                vermittler = new BT_Person();
                vermittler.Funktion = TAA.Vorabanfrage;
                Daten.GetVermittler().Add(vermittler);
            }
            BT_ErfassungsfeldInfo gv = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVermittler", "Vermittler");

            BT_ErfassungsfeldInfo<string> name = BT_BasisEfiFactory.NameVermittler;
            // Name and Namenszusatz3 are joined without a separator.
            name.Wert = vermittler.Name + vermittler.Namenszusatz3;

            gv.Add(name);

            BT_ErfassungsfeldInfo<string> email = BT_BasisEfiFactory.EmailVermittler;

            // The first connection of type Telefon or EMail_50 fills this field, so a phone number
            // lands in the email field when it comes first; with neither type present, the field
            // keeps its factory default.
            if (vermittler.Kommunikationsverbindung.Any(_kv => _kv.ArtID == BT_ST_Kommunikationstyp.Telefon ||
                _kv.ArtID == BT_ST_Kommunikationstyp.EMail_50))
            {
                email.Wert = vermittler.Kommunikationsverbindung.First(_kv => _kv.ArtID == BT_ST_Kommunikationstyp.Telefon ||
                _kv.ArtID == BT_ST_Kommunikationstyp.EMail_50).Kommunikationsadresse;

            }

            gv.Add(email);

            return gv;

        }

        /// <summary>
        /// Erfassungsfelder bei Ansicht innerhalb der Vorabanfrage, nicht versichert.
        /// </summary>
        /// <returns></returns>
        public List<BT_ErfassungsfeldInfo> GetTabVorabanfrageRechnerInhausErfassungsfeld(bool _pruefen)
        {
            List<BT_ErfassungsfeldInfo> efis = new List<BT_ErfassungsfeldInfo>();
           
            BT_ErfassungsfeldInfo efiModulInfo = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false, KundeAlsPerson);

            efis.Add(efiModulInfo);

            // A value of "true" is turned into "false" and any other value is removed, so the flag
            // survives two builds: the first sees "true", the second "false", and later ones find
            // no entry.
            if (TechnischeDaten.HatEintragMitSchluessel("ErstAufruf"))
            {
                if (TechnischeDaten.GetWertZuSchluessel("ErstAufruf") == "true")
                {
                    TechnischeDaten.SetzeWertZuSchluessel("ErstAufruf", "false");
                }
                else
                {
                    TechnischeDaten.LoescheEintrag("ErstAufruf");
                }
            }

            if (PruefergebnisLoeschen)
            {
                BT_LebenBasis.LoescheErgebnisRisikopruefung(Antrag);
                PruefergebnisLoeschen = false;
            }

            // The options come from AuswahlArtBearbeitung, the same source as the constructor's
            // default.
            BT_ErfassungsfeldInfo<string> Auswahl = BT_ErfassungsfeldFabrik.InfoComboBox("ArtAnfrage",
                                                         "Art der Bearbeitung ", AuswahlArtBearbeitung());

            Auswahl.UpdateNoetig = true;
            Auswahl.Typ = BT_Typ.catComboBoxOhneNameAttribut;

            // Getter and setter delegates bind the combo box to ArtDerBearbeitung, so a user
            // selection changes which branch is taken below on the next build.
            Auswahl.AddTo(efiModulInfo, ArtDerBearbeitung, GetWertAuswahlVoranfrageObj, SetWertAuswahlVoranfrageObj);

            // The date field is rebuilt on each call and always shows the current day.
            BT_ErfassungsfeldInfo<DateTime?> DatumAnfrage = new BT_ErfassungsfeldInfo<DateTime?>
            {
                Schluessel = "Datum",
                AnzeigeText = "Anfrage von",
                Wert = DateTime.Today
            };

            efiModulInfo.Add(DatumAnfrage);

            // Matches by substring, so any selection whose value contains "Neu" nests the
            // new-inquiry fields under the header.
            if (ArtDerBearbeitung.Contains("Neu"))
            {
                List<BT_ErfassungsfeldInfo> neu = GetErfassungsfelderNeueAnfrage();
                efiModulInfo.KindInfos.AddRange(neu);
            }

            var debugButtons = GetDebugButtonsFuerAngebotPlusReiter();
            if (debugButtons != null)
            {
                efiModulInfo.Add(debugButtons);
            }

            WarSchonAufProdukt = true;

            // The returned list holds only the module header; every other field is nested inside
            // it.
            return efis;
        }

        /// <summary>
        /// Erfassungsfelder bei Ansicht innerhalb der Vorabanfrage, nicht versichert.
        /// </summary>
        /// <returns></returns>
        public List<BT_ErfassungsfeldInfo> GetTabVorabanfrageRechnerErfassungsfeld(bool _pruefen)
        {
            // Attachments start closed on every build of this tree.
            AnlagenOffen = false;

            List<BT_ErfassungsfeldInfo> efis = new List<BT_ErfassungsfeldInfo>();

            BT_ErfassungsfeldInfo efiModulInfo = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false, KundeAlsPerson);

            efis.Add(efiModulInfo);

            if (TechnischeDaten.HatEintragMitSchluessel("ErstAufruf"))
            {
                if (TechnischeDaten.GetWertZuSchluessel("ErstAufruf") == "true")
                {
                    TechnischeDaten.SetzeWertZuSchluessel("ErstAufruf", "false");
                }
                else
                {
                    TechnischeDaten.LoescheEintrag("ErstAufruf");
                }
            }

            if (PruefergebnisLoeschen)
            {
                BT_LebenBasis.LoescheErgebnisRisikopruefung(Antrag);
                PruefergebnisLoeschen = false;
            }

            // The customer and product fields are grouped under a fixed Uid, so the group keeps
            // the same identity between builds.
            BT_ErfassungsfeldInfo Medishares = BT_ErfassungsfeldFabrik.InfoOberpunkt("KundeProdukt", "Kunde und Produkt");
            Medishares.Uid = "KundeProdukt";

            efiModulInfo.Add(Medishares);

            Medishares.KindInfos.Add(GetErfassungsfeldKunde(false));
            Medishares.KindInfos.Add(GetErfassungsfelderProdukt(false));

            // Unlike the new-inquiry path, the pre-check groups are added whole, without any check
            // on their contents.
            efiModulInfo.KindInfos.AddRange(GetErfassungsfelderVorabPruefung(false));

            BT_ErfassungsfeldInfo anlagen = GetAnlagenZumAntrag();
            // The attachments group is shown only when it has at least one entry.
            if (anlagen.KindInfos.Count > 0)
            {
                efiModulInfo.Add(anlagen);
            }

            List<BT_ErfassungsfeldInfo> weiteresVorgehen = GetErfassungsfelderWeiteresVorgehen();
            efiModulInfo.KindInfos.AddRange(weiteresVorgehen);

            var debugButtons = GetDebugButtonsFuerAngebotPlusReiter();
            if (debugButtons != null)
            {
                efiModulInfo.Add(debugButtons);
            }

            WarSchonAufProdukt = true;

            return efis;
        }

        #endregion
    }
}
