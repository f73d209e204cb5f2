/*
 * Takes the filled-in input fields of the offer, output and analysis tabs and writes their values
 * into the business data held in Daten, the people lists and the print-page selection.
 * SetWertAngebot is the entry point: it switches on each field's key and either recurses into
 * child fields or hands groups on to SetWertAngebotAusgabe, SetWertAnalyse or
 * SetWertFuerSeitenauswahl. The output-scope fields go through two paths:
 * SetWertFuerAngebotsausgabe runs the Setze* presets, and SetWertFuerSeitenauswahl sets individual
 * page entries and document requests. Many branches first clear Daten.Dokumentanforderung, so the
 * order in which fields arrive decides which document requests survive.
 */
#region using

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;

#endregion

namespace SYRIVO.Net.BL.KrankenOF
{
    public partial class BT_KrankenOF
    {
        /// <summary>Setz die ausgefüllten Erfassungsfelder in allen BIPRO-Objekten des Angebots</summary>
        /// <param name="erfassungInfo">die ausgefüllte Erfassungsfeld-Info</param>
        /// <param name="gevo">der Geschäftsvorgang dessen Angebotsteil aktuell bearbeitet wird</param>
        public void SetWertAngebot(BT_ErfassungsfeldInfo erfassungInfo, BT_Geschaeftsvorgang gevo)
        {
            // A missing field or business transaction is silently ignored rather than raising an
            // error, so callers get no signal that nothing was written.
            if (erfassungInfo == null) return;
            if (gevo == null) return;
            // Fields flagged by IstSetterNichtAufrufen are skipped together with their whole
            // subtree, because the recursive calls below never run for them.
            if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(erfassungInfo)) return;

