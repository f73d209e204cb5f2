using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenBasis.Properties;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Service.Config;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// Diese Klasse stellt die Erfassungsfelder und deren zuständige Fachmedhoden zu Leben
    /// als globale Schnittstelle zur Verfügung.
    /// </summary>
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Fügt die Schaltflächen für Laufzeit und Dynamik der Hauptversicherung zur Kompaktseite hinzu.
        /// </summary>
        public virtual BT_ErfassungsfeldInfo GetDebugButtonsFuerKompaktseite()
        {
            // Debug buttons appear only for users with developer rights or an agent with the
            // special developer password; Daten may be null here.
            if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht) ||
               (Daten != null && Daten.HatVermittlerBesonderesPasswortFuerEntwickler()))
            {
                var efiButtons = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "Button Zeile");
                efiButtons.Typ = BT_Typ.ButtonZeile;
                // Adds the buttons without the result buttons.
                GetDebugButtonsOhneMitErgebnissen(efiButtons, false);

                return efiButtons;
            }
            // Null means the compact page shows no button row.
            return null;
        }

        /// <summary>
        /// Führt Sonderbehandlung des Geburtsdatums bei Änderung aus
        /// Es werden Laufzeit, Dynamik, und Endalter entfernt, wenn das GebDat geändert wird.
        /// </summary>
        /// <param name="_efi"></param>
        /// <param name="_elementarprodukt"></param>
        public void SonderbehandlungBeiAenderungGebDat(BT_ErfassungsfeldInfo _efi, BT_Elementarprodukt _elementarprodukt)
        {
            // Runs only when the birth date field was actually changed, since the entry age shifts
            // and dynamics and end age no longer fit.
            if (_efi.Schluessel == "GebDat" && _efi.IstAktualisiert() && _elementarprodukt != null)
            {
                BT_DynamikEndalterHV.SetDynamikEndalterHv(_elementarprodukt, null);
                // Long-term care annuities keep their end age; all other products have it cleared.
                if (!_elementarprodukt.IstPflegeRente())
                {
                    _elementarprodukt.Endalter = null;
                }
            }
        }

        /// <summary>
        /// Optionale Gruppe Kunde
        /// </summary>
        protected virtual BT_ErfassungsfeldInfo GetGruppeKunde(bool _pruefen)
        {
            // Null means the group is left out; subclasses override it to supply one.
            return null;
        }

        /// <summary>
        /// Optionale Gruppe Versicherte Person
        /// </summary>
        protected virtual BT_ErfassungsfeldInfo GetGruppeVersichertePerson(bool _pruefen)
        {
            return null;
        }

        /// <summary>
        /// Holt die Erfassungsfelder zu den Personen. Optional: sonst null
        /// </summary>
        /// <param name="_prüfen"></param>
        /// <returns></returns>
        public virtual List<BT_ErfassungsfeldInfo> GetPersonenErfassungsfelder(bool _prüfen)
        {
            // Null means there are no person fields; subclasses supply them.
            return null;
        }

        /// <summary>
        /// gibt die Gruppe mit dem Erfassungsfeldinformationen für Kinder zurück
        /// </summary>
        /// <param name="_pruefen"></param>
        /// <returns></returns>
        protected virtual BT_ErfassungsfeldInfo GetGruppeKinder(bool _pruefen)
        {
            // No children means no group at all, not an empty group.
            if (AnzahlKinder > 0)
            {
                var efiGruppeKinder = BT_LebenEfiFactory.GruppeKinderEFI;
                // Each child gets its own heading group and birth-date field; the Uid is numbered
                // from 1, so the first child is geburtsdatumKind1.
                for (int i = 0; i < AnzahlKinder; i++)
                {
                    var kindGruppe = BT_LebenEfiFactory.GruppeKindAlsUeberschriftEFI(i);
                    efiGruppeKinder.Add(kindGruppe);

                    var efiGebDat = BT_BasisEfiFactory.GeburtsdatumEFI;
                    efiGebDat.Uid = "geburtsdatumKind" + (i + 1);
                    var gebDat = GetKindGebDat(i);
                    // Without a stored birth date the field is added empty and no age hint is
                    // checked.
                    if (gebDat.HasValue)
                    {
                        efiGebDat.Wert = gebDat;

                        #region Hinweistext falls Alter überschritten wird

                        int kindAlter = BT_AllgemeineFunktionen.Lebensalter(gebDat.Value);
                        // Only a hint, not an error: a child older than the configured maximum can
                        // still be entered. With a maximum of 25, a 26-year-old child shows the
                        // hint.
                        if (kindAlter > BT_Steuergroessen.MaxKindAlter())
                        {
                            var meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                                BT_ST_Meldung.PruefeAlter,
                                    string.Format(Resources.HinweisMaxAlterKind, kindAlter, BT_Steuergroessen.MaxKindAlter()));
                            efiGebDat.AddMeldung(meldung);
                        }

                        #endregion
                    }
                    kindGruppe.Add(efiGebDat);
                }

                return efiGruppeKinder;
            }
            return null;
        }

        /// <summary>
        /// Definiert und hinzufügen ausgeübte Tätigkeit bei Leben.
        /// </summary>
        /// <param name="_gruppe">Gruppe, der die ausgeübte Tätigkeit hinzugefügt wird.</param>
        /// <param name="_person">Die Person, zu der die ausgeübte Tätigkeit hinzugefügt wird.</param>
        /// <param name="_verkaufsprodukt">Das Verkaufsprodukt mit den Versicherungen. Wenn uebergeben, 
        /// wird IstTarifvorhandenTarifezugriffSammelzusage verworfen.</param>
        /// <param name="_benutzer">Der Benutzer, auf den das Layout zugeschnitten ist</param>
        /// <param name="_standardWert">Standardwert für das Feld, kann null sein</param>
        /// <param name="_nurZurAnzeige">Wird das Feld nur zur Anzeige benötigt? Bedingt kein Remanenz Berechnung bzw
        /// Prüfung dieses Feldes</param>
        /// <param name="_pruefen">Prüfe nachträglich hier schon? Default: false, Später bedingt Prüfung.
        /// Nur für Entidis sinnvoll, da Meldung direkt in der Pflegeversion zu sehen ist.</param>
        /// <param name="_istPersonKind">Handelt es sich bei der Person um ein Kind? Default: false</param>
        /// <param name="_efiGeburtsdatum">Cast Erfassungsfeld mit dem Geburtsdatum</param>
        /// <param name="_versorgerMitversichern">Kind steht als Versorger mit drauf?</param>
        /// <param name="_istVorabanfrage">Berufsbezeichnung für Vorabanfrage verwenden</param>
        /// <returns>BT_ErfassungsfeldInfo</returns>
        public BT_ErfassungsfeldInfo<string> AusgebuebteTaetigkeitEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Person _person, BT_Verkaufsprodukt _verkaufsprodukt,
                                     IBT_Benutzer _benutzer, string _standardWert = null, bool _nurZurAnzeige = false, bool _pruefen = false,
                                     bool _istPersonKind = false, BT_ErfassungsfeldInfo _efiGeburtsdatum = null, bool _versorgerMitversichern = false,
                                     bool _istVorabanfrage = false)
        {
            // Without a sales product there is nothing to check the occupation against, so no
            // field is created and callers must handle null.
            if (_verkaufsprodukt == null)
            {
                return null;
            }
            // Hier wird der Berufstext nach einer Berufsauswahl auf String.Empty gesetzt, da der diese im DM 
            // bei der Verwendung der _delegate versucht zu setzen. Der Berufstext existiert beim Laden zu diesem
            // Zeitpunkt aber noch nicht, da die Anker-Eigenschaftswerte über _person.PartnerID verfügbar sind,
            // andere Attribute (die via Reflection geholt werden) allerdings noch nicht vorhanden sind.
            TechnischeDaten.SetzeWertZuSchluessel(_person.PartnerID + "Beruf", string.Empty);

            // The product and user passed in are ignored here; the field is always built from the
            // class's own VerkaufsProdukt and AktuellerBenutzer, so callers passing other values
            // get no effect from them.
            var efi = BT_BasisOF.BerufEfiHinzufuegen(_gruppe, _person, VerkaufsProdukt, AktuellerBenutzer, null, false, _pruefen, _istVorabanfrage, BT_LebenBerufe.LebenBerufsbezeichnungenAlsArray());
            efi.UpdateNoetig = true;
            var meldung = PruefeLVBeruf(_verkaufsprodukt, _person, _pruefen, _istPersonKind, _versorgerMitversichern, _istVorabanfrage);

            if (meldung != null)
            {
                efi.AddMeldung(meldung);
            }

            //Berufsbezeichnung für Kind vorhanden?
            var melBerufTextLeer = PruefeBerufsbezeichnungKind(_person, _verkaufsprodukt);
            if (melBerufTextLeer != null)
            {
                efi.Add(BT_ErfassungsfeldFabrik.InfoFehler(melBerufTextLeer.Text));
                // The birth-date field is flagged for update so the missing child occupation text
                // is checked again once the birth date changes.
                if (_efiGeburtsdatum != null)
                {
                    _efiGeburtsdatum.UpdateNoetig = true;
                }
            }

            // Sonderregel für Beruf bei Grundfähigkeits-Versicherung
            BT_Produkt lebenProdukt = _verkaufsprodukt.GetLebenProdukte().FirstOrDefault();
            BT_Elementarprodukt ep = null;
            if (lebenProdukt != null)
            {
                ep = lebenProdukt.GetHauptVersicherung();
            }
            if (ep != null && ep.IstSgu())
            {
                BT_Berufkriterien berufkriterien = BT_LebenBerufe.GetBerufkriterien(_person.GetBeruf());
                if (berufkriterien != null)
                {
                    // Only occupations with a positive maximum end age below 60 exclude the
                    // basic-abilities cover; zero means no limit is set. For example 55 blocks it,
                    // while 0 or 60 do not.
                    if (berufkriterien.EuzMaxEndalter > 0 && berufkriterien.EuzMaxEndalter < 60)
                    {
                        efi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BerufAusschlussSGU, "Zum genannten Beruf ist der Abschluss einer MUSTERHAUSER Grundfähigkeits-Versicherung leider nicht möglich."));
                    }
                }
            }

            return efi;
        }

        /// <summary>
        /// Fügt den Produkt abhängigen Block "Weitere Berufsfragen" hinzu.
        /// </summary>
        /// <param name="_gruppe">Erfassungsfeld</param>
        /// <param name="_lebenProdukt"> </param>
        /// <param name="_person"></param>
        /// <param name="_pruefen"></param>
        /// <param name="_nikotinkonsumHinzufuegen"> </param>
        public void BlockWeitereBerufsangabenHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt, BT_Person _person, bool _pruefen, bool _nikotinkonsumHinzufuegen = true)
        {
            #region checken, ob ich verkaufs- oder hauptprodukt bin



            if (_lebenProdukt == null)
            {
                return;
            }

            var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
            {
                return;
            }

            bool istVersichertePerson = hauptVersicherung.IstVersichertePerson(_person);
            bool istMitVersichertePerson = hauptVersicherung.IstMitVersichertePerson(_person);

            BT_ErfassungsfeldInfo<bool?> efiWeitereBerufsfragenVp = null;
            BT_ErfassungsfeldInfo<bool?> efiWeitereBerufsfragenMvp = null;

            const string WEITERE_BERUFSANGEBEN_TEXT = "Ohne weitere Berufsangaben ist keine Arbeitskraft-Absicherung möglich.";

            #endregion

            #region VP

            // A person who is both insured and co-insured is treated only as the insured person;
            // the co-insured branch is reached only otherwise.
            if (istVersichertePerson)
            {
                efiWeitereBerufsfragenVp = new BT_ErfassungsfeldInfo<bool?>
                    {
                        Schluessel = "WeitereBerufsangabenVP", 
                        AnzeigeText = "Weitere Berufsangaben",
                        PflichtFeld = true,
                        UpdateNoetig = true,
                        StandardWert = false
                    };

                efiWeitereBerufsfragenVp.Uid = efiWeitereBerufsfragenVp.Schluessel;

                // When no further answers are needed, earlier scoring answers are wiped and the
                // switch is forced to false, and the field is shown read-only without a setter or
                // update.
                if (!BT_LebenBasis.SindWeitereBerufsangabenNoetig(hauptVersicherung, _person))
                {
                    LoeschenDerScoringFragen(_person);
                    SetWeitereBerufsangaben(false, _person, hauptVersicherung);

                    efiWeitereBerufsfragenVp.AddKennzeichen(BT_Kennzeichen.UPDATE_BLOCKIEREN);
                    efiWeitereBerufsfragenVp.AddTo(_gruppe, _person, getWertPersonObj);
                }
                else
                {
                    efiWeitereBerufsfragenVp.AddTo(_gruppe, _person, getWertPersonObj, setWertPersonObj);

                    // Compared with false explicitly because the result is nullable; an unanswered
                    // switch (null) shows no hint.
                    if (IstWeitereBerufsangabenGewuenscht(_person, _lebenProdukt) == false)
                    {
                        efiWeitereBerufsfragenVp.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Berufsangaben,
                            WEITERE_BERUFSANGEBEN_TEXT));
                    }
                }
                
            }

            #endregion

            #region MVP

            else if (istMitVersichertePerson)
            {
                efiWeitereBerufsfragenMvp = new BT_ErfassungsfeldInfo<bool?>
                    {
                        Schluessel = "WeitereBerufsangabenMVP", 
                        AnzeigeText = "Weitere Berufsangaben",
                        PflichtFeld = true,
                        UpdateNoetig = true,
                        StandardWert = false,
                    };

                efiWeitereBerufsfragenMvp.Uid = efiWeitereBerufsfragenMvp.Schluessel;

                if (!BT_LebenBasis.SindWeitereBerufsangabenNoetig(hauptVersicherung, _person))
                {
                    LoeschenDerScoringFragen(_person);
                    SetWeitereBerufsangaben(false, _person, hauptVersicherung);

                    efiWeitereBerufsfragenMvp.AddKennzeichen(BT_Kennzeichen.UPDATE_BLOCKIEREN);
                    efiWeitereBerufsfragenMvp.AddTo(_gruppe, _person, getWertPersonObj);
                }
                else
                {
                    efiWeitereBerufsfragenMvp.AddTo(_gruppe, _person, getWertPersonObj, setWertPersonObj);

                    if (IstWeitereBerufsangabenGewuenscht(_person, _lebenProdukt) == false)
                    {
                        efiWeitereBerufsfragenMvp.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Berufsangaben,
                            WEITERE_BERUFSANGEBEN_TEXT));
                    }
                }
            }

            #endregion

            // This is evaluated after the switch may have been reset to false above, so an
            // occupation that needs no further answers never adds the scoring questions.
            if (IstWeitereBerufsangabenGewuenscht(_person, _lebenProdukt) == true)
            {
                #region Zusatzfragen (IST-Version)

                BerufsgruppenScoringWeitereFragenHinzufuegen(_gruppe, hauptVersicherung, _person, _pruefen, _nikotinkonsumHinzufuegen);

                #endregion
            }
        }

        /// <summary>
        /// Löscht die Scoringfragen
        /// </summary>
        private static void LoeschenDerScoringFragen(BT_Person _person)
        {
            // Clears all four scoring answers with an empty value, so the selection lists show
            // nothing chosen after the occupation stops needing them.
            BT_BeruflicheAusbildungInfo.Set(string.Empty, _person.Berufstaetigkeit);
            BT_BildungsabschlussInfo.Set(string.Empty, _person.Ausbildung);
            BT_BuerotaetigkeitInfo.Set(string.Empty, _person.Berufstaetigkeit);
            BT_LeitungsfunktionInfo.Set(string.Empty, _person.Berufstaetigkeit);
        }

        /// <summary>
        /// Bündelt die Eingabefelder für die Berufsbezeichnung, Berufsstand, ausgeübten Tätigkeit und
        /// Scoring bei der Risikoerfassungseite. Die Felder können nachträglich angepasst werden.
        /// </summary>
        /// <param name="_person">Der Entscheider</param>
        /// <param name="_lebenProdukt"> </param>
        /// <param name="_pruefen">Ist die Person schon geprüft worden?</param>
        /// <param name="_parent">Parent für die angelegte Gruppen</param>
        protected void AngabenBerufsstandAusgeuebteTaetigkeitScoring(BT_Person _person, BT_Produkt _lebenProdukt, bool _pruefen, ref BT_ErfassungsfeldInfo _parent)
        {
            // Berufsstand -> keine Dynamik und kein Spezialkontext
            BerufsstandEfiHinzufuegen(_parent, _person);

            // Ausgeübte Tätigkeit
            AusgebuebteTaetigkeitEfiHinzufuegen(_parent, _person, VerkaufsProdukt, AktuellerBenutzer, _pruefen: _pruefen);

            // Weitere Berufsangaben
            BerufsgruppenScoringWeitereFragenHinzufuegen(_parent, _lebenProdukt.GetHauptVersicherung(), _person, _pruefen);
        }

        /// <summary>
        /// Dient der Darstellung der "weiteren Berufsangaben"
        /// 
        /// Format der Uid = BerufsgruppenScoringWeitereFragenHinzufuegen ++ Person.BenutzerId (Nummer) ++ HoechsteBerufsausbildung usw.
        /// </summary>
        /// <param name="_gruppe">"Parent" Erfassungsfeld</param>
        /// <param name="_lep"></param>
        /// <param name="_person">der Person, auf die sich die Informationen beziehen</param>
        /// <param name="_pruefen"> </param>
        /// <param name="_nikotinkonsumHinzufuegen"> </param>
        public void BerufsgruppenScoringWeitereFragenHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Elementarprodukt _lep, BT_Person _person, bool _pruefen, bool _nikotinkonsumHinzufuegen = true)
        {
            // No fields are added when the occupation needs no further answers, so the group may
            // stay empty.
            if (BT_LebenBasis.SindWeitereBerufsangabenNoetig(_lep, _person))
            {
                #region Höchste Berufsausbildung

                new BT_ErfassungsfeldInfo<string>
                    {
                        Schluessel = "HoechsteBerufsausbildung",
                        AnzeigeText = "Höchste Berufsausbildung",
                        UpdateNoetig = false,
                        AuswahlListe = BT_BeruflicheAusbildungInfo.Auswahlliste(),
                        PflichtFeld = true,
                        Uid = "hoechsteBerufsausbildung",
                    }.AddTo(_gruppe, _person, getWertPersonObj, setWertPersonObj);

                #endregion

                #region Höchster Bildungsabschluss

                new BT_ErfassungsfeldInfo<string>
                    {
                        Schluessel = "HoechsterBildungsabschluss",
                        AnzeigeText = "Höchster Bildungsabschluss",
                        UpdateNoetig = false,
                        AuswahlListe = BT_BildungsabschlussInfo.Auswahlliste(),
                        PflichtFeld = true,
                        Uid = "hoechsterBildungsabschluss",
                    }.AddTo(_gruppe, _person, getWertPersonObj, setWertPersonObj);

                #endregion

                #region Anteil der Bürotätigkeit

                new BT_ErfassungsfeldInfo<string>
                    {
                        Schluessel = "AnteilBuerotaetigkeit",
                        AnzeigeText = "Anteil der Bürotätigkeit",
                        UpdateNoetig = false,
                        AuswahlListe = BT_BuerotaetigkeitInfo.Auswahlliste(),
                        PflichtFeld = true,
                        Uid = "anteilBuerotaetigkeit",
                    }.AddTo(_gruppe, _person, getWertPersonObj, setWertPersonObj);

                #endregion

                #region Leitungsfunktion

                new BT_ErfassungsfeldInfo<string>
                    {
                        Schluessel = "Leitungsfunktion",
                        AnzeigeText = "Leitungsfunktion",
                        UpdateNoetig = false,
                        AuswahlListe = BT_LeitungsfunktionInfo.Auswahlliste(),
                        PflichtFeld = true,
                        Uid = "leitungsfunktion",
                    }.AddTo(_gruppe, _person, getWertPersonObj, setWertPersonObj);

                #endregion

                #region Nikotinkonsum

                if (_nikotinkonsumHinzufuegen)
                {
                    // The smoker field is created here and only attached to the group at the end,
                    // after its hint is added.
                    var efi = NikotinkonsumFrageHinzufuegenBU();

                    // The hint is shown unless the user's tariff access hides it.
                    if (!BT_Basis.IstTarifVorhanden(BT_Tarifezugriff.L_BUHinweistextNikotinkonsumAusblenden,
                                           AktuellerBenutzer))
                    {
                        const string HINWEISTEXT = "Bitte beachten Sie die ausführliche Erläuterung in der nebenstehenden PDF-Datei!";
                        efi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Berufsangaben,
                            HINWEISTEXT));
                    }
                    efi.AddTo(_gruppe, _person, getWertPersonObj, setWertPersonObj);
                }

                #endregion
            }
        }

        /// <summary>
        /// erzeugt die EFI für die Nikotinkonsumfrage bzgl. AU-Bedingung
        /// </summary>
        /// <returns>Das BT_ErfassungsfeldInfo</returns>
        public BT_ErfassungsfeldInfo<bool?> NikotinkonsumFrageHinzufuegenBU()
        {
            BT_ErfassungsfeldInfo<bool?> efi = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "Nikotinkonsum",
                AnzeigeText = "Nikotinkonsum",
                UpdateNoetig = false,
                PflichtFeld = true,
                StandardWert = null,
                Uid = "nikotinkonsum",
            };
            // The Lightbox marker is set on both smoker variants so the field can show its extra
            // explanation.
            efi.AddKennzeichen(BT_Kennzeichen.InfoButton);
            return efi;
        }

        /// <summary>
        /// erzeugt die EFI für die Nikotinkonsumfrage bzgl. AU-Bedingung
        /// </summary>
        /// <param name="gruppe">Das Erfassungsfeld, dem die Frage hinzugefügt werden soll</param>
        /// <param name="person">die Person</param>
        public void NikotinkonsumFrageHinzufuegen(BT_ErfassungsfeldInfo gruppe, BT_Person person)
        {
            var efi = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "Nikotinkonsum",
                AnzeigeText = "Nikotinkonsum",
                UpdateNoetig = false,
                PflichtFeld = true,
                StandardWert = null,
                Uid = "nikotinkonsum",
            };
            const string HINWEISTEXT = "Bitte beachten Sie die ausführliche Erläuterung in der nebenstehenden PDF-Datei!";
            efi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Berufsangaben,
                HINWEISTEXT));
            efi.AddKennzeichen(BT_Kennzeichen.InfoButton);
            // This variant always adds the hint and attaches the field itself, unlike
            // NikotinkonsumFrageHinzufuegenBU, which only returns the field.
            efi.AddTo(gruppe, person, getWertPersonObj, setWertPersonObj, false);
        }

        /// <summary>
        /// Gibt das Erfassungsfeld für die Frage "Berufseingabe" zurück, falls die Berufseingabe für die VP erlaubt ist oder es sich um eine bAV handelt, sonst null.
        /// </summary>
        /// <param name="_lebenProdukt">Das Lebenprodukt, dessen Hauptversicherung geprüft wird.</param>
        /// <returns>Das Erfassungsfeld für die Frage "Berufseingabe", falls die Berufseingabe für die VP erlaubt ist oder es sich um eine bAV handelt, sonst null.</returns>
        public BT_ErfassungsfeldInfo<bool?> GetAngebotMitBerufseingabeVpEfi(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return null;
            }
            var ep = _lebenProdukt.GetHauptVersicherung();
            if (ep == null)
            {
                return null;
            }
            bool angebotMitBerufseingabe = BT_LebenBasis.IstAngebotMitBerufseingabeVpErlaubt(ep);

            // A company pension product gets the switch even when occupation entry is not allowed,
            // but then without update on change.
            if (angebotMitBerufseingabe || _lebenProdukt.IstBav())
            {
                var efi = new BT_ErfassungsfeldInfo<bool?>
                    {
                        Schluessel = "AngebotMitBerufseingabeVp",
                        AnzeigeText = "Berufseingabe",
                        PflichtFeld = true,
                        UpdateNoetig = false,
                        StandardWert = false,
                        Uid = "AngebotMitBerufseingabeVp",
                    };
                if (angebotMitBerufseingabe)
                {
                    // Only when occupation entry is allowed does a change trigger an update.
                    efi.UpdateNoetig = true;
                }
                return efi;


            }
            return null;
        }

        /// <summary>
        /// Gibt das Erfassungsfeld für den MVP zurück, es sei denn, es handelt sich um ein Produkt, für das die Frage nicht gestellt werden soll.
        /// </summary>
        /// <param name="_lebenProdukt">Das Lebenprodukt.</param>
        /// <returns>Das Erfassungsfeld für den MVP, falls die Frage zu stellen ist, sonst null.</returns>
        public BT_ErfassungsfeldInfo<bool?> GetAngebotMitBerufseingabeMvpEfi(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return null;
            }

            // Bei der BieneMaja und der Kapitallebensversicherung werden im Betreff-Bereich die Berufsangaben vorauslaufend abgefragt
            if (_lebenProdukt.IstBieneMaja() || _lebenProdukt.IstKapitalLebensversicherung())
            {
                var efi = new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "WeitereBerufsangabenMVPBM",
                    AnzeigeText = "Berufseingabe",
                    PflichtFeld = true,
                    UpdateNoetig = true,
                    StandardWert = false,
                };
                return efi;
            }
            return null;
        }
    }
}
