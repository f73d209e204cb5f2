/*
 * Takes edited input fields back into the BAV series offer and keeps several technical-data
 * entries in step with the current product. SetWertAusgabe dispatches on each field's key.
 * Checkbox keys toggle PDF or Excel document requests. Employer keys update the employer partner,
 * its first address or its membership data. Group keys go to LebenOF or AntragOF, and unknown keys
 * recurse into their child fields. BeitragszahldauerSetzen, HinterbliebenenVorgabeartSetzen and
 * ZinssaetzeSpeichern each write or remove one technical-data key, and GetTabGruppeVersorgung
 * builds the supply tab and computes the list-registration lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.BavOF;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.BavSerienangebotBasis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BAVSerienangebot
{
    public partial class BT_BAVSerienangebot : BT_BavSerienangebotBasis
    {
        /// <summary>
        /// Geänderte Werte einlesen
        /// </summary>
        /// <param name="efi">Erfassungsfeld</param>
        private void SetWertAusgabe(BT_ErfassungsfeldInfo efi)
        {
            // Only document-selection groups with changed children set this flag. It is checked
            // after the switch, so OrdneDokumentanforderungen runs at most once per call, and each
            // recursive call for child fields keeps its own flag.
            var aktualisierungEd = false;

            // Keys are compared exactly and case-sensitively, so "gruppeAngebot" and
            // "GruppeAngebotAntrag" reach different cases.
            switch (efi.Schluessel)
            {
                case "gruppeAngebot":
                    // A checkbox without a value (null) is passed on as false.
                    SetDruckanforderung(BT_GruppendruckanforderungPdf.BavGruppenangebot, efi.WertBool() ?? false);
                    break;
                case "veraenderungsmeldung":
                    SetDruckanforderung(BT_GruppendruckanforderungPdf.VeraenderungsmeldungGruppenvertrag, efi.WertBool() ?? false);
                    break;
                case "beitrittserklaerung":
                    SetDruckanforderung(BT_GruppendruckanforderungPdf.Beitrittserklaerung, efi.WertBool() ?? false);
                    break;
                case "gebuehrenordnung":
                    SetDruckanforderung(BT_GruppendruckanforderungPdf.Gebuehrenordnung, efi.WertBool() ?? false);
                    break;
                case "allgLeistungsplan":
                    SetDruckanforderung(BT_GruppendruckanforderungPdf.AllgemeinerLeistungsplan, efi.WertBool() ?? false);
                    break;
                case "schweigepflichtentbindungserklaerung":
                    SetDruckanforderung(BT_GruppendruckanforderungPdf.SchweigepflichtEnentbindungserklaerung, efi.WertBool() ?? false);
                    break;
                case "beratungsbogen":
                    SetDruckanforderung(BT_GruppendruckanforderungPdf.BeratungsbogenArbeitgeber, efi.WertBool() ?? false);
                    break;
                case "gruppenantragDV":
                    SetDruckanforderung(BT_GruppendruckanforderungPdf.GruppenantragDv, efi.WertBool() ?? false);
                    break;
                case "gruppenantragPK":
                    SetDruckanforderung(BT_GruppendruckanforderungPdf.GruppenantragPk, efi.WertBool() ?? false);
                    break;
                case "sepalastschrift":
                    SetDruckanforderung(BT_GruppendruckanforderungPdf.SepaLastschrift, efi.WertBool() ?? false);
                    break;
                case "listenanmeldungCSV":
                    // From here the Excel/CSV request enum is passed instead of the PDF group
                    // enum, and that choice selects the matching SetDruckanforderung overload.
                    SetDruckanforderung(BT_GanExcelDruckanforderung.ListenanmeldungCsv, efi.WertBool() ?? false);
                    break;
                case "listenanmeldungXLS":
                    SetDruckanforderung(BT_GanExcelDruckanforderung.ListenanmeldungXlsx, efi.WertBool() ?? false);
                    break;
                case "vertragswerte":
                    SetDruckanforderung(BT_GanExcelDruckanforderung.VertragswerteCsv, efi.WertBool() ?? false);
                    break;
                case "beitragsentwicklung":
                    SetDruckanforderung(BT_GanExcelDruckanforderung.BeitragsentwicklungCsv, efi.WertBool() ?? false);
                    break;
                case "rueckkaufswerte":
                    SetDruckanforderung(BT_GanExcelDruckanforderung.RueckkaufswerteCsv, efi.WertBool() ?? false);
                    break;
                case "vertragswerteXLS":
                    SetDruckanforderung(BT_GanExcelDruckanforderung.VertragswerteXlsx, efi.WertBool() ?? false);
                    break;
                case "barwertausschuettung":
                    SetDruckanforderung(BT_GanExcelDruckanforderung.BarwertausschuettungCsv, efi.WertBool() ?? false);
                    break;
                case "steuern":
                    SetDruckanforderung(BT_GanExcelDruckanforderung.SteuernXlsx, efi.WertBool() ?? false);
                    break;
                case "GruppeAngebotAntrag":
                    // The group's individual selection is stored on the product via LebenOF before
                    // its children are searched for the advisory form.
                    LebenOF.SetWertFuerIndividuelleAuswahl(efi, Produkt);
                    var beratungsbogenFinder = new BeratungsbogenFinder();
                    beratungsbogenFinder.BeratungsbogenEfi = null;
                    // Any stops at the first child the finder's predicate accepts, and the finder
                    // holds the matched field in BeratungsbogenEfi. That field is read only when
                    // Any returned true.
                    if (efi.KindInfos.Any(beratungsbogenFinder.ContainsBeratungsbogenArbeitnehmer))
                    {
                        // The employee advisory-form flag in Daten takes the found field's value.
                        Daten.BeratungsbogenJN = beratungsbogenFinder.BeratungsbogenEfi.Wert;
                    }
                    // A changed child in this group makes the document requests get reordered
                    // after the switch.
                    if (efi.IstKindAktualisiert())
                    {
                        aktualisierungEd = true;
                    }
                    break;
                case "GruppeKundeninformationen":
                // These three groups share the selection handling but skip the advisory-form
                // lookup.
                case "GruppeVerkaufshilfen":
                case "GruppeAnlagenZumAntrag":
                    LebenOF.SetWertFuerIndividuelleAuswahl(efi, Produkt);
                    if (efi.IstKindAktualisiert())
                    {
                        aktualisierungEd = true;
                    }
                    break;
                case FIRMA_NAME:
                    // ArbeitgeberAktualisieren is called before each employer write, here and in
                    // the address and membership cases.
                    ArbeitgeberAktualisieren();
                    Arbeitgeber.SetNameLang(efi.WertText());
                    break;
                case "Strasse":
                    ArbeitgeberAktualisieren();
                    // Street, house number, postal code and city all write to the first address.
                    // When the list is empty, the first of these fields entered creates the
                    // address and the others reuse it.
                    if (Arbeitgeber.Anschrift.Any() == false)
                    {
                        Arbeitgeber.Anschrift.Add(new BT_Partneranschrift());
                    }
                    // The cast to the string-typed field throws InvalidCastException if the field
                    // carries another value type.
                    Arbeitgeber.Anschrift.First().Strasse = ((BT_ErfassungsfeldInfo<string>)efi).Wert;
                    break;
                case "Hausnummer":
                    ArbeitgeberAktualisieren();
                    if (Arbeitgeber.Anschrift.Any() == false)
                    {
                        Arbeitgeber.Anschrift.Add(new BT_Partneranschrift());
                    }
                    Arbeitgeber.Anschrift.First().Hausnummer = ((BT_ErfassungsfeldInfo<string>)efi).Wert;
                    break;
                case "PLZ":
                    ArbeitgeberAktualisieren();
                    if (Arbeitgeber.Anschrift.Any() == false)
                    {
                        Arbeitgeber.Anschrift.Add(new BT_Partneranschrift());
                    }
                    Arbeitgeber.Anschrift.First().Postleitzahl = ((BT_ErfassungsfeldInfo<string>)efi).Wert;
                    break;
                case "Ort":
                    ArbeitgeberAktualisieren();
                    if (Arbeitgeber.Anschrift.Any() == false)
                    {
                        Arbeitgeber.Anschrift.Add(new BT_Partneranschrift());
                    }
                    Arbeitgeber.Anschrift.First().Ort = ((BT_ErfassungsfeldInfo<string>)efi).Wert;
                    break;
                case "GruppeBankdaten":
                    // The bank-data field becomes the only child of a newly built
                    // "GruppeAntragAllgemein" group, so AntragOF.SetWertAllgAntragsdaten receives
                    // it as general application data.
                    var eAllg = new BT_ErfassungsfeldInfo { Schluessel = "GruppeAntragAllgemein", KindInfos = { efi } };
                    AntragOF.SetWertAllgAntragsdaten(eAllg);
                    break;
                case "Vertragsnummer":
                    // A new contract-number object replaces whatever the application held, so only
                    // the policy number from this field is set on it.
                    var vNummer = new BT_Vertragsnummer();
                    vNummer.Versicherungsscheinnummer = ((BT_ErfassungsfeldInfo<string>)efi).Wert;
                    Antrag.Vertragsnummer = vNummer;
                    break;
                case "FirmenMitgliedsnummer":
                    ArbeitgeberAktualisieren();
                    // The membership number lives in the employer's first BT_BavAntragsdaten among
                    // its additional partner data. One is added if none exists, so repeated edits
                    // update the same object.
                    var daten = Arbeitgeber.ZusaetzlichePartnerdaten.OfType<BT_BavAntragsdaten>().FirstOrDefault();
                    if (daten == null)
                    {
                        Arbeitgeber.ZusaetzlichePartnerdaten.Add(daten = new BT_BavAntragsdaten());
                    }
                    daten.RaldatorMitgliedsnummer = ((BT_ErfassungsfeldInfo<string>)efi).Wert;
                    break;
                // These document-only keys are consumed here without changing the model, which
                // keeps them out of the recursive default branch.
                case "deckblatt":
                    // nur Dokument
                    break;
                case "listenanmeldungPDF":
                    // nur Dokument
                    break;
                case "zugangsmeldung":
                    // nur Dokument
                    break;
                default:
                    // An unknown key is treated as a container: each child runs through the same
                    // rules. An unknown key without children changes nothing.
                    efi.KindInfos.ForEach(x => SetWertAusgabe(x));
                    break;
            }

            if (aktualisierungEd)
            {
                // Reordering runs only after all changes from this field have been applied.
                OrdneDokumentanforderungen();
            }
        }


        /// <summary>
        /// Wenn BeitragszahldauerGewuenscht, dann TD "beitragszahldauer" setzen
        /// </summary>
        private void BeitragszahldauerSetzen()
        {
            // Without the flag the method returns without touching the entry. Unlike the two
            // methods below, it never deletes it.
            if (BeitragszahldauerGewuenscht)
            {
                // Only the first premium of type GesamtbeitragGemaessInkl_01 counts. If it is
                // missing, or has no duration or years, nothing is written. For example,
                // LaufzeitJahre 25 stores "25".
                var beitrag = Produkt.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                if (beitrag != null && beitrag.Dauer != null)
                {
                    if (beitrag.Dauer.LaufzeitJahre != null)
                    {
                        TechnischeDaten.SetzeWertZuSchluessel("beitragszahldauer", beitrag.Dauer.LaufzeitJahre.Value.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Wenn HibliParametrierung != Null, dann TD "hibliVorgabeart" setzen
        /// </summary>
        private void HinterbliebenenVorgabeartSetzen()
        {
            // Only a main insurance of type BT_Rente can provide the survivor-benefit setting.
            if (Produkt.GetHauptVersicherung() is BT_Rente hauptVersicherung)
            {
                var hv = hauptVersicherung.Hinterbliebenenversorgung;
                if (hv != null)
                {
                    if (hv.VorgabeArt != null)
                    {
                        TechnischeDaten.SetzeWertZuSchluessel("hibliVorgabeart", hv.VorgabeArt.Value.ToString());
                        // Returning here skips the deletion below once the value is written.
                        return;
                    }
                }
            }
            // Every path without a value removes the key, so no earlier value stays in the
            // technical data.
            TechnischeDaten.LoescheEintrag("hibliVorgabeart");
        }


        /// <summary>
        /// Setzt Zinssaetze-TD im TechnischeDaten-Baum
        /// </summary>
        private void ZinssaetzeSpeichern()
        {
            string wert;
            var produkt = Produkt;
            var hv = produkt.GetHauptVersicherung();

            // The main insurance's type selects one of four value series. Each joins the four
            // scenario results in the fixed order Garantie;Best;Mittel;Worst, for example
            // "a;b;c;d".
            if (hv is BT_Rente)
            {
                // Any one of these three attributes selects value growth rather than interest for
                // a pension.
                if (hv.Produktattribut.Contains(BT_ST_Produktattribut.Zusageart)
                    || hv.Produktattribut.Contains(BT_ST_Produktattribut.Beitragszusage)
                    || hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.BeitragszusageMitGarantieZulFuerRentenleistung))
                {
                    // Wertsteigerung für Beitragszusage und Zusageart
                    wert = BT_Sammlung.GetGesamteRenteMonatlichWertsteigerung(produkt, BT_ST_Szenario.Garantie) + ";" +
                           BT_Sammlung.GetGesamteRenteMonatlichWertsteigerung(produkt, BT_ST_Szenario.Best) + ";" +
                           BT_Sammlung.GetGesamteRenteMonatlichWertsteigerung(produkt, BT_ST_Szenario.Mittel) + ";" +
                           BT_Sammlung.GetGesamteRenteMonatlichWertsteigerung(produkt, BT_ST_Szenario.Worst);
                }
                else
                {
                    // andernfalls Verzinsung für Rente
                    wert = BT_Sammlung.GetGesamteRenteMonatlichVerzinsung(produkt, BT_ST_Szenario.Garantie) + ";" +
                           BT_Sammlung.GetGesamteRenteMonatlichVerzinsung(produkt, BT_ST_Szenario.Best) + ";" +
                           BT_Sammlung.GetGesamteRenteMonatlichVerzinsung(produkt, BT_ST_Szenario.Mittel) + ";" +
                           BT_Sammlung.GetGesamteRenteMonatlichVerzinsung(produkt, BT_ST_Szenario.Worst);
                }
            }
            else if (hv is BT_KapitalbildendeVersicherung)
            {
                // Verzinsung für KLV
                wert = BT_Sammlung.GetGesamteKapitalabfindungVerzinsung(produkt, BT_ST_Szenario.Garantie) + ";" +
                       BT_Sammlung.GetGesamteKapitalabfindungVerzinsung(produkt, BT_ST_Szenario.Best) + ";" +
                       BT_Sammlung.GetGesamteKapitalabfindungVerzinsung(produkt, BT_ST_Szenario.Mittel) + ";" +
                       BT_Sammlung.GetGesamteKapitalabfindungVerzinsung(produkt, BT_ST_Szenario.Worst);
            }
            else if (hv is BT_ArbeitskraftAbsicherung && hv.Produktattribut.Contains(BT_ST_Produktattribut.Zusageart))
            {
                // Wertsteigerung für IBU
                wert = BT_Sammlung.GetFondsguthabenBeiAblaufIBUWertsteigerung(produkt, BT_ST_Szenario.Garantie) + ";" +
                       BT_Sammlung.GetFondsguthabenBeiAblaufIBUWertsteigerung(produkt, BT_ST_Szenario.Best) + ";" +
                       BT_Sammlung.GetFondsguthabenBeiAblaufIBUWertsteigerung(produkt, BT_ST_Szenario.Mittel) + ";" +
                       BT_Sammlung.GetFondsguthabenBeiAblaufIBUWertsteigerung(produkt, BT_ST_Szenario.Worst);
            }
            else
            {
                // keine TD
                wert = null;
            }
            // Null or whitespace removes the key. Since concatenating null yields an empty string,
            // four null results still give ";;;", which is stored.
            if (string.IsNullOrWhiteSpace(wert))
            {
                TechnischeDaten.LoescheEintrag("Zinssaetze");
            }
            else
            {
                TechnischeDaten.SetzeWertZuSchluessel("Zinssaetze", wert);
            }
        }


        /// <summary>
        /// Gruppe "Versorgung" erstellen und die Sperre der Listenanmeldung setzen
        /// </summary>
        /// <param name="pruefen">Produktdaten prüfen</param>
        /// <returns><see cref="BT_ErfassungsfeldInfo"/></returns>
        public BT_ErfassungsfeldInfo GetTabGruppeVersorgung(bool pruefen)
        {
            // The tab group is keyed by KeyTabVersorgung.
            var gruppe = new BT_ErfassungsfeldInfo(KeyTabVersorgung);
            // LebenOF is marked as having visited the product before the product fields are built.
            LebenOF.WarSchonAufProdukt = true;
            // AenderungenVorhab before the fields are built and Aenderungen(gruppe) afterwards
            // bracket the product field creation, so this order must be kept.
            AenderungenVorhab();

            // The pruefen flag is forwarded and the second argument is fixed to false.
            gruppe.KindInfos.AddRange(BavOF.GetProduktErfassungsfelder(pruefen, false));

            Aenderungen(gruppe);
            // Outsourcing fields are added only for an outsourcing case, after the changes have
            // been applied to the group.
            if (IstAuslagerung)
            {
                AddEfisAuslagerung(gruppe);
            }
            // List registration is locked when the main elementary insurance has no variant and
            // single tariffs are not the only option. With Variante null and
            // nurEinzeltarifMoeglich false it is locked; with nurEinzeltarifMoeglich true it stays
            // open.
            listenanmeldungSperren = LebenElementarProduktHV.Variante == null && !nurEinzeltarifMoeglich;
            // An invisible field without a separator line is appended as the group's last child.
            gruppe.KindInfos.Add(new BT_ErfassungsfeldInfo("Unsichtbar") { Kennzeichen = BT_Kennzeichen.KeineLinie });
            return gruppe;
        }
    }
}
