/*
 * Builds the input-field trees for a company pension commitment and its outsourcing variant, and
 * writes the entered values back into the stored commitment data. Each Get... group builder
 * creates a BT_ErfassungsfeldInfo group for one area: person, general data, HGB valuation
 * parameters, old-age, disability or survivor benefit. Each field in a group is bound to a getter
 * and usually a setter of this class. Getters read the BT_Zusage through GetZusage(false) and
 * allow it to be missing, while setters write through GetZusage(true), add or remove benefit
 * records and their dependent covers, and keep retirement age and retirement date in step. The
 * SetWertGruppe... methods walk a group's children and dispatch on each Schluessel, so a field key
 * has to match a case label exactly, and the Bildschirmausgabe... methods render the stored
 * commitment as read-only rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Bav.Auswahllisten;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.BavOF {
    /// <summary>
    /// Basisklasse für Pensionszusage-OF und Auslagerung-OF.
    /// </summary>
    public abstract class BT_PensionszusageBasisOF : BT_BavOF {
        /// <summary>
        /// Liefert das Objekt, aus dem die Voreinstellungen der HGB-Parameter gelesen werden.
        /// </summary>
        protected abstract BT_PensionszusageBasisOF VoreinstellungsBlPzBasis {
            // Derived classes return the instance whose stored HGB values become the defaults;
            // GetGruppeHgbParameter reads every trend and fluctuation default from it when
            // IstProduktBl is true, so it must not return null in that case.
            get;
        }

        /// <summary>
        /// Passes the business transaction to BT_BavOF; apart from HatBerufkorrekturAngeboten this
        /// class keeps no state of its own, and all data live in the objects reached through the
        /// base class.
        /// </summary>
        public BT_PensionszusageBasisOF(BT_Geschaeftsvorgang daten)
            : base(daten) {
        }

        /// <summary>
        /// Ermittelt einen zufälligen Dateinamen für die lokale XML-Datei des Gutachtens.
        /// </summary>
        protected string PfadGutachtenXml {
            get {
                // Every read builds a new name from a fresh GUID, so two reads give two different
                // paths; a caller that writes the report XML and reads it back later must keep the
                // first returned value.
                string PfadGutachtenXml = "Gutachten" + Guid.NewGuid() + ".xml";
                // The file name is combined with the temp directory from DirectoryUtil, so the
                // file is only ever placed there and never in the working directory.
                return Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, PfadGutachtenXml);
            }
        }

        /// <summary>
        /// Setzt den Eintrag "Gutachten" in der Infrastruktur.
        /// </summary>
        /// <param name="buttonzeile">Das Expanderobjek mit dem Eintrag "Gutachten"</param>
        /// <param name="istSichtbar">Das Feld soll angezeigt werden</param>
        /// <returns>Gibt einen Wert zurück, ob der Eintrag geschrieben wurde.</returns>
        protected bool AddGutachtenButton(BT_ErfassungsfeldInfo buttonzeile, bool istSichtbar) {
            // Visibility is forced off unless the user holds either the developer view right or
            // the bAV right, so a caller passing true cannot show the button without one of those
            // rights.
            if (!IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht) && !IstRechtVorhanden(BT_Rechtezugriff.bAV_erlaubt)) {
                istSichtbar = false;
            }

            // A missing row adds nothing and returns false, so the return value tells the caller
            // whether the button exists at all.
            if (buttonzeile != null) {
                // The button is created with the value false; SetWertButtonzeile later treats only
                // an explicit true as a click.
                BT_ErfassungsfeldInfo<bool?> efi = new BT_ErfassungsfeldInfo<bool?>() {
                    Schluessel = "ButtonGutachten",
                    AnzeigeText = "Gutachten",
                    Typ = BT_Typ.Button,
                    PflichtFeld = false,
                    Wert = false
                };
                if (!istSichtbar) {
                    // A hidden button is still inserted, only flagged as invisible, so the row
                    // keeps the same children whether or not the user may see it.
                    efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }

                // Inserting at index 0 puts the report button before all existing entries of the
                // row; SetWertButtonzeile finds it again by the key ButtonGutachten, not by its
                // position.
                buttonzeile.KindInfos.Insert(0, efi);

                return true;

            }

            return false;
        }

        /// <summary>
        /// Setzen der Buttonzeile
        /// </summary>
        /// <param name="buttonzeile">Informationen über den Inhalt der Querzeile</param>
        protected void SetWertButtonzeile(BT_ErfassungsfeldInfo buttonzeile) {
            // Scans every child of the row; only the child with the key ButtonGutachten is looked
            // at, and any other buttons in the same row are ignored here.
            foreach (BT_ErfassungsfeldInfo kind in buttonzeile.KindInfos) {
                if (kind.Schluessel == "ButtonGutachten") {
                    // WertBool() can be null; comparing with true counts null and false alike as
                    // not clicked.
                    bool istClick = kind.WertBool() == true;
                    if (istClick) {
                        // Only ever raises IstGutachtenButton; this method never sets it back to
                        // false when the button was not clicked.
                        IstGutachtenButton = true;
                    }
                }
            }
        }

        protected List<BT_AusgabeObjekt> LeereBildschirmausgabe {
            get{
                // A new list holding one blank row is created on each read, so a caller may append
                // to it without changing what other callers get.
                return new List<BT_AusgabeObjekt>() { BT_BildschirmausgabeFabrik.LeerZeile() }; 
            }
        }

        /// <summary>
        /// Sticky flag for the occupation field: once GetGruppePerson has shown the field it keeps
        /// showing it on later builds, even after PruefeBeruf no longer reports a problem.
        /// </summary>
        private bool HatBerufkorrekturAngeboten {
            get;
            set;
        }

        /// <summary>
        /// Ergänzt den Expander Gruppenkopf
        /// </summary>
        protected BT_ErfassungsfeldInfo GetGruppeHgbParameter() {
            // Default salary trend of 2, used only when the form is not a product BL; product BL
            // forms take every trend from VoreinstellungsBlPzBasis instead.
            int gehaltstrend = 2;
            // The outsourcing flag here is derived from IstProduktBl alone; when it is true, both
            // the GGF and the non-GGF variants of every parameter are shown.
            bool istAuslagerung = !IstProduktBl;
            var efi = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeHgbParameter", "HGB-Parameter");
            var vp = VersichertePerson;

            // The interest rate field exists only on product BL forms, so an outsourcing form
            // never shows it.
            if (IstProduktBl) {
                var efiZins = BT_BavEFIs.Zins();
                // Defaults fall back in two steps: if nothing is stored yet, HgbRechnungszins
                // becomes the default, and if that is null as well, 4.58 is used. When a value is
                // already stored, the factory default is left alone and is only replaced by 4.58
                // if it is null.
                if (GetWertEfiHgbParameter(efiZins) == null) {
                    efiZins.StandardWert = HgbRechnungszins;
                }
                if (efiZins.StandardWert == null) {
                    efiZins.StandardWert = 4.58m;
                }
                // Each parameter field is bound to GetWertEfiHgbParameter and
                // SetWertEfiHgbParameter, which map the field key to the Barwert or BarwertGgf
                // parameter set of the commitment.
                efiZins.AddTo(efi, GetWertEfiHgbParameter, SetWertEfiHgbParameter, true);
            }

            // On a product BL form the GGF variants (salary trend, pension trend, fluctuation)
            // appear only for a controlling managing partner and the plain variants only for
            // everyone else; an outsourcing form shows both sets.
            if (istAuslagerung || vp.IstBeherrschenderGgf()) {
                var efiGehaltstrendGgf = BT_BavEFIs.GehaltstrendGgf();
                if (IstProduktBl) {
                    // GetWertEfiHgbParameter returns object, so the value read from the default
                    // instance is cast to decimal?; a null there leaves the field without a
                    // default.
                    efiGehaltstrendGgf.StandardWert = (decimal?)VoreinstellungsBlPzBasis.GetWertEfiHgbParameter(efiGehaltstrendGgf);
                }
                else {
                    // On a non-BL form the GGF salary trend, GGF pension trend and GGF fluctuation
                    // all default to 0.
                    efiGehaltstrendGgf.StandardWert = 0;
                }
                efiGehaltstrendGgf.AddTo(efi, GetWertEfiHgbParameter, SetWertEfiHgbParameter, true);
            }

            // Plain salary trend, the counterpart of the GGF field above; its default is 2 on
            // non-BL forms.
            if (istAuslagerung || !vp.IstBeherrschenderGgf()) {
                var efiGehaltstrend = BT_BavEFIs.Gehaltstrend();
                if (IstProduktBl) {
                    efiGehaltstrend.StandardWert = (decimal?)VoreinstellungsBlPzBasis.GetWertEfiHgbParameter(efiGehaltstrend);
                }
                else {
                    efiGehaltstrend.StandardWert = gehaltstrend;
                }
                efiGehaltstrend.AddTo(efi, GetWertEfiHgbParameter, SetWertEfiHgbParameter, true);
            }

            if (istAuslagerung || vp.IstBeherrschenderGgf()) {
                var efiRententrendGgf = BT_BavEFIs.RententrendGgf();
                if (IstProduktBl) {
                    efiRententrendGgf.StandardWert = (decimal?)VoreinstellungsBlPzBasis.GetWertEfiHgbParameter(efiRententrendGgf);
                }
                else {
                    efiRententrendGgf.StandardWert = 0;
                }
                efiRententrendGgf.AddTo(efi, GetWertEfiHgbParameter, SetWertEfiHgbParameter, true);
            }

            // Plain pension trend; the default on non-BL forms is 1.5, while the GGF pension trend
            // above defaults to 0.
            if (istAuslagerung || !vp.IstBeherrschenderGgf()) {
                var efiRententrend = BT_BavEFIs.Rententrend();
                if (IstProduktBl) {
                    efiRententrend.StandardWert = (decimal?)VoreinstellungsBlPzBasis.GetWertEfiHgbParameter(efiRententrend);
                }
                else {
                    efiRententrend.StandardWert = 1.5m;
                }
                efiRententrend.AddTo(efi, GetWertEfiHgbParameter, SetWertEfiHgbParameter, true);
            }

            if (istAuslagerung || vp.IstBeherrschenderGgf()) {
                var efiFluktuationGgf = BT_BavEFIs.FluktuationGgf();
                if (IstProduktBl) {
                    efiFluktuationGgf.StandardWert = (decimal?)VoreinstellungsBlPzBasis.GetWertEfiHgbParameter(efiFluktuationGgf);
                }
                else {
                    efiFluktuationGgf.StandardWert = 0;
                }
                efiFluktuationGgf.AddTo(efi, GetWertEfiHgbParameter, SetWertEfiHgbParameter, true);
            }
            // The Heubeck switch and the free fluctuation rate belong to the non-GGF set; the
            // switch defaults to true on non-BL forms.
            if (istAuslagerung || !vp.IstBeherrschenderGgf()) {
                var efiFluktuationHeubeck = BT_BavEFIs.FluktuationHeubeck();
                if (IstProduktBl) {
                    // Unlike the other parameters this one is a bool?, so the default read from
                    // the preset instance is cast to bool?.
                    efiFluktuationHeubeck.StandardWert = (bool?)VoreinstellungsBlPzBasis.GetWertEfiHgbParameter(efiFluktuationHeubeck);
                }
                else {
                    efiFluktuationHeubeck.StandardWert = true;
                }
                efiFluktuationHeubeck.AddTo(efi, GetWertEfiHgbParameter, SetWertEfiHgbParameter, true);

                // The free fluctuation field depends on the stored value, not on the switch built
                // just above: it only appears once SetWertEfiHgbParameter has stored an explicit
                // false, so turning the switch off shows the rate on the next rebuild. A stored
                // null or true hides it.
                var zusage = GetZusage(false);
                if (zusage != null && zusage.Barwert != null && zusage.Barwert.FluktuationNachHeubeck == false) {
                    var efiFluktuation = BT_BavEFIs.Fluktuation();
                    if (IstProduktBl) {
                        efiFluktuation.StandardWert = (decimal?)VoreinstellungsBlPzBasis.GetWertEfiHgbParameter(efiFluktuation);
                    }
                    else {
                        efiFluktuation.StandardWert = 0;
                    }
                    efiFluktuation.AddTo(efi, GetWertEfiHgbParameter, SetWertEfiHgbParameter, true);
                }
            }

            return efi;
        }


        /// <summary>
        /// Ergänzt den Expander der Gruppe "Person"
        /// </summary>
        /// <param name="pruefen">Muss eine Plausibilitätsprüfung stattfinden?</param>
        protected BT_ErfassungsfeldInfo GetGruppePerson(bool pruefen) {
            // The group key GruppeVP1 names the insured person; the mitversorgt partner fields are
            // added to the same group further down.
            var efiGruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVP1", "Versorgungsberechtigte Person");

            //Für die Bestimmung der VP muss das Produkt bekannt sein.
            BT_Produkt bavProdukt = BavProdukt();
            // The elementary product is needed to pick the insured person through VP1 and, further
            // down, the co-insured person through VP2.
            BT_Elementarprodukt ep = BavElementarProdukt();
            BT_Person vp = VP1(ep);

            // The job status is read once before any field is built, so a status changed in this
            // pass changes the optional fields only on the next build of the group.
            BT_ST_Berufsstatus? status = vp.GetBerufsstatus();

            AddNamenArbeitnehmerEfi(efiGruppe);
            BT_BavEFIs.GetGeschlechtEfi("GeschlechtVp").AddTo(efiGruppe, vp, GetWertPersonObj, SetWertPersonObj);
            var geburtsdatumEFI = BT_BavEFIs.GebDat("GebDatVp");
            // UpdateNoetig makes the form rebuild after a date change, because the date affects
            // the entry-age check and the other date bounds.
            geburtsdatumEFI.UpdateNoetig = true;
            if (bavProdukt.Beginn_DateTime.HasValue) {
                // The latest allowed birth date is 14 years before the product start; with no
                // start date the field keeps the factory maximum.
                geburtsdatumEFI.Max = bavProdukt.Beginn_DateTime.Value.AddYears(-14);
            }
            if (pruefen) {
                // The entry-age check runs only when pruefen is set; a resulting message is
                // attached to the birth date field before it is added.
                var meldungZuAlterVp = PruefeEintrittsalterVp1();
                if (meldungZuAlterVp != null) geburtsdatumEFI.AddMeldung(meldungZuAlterVp);
            }
            geburtsdatumEFI.AddTo(efiGruppe, vp, GetWertPersonObj, geburtsdatumEFI.StandardWert, SetWertPersonObj);

            var berufsstatusEfi = BT_LebenEfiFactory.BerufsstatusEFI;
            if (berufsstatusEfi != null) {
                IBT_Meldung meldung = null;
                // ListePensionszusage fills the list and may return a message through the ref
                // parameter; the message is attached after AddTo so it lands on the field that was
                // added.
                berufsstatusEfi.AuswahlListe = BT_BerufsstatusInfo.ListePensionszusage(vp, IstAuslagerung, AktuellerBenutzer, ref meldung).ToList();
                berufsstatusEfi.AnzeigeText = "Status";
                // The status drives which of the following fields exist, so any change has to
                // trigger a rebuild.
                berufsstatusEfi.UpdateNoetig = true;
                berufsstatusEfi.AddTo(efiGruppe, vp, GetWertPersonObj, SetWertPersonObj);
                if (meldung != null) berufsstatusEfi.AddMeldung(meldung);
            }

            // The factory can return null for products or persons without this question, and then
            // no field is added.
            var stellungInBetEfi = BT_BavEFIs.StellungImBetrieb(bavProdukt, vp);
            if (stellungInBetEfi != null) {
                stellungInBetEfi.AddTo(efiGruppe, vp, GetWertPersonObj);
            }

            BT_ErfassungsfeldInfo<DateTime?> datumBetriebseintritt = null;
            // The company entry date is asked only for an employed person or a MitarbeiterAU; for
            // every other status the stored date is cleared so that no stale entry date keeps
            // bounding other dates.
            if (status == BT_ST_Berufsstatus.im_Beruf || status == BT_ST_Berufsstatus.MitarbeiterAU) {
                datumBetriebseintritt = BT_BavEFIs.Betriebseintritt(vp, bavProdukt);
                datumBetriebseintritt.AddTo(efiGruppe, vp, GetWertPersonObj);
            }
            else {
                if (vp != null && vp.Berufstaetigkeit != null) vp.Berufstaetigkeit.Betriebseintritt_DateTime = null;
            }
            // The exit date is only relevant when an outsourcing covers a MitarbeiterAU; in all
            // other cases it is reset to null.
            if (IstAuslagerung && status == BT_ST_Berufsstatus.MitarbeiterAU) {
                BT_BavEFIs.Betriebsaustritt(bavProdukt, vp, AktuellerBenutzer).AddTo(efiGruppe, vp, GetWertPersonObj);
            }
            else {
                if (vp != null) vp.Betriebsaustritt = null;
            }


            // The pension commitment branch asks for the commitment date and maybe the occupation,
            // while the other branch asks about a co-insured survivor.
            if (IstPensionszusage) {
                if (status == BT_ST_Berufsstatus.im_Beruf ||
                    status == BT_ST_Berufsstatus.MitarbeiterAU) {
                    var zusagedatumEfi = BT_BavEFIs.Zusagedatum();
                    // datumBetriebseintritt is always set here, because the same two statuses
                    // created it above. The commitment date may not lie before the entered entry
                    // date, or, if none is entered yet, before that field's own minimum, and it
                    // shares that field's maximum.
                    zusagedatumEfi.Min = datumBetriebseintritt.Wert ?? datumBetriebseintritt.Min;
                    zusagedatumEfi.Max = datumBetriebseintritt.Max;

                    // The error texts are built from the bounds just set, so they only exist when
                    // the matching bound is not null.
                    if (zusagedatumEfi.Min != null)
                        zusagedatumEfi.MinFehlerText = "Das Zusagedatum darf nicht vor dem " +
                                                       zusagedatumEfi.Min.Value.ToShortDateString() +
                                                       " liegen";
                    if (zusagedatumEfi.Max != null)
                        zusagedatumEfi.MaxFehlerText = "Das Zusagedatum darf nicht nach dem " +
                                                       zusagedatumEfi.Max.Value.ToShortDateString() +
                                                       " liegen";
                    zusagedatumEfi.AddTo(efiGruppe, GetWertVersicherungsschutz);

                }
                else {
                    // Sonst Zusagedatum leeren
                    if (bavProdukt != null && bavProdukt.BAV != null && bavProdukt.BAV.Zusagedatum_DateTime.HasValue)
                        bavProdukt.BAV.Zusagedatum_DateTime = null;
                }

                // The occupation field appears when PruefeBeruf reports a problem and stays once
                // shown, because the sticky flag keeps it visible while the user corrects the
                // entry.
                if (BT_LebenBerufe.PruefeBeruf(vp) != null || HatBerufkorrekturAngeboten) {
                    HatBerufkorrekturAngeboten = true;
                    AddBerufEfi(efiGruppe, vp);
                }
            }
            else {
                // No survivor questions are asked for the MitarbeiterOdRestOdDrittablosung status.
                if (status != BT_ST_Berufsstatus.MitarbeiterOdRestOdDrittablosung) {
                    var hinterbliebenenEfi = BT_LebenEfiFactory.HinterbliebenenSchutzEfi;
                    hinterbliebenenEfi.AnzeigeText = "Mitversorgungsberechtigte Person";
                    hinterbliebenenEfi.AddTo(efiGruppe, vp, GetWertPersonObj);

                    // The value read right after AddTo decides whether the partner fields follow,
                    // so ticking the checkbox shows them once the form is rebuilt.
                    var hinterbliebenenSchutz = hinterbliebenenEfi.Wert;
                    if (hinterbliebenenSchutz == true) {
                        // The co-insured person comes from the same elementary product as the
                        // insured person.
                        var vpMitversorgt = VP2(ep);

                        var pruefenMethode = BT_BavEFIs.Berechnungsmethode();
                        pruefenMethode.UpdateNoetig = true;
                        pruefenMethode.AddTo(efiGruppe, vpMitversorgt, GetWertPersonObj);
                        // The partner's birth date is asked only when the individual calculation
                        // method is selected; the collective method needs no partner data.
                        if (pruefenMethode.Wert == BT_BerechnungHinterbliebenenleistungInfo.Individuell.Schluessel) {
                            var gdEfi = BT_BavEFIs.GebDat("GebDatMvp");

                            if (pruefen) {
                                var meldungZuAlterMvp = PruefeEintrittsalterVp2();
                                if (meldungZuAlterMvp != null) {
                                    gdEfi.AddMeldung(meldungZuAlterMvp);
                                    // UpdateNoetig is only set when an age message exists, so a
                                    // corrected date triggers a rebuild that removes the message.
                                    gdEfi.UpdateNoetig = true;
                                }
                            }
                            gdEfi.AddTo(efiGruppe, vpMitversorgt, GetWertPersonObj);
                        }

                        BT_ErfassungsfeldInfo<string> geschlechtMvp = BT_BavEFIs.GetGeschlechtEfi(@"GeschlechtMvp");
                        // The Uid is set explicitly so that this gender field can be told apart
                        // from the insured person's gender field in the same group.
                        geschlechtMvp.Uid = "geschlechtPartner";
                        geschlechtMvp.AddTo(efiGruppe, vpMitversorgt, GetWertPersonObj);
                    }
                }
            }

            return efiGruppe;
        }

        /// <summary>
        /// Ergänzt den Expanderkopf der allgemeinen Daten
        /// </summary>
        /// <param name="produkt">Produkt für den Expander Allgemeine Informationen.</param>
        /// <returns>Expanderobjekt zu den allgemeinen Daten.</returns>
        protected BT_ErfassungsfeldInfo GetEfisAllgemeineDaten(BT_Produkt produkt) {
            var vp = VersichertePerson;
            // A retiree status changes two branches below: no commitment date is asked in an
            // outsourcing, and the retirement-start fields are replaced by clearing the stored
            // values.
            bool hatRentnerStatus = vp != null && vp.HatStatusRentner();
            // An outsourcing shows the same group under a heading for an existing commitment.
            string hauptueberschriftAllgemeAngaben = IstAuslagerung ? @"Bestehende Versorgungszusage" : @"Allgemeine Angaben";


            BT_ErfassungsfeldInfo efiAllgemeineangabenExpander = new BT_ErfassungsfeldInfo("GruppeAllgemeineAngaben", hauptueberschriftAllgemeAngaben);


            // For an outsourcing of a non-retiree the commitment date is asked here, while a
            // pension commitment asks it in GetGruppePerson.
            if (IstAuslagerung && !hatRentnerStatus) {
                var efiZusagedatum = BT_BavEFIs.Zusagedatum();
                if (vp.Berufstaetigkeit != null && vp.Geburtsdatum_DateTime.HasValue) {
                    // The earliest commitment date is the company entry date, or the 14th birthday
                    // when no entry date is stored; without employment data or a birth date no
                    // minimum is set.
                    efiZusagedatum.Min = vp.Berufstaetigkeit.Betriebseintritt_DateTime ??
                                         vp.Geburtsdatum_DateTime.Value.AddYears(14);
                }

                // The latest allowed commitment date is three years after the current clock time.
                efiZusagedatum.Max = DateTime.Now.AddYears(3);

                if (efiZusagedatum.Min != null)
                    efiZusagedatum.MinFehlerText = @"Das Zusagedatum darf nicht vor dem " +
                                                   efiZusagedatum.Min.Value.ToShortDateString() +
                                                   @" liegen";
                if (efiZusagedatum.Max != null)
                    efiZusagedatum.MaxFehlerText = @"Das Zusagedatum darf nicht nach dem " +
                                                   efiZusagedatum.Max.Value.ToShortDateString() +
                                                   @" liegen";
                
                // The commitment date is read through GetWertVersicherungsschutz; no setter is
                // passed here, and SetWertEfiZusageAllgemein handles only the key ZusageBeginn
                // through SetWertVersicherungsschutz.
                efiZusagedatum.AddTo(efiAllgemeineangabenExpander, GetWertVersicherungsschutz);
            }

            // Finanzierungsform
            BT_BavEFIs.Finanzierungsform(produkt, vp, IstSerienangebotBAV, IstAuslagerung).AddTo(efiAllgemeineangabenExpander, GetWertZusage, BT_FinanzierungInfo.Arbeitgeberfinanziert.Schluessel, SetWertZusage);
            // Auswahl Weitere Zusageart
            BT_BavEFIs.ZusageArt(produkt, vp, AktuellerBenutzer, true, IstSerienangebotBAV, IstAnalyseRechner).AddTo(efiAllgemeineangabenExpander, GetWertZusage, SetWertZusage);


            // The retirement-start, salary-link and increase fields belong only to a
            // defined-benefit commitment.
            if (BT_ZusageArtInfo.IstLeistungszusage(produkt)) {
                if (hatRentnerStatus) {
                    // Alle Vorgaben leeren, die normalerweiser gesetzt wurden
                    var zusage = GetZusage(false);
                    if (zusage != null) {
                        // Clearing these three values for a retiree prevents values entered under
                        // an earlier status from reaching the calculation.
                        zusage.AltersleistungsBeginn = null;
                        zusage.Gehaltsabhaengig = null;
                        zusage.Leistungssteigerung = null;
                    }

                }
                else {
                    // Altersbegin
                    BT_BavEFIs.RentenbeginnZusage().AddTo(efiAllgemeineangabenExpander, GetWertEfiZusageAllgemein, SetWertEfiZusageAllgemein);

                    // Must come after the retirement-start kind field, because AddRentenbeginnEfi
                    // reads the stored kind and adds the matching age or date fields right below
                    // it.
                    AddRentenbeginnEfi(efiAllgemeineangabenExpander, produkt);

                    // Zusage Gehaltsabhängig Ja / Nein
                    BT_BavEFIs.GehaltsabhaengigJaNein().AddTo(efiAllgemeineangabenExpander, GetWertEfiZusageAllgemein, SetWertEfiZusageAllgemein);

                    // Steigerung der laufenden Leistungen
                    BT_BavEFIs.SteigerungLeistung().AddTo(efiAllgemeineangabenExpander, GetWertEfiZusageAllgemein, SetWertEfiZusageAllgemein);
                }

                // The reduction-on-leaving option exists only for a pension commitment of an
                // employed person; in all other cases the stored choice is cleared.
                if (!IstAuslagerung &&
                    vp.GetBerufsstatus() == BT_ST_Berufsstatus.im_Beruf)
                {
                    // Kürzung Zusage bei Ausscheiden
                    BT_BavEFIs.KuerzungBeiAusscheiden(vp, produkt, AktuellerBenutzer).AddTo(efiAllgemeineangabenExpander, GetWertEfiZusageAllgemein, SetWertEfiZusageAllgemein);
                }
                else
                {
                    var zusage = GetZusage(false);
                    if (zusage != null) zusage.KuerzungBeiAusscheiden = null;
                }
            }           

            return efiAllgemeineangabenExpander;
        }

        private void AddRentenbeginnEfi(BT_ErfassungsfeldInfo gruppe, BT_Produkt produkt) {
            int alterJahre;
            int alterMonate;

            // Nothing is added unless a retirement-start object already exists, which is the case
            // after the kind field has been stored.
            if (produkt == null
                || produkt.BAV == null
                || produkt.BAV.Zusage == null
                || produkt.BAV.Zusage.AltersleistungsBeginn == null
                )
                return;

            BT_ST_VorgabeRentenbeginn? efi = produkt.BAV.Zusage.AltersleistungsBeginn.ArtID;

            var vp = VersichertePerson;

            bool erweiterteGrenzenBav = false;
            // The extended limits apply for users with the right L_BAVErweiterteGrenzen and in
            // every outsourcing; they raise the maximum retirement age from 70 to 75.
            if (IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen) || IstAuslagerung) {
                erweiterteGrenzenBav = true;
            }

            int maxAlter = (erweiterteGrenzenBav) ? 75 : 70;

            int minAlter;

            // The minimum age is 60 for a product with a defined-benefit commitment or a user with
            // the extended-limits right, and 62 otherwise. Example: a normal user on a product
            // without such a commitment gets the range 62 to 70.
            if (produkt.HatLeistungszusage() || AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen))
                minAlter = 60;
            else {
                minAlter = 62;
            }

            // Hier das Renteneintrittsalter
            if (efi == BT_ST_VorgabeRentenbeginn.lautGRV) {
                // Under the statutory-pension option, age and date are always computed from the
                // birth date and overwrite any manual entry; without a birth date the stored
                // values stay unchanged.
                if (vp.Geburtsdatum_DateTime.HasValue) {
                    BT_SozVers.GesetzlichesRentenAlter(vp.Geburtsdatum_DateTime.Value, out alterJahre, out alterMonate);

                    // The chained assignment creates the age object only when it is missing and
                    // then reuses it, so existing references to it see the new years and months.
                    var laufzeit = produkt.BAV.Zusage.AltersleistungsBeginn.Alter = produkt.BAV.Zusage.AltersleistungsBeginn.Alter ?? new BT_Dauer();
                    laufzeit.LaufzeitJahre = alterJahre;
                    laufzeit.LaufzeitMonate = alterMonate;
                    produkt.BAV.Zusage.AltersleistungsBeginn.Termin_DateTime = BT_SozVers.GesetzlicherRentenBeginn(vp.Geburtsdatum_DateTime.Value);
                }


                // The statutory age is shown as a row of two read-only fields, years and months,
                // bound only to getters.
                var zeile = new BT_ErfassungsfeldInfo("ZeileAlter", @"Regelaltersgrenze der GRV in Jahren und Monaten") { Typ = BT_Typ.Querzeile };
                gruppe.Add(zeile);
                if (!this.IstAuslagerung) {
                    // An outsourcing shows no age-limit hint; for a pension commitment the hint
                    // for the statutory option only appears for a controlling managing partner.
                    AddHinweisAltersgrenze(zeile, vp.IstBeherrschenderGgf(), true);
                }

                var efiAlterJahre = new BT_ErfassungsfeldInfo<int?>("AlterJahre");
                efiAlterJahre.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                efiAlterJahre.AddTo(zeile, GetWertEfiZusageAllgemein);

                var efiAlterMonate = new BT_ErfassungsfeldInfo<int?>("AlterMonate");
                efiAlterMonate.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                efiAlterMonate.AddTo(zeile, GetWertEfiZusageAllgemein);
            }

            else if (efi == BT_ST_VorgabeRentenbeginn.vollendetesLebensjahr) {
                // The age field is limited by the minAlter and maxAlter computed above; 67 is
                // passed to AddTo as the default value.
                var alterEfi = new BT_ErfassungsfeldInfo<int?>() {
                    Schluessel = "AlterJahre",
                    AnzeigeText = "Alter",
                    PflichtFeld = true,
                    Min = minAlter,
                    Max = maxAlter
                };
                alterEfi.AddTo(gruppe, GetWertEfiZusageAllgemein, 67, SetWertEfiZusageAllgemein, false);

                if (!IstAuslagerung) {
                    // Below the minimum of 62 a user without the extended-limits right gets a
                    // contact hint instead of the normal age-limit hint; at 62 or above the normal
                    // hint is added.
                    if (alterEfi.Min == 62 && alterEfi.Wert < 62 && (!AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen)))
                        alterEfi.AddMeldung(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, @"Bitte wenden Sie sich für Angebote mit Pensionierungsalter unter 62. Jahren an die 012 345 6789"));
                    else
                        AddHinweisAltersgrenze(alterEfi, vp.IstBeherrschenderGgf(), false);
                }

                // If no retirement date is stored yet, the displayed age (the stored one or the
                // default 67) is pushed through the setter so that the date and end age are
                // derived at once.
                if (produkt.BAV.Zusage.AltersleistungsBeginn.Termin_DateTime == null)
                    SetWertEfiZusageAllgemein(alterEfi);
            }
            else if (efi == BT_ST_VorgabeRentenbeginn.FestesDatum) {
                var efiEndtermin = BT_ErfassungsfeldFabrik.InfoDatumPflicht("RentenbeginnTermin", "Beginntermin");
                if (vp.Geburtsdatum_DateTime.HasValue) {
                    // The earliest date is the birth date plus minAlter years; any day other than
                    // the 1st is moved with NaechsterMonatsErster, and the error text shows the
                    // adjusted date.
                    DateTime minTime = vp.Geburtsdatum_DateTime.Value.AddYears(minAlter);
                    if (minTime.Day > 1)
                        minTime = minTime.NaechsterMonatsErster();
                    efiEndtermin.Min = minTime.Date;
                    efiEndtermin.MinFehlerText = "Der Altersleistungsbeginn darf nicht vor dem " + minTime.ToShortDateString() + " liegen.";

                    // The latest date is derived the same way from maxAlter.
                    DateTime maxTime = vp.Geburtsdatum_DateTime.Value.AddYears(maxAlter);
                    if (maxTime.Day > 1)
                        maxTime = maxTime.NaechsterMonatsErster();
                    efiEndtermin.Max = maxTime.Date;
                    efiEndtermin.MaxFehlerText = "Der Altersleistungsbeginn darf nicht nach dem " + maxTime.ToShortDateString() + " liegen.";
                }

                if (!IstAuslagerung) {
                    AddHinweisAltersgrenze(efiEndtermin, vp.IstBeherrschenderGgf(), false);
                }
                // The fixed-date field is added with a getter only; its value reaches the model
                // through SetWertEfiZusageAllgemein when the group is stored.
                efiEndtermin.AddTo(gruppe, GetWertEfiZusageAllgemein);

                // Ist noch kein Alter bekannt, den eingetragenen Termin übernehmen
                if (produkt.BAV.Zusage.AltersleistungsBeginn.Alter == null) {
                    // When no age is known yet the date is pushed through the setter once, which
                    // derives the age in years and months from the date.
                    SetWertEfiZusageAllgemein(efiEndtermin);
                }
            }
        }

        /// <summary>
        /// Ergänzt eine Meldung mit dem Hinweis zur Altersgrenze.
        /// </summary>
        /// <param name="efi">Das Erfassungsfeld, das den Hinweis erhält.</param>
        /// <param name="istBehGgf">Ist die Person ein beherrschender Gesellschafter-Geschäftsführer?</param>
        /// <param name="istRegelgrenzeGrv">Wird die Regelaltersgrenze der GRV verwendet?</param>
        protected static void AddHinweisAltersgrenze(BT_ErfassungsfeldInfo efi, bool istBehGgf, bool istRegelgrenzeGrv) {
            // Static helper that attaches at most one hint: the controlling-GGF text whenever
            // istBehGgf is true, otherwise the early-retirement text unless the statutory limit is
            // used. A non-controlling person with the statutory limit gets no hint.
            string hinweis = null;
            if (istBehGgf) {
                hinweis = "Vertragliche Altersgrenze für Neuzusagen nach dem 9.12.2016 an beherrschende GGFs ist regelmäßig mindestens das 67. Lebensjahr.";
            }
            else if (!istRegelgrenzeGrv) {
                hinweis = "Frühestmögliche Altersgrenze für Zusagen an nicht beh. GGFs vor 2012 60., für Zusagen nach 2011 62. Lebensjahr.";
            }

            // The hint variable stays null when neither case applies, so no empty message is
            // attached.
            if (!string.IsNullOrWhiteSpace(hinweis)) {
                efi.AddMeldung(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, hinweis));
            }
        }

        /// <summary>
        /// Aktualisiert Endalter, Ablauf- und Beginndatum sowie die Dauer der Produkte.
        /// </summary>
        private void AktualisiereZeitdaten() {
            // Updates the life product first, then the RALDATOR product if there is one, each in the
            // same order: end age and dates before the term.
            BT_Produkt lebenProdukt = LebenProdukt;
            // GetRaldatorProdukt may return null, in which case only the life product is updated.
            BT_Produkt raldatorProdukt = GetRaldatorProdukt();
            SetEndalterAblaufdatumBeginndatum(lebenProdukt);
            DauerAusEndalterSetzen(lebenProdukt);
            if (raldatorProdukt != null) {
                SetEndalterAblaufdatumBeginndatum(raldatorProdukt);
                DauerAusEndalterSetzen(raldatorProdukt);
            }
        }

      
        /// <summary>
        /// Ergänzt den Expanderkopf der Leitungszusage
        /// </summary>
        /// <param name="pruefen">Muss eine Plausibilitätskontrolle durchgeführt werden.</param>
        /// <returns>Gibt den Expander der Leistungszusage zurück.</returns>
        protected BT_ErfassungsfeldInfo GetEfisLeistungszusage(bool pruefen) {
            // The status comes from the insured person as stored before this pass.
            BT_ST_Berufsstatus? status = VersichertePerson.GetBerufsstatus();
            // The employee statuses for this group are employed, MitarbeiterAU and
            // MitarbeiterElternzeit; no other status gets old-age benefit fields.
            bool istStatusMABAV = status == BT_ST_Berufsstatus.im_Beruf
                                  || status == BT_ST_Berufsstatus.MitarbeiterAU
                                  || status == BT_ST_Berufsstatus.MitarbeiterElternzeit;

            if (IstAuslagerung && !istStatusMABAV) {
                // An outsourcing for any non-employee status gets no old-age group at all, so
                // callers have to handle a null result.
                return null;
            }

            // A pension commitment with a non-employee status still returns the group, but it
            // stays empty.
            string hauptueberschrift = IstAuslagerung ? "Altersleistung" : "Leistungszusage";

            BT_ErfassungsfeldInfo efiGruppe = new BT_ErfassungsfeldInfo("GruppeLeistungszusage", hauptueberschrift);
            if (istStatusMABAV) {
                // Auswahl Altersleistung
                BT_ErfassungsfeldInfo<string> efiAltersleistung = null;
                if (IstAuslagerung) {
                    var zusage = GetZusage(true);
                    if (zusage != null) {
                        // In an outsourcing the choices depend on the outsourcing data of the
                        // commitment, so GetZusage(true) is used here to get a commitment object.
                        efiAltersleistung = BT_BavEFIs.AltersleistungAuslagerung(zusage.Auslagerung, true);
                    }
                }
                else {
                    efiAltersleistung = BT_BavEFIs.Altersleistung(BT_ZahlungsweiseZugesagtLeistungInfo.Art.Leistungszusage, status);
                }
                // Die Auswahlmöglichkeiten werden "immer" überschrieben udn dann dynamisch erstellt.
                efiAltersleistung.UpdateNoetig = true;
                efiAltersleistung.AddTo(efiGruppe, GetWertEfiLeistungszusage, SetWertEfiLeistungszusage);

                // Betrag der Altersleistungszusage nur bei echten Festbeträgen fragen.
                if (efiAltersleistung.Wert != BT_ZahlungsweiseZugesagtLeistungInfo.Keine.Schluessel) {
                    // The amount is asked for every choice except none; the flag passed tells the
                    // factory whether the benefit is a maturity pension.
                    BT_BavEFIs.AltersleistungBetrag(efiAltersleistung.Wert == BT_ZahlungsweiseZugesagtLeistungInfo.Ablaufrente.Schluessel).AddTo(efiGruppe, GetWertEfiLeistungszusage);
                }
                

                // Zusage nicht leer
                if (pruefen && !this.IstAuslagerung && !this.HatAltersversorgung() && !this.HatInvalidenversorgung() && !this.HatWitwenversorgung() && efiGruppe.KindInfos.Count > 0) {
                    IBT_Meldung meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Meldung_0, @"Es muss mindestens eine Zusage gemacht werden.");
                    efiGruppe.KindInfos.First().AddMeldung(meldung);
                }
            }

            return efiGruppe;
        }

        /// <summary>
        /// Ergänzt den Expanderkopf der Invaliditätsleistung
        /// </summary>
        /// <param name="pruefen">Muss eine Plausibilitätskontrolle durchgeführt werden.</param>
        /// <returns>Gibt den Expander der Invaliditätsleistung zurück.</returns>
        protected BT_ErfassungsfeldInfo GetEfisInvalidenleistung(bool pruefen) {
            // Upper limit for a euro amount of the disability benefit; a percentage entry gets no
            // maximum here.
            int maximalbetragEuroVorgabeInvalenleistungHaupttarif = 1000000;
            List<BT_Versorgung> invVersorgungen = new List<BT_Versorgung>();
            BT_Zusage zusage = GetZusage(false);

            BT_InvalidenVersorgung invVersorgung = null;
            BT_Person vp = VersichertePerson;

            if (zusage != null) {
                // The list of all benefits is handed to BetragEinheit below, which can look at the
                // other benefits when it builds the unit choice.
                invVersorgungen = zusage.Versorgung;
            }

            BT_ErfassungsfeldInfo efiInvalidenleistung = new BT_ErfassungsfeldInfo("GruppeInvaliditaetsleistung", "Invaliditätsleistung");
            // The benefit choice field is always shown; every further field depends on a
            // disability benefit record existing.
            BT_BavEFIs.Invaliditaetsleistung(IstAuslagerung).AddTo(efiInvalidenleistung, GetWertEfiInvalidenleistung, SetWertEfiInvalidenleistung);

            if (zusage != null) {
                invVersorgung = zusage.GetVersorgung<BT_InvalidenVersorgung>();
            }

            // Festbetrag und Steigerungt

            if (invVersorgung != null) {
                // Fixed amount versus increasing commitment; the options depend on pension
                // commitment versus outsourcing, on a retiree status and on the user.
                BT_BavEFIs.FestbetragsSteigerungsZusage(IstPensionszusage, vp.HatStatusRentner(), AktuellerBenutzer).AddTo(efiInvalidenleistung, GetWertEfiInvalidenleistung, SetWertEfiInvalidenleistung);

                // An increase record on the benefit controls both the unit choice and whether the
                // increase fields follow.
                var istSteigerung = invVersorgung.Steigerung != null;
                var efiBetragEinheit = BT_BavEFIs.BetragEinheit(true, invVersorgungen, vp, IstAuslagerung, istSteigerung);
                efiBetragEinheit.AddTo(efiInvalidenleistung, GetWertEfiInvalidenleistung, SetWertEfiInvalidenleistung);

                var betragWert = BT_BavEFIs.BetragWert(true);
                // The euro text and maximum are set for the current unit, and the condition added
                // below switches the label on screen as soon as the unit changes, before the next
                // rebuild.
                if (efiBetragEinheit.Wert == BT_AngabeEuroProzentInfo.Euro.Schluessel) {
                    betragWert.AnzeigeText = "Eingabe in EUR";
                    betragWert.Max = maximalbetragEuroVorgabeInvalenleistungHaupttarif;
                }
                else {
                    betragWert.AnzeigeText = "Eingabe in Prozent";
                }
                betragWert.AddTo(efiInvalidenleistung, GetWertEfiInvalidenleistung);

                efiInvalidenleistung.AddBedingung(BT_BedingungFabrik.CreateAnzeigeText(efiBetragEinheit.Schluessel, BT_Vergleich.Gleich, "Euro", betragWert.Schluessel, "Eingabe in EUR", "Eingabe in Prozent"));

                if (istSteigerung) {
                    AddSteigerungsEfis(efiInvalidenleistung, zusage, invVersorgung, vp, false);
                }

                // Zahlweise der Invalidenversogung 
                if (invVersorgung != null && invVersorgung.Auszahlungsweise != BT_ST_Zahlungsweise.Einmalig_6) {
                    var altVersorgung = (zusage != null) ? zusage.GetVersorgung<BT_AltersVersorgung>() : null;

                    bool festbetragsanwartschaft = false;
                    if (altVersorgung != null) {
                        // The benefit counts as a fixed-amount entitlement when it pays like the
                        // old-age benefit, in the same amount and without increase. Example: both
                        // monthly with 500 and no increase gives true; a disability amount of 400
                        // gives false.
                        if (
                            altVersorgung.Auszahlungsweise == invVersorgung.Auszahlungsweise &&
                            altVersorgung.Betrag == invVersorgung.Betrag &&
                            invVersorgung.Steigerung == null) {
                            festbetragsanwartschaft = true;
                        }
                    }

                    var efiZahldauer = BT_BavEFIs.ZahldauerLebenslaenglich(festbetragsanwartschaft, vp);
                    efiZahldauer.AddTo(efiInvalidenleistung, GetWertEfiInvalidenleistung, SetWertEfiInvalidenleistung);
                }


                // An outsourcing also asks the occupation, the occupation group scoring questions
                // and the disability cover questions, since the disability benefit is then covered
                // by the life product.
                if (IstAuslagerung) {
                    AddBerufsstandEfi(efiInvalidenleistung);
                    AddBerufEfi(efiInvalidenleistung, vp);
                    BLLebenOF.BerufsgruppenScoringWeitereFragenHinzufuegen(efiInvalidenleistung, LebenElementarProduktHV, vp, false, true);
                    GetGruppeInvaliditaet(efiInvalidenleistung);
                }
            }
            return efiInvalidenleistung;
        }

        private void AddSteigerungsEfis(BT_ErfassungsfeldInfo gruppe, BT_Zusage zusage, BT_Versorgung versorgung, BT_Person vp, bool istHinterbliebenen) {
            // The kind and the value of the increase are bound only to a getter and are written by
            // the group setters, which dispatch these keys to SetWertEfiSteigerungszusage.
            BT_BavEFIs.SteigerungArt(istHinterbliebenen).AddTo(gruppe, versorgung, GetWertEfiSteigerungszusage);
            BT_BavEFIs.SteigerungWert().AddTo(gruppe, versorgung, GetWertEfiSteigerungszusage);

            var efiBeginn = BT_BavEFIs.SteigerungBeginn(vp, zusage, versorgung);
            efiBeginn.AddTo(gruppe, versorgung, GetWertEfiSteigerungszusage, SetWertEfiSteigerungszusage);
            
            var efiBiszIS = BT_BavEFIs.SteigerungBisAltersleistungsbeginn();
            efiBiszIS.AddTo(gruppe, versorgung, GetWertEfiSteigerungszusage, SetWertEfiSteigerungszusage);
            // The number of increases is asked only when the increase does not simply run until
            // retirement starts; a null value counts as a yes and hides the field.
            if (efiBiszIS.Wert == false) {
                var efiAnzahl = BT_BavEFIs.SteigerungAnzahl();
                int max = 99;
                if (!istHinterbliebenen) {
                    // For non-survivor benefits the maximum is one less than the number of
                    // increases possible before retirement starts. Example: 10 possible increases
                    // give a maximum of 9; a count of 0 or less keeps the fallback of 99, which
                    // also applies to survivor benefits.
                    int maxAnzahl = versorgung.GetAnzahlSteigerungenBisAltersLeistungsBeginn(zusage.AltersleistungsBeginn);
                    if (maxAnzahl > 0) max = maxAnzahl - 1;
                }
                efiAnzahl.Max = max;
                efiAnzahl.AddTo(gruppe, versorgung, GetWertEfiSteigerungszusage);
            }


            var efiErreichbarerAnspruch = BT_BavEFIs.ErreichbarerAnspruch();
            // The reachable entitlement is added first and then filled with a computed value, so
            // it is a display-only result and not an input.
            efiErreichbarerAnspruch.AddTo(gruppe);
            IBT_Meldung meldung = null;
            // BerechneErreichbarerAnspruch reports problems through the out message, which is
            // attached to the result field.
            efiErreichbarerAnspruch.Wert = BT_BavBasis.BerechneErreichbarerAnspruch(versorgung, zusage, out meldung);
            if (meldung != null) {
                efiErreichbarerAnspruch.AddMeldung(meldung);

            }
        }

        /// <summary>
        /// Getterfunktion für EFIs welche Zusatzoptionen abfragen, welche im Bereich der Invaliditätsabfrage zu finden sind, sich jedoch nicht auf bAV Basis beziehen. 
        /// </summary>
        /// <param name="gruppe">Die Gruppe mit der Fachlichkeit für die Invalidenfragen.</param>
        protected void GetGruppeInvaliditaet(BT_ErfassungsfeldInfo gruppe) {
            BT_Person vp = VersichertePerson;
            // For a pension commitment a heading and the yes/no question on disability are added;
            // the answer is stored through SetWertEfiPerson, which adds or removes the disability
            // benefit.
            if (IstPensionszusage) {
                BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("GruppeInvaliditaetsleistung", "Invalidität").AddTo(gruppe);
                new BT_ErfassungsfeldInfo<bool?>("InvaliditaetJn", "Berücksichtigung Invalidität") {
                    UpdateNoetig = true
                }.AddTo(gruppe, GetWertEfiInvaliditaetsleistung, SetWertEfiPerson);
            }

            // Covers are only created when a disability benefit exists and the person is not
            // already a disability pensioner.
            if (this.HatInvalidenversorgung() && vp != null && vp.GetBerufsstatus() != BT_ST_Berufsstatus.Invalidenrentner) {

                BT_Produkt produkt = LebenProdukt;
                List<BT_ArbeitskraftAbsicherung> akoListe = produkt.GetArbeitskraftAbsicherungen(vp);
                // Default covers are added only when the life product has none for this person, so
                // existing covers and their settings are never replaced.
                if (akoListe.Count == 0) {
                    // The default cover is a non-main KomfortBU annuity linked to the person by
                    // PartnerID.
                    var ako = new BT_ArbeitskraftAbsicherung();
                    ako.IstHauptversicherung = false;
                    ako.VersichertePerson = new BT_VersichertePerson() { PartnerID = vp.PartnerID };
                    ako.Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU;
                    ako.Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente;
                    akoListe.Add(ako);
                    produkt.Elementarprodukt.Add(ako);
                    // An outsourcing adds a second cover for premium waiver, following the same
                    // pattern.
                    if (this.IstAuslagerung) {
                        // In RALDATOR ebenfals hinzufügen, sonst fragt RALDATOR ab, wovon gar nichts bekannt ist
                        var akoBeitragsbefreiung = new BT_ArbeitskraftAbsicherung();
                        akoBeitragsbefreiung.IstHauptversicherung = false;
                        akoBeitragsbefreiung.VersichertePerson = new BT_VersichertePerson() { PartnerID = vp.PartnerID };
                        akoBeitragsbefreiung.Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU;
                        akoBeitragsbefreiung.Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung;
                        akoListe.Add(akoBeitragsbefreiung);
                        produkt.Elementarprodukt.Add(akoBeitragsbefreiung);
                        var raldatorProdukt = GetRaldatorProdukt();
                        if (raldatorProdukt != null) {
                            // The RALDATOR product first loses all its work-capacity covers and
                            // then receives the very same two instances, so both products share
                            // these cover objects.
                            raldatorProdukt.Elementarprodukt.RemoveAll(x => x is BT_ArbeitskraftAbsicherung);
                            raldatorProdukt.Elementarprodukt.Add(ako);
                            raldatorProdukt.Elementarprodukt.Add(akoBeitragsbefreiung);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Ergänzt den Expanderkopf der Hinterbliebenenversorgung.
        /// </summary>
        /// <param name="pruefen">Muss eine Plausibilitätsprüfung stattfinden?</param>
        /// <returns>Gibt den Expander der Hinterbliebenenversorgung zurück.</returns>
        protected BT_ErfassungsfeldInfo GetEfisHinterbliebenenleistung(bool pruefen) {
            List<BT_Versorgung> hbVersorgungen = new List<BT_Versorgung>();
            BT_Zusage zusage = GetZusage(false);

            BT_WitwenVersorgung witwenVersorgung = null;
            BT_Person vp = VersichertePerson;

            var status = vp.GetBerufsstatus();
            BT_ErfassungsfeldInfo efiHinterbliebenenleistung = new BT_ErfassungsfeldInfo("GruppeHinterbliebenenleistung", "Hinterbliebenenleistung");

            BT_ErfassungsfeldInfo<string> efiHinterbliebenen = null;
            if (IstAuslagerung) {
                efiHinterbliebenen = BT_BavEFIs.HinterbliebenenleistungAuslagerung(zusage, status);
            }
            else {
                efiHinterbliebenen = BT_BavEFIs.Hinterbliebenenleistung(BT_ZahlungsweiseZugesagtLeistungInfo.Art.Leistungszusage, status);

            }
            if (IstAuslagerung) {
                if (status != BT_ST_Berufsstatus.MitarbeiterOdRestOdDrittablosung) {
                    efiHinterbliebenen.AddMeldung(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, "Die Auswahl wird durch den Einschluss einer mitversorgungsberechtigten Person bestimmt."));
                }
            }
            efiHinterbliebenen.AddTo(efiHinterbliebenenleistung, GetWertEfiHinterbliebenenleistung, SetWertEfiHinterbliebenenleistung);

            if (zusage != null) {
                witwenVersorgung = zusage.GetVersorgung<BT_WitwenVersorgung>();
                hbVersorgungen = zusage.Versorgung;
            }

            if (witwenVersorgung != null) {
                BT_BavEFIs.FestbetragsSteigerungsZusage(IstPensionszusage, vp.HatStatusRentner(), AktuellerBenutzer).AddTo(efiHinterbliebenenleistung, GetWertEfiHinterbliebenenleistung, SetWertEfiHinterbliebenenleistung);

                var istSteigerung = witwenVersorgung.Steigerung != null;
                BT_ErfassungsfeldInfo<string> efiBetragEinheit = BT_BavEFIs.BetragEinheit(false, hbVersorgungen, vp, IstAuslagerung, istSteigerung);
                efiBetragEinheit.AddTo(efiHinterbliebenenleistung, GetWertEfiHinterbliebenenleistung, SetWertEfiHinterbliebenenleistung);

                var betragWert = BT_BavEFIs.BetragWert(false);
                if (efiBetragEinheit.Wert == BT_AngabeEuroProzentInfo.Euro.Schluessel) {
                    betragWert.AnzeigeText = "Eingabe in EUR";
                    betragWert.Max = (efiHinterbliebenen.Wert == BT_ZahlungsweiseZugesagtLeistungInfo.Ablaufrente.Schluessel) ? 1000000/*Vorgabe*/: 100000000/*TECH-Max*/;

                    BT_AltersVersorgung altersVersorgung = (zusage == null) ? null : zusage.GetVersorgung<BT_AltersVersorgung>();
                    if (pruefen && !IstAuslagerung && altersVersorgung != null) {
                        if (altersVersorgung.Auszahlungsweise == witwenVersorgung.Auszahlungsweise && witwenVersorgung.Betrag > altersVersorgung.Betrag) {
                            var meldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, @"Die Hinterbliebenenleistung darf nicht größer sein als die Altersleistung.");
                            betragWert.AddMeldung(meldung);
                        }
                    }
                }
                else {
                    betragWert.AnzeigeText = "Eingabe in Prozent";
                }
                betragWert.AddTo(efiHinterbliebenenleistung, GetWertEfiHinterbliebenenleistung, SetWertEfiHinterbliebenenleistung);

                efiHinterbliebenenleistung.AddBedingung(BT_BedingungFabrik.CreateAnzeigeText(efiBetragEinheit.Schluessel, BT_Vergleich.Gleich, BT_AngabeEuroProzentInfo.Euro.Schluessel, betragWert.Schluessel, "Eingabe in EUR", "Eingabe in Prozent"));

                if (istSteigerung) {
                    betragWert.UpdateNoetig = true;
                    AddSteigerungsEfis(efiHinterbliebenenleistung, zusage, witwenVersorgung, vp, true);
                }

                if (status != BT_ST_Berufsstatus.MitarbeiterOdRestOdDrittablosung && !IstAuslagerung) {
                    BT_BavEFIs.Berechnungsmethode().AddTo(efiHinterbliebenenleistung, GetWertEfiHinterbliebenenleistung, SetWertEfiHinterbliebenenleistung);
                }

                if (!IstAuslagerung) {
                    //Waisenrente
                    // Waisenrentenyn - Also wird die Waisenversorgung gelöscht, wenn nicht gewünscht
                    BT_BavEFIs.WaisenrenteJaNein().AddTo(efiHinterbliebenenleistung, GetWertEfiHinterbliebenenleistung, SetWertEfiHinterbliebenenleistung);
                    //Waisenrenteengalter 
                    if (HatWaisenversorgung()) {
                        BT_BavEFIs.WaisenrenteEndalter().AddTo(efiHinterbliebenenleistung, GetWertEfiHinterbliebenenleistung, SetWertEfiHinterbliebenenleistung);
                        // Waisenrentehoehe
                        BT_BavEFIs.WaisenrenteHoehe(hbVersorgungen, vp, IstAuslagerung).AddTo(efiHinterbliebenenleistung, GetWertEfiHinterbliebenenleistung, SetWertEfiHinterbliebenenleistung);
                        //Waisenrentewert
                        BT_BavEFIs.WaisenrenteWert().AddTo(efiHinterbliebenenleistung, GetWertEfiHinterbliebenenleistung, SetWertEfiHinterbliebenenleistung);
                    }
                }
            }
            return efiHinterbliebenenleistung;
        }

        /// <summary>
        /// Setzt die Werte aller Erfassungsfelder im Expander der Personendaten.
        /// </summary>
        /// <param name="efiExpander">Das Expanderobjekt mit den Personen-EFIs.</param>
        protected void SetWertGruppePerson(BT_ErfassungsfeldInfo efiExpander) {
            // Every child is passed to SetWertEfiPerson, including fields whose key has no case of
            // its own; those go to the default branch.
            foreach (BT_ErfassungsfeldInfo kind in efiExpander.KindInfos)
                SetWertEfiPerson(kind);
        }

        /// <summary>
        /// Setzen der Grundlegenden Personenfelder.
        /// </summary>
        /// <param name="efi">Das Erfassungsfeld, dass die Info enhält.</param>
        protected void SetWertEfiPerson(BT_ErfassungsfeldInfo efi) {
            // Fields flagged to skip their setter are left out before any key is looked at.
            if (efi.IstSetterNichtAufrufen())
                return;

            switch (efi.Schluessel) {
                case "Status":
                    // Choosing the controlling-GGF value also sets the reduction-on-leaving rule
                    // to the commitment-duration rule, before the person data are written.
                    if (efi.WertText() == BT_StellungImBetriebInfo.BeherrschenderGgf.Schluessel)
                        BT_KuerzungZusageInfo.FuelleBipro(BT_KuerzungZusageInfo.Zusagedauerabhaengig.Schluessel, GetZusage(true));
                    // The whole parent group is written back through SetWertPersonen, not only
                    // this field.
                    SetWertPersonen(efi.ElternInfo);
                    break;

                case "InvaliditaetJn":
                    var hatInvalidenversorgung = HatInvalidenversorgung();
                    var invaliditätsleistungJn = efi.WertBool() ?? false;
                    // Answering no while a disability benefit exists deletes it from the
                    // commitment and removes every work-capacity cover from the bAV product.
                    if (hatInvalidenversorgung && !invaliditätsleistungJn) {//Invalidenversorgung im BAVProdukt löschen

                        BT_Produkt bavProdukt = BavProdukt();
                        bavProdukt.BAV.Zusage.Versorgung.RemoveAll(x => x is BT_InvalidenVersorgung);
                        bavProdukt.Elementarprodukt.RemoveAll(x => (x is BT_ArbeitskraftAbsicherung));
                        break;
                    }
                    if (!hatInvalidenversorgung && invaliditätsleistungJn) {//Invalidenversorgung im BAVProdukt anlegen

                        // Answering yes without an existing benefit creates an empty disability
                        // benefit through GetVersorgung with true; in every other case nothing
                        // changes.
                        GetZusage(true).GetVersorgung<BT_InvalidenVersorgung>(true);
                        break;
                    }
                    break;
                case "Beruf":
                    BLLebenOF.setWertPersonObj(efi, VersichertePerson);
                    break;

                case "BTScoringAngabenJN":
                case "BGScoringBeruflicheStellung":
                case "BGScoringBerufsausbildung":
                case "BGScoringTaetigkeit":
                    // These scoring answers are written into all work-capacity covers of the
                    // insured person in the life product.
                    BLLebenOF.SetWertBGScoringObj(efi, LebenProdukt.GetArbeitskraftAbsicherungen(VersichertePerson));
                    break;
                case "BGScoringNikotinkonsum":
                    BT_Person vp = VersichertePerson;
                    BLLebenOF.SetWertBGScoringObj(efi, LebenProdukt.GetArbeitskraftAbsicherungen(vp));
                    // The nicotine answer is stored inverted as non-smoker, and an unanswered
                    // question stays null.
                    vp.SetNichtraucher(efi.WertBool() == null ? null : !efi.WertBool().Value);
                    break;

                    case "Hinterbliebenenschutz":
                    {
                        var mitversichertAbgefragt = efi.WertBool();

                        // Only the first further transaction is used; when there is one, the
                        // co-insured flag is mirrored both ways, so each transaction records the
                        // other's co-insured person.
                        var geschaeftsvorgang = TAA.WeitereTAAs.FirstOrDefault();
                        if (geschaeftsvorgang != null)
                        {
                            var bavVP = new BT_BavOF(geschaeftsvorgang);
                            SetMvp(mitversichertAbgefragt, bavVP.MitVersichertePerson);
                            bavVP.SetMvp(mitversichertAbgefragt, MitVersichertePerson);
                        }
                        else
                        {
                            // Without a further transaction the flag is set with no partner
                            // object.
                            SetMvp(mitversichertAbgefragt, null);
                        }
                        break;
                    }
                case "Berechnungsmethode":
                    // The survivor calculation method is stored in the commitment, even though the
                    // field sits in the person group.
                    BT_BerechnungHinterbliebenenleistungInfo.FuelleBipro(efi.WertText(), GetZusage(true));
                    break;

                default:
                    SetWertPersonen(efi.ElternInfo);
                    break;
            }

        }

        /// <summary>
        /// Setzen der Vorgabe und Datenhaltung in dieser Anwendung (fachlich).
        /// </summary>
        /// <param name="efiExpander">Das Expanderelement mit den HGBParameter-Daten.</param>
        protected void SetWertGruppeHgbParameter(BT_ErfassungsfeldInfo efiExpander) {
            foreach (BT_ErfassungsfeldInfo kind in efiExpander.KindInfos) {
                SetWertEfiHgbParameter(kind);
            }
        }

        /// <summary>
        /// Setzen der einzelnen Vorgaben an den DM und die entsprechenden anderen Stellen.
        /// </summary>
        /// <param name="efi">Das Erfassungsfeld mit dem HGB-Parameter.</param>
        protected void SetWertEfiHgbParameter(BT_ErfassungsfeldInfo efi) {
            // The commitment is fetched or created once per field; each parameter set is created
            // only when the branch that writes to it needs it.
            var zusage = GetZusage(true);
            switch (efi.Schluessel) {
                case "Rechnungszins":
                    if (zusage.Barwert == null) zusage.Barwert = new BT_BarwertParameter();
                    if (zusage.BarwertGgf == null) zusage.BarwertGgf = new BT_BarwertParameter();
                    decimal? zins = efi.WertDezimal();
                    // The interest rate is written to both parameter sets, so GGF and non-GGF
                    // valuations always share one rate, while the trends and fluctuation are kept
                    // apart.
                    zusage.Barwert.Zins = zins;
                    zusage.BarwertGgf.Zins = zins; 
                    break;

                case "GehaltstrendGgf":
                    if (zusage.BarwertGgf == null) zusage.BarwertGgf = new BT_BarwertParameter();
                    zusage.BarwertGgf.DynamikAnwartschaft = efi.WertDezimal(); 
                    break;

                case "Gehaltstrend":
                    if (zusage.Barwert == null) zusage.Barwert = new BT_BarwertParameter();
                    zusage.Barwert.DynamikAnwartschaft = efi.WertDezimal(); 
                    break;

                case "RententrendGgf":
                    if (zusage.BarwertGgf == null) zusage.BarwertGgf = new BT_BarwertParameter();
                    zusage.BarwertGgf.DynamikRente = efi.WertDezimal(); 
                    break;

                case "Rententrend":
                    if (zusage.Barwert == null) zusage.Barwert = new BT_BarwertParameter();
                    zusage.Barwert.DynamikRente = efi.WertDezimal();
                    break;

                case "FluktuationGgf":
                    if (zusage.BarwertGgf == null) zusage.BarwertGgf = new BT_BarwertParameter();
                    zusage.BarwertGgf.Fluktuation = efi.WertDezimal(); 
                    break;

                case "FluktuationHeubeck":
                    if (zusage.Barwert == null) zusage.Barwert = new BT_BarwertParameter();
                    // Only this key writes a bool; a stored false is what makes
                    // GetGruppeHgbParameter add the free fluctuation field.
                    zusage.Barwert.FluktuationNachHeubeck = efi.WertBool();
                    break;

                case "Fluktuation":
                    if (zusage.Barwert == null) zusage.Barwert = new BT_BarwertParameter();
                    zusage.Barwert.Fluktuation = efi.WertDezimal();
                    break;
            }
        }

        /// <summary>
        /// Setzen der Gruppe allgemeine Zusage.
        /// </summary>
        /// <param name="efiExpander">Das Expanderobjekt mit den allgemeienen Zusageinformationen.</param>
        protected void SetWertGruppeZusageAllgemein(BT_ErfassungsfeldInfo efiExpander) {
            foreach (BT_ErfassungsfeldInfo kind in efiExpander.KindInfos) {
                // The nested benefit groups are handed to their own group setters; every other
                // child is a single field of the general data.
                switch (kind.Schluessel) {
                    case "GruppeLeistungszusage":
                        SetWertGruppeLeistungszusage(kind);
                        break;
                    case "GruppeInvaliditaetsleistung":
                        SetWertGruppeInvalidenleistung(kind);
                        break;
                    case "GruppeHinterbliebenenleistung":
                        SetWertGruppeHinterbliebenenleistung(kind);
                        break;
                    default:
                        SetWertEfiZusageAllgemein(kind);
                        break;
                }
            }
        }

        /// <summary>
        /// Setzen der einzelnen EFIs.
        /// </summary>
        /// <param name="efi">Das Infoobject für die EFI.</param>
        protected void SetWertEfiZusageAllgemein(BT_ErfassungsfeldInfo efi) {
            // GetZusage(true) is called before the switch for every key, including keys that do
            // not use the commitment.
            var zusage = GetZusage(true);

            switch (efi.Schluessel) {
                case "ZusageBeginn":
                    SetWertVersicherungsschutz(efi);
                    break;

                case "Finanzierungsform":
                case "ZusageArt":
                    SetWertZusage(efi);
                    break;
                case "Rentenbeginn":
                    BT_RentenbeginnInfo.FuelleBiproZusage(efi.WertText(), LebenProdukt);
                    break;
                case "AlterJahre": {
                        int? wert = efi.WertZahl();
                        // The existing age object is reused, or a new one is created and stored on
                        // the retirement-start object; this expects AltersleistungsBeginn to be
                        // set already.
                        var alter = zusage.AltersleistungsBeginn.Alter ?? (zusage.AltersleistungsBeginn.Alter = new BT_Dauer());
                        alter.LaufzeitJahre = wert;
                        // An age entered in whole years drops any months left from the statutory
                        // option, so 67 means exactly 67 years and 0 months in the calculation.
                        alter.LaufzeitMonate = null;
                        // The years entered, possibly null, are passed on to derive the end age
                        // and the retirement date.
                        SetzeEndalterUndAltersleistungsbeginn(wert);
                        if (IstAuslagerung) {
                            // Outsourcings also carry life and RALDATOR products whose end age, dates
                            // and term depend on the retirement age, so those are recalculated
                            // here.
                            this.AktualisiereZeitdaten();
                        }
                    }
                    break;
                case "RentenbeginnTermin":
                    zusage.AltersleistungsBeginn.Termin_DateTime = efi.WertDatum();
                    // The age at the chosen date is derived as years and months; if it cannot be
                    // derived the old age stays in place and no time data are updated.
                    var datums = VersichertePerson.TryGetAlterPersonBeiDatum(zusage.AltersleistungsBeginn.Termin_DateTime);
                    if (datums != null) {
                        var alter = new BT_Dauer() { LaufzeitJahre = datums.Item1, LaufzeitMonate = datums.Item2 };
                        zusage.AltersleistungsBeginn.Alter = alter;
                        if (IstAuslagerung) {
                            this.AktualisiereZeitdaten();
                        }
                    }
                    break;

                case "GehaltsabhaengigJaNein":
                    // The null checks here do not change anything, since GetZusage(true) was
                    // already used above.
                    if(zusage != null)
                        zusage.Gehaltsabhaengig = efi.WertBool();
                    break;
                case "SteigerungLeistung":
                    if (zusage != null)
                        zusage.Leistungssteigerung = efi.WertDezimal();
                    break;
                case "KuerzungBeiAusscheiden":
                    // The chosen key is mapped onto the commitment by FuelleBipro; the getter maps
                    // it back through BT_KuerzungZusageInfo.Create.
                    BT_KuerzungZusageInfo.FuelleBipro(efi.WertText(), zusage);
                    break;
            }
        }

        /// <summary>
        /// Setzen der Gruppe Leistungszusage.
        /// </summary>
        /// <param name="expander">Das Expanderwertobjekt der Gruppe Leistungszusage.</param>
        protected void SetWertGruppeLeistungszusage(BT_ErfassungsfeldInfo expander) {
            // A nested survivor or disability group is stored through its own group setter; all
            // other children are old-age fields.
            foreach (BT_ErfassungsfeldInfo kind in expander.KindInfos) {
                switch (kind.Schluessel) {
                    case "GruppeInvaliditaetsleistung":
                        SetWertGruppeInvalidenleistung(kind);
                        break;
                    case "GruppeHinterbliebenenleistung":
                        SetWertGruppeHinterbliebenenleistung(kind);
                        break;
                    default:
                        SetWertEfiLeistungszusage(kind);
                        break;
                }
            }
        }

        /// <summary>
        /// Setter for the old-age benefit choice and its amount, skipped for fields flagged not to
        /// call their setter.
        /// </summary>
        protected void SetWertEfiLeistungszusage(BT_ErfassungsfeldInfo efi) {
            if (efi.IstSetterNichtAufrufen())
                return;

            var zusage = GetZusage(true);
            switch (efi.Schluessel) {
                case "Altersleistung":
                    // FuelleBipro adds, changes or removes the old-age benefit to match the chosen
                    // payment form.
                    BT_ZahlungsweiseZugesagtLeistungInfo.FuelleBipro<BT_AltersVersorgung>(efi.WertText(), LebenProdukt, BT_ZahlungsweiseZugesagtLeistungInfo.Art.Leistungszusage);

                    // When the choice removed the benefit, the sibling fields of the group are
                    // hidden at once, so amount fields of a benefit that no longer exists vanish
                    // without a rebuild.
                    if (zusage.GetVersorgung<BT_AltersVersorgung>() == null) {
                        // wenn die Versorgung entfernt wurde, soll auch die Anzeige "VORGABE" entfernt werden
                        foreach (var kind in efi.ElternInfo.KindInfos.Where(x => x.Schluessel != efi.Schluessel)) {
                            kind.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                        }
                    }
                    break;

                case "AlterVorgabe": 
                    // Storing an amount creates the old-age benefit when it is missing, so an
                    // amount entered without a benefit choice still produces a benefit record.
                    zusage.GetVersorgung<BT_AltersVersorgung>(true).Betrag = efi.WertDezimal();
                    break;
            }
        }

        /// <summary>
        /// Stores every field of the disability group in the order the fields appear.
        /// </summary>
        protected void SetWertGruppeInvalidenleistung(BT_ErfassungsfeldInfo efiExpander) {
            foreach (BT_ErfassungsfeldInfo kind in efiExpander.KindInfos)
                SetWertEfiInvalidenleistung(kind);
        }

        protected void SetWertEfiInvalidenleistung(BT_ErfassungsfeldInfo efi) {
            if (efi.IstSetterNichtAufrufen())
                return;

            var zusage = GetZusage(true);
            // The benefit is read before the switch, so the increase keys work on the record as it
            // was before this field was applied.
            var invalVersorgung = zusage.GetVersorgung<BT_InvalidenVersorgung>();
            switch (efi.Schluessel) {
                case "Invalidenleistung": {
                        // Setze Versorgung erforderlich.
                        BT_ZahlungsweiseZugesagtLeistungInfo.FuelleBipro<BT_InvalidenVersorgung>(efi.WertText(), LebenProdukt, BT_ZahlungsweiseZugesagtLeistungInfo.Art.Leistungszusage);

                        // Removing the disability benefit also deletes the covers in the bAV and
                        // RALDATOR products and, in an outsourcing, the past-service entry.
                        if (zusage.GetVersorgung<BT_InvalidenVersorgung>() == null) {
                            // Wenn die Versorgung entfernt wurde, lösche ich die AKOs
                            BT_Produkt bavProdukt = BavProdukt();
                            // Removing the benefit removes every work-capacity cover from the bAV
                            // product, including covers added by GetGruppeInvaliditaet.
                            bavProdukt.Elementarprodukt.RemoveAll(x => (x is BT_ArbeitskraftAbsicherung));

                            // Für den Lebensdatensatz
                            BT_Produkt lebenProdukt = GetRaldatorProdukt();
                            // GetRaldatorProdukt may return null; then only the bAV product is
                            // cleaned.
                            if (lebenProdukt != null) {
                                lebenProdukt.Elementarprodukt.RemoveAll(x => (x is BT_ArbeitskraftAbsicherung));
                            }

                            if (this.IstAuslagerung) {
                                // In an outsourcing the disability benefit is also taken out of
                                // the past-service data, so the earned amount of a removed benefit
                                // is no longer shown.
                                if ((zusage != null)
                                    && (zusage.Auslagerung != null)
                                    && (zusage.Auslagerung.PastService != null)
                                ) {
                                    zusage.Auslagerung.PastService.Versorgung.RemoveAll(x => x is BT_InvalidenVersorgung);
                                }
                            }
                            // wenn die Versorgung endfernt wurde, soll auch die Anzeige "VORGABE" entfernt werden
                            foreach (var kind in efi.ElternInfo.KindInfos.Where(x => x.Schluessel != efi.Schluessel)) {
                                kind.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                            }
                        }
                        break;
                    }

                case "FestbetragsSteigerungsZusage":
                    BT_FestbetragSteigerungZusageInfo.FuelleBipro<BT_InvalidenVersorgung>(efi.WertText(), zusage);
                    break;

                case "ZahldauerInvalidenleistung":
                    BT_ZahlungsdauerInvalidenleistungInfo.FuelleBipro(efi.WertText(), zusage);
                    break;

                case "GrundbetragArt":
                    BT_AngabeEuroProzentInfo.FuelleBipro<BT_InvalidenVersorgung>(efi.WertText(), zusage);
                    break;

                case "GrundbetragWert":
                    BT_AngabeEuroProzentInfo.FuelleBipro<BT_InvalidenVersorgung>(efi.WertDezimal(), zusage);
                    break;

                case "SteigerungArt":
                case "SteigerungBeginn":
                case "SteigerungWert":
                case "SteigerungBisAltersleistungsbeginn":

                case "SteigerungAnzahl":
                    // All five increase keys go to one shared setter together with the benefit
                    // read before the switch; a missing benefit makes that setter do nothing.
                    SetWertEfiSteigerungszusage(efi, invalVersorgung);
                    break;

                case "Berufsstand":
                    BT_BerufsstandInfo.FuelleBipro(efi.WertText(), VersichertePerson);
                    break;

                case "Beruf":
                    BLLebenOF.setWertPersonObj(efi, VersichertePerson);
                    break;

                case "HoechsteBerufsausbildung":
                case "HoechsterBildungsabschluss":
                case "AnteilBuerotaetigkeit":
                case "Leitungsfunktion":
                case "Nikotinkonsum":
                    // These education, job and smoking answers are written to the insured person
                    // like the occupation itself.
                    BLLebenOF.setWertPersonObj(efi, VersichertePerson);
                    break;
            }
        }

        /// <summary>
        /// Setzt die Hinterbliebenenleistung.
        /// </summary>
        /// <param name="efiExpander">Das Erfassungsfeld Expanderobjekt für die Hinterbliebenenversorgung.</param>
        protected void SetWertGruppeHinterbliebenenleistung(BT_ErfassungsfeldInfo efiExpander) {
            // Stores every field of the survivor group; the Waisenrente keys are handled in the
            // same setter.
            foreach (BT_ErfassungsfeldInfo kind in efiExpander.KindInfos)
                SetWertEfiHinterbliebenenleistung(kind);
        }

        /// <summary>
        /// Setzt die einzelnen Werte in der Hinterbliebenenleistung.
        /// </summary>
        /// <param name="efi">Die entsprechende Efi für die Vorgabe und Datenhaltung.</param>
        protected void SetWertEfiHinterbliebenenleistung(BT_ErfassungsfeldInfo efi) {
            var zusage = GetZusage(true);
            // The widow and orphan benefits are read before the switch, as in the disability
            // setter.
            var witwenVersorgung = zusage.GetVersorgung<BT_WitwenVersorgung>();
            var waise = zusage.GetVersorgung<BT_WaisenVersorgung>();
            switch (efi.Schluessel) {
                case "Hinterbliebenen": {
                        BT_ZahlungsweiseZugesagtLeistungInfo.FuelleBipro<BT_WitwenVersorgung>(efi.WertText(), LebenProdukt, BT_ZahlungsweiseZugesagtLeistungInfo.Art.Leistungszusage);
                        // When the choice removed the survivor benefit, an outsourcing also drops
                        // it from past service, and the sibling fields are hidden at once.
                        if (zusage.GetVersorgung<BT_WitwenVersorgung>() == null) {
                            // Wenn die Versorgung entfernt wurde, lösche ich....

                            if (this.IstAuslagerung
                                && (zusage != null)
                                && (zusage.Auslagerung != null)
                                && (zusage.Auslagerung.PastService != null)
                            ) {
                                zusage.Auslagerung.PastService.Versorgung.RemoveAll(x => x is BT_WitwenVersorgung);
                            }

                            // wenn die Versorgung entfernt wurde, soll auch die Anzeige "VORGABE" entfernt werden
                            foreach (var kind in efi.ElternInfo.KindInfos.Where(x => x.Schluessel != efi.Schluessel)) {
                                kind.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                            }
                        }
                        break;
                    }
                case "FestbetragsSteigerungsZusage":
                    BT_FestbetragSteigerungZusageInfo.FuelleBipro<BT_WitwenVersorgung>(efi.WertText(), zusage);
                    break;

                case "Berechnungsmethode":
                    BT_BerechnungHinterbliebenenleistungInfo.FuelleBipro(efi.WertText(), zusage);
                    break;

                case "GrundbetragArt":
                    BT_AngabeEuroProzentInfo.FuelleBipro<BT_WitwenVersorgung>(efi.WertText(), zusage);
                    break;

                case "GrundbetragWert":
                    BT_AngabeEuroProzentInfo.FuelleBipro<BT_WitwenVersorgung>(efi.WertDezimal(), zusage);
                    break;

                case "SteigerungArt":
                case "SteigerungBeginn":
                case "SteigerungWert":
                case "SteigerungBisAltersleistungsbeginn":
                case "SteigerungAnzahl":
                    SetWertEfiSteigerungszusage(efi, witwenVersorgung);
                    break;

                case "WaisenrenteJaNein":
                    // Yes creates the orphan benefit when missing and sets it to recurring
                    // payment; no removes the orphan benefit.
                    if (efi.WertBool() == true)
                        zusage.GetVersorgung<BT_WaisenVersorgung>(true).Auszahlungsweise = BT_ST_Zahlungsweise.Laufend;
                    else {
                        // Löschen
                        if (zusage.Versorgung.Count > 0) {
                            zusage.Versorgung.Remove(zusage.GetVersorgung<BT_WaisenVersorgung>());
                        }
                    }
                    break;

                case "WaisenrenteEndalter":
                    // The end age is only stored when an orphan benefit already exists; otherwise
                    // the entry is dropped.
                    if (waise != null)
                        waise.Endalter = efi.WertZahl();
                    break;

                case "WaisenrenteHoehe":
                    BT_AngabeEuroProzentInfo.FuelleBipro<BT_WaisenVersorgung>(efi.WertText(), zusage);
                    break;

                case "WaisenrenteWert":
                    BT_AngabeEuroProzentInfo.FuelleBipro<BT_WaisenVersorgung>(efi.WertDezimal(), zusage);
                    break;
            }
        }

        /// <summary>
        /// Overload for callers holding the benefit as object; a non-benefit object turns into
        /// null, and the typed overload then does nothing.
        /// </summary>
        private void SetWertEfiSteigerungszusage(BT_ErfassungsfeldInfo efi, object versorgung) {
            SetWertEfiSteigerungszusage(efi, versorgung as BT_Versorgung);
        }

        private void SetWertEfiSteigerungszusage(BT_ErfassungsfeldInfo efi, BT_Versorgung versorgung) {
            // Without a benefit record no increase data are stored.
            if (versorgung == null) return;

            switch (efi.Schluessel) {
                case "SteigerungArt":
                    BT_SteigerungArtInfo.FuelleBipro(efi.WertText(), versorgung);
                    break;

                case "SteigerungBeginn":
                    // The increase record is created on first use for the start date, the value
                    // and the count alike.
                    if (versorgung.Steigerung == null) versorgung.Steigerung = new BT_Steigerung();
                    versorgung.Steigerung.Beginn_DateTime = efi.WertDatum();
                    break;

                case "SteigerungWert":
                    if (versorgung.Steigerung == null) versorgung.Steigerung = new BT_Steigerung();
                    versorgung.Steigerung.Wert = efi.WertDezimal();
                    break;

                case "SteigerungBisAltersleistungsbeginn":
                    SetSteigerungBisAltersleistungsbeginn(efi, versorgung);
                    break;

                case "SteigerungAnzahl":
                    if (versorgung.Steigerung == null) versorgung.Steigerung = new BT_Steigerung();
                    versorgung.Steigerung.Anzahl = efi.WertZahl();
                    break;
            }
        }

        /// <summary>
        /// Stores whether the increase runs until retirement starts and then hides the count field
        /// of the same group for the current pass, whatever the new value is; on the next build
        /// AddSteigerungsEfis adds the count again only when the value is false.
        /// </summary>
        private void SetSteigerungBisAltersleistungsbeginn(BT_ErfassungsfeldInfo efi, BT_Versorgung versorgung) {
            if (efi.Schluessel == "SteigerungBisAltersleistungsbeginn") {
                if (versorgung.Steigerung == null) versorgung.Steigerung = new BT_Steigerung();
                versorgung.Steigerung.BisAltersleistungsbeginn = efi.WertBool();
                var anzahlEfi = efi.SucheEindeutigeGeschwisterInfo("SteigerungAnzahl");
                if (anzahlEfi != null)
                    anzahlEfi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
        }

        #region GetWert Methoden

        /// <summary>
        /// The disability checkbox has no stored value of its own; it shows whether a disability
        /// benefit currently exists.
        /// </summary>
        internal object GetWertEfiInvaliditaetsleistung(BT_ErfassungsfeldInfo efi) {
            switch (efi.Schluessel) {
                case "InvaliditaetJn":
                    return HatInvalidenversorgung();
            }
            return null;
        }

        /// <summary>
        /// Reads the HGB parameters from the commitment without creating it; a missing commitment
        /// or parameter set yields null, which GetGruppeHgbParameter treats as no stored value.
        /// </summary>
        private object GetWertEfiHgbParameter(BT_ErfassungsfeldInfo efi) {
            BT_Zusage zusage = GetZusage(false);
            var barwert = (zusage != null) ? zusage.Barwert : null;
            var ggfBarwert = (zusage != null) ? zusage.BarwertGgf : null;

            if (zusage == null)
                return null;
            switch (efi.Schluessel) {
                case "Rechnungszins":
                    return (barwert != null) ? barwert.Zins : null;

                case "GehaltstrendGgf":
                    return (ggfBarwert != null) ? ggfBarwert.DynamikAnwartschaft : null;

                case "Gehaltstrend":
                    return (barwert != null) ? barwert.DynamikAnwartschaft : null;

                case "RententrendGgf":
                    return (ggfBarwert != null) ? ggfBarwert.DynamikRente : null;

                case "Rententrend":
                    return (barwert != null) ? barwert.DynamikRente : null;

                case "FluktuationGgf":
                    return (ggfBarwert != null) ? ggfBarwert.Fluktuation : null;

                case "FluktuationHeubeck":
                    // The Heubeck switch returns null for an explicit null, false for an explicit
                    // false, and true otherwise, including when no parameter set exists yet; so an
                    // untouched form shows the switch on.
                    if (barwert != null && barwert.FluktuationNachHeubeck == null)
                        return null;
                    if (barwert != null && barwert.FluktuationNachHeubeck == false)
                        return barwert.FluktuationNachHeubeck;
                    return true;

                case "Fluktuation":
                    return (barwert != null) ? barwert.Fluktuation : null;
                default:
                    {
                        return null;
                    }
            }
        }

        /// <summary>
        /// Lesen der EFI Gruppe für die allgemeinen Zusageinformationen.
        /// </summary>
        /// <param name="efi">Das zu lesende Erfssungsfeld.</param>
        /// <returns>Der entsprechende Wert aus dem Erfassungsfeld.</returns>
        protected object GetWertEfiZusageAllgemein(BT_ErfassungsfeldInfo efi) {
            // Getter for the general commitment fields; unknown keys and missing data give null,
            // and no commitment is created.
            switch (efi.Schluessel) {
                case "Rentenbeginn":
                    return BT_RentenbeginnInfo.CreateAusZusage(LebenProdukt);

                case "AlterJahre": {
                        BT_Zusage zu = GetZusage(false);
                        // Years and months are read from the same age object, so after a
                        // whole-year entry the months field shows null.
                        if (zu != null && zu.AltersleistungsBeginn != null && zu.AltersleistungsBeginn.Alter != null)
                            return zu.AltersleistungsBeginn.Alter.LaufzeitJahre;
                        break;
                    }

                case "AlterMonate": {
                        BT_Zusage zu = GetZusage(false);
                        if (zu != null && zu.AltersleistungsBeginn != null && zu.AltersleistungsBeginn.Alter != null)
                            return zu.AltersleistungsBeginn.Alter.LaufzeitMonate;
                        break;
                    }

                case "RentenbeginnTermin": {
                        BT_Zusage zu = GetZusage(false);
                        if (zu != null && zu.AltersleistungsBeginn != null)
                            return zu.AltersleistungsBeginn.Termin_DateTime;
                        break;
                    }

                case "GehaltsabhaengigJaNein": {
                        BT_Zusage zu = GetZusage(false);
                        if (zu != null)
                            return zu.Gehaltsabhaengig;
                        return null;
                    }

                case "SteigerungLeistung": {
                        BT_Zusage zu = GetZusage(false);
                        if (zu != null)
                            return zu.Leistungssteigerung;
                        return null;
                    }

                case "KuerzungBeiAusscheiden": {
                        BT_Zusage zuB = GetZusage(false);
                        if (zuB != null) {
                            // The stored reduction rule is turned into its list entry, and the
                            // entry's key is what the selection field compares with.
                            BT_KuerzungZusageInfo kl = BT_KuerzungZusageInfo.Create(zuB.KuerzungBeiAusscheiden);
                            if (kl != null)
                                return kl.Schluessel;
                        }
                        return null;
                    }
            }
            return null;
        }

        /// <summary>
        /// Lesen der Gruppe Leistungszusage für die Anzeige.
        /// </summary>
        /// <param name="efi">Das Erfassungsfeld im Bereich der Leistungszusage.</param>
        /// <returns>Der entsprechende Wert aus dem Erfassungsfeld.</returns>
        private object GetWertEfiLeistungszusage(BT_ErfassungsfeldInfo efi) {
            // Reads the old-age choice and amount without creating the commitment.
            BT_Zusage zusage = GetZusage(false);
            BT_AltersVersorgung geteAltersversorgung = null;

            if (zusage != null) {
                geteAltersversorgung = zusage.GetVersorgung<BT_AltersVersorgung>();
            }
            switch (efi.Schluessel) {
                case "Altersleistung":
                    // The choice is derived from the life product as a whole, not from the old-age
                    // benefit read above.
                    BT_ZahlungsweiseZugesagtLeistungInfo efiValue = BT_ZahlungsweiseZugesagtLeistungInfo.Create<BT_AltersVersorgung>(LebenProdukt, BT_ZahlungsweiseZugesagtLeistungInfo.Art.Leistungszusage);
                    return efiValue == null ? null : efiValue.Schluessel;
               
                case "AlterVorgabe":
                    if (zusage != null && geteAltersversorgung != null) {
                        return geteAltersversorgung.Betrag;
                    }

                    return null;
            }
            return null;
        }

        protected object GetWertEfiInvalidenleistung(BT_ErfassungsfeldInfo efi) {
            BT_Zusage zusage = GetZusage(false);

            BT_InvalidenVersorgung geteInvalidenversorgung = null;
            if (zusage != null) {
                geteInvalidenversorgung = zusage.GetVersorgung<BT_InvalidenVersorgung>();
            }

            switch (efi.Schluessel) {
                case "Invalidenleistung":
                    // A pension commitment shows no selection instead of the choice none, while an
                    // outsourcing shows none as a real choice. With no derived choice, an
                    // outsourcing without a disability benefit also shows none, and every other
                    // case gives null.
                    BT_ZahlungsweiseZugesagtLeistungInfo val = BT_ZahlungsweiseZugesagtLeistungInfo.Create<BT_InvalidenVersorgung>(LebenProdukt, BT_ZahlungsweiseZugesagtLeistungInfo.Art.Leistungszusage);
                    if (val != null) {
                        if (IstAuslagerung || ( !IstAuslagerung && val.Schluessel != BT_ZahlungsweiseZugesagtLeistungInfo.Keine.Schluessel) ) {
                            return val.Schluessel;
                        }
                    }
                    if (geteInvalidenversorgung == null && IstAuslagerung) {
                        return BT_ZahlungsweiseZugesagtLeistungInfo.Keine.Schluessel;
                    }
                    return null;

                case "FestbetragsSteigerungsZusage":
                    BT_FestbetragSteigerungZusageInfo kl6 = BT_FestbetragSteigerungZusageInfo.Create<BT_InvalidenVersorgung>(zusage);
                    return kl6 == null ? null : kl6.Schluessel;

                case "ZahldauerInvalidenleistung":
                    BT_ZahlungsdauerInvalidenleistungInfo self = BT_ZahlungsdauerInvalidenleistungInfo.Create(zusage);
                    return self == null ? null : self.Schluessel;

                case "GrundbetragArt":
                    BT_AngabeEuroProzentInfo kl7 = BT_AngabeEuroProzentInfo.Create<BT_InvalidenVersorgung>(zusage);
                    return kl7 == null ? null : kl7.Schluessel;

                case "GrundbetragWert":
                    // A stored percentage wins over a stored amount; the amount is shown only when
                    // no percentage is set.
                    return (geteInvalidenversorgung != null) ? geteInvalidenversorgung.Prozentsatz.HasValue ? geteInvalidenversorgung.Prozentsatz : geteInvalidenversorgung.Betrag : null;

                case "SteigerungArt":
                case "SteigerungBeginn":
                case "SteigerungWert":
                case "SteigerungBisAltersleistungsbeginn":
                case "SteigerungAnzahl":
                    return GetWertEfiSteigerungszusage(efi, geteInvalidenversorgung);
            }

            return null;
        }

        /// <summary>
        /// Lesen der EFI Gruppe für die Hinterbliebenenversorgung
        /// </summary>
        /// <param name="efi">Das Erfassungsfeld der Hinterbliebenenversorgung.</param>
        /// <returns>Der entsprechende Wert aus dem Erfassungsfeld.</returns>
        private object GetWertEfiHinterbliebenenleistung(BT_ErfassungsfeldInfo efi) {
            BT_Zusage zusage = GetZusage(false);
            BT_WitwenVersorgung witwenversorgung = null;
            BT_WaisenVersorgung waisenversorgung = null;

            if (zusage != null) {
                witwenversorgung = zusage.GetVersorgung<BT_WitwenVersorgung>();
                waisenversorgung = zusage.GetVersorgung<BT_WaisenVersorgung>();
            }

            switch (efi.Schluessel) {
                case "Hinterbliebenen":
                    // Same pattern as the disability choice, except that here none is returned in
                    // an outsourcing when no choice can be derived at all.
                    BT_ZahlungsweiseZugesagtLeistungInfo val = BT_ZahlungsweiseZugesagtLeistungInfo.Create<BT_WitwenVersorgung>(LebenProdukt, BT_ZahlungsweiseZugesagtLeistungInfo.Art.Leistungszusage);
                    if (val != null) {
                        if (IstAuslagerung || ( !IstAuslagerung && val.Schluessel != BT_ZahlungsweiseZugesagtLeistungInfo.Keine.Schluessel) ) {
                            return val.Schluessel;
                        }
                    }
                    if (val == null && IstAuslagerung) {
                        return BT_ZahlungsweiseZugesagtLeistungInfo.Keine.Schluessel;
                    }
                    
                    return null;

                case "FestbetragsSteigerungsZusage":
                    BT_FestbetragSteigerungZusageInfo kl6 = BT_FestbetragSteigerungZusageInfo.Create<BT_WitwenVersorgung>(zusage);
                    return kl6 == null ? null : kl6.Schluessel;

                case "Berechnungsmethode":
                    BT_BerechnungHinterbliebenenleistungInfo kl = BT_BerechnungHinterbliebenenleistungInfo.Create(zusage);
                    return kl == null ? null : kl.Schluessel;

                case "GrundbetragArt":
                    BT_AngabeEuroProzentInfo kl8 = BT_AngabeEuroProzentInfo.Create<BT_WitwenVersorgung>(zusage);
                    return kl8 == null ? null : kl8.Schluessel;

                case "GrundbetragWert":
                    // As with the disability benefit, the percentage is preferred over the amount
                    // for the survivor and orphan values.
                    return (witwenversorgung != null) ? witwenversorgung.Prozentsatz ?? witwenversorgung.Betrag : null;

                case "WaisenrenteJaNein":
                    // The orphan yes/no field shows whether an orphan benefit exists; it has no
                    // stored flag of its own.
                    return HatWaisenversorgung();
                
                case "WaisenrenteEndalter":
                    return (waisenversorgung != null) ? waisenversorgung.Endalter : null;

                case "WaisenrenteHoehe":
                    BT_AngabeEuroProzentInfo kl10 = BT_AngabeEuroProzentInfo.Create<BT_WaisenVersorgung>(zusage);
                    return kl10 == null ? null : kl10.Schluessel;

                case "WaisenrenteWert":
                    return (waisenversorgung != null) ? waisenversorgung.Prozentsatz ?? waisenversorgung.Betrag : null;

                case "SteigerungArt":
                case "SteigerungBeginn":
                case "SteigerungWert":
                case "SteigerungBisAltersleistungsbeginn":
                case "SteigerungAnzahl":
                    return GetWertEfiSteigerungszusage(efi, witwenversorgung);
            }
            return null;

        }

        /// <summary>
        /// Overload for callers holding the benefit as object; anything that is not a benefit reads
        /// as null.
        /// </summary>
        private object GetWertEfiSteigerungszusage(BT_ErfassungsfeldInfo efi, object versorgung) {
            return GetWertEfiSteigerungszusage(efi, versorgung as BT_Versorgung);
        }

        private object GetWertEfiSteigerungszusage(BT_ErfassungsfeldInfo efi, BT_Versorgung versorgung) {
            // All increase fields read null until the benefit has an increase record.
            if (versorgung == null || versorgung.Steigerung == null) return null;

            switch (efi.Schluessel) {
                case "SteigerungArt":
                    // An unknown increase kind gives no list entry, which leads to the final null.
                    BT_SteigerungArtInfo ki = BT_SteigerungArtInfo.Create(versorgung);
                    if (ki != null) return ki.Schluessel;
                    break;

                case "SteigerungBeginn":
                    return versorgung.Steigerung.Beginn_DateTime;

                case "SteigerungWert":
                    return versorgung.Steigerung.Wert;

                case "SteigerungBisAltersleistungsbeginn":
                    return versorgung.Steigerung.BisAltersleistungsbeginn;

                case "SteigerungAnzahl":
                    return versorgung.Steigerung.Anzahl;
            }

            return null;
        }
        #endregion

        /// <summary>
        /// Schreibt in den Abschnitt Altersleistungsbeginn.
        /// </summary>
        /// <param name="gruppe">Die Infogruppe, der hinzugefügt werden soll.</param>
        protected void BildschirmausgabeAltersleistungsbeginn(BT_ExpanderObjekt gruppe) {
            BT_Zusage zusage = GetZusage(false);
            if (zusage == null) return;

            // The line is only written when an old-age benefit and a retirement start both exist.
            if (zusage.GetVersorgung<BT_AltersVersorgung>() != null && zusage.AltersleistungsBeginn != null) {
                string text = "kein Altersleistungsbeginn vorhanden";

                // The text follows the stored kind: fixed date shows the date, statutory option
                // shows years and months (for example 67 Jahre / 0 Monate), and completed year
                // shows the years alone. A kind without its data falls back to any stored date, or
                // else to the placeholder text.
                if (zusage.AltersleistungsBeginn.ArtID == BT_ST_VorgabeRentenbeginn.FestesDatum && zusage.AltersleistungsBeginn.Termin_DateTime != null) {
                    text = zusage.AltersleistungsBeginn.Termin_DateTime.Value.ToShortDateString();
                }
                else if (zusage.AltersleistungsBeginn.ArtID == BT_ST_VorgabeRentenbeginn.lautGRV && zusage.AltersleistungsBeginn.Alter != null) {
                    text = zusage.AltersleistungsBeginn.Alter.LaufzeitJahre + " Jahre / " + zusage.AltersleistungsBeginn.Alter.LaufzeitMonate + " Monate";
                }
                else if (zusage.AltersleistungsBeginn.ArtID == BT_ST_VorgabeRentenbeginn.vollendetesLebensjahr && zusage.AltersleistungsBeginn.Alter != null) {
                    text = zusage.AltersleistungsBeginn.Alter.LaufzeitJahre + " Jahre";
                }
                else if (zusage.AltersleistungsBeginn.Termin_DateTime != null) {
                    text = zusage.AltersleistungsBeginn.Termin_DateTime.Value.ToShortDateString();
                }

                gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Altersleistungsbeginn ab", text));
            }
        }

        protected void BildschirmausgabeGehaltsabhaengigkeit(BT_ExpanderObjekt gruppe) {
            BT_Zusage zusage = GetZusage(false);
            if (zusage != null) {
                // Only an explicit true prints Ja; false, null or a missing commitment all print
                // Nein.
                if (zusage.Gehaltsabhaengig == true) {
                    gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Gehaltsabhängigkeit der Zusage", "Ja", false));
                    return;
                }
            }
            
            gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Gehaltsabhängigkeit der Zusage", "Nein", false));
        }

        protected void BildschirmausgabeSteigerungLfdLeistungen(BT_ExpanderObjekt gruppe) {
            BT_Zusage zusage = GetZusage(false);
            if (zusage != null) {
                if (zusage.Leistungssteigerung != null) {

                    // The increase of running payments is printed only when at least one benefit
                    // is not a lump sum, showing the stored value followed by a percent sign.
                    if (zusage.Versorgung.Any(x => x.Auszahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)) {
                        gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Steigerung der laufenden Leistungen um", zusage.Leistungssteigerung + " %", false));
                    }
                }
            }
        }

        protected void BildschirmausgabeAltersleistung(BT_ExpanderObjekt gruppe, BT_AltersVersorgung alterPastService = null) {
            BT_Zusage zusage = GetZusage(false);
            if (zusage == null) return;
            BT_AltersVersorgung altersVersorgung = zusage.GetVersorgung<BT_AltersVersorgung>();
            if (altersVersorgung != null) {
                string titel;
                // A lump sum is labelled as capital; every other payment form is labelled as a
                // monthly pension.
                if (altersVersorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6) {
                    titel = "Kapital";
                }
                else {
                    titel = "mtl. Rente";
                }
                gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Altersleistung (inkl. evtl. Steigerungen)", titel));
                // A missing amount is printed as 0 with two decimals instead of leaving the row
                // out.
                gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Festbetrag", altersVersorgung.Betrag ?? 0.0M, 2, true));
                
                // Wenn Auslagerung! :  PastService
                if (IstAuslagerung && alterPastService != null) {
                    string info = GetDatumPastService();
                    gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("erdienter Betrag" + info, alterPastService.Betrag ?? 0.0M, 2, true));
                }
            }
            else {
                gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Altersleistung", "keine"));
            }
            // A blank row closes the section both with and without a benefit, so consecutive
            // sections stay apart.
            gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
        }

        protected void BildschirmausgabeInvalidenleistung(BT_ExpanderObjekt gruppe, BT_InvalidenVersorgung invalidenPastService = null) {
            BT_Zusage zusage = GetZusage(false);
            if (zusage == null) return;

            BT_InvalidenVersorgung ii = zusage.GetVersorgung<BT_InvalidenVersorgung>();

            if (ii != null) {
                // Same capital or monthly pension rule as for the old-age benefit.
                string titel = (ii.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6) ? "Kapital" : "mtl. Rente";
                gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Invaliditätsleistung", titel));
                // The shared block prints the fixed amount or base amount, percentage or increase
                // rows for this benefit.
                BausteinSteigerungFestbetrag(gruppe, ii, zusage);

                // Wenn Auslagerung! :  PastService
                if (IstAuslagerung && invalidenPastService != null) {
                    string info = GetDatumPastService();
                    gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("erdienter Betrag" + info, invalidenPastService.Betrag ?? 0.0M, 2, true));
                    gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                }

                // Only an explicit true for Lebenslang prints lifelong; false or null print
                // payment until retirement start.
                string text = (ii.Lebenslang == true) ? BT_ZahlungsdauerInvalidenleistungInfo.Lebenslaenglich.Text : BT_ZahlungsdauerInvalidenleistungInfo.Rentenbeginn.Text;
                gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Leistungsdauer", text, false));

            } else {
                gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Invaliditätsleistung", "keine"));
            }
            gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
        }

        protected void BildschirmausgabeHinterbliebenenleistung(BT_ExpanderObjekt gruppe, BT_WitwenVersorgung witwenPastService = null) {
            BT_Zusage zusage = GetZusage(false);
            if (zusage == null) return;

            BT_WitwenVersorgung hinterbliebenenleistung = zusage.GetVersorgung<BT_WitwenVersorgung>();
            if (hinterbliebenenleistung != null) {
                string titel = (hinterbliebenenleistung.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6) ? "Kapital" : "mtl. Rente";
                gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Witwen-/Witwerleistung", titel));
                BausteinSteigerungFestbetrag(gruppe, hinterbliebenenleistung, zusage);

                // Wenn Auslagerung! :  PastService
                if (IstAuslagerung && witwenPastService != null) {
                    string info = GetDatumPastService();
                    gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("erdienter Betrag" + info, witwenPastService.Betrag ?? 0.0M, 2, true));
                    gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                }

                if (hinterbliebenenleistung != null) {
                    // The method row appears only when the flag is set; a null flag prints no
                    // method at all.
                    if (hinterbliebenenleistung.BerechnungsmethodeIndividuell == true) {
                        gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Berechnungsmethode", "individuell", false));
                    }
                    else if (hinterbliebenenleistung.BerechnungsmethodeIndividuell == false) {
                        gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Berechnungsmethode", "kollektiv", false));
                    }
                }
            }
            else {
                gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Witwen-/Witwerleistung", "keine"));
            }
            gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
        }

        private void BausteinSteigerungFestbetrag(BT_ExpanderObjekt gruppe, BT_Versorgung versorgung, BT_Zusage zusage) {
            if (versorgung == null)
                return;
            bool steigerung = versorgung.Steigerung != null;
            string basisBetrag = steigerung ? "Grundbetrag" : "Festbetrag";
            gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Vorgabe", (steigerung ? "Steigerungszusage" : "Festbetragszusage"), false, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false));
            // A stored amount is printed as a table row; without one, a disability or survivor
            // benefit prints its percentage instead, and any other benefit type prints nothing
            // here.
            if (versorgung.Betrag.HasValue) {
                gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1(basisBetrag, versorgung.Betrag));
            }
            else if (versorgung is BT_InvalidenVersorgung) {
                BT_InvalidenVersorgung iI = versorgung as BT_InvalidenVersorgung;

                gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts(basisBetrag, iI.Prozentsatz + @" % der Altersleistung", false));
            }
            else if (versorgung is BT_WitwenVersorgung) {
                BT_WitwenVersorgung wv = versorgung as BT_WitwenVersorgung;
                // The survivor percentage refers to the old-age benefit in an outsourcing and to
                // old-age or disability benefit otherwise.
                string prozentZusatz = (IstAuslagerung) ? " % der Altersleistung" : " % der Alters-/Invaliditätsleistung";
                gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts(basisBetrag, wv.Prozentsatz + prozentZusatz, false));
            }

            if (steigerung) {
                BT_Steigerung bsGr = versorgung.Steigerung;
                string datumBeginn;

                // Each increase kind prints its own text for the yearly value; a kind not listed
                // prints no value row, but the start date, count and reachable entitlement rows
                // still follow.
                switch (bsGr.Art) {
                    case BT_ST_SteigerungArt.Feststehend:
                        gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Steigerungsbetrag p.a.", bsGr.Wert));
                        break;
                    case BT_ST_SteigerungArt.SteigerungInProzent:
                        gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Steigerungsbetrag p.a.", bsGr.Wert + " " + "% des Vorjahresbetrags", false));
                        break;
                    case BT_ST_SteigerungArt.Gewinnanteile:
                        string textPro = (versorgung is BT_WitwenVersorgung) ? "% der Alters-/Invaliditätsleistung" : "% der Altersleistung";
                        gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Steigerungsbetrag p.a.", bsGr.Wert + " " + textPro, false));
                        break;
                }

                // A missing start date prints an empty value next to the label.
                datumBeginn = bsGr.Beginn_DateTime.HasValue ? bsGr.Beginn_DateTime.Value.ToString("dd.MM.yyyy") : String.Empty;
                gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Steigerung ab", datumBeginn, false));

                var funktionen = new BT_VersorgungFunktionen(zusage);
                // The count comes from BT_VersorgungFunktionen built on the whole commitment, so
                // the figure shown takes the retirement start stored there into account.
                gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalOhneEur("Anzahl Steigerungen", funktionen.GetAnzahlSteigerungen(versorgung), 0));
                gruppe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Erreichbarer Anspruch bis Altersleistungsbeginn", BT_BavBasis.BerechneErreichbarerAnspruch(versorgung, zusage), true));
            }
        }


        private string GetDatumPastService() {
            BT_Person vp = VersichertePerson;
            // The reference date of the outsourcing is derived from the commitment and the insured
            // person; a null commitment is passed on as it is.
            var stichtag = BT_BavBasis.GetStichtagAuslagerung(GetZusage(false), vp);
            if (stichtag != null) {
                // The result is appended directly to the label erdienter Betrag, which is why it
                // starts with a space; with no reference date the label stays unchanged.
                return @" zum " + stichtag.Value.ToShortDateString();
            }
            else {
                return string.Empty;
            }
        }
    }
}
