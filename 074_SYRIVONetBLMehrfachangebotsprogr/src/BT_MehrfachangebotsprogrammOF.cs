/*
 * Drives a multi-offer front end for life insurance. The user picks a product type on the general
 * tab, and the class builds a matching life calculator and passes tab layouts, entered values, and
 * screen, print and PDF output through to it. The state is shared in two places: the transaction
 * in Daten and the calculator in aktuelleRechnerInstanz. Most entry points first call
 * ErstelleRechner, which reads the selected key from Daten and rebuilds the calculator around that
 * same data. If the stored product already has the selected type, it is reused; otherwise a
 * factory calculator supplies a new product that is copied into the current application. The
 * constructors seed an empty transaction with a default care-pension application.
 */
#region Using-Direktiven

using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BestandsaktionLeben;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.LebenOF.Rechner.BieneMaja;
using SYRIVO.Net.BL.LebenOF.Rechner.Kapitaltarife;
using SYRIVO.Net.BL.LebenOF.Rechner.BasisRente;
using SYRIVO.Net.BL.LebenOF.Rechner.PrivateRente;
using SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente;
using SYRIVO.Net.BL.LebenOF.Rechner.BU;
using SYRIVO.Net.BL.LebenOF.Rechner.Bestattungsvorsorge;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.LebenOF.Rechner.PflegeRente;

using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Version;

#endregion


namespace SYRIVO.Net.BL.MehrfachangebotsprogrammOF
{
    /// <summary>
    /// Front-end controller for the multi-offer program. It inherits transaction handling from
    /// BT_Leben, forwards the IBT_Oberflaechensteuerung members to that base, and keeps one current
    /// calculator. That calculator is replaced each time the selected product type is evaluated
    /// again and one of the known keys matches.
    /// </summary>
    public class BT_MehrfachangebotsprogrammOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_MehrfachangebotsprogrammOF
    {
        #region Konstanten
        /// <summary>
        /// Bezeichnung im Tab laut Testfall
        /// </summary>
        private const string BezeichnungTabAngebot = "AngebotPlus";

        private const string FehlerAktionsNameNichtEindeutig = "Der eingegebene Aktionsname wird bereits benutzt";
        private const string FehlerAktionsNummerNichtEindeutig = "Die eingegebene Aktionsnummer wird bereits benutzt";
        private const string LogMeldungEntfernenDerAktion = "Entfernen der Aktion";
        private const string LogMeldungErfolgreich = "erfolgreich";
        private const string LogMeldungNichtErfolgreich = "nicht erfolgreich";
        private const string LogMeldung = " Meldung: ";
        private const string HinweisKeineAuswahlliste = "Es stehen keine Einträge zur Auswahl.";
        private const string HinweisAktionFreigeschaltet = "Bitte beachten Sie, dass diese Aktion bereits freigeschaltet ist.";

        /// <summary>
        /// Schlüssel der auswählbaren Rechner
        /// </summary>
        private const string PflegeRente = "PflegeRente";
        /// <summary>
        /// These keys, together with PflegeRente above, are compared in ErstelleRechner against the
        /// selection read from the transaction. A key must equal the selection value exactly. If no
        /// key matches, no builder runs and the previous calculator stays in place.
        /// </summary>
        private const string Berufsunfaehigkeit = "Berufsunfaehigkeit";
        private const string BasisRente = "BasisRente";
        private const string PrivatRente = "PrivatRente";
        private const string ZulagenRenteIdentifier = "ZulagenRente";
        private const string KapitalLebensversicherungIdentifier = "Risiko-/Kapitaltarife";
        private const string KinderversorgungIdentifier = "Kinderversorgung";
        private const string BestattungsvorsorgeIdentifier = "Bestattungsvorsorge";
        #endregion

        #region Felder und Eigenschaften

        #region Felder

        /// <summary>
        /// Konstante für die Fehlerausgabe mit der Log4BT-Klasse
        /// </summary>
        public const string FehlerHinweis = "Fehler bei";

        /// <summary>
        /// Instanz des ausgewählten Rechners
        /// </summary>
        public BT_LebenOF aktuelleRechnerInstanz;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Gibt die aktuellen Bestandsaktionsdaten zurück
        /// </summary>
        public BT_BestandsaktionDaten AktuelleBestandsaktionDaten
        {
            get 
            {
                // Returns the first BT_BestandsaktionDaten entry among the additional transaction
                // data, or null if there is none. Any further entries of that type are ignored by
                // the getter.
                return Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().FirstOrDefault();
            }

            set
            {
                // The matches are copied with ToList before removal, because removing from a
                // collection while enumerating it directly throws. Every entry of this type is
                // removed, so after the setter runs at most one remains.
                foreach (var item in Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().ToList())
                {
                    Daten.ZusaetzlicheGeschaeftsvorgangDaten.Remove(item);
                }
                // Assigning null clears the entry completely. The calculator builders rely on this
                // when they write back the value they read before replacing the product: exactly
                // the prior single entry is restored, or none if there was none.
                if (value != null)
                {
                    Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(value);
                }
            }
        }

        #endregion Eigenschaften

        #endregion Felder und Eigenschaften

        #region Konstruktoren

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_MehrfachangebotsprogrammOF()
        {
            // Builds a default application only when Daten is still null at this point. The
            // logging application name is set afterwards in any case.
            InitialisiereStandardAntrag();
            Log4BT.Applikation = Modul.LV_Aktion.ToString(); 
        }

        /// <summary>
        /// Überladener Konstruktor
        /// </summary>
        /// <param name="_taa">TAA-Objekt</param>
        public BT_MehrfachangebotsprogrammOF(BT_TAA _taa) : base(_taa)
        {
            // When the base constructor was given a TAA, the default application is built only if
            // Daten is still null after it ran. Otherwise the given data are kept unchanged.
            InitialisiereStandardAntrag();
            Log4BT.Applikation = Modul.LV_Aktion.ToString(); 
        }

        #endregion

        #region Methoden

        #region Öffentliche Methoden

        /// <summary>
        /// Setzt den Tarifierungsoptionen aus dem RahmenKunden die 
        /// Parameter, die gesetzt werden müssen
        /// </summary>
        /// <param name="externeInformationenBase64codiert"></param>
        public virtual void SetExterneDaten(string externeInformationenBase64codiert)
        {

        }

        /// <summary>
        /// Definiert eine Beispielstruktur für Rahmenkundrechner
        /// </summary>
        /// <returns></returns>
        public virtual RahmenKundenrechner GetRahmenKundenrechner()
        {
            // Only the workflow is filled, from GetWorkFlow, which returns null unless a subclass
            // overrides it. The instructions get an empty step list rather than null.
            RahmenKundenrechner rahmenKundenRechner = new RahmenKundenrechner();
            rahmenKundenRechner.Workflow = GetWorkFlow();
            rahmenKundenRechner.Anleitung = new Anleitung();
            rahmenKundenRechner.Anleitung.Arbeitsschritte = new List<string>();
            return rahmenKundenRechner;
        }

        /// <summary>
        /// Methode zum bestücken des Workflow
        /// </summary>
        /// <returns></returns>
        public virtual List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            return null;
        }