            switch (erfassungInfo.Schluessel)
            {
                case "Ausgabe":
                case "ExpanderModulUeberschrift":
                    // erfassungInfo_ selects whose children are walked. It starts as the field
                    // itself and is replaced by a child keyed ExpanderModulUeberschrift if one
                    // exists, so a tab that wraps the expander is passed through one level deeper.
                    var erfassungInfo_ = erfassungInfo;
                    // Im Ausfuehrlichen Angebot befindet sich Reiter UmfAngebotAusfuehrlichesAngebot ueber dem Expander, der die Context Info traegt.
                    BT_ErfassungsfeldInfo kindInfoMitText = erfassungInfo.KindInfos.FirstOrDefault(ki => ki.Schluessel == "ExpanderModulUeberschrift");
                    if (kindInfoMitText != null) erfassungInfo_ = kindInfoMitText;

                    // Each child goes back through this same switch, so nested groups of any depth
                    // reach their matching case.
                    foreach (var erfassungInfo2 in erfassungInfo_.KindInfos)
                        this.SetWertAngebot(erfassungInfo2, gevo);
                    break;
                case "UmfangAusgabe":
                {
                        // A null text leaves both the business transaction and Daten unchanged.
                        // SetWertFuerAngebotsausgabe, which stores the selection and runs the
                        // preset, is reached only through the product loop.
                        var wert = erfassungInfo.WertText();
                        if (wert != null)
                        {
                            BT_UmfangDerAusgabeReiterAusgabe.SetUmfangDerAusgabeReiterAusgabe(wert, gevo);
                            // The product loop repeats the same call once per product. Its body
                            // does not read the product argument, so with zero products the
                            // selection is never stored and no preset runs.
                            foreach (BT_KrankenProdukt p in KrankenProdukte)
                            {
                                SetWertFuerAngebotsausgabe(erfassungInfo, p);
                            }
                        }
                        break;
                    }
                case "UmfangAusgabeAbschluss":
                {
                        // Mirrors the UmfangAusgabe case, but stores the value as the closing
                        // (Abschluss) scope instead of the offer scope.
                        var wert = erfassungInfo.WertText();
                        if (wert != null)
                        {
                            BT_UmfangDerAusgabeReiterAusgabe.SetUmfangDerAusgabeReiterAbschluss(wert, gevo);
                            foreach (BT_KrankenProdukt p in KrankenProdukte)
                            {
                                SetWertFuerAngebotsausgabe(erfassungInfo, p);
                            }
                        }
                        break;
                    }
                case "GruppeAngebotAntrag":
                    // Each page-selection child is handled on its own. SetWertFuerSeitenauswahl
                    // also recurses into that child's own children.
                    foreach (BT_ErfassungsfeldInfo ki in erfassungInfo.KindInfos) this.SetWertFuerSeitenauswahl(ki);
                    break;

                case "GruppeAnschrift":
                    // The shared address logic handles all child fields first. The loop below then
                    // assigns the name/first-name pair groups, which need a specific person and
                    // cannot be resolved by key alone.
                    var basisOF = new BT_BasisOF(Daten);
                    basisOF.SetWert(erfassungInfo.KindInfos);
                    //für Gruppen von Feldpaaren
                foreach (BT_ErfassungsfeldInfo ki in erfassungInfo.KindInfos)
                {
                    // A pair group addresses one person. Every field inside it is written to the
                    // object returned by getMinderjAnwaerter, and that lookup is repeated for each
                    // field.
                    if (ki.Schluessel == "GruppeNameVornameMinderjAnw")
                    {
                        foreach (BT_ErfassungsfeldInfo nvrk in ki.KindInfos)
                        {
                            //Unsere Minderjähr. Anwärterliste unterscheidet nicht nach Rolle also muss mit 
                            //Person ref angefragt werden speziell
                            var minderjAnwaerter = this.getMinderjAnwaerter();

                            SetWertPersonObj(nvrk, minderjAnwaerter);
                        }
                    }
                    if (ki.Schluessel == "GruppeNameVornamePartner")
                    {
                        foreach (BT_ErfassungsfeldInfo nvrp in ki.KindInfos)
                        {
                            //Unsere Partnerliste unterscheidet nicht nach Rolle also muss mit 
                            //Person ref angefragt werden speziell
                            var Partner = this.getPartner();
                            SetWertPersonObj(nvrp, Partner);
                        }
                    }

                    // Kinder auf Liste bringen
                    var kindListe =
                        PersonenListe.Where(
                            pers => pers.Partnerbeziehung != null &&
                                    pers.Partnerbeziehung.Any(beziehung => beziehung.Art == BT_EnumPartnerbeziehungBasis.Kind_03 ||
                                                                           beziehung.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05 ||
                                                                           beziehung.Art == BT_EnumPartnerbeziehungBasis.Stiefkind_04)).ToList();
                    int length = kindListe.Count;
                    for (int i = 0; i < length; i++)
                    {
                        // Group numbers start at 1 while list positions start at 0. With two
                        // children, GruppeNameVornameKind1 gets kindListe[0] and
                        // GruppeNameVornameKind2 gets kindListe[1], and a group
                        // GruppeNameVornameKind3 matches no child and is skipped.
                        if (ki.Schluessel == "GruppeNameVornameKind" + (i + 1))
                        {
                            foreach (BT_ErfassungsfeldInfo eldPaare in ki.KindInfos)
                            {
                                SetWertPersonObj(eldPaare, kindListe[i]);
                            }
                        }
                    }
                }
                break;

                case "GruppeAngebotsausgabe":
                    SetWertAngebotAusgabe(erfassungInfo.KindInfos);
                    // Returns instead of breaking. Nothing follows the switch, so the effect is
                    // the same.
                    return;

                case "GruppeAnalyse":
                    foreach (BT_ErfassungsfeldInfo ki in erfassungInfo.KindInfos)
                    {
                        // The current health-insurance fields are written to the customer first.
                        // SetWertAnalyse below visits the same group again with the person found
                        // by its PartnerID, so for a matching person that second write comes last.
                        if(ki.Schluessel == "GruppeDerzeitigeKV")
                        {
                           foreach (BT_ErfassungsfeldInfo ki1 in ki.KindInfos)
                           {
                                this.SetWertPerson(ki1, this.KundeAlsPerson);
                            }
                        }
                    }
                    this.SetWertAnalyse(erfassungInfo);
                    return;

                default:
                    // Any other key is treated as a single output field and is wrapped in a
                    // one-element list, so it takes the same key dispatch as grouped output
                    // fields.
                    SetWertAngebotAusgabe(new List<BT_ErfassungsfeldInfo> { erfassungInfo });
                    break;
            }
        }
                
