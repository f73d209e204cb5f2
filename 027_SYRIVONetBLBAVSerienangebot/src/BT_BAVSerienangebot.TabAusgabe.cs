/*
 * Builds and drives the output tab of a BAV serial offer. SetWertAllgemein handles the general
 * input fields. It maps the chosen financing scheme onto the product's Durchfuehrungsweg and the
 * istAuslagerung flag, and resets defaults, payment frequencies and all print requests when the
 * scheme actually changes. GetTabAusgabe assembles the tab from four parts: the employer address
 * group, the payment-method group of the application helper, the group-offer documents and the
 * individual output group. Which documents appear depends on Durchfuehrungsweg, IstAuslagerung,
 * user rights and the main insurance, and print requests for options not offered are removed while
 * the group is built. GetWertAusgabe then supplies each output field's value from the stored print
 * requests or the application data.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BavOF;
using SYRIVO.Net.BL.BavSerienangebotBasis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.AntragOF;

namespace SYRIVO.Net.BL.BAVSerienangebot {
    public partial class BT_BAVSerienangebot : BT_BavSerienangebotBasis {

        /// <summary>
        /// Applies a changed general input field to the product. The first call after loading only
        /// clears IstErsterAufrufNachLaden and returns without touching the product, whatever field
        /// it carries; every later call is processed. Keys other than "Durchfuehrungsweg" and
        /// "steuern" are treated as groups, and each child goes through this method again with its
        /// own reset test.
        /// </summary>
        private void SetWertAllgemein(BT_ErfassungsfeldInfo efi) {
            if (this.IstErsterAufrufNachLaden) {
                this.IstErsterAufrufNachLaden = false;                
                return;
            }
            var produkt = Produkt;
            // The main insurance is read once here, before any branch can replace the elementary
            // products.
            var hv = produkt.GetHauptVersicherung();

            // Becomes true only when the chosen scheme differs from the stored one, so reselecting
            // the same scheme keeps all entries. Example: stored Pensionskasse, user picks
            // "Pensionskasse" again gives false and no reset; picking "Direktversicherung" gives
            // true. A text that matches no case leaves product, flag and this value untouched.
            var setzeStandardwerte = false;
            switch (efi.Schluessel) {
                case "Durchfuehrungsweg":
                    switch (efi.WertText()) {
                        case "Direktversicherung":
                            setzeStandardwerte |= produkt.BAV.Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Direktversicherung;
                            produkt.BAV.Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Direktversicherung;
                            this.istAuslagerung = false;
                            // Every recognised scheme sets ersterAufrufAusgabe, whether or not it
                            // changed.
                            ersterAufrufAusgabe = true;
                            break;
                        case "Pensionskasse":
                            setzeStandardwerte |= produkt.BAV.Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Pensionskasse;
                            produkt.BAV.Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Pensionskasse;
                            this.istAuslagerung = false;
                            ersterAufrufAusgabe = true;
                            // Every scheme except Direktversicherung passes through
                            // WechsleHvZuRente, which only acts when the main insurance is a
                            // BT_ArbeitskraftAbsicherung.
                            WechsleHvZuRente(produkt, hv);
                            break;
                        case "Unterstuetzungskasse":
                            // Unterstuetzungskasse and RueckdeckungRaldator share the same
                            // Durchfuehrungsweg value and differ only by istAuslagerung, so a
                            // switch between them counts as a change and must reset the defaults.
                            setzeStandardwerte |= produkt.BAV.Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Unterstuetzungskasse || this.istAuslagerung;
                            produkt.BAV.Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Unterstuetzungskasse;
                            this.istAuslagerung = false;
                            ersterAufrufAusgabe = true;
                            WechsleHvZuRente(produkt, hv);
                            break;
                        case "RueckdeckungPZ":
                            // RueckdeckungPZ is stored as Direktzusage, and RueckdeckungTaldazaL
                            // below as PensionsfondsExtern with istAuslagerung set.
                            setzeStandardwerte |= produkt.BAV.Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Direktzusage;
                            produkt.BAV.Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Direktzusage;
                            this.istAuslagerung = false;
                            ersterAufrufAusgabe = true;
                            WechsleHvZuRente(produkt, hv);
                            break;
                        case "RueckdeckungTaldazaL":
                            setzeStandardwerte |= produkt.BAV.Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.PensionsfondsExtern;
                            produkt.BAV.Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.PensionsfondsExtern;
                            this.istAuslagerung = true;
                            ersterAufrufAusgabe = true;
                            WechsleHvZuRente(produkt, hv);
                            // Every selection of this scheme replaces the whole Zusage with a
                            // fresh Auslagerung for TaldazaL financing, dropping any earlier Zusage
                            // data.
                            produkt.BAV.Zusage = new BT_Zusage();
                            produkt.BAV.Zusage.Auslagerung = new BT_Auslagerung();
                            produkt.BAV.Zusage.Auslagerung.AuslagerungRaldator = false;
                            produkt.BAV.Zusage.Auslagerung.FinanzierungTaldaza = new BT_FinanzierungTaldaza();
                            break;
                        case "RueckdeckungRaldator":
                            // RueckdeckungRaldator is stored as Unterstuetzungskasse with
                            // istAuslagerung set, so the change test covers both the scheme value
                            // and the flag.
                            setzeStandardwerte |= produkt.BAV.Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Unterstuetzungskasse || !this.istAuslagerung;
                            produkt.BAV.Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Unterstuetzungskasse;
                            this.istAuslagerung = true;
                            ersterAufrufAusgabe = true;
                            WechsleHvZuRente(produkt, hv);
                            // Every selection of this scheme replaces the whole Zusage with a
                            // fresh Auslagerung for Raldator financing, dropping any earlier Zusage
                            // data.
                            produkt.BAV.Zusage = new BT_Zusage();
                            produkt.BAV.Zusage.Auslagerung = new BT_Auslagerung();
                            produkt.BAV.Zusage.Auslagerung.AuslagerungRaldator = true;
                            produkt.BAV.Zusage.Auslagerung.FinanzierungRaldator = new BT_FinanzierungRaldator();
                            // Raldator financing also sets the desired payment frequency to null,
                            // both on the product and on the main insurance read at the start of
                            // the method.
                            produkt.GewuenschteZahlungsweise = hv.GewuenschteZahlungsweise = default(BT_ST_Zahlungsweise?);
                            break;
                    }
                    break;
                // "steuern" only stores the tax analysis choice and returns before the reset
                // block, so toggling it never resets defaults or print requests.
                case "steuern":
                    AnalyseDaten.SteuerlicheAnalyse = efi.WertBool();
                    return;
                default:
                    // A group carries no value of its own; each child is handled by a recursive
                    // call. This call's setzeStandardwerte stays false, and any reset happens
                    // inside the child call that changed the scheme.
                    efi.KindInfos.ForEach(x => SetWertAllgemein(x));
                    break;
            }
            
            // Reset after a scheme change: standard values first, then every contribution's
            // payment frequency on the product and on all its elementary products is set to null.
            // Because WechsleHvZuRente may already have replaced the elementary products, this
            // loop covers the new list.
            if (setzeStandardwerte) {                
                SetzeStandardwerte();
                produkt.Beitrag.ForEach(x => x.Zahlungsweise = default(BT_ST_Zahlungsweise?));
                produkt.Elementarprodukt.ForEach(x => x.Beitrag.ForEach(y => y.Zahlungsweise = default(BT_ST_Zahlungsweise?)));
                // Document requests and both print request sets are cleared, so no output chosen
                // for the previous scheme stays selected.
                Daten.Dokumentanforderung.Clear();
                ExcelDruckanforderung = BT_GanExcelDruckanforderung.None;
                GruppenDruckanforderung = BT_GruppendruckanforderungPdf.None;
            }
        }


        /// <summary>
        /// Replaces a BT_ArbeitskraftAbsicherung main insurance by a new BT_Rente that takes over
        /// the insured and co-insured person. All other elementary products are dropped and
        /// AngebotMitBerufseingabe is switched off. Any other main insurance type leaves product
        /// and settings unchanged.
        /// </summary>
        private void WechsleHvZuRente(BT_Produkt produkt, BT_Elementarprodukt hv) {
            if (hv is BT_ArbeitskraftAbsicherung) {
                BT_Elementarprodukt rente = new BT_Rente();
                rente.VersichertePerson = hv.VersichertePerson;
                rente.MitversichertePerson = hv.MitversichertePerson;
                produkt.Elementarprodukt.Clear();
                produkt.Elementarprodukt.Add(rente);
                Voreinstellungsdaten.AngebotMitBerufseingabe = false;
            }
        }

        /// <summary>
        /// Creates the application helper once and keeps it in antragOF, but assigns Daten on every
        /// read, so the helper always works on the current Daten object even if it was replaced
        /// since the last read.
        /// </summary>
        private BT_BLAntragOF AntragOF {
            get {
                if (this.antragOF == null) {
                    antragOF = new BT_BLAntragOF();
                }
                antragOF.Daten = this.Daten;
                return antragOF;
            }
        }

        /// <summary>
        /// Builds the output tab anew on each call. Dokumentenauswahl is reset to KeinDokument
        /// every time, and when the previous tab was the Versorgung tab its interest rates are
        /// saved before the groups are built.
        /// </summary>
        public BT_ErfassungsfeldInfo GetTabAusgabe() {
            var tabAusgabe = new BT_ErfassungsfeldInfo(SCHLUESSEL_TAB_AUSGABE);
            Daten.Dokumentenauswahl =( BT_Enumerationen.BT_UmfangAusgabe.KeinDokument).ToString();

            if (versorgungWarLetzterTab) {
                ZinssaetzeSpeichern();
            }

            // Allg. Partnergruppe
            var anschriftErfas = this.BavOF.BasisOF.GetAnschriftErfassungsfelder(Arbeitgeber, "GruppeAnschriftArbeitgeber", 
                "Arbeitgeberdaten", true, IstDirektversicherung, false, false);

            // Only a Unterstuetzungskasse without Auslagerung asks for the firm membership number.
            // Every other scheme asks for the contract number, including RueckdeckungRaldator,
            // which is stored as Unterstuetzungskasse with Auslagerung. Both fields read through
            // GetWertAusgabe and write through SetWertAusgabe.
            if(Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Unterstuetzungskasse || IstAuslagerung) {
                BT_BavSerienEfi.EfiVertragsnummer.AddTo(anschriftErfas, GetWertAusgabe, SetWertAusgabe, true);
            } else {
                BT_BavSerienEfi.EfiFirmenMitgliedsnummer.AddTo(anschriftErfas, GetWertAusgabe, SetWertAusgabe, true);
            }                        

            tabAusgabe.Add(anschriftErfas);            
            // Only the first group returned by the application helper is used; First() throws if
            // it returns none.
            tabAusgabe.Add(AntragOF.GetAllgAntragZahlwegErfassungsfeldInfo(false, BT_ST_Sparte.BetrieblicheGruppenUnfallversicherung).First());

            // Bankdaten
            var erfDatenBank = tabAusgabe.KindInfos.FirstOrDefault(x => x.Schluessel == "GruppeBankdaten");
            if(erfDatenBank != null) {
                // Drops the button row from the bank data group; the group's other fields stay.
                erfDatenBank.KindInfos.RemoveAll(x => x.Schluessel == "GruppeButtonZeile");
            }
            
            // Gruppen
            tabAusgabe.Add(GetGruppeGruppenangebote());
            tabAusgabe.Add(GetGruppeIndividuelleAusgabe());
            // The individual output group is looked up after adding so its display text can be
            // replaced; a missing group is skipped.
            var gruppeIndividuell = tabAusgabe.KindInfos.FirstOrDefault(x => x.Schluessel == SCHLUESSEL_GRUPPE_INDIVIDUELLE_AUSGABE);
            if(gruppeIndividuell != null) {
                gruppeIndividuell.AnzeigeText = "Serielle Einzelangebote";
            }
            return tabAusgabe;
        }


        /// <summary>
        /// Builds the group-offer document list for the current scheme. Each field is added with
        /// GetWertAusgabe only. An option that is not offered is also removed from the print
        /// requests, so a request chosen under an earlier scheme does not remain active.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeGruppenangebote() {
            var gruppePdf = new BT_ErfassungsfeldInfo(SCHLUESSEL_GRUPPE_GRUPPENANGEBOTE, ANZEIGETEXT_GRUPPE_GRUPPENANGEBOTE);
            BT_BavSerienEfi.EfiGruppenangebot.AddTo(gruppePdf, this.GetWertAusgabe);
            BT_BavSerienEfi.EfiVeraenderungsmeldung.AddTo(gruppePdf, this.GetWertAusgabe);
            // This check also holds for RueckdeckungRaldator, which shares the
            // Unterstuetzungskasse value, so those four documents appear for both.
            if(Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse) {
                BT_BavSerienEfi.EfiBeitrittserklaerung.AddTo(gruppePdf, this.GetWertAusgabe);
                BT_BavSerienEfi.EfiGebuehrenordnung.AddTo(gruppePdf, this.GetWertAusgabe);
                BT_BavSerienEfi.EfiAllgLeistungsplan.AddTo(gruppePdf, this.GetWertAusgabe);
                BT_BavSerienEfi.EfiSchweigepflichtentbindung.AddTo(gruppePdf, this.GetWertAusgabe);
            } else {
                RemoveDruckanforderung(BT_GruppendruckanforderungPdf.AllgemeinerLeistungsplan);
                RemoveDruckanforderung(BT_GruppendruckanforderungPdf.SchweigepflichtEnentbindungserklaerung);
                RemoveDruckanforderung(BT_GruppendruckanforderungPdf.Gebuehrenordnung);
                RemoveDruckanforderung(BT_GruppendruckanforderungPdf.Beitrittserklaerung);
            }
            // The advisory form is offered for every scheme except PensionsfondsExtern, the value
            // stored for RueckdeckungTaldazaL.
            if(Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.PensionsfondsExtern) {
                BT_BavSerienEfi.EfiBeratungsbogen.AddTo(gruppePdf, this.GetWertAusgabe);
            } else {
                RemoveDruckanforderung(BT_GruppendruckanforderungPdf.BeratungsbogenArbeitgeber);
            }
            if(Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktversicherung) {
                BT_BavSerienEfi.EfiGruppenantragDV.AddTo(gruppePdf, this.GetWertAusgabe);
            } else {
                RemoveDruckanforderung(BT_GruppendruckanforderungPdf.GruppenantragDv);
            }
            // The PK group application is never offered here and its request is always removed.
            RemoveDruckanforderung(BT_GruppendruckanforderungPdf.GruppenantragPk);
            BT_BavSerienEfi.EfiSepaLastschrift.AddTo(gruppePdf, this.GetWertAusgabe);

            var alXls = BT_BavSerienEfi.EfiListenanmeldungXLS;
            // When list registration is locked, the XLSX field is still added but flagged
            // Deaktiviert, and its print request is dropped; otherwise the Deaktiviert flag is
            // removed before adding.
            if(this.listenanmeldungSperren) {
                RemoveDruckanforderung(BT_GanExcelDruckanforderung.ListenanmeldungXlsx);
                alXls.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
            } else {
                alXls.RemoveKennzeichen(BT_Kennzeichen.Deaktiviert);
            }
            alXls.AddTo(gruppePdf, this.GetWertAusgabe);            

            BT_BavSerienEfi.EfiVertragswerte.AddTo(gruppePdf, this.GetWertAusgabe);
            BT_BavSerienEfi.EfiVertragswerteXLS.AddTo(gruppePdf, this.GetWertAusgabe);
            var hv = Produkt.GetHauptVersicherung();
            // Every condition must hold: the BarwertauszahlungPZ right, Direktzusage, a
            // conventional main insurance with both Pflichtversicherung and
            // Festverzinsung3Prozent, variant RabattierterTarif_K3, and Barauszahlung_04 as
            // surplus use before or after the benefit. Example: all match except both surplus uses
            // differ, so the field is left out and BarwertausschuettungCsv removed.
            if (this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.BarwertauszahlungPZ) && Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktzusage && hv.IstKonventionell()
                && hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Pflichtversicherung) && hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Festverzinsung3Prozent)
                && hv.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K3
                && (hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Barauszahlung_04 || hv.UeberschussverwendungNachLeistung == BT_EnumUeberschussverwendungBasis.Barauszahlung_04)) {
                BT_BavSerienEfi.EfiBarwertausschuettung.AddTo(gruppePdf, this.GetWertAusgabe);
            } else {
                RemoveDruckanforderung(BT_GanExcelDruckanforderung.BarwertausschuettungCsv);
            }
            // The tax output field is added only when a tax view is requested.
            if (IstSteuerlicheBetrachtungGewuenscht) {
                BT_BavSerienEfi.EfiSteuern.AddTo(gruppePdf, this.GetWertAusgabe);
            }
            // Either of the two limit rights enables both the contribution development and the
            // surrender value outputs.
            if (IstRechtVorhanden(BT_Rechtezugriff.Bav_ZeroGrenzen) || IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen)) {
                BT_BavSerienEfi.EfiBeitragsentwicklung.AddTo(gruppePdf, this.GetWertAusgabe);
                BT_BavSerienEfi.EfiRueckkaufswerte.AddTo(gruppePdf, this.GetWertAusgabe);
            } else {
                RemoveDruckanforderung(BT_GanExcelDruckanforderung.RueckkaufswerteCsv);
                RemoveDruckanforderung(BT_GanExcelDruckanforderung.BeitragsentwicklungCsv);
            }
            return gruppePdf;
        }

        /// <summary>
        /// Fills the individual output group with the page selection fields from BavOF and then
        /// lets BT_BasisOF attach the conditions for that selection.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeIndividuelleAusgabe() {
            var efi = new BT_ErfassungsfeldInfo(SCHLUESSEL_GRUPPE_INDIVIDUELLE_AUSGABE, ANZEIGETEXT_GRUPPE_INDIVIDUELLE_AUSGABE);
            efi.KindInfos.AddRange(this.BavOF.HoleIndividuelleSeitenauswahlErfassungsfelder());
            BT_BasisOF.FuegeBedingungenFuerSeitenauswahlHinzu(efi);
            return efi;
        }

        /// <summary>
        /// Supplies the value of an output field by its key. Document keys return whether the
        /// matching PDF or Excel print request is set, "deckblatt", "listenanmeldungPDF" and
        /// "zugangsmeldung" always return false, and unknown keys return null.
        /// </summary>
        private object GetWertAusgabe(BT_ErfassungsfeldInfo efi) {
            switch (efi.Schluessel) {
                case "deckblatt":
                    return false;
                case "gruppeAngebot":
                    return HatDruckanforderung(BT_GruppendruckanforderungPdf.BavGruppenangebot);
                case "veraenderungsmeldung":
                    return HatDruckanforderung(BT_GruppendruckanforderungPdf.VeraenderungsmeldungGruppenvertrag);
                case "listenanmeldungPDF":
                    return false;
                case "beitrittserklaerung":
                    return HatDruckanforderung(BT_GruppendruckanforderungPdf.Beitrittserklaerung);
                case "zugangsmeldung":
                    return false;
                case "gebuehrenordnung":
                    return HatDruckanforderung(BT_GruppendruckanforderungPdf.Gebuehrenordnung);
                case "allgLeistungsplan":
                    return HatDruckanforderung(BT_GruppendruckanforderungPdf.AllgemeinerLeistungsplan);
                case "schweigepflichtentbindungserklaerung":
                    return HatDruckanforderung(BT_GruppendruckanforderungPdf.SchweigepflichtEnentbindungserklaerung);
                case "beratungsbogen":
                    return HatDruckanforderung(BT_GruppendruckanforderungPdf.BeratungsbogenArbeitgeber);
                case "gruppenantragDV":
                    return HatDruckanforderung(BT_GruppendruckanforderungPdf.GruppenantragDv);
                case "gruppenantragPK":
                    return HatDruckanforderung(BT_GruppendruckanforderungPdf.GruppenantragPk);
                case "sepalastschrift":
                    return HatDruckanforderung(BT_GruppendruckanforderungPdf.SepaLastschrift);
                case "listenanmeldungCSV":
                    return HatDruckanforderung(BT_GanExcelDruckanforderung.ListenanmeldungCsv);
                case "listenanmeldungXLS":
                    return HatDruckanforderung(BT_GanExcelDruckanforderung.ListenanmeldungXlsx);
                case "vertragswerte":
                    return HatDruckanforderung(BT_GanExcelDruckanforderung.VertragswerteCsv);
                case "beitragsentwicklung":
                    return HatDruckanforderung(BT_GanExcelDruckanforderung.BeitragsentwicklungCsv);
                case "rueckkaufswerte":
                    return HatDruckanforderung(BT_GanExcelDruckanforderung.RueckkaufswerteCsv);
                case "vertragswerteXLS":
                    return HatDruckanforderung(BT_GanExcelDruckanforderung.VertragswerteXlsx);
                case "barwertausschuettung":
                    return HatDruckanforderung(BT_GanExcelDruckanforderung.BarwertausschuettungCsv);
                case "steuern":
                    return HatDruckanforderung(BT_GanExcelDruckanforderung.SteuernXlsx);
                // Null when the application has no Vertragsnummer.
                case "Vertragsnummer":
                    return Antrag.Vertragsnummer?.Versicherungsscheinnummer;             
                case "FirmenMitgliedsnummer":
                    // Takes the first BT_BavAntragsdaten among the employer's additional partner
                    // data. The ?. operator short-circuits the whole chain, so no employer and no
                    // such entry both yield null.
                    var bavAntrag = Arbeitgeber?.ZusaetzlichePartnerdaten.OfType<BT_BavAntragsdaten>().FirstOrDefault();
                    if(bavAntrag == null) {
                        return null;
                    }
                    return bavAntrag.RaldatorMitgliedsnummer;
                default:
                    return null;
            }
        }

    }

}