        /// <summary>
        /// Begrenzungen für Tabulatoren
        /// </summary>
        /// <param name="tabSchluessel">TabSchluessel des aufgerufenen Tabs</param>
        /// <param name="pruefen">Boolscher Schalter, ob neu berechnet werden soll.</param>
        /// <returns>Abstrakte Ebene zur Übernahme der Eingabewerte zurück in die Oberfläche</returns>
        public BT_ErfassungsfeldInfo GetTabErfassungsfeld(string tabSchluessel, bool pruefen)
        {
            // Unknown tab keys fall through to the default branch, and the method returns null for
            // them.
            BT_ErfassungsfeldInfo tabErfassungsfeld = null;

            switch (tabSchluessel)
            {
                case "Allgemein":
                    tabErfassungsfeld = new BT_ErfassungsfeldInfo() { Schluessel = tabSchluessel };
                    // Only the general and person tabs are marked for checking on next. The offer
                    // tab also recalculates on next, while the output and closing tabs carry no
                    // flag.
                    tabErfassungsfeld.AddKennzeichen(BT_Kennzeichen.PruefenBeiWeiter);
                    // The general tab holds the product selection. The person, offer and output
                    // tabs below first build the calculator from that selection and return its
                    // field trees, so their content follows the chosen product type.
                    tabErfassungsfeld.KindInfos = ReiterProduktAuswahl();
                    break;
                case "Personen":
                    tabErfassungsfeld = new BT_ErfassungsfeldInfo() { Schluessel = tabSchluessel };
                    tabErfassungsfeld.AddKennzeichen(BT_Kennzeichen.PruefenBeiWeiter);
                    tabErfassungsfeld.KindInfos = ReiterMusterkundeGeneric();
                    break;
                case "AngebotAngebotPlus":
                    tabErfassungsfeld = new BT_ErfassungsfeldInfo() { Schluessel = tabSchluessel };
                    // The offer tab shows BezeichnungTabAngebot as its caption rather than its
                    // key.
                    tabErfassungsfeld.AnzeigeText = BezeichnungTabAngebot;
                    tabErfassungsfeld.AddKennzeichen(BT_Kennzeichen.PruefenBeiWeiter | BT_Kennzeichen.RechnenBeiWeiter);
                    tabErfassungsfeld.KindInfos = ReiterProduktGeneric();
                    break;
                case "Ausgabe":
                    tabErfassungsfeld = new BT_ErfassungsfeldInfo() { Schluessel = tabSchluessel };
                    tabErfassungsfeld.KindInfos = ReiterAusgabeGeneric();
                    break;
                case "Abschluss":
                    tabErfassungsfeld = new BT_ErfassungsfeldInfo() { Schluessel = tabSchluessel };
                    // The closing tab always receives an empty child list from ReiterAbschluss.
                    tabErfassungsfeld.KindInfos = ReiterAbschluss();
                    break;
                default:
                    break;
            }
            return tabErfassungsfeld;
        }