        /// <summary>Setz die ausgefüllten Erfassungsfelder in allen Erfassungsfeldern</summary>
        /// <param name="erfassungsinfos">die Liste mit den ausgefüllten Erfassungsfelder-Infos</param>
        protected void SetWertAngebotAusgabe(List<BT_ErfassungsfeldInfo> erfassungsinfos)
        {
            // Fields are handled one by one, in list order. When a list holds both the encryption
            // flag and the standard-text flag, the one that comes later decides
            // StandardtextVerwenden.
            foreach (var erfassungsinfo in erfassungsinfos)
            {
                // Expander Angebot an Kunden verschluesselt versenden. 
                if (erfassungsinfo.Schluessel == "AngebotVerschluesseln")
                {
                    // WertBool can yield null. The check below clears the standard-text choice for
                    // both false and null, because only an explicit true keeps it.
                    this.Daten.AngebotVerschluesseln = erfassungsinfo.WertBool();
                    // Wenn Angebot nicht verschluesselt, soll kein Standardtext gesetzt werden!
                    if (this.Daten.AngebotVerschluesseln != true) this.Daten.StandardtextVerwenden = null;
                    foreach (BT_KrankenProdukt p in KrankenProdukte)
                    {
                        SetWertFuerAngebotsausgabe(erfassungsinfo, p);
                    }
                    // The continue skips the key chain below, so the encryption flag is never also
                    // passed to the page selection.
                    continue;
                }

                // Expander Angebot an Kunden verschluesselt versenden -> Passwort zur Verschluesselung
                if (erfassungsinfo.Schluessel == "PasswortEmailVersandVollstaendigeUnterlagenVVG")
                {
                    var passwort = erfassungsinfo.WertText();
                    // An empty or whitespace-only password is stored as null, not as an empty key.
                    Daten.PdfSchluessel1 = !String.IsNullOrWhiteSpace(passwort) ? passwort : null;
                }

                // Expander Angebot an Kunden verschluesselt versenden -> VersandMitStandardtext
                else if (erfassungsinfo.Schluessel == "VersandMitStandardtext")
                {
                    this.Daten.StandardtextVerwenden = erfassungsinfo.WertBool();
                }

                // Expander Angebot an Kunden verschluesselt versenden -> Empfaenger des Angebot ist der Kunde(Downloadbereich)
                else if (erfassungsinfo.Schluessel == "EMail" || erfassungsinfo.Schluessel == "EmailAdresseEmpfaengerKundeAngebotVerschluesselnSenden" || erfassungsinfo.Schluessel == "EmailAdresseEmpfaengerEmailVersandVollstaendigeUnterlagenVVG")
                {
                    var empfaengerKunde = this.Kunde;
                    // All three recipient address keys are written onto the customer partner
                    // (this.Kunde), with no role passed.
                    BT_BasisOF.SetWertPerson(erfassungsinfo, empfaengerKunde, null);
                }

                // Expander Angebot an Kunden verschluesselt versenden -> Email-Adresse des Vermittlers
                else if (erfassungsinfo.Schluessel == "EmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG" || erfassungsinfo.Schluessel == "EmailAdresseAbsenderVermittlerAngebotVerschluesselnSenden" || erfassungsinfo.Schluessel == "EmailAdresseCcAngebotVerschluesselnSenden")
                {
                    // At least one broker entry must exist in Daten.Vermittler before the address
                    // is written. An empty one is created when the list is empty, so GetVermittler
                    // has an object to return.
                    var vermittler = Daten.Vermittler.FirstOrDefault();

                    if (vermittler == null)
                    {
                        vermittler = new BT_Vermittler();
                        Daten.Vermittler.Add(vermittler);
                    }

                    BT_Partner emailAusgabeVermittler = this.Daten.GetVermittler().FirstOrDefault();
                    BT_BasisOF.SetWertPerson(erfassungsinfo, emailAusgabeVermittler, null);
                }
                else
                {
                    // Every key not matched above falls through to the page selection, which also
                    // recurses into its children.
                    this.SetWertFuerSeitenauswahl(erfassungsinfo);
                }
            }
        }

