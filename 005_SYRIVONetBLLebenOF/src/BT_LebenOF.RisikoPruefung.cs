using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.LebenBasis.Properties;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// Allgemeine Funktionen für die Lebensversicherung 
    /// </summary>
    /// <remarks>
    /// Jede geerbte öffentliche Funktion ist als virtuell zu vereinbaren.
    /// um die Funktionsweise in den Kind-Klassen ändern zu können
    /// </remarks>
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Hilfsfunktionen lokal
        /// <summary>
        /// Setzt die angegebene Grundcontra in den Empfehlungen auf die angegebene Zustimmung oder entfernt sie
        /// </summary>
        /// <param name="_grundContra">Grundcontra, welche gesetzt werden soll</param>
        /// <param name="_erfassungInfo">Info-Objekt, um den Zustimmungswer zu ermitteln. Wird null übergeben, wird die Contra entfernt</param>
        protected void SetGrundContraEmpfehlung(BT_ST_GrundContra _grundContra, BT_ErfassungsfeldInfo _erfassungInfo, BT_Produkt _lebenProdukt)
        {
            // wenn null übergeben ist - dann wird das Element bei den Empfehlungen gelöscht
            if (_erfassungInfo == null)
            {
                // The removal branch tolerates a missing first recommendation or reason list and
                // then does nothing.
                if (ErsteEmpfehlung != null && ErsteEmpfehlung.Grund != null)
                {
                    ErsteEmpfehlung.Grund.RemoveAll(
                    _grund =>
                    {
                        // Only contra reasons are matched; pro reasons with the same numeric value
                        // are left untouched.
                        if (_grund is BT_GrundContra)
                        {
                            BT_ST_GrundContra? id = (_grund as BT_GrundContra).ArtID;
                            if (id != null && id == _grundContra)
                            {
                                return true;
                            }
                        }
                        return false;
                    });
                }
            }
            else
            {
                // A null value means the field has no answer yet; then the reason is neither added
                // nor changed, so an existing entry keeps its old consent.
                bool? zustimmung = _erfassungInfo.WertBool();
                if (zustimmung != null)
                {
                    if (GetGrundContraAusEmpfehlung(_grundContra) == null)
                    {
                        // Only adds a reason when none with this ArtID exists yet, so repeated
                        // calls update one entry instead of adding duplicates. Assumes
                        // ErsteEmpfehlung and its Grund list are set; the removal branch checks
                        // that, this branch does not.
                        ErsteEmpfehlung.Grund.Add(new BT_GrundContra() { ArtID = _grundContra });
                    }                  
                    
                    // Looked up again after the possible Add so that the new and an existing entry
                    // are handled by the same update path.
                    BT_Grund grund = GetGrundContraAusEmpfehlung(_grundContra);                        
                    grund.Zustimmung = zustimmung;                    
                    grund.Beschreibung = GetAnzeigeDruckTextFuerBeratungsbogen(_erfassungInfo.Schluessel, _lebenProdukt, VersichertePerson);
                    
                }
            }
        }

        
        /// <summary>
        /// Setzt den Namen des angegebenen Gesprächsteilnehmers neu. Wird der Name leer angegeben, wird der Teilnehmer gelöscht
        /// </summary>
        /// <param name="_efi">Übergebenes BT_ErfassungsfeldInfo Objekt das zur Prüfung des Wertes genutzt wird</param>
        /// <param name="_teilnehmerCounter">Gibt an, um den wievielten Teilnehmer es sich handelt - für die Anzeige in der Meldung</param>
        /// <param name="_indexTeilnehmerliste">Index dieses Teilnehmers in der Liste Beratungsdaten.WeitereGesprächsTeilnehmer</param>
        protected void SetWeitereGespraechsteilnehmer(BT_ErfassungsfeldInfo _efi, int _teilnehmerCounter, int _indexTeilnehmerliste)
        {
            string name = _efi.WertText();

            // A blank or whitespace-only name is handled like an empty one and removes the
            // participant at this position.
            if (!string.IsNullOrWhiteSpace(name))
            {
                // Name ist nicht leer -> prüfen ob zugehöriger Partner bereits existiert
                if (Beratungsdaten.WeitereGespraechsTeilnehmer.Count >= _teilnehmerCounter &&
                    Beratungsdaten.WeitereGespraechsTeilnehmer.ElementAt(_indexTeilnehmerliste) != null)
                {
                    // wird bereits im Antrag verwendet -> Name aktualisieren
                    BT_GespraechsPartner gp = Beratungsdaten.WeitereGespraechsTeilnehmer.ElementAt(_indexTeilnehmerliste);
                    // The partner list is expected to hold the partner referenced by the
                    // conversation entry; a missing partner here would fail on the name
                    // assignment.
                    BT_Partner partner = GetPartner(gp.PartnerID);
                    partner.Name = name;
                }
                else
                {
                    // Person existiert bisher nicht -> anlegen und in Partnerliste am VN vermerken
                    BT_Person partner = new BT_Person() { PartnerID = Guid.NewGuid().ToString(), Name = name };
                    // The new person is registered in the partner list first, because the
                    // conversation entry only stores its PartnerID.
                    PartnerListe.Add(partner);
                    // und in Liste der Beratungsdaten einhängen
                    if (Beratungsdaten.WeitereGespraechsTeilnehmer.Count >= _teilnehmerCounter)
                    {
                        // Inserting at the index keeps the participant at the position the form
                        // shows it, as long as the list already has as many entries as the
                        // counter. Example: counter 2, index 1, list with two entries inserts at
                        // index 1.
                        Beratungsdaten.WeitereGespraechsTeilnehmer.Insert(_indexTeilnehmerliste, new BT_GespraechsPartner() { PartnerID = partner.PartnerID });
                    }
                    else
                    {
                        // The list is shorter than the counter, so the new participant is appended
                        // at the end rather than at the requested index.
                        Beratungsdaten.WeitereGespraechsTeilnehmer.Add(new BT_GespraechsPartner() { PartnerID = partner.PartnerID });
                    }
                }
            }
            else
            {
                // Name ist leer, Eintrag wird an dieser Stelle im Antrag nicht mehr verwendet => sicherheitshalber wieder löschen
                if (Beratungsdaten.WeitereGespraechsTeilnehmer.Count >= _teilnehmerCounter
                    && Beratungsdaten.WeitereGespraechsTeilnehmer.ElementAt(_indexTeilnehmerliste) != null)
                {
                    BT_GespraechsPartner gp = Beratungsdaten.WeitereGespraechsTeilnehmer.ElementAt(_indexTeilnehmerliste);
                    // The partner may already be gone; the conversation entry is still removed so
                    // no dangling PartnerID stays in the list.
                    BT_Partner partner = GetPartner(gp.PartnerID);
                    if (partner != null)
                    {
                        PartnerListe.Remove(partner);
                    }
                    // Removing shifts all following participants down by one position.
                    Beratungsdaten.WeitereGespraechsTeilnehmer.RemoveAt(_indexTeilnehmerliste);
                }
            }
        }
                
        /// <summary>
        /// Entfernt Gründe, die nicht mehr benötigt eingesetzt werden dürfen
        /// </summary>
        /// <param name="_lebenProdukt">Das Lebensversicherungsprodukt, wenn null dann wird nichts gemacht (welche Gründe müssen entfernt werden, ist Lebensversicherungsproduktabhängig)</param>
        protected void LoescheNichtMehrVerwendeteGrundProEmpfehlungen(BT_Produkt _lebenProdukt)
        {
            // Which reasons are removed depends on the product, so without a product nothing is
            // done.
            if (_lebenProdukt == null)
            {
                return;
            }
            if (ErsteEmpfehlung != null)
            {
                BT_Elementarprodukt lvHaupt = _lebenProdukt.GetHauptVersicherung();
                if (lvHaupt != null)
                {
                    // For subsidy and basic pensions the reason about losing subsidies if the
                    // contract is not signed is removed; passing null as the info means removal.
                    if (lvHaupt.IstZulagenRente() || lvHaupt.IstBasisRente())
                    {
                        SetGrundProEmpfehlung(BT_ST_GrundPro.e30532_01_WeilWennNichtAbgeschlossenverliertKundeZulagen, null, _lebenProdukt);
                    }
                   
                }
            }
        }
        #endregion

        #region Fragen
        #region Gesundheit
        /// <summary>
        /// Gibt die Liste der Erfassungsfelder für die Gesundheitsfragen zurück
        /// </summary>
        /// <param name="_pruefen">Prüfen ob bereits Gesundheitsfragen bestanden worden sind</param>
        /// <returns>Liste der Erfassungsfelder für die Gesundheitsfragen</returns>
        public List<BT_ErfassungsfeldInfo> GetGesundheitErfassungsfelder(bool _pruefen = false)
        {
            // Bereinigung und Neuaufbau
            base.BereinigeAntragsFragen();

            List<BT_ErfassungsfeldInfo> erfassungInfos = new List<BT_ErfassungsfeldInfo>();
            List<BT_ErfassungsfeldInfo> kinder;
            // With company pension the fields are added directly to the top level; otherwise they
            // are nested under a module heading expander.
            if (Daten.HatBav())
            {
                kinder = erfassungInfos;
            }
            else
            {
                BT_ErfassungsfeldInfo efi = BT_BasisOF.GetExpanderModulUeberschrift(GetModul(Daten));
                erfassungInfos.Add(efi);
                kinder = efi.KindInfos;
            }

            BT_BLAntragLebenOF antragLebenOf = new BT_BLAntragLebenOF(Daten, this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.LV_AufrufCompassWS_erlaubt));
            antragLebenOf.AktuellerBenutzer = this.AktuellerBenutzer;
            try
            {
                List<BT_ErfassungsfeldInfo> frageInfos = antragLebenOf.GetGesundheitErfassungsfelder(_pruefen);
                // The application logic may change the data while building the questions, so the
                // changed data is taken back into this object.
                Daten = antragLebenOf.Daten;
                // views für gesundheit(vorsorge)
                kinder.AddRange(frageInfos);
            }
            catch (BT_Exception)
            {
                throw;
            }

            // DebugButtonsFürPrüfungReiter
            BT_ErfassungsfeldInfo efiDebug = GetDebugButtonsFuerPruefungReiter();
            // The debug group exists only for users with developer view or a special agent
            // password, otherwise null is returned.
            if (efiDebug != null)
            {
                kinder.Add(efiDebug);
            }

            return erfassungInfos;
        }
        #endregion
        #endregion

        #region Pruefung
        #region Risikoprüfung
        /// <summary>
        /// Startet die Risikoprüfung
        /// </summary>
        /// <param name="_abschlussTab">
        /// Die Risikoprüfung wird auch im AbschlussTab durchgeführt
        /// Es ist sicherzustellen, dass eine erneute Prüfung auch ohne kassieren durchgeführt wird
        /// </param>
        /// <returns>Liste der Ausgabeobjekte zum Anzeigen der Fehler im Fenster im Entscheidunsdialog</returns>
        public List<BT_AusgabeObjekt> RisikoPruefung(bool _abschlussTab)
        {
            // The flag is not evaluated; both overloads run the same check.
            return RisikoPruefung();
        }

        /// <summary>
        /// Starte die Risikoprüfung
        /// </summary>
        /// <returns>Liste der Ausgabeobjekte zum Anzeigen der Fehler im Fenster im Entscheidunsdialog</returns>
        public List<BT_AusgabeObjekt> RisikoPruefung()
        {
            try
            {
                List<BT_AusgabeObjekt> bildschirmausgabeRisikoPruefung = new List<BT_AusgabeObjekt>();

                // wenn Risikoprüfungen durchzuführen sind, diese durchführen und anschließend die Rückmeldung einlesen und background-properties setzen
                BT_BLAntragLebenOF antragBl;

                bool risikoPruefungWirdDurchgefuehrt = false;
                bool hatErsteRissikoPrufungMarkiert = false;
                BT_Antragspruefung erstePruefung = this.Antrag.GetErsteAntragspruefung();
                if (erstePruefung != null)
                {
                    // The check runs only if the first application check asks questions at the
                    // point of sale or is a prior request.
                    if (erstePruefung.fragenAmPOS == true || erstePruefung.Voranfrage == true)
                    {
                        risikoPruefungWirdDurchgefuehrt = true;
                    }
                }
                if (erstePruefung != null)
                {
                    if (erstePruefung.Voranfrage == true)
                    {
                        // A prior request selects the prior-request path below instead of the
                        // normal risk check.
                        hatErsteRissikoPrufungMarkiert = true;
                    }
                }
                if (risikoPruefungWirdDurchgefuehrt)
                {
                    antragBl = new BT_BLAntragLebenOF(Daten, this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.LV_AufrufCompassWS_erlaubt));
                    antragBl.AktuellerBenutzer = this.AktuellerBenutzer;
                    // Output is built only if the risk check itself succeeds; otherwise only the
                    // general screen output is returned.
                    if (antragBl.RisikoPruefung(false, hatErsteRissikoPrufungMarkiert))
                    {
                        // Data changed by the check is taken over before the outputs are built
                        // from it.
                        Daten = antragBl.Daten;
                        // Vorbereitung Schnittstellenaufrufe für verschiedene Compassaufrufe
                        try
                        {

                            if (hatErsteRissikoPrufungMarkiert)
                            {
                                // Antrag wird an Compass übergeben, für erneute Fehlermeldungen bei den Pflichtfragen
                                bool entschaerfungDurchgefuert = false;
                                // The user right given to the constructor decides whether the
                                // service is called through the web service or the other
                                // interface.
                                if (antragBl.CompassAufrufUeberWebservice)
                                {
                                    antragBl.FuelleVorabanfrageWS(true, ref entschaerfungDurchgefuert);
                                }
                                else
                                {
                                    antragBl.FuelleVorabanfrage(true, ref entschaerfungDurchgefuert);
                                }
                                bildschirmausgabeRisikoPruefung = antragBl.ErzeugeAusgabeVorabanfrage();
                            }
                            else
                            {
                                if (antragBl.CompassAufrufUeberWebservice)
                                {
                                    antragBl.FuelleRisikopruefungWebservice(true);
                                }
                                else
                                {
                                    antragBl.FuelleRisikopruefung(true);
                                }
                                bildschirmausgabeRisikoPruefung = antragBl.ErzeugeAusgabeRisikopruefung();
                            }
                        }
                        catch (Exception)
                        {
                            throw;
                        }

                        // The product for attachments depends on the compass mode.
                        BT_Produkt lebenProdukt = this.IstBUkompass ? KompassProdukt : LebenProdukt;

                        List<Basis.BT_AnlagenZumAntragInfo> alleAnlagen = this.GetAlleBenoetigtenAnlagenZumAntrag(lebenProdukt, TAA, true, true);
                        if (alleAnlagen != null && alleAnlagen.Any())
                        {
                            foreach (var anlage in alleAnlagen)
                            {
                                // A heading per required attachment is added only if no line
                                // already starts with the attachment's print text, so attachments
                                // already shown by the check are not listed twice.
                                if (!bildschirmausgabeRisikoPruefung.Any(_a => _a is BT_Zeile && (_a as BT_Zeile).WortgruppenListe != null && (_a as BT_Zeile).WortgruppenListe.Count > 0 && (_a as BT_Zeile).WortgruppenListe[0].WortListe != null && (_a as BT_Zeile).WortgruppenListe[0].WortListe.Count > 0 && (_a as BT_Zeile).WortgruppenListe[0].WortListe[0].Text == anlage.DruckanzeigeText))
                                {
                                    bildschirmausgabeRisikoPruefung.Add(BT_BildschirmausgabeFabrik.Ueberschrift(anlage.BildschirmausgabeAnzeigetext));
                                }
                            }
                            // The blank line separates the attachment list from the following
                            // output and is added only when there are attachments.
                            bildschirmausgabeRisikoPruefung.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                        }

                        var clear = ErzeugeBildschirmausgabe(Resources.PunktGesundheit);                        
                        if (clear.Item1 != null)
                        {                           
                            List<BT_AusgabeObjekt> listeAusgabeobjekte = clear.Item1.ToList();
                            BT_AusgabeObjekt platzhalterAusgabeobjekt = listeAusgabeobjekte.Where(_ausgabeObjekt => _ausgabeObjekt is BT_PlatzhalterObjekt).FirstOrDefault();

                            if (platzhalterAusgabeobjekt != null)
                            {
                                int positionPlatzhalter = listeAusgabeobjekte.IndexOf(platzhalterAusgabeobjekt);
                                // The check results are inserted at the placeholder position,
                                // including a placeholder at the very start.
                                if (positionPlatzhalter >= 0)
                                {
                                    listeAusgabeobjekte.InsertRange(positionPlatzhalter, bildschirmausgabeRisikoPruefung);
                                }

                                // With a placeholder the general output list is returned, with the
                                // check results placed before the placeholder.
                                return listeAusgabeobjekte;
                            }
                            // Without a placeholder the general output is appended after the check
                            // results.
                            bildschirmausgabeRisikoPruefung.AddRange(listeAusgabeobjekte);
                            return bildschirmausgabeRisikoPruefung;                            
                        }
                    }


                    // Reached when the check fails or the general output for the health point is
                    // null; then the output without a point name is appended.
                    var clear2 = ErzeugeBildschirmausgabe("");
                    if (clear2.Item1 != null)
                    {
                        bildschirmausgabeRisikoPruefung.AddRange(clear2.Item1);
                    }
                }

                return bildschirmausgabeRisikoPruefung;

            }
            catch (Exception ex)
            {
                // Every failure, including the error types passed on above, is wrapped into one
                // error message with the original message in brackets.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FehlerPruefungGesundheitsfragen + "(" + ex.Message + ")"));
            }
        }

        /// <summary>
        /// Start der Risikoprüfung ebenfalls 
        /// Weiter ohne Prüfung (also Zufallsgenerator wird nicht aufgerufen
        /// </summary>
        public void WeiterOhnePruefung()
        {
            try
            {
                // wenn Risikoprüfungen durchzuführen sind, diese durchführen und anschließend die Rückmeldung einlesen und background-properties setzen
                BT_BLAntragLebenOF antragBl = new BT_BLAntragLebenOF(Daten, this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.LV_AufrufCompassWS_erlaubt));
                antragBl.AktuellerBenutzer = this.AktuellerBenutzer;
                // True skips the random check, unlike the call in RisikoPruefung which passes
                // false.
                antragBl.RisikoPruefung(true, false);
            }
            catch (Exception ex)
            {
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FehlerPruefungGesundheitsfragen + "(" + ex.Message + ")"));
            }
        }
        #endregion
        #endregion        

        #region DebugButtons

        /// <summary>
        /// Debug GroupBox im Punkt Gesundheit mit entsprechenden Debug-Buttons
        /// </summary>
        public BT_ErfassungsfeldInfo GetDebugButtonsFuerPruefungReiter()
        {
            // Debug buttons appear for the developer right or for data with the special developer
            // password of the agent.
            if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht) || (Daten != null && Daten.HatVermittlerBesonderesPasswortFuerEntwickler()))
            {
                BT_ErfassungsfeldInfo efiKind2 = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile2", "Button Zeile");
                efiKind2.Typ = BT_Typ.Bundle;
                GetDebugButtonsOhneMitErgebnissen(efiKind2);
                BT_BasisOF.BiproFuerDruckButtonHinzu(efiKind2);
                return efiKind2;
            }
            return null;
        }
        #endregion
          
        #region Kundenprofil
        /// <summary>
        /// Befüllt Daten vom Datenträger in die zugehörige BT_Person
        /// </summary>
        /// <param name="_erfassungInfos">Enthält erfassungInfo vom Ziel zum Setzen der Werte</param>
        protected void SetWertTabKundenprofil(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            // Prüfe Eingabeparameter
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
            {
                return;
            }

            // Initialisierung
            BT_Person partner = VersicherungsNehmerAlsPerson;

            // Alle Erfassungsfelder einmal durchlaufen
            foreach (BT_ErfassungsfeldInfo erfassungInfo in _erfassungInfos)
            {
                // Parent-child links must be set before the group is walked through its child
                // fields.
                erfassungInfo.SetElternKindBeziehung();
                string schluessel = erfassungInfo.Schluessel;
                // Only the risk class finder group is taken over; all other fields in the list are
                // ignored here.
                if (schluessel == BT_LebenErfassungsfeldSchluessel.GruppeRisikoklassenFinder)
                {
                    SetGruppeRisikoklassenFinder(erfassungInfo, partner);
                }
            }
        }

        /// <summary>
        /// Prüft die BT_Person und übergibt sie an SetWertKundenprofil
        /// </summary>
        /// <param name="_info">enthält erfassungInfo vom Ziel zum Setzen der Werte</param>
        /// <param name="_person">Zu prüfende BT_Person</param>
        protected void SetWertKundenprofilObj(BT_ErfassungsfeldInfo _info, object _person)
        {
            BT_Person personCasted = _person as BT_Person;
            // A non-null object of another type is an error; null is passed on as a null person.
            if (_person != null && personCasted == null)
            {
                BT_Exception exc = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "setWertPerson benötigt BT_Person"));
                Log4BT.Fehler(BT_LogBereich.GUI, exc, "setWertPerson benötigt BT_Person"); 
                throw exc;
            }
            SetWertKundenprofil(_info, _person as BT_Person);
        }

        /// <summary>
        /// Übernimmt das Informationsobjekt in die Entity
        /// </summary>
        /// <param name="_erfassungInfo">Abzuruckendes InfoObjekt</param>
        /// <param name="_person">Mit BT_Person befüllt</param>
        protected void SetWertKundenprofil(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
        {
            // Prüfe Eingabeparameter
            if (_erfassungInfo == null)
                return;
            // Werte nicht auslesen
            if (_erfassungInfo.IstSetterNichtAufrufen())
                return;

            // Each question type is checked by its own key property; only changed fields are
            // written, so unchanged answers keep their stored value.
            foreach (BT_ErsteFrageInfo item in BT_ErsteFrageInfo.Alle())
            {
                if (item.TechnischeIDFuerFrage == _erfassungInfo.Schluessel && _erfassungInfo.IstAktualisiert())
                {
                    BT_ErsteFrageInfo.FuelleBipro(_erfassungInfo.Schluessel, _person, _erfassungInfo.WertBool());
                }
            }
            foreach (BT_ZweiteFrageInfo item in BT_ZweiteFrageInfo.Alle())
            {
                if (item.TechnischeIDFuerFrage == _erfassungInfo.Schluessel && _erfassungInfo.IstAktualisiert())
                {
                    BT_ZweiteFrageInfo.FuelleBipro(_erfassungInfo.Schluessel, _person, _erfassungInfo.WertBool());
                }
            }
            foreach (BT_DritteFrageInfo item in BT_DritteFrageInfo.Alle())
            {
                if (item.TechnischeID == _erfassungInfo.Schluessel && _erfassungInfo.IstAktualisiert())
                {
                    BT_DritteFrageInfo.FuelleBipro(_erfassungInfo.Schluessel, _person, _erfassungInfo.WertBool());
                }
            }
            foreach (BT_VierteFrageInfo item in BT_VierteFrageInfo.Alle())
            {
                if (item.TechnischeID == _erfassungInfo.Schluessel && _erfassungInfo.IstAktualisiert())
                {
                    BT_VierteFrageInfo.FuelleBipro(_erfassungInfo.Schluessel, _person, _erfassungInfo.WertBool());
                }
            }
            foreach (BT_FuenfteFrageInfo item in BT_FuenfteFrageInfo.Alle())
            {
                if (item.TechnischeID == _erfassungInfo.Schluessel && _erfassungInfo.IstAktualisiert())
                {
                    BT_FuenfteFrageInfo.FuelleBipro(_erfassungInfo.Schluessel, _person, _erfassungInfo.WertBool());
                }
            }
            foreach (BT_SechsteFrageInfo item in BT_SechsteFrageInfo.Alle())
            {
                if (item.TechnischeID == _erfassungInfo.Schluessel && _erfassungInfo.IstAktualisiert())
                {
                    BT_SechsteFrageInfo.FuelleBipro(_erfassungInfo.Schluessel, _person, _erfassungInfo.WertBool());
                }
            }
            foreach (BT_SiebteFrageInfo item in BT_SiebteFrageInfo.Alle())
            {
                if (item.TechnischeIDFuerFrage == _erfassungInfo.Schluessel && _erfassungInfo.IstAktualisiert())
                {
                    BT_SiebteFrageInfo.FuelleBipro(_erfassungInfo.Schluessel, _person, _erfassungInfo.WertBool());
                }
            }
        }

        /// <summary>
        /// Befüllt die BT_Person im angegebenen InfoObjekt
        /// </summary>
        /// <param name="_person">BT_Person welche untersucht wird</param>
        /// <param name="_erfassungInfo">Struktur der übgeordneten Dento-Elemente</param>
        private void SetGruppeRisikoklassenFinder(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
        {
            // The group is walked three levels deep; deeper child fields are not written.
            foreach (BT_ErfassungsfeldInfo ersteFrageInfo in _erfassungInfo.KindInfos)
            {
                SetWertKundenprofil(ersteFrageInfo, _person);
                foreach (BT_ErfassungsfeldInfo zweiteFrageInfo in ersteFrageInfo.KindInfos)
                {
                    SetWertKundenprofil(zweiteFrageInfo, _person);
                    foreach (BT_ErfassungsfeldInfo dritteFrageInfo in zweiteFrageInfo.KindInfos)
                    {
                        SetWertKundenprofil(dritteFrageInfo, _person);
                    }
                }
            }
        }
        #endregion

    }
}