        /// <summary>
        /// Erzeugt die Bildschirmausgabe über den aktuellen Rechner
        /// </summary>
        /// <param name="_id">ID der Ausgabe</param>
        public virtual Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string _id)
        {
            // The calculator is rebuilt from the current selection before every screen output, so
            // the output follows the product type chosen last.
            ErstelleRechner();
            Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ergebnis = null;

            if (aktuelleRechnerInstanz != null)
            {
                ergebnis = aktuelleRechnerInstanz.ErzeugeBildschirmausgabe(_id);
                // The calculator may have changed or replaced its data while producing output, so
                // its Daten becomes this object's Daten again. Later calls then see the same
                // state.
                this.Daten = aktuelleRechnerInstanz.Daten;
            }
            else
            {
                // When no calculator exists, the result carries no output objects, only the
                // collected error messages converted into field infos for display.
                ergebnis = new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(null, BT_BasisOF.MeldungInEfi(FehlerMeldungen));                
            }            
            
            // Messages are cleared on both paths, so messages from this call are not carried into
            // the next one.
            Meldungen.Clear();
            return ergebnis;
        }

        /// <summary>
        /// Erzeugt die Druckausgabe über den aktuellen Rechner (D ruft sie für dessen Druckknopf auf)
        /// </summary>
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeDruckausgabe(string _zielPDF, string _tabSchluessel = null)
        {
            ErstelleRechner();
            IEnumerable<BT_ErfassungsfeldInfo> ergebnis = null;

            if (aktuelleRechnerInstanz != null)
            {
                ergebnis = aktuelleRechnerInstanz.ErzeugeDruckausgabe(_zielPDF, _tabSchluessel);
                // Only the document request is copied back from the calculator, unlike screen
                // output, which takes over the calculator's whole data. Without a calculator, the
                // method returns null and copies nothing.
                Daten.Dokumentanforderung = aktuelleRechnerInstanz.Daten.Dokumentanforderung;
            }

            Meldungen.Clear();
            return ergebnis;
        }

        /// <summary>
        /// Erzeugt Ausgabe als PDF
        /// </summary>
        public override IEnumerable<BT_ErfassungsfeldInfo> ErzeugeAusgabePDFButton(BT_ErfassungsfeldInfo _efi, string _zielPDF)
        {
            ErstelleRechner();
            IEnumerable<BT_ErfassungsfeldInfo> ergebnis = null;

            if (aktuelleRechnerInstanz != null)
            {
                // Same pattern as print output. The calculator fills the document request for the
                // PDF, which is copied back; the messages are then cleared.
                ergebnis = aktuelleRechnerInstanz.ErzeugeAusgabePDFButton(_efi, _zielPDF);
                Daten.Dokumentanforderung = aktuelleRechnerInstanz.Daten.Dokumentanforderung;
            }
            
            Meldungen.Clear();
            return ergebnis;
        }

        /// <summary>
        /// Setzt generische Werte für spezifische Rechner
        /// </summary>
        /// <param name="erfassungsfeldInfoListe"></param>
        public virtual void SetWert(List<BT_ErfassungsfeldInfo> erfassungsfeldInfoListe)
        {
            try
            {
                // The calculator is built before the empty-input check, so even a call without
                // fields rebuilds it from the current selection.
                ErstelleRechner();

                var produkt = LebenProdukt;
                if (erfassungsfeldInfoListe == null || erfassungsfeldInfoListe.Count < 1) //wenn keine übergeben werden, nix machen
                {
                    return;
                }
                
                // Each top-level entry stands for a tab. Only the four keys below are handled, and
                // any other key is skipped silently.
                foreach (var erfassungsfeldInfo in erfassungsfeldInfoListe)
                {
                    erfassungsfeldInfo.SetElternKindBeziehung();
                    switch (erfassungsfeldInfo.Schluessel)
                    {
                        #region BestandsaktionAuswahl
                        case "Allgemein":
                            // Handling the general tab can change the selection and rebuild the
                            // calculator, so later tabs in the same list go to the new calculator.
                            // Example: a list holding the general tab with a new key, followed by
                            // the offer tab, sets the offer values on the calculator built for
                            // that new key.
                            SetWertReiterAuswahl(erfassungsfeldInfo.KindInfos);
                            break;
                        #endregion
                        case "AngebotAngebotPlus":                            
                            if (aktuelleRechnerInstanz != null)
                            {
                                // The calculator gets this object's data before the values are
                                // set, so the entries land in the shared transaction. The whole
                                // list, not only this tab, is handed over, and
                                // AufrufAusSerienangebot is set first.
                                aktuelleRechnerInstanz.Daten = Daten;
                                aktuelleRechnerInstanz.AufrufAusSerienangebot = true;
                                aktuelleRechnerInstanz.SetWert(erfassungsfeldInfoListe);
                            }                            
                            break;                        
                        case "Personen":                            
                            if (aktuelleRechnerInstanz != null)
                            {
                                aktuelleRechnerInstanz.Daten = Daten;
                                // Same as the offer tab, except that AufrufAusSerienangebot is not
                                // set here. The whole list is passed on again.
                                aktuelleRechnerInstanz.SetWert(erfassungsfeldInfoListe);
                            }                            
                            break;
                        case "Ausgabe":
                            if (aktuelleRechnerInstanz != null)
                            {
                                // Only the children of the first group keyed
                                // GruppeAngebotsausgabe, found depth-first under this tab, are
                                // applied. Each child goes to the calculator together with the
                                // current product and the calculator's own TAA. If the group is
                                // missing, nothing is set.
                                BT_ErfassungsfeldInfo efi = LiefereEfi(erfassungsfeldInfo.KindInfos, "GruppeAngebotsausgabe");
                                if (efi != null)
                                {
                                    foreach (BT_ErfassungsfeldInfo kind in efi.KindInfos)
                                    {
                                        aktuelleRechnerInstanz.SetWertFuerAngebotsausgabe(kind, LebenProdukt, aktuelleRechnerInstanz.TAA);
                                    }                                    
                                }
                                                                                               
                            }
                            break;
                    }                    
                }
            }
            catch (Exception ex)
            {
                // Any error is logged with the method name and thrown on to the caller, as in the
                // other methods of this class.
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex, FehlerHinweis + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        public void BestueckeDatenFuerAngebotserstellung()
        {
            try
            {            
                // Reads the inventory action data through the extension method. If the transaction
                // holds none, the method changes nothing.
                BT_BestandsaktionDaten bestandsaktionDaten = BT_BestandsaktionLebenGeschaeftsvorgangspezifischeErweiterungsmethoden.BestandsaktionDaten(Daten);
                if (bestandsaktionDaten != null)
                {
                    // A new GUID is generated on every call and used as both GUID and InstanzID.
                    // Calling the method twice therefore gives the action a new identity each
                    // time.
                    bestandsaktionDaten.GUID = System.Guid.NewGuid().ToString();
                    bestandsaktionDaten.InstanzID = bestandsaktionDaten.GUID;
                    // Sets the action as enabled, enabled for test, and of the kind with offer,
                    // with an empty KBMAV number and the attachment flag set. All of these fields
                    // are overwritten regardless of their earlier values.
                    bestandsaktionDaten.Freigeschaltet = true;
                    bestandsaktionDaten.FreigeschaltetFuerTest = true;
                    bestandsaktionDaten.Aktionsart = BT_ST_BestandsaktionAktionsArt.MitAngebot;
                    bestandsaktionDaten.EvradorBestandsaktion = false;
                    bestandsaktionDaten.KBMAVNummer = string.Empty;
                    bestandsaktionDaten.CalneDexDateiAnfuegen = true;
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex, FehlerHinweis + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        private void SetModulName()
        {
            // Daten may be null here; in that case only the logging application name is set.
            if (Daten != null)
            {
                Daten.Modulname = Modul.LV_Aktion.ToString();
            }
            Log4BT.Applikation = Modul.LV_Aktion.ToString(); 
        }

        #endregion

        #region Private Methoden

        /// <summary>
        /// Initialisiert einen BestandsaktionspflegeAntrag mit einer Default-Tarifierung.
        /// </summary>
        private void InitialisiereStandardAntrag()
        {
            try
            {
                // Only an empty transaction is initialised; existing data are left untouched.
                if (Daten == null)
                {
                    BT_Person bestandsaktionBezugsperson = new BT_Person();
                    // A fresh GUID serves as partner ID. The same ID is later given to the insured
                    // person of every care coverage, which links them to this reference person.
                    bestandsaktionBezugsperson.PartnerID = System.Guid.NewGuid().ToString();

                    //Bestücke Bestandsaktionbezugsperson mit Defaultwerten
                    BestueckeMusterVersichertePerson(ref bestandsaktionBezugsperson);

                    // The transaction is built as a care-pension application around the sample
                    // person. This assignment replaces Daten, so SetModulName below acts on the
                    // new data.
                    Daten = BT_LebenFactory.InitPflegeRenteAntrag(bestandsaktionBezugsperson);

                    //Name der Satzart setzen
                    SetModulName();

                    //erzeuge Musterkunde
                    BT_VersichertePerson pflegeRenteVersichertePerson = new BT_VersichertePerson { PartnerID = bestandsaktionBezugsperson.PartnerID };
                    var musterkunde = pflegeRenteVersichertePerson;

                    // Walks every elementary product of the new product and changes only care
                    // coverages. An existing insured person keeps its object but gets the
                    // reference partner ID; a missing one is created carrying only that ID.
                    foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt element in LebenProdukt.Elementarprodukt)
                    {
                        if (element as BT_PflegeAbsicherung != null)
                        {
                            BT_PflegeAbsicherung pflegeAbsicherung = element as BT_PflegeAbsicherung;
                            if (pflegeAbsicherung.VersichertePerson == null)
                            {
                                // ist in unseren Fällen ElementarprodukteHV.
                                // Eigentlich müsste überhaupt keine Person gesetzt sein. Wird wohl 
                                // noch in der Schnittstelle aufgesetzt.
                                // Ansonsten muss die entsprechende Personen-Partnerrolle an den spezifischen
                                // Stellen gesetzt werden.

                                pflegeAbsicherung.VersichertePerson = new BT_VersichertePerson { PartnerID = musterkunde.PartnerID };
                            }
                            else
                            {
                                pflegeAbsicherung.VersichertePerson.PartnerID = musterkunde.PartnerID;
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex, FehlerHinweis + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Findet das Erfassungsfeld mit gewünschtem Schlüssel, rekursiv
        /// </summary>
        /// <param name="erfassungsfeldInfoListe">Eingaelesene Efis der bisher mitgelieferten Liste</param>
        /// <param name="schluessel">zu findender Schluessel</param>
        /// <returns></returns>
        private BT_ErfassungsfeldInfo LiefereEfi(List<BT_ErfassungsfeldInfo> erfassungsfeldInfoListe, string schluessel)
        {
            try
            {
                // Searches depth-first, checking each entry before its own children and then
                // moving to the next sibling. Example: for [A with child B, C] and key B, A does
                // not match, B is found inside A and returned, and C is never checked. A null list
                // or no match gives null.
                BT_ErfassungsfeldInfo gefundenesEfi = null;

                if (erfassungsfeldInfoListe != null)
                {
                    foreach (BT_ErfassungsfeldInfo erfassungsfeldInfo in erfassungsfeldInfoListe)
                    {
                        if (erfassungsfeldInfo.Schluessel == schluessel)
                        {
                            gefundenesEfi = erfassungsfeldInfo;
                        }

                        if (gefundenesEfi != null)
                        {
                            return gefundenesEfi;
                        }

                        if (erfassungsfeldInfo.KindInfos != null)
                        {
                            gefundenesEfi = LiefereEfi(erfassungsfeldInfo.KindInfos, schluessel);

                            if (gefundenesEfi != null)
                            {
                                return gefundenesEfi;
                            }
                        }
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex, FehlerHinweis + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Findet das Erfassungsfeld mit gewünschtem Schlüssel, rekursiv und entfernt es
        /// </summary>
        /// <param name="erfassungsfeldInfoListe">Eingaelesene Efis der bisher mitgelieferten Liste</param>
        /// <param name="schluessel">zu entferndendes Efi</param>
        /// <returns></returns>
        private bool TryEntferneEfi(List<BT_ErfassungsfeldInfo> erfassungsfeldInfoListe, string schluessel)
        {
            // Returns true when an entry with the key was found and removed somewhere in the tree.
            // Only the first match in the same depth-first order as LiefereEfi is removed.
            bool gefunden = false;
            BT_ErfassungsfeldInfo kandidatFuerDasEntfernen = null;
            try
            {
                if (erfassungsfeldInfoListe != null)
                {
                    foreach (BT_ErfassungsfeldInfo erfassungsfeldInfo in erfassungsfeldInfoListe)
                    {
                        if (erfassungsfeldInfo.Schluessel == schluessel)
                        {
                            kandidatFuerDasEntfernen = erfassungsfeldInfo;
                            gefunden = true;
                        }

                        if (gefunden)
                        {
                            // Leaves the loop instead of removing at once, because removing from a
                            // list that foreach is enumerating throws. The removal happens after
                            // the loop.
                            break;
                        }

                        if (erfassungsfeldInfo.KindInfos != null)
                        {
                            gefunden = TryEntferneEfi(erfassungsfeldInfo.KindInfos, schluessel);
                            if (gefunden)
                            {
                                // A match found deeper was already removed from its own list by
                                // the recursive call, so this level returns true without removing
                                // anything.
                                return gefunden;
                            }
                        }
                    }
                    // Here the match sits directly in this list, and it is removed now that
                    // enumeration has ended.
                    if (gefunden && kandidatFuerDasEntfernen != null)
                    {
                        erfassungsfeldInfoListe.Remove(kandidatFuerDasEntfernen);
                    }
                }

                return gefunden;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex, FehlerHinweis + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        private void BestueckeMusterVersichertePerson(ref BT_Person person)
        {
            // Writes sample values into the object passed in; a null person is left as is. The
            // birth date is set exactly 30 years before the current time, and the yearly gross
            // income is set to zero.
            if (person != null)                       
            {
                person.Familienstand = BT_ST_Familienstand.Verwitwet_4;
                person.Geschlecht = BT_ST_Geschlecht.Maennlich_1;
                person.Geburtsdatum_DateTime = DateTime.Now.AddYears(-30);
                person.Name = "Mustermann";
                person.Vorname = "Maximilian";
                person.SetBeruf(BT_PersonBeruf.JobberInFester);
                person.SetStellungImBeruf(BT_EnumStellungImBerufBasis.Angestellter_01);
                person.SetEinkommenBruttoJahr(0);
            }
        }

        private void BestueckeMusterVersichertePersonBieneMaja(ref BT_Person person)
        {
            // Child variant of the sample data: birth date ten years before now, the child
            // occupation, and a not-employed status. No income is set.
            if (person != null)
            {
                person.Familienstand = BT_ST_Familienstand.Verwitwet_4;
                person.Geschlecht = BT_ST_Geschlecht.Maennlich_1;
                person.Geburtsdatum_DateTime = DateTime.Now.AddYears(-10);
                person.Name = "Mustermann";
                person.Vorname = "Maximilian";
                person.SetBeruf(BT_PersonBeruf.BerufKind);
                person.SetStellungImBeruf(BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14);
            }
        }

        public void BestueckeMusterVersicherungsnehmerBieneMaja(ref BT_Person person)
        {
            // Adult policyholder for the child product: birth date 30 years before now, an
            // occupation given as text, employee status, and zero income.
            if (person != null)
            {
                person.Familienstand = BT_ST_Familienstand.Verwitwet_4;
                person.Geschlecht = BT_ST_Geschlecht.Maennlich_1;
                person.Geburtsdatum_DateTime = DateTime.Now.AddYears(-30);
                person.Name = "Mustermann";
                person.Vorname = "Karl";
                person.SetBeruf("Kaufmann/Kauffrau, allgemein");
                person.SetStellungImBeruf(BT_EnumStellungImBerufBasis.Angestellter_01);
                person.SetEinkommenBruttoJahr(0);
            }
        }

        /// <summary>
        /// Erzeugt je nach Schlüssel im Auswahlfeld den gewünschten Rechner
        /// </summary>
        private void ErstelleRechner()
        {
            try
            {
                // The selection is read again for each comparison, so with no match the key is
                // computed eight times. If nothing matches, aktuelleRechnerInstanz keeps its
                // earlier value, which is null before the first successful build.
                BT_Geschaeftsvorgang geschaeftsvorgang = Daten;

                //je nach ausgewählter Aktion (mittels Schluessel des Auswahlfeldes) wird der entsprechende
                //Rechner aufgerufen und mit den Initialisierungsdaten bestückt
                if (BT_BestandsaktionLebenAuswahllisteZuordnung.Create(geschaeftsvorgang) == PflegeRente)
                {
                    // Every recognised selection marks the advice form as yes before its
                    // calculator is built.
                    SetBeratungsbogen();
                    ErstellePflegeRechner();
                }
                else if (BT_BestandsaktionLebenAuswahllisteZuordnung.Create(geschaeftsvorgang) == Berufsunfaehigkeit)
                {
                    SetBeratungsbogen();
                    ErstelleBUZRechner();
                }
                else if (BT_BestandsaktionLebenAuswahllisteZuordnung.Create(geschaeftsvorgang) == BasisRente)
                {
                    SetBeratungsbogen();
                    ErstelleBasisRenteRechner();
                }
                else if (BT_BestandsaktionLebenAuswahllisteZuordnung.Create(geschaeftsvorgang) == PrivatRente)
                {
                    SetBeratungsbogen();
                    ErstellePrivatRenteRechner();
                }
                else if (BT_BestandsaktionLebenAuswahllisteZuordnung.Create(geschaeftsvorgang) == ZulagenRenteIdentifier)
                {
                    SetBeratungsbogen();
                    ErstelleZulagenRenteRechner();
                }
                else if (BT_BestandsaktionLebenAuswahllisteZuordnung.Create(geschaeftsvorgang) == KapitalLebensversicherungIdentifier)
                {
                    SetBeratungsbogen();
                    ErstelleRisikoUndKapitalisierungsRechner();
                }
                else if (BT_BestandsaktionLebenAuswahllisteZuordnung.Create(geschaeftsvorgang) == KinderversorgungIdentifier)
                {
                    SetBeratungsbogen();
                    ErstelleKindervorsorgeRechner();
                }
                else if (BT_BestandsaktionLebenAuswahllisteZuordnung.Create(geschaeftsvorgang) == BestattungsvorsorgeIdentifier)
                {
                    SetBeratungsbogen();
                    ErstelleBestattungsvorsorgeRechner();
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex, FehlerHinweis + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Erstellt PflegeRente-Rechner mit Default-Daten
        /// </summary>
        private void ErstellePflegeRechner()
        {
            try
            {
                // Product, insured person and inventory action data are read before anything
                // changes, because the factory path below replaces the product in the TAA. The
                // other builders follow the same order.
                var produkt = LebenProdukt;
                var person = VersichertePerson;
                var bestaktionsDaten = AktuelleBestandsaktionDaten;
                if (produkt != null && produkt.IstPflegeRente())
                {                    
                    // An existing product of the right type is reused with the current data, and
                    // the current insured person becomes the policyholder; the entered person
                    // data stays.
                    aktuelleRechnerInstanz = new BT_PflegeRenteRechner(Daten as BT_TAA);
                    aktuelleRechnerInstanz.TAA.SetVersicherungsNehmer(VersichertePerson);
                }
                else
                {
                    // Only a new care pension product gets the sample values for the insured
                    // person.
                    BestueckeMusterVersichertePerson(ref person);
                    //PflegeRente via Factory anlegen
                    aktuelleRechnerInstanz = BT_LebenFactory.CreatePflegeRente();
                    //wichtig, da in BT_PflegeRente.PflegeRente_InitialenTarifierungsblockAnlegen() ein Produkt über BT_SystemRahmenwerte.Global().ST_ListeVKProdukte liegt!
                    //Da passt alles nach der Tarifierung nicht mehr zusammen
                    TAA.Verkaufsprodukt[0].Produkt = aktuelleRechnerInstanz.TAA.Verkaufsprodukt[0].Produkt;

                    // Once the factory product is in this TAA, the mode is set to expert and the
                    // new main coverage's insured person is linked by partner ID to the person
                    // prepared above.
                    TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Experte;
                    LebenElementarProduktHV.VersichertePerson.PartnerID = person.PartnerID;
                    // Writes back the action data read at the start, then hands this object's
                    // Daten to the calculator. The calculator then works on the shared transaction
                    // rather than on the TAA it was created with.
                    AktuelleBestandsaktionDaten = bestaktionsDaten;
                    aktuelleRechnerInstanz.Daten = Daten;
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex, FehlerHinweis + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Erstellt Basisrente-Rechner mit Default-Daten
        /// </summary>
        private void ErstelleBasisRenteRechner()
        {
            try
            {
                var produkt = LebenProdukt;
                var person = VersichertePerson;
                var bestaktionsDaten = AktuelleBestandsaktionDaten;
                // Unlike the care pension, a null product skips the sample values and goes
                // straight to the factory. Only an existing product of another type overwrites the
                // person returned by VersichertePerson with them.
                if (produkt != null)
                {                    
                    if (produkt.IstBasisRente())
                    {
                        // Reuse path: the calculator wraps the current data unchanged, the insured
                        // person becomes policyholder, and the method returns before the factory
                        // code runs.
                        aktuelleRechnerInstanz = new BT_BasisRenteRechner(Daten as BT_TAA);
                        aktuelleRechnerInstanz.TAA.SetVersicherungsNehmer(VersichertePerson);
                        return;
                    }
                    else
                    {
                        BestueckeMusterVersichertePerson(ref person);
                    }
                }

                //BasisRente via Factory anlegen
                aktuelleRechnerInstanz = BT_LebenFactory.CreateBasisRente();
                //wichtig, da in BT_BasisRente.BasisRente_InitialenTarifierungsblockAnlegen() ein Produkt über BT_SystemRahmenwerte.Global().ST_ListeVKProdukte liegt!
                //Da passt alles nach der Tarifierung nicht mehr zusammen
                TAA.Verkaufsprodukt[0].Produkt = aktuelleRechnerInstanz.TAA.Verkaufsprodukt[0].Produkt;

                // Same closing steps as the care pension: expert mode, partner link to the person
                // read at the start, restored action data, and shared Daten for the calculator.
                TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Experte;
                LebenElementarProduktHV.VersichertePerson.PartnerID = person.PartnerID;
                AktuelleBestandsaktionDaten = bestaktionsDaten;
                aktuelleRechnerInstanz.Daten = Daten;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex, FehlerHinweis + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Erstellt PrivateRente-Rechner mit Default-Daten
        /// </summary>
        private void ErstellePrivatRenteRechner()
        {
            try
            {
                var produkt = LebenProdukt;
                var person = VersichertePerson;
                var bestaktionsDaten = AktuelleBestandsaktionDaten;
                if (produkt != null)
                {
                    // Reused only when the stored product is already a private pension; any other
                    // existing product first gets the sample person values.
                    if (produkt.IstPrivateRente())
                    {
                        aktuelleRechnerInstanz = new BT_PrivateRenteRechner(Daten as BT_TAA);
                        aktuelleRechnerInstanz.TAA.SetVersicherungsNehmer(VersichertePerson);
                        return;
                    }
                    else
                    {
                        BestueckeMusterVersichertePerson(ref person);
                    }
                }

                //PrivateRente via Factory anlegen
                aktuelleRechnerInstanz = BT_LebenFactory.CreatePrivateRente();
                //wichtig, da in BT_PrivateRente.PrivatenRente_InitialenTarifierungsblockAnlegen() ein Produkt über BT_SystemRahmenwerte.Global().ST_ListeVKProdukte liegt!
                //Da passt alles nach der Tarifierung nicht mehr zusammen
                TAA.Verkaufsprodukt[0].Produkt = aktuelleRechnerInstanz.TAA.Verkaufsprodukt[0].Produkt;
                //die Pflegeoption, die CreatePrivateRente in der Voreinstellung seines TAA einschaltet, gehört zum Produkt
                TAA.GetVoreinstellungsdaten().PflegeOption = aktuelleRechnerInstanz.TAA.GetVoreinstellungsdaten().PflegeOption;

                // The preset care option has just been copied from the factory TAA as well; the
                // remaining steps match the other factory paths.
                TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Experte;
                LebenElementarProduktHV.VersichertePerson.PartnerID = person.PartnerID;
                AktuelleBestandsaktionDaten = bestaktionsDaten;
                aktuelleRechnerInstanz.Daten = Daten;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex, FehlerHinweis + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Erstellt RisikoKapitalisierung-Rechner mit Default-Daten
        /// </summary>
        private void ErstelleRisikoUndKapitalisierungsRechner()
        {
            try
            {
                var produkt = LebenProdukt;
                var person = VersichertePerson;
                var bestaktionsDaten = AktuelleBestandsaktionDaten;
                // Both a product and a main coverage are needed to test the tariff. If either is
                // missing, the factory path runs without writing sample values.
                if (produkt != null && produkt.GetHauptVersicherung() != null)
                {
                    // Reuse happens only when IstRisikoKapitalOderVwltarif is true for the main
                    // coverage; otherwise the sample values are written and a new product is taken
                    // from the factory.
                    if (produkt.GetHauptVersicherung().IstRisikoKapitalOderVwltarif() == true)
                    {
                        aktuelleRechnerInstanz = new BT_KapitaltarifeRechner(Daten as BT_TAA);
                        aktuelleRechnerInstanz.TAA.SetVersicherungsNehmer(VersichertePerson);
                        return;
                    }
                    else
                    {
                        BestueckeMusterVersichertePerson(ref person);
                    }
                }

                //Kapitaltarife via Factory anlegen
                aktuelleRechnerInstanz = BT_LebenFactory.CreateKapitaltarifeRechner();
                //wichtig, da in BT_KapitalLebensversicherung.KapitalLebensVers_InitialenTarifierungsblockAnlegen() ein Produkt über BT_SystemRahmenwerte.Global().ST_ListeVKProdukte liegt!
                //Da passt alles nach der Tarifierung nicht mehr zusammen
                TAA.Verkaufsprodukt[0].Produkt = aktuelleRechnerInstanz.TAA.Verkaufsprodukt[0].Produkt;

                TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Experte;
                LebenElementarProduktHV.VersichertePerson.PartnerID = person.PartnerID;
                AktuelleBestandsaktionDaten = bestaktionsDaten;
                aktuelleRechnerInstanz.Daten = Daten;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex, FehlerHinweis + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Erstellt Kinderversorgung-Rechner mit Default-Daten
        /// </summary>
        private void ErstelleKindervorsorgeRechner()
        {
            try
            {
                var produkt = LebenProdukt;
                var bestaktionsDaten = AktuelleBestandsaktionDaten;
                // Without a product or a main coverage, nothing happens here and the previous
                // calculator stays in aktuelleRechnerInstanz.
                if (produkt != null && produkt.GetHauptVersicherung() != null)
                {
                    if (produkt.GetHauptVersicherung().IstBieneMaja())
                    {
                        // Reuse path: the current data are wrapped, but unlike the other builders
                        // no policyholder is set from the insured person.
                        aktuelleRechnerInstanz = new BT_BieneMajaRechner(Daten as BT_TAA);
                	}
                    else
                    {
                        aktuelleRechnerInstanz = BT_LebenFactory.CreateBieneMajaRechnerRente();
                        //wichtig, da in BT_BieneMaja.BieneMaja_InitialenTarifierungsblockAnlegen() ein Produkt über BT_SystemRahmenwerte.Global().ST_ListeVKProdukte liegt!
                        //Da passt alles nach der Tarifierung nicht mehr zusammen
                        TAA.Verkaufsprodukt[0].Produkt = aktuelleRechnerInstanz.TAA.Verkaufsprodukt[0].Produkt;

                        TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Experte;
                        // The factory path adds two new persons to the TAA: a child as insured
                        // person of the main coverage and an adult as policyholder. This branch
                        // does not write to the earlier insured person.
                        BT_Person versichertePerson = TAA.NeuePersonErstellenUndHinzufuegen();
                        BestueckeMusterVersichertePersonBieneMaja(ref versichertePerson);
                        LebenElementarProduktHV.SetVersichertePerson(versichertePerson);
                        // The child product data are replaced by a fresh object with
                        // VersorgerMitversichern false, so earlier settings there are dropped.
                        LebenProdukt.BieneMajaDaten = new BT_BieneMajaDaten
                        {
                            VersorgerMitversichern = false,
                        };
                        BT_Person versicherungsnehmerPerson = TAA.NeuePersonErstellenUndHinzufuegen();
                        BestueckeMusterVersicherungsnehmerBieneMaja(ref versicherungsnehmerPerson);
                        TAA.SetVersicherungsNehmer(versicherungsnehmerPerson);
                       
                        // As in the other builders, the action data read at the start are restored
                        // and the calculator is pointed at the shared Daten.
                        AktuelleBestandsaktionDaten = bestaktionsDaten;
                        aktuelleRechnerInstanz.Daten = Daten;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex, FehlerHinweis + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Erstellt Bestattungsvorsorge-Rechner mit Default-Daten
        /// </summary>
        private void ErstelleBestattungsvorsorgeRechner()
        {
            try
            {
                var produkt = LebenProdukt;
                var person = VersichertePerson;
                var bestaktionsDaten = AktuelleBestandsaktionDaten;
                if (produkt != null && produkt.GetHauptVersicherung() != null)
                {
                    if (produkt.GetHauptVersicherung().IstBestattungsvorsorge())
                    {
                        // IstProduktBl is set on the calculator on both paths, here in the
                        // initialiser and after the factory call below.
                        aktuelleRechnerInstanz = new BT_BestattungsvorsorgeRechner(Daten as BT_TAA) { IstProduktBl = true };
                        aktuelleRechnerInstanz.TAA.SetVersicherungsNehmer(VersichertePerson);
                        return;
                    }
                    else
                    {
                        BestueckeMusterVersichertePerson(ref person);
                    }
                }

                //via Factory anlegen
                aktuelleRechnerInstanz = BT_LebenFactory.CreateBestattungsvorsorge(); 
                (aktuelleRechnerInstanz as BT_BestattungsvorsorgeRechner).IstProduktBl = true;
                // As in the other factory paths, the new calculator's product replaces the first
                // sales product of this TAA, so the steps that follow act on it.
                TAA.Verkaufsprodukt[0].Produkt = aktuelleRechnerInstanz.TAA.Verkaufsprodukt[0].Produkt;

                TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Experte;
                LebenElementarProduktHV.VersichertePerson.PartnerID = person.PartnerID;
                AktuelleBestandsaktionDaten = bestaktionsDaten;
                aktuelleRechnerInstanz.Daten = Daten;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex, FehlerHinweis + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Setzt den Beratungsbogen im Fall einer Bestandsaktion grundsätzlich auf ja
        /// </summary>
        private void SetBeratungsbogen()
        {
            // Only an extension of type BT_GeschaeftsvorgangErweiterung is changed; a missing
            // extension or another type leaves the flag untouched. Daten itself must not be null
            // here, or reading Erweiterung throws.
            if (Daten.Erweiterung != null)
            {
                BT_GeschaeftsvorgangErweiterung geschaeftsvorgangErweiterung = Daten.Erweiterung as BT_GeschaeftsvorgangErweiterung;
                if (geschaeftsvorgangErweiterung != null)
                {
                    geschaeftsvorgangErweiterung.BeratungsbogenJN = true;
                }
            }
        }

        /// <summary>
        /// Erstellt Zulagenrente-Rechner mit Default-Daten
        /// </summary>
        private void ErstelleZulagenRenteRechner()
        {
            try
            {
                var produkt = LebenProdukt;
                var person = VersichertePerson;
                var bestaktionsDaten = AktuelleBestandsaktionDaten;
                // Unlike most builders, neither path here writes sample values into the insured
                // person. The factory path only links the new main coverage to that person by
                // partner ID.
                if (produkt != null && produkt.IstZulagenRente())
                {
                    aktuelleRechnerInstanz = new BT_ZulagenRenteRechner(Daten as BT_TAA);
                    aktuelleRechnerInstanz.TAA.SetVersicherungsNehmer(VersichertePerson);
                }
                else
                {
                    //ZulagenRente via Factory anlegen
                    aktuelleRechnerInstanz = BT_LebenFactory.CreateZulagenRente();
                    //wichtig, da in BT_ZulagenRente.ZulagenRente_InitialenTarifierungsblockAnlegen() ein Produkt über BT_SystemRahmenwerte.Global().ST_ListeVKProdukte liegt!
                    //Da passt alles nach der Tarifierung nicht mehr zusammen
                    TAA.Verkaufsprodukt[0].Produkt = aktuelleRechnerInstanz.TAA.Verkaufsprodukt[0].Produkt;

                    TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Experte;
                    LebenElementarProduktHV.VersichertePerson.PartnerID = person.PartnerID;
                    AktuelleBestandsaktionDaten = bestaktionsDaten;
                    aktuelleRechnerInstanz.Daten = Daten;
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex, FehlerHinweis + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Erstellt Berufsunfähigkeits-Rechner mit Default-Daten
        /// </summary>
        private void ErstelleBUZRechner()
        {
            try
            {
                var produkt = LebenProdukt;
                var person = VersichertePerson;
                var bestaktionsDaten = AktuelleBestandsaktionDaten;
                if (produkt != null)
                {
                    // Reused only when the stored product is already an occupational disability
                    // product; any other existing product first gets the sample person values.
                    if (produkt.IstBerufsunfaehigkeit())
                    {
                        aktuelleRechnerInstanz = new BT_BerufsunfaehigkeitRechner(Daten as BT_TAA);
                        aktuelleRechnerInstanz.TAA.SetVersicherungsNehmer(VersichertePerson);
                        return;
                    }
                    else
                    {
                        BestueckeMusterVersichertePerson(ref person);
                    }
                }

                //BUZ via Factory anlegen
                aktuelleRechnerInstanz = BT_LebenFactory.CreateBerufsunfaehigkeit();
                //wichtig, da in BT_BerufsunfaehigkeitBU.BU_InitialenTarifierungsblockAnlegen() ein Produkt über BT_SystemRahmenwerte.Global().ST_ListeVKProdukte liegt!
                //Da passt alles nach der Tarifierung nicht mehr zusammen
                TAA.Verkaufsprodukt[0].Produkt = aktuelleRechnerInstanz.TAA.Verkaufsprodukt[0].Produkt;

                // Same closing steps as the other factory paths: expert mode, partner link,
                // restored action data, and shared Daten.
                TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Experte;
                LebenElementarProduktHV.VersichertePerson.PartnerID = person.PartnerID;
                AktuelleBestandsaktionDaten = bestaktionsDaten;
                aktuelleRechnerInstanz.Daten = Daten;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex, FehlerHinweis + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        #region Reiter
        /// <summary>
        /// Reitergenerierung für den Reiter "Abschluss"
        /// </summary>
        private List<BT_ErfassungsfeldInfo> ReiterAbschluss()
        {
            try
            {
                List<BT_ErfassungsfeldInfo> abschlussListe = new List<BT_ErfassungsfeldInfo>();

                // The closing tab has no fields of its own, so the list is always empty.
                return abschlussListe;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex, FehlerHinweis + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Zusammenstellung der allgemeinen Gruppen, ohne rechnerspezifische Anpassungen
        /// </summary>
        /// <returns></returns>
        private List<BT_ErfassungsfeldInfo> ReiterProduktAuswahl()
        {
            try
            {
                List<BT_ErfassungsfeldInfo> auswahlListe = new List<BT_ErfassungsfeldInfo>();

                // The general group is added only when it could be built; otherwise the tab gets
                // an empty list.
                BT_ErfassungsfeldInfo efiGruppeProduktAuswaehlen = GruppeAllgemein();
                if (efiGruppeProduktAuswaehlen != null)
                {
                    auswahlListe.Add(efiGruppeProduktAuswaehlen);
                }

                return auswahlListe;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex, FehlerHinweis + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Generierung von Einträgen in der Listbox für welche die Bestandsaktion
        /// ausgegeben werden soll
        /// </summary>
        private BT_ErfassungsfeldInfo GruppeAllgemein()
        {
            try
            {
                BT_ErfassungsfeldInfo efiGruppeAllgemein = null;
                bool hinzugefuegt;
                // The group comes from the factory, and then the selection field is added as its
                // child. Whether the child was added is not evaluated further.
                efiGruppeAllgemein = MehrfachangebotsprogrammEFIFactory.GruppeProduktAuswaehlen();

                AddZuordnungEfi(ref efiGruppeAllgemein, out hinzugefuegt);

                return efiGruppeAllgemein;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Generierung von Optionen anhand der Auswahleigenschaften
        /// </summary>
        /// <param name="parent">Eltern-Efi</param>
        /// <param name="hinzugefuegt">Wenn true, Efi wurde hinzugefügt</param>
        private void AddZuordnungEfi(ref BT_ErfassungsfeldInfo parent, out bool hinzugefuegt)
        {
            try
            {
                hinzugefuegt = false;

                if (parent != null)
                {
                    BT_ErfassungsfeldInfo<string> zuordungEfi = MehrfachangebotsprogrammEFIFactory.Zuordnung();

                    if (zuordungEfi != null)
                    {
                        // The selection field reads its value through GetWertZuordung and writes
                        // it through SetWertZuordnung, so displaying and changing the choice both
                        // go through the transaction data.
                        zuordungEfi.AddTo(parent, GetWertZuordung, SetWertZuordnung, true);
                        hinzugefuegt = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex);
                throw ex;
            }
        }

        /// <summary>
        /// Durchführung der Einstellungen für ein Efi des Typs Liste
        /// bestimmter Bestandsaktionsdatenanteile
        /// </summary>
        /// <param name="erfassungsfeldInfo">Erfassungsfeld-Info-Objekt</param>
        private object GetWertZuordung(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                // The displayed value is the same key that ErstelleRechner compares against. A
                // result that is not a string becomes null.
                object ergebnis = BT_BestandsaktionLebenAuswahllisteZuordnung.Create(Daten);
                return ergebnis as string;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex);
                throw ex;
            }
        }

        /// <summary>
        /// Durchführung der Einstellungen für ein Efi des Typs Liste
        /// bestimmter Bestandsaktionsdatenanteile
        /// </summary>
        /// <param name="erfassungsfeldInfo">Erfassungsfeld-Info-Objekt</param>
        private void SetWertZuordnung(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                if (erfassungsfeldInfo != null)
                {
                    BT_Geschaeftsvorgang daten = Daten;
                    // The text value is written into the BiPRO data first and the calculator is
                    // rebuilt only afterwards, so ErstelleRechner already reads the new key. A
                    // null field info changes nothing.
                    SetWertZuordnungBiPRO(daten, erfassungsfeldInfo.WertText());
                    ErstelleRechner();                    
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex);
                throw ex;
            }
        }

        /// <summary>
        /// Setzungsmethode für Werte der BiPRO-Daten
        /// </summary>
        /// <param name="daten">Geschaeftsvorgang.</param>
        /// <param name="wert">Wert des Efi.</param>
        private void SetWertZuordnungBiPRO(BT_Geschaeftsvorgang daten, string wert)
        {
            try
            {
                if (daten != null)
                {
                    // FuelleBiPro writes the selection into the transaction only when one exists;
                    // a null transaction is skipped.
                    BT_BestandsaktionLebenAuswahllisteZuordnung.FuelleBiPro(wert, daten);
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex);
                throw ex;
            }
        }

        /// <summary>
        /// Generische Rechnersetzung für allgemeine Eigenschaften.
        /// </summary>
        /// <param name="erfassungsfeldInfoListe">Liste der Erfassungsfelder.</param>
        private void SetWerteGruppenAllgemein(List<BT_ErfassungsfeldInfo> erfassungsfeldInfoListe)
        {
            try
            {
                if (erfassungsfeldInfoListe == null || erfassungsfeldInfoListe.Count < 1)
                {
                    return;
                }
                foreach (BT_ErfassungsfeldInfo erfassungsfeldInfo in erfassungsfeldInfoListe)
                {
                    erfassungsfeldInfo.SetElternKindBeziehung();
                    switch (erfassungsfeldInfo.Schluessel)
                    {
                        // Only the selection field is applied; all other children of the group are
                        // ignored.
                        case "BestandsaktionLebenAllgemeinAuswahllisteRechnerZuordnung":
                            SetWertZuordnung(erfassungsfeldInfo);
                            break;
               
                        default:
                            break;
                    }                    
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex);
                throw ex;
            }
        }

        /// <summary>
        /// Setzungsbereich für den Schlüssel des Reitertyps
        /// </summary>
        /// <param name="erfassungsfeldInfoListe">Liste der Erfassungsfelder.</param>
        private void SetWertReiterAuswahl(List<BT_ErfassungsfeldInfo> erfassungsfeldInfoListe)
        {
            try
            {
                if (erfassungsfeldInfoListe == null || erfassungsfeldInfoListe.Count < 1)
                {
                    return;
                }
                // Each entry is a group whose direct children are searched for the selection
                // field; deeper levels are not searched.
                foreach (BT_ErfassungsfeldInfo erfassungsfeldInfo in erfassungsfeldInfoListe)
                {
                    erfassungsfeldInfo.SetElternKindBeziehung();                    
                    SetWerteGruppenAllgemein(erfassungsfeldInfo.KindInfos);
                }

            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex);
                throw ex;
            }
        }

        #region Ausgabe
        /// <summary>
        /// Reiter generisches Erfassungsfieldinfo
        /// </summary>
        private List<BT_ErfassungsfeldInfo> ReiterAusgabeGeneric()
        {
            try
            {
                List<BT_ErfassungsfeldInfo> ergebnis = new List<BT_ErfassungsfeldInfo>();
                // The calculator is built first so the output group follows the chosen product.
                // Without a calculator, an empty list is returned.
                ErstelleRechner();
                if (aktuelleRechnerInstanz != null)
                {
                    aktuelleRechnerInstanz.AufrufAusSerienangebot = true;
                    // Both boolean arguments are passed as false, and AufrufAusSerienangebot is
                    // set just before.
                    BT_ErfassungsfeldInfo efi = aktuelleRechnerInstanz.GetAngebotsausgabeErfassungsfelder(false, false);
                    if (efi != null)
                    {
                        ergebnis.Add(efi);
                    }
                    
                    // Removes the first GruppeButtonZeile found anywhere in the returned tree, so
                    // that group is not part of this tab's fields. Whether the removal succeeded
                    // is ignored.
                    TryEntferneEfi(ergebnis, "GruppeButtonZeile");
                    return ergebnis;
                }
              
                return ergebnis;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex, FehlerHinweis + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Setzt den ausgewählten Eintrag als Seitenauswahl
        /// </summary>
        /// <param name="eintrag">Der ausgewählte Wert</param>
        /// <param name="drucken">Soll gedruckt werden?</param>
        /// <param name="produktbaustein">Der aktuelle Produktbaustein</param>
        public void SetSeitenAuswahlEintrag(string eintrag, bool drucken, BT_Produktbaustein produktbaustein, BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                // A null entry or a null product component is rejected by the guard before any
                // other step.
                BT_ArgumentGuard.RequireNotNull(eintrag, "eintrag");
                BT_ArgumentGuard.RequireNotNull(produktbaustein, "produktbaustein");

                // Only the entry Aktionsantrag is supported; it creates the document request for
                // that page with the given print flag and product component. Any other entry
                // throws an ArgumentException, which is logged and passed on.
                if (eintrag == "Aktionsantrag") 
                {
                    SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.Aktionsantrag, drucken, produktbaustein);
                } 
                else
                {
                    throw new ArgumentException("SetSeitenAuswahlEintrag " + eintrag + " wird nicht unterstützt!");
                }

            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex, FehlerHinweis + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
        #endregion
        
        /// <summary>
        /// Reiter generisches Erfassungsfieldinfo
        /// </summary>
        private List<BT_ErfassungsfeldInfo> ReiterMusterkundeGeneric()
        {
            try
            {
                var produkt = LebenProdukt;
                ErstelleRechner();
                if (aktuelleRechnerInstanz != null)
                {
                    // The calculator receives the current user and AufrufAusSerienangebot before
                    // it builds its person fields, so those fields are created under these
                    // settings.
                    aktuelleRechnerInstanz.AktuellerBenutzer = AktuellerBenutzer;
                    aktuelleRechnerInstanz.AufrufAusSerienangebot = true;
                    return aktuelleRechnerInstanz.GetPersonenErfassungsfelder(false);
                }
                
                // Without a calculator, the person tab gets an empty list rather than null.
                return new List<BT_ErfassungsfeldInfo>();
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex, FehlerHinweis + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Reiter generisches Erfassungsfieldinfo
        /// </summary>
        private List<BT_ErfassungsfeldInfo> ReiterProduktGeneric()
        {
            try
            {
                var produkt = LebenProdukt;
                ErstelleRechner();
                if (aktuelleRechnerInstanz != null)
                {
                    aktuelleRechnerInstanz.AktuellerBenutzer = AktuellerBenutzer;
                    aktuelleRechnerInstanz.AufrufAusSerienangebot = true;
                    // Same as the person tab, but returns the calculator's AngebotPlus fields,
                    // which form the offer tab.
                    return aktuelleRechnerInstanz.GetAngebotPlusErfassungsfelder(false);
                }
               
                return new List<BT_ErfassungsfeldInfo>();
            }
            catch (Exception ex)
            {
                Log4BT.Fehler((BT_LogBereich.Modullogik), ex, FehlerHinweis + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        #endregion

        #endregion Private Methoden

        #region IBT_Oberflaechensteuerung

        /// <summary>
        /// Each explicit interface member forwards directly to the BT_Leben implementation, so
        /// callers going through the interface get the base behaviour unchanged.
        /// </summary>
        void IBT_Oberflaechensteuerung.SetzeAnwendungsart(BT_ST_Herkunft _herkunft)
        {
            base.SetzeAnwendungsart(_herkunft);
        }

        void IBT_Oberflaechensteuerung.SetzeDirektlink(bool? _direktlink)
        {
            base.SetzeDirektlink(_direktlink);
        }

        void IBT_Oberflaechensteuerung.SetzeCloudErgaenzung(bool? _cloudergaenzung)
        {
            base.SetzeCloudErgaenzung(_cloudergaenzung);
        }

        string IBT_Oberflaechensteuerung.DownloadFolder()
        {
            return base.DownloadFolder();
        }

        void IBT_Oberflaechensteuerung.ClearDownloadFolder(DateTime maxD)
        {
            base.ClearDownloadFolder(maxD);
        }

        List<string> IBT_Oberflaechensteuerung.GetMailReplyAdresse(BT_Typ? _typ, string _id)
        {
            return base.GetMailReplyAdresse(_typ, _id);
        }

        List<string> IBT_Oberflaechensteuerung.GetMailCCAdresse(BT_Typ? _typ, string _id)
        {
            return base.GetMailCCAdresse(_typ, _id);
        }

        List<string> IBT_Oberflaechensteuerung.GetMailBCCAdresse(BT_Typ? _typ, string _id)
        {
            return base.GetMailBCCAdresse(_typ, _id);
        }

        #endregion IBT_Oberflaechensteuerung

        #endregion Methoden
    }
}