        /// <summary>
        /// Walks the analysis groups. Each group names its person through a PartnerID data pair.
        /// The lookup yields null when no entry in PersonenListe has that ID, and that null is then
        /// passed on to the setters.
        /// </summary>
        protected void SetWertAnalyse(BT_ErfassungsfeldInfo erfassungInfo)
        {
            foreach (var ki in erfassungInfo.KindInfos)
            {
                // Person zur Partner-ID der Gruppe ermitteln
                var gruppe = ki;
                var persID = gruppe.GetDatenPaarWertZuSchluessel(BT_DatenPaarEnum.PartnerID.ToString());
                var person = PersonenListe.FirstOrDefault(p => p.PartnerID == persID);

                // Contains rather than equality, so numbered or suffixed variants of the group
                // key, one per person, all match here.
                if (ki.Schluessel.Contains("GruppeDerzeitigeKV"))
                {
                    foreach (BT_ErfassungsfeldInfo eldPaare in ki.KindInfos)
                    {
                        Trace.WriteLine("SetWertAnalyse: " + eldPaare.Schluessel);
                        this.SetWertPerson(eldPaare, person);
                    }
                }

                else if (ki.Schluessel == "UeberschriftWeitereThemenbereiche")
                { 
                // These topics are always written for the policyholder ID (VN_ID), not for the
                // person taken from the group's PartnerID.
                this.SetWertBeratungPerson(ki.KindInfos, this.VN_ID);
                }

                else if (ki.Schluessel.Contains("GruppeBeratungsergebnis") || ki.Schluessel.Contains("GruppeBeendigungBestehenderVers"))
                {
                    foreach (var info in ki.KindInfos)
                    {
                        // Each child of a consultation-result or termination group is set for the
                        // group's person, one field at a time.
                        this.SetWertBeratung(info, person);
                    }
                }

                //Analysen
                else if (ki.Schluessel.Contains("GruppeAnalyseEintrag") || ki.Schluessel == "GruppeBedarfsanalyse" || ki.Schluessel == "GruppeSachkunde")
                {
                    // The PartnerID is read again directly from the group's data pairs and passed
                    // as a raw value. A group without that pair is skipped entirely.
                    var datenPaarPartnerID = ki.DatenPaare.FirstOrDefault(datenPaar => datenPaar.Schluessel == BT_DatenPaarEnum.PartnerID.ToString());

                    if (datenPaarPartnerID != null)
                    {
                        SetWertBeratungPerson(ki.KindInfos, datenPaarPartnerID.Wert);
                    }
                }
            }
        }
        /// <summary>Setzt die Ausgabe-Erfassungsfelder in die GV-Objekte</summary>
        /// <param name="erfassungInfo">das Eingabeformular info infoklasse</param>
        /// <param name="produktbaustein">zu welchem der Wert eingegeben werden kann; 
        /// null wenn der Wert sich auf ein Produkt, sondern sich sich z.B. auf den BiproVorgang bezieht</param>
        public void SetWertFuerAngebotsausgabe(BT_ErfassungsfeldInfo erfassungInfo, BT_Produktbaustein produktbaustein)
        {
            // Maps the chosen output scope to a preset. produktbaustein is not read in this body,
            // so repeated calls with different products give the same result.
            if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(erfassungInfo)) return;

