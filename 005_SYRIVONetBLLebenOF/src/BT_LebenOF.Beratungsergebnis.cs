/*
 * Writes edited form-field values back into the life-insurance application and its consultation
 * data, and builds the group of consultation-result fields shown with an offer. SetWertAntrag
 * sends each top-level field group down one branch chosen by its key. Customer and spouse groups
 * pass through a BT_BLAntragLebenOF whose result replaces Daten or the first entry of
 * Antrag.WeitereTAAs. Nested "GruppeBeratungsbogen" children are then passed to SetWertBeratung.
 * GetAngebotMitBeratungsbogenErfassungsfelder fills one group through a fixed sequence of Add
 * methods and ends with HinweismeldungenGespraech. Most fields added here read and write through
 * GetWertBeratungObj and SetWertBeratungObj.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Each field runs through exactly one branch picked by its Schluessel, and any key not
        /// handled specially falls into the final else as part of the customer's application.
        /// Because the customer branches copy blAntrag.Daten back into Daten, a later group in the
        /// list sees the values written by an earlier one.
        /// </summary>
        public void SetWertAntrag(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            foreach (BT_ErfassungsfeldInfo f in _erfassungInfos)
            {
                if (f.Schluessel == "GruppeAntragAllgemeinKunde")
                {
                    var infos = new List<BT_ErfassungsfeldInfo>();
                    infos.Add(f);

                    // The second argument only passes whether the current user holds the
                    // LV_AufrufCompassWS_erlaubt right.
                    var blAntrag = new BT_BLAntragLebenOF(Daten, AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.LV_AufrufCompassWS_erlaubt));
                    blAntrag.SetWert(infos);
                    Daten = blAntrag.Daten;

                    // FirstOrDefault takes the first child keyed "GruppeBeratungsbogen". If there
                    // are no children or no match, beratungsbogen is null and no consultation
                    // value is written.
                    BT_ErfassungsfeldInfo beratungsbogen = f.KindInfos.Count > 0 ? f.KindInfos.Where(e => e.Schluessel == "GruppeBeratungsbogen").FirstOrDefault() : null;
                    if (beratungsbogen != null)
                    {
                        // In this branch the values sit two levels below the Beratungsbogen group
                        // (subgroup, then field). In the final else branch, the group's direct
                        // children are passed to SetWertBeratung instead.
                        foreach (BT_ErfassungsfeldInfo a in beratungsbogen.KindInfos)
                        {
                                foreach (BT_ErfassungsfeldInfo z in a.KindInfos)
                                {
                                    SetWertBeratung(z, KundeAlsPerson);
                                }
                        }

                    }

                }
                else if (f.Schluessel == "GruppeAntragAllgemeinEhegatte")
                {
                    var infos = new List<BT_ErfassungsfeldInfo>();
                    infos.Add(f);
                    // If WeitereTAAs is empty, the whole spouse group is ignored, including its
                    // Beratungsbogen part.
                    if (Antrag.WeitereTAAs.Count() > 0)
                    {
                        var blAntrag = new BT_BLAntragLebenOF(Antrag.WeitereTAAs.FirstOrDefault(), AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.LV_AufrufCompassWS_erlaubt));
                        blAntrag.SetWert(infos);
                        // The spouse application is taken from the front of WeitereTAAs and its
                        // updated copy put back at the same position.
                        Antrag.WeitereTAAs.RemoveAt(0);
                        Antrag.WeitereTAAs.Insert(0, blAntrag.Antrag);

                        BT_ErfassungsfeldInfo beratungsbogen = f.KindInfos.Count > 0 ? f.KindInfos.Where(e => e.Schluessel == "GruppeBeratungsbogen").FirstOrDefault() : null;
                        if (beratungsbogen != null)
                        {
                            foreach (BT_ErfassungsfeldInfo a in beratungsbogen.KindInfos)
                            {
                                    foreach (BT_ErfassungsfeldInfo z in a.KindInfos)
                                    {
                                        // Reads the spouse application again from the first
                                        // position, which after the replacement above is the
                                        // updated one.
                                        var blLeben = new BT_LebenOF(Antrag.WeitereTAAs.FirstOrDefault());
                                        // A separate BT_LebenOF on the spouse application is used
                                        // so the consultation values go to that application's
                                        // KundeAlsPerson and not to this object's customer.
                                        blLeben.SetWertBeratung(z, blLeben.KundeAlsPerson);
                                    }
                            }
                        }
                    }
                }
                else if (f.Schluessel == "GruppeAbschlussEhegatte")
                {
                    if (Antrag.WeitereTAAs.Count() > 0)
                    {
                        var blAntrag = new BT_BLAntragLebenOF(Antrag.WeitereTAAs.FirstOrDefault(), AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.LV_AufrufCompassWS_erlaubt));
                        // Unlike the spouse branch above, the group's children are passed to
                        // SetWert rather than the group itself, and blAntrag.Antrag is not put
                        // back into WeitereTAAs.
                        blAntrag.SetWert(f.KindInfos);
                    }
                }
                else if (f.Schluessel == "GruppeAngebotsausgabe")
                {

                    // Both buttons are looked up in the incoming child list before
                    // SetWertTabAusgabe runs. A non-null result means that button's field is
                    // present in this group.
                    BT_ErfassungsfeldInfo efiButtonDruckVVGVerschl = BT_DMSchnittstelleErweiterungen.SucheEfiMitAktualisiertenKindInfos(f.KindInfos, "ButtonDruckenVVGVerschluesselt", true);
                    BT_ErfassungsfeldInfo efiButtonMailVVGVerschl = BT_DMSchnittstelleErweiterungen.SucheEfiMitAktualisiertenKindInfos(f.KindInfos, "ButtonEmailVVGVerschluesseltSenden", true);

                    SetWertTabAusgabe(new List<BT_ErfassungsfeldInfo>() { f });


                    //wenn einer der beiden Knöpfe gedrückt wurde soll BedingungUebergabeform = 2 (bzw. 3) gesetzt werden
                    if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_VVGaufAbschlussSeite))
                    {
                        // The print button is checked first, so if both buttons are found only
                        // VVGNachGesundheitspruefung is set. Without the FA_VVGaufAbschlussSeite
                        // right, or without "VVG" in DokumentenauswahlAbschluss,
                        // BedingungUebergabeform keeps its previous value.
                        if (efiButtonDruckVVGVerschl != null)
                        {
                            if (Antrag.DokumentenauswahlAbschluss.Contains("VVG"))
                            {
                                Antrag.BedingungUebergabeform = BT_ST_BedingungUebergabeform.VVGNachGesundheitspruefung;
                            }
                        }
                        else if (efiButtonMailVVGVerschl != null)
                        {
                            if (Antrag.DokumentenauswahlAbschluss.Contains("VVG"))
                            {
                                Antrag.BedingungUebergabeform = BT_ST_BedingungUebergabeform.VVGElektronischeUebergabe;
                            }
                        }
                    }
                }

                else
                {
                    // "GruppeAbschlussKunde" passes its children through SetWertTabAusgabe first
                    // and then also goes through the generic application update below as a whole
                    // group.
                    if (f.Schluessel == "GruppeAbschlussKunde")
                    {
                        SetWertTabAusgabe(f.KindInfos);
                    }

                    var blAntrag = new BT_BLAntragLebenOF(Daten, AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.LV_AufrufCompassWS_erlaubt));
                    var infos = new List<BT_ErfassungsfeldInfo>();

                    // wegen neuer EFI
                    if (f.Schluessel == "ExpanderModulUeberschrift")
                    {
                        // The expander only wraps content, so its children are handed over instead
                        // of the expander field itself.
                        infos.AddRange(f.KindInfos);
                    }
                    else
                    {
                        infos.Add(f);
                    }
                    blAntrag.SetWert(infos);
                    Daten = blAntrag.Daten;

                    // For the expander, the Beratungsbogen group is searched one level deeper,
                    // inside its first child. For "GruppeAntragAllgemein" it is searched among the
                    // direct children. For every other key the result is null. Example: an
                    // expander whose first child holds a "GruppeBeratungsbogen" child yields that
                    // group, and each of that group's direct children is then passed to
                    // SetWertBeratung with the customer.
                    BT_ErfassungsfeldInfo beratungsbogen = (f.Schluessel == "ExpanderModulUeberschrift") && f.KindInfos.FirstOrDefault() != null ? f.KindInfos.FirstOrDefault().KindInfos.Where(e => e.Schluessel == "GruppeBeratungsbogen").FirstOrDefault() :
                                        (f.Schluessel == "GruppeAntragAllgemein") && f.KindInfos.FirstOrDefault() != null ? f.KindInfos.Where(e => e.Schluessel == "GruppeBeratungsbogen").FirstOrDefault() : null;
                    if (beratungsbogen != null)
                    {

                        foreach (BT_ErfassungsfeldInfo a in beratungsbogen.KindInfos)
                        {
                            SetWertBeratung(a, KundeAlsPerson);
                        }
                    }
                }


            }
        }

        /// <summary>
        /// Returns null when GetBeratungsbogenJn(TAA) is false, so callers must handle a missing
        /// group. Otherwise the fields are appended to the group in the order of the calls below.
        /// </summary>
        public virtual BT_ErfassungsfeldInfo GetAngebotMitBeratungsbogenErfassungsfelder(BT_Person _person, bool _pruefen, bool _fuerAntragReiter = false)
        {
            if (GetBeratungsbogenJn(TAA) == false)
                return null;

            // Runs before the fields are built, so the reason fields added later through
            // GetEmpfohleneAbsicherung see LebenProdukt after this step.
            LoescheNichtMehrVerwendeteGrundProEmpfehlungen(LebenProdukt);

            var gruppe = BT_LebenEfiFactory.GruppeAngebotMitBeratungsbogenEfi;

            AddBeratungsergebnis(gruppe, _person, _fuerAntragReiter);
            AddWeitereThemenbereiche(gruppe, _person);
            BT_BasisOF.AddWeitereTeilnehmerDauerGespraech(gruppe, Daten, _fuerAntragReiter);
            BT_BasisOF.AddBeratungOrtEfis(gruppe, Daten);

            AddZusaetzlicheHinweise(gruppe, _person);
            // Only inspects fields already in the group, so it has to follow all the Add calls.
            HinweismeldungenGespraech(gruppe);

            return gruppe;
        }

        public void HinweismeldungenGespraech(BT_ErfassungsfeldInfo gruppe)
        {
            // Find searches only the group's direct children, not nested groups.
            BT_ErfassungsfeldInfo efiDatumFolgetermin = gruppe.KindInfos.Find(x => x.Schluessel == "DatumFolgetermin");
            
            if (efiDatumFolgetermin != null)
            {
                efiDatumFolgetermin.UpdateNoetig = true;         // wichtig
                var dateNichtAbgegeben = (DateTime?)efiDatumFolgetermin.GetWert();
                // A warning is attached when the date is empty or equals DateTime.Today. Any other
                // date produces no message here.
                if (dateNichtAbgegeben == null || dateNichtAbgegeben == DateTime.Today)
                {
                    SYRIVO.Net.Global.Meldung.IBT_Meldung meld = Global.BT_Singleton<
                        Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            Global.Meldung.BT_ST_Meldungsart.Warnung, null, "Der Folgetermin findet am heutigen Tag statt. ");
                    efiDatumFolgetermin.AddMeldung(meld);
                }
            }

            BT_ErfassungsfeldInfo efiGespraech = gruppe.KindInfos.Find(x => x.Schluessel == "GruppeGespraechVonBis");
            // efiGespraech is used without a null check, so the group must already contain
            // "GruppeGespraechVonBis" when this method runs.
            BT_ErfassungsfeldInfo efiUhrZeitVon = efiGespraech.KindInfos.Find(x => x.Schluessel == "GespraechBeginn");
            BT_ErfassungsfeldInfo efiUhrZeitBis = efiGespraech.KindInfos.Find(x => x.Schluessel == "GespraechEnde");

            if (efiUhrZeitVon != null && efiUhrZeitBis != null)
            {

                var dateUhrZeitVon = (DateTime?)efiUhrZeitVon.GetWert();
                var dateUhrZeitBis = (DateTime?)efiUhrZeitBis.GetWert();

                if (dateUhrZeitVon != null && dateUhrZeitBis != null)
                {
                    // Only the time of day is compared and the date part is ignored. A start of
                    // 14:30 with an end of 13:00 raises the error whatever dates the two values
                    // carry.
                    if (dateUhrZeitVon.Value.TimeOfDay > dateUhrZeitBis.Value.TimeOfDay)
                    {
                        SYRIVO.Net.Global.Meldung.IBT_Meldung meld = SYRIVO.Net.Global.BT_Singleton<
                            SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, "Der Beginn der Gesprächszeit findet nach Ende der Gesprächszeit statt.");
                        efiGespraech.AddMeldung(meld);
                    }
                }
            }
        }

        public void AddBeratungsergebnis(BT_ErfassungsfeldInfo _gruppe, BT_Person _person, bool _fuerAntragReiter)
        {
            // With a null person, only the three calls at the end of the method run, and the
            // analysis, risk-class and fund-documentation fields are skipped. Inside this block
            // the fields are bound to KundeAlsPerson, not to _person.
            if (_person != null)
            {
                var efiBedarfsanalyseNichtGewuenscht = BT_LebenEfiFactory.AuswahlBedarfsanalyseNichtGewuenschtOderSeparatDurchgefuehrtOderErfolgteUeberEvradorVersicherungsCheckEfi(false);
                var efiBedarfsanalyseFreieEingabe = BT_LebenEfiFactory.BedarfsanalyseFreieEingabeEfi;
                if (_fuerAntragReiter)
                {
                    // On the application tab this selection becomes a mandatory field. The
                    // risk-class field below is made mandatory the same way.
                    efiBedarfsanalyseNichtGewuenscht.PflichtFeld = true;
                }

                BT_AnalysePartnerDaten analysen = KundeAlsPerson.GetAnalysePartnerDaten();

                // If no analysis data exists, both analysis fields are always added. If data
                // exists, a flag that is explicitly false hides both. Example: NichtGewuenscht =
                // true and SeparatDurchgefuehrt = null shows them; SeparatDurchgefuehrt = false
                // hides them.
                if (analysen != null)
                {
                    // Wenn Analysen vorhanden, dann nur anzeigen, wenn NichtGewuenscht bzw SeparatDurchgefuehrt nicht verneint sind
                    if ((analysen.NichtGewuenscht == null || analysen.NichtGewuenscht == true)
                           && (analysen.SeparatDurchgefuehrt == null || analysen.SeparatDurchgefuehrt == true))
                    {
                        efiBedarfsanalyseNichtGewuenscht.AddTo(_gruppe, KundeAlsPerson, GetWertBeratungObj, SetWertBeratungObj);
                        efiBedarfsanalyseFreieEingabe.AddTo(_gruppe, KundeAlsPerson, GetWertBeratungObj, SetWertBeratungObj);
                    }
                }
                else
                {
                    efiBedarfsanalyseNichtGewuenscht.AddTo(_gruppe, KundeAlsPerson, GetWertBeratungObj, SetWertBeratungObj);
                    efiBedarfsanalyseFreieEingabe.AddTo(_gruppe, KundeAlsPerson, GetWertBeratungObj, SetWertBeratungObj);
                }


                // The risk-class finder selection is only offered when the RisikoUndFondsfinder
                // preset is false.
                if (Voreinstellungsdaten.RisikoUndFondsfinder == false)
                {
                    var efiRisikoFonds = BT_LebenEfiFactory.AuswahlRisikoklassenFinderErmittlungRisikoklasseKundeNichtGewuenschtOderSeparatDurchgefuehrtEfi;
                    if (_fuerAntragReiter)
                    {
                        efiRisikoFonds.PflichtFeld = true;
                    }

                    efiRisikoFonds.AddTo(_gruppe, KundeAlsPerson, GetWertBeratungObj, SetWertBeratungObj);
                }

                //Falls eine FV(Rente, BieneMaja, BasisRententarif, NES) ausgewählt wird, wird das EFI angezeigt
                var efiDokumentationZurFondsauswahlUndRisikoklasse = BT_LebenEfiFactory.GetDokumentationZurFondsauswahlUndRisikoklasseEfi();
                var hauptVers = LebenProdukt.GetHauptVersicherung();


                //Anzeige der EFI hängt auch von den BasisEigenschaften des Produkts ab
                if (hauptVers.IstInvestmentAnlageErlaubt())
                {
                    if (IstRentenkompass || hauptVers.IstBasisRente())
                    {
                        if (hauptVers.IstFondsgebunden() || hauptVers.IstInvestGarant() || (hauptVers.IstKonventionell() && hauptVers.HatInvestBonus()))
                        {
                            efiDokumentationZurFondsauswahlUndRisikoklasse.AddTo(_gruppe, KundeAlsPerson, GetWertBeratungObj, SetWertBeratungObj);
                        }
                    }
                    else if (hauptVers.IstBieneMaja())
                    {
                        if (hauptVers.IstFondsgebunden() || hauptVers.IstInvestGarant() || hauptVers.IstIbu() || (hauptVers.IstKonventionell() && hauptVers.HatInvestBonus()))
                        {
                            efiDokumentationZurFondsauswahlUndRisikoklasse.AddTo(_gruppe, KundeAlsPerson, GetWertBeratungObj, SetWertBeratungObj);
                        }
                    }
                    else if (hauptVers.IstNES() || hauptVers.IstRisikoOderTodesfallversicherung())
                    {
                        if (hauptVers.HatInvestBonus())
                        {
                            efiDokumentationZurFondsauswahlUndRisikoklasse.AddTo(_gruppe, KundeAlsPerson, GetWertBeratungObj, SetWertBeratungObj);
                        }
                    }
                    else
                    {
                        efiDokumentationZurFondsauswahlUndRisikoklasse.AddTo(_gruppe, KundeAlsPerson, GetWertBeratungObj, SetWertBeratungObj);
                    }
                }

            }

            AddVorkenntnisseKunde(_gruppe, _person, _fuerAntragReiter);
            GetEmpfohleneAbsicherung(_gruppe, _person);
            AddBeendigungBestehenderVersicherungen(_gruppe, _person, _fuerAntragReiter);
        }

        /// <summary>
        /// Uses KompassProdukt in the BU compass case and LebenProdukt otherwise. Because the
        /// method is declared new, a call through a BT_Leben-typed reference reaches the base
        /// version, not this one.
        /// </summary>
        public new virtual void GetEmpfohleneAbsicherung(BT_ErfassungsfeldInfo _gruppe, BT_Person _person)
        {
            BT_Produkt prod = IstBUkompass ? KompassProdukt : LebenProdukt;
            AddGruendeProEfis(_gruppe, _person, prod);
            AddGruendeContraEfis(_gruppe, _person, prod);

        }

        /// <summary>
        /// Appends a bold heading and a sub-heading, then three interest checkboxes preset to
        /// false, a free-text topic and the follow-up date. All of these except the headings are
        /// bound to _person.
        /// </summary>
        public void AddWeitereThemenbereiche(BT_ErfassungsfeldInfo _gruppe, BT_Person _person)
        {
            var ueberschriftWeitereThemenbereicheEfi = BT_ErfassungsfeldFabrik.InfoUeberschriftFett("UeberschriftWeitereThemenbereiche", "Weitere Themenbereiche");
            _gruppe.Add(ueberschriftWeitereThemenbereicheEfi);

            var ueberschriftAllgemein = BT_ErfassungsfeldFabrik.InfoOberpunkt("UeberschriftAllgemein", "Es besteht Interesse an einem Termin zu folgenden Themen");
            _gruppe.Add(ueberschriftAllgemein);

            var efiInteresseLV = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegung("InteresseLv", "Lebensversicherung", false);
            efiInteresseLV.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);

            var efiInteresseKV = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegung("InteresseKv", "Krankenversicherung", false);
            efiInteresseKV.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);

            var efiInteresseSchaden = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegung("InteresseSchaden", "Schadenversicherung", false);
            efiInteresseSchaden.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);

            var efiSonstigeText = BT_ErfassungsfeldFabrik.InfoString("InteresseSonstigeText", "Weiterer Themenbereich");
            // The text length limit is taken from the InteresseTerminBeschreibung property of
            // BT_Beratung, so the input cannot exceed what that property allows.
            efiSonstigeText.Max = BT_Basis.GetMaxFeldlaenge("InteresseTerminBeschreibung", typeof(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Beratung));
            efiSonstigeText.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);

            var efiFolgeTerminDatum = BT_LebenEfiFactory.FolgeTerminDatumEFI;

            // The minimum is fixed to today's date when the group is built. An earlier date is
            // rejected with the FehlerDatumVergangenheit text.
            efiFolgeTerminDatum.Min = DateTime.Today;
            efiFolgeTerminDatum.MinFehlerText = SYRIVO.Net.BL.Basis.Properties.Resource.FehlerDatumVergangenheit;

            efiFolgeTerminDatum.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);

        }

        public void AddZusaetzlicheHinweise(BT_ErfassungsfeldInfo _gruppe, BT_Person _person)
        {
            var efiHinweise = BT_ErfassungsfeldFabrik.InfoString("ZusaetzlicheHinweise", "Zusätzliche Hinweise");
            // The limit comes from the Hinweise property of BT_Beratung. The field is marked to
            // span the full width of the form.
            efiHinweise.Max = BT_Basis.GetMaxFeldlaenge("Hinweise", typeof(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Beratung));
            efiHinweise.AddKennzeichen(BT_Kennzeichen.UeberDieGanzeBreite);
            efiHinweise.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
        }

        // Spezial-Methode für IBT_LebenOF-Ober-Klasse GetWertBeratung(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Person _person)
        protected object GetWertBeratungObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _person)
        {
            // Adapts the object-typed delegate signature used by AddTo to GetWertBeratung. A null
            // person passes through and reaches GetWertBeratung as null. Any other non-BT_Partner
            // value is logged as an error and raised as a BT_Exception.
            if ((_person != null) && (_person as BT_Partner == null))
            {
                SYRIVO.Net.Global.Meldung.BT_Exception exc = new SYRIVO.Net.Global.Meldung.BT_Exception(Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, "GetWertBeratung benötigt BT_Partner"));
                Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.Sonstiges, exc, "GetWertBeratung benötigt BT_Partner");
                throw exc;
            }

            return GetWertBeratung(_erfassungsfeldInfo, (BT_Partner)_person);
        }
    }
}