            switch (erfassungInfo.Schluessel)
            {
                // Reiter Ausgabe
                // Auswahlliste
                case "UmfangAusgabe":
                {
                    // The document requests and files are discarded only when the field reports a
                    // change, so a resend of the same value keeps the existing requests.
                    if (BT_DMSchnittstelleErweiterungen.IstAktualisiert(erfassungInfo))
                    {
                        Daten.Dokumentanforderung.Clear();
                        Daten.Datei.Clear();
                    }

                    // An unchanged null text leaves Daten.Dokumentenauswahl as it was. A value
                    // with no matching branch is still stored, but no preset runs.
                    var wert = erfassungInfo.WertText();
                    if (wert != null)
                    {
                        //Auswahlliste belegen
                        Daten.Dokumentenauswahl = wert;

                        if (wert == BT_Enumerationen.BT_UmfangAusgabe.FuerKunde.ToString())
                        {
                            this.SetzeAusgabeAusfuehrlichesAngebot();
                        }

                        else if (wert == BT_Enumerationen.BT_UmfangAusgabe.KurzausgabeFuerKunde.ToString())
                        {
                            this.SetzeKurzausgabeFuerAngebot();
                        }

                        else if (wert == BT_Enumerationen.BT_UmfangAusgabe.VollstaendigeUnterlagenVVG.ToString())
                        {
                            this.SetzeAusgabeVollstaendigGemaessVVG();
                        }

                        else if (wert == BT_Enumerationen.BT_UmfangAusgabe.AntragsmodellZumAngebotGemaessVorstandsbeschluss.ToString())
                        {
                            this.SetzeAusgabeFuerAntrag();
                        }
                        
                        else if (wert == BT_Enumerationen.BT_UmfangAusgabe.ModellabschlussFuerKunde.ToString())
                        {
                            // The customer model closing uses the same short preset as the
                            // customer short output.
                            this.SetzeKurzausgabeFuerAngebot();
                        }
                    }
                }
                break;

                case "UmfangAusgabeAbschluss":
                {
                    // The same flow as UmfangAusgabe, but the chosen value is stored in
                    // DokumentenauswahlAbschluss.
                    if (BT_DMSchnittstelleErweiterungen.IstAktualisiert(erfassungInfo))
                    {
                        Daten.Dokumentanforderung.Clear();
                        Daten.Datei.Clear();
                    }

                    var wert = erfassungInfo.WertText();
                    if (wert != null)
                    {
                        //Auswahlliste belegen
                        this.Daten.DokumentenauswahlAbschluss = wert;

                        if (wert == BT_Enumerationen.BT_UmfangAusgabe.FuerKunde.ToString())
                        {
                            this.SetzeAusgabeAusfuehrlichesAngebot();
                        }

                        else if (wert == BT_Enumerationen.BT_UmfangAusgabe.KurzausgabeFuerKunde.ToString())
                        {
                            this.SetzeKurzausgabeFuerAngebot();
                        }

                        else if (wert == BT_Enumerationen.BT_UmfangAusgabe.VollstaendigeUnterlagenVVG.ToString())
                        {
                            this.SetzeAusgabeVollstaendigGemaessVVG();
                        }

                        else if (wert == BT_Enumerationen.BT_UmfangAusgabe.AntragsmodellZumAngebotGemaessVorstandsbeschluss.ToString())
                        {
                            this.SetzeAusgabeFuerAntrag();
                        }
                        else if (wert == BT_Enumerationen.BT_UmfangAusgabe.ModellabschlussFuerKunde.ToString())
                        {
                            this.SetzeKurzausgabeFuerAngebot();
                        }

                    }
                }
                break;
            }
        }

        /// <summary>Setzt die Erfassungsfelder der Seitenauswahl in die GV-Objekte</summary>
        /// <param name="erfassungInfo">das Eingabeformular info infoklasse</param>
        public void SetWertFuerSeitenauswahl(BT_ErfassungsfeldInfo erfassungInfo)
        {
            // Children are processed before the parent's own key. A preset set by the parent scope
            // field therefore runs after, and overrides, any page entries its children have just
            // set.
            if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(erfassungInfo)) return;

            if (erfassungInfo.KindInfos.Count > 0)
            {
                erfassungInfo.KindInfos.ForEach(SetWertFuerSeitenauswahl);
            }

            // Each cast yields null unless the field has exactly that value type, so string cases
            // and bool cases each check their own variable before use.
            var eingabeFeldStringAuswahlliste = erfassungInfo as BT_ErfassungsfeldInfo<string>;
            var eingabeFeldBool = erfassungInfo as BT_ErfassungsfeldInfo<bool?>;

            switch(erfassungInfo.Schluessel)
            {
                case "UmfangAusgabe":
                case "UmfangAusgabeAbschluss":
                        // A null selection leaves everything untouched. Otherwise all document
                        // requests and generated PDFs are dropped before the new scope's pages are
                        // set.
                        if ((eingabeFeldStringAuswahlliste != null) && 
                            (eingabeFeldStringAuswahlliste.Wert != null))
                        {
                            Daten.Dokumentanforderung.Clear();
                            BT_Basis.LoeschePdf(Daten);

                            // Das angebot und der abschluss sind beide auf dem serOF verteilt, d.h. nach der aktualisierung wurde nicht mehr unterschieden
                            // ob ein angebot oder abschluss von der schnittstelle geschickt wurde.
                            if (erfassungInfo.Schluessel == "UmfangAusgabe") Daten.Dokumentenauswahl = eingabeFeldStringAuswahlliste.Wert;
                            else Daten.DokumentenauswahlAbschluss = eingabeFeldStringAuswahlliste.Wert;
                            
                            // FuerKunde is checked in its own if, outside the else-if chain that
                            // starts with KurzausgabeFuerKunde. The values differ, so at most one
                            // branch still runs, and both select only the offer page.
                            var wert = eingabeFeldStringAuswahlliste.WertText();
                            if (wert == BT_Enumerationen.BT_UmfangAusgabe.FuerKunde.ToString())
                            {
                                SetSeitenAuswahlEintrag("Angebot", true, false);
                            }

                            if (wert == BT_Enumerationen.BT_UmfangAusgabe.KurzausgabeFuerKunde.ToString())
                            {
                                SetSeitenAuswahlEintrag("Angebot", true, false);
                            }

                            else if (wert == BT_Enumerationen.BT_UmfangAusgabe.VollstaendigeUnterlagenVVG.ToString())
                            {
                                this.SetzeVollständigeSeitenauswahl();
                            }
                            
                            else if (wert == BT_Enumerationen.BT_UmfangAusgabe.ModellabschlussFuerKunde.ToString())
                            {
                                SetSeitenAuswahlEintrag("Angebot", true, false);
                            }


                            else if (wert == BT_Enumerationen.BT_UmfangAusgabe.AntragsmodellZumAngebotGemaessVorstandsbeschluss.ToString())
                            {
                                // The application model runs the same preset used by the output
                                // path instead of a page-entry call.
                                this.SetzeAusgabeFuerAntrag();
                            }
                        }
                        break;

                case "Angebot":
                case"ErlaeuterungenHinweise":
                case "Anschreiben":
                case "AnschreibenIndividuell":
                case "Beratungsbogen":
                case"EinwilligungTelefonEmail":
                case"VerzichtetAufErklaerung":
                case "Antrag":
                case "KrankenVVG":
                case "VVGINhaltsverzeichnis":
                case "Produktinformationsblatt":
                case "AllgemeineUndZusaetzlicheInformationen":
                case "VertragsspezifischeInformationen":
                case "Vertragsbedingungen":
                case "VeraenderungsmeldungGruppenvertrag":
                case "AufnahmeantragUfbUmu":
                case "AufnahmeantragBaf":
                case "Verbandsprofil":
                case "Mitgliedserklaerung":
                case "MitgliedserklaerungFreiwVers":
                case "AngabenFeststellungFamilienvers":
                case "Inhaltsverzeichnis":
                case "Dienstleisterliste":
                case "BkvErfassungsbogen":
                case "SepaLastschriftmandat":
                case "Datenschutzerklaerung":
                case "VereinbarungGehaltsumwandlung":
                case "AntragFamilienangehoerige":
                case "DatenmeldeblattMitarbeiter":
                case "PolicierungsCheckliste":
                case "ProspektBKV":
                case "KundeninfoBKV":
                case "KV825":
                case "KV826":
                case "KV827":
                    // Individual page checkboxes take effect only when the current scope is
                    // Individuell. Under any preset scope, ticking a page changes nothing.
                    var Auswahl = BT_UmfangDerAusgabeReiterAusgabe.Create(Daten);
                    if (Auswahl != null && Auswahl.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel)
                    {
                        if (eingabeFeldBool != null && eingabeFeldBool.Wert != null)
                        {
                            // The third argument is true here and false in the preset calls above,
                            // which separates user ticks from entries set by a preset.
                            this.SetSeitenAuswahlEintrag(erfassungInfo.Schluessel, (bool)eingabeFeldBool.Wert, true);
                        }
                    }
                    break;
                case "AnschreibenIndividuellFreitext":
                {
                        // Finds the first request that lists the BKV customer-information page and
                        // belongs to the first sales product. It finds none when there is no sales
                        // product or no such request yet, and then the free text is dropped.
                        var docAnfListe = this.Daten.Dokumentanforderung.FirstOrDefault(docanf => Verkaufsproduktlist.FirstOrDefault() != null && (docanf.DokumentID.Any(str => str.Equals(BT_Enumerationen.SeitenID.KundeninformationBKV.ToString())) && docanf.ProduktID != null && docanf.ProduktID.Equals(Verkaufsproduktlist.FirstOrDefault().ID)));

                    if (docAnfListe != null)
                    {
                        if (eingabeFeldStringAuswahlliste != null) docAnfListe.Freitext = eingabeFeldStringAuswahlliste.Wert;
                    }
                }
                    break;

                // Reiter Kundeninformationen
                case "Kundeninformationsseiten":
                    foreach (var ki in erfassungInfo.KindInfos)
                    {
                        // Each child key names one customer-information page, built for the first
                        // sales product list entry. An unset checkbox (null) counts as false, so
                        // the page request is deleted.
                        var docAnfListe = new List<BT_Dokumentanforderung> { BT_Basis.ErzeugeKundenInfoDokAnfFuerProdukt(ki.Schluessel, Verkaufsproduktlist.FirstOrDefault()) };

                        this.DokAnfListeDruckenOderLoeschen(TAA, docAnfListe, ki.WertBool() ?? false);
                    }
                    break;

                // Reiter Zusatzabkommen
                case "GruppeZusatzerklaerungen":
                     // Supplementary declarations are built for the first health product in the
                     // first sales product list. With no sales product list the whole group is
                     // ignored.
                     var produktlist = this.Verkaufsproduktlist.FirstOrDefault();
                     if (produktlist != null)
                     {
                        foreach (var ki in erfassungInfo.KindInfos)
                        {
                            var docAnfListe = new List<BT_Dokumentanforderung> { BT_Basis.ErzeugeKundenInfoDokAnfFuerProdukt(ki.Schluessel, produktlist.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault()) };

                            this.DokAnfListeDruckenOderLoeschen(TAA, docAnfListe, ki.WertBool() ?? false);
                        }
                    }
                    break;
            }

            // A second, separate switch, so AntragUmfang is checked even for keys the first switch
            // already handled.
            switch (erfassungInfo.Schluessel)
            {
                // Reiter Antrag
                case "AntragUmfang":
                {
                    if (eingabeFeldStringAuswahlliste != null &&
                        eingabeFeldStringAuswahlliste.Wert != null)
                    {
                        // Clears the requests before the application scope is stored. Scope values
                        // with no branch below end with an empty request list.
                        Daten.Dokumentanforderung.Clear();
                        BT_UmfangDerAusgabeReiterAbschluss.SetUmfangAusgabe(eingabeFeldStringAuswahlliste.Wert, Daten);
                        
                        if (eingabeFeldStringAuswahlliste.Wert == BT_Enumerationen.BT_UmfangAusgabe.KurzausgabeFuerKunde.ToString())
                        {
                            this.SetSeitenAuswahlEintrag("Antrag", true, false);
                        }

                        else if (eingabeFeldStringAuswahlliste.Wert == BT_Enumerationen.BT_UmfangAusgabe.VollstaendigeUnterlagenVVGAbschluss.ToString())
                        {
                            // The application full-documents value carries its own Abschluss enum
                            // entry, which is distinct from the offer-side
                            // VollstaendigeUnterlagenVVG.
                            this.SetzeVollständigeSeitenauswahl();
                        }
                    }
                }
                break;
            }

        }

        /// <summary>Setz's den Haken für eine Kundeninformationsdokument</summary>
        /// <param name="kundeninfoEnum">der Schluessel für die Kundeninfoseite</param>
        /// <param name="druckenOderLoeschen">true wenn drucken; false wenn die bestehende Dokumentanforderungen löschen</param>
        /// <param name="produktbaustein">zu welchem der Wert eingegeben werden kann; 
        /// null wenn der Wert sich auf ein Produkt, sondern sich sich z.B. auf den BiproVorgang bezieht</param>
        public void SetzeKundenInformationen(string kundeninfoEnum, bool druckenOderLoeschen, BT_Produktbaustein produktbaustein)
        {
            // Wraps the single request in a list so it can go through the same print-or-delete
            // helper as the grouped page loops. Passing false removes existing matching requests
            // instead of adding one.
            var docAnfListe = new List<BT_Dokumentanforderung> { BT_Basis.ErzeugeKundenInfoDokAnfFuerProdukt(kundeninfoEnum, produktbaustein) };
            DokAnfListeDruckenOderLoeschen(this.TAA, docAnfListe, druckenOderLoeschen);
        }

    }
}
